using UnityEngine;

/// <summary>
/// Brake lights of a car: lit while braking in a race, and in the menus when the menu lights option
/// is on.
/// </summary>
public class BackLights : MonoBehaviour
{
	public static bool on_in_mainmenu
	{
		get { return PlayerPrefsX.GetBool("menu_lights", true); }
		set { PlayerPrefsX.SetBool("menu_lights", value); }
	}

	public GameObject lights;

	void Update()
	{
		CarControl control = GetComponent<CarControl>();
		if (SingletonBehaviour<GameplayManager>.Instance.gameplayOn)
			lights.SetActive(control.brakeInput > 0 || control.handBrakeInput > 0);
		else
			lights.SetActive(on_in_mainmenu);
	}
}
