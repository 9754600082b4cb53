/*
 * Closes a popup. It hides the invite-only view, clears the shared FBMainMenu.IsFBPopupOpened
 * flag, turns off the scroll camera and slides the popup up with iTween, destroying it when
 * IsRequestPopup is set.
 */
using UnityEngine;

public class ClosePopup : MonoBehaviour
{
	public GameObject Popup;
	public GameObject ScrollCamera;
	public bool IsRequestPopup;

	void Awake ()
	{
	
	}

	void OnMouseDown ()
	{
		HidePopup ();
	}

	public void HidePopup ()
	{
			ExitPage.Obj.HideInviteOnly ();
			FBMainMenu.IsFBPopupOpened = false;
			ScrollCamera.SetActive (false);

			if (IsRequestPopup) {
					Destroy (Popup);
			} 

			// DestroyThis is called on this component's own GameObject once the 0.5-second move
			// ends.
			iTween.MoveTo (Popup, iTween.Hash ("y", 30, "time", 0.5f,
		"oncomplete", "DestroyThis", "oncompletetarget", this.gameObject));
	}

	public void DestroyThis ()
	{
			if (IsRequestPopup) {
					Destroy (Popup);		
			}
	}

}
