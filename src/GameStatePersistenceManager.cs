/*
 * When its private level-start callback runs, it spends one level's worth of energy through the
 * shared GameEnergyManager.
 */
using UnityEngine;
using P31RestKit;

public class GameStatePersistenceManager
{
	private static GameEnergyManager GameEnergyManagerInstance;

	static GameStatePersistenceManager() {
		GameEnergyManagerInstance = GameEnergyManager.GetInstance ();
	}

	private static void LevelStartCallbackFunction() {
		GameEnergyManagerInstance.ConsumeLevelEquivalentEnergy ();
	}
}
