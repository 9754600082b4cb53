/*
 * Runs the level-failed screen. Start stops the music, plays a clip and brings the music back
 * after three seconds, shows the level number and plays delayed scale and fade-in animations on
 * the buttons. Outside challenge mode it saves the current score as the level's best in
 * PlayerPrefs when the score is higher. Timed Invoke calls then show friends' scores, run the
 * level-fail page actions and send an analytics event. The fail character's animation replays
 * every four seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Timers;
using PlayFab;
using PlayFab.ClientModels;

public class levelFailedScriptNSR : MonoBehaviour
{

    public static levelFailedScriptNSR obj;
    public GameObject closeBtn, fconnectBtn, replayBtn, inviteBtn, LFEarnCoins;
    int[] High_Score = null;

    public GameObject lvlFailChar;
    public Animator lvlFailCharAnimController;

    public GameObject loadingFrndsTxt;
    public TextMesh levelText;
    [HideInInspector]
    public GameManager gm { get { return JMFUtils.gm; } }

    public FriendsList FriendsListInstance;

    void Awake()
    {
        // Static handle to the most recently awakened instance.
        obj = this;
        // Hidden at Awake so the fade-in scheduled in Start at 2.6 seconds brings the connect
        // button into view.
        iTween.FadeTo(fconnectBtn, iTween.Hash("alpha", 0));
    }

    void Start()
    {
        (RPlayer.obj.MUSICSOURCE).GetComponent<AudioSource>().Stop();
        RPlayer.obj.PlayClip(1, 1000);
        Invoke("playBGSound", 3);
        if (!LController.ChallengeMode)
            levelText.text = "Level " + MironoLevelParserXML.currentLevel;
        else
            levelText.text = "Level " + (MironoLevelParserXML.currentLevel - 999);

        iTween.ScaleTo(closeBtn, iTween.Hash("x", 1f, "y", 1f, "time", 1, "delay", 2, "easetype", iTween.EaseType.easeOutElastic));
        iTween.FadeTo(closeBtn, iTween.Hash("alpha", 1, "time", 0.5, "delay", 2, "easetype", "easeincubic"));

        iTween.ScaleTo(replayBtn, iTween.Hash("x", 1f, "y", 1f, "time", 1, "delay", 2.8, "easetype", iTween.EaseType.easeOutElastic));
        iTween.FadeTo(replayBtn, iTween.Hash("alpha", 1, "time", 0.5, "delay", 2.8, "easetype", "easeincubic"));

        // When the first-time login flag is still 0, the connect button sits lower and the
        // earn-coins badge scales up to 1.2 after three seconds.
        if (PlayerPrefs.GetInt(StoreManager.FBLOGIN_FIRSTTIME, 0) == 0)
        {
            fconnectBtn.transform.position = new Vector3(0, -5.1f, fconnectBtn.transform.position.z);
            iTween.ScaleTo(LFEarnCoins, iTween.Hash("x", 1.2f, "y", 1.2f, "time", 1, "delay", 3, "easetype", "easeOutBack", "islocal", true));
        }
        else
        {
            fconnectBtn.transform.position = new Vector3(0, -4.9f, fconnectBtn.transform.position.z);
        }
        // Connect button sequence: scale to 0.6 at 2.5 seconds, fade in at 2.6 seconds, then grow
        // to 0.8 at 2.7 seconds.
        iTween.ScaleTo(fconnectBtn, iTween.Hash("x", 0.6f, "y", 0.6f, "time", 0.1, "delay", 2.5f, "easetype", iTween.EaseType.easeOutElastic));
        iTween.FadeTo(fconnectBtn, iTween.Hash("alpha", 1, "time", 0.2, "delay", 2.6, "easetype", "easeincubic"));
        iTween.ScaleTo(fconnectBtn, iTween.Hash("x", 0.8f, "y", 0.8f, "time", 1, "delay", 2.7f, "easetype", iTween.EaseType.easeOutElastic));

        Invoke("scaleIn", 0);

        // Challenge levels (1000 and up) keep no best score, as on the level complete screen.
        if (!LController.ChallengeMode) {
        High_Score = PlayerPrefsX.GetIntArray(StoreManager.BEST_SCORES, 0, FrozenLvlsCreation.totallevels);

        // Pads the array to totallevels before it is indexed by level.
        SetHighScoresOnUpdate();

        // Slots are zero-based, so level 5 uses index 4. The score is cast to int before it is
        // stored.
        if (High_Score[MironoLevelParserXML.currentLevel - 1] < JMFUtils.gm.score)
        {
            High_Score[MironoLevelParserXML.currentLevel - 1] = (int)JMFUtils.gm.score;
            PlayerPrefsX.SetIntArray(StoreManager.BEST_SCORES, High_Score);
            High_Score = PlayerPrefsX.GetIntArray(StoreManager.BEST_SCORES);
        }
        print("My Current level Best score : " + MironoLevelParserXML.currentLevel + " : " + High_Score[MironoLevelParserXML.currentLevel - 1]);
        print("All High Scores : " + High_Score);
        }


        Invoke("showUsersList", 1);
        // The level-fail page actions run after the configured delay, and the analytics event
        // follows two seconds after that.
        Invoke("Delayadd", gameConfigs.LfAdDelay);

        Debug.Log("While Showing level fail");

        StartCoroutine("displayFailChar");

    }


    IEnumerator displayFailChar()
    {
        print("---- displaycharecter");
        print("---- displayYouWinScreen winsate3");
        // Sets animation state 2, then fires the trigger every four seconds. The coroutine
        // restarts itself, so it repeats for as long as the object runs coroutines.
        lvlFailCharAnimController.SetInteger("failAnimState", 2);
        yield return new WaitForSeconds(4);
        lvlFailCharAnimController.SetTrigger("playAnim");
        StartCoroutine("displayFailChar");
    }

    void showUsersList()
    {
        ShowingFriendsProfiles();
    }

    public void ShowingFriendsProfiles()
    {

        // Old profile pictures are cleared and the index reset to -1 before any fetch. Scores are
        // requested only while logged in to Facebook.
        FriendsList.FriendsListInstance.DestroyProfilePics();
        PlayFabInit.Instance.FriendsListInstance = FriendsList.FriendsListInstance;
        PlayFabInit.Instance.CurrentIndex = -1;
        if (FB.IsLoggedIn == true)
        {
            PlayFabInit.Instance.GetLevelScore();
            FriendsList.FriendsListInstance.scrollcamera.transform.localPosition = new Vector3(-4f, 8.96f, -100f);
        }
    }


    void Delayadd()
    {
        gameConfigs.mee.runActions(gameConfigs.LEVELFAIL_page, MironoLevelParserXML.currentLevel);
        Invoke("delayAnalytics", 2);
    }

    void delayAnalytics()
    {
        Analytics.gua.sendEventHit("LF", "L" + MironoLevelParserXML.currentLevel, null, -1);
    }

    void playBGSound()
    {
        (RPlayer.obj.MUSICSOURCE).GetComponent<AudioSource>().Play();
        iTween.AudioTo(
            gameObject,
            iTween.Hash(
                "audiosource", RPlayer.obj.MUSICSOURCE,
                "volume", 1.0f,
                "time", 1.0f));
    }

    public void SetHighScoresOnUpdate()
    {
        // Copies the stored scores into an array of totallevels entries and fills the rest with
        // zeros. For example, 3 stored scores with 5 levels gives {a, b, c, 0, 0}. This also runs
        // when the lengths are equal.
        if (FrozenLvlsCreation.totallevels >= High_Score.Length)
        {
            int[] temp = new int[FrozenLvlsCreation.totallevels];

            for (int i = 0; i < FrozenLvlsCreation.totallevels; i++)
            {
                if (i < High_Score.Length)
                {
                    temp[i] = High_Score[i];
                }
                else
                {
                    temp[i] = 0;
                }
            }

            PlayerPrefsX.SetIntArray(StoreManager.BEST_SCORES, temp);
            High_Score = PlayerPrefsX.GetIntArray(StoreManager.BEST_SCORES);
        }
    }
    /// <summary>
    /// scaleIn and scaleOut each schedule the other 0.6 seconds later, so the pair alternates
    /// without end.
    /// </summary>
    void scaleIn(){
         Invoke("scaleOut",0.6f);
    }
    
    void scaleOut(){
        Invoke("scaleIn",0.6f);
    }
}
