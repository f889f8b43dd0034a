using UnityEngine;

/// <summary>
/// Counts the videos the player has watched for a reward.
/// </summary>
public class ExtraBonusesForVideo : SingletonBehaviour<ExtraBonusesForVideo>
{
	public static int VideosWatched
	{
		get { return PlayerPrefs.GetInt("videos_watched", 0); }
	}

	public void VideoWatched()
	{
		PlayerPrefs.SetInt("videos_watched", VideosWatched + 1);
	}
}
