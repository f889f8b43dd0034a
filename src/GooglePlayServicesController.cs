using UnityEngine;

/// <summary>
/// Signs in to Play Games and submits scores and achievements under the ids of
/// PluginsConfiguration; the indexer gives the world score text of a leaderboard. Unlocked
/// achievements are also kept in PlayerPrefs.
/// </summary>
public class GooglePlayServicesController : SingletonBehaviour<GooglePlayServicesController>
{
	void Start()
	{
		PlayGames.Authenticate();
	}

	public void UnlockAchievement(PluginsConfiguration.Achievements achievement)
	{
		PlayerPrefsX.SetBool("achievement_" + achievement, true);
		PlayGames.UnlockAchievement(PluginsConfiguration.googleAchievements[achievement]);
	}

	public void SaveLeadboard(PluginsConfiguration.Leaderboards leaderboard, int score)
	{
		if (PluginsConfiguration.googleLeaderboards.ContainsKey(leaderboard))
			PlayGames.ReportScore(PluginsConfiguration.googleLeaderboards[leaderboard], score);
	}

	public bool Unlocked(PluginsConfiguration.Achievements achievement)
	{
		return PlayerPrefsX.GetBool("achievement_" + achievement, false);
	}

	public void ShowAchievements()
	{
		PlayGames.ShowAchievementsUI();
	}

	public void ShowLeaderboards()
	{
		PlayGames.ShowLeaderboardUI();
	}

	public string this[PluginsConfiguration.Leaderboards leaderboard]
	{
		get
		{
			string id;
			long score;
			if (PluginsConfiguration.googleLeaderboards.TryGetValue(leaderboard, out id) && PlayGames.scores.TryGetValue(id, out score))
				return score.ToString();
			return "-";
		}
	}
}
