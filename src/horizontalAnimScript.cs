/*
 * Plays a short stretch-and-fade pulse each time the object is enabled. It scales to 2.2 by 4 in
 * 0.2 s, then fades out. On disable, it stops its tweens and resets to scale 0 and alpha 1.
 */
using UnityEngine;

public class horizontalAnimScript : MonoBehaviour {

    void OnEnable()
    {   
        animate ();    
    }

    void OnDisable()
    {
		init ();
    }   


    void init(){
        iTween.Stop(gameObject);
        iTween.ScaleTo (gameObject, iTween.Hash ("x", 0f, "y", 0f, "time", 0.1f, "easetype", iTween.EaseType.linear));
        iTween.FadeTo (gameObject, iTween.Hash ("alpha", 1, "time", 0.1f));
    }
    void animate()
    {
        iTween.ScaleTo(gameObject, iTween.Hash ("x", 2.2f, "y", 4f, "time", 0.2f, "easetype", iTween.EaseType.linear));
        iTween.FadeTo(gameObject, iTween.Hash ("alpha", 0, "delay",0.2f, "time", 0.2f ));
    }
}
