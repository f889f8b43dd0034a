using UnityEngine;

/// <summary>
/// Buy button of the shown item: shows its price while it is not owned, and buys it with cash when
/// touched.
/// </summary>
public class BuyListener : MenuButton
{
	public PlayerItem item;
	public PriceText priceText;
	public GameObject notEnoughCash;

	public void Refresh()
	{
		notEnoughCash.SetActive(false);

		if (item == null || item.possesion)
		{
			gameObject.SetActive(false);
			return;
		}

		priceText.price = item.is_on_sale ? item.price_on_sale : item.price;
		gameObject.SetActive(true);
	}

	public override void OnTouch()
	{
		if (item.Buy())
		{
			Refresh();
		}
		else
		{
			notEnoughCash.SetActive(true);
		}
	}
}
