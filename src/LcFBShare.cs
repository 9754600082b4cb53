/*
 * Shows the popup that appears when the player's level score beats a friend's. FBPopupTween fills
 * it from SliderControlHorizontal's beaten-friend fields and scales it open. Closing it scales
 * everything back down, then shows a booster unlock or starts an async load of the LevelSelection
 * scene. When it is filled while logged in, it also sends a GET request that reports the beaten
 * score to a configured link.
 */
using UnityEngine;
using System.Collections;

public class LcFBShare : MonoBehaviour {

    public GameObject MyProfilepic;
    public GameObject FrndProfilepic;

    public static LcFBShare Obj;
   
    public TextMesh MyscoreTxt;
    public TextMesh FrndScoreText;
    public TextMesh myName;
    public TextMesh beatedName;

    public Camera MainCamera;

    public GameObject FbPopup;
    public GameObject FbBt;
    public GameObject CloseBtn;
    
    void Awake()
    {
        Obj = this;
    }

    void Start()
    {
      

    }

    public void FBPopupTween()
    {
        
        // Content is set before the scale tweens start, so the popup opens already filled; when
        // FB.IsLoggedIn is false, nothing is filled or sent.
        ShowFBpopupLc(SliderControlHorizontal.beatedScore , SliderControlHorizontal.beatedPersonName ,SliderControlHorizontal.beatedPic );

        iTween.ScaleTo(FbPopup, iTween.Hash("x", 1.0f, "y", 1.0f, "time", .6f, "easetype", iTween.EaseType.spring));
        iTween.ScaleTo(FbBt, iTween.Hash("x", 2.4f, "y", 2.4f, "delay", .8f, "time", .4f, "easetype", iTween.EaseType.easeOutElastic));
        // The button pops in at 0.8 s and the close button at 0.9 s, after the popup's 0.6 s
        // spring has ended.
        iTween.ScaleTo(CloseBtn, iTween.Hash("x", 3f, "y", 3f, "delay", .9f, "time", .6f, "easetype", iTween.EaseType.spring));
    }

    public void HideFbPopTween()
    {
        iTween.ScaleTo(CloseBtn, iTween.Hash("x", 0, "y", 0, "time", .3, "islocal", true, "easetype", iTween.EaseType.easeInBack));
        iTween.ScaleTo(FbBt, iTween.Hash("x", 0, "y", 0, "time", .4, "islocal", true, "easetype", iTween.EaseType.easeInBack));
        iTween.ScaleTo(FbPopup, iTween.Hash("x", 0, "y", 0, "time", .4, "delay", .4, "islocal", true, "easetype", iTween.EaseType.easeInBack));
        // The 0.8 s matches the longest hide tween, which is the popup's 0.4 s delay plus its 0.4
        // s time.
        Invoke("GotoLevelSelection", 0.8f);

    }

    void GotoLevelSelection()
    {
        // A pending booster unlock takes precedence over going back to level selection.
        if(levelCompleteScriptNSR.obj.boosterUnlocked)
        {
            levelCompleteScriptNSR.obj.showUnlockBooster();
        }
        else
        {

            AsyncLoading.levelName = "LevelSelection";
            AsyncLoading.AsyncOperationObj = Application.LoadLevelAsync(AsyncLoading.levelName);
            AsyncLoading.obj.showme();
        }
    }

    public void ShowFBpopupLc (string score,string beatedname,Texture beatedPic) 
    {

        if (FB.IsLoggedIn)
        {
         MyProfilepic.GetComponent<FBFriendLevelSelection>().ProfilePic.material.mainTexture=GameStateManager.UserTexture;       
         FrndProfilepic.transform.GetComponent<Renderer>().material.mainTexture = beatedPic;
         FrndScoreText.text = score ;
         MyscoreTxt.text = SliderControlHorizontal.CurrentPlayerLevelScore.ToString() ;

            string firstName = GameStateManager.Username;
            // Only the first space-separated word of each name is shown; a name with no space is
            // shown whole.
            myName.text = firstName.Split(' ')[0];
            beatedName.text = beatedname.Split(' ')[0];

            StartCoroutine(sendPush(SliderControlHorizontal.beatedPushtoken, firstName, SliderControlHorizontal.CurrentPlayerLevelScore.ToString(), MironoLevelParserXML.currentLevel.ToString()));
                                                 
        }
      
  
        }

    public void FBpopupClose()
    {
    
              levelCompleteScriptNSR.IsFBscoreBeated=false;
              HideFbPopTween();
          
    }

   IEnumerator sendPush( string histoken, string hisname, string hisscore, string hislevel)
    {
        // The token and name are escaped (a space as %20) before they go into the query string. The
        // result of the request is only logged.
        hisname = System.Uri.EscapeDataString(hisname);
        // The escaped token is appended directly to the configured link, followed by hisname,
        // hisscore and hislevel; the score and level go in unescaped.
        string mylink = gameConfigs.fbBeatPushNotificationLink + System.Uri.EscapeDataString(histoken) + "&hisname=" + hisname + "&hisscore=" + hisscore + "&hislevel=" + hislevel;
        WWW www = new WWW(mylink);
        yield return www;
        if (www.error == null)
        {
            print("dev sent idiot push...." + www.isDone + " " + www.text);
        }
        else
        {
            print("dev error while idiot push....");
        }

    }
}
