using UnityEngine;

/// <summary>
/// Counts the videos the player has watched for a reward.
/// </summary>
public class ExtraBonusesForVideo : SingletonBehaviour<ExtraBonusesForVideo>
{
	public void VideoWatched()
	{
		PlayerPrefs.SetInt("videos_watched", PlayerPrefs.GetInt("videos_watched", 0) + 1);
	}
}
