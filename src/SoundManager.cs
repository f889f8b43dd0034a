/*
 * Keeps the sound setting as a static id, 0 for on and 1 for off, stored in player prefs. Awake
 * loads the setting and applies it to every car's sound. Each frame the checkpoint pitch boost
 * decays toward zero.
 */
using UnityEngine;

public class SoundManager : SingletonBehaviour<SoundManager> 
{
	public static int id=0;
	
	void Awake()
	{
		Load();
		CarSound.setuped =true;
		ChangeMode();
	}
	
	public static void Save()
	{
		PlayerPrefs.SetInt("sound_on",id);
	}
	
	public static void Load()
	{
		id = PlayerPrefs.GetInt("sound_on",0);
	}
	
	public static void ChangeMode()
	{
		if(id==0)CarSound.active = true;
		else CarSound.active = false;
			foreach(Car c  in SingletonBehaviour<CarsContainer>.Instance.cars) c.carControl.gameObject.GetComponent<CarSound>().Switch();		
	}
	
	public AudioSource Checkpoint_source;
	
	void Update()
	{	
		Play.CheckPointLerp = Mathf.Lerp(Play.CheckPointLerp,0f,Time.deltaTime);
	}
	
	public class Play
	{
		public static float CheckPointLerp =1f;
		
		public static void Checkpoint()
		{
			if(id==1)return;			
			// Each checkpoint adds 0.1 to the decaying boost: with the boost at 0.2, the pitch
			// becomes 1.3.
			CheckPointLerp+=0.1f;			
			SingletonBehaviour<SoundManager>.Instance.Checkpoint_source.pitch = 1 + CheckPointLerp;
			SingletonBehaviour<SoundManager>.Instance.Checkpoint_source.Play();
		}
		
		
	}
	
}
