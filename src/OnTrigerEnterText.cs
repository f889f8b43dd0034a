/*
 * Moves this object one unit up each time a collider enters its trigger.
 */
using UnityEngine;

public class OnTrigerEnterText : MonoBehaviour 
{
	public OnTrigerEnterText () 
    {
	
	}
	
    void OnTriggerEnter(Collider other)
    {
        transform.position += Vector3.up;
    }
}
