/*
 * Activates every object in ObjectsToShow each time this component is enabled.
 */
using UnityEngine;

public class OnEnableShow : MonoBehaviour 
{
	public GameObject[] ObjectsToShow;
	
	void OnEnable()
	{
		foreach (GameObject obj in ObjectsToShow)
			obj.SetActive(true);
	}
}
