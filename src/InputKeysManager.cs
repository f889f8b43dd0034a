/*
 * Handles the Escape key, at most once per 0.25 s of real time and never on the loading screen.
 * During a run it toggles pause. Otherwise, when ExtraNotification.hide is true, it touches the
 * registered backButton. With no backButton, it loads the main menu, or in the main menu calls
 * ExtraNotification.Pause.
 */
using UnityEngine;

public class InputKeysManager : SingletonBehaviour<InputKeysManager>
{
    /// <summary>
    /// Static and set from outside; while it is null, Escape falls back to the main-menu handling.
    /// </summary>
    public static MenuButton backButton;
    private float lockTime = 0f;

    void Update()
    {

        // Counted in real time, so the lock also runs out while the game is paused.
        lockTime -= Time.deltaTime / Time.timeScale;
        
        if (lockTime < 0f && Input.GetKey(KeyCode.Escape) == true)
        {

            if (MainMenuManager.IsInLoadingScreen == true)
            {

                // Returns before the lock is set, so the key is checked again on the next frame.
                return;

            }

            // Set only when the key is acted on, so holding Escape repeats every 0.25 s.
            lockTime = 0.25f;

            if (SingletonBehaviour<GameplayManager>.instance.gameplayOn == true)
            {
                SingletonBehaviour<GameplayManager>.instance.PauseSwitch();
            }
            else if( SingletonBehaviour<ExtraNotification>.Instance.hide == true )
            {

                if (backButton == null)
                {

                    if (MainMenuManager.IsInMainMenu == false)
                    {

                        MainMenuManager.instance.LoadMainMenu();

                    }
                    else
                    {

                        SingletonBehaviour<ExtraNotification>.Instance.Pause();

                    }

                }
                else
                {

                    backButton.OnTouch();

                }

            }
        }
    }
}
