/*
 * Swings local position, rotation or both between two set values along a sine wave.
 */
using UnityEngine;

public class Oscilate : MonoBehaviour 
{
    public bool position = true;
    public Vector3 from;
    public Vector3 to;
    
    public bool rotation;
    public Vector3 rotationFrom;
    public Vector3 rotationTo;

    public float t = 1;
    public Oscilate () 
    {
	
	}
	
	void Start ()
    {
	
	}	
	void Update () 
    {
        // x runs from 0 to 1; with t = 1, one full back-and-forth takes about 2 seconds.
        float x =0.5f * (1 + Mathf.Sin(Time.time * 3.14f * t));
        if (position)
            transform.localPosition = Vector3.Lerp(from, to, x);
        if (rotation)
            transform.localRotation = Quaternion.Slerp(Quaternion.Euler(rotationFrom), Quaternion.Euler(rotationTo), x );
	}
}
