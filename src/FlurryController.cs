/*
 * Starts a Flurry analytics session on Android in Awake, using the ID from PluginsConfiguration.
 */
using UnityEngine;

public class FlurryController : SingletonBehaviour<FlurryController>
{
	void Awake () 
	{
		FlurryAndroid.onStartSession(PluginsConfiguration.flurryAndroidId, false, false);
	}
}
