/*
 * Plays the whole game through Game, which takes starting PlayerPrefs as "key=value" strings and
 * runs scripted commands such as "tap Name", "hold Gas 8", "key Escape" and "screen". Each
 * "screen" command appends a text snapshot to screens, read back with Screen(i) or Last. Meanwhile
 * output collects other messages and Saved reads a stored preference. Screen indices count across
 * all Play calls on one Game, so a first call without "screen" leaves the next call's snapshots
 * starting at 0.
 */
using System;
using System.Linq;
using Xunit;

// Options, the shop, videos, adverts, Facebook, Play Games, the special offer, quit.
public class ServiceTests
{
    [Fact]
    public void OptionsAreKeptAfterARestart()
    {
        Game game = new Game();
        // Taps each option once; the screens taken afterwards must show the menu lights off, low
        // graphics, sound off, button control, a 60% wheel size and a wheel angle of 150.
        game.Play("tap OptionsButton", "tap GraphicsList", "tap Gfx", "tap MenuLights", "tap ControlsList",
            "tap Control", "tap WheelSizeOption", "tap WheelAngleOption", "tap SoundFx");
        game.Play("screen", "tap OptionsButton", "tap GraphicsList", "screen", "tap ControlsList", "screen");
        Assert.Contains("lights off", game.Screen(0));
        Assert.Contains("[Gfx] GFX: low", game.Screen(1));
        Assert.Contains("[SoundFx] SOUND FX: off", game.Screen(1));
        Assert.Contains("[Control] CONTROL: buttons", game.Screen(2));
        Assert.Contains("[WheelSizeOption] 60%", game.Screen(2));
        Assert.Contains("[WheelAngleOption] 150", game.Screen(2));
    }

    [Fact]
    public void TheShopShowsItsProductsAndAnUnpaidPurchaseGrantsNothing()
    {
        // Tapping a product without paying leaves cash at the starting 1000 and saves no
        // paid_user.
        Game game = new Game().Play("tap ShopButton", "tap smallSupply", "screen");
        Assert.Contains("[smallSupply] SMALLSUPPLY", game.Last);
        Assert.Contains("CASH: 1000 $", game.Last);
        Assert.Null(game.Saved("paid_user"));
    }

    [Fact]
    public void VideosRewardUntilNoneIsAvailable()
    {
        // Two cash videos pay 100 each and the bullet-time video saves a time shift of 130; after
        // that, the cash video is no longer available.
        Game game = new Game().Play("tap ShopButton", "tap VideoCash", "screen", "tap VideoCash", "tap VideoBulletTime", "tap VideoCash", "screen");
        Assert.Contains("REWARD: +100 CASH", game.Screen(0));
        Assert.Contains("CASH: 1100 $", game.Screen(0));
        Assert.Contains("NO VIDEO AVAILABLE", game.Screen(1));
        Assert.Contains("CASH: 1200 $", game.Screen(1));
        Assert.Equal("130", game.Saved("time_shift"));
        // A single command naming VideoCash twice pays only once.
        Assert.Contains("CASH: 1100 $", new Game().Play("tap ShopButton", "tap VideoCash,VideoCash", "screen").Last);
    }

    static string[] QuickRaces(int count)
    {
        // Opens the next season, then repeats count times: start a race, pause, leave it, take a
        // screen and skip.
        return new string[] { "tap Play", "tap NextSeason" }.Concat(Enumerable.Repeat(new string[] { "tap Go", "tap Pause", "tap ExitRace", "screen", "tap Skip" }, count).SelectMany(r => r)).ToArray();
    }

    [Fact]
    public void InterstitialsShowOnlyForUnpaidPlayersAndMoreGamesOnExit()
    {
        // With the tutorial done and five races already counted, six more quick races must show an
        // interstitial at least once for an unpaid player and never for a paid one.
        Game unpaid = new Game("achievement_finishTutorial=1", "nof_gameplays=5").Play(QuickRaces(6));
        Assert.Contains(unpaid.screens, s => s.Contains("interstitial advert"));
        Game paid = new Game("achievement_finishTutorial=1", "nof_gameplays=5", "paid_user=1").Play(QuickRaces(6));
        Assert.DoesNotContain(paid.screens, s => s.Contains("interstitial advert"));
        paid.Play("key Escape", "screen");
        Assert.Contains("more games advert", paid.Last);
    }

    [Fact]
    public void TheLikePaysOnceAndShareAndScreenshotPost()
    {
        Game game = new Game();
        // The first Like pays 100 and removes the button, so the second tap is reported as
        // missing; Share and PostScreenshot each show DONE.
        game.Play("tap Like", "tap Like", "tap Share", "tap PostScreenshot", "screen");
        Assert.Contains("Like is not on the screen", game.output);
        Assert.Contains("THANKS! +100 CASH", game.Last);
        Assert.Contains("CASH: 1100 $", game.Last);
        Assert.Equal(2, game.Last.Split('\n').Count(l => l.Trim() == "DONE"));
        game.Play("screen");
        Assert.DoesNotContain("[Like]", game.Last);
    }

    [Fact]
    public void ScoresAndAchievementsAreSubmittedAndShown()
    {
        // Finishes the tutorial race and then opens achievements and leaderboards; the screen
        // taken while they load shows LOADING..., and the one taken after returning from the
        // garage does not.
        Game game = new Game().Play("tap Play", "tap Go", "tap StartTutorial", "hold Gas 8", "tap TutorialResults", "tap Next", "tap Next",
            "screen", "key Escape", "tap Achievements", "tap Leaderboards", "screen", "tap GarageButton", "tap Back", "screen");
        Assert.Contains("WORLD: SEASON / TOTAL\n  N/A\n  100", game.Screen(0));
        Assert.Contains("achievements: 1 unlocked", game.Screen(1));
        Assert.Contains("leaderboards: 2 boards with a score", game.Screen(1));
        Assert.Contains("LOADING...", game.Screen(1));
        Assert.Contains("[Leaderboards]", game.Screen(2));
        Assert.Contains("[Achievements]", game.Screen(2));
        Assert.DoesNotContain("LOADING...", game.Screen(2));
    }

    [Fact]
    public void TheSpecialOfferSellsTheFourthCarAtHalfPriceWithACountdown()
    {
        // The offer ends 10 hours from now, so its countdown shows 09 and 59; buying it for 6000
        // leaves 14000 of 20000, hides the offer and saves 1 under pos_car_-1_3.
        long ticks = DateTime.Now.AddHours(10).Ticks;
        Game game = new Game("sale001=" + ticks, "cash=20000").Play("screen", "tap Offer", "screen", "tap BuyOffer", "tap CloseOffer", "screen");
        Assert.Contains("[Offer] SPECIAL OFFER\n  09\n  59", game.Screen(0));
        Assert.Contains("[BuyOffer] BUY\n  [CloseOffer] CLOSE\n  6000 $", game.Screen(1));
        Assert.Contains("CASH: 14000 $", game.Screen(2));
        Assert.DoesNotContain("[Offer]", game.Screen(2));
        Assert.Equal("1", game.Saved("pos_car_-1_3"));
    }

    [Fact]
    public void QuitEndsTheGameFromTheExitWindow()
    {
        // Quitting from the exit window ends the game, so the later screen command records
        // nothing.
        Game game = new Game().Play("key Escape", "tap Quit", "screen");
        Assert.Contains("The game has quit.", game.output);
        Assert.Empty(game.screens);
    }
}
