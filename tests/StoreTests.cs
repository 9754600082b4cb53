/*
 * Runs the store, coin, booster, lives-refill, in-app purchase, spin-wheel, interstitial and
 * skip-level scripts inside loaded scenes and checks coins, saved prefs, labels and button scales.
 * Scenes are built in code: Base adds the objects the store needs, Map or Game loads a scene
 * around them, and Fill wires each script's unset fields. Billing is driven through GoogleIAB test
 * calls, and Host advances frames and time. Static state and the billing fakes are reset per test
 * in the constructor, so each test starts from 50 coins.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Store, coins, boosters, lives refill, in-app purchases, spin wheel and the skip-level flag
/// (issue 5), run through the scenes' own scripts.
/// </summary>
public class StoreTests : SceneTest
{
	TextMesh coins;
	StorePageAnim store;

	public StoreTests()
	{
		// xUnit builds a new instance for every test, so these resets clear static state left over
		// by the previous test.
		GoogleIABManager.Reset();
		GoogleIAB.Owned.Clear();
		GoogleIAB.Products.Clear();
		Spinit.spincount = 0;
		Spinit.betAmount = 0;
		BribeviaLogoAnim.isSkipLevelBtn = false;
	}

	// Sets a script's empty object and engine-component fields, as the scene file does.
	static T Fill<T>(T c) where T : Component
	{
		// GetFields returns public fields only, static ones included, so statics are skipped
		// explicitly; fields a test already set keep their values.
		foreach (FieldInfo f in c.GetType().GetFields())
		{
			if (f.IsStatic || f.GetValue(c) != null) continue;
			// GameObject fields get a fresh object named after the field, created with a second
			// object named with " panel". Non-script component fields get a new object carrying
			// that component. Fields typed as a script stay null, so the test must assign them.
			if (f.FieldType == typeof(GameObject))
				f.SetValue(c, Obj(f.Name, Obj(f.Name + " panel")));
			else if (typeof(Component).IsAssignableFrom(f.FieldType) && !typeof(MonoBehaviour).IsAssignableFrom(f.FieldType))
				f.SetValue(c, Obj(f.Name).AddComponent(f.FieldType));
		}
		return c;
	}

	// The kept objects, the coins label and the store page of a scene.
	void Base()
	{
		// The listener, timer, config and target-board objects are added only when no CountTimer
		// exists yet, so a later scene load reuses the first set.
		if (CountTimer.Instance == null)
		{
			Add<ListenerClass>("Listener");
			Add<CountTimer>("CountTimer");
			Add<gameConfigs>("gameConfigs");
			Fill(Add<TargetBoard>("TargetBoard")).storePage.SetActive(false);
		}
		Add<StoreManager>("StoreManager");
		coins = Text("totalcoins");
		store = Fill(Add<StorePageAnim>("StorePage"));
		// BuyPrices is created here with six slots, while BuyBtns is indexed directly and so must
		// already hold at least six.
		store.BuyPrices = new TextMesh[6];
		for (int i = 0; i < 6; i++)
		{
			store.BuyBtns[i] = Add<onMouseDownFun>("buy" + i).gameObject;
			store.BuyPrices[i] = Text("price" + i);
		}
	}

	void Map(System.Action extra = null)
	{
		Load("LevelSelection", () => { Base(); if (extra != null) extra(); });
		// One frame passes after loading so the new scripts have run before the test reads their
		// state.
		Host.Frame();
	}

	/// <summary>
	/// Rounding to three places lets a scale that ends near 0.55 (for example 0.5499999) compare
	/// equal to 0.55.
	/// </summary>
	static float ScaleX(GameObject go) { return (float)System.Math.Round(go.transform.localScale.x, 3); }

	ExtraPack pack;

	// The booster panel: the boosters' labels and buy buttons.
	void Boosters()
	{
		Obj("BoosterPanel");
		pack = Add<ExtraPack>("ExtraPack");
		for (int i = 0; i < 8; i++)
		{
			pack.specialPacks_txt[i] = Text("booster" + i).gameObject;
			pack.buyBtns[i] = Add<onMouseDownFun>("boost" + i).gameObject;
		}
	}

	string Label(int i) { return pack.specialPacks_txt[i].GetComponent<TextMesh>().text; }

	[Fact]
	public void CoinsAndBoostersKeepTheirRulesAndLabels()
	{
		Map(Boosters);
		Assert.Equal(50, StoreManager.SHOWCOINS());
		Assert.Equal(new[] { 2, 1, 0, 0, 2, 2, 2, 0 }, ExtraPack.powerPacks);
		Assert.Equal("1", pack.specialPacks_txt[1].GetComponent<TextMesh>().text);
		// One coin more than the 50 held is refused. GETMOVES then costs 25, leaving "25".
		Assert.False(StoreManager.CHECK_COINS_AND_DEDUCT(51));
		Assert.True(StoreManager.GETMOVES());
		Assert.Equal("25", coins.text);
		StoreManager.AddCoins(10);
		Assert.Equal("35", coins.text);
		// SaveCoins sets the total rather than adding to it: 35 becomes 7.
		StoreManager.SaveCoins(7);
		Assert.Equal("7", coins.text);
		StoreManager.SET_BOOSTER1(3);
		StoreManager.SET_BOOSTER1(4);
		// The second SET_BOOSTER1 call does not replace the first saved value.
		Assert.Equal(3, StoreManager.GET_BOOSTER1_SAVED());
		ExtraPack.powerPacks[0] = 3;
		ListenerClass.sendEventTypeOf(M3MEvents.POWERUP_BUY_STATUS, StoreManager.LOLYPOP);
		Assert.Equal("3", pack.specialPacks_txt[0].GetComponent<TextMesh>().text);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void ABoosterBuyButtonPaysItsCoinsAndAddsOneThatStays()
	{
		Map(Boosters);
		Host.Click(pack.buyBtns[0]);
		Host.Click(pack.buyBtns[1]);
		// Both clicks together take all 50 coins. Pack 0 goes from 2 to 3 and pack 1 stays at 1.
		Assert.Equal(0, StoreManager.SHOWCOINS());
		Assert.Equal("3", Label(0));
		Assert.Equal("1", Label(1));
		// Reloading the map reads the same counts back, so the bought booster persists.
		Map(Boosters);
		Assert.Equal(new[] { 3, 1, 0, 0, 2, 2, 2, 0 }, ExtraPack.powerPacks);
		Assert.Equal("3", Label(0));
		Assert.Empty(Host.Errors);
	}

	RefillLives refill;
	GameObject board;

	// The lives page: its board (Closeit) holds the refill button.
	void LivesPage()
	{
		Map(() =>
		{
			// Turning off default music keeps RPlayer from starting playback in the scene.
			Fill(Add<RPlayer>("RPlayer")).PlayMusicDefault = false;
			Fill(Add<GetMoreLifeAnim>("LifePage"));
			board = Obj("LivesBoard");
			board.AddComponent<Closeit>();
			refill = Add<RefillLives>("Refill", board);
		});
	}

	[Fact]
	public void RefillBuysFiveLivesForAHundredCoinsElseOpensTheStore()
	{
		LivesPage();
		PlayerPrefs.SetInt("GameLifes", 2);
		StoreManager.SaveCoins(150);
		Host.Click(refill.gameObject);
		Host.Run(0.5f);
		// Refilling from 2 to 5 lives costs 100 of the 150 coins.
		Assert.Equal(5, PlayerPrefs.GetInt("GameLifes"));
		Assert.Equal(50, StoreManager.SHOWCOINS());

		PlayerPrefs.SetInt("GameLifes", 1);
		Host.Click(refill.gameObject);
		Host.Run(1f);
		Assert.Equal(1, PlayerPrefs.GetInt("GameLifes"));
		// With 1 life and only 50 coins, nothing is bought. The lives board and its close button
		// shrink to zero, and after a further 3 seconds the store page opens with buy button 5 at
		// 0.55.
		Assert.Equal(0f, ScaleX(board));
		Assert.Equal(0f, ScaleX(GetMoreLifeAnim.obj.CloseBt));
		Assert.False(TargetBoard.obj.storePage.activeSelf);
		Host.Run(3f);
		Assert.True(TargetBoard.obj.storePage.activeSelf);
		Assert.Equal(0.55f, ScaleX(store.BuyBtns[5]));
		Assert.Equal(50, StoreManager.SHOWCOINS());
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void AtFullLivesRefillTakesNoCoins()
	{
		LivesPage();
		Host.Click(refill.gameObject);
		Host.Run(3f);
		Assert.Equal(5, PlayerPrefs.GetInt("GameLifes"));
		Assert.Equal(50, StoreManager.SHOWCOINS());
		Assert.False(TargetBoard.obj.storePage.activeSelf);
	}

	[Fact]
	public void APurchaseCreditsItsPackAndClosesTheStoreUnpaidCreditsNothing()
	{
		Map(() => Add<InAppPurchaseManager>("IAP"));
		PlayerPrefs.SetInt("GameLifes", 1);
		// Consuming a product without a purchase credits nothing, even after 6 seconds.
		GoogleIAB.consumeProduct(InAppPurchaseManager.allSkus[5]);
		Host.Run(6f);
		Assert.Equal(50, StoreManager.SHOWCOINS());
		Assert.Equal(1, PlayerPrefs.GetInt("GameLifes"));

		store.ShowButtonAnim();
		Host.Run(2.5f);
		GoogleIAB.TestPurchase(InAppPurchaseManager.allSkus[4]);
		// Pack 4 adds 1475 coins, fills lives to 5, sets Limit to 24, turns ads off and logs a
		// "Paid" hit.
		Assert.Equal(50 + 1475, StoreManager.SHOWCOINS());
		Assert.Equal(5, PlayerPrefs.GetInt("GameLifes"));
		Assert.Equal(24f, PlayerPrefs.GetFloat("Limit"));
		Assert.Equal("true", PlayerPrefs.GetString(gameConfigs.NoAdsDone));
		Assert.Equal("Paid", Analytics.gua.Hits[Analytics.gua.Hits.Count - 1].category);
		// After this purchase, losing a life leaves the count at 5.
		CountTimer.Instance.DecreaseLive();
		Assert.Equal(5, PlayerPrefs.GetInt("GameLifes"));
		Host.Run(1f);
		// One second after the purchase, the store's buttons and close button have shrunk to zero.
		Assert.Equal(0f, ScaleX(store.BuyBtns[0]));
		Assert.Equal(0f, ScaleX(store.CloseBt));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void AStoreBuyButtonAsksBillingForItsSkuAndUnpaidCreditsNothing()
	{
		Map(() => Add<InAppPurchaseManager>("IAP"));
		string failed = null;
		GoogleIABManager.purchaseFailedEvent += (e, r) => failed = e;
		Host.Click(store.BuyBtns[3]);
		// Billing fails for this click, and the failure message ends with the sku of button 3, so
		// the button asked for that product.
		Assert.EndsWith(InAppPurchaseManager.allSkus[3], failed);
		Assert.Equal(50, StoreManager.SHOWCOINS());
		GoogleIAB.TestPurchase(InAppPurchaseManager.allSkus[0]);
		Assert.Equal(75, StoreManager.SHOWCOINS());
		// Pack 0 adds 25 coins and leaves nothing owned.
		Assert.Empty(GoogleIAB.Owned);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TheStorePageShowsSavedPricesAndAnimatesItsButtons()
	{
		GoogleIAB.Products.Add(new GoogleSkuInfo { productId = InAppPurchaseManager.allSkus[1], price = "$1.99" });
		Map(() => Add<InAppPurchaseManager>("IAP"));
		Host.Run(5.5f);
		Map();
		// Button 0 has no fetched price and shows "BUY". Button 1 shows the price fetched in the
		// first scene, read back after the reload.
		Assert.Equal("BUY", store.BuyPrices[0].text);
		Assert.Equal("$1.99", store.BuyPrices[1].text);
		Host.Run(1f);
		// The buy buttons stay at scale zero until ShowButtonAnim grows them to 0.55 and the close
		// button to 1.
		Assert.Equal(0f, ScaleX(store.BuyBtns[2]));
		store.ShowButtonAnim();
		Host.Run(3f);
		Assert.Equal(0.55f, ScaleX(store.BuyBtns[2]));
		Assert.Equal(1f, ScaleX(store.CloseBt));
		store.HideButtonAnim();
		Host.Run(1f);
		Assert.Equal(0f, ScaleX(store.BuyBtns[2]));
		Assert.Equal(0f, ScaleX(store.CloseBt));
		Assert.Empty(Host.Errors);
	}

	Spinit spin;
	Transform wheel;

	void Wheel(int coinsHeld, float[] parts)
	{
		// The coin count stored under KEY_COINS becomes the starting total, as the 3-coin wheel
		// shows.
		PlayerPrefs.SetString("PastryMania", "datasaved");
		PlayerPrefs.SetInt(StoreManager.KEY_COINS, coinsHeld);
		Map(() =>
		{
			Calc calc = Add<Calc>("SpinWheel");
			calc.values = parts;
			wheel = calc.transform;
			spin = Add<Spinit>("Spin", Obj("SpinPopup"));
			spin.SpinWheel = calc.gameObject;
			Fill(spin);
			// Fill gives these fields bare objects, so each needs a TextMesh before the spin
			// script writes to it.
			foreach (GameObject t in new[] { spin.BetAmount, spin.TotalMoney, spin.GetNo, spin.GetCoins })
				t.AddComponent<TextMesh>();
		});
	}

	// One frame; the degrees the wheel turned in it.
	float Turn()
	{
		float z = wheel.eulerAngles.z;
		Host.Frame();
		// The wheel turns with z decreasing, and adding 360 before the modulo handles wrap-around.
		// For example, z going from 5 to 355 gives (5 - 355 + 360) % 360 = 10 degrees.
		return (z - wheel.eulerAngles.z + 360f) % 360f;
	}

	[Fact]
	public void TheFirstSpinIsFreeLaterOnesCostTheBetAndPayBetTimesThePart()
	{
		Wheel(50, new float[] { 2, 2, 2, 2, 2, 2, 2, 2 });
		Assert.Equal("Free", spin.BetAmount.GetComponent<TextMesh>().text);
		Host.Click(spin.gameObject);
		Assert.Equal(50, StoreManager.SHOWCOINS());
		float first = Turn();
		Host.Run(0.5f);
		// The wheel speeds up and then slows: under 14 degrees per frame after 3.5 seconds, and
		// stopped by 11.5 seconds.
		Assert.True(Turn() > first);
		Host.Run(3f);
		Assert.True(Turn() < 14f);
		Host.Run(8f);
		Assert.Equal(0f, Turn());
		// The free spin still pays: 50 becomes 60, and the part shown is "2".
		Assert.Equal(60, StoreManager.SHOWCOINS());
		Assert.Equal("2", spin.GetNo.GetComponent<TextMesh>().text);

		Spinit.betAmount = 30;
		Host.Frame();
		// With betAmount set to 30, the label shows a bet of 20. The click takes 20 (60 to 40),
		// and landing on part 2 pays 40, giving 80.
		Assert.Equal("20", spin.BetAmount.GetComponent<TextMesh>().text);
		Host.Click(spin.gameObject);
		Assert.Equal(40, StoreManager.SHOWCOINS());
		Host.Run(12f);
		Assert.Equal(80, StoreManager.SHOWCOINS());
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TheWheelPaysThePartItPointsAtAndNeedsTheBet()
	{
		Wheel(3, new float[] { 0, 1, 2, 3, 4, 5, 6, 7 });
		wheel.eulerAngles = new Vector3(0, 0, 100);
		// Eight parts make 45° sectors: 100 / 45 = 2.2 gives part 2, and 359 / 45 = 7.98 gives
		// part 7.
		Assert.Equal(2f, Calc.obj.getvalues());
		wheel.eulerAngles = new Vector3(0, 0, 359);
		Assert.Equal(7f, Calc.obj.getvalues());

		// A nonzero spin count makes this spin a paid one. With only 3 coins, the wheel stays at
		// 359° and no coins move.
		PlayerPrefs.SetInt("SpinCount", 1);
		Host.Frame();
		Host.Click(spin.gameObject);
		Host.Run(2f);
		Assert.Equal(359f, wheel.eulerAngles.z, 2);
		Assert.Equal(3, StoreManager.SHOWCOINS());
	}

	[Fact]
	public void InterstitialsFollowTheConfigUntilAPurchase()
	{
		Map(() => { Add<ChartboostSDK.Chartboost>("Chartboost"); Add<CBMessages>("CBMessages"); });
		int shown = ChartboostSDK.Chartboost.InterstitialsShown;
		gameConfigs.mee.runActions(gameConfigs.LEVELFAIL_page, 3);
		gameConfigs.mee.runActions("none", 3);
		// The fail page and the "none" action together show exactly one interstitial. Once ads are
		// turned off, a completed level shows none.
		Assert.Equal(shown + 1, ChartboostSDK.Chartboost.InterstitialsShown);
		PlayerPrefs.SetString(gameConfigs.NoAdsDone, "true");
		gameConfigs.mee.runActions(gameConfigs.LEVELCOMPLETE_page, 3);
		Assert.Equal(shown + 1, ChartboostSDK.Chartboost.InterstitialsShown);
	}

	PopUpNavigator popups;

	// The board scene's pop-ups.
	void Game()
	{
		Load("InGame", () =>
		{
			Base();
			Add<InAppPurchaseManager>("IAP");
			Fill(Add<RPlayer>("RPlayer")).PlayMusicDefault = false;
			Fill(Add<AudioPlayer>("GameManagerPanel"));
			// Marking the game as over and giving LEVELNO a TextMesh let the pop-up navigator set
			// up in a finished game.
			Add<WinningConditions>("WinningConditions").isGameOver = true;
			Text("messageTxt");
			popups = Fill(Add<PopUpNavigator>("Popups"));
			popups.LEVELNO.AddComponent<TextMesh>();
		});
		Host.Frame();
	}

	[Fact]
	public void TheSkipLevelButtonsFollowTheConfigsSkipFlag()
	{
		Load("Logo", () => { Add<ShuffleAnimation>("Shuffle"); Base(); });
		Host.Frame();
		// Loading the logo scene sets the skip flag from the config, and both skip buttons then
		// show in the game.
		Assert.True(BribeviaLogoAnim.isSkipLevelBtn);
		Game();
		Assert.True(popups.skipmoveBtn.activeSelf);
		Assert.True(popups.skiptimeBtn.activeSelf);

		// Switching the config's skip attribute to "0" and rechecking clears the flag, so the
		// reloaded game hides both buttons.
		gameConfigs.mee.xmlDoc.SelectSingleNode("gameconfigs/skip/@On").Value = "0";
		ShuffleAnimation.Instance.CheckSkipLevelButton();
		Game();
		Assert.False(popups.skipmoveBtn.activeSelf);
		Assert.False(popups.skiptimeBtn.activeSelf);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void InGameAPurchaseAfterTheSceneReloadedCreditsOnceAndClosesThePurchasePage()
	{
		Game();
		// Loading the game twice checks that a purchase after a reload adds 135 coins only once,
		// not once per load, and hides the purchase page's parent.
		Game();
		popups.ShowPurchasePage();
		GoogleIAB.TestPurchase(InAppPurchaseManager.allSkus[1]);
		Assert.Equal(50 + 135, StoreManager.SHOWCOINS());
		Assert.False(popups.purchase_store_bg.transform.parent.gameObject.activeSelf);
		Assert.Empty(Host.Errors);
	}
}
