// Stand-in for the Play Games service: sign-in, leaderboards and achievements. It keeps the best
// submitted score per leaderboard id and the unlocked achievement ids for the run; the views it would
// open are only counted.
using System.Collections.Generic;
using UnityEngine;

public static class PlayGames
{
    public static bool authenticated;
    public static readonly Dictionary<string, long> scores = new Dictionary<string, long>();
    public static readonly HashSet<string> achievements = new HashSet<string>();
    public static int achievementsShown, leaderboardsShown;

    public static void Authenticate()
    {
        FrameLoop.Later(delegate { authenticated = true; });
    }

    public static void ReportScore(string leaderboardId, long score)
    {
        if (authenticated && (!scores.ContainsKey(leaderboardId) || scores[leaderboardId] < score)) scores[leaderboardId] = score;
    }

    public static void UnlockAchievement(string achievementId)
    {
        if (authenticated) achievements.Add(achievementId);
    }

    public static void ShowAchievementsUI() { achievementsShown++; }
    public static void ShowLeaderboardUI() { leaderboardsShown++; }
}
