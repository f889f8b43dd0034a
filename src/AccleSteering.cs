using UnityEngine;

/// <summary>
/// Steering from tilting the phone: the sideways tilt, scaled by sensitivity, within -1 to 1.
/// </summary>
public class AccleSteering : SingletonBehaviour<AccleSteering>
{
	public float sensitivity = 2f;
	public float horizontalinput;

	void Update()
	{
		horizontalinput = Mathf.Clamp(Input.acceleration.x * sensitivity, -1, 1);
	}
}
