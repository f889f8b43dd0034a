// Stand-in for the in-app billing plug-in (IAP, IAPProduct, GooglePurchase). There is no store: the
// product data comes back with no price, and every purchase is answered unpaid. Only a test's own
// call to PayNextPurchaseForTest makes the next purchase succeed.
using System;
using System.Collections.Generic;
using UnityEngine;

public class IAPProduct
{
    public string productId;
    public string price;
}

public class GooglePurchase
{
    public enum GooglePurchaseState { purchased, canceled, refunded }
    public string productId;
    public GooglePurchaseState purchaseState;
}

public static class IAP
{
    public static readonly List<GooglePurchase> androidPurchasedItems = new List<GooglePurchase>();
    static bool payNext;

    public static void PayNextPurchaseForTest() { payNext = true; }

    public static void init(string publicKey) { }

    public static void requestProductData(string[] iosProductIds, string[] androidProductIds, Action<List<IAPProduct>> completion)
    {
        List<IAPProduct> products = new List<IAPProduct>();
        foreach (string id in androidProductIds)
        {
            IAPProduct p = new IAPProduct();
            p.productId = id;
            p.price = "n/a (no store)";
            products.Add(p);
        }
        FrameLoop.Later(delegate { completion(products); });
    }

    public static void purchaseConsumableProduct(string productId, Action<bool, string> completion) { Purchase(productId, completion); }
    public static void purchaseNonconsumableProduct(string productId, Action<bool, string> completion) { Purchase(productId, completion); }

    static void Purchase(string productId, Action<bool, string> completion)
    {
        bool paid = payNext;
        payNext = false;
        FrameLoop.Later(delegate { completion(paid, paid ? null : "not paid: there is no store"); });
    }
}
