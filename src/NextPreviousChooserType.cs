/// <summary>
/// Two directions, NEXT as zero and PREVIOUS as one.
/// </summary>
public enum NextPreviousChooserType
{
	NEXT,
	PREVIOUS
}
