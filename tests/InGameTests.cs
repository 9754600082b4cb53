/*
 * Drives the board scene through its own scripts and checks their effects on the board, the
 * pop-ups, saved PlayerPrefs and the loaded level. Each test calls Game, which adds the persistent
 * objects once, loads the "Game" scene with a builder that creates the scripts and fills their
 * empty fields, then hides the transparent background and runs a frame. Tests then call script
 * methods or Host.Click and let time pass with Host.Run or Host.Frame before asserting. Saved
 * values and static fields set before Game, such as the current level or coin balance, shape what
 * the scene does, and most tests end by checking that Host.Errors stayed empty.
 */
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The board scene (issue 6): the climbing character, out of moves or time, the level's end,
/// the pause menu and the board's effects, run through the scene's own scripts.
/// </summary>
public class InGameTests : SceneTest
{
	/// <summary>
	/// Each call to Game sets these to the scripts its builder adds, so after a second Game in one
	/// test they point at the new scene's copies.
	/// </summary>
	GameManager gm;
	WinningConditions wc;
	Arj_charpiece arj;
	PopUpNavigator pn;
	RPlayer rp;
	AudioPlayer ap;

	// Sets a script's empty object and engine-component fields, as the scene file does; each
	// object sits under its own panel (the pop-ups show and hide their parent).
	static void Fill(Component c)
	{
		foreach (FieldInfo f in c.GetType().GetFields())
		{
			// Fields that already hold a value, and static fields, are kept as they are, so only
			// the gaps get filled and nothing the builder set is replaced.
			if (f.IsStatic || f.GetValue(c) != null) continue;
			if (f.FieldType == typeof(GameObject))
			{
				GameObject go = Obj(f.Name, Obj(f.Name + " panel"));
				// Every object gets a TextMesh and a SpriteRenderer so a script can set text or a
				// sprite on whichever field it uses; the coin counts are later read back from
				// these TextMesh components.
				go.AddComponent<TextMesh>();
				go.AddComponent<SpriteRenderer>();
				f.SetValue(c, go);
			}
			else if (typeof(Component).IsAssignableFrom(f.FieldType) && !typeof(MonoBehaviour).IsAssignableFrom(f.FieldType))
				f.SetValue(c, Obj(f.Name).AddComponent(f.FieldType));
		}
	}

	static void Coins(int n)
	{
		// Sets the coin balance the purchase pop-ups show and charge, together with the
		// "PastryMania" key; for example Coins(40) followed by one purchase of extra moves leaves
		// 15.
		PlayerPrefs.SetString("PastryMania", "datasaved");
		PlayerPrefs.SetInt(StoreManager.KEY_COINS, n);
	}

	// Loads the board scene: 5 x 3 cells, the climbing piece's definition, pop-ups and sounds.
	void Game(int moves = 10, float time = 0, Action extra = null)
	{
		// The persistent objects are added only when no CountTimer instance exists, so a second
		// Game in the same test reuses them instead of adding duplicates.
		if (CountTimer.Instance == null)
		{
			Add<TargetBoard>("TargetBoard").LevelNo = 1;
			Add<CountTimer>("CountTimer");
			Add<ListenerClass>("Listener");
			Add<gameConfigs>("gameConfigs");
		}
		Load("Game", () =>
		{
			Fill(rp = Add<RPlayer>("RPlayer"));
			GameObject panel = Obj("GameManagerPanel");
			Fill(ap = panel.AddComponent<AudioPlayer>());
			wc = panel.AddComponent<WinningConditions>();
			wc.allowedMoves = moves;
			wc.TimeGiven = time;
			gm = panel.AddComponent<GameManager>();
			// The sizes are set before Fill and before the scene runs, giving a board the tests
			// index as board[column, row] with rows 0 to 2.
			gm.boardWidth = 5;
			gm.boardHeight = 3;
			Fill(gm);
			arj = panel.AddComponent<Arj_charpiece>();
			Text("messageTxt");
			Fill(pn = Add<PopUpNavigator>("Popups"));
			pn.popupCharTextures = new Sprite[1];
			if (extra != null) extra();
		});
		// The transparent background is turned off before the first frame; the help test turns it
		// on again to check that HelpContinue hides it.
		gm.transparentBg.SetActive(false);
		Host.Frame();
	}

	void Move()
	{
		gm.PlayerMove();
		// 0.52 s lets a move's timed steps finish before the board is checked; in the climber test
		// the piece is one row higher after each call.
		Host.Run(0.52f);
	}

	[Fact]
	public void ClimberClimbsARowEachMoveThenEscapesAndFailsTheLevel()
	{
		Game();
		GamePiece climber = gm.board[3, 0].piece;
		climber.specialMe(arj);
		Assert.Contains(climber, wc.CharList);
		// With three rows the climber reaches row 2 after two moves; the third move only sets
		// ReadyForDie and the fourth makes it escape.
		Move();
		Assert.Same(climber, gm.board[3, 1].piece);
		Assert.Equal(1f, climber.thisPiece.transform.position.y);
		Move();
		Assert.Same(climber, gm.board[3, 2].piece);
		Move();
		Assert.True(Arj_charpiece.ReadyForDie);
		Assert.False(wc.ArjCharEscaped);
		Move();
		Assert.True(wc.ArjCharEscaped);
		Assert.Equal(0, wc.allowedMoves);
		Assert.Equal(0f, wc.TimeGiven);
		// An escape zeroes both moves and time yet leaves the keep-playing pop-up hidden; half a
		// second later the failed-level scene is loaded.
		Assert.False(pn.keepPlaying.transform.parent.gameObject.activeSelf);
		Host.Run(0.5f);
		Assert.Equal("levelFailedScene", Application.loadedLevelName);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void OutOfMovesOrTimeSellsMoreForCoinsElseOffersThePurchasePage()
	{
		Coins(40);
		Game(moves: 1);
		GameObject noMoves = pn.keepPlaying.transform.parent.gameObject;
		Move();
		Assert.True(noMoves.activeSelf);
		Assert.Equal("40", pn.noMoveAvailableCoins.GetComponent<TextMesh>().text);
		// Buying moves costs 25 coins here (40 to 15) and grants 5 moves.
		pn.KeepPlayingClicked();
		Assert.False(noMoves.activeSelf);
		Assert.Equal(5, wc.allowedMoves);
		Assert.Equal(15, PlayerPrefs.GetInt(StoreManager.KEY_COINS));
		wc.allowedMoves = 1;
		Move();
		// With 15 coins, short of the 25 needed, the same button opens the purchase page and
		// pauses the game instead of selling moves.
		pn.KeepPlayingClicked();
		Assert.True(pn.purchase_store_bg.transform.parent.gameObject.activeSelf);
		Assert.True(GameManager.gamePaused);
		// The purchase page's way back: the previous pop-up again.
		pn.ShowPrevPopup();
		Host.Frame();
		Assert.True(noMoves.activeSelf);
		pn.OkClicked();
		Host.Run(0.1f);
		Assert.Equal("levelFailedScene", Application.loadedLevelName);

		Coins(30);
		Game(time: 2);
		GameObject noTime = pn.keepPlay.transform.parent.gameObject;
		// With 2 seconds given, the out-of-time pop-up is still hidden at 1.9 s and is shown by
		// 2.1 s.
		Host.Run(1.9f);
		Assert.False(noTime.activeSelf);
		Host.Run(0.2f);
		Assert.True(noTime.activeSelf);
		Assert.Equal("30", pn.noTimeAvailableCoins.GetComponent<TextMesh>().text);
		// Buying time also costs 25 coins (30 to 5).
		pn.TimekeepPlayin();
		Assert.False(noTime.activeSelf);
		Assert.Equal(5, PlayerPrefs.GetInt(StoreManager.KEY_COINS));
		Host.Run(1f);
		Assert.InRange(wc.TimeGiven, 13.9f, 14.1f);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void SkipButtonsFollowTheConfigInEachGameScene()
	{
		Action shuffle = () => Add<ShuffleAnimation>("Shuffle");
		Game(extra: shuffle);
		Assert.True(pn.skiptimeBtn.activeSelf && pn.skipmoveBtn.activeSelf);
		// Edits the loaded configuration document in place, so the next Game reads the skip switch
		// as off and hides both skip buttons.
		gameConfigs.mee.xmlDoc.SelectSingleNode("gameconfigs/skip").Attributes["On"].Value = "0";
		Game(extra: shuffle);
		Assert.False(pn.skiptimeBtn.activeSelf || pn.skipmoveBtn.activeSelf);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void SkipBoardConfirmPaysAndWinsElseOpensThePurchasePage()
	{
		MironoLevelParserXML.currentLevel = 1;
		LController.ChallengeMode = false;
		PlayerPrefs.SetInt(StoreManager.levelsUnlockedStr, 1);
		// 299 coins is one short of the 300 the skip costs: the board closes, the purchase page
		// opens and nothing is charged; with exactly 300 the skip takes all of it, ends the game
		// and unlocks level 2.
		Coins(299);
		Game();
		pn.ShowSkipLevelBoard();
		pn.SkipLevelClicked();
		Assert.False(pn.SkipLevelBg.activeSelf);
		Assert.True(pn.purchase_store_bg.transform.parent.gameObject.activeSelf);
		Assert.Equal(299, PlayerPrefs.GetInt(StoreManager.KEY_COINS));
		Coins(300);
		pn.SkipLevelClicked();
		Host.Frame();
		Assert.Equal(0, PlayerPrefs.GetInt(StoreManager.KEY_COINS));
		Assert.True(wc.isGameOver);
		Assert.Equal(2, PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TapsOnPiecesAreMovesAndTheClimberIsMadeDestructibleThenCollected()
	{
		Game();
		arj.isSpecial = true;
		arj.isDestructible = false;
		GamePiece climber = gm.board[3, 0].piece;
		climber.specialMe(arj);
		// A tap on any other piece counts as a move (10 to 9) and still lifts the climber a row.
		Host.Click(gm.board[0, 0].piece.thisPiece);
		Host.Run(0.52f);
		Assert.Equal(9, wc.allowedMoves);
		Assert.Same(climber, gm.board[3, 1].piece);

		// Baseline for the climber's collection counter at index 16, compared after the second tap
		// on the climber.
		int collected = GSConfig.objCollectList[16];
		Host.Click(climber.thisPiece);
		Assert.True(arj.isDestructible && !arj.isSpecial);
		Host.Run(0.52f);
		// The first tap on the climber only makes it destructible; the second removes it from
		// [3,2] and counts it, and each of those taps also uses a move, taking 9 down to 7.
		Host.Click(climber.thisPiece);
		Assert.Null(gm.board[3, 2].pd);
		Assert.Equal(collected + 1, PlayerPrefsX.GetIntArray("objCollectedCount")[16]);
		Assert.Equal(7, wc.allowedMoves);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void FailedLevelTakesALifeAndWonLevelSavesStarsAndUnlocksTheNext()
	{
		Game();
		wc.GAMEOVER(0);
		Host.Run(0.1f);
		Assert.Equal("levelFailedScene", Application.loadedLevelName);
		Assert.Equal(4, PlayerPrefs.GetInt("GameLifes"));

		MironoLevelParserXML.currentLevel = 2;
		LController.ChallengeMode = false;
		WinningConditions.Maxlevelplayed = false;
		PlayerPrefs.SetInt(StoreManager.levelsUnlockedStr, 2);
		// With barDisplay at 40 the level-2 digit of this string becomes 2, so "3000" turns into
		// "3200", and the unlocked count rises from 2 to 3.
		PlayerPrefs.SetString(StoreManager.levelstarsStr, "3000");
		bar.barDisplay = 40;
		Game();
		// The win pop-up shows after 1 s while the board scene is still loaded; the level-complete
		// scene follows about 6 s after the game ends.
		wc.StartCoroutine(wc.gameOver(false, 0));
		Host.Run(1f);
		Assert.True(pn.youWinTranBG.activeSelf);
		Assert.Equal("Game", Application.loadedLevelName);
		Host.Run(5.1f);
		Assert.Equal("LevelCompleteNew", Application.loadedLevelName);
		Assert.Equal("3200", PlayerPrefs.GetString(StoreManager.levelstarsStr));
		Assert.Equal(3, PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr));
		Assert.True(WinningConditions.Maxlevelplayed);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void PauseMenuSavesSoundsAndOpensAndClosesItsBoards()
	{
		GameObject sound = null, music = null, exit = null;
		Action buttons = () =>
		{
			GameObject strip = Obj("Sound Buttons");
			strip.AddComponent<FXToggle>();
			(sound = Obj("sound", strip)).AddComponent<FXTracker>().IamA = soundButtonType.sound;
			(music = Obj("music", strip)).AddComponent<FXTracker>().IamA = soundButtonType.music;
			(exit = Obj("Exit")).AddComponent<LoadThisLevel>().isDisabled = true;
			Add<QuitBoard>("QuitBoard");
		};
		Game(extra: buttons);
		Host.Click(sound);
		Host.Click(music);
		Assert.True(pn.sound_off.activeSelf && pn.music_off.activeSelf);
		Assert.True(rp.SOUNDSOURCE.mute && rp.MUSICSOURCE.mute);
		Assert.False(ap.enableSoundFX || ap.enableMusic || ap.bgmPlayer.isPlaying);

		// Loading the scene again checks that the mute choices were kept: the new RPlayer and
		// pop-ups start muted until sound is clicked back on.
		Game(extra: buttons);
		Assert.True(rp.ismutesound && rp.ismutemusic);
		Assert.True(pn.sound_off.activeSelf && !pn.sound_on.activeSelf);
		Assert.False(ap.enableSoundFX);
		Host.Click(sound);
		Assert.True(SETTINGUTILS.sound && !rp.SOUNDSOURCE.mute && ap.enableSoundFX);

		// The pause button opens the pause board; its Exit swaps it for the quit board.
		pn.ShowExitButtons();
		pn.OnExit = true;
		Host.Run(1.3f);
		Assert.True(pn.blackbg.activeSelf);
		Assert.Equal(3f, pn.pauseBG.transform.localScale.x, 2);
		Assert.False(QuitBoard.obj.gameObject.activeSelf);
		Host.Click(exit);
		Host.Run(0.6f);
		Assert.True(QuitBoard.obj.gameObject.activeSelf && GameManager.gamePaused);
		Assert.False(pn.OnExit || pn.blackbg.activeSelf);
		Assert.Equal(0f, pn.pauseBG.transform.localScale.x, 2);
		QuitBoard.obj.HideQuitBoard();
		Assert.False(QuitBoard.obj.gameObject.activeSelf);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void FoxComboAndShuffleFollowTheirTimelines()
	{
		Game();
		FoxAnimss fox = Add<FoxAnimss>("Fox");
		// The hit pose lasts 0.5 s, then the angry pose 0.5 s, then the idle pose returns; a fall
		// started during a hit leaves only the fall pose after 1 s.
		fox.foxHitAnim();
		Assert.True(gm.FoxHit.activeSelf && !gm.FoxIdel.activeSelf);
		Host.Run(0.5f);
		Assert.True(gm.FoxAngry.activeSelf && !gm.FoxHit.activeSelf);
		Host.Run(0.5f);
		Assert.True(gm.FoxIdel.activeSelf && !gm.FoxAngry.activeSelf);
		fox.foxHitAnim();
		fox.showFoxFallAnim();
		Host.Run(1f);
		Assert.True(gm.FoxFallDown.activeSelf && !gm.FoxAngry.activeSelf && !gm.FoxIdel.activeSelf);

		ComboPopUp combo = Add<ComboPopUp>("Combo");
		combo.skin = new[] { Obj("sparkle"), Obj("star"), Obj("spark"), Obj("planets"), Obj("ufo") };
		Host.Frame();
		// A combo of 5 spawns a copy of the planets skin, which is gone again by 3.1 s; the size-6
		// call must run without logging an error.
		combo.StartCoroutine(combo.displayCombo(5));
		Assert.NotNull(GameObject.Find("planets(Clone)"));
		Host.Run(3.1f);
		Assert.Null(GameObject.Find("planets(Clone)"));
		combo.StartCoroutine(combo.displayCombo(6)); // a size with no skin

		GameObject notice = Obj("Shuffle");
		notice.transform.localScale = Vector3.one * 2;
		notice.AddComponent<SpriteRenderer>();
		ShuffleAnimation shuffle = notice.AddComponent<ShuffleAnimation>();
		// Adding ShuffleAnimation shrinks the notice to scale 0 at once; PlayAnim grows it back to
		// its scale of 2 by about 1.05 s and shrinks it to 0 again by about 3 s.
		Assert.Equal(0f, notice.transform.localScale.x);
		shuffle.StartCoroutine(shuffle.PlayAnim());
		Host.Run(1.05f);
		Assert.Equal(2f, notice.transform.localScale.x, 2);
		Host.Run(2f);
		Assert.Equal(0f, notice.transform.localScale.x, 2);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void BlastParticlesStarsAndHelpButtonsDoTheirPart()
	{
		Game();
		BoosterStrip strip = Add<BoosterStrip>("Boosters");
		strip.lolipopanim = Obj("lolipop");
		strip.lolipopanim.transform.position = new Vector3(10, 1, 0);
		(strip.lolipopanimeffect = Obj("blast")).SetActive(false);
		GameObject hammer = Obj("hammer");
		AnimFalse anim = Add<AnimFalse>("anim", hammer);
		anim.GamePlayCam = Obj("camera");
		// With the lollipop at (10, 1, 0), the blast copy appears at (4, 1, 0) after 0.72 s, and
		// the hammer object is switched off 0.2 s later.
		anim.playPieceBlastEffect();
		Host.Run(0.72f);
		GameObject blast = GameObject.Find("blast(Clone)");
		Assert.Equal(new Vector3(4, 1, 0), blast.transform.position);
		Host.Run(0.2f);
		Assert.False(hammer.activeSelf);

		GameObject[] fx = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			// Lifespan runs once without pooling and once with it: with a duration of 2 both
			// objects still exist at 2.9 s, and by 3.1 s the unpooled one is destroyed while the
			// pooled one is only deactivated.
			JMFUtils.isPooling = i == 1;
			(fx[i] = Obj("fx")).SetActive(false);
			fx[i].AddComponent<ParticleSystem>().duration = 2;
			fx[i].AddComponent<Lifespan>();
			fx[i].SetActive(true);
		}
		JMFUtils.isPooling = false;
		Host.Run(2.9f);
		Assert.True(fx[0] != null && fx[1].activeSelf);
		Host.Run(0.2f);
		Assert.True(fx[0] == null);
		Assert.True(fx[1] != null && !fx[1].activeSelf);

		Obj("BAR");
		bar stars = Add<bar>("Stars");
		stars.Stars = new[] { Obj("s1"), Obj("s2"), Obj("s3") };
		stars.starposi = new[] { Obj("p1"), Obj("p2"), Obj("p3") };
		stars.starposi[1].transform.position = new Vector3(2, 3, 0);
		stars.YellowCircle = Obj("circle");
		Host.Frame();
		// ShowTwoStar sets the star count to 2 and, by 1.4 s, places the second star on its marker
		// at (2, 3, 0) at scale 0.75.
		stars.ShowTwoStar();
		Host.Run(1.4f);
		Assert.Equal(2, bar.StarCount);
		Assert.Equal(new Vector3(2, 3, 0), stars.Stars[1].transform.position);
		Assert.Equal(0.75f, stars.Stars[1].transform.localScale.x, 2);

		Add<HelpManager>("Help");
		MironoLevelParserXML.Dummies_ShowHelp = true;
		// Both help buttons close the help and its background; only Continue keeps
		// Dummies_ShowHelp true, while Skip turns it off.
		foreach (string name in new[] { "Continue", "Skip" })
		{
			gm.transparentBg.SetActive(true);
			gm.NewUserHelpa.SetActive(true);
			GameObject button = Obj(name);
			button.AddComponent<HelpContinue>();
			Host.Click(button);
			Assert.False(gm.transparentBg.activeSelf || gm.NewUserHelpa.activeSelf);
			Assert.Equal(name == "Continue", MironoLevelParserXML.Dummies_ShowHelp);
		}
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void StarsFollowTheBarWithoutGapsAndNeverDropASavedRating()
	{
		LController.ChallengeMode = false;
		MironoLevelParserXML.currentLevel = 1;
		PlayerPrefs.SetString(StoreManager.levelstarsStr, "1");
		// Each case is a bar value and the expected saved rating for level 1, starting from "1":
		// 59.5 raises it to 2, 10 leaves 2, 60 raises it to 3 and 36 leaves 3, so the rating only
		// ever rises.
		foreach (var c in new[] { Tuple.Create(59.5f, "2"), Tuple.Create(10f, "2"), Tuple.Create(60f, "3"), Tuple.Create(36f, "3") })
		{
			Game();
			bar.barDisplay = c.Item1;
			pn.ShowLeveComplete();
			Assert.Equal(c.Item2, PlayerPrefs.GetString(StoreManager.levelstarsStr));
		}
	}

	[Fact]
	public void MusicBackOnPlaysTheMusicAgain()
	{
		Game();
		// Turning music off and back on must start the background music again, not just clear the
		// mute flags.
		pn.MusicOff();
		pn.MusicOn();
		Assert.True(SETTINGUTILS.music && ap.enableMusic && ap.bgmPlayer.isPlaying);
		Assert.False(rp.ismutemusic || rp.MUSICSOURCE.mute);
		Assert.True(rp.MUSICSOURCE.enabled && rp.MUSICSOURCE.isPlaying);
	}
}
