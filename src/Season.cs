using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// A group of levels. Season 0 is the tutorial; the season after it unlocks when the tutorial is
/// finished, any other when the previous one has scored PointsToUnlock. Its free ride unlocks when
/// the total score reaches Score_Needed_To_Unlock_FreeRide.
/// </summary>
public class Season : MonoBehaviour, IComparable<Season>
{
	public int id;
	public bool tutorial;
	public GameObject enviro;
	public int PointsToUnlock;
	public int Score_Needed_To_Unlock_FreeRide;

	public List<Level> levels = new List<Level>();

	/// <summary>
	/// Takes the child levels, sorted, and tells each its season.
	/// </summary>
	public void Load()
	{
		levels = new List<Level>(GetComponentsInChildren<Level>(true));
		levels.Sort();
		foreach (Level level in levels)
			level.season = this;
	}

	List<Season> all { get { return SingletonBehaviour<LevelsManager>.Instance.seasons; } }

	public bool IsLast { get { return all.IndexOf(this) == all.Count - 1; } }

	public int TopScore
	{
		get
		{
			int score = 0;
			foreach (Level level in levels)
				score += SingletonBehaviour<LeaderBoards>.Instance.TopScoreForLevel(level);
			return score;
		}
	}

	public bool Availabe
	{
		get
		{
			int index = all.IndexOf(this);
			if (index <= 0)
				return true;
			Season previous = all[index - 1];
			if (previous.tutorial)
				return SingletonBehaviour<GooglePlayServicesController>.Instance.Unlocked(PluginsConfiguration.Achievements.finishTutorial);
			return previous.Availabe && previous.TopScore >= PointsToUnlock;
		}
	}

	public bool AvailableFreeRide
	{
		get { return Availabe && Score.score >= Score_Needed_To_Unlock_FreeRide; }
	}

	/// <summary>
	/// True once, after the season has been unlocked, until the notice is consumed. The tutorial
	/// season is open from the start, so it is never newly unlocked.
	/// </summary>
	public bool NewQualification
	{
		get { return !tutorial && Availabe && PlayerPrefs.GetInt("qualification" + id, 0) == 0; }
	}

	public void ConsumeNotification_Qualification()
	{
		PlayerPrefs.SetInt("qualification" + id, 1);
	}

	public int CompareTo(Season other)
	{
		return id.CompareTo(other.id);
	}
}
