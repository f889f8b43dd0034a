/*
 * Checks that a fresh game opens on the main menu with 1000 cash and a total score of 100.
 */
using Xunit;

public class StartTests
{
    [Fact]
    public void TheMainMenuShowsCashAndTotalScore()
    {
        Game game = new Game().Play("screen");
        Assert.StartsWith("menu: MainMenu", game.Last);
        Assert.Contains("CASH: 1000 $", game.Last);
        Assert.Contains("TOTAL SCORE\n  100", game.Last);
    }
}
