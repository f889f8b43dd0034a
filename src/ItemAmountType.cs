/// <summary>
/// CASH follows the player's cash; AMOUNT shows a fixed amount.
/// </summary>
public enum ItemAmountType
{
	CASH,
	AMOUNT
}
