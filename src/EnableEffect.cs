/*
 * Each time the object is enabled, it slides in from an offset along its right axis to its
 * original local position, after a delay.
 */
using UnityEngine;

public class EnableEffect : MonoBehaviour
{
	Vector3 positionGoal;
	Vector3 startPosition;
	public float delay;
	
	public float moveScale;
	
	public float time;
	
	void Awake()
	{
		positionGoal = transform.localPosition;
		startPosition = positionGoal + transform.right * moveScale;
	}
	
	void OnEnable()
	{
		transform.localPosition = startPosition;
		time = -delay;
	}
	
	void Update()
	{
		// Lerp holds the start position while time is negative, then arrives half a second after
		// time passes 0.
		transform.localPosition = Vector3.Lerp(startPosition, positionGoal, time += Time.deltaTime*2);
	}
}
