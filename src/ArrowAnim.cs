using UnityEngine;

public class ArrowAnim : MonoBehaviour
{
    public GameObject[] arrow_obj;
	// Use this for initialization
	void Start ()
    {

        // Both loops ping-pong every 1.5 seconds, so the arrow fades out while it moves up 0.08
        // and fades back in while it returns.
        iTween.FadeTo(gameObject, iTween.Hash("alpha", 0, "time", 1.5, "looptype", iTween.LoopType.pingPong));

        iTween.MoveTo(gameObject, iTween.Hash("y", .08, "islocal", true, "time", 1.5, "looptype", iTween.LoopType.pingPong, "easetype", iTween.EaseType.linear));


    }
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
