using UnityEngine;

/// <summary>
/// Switches menus and turns the GUI object back on afterwards.
/// </summary>
public class GoToOptions : ChangeCameraMenu {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public override void OnTouch()
    {

        MainMenuManager.instance.ChangeMenu(id);

        // The GUI object may be inactive at this point, so it is switched on here.
        GuiManager.instance.gameObject.SetActive(true);

    }

}
