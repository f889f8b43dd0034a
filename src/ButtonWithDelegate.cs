using UnityEngine;
using System;

/// <summary>
/// Button whose touch and hold run the actions that other components attach.
/// </summary>
public class ButtonWithDelegate : MenuButton
{
	public Action OnTouchAction;
	public Action OnHoldAction;

	public override void OnTouch()
	{
		if (OnTouchAction != null)
			OnTouchAction();
	}

	public override void OnHold()
	{
		if (OnHoldAction != null)
			OnHoldAction();
	}
}
