/*
 * Plays races from the level chooser and checks timers, speeds, scores, unlocks, pause and saved
 * keys in the captured screens. Command lists are built from shared prefixes with Then;
 * toSeasonOne reaches season one in the chooser, and drift is 5 s of gas followed by one-second
 * handbrake swings with the tilt alternating between 0.5 and -0.5, ending level.
 */
using System.Text.RegularExpressions;
using Xunit;

// Choosing where to race, the race, the tutorial, pause, bullet time, cameras and the summary.
public class RaceTests
{
    /// <summary>
    /// Seeding this key counts the tutorial as finished, which most tests need before season one
    /// opens.
    /// </summary>
    const string tutorialDone = "achievement_finishTutorial=1";
    static readonly string[] toSeasonOne = { "tap Play", "tap NextSeason" };
    static readonly string[] drift = { "hold Gas 5", "tilt 0.5", "hold Gas,HandBrake 1", "tilt -0.5", "hold Gas,HandBrake 1",
        "tilt 0.5", "hold Gas,HandBrake 1", "tilt -0.5", "hold Gas,HandBrake 1", "tilt 0.5", "hold Gas,HandBrake 1",
        "tilt -0.5", "hold Gas,HandBrake 1", "tilt 0" };

    /// <summary>
    /// Concatenates first and more into a new array without changing either; because more is
    /// params, an existing array passes as it stands, which allows Then(Then(a, ...), Then(b,
    /// ...)).
    /// </summary>
    static string[] Then(string[] first, params string[] more)
    {
        string[] all = new string[first.Length + more.Length];
        first.CopyTo(all, 0);
        more.CopyTo(all, first.Length);
        return all;
    }

    [Fact]
    public void LockedSeasonsLevelsAndModesSayWhatUnlocksThem()
    {
        Assert.Contains("TO UNLOCK: Finish tutorial", new Game().Play(Then(toSeasonOne, "screen")).Last);
        // With these keys free ride needs *105 total score, season two *20 from the previous
        // season, neither offers Go, and Level(Clone):3 then Go starts Harbour1.
        Game game = new Game(tutorialDone, "seasonc=1", "leaderboards1.1=2").Play("tap Play", "screen", "tap FreeRide", "screen", "tap TimeAttack",
            "tap Level(Clone):3", "tap Level(Clone):2", "tap NextSeason", "screen", "tap PreviousSeason", "tap Level(Clone):3", "tap Go", "screen");
        Assert.Contains("SEASON 01 – Harbour", game.Screen(0));
        Assert.Contains("[FreeRide] FREE RIDE\n  1\n  2\n  LOCKED\n", game.Screen(0));
        Assert.Contains("  0\n  2\n  STAR REWARDS", game.Screen(0));
        Assert.Contains("[Go]", game.Screen(0));
        Assert.Contains("TO UNLOCK: *105 total score", game.Screen(1));
        Assert.DoesNotContain("[Go]", game.Screen(1));
        Assert.Contains("TO UNLOCK: *20 from previous season", game.Screen(2));
        Assert.StartsWith("race: Harbour1", game.Screen(3));
    }

    [Fact]
    public void ARaceDrivesCollectsCheckpointsScoresAndTimesOut()
    {
        // A race starts at 28 s with three checkpoints and three HUD arrows; 2 s of reverse
        // reaches speed -7, the drift leaves nonzero drift and spin and a star, and 30 s more ends
        // the race.
        Game game = new Game(tutorialDone).Play(Then(Then(toSeasonOne, "tap Go", "screen", "hold Reverse 2", "screen"), Then(drift, "screen", "wait 30", "screen")));
        Assert.Contains("28 s left | speed 0", game.Screen(0));
        Assert.Contains("checkpoints 3 | HUD arrows 3", game.Screen(0));
        Assert.Contains("speed -7", game.Screen(1));
        string racing = Game.Line(game.Screen(2), "race:");
        Assert.DoesNotContain("drift 0.00", racing);
        Assert.DoesNotContain("spin 0.00", racing);
        Assert.Contains("*", game.Screen(2));
        Assert.Contains("RACE OVER", game.Screen(3));
    }

    /// <summary>
    /// Reads the signed number after "speed "; with no match the group is empty and int.Parse
    /// throws a FormatException.
    /// </summary>
    static int Speed(string screen)
    {
        return int.Parse(Regex.Match(screen, "speed (-?[0-9]+)").Groups[1].Value);
    }

    [Fact]
    public void ButtonSteeringTurnsTheCarAndFreeRideHasNoTimeLimit()
    {
        // With control_md=1 the Right button plus HandBrake makes the car spin, a second without
        // gas gives no more speed, and free ride outlasts a 35 s wait.
        Game game = new Game(tutorialDone, "control_md=1", "leaderboards1.0=30").Play(Then(toSeasonOne, "tap FreeRide", "tap Go",
            "hold Gas 2", "screen", "hold Gas,HandBrake,Right 0.5", "screen", "wait 1", "screen", "wait 35", "screen"));
        Assert.Contains("speed 14 |", game.Screen(0));
        Assert.DoesNotContain("spin 0.00", Game.Line(game.Screen(1), "race:"));
        Assert.True(Speed(game.Screen(2)) <= Speed(game.Screen(1)));
        Assert.StartsWith("race: Harbour1 | free ride", game.Screen(3));
        Assert.DoesNotContain("RACE OVER", game.Screen(3));
    }

    [Fact]
    public void TheTutorialEndsWhenEveryCheckpointIsCollectedAndUnlocksSeasonOne()
    {
        // Without the tutorial key Go opens the tutorial screens, where Escape does not pause; 8 s
        // of gas collects every checkpoint, unlocking season one and saving
        // achievement_finishTutorial.
        Game game = new Game().Play("tap Play", "tap Go", "key Escape", "screen", "tap StartTutorial", "hold Gas 8", "screen",
            "tap TutorialResults", "tap Next", "screen", "tap Next", "tap NextSeason", "screen");
        Assert.StartsWith("menu: TutorialScreens", game.Screen(0));
        Assert.DoesNotContain("PAUSED", game.Screen(0));
        Assert.Contains("TUTORIAL OVER", game.Screen(1));
        Assert.Contains("NEW SEASON UNLOCKED!", game.Screen(2));
        Assert.Contains("[Go]", game.Screen(3));
        Assert.Equal("1", game.Saved("achievement_finishTutorial"));

        // Reversing and waiting 40 s runs the tutorial out, so season one stays locked and Go from
        // the previous season starts Tutorial1 again.
        Game timedOut = new Game().Play("tap Play", "tap Go", "tap DontShowAgain", "hold Reverse 3", "wait 40",
            "tap TutorialResults", "tap Next", "screen", "tap NextSeason", "screen");
        Assert.StartsWith("menu: LevelChoose", timedOut.Screen(0));
        Assert.Contains("TO UNLOCK: Finish tutorial", timedOut.Screen(1));
        timedOut.Play("tap Play", "tap PreviousSeason", "tap Go", "screen");
        Assert.StartsWith("race: Tutorial1", timedOut.Last);
    }

    [Fact]
    public void PauseAndResumeByButtonAndEscape()
    {
        // While paused the race line is unchanged across a 5 s wait; Resume and a second Escape
        // both end the pause.
        Game game = new Game(tutorialDone).Play(Then(toSeasonOne, "tap Go", "tap Pause", "screen", "wait 5", "screen",
            "tap Resume", "screen", "key Escape", "screen", "key Escape", "screen"));
        Assert.Contains("| paused", game.Screen(0));
        Assert.Contains("PAUSED", game.Screen(0));
        Assert.Equal(Game.Line(game.Screen(0), "race:"), Game.Line(game.Screen(1), "race:"));
        Assert.DoesNotContain("paused", game.Screen(2));
        Assert.Contains("| paused", game.Screen(3));
        Assert.DoesNotContain("paused", game.Screen(4));
    }

    [Fact]
    public void BulletTimeSlowsSpendsAndRunsOutAndExtraTimeAddsSeconds()
    {
        // From 28 s, a 20 s wait leaves 8 s and offers ExtraTime, which adds 14 s for 22 and
        // disappears; bullet time shows 1.38 when started and 0.0000 after 3 s.
        Game game = new Game(tutorialDone, "time_shift=3").Play(Then(toSeasonOne, "tap VideoExtraTime", "tap Go", "wait 20", "screen",
            "tap ExtraTime", "screen", "tap BulletTime", "screen", "wait 3", "screen"));
        Assert.Contains("8 s left", game.Screen(0));
        Assert.Contains("[ExtraTime]", game.Screen(0));
        Assert.Contains("22 s left", game.Screen(1));
        Assert.DoesNotContain("[ExtraTime]", game.Screen(1));
        Assert.Contains("| bullet time", game.Screen(2));
        Assert.Contains("BULLET TIME: 1.38", game.Screen(2));
        Assert.DoesNotContain("bullet time", Game.Line(game.Screen(3), "race:"));
        Assert.Contains("BULLET TIME: 0.0000", game.Screen(3));
    }

    [Fact]
    public void TheRaceCameraChangesByButtonAndKeyAndTheGarageTurnsToTheRear()
    {
        // The Camera button saves csetings as 3 and key C in a new race saves 0; RearFront flips
        // its garage label between REAR and FRONT.
        Game game = new Game(tutorialDone).Play(Then(toSeasonOne, "tap Go", "tap Camera"));
        Assert.Equal("3", game.Saved("csetings"));
        game.Play("tap Play", "tap Go", "key C");
        Assert.Equal("0", game.Saved("csetings"));
        game.Play("tap GarageButton", "tap RearFront", "screen", "tap RearFront", "screen");
        Assert.Contains("[RearFront] REAR", game.Screen(0));
        Assert.Contains("[RearFront] FRONT", game.Screen(1));
    }

    [Fact]
    public void TheSummaryShowsRecordStarsCashAndDealAndItsPagesTurn()
    {
        // A score of 6 earns three stars and the record; the 700 star bonus is the cash earned, so
        // saved cash is the default 1000 plus 700, and leaderboards1.0 stores 6.
        Game game = new Game(tutorialDone, "time_shift=1", "qualification1=1").Play(Then(Then(toSeasonOne, "tap Go"), Then(drift,
            "wait 30", "tap Results", "screen", "tap Next", "screen", "tap Previous", "screen", "key Escape", "screen", "tap Play", "screen")));
        Assert.Contains("SCORE\n  6\n  *\n  *\n  *\n", game.Screen(0));
        Assert.Contains("RECORD\n  6\n  *\n  *\n  *\n", game.Screen(0));
        Assert.Contains("STAR BONUS\n  700\n", game.Screen(0));
        Assert.Contains("CASH EARNED\n  700\n  DRIFT\n  6\n  SPIN\n  1\n", game.Screen(0));
        Assert.Contains("YOU ARE OUT OF BULLET TIME", game.Screen(1));
        Assert.Contains("STAR BONUS", game.Screen(2));
        Assert.StartsWith("menu: MainMenu", game.Screen(3));
        Assert.Contains("[Level(Clone):3]\n  6\n  *\n  *\n  *\n  0\n", game.Screen(4));
        Assert.Equal("1700", game.Saved("cash"));
        Assert.Equal("1", game.Saved("nof_gameplays"));
        Assert.Equal("6", game.Saved("leaderboards1.0"));
    }

    [Fact]
    public void EachCheckpointCollectedGivesTime()
    {
        // Both runs last 9 s from 28 s; the parked car ends at 19 s, so the driven car's 26 s
        // means checkpoints added 7 s.
        Game driven = new Game(tutorialDone).Play(Then(toSeasonOne, "tap Go", "hold Gas 7", "wait 2", "screen"));
        Game parked = new Game(tutorialDone).Play(Then(toSeasonOne, "tap Go", "wait 9", "screen"));
        Assert.Contains("26 s left", driven.Last);
        Assert.Contains("19 s left", parked.Last);
    }
}
