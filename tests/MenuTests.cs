/*
 * Drives the game through scripted taps, held controls and key presses, and checks the text of
 * each captured screen and the saved keys. Each Play call runs its commands in order; Screen(n) is
 * the n-th "screen" command of the latest Play call only, as the second call in the tuning test
 * shows, so a later Play call on the same game checks that choices are kept.
 */
using Xunit;

// Menus, choosing, customising, buying and tuning a car.
public class MenuTests
{
    [Fact]
    public void MenusOpenAndGoBackByButtonAndEscape()
    {
        // Escape backs out of the shop to the main menu just as Back does; on the main menu it
        // raises the exit prompt instead, and Stay dismisses it.
        Game game = new Game().Play(
            "tap OptionsButton", "screen", "tap Back", "screen",
            "tap ShopButton", "key Escape", "screen",
            "key Escape", "screen", "tap Stay", "screen");
        Assert.StartsWith("menu: Options", game.Screen(0));
        Assert.StartsWith("menu: MainMenu", game.Screen(1));
        Assert.StartsWith("menu: MainMenu", game.Screen(2));
        Assert.Contains("EXIT THE GAME?", game.Screen(3));
        Assert.DoesNotContain("EXIT THE GAME?", game.Screen(4));
    }

    [Fact]
    public void DropDownListsAndStorePagesShowTheirItems()
    {
        // Opening the controls list hides the graphics items, so one drop-down shows at a time;
        // the store's next page swaps smallSupply for goldenVault.
        Game game = new Game().Play(
            "tap OptionsButton", "tap GraphicsList", "screen", "tap ControlsList", "screen",
            "key Escape", "tap ShopButton", "tap NextPage", "screen", "tap PreviousPage", "screen");
        Assert.Contains("[Gfx]", game.Screen(0));
        Assert.DoesNotContain("[Gfx]", game.Screen(1));
        Assert.Contains("[Control]", game.Screen(1));
        Assert.Contains("[goldenVault]", game.Screen(2));
        Assert.DoesNotContain("[smallSupply]", game.Screen(2));
        Assert.Contains("[smallSupply]", game.Screen(3));
    }

    [Fact]
    public void TheChosenCarIsKept()
    {
        // With this seeded key the Coupe, one NextCar after the Hatch, shows no buy button;
        // holding TurnLeft 1 s and ZoomIn 0.5 s gives turn 60 and zoom 0.91.
        Game game = new Game("pos_car_-1_1=1");
        game.Play("tap GarageButton", "tap NextCar", "hold TurnLeft 1", "hold ZoomIn 0.5", "screen");
        Assert.Contains("car: Coupe", game.Last);
        Assert.Contains("| turn 60 | zoom 0.91", game.Last);
        Assert.DoesNotContain("[BuyCar]", game.Last);
        game.Play("screen");
        Assert.Contains("car: Coupe", game.Last);
    }

    [Fact]
    public void PaintRimsRimColourWheelSizeAndUpgradeAreKept()
    {
        // With 20000 cash every part is bought; the wheel size is kept without any BuyPart, and
        // all choices survive leaving the menus and a fresh Play call.
        Game game = new Game("cash=20000");
        game.Play("tap GarageButton", "tap CustomizeButton",
            "tap Paint", "tap PaintNext", "tap BuyPart",
            "tap Rims", "tap RimsNext", "tap RimsNext", "tap BuyPart",
            "tap RimColour", "tap RimColourPrevious", "tap BuyPart",
            "tap WheelSize", "tap WheelSizeNext",
            "tap Upgrade", "tap UpgradeNext", "tap BuyPart", "tap Back", "tap NextCar", "tap Back", "screen");
        string car = "car: Hatch | paint Red | rims Star Chrome | wheels 15in | body kit Spoiler";
        Assert.Contains(car, game.Last);
        game.Play("screen");
        Assert.Contains(car, game.Last);
    }

    [Fact]
    public void BuyingTakesCashAndIsRefusedWhenShort()
    {
        Game game = new Game();
        // Default cash is 1000, too little for the Coupe, so BuyCar is refused and the Hatch is
        // shown; red paint costs 200, leaving 800, and is saved under pos_carpaint_0_1.
        game.Play("tap GarageButton", "tap NextCar", "tap BuyCar", "screen", "tap CustomizeButton", "tap Back", "screen",
            "tap CustomizeButton", "tap Paint", "tap PaintNext", "tap WheelSize", "screen", "tap Paint", "tap PaintNext", "tap BuyPart", "screen");
        Assert.Contains("NOT ENOUGH CASH", game.Screen(0));
        Assert.Contains("CASH: 1000 $", game.Screen(0));
        Assert.Contains("car: Hatch", game.Screen(1));
        Assert.DoesNotContain("[BuyCar]", game.Screen(1));
        Assert.DoesNotContain("[BuyPart]", game.Screen(2));
        Assert.Contains("CASH: 800 $", game.Screen(3));
        Assert.DoesNotContain("[BuyPart]", game.Screen(3));
        game.Play("screen");
        Assert.Contains("paint Red", game.Last);
        Assert.Equal("1", game.Saved("pos_carpaint_0_1"));
    }

    [Fact]
    public void TuningStepsEachStatAndResets()
    {
        Game game = new Game();
        // One FrontGrip+ step takes 0.64 to 0.77 and one Motor- step takes 1.20 to 1.12; reopening
        // tuning keeps 0.77 until ResetTuning restores both.
        game.Play("tap GarageButton", "tap TuningButton", "screen", "tap FrontGrip+", "tap Motor-", "screen");
        Assert.Contains("FRONTGRIP\n  0.64", game.Screen(0));
        Assert.Contains("MOTOR\n  1.20", game.Screen(0));
        Assert.Contains("FRONTGRIP\n  0.77", game.Screen(1));
        Assert.Contains("MOTOR\n  1.12", game.Screen(1));
        game.Play("tap GarageButton", "tap TuningButton", "screen", "tap ResetTuning", "screen");
        Assert.Contains("FRONTGRIP\n  0.77", game.Screen(0));
        Assert.Contains("FRONTGRIP\n  0.64", game.Screen(1));
        Assert.Contains("MOTOR\n  1.20", game.Screen(1));
    }

    [Fact]
    public void NextAndPreviousWrapAndBackRetracesTheMenus()
    {
        // PreviousCar from the Hatch wraps to the Super and NextCar wraps back; one Back leaves
        // customising for the garage, two Backs from tuning reach the main menu.
        Game game = new Game().Play("tap GarageButton", "tap PreviousCar", "screen", "tap NextCar", "screen",
            "tap CustomizeButton", "tap Back", "screen", "tap TuningButton", "tap Back", "tap Back", "screen");
        Assert.Contains("car: Super", game.Screen(0));
        Assert.Contains("car: Hatch", game.Screen(1));
        Assert.StartsWith("menu: Garage", game.Screen(2));
        Assert.StartsWith("menu: MainMenu", game.Screen(3));
    }
}
