/*
 * Stretches its object along x to show DriftOutput.currentSpinPoint at 30 units per point, so 0.5
 * gives a width of 15.
 */
using UnityEngine;

public class SpinBar : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		transform.localScale = new Vector3(DriftOutput.currentSpinPoint*30,1,1);
	}
}
