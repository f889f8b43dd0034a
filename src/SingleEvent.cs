/*
 * A once-only flag in PlayerPrefs. firstTime is true until Consume stores id under name, so a new
 * id re-arms the event.
 */
using UnityEngine;

public class SingleEvent  {
	private string name;
	private string id;
	
	public SingleEvent(string name, string id)
	{
		this.name = name;
		this.id = id;
	}
	
	public bool firstTime
	{
		get{
			// In session one or earlier the event is marked as seen, so it never shows in the
			// first session.
			if(GameSettings.NUMBER_OF_SESSIONS <= 1)
			{
				//Do not show the first time in an "installation session"
				Consume();
				return false;
			}
			
			return !(PlayerPrefs.GetString(name) == id);
		}
	}
	
	public void Consume()
	{
		PlayerPrefs.SetString(name, id);
	}
}
