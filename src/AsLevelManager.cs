using UnityEngine;

/// <summary>
/// The rules of one level, made when its spawning starts: how many enemies of which types, their
/// health, the boss, and the rewards.
/// </summary>
public class AsLevelManager
{
	const int MAX_ENEMIES = 20;
	const int ENEMY_TYPES = 4;
	static readonly float[] ENEMY_HEALTH = { 20, 30, 40, 60 };

	int level;
	int totalEnemies;
	int generated;

	public AsLevelManager()
	{
		level = PreferenceManager.getLevelNumber();
		totalEnemies = getTotalEnemies();
		Constants.totalEnemies = totalEnemies;
	}

	public int getTotalEnemies()
	{
		return Mathf.Min(2 + level, MAX_ENEMIES);
	}

	/// <summary>
	/// The next enemy's type, at random among the level's types, or -1 once all have been generated.
	/// </summary>
	public int generateEnemyId()
	{
		if (generated >= totalEnemies)
			return -1;
		generated++;
		return Random.Range(0, Mathf.Min(level, ENEMY_TYPES));
	}

	public bool isLastShark()
	{
		return generated == totalEnemies;
	}

	public float getEnemyHealth(int enemyType)
	{
		return ENEMY_HEALTH[enemyType] + 5 * (level - 1);
	}

	public bool IsBossLevel()
	{
		return level % 5 == 0;
	}

	public float getBossHealth()
	{
		return 300 + 100 * (level / 5 - 1);
	}

	public int calculateStageCompletionCash()
	{
		return 50 * level + (IsBossLevel() ? 200 : 0);
	}

	/// <summary>
	/// Coins for the health left: 3 above 66, 2 above 33, 1 above 0.
	/// </summary>
	public int calculateStagebonus(float playerHealth)
	{
		if (playerHealth > 66)
			return 3;
		if (playerHealth > 33)
			return 2;
		return playerHealth > 0 ? 1 : 0;
	}
}
