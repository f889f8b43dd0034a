/*
 * Counts gameplay time as a fraction from 0 to 1 of time_for_gameplay and calls the gameplay
 * time-out once, when that fraction passes 1. Free ride and the tutorial hold the fraction at
 * zero. The fraction also drives a mesh indicator, and the tint flashes.
 */
using UnityEngine;

public class Timer : SingletonBehaviour<Timer> 
{
	MeshSpoot meshSpot;
	public float time=0f;
	public float time_for_gameplay=30f;
	
	bool finished = false;
	float time_deltaScalar{get{return 1f/time_for_gameplay;}}
	
	// Use this for initialization
	void Start () 
	{
		meshSpot=GetComponent<MeshSpoot>();
		meshSpot.selfControl=false;
		meshSpot.powTime=false;
		time=0f;
	}
	
	void OnEnable()
	{
		time=0f;
		finished=false;
	}
	
	// Update is called once per frame
	
	void Update () 
	{		
		time+=Time.deltaTime*time_deltaScalar;		
		
		
		renderer.material.SetColor("_TintColor",new Color(0f,0.34117648f,0.33f,0.36078432f));
			 // time divided by time_deltaScalar gives elapsed seconds, so the flash covers the
			 // first quarter of each second. The flash turns red past half the time: with 30 s of
			 // gameplay, that means after 15 s.
			 if((time/time_deltaScalar- (int)(time/time_deltaScalar))<0.25f)
			 {
				 if(time>0.5f)renderer.material.SetColor("_TintColor",new Color(1f,0.019607844f,0.05f,0.7921569f));
				 else renderer.material.SetColor("_TintColor",new Color(0.2f,0.3529412f,0.33f,0.4f));
			 }

		
		if(SingletonBehaviour<GameplayManager>.Instance.tutorialOn || 
		   SingletonBehaviour<GameplayManager>.Instance.type==GameplayManager.GameplayMode.FREE_RIDE) time = 0;
		meshSpot.time=time;
		if(!finished && time>1f)
		{
			SingletonBehaviour<GameplayManager>.Instance.TimeOutGameplay();	
			finished =true;
		}
	}
}
