/*
 * Plays video ads through AdColony, with Vungle as a fallback, and reports the outcome through
 * OnVideoAdWatched or OnVideoAdFailure. Awake subscribes to both plugins' end events and
 * configures AdColony with every zone ID before any ad is requested.
 */
using UnityEngine;
using System.Collections.Generic;

public class VideoAdsController : SingletonBehaviour<VideoAdsController> {

	public bool showDebug = false;

	/// <summary>
	/// Empty initial delegates let both events fire with no subscribers.
	/// </summary>
	public System.Action OnVideoAdWatched = delegate{};
	public System.Action OnVideoAdFailure = delegate{};

	private void Awake()
	{

		AdColony.OnVideoFinished += OnAdColonyVideoFinished;

		var zonesArray = new List<string>(PluginsConfiguration.adColonyZones.Values).ToArray();


		AdColony.Configure(PluginsConfiguration.appVersion,PluginsConfiguration.adColonyAppId, zonesArray);

		Vungle.onAdEndedEvent += OnVungleAdEnded;
		Vungle.init (PluginsConfiguration.vungleAndroidAppId,PluginsConfiguration.vungleiOSAppId);
	}

	public void ShowVideoAd(PluginsConfiguration.VideoAdsZones zone, bool earn)
	{
		// earn marks a rewarded view. Rewarded ads are shown to everyone, while other ads are
		// skipped for paid users without raising either event.
		if(!earn && GameSettings.IS_PAID_USER)return;

		if(showDebug)
		{
			Debug.Log("AdColony status for zone " + zone.ToString() + ": " + AdColony.StatusForZone(PluginsConfiguration.adColonyZones[zone]));
		}

		// AdColony is tried first for the zone, and Vungle only when AdColony has nothing. Failure
		// is raised at once when neither has an ad.
		if(AdColony.IsVideoAvailable(PluginsConfiguration.adColonyZones[zone]))
		{
			AdColony.ShowVideoAd(PluginsConfiguration.adColonyZones[zone]);
		}  else if( Vungle.isAdvertAvailable()) {
			Vungle.displayAdvert(false);
		} else
		{
			if(showDebug)
			{
				Debug.Log("Video not available");
			}	
			OnVideoAdFailure();
		}
	}

	private void OnAdColonyVideoFinished(bool adWasShown)
	{
		if(showDebug)
		{
			Debug.Log("AdColony ad was shown: " + adWasShown);
		}

		if(adWasShown)
		{
			OnVideoAdWatched();
		}
		else
		{
			OnVideoAdFailure();
		}
	}

	/// <summary>
	/// Vungle's end event carries no result here, so every ended Vungle ad counts as watched.
	/// </summary>
	private void OnVungleAdEnded()
	{
		if(showDebug)
		{
			Debug.Log("Vungle ad ended");
		}

		OnVideoAdWatched();
	}
}
