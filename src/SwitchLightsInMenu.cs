/*
 * Flips the back lights' main-menu flag on each touch.
 */
using UnityEngine;

public class SwitchLightsInMenu : MenuButton 
{

	public override void OnTouch()
	{
		BackLights.on_in_mainmenu=!BackLights.on_in_mainmenu;
	}

}
