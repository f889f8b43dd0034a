/*
 * Switches the main camera's follow mode when touched or when the C key is released.
 */
using UnityEngine;

public class ChangeCameraButton : MenuButton
{
	void Start ()
	{
		
	}
	
    public override void OnTouch ()
    { 
       Camera.main.GetComponent<CamSmoothFollow>().ChangeCamera();
    }
	
	void Update()
	{
		if (Input.GetKeyUp(KeyCode.C))
			OnTouch();
	}
}
