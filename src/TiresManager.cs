using UnityEngine;

public class TiresManager : SingletonBehaviour<TiresManager> 
{

	public float tiresCondition=1f;	

	public float tiresConditionInGame{get{return 1f;}}

	public Color normalSmokeColor;
	public Color secondNormalSmokeColor;	
	public Color flameSmokeColor;
	
	public ParticleAnimator particles; 
	void Update()
	{
		// Smoke shifts toward the flame colour as the tyres wear; condition 0.25 gives 75% flame.
		// colorAnimation hands out a copy, so the changed colours are assigned back.
		Color[] colors = particles.colorAnimation;
		colors[0]= Color.Lerp(normalSmokeColor,flameSmokeColor,1-tiresCondition);
		colors[1]= Color.Lerp(secondNormalSmokeColor,flameSmokeColor,1-tiresCondition);
		particles.colorAnimation = colors;
		
	}
	
	public void Save()
	{
		PlayerPrefs.SetFloat("TiresCondition",tiresCondition);
	}
	
	public void Load()
	{
		tiresCondition=PlayerPrefs.GetFloat("TiresCondition",1f);
	}
	
	public void Buy()
	{
		tiresCondition=1f;
		Save();
	}
	
	public void Use(float friction)
	{
		// Wear scales with friction and frame time; friction 1 held for one second costs 0.0033.
		float total=tiresCondition-friction*Time.deltaTime*0.0033f ;
		tiresCondition=Mathf.Clamp01(total);
	}
}
