/*
 * A button that toggles sound effects between on (0) and off (1). It updates its label, saves the
 * choice and applies it to the car sounds.
 */
using UnityEngine;

public class SoundEffectsOnOff : MenuButton 
{
	void OnEnable()
	{
		SetMode();
	}
	
	void SetMode()
	{
		string mode= "SOUND FX: ";
		if(SoundManager.id==0)mode+="on";
		if(SoundManager.id==1)mode+="off";
		GetComponent<TextMesh>().text =mode;
	}
	
	public override void OnTouch()
	{
		SoundManager.id=(SoundManager.id+1)%2;
		if(SoundManager.id<0)SoundManager.id=0;
		SetMode();
		SoundManager.Save();
		SoundManager.ChangeMode();
		
	}
}
