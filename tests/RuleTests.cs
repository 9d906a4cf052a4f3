/*
 * Checks gameplay rules through the GameTest helpers, either by playing a level and reading the
 * resulting scene objects or by calling AsLevelManager directly. PreferenceManager and Constants
 * hold state between calls, so each test sets the level number or counters before it constructs
 * AsLevelManager or plays.
 */
using UnityEngine;
using Xunit;

public class RuleTests : GameTest
{
	[Theory]
	[InlineData(5, "Gold")]
	[InlineData(9, "Silver")]
	[InlineData(11, "Bronze")]
	public void TheMedalDependsOnTheTimeAgainstThreeSecondsAnEnemy(float seconds, string medal)
	{
		// Each case spends the given seconds on level 2 before completing it, then expects the
		// named medal object to exist.
		Play(2);
		Wait(seconds);
		CompleteLevel();
		Assert.NotNull(Find(medal));
	}

	[Fact]
	public void TheScoreIsFiftyAKillAndXpTenAKillWithALevelEveryHundred()
	{
		// Starting at 95, one kill adds 10 for 105 xp, which passes 100 and gives xp level 2; the
		// score shows 50 for that one kill.
		PreferenceManager.setPlayerXp(95);
		Play(2);
		// The spawned enemy is dealt 20 damage, enough for the single kill the assertions count.
		Spawn(Spawner.graySharkPrefab, 0, 60, true, 20).setDamage(20);
		CompleteLevel();
		Assert.Equal("50", Text("Score"));
		Assert.Equal(105, PreferenceManager.getPlayerXp());
		Assert.Equal(2, PreferenceManager.getXpLevel());
	}

	[Theory]
	[InlineData(67, 3)]
	[InlineData(66, 2)]
	[InlineData(33, 1)]
	[InlineData(0, 0)]
	public void CoinsGoByTheHealthLeft(float health, int coins)
	{
		// The cases bracket each step: 67 health gives 3 coins but 66 gives 2, 33 gives 1 and 0
		// gives none.
		Assert.Equal(coins, new AsLevelManager().calculateStagebonus(health));
	}

	[Fact]
	public void ALevelHasTwoMoreEnemiesThanItsNumberOfItsTypesUpToTwenty()
	{
		// Level 3 gives 3 + 2 = 5 enemies; each of the five draws returns a type id from 0 to 2,
		// after which isLastShark is true and further draws return -1.
		PreferenceManager.setLevelNumber(3);
		AsLevelManager level = new AsLevelManager();
		Assert.Equal(5, Constants.totalEnemies);
		for (int i = 0; i < 5; i++)
		{
			Assert.False(level.isLastShark());
			Assert.InRange(level.generateEnemyId(), 0, 2);
		}
		Assert.True(level.isLastShark());
		Assert.Equal(-1, level.generateEnemyId());
		Assert.Equal(70, level.getEnemyHealth(3));
		PreferenceManager.setLevelNumber(30);
		// Level 30 would give 32 enemies but is capped at 20.
		Assert.Equal(20, new AsLevelManager().getTotalEnemies());
	}

	[Fact]
	public void EveryFifthLevelIsABossLevelWithMoreHealthAndCash()
	{
		// Level 10 is a multiple of five, so it is a boss level with 400 boss health and 700 cash;
		// level 11 is not, and pays 550.
		PreferenceManager.setLevelNumber(10);
		AsLevelManager level = new AsLevelManager();
		Assert.True(level.IsBossLevel());
		Assert.Equal(400, level.getBossHealth());
		Assert.Equal(700, level.calculateStageCompletionCash());
		PreferenceManager.setLevelNumber(11);
		Assert.False(new AsLevelManager().IsBossLevel());
		Assert.Equal(550, new AsLevelManager().calculateStageCompletionCash());
	}

	[Theory]
	[InlineData(true, 4, "ACHIEVEMENT_ID_SHARK_KILLS_5")]
	[InlineData(true, 5, null)]
	[InlineData(false, 9, "ACHIEVEMENT_ID_CROC_KILLS_10")]
	public void KillAchievementsUnlockOnlyAtTheirExactCounts(bool shark, int kills, string achievement)
	{
		// Sign in first, since achievements are recorded only for a signed-in user.
		Social.localUser.Authenticate(success => { });
		// The stored count plus the kill below decides the result: 4 + 1 = 5 unlocks the shark
		// achievement, 5 + 1 = 6 unlocks nothing, 9 + 1 = 10 unlocks the croc one.
		if (shark)
			PreferenceManager.upgradeSharkKillShots(kills);
		else
			PreferenceManager.upgradeCrocKillShots(kills);
		Play(2);
		Spawn(Spawner.graySharkPrefab, 0, 60, shark, 20).setDamage(20);
		if (achievement == null)
			Assert.Empty(Social.Achievements);
		else
			Assert.Equal(achievement, Assert.Single(Social.Achievements).Key);
	}

	[Fact]
	public void TheRateUsDialogOpensOnEveryThirdResultsScreen()
	{
		Play(2);
		for (int screen = 1; screen <= 3; screen++)
		{
			CompleteLevel();
			Assert.Equal(screen == 3, Find("RateUsDialog") != null);
			// Advancing past each results screen lets the next completion count as a new screen.
			Send("Results", "OnNext");
		}
	}

	[Fact]
	public void ALostBoatStopsTheSpawningAndTakesNoMoreDamage()
	{
		Play(2);
		Boat.setDamage(100, false);
		Assert.True(Constants.isGameOver);
		Assert.NotNull(Find("Results"));
		// Damage after game over leaves health at 0.
		Boat.setDamage(10, false);
		Assert.Equal(0, Boat.getHealth());
		Assert.Null(Find("Guns"));
		// Four seconds with no new spawns leave no enemies.
		Wait(4);
		Assert.Empty(Enemies());
	}
}
