/*
 * Menu button that passes a touch to the continue-menu controller of a parent's
 * CameraMenuParametrs. Its type decides whether that is next, back or skip. The controller is
 * found in Awake, or on the first touch if Awake has not run. After each action, all input items
 * are locked for a third of a second.
 */
using System;

using Stuff;

using UnityEngine;

using Object = UnityEngine.Object;

public class ChangeContinueMenuButton : MenuButton
{
	public ChangeContinueMenuButtonType type;
	
	protected ContinueMenuControler continueMenuControler;
	
	public bool awaked;
	
	void Awake()
	{
		GetContinueMenuControlerFromParents();
		
		awaked = true;
	}

	void GetContinueMenuControlerFromParents()
	{
		// Assumes a parent with CameraMenuParametrs. Without one, the lookup returns null and this
		// throws.
		continueMenuControler = HierarchyUtilities.Get_From_Parents<CameraMenuParametrs>(gameObject).continueMenuControler;
	}

	public override void OnTouch ()
	{
		if (!awaked)
			Awake();
		
		switch (type)
		{
			case ChangeContinueMenuButtonType.NEXT:
				continueMenuControler.Next();
				break;
			case ChangeContinueMenuButtonType.BACK:
				continueMenuControler.Back();
				break;
			case ChangeContinueMenuButtonType.SKIP:
				continueMenuControler.Skip();
				break;
		}
		TalvemexInputManager.LockAllItemForTime(.33f);
	}
}
