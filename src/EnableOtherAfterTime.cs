/*
 * One second of real time after being enabled, it turns another object on and itself off.
 * Time.timeScale does not change this delay.
 */
using UnityEngine;

public class EnableOtherAfterTime : MonoBehaviour
{
	float time;

	public GameObject object_to_enable;

	void OnEnable()
	{
		time = Time.realtimeSinceStartup;
	}
	void Update()
	{
		if (Time.realtimeSinceStartup - time > 1)
		{
			object_to_enable.SetActive(true);
			gameObject.SetActive(false);
		}
	}
}
