/*
 * Animates the about page's titles and text lines in and out with iTween scale tweens. Awake
 * stores the instance in a static field so other scripts can reach it. ShowAboutPage and
 * HideAboutPage are coroutines: each waits the given seconds, then starts a staggered set of
 * spring scale tweens. Show grows the elements in order, and Hide shrinks them back to zero
 * roughly in reverse. stopButtonTweenings cancels whatever tweens are still running on the same
 * objects.
 */
using UnityEngine;
using System.Collections;

public class aboutScreen : MonoBehaviour {

	/// <summary>
	/// Assigned in Awake, so it is set before any Start runs and other scripts can start the
	/// coroutines through it.
	/// </summary>
	public static aboutScreen obj;
	public GameObject frozenTitle;
	public GameObject diamondsTitle;
	public GameObject bribeviaTitle;
	public GameObject AboutCloseBtn;

	public GameObject gameByTxt;
	public GameObject productionTxt;
	public GameObject copyRightTxt;
	public GameObject bribeviaLinkTxt;

	// Use this for initialization
	void Awake () {	
		obj = this;
	}

	// Use this for initialization
	void Start () {	
	
	}

	/// <summary>
	/// Halts running tweens on every about-page object, so a show or hide can be cut short before
	/// another begins.
	/// </summary>
	public void stopButtonTweenings(){

		iTween.Stop(gameByTxt);
		iTween.Stop(frozenTitle);
		iTween.Stop(diamondsTitle);

		iTween.Stop(gameByTxt);
		iTween.Stop(bribeviaTitle);

		iTween.Stop(productionTxt);
		iTween.Stop(copyRightTxt);

		iTween.Stop(bribeviaLinkTxt);
	}



	/// <summary>
	/// Run with StartCoroutine; waitTime delays the whole sequence, after which each tween starts
	/// at its own delay, from 0 up to 1.4 s.
	/// </summary>
	public IEnumerator ShowAboutPage(float waitTime) {
		Debug.Log("---- shwoAboutPage");
		yield return new WaitForSeconds(waitTime);

		Debug.Log("---- shwoAboutPage 1111");
		iTween.ScaleTo(gameByTxt, iTween.Hash("y", 0.2f, "time", 0.5f, "easetype", iTween.EaseType.spring, "islocal", true));

		Debug.Log("---- shwoAboutPage 222");

		// The titles scale on both axes, while the text lines below scale only in y, to 0.2.
		iTween.ScaleTo(frozenTitle, iTween.Hash("x", 0.7f, "y", 0.7f, "time", 0.5f, "easetype", iTween.EaseType.spring));		
		iTween.ScaleTo(diamondsTitle, iTween.Hash("x", 0.5f, "y", 0.5f, "time", 0.5f, "delay", 0.3f, "easetype", iTween.EaseType.spring, "islocal", true));

		// Another tween on gameByTxt, delayed 0.6 s, after the undelayed one above.
		iTween.ScaleTo(gameByTxt, iTween.Hash("y", 0.2f, "time", 0.5f, "delay", 0.6f, "easetype", iTween.EaseType.spring, "islocal", true));
		iTween.ScaleTo(bribeviaTitle, iTween.Hash("x", 1f, "y", 1f, "time", 0.5f, "delay", 0.8f, "easetype", iTween.EaseType.spring, "islocal", true));
		iTween.ScaleTo(productionTxt, iTween.Hash("y", 0.2f, "time", 0.5f, "delay", 1f, "easetype", iTween.EaseType.spring, "islocal", true));
		iTween.ScaleTo(copyRightTxt, iTween.Hash("y", 0.2f, "time", 0.5f, "delay", 1.2f, "easetype", iTween.EaseType.spring, "islocal", true));
		iTween.ScaleTo(bribeviaLinkTxt, iTween.Hash("y", 0.2f, "time", 0.5f, "delay", 1.4f, "easetype", iTween.EaseType.spring, "islocal", true));
	}

	/// <summary>
	/// Delays run from 0 to 0.6 s with 0.4 s tweens, so the last shrink ends about 1.0 s after
	/// waitTime.
	/// </summary>
	public IEnumerator HideAboutPage(float waitTime) {
		yield return new WaitForSeconds(waitTime);

		iTween.ScaleTo(bribeviaLinkTxt, iTween.Hash("y", 0f, "time", 0.4f, "easetype", iTween.EaseType.spring, "islocal", true));
		iTween.ScaleTo(copyRightTxt, iTween.Hash("y", 0f, "time", 0.4f, "delay", 0.1f, "easetype", iTween.EaseType.spring, "islocal", true));
		iTween.ScaleTo(productionTxt, iTween.Hash("y", 0f, "time", 0.4f, "delay", 0.2f, "easetype", iTween.EaseType.spring, "islocal", true));
		iTween.ScaleTo(bribeviaTitle, iTween.Hash("x", 0f, "y", 0f, "time", 0.4f, "delay", 0.2f, "easetype", iTween.EaseType.spring, "islocal", true));
		iTween.ScaleTo(gameByTxt, iTween.Hash("y", 0f, "time", 0.4f, "delay", 0.3f, "easetype", iTween.EaseType.spring, "islocal", true));

		iTween.ScaleTo(diamondsTitle, iTween.Hash("x", 0f, "y", 0f, "time", 0.4f, "delay", 0.4f, "easetype", iTween.EaseType.spring, "islocal", true));
		iTween.ScaleTo(frozenTitle, iTween.Hash("x", 0f, "y", 0f, "time", 0.4f, "delay", 0.5f, "easetype", iTween.EaseType.spring));		

		iTween.ScaleTo(gameByTxt, iTween.Hash("y", 0f, "time", 0.4f, "delay", 0.6f, "easetype", iTween.EaseType.spring, "islocal", true));
	}

	// Update is called once per frame
	void Update () {
	
	}
}
