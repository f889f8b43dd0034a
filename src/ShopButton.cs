/*
 * A shop button for one product. It shows the product's price from ShopController and, once
 * product data has arrived, starts a purchase through IAP on touch; a successful purchase is
 * handed back to ShopController to grant the reward.
 */
using UnityEngine;

public class ShopButton : MenuButton {

	public ShopController.ShopProductsEnum product;
	public TextMesh price_textMesh;
	
	/// <summary>
	/// Stays false until the store has returned product data; OnTouch ignores presses before then.
	/// </summary>
	private bool ready;
	
	private void Awake()
	{
		// If the data has already arrived, the button is ready at once; otherwise it shows the
		// current "pending..." price until the download event fires.
		if(SingletonBehaviour<ShopController>.Instance.productsDataDonwloaded)
		{
			OnProductsDownloaded();
		} else
		{
			UpdatePrice();
		}
	}
	
	private void UpdatePrice()
	{
		price_textMesh.text = SingletonBehaviour<ShopController>.Instance.GetPrice(product);
	}
	
	private void OnEnable()
	{
		// Subscribing here and unsubscribing in OnDisable keeps disabled buttons from being
		// updated. The check below covers data that arrived while the button was disabled, since
		// the event will not fire again.
		SingletonBehaviour<ShopController>.Instance.OnProductsDataDownloaded += OnProductsDownloaded;
		
		if(SingletonBehaviour<ShopController>.Instance.productsDataDonwloaded)
		{
			OnProductsDownloaded();
		}
	}
	
	private void OnDisable()
	{
		SingletonBehaviour<ShopController>.Instance.OnProductsDataDownloaded -= OnProductsDownloaded;
	}
	
	private void OnProductsDownloaded()
	{
		ready = true;
		UpdatePrice();
	}
	
	public override void OnTouch ()
	{
		if(!ready)
		{
			return;
		}
		
		// The store needs consumable and nonconsumable items bought through different calls; every
		// product in ShopController's table is marked consumable.
		if(SingletonBehaviour<ShopController>.Instance.IsConsumable(product))
		{
			IAP.purchaseConsumableProduct(SingletonBehaviour<ShopController>.Instance.GetProductId(product),OnPurchase);
		} else
		{
			IAP.purchaseNonconsumableProduct(SingletonBehaviour<ShopController>.Instance.GetProductId(product),OnPurchase);
		}
	}
	
	/// <summary>
	/// On success the reward is granted by product enum; failures are only logged, and only when
	/// showDebug is on.
	/// </summary>
	private void OnPurchase(bool purchased, string error)
	{
		if(purchased)
		{
			SingletonBehaviour<ShopController>.Instance.ConsumeProduct(product);
		} else
		{
			if(SingletonBehaviour<ShopController>.Instance.showDebug)
			{
				Debug.Log("IAP - purchase failed: " + error);
			}
		}
	}
}
