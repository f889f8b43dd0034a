/*
 * Builds, once for the "world" collection, a minimal game. It holds gameplay, leaderboard, Play
 * Games and drift-burner singletons, plus a levels manager with a tutorial season and two scored
 * seasons on one shared track. Tests reach the seasons and the first level through its fields and
 * advance the game with Frames.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The game objects that the in-process rules need, made once: the game keeps its state in statics,
// so these tests share one world, one PlayerPrefs file and run one at a time.
[CollectionDefinition("world")]
public class WorldCollection : ICollectionFixture<World> { }

public class World
{
    public Season tutorial, first, second;
    public Level level;

    public World()
    {
        // Sets PLAYERPREFS_FILE to a uniquely named file in the temp folder before any component
        // is created.
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "drift-world-" + Guid.NewGuid().ToString("N") + ".prefs"));
        new GameObject("Gameplay").AddComponent<GameplayManager>();
        new GameObject("LeaderBoards").AddComponent<LeaderBoards>();
        new GameObject("PlayGames").AddComponent<GooglePlayServicesController>();
        new GameObject("DriftBurner").AddComponent<DriftBurnerManager>();
        GameObject manager = new GameObject("Levels");
        // The manager stays inactive until every season and level is attached, so it sees all of
        // them when it is enabled.
        manager.SetActive(false);
        LevelsManager levels = manager.AddComponent<LevelsManager>();
        GameObject track = new GameObject("Track");
        levels.Enviroments.Add(track);
        tutorial = AddSeason(levels, 0, track);
        tutorial.tutorial = true;
        first = AddSeason(levels, 1, track);
        first.Score_Needed_To_Unlock_FreeRide = 150;
        second = AddSeason(levels, 2, track);
        second.PointsToUnlock = 40;
        level = first.GetComponentsInChildren<Level>(true)[0];
        // Adds a second level to the first season, with id 1, a needed score of 120, and the same
        // stars and revenue as the first level.
        Level hard = Child<Level>("Hard", first.transform);
        hard.id = 1;
        hard.scoreNeeded = 120;
        hard.stars = level.stars;
        hard.revenue = level.revenue;
        manager.SetActive(true);
        // Checks the starting cash and selects season 1 through seasonc; after one frame, the
        // current level must be that season's first level.
        Assert.Equal(1000, Score.cash);
        PlayerPrefs.SetInt("seasonc", 1);
        Assert.Same(first, LevelsManager.CurrentSeason);
        Frames(1);
        Assert.Same(level, LevelsManager.CurrentLevel);
    }

    static T Child<T>(string name, Transform parent) where T : Component
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        return go.AddComponent<T>();
    }

    static Season AddSeason(LevelsManager levels, int id, GameObject track)
    {
        Season season = Child<Season>("Season" + id, levels.transform);
        season.id = id;
        season.enviro = track;
        Level level = Child<Level>("Level", season.transform);
        // Each level gets star thresholds of 10, 20 and 30, paying 100, 200 and 400.
        level.stars = new int[] { 10, 20, 30 };
        level.revenue = new int[] { 100, 200, 400 };
        levels.seasons.Add(season);
        return season;
    }

    public static void Frames(int count)
    {
        // Advances the game by running FrameLoop.Frame count times.
        for (int i = 0; i < count; i++) FrameLoop.Frame();
    }
}
