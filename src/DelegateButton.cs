/*
 * Menu button that passes touches to the IDelegateForButton component on an assigned object. It
 * looks that component up in Start or on the first touch, and with no object assigned it ignores
 * touches.
 */
using UnityEngine;
using Stuff;

public class DelegateButton : MenuButton
{
	public GameObject ObjectWith_IDelegateForButton;
	
	IDelegateForButton _IDelegateForButton;

	void Start()
	{
		if (ObjectWith_IDelegateForButton == null)
			return;
		_IDelegateForButton = (IDelegateForButton) ObjectWith_IDelegateForButton.GetComponent(typeof(IDelegateForButton));
	}//Start

    public override void OnTouch ()
	{
		if (ObjectWith_IDelegateForButton == null)
			return;
		
		if (_IDelegateForButton == null)
			Start();
		
		_IDelegateForButton.OnTouch();
	}

}
