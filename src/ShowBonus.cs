using UnityEngine;
using System;

public class ShowBonus : MonoBehaviour 
{
	public GameObject[] objects_to_show_on_bonus;
	public GameObject[] objects_to_hide_on_bonus;
	/// <summary>
	/// Bonus applies to paid users, or from the fifth session on.
	/// </summary>
	public static bool IS_BONUS {get{return GameSettings.IS_PAID_USER || GameSettings.NUMBER_OF_SESSIONS>4;}}
	public static Action UpdateBonusObjects;

	void OnEnable()
	{
		// Invoking UpdateBonusObjects re-applies visibility on every enabled instance; each is
		// subscribed once, however often this runs.
		UpdateBonusObjects -=OnEnable;
		UpdateBonusObjects +=OnEnable;
		bool is_bonus=IS_BONUS;
		foreach(GameObject g in objects_to_show_on_bonus)
		{
			g.SetActive(is_bonus);
		}
		foreach(GameObject g in objects_to_hide_on_bonus)
		{
			g.SetActive(!is_bonus);
		}
	}

	void OnDisable()
	{
		UpdateBonusObjects -=OnEnable;
	}
}
