/*
 * Loops a squash on the local y scale between y1 and y2 in half-second linear tweens, and each
 * tween's completion starts the next. Separately, the Animator is enabled for one second and
 * disabled for two, over and over.
 */
using UnityEngine;

public class LS_CharAnim : MonoBehaviour {

    public Animator Char;
    public float y1 = 0.97f;
    public float y2 = 1.0f;
    
    void Start () {
        iTween.ScaleTo(gameObject, iTween.Hash("y", y1, "time", .5, "delay", 0, "islocal", true, "easetype", "linear", "onComplete", "PlayAnim", "onCompleteTarget", gameObject));
        Invoke("EyeBlink", 1);
	}
	
    void PlayAnim() {
        iTween.ScaleTo(gameObject, iTween.Hash("y", y2, "time", .5, "delay", 0, "islocal", true, "easetype", "linear", "onComplete", "PlayAnim2", "onCompleteTarget", gameObject));
    }
    void PlayAnim2()
    {
        iTween.ScaleTo(gameObject, iTween.Hash("y", y1, "time", .5, "delay", 0, "islocal", true, "easetype", "linear", "onComplete", "PlayAnim", "onCompleteTarget", gameObject));
    }

    /// <summary>
    /// EyeBlink and EyeBlinkPlay schedule each other with Invoke, so the cycle never stops on its
    /// own.
    /// </summary>
    void EyeBlink() { Char.enabled = false; Invoke("EyeBlinkPlay", 2); }
    void EyeBlinkPlay() { Char.enabled = true; Invoke("EyeBlink", 1); }
}
