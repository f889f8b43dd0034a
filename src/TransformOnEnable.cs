/*
 * Slides an object back into place each time it is enabled. The object is pushed away by offset,
 * or by a random 1 to 100 percent of it, then eased toward goal every frame. When previous is set,
 * the slide waits until that object has finished, so animations can be chained.
 */
using UnityEngine;


public class TransformOnEnable : MonoBehaviour 
{
	 
	public Vector3 offset;
	public Vector3 startOffset;
	public Vector3 goal;
	public float speed =10f;
	public bool zeroOnAwake = true;	
	public bool random =false;
	
	public bool finishedAnimation=false;
	
	public float time =0f; 

	public TransformOnEnable previous =null;
	
	public bool setuped=false;
	
	
	void Setup()
	{
		if(!setuped)
		{
			 
			// goal is fixed only once, before any offset is applied, so every later enable returns
			// to the same spot.
			if(zeroOnAwake)goal=Vector3.zero;
			else goal=transform.localPosition;
			setuped=true;
		}
	}
	
	void Awake()
	{
		Setup();
	}
	
	void OnEnable()
	{
		Setup();
		time=0;
		finishedAnimation=false;
		if(random)
		{
			transform.localPosition-=offset*(Random.value*0.99f+0.01f);
		}
		else transform.localPosition-=offset;
	}
	
	void Update()
	{
		if(!previous || previous.finishedAnimation)transform.localPosition=Vector3.Lerp(transform.localPosition,goal,speed*Time.deltaTime);
		// Finished once the squared distance to the goal drops below a fifth of the squared
		// offset length.
		if(Vector3.SqrMagnitude(transform.localPosition-goal)<Vector3.SqrMagnitude(offset)/5f)finishedAnimation=true;
	}
	
	
}
