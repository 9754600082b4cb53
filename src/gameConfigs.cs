using UnityEngine;
using System.Xml;

/// <summary>
/// Game settings, kept across scenes, and the game-config XML (gameconfigs.xml beside the
/// program): the skip-level flag and the interstitials of the level complete and failed pages.
/// </summary>
public class gameConfigs : MonoBehaviour {

	public static gameConfigs mee;
	public XmlDocument xmlDoc;
	public bool GotUnlimitedLives = false;

	public static event System.Action CheckSkipLevelEvent;

	public static bool ForMobile = true;
	// Where the "friend beaten" push is sent; the token and scores follow in the query string.
	public static string fbBeatPushNotificationLink = "http://localhost/beatpush.php?token=";
	public static float LcAdDelay = 1f;
	public static float LfAdDelay = 1f;
	public static string LEVELFAIL_page = "LF";
	public static string LEVELCOMPLETE_page = "LC";
	public static bool ismoreGamesShowing = false;
	// PlayerPrefs key set to "true" after a purchase: no more interstitials.
	public static string NoAdsDone = "NoAdsDone";
	public static bool ShowAchievementsOnSignIn = false;
	public static bool ShowLeaderBoardsOnSignIn = false;

	void Awake () {
		mee = this;
		DontDestroyOnLoad (gameObject);
		xmlDoc = new XmlDocument ();
		xmlDoc.Load (System.AppDomain.CurrentDomain.BaseDirectory + "gameconfigs.xml");
	}

	// After the scene's Awakes, so its subscribers hear it.
	void Start () {
		if (CheckSkipLevelEvent != null)
			CheckSkipLevelEvent ();
	}

	// The kept object hears of a new scene after that scene's Awake: its skip buttons follow the config.
	void OnLevelWasLoaded (int level) {
		if (CheckSkipLevelEvent != null)
			CheckSkipLevelEvent ();
	}

	// The store's rating page on the device; a log line here.
	public void showRating () {
		Debug.Log ("Rate this game");
	}

	/// <summary>
	/// Runs the config's actions for the page (an interstitial through the scene's CBMessages),
	/// unless a purchase removed the ads. Every level alike.
	/// </summary>
	public void runActions (string page, int level) {
		if (PlayerPrefs.GetString (NoAdsDone) == "true")
			return;
		CBMessages cb = FindObjectOfType<CBMessages> ();
		if (cb && xmlDoc.SelectNodes ("gameconfigs/interstitial[@page='" + page + "']").Count > 0)
			cb.showInterstitial ();
	}

	// A short notice to the player (an Android toast on the device).
	public void jarToast (string text) {
		Debug.Log ("Toast: " + text);
	}
}
