/*
 * Pulses the object's alpha forever. LightOn and LightOff each fade for 1 s after a 0.5 s delay
 * and start each other on completion, and Start begins the loop with a fade out.
 */
using UnityEngine;

public class LightEffect : MonoBehaviour {

	// Use this for initialization
	void Start () {
        LightOff();
	}

    void LightOn() 
    {
        iTween.FadeTo(gameObject, iTween.Hash("alpha", 1, "time", 1, "delay", 0.5, "islocal", true, "oncompletetarget", gameObject, "onComplete", "LightOff"));
    }
    void LightOff()
    {
        iTween.FadeTo(gameObject, iTween.Hash("alpha", 0, "time", 1, "delay", 0.5, "islocal", true, "oncompletetarget", gameObject, "onComplete", "LightOn"));
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
