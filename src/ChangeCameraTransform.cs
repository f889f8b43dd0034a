/*
 * Component with empty Start and Update, so it does no work.
 */
using UnityEngine;

public class ChangeCameraTransform : MonoBehaviour
{
	void Start ()
	{
		
	}
	

	void Update ()
	{
	}
}
