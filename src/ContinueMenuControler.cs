/*
 * Shows a sequence of sub-menus one at a time and hands control to a camera menu when the sequence
 * wraps or is skipped. It starts hidden, listens to the main-menu show and hide events, and
 * restarts at the first sub-menu each time it is shown.
 */
using System;

using UnityEngine;

using Object = UnityEngine.Object;

public class ContinueMenuControler : MenuObjectListener
{
	int menu_id;

	public ObjectOfContinueMenu[] Menus;
	public CameraMenuParametrs cameraOnEnd;
	
	void Awake()
	{
		gameObject.SetActive(false);	
		GetIdFromCamera();
		
		EventDispatcherMainMenu.Show += Show;
		EventDispatcherMainMenu.Hide += Hide;
		
		foreach (var item in Menus)	
			item.gameObject.SetActive(false);
	}

	public void Next()
	{
		menu_id = (menu_id + 1) % Menus.Length;
		Debug.Log("Next " + menu_id);
		// Wrapping back to 0 ends the sequence: the menu switches to cameraOnEnd if it is set, and
		// no sub-menu is turned on.
		if (menu_id == 0)
		{
			if(cameraOnEnd)
				MainMenuManager.instance.ChangeMenu(cameraOnEnd.id);
		}
		else
		{
			ShowMenus();
		}

	}
	public void Back()
	{
		menu_id = (menu_id - 1 + Menus.Length) % Menus.Length;
		ShowMenus();
	}
	
	public void Skip()
	{
		menu_id = 0;
		foreach (var item in Menus)	
			item.gameObject.SetActive(false);
		if(cameraOnEnd)
			MainMenuManager.instance.ChangeMenu(cameraOnEnd.id);
		
	}
	public void ShowMenus()
	{
		foreach (var item in Menus)
			if (item != Menus[menu_id])
				item.gameObject.SetActive(false);
		
		Menus[menu_id].TurnOn();
	}

	public override void OnShow()
	{
		menu_id = 0;
		ShowMenus();
	}
}
