/*
 * Shows a TimeSpan as two-digit hours, minutes and seconds in three text meshes. Callers set
 * time_span and then call OnUpdate.
 */
using UnityEngine;
using System;

public class TimeCounter : MonoBehaviour 
{

	public TimeSpan time_span;
	public TextMesh hours;
	public TextMesh minutes;
	public TextMesh seconds;

	int hours_value;
	int minutes_value;
	int seconds_value;
	
	void Awake() 
	{		
	}
	
	public void OnUpdate()
	{
		// Only the hours component is used, so whole days are dropped: 1 day 3 hours shows as 03.
		hours_value=time_span.Hours;
		minutes_value = time_span.Minutes;
		seconds_value = time_span.Seconds;


		if(hours_value<10)hours.text="0"+hours_value;
		else hours.text=hours_value.ToString();	
		
		if(minutes_value<10)minutes.text="0"+minutes_value;
		else minutes.text=minutes_value.ToString();	
		
		if(seconds_value<10)seconds.text="0"+seconds_value;
		else seconds.text=seconds_value.ToString();	
		
	}
}
