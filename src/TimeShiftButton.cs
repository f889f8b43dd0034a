/*
 * A button, also triggered by releasing the T key, that toggles time shift while steering is
 * active. It shows the info object only when time shift turns on during a tutorial season.
 */
using UnityEngine;
using Stuff;

public class TimeShiftButton : MenuButton 
{
	public GameObject info;
	void Start () 
	{
	}
	
	
	void OnEnable()
	{
		info.SetActive(false);
	}
	
	
	public override void OnTouch()
	{
		if(SingletonBehaviour<GameplayManager>.Instance.stearing)
		{
			TimeControler.TimeShiftOnOff();	
			if(TimeControler.timeShiftOn)
			{
				if(LevelsManager.CurrentSeason.tutorial)info.SetActive(true);
				else info.SetActive(false);
			}
			else info.SetActive(false);
			
		}	
	}
	
	
	void Update()
	{
		if(Input.GetKeyUp(KeyCode.T))
		{
			OnTouch();
		}
	}
}
