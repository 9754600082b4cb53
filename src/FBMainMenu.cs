using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PlayFab;
using PlayFab.ClientModels;

/// <summary>
/// Facebook for the game: logs in and out for the FBLoginButtons, fills the friends popup (tab 0:
/// every friend, to invite; tab 1: friends who play, to ask lives from) and the requests popup
/// (tab 0: friends asking for a life, to send one; tab 1: lives friends sent, to accept), sends
/// the requests and shares, and keeps the friends' pictures by id.
/// </summary>
public class FBMainMenu : MonoBehaviour
{
	public static FBMainMenu Instance;

	public static bool IsFBPopupOpened;
	public static bool IsShareOnLoggedIn;
	public static bool OpenPopupOnLoggedIn;
	public static bool ShouldShowScores;
	public static int ActiveFriendsList;
	public static int ActiveRequestsList;
	public static Dictionary<string, Texture> friendImages = new Dictionary<string, Texture> ();

	public static List<string> InvitationIds = new List<string> ();
	public static List<string> AskLifeIds = new List<string> ();
	public static List<string> SendLifeIds = new List<string> ();
	public static List<string> SendRequestIds = new List<string> ();
	public static List<string> AcceptLifeIds = new List<string> ();
	public static List<string> AcceptRequestIds = new List<string> ();

	public delegate void LoggedIn (bool isLoggedIn);
	public static event LoggedIn LoggedInEvent;
	public delegate void Popup ();
	public static event Popup PopupEvent;
	public delegate void SelectFriend (bool isSelect);
	public static event SelectFriend SelectFriendEvent;

	public int NoOfRequests;

	// The friends popup; its TabSelectors' ScrollAreas hold the two lists, its ClosePopup the scroll camera.
	public GameObject FriendsPopup;
	public GameObject FriendPrefab;		// GetImage + SelectThis
	// Copied for each showing (its ClosePopup has IsRequestPopup and destroys it).
	public GameObject RequestsPopup;
	public GameObject RequestPrefab;	// Request + SelectRequest
	GameObject requestsPopupObj;

	void Awake ()
	{
		Instance = this;
	}

	void OnEnable ()
	{
		FBLoginButton.LoginEvent += LoginEventHandler;
		AskLives.AskLifeEvent += AskLifeEventHandler;
	}

	void OnDisable ()
	{
		FBLoginButton.LoginEvent -= LoginEventHandler;
		AskLives.AskLifeEvent -= AskLifeEventHandler;
	}

	void LoginEventHandler ()
	{
		if (FB.IsLoggedIn) {
			FB.Logout ();
			if (LoggedInEvent != null) {
				LoggedInEvent (false);
			}
			RefreshRequests ();
		} else {
			FB.Login (OnLoggedIn);
		}
	}

	void OnLoggedIn (bool success)
	{
		if (!success) {
			IsShareOnLoggedIn = OpenPopupOnLoggedIn = ShouldShowScores = false;
			return;
		}
		GameStateManager.Username = FB.UserName;
		// Logged in at least once: the settings and result screens drop the earn-coins badge.
		PlayerPrefs.SetInt (StoreManager.FBLOGIN_FIRSTTIME, 1);
		foreach (FBFriend f in FB.Friends) {
			StartCoroutine (LoadPicture (f.id, f.pictureUrl));
		}
		StartCoroutine (LoadPicture (FB.UserId, FB.UserPictureUrl));
		if (LoggedInEvent != null) {
			LoggedInEvent (true);
		}
		RefreshRequests ();

		if (IsShareOnLoggedIn) {
			IsShareOnLoggedIn = false;
			ShareLevelComplete ();
		}
		if (OpenPopupOnLoggedIn) {
			OpenPopupOnLoggedIn = false;
			OpenPopup ();
		}
		if (ShouldShowScores) {
			ShouldShowScores = false;
			if (levelCompleteScriptNSR.obj) {
				levelCompleteScriptNSR.obj.ShowingFriendsProfiles ();
			} else if (levelFailedScriptNSR.obj) {
				levelFailedScriptNSR.obj.ShowingFriendsProfiles ();
			}
		}
	}

	// A friend's picture is kept by id, as GetImage keeps it; the player's own becomes
	// GameStateManager.UserTexture, then the map refreshes.
	IEnumerator LoadPicture (string id, string url)
	{
		WWW www = new WWW (url);
		yield return www;
		if (id != FB.UserId) {
			if (www.error == null && !friendImages.ContainsKey (id)) {
				friendImages.Add (id, www.texture);
			}
		} else {
			GameStateManager.UserTexture = www.texture;
			if (FrozenLvlsCreation.Mee) {
				FrozenLvlsCreation.Mee.unlockLvlsWithFB = true;
			}
		}
	}

	public Texture GetProfilePic (string id)
	{
		Texture pic;
		friendImages.TryGetValue (id, out pic);
		return pic;
	}

	public void OpenPopup ()
	{
		IsFBPopupOpened = true;
		InvitationIds.Clear ();
		AskLifeIds.Clear ();
		FriendsPopup.SetActive (true);
		GameObject[] areas = FriendsPopup.GetComponentInChildren<TabSelector> ().ScrollAreas;
		foreach (GameObject area in areas) {
			foreach (Transform row in area.transform) {
				Destroy (row.gameObject);
			}
		}
		// Friends who play are the ones PlayFab knows.
		PlayFabClientAPI.GetFriendsList (new GetFriendsListRequest { IncludeFacebookFriends = true }, result => {
			List<string> players = result.Friends.ConvertAll (f => f.FacebookInfo.FacebookId);
			int[] count = new int[2];
			foreach (FBFriend f in FB.Friends) {
				AddFriend (areas [0], f, true, count [0]++);
				if (players.Contains (f.id)) {
					AddFriend (areas [1], f, false, count [1]++);
				}
			}
		}, null);
		for (int i = 0; i < areas.Length; i++) {
			areas [i].SetActive (i == ActiveFriendsList);
		}
		FriendsPopup.GetComponentInChildren<ClosePopup> ().ScrollCamera.SetActive (true);
		iTween.MoveTo (FriendsPopup, iTween.Hash ("y", 0, "time", 0.5f));
		if (PopupEvent != null) {
			PopupEvent ();
		}
	}

	// Two friends a row; SelectThis ticks the row (and lists its id) once it starts.
	void AddFriend (GameObject area, FBFriend friend, bool invite, int n)
	{
		GameObject row = (GameObject)Instantiate (FriendPrefab);
		row.transform.parent = area.transform;
		row.transform.localPosition = new Vector3 ((n % 2) * 2.5f, -(n / 2), 0);
		GetImage details = row.GetComponent<GetImage> ();
		details.ID = friend.id;
		details.Name = friend.name;
		details.ImageURL = friend.pictureUrl;
		details.IsExistedInAll = invite;
		if (friendImages.ContainsKey (friend.id)) {
			details.SetProfilePicture ();
		} else {
			StartCoroutine (details.LoadPictureEnumerator ());
		}
	}

	// Tab 0 invites the ticked friends, tab 1 asks them for lives.
	void AskLifeEventHandler ()
	{
		if (ActiveFriendsList == 0 && InvitationIds.Count > 0) {
			FB.AppRequest ("Come and play with me!", InvitationIds.ToArray (), "invite");
		} else if (ActiveFriendsList == 1 && AskLifeIds.Count > 0) {
			FB.AppRequest ("Please send me a life!", AskLifeIds.ToArray (), "asklife");
		}
		if (SelectFriendEvent != null) {
			SelectFriendEvent (false);
		}
		FriendsPopup.GetComponentInChildren<ClosePopup> ().HidePopup ();
	}

	// The lives requests: a friend asking for a life ("asklife") or sending one ("life").
	static List<FBAppRequest> LifeRequests ()
	{
		return FB.AppRequests.FindAll (r => r.data == "asklife" || r.data == "life");
	}

	public void RefreshRequests ()
	{
		NoOfRequests = FB.IsLoggedIn ? LifeRequests ().Count : 0;
		foreach (FBMessageButton button in FindObjectsOfType (typeof(FBMessageButton))) {
			button.GotMessages ();
		}
	}

	public void ShowRequests ()
	{
		IsFBPopupOpened = true;
		ActiveRequestsList = 0;
		SendLifeIds.Clear ();
		SendRequestIds.Clear ();
		AcceptLifeIds.Clear ();
		AcceptRequestIds.Clear ();
		requestsPopupObj = (GameObject)Instantiate (RequestsPopup);
		GameObject[] areas = requestsPopupObj.GetComponentInChildren<TabSelector> ().ScrollAreas;
		int[] count = new int[2];
		foreach (FBAppRequest r in LifeRequests ()) {
			int tab = r.data == "asklife" ? 0 : 1;
			GameObject row = (GameObject)Instantiate (RequestPrefab);
			row.transform.parent = areas [tab].transform;
			row.transform.localPosition = new Vector3 (0, -1.5f * count [tab]++, 0);
			Request details = row.GetComponent<Request> ();
			details.UserID = r.fromId;
			details.RequestID = r.id;
			details.IsExistedToSent = tab == 0;
			details.NameText.text = r.fromName;
			details.InfoText.text = tab == 0 ? "asks for a life" : "sent you a life";
			details.ProfilePic.material.mainTexture = GetProfilePic (r.fromId);
		}
		areas [0].SetActive (true);
		areas [1].SetActive (false);
		requestsPopupObj.GetComponentInChildren<ClosePopup> ().ScrollCamera.SetActive (true);
	}

	// Sends a life to each ticked asker, takes the ticked lives, and answers those requests.
	public void SendOrAcceptLives ()
	{
		if (SendLifeIds.Count > 0) {
			FB.AppRequest ("Here is a life for you!", SendLifeIds.ToArray (), "life");
		}
		if (AcceptLifeIds.Count > 0) {
			CountTimer.Instance.AddLives (AcceptLifeIds.Count);
		}
		foreach (string id in SendRequestIds) {
			FB.DeleteRequest (id);
		}
		foreach (string id in AcceptRequestIds) {
			FB.DeleteRequest (id);
		}
		SendLifeIds.Clear ();
		SendRequestIds.Clear ();
		AcceptLifeIds.Clear ();
		AcceptRequestIds.Clear ();
		RefreshRequests ();
		requestsPopupObj.GetComponentInChildren<ClosePopup> ().HidePopup ();
	}

	public void ShareLevelComplete ()
	{
		FB.Share ("Level " + MironoLevelParserXML.currentLevel + " complete!", "I scored " + SliderControlHorizontal.CurrentPlayerLevelScore + ". Can you beat it?", null);
	}

	public void ShareOnBeat ()
	{
		FB.Share ("I beat " + SliderControlHorizontal.beatedPersonName + "!", "I scored " + SliderControlHorizontal.CurrentPlayerLevelScore + " on level " + MironoLevelParserXML.currentLevel + ".", null);
	}

	public void InviteShare ()
	{
		FB.Share ("Come and play with me!", "Join me and let's play together.", null);
	}
}
