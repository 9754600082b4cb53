/*
 * Drives the settings overlay. At Awake it restores the saved sound, music, notification and hint
 * choices into paired on/off buttons, and it animates the background panel and its buttons in and
 * out with iTween. Each show coroutine slides the background in unless settingBGMoved says it is
 * already there, then activates one of three panels (settings buttons, about screen, more-games
 * camera) and deactivates the other two. The hide paths shrink and fade the buttons, slide the
 * background out and finally ask TargetBoard.obj to drop the dimming image. Toggle methods write
 * each choice straight to PlayerPrefs or SETTINGUTILS and, for audio, to RPlayer.obj.
 */
using UnityEngine;
using System.Collections;


public class SettingPageAnim : MonoBehaviour
{

    public GameObject MuteBtn;
    public GameObject SoundBtn;
    public GameObject SettingBg;
    public GameObject CloseBtn;

    /// <summary>
    /// These and the two buttons above are scaled and faded to zero by hideSettingButtons, and
    /// their running tweens are cancelled by stopButtonTweenings.
    /// </summary>
    public GameObject NotificationBtn;
    public GameObject HintsBtn;
    public GameObject FbshareBtn;
    public GameObject helpBtn;
    public GameObject promoBtn;
    public GameObject homeBtn;

    /// <summary>
    /// Panel moved along local x only: to 0.7 when shown, to 7.4 when hidden.
    /// </summary>
    public GameObject settingBG;
    public static SettingPageAnim obj;
    /// <summary>
    /// settingsGem and settingCircle leave with the buttons; earnCoinsImg is also switched on or
    /// off by ShowSettingPage from the StoreManager.FBLOGIN_FIRSTTIME pref.
    /// </summary>
    public GameObject settingsGem, earnCoinsImg, settingCircle;

    /// <summary>
    /// Each on/off pair is kept with exactly one active, since every toggle method sets one true
    /// and the other false.
    /// </summary>
    public GameObject soundOnBtn, soundOffBtn,musicOnBtn, musicOffBtn;
    public GameObject notificationOnBtn, notificationOffBtn,hintsOnBtn, hintsOffBtn;
    public GameObject gameByTxt;
    /// <summary>
    /// Three panels that each show coroutine treats as mutually exclusive: it activates one and
    /// deactivates the other two.
    /// </summary>
    public GameObject mgCamObj, settingButtons, AboutScreen;
    /// <summary>
    /// True while settingBG sits at its shown position, so a later show coroutine can switch panels
    /// without replaying the 0.4 s slide-in; set by moveSettingBG, cleared by hideSettingBG.
    /// </summary>
    bool settingBGMoved;
	// Use this for initialization
    void Awake()
    {
        // A missing key reads as 1, so notifications, and hints below, start switched on when
        // nothing is saved.
        if (PlayerPrefs.GetInt("notificationValue", 1) == 1)
        {
            notificationOnBtn.SetActive(true);
            notificationOffBtn.SetActive(false);
        }
        else
        {
            notificationOnBtn.SetActive(false);
            notificationOffBtn.SetActive(true);
        }

        if (PlayerPrefs.GetInt("hintsValue", 1) == 1)
        {
            hintsOnBtn.SetActive(true);
            hintsOffBtn.SetActive(false);
        }
        else
        {
            hintsOnBtn.SetActive(false);
            hintsOffBtn.SetActive(true);
        }

        // Set after the button restores but before setSounds; anything reading SettingPageAnim.obj
        // before this Awake runs sees null or an older instance.
        obj = this;
        Debug.Log("--- settingPage Awake-----");
       

        // When sound or music is saved off, setSounds goes through SoundOff or MusicOff, which
        // dereference RPlayer.obj, so that instance must already exist at this point.
        setSounds();

    }

    void Start()
    {
}



    /// <summary>
    /// Buttons start their staggered exit at once. Both invokes fire 0.5 s later, sliding the
    /// background out and lifting the dimming image while the last buttons are still fading, since
    /// the longest button tween ends at 0.4 + 1 = 1.4 s.
    /// </summary>
    public void HideSettingPage()
    {


        hideSettingButtons();

        Invoke("hideSettingBG", 0.5f);
        Invoke("AfterAnim", .5f);
    }

    /// <summary>
    /// iTween.Stop cancels every running tween on the object, so a show animation still in flight
    /// cannot keep pulling a button back while the hide tweens run.
    /// </summary>
    public void stopButtonTweenings()
    {

        iTween.Stop(SoundBtn);
        iTween.Stop(MuteBtn);

        iTween.Stop(NotificationBtn);
        iTween.Stop(HintsBtn);
        iTween.Stop(FbshareBtn);
        iTween.Stop(earnCoinsImg);
        iTween.Stop(helpBtn);
        iTween.Stop(promoBtn);
        iTween.Stop(homeBtn);
        iTween.Stop(settingsGem);
        iTween.Stop(settingCircle);
        iTween.Stop(settingBG);
    }
    public void hideSettingButtons()
    {

        // Stopping has to come first; otherwise the new scale and fade tweens would compete with
        // unfinished ones on the same objects.
        stopButtonTweenings();

        // Delays step from 0.1 s to 0.4 s so the buttons leave one after another; each takes 1 s,
        // e.g. SoundBtn shrinks from 0.1 s to 1.1 s and helpBtn from 0.4 s to 1.4 s.
        iTween.ScaleTo(SoundBtn, iTween.Hash("x", 0, "y", 0, "z", 0,
                                                                     "time", 1, "delay", .1f, "easetype", "easeOutBack", "islocal", true));

        iTween.ScaleTo(MuteBtn, iTween.Hash("x", 0, "y", 0, "z", 0,
                                                                 "time", 1, "delay", .15f, "easetype", "easeOutBack", "islocal", true));

        iTween.ScaleTo(NotificationBtn, iTween.Hash("x", 0, "y", 0, "z", 0,
                                                                 "time", 1, "delay", .2f, "easetype", "easeOutBack", "islocal", true));

        iTween.ScaleTo(HintsBtn, iTween.Hash("x", 0, "y", 0, "z", 0,
                                                                 "time", 1, "delay", .25f, "easetype", "easeOutBack", "islocal", true));


        // From here on only x and y are zeroed, so the z scale of these objects is left as it was.
        iTween.ScaleTo(FbshareBtn, iTween.Hash("x", 0, "y", 0,
                                                      "time", 1, "delay", .35f, "easetype", "easeOutBack", "islocal", true));

        iTween.ScaleTo(earnCoinsImg, iTween.Hash("x", 0, "y", 0,
                                                               "time", 1, "delay", .35f, "easetype", "easeOutBack", "islocal", true));

        iTween.ScaleTo(helpBtn, iTween.Hash("x", 0, "y", 0,
                                                     "time", 1, "delay", .4f, "easetype", "easeOutBack", "islocal", true));

        iTween.ScaleTo(promoBtn, iTween.Hash("x", 0, "y", 0,
                                                     "time", 1, "delay", .4f, "easetype", "easeOutBack", "islocal", true));

        iTween.ScaleTo(homeBtn, iTween.Hash("x", 0, "y", 0,
                                                     "time", 1, "delay", .2f, "easetype", "easeOutBack", "islocal", true));




        // Fade delays mirror the scale delays object for object, so each button shrinks and turns
        // transparent over the same second.
        iTween.FadeTo(SoundBtn, iTween.Hash("alpha", 0, "time", 1, "delay", .1f, "easetype", "easeOutBack"));

        iTween.FadeTo(MuteBtn, iTween.Hash("alpha", 0, "time", 1, "delay", .15f, "easetype", "easeOutBack", "islocal", true));

        iTween.FadeTo(NotificationBtn, iTween.Hash("alpha", 0, "time", 1, "delay", .2f, "easetype", "easeOutBack", "islocal", true));

        iTween.FadeTo(HintsBtn, iTween.Hash("alpha", 0, "time", 1, "delay", .25f, "easetype", "easeOutBack", "islocal", true));

        iTween.FadeTo(FbshareBtn, iTween.Hash("alpha", 0,
                                                     "time", 1, "delay", .35f, "easetype", "easeOutBack", "islocal", true));

        iTween.FadeTo(earnCoinsImg, iTween.Hash("alpha", 0,
                                                              "time", 1, "delay", .35f, "easetype", "easeOutBack", "islocal", true));

        iTween.FadeTo(helpBtn, iTween.Hash("alpha", 0,
                                                    "time", 1, "delay", .4f, "easetype", "easeOutBack", "islocal", true));

        iTween.FadeTo(promoBtn, iTween.Hash("alpha", 0,
                                                    "time", 1, "delay", .4f, "easetype", "easeOutBack", "islocal", true));

        iTween.FadeTo(homeBtn, iTween.Hash("alpha", 0,
                                                    "time", 1, "delay", .2f, "easetype", "easeOutBack", "islocal", true));


        // The gem collapses over 0.5 s but only starts turning transparent at 0.3 s, reaching zero
        // alpha at 0.5 s together with its scale; the circle fades from 0.4 s to 0.8 s.
        iTween.ScaleTo(settingsGem, iTween.Hash("x", 0f, "y", 0f,
                                                         "time", 0.5f, "easetype", iTween.EaseType.easeInBack));


        iTween.FadeTo(settingsGem, iTween.Hash("alpha", 0f, "time", 0.2f, "delay", 0.3f, "easetype", "easeincubic"));

        iTween.FadeTo(settingCircle, iTween.Hash("alpha", 0f, "time", 0.4f, "delay", 0.4f, "easetype", "easeincubic"));
        Debug.Log("----- hide settings Btn---");
    }

    /// <summary>
    /// Last step of every hide path: removes the settings dimming image on TargetBoard. Reached
    /// through Invoke, hideAboutScreen and hideAllSettingScreens.
    /// </summary>
    void AfterAnim()
    {
        Debug.Log("---- setting page After anim");
        TargetBoard.obj.HideSettingsBlackImage();
       
    }

    /// <summary>
    /// Coroutine, so callers must use StartCoroutine. After waitTime it dims the board, slides the
    /// background in if it is not already in place and waits out the 0.4 s slide, then shows the
    /// buttons panel and hides the other two.
    /// </summary>
    public IEnumerator ShowSettingPage(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        // The dimming image is shown even when the background is already in, so switching from
        // another panel keeps it up.
        TargetBoard.obj.ShowSettingsBlackImage();
        if (!settingBGMoved)
        {
            moveSettingBG();
            yield return new WaitForSeconds(0.4f);
        }
        mgCamObj.SetActive(false);
        AboutScreen.SetActive(false);
        settingButtons.SetActive(true);

        // A missing key reads as 0, so the earn-coins badge stays visible until that pref holds a
        // non-zero value.
        if (PlayerPrefs.GetInt(StoreManager.FBLOGIN_FIRSTTIME, 0) == 0)
            earnCoinsImg.SetActive(true);
        else
            earnCoinsImg.SetActive(false);
    }


    /// <summary>
    /// After waitTime: the about page is told to hide with no delay, the buttons begin their exit,
    /// 0.7 s later the background slides out, and 0.3 s after that (1.0 s in total) the dimming
    /// image is removed.
    /// </summary>
    public IEnumerator hideAboutScreen(float waitTime)
    {
        Debug.Log("---- hideAboutScreen");

        yield return new WaitForSeconds(waitTime);
        StartCoroutine(aboutScreen.obj.HideAboutPage(0f));
        hideSettingButtons();
        yield return new WaitForSeconds(0.7f);
        
        hideSettingBG();
        yield return new WaitForSeconds(0.3f);
        AfterAnim();
       
    }

    /// <summary>
    /// Same flow as ShowSettingPage, but it ends with only the about screen active; earnCoinsImg is
    /// left as it was.
    /// </summary>
    public IEnumerator showAboutScreen(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        TargetBoard.obj.ShowSettingsBlackImage();
        if (!settingBGMoved)
        {
            moveSettingBG();
            yield return new WaitForSeconds(0.4f);
        }
        mgCamObj.SetActive(false);
        settingButtons.SetActive(false);
        AboutScreen.SetActive(true);
        
    }

    /// <summary>
    /// Same flow again, ending with only the more-games camera object active.
    /// </summary>
    public IEnumerator showMGScreen(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        TargetBoard.obj.ShowSettingsBlackImage();
        if (!settingBGMoved)
        {
            moveSettingBG();
            yield return new WaitForSeconds(0.4f);
        }
        settingButtons.SetActive(false);
        AboutScreen.SetActive(false);
        mgCamObj.SetActive(true);

    }
    /// <summary>
    /// Marks a popup open on TargetBoard and cancels any pending hide on the background and close
    /// button. It then slides the background to local x 0.7 over 0.4 s, while the close button
    /// springs to full size from 0.3 s to 0.6 s, just as the slide ends.
    /// </summary>
    public void moveSettingBG()
    {
        TargetBoard.obj.IsPopupOpen = true;

        iTween.Stop(CloseBtn);
        iTween.Stop(settingBG);

        iTween.MoveTo(settingBG, iTween.Hash("x", 0.7f, "time", 0.4f, "islocal", true, "easetype", iTween.EaseType.easeInBack));
        iTween.ScaleTo(CloseBtn, iTween.Hash("x", 1, "y", 1, "time", 0.3f, "delay", 0.3f, "easetype", iTween.EaseType.spring, "islocal", true));

        // Set at once rather than when the tween ends, so a show coroutine started during the
        // slide does not start a second one.
        settingBGMoved = true;
    }
    /// <summary>
    /// Reverse of moveSettingBG: the close button shrinks in 0.2 s while the background waits 0.1 s
    /// and then takes 0.4 s to reach x 7.4, finishing at 0.5 s. IsPopupOpen is cleared immediately.
    /// </summary>
    public void hideSettingBG()
    {
        TargetBoard.obj.IsPopupOpen = false;
        iTween.Stop(CloseBtn);
        iTween.Stop(settingBG);

        iTween.ScaleTo(CloseBtn, iTween.Hash("x", 0, "y", 0, "time", 0.2f, "easetype", iTween.EaseType.easeInBack, "islocal", true));
        iTween.MoveTo(settingBG, iTween.Hash("x", 7.4f, "time", 0.4f, "delay", 0.1f, "islocal", true, "easetype", iTween.EaseType.easeInBack));
        settingBGMoved = false;
    }


    /// <summary>
    /// Only deactivates the more-games camera object; the background, settingBGMoved, IsPopupOpen
    /// and the dimming image are left as they are.
    /// </summary>
    public void hideMoreGames()
    {

        mgCamObj.SetActive(false);
    }

    /// <summary>
    /// Unlike hideAboutScreen, the panels switch off instantly with no button tweens, and AfterAnim
    /// runs in the same frame as hideSettingBG, so the dimming image goes while the background is
    /// still sliding out for 0.5 s.
    /// </summary>
    public IEnumerator hideAllSettingScreens(float waitTime)
    {
        Debug.Log("----- hdieAll SettingScreen ----");
        yield return new WaitForSeconds(waitTime);
        Debug.Log("----- hdieAll SettingScreen 1111 ----");
        settingButtons.SetActive(false);
        AboutScreen.SetActive(false);
        mgCamObj.SetActive(false);
        hideSettingBG();
        Debug.Log("----- hdieAll SettingScreen 222 ----");
        Debug.Log("----- hdieAll SettingScreen 333 ----");
        AfterAnim();
        Debug.Log("----- hdieAll SettingScreen 444 ----");
    }

	

    /// <summary>
    /// One floating label reused for every button caption; showSettingsBtnTxt re-texts and moves it
    /// for each index.
    /// </summary>
    public TextMesh settingsBtnTxt;
    /// <summary>
    /// The index picks caption and position: 0 and 1 sound, 2 and 3 music, 4 and 5 hints, 6 and 7
    /// notification, 8 home; any other index leaves the label untouched. Every case springs the
    /// label up to scale 0.15 over 0.2 s, then shrinks it to zero from 0.4 s to 0.6 s.
    /// </summary>
    public void showSettingsBtnTxt(int index)
    {
        switch (index)
        {
            case 0:
                settingsBtnTxt.text = "Sound On";
                settingsBtnTxt.gameObject.transform.localPosition = new Vector3(-2.2f, -0.9f, -3);
                // Stopping first lets a quick second tap restart the pop, instead of the earlier
                // tap's delayed shrink cutting the new caption short.
                iTween.Stop(settingsBtnTxt.gameObject);
                iTween.ScaleTo(settingsBtnTxt.gameObject, iTween.Hash("x", .15f, "y", .15f, "time", 0.2f,
                                    "easetype", iTween.EaseType.spring, "islocal", true));
                iTween.ScaleTo(settingsBtnTxt.gameObject, iTween.Hash("x", 0f, "y", 0f, "time", 0.2f,
                                   "delay",0.4f, "easetype", iTween.EaseType.easeInBack, "islocal", true));
                break;

            case 1:
                settingsBtnTxt.text = "Sound Off";
                settingsBtnTxt.gameObject.transform.localPosition = new Vector3(-2.2f, -0.9f, -3);
                iTween.Stop(settingsBtnTxt.gameObject);
                iTween.ScaleTo(settingsBtnTxt.gameObject, iTween.Hash("x", .15f, "y", .15f, "time", 0.2f,
                                    "easetype", iTween.EaseType.spring, "islocal", true));
                iTween.ScaleTo(settingsBtnTxt.gameObject, iTween.Hash("x", 0f, "y", 0f, "time", 0.2f,
                                   "delay", 0.4f, "easetype", iTween.EaseType.easeInBack, "islocal", true));
                break;

            case 2:
                settingsBtnTxt.text = "Music On";
                settingsBtnTxt.gameObject.transform.localPosition = new Vector3(2f, -0.9f, -3);
                iTween.Stop(settingsBtnTxt.gameObject);
                iTween.ScaleTo(settingsBtnTxt.gameObject, iTween.Hash("x", .15f, "y", .15f, "time", 0.2f,
                                    "easetype", iTween.EaseType.spring, "islocal", true));
                iTween.ScaleTo(settingsBtnTxt.gameObject, iTween.Hash("x", 0f, "y", 0f, "time", 0.2f,
                                   "delay", 0.4f, "easetype", iTween.EaseType.easeInBack, "islocal", true));
                break;

            case 3:
                settingsBtnTxt.text = "Music Off";
                settingsBtnTxt.gameObject.transform.localPosition = new Vector3(2f, -0.9f, -3);
                iTween.Stop(settingsBtnTxt.gameObject);
                iTween.ScaleTo(settingsBtnTxt.gameObject, iTween.Hash("x", .15f, "y", .15f, "time", 0.2f,
                                    "easetype", iTween.EaseType.spring, "islocal", true));
                iTween.ScaleTo(settingsBtnTxt.gameObject, iTween.Hash("x", 0f, "y", 0f, "time", 0.2f,
                                   "delay", 0.4f, "easetype", iTween.EaseType.easeInBack, "islocal", true));
                break;

            case 4:
                settingsBtnTxt.text = "Hints On";
                settingsBtnTxt.gameObject.transform.localPosition = new Vector3(-2.3f, 1.4f, -3);
                iTween.Stop(settingsBtnTxt.gameObject);
                iTween.ScaleTo(settingsBtnTxt.gameObject, iTween.Hash("x", .15f, "y", .15f, "time", 0.2f,
                                    "easetype", iTween.EaseType.spring, "islocal", true));
                iTween.ScaleTo(settingsBtnTxt.gameObject, iTween.Hash("x", 0f, "y", 0f, "time", 0.2f,
                                   "delay", 0.4f, "easetype", iTween.EaseType.easeInBack, "islocal", true));
                break;

            case 5:
                settingsBtnTxt.text = "Hints Off";
                settingsBtnTxt.gameObject.transform.localPosition = new Vector3(-2.3f, 1.4f, -3);
                iTween.Stop(settingsBtnTxt.gameObject);
                iTween.ScaleTo(settingsBtnTxt.gameObject, iTween.Hash("x", .15f, "y", .15f, "time", 0.2f,
                                    "easetype", iTween.EaseType.spring, "islocal", true));
                iTween.ScaleTo(settingsBtnTxt.gameObject, iTween.Hash("x", 0f, "y", 0f, "time", 0.2f,
                                   "delay", 0.4f, "easetype", iTween.EaseType.easeInBack, "islocal", true));
                break;

            case 6:
                settingsBtnTxt.text = "Notification On";
                settingsBtnTxt.gameObject.transform.localPosition = new Vector3(1.7f, 1.4f, -3);
                iTween.Stop(settingsBtnTxt.gameObject);
                iTween.ScaleTo(settingsBtnTxt.gameObject, iTween.Hash("x", .15f, "y", .15f, "time", 0.2f,
                                    "easetype", iTween.EaseType.spring, "islocal", true));
                iTween.ScaleTo(settingsBtnTxt.gameObject, iTween.Hash("x", 0f, "y", 0f, "time", 0.2f,
                                   "delay", 0.4f, "easetype", iTween.EaseType.easeInBack, "islocal", true));
                break;
            case 7:
                settingsBtnTxt.text = "Notification Off";
                settingsBtnTxt.gameObject.transform.localPosition = new Vector3(1.7f, 1.4f, -3);
                iTween.Stop(settingsBtnTxt.gameObject);
                iTween.ScaleTo(settingsBtnTxt.gameObject, iTween.Hash("x", .15f, "y", .15f, "time", 0.2f,
                                    "easetype", iTween.EaseType.spring, "islocal", true));
                iTween.ScaleTo(settingsBtnTxt.gameObject, iTween.Hash("x", 0f, "y", 0f, "time", 0.2f,
                                   "delay", 0.4f, "easetype", iTween.EaseType.easeInBack, "islocal", true));
                break;
            case 8:
                settingsBtnTxt.text = "Home";
                settingsBtnTxt.gameObject.transform.localPosition = new Vector3(-0.1f, 2.94f, -3);
                iTween.Stop(settingsBtnTxt.gameObject);
                iTween.ScaleTo(settingsBtnTxt.gameObject, iTween.Hash("x", .15f, "y", .15f, "time", 0.2f,
                                    "easetype", iTween.EaseType.spring, "islocal", true));
                iTween.ScaleTo(settingsBtnTxt.gameObject, iTween.Hash("x", 0f, "y", 0f, "time", 0.2f,
                                   "delay", 0.4f, "easetype", iTween.EaseType.easeInBack, "islocal", true));
                break;
                
                
               
        }
    }

    /// <summary>
    /// Loads the saved sound and music flags into SETTINGUTILS, then shows the matching button. The
    /// on branches only swap buttons, while the off branches go through SoundOff and MusicOff,
    /// which also re-save the flag and tell RPlayer.obj to silence that channel.
    /// </summary>
    public void setSounds()
    {
        SETTINGUTILS.GetSaved_SoundStatus();
        if (SETTINGUTILS.sound)
        {

            soundOnBtn.SetActive(true);
            soundOffBtn.SetActive(false);
        }
        else
        {
            SoundOff();

        }

        SETTINGUTILS.GetSaved_MusicStatus();
        if (SETTINGUTILS.music)
        {

            musicOnBtn.SetActive(true);
            musicOffBtn.SetActive(false);
        }
        else
        {
            MusicOff();
        }

    }

    /// <summary>
    /// The flag is set before saveSoundKey runs, and RPlayer.obj is dereferenced last, so it must
    /// exist whenever this is called.
    /// </summary>
    public void SoundOn()
    {
        Debug.Log("----- setting page Sound On");
        soundOnBtn.SetActive(true);
        soundOffBtn.SetActive(false);
        SETTINGUTILS.sound = true;
        SETTINGUTILS.saveSoundKey();
        RPlayer.obj.EnableSounds();
    }

    public void SoundOff()
    {
        Debug.Log("----- setting page Sound Off");
        soundOnBtn.SetActive(false);
        soundOffBtn.SetActive(true);
        SETTINGUTILS.sound = false;
        SETTINGUTILS.saveSoundKey();
        RPlayer.obj.DisableSounds();
    }
    /// <summary>
    /// Same order as SoundOn, applied to the music flag, saveMusicKey and RPlayer.obj.EnableMusic.
    /// </summary>
    public void MusicOn()
    {
        Debug.Log("----- setting page MusicOn");
        musicOnBtn.SetActive(true);
        musicOffBtn.SetActive(false);
        SETTINGUTILS.music = true;
        SETTINGUTILS.saveMusicKey();
        RPlayer.obj.EnableMusic();
    }

    public void MusicOff()
    {
        Debug.Log("----- setting page MusicOff");
        musicOnBtn.SetActive(false);
        musicOffBtn.SetActive(true);
        SETTINGUTILS.music = false;
        SETTINGUTILS.saveMusicKey();
        RPlayer.obj.DisableMusic();
    }

    // Saved as 1 (on) or 0 (off): Awake and TargetBoard.GetSaved_NotificationStatus read them back.
    public void NotificationOn()
    {
        notificationOnBtn.SetActive(true);
        notificationOffBtn.SetActive(false);
        PlayerPrefs.SetInt("notificationValue", 1);
    }

    public void NotificationOff()
    {
        notificationOnBtn.SetActive(false);
        notificationOffBtn.SetActive(true);
        PlayerPrefs.SetInt("notificationValue", 0);
    }

    /// <summary>
    /// Written as 1 or 0 under hintsValue, the key Awake reads back with a default of 1.
    /// </summary>
    public void HintsOn()
    {
        hintsOnBtn.SetActive(true);
        hintsOffBtn.SetActive(false);
        PlayerPrefs.SetInt("hintsValue", 1);
    }

    public void HintsOff()
    {
        hintsOnBtn.SetActive(false);
        hintsOffBtn.SetActive(true);
        PlayerPrefs.SetInt("hintsValue", 0);
    }
}
