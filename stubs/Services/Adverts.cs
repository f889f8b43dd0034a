// Stand-ins for the advert plug-ins: Chartboost (more games), Upsight (interstitials), AdColony and
// Vungle (video ads) and FlurryAndroid (analytics). Nothing is shown; the more-games and interstitial
// adverts are counted, and answers come on the next frame. The video networks have a small stock of
// videos each; once it is used up, no video is available.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Chartboost
{
    public static event Action didFailToCacheMoreAppsEvent;
    public static event Action didCacheMoreAppsEvent;
    public static bool cached;
    public static int moreAppsShown;

    /// <summary>
    /// Ignores all its arguments and does nothing, whereas the real Chartboost init starts its SDK
    /// with these ids.
    /// </summary>
    public static void init(string androidAppId, string androidSignature, string iosAppId, string iosSignature, bool debug) { }

    public static void cacheMoreApps(string location)
    {
        FrameLoop.Later(delegate
        {
            cached = true;
            if (didCacheMoreAppsEvent != null) didCacheMoreAppsEvent();
        });
    }

    public static void showMoreApps()
    {
        if (!cached && didFailToCacheMoreAppsEvent != null) didFailToCacheMoreAppsEvent();
        moreAppsShown++;
    }
}

public static class Upsight
{
    public static readonly List<string> shown = new List<string>();

    /// <summary>
    /// These calls are empty and sendContentRequest only records the placement, whereas the real
    /// Upsight plug-in contacts its servers.
    /// </summary>
    public static void init(string token, string secret, string gcmProjectNumber) { }
    public static void requestAppOpen() { }
    public static void registerForPushNotifications() { }
    public static void preloadContentRequest(string placement, Dictionary<string, object> options) { }
    public static void sendContentRequest(string placement, bool showsOverlayImmediately, bool shouldAnimate, Dictionary<string, object> options) { shown.Add(placement); }
}

public static class FlurryAndroid
{
    /// <summary>
    /// Starts no Flurry session, while the real call does.
    /// </summary>
    public static void onStartSession(string apiKey, bool initializeCrashReporting, bool enableLogging) { }
}

public static class AdColony
{
    public static event Action<bool> OnVideoFinished;
    public static int videosInStock = 2;
    static readonly List<string> zones = new List<string>();

    public static void Configure(string appVersion, string appId, string[] zoneIds) { zones.AddRange(zoneIds); }
    public static bool IsVideoAvailable(string zone) { return zones.Contains(zone) && videosInStock > 0; }
    public static string StatusForZone(string zone) { return IsVideoAvailable(zone) ? "active" : "off"; }

    public static void ShowVideoAd(string zone)
    {
        bool shown = IsVideoAvailable(zone);
        if (shown) videosInStock--;
        FrameLoop.Later(delegate { if (OnVideoFinished != null) OnVideoFinished(shown); });
    }
}

public static class Vungle
{
    public static event Action onAdEndedEvent;
    public static int advertsInStock = 1;
    static bool initialised;

    public static void init(string androidAppId, string iosAppId) { initialised = true; }
    public static bool isAdvertAvailable() { return initialised && advertsInStock > 0; }

    public static void displayAdvert(bool showCloseButton)
    {
        if (!isAdvertAvailable()) return;
        advertsInStock--;
        FrameLoop.Later(delegate { if (onAdEndedEvent != null) onAdEndedEvent(); });
    }
}
