/*
 * A select/deselect-all toggle for the two friend tabs, with one state per tab in ActiveTwoTabs. A
 * click flips the active tab's state, updates the label and raises SelectFriendsEvent for
 * SelectThis rows to handle. Switching tabs through TabSelector.SetBoundsEvent refreshes the
 * label. Opening a popup through FBMainMenu.PopupEvent resets both tabs to selected.
 */
using UnityEngine;

public class SelectAllFriends : MonoBehaviour
{

	public bool[] ActiveTwoTabs;
	public TextMesh SelectText;
	public Texture[] SelectDeselectTextures;

	public delegate void SelectFriends (bool isSelect, bool isAppliedForAll);

	public static event SelectFriends SelectFriendsEvent;

	void OnEnable ()
	{
			FBMainMenu.PopupEvent += PopupEventHandler;
			TabSelector.SetBoundsEvent += HandleSetBoundsEvent;
	}

	void OnDisable ()
	{
			FBMainMenu.PopupEvent -= PopupEventHandler;
			TabSelector.SetBoundsEvent -= HandleSetBoundsEvent;
	}

	/// <summary>
	/// The label names what the next click will do: a true state means everything is selected, so
	/// it reads Deselect All.
	/// </summary>
	private void HandleSetBoundsEvent (int i, Vector2 BoundsInY)
	{
			if (ActiveTwoTabs [i]) {
					if (SelectText) {
							SelectText.text = "Deselect All";
					}
					if (SelectDeselectTextures.Length > 0) {					
		
					}
			} else {
					if (SelectDeselectTextures.Length > 0) {					
		
					}
					if (SelectText) {
							SelectText.text = "Select All";
					}
			}
	}

	void OnMouseUpAsButton ()
	{
		Debug.Log ("Selecting all");
			ActiveTwoTabs [FBMainMenu.ActiveFriendsList] = !ActiveTwoTabs [FBMainMenu.ActiveFriendsList];

			// Tab 0 targets rows with IsExistedInAll and other tabs target the rest, a filter
			// SelectThis applies.
			bool IsApplyForAll = false;
			if (FBMainMenu.ActiveFriendsList == 0) {
					IsApplyForAll = true;
			}
			HandleSetBoundsEvent (FBMainMenu.ActiveFriendsList, Vector2.zero);
			if (SelectFriendsEvent != null) {
					SelectFriendsEvent (ActiveTwoTabs [FBMainMenu.ActiveFriendsList], IsApplyForAll);
			} else {
					Debug.Log ("No Events are there");
			}
	}

	private void PopupEventHandler ()
	{
			ActiveTwoTabs [0] = true;
			ActiveTwoTabs [1] = true;
			if (SelectText) {
					SelectText.text = "DeselectAll";
			}
			if (SelectDeselectTextures.Length > 0) {
			}
	}
}
