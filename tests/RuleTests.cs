/*
 * Checks game rules in process by building components directly, writing PlayerPrefs and statics,
 * and asserting on the results. The rules covered are item ownership, car stat limits, season and
 * level unlocking, stars and race pay, shop purchases, sales, Facebook answers, checkpoint dummies
 * and menu events. Every class joins the "world" collection, so all of them share the one World
 * fixture and its singletons and never run in parallel. Tests drive state by writing leaderboard
 * records, setting Score.isDirty and stepping frames with World.Frames. The free-ride test sets
 * the gameplay mode back to time attack at its end, because later tests read the same statics.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[Collection("world")]
public class PlayerItemRules
{
    /// <summary>
    /// Builds a bare item with the given id and price, not set on the car, without touching the
    /// world fixture.
    /// </summary>
    static RimMaterial Item(int id, int price)
    {
        RimMaterial item = new RimMaterial();
        item.id_prefs = id;
        item.price = price;
        item.setOnCar = false;
        return item;
    }

    [Fact]
    public void OwnershipCanBeTakenBackAndADefaultItemIsAlwaysOwned()
    {
        RimMaterial item = Item(73, 300);
        // Ownership that is set and then revoked must end as not owned, both in memory and when
        // reloaded by LoadPossesion from the saved value; a default item reads as owned on load
        // even though nothing was saved as owned.
        item.SetOwn(true);
        item.SetOwn(false);
        Assert.False(item.possesion);
        item.LoadPossesion();
        Assert.False(item.possesion);
        item.default_item = true;
        item.LoadPossesion();
        Assert.True(item.possesion);
    }
}

[Collection("world")]
public class CarStatRules
{
    static Car NewCar(int id)
    {
        // Car is created through its non-public constructor; CarParametrs and CarControl on a
        // fresh GameObject give CarStat a car to apply grip to, which the test reads back through
        // car.carControl.
        Car car = (Car)Activator.CreateInstance(typeof(Car), true);
        GameObject go = new GameObject("Car" + id);
        car.car = go.AddComponent<CarParametrs>();
        go.AddComponent<CarControl>();
        car.id_prefs = id;
        return car;
    }

    [Fact]
    public void AStatStaysWithinItsBoundsAndIsSavedPerCar()
    {
        Car car = NewCar(91);
        // The range is 0.4 to 2.0 in steps of 0.15, so twenty increases would reach 0.4 + 20 ×
        // 0.15 = 3.4; the value must stop at the upper bound of 2.0, and twenty decreases must
        // stop at 0.4.
        CarStat grip = new CarStat(CarStatEnum.FrontGrip, car, 0.4f, 2.0f, 0.15f);
        for (int i = 0; i < 20; i++) grip.Increse();
        Assert.Equal(2.0f, grip.absoluteValue, 3);
        for (int i = 0; i < 20; i++) grip.Decrese();
        Assert.Equal(0.4f, car.carControl.frontSidewaysGrip, 3);
        // The saved key includes car id 91 and reads 0 once the stat is back at its minimum, and a
        // new CarStat for the same car must load 0.4 again.
        Assert.Equal(0f, PlayerPrefs.GetFloat("cs91t0", -1));
        Assert.Equal(0.4f, new CarStat(CarStatEnum.FrontGrip, car, 0.4f, 2.0f, 0.15f).absoluteValue, 3);
    }
}

[Collection("world")]
public class SeasonAndLevelRules
{
    readonly World world;
    public SeasonAndLevelRules(World world) { this.world = world; }

    /// <summary>
    /// Writes the two level records for season 1 and marks Score dirty, so totals read afterwards
    /// reflect them.
    /// </summary>
    static void Records(int first, int second)
    {
        PlayerPrefs.SetInt("leaderboards1.0", first);
        PlayerPrefs.SetInt("leaderboards1.1", second);
        Score.isDirty = true;
    }

    [Fact]
    public void TheTutorialUnlocksTheFirstSeasonAndItsPointsTheNext()
    {
        // With the tutorial achievement cleared and no records, only the tutorial season is open;
        // unlocking the achievement opens the first season and flags a new qualification until it
        // is consumed.
        PlayerPrefs.SetInt("achievement_finishTutorial", 0);
        Records(0, 0);
        Assert.True(world.tutorial.Availabe);
        Assert.False(world.first.Availabe);
        Assert.False(world.second.Availabe);
        SingletonBehaviour<GooglePlayServicesController>.Instance.UnlockAchievement(PluginsConfiguration.Achievements.finishTutorial);
        Assert.True(world.first.Availabe);
        Assert.True(world.first.NewQualification);
        world.first.ConsumeNotification_Qualification();
        Assert.False(world.first.NewQualification);
        // The second season needs 40 points (set in World), so records of 25 and 14 give 39 and
        // keep it locked, while 25 and 15 give 40 and open it.
        Records(25, 14);
        Assert.False(world.second.Availabe);
        Records(25, 15);
        Assert.True(world.second.Availabe);
    }

    [Fact]
    public void LevelsAndFreeRideUnlockWithTheTotalScore()
    {
        SingletonBehaviour<GooglePlayServicesController>.Instance.UnlockAchievement(PluginsConfiguration.Achievements.finishTutorial);
        Level hard = world.first.levels[1];
        GameplayManager gameplay = SingletonBehaviour<GameplayManager>.Instance;
        // Hard needs 120 (set in World); records of 10 and 9 give a total of 119, one short, and
        // raising the second record to 10 opens it.
        Records(10, 9);
        Assert.Equal(119, Score.score);
        Assert.True(world.level.Available);
        Assert.False(hard.Available);
        Records(10, 10);
        Assert.True(hard.Available);
        // In free ride the first season's threshold of 150 applies instead, so hard stays locked
        // until records of 30 and 20 reach it.
        gameplay.type = GameplayManager.GameplayMode.FREE_RIDE;
        Assert.False(hard.Available);
        Records(30, 20);
        Assert.True(hard.Available);
        gameplay.type = GameplayManager.GameplayMode.TIME_ATACK;
    }
}

[Collection("world")]
public class LeaderBoardRules
{
    readonly World world;
    public LeaderBoardRules(World world) { this.world = world; }

    static int Race(int score, int gameplays)
    {
        // Runs one race: it sets the race count and drift score, clears the spin score, saves the
        // result, checks that exactly the earned cash was added, and returns that amount.
        PlayerPrefs.SetInt("nof_gameplays", gameplays);
        GameplayScore.driftScore = score;
        GameplayScore.spinScore = 0;
        int before = Score.cash;
        SingletonBehaviour<LeaderBoards>.Instance.SaveNewScore();
        Assert.Equal(before + SingletonBehaviour<LeaderBoards>.Instance.ernedCash, Score.cash);
        return SingletonBehaviour<LeaderBoards>.Instance.ernedCash;
    }

    [Fact]
    public void StarsCountTheThresholdsReached()
    {
        LevelsManager.SetupLevel(world.level);
        LeaderBoards boards = SingletonBehaviour<LeaderBoards>.Instance;
        // Authenticates and steps a frame before the stars are counted, so the one-star
        // achievement can show up in PlayGames.achievements.
        PlayGames.Authenticate();
        World.Frames(1);
        string oneStar = PluginsConfiguration.googleAchievements[PluginsConfiguration.Achievements.get1Star];
        // The level's thresholds are 10, 20 and 30, so 9 earns no star and no achievement, and 10
        // earns one star and the one-star achievement.
        Assert.Equal(0, boards.Stars(9));
        Assert.DoesNotContain(oneStar, PlayGames.achievements);
        Assert.Equal(1, boards.Stars(10));
        Assert.Contains(oneStar, PlayGames.achievements);
    }

    [Fact]
    public void ANewRecordPaysTheStarsItReachesOrElseARecordBonusAndCashFollowsTheRaceCount()
    {
        LevelsManager.SetupLevel(world.level);
        // Clears the record for level 0 so that the first race counts as a new record.
        PlayerPrefs.SetInt("leaderboards1.0", 0);
        LeaderBoards boards = SingletonBehaviour<LeaderBoards>.Instance;
        // A first record of 20 reaches the 10 and 20 thresholds and pays their revenue of 100 +
        // 200 = 300, shown as dealBonus, plus 2; it also becomes the top score and is submitted to
        // the season 1 leaderboard.
        Assert.Equal(300 + 2, Race(20, 0));
        Assert.Equal(300, boards.dealBonus);
        Assert.Equal(20, boards.TopScoreForLevel());
        Assert.Equal(20, PlayGames.scores[PluginsConfiguration.googleLeaderboards[PluginsConfiguration.Leaderboards.season01Score]]);
        // 25 is a new record but reaches no new star, so it pays a record bonus of 50 plus 2 with
        // no deal bonus; 15 is not a record and pays 1, leaving the top score at 25.
        Assert.Equal(50 + 2, Race(25, 0));
        Assert.Equal(0, boards.dealBonus);
        Assert.Equal(1, Race(15, 0));
        Assert.Equal(25, boards.TopScoreForLevel());
        // 80 reaches the 30 threshold and pays its 400 plus 10 after 40 races; repeating 80 after
        // 70 races pays 16.
        Assert.Equal(400 + 10, Race(80, 40));
        Assert.Equal(16, Race(80, 70));
    }
}

[Collection("world")]
public class ServiceRules
{
    [Fact]
    public void APaidPurchaseIsConsumed()
    {
        // Starts as an unpaid user with no sessions.
        PlayerPrefs.SetInt("paid_user", 0);
        PlayerPrefs.SetInt("nof_sessions", 0);
        new GameObject("Shop").AddComponent<ShopController>();
        GameObject go = new GameObject("Supply");
        // The button's object stays inactive until the product and price text are set, so its
        // Awake and OnEnable already see them.
        go.SetActive(false);
        ShopButton button = go.AddComponent<ShopButton>();
        button.product = ShopController.ShopProductsEnum.smallSupply;
        button.price_textMesh = go.AddComponent<TextMesh>();
        go.SetActive(true);
        // A goldStack purchase already marked as purchased is pending; two frames later it has
        // been granted as 5000 cash and a time multiplier of 4.
        IAP.androidPurchasedItems.Add(new GooglePurchase { productId = SingletonBehaviour<ShopController>.Instance.GetProductId(ShopController.ShopProductsEnum.goldStack), purchaseState = GooglePurchase.GooglePurchaseState.purchased });
        Score.cash = 0;
        World.Frames(2);
        Assert.Equal(5000, Score.cash);
        Assert.Equal(4f, TimeControler.multiplier);
        // With the next purchase paid, touching the smallSupply button adds 2500 and marks the
        // player as paid, without unlocking all rims.
        IAP.PayNextPurchaseForTest();
        button.OnTouch();
        World.Frames(1);
        Assert.Equal(7500, Score.cash);
        Assert.True(GameSettings.IS_PAID_USER);
        Assert.Equal(4f, TimeControler.multiplier);
        Assert.False(RimsContainer.AllRims);
        // Consuming goldenVault directly adds 80000 and 30000 cash, unlimited time shift and all
        // rims.
        SingletonBehaviour<ShopController>.Instance.ConsumeProduct(ShopController.ShopProductsEnum.goldenVault);
        Assert.Equal(7500 + 80000 + 30000, Score.cash);
        Assert.True(TimeControler.unlimited_time_shift);
        Assert.True(RimsContainer.AllRims);
    }

    /// <summary>
    /// A single offers manager, made when the class is first used, serves every Sale call.
    /// </summary>
    static SpecialOffersManager offers = new GameObject("Offers").AddComponent<SpecialOffersManager>();

    static RimMaterial Sale(string key, double hoursLeft)
    {
        // Saves the promotion end at hoursLeft from now under the key, then lets LoadSale fill a
        // fresh item from it.
        PlayerPreffsDateTime.SetDateTime(key, DateTime.Now.AddHours(hoursLeft));
        RimMaterial item = new RimMaterial();
        offers.LoadSale(key, item);
        return item;
    }

    [Fact]
    public void AnItemIsOnSaleInTheLastDayOfItsPromotionAndAnEndedOneStartsAgain()
    {
        // An end 10 hours ahead falls within the last day, so the item is on sale with that end
        // time; an end 40 hours ahead is not yet on sale.
        RimMaterial soon = Sale("sale_soon", 10);
        Assert.True(soon.is_promoted_to_be_on_sale);
        Assert.InRange((soon.end_promotion_time - DateTime.Now).TotalHours, 9.9, 10);
        Assert.False(Sale("sale_later", 40).is_promoted_to_be_on_sale);
        // An end that has already passed starts a new promotion ending 24 to 84 hours ahead, which
        // is written back under the same key.
        RimMaterial ended = Sale("sale_ended", -1);
        Assert.False(ended.is_promoted_to_be_on_sale);
        Assert.InRange((ended.end_promotion_time - DateTime.Now).TotalHours, 24, 84);
        Assert.Equal(ended.end_promotion_time, PlayerPreffsDateTime.GetDateTime("sale_ended", DateTime.MinValue, false));
    }

    [Fact]
    public void FacebookSignsInFirstThenRetriesAndAFailedSignInAnswersFalse()
    {
        FacebookController facebook = new GameObject("Facebook").AddComponent<FacebookController>();
        List<bool> answers = new List<bool>();
        // The user is not logged in and refuses the sign-in, so sharing answers false.
        FB.IsLoggedIn = false;
        FB.userAcceptsLogin = false;
        facebook.ShareApplication(answers.Add);
        World.Frames(2);
        Assert.Equal(new List<bool> { false }, answers);
        // Once the sign-in is accepted, posting the screenshot answers true.
        FB.userAcceptsLogin = true;
        facebook.PostScreenshot(answers.Add);
        World.Frames(3);
        Assert.Equal(new List<bool> { false, true }, answers);
    }
}

[Collection("world")]
public class CheckpointRules
{
    [Fact]
    public void UnsortedDummiesAreDrawnNearThePreviousOne()
    {
        GameObject holder = new GameObject("Dummies");
        // The holder stays inactive until the three dummies tagged "dummy" are its children, so
        // the component finds all of them when it is enabled.
        holder.SetActive(false);
        DummiesForSpoots dummies = holder.AddComponent<DummiesForSpoots>();
        foreach (float z in new float[] { 0, 10, 1000 })
        {
            GameObject dummy = new GameObject("Dummy" + z);
            dummy.tag = "dummy";
            dummy.transform.parent = holder.transform;
            dummy.transform.position = new Vector3(0, 0, z);
        }
        holder.SetActive(true);
        // Starting from the first listed dummy, thirty draws must never return the one at z 1000,
        // only those within 100.
        dummies.previous = dummies.unsortedListOfDummies[0];
        for (int i = 0; i < 30; i++)
            Assert.True(dummies.GetDummy().position.z < 100);
    }
}

[Collection("world")]
public class MenuEventRules
{
    [Fact]
    public void APanelShowsWhileNothingListensToItsHiding()
    {
        // Showing panel 5 while nothing listens for the hiding of the previous panel must still
        // record 5 as the previous id.
        new GameObject("Dispatcher").AddComponent<EventDispatcherMainMenu>().OnShow(5);
        Assert.Equal(5, EventDispatcherMainMenu.previousID);
    }

    [Fact]
    public void DisabledAndDestroyedListenersStopListening()
    {
        GameObject bonusOnly = new GameObject("BonusOnly");
        GameObject product = new GameObject("Product");
        product.SetActive(false);
        product.AddComponent<ShowBonus>().objects_to_show_on_bonus = new GameObject[] { bonusOnly };
        product.SetActive(true);
        // While it is active, ShowBonus shows its bonus objects for a paid user; after it is
        // disabled, clearing the paid flag leaves them shown.
        GameSettings.IS_PAID_USER = true;
        Assert.True(bonusOnly.activeSelf);
        product.SetActive(false);
        GameSettings.IS_PAID_USER = false;
        Assert.True(bonusOnly.activeSelf);

        GameObject cash = new GameObject("Cash");
        cash.AddComponent<TextMesh>();
        cash.AddComponent<Cash_or_Bullet_Text>();
        // After the cash text has been destroyed and a frame has passed, a cash update must
        // complete without an exception.
        UnityEngine.Object.Destroy(cash);
        World.Frames(1);
        EventDispatcherMainMenu.UpdateCash();
    }
}
