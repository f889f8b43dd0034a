/*
 * Owns the in-app purchase catalogue. A static table maps each ShopProductsEnum value to a store
 * product ID, a consumable flag, a display price and the reward delegate that runs when the item
 * is bought. Awake initialises IAP with the Google Play key, and Start requests data for all
 * product IDs. The result callback copies store prices into the table, sets
 * productsDataDonwloaded, raises OnProductsDataDownloaded for waiting buttons, then grants rewards
 * for Android purchases that are still unconsumed. ShopButton reads price, ID and consumable flag
 * from here and calls ConsumeProduct after a successful purchase.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShopController : SingletonBehaviour<ShopController> {

	public enum ShopProductsEnum
	{
		smallSupply,
		goldStack,
		trunkFullOfGold,
		bigDelivery,
		goldenVault
	}
	
	[HideInInspector]public bool productsDataDonwloaded = false;
	public bool showDebug = false;
	
	/// <summary>
	/// Starts as an empty delegate so it can be invoked with no subscribers.
	/// </summary>
	public System.Action OnProductsDataDownloaded = delegate{};
	
	private static readonly string iapPrefix = "com.ai.driftzone.";
	
	internal class ShopProduct
	{
		public delegate void VoidDelegate();
		
		public string productId;
		public bool consumable;
		/// <summary>
		/// Shown until the store returns a price for this product ID.
		/// </summary>
		public string price = "pending...";
		public VoidDelegate OnPurchase;
	}
	
	/// <summary>
	/// The table is static, so prices written by OnRequestProductCompleted are shared by every
	/// instance. Cash rewards rise through the table from 2500 to 80000; bigDelivery, for example,
	/// adds 30000, or 40000 when ShowBonus.IS_BONUS is set.
	/// </summary>
	private static readonly Dictionary<ShopProductsEnum, ShopProduct> shopProducts = new Dictionary<ShopProductsEnum, ShopProduct>(){
        {ShopProductsEnum.smallSupply,new ShopProduct(){
			productId = iapPrefix + "small_supply",
			consumable = true,
			OnPurchase = delegate{
				Score.cash+=2500;
				GameSettings.IS_PAID_USER = true;
				TimeControler.BuyPernamentMultiplayer(2f);
			}
		}},
		{ShopProductsEnum.goldStack,new ShopProduct(){
			productId = iapPrefix + "gold_stack_2",
			consumable = true,
			OnPurchase = delegate{
				Score.cash+=5000;
				GameSettings.IS_PAID_USER = true;
				TimeControler.BuyPernamentMultiplayer(4f);
			}
		}},
		{ShopProductsEnum.trunkFullOfGold,new ShopProduct(){
			productId = iapPrefix + "trunk_full_of_gold_2",
			consumable = true,
			OnPurchase = delegate{
				Score.cash+=10000;
				GameSettings.IS_PAID_USER = true;
				TimeControler.unlimited_time_shift = true;
			}
		}},
		{ShopProductsEnum.bigDelivery,new ShopProduct(){
			productId = iapPrefix + "big_delivery_2",
			consumable = true,
			OnPurchase = delegate{
				if(ShowBonus.IS_BONUS)Score.cash+=10000;
				Score.cash+=30000;
				GameSettings.IS_PAID_USER = true;
				TimeControler.unlimited_time_shift = true;
			}
		}},
		{ShopProductsEnum.goldenVault,new ShopProduct(){
			productId = iapPrefix + "golden_vault_2",
			consumable = true,
			OnPurchase = delegate{
				// Worked through, goldenVault gives 80000 cash plus 30000 with the bonus, 110000
				// in all, along with unlimited time shift and all rims.
				if(ShowBonus.IS_BONUS)Score.cash+=30000;
				Score.cash+=80000;
				GameSettings.IS_PAID_USER = true;
				TimeControler.unlimited_time_shift = true;
				RimsContainer.AllRims = true ;
			}
		}}
    };
	
	/// <summary>
	/// Counts null responses; retries stop once this reaches 10.
	/// </summary>
	private int requestsAttempts = 0;
	
	private void Awake()
	{
		IAP.init(PluginsConfiguration.googlePublicKey);
	}
	
	/// <summary>
	/// Runs after Awake, so IAP is always initialised before the first product request.
	/// </summary>
	private void Start()
	{
		IAP.requestProductData(ProductIdsToArray(), ProductIdsToArray(),OnRequestProductCompleted);
	}


	/// <summary>
	/// A null list counts as a failed request and is retried. The Start request plus up to nine
	/// retries makes at most ten requests; after that, prices stay at "pending..." and no
	/// ShopButton ever becomes ready.
	/// </summary>
	private void OnRequestProductCompleted(List<IAPProduct> products)
	{
		if(products == null)
		{
			requestsAttempts++;
			if(showDebug)
			{
				Debug.Log("GPG products data was null, attempt: " + requestsAttempts.ToString());
			}

			if(requestsAttempts < 10)
			{
				IAP.requestProductData(ProductIdsToArray(), ProductIdsToArray(),OnRequestProductCompleted);
			}
			return;
		}
		
		if(showDebug)
		{
			Debug.Log("GPG OnRequestProductCompleted " + (products == null).ToString());
			Debug.Log("GPG " + products.ToString());
			Debug.Log("GPG products count " + products.Count.ToString());
		}

		foreach(IAPProduct product in products)
		{
			bool productFound = false;
			
			if(showDebug)
			{
				Debug.Log("GPG received product: " + product.productId + " " + product.price);
			}
			
			// Matching is by store product ID; a returned ID with no entry in the table is skipped
			// and only logged.
			foreach(ShopProduct prod in shopProducts.Values)
			{
				if(prod.productId == product.productId)
				{
					prod.price = product.price;
					productFound = true;
					break;
				}
			}
			
			if(!productFound && showDebug)
			{
				Debug.Log("IAP OnRequestProductData: something went terribly wrong, no product found with product ID: " + product.productId);
			}
		}
		
		Debug.Log("GPG Products data downloaded");
		// Set before the event is raised, so buttons enabled later can read this flag instead of
		// waiting for an event that will not fire again.
		productsDataDonwloaded = true;
		OnProductsDataDownloaded();

		// Check for unconsumed products
		foreach (var androidInAppPurchase in IAP.androidPurchasedItems) {
			// Runs after every successful product request, granting rewards only for Android
			// purchases still in the purchased state.
			if (androidInAppPurchase.purchaseState == GooglePurchase.GooglePurchaseState.purchased) {
				// Player purchased the item, but the item was never consumed. Consume now.
				ConsumeProduct(androidInAppPurchase.productId);
			}
		}
	}
	
	public string GetPrice(ShopProductsEnum product)
	{
		return shopProducts[product].price;
	}
	
	private string[] ProductIdsToArray()
	{
		List<string> ids = new List<string>();
		
		foreach(ShopProduct prod in shopProducts.Values)
		{
			ids.Add(prod.productId);
		}
		
		return ids.ToArray();
	}

	public string GetProductId(ShopProductsEnum product)
	{
		return shopProducts[product].productId;
	}
	
	public bool IsConsumable(ShopProductsEnum product)
	{
		return shopProducts[product].consumable;
	}
	
	/// <summary>
	/// Looks up a product by the store ID the store reports and runs the first match's reward; an
	/// unknown ID does nothing.
	/// </summary>
	public void ConsumeProduct(string productId)
	{
		foreach(ShopProduct prod in shopProducts.Values)
		{
			if(prod.productId == productId)
			{
				if(prod.OnPurchase == null)
				{
					if(showDebug)
					{
						Debug.Log("Purchase completed but there is no OnPurchase action!");
					}
				} else
				{
					prod.OnPurchase();
				}
				break;
			}
		}
	}

	/// <summary>
	/// Used after a purchase from ShopButton; the indexer throws KeyNotFoundException if the enum
	/// value has no table entry.
	/// </summary>
	public void ConsumeProduct(ShopProductsEnum product)
	{
		if(shopProducts[product].OnPurchase == null)
		{
			if(showDebug)
			{
				Debug.Log("Purchase completed but there is no OnPurchase action!");
			}
		} else
		{
			shopProducts[product].OnPurchase();
		}
	}
}
