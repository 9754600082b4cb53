using UnityEngine;

/// <summary>
/// Closes the purchase page: in game through PopUpNavigator, on the level map through StorePageAnim.
/// On a buy button of the store page it starts the purchase of that SKU; on one of the booster
/// panel's it buys that booster with coins.
/// </summary>
public class onMouseDownFun : MonoBehaviour {

	public static void PUR_CLOSE_FUN () {
		PopUpNavigator.obj.HidePurchases ();
	}

	public static void LS_PUR_CLOSE () {
		StorePageAnim.obj.HideButtonAnim ();
	}

	void OnMouseDown () {
		int i = System.Array.IndexOf (StorePageAnim.obj.BuyBtns, gameObject);
		if (i >= 0)
			GoogleIAB.purchaseProduct (InAppPurchaseManager.allSkus [i]);
		else
			ExtraPack.mee.Buy (System.Array.IndexOf (ExtraPack.mee.buyBtns, gameObject));
	}
}
