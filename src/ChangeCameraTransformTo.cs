/*
 * Copies the local position and rotation of one transform onto another, but only when enable is
 * set.
 */
using UnityEngine;

[System.Serializable]
public class ChangeCameraTransformTo
{
	public Transform _from;
	public Transform _to;
	public bool enable=false;
	public void Change()
	{
		if(enable)
		{
			_from.localPosition=_to.localPosition;
			_from.localRotation=_to.localRotation;
		}
	}
}
