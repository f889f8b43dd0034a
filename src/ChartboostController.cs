/*
 * Starts the Chartboost SDK as a singleton component. Awake subscribes the two more-apps cache
 * events and calls init with per-platform IDs from PluginsConfiguration. Start then requests the
 * more-apps cache, and ShowMoreGames displays it on demand. The cache handlers only log, and only
 * when showDebug is set.
 */
using UnityEngine;

public class ChartboostController : SingletonBehaviour<ChartboostController> 
{   
    public bool showDebug = false;
	private void Awake () 
    {
        Chartboost.didFailToCacheMoreAppsEvent += OnFailToCacheMoreApps;
        Chartboost.didCacheMoreAppsEvent += OnDidCacheMoreApps;

        Chartboost.init(
            PluginsConfiguration.chartboostAndroidAppId,
            PluginsConfiguration.chartboostAndroidAppSignature,
            PluginsConfiguration.chartboostiOSAppId,
            PluginsConfiguration.chartboostiOSAppSignature,

            false);
	}
    private void Start()
    {
        Chartboost.cacheMoreApps(null);
    }

    public void ShowMoreGames()
    {
        Chartboost.showMoreApps();
    }

    void OnFailToCacheMoreApps()
    {
        if (showDebug) Debug.Log("Chartboost: fail to cache more apps.");
    }
    void OnDidCacheMoreApps()
    {
        if (showDebug) Debug.Log("Chartboost: did cache more apps.");
    }
}
