/*
 * Keeps the arrow button's option buttons hidden at start, and on each arrow click stops their
 * tweens and calls the open or close handler chosen by arrowClicked.
 */
using UnityEngine;

public class arrowOptionsPage : MonoBehaviour {

	public static arrowOptionsPage obj;
	bool arrowClicked;
	public GameObject arrowBtn;	
	public GameObject settingsBtn;	
	public GameObject messageBtn;	
	public GameObject homeBtn;	
	public GameObject mapBtn;	

	// Use this for initialization
	void Start () {
		obj = this;
		arrowClicked = false;

		// A 0.1 s fade to alpha 0 hides these three buttons; mapBtn is not faded.
		iTween.FadeTo(settingsBtn, iTween.Hash("alpha", 0f, "time", 0.1f));
		iTween.FadeTo(messageBtn, iTween.Hash("alpha", 0f, "time", 0.1f));
		iTween.FadeTo(homeBtn, iTween.Hash("alpha", 0f, "time", 0.1f));
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void arrowClickEvent () {
		print("arrow click events:::"+ arrowClicked);

		iTween.Stop(arrowBtn);
		iTween.Stop(settingsBtn);
		iTween.Stop(messageBtn);
		iTween.Stop(homeBtn);

		// arrowClicked starts false in Start, which leads to the open handler.
		if (!arrowClicked) {
			arrowOpenEvent();	
		}
		else {
			arrowCloseEvent();

		}
	}

	public void arrowOpenEvent () {
	}


	public void arrowCloseEvent () {
	}	
}
