/*
 * Runs the level map's Facebook features. The constructor resets the static state of FB,
 * PlayFabClientAPI and FBMainMenu. It then loads a LevelSelection scene with an exit page, the
 * FBMainMenu, a two-tab friends popup and prefabs for friend rows and the requests popup. Tests
 * add friends and app requests to FB, tap components through Host.Click and Host.Run, and read
 * back the static id lists, sent requests, labels and PlayerPrefs. Map builds a ten-level map to
 * check where friends' pictures land, and Serve answers picture downloads from a local HTTP
 * listener.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using PlayFab;
using PlayFab.ClientModels;
using UnityEngine;
using Xunit;

public class SocialTests : SceneTest
{
	FBMainMenu menu;
	GameObject friends, invitePage, scrollCam;
	/// <summary>
	/// The friends popup's two scroll areas: index 0 lists every friend, index 1 those who play.
	/// Row takes this index.
	/// </summary>
	GameObject[] areas;
	TabSelector[] tabs;
	SelectAllFriends selectAll;

	// The map's Facebook parts: the menu, the exit page, the friends popup and the row and
	// request-popup prefabs.
	public SocialTests()
	{
		FB.Reset();
		PlayFabClientAPI.Reset();
		FBMainMenu.friendImages.Clear();
		// These statics outlive a test, so they are reset before the scene loads.
		FBMainMenu.IsFBPopupOpened = FBMainMenu.IsShareOnLoggedIn = FBMainMenu.OpenPopupOnLoggedIn = false;
		FBMainMenu.ActiveFriendsList = 0;
		FB.UserName = "Ann Lee";
		// An empty picture URL, so no download starts unless a test sets one.
		FB.UserPictureUrl = "";
		GameStateManager.UserTexture = null;
		Load("LevelSelection", () => {
			ExitPage exit = Add<ExitPage>("Exit");
			exit.InvitePage = invitePage = Obj("Invite", exit.gameObject);
			// The invite page and the scroll camera start hidden; the tests check that they are
			// shown and then hidden again.
			invitePage.SetActive(false);
			scrollCam = Obj("ScrollCam");
			scrollCam.SetActive(false);
			menu = Add<FBMainMenu>("FB");
			menu.FriendsPopup = friends = Obj("Friends");
			// areas is assigned inline so Row can search it later; Tabs adds the close button and
			// one TabSelector per area.
			tabs = Tabs(friends, areas = new[] { Obj("All", friends), Obj("Playing", friends) }, false);
			selectAll = Add<SelectAllFriends>("SelectAll", friends);
			// SelectAll gets one flag per tab, a label and no textures.
			selectAll.ActiveTwoTabs = new bool[2];
			selectAll.SelectText = Text("T", selectAll.gameObject);
			selectAll.SelectDeselectTextures = new Texture[0];
			Add<AskLives>("Ask", friends);

			GetImage img = Add<GetImage>("FriendRow");
			img.NameText = Text("Name", img.gameObject);
			img.FriendImg = Add<MeshRenderer>("Pic", img.gameObject);
			SelectThis st = img.gameObject.AddComponent<SelectThis>();
			st.ParentDetails = img;
			st.Tick = Obj("Tick", img.gameObject);
			// This row becomes the prefab FBMainMenu copies for each friend; its GetImage carries
			// the ID that Row matches on.
			menu.FriendPrefab = Host.Prefab(img.gameObject);

			GameObject req = Obj("Requests");
			// The requests popup gets the same close button and two tabs, marked as a request
			// popup, over its Send and Accept areas.
			Tabs(req, new[] { Obj("Send", req), Obj("Accept", req) }, true);
			LivesHandler lh = Add<LivesHandler>("SendBtn", req);
			lh.gameObject.AddComponent<MeshRenderer>();
			Text("Text", lh.gameObject, "Send");
			// As a prefab, each ShowRequests makes a new copy; RequestsPopup finds that copy
			// through its LivesHandler.
			menu.RequestsPopup = Host.Prefab(req);
			Request r = Add<Request>("RequestRow");
			r.NameText = Text("Name", r.gameObject);
			r.InfoText = Text("Info", r.gameObject);
			r.ProfilePic = Add<MeshRenderer>("Pic", r.gameObject);
			SelectRequest sr = r.gameObject.AddComponent<SelectRequest>();
			sr.ParentDetails = r;
			sr.Tick = Obj("Tick", r.gameObject);
			menu.RequestPrefab = Host.Prefab(r.gameObject);
		});
		// One frame lets the scene's components run before any test acts.
		Host.Frame();
	}

	/// <summary>
	/// Tab i points at area i. The close button hides the popup and the shared scroll camera. With
	/// requests true it is the kind that destroys its popup, as the closing test checks.
	/// </summary>
	TabSelector[] Tabs(GameObject popup, GameObject[] scrollAreas, bool requests)
	{
		ClosePopup close = Add<ClosePopup>("Close", popup);
		close.Popup = popup;
		close.ScrollCamera = scrollCam;
		close.IsRequestPopup = requests;
		TabSelector[] t = new TabSelector[2];
		for (int i = 0; i < 2; i++) {
			t[i] = Add<TabSelector>("Tab" + i, popup);
			t[i].ScrollAreas = scrollAreas;
			t[i].CurrentArea = i;
			t[i].IsRequestsPopup = requests;
		}
		return t;
	}

	/// <summary>
	/// Every login button gets a label TextMesh, and set adjusts its flags before the first frame
	/// runs.
	/// </summary>
	static FBLoginButton Button(string name, Action<FBLoginButton> set)
	{
		FBLoginButton b = Add<FBLoginButton>(name);
		b.LoginText = Text("Label", b.gameObject);
		set(b);
		return b;
	}

	/// <summary>
	/// A click followed by 0.6 s of frames, which the tests wait for the login, popup or request to
	/// settle.
	/// </summary>
	static void Tap(Component c, float wait = 0.6f) { Host.Click(c.gameObject); Host.Run(wait); }

	/// <summary>
	/// Every friend is on Facebook. Only a playing friend is also a PlayFab friend, linked by
	/// FacebookId, which puts it on the Playing tab.
	/// </summary>
	static void Friend(string id, bool plays)
	{
		FB.Friends.Add(new FBFriend { id = id, name = "Friend " + id });
		if (plays) PlayFabClientAPI.Friends.Add(new FriendInfo { FacebookInfo = new UserFacebookInfo { FacebookId = id } });
	}

	/// <summary>
	/// The requests popup is the parent of its LivesHandler; these tests have at most one such
	/// popup open.
	/// </summary>
	static GameObject RequestsPopup() { return UnityEngine.Object.FindObjectOfType<LivesHandler>().transform.parent.gameObject; }

	/// <summary>
	/// Returns the request popup's tab whose CurrentArea is i, or null if there is none.
	/// </summary>
	static TabSelector RequestTab(int i)
	{
		foreach (TabSelector t in RequestsPopup().GetComponentsInChildren<TabSelector>())
			if (t.CurrentArea == i) return t;
		return null;
	}

	/// <summary>
	/// Returns component T from the row in the given area whose GetImage ID equals id, or null if
	/// none matches.
	/// </summary>
	T Row<T>(int area, string id) where T : Component
	{
		foreach (T c in areas[area].GetComponentsInChildren<T>())
			if (c.GetComponent<GetImage>().ID == id) return c;
		return null;
	}

	[Fact]
	public void LoginButtonsLogInActAndRelabel()
	{
		FBLoginButton connect = Button("Connect", b => { });
		FBLoginButton lives = Button("Lives", b => { b.IsAskForLives = b.ShouldBeActive = true; });
		FBLoginButton share = Button("Share", b => { b.IsShare = b.ShouldBeActive = true; });
		FBLoginButton invite = Button("Invite", b => { b.InviteOnly = b.ShouldBeActive = true; });
		Host.Frame();
		// Before log-in the buttons read Connect and Get Lives, and the share label is empty.
		Assert.Equal(new[] { "Connect", "Get Lives", "" }, new[] { connect.LoginText.text, lives.LoginText.text, share.LoginText.text });

		// Get Lives while logged out logs in, then opens the friends popup.
		Tap(lives);
		Assert.True(FB.IsLoggedIn);
		Assert.Equal("Ann Lee", GameStateManager.Username);
		// Once logged in, the connect button hides itself and the share label changes.
		Assert.False(connect.gameObject.activeSelf);
		Assert.Equal("Share It", share.LoginText.text);
		Assert.True(FBMainMenu.IsFBPopupOpened);

		Tap(friends.GetComponentInChildren<ClosePopup>());
		Tap(share);
		// Exactly one share is made, titled with the current level.
		Assert.Equal("Level " + MironoLevelParserXML.currentLevel + " complete!", Assert.Single(FB.Shares).title);
		Tap(invite);
		Assert.True(invitePage.activeSelf);
	}

	[Fact]
	public void TickingFriendsFillsTheListsAndSelectAllKeepsToItsTab()
	{
		// Thirteen friends, of whom f0 and f1 play.
		for (int i = 0; i < 13; i++) Friend("f" + i, i < 2);
		FB.Login(null);
		menu.OpenPopup();
		Host.Frame();
		// Opening the popup puts all 13 friends in the invitation list; the ask list fills only
		// when the Playing tab opens.
		Assert.Equal(13, FBMainMenu.InvitationIds.Count);
		Assert.Empty(FBMainMenu.AskLifeIds);

		// y starts at -1, so a value read later shows the event fired.
		Vector2 bounds = new Vector2(0, -1);
		TabSelector.SetBounds seen = (i, b) => bounds = b;
		TabSelector.SetBoundsEvent += seen;
		Tap(tabs[1]);
		Assert.Equal(0, bounds.y);
		Assert.Equal(new[] { "f0", "f1" }, FBMainMenu.AskLifeIds);
		Tap(Row<SelectThis>(1, "f0"));
		Assert.Equal(new[] { "f1" }, FBMainMenu.AskLifeIds);
		// Select All on the Playing tab clears only the ask list; the 13 invitations stay.
		Tap(selectAll);
		Assert.Empty(FBMainMenu.AskLifeIds);
		Assert.Equal("Select All", selectAll.SelectText.text);
		Assert.Equal(13, FBMainMenu.InvitationIds.Count);

		// The area is moved away, so switching back shows its position reset to 0.
		areas[0].transform.localPosition = new Vector3(0, 3, 0);
		Tap(tabs[0]);
		TabSelector.SetBoundsEvent -= seen;
		// The All tab reports 0.5 as its bound, where the Playing tab reported 0.
		Assert.Equal(0.5f, bounds.y);
		Assert.Equal(0, areas[0].transform.localPosition.y);
		// Back on the All tab, where every friend is still ticked, the button offers Deselect All.
		Assert.Equal("Deselect All", selectAll.SelectText.text);
	}

	[Fact]
	public void RequestsAreCountedAndLivesSentOrAccepted()
	{
		PlayerPrefs.SetInt("GameLifes", 3);
		Add<CountTimer>("Lives");
		FB.Login(null);
		FB.AppRequests.Add(new FBAppRequest { id = "r1", fromId = "a", fromName = "Al", data = "asklife" });
		FB.AppRequests.Add(new FBAppRequest { id = "r2", fromId = "b", fromName = "Bo", data = "asklife" });
		// Two asklife requests and one life request; the counter counts all three.
		FB.AppRequests.Add(new FBAppRequest { id = "r3", fromId = "c", fromName = "Cy", data = "life" });
		FBMessageButton messages = Add<FBMessageButton>("Messages");
		messages.CounterTxt = Text("Count", messages.gameObject);
		Host.Frame();
		Assert.Equal("3", messages.CounterTxt.text);

		Tap(messages);
		LivesHandler send = UnityEngine.Object.FindObjectOfType<LivesHandler>();
		SelectRequest[] rows = RequestsPopup().GetComponentsInChildren<SelectRequest>();
		// The Send tab lists only the two asklife rows.
		Assert.Equal(2, rows.Length);
		Tap(rows[0]);
		Assert.Equal(new[] { "a" }, FBMainMenu.SendLifeIds);
		Tap(RequestTab(1));
		// On the Accept tab the action button relabels itself.
		Assert.Equal("Accept", send.transform.FindChild("Text").GetComponent<TextMesh>().text);
		Tap(RequestsPopup().GetComponentInChildren<SelectRequest>());
		Assert.Equal(new[] { "c" }, FBMainMenu.AcceptLifeIds);

		// One tap both sends a life to the ticked asker and accepts the ticked life. That gives 3
		// + 1 = 4 lives, removes r1 and r3, leaves r2 and sets the counter to 1.
		Tap(send);
		FBSentRequest sent = Assert.Single(FB.SentRequests);
		Assert.Equal(new[] { "a" }, sent.to);
		Assert.Equal("life", sent.data);
		Assert.Equal(4, PlayerPrefs.GetInt("GameLifes"));
		Assert.Equal("r2", Assert.Single(FB.AppRequests).id);
		Assert.Equal("1", messages.CounterTxt.text);
		// Unity's overloaded == makes a destroyed object compare equal to null, so this shows the
		// popup was destroyed.
		Assert.True(send == null);
	}

	static GameObject Pointer(GameObject parent)
	{
		// A pointer with a picture renderer and a background child, the names the tests look up on
		// the map.
		GameObject p = Obj("LS_pointer", parent);
		p.AddComponent<FBFriendLevelSelection>().ProfilePic = p.AddComponent<MeshRenderer>();
		Obj("LS_pointerBG", p);
		return p;
	}

	// A map of ten levels: one set of buttons with their number and picture pointer.
	static FrozenLvlsCreation Map()
	{
		// Ten levels, matching the ten buttons in the set prefab.
		FrozenLvlsCreation.totallevels = 10;
		FrozenLvlsCreation map = null;
		Load("LevelSelection", () => {
			Add<TargetBoard>("TargetBoard");
			Add<gameConfigs>("gameConfigs");
			Add<FBMainMenu>("FB");
			map = Add<FrozenLvlsCreation>("Main Camera");
			map.allLevels = Obj("allLevels").transform;
			GameObject set = Host.Prefab(Obj("set")), levels = Obj("Levels", set);
			// Text returns the button's lvlNumber mesh, so its parent is the button that the
			// pointer is put under.
			for (int j = 0; j < 10; j++) Pointer(Text("lvlNumber", Obj("b" + j, levels)).transform.parent.gameObject);
			// The same set prefab fills all four slots.
			map.Levelset = new[] { set, set, set, set };
			map.LevelObjset = new[] { Host.Prefab(Obj("scenery")) };
			// One scenery prefab is reused for the base object and the water effect.
			map.levelBaseObjSet = map.waterEffect = map.LevelObjset[0];
			map.lvlEndPieceClouds = map.shutterTop = map.shutterDown = Obj("shutter");
			map.MovingIcon = Pointer(Obj("marker"));
		});
		Host.Frame();
		return map;
	}

	[Fact]
	public void FriendPicturesLoadAreKeptByIdAndShowOnTheMap()
	{
		// Serve returns the base URL of a local server that answers any path with four fixed
		// bytes.
		HttpListener server = Serve(out string url);
		FB.UserPictureUrl = url + "me.png";
		FB.Friends.Add(new FBFriend { id = "f1", name = "Christopher", pictureUrl = url + "f1.png" });
		PlayFabClientAPI.Friends.Add(new FriendInfo { FriendPlayFabId = "p1", FacebookInfo = new UserFacebookInfo { FacebookId = "f1", FullName = "Christopher" } });
		// The map reads the friend's saved stars entry; the test expects the picture on Level3.
		PlayFabClientAPI.FriendData["p1"] = new Dictionary<string, string> { { StoreManager.levelstarsStr, "3320" } };
		// DontDestroy keeps PlayFabInit alive across the map's scene load.
		Add<PlayFabInit>("PlayFab").gameObject.AddComponent<DontDestroy>();
		Tap(Button("Connect", b => { }));
		menu.OpenPopup();
		GetImage row = areas[0].GetComponentInChildren<GetImage>();
		// Up to 500 frames with 5 ms sleeps wait until both the player's picture and the friend's
		// have arrived.
		for (int i = 0; i < 500 && (GameStateManager.UserTexture == null || row.FriendImg.material.mainTexture == null); i++) { Host.Frame(); Thread.Sleep(5); }
		// The friend's name is cut to eight characters.
		Assert.Equal("Christop", row.NameText.text);
		Assert.NotNull(row.FriendImg.material.mainTexture);
		Assert.True(FBMainMenu.friendImages.ContainsKey("f1"));

		// The map, loaded next, shows the friend at level 3 and the player on the marker.
		FrozenLvlsCreation map = Map();
		server.Stop();
		// The map names the buttons Level<n>; the friend's pointer is under Level3 in the first
		// set.
		Renderer pic = map.Levelssets[0].transform.FindChild("Levels").FindChild("Level3").FindChild("LS_pointer").GetComponent<FBFriendLevelSelection>().ProfilePic;
		Assert.NotNull(pic.material.mainTexture);
		Assert.Same(FBMainMenu.friendImages["f1"], pic.material.mainTexture);
		// The player's own picture goes on the moving marker.
		Assert.Same(GameStateManager.UserTexture, map.MovingIcon.GetComponent<FBFriendLevelSelection>().ProfilePic.material.mainTexture);
	}

	[Fact]
	public void ClosingAPopupHidesTheInvitePageAndScrollerAndDestroysARequestPopup()
	{
		FB.Login(null);
		// The invite page is opened first, so closing can be seen to hide it.
		ExitPage.Obj.ShowInviteOnly();
		// ShowRequests turns the scroll camera on.
		menu.ShowRequests();
		Assert.True(scrollCam.activeSelf);
		GameObject popup = RequestsPopup();
		Tap(popup.GetComponentInChildren<ClosePopup>());
		Assert.False(invitePage.activeSelf);
		Assert.False(scrollCam.activeSelf);
		Assert.False(FBMainMenu.IsFBPopupOpened);
		// The request popup was destroyed, not just hidden.
		Assert.True(popup == null);

		menu.OpenPopup();
		Tap(friends.GetComponentInChildren<ClosePopup>());
		// The friends popup is kept and moved to y = 30 instead.
		Assert.True(friends != null);
		Assert.Equal(30, friends.transform.position.y, 2);
	}

	// Asking goes to the ticked friends of the open tab only, and the ticks are cleared after.
	[Fact]
	public void AskLivesAsksTheTickedPlayersOrInvitesByTab()
	{
		// p plays and q does not.
		Friend("p", true);
		Friend("q", false);
		FB.Login(null);
		menu.OpenPopup();
		Host.Frame();
		// On the Playing tab the request goes only to the ticked player p as asklife, and the ids
		// are cleared afterwards.
		Tap(tabs[1]);
		Tap(friends.GetComponentInChildren<AskLives>());
		FBSentRequest asked = Assert.Single(FB.SentRequests);
		Assert.Equal(new[] { "p" }, asked.to);
		Assert.Equal("asklife", asked.data);
		Assert.Empty(FBMainMenu.AskLifeIds);

		menu.OpenPopup();
		Host.Frame();
		Tap(tabs[0]);
		// Unticking p on the All tab leaves q, who is asked as an invite.
		Tap(Row<SelectThis>(0, "p"));
		Tap(friends.GetComponentInChildren<AskLives>());
		Assert.Equal(new[] { "q" }, FB.SentRequests[1].to);
		Assert.Equal("invite", FB.SentRequests[1].data);
	}

	// Accepted lives stop at 5; unticked requests and invitations are neither answered nor
	// counted as lives; logging out relabels the buttons and empties the counter.
	[Fact]
	public void AcceptedLivesStopAtFiveAndLogOutClearsTheCounter()
	{
		// Starting at 4 lives, two accepted lives would make 6, but the count stops at 5.
		PlayerPrefs.SetInt("GameLifes", 4);
		Add<CountTimer>("Lives");
		FBLoginButton connect = Button("Connect", b => { b.ShouldBeActive = true; });
		FBMessageButton messages = Add<FBMessageButton>("Messages");
		messages.CounterTxt = Text("Count", messages.gameObject);
		FB.AppRequests.Add(new FBAppRequest { id = "r1", fromId = "a", data = "life" });
		FB.AppRequests.Add(new FBAppRequest { id = "r2", fromId = "b", data = "life" });
		FB.AppRequests.Add(new FBAppRequest { id = "r3", fromId = "c", data = "asklife" });
		FB.AppRequests.Add(new FBAppRequest { id = "r4", fromId = "d", data = "invite" });
		Tap(connect);
		Assert.Equal("Disconnect", connect.LoginText.text);
		// The counter is 3: two life requests and one asklife; the invite is not counted.
		Assert.Equal("3", messages.CounterTxt.text);

		menu.ShowRequests();
		Host.Frame();
		Tap(RequestTab(1));
		// Every row on the Accept tab is ticked.
		foreach (SelectRequest r in RequestsPopup().GetComponentsInChildren<SelectRequest>()) Tap(r);
		Tap(UnityEngine.Object.FindObjectOfType<LivesHandler>());
		Assert.Equal(5, PlayerPrefs.GetInt("GameLifes"));
		// Accepting lives sends no request.
		Assert.Empty(FB.SentRequests);
		// The accepted r1 and r2 are removed; r3 and r4 remain.
		Assert.Equal(new[] { "r3", "r4" }, FB.AppRequests.ConvertAll(r => r.id));

		// Logging out relabels the button and sets the counter to 0.
		Tap(connect);
		Assert.False(FB.IsLoggedIn);
		Assert.Equal("Connect", connect.LoginText.text);
		Assert.Equal("0", messages.CounterTxt.text);
	}

	// Serves a few bytes as a picture on a free port of this machine.
	static HttpListener Serve(out string url)
	{
		// Port 0 picks a free port; the probe is stopped at once so HttpListener can take it.
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		HttpListener server = new HttpListener();
		server.Prefixes.Add(url = "http://127.0.0.1:" + port + "/");
		server.Start();
		// A background thread answers each request with the same four bytes. Once the listener
		// stops, GetContext throws and the catch ends the loop.
		new Thread(() => {
			try {
				while (true) {
					HttpListenerContext c = server.GetContext();
					c.Response.OutputStream.Write(new byte[] { 137, 80, 78, 71 }, 0, 4);
					c.Response.Close();
				}
			} catch (Exception) { }
		}) { IsBackground = true }.Start();
		return server;
	}
}
