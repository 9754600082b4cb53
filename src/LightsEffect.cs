/*
 * Flickers the object's alpha by alternating 0.15 s fades, each with a 0.01 s delay, between
 * LightOn and LightOff. The loop starts on enable and again from Start. stopeffect fades to zero
 * at once, then stops all tweens and deactivates the object. The static obj is only set in Start.
 */
using UnityEngine;

public class LightsEffect : MonoBehaviour {

    public static LightsEffect obj;
	void Start () {
        obj = this;
        LightOff();
	}

    public void LightOn()
    {
        iTween.FadeTo(gameObject, iTween.Hash("alpha", 1, "time", 0.15, "delay", 0.01, "islocal", true, "oncompletetarget", gameObject, "onComplete", "LightOff"));
    }
    void LightOff()
    {
        iTween.FadeTo(gameObject, iTween.Hash("alpha", 0, "time", 0.15, "delay", 0.01, "islocal", true, "oncompletetarget", gameObject, "onComplete", "LightOn"));
    }

    public void stopeffect()
    {
        iTween.FadeTo(gameObject, iTween.Hash("alpha", 0, "time",            0 , "delay", 0,    "islocal", true, "oncompletetarget", gameObject, "onComplete", "stopp"));
    }

    void OnEnable()
    {
        LightOn();
    }

    void stopp()
    {
        iTween.Stop(gameObject);
        gameObject.SetActive(false);
    }
}
