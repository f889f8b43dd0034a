using UnityEngine;

/// <summary>
/// Static hub for the help shown during a race, like EventDispatcherMainMenu: listeners subscribe to
/// Show and Hide and compare the id passed against their own.
/// </summary>
public class EventDispatcherGameplayHelp : MonoBehaviour
{
	public delegate void EventHandler(int id);

	public static event EventHandler Show;
	public static event EventHandler Hide;

	protected static EventDispatcherGameplayHelp instance;

	public static EventDispatcherGameplayHelp Instance
	{
		get
		{
			if (instance == null)
				instance = (EventDispatcherGameplayHelp) FindObjectOfType(typeof(EventDispatcherGameplayHelp));
			return instance;
		}
	}

	public void OnShow(int id)
	{
		if (Show != null)
			Show(id);
	}

	public void OnHide(int id)
	{
		if (Hide != null)
			Hide(id);
	}
}
