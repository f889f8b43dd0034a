using UnityEngine;

/// <summary>
/// Bullet time: while it is on during a race time runs slower and the saved bullet time is spent,
/// divided by the bought multiplier, unless unlimited bullet time was bought. Also holds the extra
/// time earned by a video.
/// </summary>
public class TimeControler : MonoBehaviour
{
	public const float slowTimeScale = 0.4f;
	public const float fullTimeShift = 100f;

	public static bool timeShiftOn;
	public static bool extra_time;

	public static float timeShift
	{
		get { return PlayerPrefs.GetFloat("time_shift", 30f); }
		set
		{
			PlayerPrefs.SetFloat("time_shift", Mathf.Max(value, 0));
			EventDispatcherMainMenu.Instance.OnUpdate((int)EventIDMainMenu.TIMESHIFT_MESSAGE);
		}
	}

	public static float normalized_timeShift
	{
		get { return Mathf.Clamp01(timeShift / fullTimeShift); }
	}

	public static bool unlimited_time_shift
	{
		get { return PlayerPrefsX.GetBool("unlimited_time_shift", false); }
		set { PlayerPrefsX.SetBool("unlimited_time_shift", value); }
	}

	public static float multiplier
	{
		get { return PlayerPrefs.GetFloat("time_shift_multiplier", 1f); }
	}

	/// <summary>
	/// Bullet time lasts m times longer from now on; a smaller multiplier than the one held is kept.
	/// </summary>
	public static void BuyPernamentMultiplayer(float m)
	{
		PlayerPrefs.SetFloat("time_shift_multiplier", Mathf.Max(multiplier, m));
	}

	public static void GetExtraTime()
	{
		extra_time = true;
	}

	public static void TimeShiftOnOff()
	{
		if (!timeShiftOn && timeShift <= 0 && !unlimited_time_shift)
			return;

		timeShiftOn = !timeShiftOn;
		Time.timeScale = timeShiftOn ? slowTimeScale : 1f;
	}

	void Update()
	{
		if (!timeShiftOn)
			return;

		if (!SingletonBehaviour<GameplayManager>.Instance.gameplayOn)
		{
			timeShiftOn = false;
			return;
		}

		if (unlimited_time_shift)
			return;

		// Spent in real seconds: the scaled frame time is turned back by the slow time scale.
		timeShift -= Time.deltaTime / slowTimeScale / multiplier;
		if (timeShift <= 0)
			TimeShiftOnOff();
	}
}
