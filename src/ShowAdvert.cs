/*
 * A menu button that shows an interstitial or a more-games screen, either when it is enabled or
 * when it is touched. Once more than five frames and a quarter second of real time have passed
 * after enabling, it switches the menu to cameraOnFinished, if one is set.
 */
using UnityEngine;

public class ShowAdvert : MenuButton 
{
	public ShowAdvertType type=ShowAdvertType.PLAYHAVEN_INTERSTITIAL;
	public bool showOnEnable = true;
	public bool first_show=true;
	public CameraMenuParametrs cameraOnFinished=null;
	
	float lastTime =0f;
	bool finished =false;
	int frames=0;

	bool Upsight=false;
		
	void ShowPlayHaven()
	{
		
	
		
		// The first call only clears first_show. Later calls show an interstitial about a third of
		// the time, for non-paying users with more than two gameplays.
		if(!first_show )
		{			
			if(!GameSettings.IS_PAID_USER && GameSettings.NUMBER_OF_TOTAL_GAMEPLAYS >2 &&  Random.value<0.33f) SingletonBehaviour<UpsightController>.Instance.ShowInterstitial(PluginsConfiguration.UpsightPlacements.defaultInterstitial);
			
		}
		
		
		
		first_show=false;
	}
	
	void OnFinish()
	{
		if(cameraOnFinished)MainMenuManager.instance.ChangeMenu(cameraOnFinished.id);
	}
	
	void Show()
	{
		switch(type)
		{
		case ShowAdvertType.PLAYHAVEN_INTERSTITIAL:ShowPlayHaven();break;
		case ShowAdvertType.MOREGAMES:SingletonBehaviour<ChartboostController>.Instance.ShowMoreGames();break;
		}
	}
	
	void OnEnable()
	{
		frames = 0;
		finished = false;
		lastTime = Time.realtimeSinceStartup;
		if(showOnEnable)Show();
	}
	
	public override void OnTouch()
	{
		if(!showOnEnable)Show();
	}
	
	void Update()
	{
		frames++;
		if(!finished && frames>5 && Time.realtimeSinceStartup-lastTime>0.25f )
		{
			OnFinish();
			finished =true;
		}
	}
	
}
