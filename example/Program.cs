using System;
using UnityEngine;

/// <summary>
/// Does what Unity does for the game: builds the level-map scene ("LevelSelection") out of
/// GameObjects and the game's components, loads it, runs the frame loop, taps level 1 and prints
/// what came of it. Art and sound are blank placeholders.
/// </summary>
public static class Program
{
	static GameObject Obj(string name, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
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
			GameObject b = Obj("b" + i, levels);
			Text("lvlNumber", b, "0");
			Obj("Lock", b);
			LoadThisLevel l = b.AddComponent<LoadThisLevel>();
			l.lockLevel = Obj("lock", b);
			l.unlockLevel = Obj("unlock", b);
			l.Stars = new[] { Obj("star1", b), Obj("star2", b), Obj("star3", b) };
			GameObject pointer = Obj("LS_pointer", b);
			pointer.AddComponent<FBFriendLevelSelection>().ProfilePic = pointer.AddComponent<Renderer>();
			Obj("LS_pointerBG", pointer);
			b.transform.localPosition = new Vector3(i % 2 == 0 ? -2 : 2, i, 0);
		}
		return Host.Prefab(set);
	}

	static void BuildLevelSelection()
	{
		Obj("ListenerClass").AddComponent<ListenerClass>();
		Obj("StoreManager").AddComponent<StoreManager>();
		Obj("gameConfigs").AddComponent<gameConfigs>();

		RPlayer player = Obj("RPlayer").AddComponent<RPlayer>();
		player.MUSICSOURCE = player.gameObject.AddComponent<AudioSource>();
		player.MUSICSOURCE2 = player.gameObject.AddComponent<AudioSource>();
		player.SOUNDSOURCE = player.gameObject.AddComponent<AudioSource>();
		player.SOURCE3 = player.gameObject.AddComponent<AudioSource>();
		player.SOURCE4 = player.gameObject.AddComponent<AudioSource>();
		player.SOURCE5 = player.gameObject.AddComponent<AudioSource>();
		player.bg_music_clip = new AudioClip();
		player.source5clips = new[] { new AudioClip() };

		Obj("CountTimer").AddComponent<CountTimer>();

		TargetBoard board = Obj("TargetBoard").AddComponent<TargetBoard>();
		GameObject g = board.gameObject;
		board.board = Obj("board", g);
		board.board.SetActive(false);
		board.levelText = Text("levelText", board.board);
		board.blackImage = Obj("blackImage", g);
		board.settingsBlackImage = Obj("settingsBlackImage", g);
		board.dailyChallengePanel = Obj("dailyChallenge", g);
		board.storePage = Obj("storePage", g);
		board.boosterIcons = new[] { Obj("lolipop", g), Obj("chocoplus", g), Obj("grid", g), Obj("magic", g), Obj("swap", g) };

		FrozenLvlsCreation map = Obj("Main Camera").AddComponent<FrozenLvlsCreation>();
		map.allLevels = Obj("allLevels").transform;
		GameObject setA = LevelSet("LevelSetA");
		map.Levelset = new[] { setA, LevelSet("LevelSetB"), setA, LevelSet("FirstLevelSet") };
		map.LevelObjset = new[] { Host.Prefab(Obj("Scenery")) };
		map.levelBaseObjSet = Host.Prefab(Obj("BaseScenery"));
		map.waterEffect = Host.Prefab(Obj("WaterEffect"));
		map.lvlEndPieceClouds = Obj("EndClouds");
		map.shutterTop = Obj("ShutterTop");
		map.shutterDown = Obj("ShutterDown");
		map.MovingIcon = Obj("Marker");
		Obj("LS_pointerBG", map.MovingIcon);
	}

	public static void Main()
	{
		Host.Scenes["LevelSelection"] = BuildLevelSelection;
		Application.LoadLevel("LevelSelection");
		Host.Run(4f);

		LoadThisLevel level1 = GameObject.Find("Level1").GetComponent<LoadThisLevel>();
		Host.Click(level1.gameObject);
		Host.Run(1f);

		Console.WriteLine();
		Console.WriteLine("coins:           " + PlayerPrefs.GetInt(StoreManager.KEY_COINS));
		Console.WriteLine("lives:           " + PlayerPrefs.GetInt("GameLifes"));
		Console.WriteLine("unlocked level:  " + PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr));
		Console.WriteLine("marker at:       " + FrozenLvlsCreation.Mee.MovingIcon.transform.position
			+ " (level 1's button at " + level1.transform.FindChild("LS_pointer").position + ")");
		Console.WriteLine("target board:    level " + TargetBoard.obj.LevelNo + ", showing \"" + TargetBoard.obj.levelText.text
			+ "\", open: " + TargetBoard.obj.IsPopupOpen);
		Console.WriteLine("script errors:   " + Host.Errors.Count);
	}
}
