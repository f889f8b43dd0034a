/*
 * A promotion button that stays visible only while its item is on sale, not owned, and before the
 * promotion end time. Each frame it passes the remaining time to a TimeCounter. Once that time has
 * passed, it takes the item off sale and hides itself. Setup runs on enable and again whenever a
 * new item is assigned.
 */
using UnityEngine;
using System;

public class ShowOffer : MenuButton 
{
	public TimeCounter Timer_In_PromotionButton;
 	public PlayerItem item =null;

	public override void OnTouch()
	{
		SingletonBehaviour<ExtraNotification>.Instance.ShowOffer();
		MainMenuManager.instance.CloseMainMenu();

	}	
	
	void Start()
	{
		Timer_In_PromotionButton = GetComponent<TimeCounter>();
		
	}
	
	public void Setup()
	{
		if(item==null)
		{
			gameObject.SetActive(false);
			return;
		}
		
		if(!item.is_on_sale || item.possesion)
		{
			gameObject.SetActive(false);
		}
		else
		{
			gameObject.SetActive((item.end_promotion_time-DateTime.Now).TotalSeconds>0);
		}
	}

	void OnEnable()
	{
		Setup();
	}
	
	
	
	void Update()
	{
		if(item!=null && item.is_on_sale && !item.possesion)
		{			
			Timer_In_PromotionButton.time_span = item.end_promotion_time-DateTime.Now;
			Timer_In_PromotionButton.OnUpdate();
			
			if((item.end_promotion_time-DateTime.Now).TotalSeconds<0)
			{
				item.is_on_sale=false;
				gameObject.SetActive(false);
			}
		}
		
	}
}
