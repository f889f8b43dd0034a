using UnityEngine;

/// <summary>
/// Bloom flash after a camera jump, fading away, and the vignettes of the menus and of a race.
/// </summary>
public class BloonOnCameraMove : SingletonBehaviour<BloonOnCameraMove>
{
	public static float intensity;

	public GameObject Vinete_Gameplay;
	public GameObject Vinete_MainMenu;

	void Update()
	{
		intensity = Mathf.Lerp(intensity, 0, 2 * Time.deltaTime);
	}
}
