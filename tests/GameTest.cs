using System;
using System.IO;
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

// The game keeps its state in statics, as Unity games do, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a new install: its own PlayerPrefs file, normal time, signed out, nothing
/// reported. Scenes are built by example/'s builders and driven with the player's input.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected GameTest()
	{
		PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N") + ".txt");
		Time.timeScale = 1;
		Social.Reset();
		GameAnalyticsSDK.Wrapper.GA_Wrapper.Events.Clear();
		Constants.RATEUS_COUNTER = 0;
		Constants.IsFirstTime = true;
		Scenes.Register();
	}

	public void Dispose()
	{
		PlayerPrefs.DeleteAll();
	}

	protected static void Wait(float seconds) { Program.Wait(seconds); }
	protected static GameObject Find(string name) { return GameObject.Find(name); }
	protected static string Text(string name) { return Find(name).GetComponent<TextMesh>().text; }
	protected static void Send(string name, string message) { Find(name).SendMessage(message); }
	protected static GameObject[] Enemies() { return GameObject.FindGameObjectsWithTag("enemy"); }
	protected static EnemySpawnManager Spawner { get { return Find("SpawnManager").GetComponent<EnemySpawnManager>(); } }
	protected static PlayerScript Boat { get { return Find("Boat").GetComponent<PlayerScript>(); } }
	protected static MouseLook Gun { get { return Boat.controlScript; } }

	protected static void Menus()
	{
		Engine.LoadScene("Menus");
		Engine.Frame(Program.FRAME);
	}

	/// <summary>
	/// Loads the gameplay at the level and runs its first frame; the tutorial is over unless asked for.
	/// </summary>
	protected static void Play(int level, bool tutorial = false)
	{
		PlayerPrefs.SetInt("LevelNumber", level);
		PreferenceManager.setGameTutorialShown(!tutorial);
		Engine.LoadScene("LoadingScene");
		Engine.Frame(Program.FRAME);
	}

	/// <summary>
	/// Stops the level's own spawning and places an enemy as the spawn manager does, facing the boat.
	/// </summary>
	protected static T Spawn<T>(T prefab, float x, float z, bool shark, float health, bool killShot = false) where T : BaseSharkScript
	{
		Spawner.killSpawning();
		T enemy = prefab.Spawn(new Vector3(x, 0, z));
		enemy.onSpawn(shark, health, killShot);
		return enemy;
	}

	/// <summary>
	/// Ends the level as the boss's and the tutorial's last enemy do, with no more spawning.
	/// </summary>
	protected static void CompleteLevel()
	{
		Spawner.killSpawning();
		Spawner.tutorialLevelComplete();
	}

	/// <summary>
	/// One drag that puts the target under the crosshair, from the turn Display prints.
	/// </summary>
	protected static void AimAt(GameObject target)
	{
		Vector2 drag = Display.DragTo(Gun, target.transform.position);
		Program.Drag(drag.x, drag.y);
	}

	/// <summary>
	/// Aims at the sky, where nothing can be hit.
	/// </summary>
	protected static void AimUp()
	{
		Program.Drag(0, 1000);
	}

	/// <summary>
	/// Aims at the nearest live enemy, if there is one.
	/// </summary>
	protected static void AimAtNearest()
	{
		GameObject nearest = Enemies().OrderBy(e => Vector3.Distance(e.transform.position, Boat.transform.position)).FirstOrDefault();
		if (nearest != null)
			AimAt(nearest);
		else
			Engine.Frame(Program.FRAME);
	}

	/// <summary>
	/// Runs frames until the condition holds or the time is up; the player's steer, if any, takes
	/// one frame in six.
	/// </summary>
	protected static bool Until(Func<bool> done, float seconds, Action steer = null)
	{
		for (int i = 0; i < seconds / Program.FRAME && !done(); i++)
		{
			if (steer != null && i % 6 == 0)
				steer();
			else
				Engine.Frame(Program.FRAME);
		}
		return done();
	}
}
