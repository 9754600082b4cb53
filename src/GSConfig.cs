/*
 * Holds the static Play Games setup: the leaderboard ID, 30 achievement IDs and their unlock
 * thresholds. It also keeps 18 collection counters, loaded from PlayerPrefsX in Start or saved as
 * zeros when nothing is stored. The check methods compare counters or the saved levels-unlocked
 * count against thresholds and unlock achievements by fixed index offsets. ShowAchievements and
 * ShowLeaderBoard start sign-in first when signed out, recording the request in gameConfigs flags.
 */
using UnityEngine;


public class GSConfig : MonoBehaviour
{

	static GSConfig obj;
	void Awake ()
	{
		obj = this;
	}


	/// <summary>
	/// Achievement indices are grouped by check: 0–4 power-ups, 5–13 level milestones, 15–19
	/// booster use, 20–23 blockers, 24–29 rescue combos.
	/// </summary>
	public static string LeaderBoardID = "YOUR_LEADERBOARD_ID";
	public static string[] Achievements = {
		"YOUR_ACHIEVEMENT_ID_01",
		"YOUR_ACHIEVEMENT_ID_02",
		"YOUR_ACHIEVEMENT_ID_03",
		"YOUR_ACHIEVEMENT_ID_04",
		"YOUR_ACHIEVEMENT_ID_05",
		"YOUR_ACHIEVEMENT_ID_06",
		"YOUR_ACHIEVEMENT_ID_07",
		"YOUR_ACHIEVEMENT_ID_08",
		"YOUR_ACHIEVEMENT_ID_09",
		"YOUR_ACHIEVEMENT_ID_10",
		"YOUR_ACHIEVEMENT_ID_11",
		"YOUR_ACHIEVEMENT_ID_12",
		"YOUR_ACHIEVEMENT_ID_13",
		"YOUR_ACHIEVEMENT_ID_14",
		"YOUR_ACHIEVEMENT_ID_15",
		"YOUR_ACHIEVEMENT_ID_16",
		"YOUR_ACHIEVEMENT_ID_17",
		"YOUR_ACHIEVEMENT_ID_18",
		"YOUR_ACHIEVEMENT_ID_19",
		"YOUR_ACHIEVEMENT_ID_20",
		"YOUR_ACHIEVEMENT_ID_21",
		"YOUR_ACHIEVEMENT_ID_22",
		"YOUR_ACHIEVEMENT_ID_23",
		"YOUR_ACHIEVEMENT_ID_24",
		"YOUR_ACHIEVEMENT_ID_25",
		"YOUR_ACHIEVEMENT_ID_26",
		"YOUR_ACHIEVEMENT_ID_27",
		"YOUR_ACHIEVEMENT_ID_28",
		"YOUR_ACHIEVEMENT_ID_29",
		"YOUR_ACHIEVEMENT_ID_30"
	};
	/// <summary>
	/// Set true and false by the two sign-in handlers below.
	/// </summary>
	public static bool isSignG = false;

	/// <summary>
	/// Slots 0–4 are compared with power-up thresholds, 5–9 with booster thresholds, 10–13 with the
	/// blocker limit of 50, and 11–17 also feed the rescue combos.
	/// </summary>
	public static int[] objCollectList = new int[18];
	/// <summary>
	/// Entry i unlocks Achievements[i + 5]. For example, 40 unlocked levels meets the first three
	/// entries, unlocking indices 5, 6 and 7.
	/// </summary>
	public static int[] UnlockAchievementLevel = new int[]{
		10,
		20,
		40,
		50,
		60,
		70,
		80,
		90,
		100
	};
	/// <summary>
	/// Entry i is the count objCollectList[i] must reach for Achievements[i].
	/// </summary>
	public static int[] UnlockAchievementPowerups = new int[]{
		50,
		75,
		50,
		5,
		75
	};
	/// <summary>
	/// Entry i is compared with objCollectList[i + 5] and unlocks Achievements[i + 15].
	/// </summary>
	public static int[] UnlockAchievementUseBoosters = new int[]{
		1,
		3,
		4,
		1,
		4
	};

	void Start ()
	{
		Debug.Log ("------- GSCOnfig start::" + objCollectList.Length);
		print ("------- GSCOnfig start 11::" + objCollectList.Length);
		// A saved array of any non-zero length replaces the defaults; otherwise the 18 zeros are
		// written so later loads find data.
		if (PlayerPrefsX.GetIntArray ("objCollectedCount").Length > 0) {
			Debug.Log ("--GSConfig already have data");
			objCollectList = PlayerPrefsX.GetIntArray ("objCollectedCount");
		} else {
			Debug.Log ("--GSConfig don't have data");
			PlayerPrefsX.SetIntArray ("objCollectedCount", objCollectList);
		}
		print ("------- GSCOnfig start 22::" + objCollectList.Length);
	}
	
	void Update ()
	{
	}

	void OnDisable ()
	{
	}
	#region GPG actions

	/// <summary>
	/// Records a successful Play Games sign-in; the failure handler below clears the same flag.
	/// </summary>
	private void authenticationSucceededEvent (string param)
	{
		isSignG = true;
	}
	
	private void HandleAuthenticationFailedEvent (string param)
	{
		Debug.Log ("Sign in failed GPG");
		isSignG = false;
	}
	#endregion  

	#region achievement related Methods  
	/// <summary>
	/// Only the level milestones are checked, and only when gameConfigs.ForMobile is set.
	/// </summary>
	public static void CheckAchievements ()
	{
		if (gameConfigs.ForMobile)
			checkLevelsBasedAchievements ();
	}

	static void checkLevelsBasedAchievements ()
	{
		for (int i = 0; i < UnlockAchievementLevel.Length; i++) {
			// The saved count is re-read on every pass, so each milestone at or below it is sent
			// to Play Games again on every call.
			if (PlayerPrefs.GetInt (StoreManager.levelsUnlockedStr) >= UnlockAchievementLevel [i]) {		
				Prime31.PlayGameServices.unlockAchievement (Achievements [i + 5], true);
			}
		}
	}

	static void checkPowerUpAchievements ()
	{
		for (int i = 0; i < UnlockAchievementPowerups.Length; i++) {
			if (objCollectList [i] >= UnlockAchievementPowerups [i]) {
				Prime31.PlayGameServices.unlockAchievement (Achievements [i], true);
			}
		}
	}

	static void checkUseBoostersAchievements ()
	{
		for (int i = 0; i < UnlockAchievementUseBoosters.Length; i++) {
			if (objCollectList [i + 5] >= UnlockAchievementUseBoosters [i]) {
				Prime31.PlayGameServices.unlockAchievement (Achievements [i + 15], true);
			}
		}
	}

	static void checkBlockersAchievements ()
	{
		// Four blocker counters, objCollectList[10..13], each needing 50, map to
		// Achievements[20..23].
		for (int i = 0; i < 4; i++) {
			if (objCollectList [i + 10] >= 50) {
				Prime31.PlayGameServices.unlockAchievement (Achievements [i + 20], true);
			}
		}
	}

	static void checkRescueAndBlockersAchievements ()
	{
		// Each of three combos pairs a counter reaching 100 with others reaching 10. For example,
		// 100 at index 12 and 10 at index 16 unlock Achievements[25].
		if (objCollectList [11] >= 100 && objCollectList [14] >= 10 && objCollectList [15] >= 10) {
			Prime31.PlayGameServices.unlockAchievement (Achievements [24], true);
		}
		if (objCollectList [12] >= 100 && objCollectList [16] >= 10) {
			Prime31.PlayGameServices.unlockAchievement (Achievements [25], true);
		}
		if (objCollectList [13] >= 100 && objCollectList [17] >= 10) {
			Prime31.PlayGameServices.unlockAchievement (Achievements [26], true);
		}
		// The tiers on counter 14 are independent: a value of 12 unlocks 27 and 28 but not 29.
		if (objCollectList [14] >= 5) {
			Prime31.PlayGameServices.unlockAchievement (Achievements [27], true);
		}
		if (objCollectList [14] >= 10) {
			Prime31.PlayGameServices.unlockAchievement (Achievements [28], true);
		}
		if (objCollectList [14] >= 25) {
			Prime31.PlayGameServices.unlockAchievement (Achievements [29], true);
		}
	} 
	#endregion


	#region Leaderboard Method

	public static void PushLeaderBoardScore (long score)
	{
		// Submits to the single configured leaderboard with an empty tag string.
		Prime31.PlayGameServices.submitScore (LeaderBoardID, score, string.Empty);
	}

	#endregion

	#region Achievement&Leaderboard calling Methods

	/// <summary>
	/// Signed in, it clears gameConfigs.ShowAchievementsOnSignIn and shows the list. Signed out, it
	/// sets that flag and starts authentication without showing anything.
	/// </summary>
	public static void ShowAchievements ()
	{
        if (Prime31.PlayGameServices.isSignedIn())
        {		
            gameConfigs.ShowAchievementsOnSignIn = false;
            Prime31.PlayGameServices.showAchievements();
        }
        else
        {
            gameConfigs.ShowAchievementsOnSignIn = true;
            Prime31.PlayGameServices.authenticate();
        }
	}



	/// <summary>
	/// Uses the same sign-in-first pattern as ShowAchievements, with ShowLeaderBoardsOnSignIn and
	/// LeaderBoardID.
	/// </summary>
	public static void ShowLeaderBoard ()
	{
        if (Prime31.PlayGameServices.isSignedIn())
        {		
            gameConfigs.ShowLeaderBoardsOnSignIn = false;
            Prime31.PlayGameServices.showLeaderboard(LeaderBoardID);
        }
        else
        {
           gameConfigs.ShowLeaderBoardsOnSignIn = true;
            Prime31.PlayGameServices.authenticate();
        }
	}
	#endregion
}
