using UnityEngine;

/// <summary>
/// Offset of the chase camera that a player's look-around aims at: x raises it, z turns it.
/// </summary>
public static class CameraChanger
{
	public static Vector3 cursor_goal;
}
