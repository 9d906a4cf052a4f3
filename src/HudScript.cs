using UnityEngine;

/// <summary>
/// The in-game HUD: enemies remaining and the boat's health.
/// </summary>
public class HudScript : MonoBehaviour
{
	public TextMesh enemiesText;
	public TextMesh healthText;
	public PlayerScript player;

	void OnEnable()
	{
		BaseSharkScript.OnEnemyKilled += updateHUD;
	}

	void OnDisable()
	{
		BaseSharkScript.OnEnemyKilled -= updateHUD;
	}

	public void updateHUD()
	{
		enemiesText.text = LMC.g_enemyUnitsRemaining.ToString();
		healthText.text = ((int)Mathf.Max(player.getHealth(), 0)).ToString();
	}

	/// <summary>
	/// Shows the results screen that the spawn manager names.
	/// </summary>
	public void lvlComplete()
	{
		GameObject.FindGameObjectWithTag("SpawnManager").GetComponent<EnemySpawnManager>().LevelCompleteFailPrefab.SetActive(true);
	}

	public void resetPowers()
	{
		// The project has no power-ups, so there is nothing to reset.
	}
}
