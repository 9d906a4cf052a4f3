using UnityEngine;

/// <summary>
/// The first level's tutorial: three sharks, then the kill-shot shark when one enemy remains; when
/// none remains it is saved as shown and the level completes.
/// </summary>
public class TutorialManager : MonoBehaviour
{
	const int FIRST_SHARKS = 3;

	public EnemySpawnManager spawnManager;

	bool isRunning;

	void OnEnable()
	{
		BaseSharkScript.OnEnemyKilled += onEnemyKilled;
	}

	void OnDisable()
	{
		BaseSharkScript.OnEnemyKilled -= onEnemyKilled;
	}

	public void startTutorial()
	{
		isRunning = true;
		spawnManager.spawnTutorialSharks(true, FIRST_SHARKS, false);
	}

	void onEnemyKilled()
	{
		if (!isRunning)
			return;
		if (LMC.g_enemyUnitsRemaining == 1)
		{
			spawnManager.spawnTutorialSharks(true, 1, true);
		}
		else if (LMC.g_enemyUnitsRemaining <= 0)
		{
			isRunning = false;
			PreferenceManager.setGameTutorialShown(true);
			// The level ends after the same pause as a normal level's.
			Invoke("completeTutorial", spawnManager.levelCompleteOrBossShowDelay);
		}
	}

	void completeTutorial()
	{
		spawnManager.tutorialLevelComplete();
	}
}
