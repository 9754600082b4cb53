/*
 * Shows one of four fox objects on GameManager.mee at a time. A hit shows the hit object, then
 * angry after 0.5 s, then idle after another 0.5 s; a fall cancels those pending steps and stays
 * down.
 */
using UnityEngine;

public class FoxAnimss : MonoBehaviour {
    public static bool PlayHittingAnim;
    public static FoxAnimss mee;
    private int randomNumm;
	/// <summary>
	/// When true, foxHitAnim does nothing; this class never sets it.
	/// </summary>
	public static bool StopAnimating=false;
	void Start () {
		mee=this;
		Debug.Log ("------ Fox Anim Start --------");


	}
	
	public void bearIdleAnim(){
		GetComponent<Animator> ().SetInteger ("fox_anim", 1);

	}

	public void foxHitAnim(){
		if(!StopAnimating)
		{
			// Cancelling pending steps makes repeated hits restart the sequence, so an older timer
			// cannot cut a newer hit short.
			CancelInvoke ("showFoxAngryAnim");
			CancelInvoke ("showFoxIdleAnim");
			GameManager.mee.FoxIdel.SetActive (false);
			GameManager.mee.FoxHit.SetActive (true);
			GameManager.mee.FoxAngry.SetActive (false);
			GameManager.mee.FoxFallDown.SetActive (false);
			Invoke ("showFoxAngryAnim", 0.5f);
		}
	}
	
	public void showFoxAngryAnim(){
		GameManager.mee.FoxIdel.SetActive (false);
		GameManager.mee.FoxHit.SetActive (false);
		GameManager.mee.FoxAngry.SetActive (true);
		GameManager.mee.FoxFallDown.SetActive (false);
		Invoke ("showFoxIdleAnim", 0.5f);
	}
	
	public void showFoxIdleAnim(){
		GameManager.mee.FoxIdel.SetActive (true);
		GameManager.mee.FoxHit.SetActive (false);
		GameManager.mee.FoxAngry.SetActive (false);
		GameManager.mee.FoxFallDown.SetActive (false);
	}
	public void showFoxFallAnim(){
		// Without these cancels, a pending step could replace the fall object.
		CancelInvoke ("showFoxAngryAnim");
		CancelInvoke ("showFoxIdleAnim");
		GameManager.mee.FoxIdel.SetActive (false);
		GameManager.mee.FoxHit.SetActive (false);
		GameManager.mee.FoxAngry.SetActive (false);
		GameManager.mee.FoxFallDown.SetActive (true);


	}
}
