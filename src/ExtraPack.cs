using UnityEngine;

/// <summary>
/// The booster panel: the counts of the eight boosters (StoreManager's booster array, in the
/// order ListenerClass reads them) and their labels.
/// </summary>
public class ExtraPack : MonoBehaviour {

	public static ExtraPack mee;
	public GameObject[] specialPacks_txt = new GameObject[8];
	public static int[] powerPacks = new int[8];

	void Awake () {
		mee = this;
		powerPacks = StoreManager.getBoosterArray ();
		for (int i = 0; i < specialPacks_txt.Length; i++)
			specialPacks_txt [i].GetComponent<TextMesh> ().text = powerPacks [i].ToString ();
	}
}
