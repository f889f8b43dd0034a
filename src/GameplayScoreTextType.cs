/// <summary>
/// Five score kinds: drift, spin, timeshift, tires and cash.
/// </summary>
public enum GameplayScoreTextType
{
	DRIFT,
	SPIN,
	TIMESHIFT,
	TIRES,
	CASH
}
