/*
 * Runs the tutorial. StartGameplay spawns one collectible spot per level dummy, and each spot has
 * an even chance of being marked not positive. Each collection removes its spot and scores a
 * bonus. After the last one, the finish-tutorial achievement is unlocked and gameplay ends.
 * StopGameplay destroys the spawned spots and HUD arrows.
 */
using UnityEngine;
using System.Collections.Generic;
using Stuff;

public class TutorialManager : SingletonBehaviour<TutorialManager>, ICollectorManager
{
	
	public Spoot spootPrefab;	
	public List<Spoot> spoots;	
	
	public SpootArrowOnHud spootArrowOnHudPrefab;
	public List<SpootArrowOnHud> spootArrowsOnHud;


	void Generate()
	{
		Spoot spoot = GameObject.Instantiate(spootPrefab) as Spoot; 
		
		Transform place =LevelsManager.CurrentLevel.dummies.GetDummy(1f);
		
		if(Random.value<0.5f)spoot.positive=false; 
		
		spoot.gameObject.SetParentAndResetTransform(place.gameObject,false);
		
		spoots.Add(spoot);



		
	}
	
	
	float bonus=0f;
	public void Collect(Spoot spootToRemove)
	{
		
		spoots.Remove(spootToRemove);		


		// The bonus grows by 0.1 per pickup but is passed on truncated to an int. It stays 0 until
		// about the tenth pickup, then becomes 1.
		bonus+=0.1f;


		
 
		SingletonBehaviour<GameplayScore>.Instance.DriftBurnerScore(1f,(int)bonus);
		
		if(spoots.Count==0)
		{
			SingletonBehaviour<GooglePlayServicesController>.Instance.UnlockAchievement(PluginsConfiguration.Achievements.finishTutorial);
			SingletonBehaviour<GameplayManager>.Instance.EndGameplay();
		}
		
		
	}
	
	
	
	public void NewSpootArrow()
	{
		
	}
	
	public void ArrangeSpootArrows()
	{
		
	}
	
	
	public void StartGameplay()
	{
		bonus = 0f;
		LevelsManager.CurrentLevel.dummies.Reset();
		for(int i =0; i<LevelsManager.CurrentLevel.dummies.DummiesCount;i++) Generate();
	}
	
	
	public void StopGameplay()
	{
		foreach(Spoot s in spoots)Destroy(s.gameObject);
		foreach(SpootArrowOnHud s in spootArrowsOnHud)Destroy(s.gameObject);
		spoots.Clear();
		spootArrowsOnHud.Clear();
	}
	


	
}
