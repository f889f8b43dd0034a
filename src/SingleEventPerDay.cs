/*
 * A per-name cooldown in PlayerPrefs. Consume stores the current local time as a DateTime binary
 * value, and Available becomes true once more than 23 hours have passed.
 */
using UnityEngine;

public class SingleEventPerDay {
	private string name;
	
	public SingleEventPerDay(string name)
	{
		this.name = name;
	}
	
	
	private System.DateTime lastTime
	{
		get{
			// With no saved value, the fixed past default makes the first check available.
			System.DateTime time = new System.DateTime(1981,12,24,1,2,3);
			string timeString = PlayerPrefs.GetString("ltSEPD" + name, time.ToBinary().ToString());

			return System.DateTime.FromBinary(System.Convert.ToInt64(timeString));
		}
	}
	
	public bool Available
	{
		get{
			// If consumed at 20:00, it becomes available again after 19:00 the next day.
			return (System.DateTime.Now - lastTime).TotalHours > 23;
		}
	}

	public void Consume()
	{
		PlayerPrefs.SetString("ltSEPD" + name, System.DateTime.Now.ToBinary().ToString());
	}
}
