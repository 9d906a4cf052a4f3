/*
 * Adjusts the saved energy total through the shared Energy object, loading before each change and
 * saving after it. Reading the current value does not reload it first.
 */
using System;
using UnityEngine;
public class GameEnergyManager
{
	private static GameEnergyManager INSTANCE = null;

	public static int PER_LEVEL_ENERGY_CONSUMPTION = 10;

	public static int ENERGY_LEVEL_INCREMENT = 2;

	public static GameEnergyManager GetInstance() {
		if (INSTANCE == null) {
			INSTANCE = new GameEnergyManager();
		}
		return INSTANCE;
	}

	private GameEnergyManager() {

	}

	public void ConsumeLevelEquivalentEnergy() {
		Energy.Load ();
		Energy.GetInstance ().CurrentEnergy -= PER_LEVEL_ENERGY_CONSUMPTION;
		Energy.Save ();
	}

	public void UpdateTimeStamp() {
		Energy.Load ();
		Energy.GetInstance ().LastTimeStampTicks = DateTime.Now.Ticks;
		Energy.Save ();
	}

	public void EnergyIncrement() {
		Energy.Load ();
		Energy.GetInstance ().CurrentEnergy += ENERGY_LEVEL_INCREMENT;
		Energy.Save ();
	}

	/// <summary>
	/// Returns whatever Energy holds in memory without calling Energy.Load, so it may not match
	/// what was last saved.
	/// </summary>
	public int getCurrentEnergy() {
		return Energy.GetInstance ().CurrentEnergy;
	}
}
