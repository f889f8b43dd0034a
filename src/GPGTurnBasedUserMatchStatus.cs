/// <summary>
/// Names four states of a user in a turn-based match, numbered 0 to 3 in declaration order.
/// </summary>
public enum GPGTurnBasedUserMatchStatus
{
	Invited,
	AwaitingTurn,
	YourTurn,
	MatchCompleted
}
