using UnityEngine;

/// <summary>
/// Turns touches into button presses: a touch that begins on a MenuButton's collider, seen from the
/// main camera, calls its OnTouch, and OnHold follows each frame while the touch is held.
/// </summary>
public class TalvemexInputManager : MonoBehaviour
{
	static float lockedUntil;

	/// <summary>
	/// Ignores every touch for the given seconds of real time.
	/// </summary>
	public static void LockAllItemForTime(float seconds)
	{
		lockedUntil = Time.realtimeSinceStartup + seconds;
	}

	void Update()
	{
		if (Time.realtimeSinceStartup < lockedUntil)
			return;

		foreach (Touch touch in Input.touches)
		{
			RaycastHit hit;
			if (!Physics.Raycast(Camera.main.ScreenPointToRay(touch.position), out hit))
				continue;

			// A button's graphic may take the touch for it: the button is then its parent.
			MenuButton button = hit.transform.GetComponent<MenuButton>();
			if (button == null && hit.transform.parent != null)
				button = hit.transform.parent.GetComponent<MenuButton>();
			if (button == null)
				continue;

			if (touch.phase == TouchPhase.Began)
				button.OnTouch();
			else
				button.OnHold();
		}
	}
}
