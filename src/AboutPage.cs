/*
 * Animates an about panel in and out with iTween, with the static obj set in Awake so other
 * scripts can reach the instance. ShowAboutPage springs the title and credit text objects to their
 * target scales on a staggered schedule. The private wait method dims the scene through
 * TargetBoard, activates the panel, plays a clip, slides the panel down and grows the close
 * button. HideAboutPage reverses this, and AfterAnim deactivates the panel once the slide-out
 * finishes.
 */
using UnityEngine;

public class AboutPage : MonoBehaviour
{
    public static AboutPage obj;
    public GameObject frozenTitle, diamondsTitle, bribeviaTitle, AboutCloseBtn;
    public GameObject gameByTxt, productionTxt, copyRightTxt, bribeviaLinkTxt;

    // Use this for initialization
    void Start()
    {

    }

    void Awake()
    {
        obj = this;
    }

    /// <summary>
    /// Every tween starts at once, and delays from 0 to 1.6 s make the texts appear one after
    /// another. gameByTxt gets two tweens: first to scale 1x1, then after 0.4 s its y goes toward
    /// 0.2.
    /// </summary>
    public void ShowAboutPage(float waitTime)

    {
        Debug.Log("---- shwoAboutPage");
        Debug.Log("---- shwoAboutPage 1111");
        iTween.ScaleTo(gameByTxt, iTween.Hash("x", 1f, "y", 1f, "time", .5f, "easetype", iTween.EaseType.spring, "islocal", true));
        Debug.Log("---- shwoAboutPage 222");
        iTween.ScaleTo(frozenTitle, iTween.Hash("x", .7f, "y", .7f, "time", 1, "easetype", iTween.EaseType.spring));
        iTween.ScaleTo(diamondsTitle, iTween.Hash("x", .5f, "y", .5f, "time", .5f, "delay", .4f, "easetype", iTween.EaseType.spring, "islocal", true));
        iTween.ScaleTo(gameByTxt, iTween.Hash("y", .2f, "time", .5f, "delay", .4f, "easetype", iTween.EaseType.spring, "islocal", true));
        iTween.ScaleTo(bribeviaTitle, iTween.Hash("x", 1f, "y", 1f, "time", .5f, "delay", 1f, "easetype", iTween.EaseType.spring, "islocal", true));
        iTween.ScaleTo(productionTxt, iTween.Hash("y", .2f, "time", .5f, "delay", 1.2f, "easetype", iTween.EaseType.spring, "islocal", true));
        iTween.ScaleTo(copyRightTxt, iTween.Hash("y", .2f, "time", .5f, "delay", 1.4f, "easetype", iTween.EaseType.spring, "islocal", true));
        iTween.ScaleTo(bribeviaLinkTxt, iTween.Hash("y", .2f, "time", .5f, "delay", 1.6f, "easetype", iTween.EaseType.spring, "islocal", true));
    }

    void wait()
    {
        TargetBoard.obj.ShowBlackImage();
        gameObject.SetActive(true);
        RPlayer.obj.PlayClip(0, 1000);
        iTween.MoveTo(gameObject, iTween.Hash("y", -2, "time", .6, "delay", 0, "easetype", "easeOutBack", "islocal", true));
        iTween.ScaleTo(AboutCloseBtn, iTween.Hash("x", 1, "y", 1, "z", 1, "time", 1, "delay", 0.0, "easetype", "easeOutBack", "islocal", true));
    }

    public void HideAboutPage()
    {
        TargetBoard.obj.HideBlackImage();
        iTween.ScaleTo(AboutCloseBtn, iTween.Hash("x", 0, "y", 0, "z", 0, "time", 1, "islocal", true));
        // The callback is named by string and targets this gameObject, so renaming AfterAnim would
        // stop the panel from being deactivated without any error.
        iTween.MoveTo(gameObject, iTween.Hash("y", 9.5, "time", .6, "delay", 0, "easetype", "easeOutBack", "islocal", true, "onComplete", "AfterAnim", "onCompleteTarget", gameObject));
    }

    /// <summary>
    /// Runs after the slide-out ends; HideBlackImage is called here as well as at the start of
    /// HideAboutPage.
    /// </summary>
    void AfterAnim()
    {
        gameObject.SetActive(false);
        TargetBoard.obj.HideBlackImage();
    }
}
