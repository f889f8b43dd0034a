using UnityEngine;
using System;

/// <summary>
/// Dates kept in PlayerPrefs as the string of their binary form.
/// </summary>
public class PlayerPreffsDateTime
{
	/// <summary>
	/// Returns the saved date, or defaultValue when there is none; saveDefault stores that default.
	/// </summary>
	public static DateTime GetDateTime(string key, DateTime defaultValue, bool saveDefault)
	{
		if (!PlayerPrefs.HasKey(key))
		{
			if (saveDefault)
				SetDateTime(key, defaultValue);
			return defaultValue;
		}
		return DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString(key)));
	}

	public static void SetDateTime(string key, DateTime value)
	{
		PlayerPrefs.SetString(key, value.ToBinary().ToString());
	}
}
