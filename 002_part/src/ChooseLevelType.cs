public enum ChooseLevelType
{
	NEXT
}
