using UnityEngine;

/// <summary>
/// Marks the race camera: CameraManager turns it on with the chase camera for a race and off in the
/// menus.
/// </summary>
public class CameraControl : MonoBehaviour
{
}
