/*
 * Component whose Awake does nothing.
 */
using UnityEngine;
using Stuff;

public class DebugNotif : MonoBehaviour
{
	void Awake ()
	{
	}//Awake
}
