/*
 * Moves this object under the given transform once, on Start.
 */
using UnityEngine;

public class ParentToInStart : MonoBehaviour 
{
    public Transform parent;
    public ParentToInStart () 
    {
	
	}
	
	void Start () 
    {
        transform.parent = parent;
    }
}
