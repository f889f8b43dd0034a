/*
 * Keeps each level's best score in PlayerPrefs, turns scores into 0 to 3 stars, and pays cash at
 * race end. SaveNewScore, called once per counted race by GameplayManager.TurnOffGameplay,
 * compares the truncated new score with the saved best. It stores a new best and sums the rewards
 * for star thresholds newly crossed, or a flat record bonus when none was crossed. It then adds a
 * share of the score and posts the season and total scores through the Play services controller.
 * lastErnedCash and deal keep the results for the summary texts.
 */
using UnityEngine;

public class LeaderBoards : SingletonBehaviour<LeaderBoards>
{

    /// <summary>
    /// revenue is true when the last race crossed at least one new star threshold, and deal is the
    /// sum of those rewards.
    /// </summary>
    bool revenue = false;
    int lastErnedCash = 0;

    int lastRecordBonus = 0;

    int deal = 0;

    public int TopScoreForLevel(Level level = null)
    {


        if (level == null)
        {
            level = LevelsManager.CurrentLevel;
        }

        // Uses the same key as Level.LeaderBoardScore; a level never saved reads 0.
        return PlayerPrefs.GetInt("leaderboards" + level.PlayerPreffsString, 0);

    }

    /// <summary>
    /// Counts the thresholds reached, stopping at the first one above the score. Example:
    /// {100,200,300} and score 250 give 2. Every call unlocks the matching achievement, display
    /// calls included. Returns 0 when there is no level.
    /// </summary>
    public int Stars(int score, Level level = null)
    {

        if (level == null)
        {
            level = LevelsManager.CurrentLevel;
        }

        if (level == null)
        {

            return 0;

        }

        int rStar;

        for (rStar = 0; rStar < 3; rStar++)
        {

            if (score < level.stars[rStar])
            {

                break;

            }

        }

        if (rStar == 1)
        {

            SingletonBehaviour<GooglePlayServicesController>.Instance.UnlockAchievement(PluginsConfiguration.Achievements.get1Star);

        }

        if (rStar == 2)
        {

            SingletonBehaviour<GooglePlayServicesController>.Instance.UnlockAchievement(PluginsConfiguration.Achievements.get2Stars);

        }

        if (rStar == 3)
        {

            SingletonBehaviour<GooglePlayServicesController>.Instance.UnlockAchievement(PluginsConfiguration.Achievements.get3Stars);

        }

        return rStar;

    }

    public int TopScoreStars(Level level = null)
    {


        return Stars(TopScoreForLevel(level), level);

    }

    public int NewStars()
    {

        return Stars((int)GameplayScore.Value);

    }

    public int ernedCash
    {

        get
        {

            return lastErnedCash;

        }

    }

    public int dealBonus
    {

        get
        {
            // Reads 0 unless the last race earned a star reward.
            return revenue == true ? deal : 0;
        }

    }

    public void SaveNewScore()
    {

        int topScore = TopScoreForLevel();
        int newScore = (int)GameplayScore.Value;

        int rEarnedCash = 0;

        // Results from the previous race are cleared first, so they never add up across races.
        lastErnedCash = 0;
        lastRecordBonus = 0;
        revenue = false;

        deal = 0;

        if (newScore > topScore)
        {

            PlayerPrefs.SetInt("leaderboards" + LevelsManager.CurrentLevel.PlayerPreffsString, (int)GameplayScore.Value);
            
            Debug.Log( "save" );
            for (int rStar = 0; rStar < 3; ++rStar)
            {

                int needed = LevelsManager.CurrentLevel.stars[rStar];

                // A score equal to a threshold earns its star reward, as Stars counts it.
                if (topScore < needed && newScore >= needed)
                {

                    deal += LevelsManager.CurrentLevel.revenue[rStar];
                    revenue = true;


                }

            }
        }
        
        // A new best that crossed no threshold earns a flat 50 instead.
        if( revenue == false && newScore > topScore )
        {
            lastRecordBonus = 50;
        }

        rEarnedCash += deal;
        rEarnedCash += lastRecordBonus;

        int gameplay = GameSettings.NUMBER_OF_TOTAL_GAMEPLAYS;

        // The divisor drops as the total race count grows. Example: on race 40, a score of 800
        // adds 800/8 = 100.
        if (gameplay < 30)
        {

            rEarnedCash += (int)( 1f * GameplayScore.Value / 10f );

        }
        else if (gameplay < 60)
        {

            rEarnedCash += (int)( 1f * GameplayScore.Value / 8f );

        }
        else
        {

            rEarnedCash += (int)( 1f * GameplayScore.Value / 5f );

        }

        Score.cash += rEarnedCash;
        lastErnedCash = rEarnedCash;

        // The season id is cast straight to the leaderboard enum value.
        SingletonBehaviour<GooglePlayServicesController>.Instance.SaveLeadboard((PluginsConfiguration.Leaderboards)LevelsManager.CurrentSeason.id, LevelsManager.CurrentSeason.TopScore);
        SingletonBehaviour<GooglePlayServicesController>.Instance.SaveLeadboard(PluginsConfiguration.Leaderboards.totalScore, Score.score);
        Score.isDirty = true;

    }

}
