/*
 * Toggles the steering mode between 0 and 1 on touch, then labels, saves and applies it. Enabling
 * the button applies the stored mode again.
 */
using UnityEngine;

public class ControlChooseMode : MenuButton
{
	void OnEnable ()
	{
		SetMode();
	}
	
	void SetMode()
	{
		string s = "CONTROL: ";
		if (TouchSteering.id == 0)
			s += "standard tilt";
		if (TouchSteering.id == 1)
			s += "buttons";
		GetComponent<TextMesh>().text = s;
		
		TouchSteering.Save();
		
		SingletonBehaviour<TouchSteering>.Instance.ChangeMode();
	}
	
	public override void OnTouch ()
	{
		TouchSteering.id = (TouchSteering.id + 1) % 2;
		if (TouchSteering.id < 0)
			TouchSteering.id = 0;
		
		SetMode();
	}
}
