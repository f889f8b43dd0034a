/// <summary>
/// Six gameplay button kinds, from PLAY_AND_TUTORIAL through SUMMARY.
/// </summary>
public enum GameplayButtonType
{
	PLAY_AND_TUTORIAL,
	PLAY,
	DONTSHOW,
	PAUSE,
	EXIT,
	SUMMARY
}
