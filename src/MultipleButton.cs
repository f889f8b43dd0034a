/*
 * Forwards a touch to each button in functionButtons in array order, so one press triggers several
 * actions.
 */
using UnityEngine;

public class MultipleButton : MenuButton {

	public MenuButton[] functionButtons;
	
	
	public override void OnTouch()
	{
		foreach (var button in functionButtons)
		{
			button.OnTouch();
		}
	}
}
