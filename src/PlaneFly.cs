/*
 * Slides the object along its starting forward direction from half a range behind to half ahead,
 * then jumps back and repeats.
 */
using UnityEngine;

public class PlaneFly : MonoBehaviour 
{
	Vector3 startPosition;
	Vector3 direction;
	
	public float speed = 1000;
	public float range= 10;
	
	void Start () 
	{
		startPosition = transform.localPosition;
		direction = transform.forward;
		Update();
	}
	
	void Update () 
	{
		float t = Time.time * speed;
		t = t - (int)t;
		transform.localPosition = startPosition + direction * (t * range - range/2);
	}
}
