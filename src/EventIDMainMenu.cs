/// <summary>
/// Update ids of EventDispatcherMainMenu besides 111 (score) and 113 (cash).
/// </summary>
public enum EventIDMainMenu
{
	TIMESHIFT_MESSAGE = 115
}
