/*
 * Slides the spin-wheel popup in and out vertically and pops its spin and close buttons with
 * iTween. Start hides both buttons by fading and scaling them to zero. ShowSpinWheel dims the
 * board, activates the object and brings everything in, and HideSpinWheel reverses that, with
 * AfterAnim clearing the dimming at the end.
 */
using UnityEngine;

public class SpinWheelAnim : MonoBehaviour {

    public GameObject SpinBtn;
    public GameObject CloseBtn;
    public static SpinWheelAnim obj;
	// Use this for initialization
	void Start () {
        iTween.FadeTo(SpinBtn, iTween.Hash("alpha", 0, "islocal", true));
        iTween.FadeTo(CloseBtn, iTween.Hash("alpha", 0, "islocal", true));

        iTween.ScaleTo(SpinBtn, iTween.Hash("x", 0, "y", 0, "z", 0, "islocal", true));
        iTween.ScaleTo(CloseBtn, iTween.Hash("x", 0, "y", 0, "z", 0, "islocal", true));
    }

    /// <summary>
    /// Awake runs before Start, so obj is set before any button tween starts.
    /// </summary>
    void Awake()
    {
        obj = this;
    }

    public void HideSpinWheel() {

        // AfterAnim is hooked to the slide, so the object is deactivated when it ends at
        // 0.4 + 1 = 1.4 s.
        iTween.MoveTo(gameObject, iTween.Hash("y", 12, "time", 1, "delay", .4f, "easetype", "easeOutBack", "islocal", true, "onComplete", "AfterAnim", "onCompleteTarget", gameObject));

        iTween.ScaleTo(SpinBtn, iTween.Hash("x", 0, "y", 0, "z", 0,
                                                                     "time", 1, "delay", .1f, "easetype", "easeOutBack", "islocal", true));

        iTween.ScaleTo(CloseBtn, iTween.Hash("x", 0, "y", 0, "z", 0,
                                                                 "time", 1, "delay", .15f, "easetype", "easeOutBack", "islocal", true));


 

        iTween.FadeTo(SpinBtn, iTween.Hash("alpha", 0, "time", 1, "delay", .2f, "easetype", "easeOutBack", "islocal", true));

        iTween.FadeTo(CloseBtn, iTween.Hash("alpha", 0,
                                                     "time", 1, "delay", .25f, "easetype", "easeOutBack", "islocal", true));

    }

    void AfterAnim()
    {
        TargetBoard.obj.HideBlackImage();
        gameObject.SetActive(false);
    }



    /// <summary>
    /// The object is activated before its tweens are added. The panel reaches local y -2.94 after 1
    /// s, and the buttons grow and fade in from 0.3 s and 0.4 s, finishing at 1.3 s and 1.4 s.
    /// </summary>
    public void ShowSpinWheel()
    {
        TargetBoard.obj.ShowBlackImage();
        gameObject.SetActive(true);
        iTween.MoveTo(gameObject, iTween.Hash("y", -2.94, "time", 1, "delay", 0, "easetype", "easeOutBack", "islocal", true));

        iTween.ScaleTo(SpinBtn, iTween.Hash("x", 1, "y", 1, "z", 1,
                                                                     "time", 1, "delay", .3f, "easetype", "easeOutBack", "islocal", true));

        iTween.ScaleTo(CloseBtn, iTween.Hash("x", 1, "y", 1, "z", 1,
                                                                 "time", 1, "delay", .4f, "easetype", "easeOutBack", "islocal", true));




        iTween.FadeTo(SpinBtn, iTween.Hash("alpha", 1, "time", 1, "delay", .3f, "easetype", "easeOutBack", "islocal", true));

        iTween.FadeTo(CloseBtn, iTween.Hash("alpha", 1,
                                                     "time", 1, "delay", .4f, "easetype", "easeOutBack", "islocal", true));
    }

}
