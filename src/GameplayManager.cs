/*
 * Runs the race lifecycle: starting a run, with the tutorial shown first when needed, pausing
 * through the time scale, and ending a run so it is scored and the end panel appears.
 * StartGameplayTutorial resets the score and car flags, then calls TurnOnGameplay directly or,
 * when the tutorial shows, leaves that to DontShowTutorialAgainAndRun. TurnOnGameplay clears
 * pause, has LevelsManager start the current level and stops the car. EndGameplay calls
 * TurnOffGameplay, which hides every panel, then shows one end panel. The pause methods share
 * lastTime and the pause flag.
 */
using UnityEngine;

public class GameplayManager : SingletonBehaviour<GameplayManager>
{
    /// <summary>
    /// Set true when a run starts and false by TurnOffGameplay; it gates pausing,
    /// GameplayScore.Update and the Escape key's pause path.
    /// </summary>
    public bool gameplayOn = false;
    public bool tutorialOn = false;
    /// <summary>
    /// FREE_RIDE makes GameplayScore ignore all scoring; Level.Available also reads this.
    /// </summary>
    public GameplayMode type;

    public enum GameplayMode
    {

        TIME_ATACK,
        FREE_RIDE,

    }

    public static bool TutorialEnded = true;

    public GameObject EndGame;
    public GameObject EndGameIfTutorial;

    public GameObject Gui;
    public GameObject GameplayGui;
    public GameObject Tutorial;
    public GameObject PauseMenu;

    private bool pause = false;
    public bool stearing = true;
    /// <summary>
    /// Time scale saved by TurnOnPause for TurnOffPause to restore; it starts at 1. If TurnOnPause
    /// runs while already paused, it saves 0.0004, and TurnOffPause then restores 1 instead.
    /// </summary>
    private float lastTime = 1f;

    public void DisableAll()
    {

        // Reflection hides every non-null public GameObject field, so a new public GameObject
        // field is hidden here too.
        System.Reflection.FieldInfo[] fields = this.GetType().GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);

        foreach (System.Reflection.FieldInfo field in fields)
        {

            if (field.FieldType == typeof(GameObject) && (GameObject)field.GetValue(this) != null)
            {

                ((GameObject)field.GetValue(this)).SetActive(false);

            }

        }

    }



    public void TurnOnGameplay()
    {
        // Swaps the vignettes and camera to gameplay mode before anything else starts.
        SingletonBehaviour<BloonOnCameraMove>.Instance.Vinete_Gameplay.SetActive(true);
        SingletonBehaviour<BloonOnCameraMove>.Instance.Vinete_MainMenu.SetActive(false);
        SingletonBehaviour<GameplayManager>.Instance.gameplayOn = true;
        CameraManager.instance.GameplayTurnOn();

        // TurnOffPause may restore a saved scale, so the scale is forced to 1 right after.
        TurnOffPause();
        Time.timeScale = 1;

        // LevelsManager places the car at the level's start point; the next lines then zero its
        // steering and velocity so it starts at rest.
        SingletonBehaviour<LevelsManager>.Instance.StartGameplay();

        TurnOffTutorial();

        TurnOnStearing();

        CurrentCar.carControl.steerInput = 0;
        CurrentCar.rigidBody.velocity = Vector3.zero;
        CurrentCar.rigidBody.angularVelocity = Vector3.zero;


    }

    public void TurnOffTutorial()
    {

        tutorialOn = false;
        Tutorial.SetActive(false);

    }

    /// <summary>
    /// tutorialOn blocks PauseSwitch from pausing until TurnOffTutorial clears it.
    /// </summary>
    public void TurnOnTutorial()
    {

        tutorialOn = true;
        MainMenuManager.instance.ChangeToTutorial();

    }

    public void DontShowTutorialAgainAndRun()
    {

        // StartGameplayTutorial reads this key with a default of 1, so storing 0 stops the
        // tutorial from showing again.
        PlayerPrefs.SetInt("tutorial", 0);

        TurnOnGameplay();

    }

    public void TurnOnStearing()
    {

        stearing = true;

    }

    public void TurnOffStearing()
    {

        stearing = false;

    }

    public void PauseSwitch()
    {

        // While the tutorial is on, only unpausing works.
        if (pause == false)
        {
            
            if (tutorialOn == false)
            {
                TurnOnPause();
            }

        }
        else
        {

            TurnOffPause();

        }

    }

    public void TurnOnPause()
    {

        // Outside a run this unpauses and returns, so the pause menu cannot open.
        if (gameplayOn == false)
        {

            TurnOffPause();
            return;

        }

        if (lastTime != 0.0004f)
        {

            lastTime = Time.timeScale;

        }

        // A tiny nonzero scale keeps the Time.deltaTime / Time.timeScale step in InputKeysManager
        // finite.
        Time.timeScale = 0.0004f;
        pause = true;
        TurnOffStearing();
        PauseMenu.SetActive(true);
    }

    public void TurnOffPause()
    {

        if (lastTime != 0.0004f)
        {

            Time.timeScale = lastTime;

        }
        else
        {

            Time.timeScale = 1f;

        }

        pause = false;
        TurnOnStearing();
        PauseMenu.SetActive(false);

    }

    /// <summary>
    /// Season 0 goes to the tutorial, until DON'T SHOW AGAIN; every other season starts gameplay
    /// at once.
    /// </summary>
    public void StartGameplayTutorial()
    {

        bool showTutorial = LevelsManager.CurrentSeason.id == 0 && PlayerPrefs.GetInt("tutorial", 1) != 0;

        if (showTutorial)
        {

            TurnOnTutorial();

        }

        // Clears any leftover pause scale before the tutorial or the run begins.
        Time.timeScale = 1;

        SingletonBehaviour<CarMain>.Instance.Gas();

        SingletonBehaviour<GameplayManager>.Instance.gameplayOn = true;


        GameplayScore.Reset();



        CarMain.inMenuCarMove = false;
        CarMain.constantBrake = false;

        if (!showTutorial)
        {

            TurnOnGameplay();

        }

    }


    public void EndGameplay()
    {

        // TurnOffGameplay runs DisableAll, so the end panel is shown only after it; shown earlier,
        // it would be hidden again.
        TurnOffPause();
        TurnOffStearing();
        TurnOffGameplay();

        if (LevelsManager.CurrentLevel.type == LevelType.Tutorial)
        {

            EndGameIfTutorial.SetActive(true);

        }
        else
        {

            EndGame.SetActive(true);


        }

    }

    public void LoadSummaryScreen()
    {

        DisableAll();

        MainMenuManager.instance.LoadSummaryScreen();

    }

    public void TurnOffGameplay()
    {

        SingletonBehaviour<BloonOnCameraMove>.Instance.Vinete_Gameplay.SetActive(false);
        SingletonBehaviour<BloonOnCameraMove>.Instance.Vinete_MainMenu.SetActive(true);

        // Only a race that is on is counted and paid, once. Increased before SaveNewScore, so the
        // cash rate there already counts this race.
        if (gameplayOn)
        {
            GameSettings.NUMBER_OF_TOTAL_GAMEPLAYS++;
            GameSettings.NUMBER_OF_GAMEPLAYS_SINCE_STARTUP++;

            SingletonBehaviour<LeaderBoards>.Instance.SaveNewScore();
        }
        // Runs whether or not the race was counted.
        EventDispatcherMainMenu.UpdateScore();


        SingletonBehaviour<LevelsManager>.Instance.StopGameplay();

        DisableAll();
        TurnOffPause();

        Time.timeScale = 1;
        SingletonBehaviour<CarMain>.Instance.Gas();

        // Cleared after scoring, so a second call counts and pays nothing.
        SingletonBehaviour<GameplayManager>.instance.gameplayOn = false;
        TurnOffStearing();

        
    }

    public void TimeOutGameplay()
    {

        EndGameplay();

    }

}
