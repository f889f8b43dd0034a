/*
 * Central static configuration for the game's third-party services. It holds platform keys and app
 * IDs, plus enums that the rest of the game uses as stable keys. Dictionaries translate each enum
 * value into the ID that a given service expects. Nothing here is computed at run time; other
 * classes read the values directly. For example, ShopController passes googlePublicKey to
 * IAP.init, UpsightController reads the Upsight Android credentials and placement table, and
 * VideoAdsController reads appVersion and the AdColony and Vungle IDs. Adding an enum value means
 * adding a matching entry to every dictionary keyed by that enum, because lookups use the indexer
 * and throw KeyNotFoundException on a missing key.
 */
using UnityEngine;
using System.Collections.Generic;

public class PluginsConfiguration : MonoBehaviour {

	/// <summary>
	/// Only totalScore has an explicit number outside the sequence. Tutorial is 0 and the seasons
	/// continue from it, so season01Score is 1 and season07Score is 7, while totalScore stays at
	/// 1001 and never collides with them.
	/// </summary>
	public enum Leaderboards
	{
		totalScore = 1001,
		tutorial = 0,
		season01Score,
		season02Score,
		season03Score,
		season04Score,
		season05Score,
		season06Score,
		season07Score
	}

	/// <summary>
	/// Values run from 0 to 4 in declaration order, and both achievement tables below are keyed on
	/// them.
	/// </summary>
	public enum Achievements
	{
		finishTutorial,
		unlock2ndSeason,
		get1Star,
		get2Stars,
		get3Stars
	}

	/// <summary>
	/// Passed to AdColony.Configure as the app version.
	/// </summary>
	public static readonly string appVersion = "1.1.2";

	// GCM for Android Push Notifications
	public static readonly string	gcmProjectNumber = "YOUR_GCM_PROJECT_NUMBER";

	// Google Play In-App Billing
	// insert your public key here
	public static readonly string googlePublicKey = 
		"YOUR_GOOGLE_PLAY_PUBLIC_KEY";
	
	// Upsight
	public static readonly string upsightTokenAndroid = "YOUR_UPSIGHT_ANDROID_TOKEN";
	public static readonly string upsightSecretAndroid = "YOUR_UPSIGHT_ANDROID_SECRET";

	/// <summary>
	/// The iOS token and secret sit alongside the Android pair, but UpsightController.Awake
	/// initialises with the Android pair.
	/// </summary>
	public static readonly string upsightTokeniOS = "YOUR_UPSIGHT_IOS_TOKEN";
	public static readonly string upsightSecretiOS = "YOUR_UPSIGHT_IOS_SECRET";

	public enum UpsightPlacements
	{
		defaultInterstitial
	}

	/// <summary>
	/// Every UpsightPlacements value needs an entry here, because UpsightController preloads each
	/// enum value and indexes this table directly.
	/// </summary>
	public static readonly Dictionary<UpsightPlacements,string> upsightPlacements = new Dictionary<UpsightPlacements,string>(){
		{UpsightPlacements.defaultInterstitial,"default_intersitial"}
	};
	
	// Flurry
	public static readonly string flurryAndroidId = "YOUR_FLURRY_ANDROID_ID";
	public static readonly string flurryiOSId = "YOUR_FLURRY_IOS_ID";
	
	//Vungle
	public static readonly string vungleAndroidAppId = "YOUR_VUNGLE_ANDROID_APP_ID";
	public static readonly string vungleiOSAppId = "YOUR_VUNGLE_IOS_APP_ID";
	
	// AdColony
	public static readonly string 	adColonyAppId = "YOUR_ADCOLONY_APP_ID";

	public enum VideoAdsZones
	{
		defaultZone
	}

	/// <summary>
	/// VideoAdsController sends every value of this table to AdColony.Configure and looks up a zone
	/// by its VideoAdsZones key, so each enum value needs an entry.
	/// </summary>
	public static readonly Dictionary<VideoAdsZones,string> adColonyZones = new Dictionary<VideoAdsZones,string>(){
		{VideoAdsZones.defaultZone,"YOUR_ADCOLONY_ZONE_ID"}
	};
	
	// Chartboost
	public static readonly string chartboostAndroidAppId = "YOUR_CHARTBOOST_ANDROID_APP_ID";
	public static readonly string chartboostAndroidAppSignature = "YOUR_CHARTBOOST_ANDROID_APP_SIGNATURE";
	
	public static readonly string chartboostiOSAppId = "YOUR_CHARTBOOST_IOS_APP_ID";
	public static readonly string chartboostiOSAppSignature = "YOUR_CHARTBOOST_IOS_APP_SIGNATURE";
	
	// GPG
	public static readonly Dictionary<Leaderboards,string> googleLeaderboards = new Dictionary<Leaderboards,string>(){
		{Leaderboards.totalScore,"CgkIkN7OgNoYEAIQAQ"},
		{Leaderboards.tutorial,"CgkIkN7OgNoYEAIQCQ"},
		{Leaderboards.season01Score,"CgkIkN7OgNoYEAIQAg"},
		{Leaderboards.season02Score,"CgkIkN7OgNoYEAIQAw"},
		{Leaderboards.season03Score,"CgkIkN7OgNoYEAIQBA"},
		{Leaderboards.season04Score,"CgkIkN7OgNoYEAIQBQ"},
		{Leaderboards.season05Score,"CgkIkN7OgNoYEAIQBg"},
		{Leaderboards.season06Score,"CgkIkN7OgNoYEAIQBw"},
		{Leaderboards.season07Score,"CgkIkN7OgNoYEAIQCA"}
	};

	/// <summary>
	/// Google Play Games achievement IDs, one per Achievements value; the strings are used exactly
	/// as given.
	/// </summary>
	public static readonly Dictionary<Achievements,string> googleAchievements = new Dictionary<Achievements,string>(){
		{Achievements.finishTutorial,"CgkIkN7OgNoYEAIQCg"},
		{Achievements.unlock2ndSeason,"CgkIkN7OgNoYEAIQCw"},
		{Achievements.get1Star,"CgkIkN7OgNoYEAIQDA"},
		{Achievements.get2Stars,"CgkIkN7OgNoYEAIQDQ"},
		{Achievements.get3Stars,"CgkIkN7OgNoYEAIQDg"}
	};

	// Game Center

	public static readonly Dictionary<Leaderboards,string> gameCenterLeaderboards = new Dictionary<Leaderboards,string>(){
		{Leaderboards.totalScore,"com.ai.driftzone.total_score"},
		{Leaderboards.tutorial,"com.ai.driftzone.tutorial_score"},
		{Leaderboards.season01Score,"com.ai.driftzone.season01_total_score"},
		{Leaderboards.season02Score,"com.ai.driftzone.season02_total_score"},
		{Leaderboards.season03Score,"com.ai.driftzone.season03_total_score"},
		{Leaderboards.season04Score,"com.ai.driftzone.season04_total_score"},
		{Leaderboards.season05Score,"com.ai.driftzone.season05_total_score"},
		{Leaderboards.season06Score,"com.ai.driftzone.season06_total_score"},
		{Leaderboards.season07Score,"com.ai.driftzone.season07_total_score"}
	};

	/// <summary>
	/// Game Center achievement IDs mirror the Google table key for key, so the same Achievements
	/// value can be looked up in either table.
	/// </summary>
	public static readonly Dictionary<Achievements,string> gameCenterAchievements = new Dictionary<Achievements,string>(){
		{Achievements.finishTutorial,"com.ai.driftzone.finish_tutorial"},
		{Achievements.unlock2ndSeason,"com.ai.driftzone.unlock_2nd_season"},
		{Achievements.get1Star,"com.ai.driftzone.get_1_star"},
		{Achievements.get2Stars,"com.ai.driftzone.get_2_stars"},
		{Achievements.get3Stars,"com.ai.driftzone.get_3_stars"}
	};
}
