// Stands in for Prime31's Google Play billing plugin (GoogleIAB, GoogleIABManager's events,
// GooglePurchase, GoogleSkuInfo). A plain stand-in that answers unpaid: nothing is ever bought
// unless a test's own call (GoogleIAB.TestPurchase) makes the purchase; purchaseProduct
// always fails, and consumeProduct succeeds only for such a purchase.
using System;
using System.Collections.Generic;

public class GooglePurchase
{
	public string productId;
}

public class GoogleSkuInfo
{
	public string productId;
	public string price;
}

public static class GoogleIABManager
{
	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string, int> purchaseFailedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;
	public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static event Action<string> consumePurchaseFailedEvent;

	internal static void PurchaseSucceeded(GooglePurchase p) { if (purchaseSucceededEvent != null) purchaseSucceededEvent(p); }
	internal static void InventorySucceeded(List<GooglePurchase> p, List<GoogleSkuInfo> s) { if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(p, s); }
	internal static void PurchaseFailed(string e, int r) { if (purchaseFailedEvent != null) purchaseFailedEvent(e, r); }
	internal static void ConsumeSucceeded(GooglePurchase p) { if (consumePurchaseSucceededEvent != null) consumePurchaseSucceededEvent(p); }
	internal static void ConsumeFailed(string e) { if (consumePurchaseFailedEvent != null) consumePurchaseFailedEvent(e); }

	/// <summary>For the host: drops every subscriber (the game unsubscribes only its consume handler).</summary>
	public static void Reset()
	{
		billingSupportedEvent = null; billingNotSupportedEvent = null;
		purchaseSucceededEvent = null; purchaseFailedEvent = null;
		queryInventorySucceededEvent = null; queryInventoryFailedEvent = null;
		consumePurchaseSucceededEvent = null; consumePurchaseFailedEvent = null;
	}
}

public static class GoogleIAB
{
	/// <summary>Purchases made by TestPurchase and not consumed yet.</summary>
	public static List<GooglePurchase> Owned = new List<GooglePurchase>();
	/// <summary>Product details queryInventory answers with; the host may fill it (empty: no prices known).</summary>
	public static List<GoogleSkuInfo> Products = new List<GoogleSkuInfo>();

	public static void init(string publicKey) { }

	/// <summary>Finds nothing bought; answers with the known products among skus.</summary>
	public static void queryInventory(string[] skus)
	{
		GoogleIABManager.InventorySucceeded(new List<GooglePurchase>(), Products.FindAll(s => Array.IndexOf(skus, s.productId) >= 0));
	}

	/// <summary>Never paid: the failed event (response 1, user canceled), nothing owned.</summary>
	public static void purchaseProduct(string sku)
	{
		GoogleIABManager.PurchaseFailed("Purchase not paid: " + sku, 1);
	}

	/// <summary>Succeeds only for a test's purchase of sku, which it uses up; else the failed event.</summary>
	public static void consumeProduct(string sku)
	{
		GooglePurchase p = Owned.Find(o => o.productId == sku);
		if (p == null) { GoogleIABManager.ConsumeFailed("Item not owned: " + sku); return; }
		Owned.Remove(p);
		GoogleIABManager.ConsumeSucceeded(p);
	}

	/// <summary>Test hook: a paid purchase of sku, as the store would report it (purchaseSucceededEvent).</summary>
	public static void TestPurchase(string sku)
	{
		GooglePurchase p = new GooglePurchase { productId = sku };
		Owned.Add(p);
		GoogleIABManager.PurchaseSucceeded(p);
	}
}
