/// <summary>
/// PLAYHAVEN_INTERSTITIAL and MOREGAMES, the two advert choices, valued zero and one.
/// </summary>
public enum ShowAdvertType
{
	PLAYHAVEN_INTERSTITIAL,
	MOREGAMES
}
