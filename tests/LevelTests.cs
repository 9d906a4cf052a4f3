/*
 * Plays levels through GameTest's helpers and checks enemy behaviour, the gun, the results screens
 * and the tutorial. Spawn places one chosen enemy after stopping the level's spawning, and Until
 * runs frames until a condition holds, optionally steering with AimAtNearest or AimUp. Assertions
 * read named scene objects, HUD texts, static counters, saved preferences and the reports kept by
 * the Social and analytics classes.
 */
using Example;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	/// <summary>
	/// The tests tell a shark from the other kind only by whether the enemy's sharkModel child is
	/// active.
	/// </summary>
	static bool IsShark(GameObject enemy)
	{
		return enemy.GetComponent<BaseSharkScript>().sharkModel.activeSelf;
	}

	[Fact]
	public void ALevelSpawnsItsCountOfItsTypesAfterThreeSecondsSharkThenCroc()
	{
		Play(2);
		AimUp();
		Assert.Equal("4", Text("EnemiesLeft"));
		// Nothing by 2.8 s and one enemy by 3.3 s pins the first spawn near three seconds, with
		// AimUp keeping the gun off it.
		Wait(2.8f);
		Assert.Empty(Enemies());
		Assert.True(Until(() => Enemies().Length == 1, 0.5f));
		GameObject first = Enemies()[0];
		Assert.True(IsShark(first));
		Assert.True(Until(() => Enemies().Length == 2, 5.1f));
		GameObject second = Enemies().First(e => e != first);
		Assert.False(IsShark(second));
		Assert.All(new[] { first, second }, e => Assert.True(e.GetComponent<GraySharkScript>() != null || e.GetComponent<GreenSharkScript>() != null));
	}

	[Fact]
	public void EnemiesSwimAtTheBoatBiteBackOffAndReturnOrCircleIt()
	{
		Play(2);
		AimUp();
		GameObject straight = Spawn(Spawner.graySharkPrefab, 0, 30, true, 100).gameObject;
		GameObject circling = Spawn(Spawner.orangeSharkPrefab, -30, 30, true, 100).gameObject;
		GameObject wave = Spawn(Spawner.greenSharkPrefab, 30, 30, false, 100).gameObject;
		float waveX = wave.transform.position.x;
		// When the first bite lands within 6 s, the gray enemy must be within 6.5 units of the
		// boat.
		Assert.True(Until(() => Boat.getHealth() < 100, 6));
		Assert.True(Vector3.Distance(straight.transform.position, Boat.transform.position) <= 6.5f);
		// It then backs off to at least 20 units and, within 1.5 s, heads back under 19.
		Assert.True(Until(() => Vector3.Distance(straight.transform.position, Boat.transform.position) >= 20, 8));
		Wait(1.5f);
		Assert.True(Vector3.Distance(straight.transform.position, Boat.transform.position) < 19);
		// The orange enemy holds a ring of 18 to 21 units yet moves over 2 units a second, so it
		// circles.
		Assert.InRange(Vector3.Distance(circling.transform.position, Boat.transform.position), 18, 21);
		Vector3 before = circling.transform.position;
		Wait(1);
		Assert.True(Vector3.Distance(before, circling.transform.position) > 2);
		Assert.InRange(Vector3.Distance(circling.transform.position, Boat.transform.position), 18, 21);
		Assert.True(wave.transform.position.x < waveX);
		Assert.True(Until(() => Vector3.Distance(wave.transform.position, Boat.transform.position) >= 20, 8));
		Assert.True(Until(() => Vector3.Distance(wave.transform.position, Boat.transform.position) < 10, 8));
		circling.GetComponent<BaseSharkScript>().setDamage(100);
		wave.GetComponent<BaseSharkScript>().setDamage(100);
		Assert.True(Until(() => Vector3.Distance(straight.transform.position, Boat.transform.position) <= 6.5f, 12));
		Wait(0.5f);
		straight.GetComponent<BaseSharkScript>().setDamage(100);
		Wait(3.1f);
		// 3.1 s after its death, the next gray spawn must reuse the same object from the pool.
		Assert.Same(straight, Spawn(Spawner.graySharkPrefab, 0, 30, true, 100).gameObject);
		Wait(1);
		Assert.True(Vector3.Distance(straight.transform.position, Boat.transform.position) < 25);
	}

	[Fact]
	public void DraggingAimsWithinItsLimitsAndTheEnemyUnderTheCrosshairIsShot()
	{
		Play(2);
		Program.Drag(1000, 0);
		Assert.Equal(120, Gun.transform.localEulerAngles.y, 1);
		Program.Drag(-1000, 1000);
		// localEulerAngles reads 0 to 360, so a yaw clamped at -120 shows 240 and a pitch of -60
		// shows 300.
		Assert.Equal(-120 + 360, Gun.transform.localEulerAngles.y, 1);
		Assert.Equal(360 - 60, Gun.transform.localEulerAngles.x, 1);
		BlackSharkScript shark = Spawn(Spawner.blackSharkPrefab, 10, 50, true, 100);
		AimAt(shark.gameObject);
		Wait(1.5f);
		int shots = Constants.Bullet_Fired;
		// Every shot must hit for 10, so the bar's x scale is (100 - 10 × shots) / 100; for
		// example, 6 shots give 0.4.
		Assert.InRange(shots, 5, 8);
		Assert.Equal((100 - 10 * shots) / 100f, shark.healthScript.bar.localScale.x, 3);
	}

	[Fact]
	public void AKilledEnemySinksPaysCountsUnlocksAndIsRecycled()
	{
		Social.localUser.Authenticate(success => { });
		Play(2);
		GraySharkScript shark = Spawn(Spawner.graySharkPrefab, 0, 40, true, 20);
		// There is no aiming here: the gun's starting aim is expected to hit (0, 40), and 20
		// health falls to two hits.
		Assert.True(Until(() => !shark.sharkAlive(), 3));
		Assert.Equal("3", Text("EnemiesLeft"));
		Assert.InRange(Constants.killBonus, 17, 20);
		Assert.Equal(1, PreferenceManager.getSharkKillShots());
		Assert.True(Social.Achievements.ContainsKey("ACHIEVEMENT_ID_SHARK_KILLS_1"));
		// Damage to a dead enemy must not count a second kill, so the count stays 3.
		shark.setDamage(10);
		Assert.Equal(3, LMC.g_enemyUnitsRemaining);
		Wait(2);
		// The body sinks below y = -1 within 2 s and is inactive 3.1 s after that.
		Assert.True(shark.transform.position.y < -1);
		Wait(1.1f);
		Assert.False(shark.gameObject.activeSelf);
		Assert.Same(shark, Spawner.graySharkPrefab.Spawn(Vector3.zero));
	}

	[Fact]
	public void AnEmptyMagazineReloadsOnceInOneSecondThenFiringResumes()
	{
		Play(2);
		Spawn(Spawner.blackSharkPrefab, 0, 60, true, 10000);
		Assert.True(Until(() => Find("ReloadText") != null, 10));
		Assert.Equal(30, Constants.Bullet_Fired);
		// Round5 stays hidden for half a second and the counter refills to 0 within 1.1 s, so one
		// reload takes about a second.
		Assert.Null(Find("Round5"));
		Wait(0.5f);
		Assert.Null(Find("Round5"));
		Assert.True(Until(() => Constants.Bullet_Fired == 0, 0.6f));
		Assert.NotNull(Find("Round5"));
		Wait(0.5f);
		Assert.Null(Find("ReloadText"));
		Assert.InRange(Constants.Bullet_Fired, 2, 3);
	}

	[Fact]
	public void TheSavedGunSetsItsModelSoundsCapacityAndDamage()
	{
		PreferenceManager.setSelectedGun(3);
		Play(2);
		Assert.NotNull(Find("Gun3"));
		Assert.Null(Find("Gun1"));
		BlackSharkScript shark = Spawn(Spawner.blackSharkPrefab, 0, 60, true, 10000);
		Assert.True(Until(() => Constants.Bullet_Fired == 1, 1));
		// Gun 3 deals 20 per bullet, so one shot leaves (10000 - 20) / 10000 = 0.998.
		Assert.Equal((10000 - 20) / 10000f, shark.healthScript.bar.localScale.x, 4);
		AudioSource[] sounds = Find("GunSounds").GetComponents<AudioSource>();
		Assert.True(sounds[4].isPlaying && sounds[5].isPlaying && !sounds[0].isPlaying);
		Assert.True(Until(() => Find("ReloadText") != null, 15));
		Assert.Equal(50, Constants.Bullet_Fired);
	}

	[Fact]
	public void TheKillShotLeapsInSlowMotionTurnsTheAimAndDiesToHeadHits()
	{
		Play(2);
		AimUp();
		GreenSharkScript shark = Spawn(Spawner.greenSharkPrefab, 20, 55, true, 35, true);
		Assert.True(Until(() => Time.timeScale == 0.1f, 3));
		Assert.True(shark.headCollider.enabled && !shark.bodyCollider.enabled);
		Assert.True(shark.targetSprite.activeSelf);
		// A horizontal drag near 0 means the aim has already turned onto the leaping enemy, which
		// then dies without the test aiming.
		Assert.Equal(0, Display.DragTo(Gun, shark.transform.position).x, 1);
		Assert.True(Until(() => !shark.sharkAlive(), 3));
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(100, Boat.getHealth());
		Vector3 aim = Gun.transform.forward;
		Program.Drag(1, 1);
		// A (1, 1) drag must still move the aim slightly, so control returns after the kill.
		Assert.InRange(Vector3.Distance(aim, Gun.transform.forward), 0.0001f, 0.05f);
	}

	[Fact]
	public void AKillShotThatReachesTheBoatLosesIt()
	{
		Play(2);
		Spawn(Spawner.greenSharkPrefab, 0, 55, false, 100000, true);
		Assert.True(Until(() => Find("Results") != null, 8));
		Assert.True(Constants.isGameOver);
		Assert.Equal(1, Time.timeScale);
		Assert.NotNull(Find("LevelFailed"));
	}

	[Fact]
	public void ACompletedLevelAdvancesAndShowsItsRewardsAndReportsThem()
	{
		Social.localUser.Authenticate(success => { });
		Play(2);
		Assert.True(Until(() => Find("Results") != null, 90, AimAtNearest));
		Assert.NotNull(Find("LevelComplete"));
		Assert.NotNull(Find("NextButton"));
		Assert.Equal(1, new[] { "Gold", "Silver", "Bronze" }.Count(medal => Find(medal) != null));
		Assert.Equal(3, PreferenceManager.getLevelNumber());
		Assert.Equal("2", Text("Level"));
		Assert.Equal("200", Text("Score"));
		Assert.Equal(40, PreferenceManager.getPlayerXp());
		Assert.Equal(new AsLevelManager().calculateStagebonus(Boat.getHealth()).ToString(), Text("RewardCoins"));
		Assert.Equal(Constants.killBonus + 100, int.Parse(Text("RewardCash")));
		// Saved cash must equal this single reward, kill bonus plus 100, in the fresh PlayerPrefs
		// file each test gets.
		Assert.Equal(Constants.killBonus + 100, PreferenceManager.getPlayerCash());
		Wait(0.1f);
		Assert.Equal(PreferenceManager.getPlayerCash().ToString(), Text("Cash"));
		Assert.Equal(PreferenceManager.getPlayerCoins().ToString(), Text("Coins"));
		Assert.Equal("Level2:Success", GameAnalyticsSDK.Wrapper.GA_Wrapper.Events.Last().Fields[0]);
		// The one leaderboard score reported is the new level number 3, not the score of 200.
		Assert.Equal(3, Social.Scores.Single().Value);
	}

	[Fact]
	public void AFailedLevelOffersARetryPaysNoCoinsKeepsTheCashAndReportsTheFailure()
	{
		Play(2);
		// The test first aims at enemies until a kill earns some bonus, then aims at the sky until
		// the boat is lost.
		Assert.True(Until(() => Constants.killBonus > 0, 20, AimAtNearest));
		Assert.True(Until(() => Find("Results") != null, 120, AimUp));
		Assert.NotNull(Find("LevelFailed"));
		Assert.NotNull(Find("RetryButton"));
		Assert.Null(Find("NextButton"));
		Assert.Equal("2", Text("Level"));
		Assert.Equal("0", Text("RewardCoins"));
		Assert.Equal(0, PreferenceManager.getPlayerCoins());
		Assert.Equal(Constants.killBonus.ToString(), Text("RewardCash"));
		// The kill bonus is kept as cash even though the level failed; coins stay 0 and the level
		// stays 2.
		Assert.Equal(Constants.killBonus, PreferenceManager.getPlayerCash());
		Assert.Equal(2, PreferenceManager.getLevelNumber());
		Assert.Equal("Level2:Failure", GameAnalyticsSDK.Wrapper.GA_Wrapper.Events.Last().Fields[0]);
	}

	[Fact]
	public void ResultsButtonsGoOnRetryGoHomeOrOpenTheLevelSelect()
	{
		Play(1);
		CompleteLevel();
		// OnNext closes the results and starts the next level in place; its count of 4 matches
		// level 2's count in the spawning test.
		Send("Results", "OnNext");
		Assert.Null(Find("Results"));
		Assert.Equal("4", Text("EnemiesLeft"));
		Spawn(Spawner.blackSharkPrefab, 0, 60, true, 10000);
		Assert.True(Until(() => Find("ReloadText") != null, 10));
		Assert.Equal(30, Constants.Bullet_Fired);
		CompleteLevel();
		GameObject boat = Find("Boat");
		Send("Results", "OnRetry");
		Wait(2.1f);
		// After 2.1 s the retry has rebuilt the scene, with a different Boat object and 5 enemies.
		Assert.NotSame(boat, Find("Boat"));
		Assert.Equal("5", Text("EnemiesLeft"));
		Assert.Equal(90, PlayerPrefs.GetInt("Energy_CurrentEnergy"));
		CompleteLevel();
		Send("Results", "onLevelSelection");
		Assert.NotNull(Find("LevelSelect"));
		Wait(2.1f);
		Assert.Null(Find("OtherRoot"));
		Send("Results", "OnHome");
		Wait(2.1f);
		Assert.Equal("Menus", Engine.SceneName);
	}

	[Fact]
	public void TheBossComesLastBitesDivesShakingAndHurtingTheBoatReturnsAndItsDeathCompletesTheLevel()
	{
		Social.localUser.Authenticate(success => { });
		Play(5);
		// Regular enemies are cleared first; AimUp then spares the boss so that its attacks can be
		// measured.
		Assert.True(Until(() => LMC.g_enemyUnitsRemaining == 0, 120, AimAtNearest));
		AimUp();
		Assert.True(Until(() => Find("Boss(Clone)") != null, 9.5f));
		BossSharkScript boss = Find("Boss(Clone)").GetComponent<BossSharkScript>();
		float health = Boat.getHealth();
		Assert.True(Until(() => Boat.getHealth() < health, 20));
		Assert.Equal(health - 20, Boat.getHealth());
		// The bite takes 20; an iTween on the boat marks the dive's shake, and 6 s later 35 is
		// gone in all.
		Assert.True(Until(() => Find("Boat").GetComponent<iTween>() != null, 40));
		Wait(6);
		Assert.Equal(health - 35, Boat.getHealth());
		Assert.True(Until(() => boss.transform.position.z > 69, 10));
		Assert.True(Until(() => Find("Results") != null, 60, AimAtNearest));
		Assert.NotNull(Find("LevelComplete"));
		Assert.Equal(1, PreferenceManager.GetBossKills());
		Assert.True(Social.Achievements.ContainsKey("ACHIEVEMENT_ID_BOSS_KILLS_1"));
		Assert.False(PreferenceManager.IsSharkBoss);
	}

	[Fact]
	public void TheTutorialSendsThreeSharksThenAKillShotSharkImmuneUntilItLeapsAndIsSavedAsShown()
	{
		Play(1, true);
		Assert.Equal(3, Enemies().Count(e => e.GetComponent<GraySharkScript>() != null));
		Assert.True(Until(() => Enemies().Any(e => e.GetComponent<GreenSharkScript>() != null), 20, AimAtNearest));
		GreenSharkScript killShot = Enemies().Single().GetComponent<GreenSharkScript>();
		// 1000 damage leaves the kill-shot enemy alive, because it cannot be hurt before it leaps.
		killShot.setDamage(1000);
		Assert.True(killShot.sharkAlive());
		Assert.False(PreferenceManager.getGameTutorialShown());
		Assert.True(Until(() => Find("Results") != null, 20, AimAtNearest));
		// The tutorial is saved as shown only once the results appear, and the level moves on to
		// 2.
		Assert.True(PreferenceManager.getGameTutorialShown());
		Assert.Equal(2, PreferenceManager.getLevelNumber());
	}
}
