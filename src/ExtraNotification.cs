using UnityEngine;

/// <summary>
/// Shows one notification window at a time over the menu: the exit window, the special offer, or
/// the window a menu asks for.
/// </summary>
public class ExtraNotification : SingletonBehaviour<ExtraNotification>
{
	public bool hide = true;

	public ExtraNotificationWindow exitWindow;
	public ExtraNotificationWindow offerWindow;

	ExtraNotificationWindow current;

	public void ShowSomething(ExtraNotificationWindow window)
	{
		if (current != null)
			current.gameObject.SetActive(false);

		current = window;
		current.gameObject.SetActive(true);
		hide = false;
	}

	public void Hide()
	{
		if (current != null)
			current.gameObject.SetActive(false);

		current = null;
		hide = true;
	}

	/// <summary>
	/// Back on the main menu: the exit window, with the more-games advert when the settings say so.
	/// </summary>
	public void Pause()
	{
		ShowSomething(exitWindow);

		if (GameSettings.SHOW_MOREGAMES_ON_EXIT)
			SingletonBehaviour<ChartboostController>.Instance.ShowMoreGames();
	}

	public void ShowOffer()
	{
		ShowSomething(offerWindow);
	}
}
