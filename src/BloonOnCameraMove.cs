using UnityEngine;

/// <summary>
/// Bloom intensity, set on each camera jump, and the vignettes of the menus and of a race.
/// </summary>
public class BloonOnCameraMove : SingletonBehaviour<BloonOnCameraMove>
{
	public static float intensity;

	public GameObject Vinete_Gameplay;
	public GameObject Vinete_MainMenu;
}
