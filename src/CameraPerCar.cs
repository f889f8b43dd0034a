using UnityEngine;

/// <summary>
/// Pose of a menu view for each car, by the car's id_prefs.
/// </summary>
public class CameraPerCar : MonoBehaviour
{
	public Transform[] Cameras;
}
