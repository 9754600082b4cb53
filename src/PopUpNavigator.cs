/*
 * Runs the in-level popup overlays: no-moves, no-time, level-fail, purchase, skip-level and pause
 * panels, plus the win animation and the idle loop of the main character. Awake publishes the
 * instance through obj, hides the panels and applies the saved sound and music settings. Most Show
 * methods call HideAllPages first and then turn the shared blackbg dimmer back on. The tracked
 * popups shift prevPop1 into prevPop2 and store their own method name in prevPop1, so
 * ShowPrevPopup can reopen the earlier one by name. The sound and music toggles keep the icons,
 * SETTINGUTILS, the AudioPlayer and RPlayer in step.
 */
using UnityEngine;
using System.Collections;

public class PopUpNavigator : MonoBehaviour {	
	/// <summary>
	/// Names of the latest and the previous tracked popup methods. They are static, so they outlive
	/// this instance and scene loads. ShowPrevPopup passes prevPop2 to Invoke, so any value stored
	/// here must be a method name on this class.
	/// </summary>
	public static string prevPop1 = null;
	public static string prevPop2 = null;
	/// <summary>
	/// Set in Awake; the other scripts reach the popups through this.
	/// </summary>
	public static PopUpNavigator obj;
	public GameObject blackbg;  //Black BG Texture with 50% opacity
	public static bool isContinuedGame = false;
	public GameObject noMoveAvailableCoins;  //NO Move Popup
	public GameObject popupbg;
	public GameObject keepPlaying;
	
	public GameObject noTimeAvailableCoins;  //No Time Popup
	public GameObject Bg;
	public GameObject keepPlay;

	public GameObject LevelFailBg;  //Level Fail Popup
	public GameObject LEVELNO;
	public GameObject LF_Close;
	public GameObject LF_Char;
	
	public GameObject Replay_button;
	public GameObject Facebook;
	public GameObject PUR_Close;
	public GameObject purchase_store_bg;
	
	
	//Pause Popup
	public GameObject sound_on;
	public GameObject sound_off;
	public GameObject music_on;
	public GameObject music_off;
	public GameObject Exit;
	public GameObject soundBtn;
	public GameObject musicBtn;
	public GameObject pauseBG;
	public GameObject pauseChar;
	public GameObject pauseCharParent;
	public GameObject pauseClose;
	
	public GameObject Levelcomplete; //Level Complete Popup
	
	//SkipLevel Popup
	public GameObject SkipLevelBg;
	public GameObject skiptimeBtn;
	public GameObject skipmoveBtn;
	public TextMesh skiplevelcost;
	public TextMesh skiptotalmoney;
	
	//You Win Screen
	public GameObject loadingFrndsTxt;
	public GameObject youWinImg;
	public GameObject youWinCharacter;
	public GameObject youWinCharBackImg;
	public GameObject youWinParticleEffects;
	public GameObject youWinRotateImg;
	public GameObject youWinTranBG;
	
	public Animator mainCharAnim;
	
	public Animator lvlWinCharAnim;
	/// <summary>
	/// The last value sent to the animState parameter of mainCharAnim; callCharIdlePos sets 0.
	/// </summary>
	private int animState;
	
	/// <summary>
	/// ShowExitButtons picks one sprite from here at random. Indexes 0 and 1 each get their own
	/// offset.
	/// </summary>
	public Sprite[] popupCharTextures;
	
	public AudioPlayer ap;
	
	public string end="*****(NoMoves_popup)";
	public string end4="*****(NoTImes_popup)";
	public string end2="************(LF)";
	public string end3="************(PURCHASES)";
	
	public string end5="************(SKIP LEVEL)";
	[HideInInspector]
	public bool OnExit=false;
	
	void Awake()
	{
		// Needs TargetBoard.obj and a GameObject named GameManagerPanel to exist already, because
		// both are read during Awake.
		LEVELNO.GetComponent<TextMesh>().text = "Level "+TargetBoard.obj.LevelNo;
		ap = GameObject.Find("GameManagerPanel").GetComponent<AudioPlayer>();
		obj = this;
		// HidePurchases and HideLevelFail also turn off blackbg, and HidePurchases sets
		// GameManager.gamePaused to false, so the level always starts unpaused with no dimmer.
		HidePurchases();
		hideNoMovesPop();
		hideNoTimePop();
		HideSkipLevelBoard();
		HideLevelFail();
		// Shows the coin balance saved under StoreManager.KEY_COINS. PlayerPrefs.GetInt returns 0
		// when that key has never been saved.
		GameObject.Find("messageTxt").GetComponent<TextMesh>().text = PlayerPrefs.GetInt(StoreManager.KEY_COINS).ToString();
		this.setSounds();
		
		}
	void Start(){
		OnExit=false;
		
		// The skip-level buttons stay visible only when BribeviaLogoAnim.isSkipLevelBtn is set.
		if(BribeviaLogoAnim.isSkipLevelBtn==false)
		{
			skiptimeBtn.SetActive(false);
			skipmoveBtn.SetActive(false);
		
		}		
		// The coroutine is started by name, so it can also be stopped by name.
		StartCoroutine("routineCharAnimCheck");
	}
	
	public void setSounds()
	{
		
		// Loads the saved flags into SETTINGUTILS. Only the off cases are applied, so when a
		// setting is on, its buttons keep the state they had in the scene.
		SETTINGUTILS.GetSaved_SoundStatus ();
		if (SETTINGUTILS.sound) 
		{
			
		}
		else
		{
			SoundOff();
		
		}
		SETTINGUTILS.GetSaved_MusicStatus ();
		if (SETTINGUTILS.music) 
		{
			
		}
		else
		{
			MusicOff();
			
		}
	}
	
	/// <summary>
	/// Updates the icon pair, the AudioPlayer flag, the saved key and RPlayer together, so all of
	/// them agree.
	/// </summary>
	public void SoundOn(){
		sound_on.SetActive(true);
		sound_off.SetActive(false);	
		ap.enableSoundFX=true;
		SETTINGUTILS.sound = true;
		SETTINGUTILS.saveSoundKey ();
		
		RPlayer.obj.EnableSounds();
	}

	public void SoundOff(){
		sound_on.SetActive(false);
		sound_off.SetActive(true);
		ap.enableSoundFX=false;
		SETTINGUTILS.sound = false;
		SETTINGUTILS.saveSoundKey ();
		
		RPlayer.obj.DisableSounds();
		
	}
	
	public void MusicOn(){
		// MusicOn restarts bgmPlayer and MusicOff pauses it, besides flipping enableMusic.
		ap.bgmPlayer.Play ();
		ap.enableMusic = true;
		music_on.SetActive(true);
		music_off.SetActive(false);	
		SETTINGUTILS.music = true;
		SETTINGUTILS.saveMusicKey ();
		RPlayer.obj.EnableMusic();
	}
	
	public void MusicOff(){
		music_on.SetActive(false);
		music_off.SetActive(true);
		SETTINGUTILS.music = false;
		SETTINGUTILS.saveMusicKey ();
		
		RPlayer.obj.DisableMusic();
		ap.bgmPlayer.Pause ();
		ap.enableMusic = false;
	}
	
	public void ShowPrevPopup(){
		Debug.Log("---- ShowPrevPopup:::"+prevPop2+":::prevPop1::"+prevPop1);
		// Returns when there is no earlier popup, or when both entries name the same one, so the
		// current popup is not reopened.
		if(prevPop2==null || (prevPop2 == prevPop1)) return;
		print("dana:="+prevPop1+":=prev popup shp:="+prevPop2);
		
		HideAllPages();
	
		blackbg.gameObject.SetActive(true);
			
		// The invoked method shifts the history again. Example: after showNoMovesPop then
		// ShowPurchasePage, this invokes showNoMovesPop. That leaves prevPop1 as "showNoMovesPop"
		// and prevPop2 as "ShowPurchasePage".
		Invoke(prevPop2,0);
	}
	
	public void ShowExitButtons()
	{
		print("Hide Exit butonn......."+"dana"+OnExit);
		
		// Opening branch. It plays a clip, picks a random character and springs the parts in one
		// after another: background at 0 s, character and sound at 0.4 s, music at 0.5 s, exit at
		// 0.6 s and close at 0.8 s.
		if(OnExit==false)
		{
			RPlayer.obj.PlayClip(0,1000);
			
			blackbg.gameObject.SetActive(true);
			// The integer Random.Range excludes its upper bound, so any index of popupCharTextures
			// can come out. With an empty array it returns 0, and the lookup below throws.
			int charIndex = Random.Range(0,popupCharTextures.Length);
			pauseChar.GetComponent<SpriteRenderer>().sprite = popupCharTextures[charIndex];
			// Every index from 2 up shares the third position.
			if(charIndex == 0){
				pauseCharParent.transform.localPosition = new Vector3(-1f,-0.45f,0f);
			}else if(charIndex == 1){
				pauseCharParent.transform.localPosition = new Vector3(-1.1f,-0.6f,0f);
			}else{
				pauseCharParent.transform.localPosition = new Vector3(-1f,0f,1f);
			}
			
			iTween.ScaleTo(pauseBG, iTween.Hash("x",3,"y",3, "time", .4,"islocal",true,"easetype",iTween.EaseType.spring));
			iTween.ScaleTo(pauseCharParent, iTween.Hash("x",1,"y",1, "time", 0.4,"delay",0.4f,"islocal",true,"easetype",iTween.EaseType.spring));
			iTween.ScaleTo(soundBtn, iTween.Hash("x",2.7f,"y",2.7f, "time", 0.4,"delay",0.4f,"islocal",true,"easetype",iTween.EaseType.spring));
			iTween.ScaleTo(musicBtn, iTween.Hash("x",2.7f,"y",2.7f, "time", 0.4,"delay",0.5f,"islocal",true,"easetype",iTween.EaseType.spring));
			iTween.ScaleTo(Exit, iTween.Hash("x",2.7f,"y",2.7f, "time", 0.4,"delay",0.6f,"islocal",true,"easetype",iTween.EaseType.spring));
			iTween.ScaleTo(pauseClose, iTween.Hash("x",2.3f,"y",2.3f, "time", 0.4,"delay",0.8f,"islocal",true,"easetype",iTween.EaseType.spring));
		}

		else if(OnExit==true)
		{
			// Closing branch, in reverse order. The background starts last at 0.9 s and ends at
			// 1.3 s; blackbg is hidden at 1.2 s.
			iTween.ScaleTo(pauseClose, iTween.Hash("x",0f,"y",0f, "time", 0.4,"islocal",true,"easetype",iTween.EaseType.easeInBack));
			iTween.ScaleTo(Exit, iTween.Hash("x",0f,"y",0f, "time", 0.4,"delay",0.2f,"islocal",true,"easetype",iTween.EaseType.easeInBack));
			iTween.ScaleTo(musicBtn, iTween.Hash("x",0f,"y",0f, "time", 0.4,"delay",0.3f,"islocal",true,"easetype",iTween.EaseType.easeInBack));
			iTween.ScaleTo(soundBtn, iTween.Hash("x",0f,"y",0f, "time", 0.4,"delay",0.4f,"islocal",true,"easetype",iTween.EaseType.easeInBack));
			iTween.ScaleTo(pauseCharParent, iTween.Hash("x",0,"y",0, "time",0.2,"delay",0.2f,"islocal",true,"easetype",iTween.EaseType.easeInBack));
			iTween.ScaleTo(pauseBG, iTween.Hash("x",0,"y",0, "time", 0.4,"delay",0.9f,"islocal",true,"easetype",iTween.EaseType.easeInBack));
			Invoke("hideBlackBG",1.2f);
		}
	}
	
	public void ShowQuickExitButtons()
	{
		// Stops any tweens still running, so a half-played opening does not fight this faster
		// close. The whole close ends at 0.5 s (the background's 0.3 s delay plus 0.2 s), when
		// blackbg is hidden.
		iTween.Stop(pauseClose);
		iTween.Stop(Exit);
		iTween.Stop(musicBtn);
		iTween.Stop(soundBtn);
		iTween.Stop(pauseCharParent);
		iTween.Stop(pauseBG);
		iTween.ScaleTo(pauseClose, iTween.Hash("x",0f,"y",0f, "time", 0.2,"islocal",true,"easetype",iTween.EaseType.easeInBack));
		iTween.ScaleTo(Exit, iTween.Hash("x",0f,"y",0f, "time", 0.2,"islocal",true,"easetype",iTween.EaseType.easeInBack));
		iTween.ScaleTo(musicBtn, iTween.Hash("x",0f,"y",0f, "time", 0.2,"delay",0.1f,"islocal",true,"easetype",iTween.EaseType.easeInBack));
		iTween.ScaleTo(soundBtn, iTween.Hash("x",0f,"y",0f, "time", 0.2,"delay",0.1f,"islocal",true,"easetype",iTween.EaseType.easeInBack));
		iTween.ScaleTo(pauseCharParent, iTween.Hash("x",0,"y",0, "time", 0.2,"delay",0.1f,"islocal",true,"easetype",iTween.EaseType.easeInBack));
		iTween.ScaleTo(pauseBG, iTween.Hash("x",0,"y",0, "time", 0.2f,"delay",0.3f,"islocal",true,"easetype",iTween.EaseType.easeInBack));
		Invoke("hideBlackBG",0.5f);
		
	}
	public void hideBlackBG(){
		blackbg.SetActive(false);
	}
	
	public void ShowLeveComplete(){

		Debug.Log("---- popupnavigator showLeveComplete 1111111");
		// Star ratings are saved only outside challenge mode. levelstarsStr holds one digit per
		// level, and level n is at index n-1.
		if(LController.ChallengeMode==false)
		{
			string savedString = string.Empty;
			// At 60 or more, the level always gets 3. Above 35, it is raised to 2 only if it is
			// lower, and otherwise to 1 only if lower, so a rating never drops. Example: stored
			// '3' with barDisplay 40 stays '3'. The saved string must be at least currentLevel
			// characters long, or the indexing throws; int.Parse fails on a non-digit.
			if(bar.barDisplay >= 60)
			{
				char[] savedStringArray = PlayerPrefs.GetString(StoreManager.levelstarsStr).ToCharArray();
				savedStringArray[MironoLevelParserXML.currentLevel - 1] = '3';
				savedString = string.Empty;
				for (int i = 0; i<savedStringArray.Length; i++) {
					savedString += savedStringArray[i];
				}
				PlayerPrefs.SetString(StoreManager.levelstarsStr, savedString);	
			}
			else if(bar.barDisplay > 35)
			{
				char[] savedStringArray = PlayerPrefs.GetString(StoreManager.levelstarsStr).ToCharArray();
				int savedStringArrayInt = int.Parse(savedStringArray[MironoLevelParserXML.currentLevel - 1].ToString());
				if(savedStringArrayInt < 2){
					savedStringArray[MironoLevelParserXML.currentLevel - 1] = '2';		
				}
				savedString = string.Empty;
				for (int i = 0; i<savedStringArray.Length; i++) {
					savedString += savedStringArray[i];
				}
				PlayerPrefs.SetString(StoreManager.levelstarsStr, savedString);
			}
			else
			{
				char[] savedStringArray = PlayerPrefs.GetString(StoreManager.levelstarsStr).ToCharArray();
				int savedStringArrayInt = int.Parse(savedStringArray[MironoLevelParserXML.currentLevel - 1].ToString());
				if(savedStringArrayInt < 1){
					savedStringArray[MironoLevelParserXML.currentLevel - 1] = '1';	
				}
				savedString = string.Empty; 
				for (int i = 0; i<savedStringArray.Length; i++) {
					savedString += savedStringArray[i];
				}
				PlayerPrefs.SetString(StoreManager.levelstarsStr, savedString);
			}
			// When logged in to Facebook, the same star string is also written to PlayFab player
			// data.
			if(PlayFabHandler.Instance != null && FB.IsLoggedIn){
				PlayFabHandler.Instance.SetPlayerData(new string[]{StoreManager.levelstarsStr}, new string[]{savedString});
			}
		}

		Debug.Log("---- popupnavigator showLeveComplete 22222");

		prevPop2 = prevPop1;
		prevPop1 = "ShowLeveComplete";
		
		// HideAllPages clears gamePaused before the LevelCompleteNew scene loads.
		HideAllPages();
		Debug.Log("---- popupnavigator showLeveComplete 33333");
		Application.LoadLevel("LevelCompleteNew");
	}
	
	public void ShowLevelFail(){
		// Resets the shuffle, takes a life through CountTimer, pauses the game and then loads
		// levelFailedScene. blackbg is turned on again after HideAllPages hid it.
		ShuffleAnimation.Instance.Reset();
		prevPop2 = prevPop1;
		prevPop1 = "ShowLevelFail";
		HideAllPages();
		
		blackbg.gameObject.SetActive(true);
		CountTimer.Instance.DecreaseLive();
		GameManager.gamePaused = true;
		Application.LoadLevel("levelFailedScene");
	}
	
	public void HideLevelFail()
	{
		// The level-fail panel is switched through the parent of LevelFailBg, not LevelFailBg
		// itself.
		LevelFailBg.transform.parent.gameObject.SetActive(false);
		blackbg.gameObject.SetActive(false);
	}
	
	private void delayAdLF(){
		gameConfigs.mee.runActions(gameConfigs.LEVELFAIL_page,MironoLevelParserXML.currentLevel);	
		Invoke("delayAnalytics",2);
	}	
	
	private void delayAnalytics(){
		Analytics.gua.sendEventHit("LF", "L"+MironoLevelParserXML.currentLevel,null, -1);
	}
		
	public void showNoTimePop(){
		HideAllPages();
		prevPop2 = prevPop1;
		prevPop1 = "showNoTimePop";
		// Clears the continue flag before offering the player a way to keep playing; the coin text
		// shows the current balance.
		WinningConditions.obj.isContinueGame = false;
		noTimeAvailableCoins.GetComponent<TextMesh>().text = StoreManager.SHOWCOINS().ToString();
		keepPlay.transform.parent.gameObject.SetActive(true);
		blackbg.gameObject.SetActive(true);		
	}
	
	public void hideNoTimePop(){
		keepPlay.transform.parent.gameObject.SetActive(false);
		blackbg.gameObject.SetActive(false);
	}
	
	public void showNoMovesPop()
	{
		Debug.Log("---- showNoMovesPop");
		HideAllPages();
		prevPop2 = prevPop1;
		prevPop1 = "showNoMovesPop";
		WinningConditions.obj.isContinueGame = false;
		noMoveAvailableCoins.GetComponent<TextMesh>().text = StoreManager.SHOWCOINS().ToString();
		keepPlaying.transform.parent.gameObject.SetActive(true);
		blackbg.gameObject.SetActive(true);
	}
	
	public void hideNoMovesPop()
	{

		// Also hides the no-time panel, so one call clears both out-of-moves and out-of-time
		// popups.
		hideNoTimePop();
		keepPlaying.transform.parent.gameObject.SetActive(false);
		blackbg.gameObject.SetActive(false);
	}
	
	public void ShowSkipLevelBoard()
	{		
		// Unlike the tracked popups, this does not hide other panels, touch the history or show
		// blackbg. It only fills in the cost and the balance.
		SkipLevelBg.SetActive(true);
		skiplevelcost.text = StoreManager.skiplevel_amt.ToString();
		skiptotalmoney.text = "Available " + StoreManager.SHOWCOINS();
	}
	public void HideSkipLevelBoard()
	{
		SkipLevelBg.SetActive(false);
	}
		
	/// <summary>
	/// extraMoves is passed straight to WinningConditions.GAMEOVER and defaults to 0.
	/// </summary>
	public void OkClicked(int extraMoves = 0)
	{
		print("END GAME POPUP");
		hideNoMovesPop();
		WinningConditions.obj.GAMEOVER(extraMoves);
	}
	
	public void KeepPlayingClicked()
	{
		hideNoMovesPop();
		// Closes the popup, then resumes play after running out of moves. TimekeepPlayin does the
		// same for running out of time.
		WinningConditions.obj.GAMECONTINUE();
		print("KEEP PLAAYY");
	}
	// The skip board's confirm: paid, the level ends as passed; too few coins, the purchase page.
	public void SkipLevelClicked()
	{
		HideSkipLevelBoard();
		if (StoreManager.GETSKIPLEVEL())
			StartCoroutine(WinningConditions.obj.gameOver(false, 0));
		else
			ShowPurchasePage();
	}
	public void TimekeepPlayin(){
		hideNoTimePop();
		WinningConditions.obj.TIME_GAMECONTINUE();
	}
		
	public void ShowPurchasePage(){
		prevPop2 = prevPop1;
		prevPop1 = "ShowPurchasePage";
		HideAllPages();

		Debug.Log("---- gamePause True in showPurchasePage------");
		// Must come after HideAllPages, which clears gamePaused; this call sets the pause again
		// while the store is open.
		GameManager.gamePaused = true;
		
		blackbg.gameObject.SetActive(true);
		purchase_store_bg.transform.parent.gameObject.SetActive(true);
	}
	
	public void HidePurchases()
	{
		Debug.Log("---- gamePause false 4444");
		purchase_store_bg.transform.parent.gameObject.SetActive(false);
		// Closing the store always unpauses the game, even if something else had paused it.
		GameManager.gamePaused = false;
		blackbg.gameObject.SetActive(false);
	}
	

	
	public void ShowBoosterPopUp()
	{
		print("show booster popup");
	}
	
	public void ShowYouWinScreen()
	{
		print("---- showYouWinScreen");
		StartCoroutine("displayYouWinScreen");
	}
	
	IEnumerator displayYouWinScreen()
	{
		print("---- displayYouWinScreen");
		// Timeline from the start: scale-ins at 0 s, finish sound and animState 5 at 0.3 s,
		// particles at 1.3 s, animState 1 at 3.3 s and the hide routine at 5.3 s.
		youWinTranBG.SetActive(true);
		iTween.ScaleTo(youWinImg, iTween.Hash("x",3f,"y",3f,"time",2f,"easetype",iTween.EaseType.easeOutElastic));
		iTween.ScaleTo(youWinCharacter, iTween.Hash("y",0.5f,"time",0.2f,"delay",1.2f,"easetype",iTween.EaseType.spring));
		iTween.ScaleTo(youWinRotateImg, iTween.Hash("x",7f,"y",7f,"time",0.5f,"delay",1.3f,"easetype",iTween.EaseType.linear));
		iTween.ScaleTo(youWinCharBackImg, iTween.Hash("x",5f,"y",5f,"time",1f,"delay",2,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(0.3f);
		Debug.Log("------ play finishSound");
		RPlayer.obj.PlaySource4Clip(3, 1000);
		lvlWinCharAnim.SetInteger("animState", 5);
		yield return new WaitForSeconds(1);
		youWinParticleEffects.SetActive(true);
		yield return new WaitForSeconds(2);
		lvlWinCharAnim.SetInteger("animState", 1);
		yield return new WaitForSeconds(2);
		StartCoroutine(hideYouWinScreen());
	}
	
	IEnumerator hideYouWinScreen()
	{
		// Shrinks everything quickly, then after 0.6 s turns off the backdrop and the character
		// object.
		youWinParticleEffects.SetActive(false);
		iTween.ScaleTo(youWinCharBackImg, iTween.Hash("x",0f,"y",0f,"time",0.1f,"easetype",iTween.EaseType.linear));
		iTween.ScaleTo(youWinRotateImg, iTween.Hash("x",0f,"y",0f,"time",0.1f,"easetype",iTween.EaseType.linear));
		iTween.ScaleTo(youWinCharacter, iTween.Hash("y",0.1f,"time",0.2f,"delay",0.1f,"easetype",iTween.EaseType.easeInBack));
		iTween.ScaleTo(youWinImg, iTween.Hash("x",0f,"y",0f,"time",0.3f,"delay",0.3f,"easetype",iTween.EaseType.easeInBack));
		yield return new WaitForSeconds(0.6f);
		youWinTranBG.SetActive(false);
		youWinCharacter.SetActive(false);
	}
	
	IEnumerator routineCharAnimCheck()
	{
		// Runs only while the game is not over. Random.Range(1,4) picks animState 1, 2 or 3,
		// callCharIdlePos returns it to 0 after 4 s, and the routine starts itself again after 10
		// s. The loop therefore stops at the first check after isGameOver becomes true.
		if(!WinningConditions.obj.isGameOver){
			Debug.Log("------routineCharAnimCheck");
			mainCharAnim.transform.gameObject.transform.localRotation = Quaternion.Euler(0,180,0);
			
			animState = Random.Range(1,4);
			mainCharAnim.SetInteger("animState", animState);
			Invoke("callCharIdlePos",4);
			yield return new WaitForSeconds(10);
			StartCoroutine("routineCharAnimCheck");
		}
	}
	void callCharIdlePos(){
		animState = 0;
		mainCharAnim.SetInteger("animState",animState);
	}
	IEnumerator routineBearAnimCheck()
	{
		if(!WinningConditions.obj.isGameOver){
			mainCharAnim.transform.gameObject.transform.position= new Vector3(mainCharAnim.transform.gameObject.transform.position.x,-0.7278004f,mainCharAnim.transform.gameObject.transform.position.z);
			mainCharAnim.transform.gameObject.transform.localRotation = Quaternion.Euler(0,180,0);
			
			animState = Random.Range(2,4);
			mainCharAnim.SetInteger("animState", animState);
			Invoke("callCharIdlePos",4);
			yield return new WaitForSeconds(13);
			StartCoroutine("routineCharAnimCheck");
		}
	}
	void callBearIdlePos(){
		animState = 1;
		mainCharAnim.SetInteger("animState",animState);
	}
	
	private void HideAllPages()
	{
		hideNoMovesPop();
		HideLevelFail();
		HidePurchases();
		hideNoTimePop();
		Debug.Log("---- gamePause false 5555");
		GameManager.gamePaused = false;
		blackbg.gameObject.SetActive(false);
	}
}
