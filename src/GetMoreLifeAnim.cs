/*
 * Animates a lives panel. Start hides the four buttons and the timer text by fading them to zero
 * alpha and shrinking the buttons. ShowLifePage waits half a second, then fades and pops each item
 * in with staggered delays and turns on the heart effects. HideLifePage fades and shrinks
 * everything at once and turns the effects off. Awake sets the static obj so other scripts reach
 * the instance.
 */
using UnityEngine;


public class GetMoreLifeAnim : MonoBehaviour {
	
	public GameObject GetmorelifeBT;
	public GameObject FbBtn;
	public GameObject CloseBt;
	public TextMesh displayTime;
	/// <summary>
	/// Assigned in Awake; a later instance's Awake overwrites it.
	/// </summary>
	public static GetMoreLifeAnim obj;
	public   GameObject getMoreLifesHeartImg;
	public GameObject heartBackAnim;
	public GameObject character;
	public Animator charAnim;
	public GameObject videoBtn;
	public GameObject heartBackEffect;

	void Start () {

		// CloseBt shrinks only to 0.7, over 0.1 s, while the other buttons drop to zero scale.
		iTween.FadeTo (CloseBt, iTween.Hash("alpha", 0 ));
		iTween.ScaleTo (CloseBt, iTween.Hash("x", 0.7f, "y", 0.7f, "time",0.1f,"delay",0,"easetype","easeOutBack"));

		iTween.FadeTo (FbBtn, iTween.Hash("alpha", 0 ));
		iTween.ScaleTo (FbBtn, iTween.Hash("x", 0, "y", 0));

		iTween.FadeTo (GetmorelifeBT, iTween.Hash("alpha", 0 ));
		iTween.ScaleTo (GetmorelifeBT, iTween.Hash("x", 0, "y", 0));

		iTween.FadeTo (videoBtn, iTween.Hash("alpha", 0 ));
		iTween.ScaleTo (videoBtn, iTween.Hash("x", 0, "y", 0));

		// Only the timer's alpha is touched; its scale is left as is.
		iTween.FadeTo (displayTime.gameObject, iTween.Hash("alpha", 0 ));
	}

	void Awake() {

		obj=this;
	}
	public void ShowLifePage () {
		// Invoke finds the method by its name string, so renaming LifeShowAnim stops the panel
		// from appearing without any compile error.
		Invoke("LifeShowAnim",0.5f);
	}
	public void HideLifePage () {

		LifeHideAnim ();
	}
	
	void LifeShowAnim () {

		heartBackEffect.SetActive (true);

		iTween.FadeTo (displayTime.gameObject, iTween.Hash("alpha", 1 ,"time",0.4,"delay",0.4f));

		iTween.FadeTo (GetmorelifeBT, iTween.Hash("alpha", 1 ,"time",0.3,"delay",0.4f));
		iTween.ScaleTo (GetmorelifeBT, iTween.Hash("x",0.7f, "y",0.7f,"z",1f,"time",0.4,"delay",0.4f,"easetype","easeOutBack","islocal",true));

		iTween.FadeTo (FbBtn, iTween.Hash("alpha", 1 ,"time",0.3,"delay",0.5f));
		iTween.ScaleTo (FbBtn, iTween.Hash("x", 0.7f, "y",0.7f,"z",1f,"time",0.4,"delay",0.5f,"easetype","easeOutBack","islocal",true));

		iTween.FadeTo (videoBtn, iTween.Hash("alpha", 1 ,"time",0.3,"delay",0.5f)); 
		// The video button's scale starts at 0.7 s, although its fade starts at 0.5 s.
		iTween.ScaleTo (videoBtn, iTween.Hash("x", 0.8f, "y",0.8f,"z",1f,"time",0.4,"delay",0.7f,"easetype","easeOutBack","islocal",true));


		iTween.FadeTo (CloseBt, iTween.Hash("alpha", 1 ,"time",0.3,"delay",0.7f));
		iTween.ScaleTo (CloseBt, iTween.Hash("x", 1, "y",1,"z",1,"time",0.4,"delay",0.7f,"easetype","easeOutBack","islocal",true));

		heartBackAnim.SetActive (true);

		Invoke ("showChar", 0.2f);

	}

	void showChar () {
	}

	void hideChar () {
		character.SetActive (false);
	}
	void LifeHideAnim () {
		heartBackEffect.SetActive (false);

		iTween.FadeTo (displayTime.gameObject, iTween.Hash("alpha", 0,"time",0.4,"delay",0f));
		character.SetActive (false);
		Invoke ("hideChar", 0.2f);
		
		iTween.FadeTo (videoBtn, iTween.Hash("alpha", 0, "time",0.4,"delay",0));
		// easeInBack pulls each button back slightly before it shrinks, mirroring the easeOutBack
		// pop used on show.
		iTween.ScaleTo (videoBtn, iTween.Hash("x", 0, "y",0,"z",0,"time",0.4,"delay",0,"easetype","easeInBack","islocal",true));

		iTween.FadeTo (GetmorelifeBT, iTween.Hash("alpha", 0,"time",0.4,"delay",0));
		iTween.ScaleTo (GetmorelifeBT, iTween.Hash("x", 0, "y",0,"z",0,"time",0.4,"delay",0,"easetype","easeInBack","islocal",true));

		iTween.FadeTo (FbBtn, iTween.Hash("alpha", 0 ,"time",0.4,"delay",0));
		iTween.ScaleTo (FbBtn, iTween.Hash("x", 0, "y",0,"z",0,"time",0.4,"delay",0, "easetype","easeInBack","islocal",true));

		iTween.FadeTo (CloseBt, iTween.Hash("alpha", 0 ,"time",0.4,"delay",0));
		iTween.ScaleTo (CloseBt, iTween.Hash("x", 0, "y",0,"z",0,"time",0.4,"delay",0, "easetype","easeInBack","islocal",true));

		heartBackAnim.SetActive (false);
	}

}
