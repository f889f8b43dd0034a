/*
 * A HUD button that sends its configured action to the gameplay manager on touch: start with or
 * without the tutorial, skip the tutorial from now on, toggle pause, quit to the summary or open
 * the summary.
 */
using UnityEngine;

public class GameplayButton : MenuButton {
    public GameplayButtonType type;
    
    void Start() {
    }
    
    void Update() {
    }

    public override void OnTouch() {
        switch (type) {
            case GameplayButtonType.PLAY_AND_TUTORIAL:
                GameplayManager.Instance.StartGameplayTutorial();
                break;
            case GameplayButtonType.PLAY:
                GameplayManager.Instance.TurnOnGameplay();
                break;
            case GameplayButtonType.DONTSHOW:
                GameplayManager.Instance.DontShowTutorialAgainAndRun();
                break;
            case GameplayButtonType.PAUSE:
                Debug.Log("PAUSE");
                GameplayManager.Instance.PauseSwitch();
                break;
            // Exit ends the run before opening the summary, whereas SUMMARY only opens it.
            case GameplayButtonType.EXIT:
                GameplayManager.Instance.EndGameplay();
                GameplayManager.Instance.LoadSummaryScreen();
                break;
            case GameplayButtonType.SUMMARY:
                GameplayManager.Instance.LoadSummaryScreen();
                break;

        }
    }
}
