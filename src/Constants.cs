/*
 * Holds game-wide settings and the shared state of the current level as static fields, read and
 * written directly by the scripts. reset clears only the per-level group. PlayerScript.directStart
 * calls it at each level start, and the spawn manager refills totalEnemies afterwards.
 */
using UnityEngine;

/// <summary>
/// Game-wide settings and the state of the level being played.
/// </summary>
public static class Constants
{
	public enum Medals
	{
		GOLD,
		SILVER,
		BRONZE
	}

	public enum Android_Scene
	{
		MENU,
		LEVELSELECT,
		STORE,
		LOADING,
		GAMEPLAY,
		LEVELFAILCOMPLETE
	}

	public const float TIME_PER_KILL = 3;
	public const int SHOW_RATEUS_VALUE = 3;
	public static int PrevWeaponId = 1;

	public static Android_Scene Current_Scene;
	public static bool IsFirstTime = true;
	public static bool LevelSwitchFromMenu;
	public static bool StoreFromMenu;
	public static bool backToMainMenu;
	public static int RATEUS_COUNTER;
	public static bool isWeaponTryOut;
	/// <summary>
	/// isGotHit is set when the boat takes damage and is not among the fields reset clears.
	/// </summary>
	public static bool isGotHit;
	public static bool isTutorialSpawningPaused;

	// Per-level state, cleared by reset().
	public static int killBonus;
	public static int killcount_shark1;
	/// <summary>
	/// AsLevelManager's constructor writes this once the level's count is known.
	/// </summary>
	public static int totalEnemies;
	public static int totalSpawn;
	public static bool isGameOver;
	public static bool isBossShark;
	public static bool isTutorialKillShot;
	/// <summary>
	/// Display prints this count as rounds fired.
	/// </summary>
	public static int Bullet_Fired;

	public static HudScript getHud()
	{
		return GameObject.FindGameObjectWithTag("Hud").GetComponent<HudScript>();
	}

	/// <summary>
	/// The menu, tutorial and rate-us fields above killBonus are left as they are, so they carry
	/// over from level to level.
	/// </summary>
	public static void reset()
	{
		killBonus = 0;
		killcount_shark1 = 0;
		totalEnemies = 0;
		totalSpawn = 0;
		isGameOver = false;
		isBossShark = false;
		isTutorialKillShot = false;
		Bullet_Fired = 0;
	}
}
