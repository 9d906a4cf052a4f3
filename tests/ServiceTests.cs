/*
 * Checks the service layers against recording test doubles: energy kept in PlayerPrefs,
 * GameAnalytics calls reaching GA_Wrapper, ad loading and showing driven by MoPubManager state,
 * and Play Games reporting gated on sign-in. Ad and analytics tests compare against counts or
 * lists the doubles accumulate, so ad assertions take a baseline before acting.
 */
using System;
using System.Linq;
using GameAnalyticsSDK;
using GameAnalyticsSDK.Events;
using GameAnalyticsSDK.Wrapper;
using UnityEngine;
using Xunit;

public class ServiceTests : GameTest
{
	[Fact]
	public void EnergyIsConsumedFromAHundredIncrementedTimeStampedSavedAndLoaded()
	{
		GameEnergyManager energy = GameEnergyManager.GetInstance();
		// One level's energy takes 100 to 90; an increment then adds 2 for 92.
		energy.ConsumeLevelEquivalentEnergy();
		Assert.Equal(90, PlayerPrefs.GetInt("Energy_CurrentEnergy"));
		energy.EnergyIncrement();
		Assert.Equal(92, energy.getCurrentEnergy());
		long before = DateTime.Now.Ticks;
		// Saving a timestamp writes the current ticks as a string and also saves the energy value.
		energy.UpdateTimeStamp();
		Assert.InRange(long.Parse(PlayerPrefs.GetString("Energy_LastTimeStampTicks")), before, DateTime.Now.Ticks);
		Assert.Equal(92, PlayerPrefs.GetInt("Energy_CurrentEnergy"));
		PlayerPrefs.SetInt("Energy_CurrentEnergy", 40);
		// Loading reads back a value written straight into PlayerPrefs, proving the getter
		// reflects storage.
		Energy.Load();
		Assert.Equal(40, energy.getCurrentEnergy());
	}

	[Fact]
	public void AnalyticsEventsReachTheWrapperWithTheirFieldsAndAScoreOfZeroIsSent()
	{
		GA_Design.NewEvent("Boss:Seen");
		// A value of 0 still appears in the recorded call rather than being dropped.
		GA_Design.NewEvent("Shots", 0);
		GA_Progression.NewEvent(GAProgressionStatus.Complete, "World1", "Level2");
		// A numeric score routes to AddProgressionEventWithScore, with null filling the unused
		// progression fields.
		GA_Progression.NewEvent(GAProgressionStatus.Fail, "World1", 0);
		// The Google Play variant adds the google_play store name between receipt and signature.
		GA_Business.NewEventGooglePlay("USD", 99, "gun", "gun3", "store", "receipt", "signature");
		GA_Resource.NewEvent(GAResourceFlowType.Sink, "coins", 30, "gun", "upgrade");
		GA_Error.NewEvent(GAErrorSeverity.Warning, "no ad");
		Assert.Equal(new[] {
			"AddDesignEvent(Boss:Seen)",
			"AddDesignEvent(Shots, 0)",
			"AddProgressionEvent(Complete, World1, Level2, null)",
			"AddProgressionEventWithScore(Fail, World1, null, null, 0)",
			"AddBusinessEventWithReceipt(USD, 99, gun, gun3, store, receipt, google_play, signature)",
			"AddResourceEvent(Sink, coins, 30, gun, upgrade)",
			"AddErrorEvent(Warning, no ad)" }, GA_Wrapper.Events.Select(e => e.ToString()));
	}

	[Fact]
	public void AdsLoadAndShowByTheirStateAndNotAtAllWhenRemoved()
	{
		Menus();
		Wait(1.1f);
		// Showing the video first sets the baseline count of MoPub shows.
		AdManager.ShowMopubVideo();
		int mopub = MoPubAndroid.Shown.Count;
		AdManager.LoadMopubVideo();
		Assert.Equal(MoPubManager.INTERSTITIAL_STATES.LOADING, MoPubManager.INTERSTITIAL_AD_STATE);
		// While the interstitial is loading, showing it adds nothing.
		AdManager.ShowMopubInterstitial();
		Assert.Equal(mopub, MoPubAndroid.Shown.Count);
		Wait(1);
		// After a second the interstitial is shown and the state returns to IDLE.
		AdManager.ShowMopubInterstitial();
		Assert.Equal(AdManager.MP_AllInterstitial, MoPubAndroid.Shown.Last());
		Assert.Equal(MoPubManager.INTERSTITIAL_STATES.IDLE, MoPubManager.INTERSTITIAL_AD_STATE);
		int tapdaq = Tapdaq.AdManager.Shown.Count;
		AdManager.LoadMopubInterstitial();
		// The AdMob interstitial is counted in the Tapdaq double, one show per call.
		AdManager.ShowAdmobInterstitial();
		Assert.Equal(tapdaq + 1, Tapdaq.AdManager.Shown.Count);
		// With AdsRemoved set to 1, loading leaves the state IDLE and no further interstitial is
		// shown.
		PlayerPrefs.SetInt("AdsRemoved", 1);
		AdManager.LoadMopubVideo();
		Assert.Equal(MoPubManager.INTERSTITIAL_STATES.IDLE, MoPubManager.INTERSTITIAL_AD_STATE);
		AdManager.LoadMopubInterstitial();
		AdManager.ShowAdmobInterstitial();
		Assert.Equal(tapdaq + 1, Tapdaq.AdManager.Shown.Count);
	}

	[Fact]
	public void ScoresAndAchievementsAreReportedOnlyWhenSignedIn()
	{
		PlayServicesManager.SubmitScore(3, PlayServicesManager.LEADERBOARD_ID_LEVEL);
		PlayServicesManager.UnlockAchievement(PlayServicesManager.ACHIEVEMENT_ONE_BOSSES);
		// Nothing is recorded before sign-in; afterwards the score of 3 and full achievement
		// progress of 100 are.
		Assert.Empty(Social.Scores);
		Assert.Empty(Social.Achievements);
		Social.localUser.Authenticate(success => { });
		PlayServicesManager.SubmitScore(3, PlayServicesManager.LEADERBOARD_ID_LEVEL);
		PlayServicesManager.UnlockAchievement(PlayServicesManager.ACHIEVEMENT_ONE_BOSSES);
		Assert.Equal(3, Social.Scores.Single().Value);
		Assert.Equal(100, Social.Achievements[PlayServicesManager.ACHIEVEMENT_ONE_BOSSES]);
	}
}
