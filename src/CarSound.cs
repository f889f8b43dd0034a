using UnityEngine;

/// <summary>
/// Engine sound of a car, muted while sound effects are off.
/// </summary>
public class CarSound : MonoBehaviour
{
	public static bool active = true;
	public static bool setuped;

	public AudioSource source;

	public void Switch()
	{
		source.mute = !active;
	}
}
