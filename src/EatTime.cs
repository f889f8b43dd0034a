/*
 * Menu button that sets the shared time shift to zero when touched.
 */
using UnityEngine;

public class EatTime : MenuButton
{
	public override void OnTouch ()
	{
		TimeControler.timeShift = 0;
	}
}
