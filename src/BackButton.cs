using UnityEngine;

public class BackButton : MenuButton {

    // Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Goes back to the previous menu when touched.
    /// </summary>
    public override void OnTouch()
    {
        MainMenuManager.instance.Back();
    }
}
