/// <summary>
/// A single choice, NEXT, whose integer value is zero.
/// </summary>
public enum ChooseLevelType
{
	NEXT
}
