/*
 * A menu button that cycles its displayed text through swapStrings on each touch. Subclasses
 * choose the starting id in SetUpStartSwap and react to changes in OnIter.
 */
using UnityEngine;

public class TextSwaper : MenuButton {
	
	public string[] swapStrings;
	protected int id;

	void Start()
	{
		SetUpStartSwap();
		UpdateSwap();
	}
	
	public virtual void SetUpStartSwap()
	{
	
	}

	private void UpdateSwap()
	{
		GetComponent<TextSwap>().Swap(swapStrings[id]);
	}
	
	public virtual void OnIter()
	{

	}
	
	private void IterId()
	{
		// Wraps around, so with three strings id runs 0, 1, 2, 0; swapStrings must not be empty.
		id = (id+1)%swapStrings.Length;
		UpdateSwap();
		
		OnIter();
	}
	public override void OnTouch ()
	{
		IterId();
	}
}
