/// <summary>
/// Three button choices: NEXT, BACK and SKIP, valued zero to two.
/// </summary>
public enum ChangeContinueMenuButtonType
{
	NEXT,
	BACK,
	SKIP
}
