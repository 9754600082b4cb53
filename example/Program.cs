/*
 * Builds three scenes by hand, registers their builders in Host.Scenes so that
 * Application.LoadLevel can run them, and then drives the game through Host frames and clicks
 * before printing the state that results. Logo is loaded once and makes the objects that are kept
 * across scenes. LevelSelection and InGame each rebuild the store and sound objects. Each step
 * clicks an object found by name and then runs one second, so tweens and coroutines started by the
 * click finish before the next step or check. Results are read from PlayerPrefs and from
 * components' static instances.
 */
using System;
using UnityEngine;

/// <summary>
/// Does what Unity does for the game: builds the first scene ("Logo", the objects kept across
/// scenes), the level map ("LevelSelection") and a level ("InGame") out of GameObjects and the
/// game's components, runs the frame loop, taps level 1, Close, then Play, a piece on the board, and
/// the pause menu's OK Button (twice), and prints what came of it. Art and sound are blank placeholders.
/// </summary>
public static class Program
{
	static GameObject Obj(string name, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		// The parent is set only when one is given; otherwise the object stays at the scene root.
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	static TextMesh Text(string name, GameObject parent, string text = "")
	{
		TextMesh t = Obj(name, parent).AddComponent<TextMesh>();
		t.text = text;
		return t;
	}

	/// <summary>A level-set template: a "Levels" child holding ten level buttons.</summary>
	static GameObject LevelSet(string name)
	{
		GameObject set = Obj(name);
		GameObject levels = Obj("Levels", set);
		for (int i = 0; i < 10; i++)
		{
			// Each button gets its number label, its lock and unlock objects, three stars, and a
			// pointer with a background for a friend's picture.
			GameObject b = Obj("b" + i, levels);
			Text("lvlNumber", b, "0");
			Obj("Lock", b);
			LoadThisLevel l = b.AddComponent<LoadThisLevel>();
			l.lockLevel = Obj("lock", b);
			l.unlockLevel = Obj("unlock", b);
			l.Stars = new[] { Obj("star1", b), Obj("star2", b), Obj("star3", b) };
			GameObject pointer = Obj("LS_pointer", b);
			// The pointer's picture renderer is added to the pointer object itself and handed to
			// FBFriendLevelSelection.ProfilePic.
			pointer.AddComponent<FBFriendLevelSelection>().ProfilePic = pointer.AddComponent<Renderer>();
			Obj("LS_pointerBG", pointer);
			// Buttons zigzag up the column: for example, i = 3 gives (2, 3, 0) and i = 4 gives
			// (-2, 4, 0).
			b.transform.localPosition = new Vector3(i % 2 == 0 ? -2 : 2, i, 0);
		}
		return Host.Prefab(set);
	}

	/// <summary>The first scene: the objects kept across scenes (DontDestroyOnLoad), made once.</summary>
	static void BuildLogo()
	{
		Obj("ListenerClass").AddComponent<ListenerClass>();
		Obj("gameConfigs").AddComponent<gameConfigs>();
		Obj("CountTimer").AddComponent<CountTimer>();
		Obj("FadeImage").AddComponent<FadeImage>();
		GameObject push = Obj("Push");
		push.AddComponent<DontDestroy>();
		push.AddComponent<PushNotificator>();
		push.AddComponent<PushNotificationsAndroid>();

		TargetBoard board = Obj("TargetBoard").AddComponent<TargetBoard>();
		GameObject g = board.gameObject;
		board.board = Obj("board", g);
		// The board starts hidden, which gives the Close check in Main a known starting state.
		board.board.SetActive(false);
		board.levelText = Text("levelText", board.board);
		Obj("Play", board.board).AddComponent<TargetBoardButton>();
		Obj("Close", board.board).AddComponent<TargetBoardButton>();
		board.blackImage = Obj("blackImage", g);
		board.settingsBlackImage = Obj("settingsBlackImage", g);
		board.dailyChallengePanel = Obj("dailyChallenge", g);
		board.storePage = Obj("storePage", g);
		board.boosterIcons = new[] { Obj("lolipop", g), Obj("chocoplus", g), Obj("grid", g), Obj("magic", g), Obj("swap", g) };
	}

	/// <summary>What every scene holds: the store's coins and the sounds.</summary>
	static void StoreAndSounds()
	{
		Obj("StoreManager").AddComponent<StoreManager>();
		RPlayer player = Obj("RPlayer").AddComponent<RPlayer>();
		player.MUSICSOURCE = player.gameObject.AddComponent<AudioSource>();
		player.MUSICSOURCE2 = player.gameObject.AddComponent<AudioSource>();
		player.SOUNDSOURCE = player.gameObject.AddComponent<AudioSource>();
		player.SOURCE3 = player.gameObject.AddComponent<AudioSource>();
		player.SOURCE4 = player.gameObject.AddComponent<AudioSource>();
		player.SOURCE5 = player.gameObject.AddComponent<AudioSource>();
		player.bg_music_clip = new AudioClip();
		player.source5clips = new[] { new AudioClip() };
	}

	static void BuildLevelSelection()
	{
		StoreAndSounds();
		FrozenLvlsCreation map = Obj("Main Camera").AddComponent<FrozenLvlsCreation>();
		map.allLevels = Obj("allLevels").transform;
		GameObject setA = LevelSet("LevelSetA");
		// setA is used at both index 0 and index 2, so those two entries are the same template.
		map.Levelset = new[] { setA, LevelSet("LevelSetB"), setA, LevelSet("FirstLevelSet") };
		map.LevelObjset = new[] { Host.Prefab(Obj("Scenery")) };
		map.levelBaseObjSet = Host.Prefab(Obj("BaseScenery"));
		map.waterEffect = Host.Prefab(Obj("WaterEffect"));
		map.lvlEndPieceClouds = Obj("EndClouds");
		map.shutterTop = Obj("ShutterTop");
		map.shutterDown = Obj("ShutterDown");
		map.MovingIcon = Obj("Marker");
		// The marker gets the same LS_pointerBG child that every level button's pointer has.
		Obj("LS_pointerBG", map.MovingIcon);
	}

	/// <summary>A level: the board (GameManager, WinningConditions) and its pop-ups, with the pause menu's OK Button.</summary>
	static void BuildInGame()
	{
		StoreAndSounds();
		GameObject panel = Obj("GameManagerPanel");
		panel.AddComponent<AudioPlayer>();
		// WinningConditions is added before GameManager because GameManager.Awake fetches it with
		// GetComponent for JMFUtils.wc, and PlayerMove later decrements its allowedMoves from this
		// starting 20.
		panel.AddComponent<WinningConditions>().allowedMoves = 20;
		GameManager gm = panel.AddComponent<GameManager>();
		gm.transparentBg = Obj("transparentBg");
		// The help backdrop starts hidden.
		gm.transparentBg.SetActive(false);
		Text("messageTxt", null);
		PopUpNavigator pop = Obj("PopUps").AddComponent<PopUpNavigator>();
		GameObject g = pop.gameObject;
		pop.LEVELNO = Text("LEVELNO", g).gameObject;
		pop.blackbg = Obj("blackbg", g);
		pop.purchase_store_bg = Obj("bg", Obj("store", g));
		pop.keepPlay = Obj("keep", Obj("noTime", g));
		pop.keepPlaying = Obj("keep", Obj("noMoves", g));
		pop.LevelFailBg = Obj("bg", Obj("fail", g));
		pop.SkipLevelBg = Obj("skip", g);
		pop.skiptimeBtn = Obj("skipTime", g);
		pop.skipmoveBtn = Obj("skipMove", g);
		pop.mainCharAnim = Obj("char", g).AddComponent<Animator>();
		pop.musicBtn = Obj("music", g);
		pop.soundBtn = Obj("sound", g);
		// This button carries LoadThisLevel with isDisabled set, while the map's buttons leave it
		// unset.
		Obj("OK Button", g).AddComponent<LoadThisLevel>().isDisabled = true;
	}

	static void Tap(string name)
	{
		// GameObject.Find matches by name, so a tap goes to the first object that has that name.
		Host.Click(GameObject.Find(name));
		Host.Run(1f);
	}

	static void PlayLevel1()
	{
		Tap("Level1");
		Tap("Play");
	}

	public static void Main()
	{
		Host.Scenes["Logo"] = BuildLogo;
		Host.Scenes["LevelSelection"] = BuildLevelSelection;
		Host.Scenes["InGame"] = BuildInGame;
		Application.LoadLevel("Logo");
		// One frame lets the kept objects wake before the level map replaces the scene.
		Host.Frame();
		Application.LoadLevel("LevelSelection");
		// Four seconds lets the map build and settle before any lookup by name.
		Host.Run(4f);

		// Nothing here creates an object named Level1, so this lookup relies on the map having
		// given one of its buttons that name during the run above.
		LoadThisLevel level1 = GameObject.Find("Level1").GetComponent<LoadThisLevel>();
		Tap("Level1");

		Console.WriteLine();
		Console.WriteLine("coins:           " + PlayerPrefs.GetInt(StoreManager.KEY_COINS));
		Console.WriteLine("lives:           " + PlayerPrefs.GetInt("GameLifes"));
		Console.WriteLine("unlocked level:  " + PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr));
		// The marker's position is printed next to level 1's pointer so the two can be compared.
		Console.WriteLine("marker at:       " + FrozenLvlsCreation.Mee.MovingIcon.transform.position
			+ " (level 1's button at " + level1.transform.FindChild("LS_pointer").position + ")");
		Console.WriteLine("target board:    level " + TargetBoard.obj.LevelNo + ", showing \"" + TargetBoard.obj.levelText.text
			+ "\", open: " + TargetBoard.obj.IsPopupOpen);
		Tap("Close");
		Console.WriteLine("after Close:     board shown: " + TargetBoard.obj.board.activeSelf + ", map frozen: " + TargetBoard.obj.IsPopupOpen);

		PlayLevel1();
		Console.WriteLine("after Play:      scene " + Application.loadedLevelName + ", level " + MironoLevelParserXML.currentLevel
			+ ", moves " + WinningConditions.obj.allowedMoves);

		Tap("piece 0,0");
		Console.WriteLine("after a tap on a piece: moves " + WinningConditions.obj.allowedMoves);

		// The first OK Button tap leaves the level; level 1 is then played again and left once
		// more.
		Tap("OK Button");
		PlayLevel1();
		Tap("OK Button");
		Console.Write("back on the map twice: scene " + Application.loadedLevelName + "; kept objects:");
		// One count per kept type shows whether leaving a level twice doubled any object made by
		// the Logo scene.
		foreach (Type kept in new[] { typeof(TargetBoard), typeof(CountTimer), typeof(gameConfigs), typeof(ListenerClass), typeof(FadeImage) })
			Console.Write(" " + UnityEngine.Object.FindObjectsOfType(kept).Length + " " + kept.Name);
		Console.WriteLine();
		// Host.Errors holds the script errors that Host recorded during the run.
		Console.WriteLine("script errors:   " + Host.Errors.Count);
	}
}
