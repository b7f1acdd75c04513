// Stand-in for the Google Play billing plug-in (GoogleIAB, GoogleIABManager, GooglePurchase, GoogleSkuInfo).
// It answers unpaid: nothing is bought unless a test's own call marks the product paid first.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GoogleIAB
{
    private static readonly HashSet<string> s_Paid = new HashSet<string>();

    public static void init(string publicKey)
    {
        Debug.Log("GoogleIAB.init");
    }

    public static void purchaseProduct(string sku)
    {
        Debug.Log("GoogleIAB.purchaseProduct: " + sku + (s_Paid.Contains(sku) ? " (paid)" : " (unpaid)"));
        if (s_Paid.Contains(sku))
        {
            GoogleIABManager.RaisePurchaseSucceeded(new GooglePurchase(sku));
        }
    }

    public static void consumeProduct(string sku)
    {
        Debug.Log("GoogleIAB.consumeProduct: " + sku);
    }

    // Nothing is owned: the inventory comes back with no purchases.
    public static void queryInventory(string[] skus)
    {
        Debug.Log("GoogleIAB.queryInventory: " + string.Join(", ", skus));
        GoogleIABManager.RaiseQueryInventorySucceeded(new List<GooglePurchase>(), new List<GoogleSkuInfo>());
    }

    // For tests only: the store takes the next purchase of this product as paid.
    public static void MarkPaidForTest(string sku)
    {
        s_Paid.Add(sku);
    }

    internal static void Reset()
    {
        s_Paid.Clear();
        GoogleIABManager.Reset();
    }
}

public class GoogleIABManager : MonoBehaviour
{
    public static event Action<GooglePurchase> purchaseSucceededEvent;
    public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;

    internal static void RaisePurchaseSucceeded(GooglePurchase purchase)
    {
        if (purchaseSucceededEvent != null) purchaseSucceededEvent(purchase);
    }

    internal static void RaiseQueryInventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
    {
        if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(purchases, skus);
    }

    internal static void Reset()
    {
        purchaseSucceededEvent = null;
        queryInventorySucceededEvent = null;
    }
}

public class GooglePurchase
{
    private static int s_Orders;

    internal GooglePurchase(string productId)
    {
        this.productId = productId;
        orderId = "order." + (++s_Orders);
        purchaseToken = "token." + productId + "." + s_Orders;
    }

    public string productId { get; private set; }
    public string orderId { get; private set; }
    public string purchaseToken { get; private set; }
}

public class GoogleSkuInfo
{
}
