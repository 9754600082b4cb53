using UnityEngine;
using System.Collections.Generic;
#if UNITY_ANDROID
using System;
#endif

public class InAppPurchaseManager : MonoBehaviour
{
	// The SKUs of the products in the inventory.
	public static string pricesArrayKey = "pricesArrayKey";

	public static string[] allSkus = {
		"com.bellelix.diamondblastmania.stack",
		"com.bellelix.diamondblastmania.jar",
		"com.bellelix.diamondblastmania.basket",
		"com.bellelix.diamondblastmania.crate",
		"com.bellelix.diamondblastmania.chest",
		"com.bellelix.diamondblastmania.wagon"
	};

	// Stores the SkuInfo for the store.
	public static List<GoogleSkuInfo> storeProducts;
	public static List<string> prices = new List<string> ();

	void Start ()
	{
		string[] defaultPricesArray = new string[]{
			"1",
			"2",
			"3"
		};

		PlayerPrefsX.SetStringArray (pricesArrayKey, defaultPricesArray);

		string key = "your public key from the Android developer portal here";
		GoogleIAB.init (key);

		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
		this.Invoke ("initQueryInventory", 5.0f);
	}

	// The events are static: the manager of an earlier scene, left subscribed, would credit a pack again.
	void OnDestroy ()
	{
		GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
	}

	void initQueryInventory ()
	{
			GoogleIAB.queryInventory (allSkus);
	}

	void billingSupportedEvent ()
	{
		Debug.Log ("Renlatia billingSupportedEvent");
	}


	void billingNotSupportedEvent (string error)
	{
		Debug.Log ("Renlatia billingNotSupportedEvent: " + error);
	}


	void purchaseSucceededEvent (GooglePurchase purchase)
	{
		Debug.Log ("Renlatia purchased Item=" + purchase.productId);
		GoogleIAB.consumeProduct (purchase.productId);
	}


	void purchaseFailedEvent (string error, int response)
	{
		Debug.Log ("purchaseFailedEvent: " + error + ", response: " + response);
		GoogleIAB.queryInventory (allSkus);
	}

	void queryInventoryFailedEvent (string error)
	{
	}


	void queryInventorySucceededEvent (List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
	{
		storeProducts = skus;

		foreach (GooglePurchase purchase in purchases) {
			GoogleIAB.consumeProduct (purchase.productId);
		}

		foreach (GoogleSkuInfo sku in skus) {
			PlayerPrefs.SetString (sku.productId, sku.price);
		}
	}

	void consumePurchaseSucceededEvent (GooglePurchase purchase)
	{
		if (purchase.productId == allSkus [0]) {
			StoreManager.AddCoins (25);
		} else if (purchase.productId == allSkus [1]) {
			StoreManager.AddCoins (135);
		} else if (purchase.productId == allSkus [2]) {
			StoreManager.AddCoins (275);
			PlayerPrefs.SetString (StoreManager.PURCHASE_UNLIMITEDLIVES, System.DateTime.Now.ToString ());
			CountTimer.Instance.AddLives (5);
			PlayerPrefs.SetFloat ("Limit", 2f);
		} else if (purchase.productId == allSkus [3]) {
			StoreManager.AddCoins (575);
		} else if (purchase.productId == allSkus [4]) {
			StoreManager.AddCoins (1475);
			PlayerPrefs.SetString (StoreManager.PURCHASE_UNLIMITEDLIVES, System.DateTime.Now.ToString ());
			CountTimer.Instance.AddLives (5);
			PlayerPrefs.SetFloat ("Limit", 24f);
		} else if (purchase.productId == allSkus [5]) {
			StoreManager.AddCoins (3125);
		}

		if (Application.loadedLevelName == "InGame") {
			onMouseDownFun.PUR_CLOSE_FUN ();
		} else if (Application.loadedLevelName == "LevelSelection") {
			onMouseDownFun.LS_PUR_CLOSE ();
		}

		Debug.Log ("Renlatia mycoins after purchase=" + StoreManager.SHOWCOINS ());

		PlayerPrefs.SetString (gameConfigs.NoAdsDone, "true");
	}

	void consumePurchaseFailedEvent (string error)
	{
		Debug.Log ("consumePurchaseFailedEvent: " + error);
	}
}
