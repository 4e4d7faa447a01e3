/*
 * Exercises the app's menu-side components (ad switching, analytics, sound, the settings menu and
 * character selection, pop-ups, fades, and a few small scene behaviours) through the Play harness.
 * Large scenes come from Launch. Small ones are built in code by Scene<T>, which registers a build
 * action, loads it, steps one frame and returns the component under test. Time passes only through
 * Engine.Step and Engine.Run, so every assertion is tied to the seconds run before it. Counts of
 * shown ads, played sounds and opened pages are read back with Seen.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scenes;

public class ShellPartsTests : Play
{
	/// <summary>
	/// Texts of the log entries Seen counts when an ad shows; the assertions compare running
	/// counts, so a value that stays at 1 after a call means that call showed nothing.
	/// </summary>
	const string UnityAd = "ad shown: Unity Ads", AdMob = "ad shown: AdMob interstitial";

	/// <summary>
	/// Registering under a name already used replaces the earlier build. The single Step after Load
	/// puts the scene in place before FindObjectOfType returns the first T, which is null when the
	/// build adds none.
	/// </summary>
	static T Scene<T>(string name, System.Action build) where T : Object
	{
		Engine.Scenes[name] = build;
		Engine.Load(name);
		Engine.Step();
		return Object.FindObjectOfType<T>();
	}

	[Fact]
	public void AdsShowUnityWhenReadyElseAdMobAndRequestTheNext()
	{
		Launch();
		AdsController ads = Object.FindObjectOfType<AdsController>();
		Assert.NotNull(ads);
		// With ads ready, the Unity path shows and its count becomes 1.
		ads.SHOW_UNITY();
		Assert.Equal(1, Seen(UnityAd));
		// NoAds leaves nothing ready, so the second call keeps the Unity count at 1 and falls back
		// to an AdMob interstitial instead.
		Engine.NoAds = true;
		ads.SHOW_UNITY();
		Assert.Equal(1, Seen(UnityAd));
		Assert.Equal(1, Seen(AdMob));
		Engine.NoAds = false;
		// Right after the fallback the count stays at 1 and only the next call raises it to 2. An
		// interstitial once shown is not shown again until a later request brings another.
		ads.SHOW_ADMOB_INTERSTITIAL();
		Assert.Equal(1, Seen(AdMob));
		ads.SHOW_ADMOB_INTERSTITIAL();
		Assert.Equal(2, Seen(AdMob));
	}

	[Fact]
	public void AnalyticsRunOnlyOnAndroidAndIPhone()
	{
		Launch();
		// Launching on the default platform records no analytics events.
		Assert.Empty(FlurryAgent.Instance.Events);
		// Android opens a session at launch and logs the main menu event alone.
		Engine.Platform = RuntimePlatform.Android;
		Launch();
		Assert.True(FlurryAgent.Instance.SessionOpen);
		Assert.Equal(new[] { "NewHeartSurgery-MainMenu" }, FlurryAgent.Instance.Events);
		// Pressing play ends the session.
		Object.FindObjectOfType<SplashManager>().PlayClicked(GameObject.Find("PlayButton"));
		Assert.False(FlurryAgent.Instance.SessionOpen);
		// On iPhone a session is opened directly by StartFlurry with a level name.
		Engine.Platform = RuntimePlatform.IPhonePlayer;
		FlurryAnalyticsCheck.StartFlurry("NewHeartSurgery-GamePlay_1");
		Assert.True(FlurryAgent.Instance.SessionOpen);
	}

	[Fact]
	public void SoundFlagsGateEffectsAndTheTwoTracksExcludeEachOther()
	{
		Launch();
		SoundController s = Sound;
		// Each key press takes effect on the Step after it; A plays one tap sound.
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Engine.Press(KeyCode.A);
		Engine.Step();
		Assert.Equal(1, Seen("sound _BtnButtonTap"));
		// After S, the tap, heartbeat and ClickBP sounds stay silent, so the tap count holds at 1
		// and the other two stay at 0.
		Engine.Press(KeyCode.S);
		Engine.Step();
		s.PlayButtonTapSound();
		s.PlayHeartBeat();
		Assert.Equal(1, Seen("sound _BtnButtonTap"));
		s.ClickBP();
		Assert.Equal(0, Seen("sound _heartbeat") + Seen("sound bpClick"));
		// D brings back the heartbeat and ClickBP sounds: one of each makes the total 2.
		Engine.Press(KeyCode.D);
		Engine.Step();
		s.PlayHeartBeat();
		s.ClickBP();
		Assert.Equal(2, Seen("sound _heartbeat") + Seen("sound bpClick"));

		// Each assertion checks that starting one track leaves the other one stopped.
		s.PlayBgMusic();
		Assert.True(s._bgMusic.isPlaying && !s._MainMenuBG.isPlaying);
		s.PlayMainMenuMusic();
		Assert.True(s._MainMenuBG.isPlaying && !s._bgMusic.isPlaying);
		// With GamePlay1 set, DisableBgMusic leaves PlayBgMusic starting neither track, and
		// EnableBgMusic then starts the gameplay track again.
		MyConstants.GamePlay1 = true;
		s.DisableBgMusic();
		s.PlayBgMusic();
		Assert.False(s._bgMusic.isPlaying || s._MainMenuBG.isPlaying);
		s.EnableBgMusic();
		Assert.True(s._bgMusic.isPlaying);
	}

	[Fact]
	public void SettingsFanOutFoldBackAndToggleMusic()
	{
		Launch();
		// All four buttons start at (-6, 300), the setting button's spot, and the music image
		// starts with the music-on sprite.
		SettingButtonsScript2 settings = Scene<SettingButtonsScript2>("Settings", () =>
		{
			SettingButtonsScript2 s = Obj("Settings").AddComponent<SettingButtonsScript2>();
			s.settingBtn = Obj("SettingButton", null, null, -6f, 300f);
			s.settingBtn.AddComponent<Button>();
			s.homeBtn = Obj("HomeButton", null, null, -6f, 300f);
			s.musicBtn = Img("MusicButton", null, true, null, -6f, 300f);
			s.rateBtn = Obj("RateButton", null, null, -6f, 300f);
			s.musicOnLocation = "Settings/music_on";
			s.musicOffLocation = "Settings/music_off";
		});
		Image music = settings.musicBtn.GetComponent<Image>();
		Button button = settings.settingBtn.GetComponent<Button>();
		Assert.Equal("Settings/music_on", music.sprite.name);

		// Opening disables the setting button while the fan-out runs; it is usable again by 0.3 s.
		// By then home has dropped 125 to y 175, music sits at (84, 208) and rate has moved 123
		// right to x 117.
		settings.settingBtnClick();
		Engine.Run(0.1f);
		Assert.False(button.interactable);
		Engine.Run(0.2f);
		Assert.True(button.interactable);
		Assert.Equal(new Vector3(-6f, 175f, 0f), settings.homeBtn.transform.localPosition);
		Assert.Equal(new Vector3(84f, 208f, 0f), settings.musicBtn.transform.localPosition);
		Assert.Equal(new Vector3(117f, 300f, 0f), settings.rateBtn.transform.localPosition);
		// A second click folds the buttons back to the start within 0.3 s.
		settings.settingBtnClick();
		Engine.Run(0.3f);
		Assert.Equal(new Vector3(-6f, 300f, 0f), settings.musicBtn.transform.localPosition);
		Assert.Equal(new Vector3(-6f, 300f, 0f), settings.rateBtn.transform.localPosition);

		// Each toggle swaps the sprite between the two locations, writes KEY_SOUND and stops or
		// starts the main menu track to match.
		settings.MusicBtnClick();
		Assert.Equal("Settings/music_off", music.sprite.name);
		Assert.False(MyUtils.GetBool(MyConstants.KEY_SOUND) || Sound._MainMenuBG.isPlaying);
		settings.MusicBtnClick();
		Assert.Equal("Settings/music_on", music.sprite.name);
		Assert.True(MyUtils.GetBool(MyConstants.KEY_SOUND) && Sound._MainMenuBG.isPlaying);

		// Rating opens the store page once; HomeButtonClick loads the scene named by its argument,
		// which is in place after one Step.
		settings.RateButtonClick();
		Assert.Equal(1, Seen("open URL https://play.google.com/store/apps/details?id=com.example.er.emergency.heart.surgery"));
		settings.HomeButtonClick("MainMenu");
		Engine.Step();
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void UnlockedCharacterLoadsGamePlayWithItsMusic()
	{
		Launch();
		// The unlock flag is set before the selection screen loads, so the screen is built with
		// it.
		MyUtils.SetBool(MyConstants.CHAACTER_2, true);
		Engine.Load("SelectionScreen");
		Engine.Step();
		// The image at child 1 of a character is hidden for the unlocked Character2 and shown for
		// the locked Character3.
		Assert.False(GameObject.Find("Character2").transform.GetChild(1).GetComponent<Image>().enabled);
		Assert.True(GameObject.Find("Character3").transform.GetChild(1).GetComponent<Image>().enabled);

		// Choosing 2 saves it in prefs and in Constans.CHAR_NO and shows an AdMob interstitial at
		// once. LoadingScreen is up by 0.4 s, and GamePlay_1 is reached by 5.4 s with the gameplay
		// track on.
		Object.FindObjectOfType<CharacterClicked>().CharaterClick(2);
		Assert.Equal(2, MyUtils.GetInt(MyConstants.SELECTED_CHARACTER));
		Assert.Equal(2, Constans.CHAR_NO);
		Assert.Equal(1, Seen(AdMob));
		Engine.Run(0.4f);
		Assert.NotNull(GameObject.Find("LoadingScreen"));
		Engine.Run(5f);
		Assert.Equal("GamePlay_1", Application.loadedLevelName);
		Assert.True(Sound._bgMusic.isPlaying && !Sound._MainMenuBG.isPlaying);
		Assert.True(MyConstants.GamePlay1);
	}

	[Fact]
	public void LockedCharacterShowsThePopUpUntilTheCrossClosesIt()
	{
		Launch();
		Engine.Load("SelectionScreen");
		Engine.Step();
		CharacterClicked characters = Object.FindObjectOfType<CharacterClicked>();
		GameObject popup = GameObject.Find("LockPopup"), cross = GameObject.Find("Cross");
		// A locked choice still saves 3 as the selection, but instead of loading it shows the lock
		// pop-up at full scale over its backdrop, even a second later.
		characters.CharaterClick(3);
		Engine.Run(1f);
		Assert.Equal(3, MyUtils.GetInt(MyConstants.SELECTED_CHARACTER));
		Assert.Null(GameObject.Find("LoadingScreen"));
		Assert.True(GameObject.Find("LockBackdrop").GetComponent<Image>().enabled);
		Assert.Equal(new Vector3(1f, 1f, 1f), popup.transform.localScale);

		// The cross disables itself while the pop-up shrinks to zero scale and re-enables once the
		// pop-up and backdrop are gone; the scene does not change.
		characters.CrossClicked(cross);
		Assert.False(cross.GetComponent<Button>().interactable);
		Engine.Run(0.4f);
		Assert.Equal(new Vector3(0f, 0f, 0f), popup.transform.localScale);
		Assert.False(GameObject.Find("LockBackdrop").GetComponent<Image>().enabled);
		Assert.True(cross.GetComponent<Button>().interactable);
		Assert.Equal("SelectionScreen", Application.loadedLevelName);
	}

	[Fact]
	public void PopUpTypesItsTextThenBouncesAwayWithItsBackdrop()
	{
		PopUpParent popUp = Scene<PopUpParent>("PopUp", () =>
		{
			// The text is built holding the full line; the check below shows the component clears
			// it on start and types it back.
			PopUpParent p = Obj("PopUpParent").AddComponent<PopUpParent>();
			p.popUp = Obj("PopUp");
			p.txtString = Obj("Text", p.popUp).AddComponent<Text>();
			p.txtString.text = "Well done doctor";
			p.trans = Img("Backdrop");
		});
		Assert.Equal("", popUp.txtString.text);
		Engine.Run(2f);
		// At 2 s typing is partway, with 1 to 15 of the 16 characters shown. StartsWith here
		// checks that the shown text is a prefix of the full line.
		Assert.InRange(popUp.txtString.text.Length, 1, 15);
		Assert.StartsWith(popUp.txtString.text, "Well done doctor");
		Engine.Run(1f);
		Assert.Equal("Well done doctor", popUp.txtString.text);
		// Once typed, the pop-up reaches y 1600 by 5.5 s and the backdrop can no longer be found.
		Engine.Run(2.5f);
		Assert.Equal(1600f, popUp.popUp.transform.localPosition.y, 3);
		Assert.Null(GameObject.Find("Backdrop"));
	}

	[Fact]
	public void FadeRevealsTheScreenAndFadesInAndOut()
	{
		// The fade starts on its own: alpha is at half by 1 s and at 0 by 2.05 s, when the image
		// is disabled.
		Fade fade = Scene<Fade>("Fade", () => Img("FadeImage").AddComponent<Fade>());
		Image image = fade.GetComponent<Image>();
		Engine.Run(1f);
		Assert.Equal(0.5f, Engine.Alpha(image), 2);
		Engine.Run(1.05f);
		Assert.Equal(0f, Engine.Alpha(image), 3);
		Assert.False(image.enabled);
		// FadeIn re-enables the image and reaches full alpha within 1 s; FadeOut brings it back to
		// 0 in the same time.
		fade.FadeIn();
		Engine.Run(1f);
		Assert.True(image.enabled);
		Assert.Equal(1f, Engine.Alpha(image), 3);
		fade.FadeOut();
		Engine.Run(1f);
		Assert.Equal(0f, Engine.Alpha(image), 3);
		// FadeInFadeOut runs both: opaque by 1.1 s, then clear and disabled again by 2.25 s.
		fade.FadeInFadeOut();
		Engine.Run(1.1f);
		Assert.Equal(1f, Engine.Alpha(image), 3);
		Engine.Run(1.15f);
		Assert.Equal(0f, Engine.Alpha(image), 3);
		Assert.False(image.enabled);
	}

	static RatePopuUp RateScene()
	{
		// The pop-up parent starts at y -1200, the hidden position the rate tests check against.
		return Scene<RatePopuUp>("Rate", () => Obj("Rate").AddComponent<RatePopuUp>().parent = Obj("RatePopup", null, null, 0f, -1200f));
	}

	[Fact]
	public void LaterOnTheFirstPlayGoesToSelectionThenThePopUpKeepsComingBack()
	{
		// With nothing saved yet, Later acts as the first play: it marks PLAYED_ONCE and leaves
		// for the selection screen.
		RateScene().Later();
		Engine.Step();
		Assert.Equal("SelectionScreen", Application.loadedLevelName);
		Assert.True(MyUtils.GetBool(MyConstants.PLAYED_ONCE));

		// With PLAYED_ONCE now set, a fresh pop-up stays hidden for 100 s and has slid up to y 0
		// by 121 s.
		RatePopuUp rate = RateScene();
		Engine.Run(100f, 0.1f);
		Assert.Equal(-1200f, rate.parent.transform.localPosition.y, 3);
		Engine.Run(21f, 0.1f);
		Assert.Equal(0f, rate.parent.transform.localPosition.y, 3);
		// Later slides it back down within 1.2 s, and it comes up again within another 122 s.
		rate.Later();
		Engine.Run(1.2f);
		Assert.Equal(-1200f, rate.parent.transform.localPosition.y, 3);
		Engine.Run(122f, 0.1f);
		Assert.Equal(0f, rate.parent.transform.localPosition.y, 3);
	}

	[Fact]
	public void RatingOnTheFirstPlayOpensTheStoreAndThePopUpNeverReturns()
	{
		// Rate on the first play opens the store once, sets RATE_CLICKED and goes to the selection
		// screen. A fresh pop-up then stays hidden for 125 s, past the 121 s after which it came
		// up in the Later test.
		RateScene().Rate();
		Engine.Step();
		Assert.Equal("SelectionScreen", Application.loadedLevelName);
		Assert.Equal(1, Seen("open URL https://play.google.com/store/apps/details?id=com.example.app"));
		Assert.True(MyUtils.GetBool(MyConstants.RATE_CLICKED));
		RatePopuUp rate = RateScene();
		Engine.Run(125f, 0.1f);
		Assert.Equal(-1200f, rate.parent.transform.localPosition.y, 3);
	}

	static RewardPopUp GiftScene()
	{
		// Launch runs first; the gift is then built with a null parent as a scene of its own, and
		// its RewardPopUp is returned.
		Launch();
		return Scene<RewardPopUp>("Gift", () => Gift(null));
	}

	[Fact]
	public void GiftShowsWithFadeAndAdThenOpensIntoTheRatePopUpOnTheFirstPlay()
	{
		RewardPopUp gift = GiftScene();
		// ShowGift is started by name. At 0.6 s the reward fade is clear and the gift is at full
		// scale with its TweenScale on; by 2.1 s one Unity ad has shown.
		gift.StartCoroutine("ShowGift");
		Engine.Run(0.6f);
		Assert.Equal(0f, Engine.Alpha(gift.Fade_reward.GetComponent<Image>()), 3);
		Assert.Equal(new Vector3(1f, 1f, 1f), gift.transform.localScale);
		Assert.True(gift.GetComponent<TweenScale>().enabled);
		Engine.Run(1.5f);
		Assert.Equal(1, Seen(UnityAd));

		// Clicking locks the button, plays GiftAnimation and enables the TweenPosition on child 2.
		// With PLAYED_ONCE unset, the rate pop-up has risen to y 0 by 1.6 s and the scene is
		// unchanged.
		gift.GiftClick();
		Assert.False(gift.GetComponent<Button>().interactable);
		Assert.Equal(1, Seen("animation GiftAnimation"));
		Assert.True(gift.transform.GetChild(2).GetComponent<TweenPosition>().enabled);
		Engine.Run(1.6f);
		Assert.Equal(0f, GameObject.Find("RatePopup").transform.localPosition.y, 3);
		Assert.Equal("Gift", Application.loadedLevelName);
	}

	[Fact]
	public void GiftGoesToSelectionAfterTheFirstPlay()
	{
		// The flag is set before the gift scene is built, so GiftClick changes the scene to
		// SelectionScreen, some time between 2.9 s and 3.1 s.
		MyUtils.SetBool(MyConstants.PLAYED_ONCE, true);
		RewardPopUp gift = GiftScene();
		gift.GiftClick();
		Engine.Run(2.9f);
		Assert.Equal("Gift", Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal("SelectionScreen", Application.loadedLevelName);
	}

	[Fact]
	public void ViewportFollowsItsTwoCorners()
	{
		// The asserted numbers follow from a 1000 by 1000 screen with corners at (100, 500) and
		// (300, 200). The rect is x 100/1000 = 0.1, y 200/1000 = 0.2, width (300 - 100)/1000 = 0.2
		// and height (500 - 200)/1000 = 0.3. The orthographic size is fullSize 10 times that
		// height, 3.
		Screen.width = Screen.height = 1000;
		UIViewport viewport = Scene<UIViewport>("Viewport", () =>
		{
			Obj("Main Camera", null, "MainCamera").AddComponent<Camera>();
			GameObject go = Obj("ViewportCamera");
			go.AddComponent<Camera>();
			UIViewport v = go.AddComponent<UIViewport>();
			v.topLeft = Obj("TopLeft", null, null, 100f, 500f).transform;
			v.bottomRight = Obj("BottomRight", null, null, 300f, 200f).transform;
			v.fullSize = 10f;
		});
		Camera camera = viewport.GetComponent<Camera>();
		Assert.True(camera.rect == new Rect(0.1f, 0.2f, 0.2f, 0.3f));
		Assert.Equal(3f, camera.orthographicSize, 4);
	}

	[Fact]
	public void HeartbeatTextureScrollsWithTime()
	{
		QuadHeartbeatAnimation quad = Scene<QuadHeartbeatAnimation>("Quad", () =>
		{
			GameObject go = Obj("Quad");
			go.AddComponent<Renderer>();
			go.AddComponent<QuadHeartbeatAnimation>();
		});
		// After 1.98 s the texture's vertical offset has reached -1.
		Engine.Run(1.98f);
		Assert.Equal(-1f, quad.GetComponent<Renderer>().material.mainTextureOffset.y, 3);
	}

	[Fact]
	public void SpawnerDropsPairsAtRandomXAndOneMorePairOnKeyA()
	{
		ItemSpawner spawner = Scene<ItemSpawner>("Spawner", () =>
		{
			ItemSpawner s = Obj("Spawner", null, null, 0f, 5f).AddComponent<ItemSpawner>();
			s.items = new[] { Obj("Apple", null, "Apple", 50f, 50f), Obj("Pear", null, "Pear", 50f, 50f) };
		});
		// 0.74 s of running plus one press of A leaves two of each item. Skip(1) sets aside one
		// object per tag because the prototypes in items carry the same tags, so the counts cover
		// only the spawned copies.
		Engine.Run(0.34f);
		Engine.Press(KeyCode.A);
		Engine.Run(0.4f);
		GameObject[] apples = GameObject.FindGameObjectsWithTag("Apple").Skip(1).ToArray(), pears = GameObject.FindGameObjectsWithTag("Pear").Skip(1).ToArray();
		Assert.Equal(2, apples.Length);
		Assert.Equal(2, pears.Length);
		// Spawned copies take the spawner's y of 5 and a random x within ±2.5.
		Assert.All(apples.Concat(pears), g => Assert.InRange(g.transform.position.x, -2.5f, 2.5f));
		Assert.All(apples.Concat(pears), g => Assert.Equal(5f, g.transform.position.y));
	}
}
