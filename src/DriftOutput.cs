/*
 * Publishes per-frame drift and spin amounts in 0 to 1 through static fields, together with peak
 * values that decay toward zero.
 */
using UnityEngine;

public class DriftOutput : MonoBehaviour
{
	public static float drift;
	public static float currentDriftPoint;
	
	public static float currentSpinPoint;
	public static float spin;
	
	// Use this for initialization
	void Start ()
	{	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Drift is sideways speed times total speed over 1000: 20 sideways at a speed of 30 gives
		// 0.6.
		drift = Mathf.Clamp01(Mathf.Abs(Vector3.Dot(transform.right, rigidbody.velocity) * rigidbody.velocity.magnitude) / 1000);
		spin = Mathf.Clamp01(Mathf.Abs(rigidbody.angularVelocity.y) / 10);
		
		currentDriftPoint = Mathf.Max(currentDriftPoint, drift);
		// The peak keeps the largest recent value, then loses about 0.8 * deltaTime of itself each
		// frame.
		currentDriftPoint = Mathf.Lerp(currentDriftPoint, 0 , Time.deltaTime*.8f);
		
		currentSpinPoint = Mathf.Max(currentSpinPoint, spin);
		currentSpinPoint = Mathf.Lerp(currentSpinPoint, 0 , Time.deltaTime*.8f);
	}
}
