/*
 * Keeps the player's cash as a static value saved to PlayerPrefs, loaded lazily on first read;
 * setting it saves and notifies the menu. score sums the top score of every level plus 100 and is
 * recomputed only while isDirty is set.
 */
using UnityEngine;

public class Score : MonoBehaviour {

    static bool cash_loaded = false;
    static int _cash = 0;
    static public int cash
    {
        set
        {
            _cash = value;
            PlayerPrefs.SetInt("cash", cash);
            EventDispatcherMainMenu.UpdateCash();
        }
        get
        {
            if (!cash_loaded)
            {
                Load();
            }
            return _cash;
        }
    }

    public static bool isDirty;
    static int _score;
    static public int score
    {
        get
        {
            // While isDirty is false, the cached value is returned, which is 0 until a recompute
            // happens.
            if (!isDirty) return _score;
            int score = 0;

            foreach (Season season in SingletonBehaviour<LevelsManager>.Instance.seasons)
            {
                foreach (Level level in season.levels)
                {
                    score += SingletonBehaviour<LeaderBoards>.Instance.TopScoreForLevel(level);
                }
            }
            _score = score+100;
            return _score;
        }
    }

    static void Load()
    {
        _cash = PlayerPrefs.GetInt("cash", 1000);
		
		// A missing flag defaults to "10" and is set to "11", so the bonus below applies once.
		// After more than 2 gameplays it adds 160000 for paid users plus score/10; a score of 5100
		// adds 510.
		string pervss=PlayerPrefs.GetString("pervss","10");
		if (pervss=="10"){
			if (GameSettings.NUMBER_OF_TOTAL_GAMEPLAYS>2) {
				
				if (GameSettings.IS_PAID_USER) _cash+=160000;
				
				
                _cash+=score/10;
            }
			PlayerPrefs.SetString("pervss","11");
		}
		
        cash_loaded = true;
    }
}
