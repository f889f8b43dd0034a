/*
 * Menu button whose touch, Start and Update handlers all have empty bodies, so pressing it has no
 * effect.
 */
using UnityEngine;

public class ResetPrefss : MenuButton {

	void Start () {
	
	}
	
	void Update () {
	
	}
	
	public override void OnTouch()
	{
	}
}
