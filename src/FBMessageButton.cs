/*
 * Shows FBMainMenu's pending request count in CounterTxt. A tap plays a punch-scale and, after 0.3
 * s, opens the requests list unless an FB popup is already open.
 */
using UnityEngine;

public class FBMessageButton : MonoBehaviour
{
	public TextMesh CounterTxt;

	void Start ()
	{
		// Shows the count FBMainMenu holds before RefreshRequests runs.
		GotMessages ();
		updateRequests ();
	}

	void updateRequests ()
	{
		FBMainMenu.Instance.RefreshRequests ();
	}

	public void GotMessages ()
	{
		if (CounterTxt != null) {			

			CounterTxt.text = FBMainMenu.Instance.NoOfRequests.ToString ();
		}
	}

	void AfterClick ()
	{
		Debug.Log ("Fb messages clicked");
		if (FBMainMenu.IsFBPopupOpened) {
			return;
		}
		FBMainMenu.Instance.ShowRequests ();
	}

	void OnMouseDown ()
	{
		iTween.PunchScale (this.gameObject, iTween.Hash ("x", 0.5, "y", 0.5, "time", 0.5));
		this.Invoke ("AfterClick", 0.3f);
	}

	void OnDestroy ()
	{
	}
}
