/*
 * Static game counters and flags kept in PlayerPrefs, plus rules for when to offer a "more games"
 * screen. The session count is raised once per run on its first read, and the two more-games
 * properties depend on it, on time since startup and on a random roll.
 */
using System;
using UnityEngine;

public class GameSettings {
    public static int NUMBER_OF_GAMEPLAYS_SINCE_STARTUP = 0;
    public	static int NUMBER_OF_TOTAL_GAMEPLAYS {
        get {
            return PlayerPrefs.GetInt("nof_gameplays", 0);
        }
        set {
            PlayerPrefs.SetInt("nof_gameplays", value);
        }
    }

    private static bool number_of_sessions_field_setuped = false;
    /// <summary>
    /// The first read in a run adds one to the stored count and saves it; later reads in the same
    /// run return that stored value unchanged.
    /// </summary>
    public	static int NUMBER_OF_SESSIONS {
        get {
            int nof_sessions = PlayerPrefs.GetInt("nof_sessions", 0);

            if (number_of_sessions_field_setuped == false) {
                ++nof_sessions;
                PlayerPrefs.SetInt("nof_sessions", nof_sessions);

                number_of_sessions_field_setuped = true;
            }
            return nof_sessions;
        }
    }

    public	static  bool IS_PAID_USER {
        get {
            return PlayerPrefsX.GetBool("paid_user", false);
        }
        set {
            PlayerPrefsX.SetBool("paid_user", value);
            // Listeners get notified only when some are registered, so setting this flag with no
            // listeners just saves it.
            if (ShowBonus.UpdateBonusObjects != null) {
                ShowBonus.UpdateBonusObjects();
            }
        }
    }

    public	static  bool FACEBOOK_LIKED {
        get {
            return PlayerPrefsX.GetBool("fb_liked", false);
        }
        set {
            PlayerPrefsX.SetBool("fb_liked", value);
        }
    }

    private static float last_showed_more_games = 0;
    public	static	bool SHOW_MOREGAMES_ON_EXIT {
        get {
            // During the first two minutes of a run the answer is always true; later it is true
            // only on a 10% roll and only after more than eight sessions.
            if (Time.realtimeSinceStartup < 120) {
                return true;
            } else {
                if (NUMBER_OF_SESSIONS > 8) {
                    return UnityEngine.Random.value < 0.1f;
                } else {
                    return false;
                }
            }
        }
    }

    public static bool SHOW_MOREGAMES_AFTER_GAMEPLAY {
        get {
            // Needs a second or later session, a 10% roll and at least 140.5 seconds since the
            // last true result; a true result restarts that wait.
            if (  (NUMBER_OF_SESSIONS > 1)
                && (UnityEngine.Random.value < 0.1f)
                && (Time.realtimeSinceStartup > last_showed_more_games + 140.5f)  ) {
                last_showed_more_games = Time.realtimeSinceStartup;
                return true;
            }
            return false;
        }
    }
}
