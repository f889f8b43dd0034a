using UnityEngine;

/// <summary>
/// HUD button shown while extra time is held; touching it spends the extra time on the race timer.
/// </summary>
public class ExtraTimeButton : MenuButton
{
	public float seconds = 15f;

	public override void OnTouch()
	{
		if (!TimeControler.extra_time)
			return;

		TimeControler.extra_time = false;
		Timer timer = SingletonBehaviour<Timer>.Instance;
		timer.time = Mathf.Clamp01(timer.time - seconds / timer.time_for_gameplay);
		gameObject.SetActive(false);
	}
}
