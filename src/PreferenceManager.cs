/*
 * Reads and writes the game's saved values through PlayerPrefs, one key per value: level and gun
 * choice, per-gun stats, kill counters, currencies, XP and flags. Per-gun getters build the key
 * from a prefix and the gun id, and fall back to the tables below at position id minus one.
 * Counters are keys that read as 0 until written and are raised by a read-modify-write in
 * increment. Flags are stored as the ints 1 and 0.
 */
using UnityEngine;

/// <summary>
/// Saved progress and gun settings. The store that would upgrade the guns is not in the project, so
/// each value is a saved key with its default.
/// </summary>
public static class PreferenceManager
{
	/// <summary>
	/// Default stats for guns 1 to 5, at position id minus one: gun 3 with nothing saved under
	/// GunCapacity3 has capacity 50 and damage 20.
	/// </summary>
	static readonly int[] GUN_CAPACITY = { 30, 40, 50, 60, 80 };
	static readonly int[] GUN_DAMAGE = { 10, 15, 20, 25, 35 };
	static readonly float[] GUN_RELOAD_TIME = { 2.0f, 1.8f, 1.6f, 1.4f, 1.2f };
	/// <summary>
	/// There are only four rates, so rate defaults exist for ids 1 to 4 and getRate(5) would throw.
	/// </summary>
	static readonly int[] GUN_RATE = { 40, 50, 60, 70 };

	public static int getLevelNumber() { return PlayerPrefs.GetInt("LevelNumber", 1); }
	public static void setLevelNumber(int level) { PlayerPrefs.SetInt("LevelNumber", level); }

	public static int getSelectedGun() { return PlayerPrefs.GetInt("SelectedGun", 1); }
	public static void setSelectedGun(int gunId) { PlayerPrefs.SetInt("SelectedGun", gunId); }

	/// <summary>
	/// The default is looked up before PlayerPrefs is read, so an id outside 1 to 5 throws
	/// IndexOutOfRangeException even when a value is saved under that key.
	/// </summary>
	public static int getGunCapacity(int gunId) { return PlayerPrefs.GetInt("GunCapacity" + gunId, GUN_CAPACITY[gunId - 1]); }
	public static int getGunDamage(int gunId) { return PlayerPrefs.GetInt("GunDamage" + gunId, GUN_DAMAGE[gunId - 1]); }

	public static float getAirGunReloadTime1() { return getReloadTime(1); }
	public static float getAirGunReloadTime2() { return getReloadTime(2); }
	public static float getAirGunReloadTime3() { return getReloadTime(3); }
	public static float getAirGunReloadTime4() { return getReloadTime(4); }
	public static float getAirGunReloadTime5() { return getReloadTime(5); }

	static float getReloadTime(int gunId) { return PlayerPrefs.GetFloat("GunReloadTime" + gunId, GUN_RELOAD_TIME[gunId - 1]); }

	public static int getAirGunRate1() { return getRate(1); }
	public static int getAirGunRate2() { return getRate(2); }
	public static int getAirGunRate3() { return getRate(3); }
	public static int getAirGunRate4() { return getRate(4); }

	static int getRate(int gunId) { return PlayerPrefs.GetInt("GunRate" + gunId, GUN_RATE[gunId - 1]); }

	public static int getShipStability() { return PlayerPrefs.GetInt("ShipStability", 2); }

	public static bool getGameTutorialShown() { return getBool("TutorialShown", false); }
	public static void setGameTutorialShown(bool shown) { setBool("TutorialShown", shown); }

	/// <summary>
	/// Reads true until something stores false under IsSharkBoss.
	/// </summary>
	public static bool IsSharkBoss
	{
		get { return getBool("IsSharkBoss", true); }
		set { setBool("IsSharkBoss", value); }
	}

	/// <summary>
	/// No default is passed, so a counter that was never written reads as 0.
	/// </summary>
	public static int getSharkKillShots() { return PlayerPrefs.GetInt("SharkKills"); }
	public static void upgradeSharkKillShots(int amount) { increment("SharkKills", amount); }
	public static int getCrocKillShots() { return PlayerPrefs.GetInt("CrocKills"); }
	public static void upgradeCrocKillShots(int amount) { increment("CrocKills", amount); }
	public static int GetBossKills() { return PlayerPrefs.GetInt("BossKills"); }
	public static void IncBossKills() { increment("BossKills", 1); }
	public static int getUntouchable() { return PlayerPrefs.GetInt("Untouchable"); }
	public static void upgradeUntouchable(int amount) { increment("Untouchable", amount); }

	public static int getPlayerCoins() { return PlayerPrefs.GetInt("Coins"); }
	public static void incrementPlayerCoins(int coins) { increment("Coins", coins); }
	public static int getPlayerCash() { return PlayerPrefs.GetInt("Cash"); }
	public static void incrementPlayerCash(int cash) { increment("Cash", cash); }

	public static int getPlayerXp() { return PlayerPrefs.GetInt("Xp"); }
	public static void setPlayerXp(int xp) { PlayerPrefs.SetInt("Xp", xp); }
	public static int getXpLevel() { return PlayerPrefs.GetInt("XpLevel", 1); }
	public static void setXpLevel(int level) { PlayerPrefs.SetInt("XpLevel", level); }

	public static bool HasLogIn
	{
		get { return getBool("HasLogIn", false); }
		set { setBool("HasLogIn", value); }
	}

	public static bool HasRatedUs { get { return getBool("HasRatedUs", false); } }

	/// <summary>
	/// No purchase exists in the project, so nothing sets this.
	/// </summary>
	public static bool AdsRemoved { get { return getBool("AdsRemoved", false); } }

	public static int CurrentWeaponTryout
	{
		get { return PlayerPrefs.GetInt("CurrentWeaponTryout"); }
		set { PlayerPrefs.SetInt("CurrentWeaponTryout", value); }
	}

	/// <summary>
	/// An unset key starts from 0 and a negative amount lowers the value. In an unchecked context,
	/// a total past int.MaxValue wraps to a negative number.
	/// </summary>
	static void increment(string key, int amount) { PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key) + amount); }
	/// <summary>
	/// Only a stored 1 reads as true; any other stored int, such as 2, reads as false.
	/// </summary>
	static bool getBool(string key, bool defaultValue) { return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1; }
	static void setBool(string key, bool value) { PlayerPrefs.SetInt(key, value ? 1 : 0); }
}
