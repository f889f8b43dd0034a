/*
 * A button that plays a rewarded video ad and swaps between default, loading, success and failure
 * objects. Touching it subscribes to the ad controller's watched and failure events and shows the
 * ad. The first answer unsubscribes, then either grants the reward for the button's type or shows
 * the failure object. For EXTRA_TIME, once extra time has been granted, a self button hides itself
 * and other buttons hide all their state objects.
 */
using UnityEngine;

public class WatchVideo : MonoBehaviour 
{
	public bool self;
	public VideoEarnType type;
 
	public GameObject OnFailureObject;
	public GameObject OnSuccessObject;
	public GameObject DefaultObject;
	public GameObject OnLoadingObject=null;
	bool delegate_added =false;
	public ButtonWithDelegate buttonWithDelegate=null;

	void Awake()
	{
		// OnTouch is set as the button's action here, so buttonWithDelegate must be assigned
		// before Awake runs.
		buttonWithDelegate.OnTouchAction = OnTouch;	
	}
	
	
	void OnEnable()
  	{	

		if(self && type==VideoEarnType.EXTRA_TIME)
		{
			if(TimeControler.extra_time)
			{
				gameObject.SetActive(false);
				return;
			}
		}

		if(type==VideoEarnType.EXTRA_TIME)
		{
			if(TimeControler.extra_time)
			{
				DefaultObject.SetActive(false);
				OnSuccessObject.SetActive(false);
				OnFailureObject.SetActive(false);
				if(OnLoadingObject!=null)OnLoadingObject.SetActive(false);

				return;
			}
		}

		
		if(OnLoadingObject!=null)OnLoadingObject.SetActive(false);

		DefaultObject.SetActive(true);
		OnSuccessObject.SetActive(false);
		OnFailureObject.SetActive(false);

		  
	}
	
	public void OnDisable()
	{
		// Removes only the handlers that OnTouch added, so a reward is delivered once, and never to
		// a disabled button.
		if(delegate_added)
		{
			SingletonBehaviour<VideoAdsController>.Instance.OnVideoAdWatched-=OnSucces;
			SingletonBehaviour<VideoAdsController>.Instance.OnVideoAdFailure-=OnFailure;			
		}
		delegate_added=false;
	}
	
	//Actions
	public void OnLoading()
	{
		if(OnLoadingObject==null)return;
		DefaultObject.SetActive(false);
		OnSuccessObject.SetActive(false);
		OnFailureObject.SetActive(false);
		OnLoadingObject.SetActive(true);	
	}
	
	public void OnSucces()
	{
		// Unsubscribing first means that later watched or failed events from the ad controller no
		// longer reach this button.
		OnDisable();
		if(OnLoadingObject!=null)OnLoadingObject.SetActive(false);
		DefaultObject.SetActive(false);
		OnSuccessObject.SetActive(true);
		OnFailureObject.SetActive(false);

		// By type, the reward is 100 bullet time, 100 cash or extra time. The shared video-watched
		// bonus follows in every case.
		if(type==VideoEarnType.BULLET_TIME)TimeControler.timeShift+=100f;
		if(type==VideoEarnType.CASH)Score.cash+=100;
		if(type==VideoEarnType.EXTRA_TIME)TimeControler.GetExtraTime();
		SingletonBehaviour<ExtraBonusesForVideo>.Instance.VideoWatched();
	}
	
	public void OnFailure()
	{
		OnDisable();
		if(OnLoadingObject!=null)OnLoadingObject.SetActive(false);
		DefaultObject.SetActive(false);
		OnSuccessObject.SetActive(false);
		OnFailureObject.SetActive(true);
	}	
	//Actions
	
	
	
	void OnTouch()
	{
		// Subscribes once until the answer, or OnDisable, removes the handlers again.
		if(!delegate_added)
		{
			SingletonBehaviour<VideoAdsController>.Instance.OnVideoAdWatched+=OnSucces;
			SingletonBehaviour<VideoAdsController>.Instance.OnVideoAdFailure+=OnFailure;
		}
		delegate_added =true;
		OnLoading();
		SingletonBehaviour<VideoAdsController>.Instance.ShowVideoAd(PluginsConfiguration.VideoAdsZones.defaultZone,true);
	}
	
	
	
	public enum VideoEarnType
	{
		BULLET_TIME=0,
		CASH=1,
		EXTRA_TIME=2,
	}
	
	
}
