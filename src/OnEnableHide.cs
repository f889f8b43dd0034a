/*
 * Deactivates every object in toShow whenever this button is enabled and activates them all again
 * when it is touched.
 */
using UnityEngine;

public class OnEnableHide : MenuButton 
{
	public GameObject[] toShow;
	
	void OnEnable()
	{
		foreach (GameObject obj in toShow)
			obj.SetActive(false);
	}
    public override void OnTouch()
    {
        foreach (GameObject obj in toShow)
            obj.SetActive(true);
    }
}
