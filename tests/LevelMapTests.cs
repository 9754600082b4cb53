/*
 * Drives the level map, level buttons, daily challenges and lives through a simulated host, frame
 * by frame. Each test builds a LevelSelection or InGame scene from code inside Load, advances it
 * with Host.Frame or Host.Run, taps objects with Host.Click, and then checks object state,
 * PlayerPrefs and static fields. Map assembles the shared HUD from Hud and a FrozenLvlsCreation
 * whose level sets come from Set. Level and Pointer then find buttons by level number in the sets
 * that the map instantiated. Most tests finish by requiring Host.Errors to be empty.
 */
using UnityEngine;
using Xunit;

/// <summary>Level map, level buttons, daily challenges and lives (issue 4).</summary>
public class LevelMapTests : SceneTest
{
	/// <summary>
	/// xUnit creates a new instance for each test, so this runs before every test. It resets FB and
	/// puts back the static flags that tests change, because static fields outlive a single test.
	/// </summary>
	public LevelMapTests()
	{
		FB.Reset();
		LController.ChallengeMode = false;
		WinningConditions.Maxlevelplayed = false;
		MironoLevelParserXML.GameIsReadyToplay = true;
	}

	// ---- the scene, as LevelSelection holds it ----

	/// <summary>A level set: a "Levels" child holding level buttons (LoadThisLevel, lock/unlock
	/// art, three stars, "lvlNumber", and "LS_pointer" with "LS_pointerBG" for the marker).</summary>
	static GameObject Set(string name, int buttons = 10, bool challenge = false)
	{
		// The returned root has a single "Levels" child. Its buttons are named b0, b1 and so on
		// here, and the lookups by "Level"+n pass only because the scene code renames them, as the
		// daily-challenge test asserts with "Level4".
		GameObject levels = Obj("Levels", Obj(name));
		for (int j = 0; j < buttons; j++)
		{
			GameObject b = Obj("b" + j, levels);
			// Each button sits one unit further along x and half a unit higher, so every pointer
			// has a distinct position for the marker to walk to.
			b.transform.localPosition = new Vector3(j, j * 0.5f, 0);
			// The number text starts at "0", so an asserted number such as "500" proves that the
			// map wrote it.
			Text("lvlNumber", b, "0");
			LoadThisLevel l = b.AddComponent<LoadThisLevel>();
			l.IsChallengeMode = challenge;
			l.lockLevel = Obj("lock", b);
			l.unlockLevel = Obj("unlock", b);
			l.Stars = new[] { Obj("s1", b), Obj("s2", b), Obj("s3", b) };
			GameObject p = Obj("LS_pointer", b);
			p.AddComponent<FBFriendLevelSelection>();
			Obj("LS_pointerBG", p);
		}
		return levels.transform.parent.gameObject;
	}

	/// <summary>What every map holds: store, config, sounds, lives, lives page, target board.</summary>
	static void Hud()
	{
		// Components go on objects with fixed names, and the life page and target board get every
		// child they reference. heartBackEffect and the board start inactive, so a test can see
		// them switched on.
		Add<ListenerClass>("ListenerClass");
		Add<StoreManager>("StoreManager");
		Add<gameConfigs>("gameConfigs");
		Add<RPlayer>("RPlayer").PlayMusicDefault = false;
		Add<CountTimer>("CountTimer");
		GetMoreLifeAnim life = Add<GetMoreLifeAnim>("LifePage");
		GameObject g = life.gameObject;
		life.GetmorelifeBT = Obj("more", g); life.FbBtn = Obj("fb", g); life.CloseBt = Obj("close", g);
		life.videoBtn = Obj("video", g); life.heartBackAnim = Obj("heart", g); life.character = Obj("char", g);
		life.heartBackEffect = Obj("effect", g);
		life.heartBackEffect.SetActive(false);
		life.displayTime = Text("time", g);
		Add<Buttonlives>("LivesButton");
		TargetBoard tb = Add<TargetBoard>("TargetBoard");
		g = tb.gameObject;
		tb.board = Obj("board", g);
		tb.board.SetActive(false);
		tb.levelText = Text("level", tb.board);
		Add<TargetBoardButton>("Play", tb.board);
		Add<TargetBoardButton>("Close", tb.board);
		Add<FadeImage>("FadeImage");
		tb.blackImage = Obj("black", g); tb.settingsBlackImage = Obj("black2", g);
		tb.dailyChallengePanel = Obj("daily", g); tb.storePage = Obj("store", g);
		// The lollipop icon is index 0, which the button test checks after setting the lollipop
		// unlock key.
		tb.boosterIcons = new[] { Obj("loly", g), Obj("choco", g), Obj("grid", g), Obj("magic", g), Obj("swap", g) };
	}

	/// <summary>
	/// levels is written to FrozenLvlsCreation.totallevels before the scene loads. An unlocked
	/// count of 0 or less, or null stars, leaves PlayerPrefs untouched, so the scene's own defaults
	/// show, as in the new-install test. The two frames after Load let the scene start before the
	/// map is returned.
	/// </summary>
	static FrozenLvlsCreation Map(int unlocked, string stars, int levels = 20)
	{
		FrozenLvlsCreation.totallevels = levels;
		if (unlocked > 0) PlayerPrefs.SetInt(StoreManager.levelsUnlockedStr, unlocked);
		if (stars != null) PlayerPrefs.SetString(StoreManager.levelstarsStr, stars);
		FrozenLvlsCreation map = null;
		Load("LevelSelection", () =>
		{
			Hud();
			map = Add<FrozenLvlsCreation>("Main Camera");
			map.allLevels = Obj("allLevels").transform;
			GameObject a = Host.Prefab(Set("setA"));
			// setA fills the first and third slots of Levelset, so the same prefab serves both.
			map.Levelset = new[] { a, Host.Prefab(Set("setB")), a, Host.Prefab(Set("first")) };
			map.LevelObjset = new[] { Host.Prefab(Obj("scenery")) };
			map.levelBaseObjSet = Host.Prefab(Obj("base"));
			map.waterEffect = Host.Prefab(Obj("water"));
			map.lvlEndPieceClouds = Obj("clouds");
			map.shutterTop = Obj("top");
			map.shutterDown = Obj("down");
			map.MovingIcon = Obj("marker");
			// The marker gets its own LS_pointerBG child, like the button pointers it walks
			// between.
			Obj("LS_pointerBG", map.MovingIcon);
		});
		Host.Frame();
		Host.Frame();
		return map;
	}

	static LoadThisLevel Level(FrozenLvlsCreation map, int n)
	{
		// There are ten levels per set, so level n is in set (n-1)/10. For example, level 15 is in
		// set 1 and level 500 is in set 49.
		return map.Levelssets[(n - 1) / 10].transform.FindChild("Levels").FindChild("Level" + n).GetComponent<LoadThisLevel>();
	}

	static Vector3 Pointer(FrozenLvlsCreation map, int n) { return Level(map, n).transform.FindChild("LS_pointer").position; }

	static bool[] Stars(LoadThisLevel l) { return new[] { l.Stars[0].activeSelf, l.Stars[1].activeSelf, l.Stars[2].activeSelf }; }

	// A press, then a drag of 100 pixels, after the frame of any tap before it.
	static void Drag()
	{
		Host.Frame();
		// The press lands on one frame and the 100-pixel move on the next, so the scroll code sees
		// a held button that has moved.
		Input.mouseButtonDown[0] = true;
		Host.Frame();
		Input.mousePosition += new Vector3(0, 100, 0);
		Host.Frame();
	}

	/// <summary>
	/// Reads through the TargetBoard.obj static, so it always points at the board of the scene
	/// loaded last.
	/// </summary>
	static GameObject Board { get { return TargetBoard.obj.board; } }

	/// <summary>The game scene's pop-ups (PopUpNavigator), with the pause menu's Exit button.</summary>
	static PopUpNavigator InGame()
	{
		// Builds only what the pause menu and level-fail path touch, and returns the navigator so
		// a test can press its Exit.
		PopUpNavigator pop = null;
		Load("InGame", () =>
		{
			Add<gameConfigs>("gameConfigs");
			Add<RPlayer>("RPlayer").PlayMusicDefault = false;
			Add<CountTimer>("CountTimer");
			Add<TargetBoard>("TargetBoard");
			GameObject gm = Obj("GameManager");
			gm.AddComponent<WinningConditions>();
			gm.AddComponent<GameManager>().boardWidth = 0;
			Add<AudioPlayer>("GameManagerPanel");
			Text("messageTxt");
			Add<QuitBoard>("QuitBoard");
			pop = Add<PopUpNavigator>("PopUps");
			GameObject g = pop.gameObject;
			pop.LEVELNO = Text("LEVELNO", g).gameObject;
			pop.blackbg = Obj("blackbg", g);
			pop.purchase_store_bg = Obj("bg", Obj("store", g));
			pop.keepPlay = Obj("keep", Obj("noTime", g));
			pop.keepPlaying = Obj("keep", Obj("noMoves", g));
			pop.LevelFailBg = Obj("bg", Obj("fail", g));
			pop.SkipLevelBg = Obj("skip", g);
			pop.skiptimeBtn = Obj("skipTime", g); pop.skipmoveBtn = Obj("skipMove", g);
			pop.mainCharAnim = Add<Animator>("char", g);
			pop.pauseClose = Obj("close", g); pop.musicBtn = Obj("music", g); pop.soundBtn = Obj("sound", g);
			pop.pauseCharParent = Obj("charParent", g); pop.pauseBG = Obj("pauseBG", g);
			pop.Exit = Obj("Exit", g);
			// Exit carries a LoadThisLevel with isDisabled set. The pause test expects a tap on it
			// to open the quit board and pause the game.
			pop.Exit.AddComponent<LoadThisLevel>().isDisabled = true;
		});
		return pop;
	}

	// ---- the jobs ----

	[Fact]
	public void MapBuildsItsSetsAndWalksTheMarkerToTheNewLevel()
	{
		// With Maxlevelplayed set and totallevels 0, the map is expected to widen to 500 levels in
		// 50 sets. It pads the stars string to 500 characters: "32" followed by 498 zeros.
		WinningConditions.Maxlevelplayed = true;
		FrozenLvlsCreation map = Map(15, "32", 0);
		Assert.Equal(500, FrozenLvlsCreation.totallevels);
		Assert.Equal(50, map.Levelssets.Length);
		Assert.Equal("500", Level(map, 500).transform.FindChild("lvlNumber").GetComponent<TextMesh>().text);
		Assert.Equal("32" + new string('0', 498), PlayerPrefs.GetString(StoreManager.levelstarsStr));
		// Before the animation the marker stands on level 14, one below the 15 unlocked. After 3.5
		// seconds it stands on 15, the map is scrolled to that level's height, and the board is
		// open for 15.
		Assert.Equal(Pointer(map, 14).x, map.MovingIcon.transform.position.x, 3);
		Assert.False(Board.activeSelf);

		Host.Run(3.5f);
		Vector3 to = Pointer(map, 15);
		Assert.Equal(to.x, map.MovingIcon.transform.position.x, 3);
		Assert.Equal(to.y, map.MovingIcon.transform.position.y, 3);
		Assert.Equal(Level(map, 15).transform.position.y, map.transform.position.y, 3);
		Assert.True(Board.activeSelf);
		Assert.Equal(15, TargetBoard.obj.LevelNo);
		Assert.Equal(15, MironoLevelParserXML.currentLevel);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void LevelButtonShowsLockAndStarsAndOpensTheBoardOrTheLivesPage()
	{
		// The stars string gives level 1 two stars and level 2 three. The asserted pattern for two
		// stars is the first and third star objects.
		FrozenLvlsCreation map = Map(3, "23".PadRight(20, '0'));
		Host.Run(3.5f);
		Assert.False(Board.activeSelf); // the marker stands on an old level: no board
		Assert.Equal(new[] { true, false, true }, Stars(Level(map, 1)));
		Assert.Equal(new[] { true, true, true }, Stars(Level(map, 2)));
		Assert.True(Level(map, 3).unlockLevel.activeSelf);
		Assert.True(Level(map, 5).lockLevel.activeSelf);
		Assert.False(Level(map, 5).unlockLevel.activeSelf);

		// Level 5 is past the 3 unlocked levels, so a tap opens nothing.
		Host.Click(Level(map, 5).gameObject);
		Assert.False(Board.activeSelf);
		PlayerPrefs.SetInt(StoreManager.LOLIPOP_UNLOCK_LVL_STR, 1); // won level 5 before
		Host.Click(Level(map, 2).gameObject);
		Assert.True(Board.activeSelf);
		Assert.Equal(2, TargetBoard.obj.LevelNo);
		Assert.Equal("Level 2", TargetBoard.obj.levelText.text);
		// Only the lollipop icon shows, because only the lollipop unlock key is set.
		Assert.True(TargetBoard.obj.boosterIcons[0].activeSelf);
		Assert.False(TargetBoard.obj.boosterIcons[1].activeSelf);

		Board.SetActive(false);
		// With zero lives, a tap on an unlocked level starts the lives page's heart effect instead
		// of opening the board.
		PlayerPrefs.SetInt("GameLifes", 0);
		Host.Click(Level(map, 3).gameObject);
		Host.Run(1f);
		Assert.False(Board.activeSelf);
		Assert.True(GetMoreLifeAnim.obj.heartBackEffect.activeSelf);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void DailyChallengesAreNumberedAcrossGroupsAndPlayAsLevel999On()
	{
		// Four challenges are unlocked across groups of three, so group B's first button is
		// challenge 4 and its second, challenge 5, is locked.
		PlayerPrefs.SetInt(StoreManager.levelsUnlockedDaillyChallenge, 4);
		GameObject b = null;
		Load("LevelSelection", () =>
		{
			Hud();
			GameObject a = Set("groupA", 3, true);
			b = Set("groupB", 3, true);
			Add<LController>("LController").DaillyLevels = new[] { a, b };
		});
		Host.Frame();
		Transform group = b.transform.FindChild("Levels");
		LoadThisLevel c4 = group.GetChild(0).GetComponent<LoadThisLevel>(), c5 = group.GetChild(1).GetComponent<LoadThisLevel>();
		Assert.Equal("Level4", c4.name);
		Assert.Equal("5", c5.transform.FindChild("lvlNumber").GetComponent<TextMesh>().text);
		Assert.True(c4.unlockLevel.activeSelf);
		Assert.True(c5.lockLevel.activeSelf);

		TargetBoard.obj.ShowDailyChallengeMode();
		Host.Click(c5.gameObject);
		Assert.False(Board.activeSelf);
		Host.Click(c4.gameObject);
		Assert.True(Board.activeSelf);
		Assert.True(LController.ChallengeMode);
		// Challenge 4 plays as level 999 + 4 = 1003, while the board text still reads "Level 4"
		// and the daily panel closes.
		Assert.Equal(1003, MironoLevelParserXML.currentLevel);
		Assert.Equal(1003, TargetBoard.obj.LevelNo);
		Assert.Equal("Level 4", TargetBoard.obj.levelText.text);
		Assert.False(TargetBoard.obj.dailyChallengePanel.activeSelf);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void LevelSelectionBuildsNumberedCopiesAndKeepsItsScrollInBounds()
	{
		LevelSelection ls = null;
		Load("LevelSelection", () =>
		{
			// With 45 levels at 10 per page, five copies of the page are made, after the existing
			// "lava" child. They are named "0" to "4", and their buttons are numbered 1 to 50, so
			// the last page runs past 45. Each copy is 70 lower than the one before, so copy 4
			// sits at -280.
			ls = Add<LevelSelection>("LevelSelection");
			ls.obj = Host.Prefab(Obj("page"));
			for (int j = 0; j < 10; j++) Obj("button", ls.obj);
			Obj("rock", Obj("lava", ls.gameObject)); // a scene child before the copies
			ls.totallevels = 45;
			ls.totalobjectsinprefab = 10;
			ls.reqdisttootherprefab = -70;
			ls.finalval = 60;
		});
		Host.Frame();
		Transform t = ls.transform;
		Assert.Equal(6, t.childCount);
		Assert.Equal("lava", t.GetChild(0).name);
		Assert.Equal("4", t.GetChild(5).name);
		Assert.Equal("1", t.GetChild(1).GetChild(0).name);
		Assert.Equal("21", t.GetChild(3).GetChild(0).name);
		Assert.Equal("50", t.GetChild(5).GetChild(9).name);
		Assert.Equal(-280f, t.GetChild(5).position.y, 3);

		// With these settings the scroll is clamped each frame: y 5 comes back to 0 and y -400 to
		// -300.
		t.position = new Vector3(0, 5, 0);
		Host.Frame();
		Assert.Equal(0f, t.position.y, 3);
		t.position = new Vector3(0, -400, 0);
		Host.Frame();
		Assert.Equal(-300f, t.position.y, 3);
	}

	[Fact]
	public void LosingALevelTakesALife()
	{
		// Level 7 is current. levelFailedScene is registered so that ShowLevelFail can load it.
		MironoLevelParserXML.currentLevel = 7;
		FrozenLvlsCreation.totallevels = 20;
		InGame();
		Host.Scenes["levelFailedScene"] = () =>
		{
			RPlayer r = Add<RPlayer>("RPlayer");
			r.PlayMusicDefault = false;
			r.MUSICSOURCE = Add<AudioSource>("music");
			levelFailedScriptNSR f = Add<levelFailedScriptNSR>("LevelFailed");
			f.levelText = Text("level", f.gameObject);
			f.closeBtn = Obj("close"); f.fconnectBtn = Obj("fb"); f.replayBtn = Obj("replay"); f.LFEarnCoins = Obj("earn");
			f.lvlFailCharAnimController = Add<Animator>("char");
		};
		Assert.Equal(5, PlayerPrefs.GetInt("GameLifes")); // a new install
		PopUpNavigator.obj.ShowLevelFail();
		Host.Frame();
		Assert.Equal("Level 7", levelFailedScriptNSR.obj.levelText.text);
		// The failure costs one life, 5 to 4, in both PlayerPrefs and StoreManager.NoOfLives, and
		// the CountTimer survives the scene change.
		Assert.Equal(4, PlayerPrefs.GetInt("GameLifes"));
		Assert.Equal(4, StoreManager.NoOfLives);
		Assert.True(CountTimer.Instance); // kept for the next scenes
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void BoardPlayLoadsTheGameForTheTappedLevel()
	{
		// Tapping unlocked level 2 opens the board, and Play then loads InGame with level 2
		// current and the board closed.
		FrozenLvlsCreation map = Map(3, new string('0', 20));
		Host.Scenes["InGame"] = () => Obj("board");
		Host.Click(Level(map, 2).gameObject);
		Host.Click(Board.transform.FindChild("Play").gameObject);
		Assert.Equal("InGame", Application.loadedLevelName);
		Assert.Equal(2, MironoLevelParserXML.currentLevel);
		Assert.False(Board.activeSelf);
		Assert.False(TargetBoard.obj.IsPopupOpen);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void BoardCloseHidesItAndTheMapScrollsAgain()
	{
		FrozenLvlsCreation map = Map(3, new string('0', 20));
		Host.Run(3.5f);
		Host.Click(Level(map, 2).gameObject);
		// While the board is open a drag must leave the map where it is. After Close, the same
		// drag moves it.
		float y = map.transform.position.y;
		Drag();
		Assert.Equal(y, map.transform.position.y);
		Host.Click(Board.transform.FindChild("Close").gameObject);
		Drag();
		Assert.False(Board.activeSelf);
		Assert.NotEqual(y, map.transform.position.y);
		Assert.Empty(Host.Errors);
	}

	// ---- the rules those jobs rest on ----

	[Fact]
	public void LivesStayBetweenZeroAndFiveAndUnlimitedLivesTakeNone()
	{
		RefillLives refill = null;
		// A refill at 3 lives and 150 coins brings lives to 5 and coins to 50.
		Load("LevelSelection", () => { Hud(); refill = Add<RefillLives>("refill"); });
		PlayerPrefs.SetInt("GameLifes", 3);
		PlayerPrefs.SetInt(StoreManager.KEY_COINS, 150);
		Host.Click(refill.gameObject);
		Host.Run(0.5f);
		Assert.Equal(5, PlayerPrefs.GetInt("GameLifes"));
		Assert.Equal(50, PlayerPrefs.GetInt(StoreManager.KEY_COINS));

		CountTimer lives = CountTimer.Instance;
		PlayerPrefs.SetInt("GameLifes", 0);
		// At 0 lives, DecreaseLive leaves 0, not a negative count.
		lives.DecreaseLive();
		Assert.Equal(0, PlayerPrefs.GetInt("GameLifes"));

		PlayerPrefs.SetInt("GameLifes", 3);
		// Limit 2 with a purchase one hour ago costs no life. With the purchase three hours ago a
		// life is taken, 3 to 2. GotUnlimitedLives then stops the next loss.
		PlayerPrefs.SetFloat("Limit", 2f);
		PlayerPrefs.SetString(StoreManager.PURCHASE_UNLIMITEDLIVES, System.DateTime.Now.AddHours(-1).ToString());
		lives.DecreaseLive();
		Assert.Equal(3, PlayerPrefs.GetInt("GameLifes"));
		PlayerPrefs.SetString(StoreManager.PURCHASE_UNLIMITEDLIVES, System.DateTime.Now.AddHours(-3).ToString());
		lives.DecreaseLive();
		Assert.Equal(2, StoreManager.NoOfLives);
		gameConfigs.mee.GotUnlimitedLives = true;
		lives.DecreaseLive();
		Assert.Equal(2, PlayerPrefs.GetInt("GameLifes"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void NewInstallPlaysLevelOneAndNoLivesLeaveLockedLevelsShut()
	{
		// No saved progress: one level unlocked and 20 zero-star entries. Locked level 2 opens
		// nothing, and level 1 opens the board.
		FrozenLvlsCreation map = Map(0, null);
		Assert.Equal(1, PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr));
		Assert.Equal(new string('0', 20), PlayerPrefs.GetString(StoreManager.levelstarsStr));
		Assert.True(Level(map, 2).lockLevel.activeSelf);
		Host.Click(Level(map, 2).gameObject);
		Assert.False(Board.activeSelf);
		Host.Click(Level(map, 1).gameObject);
		Assert.True(Board.activeSelf);
		Assert.Equal(1, TargetBoard.obj.LevelNo);

		PlayerPrefs.SetInt("GameLifes", 0);
		Host.Click(Level(map, 2).gameObject);
		Host.Run(1f);
		// At zero lives, a tap on locked level 2 still does not start the lives page, so the lock
		// is checked first.
		Assert.False(GetMoreLifeAnim.obj.heartBackEffect.activeSelf);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void PauseMenuExitOpensTheQuitBoard()
	{
		PopUpNavigator pop = InGame();
		// The first frame lets the quit board finish starting inactive before Exit is pressed.
		// After 0.6 seconds the board shows, OnExit is set and the game is paused.
		Host.Frame();
		Assert.False(QuitBoard.obj.gameObject.activeSelf);
		Host.Click(pop.Exit);
		Host.Run(0.6f);
		Assert.True(QuitBoard.obj.gameObject.activeSelf);
		Assert.True(pop.OnExit);
		Assert.True(GameManager.gamePaused);
		Assert.Empty(Host.Errors);
	}

	// ---- lives over time (issue 14) ----

	[Fact]
	public void LivesComeBackEveryHalfHourUpToFiveAndALostLifeSetsTheReminder()
	{
		Load("LevelSelection", Hud);
		GameObject push = Obj("push");
		push.AddComponent<PushNotificator>();
		PushNotificationsAndroid local = push.AddComponent<PushNotificationsAndroid>();
		Host.Frame();
		// Two losses from 5 leave 3. Lives full needs two half hours, so its reminder is 3600
		// seconds away, within a few seconds for timing. Six notices are scheduled in all.
		CountTimer.Instance.DecreaseLive();
		CountTimer.Instance.DecreaseLive();
		Assert.Equal(3, StoreManager.NoOfLives);
		// one reminder, lives full in the next life's 30 minutes and one more half hour, and five "come back"
		LocalNotification full = Assert.Single(local.Scheduled, n => n.text.StartsWith("Lives full"));
		Assert.InRange(full.seconds, 3595, 3600);
		Assert.Equal(6, local.Scheduled.Count);

		PlayerPrefs.SetInt("GameLifes", 0);
		// NextLife 61 minutes back is two half hours and one minute, so the countdown shows 29:00
		// or a few seconds under.
		PlayerPrefs.SetString("NextLife", System.DateTime.Now.AddMinutes(-61).ToString());
		Host.Run(0.5f);
		Assert.Equal(3, StoreManager.NoOfLives);
		Assert.Matches("^(28:5[0-9]|29:00)$", GetMoreLifeAnim.obj.displayTime.text);

		// Five hours back is more than enough, so lives stop at 5 and the countdown text is
		// emptied.
		PlayerPrefs.SetString("NextLife", System.DateTime.Now.AddHours(-5).ToString());
		Host.Run(0.5f);
		Assert.Equal(5, PlayerPrefs.GetInt("GameLifes"));
		Assert.Equal(5, StoreManager.NoOfLives);
		Assert.Equal("", GetMoreLifeAnim.obj.displayTime.text);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void AFulllivesPushAtNoLivesLetsALevelOpen()
	{
		// the push object is kept from a first scene, as the example makes it
		GameObject push = Obj("push");
		push.AddComponent<PushNotificator>();
		push.AddComponent<PushNotificationsAndroid>();
		// DontDestroyOnLoad keeps the push objects through the LevelSelection load inside Map.
		Object.DontDestroyOnLoad(push);
		Host.Frame();
		FrozenLvlsCreation map = Map(3, new string('0', 20));
		PlayerPrefs.SetInt("GameLifes", 0);
		Host.Frame();
		// A push whose custom data is "fulllives" brings lives to 5 from 0, so level 2 opens the
		// board.
		Pushwoosh.Instance.Deliver("{\"userdata\":{\"custom\":\"fulllives\"}}");
		Host.Frame();
		Assert.Equal(5, StoreManager.NoOfLives);
		Host.Click(Level(map, 2).gameObject);
		Assert.True(Board.activeSelf);
		Assert.Equal(2, TargetBoard.obj.LevelNo);
		Assert.Empty(Host.Errors);
	}
}
