/*
 * Runs the level-complete and level-failed screens frame by frame. The constructor resets the
 * static state of FB, PlayFabClientAPI and PlayGameServices and builds the objects kept across
 * scenes. A test may log in a player with one playing friend. Game then stores the level and
 * score, and Complete or Fail registers and loads a builder for the screen. Page fills every
 * public GameObject and TextMesh field of the screen scripts with hidden parts. The asserts read
 * texts, scales, PlayerPrefs and the recorded service calls after Host.Run or a click. Dispose
 * loads another scene and destroys the kept object so the next test starts empty.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading.Tasks;
using PlayFab;
using PlayFab.ClientModels;
using UnityEngine;
using Xunit;
using Pgs = Prime31.PlayGameServices;

/// <summary>
/// The level complete and level failed screens, friends' scores, the beat-a-friend pop-up and
/// the achievements (issue 7), run through the screens' own scripts frame by frame.
/// </summary>
public class ResultsTests : SceneTest, IDisposable
{
	levelCompleteScriptNSR lc;
	levelFailedScriptNSR lf;
	LcFBShare share;
	FriendsList friends;
	/// <summary>
	/// The object that outlives scene loads; Dispose destroys it.
	/// </summary>
	GameObject keep;
	/// <summary>
	/// Separate textures so Assert.Same can tell which picture a renderer got.
	/// </summary>
	Texture bobPic = new Texture2D(), myPic = new Texture2D();

	// What the loading scene leaves alive; a logged-out player, no friends, no saved scores.
	public ResultsTests()
	{
		FB.Reset();
		PlayFabClientAPI.Reset();
		FBMainMenu.friendImages.Clear();
		Pgs.UnlockedAchievements.Clear(); Pgs.SubmittedScores.Clear(); Pgs.LeaderboardsShown.Clear();
		Pgs.SignedIn = false; Pgs.AuthenticateCalls = Pgs.AchievementsShown = 0;
		// Both flags are statics that outlive a test, so they are reset here; the beaten flag is
		// also checked by the tests.
		LController.ChallengeMode = levelCompleteScriptNSR.IsFBscoreBeated = false;
		gameConfigs.ForMobile = true;
		// Twenty levels known to the game; one test lowers this to 3, so that the three saved
		// bests cover every level.
		FrozenLvlsCreation.totallevels = 20;
		keep = Obj("Keep");
		keep.AddComponent<gameConfigs>();
		// The board object is a child of keep, so destroying keep removes it too.
		keep.AddComponent<TargetBoard>().board = Obj("board", keep);
		keep.AddComponent<FadeImage>();
		keep.AddComponent<ListenerClass>();
		keep.AddComponent<PlayFabHandler>();
		keep.AddComponent<PlayFabInit>();
	}

	// Leaves the static events (Host.Reset sends nothing).
	public void Dispose()
	{
		// Switching to a scene none of the tests build replaces the screen. Destroying keep and
		// running a frame then removes what was kept.
		Application.LoadLevel("Closed");
		UnityEngine.Object.Destroy(keep);
		Host.Frame();
	}

	// A logged-in player (Ann) with one friend who plays: Bob, with the given saved data.
	void LogIn(params string[] bobData)
	{
		FB.IsLoggedIn = true;
		GameStateManager.Username = "Ann Lee";
		GameStateManager.UserTexture = myPic;
		// Pictures are looked up by Facebook id, so the friend's texture goes under 200, the same
		// as FacebookId below.
		FBMainMenu.friendImages["200"] = bobPic;
		PlayFabClientAPI.Friends.Add(new FriendInfo { FriendPlayFabId = "pf200", FacebookInfo = new UserFacebookInfo { FacebookId = "200", FullName = "Bob Stone" } });
		Dictionary<string, string> data = new Dictionary<string, string>();
		// bobData is read as key/value pairs: ("level6", "700", "PushTag", "tok200") gives level6
		// = 700 and PushTag = tok200. An odd count would index past the end.
		for (int i = 0; i < bobData.Length; i += 2) data[bobData[i]] = bobData[i + 1];
		PlayFabClientAPI.FriendData["pf200"] = data;
	}

	// Adds the script and fills its object and TextMesh fields with hidden (scale 0) parts.
	static T Page<T>(string name) where T : Component
	{
		// Only public instance fields of type GameObject or TextMesh are filled, each with its own
		// child named after the field.
		T c = Add<T>(name);
		foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (f.FieldType != typeof(GameObject) && f.FieldType != typeof(TextMesh)) continue;
			GameObject part = Obj(f.Name, c.gameObject);
			// A MeshRenderer and zero scale on each part mean a script that shows the part can be
			// seen through localScale.x, which Scale reads.
			part.AddComponent<MeshRenderer>();
			part.transform.localScale = Vector3.zero;
			// The cast to object gives both branches of the conditional one type.
			f.SetValue(c, f.FieldType == typeof(TextMesh) ? (object)part.AddComponent<TextMesh>() : part);
		}
		return c;
	}

	// The game scene that ends with this level and score.
	static void Game(int level, int score)
	{
		// Level and score are set before the scene loads, so the screen scripts find them when
		// they start.
		MironoLevelParserXML.currentLevel = level;
		TargetBoard.obj.LevelNo = level;
		Add<GameManager>("Board").score = score;
	}

	// The parts both screens share: camera, sound, the friends' strip and the Facebook menu.
	void Common()
	{
		Add<Camera>("Camera");
		RPlayer rp = Add<RPlayer>("Sound");
		rp.PlayMusicDefault = false;
		rp.MUSICSOURCE = rp.gameObject.AddComponent<AudioSource>();
		Add<FBMainMenu>("FB");
		friends = Add<FriendsList>("Friends");
		friends.scrollcamera = Obj("ScrollCam");
		FBFriendLevelSelection pic = Add<FBFriendLevelSelection>("Pic");
		pic.ProfilePic = pic.gameObject.AddComponent<MeshRenderer>();
		Text("NameScore", pic.gameObject);
		// The picture row becomes a prefab that the friends list copies for each friend; the tests
		// count those copies as children.
		friends.profilePic = Host.Prefab(pic.gameObject);
	}

	levelCompleteScriptNSR Complete(int level, int score, int stars = 3)
	{
		// The star count is set on bar before the scene loads.
		bar.StarCount = stars;
		Game(level, score);
		Load("LevelCompleteNew", () => {
			Common();
			Obj("congratsBoosterUnlocked");
			lc = Page<levelCompleteScriptNSR>("LevelComplete");
			// The Animator is added to the part that Page has just created.
			lc.lvlCompleteCharAnimator = lc.lvlCompleteChar.AddComponent<Animator>();
			share = Page<LcFBShare>("FBShare");
			// Page gave MyProfilepic a MeshRenderer; that renderer becomes the picture slot of the
			// player's own profile.
			share.MyProfilepic.AddComponent<FBFriendLevelSelection>().ProfilePic = share.MyProfilepic.GetComponent<MeshRenderer>();
			Page<AsyncLoading>("Loading");
			Add<PlusButtonsAPIExample>("Plus");
		});
		// lc is set by the builder during the load.
		return lc;
	}

	/// <summary>
	/// 0 is the hidden state Page leaves; the tests assert 1 or other values for parts the scripts
	/// have scaled.
	/// </summary>
	static float Scale(GameObject go) { return go.transform.localScale.x; }

	// ---- the jobs ----

	[Fact]
	public void LevelComplete_CountsScore_SavesBest_PushesTotal_AndNextOpensMap()
	{
		LogIn();
		PlayerPrefsX.SetIntArray("HighScore", new[] { 1000, 800, 1200 });
		Complete(3, 1500, 2);
		// After 1.6 s the score is still counting up, so the shown number lies between 1 and 1499.
		Host.Run(1.6f);
		int shown = int.Parse(lc.levelTotalScore.text);
		Assert.InRange(shown, 1, 1499);
		// At 4 s in total the count has reached the final score.
		Host.Run(2.4f);
		Assert.Equal("1500", lc.levelTotalScore.text);
		Assert.Equal(1500, PlayerPrefsX.GetIntArray("HighScore")[2]);
		Assert.Equal("1500", PlayFabClientAPI.UserData["level3"]);
		Assert.Equal("BEST SCORE 1500", lc.levelBestScore.text);
		// The bests with level 3 replaced by the new 1500 give 1000 + 800 + 1500 = 3300, submitted
		// once.
		Assert.Equal(new long[] { 1000 + 800 + 1500 }, Pgs.SubmittedScores);
		Assert.Equal("Level 3", lc.lvlNumber.text);
		Assert.Equal("AWESOME", lc.LCPraisingWord.text);
		// Two stars: at this moment the first star is full, the second is at 0.7 and the third has
		// not been touched.
		Assert.Equal(1, Scale(lc.LCStar1));
		Assert.Equal(0.7f, Scale(lc.LCStar2), 3);
		Assert.Equal(0, Scale(lc.LCStar3));
		Host.Click(lc.nextBtnLevelCom);
		Host.Frame();
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void LevelComplete_WithEveryLevelScored_PushesTheWholeTotal()
	{
		FrozenLvlsCreation.totallevels = 3;
		PlayerPrefsX.SetIntArray("HighScore", new[] { 1000, 800, 1200 });
		Complete(3, 1500);
		Host.Frame();
		Assert.Equal(new long[] { 1000 + 800 + 1500 }, Pgs.SubmittedScores);
		Assert.Empty(Host.Errors);
	}

	/// <summary>
	/// Challenge levels are numbered from 1000, so 1003 shows as Level 4 (1003 - 999). The unlock
	/// count grows only when the newest challenge is won.
	/// </summary>
	[Theory]
	[InlineData(1003, 4, 5, 50)]	// the newest challenge: the next one opens
	[InlineData(1001, 5, 5, 50)]	// a replay opens nothing
	[InlineData(1012, 13, 14, 100)]	// from challenge 11 on: 100 coins
	public void ChallengeComplete_ShowsItsNumber_UnlocksNext_AndPays(int level, int unlocked, int after, int coins)
	{
		LController.ChallengeMode = true;
		PlayerPrefs.SetInt(StoreManager.levelsUnlockedDaillyChallenge, unlocked);
		PlayerPrefs.SetInt(StoreManager.KEY_COINS, 10);
		Complete(level, 700);
		Host.Frame();
		Assert.Equal("Level " + (level - 999), lc.lvlNumber.text);
		Assert.Equal(after, PlayerPrefs.GetInt(StoreManager.levelsUnlockedDaillyChallenge));
		Assert.Equal(10 + coins, PlayerPrefs.GetInt(StoreManager.KEY_COINS));
		Assert.False(lc.levelBestScore.gameObject.activeSelf);
		// Challenge scores are not written to the HighScore array, and the best-score text is
		// hidden.
		Assert.Empty(PlayerPrefsX.GetIntArray("HighScore"));
		Assert.Empty(Host.Errors);
	}

	/// <summary>
	/// Each listed level has its own unlock flag and a child of the screen named after its booster.
	/// </summary>
	[Theory]
	[InlineData(5, "IsLolipopUnlocked", "lolipop_pwr")]
	[InlineData(7, "IsChacoplusUnlocked", "chacoplus_pwr")]
	[InlineData(9, "IsGridUnlocked", "grid_pwr")]
	[InlineData(11, "IsMagicUnlocked", "magic_pwr")]
	[InlineData(12, "IsSwapUnlocked", "swap_pwr")]
	public void BoosterLevel_FirstWinUnlocksAndReveals_ReplayDoesNot(int level, string flag, string booster)
	{
		Complete(level, 500);
		Host.Run(5.5f);
		Assert.Equal(1, PlayerPrefs.GetInt(flag));
		Assert.Equal(1, Scale(lc.boosterunlock));
		Assert.Equal(1, Scale(lc.transform.FindChild(booster).gameObject));

		// The flag is already set the second time, so boosterUnlocked stays false and the panel
		// keeps scale 0.
		Complete(level, 600);
		Host.Run(5.5f);
		Assert.False(lc.boosterUnlocked);
		Assert.Equal(0, Scale(lc.boosterunlock));
		Assert.Empty(Host.Errors);
	}

	levelFailedScriptNSR Fail(int level, int score)
	{
		Game(level, score);
		Load("levelFailedScene", () => {
			Common();
			lf = Page<levelFailedScriptNSR>("LevelFailed");
			lf.lvlFailCharAnimController = lf.lvlFailChar.AddComponent<Animator>();
		});
		return lf;
	}

	[Fact]
	public void LevelFailed_ShowsLevel_SavesBetterScore_AndFriendsScores()
	{
		// The friend's saved level4 score is what the strip shows under the friend's first name.
		LogIn("level4", "600");
		PlayerPrefsX.SetIntArray("HighScore", new[] { 0, 0, 0, 500 });
		Fail(4, 900);
		Host.Run(1.1f);
		Assert.Equal("Level 4", lf.levelText.text);
		Assert.Equal(900, PlayerPrefsX.GetIntArray("HighScore")[3]);
		Assert.Equal(1, friends.transform.childCount);
		// The friend's full name is cut to its first word, and the saved score goes on a second
		// line.
		Assert.Equal("Bob\n600", friends.GetComponentInChildren<TextMesh>().text);
		Assert.Same(bobPic, friends.GetComponentInChildren<FBFriendLevelSelection>().ProfilePic.material.mainTexture);
		Assert.Equal(new Vector3(-4f, 8.96f, -100f), friends.scrollcamera.transform.localPosition);
		Assert.False(levelCompleteScriptNSR.IsFBscoreBeated);	// no beating on a failed level
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void LevelFailed_ReplayPlaysTheSameLevelAgain()
	{
		Fail(4, 900);
		// A builder for InGame is registered so the replay has a scene to load.
		Host.Scenes["InGame"] = () => Obj("board");
		lf.replayBtn.name = "Replay";
		lf.replayBtn.AddComponent<LoadThisLevel>().isDisabled = true;
		Host.Click(lf.replayBtn);
		Assert.Equal("InGame", Application.loadedLevelName);
		// The current level is unchanged, so the same level is played again.
		Assert.Equal(4, MironoLevelParserXML.currentLevel);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Achievements_UnlockReachedLevels_OnMobile_AndOpenAfterSignIn()
	{
		// 45 levels are unlocked. Off mobile no achievement is unlocked; on mobile the ones for
		// reached levels are.
		PlayerPrefs.SetInt(StoreManager.levelsUnlockedStr, 45);
		gameConfigs.ForMobile = false;
		GSConfig.CheckAchievements();
		Assert.Empty(Pgs.UnlockedAchievements);
		gameConfigs.ForMobile = true;
		GSConfig.CheckAchievements();
		// Levels 10, 20 and 40 are reached; 50 and on are not.
		Assert.Equal(new[] { "YOUR_ACHIEVEMENT_ID_06", "YOUR_ACHIEVEMENT_ID_07", "YOUR_ACHIEVEMENT_ID_08" }, Pgs.UnlockedAchievements);

		// Not signed in, ShowLeaderBoard authenticates and sets a flag to show the board after
		// sign-in instead of showing it now.
		GSConfig.ShowLeaderBoard();
		Assert.Equal(1, Pgs.AuthenticateCalls);
		Assert.Empty(Pgs.LeaderboardsShown);
		Assert.True(gameConfigs.ShowLeaderBoardsOnSignIn);
		// ShowAchievements shows the list once and leaves its own sign-in flag cleared.
		GSConfig.ShowAchievements();
		Assert.Equal(1, Pgs.AchievementsShown);
		Assert.False(gameConfigs.ShowAchievementsOnSignIn);
		// The next ShowLeaderBoard call shows the board with its id.
		GSConfig.ShowLeaderBoard();
		Assert.Equal(new[] { GSConfig.LeaderBoardID }, Pgs.LeaderboardsShown);
	}

	[Fact]
	public void BeatenFriend_PopupShowsBoth_SendsPush_AndClosesToMap()
	{
		int port;
		// Port 0 lets the system choose a free port; the probe is stopped at once so HttpListener
		// can bind it.
		TcpListener free = new TcpListener(IPAddress.Loopback, 0);
		free.Start(); port = ((IPEndPoint)free.LocalEndpoint).Port; free.Stop();
		// The link is saved here and restored after the listener closes, so other tests see it
		// unchanged.
		string link = gameConfigs.fbBeatPushNotificationLink;
		gameConfigs.fbBeatPushNotificationLink = "http://127.0.0.1:" + port + "/beat?token=";
		using (HttpListener server = new HttpListener())
		{
			server.Prefixes.Add("http://127.0.0.1:" + port + "/");
			server.Start();
			// The wait for a request starts before the screen loads, so the game's request is
			// caught.
			Task<HttpListenerContext> push = server.GetContextAsync();
			LogIn("level6", "700", "PushTag", "tok200");
			Complete(6, 900);
			Host.Run(2f);
			Assert.True(levelCompleteScriptNSR.IsFBscoreBeated);
			Assert.Equal("Ann", share.myName.text);
			Assert.Equal("Bob", share.beatedName.text);
			Assert.Equal("900", share.MyscoreTxt.text);
			Assert.Equal("700", share.FrndScoreText.text);
			Assert.Same(myPic, share.MyProfilepic.GetComponent<FBFriendLevelSelection>().ProfilePic.material.mainTexture);
			Assert.Same(bobPic, share.FrndProfilepic.GetComponent<Renderer>().material.mainTexture);
			// Frames keep running while the test waits for the request, for at most 250 × 20 ms =
			// 5 s.
			for (int i = 0; i < 250 && !push.IsCompleted; i++) { Host.Frame(); System.Threading.Thread.Sleep(20); }
			Assert.True(push.IsCompleted);
			// The query carries the friend's PushTag as the token and the player's full name
			// URL-encoded, then the score and the level.
			Assert.Equal("/beat?token=tok200&hisname=Ann%20Lee&hisscore=900&hislevel=6", push.Result.Request.RawUrl);
			// Closing the response ends the game's request before the server is disposed.
			push.Result.Response.Close();
		}
		gameConfigs.fbBeatPushNotificationLink = link;
		Host.Run(1f);
		Assert.Equal(1, Scale(share.FbPopup));

		// Closing the compare pop-up clears the beaten flag and leads to the map.
		Host.Click(lc.FBCompareCloseBtn);
		Host.Run(1.5f);
		Assert.False(levelCompleteScriptNSR.IsFBscoreBeated);
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		Assert.Empty(Host.Errors);
	}

	// ---- the branches these rest on ----

	[Theory]
	[InlineData(0, "EXCELLENT")]
	[InlineData(1, "AMAZING")]
	[InlineData(2, "AWESOME")]
	[InlineData(3, "FANTASTIC")]
	public void PraiseWord_FollowsStars_AndCloseOpensLoading(int stars, string word)
	{
		// The praise word is picked by the star count, 0 to 3.
		Complete(1, 100, stars);
		Host.Run(2f);
		Assert.Equal(word, lc.LCPraisingWord.text);
		Host.Click(lc.levelComClose);
		Host.Frame();
		Assert.Equal("ValtanexLoading", Application.loadedLevelName);
	}

	// The pop-up comes first on a booster level: the reveal waits for its close, and the best
	// friend below the player's score is the one beaten (not one above it).
	[Fact]
	public void BeatenFriend_OnBoosterLevel_ClosesToReveal()
	{
		LogIn("level5", "700");
		// A second friend with 2000 is above the player's 900, so the beaten friend is the one at
		// 700, the best score below the player's.
		PlayFabClientAPI.Friends.Add(new FriendInfo { FriendPlayFabId = "pf300", FacebookInfo = new UserFacebookInfo { FacebookId = "300", FullName = "Dee" } });
		PlayFabClientAPI.FriendData["pf300"] = new Dictionary<string, string> { { "level5", "2000" } };
		Complete(5, 900);
		Host.Run(5.5f);
		Assert.Equal("Bob Stone", SliderControlHorizontal.beatedPersonName);
		Assert.Equal(2, friends.transform.childCount);
		Assert.Equal(0, Scale(lc.boosterunlock));
		Host.Click(lc.FBCompareCloseBtn);
		// Once the pop-up is closed the booster reveal runs, and the screen stays loaded.
		Host.Run(1.8f);
		Assert.Equal(1, Scale(lc.boosterunlock));
		Assert.Equal("LevelCompleteNew", Application.loadedLevelName);
	}

	// Until the first Facebook log-in the failed screen sets the connect button lower and pops the
	// earn-coins badge; once logged in, the button sits higher and the badge stays hidden.
	[Fact]
	public void LevelFailed_AfterFirstLogIn_DropsTheEarnCoinsBadge()
	{
		// On the first run the player is not logged in.
		Fail(4, 900);
		Host.Run(4.1f);
		Assert.Equal(-5.1f, lf.fconnectBtn.transform.position.y, 3);
		Assert.Equal(1.2f, Scale(lf.LFEarnCoins), 2);
		// Giving the connect button an FBLoginButton makes the click log in.
		Host.Click(lf.fconnectBtn.AddComponent<FBLoginButton>().gameObject);
		Host.Run(0.6f);
		Assert.True(FB.IsLoggedIn);
		// The same failure after log-in gives the other layout.
		Fail(4, 900);
		Host.Run(4.1f);
		Assert.Equal(-4.9f, lf.fconnectBtn.transform.position.y, 3);
		Assert.Equal(0, Scale(lf.LFEarnCoins));
		Assert.Empty(Host.Errors);
	}

	// A failed challenge level has no slot among the levels' bests.
	[Fact]
	public void ChallengeFailed_ShowsItsNumber_AndFriends()
	{
		LController.ChallengeMode = true;
		// The friend's score is saved under level1003, and 1003 shows as Level 4.
		LogIn("level1003", "400");
		Fail(1003, 900);
		Host.Run(1.1f);
		Assert.Equal("Level 4", lf.levelText.text);
		Assert.Equal(1, friends.transform.childCount);
		Assert.Empty(Host.Errors);
	}
}
