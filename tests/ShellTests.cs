/*
 * Launches the full app through the Play harness and checks the main menu. The tests cover the
 * prefs written on launch, the buttons sliding in and the move to the selection screen, the
 * outside links and the music button, and the polling for a Chartboost interstitial. Each test
 * advances the clock with Engine.Run and reads counts of shown ads, sounds and opened pages with
 * Seen.
 */
using ChartboostSDK;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShellTests : Play
{
	/// <summary>
	/// Log text counted once for each interstitial shown at the default location.
	/// </summary>
	const string Chartboost = "ad shown: Chartboost interstitial at Default";

	[Fact]
	public void FirstLaunchUnlocksOnlyCharacterOneAndEveryLaunchTurnsSoundOn()
	{
		Launch();
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(1, MyUtils.GetInt(MyConstants.SELECTED_CHARACTER));
		Assert.True(MyUtils.GetBool(MyConstants.CHAACTER_1));
		Assert.False(MyUtils.GetBool(MyConstants.CHAACTER_2) || MyUtils.GetBool(MyConstants.CHAACTER_3));

		// Changing values between launches shows which ones launch keeps and which it resets.
		// Unlocks and the selection survive, while both sound flags go back on and the level goes
		// back to 1.
		MyUtils.SetBool(MyConstants.CHAACTER_2, true);
		MyUtils.SetInt(MyConstants.SELECTED_CHARACTER, 2);
		MyUtils.SetBool(MyConstants.KEY_SOUND, false);
		MyUtils.SetBool(MyConstants.SFX_KEY_SOUND, false);
		MyUtils.SetInt(MyConstants.SELECTED_LEVEL, 3);
		Launch();
		Assert.True(MyUtils.GetBool(MyConstants.CHAACTER_2));
		Assert.Equal(2, MyUtils.GetInt(MyConstants.SELECTED_CHARACTER));
		Assert.True(MyUtils.GetBool(MyConstants.KEY_SOUND) && MyUtils.GetBool(MyConstants.SFX_KEY_SOUND));
		Assert.Equal(1, MyUtils.GetInt(MyConstants.SELECTED_LEVEL));
	}

	[Fact]
	public void MainMenuButtonsComeInAndPlayOpensTheSelectionScreen()
	{
		Launch();
		Assert.True(Sound._MainMenuBG.isPlaying);
		GameObject play = GameObject.Find("PlayButton");
		// By 2 s the three small buttons have slid to y 0 and play to x 0; over the next 100
		// frames play's scale pulses above 1.1.
		Engine.Run(2f);
		foreach (string name in new[] { "RateButton", "MoreButton", "MusicButton" })
			Assert.Equal(0f, GameObject.Find(name).transform.localPosition.y, 3);
		Assert.Equal(0f, play.transform.localPosition.x, 3);
		float largest = 0f;
		for (int i = 0; i < 100; i++) { Engine.Step(); largest = System.Math.Max(largest, play.transform.localScale.x); }
		Assert.True(largest > 1.1f);

		// Play disables itself and taps at once, but the scene changes only between 0.2 s and 0.4
		// s.
		Object.FindObjectOfType<SplashManager>().PlayClicked(play);
		Assert.False(play.GetComponent<Button>().interactable);
		Assert.Equal(1, Seen("sound _BtnButtonTap"));
		Engine.Run(0.2f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal("SelectionScreen", Application.loadedLevelName);
	}

	[Fact]
	public void MenuLinksOpenTheirPagesAndTheMusicButtonStopsOnlyTheGameplayTrack()
	{
		Launch();
		SplashManager menu = Object.FindObjectOfType<SplashManager>();
		menu.RateUs();
		menu.MoreGames();
		menu.PrivacyPolicyClicked();
		Assert.Equal(1, Seen("open URL https://play.google.com/store/apps/details?id=com.example.er.emergency.heart.surgery"));
		Assert.Equal(1, Seen("open URL https://play.google.com/store/apps/developer?id=Example+Studio"));
		Assert.Equal(1, Seen("open URL http://studio.example/privacy.html"));

		// The gameplay track is started by hand, so the check shows that the music button stops it
		// while the menu track and KEY_SOUND stay on.
		Sound._bgMusic.Play();
		menu.MusicClicked(null);
		Assert.False(Sound._bgMusic.isPlaying);
		Assert.True(Sound._MainMenuBG.isPlaying);
		Assert.True(MyUtils.GetBool(MyConstants.KEY_SOUND));
	}

	[Fact]
	public void MenuShowsOneChartboostInterstitialAndStopsPolling()
	{
		Launch();
		// Over 5 s exactly one interstitial shows and the cache is empty afterwards, so the menu
		// shows nothing further after the first.
		Engine.Run(5f);
		Assert.Equal(1, Seen(Chartboost));
		Assert.False(ChartboostSDK.Chartboost.hasInterstitial(CBLocation.Default));
	}

	[Fact]
	public void MenuKeepsPollingUntilAnInterstitialIsCached()
	{
		// While nothing is cached, 3 s pass with no ad. Once ads return one shows within 2.1 s, so
		// the menu goes on checking after its misses.
		Engine.NoAds = true;
		Launch();
		Engine.Run(3f);
		Assert.Equal(0, Seen(Chartboost));
		Engine.NoAds = false;
		Engine.Run(2.1f);
		Assert.Equal(1, Seen(Chartboost));
	}
}
