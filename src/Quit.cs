using UnityEngine;

/// <summary>
/// Quits the application when touched.
/// </summary>
public class Quit : MenuButton {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public override void OnTouch()
    {
        Application.Quit();
    }
}
