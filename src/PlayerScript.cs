using UnityEngine;

/// <summary>
/// The boat: its health, the start of each level where it is, and its loss.
/// </summary>
public class PlayerScript : MonoBehaviour
{
	const float MAX_HEALTH = 100f;

	/// <summary>
	/// Measures the time a level has taken.
	/// </summary>
	public class LevelTimer
	{
		float startedAt;

		public void startTime() { startedAt = Time.time; }
		public float stopTime() { return Time.time - startedAt; }
	}

	public MouseLook controlScript;
	// Set in the scene: a hidden HUD cannot be found by its tag.
	public HudScript hud;
	public TutorialManager tutorial;
	public LevelTimer timer = new LevelTimer();

	float health = MAX_HEALTH;

	void Start()
	{
		GetComponent<ShipWobble>().startWobble();
	}

	public void directStart()
	{
		Constants.reset();
		health = MAX_HEALTH;
		hud.gameObject.SetActive(true);
		controlScript.showGuns();
		controlScript.updateGunAndRate();
		controlScript.enableFireControl();
		timer.startTime();
		// startSpawning updates the HUD once the level's enemy count is known.
		getSpawnManager().startSpawning();
		if (!PreferenceManager.getGameTutorialShown())
			tutorial.startTutorial();
	}

	public void setDamage(float damage, bool isKillShot)
	{
		if (Constants.isGameOver)
			return;
		health -= damage;
		Constants.isGotHit = true;
		hud.updateHUD();
		if (health <= 0)
		{
			Constants.isGameOver = true;
			getSpawnManager().killSpawning();
			hideGuns();
			controlScript.enabled = false;
			hud.lvlComplete();
		}
	}

	public float getHealth()
	{
		return health;
	}

	public void hideGuns()
	{
		controlScript.Guns.SetActive(false);
	}

	/// <summary>
	/// Turns the aim to the shark; dragging goes on from there.
	/// </summary>
	public void lookAtShark(GameObject shark)
	{
		controlScript.transform.LookAt(shark.transform.position);
		controlScript.setRotXY();
	}

	EnemySpawnManager getSpawnManager()
	{
		return GameObject.FindGameObjectWithTag("SpawnManager").GetComponent<EnemySpawnManager>();
	}
}
