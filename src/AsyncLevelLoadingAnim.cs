/*
 * Loading spinner kept across scene loads. showme activates the wheel, rotates it by -7 on z over
 * five seconds and fades it from transparent to opaque in one second. hideme and hidemeNow both
 * deactivate it.
 */
using UnityEngine;

public class AsyncLevelLoadingAnim : MonoBehaviour
{
    public GameObject wheel;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

	void Start ()
    {
	    
	}

    public void showme()
    {
        wheel.SetActive(true);
        iTween.RotateBy(wheel, iTween.Hash("z", -7, "time", 5, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.none));
        iTween.FadeTo(wheel, iTween.Hash("alpha", 0, "time", 0));
        iTween.FadeTo(wheel, iTween.Hash("alpha", 1f, "time", 1));
    }

    public void hideme()
    {
        wheel.SetActive(false);
    }

    void hidemeNow()
    {
        wheel.SetActive(false);
    }
}
