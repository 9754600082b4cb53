/*
 * On the LevelSelection scene, Start and the FrozenLvlsCreation unlock event read this button's
 * number from its lvlNumber child. They compare it with the unlock counts in PlayerPrefs to show
 * the lock or unlock object, and light stars from the per-level star string. OnMouseUp sends a tap
 * to TargetBoard, or to the lives page when no lives remain, and challenge levels are offset by
 * 999. OnEnable and OnDisable pair the event subscription so a disabled button is not called.
 */
using UnityEngine;

/// <summary>
/// Drives level buttons on the map, and also the OK, Replay, skip and Exit buttons, which are told
/// apart by object name.
/// </summary>
public class LoadThisLevel : MonoBehaviour {
	public GameObject lockLevel;
	public GameObject unlockLevel;
	public bool isLocked;
	public bool isDisabled = false;
	public int	clevel = 0;
	[HideInInspector]
	public int	clevelDcm = 0;
	public GameObject[] Stars;
	public static LoadThisLevel mee;
	/// <summary>
	/// Shared by all buttons; it holds the level last tapped, including the 999 offset in challenge
	/// mode.
	/// </summary>
	public static int lvlnum=0;
	public int CurrentLevelNumber	=	-1;
	[HideInInspector]
	public bool isLockedDcm;
	[HideInInspector]
	public bool IsDisabledDcm;
	public bool IsChallengeMode = false;
	/// <summary>
	/// Read through JMFUtils on every access rather than cached.
	/// </summary>
	static GameManager gm {get{return JMFUtils.gm;}}


	void Awake () {
		if (FadeImage.Instance)
			FadeImage.Instance.SetFade(false);
	}

	public void CheckLocks(){

		// Level 1 is forced unlocked before the Lock child is toggled; the button needs a child
		// named Lock.
		if (clevel == 1)
			isLocked = false;
	
		if (isLocked == false)
			transform.FindChild("Lock").gameObject.SetActive(false);
		else
			transform.FindChild("Lock").gameObject.SetActive(true);
	}

	void OnMouseDown(){
		// These buttons are told apart only by GameObject name, so renaming one in the scene
		// silently drops its action.
		if (name=="OK Button"){
			FadeImage.Instance.SetFade(true);
			Application.LoadLevel("LevelSelection");
		}else if (name=="Replay"){
			TargetBoard.obj.PlayLevel();
		}else if (name=="skip"){
			MironoLevelParserXML.Dummies_ShowHelp=false;
			gm.transparentBg.SetActive(false);
			gm.NewUserHelpa.SetActive(false);
		}else if (name=="Exit"){
			StartCoroutine(QuitBoard.obj.ShowQuitBoard());
			// StartCoroutine runs the coroutine up to its first yield before this pause flag is
			// set.
			GameManager.gamePaused=true;
		}
	}
	void OnMouseUp(){
		print("loadThisLevel OnMouseUp::"+PlayerPrefs.GetInt("GameLifes")+"::"+PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr) +"::currentLevel:"+MironoLevelParserXML.currentLevel);
		// Lives are checked first: with zero or fewer lives, even an unlocked level opens the
		// lives page instead.
		if (!isDisabled && !isLocked && PlayerPrefs.GetInt("GameLifes")<=0){
			TargetBoard.obj.HideDailyChallengeMode();
			Buttonlives.obj.ShowLifepage ();
		}else if (!isDisabled && !isLocked && MironoLevelParserXML.GameIsReadyToplay){

			// get the text mesh which has level number
			lvlnum = int.Parse(gameObject.GetComponentInChildren<TextMesh>().text);
			MironoLevelParserXML.currentLevel=lvlnum;
			print ("inside loadthislevel currentlevel::"+MironoLevelParserXML.currentLevel );

			// A normal level plays only if its number is within the stored unlocked count.
			if (MironoLevelParserXML.currentLevel<=PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr) && IsChallengeMode ==false )
			{
				LController.ChallengeMode = false;
				RPlayer.obj.PlaySource5Clip(0,1000);
				
				TargetBoard.obj.ShowElements(lvlnum);
				
			}
			//challenge mode
			else if(IsChallengeMode == true && PlayerPrefs.GetInt("GameLifes") > 0)
			{
			// Challenge levels are numbered from 1000, so challenge level 3 becomes 1002 and that
			// value goes to ShowElements. currentLevel is set even when the unlock check below
			// fails.
			MironoLevelParserXML.currentLevel=clevelDcm+999;
					if(clevelDcm <= PlayerPrefs.GetInt(StoreManager.levelsUnlockedDaillyChallenge))
						{
						LController.ChallengeMode = true;
						RPlayer.obj.PlaySource5Clip(0,1000);
						TargetBoard.obj.HideDailyChallengeMode();
						lvlnum=MironoLevelParserXML.currentLevel;
						TargetBoard.obj.ShowElements(lvlnum);
					}
				}
		}
	}
	
	void Start () {
		
		bar.barDisplay =0f;
	

		if(Application.loadedLevelName == "LevelSelection")
		{
			// int.Parse throws FormatException if the lvlNumber text is not an integer.
			clevel = int.Parse(gameObject.transform.FindChild("lvlNumber").GetComponent<TextMesh>().text);
			if(IsChallengeMode == false)
			{
				setLockAndUnlock();
				starSetupFun();
			}
			else{
				CheckChallengeLocks();
			}
		}
	}
	void OnEnable(){ 
		FrozenLvlsCreation.lvlUnlockSetupEvent +=
				   						new FrozenLvlsCreation.lvlSetup (lvlsUnlockSetupEventHandler);	
					}
	void OnDisable(){ 
		FrozenLvlsCreation.lvlUnlockSetupEvent -=
				   						new FrozenLvlsCreation.lvlSetup (lvlsUnlockSetupEventHandler);	
					}

	void SetUpCurrentLevel(){
		
	}
	
	void SetUpCurrentLevel(int showThisLevel){
		
	}

	public void starSetupFun(){
		// Buttons past totallevels keep their current star state.
		if (clevel>FrozenLvlsCreation.totallevels)
			return;
		// Holds one character per level at index clevel-1, so it must hold at least clevel
		// characters. For example, "302" gives level 1 three stars, level 2 none and level 3 two.
		char[] results = PlayerPrefs.GetString(StoreManager.levelstarsStr).ToCharArray();

		if(results[clevel-1] == '1') {
			Stars[0].SetActive(true);
			Stars[1].SetActive(false);
			Stars[2].SetActive(false);
		} else if(results[clevel-1] == '2') {
			// Two stars light slots 0 and 2 and leave the middle slot off.
			Stars[0].SetActive(true);
			Stars[2].SetActive(true);
			Stars[1].SetActive(false);
		} else if(results[clevel-1] == '3') {
			Stars[0].SetActive(true);
			Stars[1].SetActive(true);
			Stars[2].SetActive(true);
		} else {
			Stars[0].SetActive(false);
			Stars[1].SetActive(false);
			Stars[2].SetActive(false);
		}
	}



	/// <summary>
	/// Cycles through four angles by last digit: 1, 5 and 9 give 88; 2, 6 and 0 give 8; 3 and 7
	/// give 271; 4 and 8 give 190. For example, 14 gives 190.
	/// </summary>
	float getRotation(int no){
		float angle=8;
		int lastDigit=no%10;
		if(lastDigit==1 || lastDigit==5 || lastDigit ==9)
		{
			angle=88;
		}
		else if(lastDigit==2 || lastDigit ==6 || lastDigit ==0)
		{
			angle =8;
		}
		else if(lastDigit==3 || lastDigit ==7)
		{
			angle = 271;
		}
		else
		{
			angle =190;
		}
		
		return angle;
	}

	public void CheckChallengeLocks(){
		clevelDcm = int.Parse(gameObject.transform.FindChild("lvlNumber").GetComponent<TextMesh>().text);
		if (clevelDcm == 1)
			isLockedDcm = false;
		// Level 1 always opens; any other level opens if it is at or below the daily challenge
		// unlock count.
		if(clevelDcm <= PlayerPrefs.GetInt(StoreManager.levelsUnlockedDaillyChallenge) || clevelDcm == 1)
		{
			isLockedDcm=false;
			lockLevel.gameObject.SetActive(false);
			unlockLevel.gameObject.SetActive(true);

		}
		else
		{
			isLockedDcm = true;
			lockLevel.gameObject.SetActive(true);
			unlockLevel.gameObject.SetActive(false);
		}
		// After Maxlevelplayed, the highest unlocked challenge level is flagged locked even though
		// its unlocked visuals stay shown.
		if(WinningConditions.Maxlevelplayed == true && clevelDcm == PlayerPrefs.GetInt(StoreManager.levelsUnlockedDaillyChallenge))
			isLockedDcm = true;
	}
	void setLockAndUnlock(){
		//First level level always unlocked

		isLocked = clevel > PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr);

		if (clevel <= PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr)){
			lockLevel.gameObject.SetActive(false);
			unlockLevel.gameObject.SetActive(true);
		}
		else {
			lockLevel.gameObject.SetActive(true);
			unlockLevel.gameObject.SetActive(false);
		}
		if (clevel == 1) {
			isLocked = false;
			lockLevel.gameObject.SetActive(false);
			unlockLevel.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Repeats Start's normal-mode setup; challenge buttons are left untouched when the event
	/// fires.
	/// </summary>
	public void lvlsUnlockSetupEventHandler(){
		bar.barDisplay =0f;
		if(Application.loadedLevelName == "LevelSelection")
		{
			clevel = int.Parse(gameObject.transform.FindChild("lvlNumber").GetComponent<TextMesh>().text);
			if(IsChallengeMode == false)
			{
				setLockAndUnlock();
				starSetupFun();
			}
		}
	}
}
