/*
 * Builds the scrolling level-selection map and places the player on it. On Start it stacks one
 * prefab set per ten levels up the Y axis, numbers every level button in order, and adds filler
 * objects, water effects and a closing end piece. It then scrolls to the stored unlocked level,
 * walks or places the player icon there, and shows Facebook friends' pictures on the levels they
 * reached. Star and unlock progress lives in PlayerPrefs, and subscribers of the two static events
 * react once the map exists or when unlock data is requested. Every level lookup reads the number
 * written into a button's lvlNumber text, so InstantiateLevels must run before any of them.
 */
using UnityEngine;
using System.Collections.Generic;

using PlayFab.ClientModels;

public class FrozenLvlsCreation : MonoBehaviour
{
    /// <summary>
    /// Set in Start to the most recently started instance, so it stays unset until this component's
    /// Start has run.
    /// </summary>
    public static FrozenLvlsCreation Mee;

    public float Levelscount;
    public static string Levelsstars;
    /// <summary>
    /// A PlayerPrefs key of its own. It is seeded with 10 on first run and is separate from
    /// StoreManager.levelsUnlockedStr, which drives the current level.
    /// </summary>
    public static string Levelsunlocked = "Levels1";

    /// <summary>
    /// One entry per ten levels, filled by InstantiateLevels. Each entry's "Levels" child holds the
    /// numbered level buttons.
    /// </summary>
    public GameObject[] Levelssets;
    public GameObject[] LevelsObjsets;
    public GameObject[] waterEffectObjs;
    int i;
    int count;

    public Transform allLevels;

    public GameObject lvlSelectionObjParent;
    public GameObject waterEffectParent;

    public static char[] AllLevelsStars;

    float levelSetPosY;
    float levelSetPosZ;

    /// <summary>
    /// Prefabs for the level sets: index 3 is used only for the first set, and indices 0 and 1
    /// alternate for all later sets and the end piece.
    /// </summary>
    public GameObject[] Levelset;
    public GameObject[] LevelObjset;
    public GameObject levelBaseObjSet;

    /// <summary>
    /// While true, Update ignores drag input so the scroll cannot fight an icon walk.
    /// </summary>
    public static bool IsMovingToNextLevel = false;
    public bool onpress;

    float inity;
    float ydiff;
    float offset;

    int levelSetCount;

    /// <summary>
    /// Bounds for this object's world Y in Update; the upper bound is computed at the end of
    /// InstantiateLevels.
    /// </summary>
    float MinLimitValue;
    float MaxLimitValue;

    public int levelObjSetCount;
    public GameObject waterEffect;
    public GameObject lvlEndPieceClouds;
    GameObject lvlEndPieceNew;

    int waterEffectPosY;

    public GameObject MovingIcon;

    public static bool isnextClicked = false;
    int currentLevel;

    public bool unlockLvlsWithFB = false;

    public GameObject shutterTop;
    public GameObject shutterDown;
    /// <summary>
    /// Zero means no count was supplied, and Start then falls back to 500 levels.
    /// </summary>
    public static int totallevels = 0;

    public delegate void StarsSetup();
    /// <summary>
    /// Raised at the end of InstantiateLevels, after AllLevelsStars has been loaded and every
    /// button has been named.
    /// </summary>
    public static event StarsSetup StarsSetupEvent;

    public delegate void lvlSetup();
    /// <summary>
    /// Raised by callLvlUnlockData, and only when it has subscribers.
    /// </summary>
    public static event lvlSetup lvlUnlockSetupEvent;

    float endPiecePosY;
    float endPiecePosZ;

    float maxLvlPosY = 0;

    void Start()
    {
        Mee = this;
        lvlSelectionObjParent = new GameObject();
        lvlSelectionObjParent.name = "lvlSelectionObjParent";
        lvlSelectionObjParent.transform.parent = allLevels.transform;

        waterEffectParent = new GameObject();
        waterEffectParent.name = "waterEffectParent";
        waterEffectParent.transform.parent = allLevels.transform;
        Levelscount = totallevels;

        // With no supplied count, the stored stars string is padded to 500 entries before anything
        // reads it.
        if (Levelscount == 0)
        {
            Levelscount = 500;
            totallevels = 500;
            StarsStringSet();
        }
        // Levelscount must be a multiple of ten here, because a fractional quotient such as 50.5
        // prints with a decimal part and int.Parse throws on it.
        levelSetCount = int.Parse((Levelscount / 10).ToString());

        MinLimitValue = 0;

        levelSetPosY = 0f;
        levelSetPosZ = 52;
        waterEffectPosY = 4;
        count = 0;
        levelObjSetCount = -1;
        if (!PlayerPrefs.HasKey(StoreManager.levelstarsStr))
        {
            // One '0' per level, so a level's star digit sits at index level minus one.
            Levelsstars = new string('0', int.Parse(Levelscount.ToString()));//for the first time only
            PlayerPrefs.SetString(StoreManager.levelstarsStr, Levelsstars);
        }

        if (!PlayerPrefs.HasKey(Levelsunlocked))
        {
            PlayerPrefs.SetInt(Levelsunlocked, 10);
        }

        currentLevel = PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr);
        
        // Must come before the two calls below, because they search the buttons this creates and
        // read their numbers.
        InstantiateLevels();
        
        moveCameraToLevelPos();  
        
        StandOnLevel(currentLevel);

        ShowFriendsProfiles();

        // The delays let the map and the icon tween start before the shutters open and the daily
        // challenge appears.
        Invoke("closeShutter",0.3f);

        if(LController.ChallengeMode && StoreManager.NoOfLives>=1)
        {
            Invoke("showDailyChallenge",1f);
        }

    }

    void showDailyChallenge()
    {
        TargetBoard.obj.ShowDailyChallengeMode();
    }

    public void closeShutter()
    {
        // Both shutters slide apart over 0.7 s, after which the rating prompt is requested.
        iTween.MoveTo(shutterTop, iTween.Hash("y", 15, "time", .7f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(shutterDown, iTween.Hash("y", -15, "time", .7f, "easetype", iTween.EaseType.linear));
        gameConfigs.mee.showRating();
    }

    void createEndPiece()
    {
        // The end piece uses index n % 2 so it continues the alternation of the last real set. For
        // example, with 50 sets the last set (index 49) uses prefab 1, and the end piece uses
        // prefab 0.
        int n = (int)Levelscount / 10;
        lvlEndPieceNew = (GameObject)Instantiate(Levelset[n % 2], new Vector3(0, endPiecePosY, endPiecePosZ), Levelset[n % 2].transform.rotation);
        lvlEndPieceNew.transform.parent = allLevels.transform;
        // The end piece is scenery only, so its level buttons are hidden.
        lvlEndPieceNew.transform.FindChild("Levels").gameObject.SetActive(false);
        // The clouds sit one unit nearer the camera than the end piece so they cover it.
        lvlEndPieceClouds.transform.localPosition = new Vector3(lvlEndPieceNew.transform.localPosition.x,
                                                lvlEndPieceNew.transform.localPosition.y,
                                                lvlEndPieceNew.transform.localPosition.z - 1);
    }

    /// <summary>
    /// Lays out every set from the bottom up, so later sets sit higher and one unit lower in Z. The
    /// last loop pass leaves endPiecePosY and endPiecePosZ at the next free slot for
    /// createEndPiece.
    /// </summary>
    void InstantiateLevels()
    {

        Debug.Log("----InstantiateLevels::" + Levelscount + "::currentLevel::" + currentLevel);
        Levelssets = new GameObject[(int)Levelscount / 10];
        LevelsObjsets = new GameObject[(int)Levelscount / 10];//objs in between
        waterEffectObjs = new GameObject[(int)Levelscount / 10];//water effects

        Debug.Log("--------InstantiateLevels total levels ::" + Levelscount);

        for (i = 0; i <  Levelscount / 10;  i++)
        {

            levelSetPosZ -= 1;
            endPiecePosZ = levelSetPosZ - 1;
            
                // This counter starts at -1, so it reaches 0 on the first pass. That value is
                // unused there, because the first set takes levelBaseObjSet, and set 1 is the
                // first to use LevelObjset[1].
                levelObjSetCount++;

                if (i > 0)
                {
                    // Steps alternate between 10.4 and 11.7, and the end piece is kept one step
                    // ahead with the other height. Sets 0 to 3 land at Y 0, 11.7, 22.1 and 33.8,
                    // and after set 3 the end piece would go at 44.2.
                    if (i % 2 == 0)
                    {
                    levelSetPosY += 10.4f;
                    endPiecePosY = levelSetPosY + 11.7f;

                    }
                    else
                    {
                    levelSetPosY += 11.7f;
                    endPiecePosY = levelSetPosY + 10.4f;
                    }



                    waterEffectPosY += 20;
                    Levelssets[i] = (GameObject)Instantiate(Levelset[i % 2], new Vector3(0, levelSetPosY, levelSetPosZ), Levelset[(i % 2)].transform.rotation);

                // Filler objects cycle through LevelObjset; with three entries, sets 1 to 4 use
                // indices 1, 2, 0 and 1.
                if (levelObjSetCount >= LevelObjset.Length)
                {
                    levelObjSetCount = 0;
                }

                LevelsObjsets[i] = (GameObject)Instantiate(LevelObjset[levelObjSetCount], new Vector3(0, levelSetPosY, -2), LevelObjset[levelObjSetCount].transform.rotation);

            }
                //object first level
                else
                {
                    Levelssets[i] = (GameObject)Instantiate(Levelset[3], new Vector3(0, levelSetPosY, levelSetPosZ), Levelset[3].transform.rotation);
                    //firstLevelObjSet
                    LevelsObjsets[i] = (GameObject)Instantiate(levelBaseObjSet, new Vector3(0, levelSetPosY, -2), levelBaseObjSet.transform.rotation);
                }

            ////for water Effect Objs;

            if (i < (Levelscount / 9) / 2 + 1)
            {
                // Only the first (Levelscount / 9) / 2 + 1 sets get water, computed in float. For
                // 500 levels that is 28.78, so sets 0 to 28 get water at Y 4, 24, 44 and so on,
                // and the remaining array slots stay null.
                waterEffectObjs[i] = (GameObject)Instantiate(waterEffect, new Vector3(0, waterEffectPosY, 55), waterEffect.transform.rotation);
                waterEffectObjs[i].transform.parent = waterEffectParent.transform;
            }

            LevelsObjsets[i].transform.parent = lvlSelectionObjParent.transform;
            Levelssets[i].transform.parent = allLevels.transform;
                Transform go = Levelssets[i].transform.FindChild("Levels").transform;

                // The buttons' container is centred on X and given the set's Z negated. Set 0, at
                // Z 51, places its buttons at Z -51.
                float x = 0; //temp left or right 
                Vector3 pos = Levelssets[i].transform.FindChild("Levels").transform.position;
                //Z - Offset
                go.position = new Vector3(x, pos.y, levelSetPosZ * (-1));

                ////Sets a name and a No.. for each dig depending on the levels

                foreach (Transform child in Levelssets[i].transform.FindChild("Levels").transform)
                {
                    // count runs across all sets, so buttons are numbered 1, 2, 3 and onward in
                    // child order. Substring(5) strips "Level" and leaves only the number that the
                    // lookups parse.
                    child.name = "Level" + (count + 1);
                    child.gameObject.transform.FindChild("lvlNumber").GetComponent<TextMesh>().text = child.name.Substring(5);
                    count++;
                }
            
        }

        createEndPiece();
        // The final increment sets the scroll ceiling. For 500 levels the last set sits at Y
        // 542.1, an even set count adds 9.5 to reach 551.6, and MaxLimitValue becomes 549.1.
        if ((Levelscount / 10) % 2 == 0)
        {
             levelSetPosY += 9.5f; // to avoid overlappin for the first one
        }
        else
        {
            levelSetPosY += 10.3f;
        }

        MaxLimitValue = levelSetPosY - 2.5f;  // Controls Y axis of the scrolling level selection panel

        //Sets Stars in Levels
        AllLevelsStars = PlayerPrefs.GetString(StoreManager.levelstarsStr).ToCharArray();

        // Stars are set by subscribers only after AllLevelsStars has been loaded above.
        if (StarsSetupEvent != null)
        {
            StarsSetupEvent();
        }
    }

	// Update is called once per frame
	void Update ()
    {
        // Runs the unlock request once, when the icon is visible and handlers exist; clearing the
        // flag stops it repeating every frame.
        if (MovingIcon.activeInHierarchy && unlockLvlsWithFB && lvlUnlockSetupEvent != null)
        {
            print("---- call to lvl unlock data ------");
            callLvlUnlockData();
            unlockLvlsWithFB = false;

        }

        if (IsMovingToNextLevel || TargetBoard.obj.IsPopupOpen == true)
        {
            return;
        }


        // The drag is tracked in screen pixels, starting from the Y where the press began.
        if (Input.GetMouseButtonDown(0))
        {
            onpress = true;
            inity = Input.mousePosition.y;
        }
        if (Input.GetMouseButtonUp(0))
        {
            onpress = false;
        }

        if (onpress == true)
        {
            // Dragging down scrolls the map up: a mouse move from Y 300 to 280 gives ydiff 20 and
            // offset 0.2 units for that frame.
            ydiff = inity - Input.mousePosition.y;
            inity = Input.mousePosition.y;
            offset = ydiff * .01f;
        }
        else
        {
            // After release the last offset keeps scrolling and shrinks by 5% each frame, giving
            // an inertia effect.
            offset = offset * .95f;
        }

        transform.Translate(0, offset, 0);

        Vector3 viewPos = transform.position;

        // The translation is applied first and then clamped in world space, so the map cannot be
        // pushed past either end.
        viewPos.y = Mathf.Clamp(viewPos.y, MinLimitValue, MaxLimitValue);
        transform.position = viewPos;

    }

    public void moveCameraToLevelPos()
    {

        Debug.Log("----- move CameraToLevelPos total unlocked levels:::" + PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr));

        for (int i = 0; i < Levelssets.Length; i++)
        {
            foreach (Transform  child in Levelssets[i].transform.FindChild("Levels").transform)
            {

                int lvlname = int.Parse(child.gameObject.transform.FindChild("lvlNumber").GetComponent<TextMesh>().text);
                // Compares against the stored unlocked level, not currentLevel. If no button
                // carries that number, no tween starts.
                if (lvlname == PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr))
                {
				    print("maxLvlPosY:::"+ PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr) +"posY::"+ child.gameObject.transform.position.y +"::"+Levelssets[i].transform.position.y);
                    maxLvlPosY = child.gameObject.transform.position.y;

                    // Low buttons would otherwise scroll below MinLimitValue.
                    if (maxLvlPosY < 0)
                    {
                        maxLvlPosY = 0;
                    }

                    iTween.MoveTo(gameObject, iTween.Hash("y", maxLvlPosY, "time", .5f, "easetype", iTween.EaseType.linear));
                }
            }
        }


    }

    public void StandOnLevel(int no)
    {
        // The icon always goes to the stored unlocked level.
        currentLevel = PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr);

        if (FB.IsLoggedIn)
        {
            MovingIcon.GetComponent<FBFriendLevelSelection>().ProfilePic.material.mainTexture = GameStateManager.UserTexture;
        }
        Debug.Log("--- standOnLevel::" + currentLevel + ":=CurrentLevel");


        // A walk from the previous level, ending in moveIconPos, plays only when
        // WinningConditions.Maxlevelplayed is set. Otherwise the icon slides to its level without
        // opening the board.
        if (currentLevel > 1)
        {
            if (WinningConditions.Maxlevelplayed)
            {
                MoveIcon(MovingIcon, currentLevel - 1, currentLevel, true);
                WinningConditions.Maxlevelplayed = false;
            }
            else
            {
                MoveIcon(MovingIcon, currentLevel, currentLevel);
                WinningConditions.Maxlevelplayed = false; // to avoid initialisation on returning from game play
            }
        }
        else
        {
            MoveIcon(MovingIcon, 1, 1);
            WinningConditions.Maxlevelplayed = false; // to avoid initialisation on returning from game play
        }

    }
    public void MoveIcon(GameObject icon, int fromLevel, int toLevel, bool isnewlevel = false)
    {

        // Levels below 1 are clamped to 1, so level 0 resolves to set 0.
        if (fromLevel < 1)
            fromLevel = 1;
        if (toLevel < 1)
            toLevel = 1;
        print("------ MoveIcon ----::" + icon + ":::from::" + fromLevel + ":::tono::" + toLevel + "::currentLevel::"+currentLevel);


        int lvlSetFrmIndex;
        // Computes (level - 1) / 10: level 20 maps to set 1 and level 21 to set 2. This matches
        // the numbering only while every set holds ten buttons.
        if (fromLevel % 10 == 0)
        {
            lvlSetFrmIndex = (fromLevel / 10) - 1;
        }
        else
        {
            lvlSetFrmIndex = (fromLevel / 10);
        }

        int lvlSetToIndex;
        if (toLevel % 10 == 0)
        {
            lvlSetToIndex = (toLevel / 10) - 1;
        }
        else
        {
            lvlSetToIndex = (toLevel / 10);
        }

        Vector3 dest_lvl_pos = new Vector3(0, 0, 0);
        Debug.Log("-- lvlSetFrmIndex--::" + lvlSetFrmIndex + "::lvlSetToIndex::" + lvlSetToIndex + "::levelSetsLength::" + Levelssets.Length);

        foreach (Transform child in Levelssets[lvlSetFrmIndex].transform.FindChild("Levels").transform)
        {
            int lvlname = int.Parse(child.gameObject.transform.FindChild("lvlNumber").GetComponent<TextMesh>().text);

            if (lvlname == fromLevel )
            {
                Debug.Log("----- from lvlIndex:::" + lvlname);

                Vector3 pos = child.gameObject.transform.FindChild("LS_pointer").transform.position;

                // A Z of -60 keeps the icon in front of the map.
                pos = new Vector3(pos.x, pos.y, -60);

                icon.transform.position = pos;
                // The icon's background takes the scale of the button it starts on. The
                // destination loop below overwrites it at once, before the tween runs.
                icon.gameObject.transform.FindChild("LS_pointerBG").transform.localScale = child.gameObject.transform.FindChild("LS_pointer").gameObject.transform.FindChild("LS_pointerBG").transform.localScale;
            }

        }
       

        foreach (Transform child in Levelssets[lvlSetToIndex].transform.FindChild("Levels").transform)
        {
            int lvlname = int.Parse(child.gameObject.transform.FindChild("lvlNumber").GetComponent<TextMesh>().text);

            if (lvlname == toLevel )
            {
                dest_lvl_pos = child.gameObject.transform.FindChild("LS_pointer").transform.position;
                icon.gameObject.transform.FindChild("LS_pointerBG").transform.localScale = child.gameObject.transform.FindChild("LS_pointer").gameObject.transform.FindChild("LS_pointerBG").transform.localScale;
            }
        }

        // If no button matched toLevel, the destination stays at the origin.
        // A walk to a new level ends in moveIconPos, which opens the target board there.
        if (isnewlevel)
            iTween.MoveTo(icon, iTween.Hash("x", dest_lvl_pos.x,"y", dest_lvl_pos.y, "time", 2, "delay", 1, "easeType", iTween.EaseType.easeOutSine, "oncomplete", "moveIconPos", "oncompletetarget", gameObject));
        else
            iTween.MoveTo(icon, iTween.Hash("x", dest_lvl_pos.x,"y", dest_lvl_pos.y, "time", 2, "delay", 1, "easeType", iTween.EaseType.easeOutSine));

    }

    /// <summary>
    /// Called by iTween when a new-level walk finishes; it re-reads the level and hands it to the
    /// level loader before showing the target board.
    /// </summary>
    void moveIconPos()
    {
        currentLevel = PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr);
		print ("dev currentLevel:=" + currentLevel);
        MironoLevelParserXML.currentLevel = currentLevel;
        LoadThisLevel.lvlnum = currentLevel;
        // While powerupUnlock is set the board is not shown and Maxlevelplayed is left as it is;
        // achievements are still checked.
        if (!TargetBoard.obj.powerupUnlock)
        {
            TargetBoard.obj.ShowElements(currentLevel);
            WinningConditions.Maxlevelplayed = false;
        }

        GSConfig.CheckAchievements();
    }

    #region FacebookIntegration
    /// <summary>
    /// Runs only for a logged-in player with a loaded friends list.
    /// </summary>
    void ShowFriendsProfiles()
    {
        if (!FB.IsLoggedIn)
        {
            return;
        }
        List<string > skipIds=new List<string >();
        if(PlayFabInit.Instance.PlayerFBFriends == null)
            return;
        for(int i = 0 ; i < PlayFabInit.Instance.PlayerFBFriends.Count ; i++)
		{
            
            // Skips the player's own entry and friends on exactly the player's unlocked level,
            // where the player's icon already stands.
            if (PlayFabInit.Instance.PlayerFBFriends[i].FacebookID == FB.UserId|| 
			    skipIds.Contains(PlayFabInit.Instance.PlayerFBFriends[i].FacebookID)||
			    PlayFabInit.Instance.PlayerFBFriends[i].LevelsFinished == PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr))
			{
				continue;
			}

			showFriendProfilePic (PlayFabInit.Instance.PlayerFBFriends [i].FacebookID, PlayFabInit.Instance.PlayerFBFriends [i].LevelsFinished);
		}
    }

	public void showFriendProfilePic(string FBUserID,int levelNo){

		// Friends beyond the last level are ignored, and those below 1 are shown on level 1.
		if (levelNo > totallevels) {
			return;
		}
		if (levelNo < 1) {
			levelNo = 1;
		}
        int lvlSetFrmIndex;
        if (levelNo % 10 == 0)
        {
            lvlSetFrmIndex = (levelNo / 10) - 1;
        }
        else
        {
            lvlSetFrmIndex = (levelNo / 10);
        }
        
        Vector3 dest_lvl_pos = new Vector3(0, 0, 0);
		print ("-- lvlSetIndex--::" + lvlSetFrmIndex+ ":::LevelsSets Length::" + Levelssets.Length+":::levelNo::"+levelNo);

        foreach (Transform child in Levelssets[lvlSetFrmIndex].transform.FindChild("Levels").transform)
        {
            var lvlname = int.Parse(child.gameObject.transform.FindChild("lvlNumber").GetComponent<TextMesh>().text);
            
            if (lvlname == levelNo)
            {
                var profilePic = child.gameObject.transform.FindChild("LS_pointer").gameObject;
                // The friend's picture goes onto that level's own pointer, not onto the moving
                // icon.
                profilePic.GetComponent<FBFriendLevelSelection>().ProfilePic.material.mainTexture = FBMainMenu.Instance.GetProfilePic(FBUserID);
                // The spring ease makes the pointer pop out to 0.9 scale over half a second.
                iTween.ScaleTo(profilePic, iTween.Hash("x", 0.9f, "y", 0.9f, "time", .5f,
                                        "easeType", iTween.EaseType.spring));
            }
        }
    }
    #endregion

    /// <summary>
    /// Pads the stored stars string with '0' up to totallevels and keeps the existing digits; "312"
    /// with 5 levels becomes "31200". A string that is already long enough is left untouched.
    /// </summary>
    public static void StarsStringSet()
    {
        string tempString = string.Empty;
        char[] tempStarstrChar = PlayerPrefs.GetString(StoreManager.levelstarsStr, string.Empty).ToCharArray();
        Debug.Log("----- frozenlevelsSelection starsStringSet:::"+tempStarstrChar.Length);
        if (totallevels>tempStarstrChar.Length)
        {
            for (int i = 0; i < totallevels; i++)
            {
                if (i < tempStarstrChar.Length)
                {
                    tempString += tempStarstrChar[i];
                }
                else
                {
                    tempString += '0';
                }
            }

            PlayerPrefs.SetString(StoreManager.levelstarsStr, tempString);
            // Saves to PlayFab as well, but only when a handler exists and the player is logged in
            // to Facebook.
            if (PlayFabHandler.Instance && FB.IsLoggedIn)
            {
               
                PlayFabHandler.Instance.SetPlayerData(new string[] { StoreManager.levelstarsStr }, new string[] { tempString });
            }

        }
        Debug.Log("----- frozenlevelsSelection starsStringSet 111:::" + tempStarstrChar.Length);
    }

    /// <summary>
    /// Does nothing without subscribers. Otherwise the handlers run first, and the camera and icon
    /// are then repositioned from the stored unlocked level read afresh.
    /// </summary>
    public void callLvlUnlockData()
    {
        if (lvlUnlockSetupEvent != null)
        {
            lvlUnlockSetupEvent();
            moveCameraToLevelPos();
            currentLevel = PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr);
            StandOnLevel(currentLevel);
            if (TargetBoard.obj)
            {
                TargetBoard.obj.UnlockBoosters();
            }
        }
    }
}
