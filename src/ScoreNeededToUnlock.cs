/*
 * Text listener that shows the current level's required total score when its menu view is shown;
 * Awake subscribes it to the dispatcher's Show and Hide events.
 */
using UnityEngine;

public class ScoreNeededToUnlock : MenuObjectListener {

    void Awake()
    {
        superId = 666;
        GetIdFromCamera();

        EventDispatcherMainMenu.Show += Show;
        EventDispatcherMainMenu.Hide += Hide;
    }

	public void UpdateText ()
	{
        // Puts the required score inside a colour tag and follows it with "total score".
        GetComponent<TextMesh>().text = string.Format("<color=#{0}>{1}</color> total score", "00ffffff", LevelsManager.CurrentLevel.scoreNeeded);
	}


    public override void OnShow()
    {
        UpdateText();
    }
}
