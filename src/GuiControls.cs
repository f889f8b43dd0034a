using UnityEngine;

/// <summary>
/// Empty component; it only attaches to an object.
/// </summary>
public class GuiControls : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
