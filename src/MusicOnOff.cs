/*
 * Holds no behaviour; its Start and Update are empty.
 */
using UnityEngine;

public class MusicOnOff : MonoBehaviour 
{
	void Start () 
    {
	
	}
	void Update () 
    {
	
	}
}
