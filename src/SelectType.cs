/// <summary>
/// NEXT, PREVIOUS and SET_CURRENT_SELECTOR, valued zero to two.
/// </summary>
public enum SelectType
{
	NEXT,
	PREVIOUS,
	SET_CURRENT_SELECTOR
}
