// Stand-in for the Play Games service: sign-in, leaderboards and achievements. It keeps the best
// submitted score per leaderboard id and the unlocked achievement ids for the run; the views it would
// open are only counted.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class PlayGames
{
    public static bool authenticated;
    public static readonly Dictionary<string, long> scores = new Dictionary<string, long>();
    public static readonly HashSet<string> achievements = new HashSet<string>();
    public static int achievementsShown, leaderboardsShown;

    public static void Authenticate(Action<bool> callback)
    {
        FrameLoop.Later(delegate { authenticated = true; callback(true); });
    }

    public static void ReportScore(string leaderboardId, long score, Action<bool> callback)
    {
        bool ok = authenticated;
        if (ok && (!scores.ContainsKey(leaderboardId) || scores[leaderboardId] < score)) scores[leaderboardId] = score;
        FrameLoop.Later(delegate { callback(ok); });
    }

    public static void UnlockAchievement(string achievementId, Action<bool> callback)
    {
        bool ok = authenticated;
        if (ok) achievements.Add(achievementId);
        FrameLoop.Later(delegate { callback(ok); });
    }

    public static void ShowAchievementsUI() { achievementsShown++; }
    public static void ShowLeaderboardUI() { leaderboardsShown++; }
}
