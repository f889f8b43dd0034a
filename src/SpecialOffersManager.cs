/*
 * Schedules a timed sale for a car and links it to the sale window and the promotion button.
 * LoadSale picks or restores a promotion end time stored under a key. The item counts as promoted
 * only when that time is less than 24 hours away. SetupIfPromotedForSale then puts the item on
 * sale and refreshes both displays.
 */
using UnityEngine;
using Stuff;
using System;

public class SpecialOffersManager : SingletonBehaviour<SpecialOffersManager> 
{
	public BuyListener buyListenerForCarSaleWindow;
	public ShowOffer PromotionButton;
	
	public void SetupCarsForSale()
	{
		PlayerItem car = SingletonBehaviour<CarsContainer>.Instance.cars[3];
		LoadSale("sale001",car);
		SetupIfPromotedForSale(car,true);
	}



	public bool SetupIfPromotedForSale(PlayerItem item, bool status)
	{
		item.is_on_sale=item.is_promoted_to_be_on_sale && status;
		
		buyListenerForCarSaleWindow.item=item;
		buyListenerForCarSaleWindow.Refresh();
		
		PromotionButton.item=item;
		PromotionButton.Setup();

		Debug.Log("ON SALE IN: "+(DataTimeUtilities.TimeSpanTo(item.end_promotion_time).TotalHours-24f));
		
		return item.is_on_sale;
	}


	public void LoadSale(string key, PlayerItem itemOnSale)
	{
		DateTime datatime;
		// The candidate end time lies 12 to 30 hours ahead in the first session and 12 to 72 hours
		// ahead later. It is passed as the default to the stored lookup.
		if(GameSettings.NUMBER_OF_SESSIONS<2 )datatime=DateTime.Now.AddHours(12+UnityEngine.Random.value*18);
		else datatime=DateTime.Now.AddHours(12+UnityEngine.Random.value*60);
		
		datatime = PlayerPreffsDateTime.GetDateTime(key, datatime,true);
		// A stored end time that has already passed is replaced by one 24 to 84 hours from now,
		// and the result is saved back under the key.
		if(DataTimeUtilities.TimeSpanTo(datatime).TotalSeconds<0)datatime = DateTime.Now.AddHours(24+UnityEngine.Random.value*60);
		if(DataTimeUtilities.TimeSpanTo(datatime).TotalHours<24f)
			itemOnSale.is_promoted_to_be_on_sale=true;
		else
			itemOnSale.is_promoted_to_be_on_sale=false;
		
		itemOnSale.end_promotion_time=datatime;
		
	
		PlayerPreffsDateTime.SetDateTime(key, datatime);
		
	}
	
	
}
