/*
 * Menu button that calls its Next or Previous callback on touch, depending on its type, when one
 * is set.
 */
using UnityEngine;
using System;

public class NextPreviousChooser : MenuButton
{
	public NextPreviousChooserType type;
	public Action Next;
	public Action Previous;
	public override void OnTouch()
	{
		if (type == NextPreviousChooserType.NEXT && Next != null)
			Next();
		
		if (type == NextPreviousChooserType.PREVIOUS && Previous != null)
			Previous();
	}
}
