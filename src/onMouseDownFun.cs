using UnityEngine;

/// <summary>
/// Closes the purchase page: in game through PopUpNavigator, on the level map through StorePageAnim.
/// </summary>
public class onMouseDownFun : MonoBehaviour {

	public static void PUR_CLOSE_FUN () {
		PopUpNavigator.obj.HidePurchases ();
	}

	public static void LS_PUR_CLOSE () {
		StorePageAnim.obj.HideButtonAnim ();
	}
}
