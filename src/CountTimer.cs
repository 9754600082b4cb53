using UnityEngine;

/// <summary>
/// The player's lives, kept in PlayerPrefs "GameLifes" (5 on a new install) and mirrored in
/// StoreManager.NoOfLives. Kept across scenes, as the game screens take lives too.
/// </summary>
public class CountTimer : MonoBehaviour {
	public static CountTimer Instance;
	public const int MaxLives = 5;

	void Awake () {
		Instance = this;
		DontDestroyOnLoad (gameObject);
		if (!PlayerPrefs.HasKey ("GameLifes"))
			PlayerPrefs.SetInt ("GameLifes", MaxLives);
		StoreManager.NoOfLives = PlayerPrefs.GetInt ("GameLifes");
	}

	public void AddLives (int n) {
		SetLives (System.Math.Min (PlayerPrefs.GetInt ("GameLifes") + n, MaxLives));
	}

	public void DecreaseLive () {
		if (UnlimitedLives ())
			return;
		SetLives (System.Math.Max (PlayerPrefs.GetInt ("GameLifes") - 1, 0));
	}

	/// <summary>
	/// True within "Limit" hours of the time saved when unlimited lives were bought.
	/// </summary>
	bool UnlimitedLives () {
		if (gameConfigs.mee.GotUnlimitedLives)
			return true;
		if (!PlayerPrefs.HasKey (StoreManager.PURCHASE_UNLIMITEDLIVES))
			return false;
		System.DateTime bought = System.DateTime.Parse (PlayerPrefs.GetString (StoreManager.PURCHASE_UNLIMITEDLIVES));
		return (System.DateTime.Now - bought).TotalHours < PlayerPrefs.GetFloat ("Limit");
	}

	void SetLives (int n) {
		PlayerPrefs.SetInt ("GameLifes", n);
		StoreManager.NoOfLives = n;
	}
}
