using UnityEngine;

/// <summary>
/// The map's target board (the pop-up before a level starts), its dark overlays, the
/// daily-challenge panel and the booster icons. Kept across scenes so the game can read LevelNo.
/// </summary>
public class TargetBoard : MonoBehaviour {
	public static TargetBoard obj;
	public int LevelNo;
	public bool IsPopupOpen = false;
	public bool powerupUnlock = false;

	public GameObject board;
	public TextMesh levelText;
	public GameObject blackImage;
	public GameObject settingsBlackImage;
	public GameObject dailyChallengePanel;
	public GameObject storePage;
	// lolipop, chocoplus, grid, magic, swap: shown once their level unlocked them.
	public GameObject[] boosterIcons;
	static readonly string[] boosterFlags = { StoreManager.LOLIPOP_UNLOCK_LVL_STR, StoreManager.CHACOPLUS_UNLOCK_LVL_STR,
		StoreManager.GRID_UNLOCK_LVL_STR, StoreManager.MAGIC_UNLOCK_LVL_STR, StoreManager.SWAP_UNLOCK_LVL_STR };

	void Awake () {
		obj = this;
		DontDestroyOnLoad (gameObject);
	}

	public void ShowElements (int level) {
		LevelNo = level;
		// Challenge levels are numbered from 1000.
		levelText.text = "Level " + (LController.ChallengeMode ? level - 999 : level);
		UnlockBoosters ();
		board.SetActive (true);
		IsPopupOpen = true;
	}

	public void HideElements () {
		board.SetActive (false);
		IsPopupOpen = false;
	}

	// Plays the level the level tap chose (MironoLevelParserXML.currentLevel), fading as the OK Button does.
	public void PlayLevel () {
		HideElements ();
		FadeImage.Instance.SetFade (true);
		Application.LoadLevel ("InGame");
	}

	public void ShowBlackImage () { blackImage.SetActive (true); }
	public void HideBlackImage () { blackImage.SetActive (false); }
	public void ShowSettingsBlackImage () { settingsBlackImage.SetActive (true); }
	public void HideSettingsBlackImage () { settingsBlackImage.SetActive (false); }
	public void ShowDailyChallengeMode () { dailyChallengePanel.SetActive (true); }
	public void HideDailyChallengeMode () { dailyChallengePanel.SetActive (false); }

	public void ShowStorepage () {
		storePage.SetActive (true);
	}

	public void UnlockBoosters () {
		for (int i = 0; i < boosterIcons.Length; i++)
			boosterIcons[i].SetActive (PlayerPrefs.GetInt (boosterFlags[i], 0) == 1);
	}

	public bool GetSaved_NotificationStatus () {
		return PlayerPrefs.GetInt ("notificationValue", 1) == 1;
	}
}
