/*
 * Switches the camera between the front and rear anchors on each touch. It copies the anchor's
 * world position and rotation and updates the label.
 */
using UnityEngine;

public class SwitchRearFrontView : MenuButton 
{
	public Transform front_camera;
	public Transform back_camera;
	public Transform camera;
	public TextMesh textMesh;
	bool front = true;

	public override void OnTouch()
	{
		front=!front;
		BloonOnCameraMove.intensity=1f;
		if(front)
		{
			camera.position=front_camera.position;
			camera.rotation=front_camera.rotation;
			textMesh.text="FRONT";
		}
		else
		{
			camera.position=back_camera.position;
			camera.rotation=back_camera.rotation;
			textMesh.text="REAR";
		}
	}

}
