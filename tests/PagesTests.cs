/*
 * Checks page animations, settings, help, the loading screen and small effect scripts frame by
 * frame in the simulated host. Scale is read through S, renderer alpha through A, and values are
 * compared by Near with a 0.02 tolerance. Page<T> builds each script as the scene file would,
 * using reflection to give every public GameObject, TextMesh and AudioSource field an object or
 * component. Common makes the target board and sound player and keeps them in tb and rp, which the
 * tests read for the dim overlays, the popup flag and the audio sources.
 */
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>Settings, help, loading screen, pages in and out, small effects (issue 9), frame by frame.</summary>
public class PagesTests : SceneTest
{
	/// <summary>
	/// Both are set by Common inside a Load callback and stay null in tests that never call it.
	/// </summary>
	TargetBoard tb;
	RPlayer rp;

	// A part of a page as the scene holds it: an object with a renderer, so fades show.
	static GameObject Part(string name, GameObject parent = null)
	{
		// The MeshRenderer gives A a material to read, so fades can be checked as alpha.
		GameObject go = Obj(name, parent);
		go.AddComponent<MeshRenderer>();
		return go;
	}

	// Adds the script and fills its object, object-array, TextMesh and AudioSource fields, as the scene file does.
	static T Page<T>(string name) where T : Component
	{
		// Each created part is named after its field, so a test can tell the children apart. Array
		// fields are filled slot by slot in place, so only arrays the script itself creates get
		// parts, and their length comes from that script. Other field types, such as TextMesh
		// arrays, are left alone.
		T c = Add<T>(name);
		foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (f.FieldType == typeof(GameObject)) f.SetValue(c, Part(f.Name, c.gameObject));
			else if (f.FieldType == typeof(TextMesh)) f.SetValue(c, Part(f.Name, c.gameObject).AddComponent<TextMesh>());
			else if (f.FieldType == typeof(AudioSource)) f.SetValue(c, c.gameObject.AddComponent<AudioSource>());
			else if (f.FieldType == typeof(GameObject[]))
			{
				GameObject[] a = (GameObject[])f.GetValue(c) ?? new GameObject[0];
				for (int i = 0; i < a.Length; i++) a[i] = Part(f.Name + i, c.gameObject);
			}
		}
		return c;
	}

	// The map's target board with its overlays, and the sound player.
	void Common()
	{
		tb = Page<TargetBoard>("TargetBoard");
		rp = Page<RPlayer>("RPlayer");
		// The overlays start off so that tests can see a page switch them on.
		tb.blackImage.SetActive(false); tb.settingsBlackImage.SetActive(false);
	}

	static float S(GameObject g) { return g.transform.localScale.x; }
	static float A(GameObject g) { return g.GetComponent<Renderer>().material.color.a; }
	/// <summary>
	/// The message names both values, so a failure shows how far apart they were.
	/// </summary>
	static void Near(float expected, float actual) { Assert.True(Math.Abs(expected - actual) < 0.02f, expected + " != " + actual); }

	[Fact]
	public void SettingsPanelSlidesInSavesSoundAndSlidesOut()
	{
		SettingPageAnim p = null;
		// settingButtons starts off so the test can see the page turn it on. With nothing saved,
		// every switch shows its on button.
		Load("LevelSelection", () => { Common(); p = Page<SettingPageAnim>("Settings"); p.settingButtons.SetActive(false); });
		Assert.True(p.soundOnBtn.activeSelf && p.musicOnBtn.activeSelf && p.notificationOnBtn.activeSelf && p.hintsOnBtn.activeSelf);
		p.StartCoroutine(p.ShowSettingPage(0f));
		Host.Run(0.8f);
		Assert.True(tb.IsPopupOpen && tb.settingsBlackImage.activeSelf);
		// After 0.8 seconds the background is expected at x 0.7 and the close button at full
		// scale.
		Near(0.7f, p.settingBG.transform.localPosition.x); Near(1f, S(p.CloseBtn));
		Assert.True(p.settingButtons.activeSelf && p.earnCoinsImg.activeSelf);
		Assert.False(p.AboutScreen.activeSelf || p.mgCamObj.activeSelf);

		// Sound and music off mute both player sources. The sound choice is saved, so reading it
		// back gives false.
		p.SoundOff();
		p.MusicOff();
		Assert.True(p.soundOffBtn.activeSelf && !p.soundOnBtn.activeSelf && p.musicOffBtn.activeSelf);
		Assert.True(rp.SOUNDSOURCE.mute && rp.MUSICSOURCE.mute);
		SETTINGUTILS.GetSaved_SoundStatus();
		Assert.False(SETTINGUTILS.sound);
		p.MusicOn();
		Assert.True(p.musicOnBtn.activeSelf && !rp.MUSICSOURCE.mute && rp.MUSICSOURCE.isPlaying);

		// Index 3 gives "Music Off". The label grows to 0.15 by 0.3 seconds and shrinks to 0 by
		// 0.8 seconds.
		p.showSettingsBtnTxt(3);
		Assert.Equal("Music Off", p.settingsBtnTxt.text);
		Host.Run(0.3f);
		Near(0.15f, S(p.settingsBtnTxt.gameObject));
		Host.Run(0.5f);
		Near(0f, S(p.settingsBtnTxt.gameObject));

		// After 1.6 seconds the background is back at x 7.4, the buttons are at scale and alpha 0,
		// and the popup flag and dim are off.
		p.HideSettingPage();
		Host.Run(1.6f);
		Assert.False(tb.IsPopupOpen || tb.settingsBlackImage.activeSelf);
		Near(7.4f, p.settingBG.transform.localPosition.x);
		Near(0f, S(p.SoundBtn)); Near(0f, A(p.SoundBtn)); Near(0f, S(p.CloseBtn));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void SettingsRestoreSavedChoicesAndSwitchScreens()
	{
		// Notifications, hints and sound are saved off before the scene wakes, and
		// FBLoginForFirstTime is set to 1.
		PlayerPrefs.SetInt("notificationValue", 0);
		PlayerPrefs.SetInt("hintsValue", 0);
		PlayerPrefs.SetInt("FBLoginForFirstTime", 1);
		SETTINGUTILS.sound = false;
		SETTINGUTILS.saveSoundKey();
		aboutScreen about = null;
		SettingPageAnim p = null;
		Load("LevelSelection", () => { Common(); about = Page<aboutScreen>("About"); p = Page<SettingPageAnim>("Settings"); });
		// Saved off at wake: off buttons shown and the player muted; music never saved, so on.
		Assert.True(p.notificationOffBtn.activeSelf && !p.notificationOnBtn.activeSelf);
		Assert.True(p.hintsOffBtn.activeSelf && !p.hintsOnBtn.activeSelf);
		Assert.True(p.soundOffBtn.activeSelf && rp.SOUNDSOURCE.mute && !rp.SOUNDSOURCE.enabled);
		Assert.True(p.musicOnBtn.activeSelf && rp.MUSICSOURCE.isPlaying);

		p.StartCoroutine(p.ShowSettingPage(0f));
		Host.Run(0.6f);
		// Unlike the first settings test, the earn-coins image stays hidden here. Index 9 has no
		// label, so the text is emptied.
		Assert.True(p.settingButtons.activeSelf && !p.earnCoinsImg.activeSelf);
		p.showSettingsBtnTxt(9);
		Assert.Equal("", p.settingsBtnTxt.text);

		// Opening About hides the setting buttons and sets the link text's y scale to 0.2. Hiding
		// it shrinks the titles to 0 and clears the popup flag and dim.
		p.StartCoroutine(p.showAboutScreen(0f));
		p.StartCoroutine(about.ShowAboutPage(0f));
		Host.Run(2.2f);
		Assert.True(p.AboutScreen.activeSelf && !p.settingButtons.activeSelf);
		Near(0.2f, about.bribeviaLinkTxt.transform.localScale.y);
		p.StartCoroutine(p.hideAboutScreen(0f));
		Host.Run(1.2f);
		Near(0f, about.bribeviaLinkTxt.transform.localScale.y); Near(0f, S(about.frozenTitle));
		Assert.False(tb.IsPopupOpen || tb.settingsBlackImage.activeSelf);

		p.StartCoroutine(p.showMGScreen(0f));
		Host.Run(0.6f);
		Assert.True(p.mgCamObj.activeSelf && !p.settingButtons.activeSelf && !p.AboutScreen.activeSelf && tb.IsPopupOpen);
		// hideAllSettingScreens clears every screen and the popup flag within a single frame.
		p.StartCoroutine(p.hideAllSettingScreens(0f));
		Host.Frame();
		Assert.False(p.mgCamObj.activeSelf || p.AboutScreen.activeSelf || p.settingButtons.activeSelf || tb.IsPopupOpen);
		Assert.Empty(Host.Errors);
	}

	// Notifications and hints switch off and on at once, and stay so when the page opens again;
	// push notices read the notifications choice.
	[Fact]
	public void NotificationsAndHintsSwitchesAreSaved()
	{
		SettingPageAnim p = null;
		Load("LevelSelection", () => { Common(); p = Page<SettingPageAnim>("Settings"); });
		// Each switch shows exactly one of its on and off buttons, and both switches agree.
		Action<bool> shown = on => Assert.True(p.notificationOnBtn.activeSelf == on && p.notificationOffBtn.activeSelf != on
			&& p.hintsOnBtn.activeSelf == on && p.hintsOffBtn.activeSelf != on);
		p.NotificationOff(); p.HintsOff();
		shown(false);
		// The reload rebuilds the page, so the buttons shown come only from the saved choices.
		Application.LoadLevel("LevelSelection");
		shown(false);
		Assert.False(TargetBoard.obj.GetSaved_NotificationStatus());
		p.NotificationOn(); p.HintsOn();
		shown(true);
		Application.LoadLevel("LevelSelection");
		shown(true);
		Assert.True(TargetBoard.obj.GetSaved_NotificationStatus());
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void HelpCardsShowOneAtATimeAndCloseRemovesTheDim()
	{
		helpPage h = null;
		Load("Game", () => { Common(); h = Page<helpPage>("Help"); });
		// After 3 seconds the dim is on, the first card is fully shown and the second is hidden.
		// Next is at 0.7 scale and Close at full scale.
		h.showHelpScreen();
		Host.Run(3f);
		Assert.True(tb.blackImage.activeSelf);
		Near(1f, A(h.help1)); Near(1f, S(h.help1)); Near(0f, A(h.help2));
		Near(0.7f, S(h.helpNextBtn)); Near(1f, A(h.helpNextBtn)); Near(1f, S(h.helpClose));
		// Each Next fades the current card out and the following card in, within 1.6 seconds.
		h.helpNext();
		Host.Run(1.6f);
		Near(0f, A(h.help1)); Near(1f, A(h.help2)); Near(0f, A(h.help3));
		h.helpNext();
		Host.Run(1.6f);
		Near(0f, A(h.help2)); Near(1f, A(h.help3)); Near(1f, S(h.help3));
		// On the last card Next shrinks and fades away; another press stays on it.
		Near(0f, S(h.helpNextBtn)); Near(0f, A(h.helpNextBtn));
		h.helpNext();
		Host.Run(1.6f);
		Near(1f, A(h.help3)); Near(0f, A(h.help1)); Near(0f, A(h.help2));

		h.hideHelpScreen();
		Host.Run(1f);
		Assert.False(tb.blackImage.activeSelf);
		Near(0f, S(h.help3)); Near(0f, A(h.help3)); Near(0f, S(h.helpClose));
		// Opened again, it starts over at the first card.
		h.showHelpScreen();
		Host.Run(3f);
		Near(1f, A(h.help1)); Near(0f, A(h.help3)); Near(1f, A(h.helpNextBtn));
		h.helpNext();
		Host.Run(1.6f);
		Near(1f, A(h.help2)); Near(0f, A(h.help1));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void LoadingScreenFollowsProgressAndHidesOnceLoaded()
	{
		AsyncLoading al = null; AsyncLevelLoadingAnim wheel = null; GameObject plus = null;
		Load("LevelComplete", () =>
		{
			plus = Obj("plus");
			Add<PlusButtonsAPIExample>("PlusButtons").buttons = new[] { plus };
			al = Page<AsyncLoading>("Loading");
			wheel = Page<AsyncLevelLoadingAnim>("Wheel");
			wheel.wheel.SetActive(false);
		});
		// The bar starts at zero width, and its y scale of 0.5 must be kept when the width is set.
		al.ProgressBar.transform.localScale = new Vector3(0, 0.5f, 1);
		Host.Scenes["LevelSelection"] = () => Obj("map");
		AsyncLoading.levelName = "LevelSelection";
		// The host's load advances its progress once per frame. After one frame the bar is at
		// 0.345 and the text reads "34%", the percentage with its fraction dropped.
		AsyncLoading.AsyncOperationObj = Application.LoadLevelAsync(AsyncLoading.levelName);
		al.showme();
		wheel.showme();
		// showme hides the plus buttons and shows the loading parts and camera.
		Assert.False(plus.activeSelf);
		Assert.True(al.AsynTint.activeSelf && al.ProgressBar.activeSelf && al.loadingTxt.activeSelf && al.asynCam.activeSelf);
		Host.Frame();
		Assert.Equal("34%", al.ProgressStatus.text);
		Near(0.345f, al.ProgressBar.transform.localScale.x);
		Host.Frame();
		Host.Frame();
		// 90% loaded: past 87%, so the bar is full though the scene has not loaded yet.
		Assert.False(AsyncLoading.AsyncOperationObj.isDone);
		Assert.Equal("100%", al.ProgressStatus.text);
		Assert.Equal(new Vector3(1, 0.5f, 1), al.ProgressBar.transform.localScale);
		// One more frame completes the load, and every loading part is switched off.
		Host.Frame();
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		Assert.NotNull(GameObject.Find("map"));
		Assert.False(al.AsynTint.activeSelf || al.ProgressBar.activeSelf || al.ProgressStatus.gameObject.activeSelf
			|| al.progressBarBackimg.activeSelf || al.asynCam.activeSelf || al.loadingTxt.activeSelf);
		// The loading wheel spun and faded in meanwhile, and hides on request.
		Host.Run(1f);
		Assert.True(wheel.wheel.transform.localEulerAngles.z != 0);
		Near(1f, A(wheel.wheel));
		wheel.hideme();
		Assert.False(wheel.wheel.activeSelf);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void LifeSpinStoreAndAboutPagesAnimateInAndOut()
	{
		GetMoreLifeAnim life = null; SpinWheelAnim spin = null; StorePageAnim store = null;
		AboutPage about = null; arrowOptionsPage arrow = null;
		Load("LevelSelection", () =>
		{
			Common();
			life = Page<GetMoreLifeAnim>("Lives");
			spin = Page<SpinWheelAnim>("Spin");
			store = Page<StorePageAnim>("Store");
			// Page fills only GameObject arrays, so each buy button gets its price TextMesh here.
			store.BuyPrices = Array.ConvertAll(store.BuyBtns, b => b.AddComponent<TextMesh>());
			about = Page<AboutPage>("About");
			arrow = Page<arrowOptionsPage>("Arrow");
		});
		// After 1.1 seconds each page has settled hidden at scale or alpha 0, apart from the life
		// close button at 0.7. The arrow button shows while the settings button is hidden.
		Host.Run(1.1f);
		Near(0f, S(life.GetmorelifeBT)); Near(0f, A(life.FbBtn)); Near(0.7f, S(life.CloseBt));
		Near(0f, S(spin.SpinBtn)); Near(0f, A(spin.CloseBtn));
		Near(0f, S(store.BuyBtns[5])); Near(0f, A(store.BuyBtns[0])); Near(0f, S(store.CloseBt));
		Near(0f, A(arrow.settingsBtn)); Near(1f, A(arrow.arrowBtn));
		arrow.arrowClickEvent();

		// All four pages open together, and after 3 seconds the spin wheel is expected at y -2.94
		// under the dim.
		life.ShowLifePage(); spin.ShowSpinWheel(); store.ShowButtonAnim(); about.ShowAboutPage(0f);
		Host.Run(3f);
		Near(0.7f, S(life.GetmorelifeBT)); Near(1f, A(life.GetmorelifeBT)); Near(0.8f, S(life.videoBtn));
		Near(1f, S(life.CloseBt)); Near(1f, A(life.displayTime.gameObject));
		Assert.True(life.heartBackEffect.activeSelf && life.heartBackAnim.activeSelf);
		Near(-2.94f, spin.transform.localPosition.y);
		Near(1f, S(spin.SpinBtn)); Near(1f, A(spin.CloseBtn));
		Assert.True(tb.blackImage.activeSelf);
		Near(0.55f, S(store.BuyBtns[5])); Near(1f, A(store.BuyBtns[5])); Near(1f, S(store.CloseBt));
		Near(1f, S(about.bribeviaTitle)); Near(0.7f, S(about.frozenTitle));
		Near(0.2f, about.bribeviaLinkTxt.transform.localScale.y);

		// After 1.5 seconds everything is shrunk and faded again. Spin and About are deactivated,
		// and About has moved to y 9.5.
		life.HideLifePage(); spin.HideSpinWheel(); store.HideButtonAnim(); about.HideAboutPage();
		Host.Run(1.5f);
		Near(0f, S(life.GetmorelifeBT)); Near(0f, A(life.FbBtn)); Near(0f, A(life.displayTime.gameObject));
		Near(0f, S(life.CloseBt)); Near(0f, A(life.CloseBt));
		Assert.False(life.character.activeSelf || life.heartBackEffect.activeSelf);
		Assert.False(spin.gameObject.activeSelf || tb.blackImage.activeSelf);
		Near(0f, S(spin.SpinBtn));
		Near(0f, S(store.BuyBtns[5])); Near(0f, A(store.BuyBtns[0])); Near(0f, S(store.CloseBt));
		Assert.False(about.gameObject.activeSelf); Near(9.5f, about.transform.localPosition.y);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void SmallEffectsRunFrameByFrame()
	{
		Rotate rot = null; RotateRound round = null; moveobjAnim slide = null; Dorbedex scroll = null; LFAnim lf = null;
		ParticleSystem[] ps = null; SR_LifeSpan span = null; Anims travel = null; LS_CharAnim ch = null; RescueObject rescue = null;
		Dust dust = null; GameObject light = null, lights = null, stretch = null, notice = null, arrow = null, keep = null;
		Load("Game", () =>
		{
			// At 90 degrees a second about z, the z angle is expected to equal 90 times Time.time,
			// while the starting y of 40 is kept.
			rot = Add<Rotate>("rot"); rot.Z = true; rot.Speed = 90;
			rot.transform.localEulerAngles = new Vector3(0, 40, 0);
			round = Add<RotateRound>("round");
			// With time 1 and moveDiff 2, the slide is below x -1.5 near 1 second and above 1.5
			// near 2 seconds.
			slide = Add<moveobjAnim>("slide"); slide.time = 1; slide.moveDiff = 2;
			scroll = Add<Dorbedex>("scroll");
			GameObject fx = Add<CFX_ShurikenThreadFix>("fx").gameObject;
			Obj("p1", fx).AddComponent<ParticleSystem>(); Obj("p2", fx).AddComponent<ParticleSystem>();
			ps = fx.GetComponentsInChildren<ParticleSystem>();
			GameObject sp = Part("span"); sp.AddComponent<Animator>(); span = sp.AddComponent<SR_LifeSpan>();
			// With TimetoTravel 1, travel stops moving after about a second: x is the same at 2.04
			// seconds as it was at 1.04.
			travel = Add<Anims>("travel", Obj("travelParent")); travel.Speed = 1; travel.TimetoTravel = 1;
			ch = Part("char").AddComponent<LS_CharAnim>(); ch.Char = ch.gameObject.AddComponent<Animator>();
			rescue = Add<RescueObject>("rescue"); rescue.gameObject.AddComponent<Animator>();
			dust = Add<Dust>("dust"); dust.gameObject.AddComponent<ParticleEmitter>(); dust.leaf = Obj("leaf").AddComponent<ParticleEmitter>();
			(light = Part("light")).AddComponent<LightEffect>();
			(lights = Part("lights")).AddComponent<LightsEffect>();
			(stretch = Part("stretch")).AddComponent<horizontalAnimScript>();
			(notice = Obj("notice")).AddComponent<NoMoreMoves>();
			(arrow = Part("arrow")).AddComponent<ArrowAnim>();
			(keep = Obj("keep")).AddComponent<DontDestroy>();
			lf = Add<LFAnim>("lf"); lf.FreeCoinsImage = Obj("free");
		});
		// Particles stay off for the first frame and come on one frame later.
		Assert.All(ps, p => Assert.False(p.enableEmission));
		// A start at y 20 is pulled down to 11, the top bound, after one frame, and y 3 is pulled
		// up to 7.
		scroll.transform.position = new Vector3(0, 20, 0);
		Host.Frame();
		Assert.All(ps, p => Assert.True(p.enableEmission && p.isPlaying));
		Assert.False(lf.FreeCoinsImage.activeSelf);
		// Scrolling is kept between y 7 and 11, then moves with the finger.
		Near(11f, scroll.transform.position.y);
		scroll.transform.position = new Vector3(0, 3, 0);
		Host.Frame();
		Near(7f, scroll.transform.position.y);
		// A touch moved 10 pixels raises y by 0.5, so 0.05 for each pixel.
		Input.touches = new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(0, 10) } };
		Host.Frame();
		Near(7.5f, scroll.transform.position.y);
		Input.touches = new Touch[0];
		Near(24f, round.transform.localEulerAngles.z);
		Assert.True(travel.transform.localPosition.x > 2);
		// RescueEnd disables the animator, and the dust trigger starts both emitters. By 3.2
		// seconds the animators are on again and both emitters are off.
		rescue.RescueEnd();
		dust.SendMessage("OnTriggerEnter", dust.gameObject.AddComponent<Collider>());
		Assert.False(rescue.GetComponent<Animator>().enabled);
		Assert.True(dust.GetComponent<ParticleEmitter>().emit && dust.leaf.emit);

		// Running for the target time minus Time.time stops at that absolute time, so each check
		// lines up with the effects' own clocks.
		Host.Run(0.6f - Time.time);
		Near(2.2f, S(stretch)); Near(0f, A(stretch));
		Near(0.97f, ch.transform.localScale.y);
		Near(2f, S(notice));
		Host.Run(1.04f - Time.time);
		Assert.True(slide.transform.localPosition.x < -1.5f);
		Near(1f, ch.transform.localScale.y);
		Assert.False(ch.Char.enabled);
		Near(90f * Time.time, rot.transform.eulerAngles.z); Near(40f, rot.transform.eulerAngles.y);
		float travelled = travel.transform.localPosition.x;
		Host.Run(1.5f - Time.time);
		Near(0f, A(arrow)); Near(0.08f, arrow.transform.localPosition.y);
		Host.Run(1.6f - Time.time);
		Near(0f, A(light));
		Host.Run(2.04f - Time.time);
		Assert.True(slide.transform.localPosition.x > 1.5f);
		Assert.Equal(travelled, travel.transform.localPosition.x);
		Host.Run(3.04f - Time.time);
		Near(1f, A(arrow)); Near(0f, arrow.transform.localPosition.y);
		Host.Run(3.2f - Time.time);
		Near(1f, A(light));
		Assert.True(rescue.GetComponent<Animator>().enabled && ch.Char.enabled);
		Assert.False(dust.GetComponent<ParticleEmitter>().emit || dust.leaf.emit);
		// Switched off and on again, the stretch shows once more before it fades.
		stretch.SetActive(false); stretch.SetActive(true);
		Host.Run(3.35f - Time.time);
		Near(1f, A(stretch));

		// The blinking light switches off on request; the effect and the travelling object are
		// destroyed when their animation completes; a kept object survives a scene load.
		lights.GetComponent<LightsEffect>().stopeffect();
		// Two frames are given for stopeffect to deactivate the lights.
		Host.Frame(); Host.Frame();
		Assert.False(lights.activeSelf);
		// Setting the state to "Complete" and sending DestroyTheParent should destroy both
		// objects. Unity's overloaded equality then makes the destroyed components compare equal
		// to null.
		span.GetComponent<Animator>().state = "Complete";
		travel.SendMessage("DestroyTheParent");
		Host.Frame();
		Assert.True(span == null && travel == null);
		// The DontDestroy object survives the load of "Other", while the rotating object is
		// destroyed with the scene.
		Application.LoadLevel("Other");
		Assert.True(keep != null && rot == null);
		Assert.Empty(Host.Errors);
	}
}
