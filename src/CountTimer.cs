using UnityEngine;

/// <summary>
/// The player's lives, kept in PlayerPrefs "GameLifes" (5 on a new install) and mirrored in
/// StoreManager.NoOfLives. Kept across scenes, as the game screens take lives too. Below full, one
/// life comes back every LifeMinutes; the time the next is due is kept in PlayerPrefs "NextLife".
/// </summary>
public class CountTimer : MonoBehaviour {
	public static CountTimer Instance;
	public const int MaxLives = 5;
	public const int LifeMinutes = 30;

	void Awake () {
		Instance = this;
		DontDestroyOnLoad (gameObject);
		if (!PlayerPrefs.HasKey ("GameLifes"))
			PlayerPrefs.SetInt ("GameLifes", MaxLives);
		StoreManager.NoOfLives = PlayerPrefs.GetInt ("GameLifes");
	}

	/// <summary>
	/// Gives back a life when the due time has passed (one a frame, so lives due while the game was
	/// closed come back too) and shows the time left to the next on the lives page.
	/// </summary>
	void Update () {
		SetLives (UnlimitedLives () ? MaxLives : PlayerPrefs.GetInt ("GameLifes"));
		string left = "";
		if (PlayerPrefs.GetInt ("GameLifes") < MaxLives) {
			System.DateTime due = NextLife ();
			if (due <= System.DateTime.Now) {
				PlayerPrefs.SetString ("NextLife", due.AddMinutes (LifeMinutes).ToString ());
				AddLives (1);
				return;
			}
			System.TimeSpan t = due - System.DateTime.Now;
			left = string.Format ("{0:00}:{1:00}", t.Minutes, t.Seconds);
		}
		if (GetMoreLifeAnim.obj)
			GetMoreLifeAnim.obj.displayTime.text = left;
	}

	public void AddLives (int n) {
		SetLives (System.Math.Min (PlayerPrefs.GetInt ("GameLifes") + n, MaxLives));
	}

	/// <summary>
	/// Takes a life and schedules the "lives full" reminder: the next life, then LifeMinutes for each
	/// one after it.
	/// </summary>
	public void DecreaseLive () {
		if (UnlimitedLives ())
			return;
		SetLives (System.Math.Max (PlayerPrefs.GetInt ("GameLifes") - 1, 0));
		int rest = (MaxLives - 1 - PlayerPrefs.GetInt ("GameLifes")) * LifeMinutes * 60;
		// PushNotificator's scheduling needs its Start to have run; not every scene holds one.
		if (FindObjectOfType (typeof (PushNotificator)))
			PushNotificator.ShowLocalNotification ((int)(NextLife () - System.DateTime.Now).TotalSeconds + rest);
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

	System.DateTime NextLife () {
		return System.DateTime.Parse (PlayerPrefs.GetString ("NextLife"));
	}

	/// <summary>
	/// The countdown starts when lives go below full and is cleared at full.
	/// </summary>
	void SetLives (int n) {
		PlayerPrefs.SetInt ("GameLifes", n);
		StoreManager.NoOfLives = n;
		if (n >= MaxLives)
			PlayerPrefs.SetString ("NextLife", "");
		else if (PlayerPrefs.GetString ("NextLife") == "")
			PlayerPrefs.SetString ("NextLife", System.DateTime.Now.AddMinutes (LifeMinutes).ToString ());
	}
}
