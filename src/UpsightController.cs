/*
 * Wraps the Upsight plugin. Awake initialises it with the Android token and secret and the GCM
 * project number. Start reports an app open, optionally registers for push notifications and
 * preloads every placement. Resuming from pause reports another app open, and ShowInterstitial
 * requests a placement's content unless the player has paid.
 */
using UnityEngine;

public class UpsightController : SingletonBehaviour<UpsightController> {

	public bool enablePushNotifications = true;

	private void Awake()
	{
		Upsight.init(PluginsConfiguration.upsightTokenAndroid,PluginsConfiguration.upsightSecretAndroid, PluginsConfiguration.gcmProjectNumber);
	}

	private void Start()
	{
		Upsight.requestAppOpen();
		
		if(enablePushNotifications)
		{
			Upsight.registerForPushNotifications();
		}

		foreach(PluginsConfiguration.UpsightPlacements placement in System.Enum.GetValues(typeof(PluginsConfiguration.UpsightPlacements)))
		{
			Upsight.preloadContentRequest(PluginsConfiguration.upsightPlacements[placement],null);
		}
	}

	private void OnApplicationPause(bool pauseStatus)
	{
		// pauseStatus is false when the app resumes, so only resumes count as opens.
		if(!pauseStatus)
		{
			Upsight.requestAppOpen();
		}
	}

	public void ShowInterstitial(PluginsConfiguration.UpsightPlacements placement)
	{
		if(GameSettings.IS_PAID_USER)return;
		Upsight.sendContentRequest(PluginsConfiguration.upsightPlacements[placement],true,true,null);
	}
}
