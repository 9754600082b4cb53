/*
 * Toggles one request row's selection on click and shows or hides the tick. It then adds or
 * removes the row's user and request IDs in FBMainMenu's send lists when IsExistedToSent is set,
 * or in its accept lists otherwise.
 */
using UnityEngine;

public class SelectRequest : MonoBehaviour
{
	public Request ParentDetails;
	public GameObject Tick;

	void Start ()
	{
	
	}

	void OnMouseUpAsButton ()
	{

		ParentDetails.IsSelected = !ParentDetails.IsSelected;

		Tick.SetActive (ParentDetails.IsSelected);

		// User and request IDs are always added and removed as a pair, so each pair of lists
		// changes together.
		if (ParentDetails.IsSelected) {

			if (ParentDetails.IsExistedToSent) {
					FBMainMenu.SendLifeIds.Add (ParentDetails.UserID);
					FBMainMenu.SendRequestIds.Add (ParentDetails.RequestID);
			} else {
					FBMainMenu.AcceptLifeIds.Add (ParentDetails.UserID);
					FBMainMenu.AcceptRequestIds.Add (ParentDetails.RequestID);
			}

		} else if (ParentDetails.IsExistedToSent) {
				FBMainMenu.SendLifeIds.Remove (ParentDetails.UserID);
				FBMainMenu.SendRequestIds.Remove (ParentDetails.RequestID);
		} else {
				FBMainMenu.AcceptLifeIds.Remove (ParentDetails.UserID);
				FBMainMenu.AcceptRequestIds.Remove (ParentDetails.RequestID);
		}
	}
}
