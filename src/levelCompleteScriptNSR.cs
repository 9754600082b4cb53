/*
 * Runs the level-complete screen. On start it silences the music and schedules timed tweens and
 * Invoke calls that bring in the score count-up, buttons, stars, praise word and a looping
 * character animation. Clicks on Close or Next load another scene. In normal mode it saves the
 * level's best score into a stored array, sends a new best to PlayFab and pushes a leaderboard
 * total. In challenge mode it advances the challenge unlock count and grants coins instead. Awake
 * resets the flags, then startAnimationNow runs checkUnlock, whose boosterUnlocked result decides
 * whether showUnlockBooster is scheduled.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class levelCompleteScriptNSR : MonoBehaviour
{
	public GameObject LCStar1;
	public GameObject LCStar2;
	public GameObject LCStar3;
	public GameObject starEffect1;
	public GameObject starEffect2;
	public GameObject starEffect3;
	public string gameIsIn = "";
	public GameObject levelComClose;
	public GameObject nextBtnLevelCom;
	public GameObject shareBtnLevelCom;
	public GameObject inviteBtn;
	public GameObject likeBtnLevelCom;
	public TextMesh levelCompleteText;
	public GameObject LCFConnectBtn;
	public GameObject LCEarnCoins;
	public GameObject boosterunlock;
	public GameObject lolipop_pwr;
	public GameObject magic_pwr;
	public GameObject chacoplus_pwr;
	public GameObject grid_pwr;
	public GameObject swap_pwr;
	public GameObject blackbg;
	/// <summary>
	/// Points at the most recently awakened instance, assigned in Awake.
	/// </summary>
	public static  levelCompleteScriptNSR obj;
	public GameObject FBpopup;
	public GameObject mypic;
	public GameObject friendPic;
	public GameObject FBCompareBtn;
	public GameObject FBCompareCloseBtn;
	public GameObject myPicBG;
	public GameObject frndPicBG;
	public TextMesh myname;

	public TextMesh myscore;
	public TextMesh frndname;
	public TextMesh frndscore;
	public bool showFBCompareScreen;
	public GameObject boosterBackEffect;
	public GameObject GPlusStrip;
	public GameObject lvlCompleteChar;
	public Animator lvlCompleteCharAnimator;
	public TextMesh lvlNumber;
	public GameObject loadingFrndsTxt;
	public GameObject LCRibbonImg;
	public TextMesh LCPraisingWord;
	public GameObject bestScoreBackStrip;
	/// <summary>
	/// Set only through shareTickFunctonSetup, so it always matches which of the tick and untick
	/// marks is shown.
	/// </summary>
	public bool shareOnNextBtn = false;
	public GameObject shareTickMark,shareUnTickMark,shareObj ;
	public bool boosterUnlocked = false;
	/// <summary>
	/// Static and cleared in Awake; while true, startAnimationNow does not schedule the booster
	/// reveal.
	/// </summary>
	public static bool IsFBscoreBeated=false;
	public GameObject boosterUnlockClose;
	/// <summary>
	/// Reads JMFUtils.gm on every access; Start uses it for the final score.
	/// </summary>
	[HideInInspector] public GameManager gm {
		get {
			return JMFUtils.gm;
		}
	}
	/// <summary>
	/// Stored best score per level, indexed by level minus one. It is loaded only in normal mode,
	/// in Start, and SetHighScoresOnUpdate reads its Length, so the array must be loaded before
	/// that method runs.
	/// </summary>
	private int[] High_Score;
	public List<int> shareTickOnLevels = new List<int>() { 4, 10, 20, 26, 35, 45, 50 } ;
	public TextMesh levelTotalScore;
	public TextMesh levelBestScore;

	/// <summary>
	/// iTween onupdate callback from Start; it receives each tweened value between 0 and the final
	/// score and writes it as text.
	/// </summary>
	void yourScoreTween(int score){
		levelTotalScore.text = "" + score;
	}
	void Awake()
	{
		// Runs before any Start, so obj and the cleared flags are in place before the timeline
		// begins.
		obj = this;
		boosterUnlocked=false;
		shareOnNextBtn = false;
		IsFBscoreBeated = false;

		// Levels that are multiples of ten start with sharing ticked: level 20 gives 20 % 10 == 0
		// and is ticked, level 21 is not. Challenge mode hides the share toggle instead.
		if (!LController.ChallengeMode) {
			if(MironoLevelParserXML.currentLevel%10==0)
				shareTickFunctonSetup();
			else
				shareTickFunctonSetup(false);
		}
		else{
			shareObj.SetActive(false);
		}
		// Alpha starts at zero so the fade in Start at 2.6 seconds is what reveals the connect
		// button.
		iTween.FadeTo(LCFConnectBtn, iTween.Hash("alpha", 0));
		GPlusStrip.SetActive(false);
	
	}
	
	void shareTickFunctonSetup(bool isTick=true)
	{
		shareOnNextBtn = isTick;
		shareTickMark.SetActive(isTick);
		shareUnTickMark.SetActive(!isTick);
	}
	void Start()
	{


		Debug.Log("--- start -------");
		// The music source is stopped and its volume tweened to 0; playBGSound, invoked at 3
		// seconds, restarts it and fades the volume back to 1.
		RPlayer.obj.MUSICSOURCE.GetComponent<AudioSource>().Stop();
		RPlayer.obj.PlayClip(1,1000);
		iTween.AudioTo(gameObject, iTween.Hash("audiosource", RPlayer.obj.MUSICSOURCE, "volume", 0));

		Invoke("playBGSound", 3);
		 
		ShuffleAnimation.Instance.Reset();

		RPlayer.obj.PlayClip(0,1000);

		Invoke("playboxRotSou",1.2f);
		Invoke("playCoinsSou",0.5f);
	
		// Looked up by name, so an object with this exact name must exist in the scene. It is
		// hidden here and only showBuyedBooster brings it back.
		iTween.FadeTo(GameObject.Find("congratsBoosterUnlocked").gameObject,iTween.Hash("alpha",0,"time",0.3,"delay",0,"easetype","easeincubic"));

	

		

		// Invoke timeline in seconds: coins sound 0.5, box animation 1, box sound 1.2, stars and
		// unlock check 1.9, scaleIn 2.2, music 3, Facebook pulse 3.7.
		Invoke("startAnimationNow", 1.9f);
		
		Invoke("startBoxAnimationNow", 1f);

		// The score counts up from 0 over 1.2 seconds after a 1 second delay. The target is parsed
		// from the score's text, so that text must be a whole number or int.Parse throws.
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", int.Parse(gm.score.ToString()), "time", 1.2f, "onupdatetarget", gameObject, "onupdate", "yourScoreTween", "easetype", iTween.EaseType.linear,"delay",1));
	
		// Close appears at 2 seconds, Next at 4 and the share toggle at 4.3, each with a scale
		// and, for the buttons, a fade.
		iTween.ScaleTo(levelComClose.gameObject, iTween.Hash("x", 1f, "y", 1f, "time", 1, "delay", 2, "easetype", iTween.EaseType.easeOutElastic));
		iTween.FadeTo(levelComClose, iTween.Hash("alpha", 1, "time", 0.5, "delay", 2, "easetype", "easeincubic"));
	
		iTween.ScaleTo(nextBtnLevelCom.gameObject, iTween.Hash("x", 0.9f, "y", 0.9f, "time", 1, "delay", 4, "easetype", iTween.EaseType.easeOutElastic));
		iTween.FadeTo(nextBtnLevelCom, iTween.Hash("alpha", 1, "time", 0.5, "delay", 4, "easetype", "easeincubic"));
		if (!LController.ChallengeMode) {
			iTween.ScaleTo(shareObj, iTween.Hash("x", 0.2f, "y", 0.2f, "time", 0.5f,"delay", 4.3f, "easetype", iTween.EaseType.spring));
		}
		
		// A stored value of 0 (the default) places the connect button lower, at y -5.1, and grows
		// the earn-coins label at 3 seconds. Any other value uses y -4.8 with no label.
		if(PlayerPrefs.GetInt(StoreManager.FBLOGIN_FIRSTTIME,0)==0){
			LCFConnectBtn.transform.position=new Vector3(0,-5.1f,LCFConnectBtn.transform.position.z);
			iTween.ScaleTo(LCEarnCoins, iTween.Hash("x", 1.2f, "y", 1.2f, "time", 1,"delay",3, "easetype", "easeOutBack","islocal",true));
		}
		else{
			LCFConnectBtn.transform.position=new Vector3(0,-4.8f,LCFConnectBtn.transform.position.z);
		}
		// Snaps the button to 0.6 at 2.5 seconds, fades it in at 2.6 and springs it to 0.8 at 2.7.
		// From 3.7 seconds FBScaleIn keeps it pulsing.
		iTween.ScaleTo(LCFConnectBtn, iTween.Hash("x", 0.6f, "y", 0.6f, "time", 0.1,"delay",2.5f, "easetype", iTween.EaseType.easeOutElastic));
		iTween.FadeTo(LCFConnectBtn, iTween.Hash("alpha", 1, "time", 0.2, "delay", 2.6, "easetype", "easeincubic"));
		iTween.ScaleTo(LCFConnectBtn, iTween.Hash("x", 0.8f, "y", 0.8f, "time", 1,"delay",2.7f,  "easetype", iTween.EaseType.easeOutElastic));
		
		Invoke("FBScaleIn", 3.7f);
		Invoke("scaleIn", 2.2f);
		
		
		Debug.Log("----- levelNumber:::" + MironoLevelParserXML.currentLevel);
		lvlNumber.text = "Level " + MironoLevelParserXML.currentLevel;
		if (!LController.ChallengeMode) {
			// Loads with 0 as the default and totallevels as the length. SetHighScoresOnUpdate
			// then pads a shorter stored array, so the level index below stays in range.
			High_Score = PlayerPrefsX.GetIntArray(StoreManager.BEST_SCORES, 0, FrozenLvlsCreation.totallevels);
			SetHighScoresOnUpdate();
			// Level 1 uses slot 0. Only a strictly higher score is saved and sent to PlayFab; an
			// equal score changes nothing. The array is read back after saving so later reads use
			// the stored copy.
			if (High_Score[MironoLevelParserXML.currentLevel - 1] < JMFUtils.gm.score && !LController.ChallengeMode) {
				High_Score[MironoLevelParserXML.currentLevel - 1] = (int)(JMFUtils.gm.score);
				PlayerPrefsX.SetIntArray(StoreManager.BEST_SCORES, High_Score);
				High_Score = PlayerPrefsX.GetIntArray(StoreManager.BEST_SCORES);
				// Sends the best as a string under the key "level" plus the level number, for
				// example "level7".
				PlayFabHandler.Instance.SetPlayerData(new[] { "level" + MironoLevelParserXML.currentLevel }, new[] { "" + High_Score[MironoLevelParserXML.currentLevel - 1] });
			}
			SliderControlHorizontal.CurrentPlayerLevelScore = (int)(JMFUtils.gm.score);
			Debug.Log("----currentPlayerScore:" + SliderControlHorizontal.CurrentPlayerLevelScore + ":::bestScore::" + SliderControlHorizontal.CurrentPlayerLevelBestScore);
			levelBestScore.text = "BEST SCORE " + High_Score[MironoLevelParserXML.currentLevel - 1];
			// Sums the bests of consecutive played levels from level 1. For bests [500, 300, 0,
			// 200] the loop stops at slot 2 and pushes 800, so later levels are not counted.
			int totalScore = 0;
			for (int i = 0; i <= High_Score.Length; i++) {
				// The push happens at the first zero or negative slot, or after the last level
				// when every level has a positive best.
				if (i == High_Score.Length || High_Score[i] <= 0) {
					GSConfig.PushLeaderBoardScore(totalScore);
					break;
				} else {
					totalScore += High_Score[i];
				}
			}
		}
		// Challenge levels are numbered from 1000, so level 1000 shows as "Level 1". The unlocked
		// count rises by one only when the shown number is at least the stored count. Levels below
		// 1010 pay 50 coins and later ones pay 100.
		if (LController.ChallengeMode) {
			lvlNumber.text = "Level " + (MironoLevelParserXML.currentLevel - 999);
			levelBestScore.gameObject.SetActive(false);
			bestScoreBackStrip.SetActive(false);
			if(MironoLevelParserXML.currentLevel-999>=PlayerPrefs.GetInt(StoreManager.levelsUnlockedDaillyChallenge))
			{
				PlayerPrefs.SetInt(StoreManager.levelsUnlockedDaillyChallenge,PlayerPrefs.GetInt(StoreManager.levelsUnlockedDaillyChallenge)+1);
			}
			if (MironoLevelParserXML.currentLevel < 1010)
				StoreManager.AddCoins (50);
			else
				StoreManager.AddCoins (100);
		}
		// The ad step waits for the delay set in gameConfigs.
		Invoke("Delayadd", gameConfigs.LcAdDelay);	
		StartCoroutine("displaywinChar");
	}

	/// <summary>
	/// Stretches the character, then cycles the animator states 2, 1 and 3, which takes 4 + 2 + 7 +
	/// 2 = 15 seconds. It then starts itself again, so both the scale tween and the cycle repeat
	/// for as long as this object runs coroutines.
	/// </summary>
	IEnumerator displaywinChar()
	{
		iTween.ScaleTo(lvlCompleteChar,iTween.Hash("y",3,"time",0.2f,"easetype",iTween.EaseType.spring));
		yield return new WaitForSeconds(4f);
		lvlCompleteCharAnimator.SetInteger("lvlWinCharState",2);
		yield return new WaitForSeconds(2f);
		lvlCompleteCharAnimator.SetInteger("lvlWinCharState",1);
		yield return new WaitForSeconds(7f);
		lvlCompleteCharAnimator.SetInteger("lvlWinCharState",3);
		yield return new WaitForSeconds(2f);
		StartCoroutine("displaywinChar");
	} 

	/// <summary>
	/// Sets the high scores on update.
	/// </summary>
	public void SetHighScoresOnUpdate()
	{
		// Grows the stored array to totallevels and fills new slots with 0: 40 stored scores and
		// 50 levels leave slots 40 to 49 at zero. Equal lengths rewrite the same values, and a
		// longer stored array is left untouched.
		if (FrozenLvlsCreation.totallevels >= High_Score.Length) {
			int[] newLevelHighScore = new int[FrozenLvlsCreation.totallevels];
			for (int i = 0; i < FrozenLvlsCreation.totallevels; i++) {
				if (i < High_Score.Length) {
					newLevelHighScore [i] = High_Score [i];
				} else {
					newLevelHighScore [i] = 0;
				}
			}
			PlayerPrefsX.SetIntArray(StoreManager.BEST_SCORES, newLevelHighScore);
			High_Score = PlayerPrefsX.GetIntArray(StoreManager.BEST_SCORES);
		}
	}

	void playBGSound()
	{
		RPlayer.obj.MUSICSOURCE.GetComponent<AudioSource>().Play();
		iTween.AudioTo(gameObject, iTween.Hash("audiosource", RPlayer.obj.MUSICSOURCE, "volume", 1, "time", 1));
	}

	/// <summary>
	/// Runs the ad and page actions for this page and level when gameConfigs.mee exists. Analytics
	/// follow 2 seconds later, in normal mode only.
	/// </summary>
	void Delayadd()
	{
		if (gameConfigs.mee) {
			gameConfigs.mee.runActions(gameConfigs.LEVELCOMPLETE_page,MironoLevelParserXML.currentLevel);
		}
		if (!LController.ChallengeMode) {
			Invoke("delayAnalytics", 2);
		}
	}
	void delayAnalytics()
	{
		// Event category "LC" with action "L" plus the level number, for example "L12".
		Analytics.gua.sendEventHit("LC", "L" + MironoLevelParserXML.currentLevel, null, -1);
	}
	void playLvlSelectionSound()
	{
		RPlayer.obj.PlaySource5Clip(1,1000);
	}
	
	/// <summary>
	/// Undoes showUnlockPower: the overlay fades out, the pop-up shrinks to zero and the back
	/// effect is turned off.
	/// </summary>
	void hideUnlockPower()
	{
		iTween.FadeTo(blackbg,iTween.Hash("alpha",0,"time",0.3));
		iTween.ScaleTo(boosterunlock,iTween.Hash("x",0,"y",0,"time",0.4f,"easetype",iTween.EaseType.easeInBack));
		boosterBackEffect.SetActive(false);
	}

	void showBoosterBackEffect()
	{
		boosterBackEffect.SetActive(true);
	}

	//check unlock
	public void checkUnlock()
	{
		Debug.Log("-------- check unlock lvlno::"+TargetBoard.obj.LevelNo+"::loly unlockLevel::"+StoreManager.LOLIPOP_UNLOCK_LVL);
		// Matches the current level against each booster's unlock level. A PlayerPrefs flag makes
		// each unlock happen once, so replaying that level leaves boosterUnlocked false. A level
		// that matches no booster changes nothing.
		switch(TargetBoard.obj.LevelNo)
		{
		case StoreManager.LOLIPOP_UNLOCK_LVL:
			if (PlayerPrefs.GetInt (StoreManager.LOLIPOP_UNLOCK_LVL_STR, 0) == 0) {
				PlayerPrefs.SetInt (StoreManager.LOLIPOP_UNLOCK_LVL_STR, 1);
				print ("--- showing lolypop booster");
				boosterUnlocked = true;
			}
			break;
		case StoreManager.CHACOPLUS_UNLOCK_LVL:
			if(PlayerPrefs.GetInt(StoreManager.CHACOPLUS_UNLOCK_LVL_STR,0)==0)
			{
				PlayerPrefs.SetInt(StoreManager.CHACOPLUS_UNLOCK_LVL_STR,1);
				print("------ showing chocoplus power");
				boosterUnlocked=true;
			}
			break;
		case StoreManager.MAGIC_UNLOCK_LVL:
			if(PlayerPrefs.GetInt(StoreManager.MAGIC_UNLOCK_LVL_STR,0)==0)
			{
				PlayerPrefs.SetInt(StoreManager.MAGIC_UNLOCK_LVL_STR,1);
				boosterUnlocked = true;
			}
			break;
		case StoreManager.SWAP_UNLOCK_LVL:
			if(PlayerPrefs.GetInt(StoreManager.SWAP_UNLOCK_LVL_STR,0)==0)
			{
				PlayerPrefs.SetInt(StoreManager.SWAP_UNLOCK_LVL_STR,1);
				boosterUnlocked = true;
			}
			break;
		case StoreManager.GRID_UNLOCK_LVL:
			if(PlayerPrefs.GetInt(StoreManager.GRID_UNLOCK_LVL_STR,0)==0)
			{
				PlayerPrefs.SetInt(StoreManager.GRID_UNLOCK_LVL_STR,1);
				boosterUnlocked = true;
			}
			break;
		}
	}
	  
	public void showUnlockBooster()
	{
		Debug.Log("-------- check unlock lvlno::"+TargetBoard.obj.LevelNo+"::loly unlockLevel::"+StoreManager.LOLIPOP_UNLOCK_LVL);
		// Uses the same level switch as checkUnlock but has no PlayerPrefs check. It only animates
		// the close button and the matching booster icon, then the overlay and the back effect, so
		// the gate on showing it is boosterUnlocked, which the caller checks.
		switch(TargetBoard.obj.LevelNo)
		{case StoreManager.LOLIPOP_UNLOCK_LVL:
			print("--- showing lolypop booster");
			
			iTween.ScaleTo (boosterUnlockClose, iTween.Hash ("x", (1), "y", (1), "time", 0.3f, "easetype", iTween.EaseType.spring));
			iTween.ScaleTo (lolipop_pwr, iTween.Hash ("x", (1), "y", (1), "time", 0.4f,"delay",0.1f, "easetype", iTween.EaseType.spring));
			Invoke ("showUnlockPower", 0);
			Invoke ("showBoosterBackEffect", 0);
			
			break;
		case StoreManager.CHACOPLUS_UNLOCK_LVL:
			
			print("------ showing chocoplus power");
			iTween.ScaleTo (boosterUnlockClose, iTween.Hash ("x", (1), "y", (1), "time", 0.3f, "easetype", iTween.EaseType.spring));
			iTween.ScaleTo (chacoplus_pwr, iTween.Hash ("x", (1), "y", (1), "time", 0.4f,"delay",0.1f, "easetype", iTween.EaseType.spring));
			//show unlock power
			Invoke ("showUnlockPower", 0);
			Invoke ("showBoosterBackEffect", 0);
			
			break;
		case StoreManager.MAGIC_UNLOCK_LVL:
			iTween.ScaleTo (boosterUnlockClose, iTween.Hash ("x", (1), "y", (1), "time", 0.3f, "easetype", iTween.EaseType.spring));
			iTween.ScaleTo (magic_pwr, iTween.Hash ("x", (1), "y", (1), "time", 0.4f,"delay",0.1f, "easetype", iTween.EaseType.spring));
			//show unlock power
			Invoke ("showUnlockPower", 0);
			Invoke ("showBoosterBackEffect", 0);
			
			break;
		case StoreManager.SWAP_UNLOCK_LVL:
			
			iTween.ScaleTo (boosterUnlockClose, iTween.Hash ("x", (1), "y", (1), "time", 0.3f, "easetype", iTween.EaseType.spring));
			iTween.ScaleTo (swap_pwr, iTween.Hash ("x", (1), "y", (1), "time", 0.4f,"delay",0.1f, "easetype", iTween.EaseType.spring));
			//show unlock power
			Invoke ("showUnlockPower", 0);
			Invoke ("showBoosterBackEffect", 0);
			
			break;
		case StoreManager.GRID_UNLOCK_LVL:
			
			iTween.ScaleTo (boosterUnlockClose, iTween.Hash ("x", (1), "y", (1), "time", 0.3f, "easetype", iTween.EaseType.spring));
			iTween.ScaleTo (grid_pwr, iTween.Hash ("x", (1), "y", (1), "time", 0.4f,"delay",0.1f, "easetype", iTween.EaseType.spring));
			//show unlock power
			Invoke ("showUnlockPower", 0);
			Invoke ("showBoosterBackEffect", 0);
			
			break;
		}
	}

	/// <summary>
	/// The overlay alpha is reset to 0 and faded to 1 after 0.5 seconds. iTween.Stop cancels any
	/// tween still running on the pop-up, such as a shrink from hideUnlockPower, before it scales
	/// up.
	/// </summary>
	void showUnlockPower()
	{
		print("-- showUnlockPower---");
		RPlayer.obj.PlayClip(1,1000);
		iTween.FadeTo(blackbg,iTween.Hash("alpha",0,"time",0));
		iTween.FadeTo(blackbg,iTween.Hash("alpha",1,"time",0.6,"delay",0.5));
		iTween.Stop(boosterunlock);
		iTween.ScaleTo(boosterunlock,iTween.Hash("x",(1),"y",(1),"time",0.4f,"delay",0.3,"easetype",iTween.EaseType.spring));
		StartCoroutine(HandleFBScroller());
	}

	//Handling FB scroller for IAP booster
	public IEnumerator HandleFBScroller()
	{
		// Turns the friends scroller's camera off for 5.5 seconds while the pop-up shows, skipping
		// both steps when SliderControlHorizontal.mee is missing.
		if (SliderControlHorizontal.mee) {
			SliderControlHorizontal.mee.IsScrollCameraActive = false;
		}
		yield return new WaitForSeconds(5.5f);    
		if (SliderControlHorizontal.mee) {
			SliderControlHorizontal.mee.IsScrollCameraActive = true;
		}
	}
	/// <summary>
	/// Moves the congratulations banner to a set local height, then grows it elastically and fades
	/// it back in, reversing the hiding done in Start.
	/// </summary>
	void showBuyedBooster()
	{
		iTween.MoveTo(GameObject.Find("congratsBoosterUnlocked").gameObject,iTween.Hash("y",1.321602,"time",0.1,"delay",0,"easetype","easeOutBack","isLocal",true));
		iTween.ScaleTo(GameObject.Find("congratsBoosterUnlocked").gameObject,iTween.Hash("x",0.1636607f,"y",0.1636607f,"time",2.5f,"delay",0.2,"easetype","easeOutElastic"));
		iTween.FadeTo(GameObject.Find("congratsBoosterUnlocked").gameObject,iTween.Hash("alpha",1,"time",0.3,"delay",0.2,"easetype","easeincubic"));
	}
	/// <summary>
	/// FBScaleIn and FBScaleOut invoke each other every 0.6 seconds, so the connect button pulses
	/// between 0.8 and 0.75 scale for as long as the screen exists.
	/// </summary>
	void FBScaleIn()
	{
		Invoke("FBScaleOut", 0.6f);
		iTween.ScaleTo(LCFConnectBtn, iTween.Hash("x", 0.8f, "y", 0.8f, "time", 0.6f, "easetype", "linear"));
	}
	
	void FBScaleOut()
	{
		Invoke("FBScaleIn", 0.6f);
		iTween.ScaleTo(LCFConnectBtn, iTween.Hash("x", 0.75f, "y", 0.75f, "time", 0.6f, "easetype", "linear"));
	}
	
	/// <summary>
	/// scaleIn and scaleOut only reschedule each other every 0.6 seconds and tween nothing.
	/// </summary>
	void scaleIn()
	{
		Invoke("scaleOut", 0.6f);
	}
	
	void scaleOut()
	{
		Invoke("scaleIn", 0.6f);
	}
	
	void startBoxAnimationNow()
	{

	}  

	/// <summary>
	/// Clears the previous profile pictures and resets PlayFabInit's index to -1 before any
	/// request. Level scores are only requested, and the scroll camera only placed, when logged in
	/// to Facebook.
	/// </summary>
	public void ShowingFriendsProfiles()
	{
		//Destroyng the before one 

		FriendsList.FriendsListInstance.DestroyProfilePics(); 
		PlayFabInit.Instance.FriendsListInstance = FriendsList.FriendsListInstance;
		PlayFabInit.Instance.CurrentIndex = -1;
		if (FB.IsLoggedIn) {
			
			PlayFabInit.Instance.GetLevelScore();
			FriendsList.FriendsListInstance.scrollcamera.transform.localPosition = new Vector3 (-4, 8.88f, -100);
			
		}
		
	}
	void startAnimationNow()
	{
		ShowingFriendsProfiles();
		checkUnlock();
		// With a beaten friend, the reveal follows when LcFBShare's pop-up closes.
		if (boosterUnlocked && !IsFBscoreBeated)
			Invoke("showUnlockBooster", 2.5f);
        
		// Stars are checked in order, so the praise word ends on the highest tier: 1 star gives
		// AMAZING, 2 give AWESOME, 3 give FANTASTIC; 0 stars gives EXCELLENT.
		if (bar.StarCount > 0)
		{
			// Stars land at 1, 1.6 and 2 seconds, each with a sound about 0.2 seconds before its
			// burst effect. The first star reaches scale 1 and the other two 0.7.
			iTween.ScaleTo(LCStar1, iTween.Hash("x", (1), "y", (1), "time", 0.3f, "delay", 1, "easetype", "easeincubic"));
			LCPraisingWord.text = "AMAZING";
			Invoke("starsInvoke1", 1.3f);
			///-------------- sounds -------
			Invoke("playStar1Sou",1.1f);
		}
		if (bar.StarCount > 1)
		{
			
			iTween.ScaleTo(LCStar2, iTween.Hash("x", (0.7f), "y", (0.7f), "time", 0.3f, "delay", 1.6, "easetype", "easeincubic"));
			
			Invoke("starsInvoke2", 1.9f);
			///-------------- sounds -------
			Invoke("playStar2Sou",1.7f);
			LCPraisingWord.text = "AWESOME";
		}
		if (bar.StarCount == 3)
		{
		
			iTween.ScaleTo(LCStar3, iTween.Hash("x", (0.7f), "y", (0.7f), "time", 0.3f, "delay", 2, "easetype", "easeincubic"));
			Invoke("starsInvoke3", 2.3f);
			///-------------- sounds -------
			Invoke("playStar3Sou",2.1f);
			LCPraisingWord.text = "FANTASTIC";
		}
		if (bar.StarCount == 0)
		{
			LCPraisingWord.text = "EXCELLENT";
		}
		
       


		// The ribbon and praise word come in first, before any star.
		iTween.ScaleTo(LCRibbonImg, iTween.Hash("x", 1, "y", 1, "time", 0.5f, "local",true, "easetype", iTween.EaseType.spring));
		Invoke("starsInvoke5", 0.6f);
	}
	void playStar1Sou()
	{
		RPlayer.obj.PlaySource3Clip(0,1000," no char sound");
	}
	void playStar2Sou()
	{
		RPlayer.obj.PlaySource3Clip(1,1000," no char sound");
	}
	
	void playStar3Sou()
	{
		RPlayer.obj.PlaySource3Clip(2,1000," no char sound");
	}
	
	void playboxRotSou()
	{
		RPlayer.obj.PlaySource3Clip(3,1000," no char sound");
	}

	/// <summary>
	/// Plays clip 3, the same clip as playboxRotSou.
	/// </summary>
	void playCoinsSou()
	{
		RPlayer.obj.PlaySource3Clip(3,1000," no char sound");
	}
	void playboxOpSou()
	{
		RPlayer.obj.PlaySource3Clip(4,1000," no char sound");
	}
	
	void starsInvoke5()
	{
		
	}
	void starsInvoke1()
	{
		Debug.Log("----- starsInvoke 1 -----");
		// All three bursts use starEffect1, placed at their star with a fixed rotation and
		// destroyed after 0.9 seconds.
		GameObject effect =Instantiate(starEffect1, LCStar1.transform.position, Quaternion.Euler(79.07695f, 217.6167f, 140.8949f)) as GameObject;
        Destroy(effect, 0.9f);
	}
	void starsInvoke2()
	{
		Debug.Log("----- starsInvoke2 -----");
		GameObject effect =Instantiate(starEffect1, LCStar2.transform.position, Quaternion.Euler(79.07149f, 232.4505f, 62.25821f)) as GameObject;
        Destroy(effect, 0.9f);
	}
	
	void starsInvoke3()
	{
		Debug.Log("----- starsInvoke 3 -----");
		GameObject effect =Instantiate(starEffect1, LCStar3.transform.position, Quaternion.Euler(79.0715f, 232.4506f, 187.3941f)) as GameObject;
        Destroy(effect, 0.9f);
	}


	RaycastHit hit;
	Ray ray;
	/// <summary>
	/// Only the frame a left click starts is handled, so holding the button does not repeat the
	/// action.
	/// </summary>
	void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			mouseControlDownPlains();
		}
		
	}
	
	void levelComCloseFun()
	{
        // Close loads the ValtanexLoading scene and Next loads LevelSelection; both leave this
        // screen.
        Application.LoadLevel("ValtanexLoading");
	}
	
	void levelComNextFun()
	{
        Application.LoadLevel("LevelSelection");

	}
	
	public void mouseControlDownPlains()
	{
		// Casts from Camera.main, so the buttons need colliders seen by the main camera.
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		// The ray only reaches 100 units. A hit on Close, Next or the beaten-friend pop-up's close
		// runs that button's action.
		if (Physics.Raycast(ray, out hit, 100))
		{
			print("bbbbbbbbbbb" + hit.transform.name);
			if (hit.transform.gameObject == levelComClose) levelComCloseFun();
			else if (hit.transform.gameObject == nextBtnLevelCom) levelComNextFun();
			else if (hit.transform.gameObject == FBCompareCloseBtn) LcFBShare.Obj.FBpopupClose();
		}
	}

	
	/// <summary>
	/// Only logs.
	/// </summary>
	public void ShowFBpopup(){
		print ("------ level complete ShowFBPopUp");
		
	}

}
