using UnityEngine;

/// <summary>
/// The booster panel: the counts of the eight boosters (StoreManager's booster array, in the
/// order ListenerClass reads them) and their labels.
/// </summary>
public class ExtraPack : MonoBehaviour {

	public static ExtraPack mee;
	public GameObject[] specialPacks_txt = new GameObject[8];
	public static int[] powerPacks = new int[8];
	public GameObject[] buyBtns = new GameObject[8];
	// Each slot's coin purchase and booster id, in powerPacks' order.
	static System.Func<bool>[] pay = { StoreManager.GET_LOLYPOP, StoreManager.GET_MAGICALBALL, StoreManager.GETROWCLEAR_BOOSTER, StoreManager.GETCOLUMNCLEAR_BOOSTER, StoreManager.GET_CHOCOPLUSPOWER, StoreManager.GET_FREESWITCH, StoreManager.GET_CHOCOGRID, StoreManager.GET_COLORCHANGER };
	static string[] ids = { StoreManager.LOLYPOP, StoreManager.MAGICBALL, StoreManager.ROCKET_H, StoreManager.ROCKET_V, StoreManager.CHOCO_PLUS_PWR, StoreManager.FREESWITCH, StoreManager.CHOCOGRID, StoreManager.COLORCHANGER };

	void Awake () {
		mee = this;
		powerPacks = StoreManager.getBoosterArray ();
		for (int i = 0; i < specialPacks_txt.Length; i++)
			specialPacks_txt [i].GetComponent<TextMesh> ().text = powerPacks [i].ToString ();
	}

	/// <summary>Booster i's buy button (onMouseDownFun): once paid, one more, saved and shown on its label.</summary>
	public void Buy (int i) {
		if (!pay [i] ())
			return;
		powerPacks [i]++;
		StoreManager.saveBoosterArray (powerPacks);
		ListenerClass.sendEventTypeOf (M3MEvents.POWERUP_BUY_STATUS, ids [i]);
	}
}
