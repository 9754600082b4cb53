/*
 * Keeps one friend row's tick and IsSelected in step with FBMainMenu.InvitationIds (rows with
 * IsExistedInAll) or AskLifeIds (the rest). Changes arrive three ways: a click toggles the row,
 * FBMainMenu.SelectFriendEvent sets every row, and SelectAllFriends.SelectFriendsEvent sets one
 * tab's rows. Each path sets the tick and the state, then adds or removes the ID.
 */
using UnityEngine;

public class SelectThis : MonoBehaviour
{
	public GetImage ParentDetails;
	public GameObject Tick;

	void Start ()
	{
		// Every row starts ticked, with its ID added to the matching collection.
		SelectFriendEventHandler (true);
	}

	void OnEnable ()
	{
			FBMainMenu.SelectFriendEvent += SelectFriendEventHandler;
			SelectAllFriends.SelectFriendsEvent += SelectFriendsEventHandler;
	}

	void OnDisable ()
	{
			FBMainMenu.SelectFriendEvent -= SelectFriendEventHandler;
			SelectAllFriends.SelectFriendsEvent -= SelectFriendsEventHandler;
	}
	#region OnDestroy
	void OnDestroy ()
	{
			FBMainMenu.SelectFriendEvent -= SelectFriendEventHandler;
			SelectAllFriends.SelectFriendsEvent -= SelectFriendsEventHandler;
	}
	#endregion

	void OnMouseUpAsButton ()
	{
		
			ParentDetails.IsSelected = !ParentDetails.IsSelected;
			Tick.SetActive (ParentDetails.IsSelected);
			if (ParentDetails.IsSelected) {

					if (ParentDetails.IsExistedInAll) {
							FBMainMenu.InvitationIds.Add (ParentDetails.ID);
					} else {
							FBMainMenu.AskLifeIds.Add (ParentDetails.ID);
					}

			} else if (ParentDetails.IsExistedInAll) {

					FBMainMenu.InvitationIds.Remove (ParentDetails.ID);

			} else {
				FBMainMenu.AskLifeIds.Remove (ParentDetails.ID);

			}

	}

	/// <summary>
	/// Sets the state directly rather than toggling, so repeated calls with the same value keep the
	/// tick but add or remove the ID again each time.
	/// </summary>
	public void					SelectFriendEventHandler (bool isSelect)
	{
			Tick.SetActive (isSelect);
			ParentDetails.IsSelected = isSelect;
			if (isSelect) {

					if (ParentDetails.IsExistedInAll) {
							FBMainMenu.InvitationIds.Add (ParentDetails.ID);
					} else {
							FBMainMenu.AskLifeIds.Add (ParentDetails.ID);
					}
			} else if (ParentDetails.IsExistedInAll) {

					FBMainMenu.InvitationIds.Remove (ParentDetails.ID);

			} else {
				FBMainMenu.AskLifeIds.Remove (ParentDetails.ID);

			}
	}

	private void SelectFriendsEventHandler (bool isSelect, bool isAppliedForAll)
	{
			// When isAppliedForAll is true, only IsExistedInAll rows respond; when false, only the
			// others do. Each tab's Select All therefore leaves the other tab's rows alone.
			if (isAppliedForAll) {
					if (!ParentDetails.IsExistedInAll) {
							return;
					}
			} else if (ParentDetails.IsExistedInAll) {
					return;
			}

			Tick.SetActive (isSelect);
			ParentDetails.IsSelected = isSelect;

			if (isSelect) {

					if (ParentDetails.IsExistedInAll) {
							FBMainMenu.InvitationIds.Add (ParentDetails.ID);
					} else {
							FBMainMenu.AskLifeIds.Add (ParentDetails.ID);
					}
			} else if (ParentDetails.IsExistedInAll) {

					FBMainMenu.InvitationIds.Remove (ParentDetails.ID);

			} else {
				FBMainMenu.AskLifeIds.Remove (ParentDetails.ID);
		
			}


	}
}
