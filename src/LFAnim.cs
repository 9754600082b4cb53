using UnityEngine;

public class LFAnim : MonoBehaviour {

    public GameObject FreeCoinsImage;
 
    public static LFAnim obj;
	// Use this for initialization
    void Awake()
    {
        obj = this;
    }
	void Start () {
        // FreeCoinsImage may be left unassigned; when set, it starts hidden.
        if (FreeCoinsImage)
        {
            FreeCoinsImage.SetActive(false);
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}

 
}
