/*
 * Runs the drift-burner mode. At start it places a set number of spoots on level dummies, each
 * with a HUD arrow, and at stop it destroys both. Collecting a spoot scores it, shortens the timer
 * and spawns a replacement, so the number of live spoots stays the same.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Stuff.Patterns;
using Stuff;

public class DriftBurnerManager : SingletonBehaviour<DriftBurnerManager>, ICollectorManager 
{
	
	public Spoot spootPrefab;
	public List<Spoot> spoots;
	
	public SpootArrowOnHud spootArrowOnHudPrefab;
	public List<SpootArrowOnHud> spootArrowsOnHud;
	
	float bonus;
	
	void Generate()
	{
		Spoot s = Instantiate(spootPrefab) as Spoot;
		Transform trans = LevelsManager.CurrentLevel.dummies.GetDummy();
		// On average, half of the spoots are made negative.
		if (UnityEngine.Random.value < .5f)
			s.positive = false;		
		s.gameObject.SetParentAndResetTransform(trans.gameObject, false);
		spoots.Add(s);
	}
	
	public void Collect(Spoot spootToCollect)
	{
		spoots.Remove(spootToCollect);
		// bonus is cut to an int when scored, so it adds nothing at first: after five collects it
		// is about 0.5 and scores as 0.
		bonus += .1f;
		SingletonBehaviour<GameplayScore>.Instance.DriftBurnerScore(1, (int)bonus);
		
		// With 10 spoots and a time scale of 1, each collect takes 0.0085 off the timer, held
		// within 0 to 1.
		SingletonBehaviour<Timer>.Instance.time = Mathf.Clamp01(SingletonBehaviour<Timer>.Instance.time - 0.085f/ LevelsManager.CurrentLevel.DriftBurnerSpootCount * LevelsManager.CurrentLevel.DriftBurnerTimeScale);
		
		Generate();
		ArrangeSpootArrows();
	}
	
	public void NewSpootArrow()
	{
		SpootArrowOnHud arrow = Instantiate(spootArrowOnHudPrefab) as SpootArrowOnHud;
		arrow.gameObject.SetParentAndResetTransform(GuiManager.instance.gameObject, false);
		spootArrowsOnHud.Add(arrow);
	}
	
	public void ArrangeSpootArrows()
	{
		// Arrow i tracks spoot i, and arrows beyond the spoot count get no target.
		for (int i = 0; i < spootArrowsOnHud.Count; i++)
			spootArrowsOnHud[i].attractor = i < spoots.Count ? spoots[i].gameObject : null;
	}
	
	public void StartGameplay ()
	{
		
		bonus = 0;
		
		LevelsManager.CurrentLevel.dummies.Reset();
		for(int f = 0; f < LevelsManager.CurrentLevel.DriftBurnerSpootCount; f++ )
		{
			Generate();
			NewSpootArrow();
		}
		ArrangeSpootArrows();
	}
	
	public void StopGameplay ()
	{
		foreach( var s in spoots)
			Destroy(s.gameObject);
		
		foreach (var sa in spootArrowsOnHud)
			Destroy (sa.gameObject);
		
		spoots.Clear();
		spootArrowsOnHud.Clear();
	}
}
