/*
 * Delays a booster blast effect. playPieceBlastEffect schedules CheckLastFrame 0.7 s later. That
 * method plays a sound, spawns a copy of the lollipop effect that is destroyed after four seconds,
 * shakes the gameplay camera and rescales the lollipop object, then deactivates this object's
 * parent 0.2 s after that.
 */
using UnityEngine;

public class AnimFalse : MonoBehaviour
{
    public GameObject GamePlayCam;
    public static AnimFalse obj;

    // Use this for initialization
    void Awake()
    {
        obj = this;
    }


    void Start()
    {

    }

    public void playPieceBlastEffect()
    {
        Invoke("CheckLastFrame", 0.7f);
    }

    void CheckLastFrame()
    {
        RPlayer.obj.PlaySource3Clip(1, 1000, " no char sound");
        GameObject go = (GameObject)Instantiate(BoosterStrip.obj.lolipopanimeffect);
        go.SetActive(true);
        Destroy(go, 4f);
        iTween.ShakePosition(GamePlayCam, new Vector3(0.5f, 0.50f, 0), 0.5f);
        // The copy sits 6 units left of the lollipop object, at the same y and z.
        go.transform.position = new Vector3(BoosterStrip.obj.lolipopanim.transform.position.x - 6, BoosterStrip.obj.lolipopanim.transform.position.y, BoosterStrip.obj.lolipopanim.transform.position.z);
        iTween.ScaleTo(BoosterStrip.obj.lolipopanim, iTween.Hash("x", 1, "y", 1, "time", 2.2, "delay", 1));
        Debug.Log("----- Check LastFrame------");
        Invoke("DeactivateParent", 0.2f);
    }

    void DeactivateParent()
    {
        Debug.Log("----- hammer parent make false------");
        // Needs a parent transform; on a root object transform.parent is null.
        transform.parent.gameObject.SetActive(false);
    }
}
