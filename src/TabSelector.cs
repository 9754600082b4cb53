/*
 * A tab button that switches which of ScrollAreas is shown, for either the friends popup or the
 * requests popup. Tapping a tab other than the active one hides and resets every area and stores
 * the new index in FBMainMenu.ActiveFriendsList or ActiveRequestsList. It then shows that area at
 * the top and raises SetBoundsEvent with the scroll limit from CalculateBounds.
 */
using UnityEngine;
using System.Collections;

public class TabSelector : MonoBehaviour
{

	public GameObject[] ScrollAreas;
	private Vector2 BoundsInY;
	public int CurrentArea;
	public bool IsRequestsPopup;

	public delegate void SetBounds (int i, Vector2 BoundsInY);

	public static event SetBounds SetBoundsEvent;
	private Vector3 localScale;

	void Start ()
	{
			localScale = this.transform.localScale;
	}

	void OnMouseDown ()
	{
		
			if (!IsRequestsPopup) {

					if (FBMainMenu.ActiveFriendsList == CurrentArea) {					
							return;
					}

			} else {
					if (FBMainMenu.ActiveRequestsList == CurrentArea) {
							
							return;
					}

			}
			DeactiveAll ();
			StartCoroutine (ClickEffect ());
			if (!IsRequestsPopup) {
					FBMainMenu.ActiveFriendsList = CurrentArea;
			
			} else {
					FBMainMenu.ActiveRequestsList = CurrentArea;
					// Must follow the index update, because SetTexture reads ActiveRequestsList.
					LivesHandler.SetTexture ();
			}
			Vector3 tmpPos = ScrollAreas [CurrentArea].transform.localPosition;
			tmpPos.y = 0;
			ScrollAreas [CurrentArea].transform.localPosition = tmpPos;
			ScrollAreas [CurrentArea].SetActive (true);
			CalculateBounds ();
			if (SetBoundsEvent != null) {
					SetBoundsEvent (CurrentArea, BoundsInY);
			}
	}

	IEnumerator ClickEffect ()
	{
			// Shrinks the tab to 90% for 0.25 s as press feedback.
			this.transform.localScale = localScale * 0.9f;
			yield return new WaitForSeconds (0.25f);
			this.transform.localScale = localScale;
	}

	void DeactiveAll ()
	{
			foreach (GameObject go in ScrollAreas) {
					go.SetActive (false);
					go.transform.localPosition = Vector3.zero;
			}
	}

	/// <summary>
	/// The limit grows with rows beyond what fits: 0.5 for each friend past 12, or 1.5 for each
	/// request past 5, so 20 friends give 4.0. Only y is ever set; x stays zero.
	/// </summary>
	void CalculateBounds ()
	{
			if (!IsRequestsPopup) {
					GetImage[] friendsInScrollable = ScrollAreas [CurrentArea].GetComponentsInChildren<GetImage> ();
					int Diff = friendsInScrollable.Length - 12;
					if (Diff > 0) {
							BoundsInY.y = Diff * 0.5f;
					} else {
							BoundsInY.y = 0;
					}
			} else {
					Request[] requestsInScrollable = ScrollAreas [CurrentArea].GetComponentsInChildren<Request> ();
					int Diff = requestsInScrollable.Length - 5;
					if (Diff > 0) {
							BoundsInY.y = Diff * 1.5f;
					} else {
							BoundsInY.y = 0;
					}
			}
	}
}
