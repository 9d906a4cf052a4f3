/*
 * Loads the Menus scene and presses its buttons by sending their messages, checking sign-in, ads,
 * the level select pages, the store, and what the leaderboard and achievements screens print. The
 * ad checks compare against counts taken before loading, since GameTest does not reset the Tapdaq
 * records between tests.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void MenuSignsInAndShowsTheMenuAdOnceLoaded()
	{
		int shown = Tapdaq.AdManager.Shown.Count;
		Menus();
		Assert.True(Social.localUser.authenticated);
		Assert.True(PreferenceManager.HasLogIn);
		Assert.Null(Find("SignInButton"));
		Assert.Null(Find("WaitingBackground"));
		Assert.Equal("INTERSTITIAL:default", Tapdaq.AdManager.Shown[shown]);
	}

	[Fact]
	public void LevelSelectMarksTheCurrentLevelHidesEarlierAndLocksLater()
	{
		// Level 17 falls on the second page of 15 buttons as button 2 (17 - 15): earlier buttons
		// are hidden, later ones are locked, and the marker stands on Level2.
		PreferenceManager.setLevelNumber(17);
		Menus();
		Send("MainMenu", "OnPlayButtonPressed");
		Assert.Null(Find("Level1"));
		Assert.True(Find("Level2").collider.enabled);
		Assert.Equal(0, Find("Level2").GetComponent<tk2dSprite>().color.a);
		Assert.Equal(Find("Level2").transform.position.x, Find("CurrentLevelMarker").transform.position.x);
		Assert.False(Find("Level3").collider.enabled);
		Assert.False(Find("Level15").collider.enabled);
	}

	[Fact]
	public void ALevelThatIsAMultipleOfFifteenMarksTheLastButton()
	{
		// 30 is 2 × 15, so the current level is button 15 of the second page, not a button 0; 31
		// then opens the third page at Level1, with Level15 locked.
		PreferenceManager.setLevelNumber(30);
		Menus();
		Send("MainMenu", "OnPlayButtonPressed");
		Assert.Null(Find("Level14"));
		Assert.True(Find("Level15").collider.enabled);
		Assert.True(Find("CurrentLevelMarker").activeInHierarchy);
		// Closing and reopening the level select reads the saved level again, so the change to 31
		// takes effect.
		Send("LevelSelect", "onBack");
		PreferenceManager.setLevelNumber(31);
		Send("MainMenu", "OnPlayButtonPressed");
		Assert.True(Find("Level1").collider.enabled);
		Assert.NotNull(Find("Level14"));
		Assert.Equal(1, Find("Level15").GetComponent<tk2dSprite>().color.a);
	}

	[Fact]
	public void StoreAndLevelButtonsOpenTheStoreAndBackClosesTheLevelSelect()
	{
		Menus();
		Send("MainMenu", "OnStoreButtonPressed");
		Assert.NotNull(Find("Store"));
		Assert.Equal(Constants.Android_Scene.STORE, Constants.Current_Scene);
		Menus();
		Send("MainMenu", "OnPlayButtonPressed");
		Send("LevelSelect", "onLevelButton");
		Assert.NotNull(Find("Store"));
		Send("LevelSelect", "onBack");
		Assert.Null(Find("LevelSelect"));
	}

	[Fact]
	public void LeaderboardAndAchievementsButtonsShowWhatWasReported()
	{
		Menus();
		PlayServicesManager.SubmitScore(7, PlayServicesManager.LEADERBOARD_ID_LEVEL);
		PlayServicesManager.UnlockAchievement("ACHIEVEMENT_ID_SHARK_KILLS_1");
		// The buttons print what was reported to the console, so the output is captured and
		// restored before asserting.
		TextWriter console = Console.Out;
		StringWriter screen = new StringWriter();
		Console.SetOut(screen);
		Send("MainMenu", "OnLeaderBoardPressed");
		Send("MainMenu", "OnAchievementsPressed");
		Console.SetOut(console);
		Assert.Contains(PlayServicesManager.LEADERBOARD_ID_LEVEL + ": 7", screen.ToString());
		Assert.Contains("ACHIEVEMENT_ID_SHARK_KILLS_1: 100%", screen.ToString());
	}

	[Fact]
	public void NativeAdIsShownWithItsImpressionAndTheTestButtonsLoadAndShowAds()
	{
		int impressions = Tapdaq.AdManager.NativeImpressions;
		int shown = Tapdaq.AdManager.Shown.Count;
		Menus();
		Assert.NotNull(Find("NativeAd").GetComponent<Image>().sprite);
		Assert.Equal(impressions + 1, Tapdaq.AdManager.NativeImpressions);
		Send("NativeAd", "ShowVideo");
		Send("NativeAd", "ClickLoadVideo");
		Send("NativeAd", "ShowVideo");
		Send("NativeAd", "ShowVideo");
		// Only the second ShowVideo shows a video: nothing plays before loading, and a loaded
		// video is shown once. GetRange starts one past the baseline, which skips the first ad the
		// menu shows on load.
		Assert.Equal(new[] { "VIDEO:advert" }, Tapdaq.AdManager.Shown.GetRange(shown + 1, Tapdaq.AdManager.Shown.Count - shown - 1));
	}
}
