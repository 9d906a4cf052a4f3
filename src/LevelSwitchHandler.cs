/*
 * Connects level events to the player while enabled. On EnemySpawnManager.OnLevelCompleted it
 * hides the guns, resets HUD powers, advances the stored level number and disables controls before
 * showing the level-complete HUD; on the results screen's continue event it restarts the player
 * with controls back on. The results screen subtracts one from this advanced number.
 */
using UnityEngine;

public class LevelSwitchHandler : MonoBehaviour {
	
	public PlayerScript player;
	public HudScript hud;
	
	public Transform[] levelStartingPositions;
	
	public EnemySpawnManager[] levelSpawnManagers;
	
	Transform currentStartPos;
	EnemySpawnManager currentSpawnManager;
	
	int moveCounter = 1;
	
	void OnEnable(){
		EnemySpawnManager.OnLevelCompleted+= OnLevelComplete;
		LevelCompleteFailScript.OnContinuePressed +=onContinuePressed;

	}

	void OnDisable(){
		EnemySpawnManager.OnLevelCompleted -= OnLevelComplete;
		LevelCompleteFailScript.OnContinuePressed -=onContinuePressed;

	}
	
	void Start () {

	}


	public void startMovement(){
		moveCounter = 0;
		// With moveCounter just set to 0, both lookups take index 0.
		currentStartPos = levelStartingPositions[moveCounter%8];
		currentSpawnManager = levelSpawnManagers[moveCounter%8];
		player.directStart();
		
		incrementCounter();
	}
	void Update () {
	
	}
	
	
	public void OnLevelComplete(){
		player.hideGuns();
		hud.resetPowers();
		PreferenceManager.setLevelNumber(PreferenceManager.getLevelNumber()+1);
		player.controlScript.enabled = false;
	

		hud.lvlComplete();
		
	}
	
	void incrementCounter(){
		
		
		moveCounter++;
		
		// Wraps at the spawn manager count: with 8 managers, 7 steps to 8 and becomes 0.
		moveCounter = moveCounter>=levelSpawnManagers.Length? 0 : moveCounter;
	}
	
	
	int getRandomStartingPosition(){
		return Random.Range(0,levelSpawnManagers.Length);
	}

	public void onContinuePressed(){
		player.directStart();
		player.controlScript.enabled = true;
	}
}
