/*
 * Builds the gameplay scene in code and wires its scripts to each other the way the inspector
 * would. The boat's PlayerScript and the HUD point at each other, the camera's MouseLook drives
 * the gun, and one spawn manager holds the spawn points, enemy templates and results screen. The
 * tutorial, level switcher and pools all get references to these shared objects. Order matters:
 * the HUD exists before the gun puts its fire button, reload text and rounds on it, and the top
 * bar exists before the results screen's level select takes it. The HUD, top bar and results are
 * added to Screens for Display to print.
 */
using UnityEngine;
using static Example.Build;

namespace Example
{
	public static partial class Scenes
	{
		/// <summary>
		/// The gameplay: the boat at the origin, the gun's camera above it looking ahead (+z), the
		/// enemies' spawn points 40 to 70 m ahead, the HUD, the results screen and the extras.
		/// </summary>
		static void BuildGame()
		{
			GameObject boat = Obj("Boat");
			// Methods.getPlayer finds the boat by this tag.
			boat.tag = "Player";
			// PlayerScript.Start calls GetComponent<ShipWobble>(), so the wobble has to sit on
			// this same object.
			PlayerScript player = boat.AddComponent<PlayerScript>();
			boat.AddComponent<ShipWobble>();

			GameObject hudObject = Obj("Hud");
			// Constants.getHud looks the HUD up by this tag, which only works while the HUD is
			// active.
			hudObject.tag = "Hud";
			HudScript hud = hudObject.AddComponent<HudScript>();
			hud.enemiesText = Text("EnemiesLeft", hudObject);
			hud.healthText = Text("BoatHealth", hudObject);
			// The HUD and the player are given references to each other, because a hidden HUD
			// can't be found by its tag.
			hud.player = player;
			player.hud = hud;

			MouseLook look = Gun(boat, hudObject);
			player.controlScript = look;

			GameObject spawnObject = Obj("SpawnManager");
			// PlayerScript.getSpawnManager and HudScript.lvlComplete both find the manager by this
			// tag.
			spawnObject.tag = "SpawnManager";
			EnemySpawnManager spawn = spawnObject.AddComponent<EnemySpawnManager>();
			// Points reads x,z pairs, so this call makes SharkSpawnPoints1 to 3 at (-12,0,60),
			// (0,0,65) and (12,0,60).
			spawn.SharkSpawnPointParent = Points("SharkSpawnPoints", -12, 60, 0, 65, 12, 60);
			spawn.CrocSpawnPointParent = Points("CrocSpawnPoints", -20, 55, 8, 70, 20, 55);
			GameObject tutorialPoints = Points("TutorialPoints", 0, 40, -8, 50, 8, 50, 0, 55);
			// The array is sized and filled from the children in creation order, giving
			// TutorialPoints1 to 4.
			spawn.tutorialPoints = new GameObject[tutorialPoints.transform.childCount];
			for (int i = 0; i < spawn.tutorialPoints.Length; i++)
				spawn.tutorialPoints[i] = tutorialPoints.transform.GetChild(i).gameObject;
			spawn.bossSpawnPoint = Obj("BossPoint", null, 0, 0, 70).transform;
			spawn.levelCompleteOrBossShowDelay = 2;
			// Each enemy type gets its own movement pattern, speed and bite damage. The black
			// shark is the fastest of the four, at 10, and hits for 15.
			spawn.graySharkPrefab = Enemy<GraySharkScript>("GrayShark", SharkMovementScript.MovementType.Straight, 8, 10);
			spawn.greenSharkPrefab = Enemy<GreenSharkScript>("GreenShark", SharkMovementScript.MovementType.Wave, 7, 10);
			spawn.orangeSharkPrefab = Enemy<OrangeSharkScript>("OrangeShark", SharkMovementScript.MovementType.Circle, 8, 10);
			spawn.blackSharkPrefab = Enemy<BlackSharkScript>("BlackShark", SharkMovementScript.MovementType.Straight, 10, 15);
			spawn.bossPrefab = Boss();

			TutorialManager tutorial = Obj("Tutorial").AddComponent<TutorialManager>();
			tutorial.spawnManager = spawn;
			player.tutorial = tutorial;

			LevelSwitchHandler switcher = Obj("LevelSwitcher").AddComponent<LevelSwitchHandler>();
			switcher.player = player;
			switcher.hud = hud;
			// Repeat fills eight slots with the same boat transform and, on the next line, the
			// same spawn manager, so every level starts from the same place.
			switcher.levelStartingPositions = Repeat(boat.transform, 8);
			switcher.levelSpawnManagers = Repeat(spawn, 8);
			look.LevelSwitcher = switcher;

			PoolHandler pools = Obj("PoolHandler").AddComponent<PoolHandler>();
			// The pooled prefabs are inactive templates, with two rockets and four fire effects
			// set as the quantities.
			pools.rocketPrefab = Template("Rocket").AddComponent<RocketScript>();
			pools.shipRocketPrefab = Template("ShipRocket").AddComponent<ShipRocketScript>();
			pools.fireEffectPrefab = Template("FireEffect").AddComponent<FireEffectParticleScript>();
			pools.rocketQuantity = 2;
			pools.fireEffectQuantity = 4;

			// The top bar is made before the results screen because Results hands it on to the
			// level select.
			TopBarScript bar = TopBar();
			spawn.LevelCompleteFailPrefab = Results(hud, player, bar);
			// The screens are printed in this order: HUD, top bar, then results.
			Screens.AddRange(new GameObject[] { hudObject, bar.gameObject, spawn.LevelCompleteFailPrefab });
			Extras();
		}

		/// <summary>
		/// The camera with the twin gun: five gun models, their barrels' animators, muzzle flashes,
		/// sounds, fire points, the blood splat and the drag recognizer. Its HUD parts go on the HUD.
		/// </summary>
		static MouseLook Gun(GameObject boat, GameObject hud)
		{
			// The camera sits 1 m above the boat at the origin, looking along +z.
			GameObject camera = Obj("MainCamera", null, 0, 1, 0);
			camera.tag = "MainCamera";
			MouseLook look = camera.AddComponent<MouseLook>();
			camera.AddComponent<CameraMove>();
			// Program.Drag finds this recognizer with FindObjectOfType and raises its drag
			// gestures on it.
			look.drag = camera.AddComponent<DragRecognizer>();
			look.Player = boat;
			look.bulletCastPoint = Obj("BulletCastPoint", camera).transform;
			// The two fire points sit 0.5 m to each side of the camera and 1 m ahead of it.
			look.firePoints = new Transform[] { Obj("FirePointLeft", camera, -0.5f, 0, 1).transform, Obj("FirePointRight", camera, 0.5f, 0, 1).transform };
			// The gun holder and each gun start hidden; PlayerScript.directStart calls showGuns
			// when a level starts.
			look.Guns = Obj("Guns", camera, 0, 0, 0, false);
			for (int g = 1; g <= 5; g++)
			{
				GameObject gun = Obj("Gun" + g, look.Guns, 0, 0, 0, false);
				// Set fills public fields by name through reflection. For g = 3 and side Right it
				// sets Gun3, Gun3Right (an Animator) and Gun3MuzzleRight, so MouseLook needs all
				// fifteen fields per gun set. A missing name makes GetField return null and the
				// call throw.
				Set(look, "Gun" + g, gun);
				foreach (string side in new string[] { "Left", "Right" })
				{
					Set(look, "Gun" + g + side, Obj("Barrel" + side, gun).AddComponent<Animator>());
					GameObject muzzle = Obj("Muzzle" + side, gun, 0, 0, 0, false);
					muzzle.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
					Set(look, "Gun" + g + "Muzzle" + side, muzzle);
				}
			}
			GameObject sounds = Obj("GunSounds", camera);
			// There are ten gun sound sources plus the shell sound, all on the one GunSounds
			// object.
			look.gunSounds = new AudioSource[10];
			for (int i = 0; i < 10; i++)
				look.gunSounds[i] = sounds.AddComponent<AudioSource>();
			look.shellSound = sounds.AddComponent<AudioSource>();
			look.BloodSplat = Obj("BloodSplat", null, 0, 0, 0, false);
			look.FireButton = Obj("FireButton", hud).AddComponent<tk2dSprite>();
			look.reloadText = Text("ReloadText", hud, "RELOADING", false).gameObject;
			// Many places Round1 to Round5 under the HUD at x = 0, 2, 4, 6 and 8.
			look.bullets = Many("Round", 5, hud);
			look.bulletPrefab = BulletTemplate();
			return look;
		}

		static Bullet BulletTemplate()
		{
			Bullet bullet = Template("Bullet").AddComponent<Bullet>();
			bullet.explosionPrefab = Template("Explosion").transform;
			return bullet;
		}

		/// <summary>
		/// Makes one child per x,z pair, named after the parent with a count. Six numbers give
		/// three children. An odd count makes xz[i + 1] index past the end and throw.
		/// </summary>
		static GameObject Points(string name, params float[] xz)
		{
			GameObject parent = Obj(name);
			for (int i = 0; i < xz.Length; i += 2)
				Obj(name + (i / 2 + 1), parent, xz[i], 0, xz[i + 1]);
			return parent;
		}

		/// <summary>
		/// An enemy template: shark and crocodile models with their clips, body and head colliders,
		/// health bar, kill-shot target, sounds and particles. Enemies bite at 6 m, back off to 20 m,
		/// leap at 15 m as the kill shot and bite the boat at 5 m.
		/// </summary>
		static T Enemy<T>(string name, SharkMovementScript.MovementType movement, float speed, float damage) where T : BaseSharkScript
		{
			// The root is an inactive template, so nothing on it runs until the spawner makes
			// copies.
			GameObject root = Template(name);
			T shark = root.AddComponent<T>();
			SharkMovementScript move = root.AddComponent<SharkMovementScript>();
			SharkAnimScript anim = root.AddComponent<SharkAnimScript>();
			shark.bodyCollider = Box(root, Vector3.zero, new Vector3(3, 3, 5));
			// Low and deep, so that the leaping head stays on the line the camera was turned to.
			shark.headCollider = Box(root, new Vector3(0, -1.6f, 1.5f), new Vector3(2.5f, 4.5f, 3));
			shark.sharkModel = Obj("SharkModel", root);
			// The croc model is shared by the shark script and the movement script.
			shark.crocModel = move.crocModel = Obj("CrocModel", root);
			// The clips are empty and only registered under the names the animation script plays.
			// The shark has three names and the crocodile four.
			anim.sharkAnim = Clips(shark.sharkModel, "Swim", "Death", "Attack");
			anim.crocAnim = Clips(shark.crocModel, "Idle", "Swim", "Die", "Bite_Attack");
			anim.idleAnimSpeed = anim.SwimAnimSpeed = anim.AttackAnimSpeed = anim.sharkSwimAnimSpeed = anim.sharkDeathAnimSpeed = anim.sharkAttackAnimSpeed = 1;
			anim.DieAnimSpeed = 2;
			shark.targetSprite = Obj("KillShotTarget", root, 0, 0, 2, false);
			shark.particles = Obj("Particles", root, 0, 0, 0, false).AddComponent<ParticleEmitter>();
			shark.healthScript = Obj("HealthBar", root, 0, 2.5f, 0).AddComponent<HealthScript>();
			// HealthScript.setHealth writes the normalized health into the bar's x scale, which
			// Display prints as a percentage.
			shark.healthScript.bar = Obj("Bar", shark.healthScript.gameObject).transform;
			// The bar shows once the enemy is hit.
			shark.healthScript.enabled = false;
			// The head marker is 2 m ahead of the root, in line with the hidden kill-shot target.
			move.head = Obj("Head", root, 0, 0, 2);
			shark.deathSound = root.AddComponent<AudioSource>();
			shark.flyBySound = root.AddComponent<AudioSource>();
			shark.biteSound = root.AddComponent<AudioSource>();
			shark.swimSound = root.AddComponent<AudioSource>();
			shark.anim = anim;
			shark.movement = move;
			shark.recycleDelay = 3;
			move.baseShark = shark;
			move.Movement = movement;
			move.movementSpeed = speed;
			move.hitDamage = damage;
			move.hitDistance = 6;
			move.returnDistnace = 20;
			move.attackDelay = 1;
			move.circlStopDistance = 20;
			move.circleSpeed = 15;
			move.jumpAtDistance = 15;
			move.killDistance = 5;
			return shark;
		}

		/// <summary>
		/// The boss: twice the size, bites at 8 m and swims out to 40 m before it comes back.
		/// </summary>
		static BossSharkScript Boss()
		{
			BossSharkScript boss = Enemy<BossSharkScript>("Boss", SharkMovementScript.MovementType.Boss, 6, 20);
			// Scaling the root also doubles both colliders and every child's offset.
			boss.transform.localScale = new Vector3(2, 2, 2);
			boss.movement.bossScript = boss;
			// Enemy set 6 and 20, and these overwrite them for the boss.
			boss.movement.hitDistance = 8;
			boss.movement.returnDistnace = 40;
			// The jaws hang under the shark model, so they only show when that model is active.
			boss.LowerJaw = Obj("LowerJaw", boss.sharkModel).transform;
			boss.UpperJaw = Obj("UpperJaw", boss.sharkModel).transform;
			return boss;
		}

		/// <summary>
		/// The results screen with its stats, rewards, medals, buttons, rate-us dialog and level select.
		/// </summary>
		static GameObject Results(HudScript hud, PlayerScript player, TopBarScript bar)
		{
			// Starts hidden. HudScript.lvlComplete activates it through the spawn manager's
			// LevelCompleteFailPrefab, which is assigned this object.
			GameObject results = Obj("Results", null, 0, 0, 0, false);
			LevelCompleteFailScript script = results.AddComponent<LevelCompleteFailScript>();
			script.hud = hud;
			script.player = player;
			script.failSound = results.AddComponent<AudioSource>();
			script.completeSound = results.AddComponent<AudioSource>();
			script.CameraLevelWinFail = results.AddComponent<tk2dCamera>();
			script.rateUs = Obj("RateUsDialog", results, 0, 0, 0, false).AddComponent<RateUsScript>();
			GameObject root = script.OtherRoot = Obj("OtherRoot", results);
			script.StatsPanel = Obj("Stats", root, 0, 400, 0);
			script.txtLevel = Text("Level", script.StatsPanel);
			script.txtHeadshots = Text("Headshots", script.StatsPanel);
			script.txtScore = Text("Score", script.StatsPanel);
			// The count objects are the same game objects as the text meshes above, not separate
			// ones.
			script.MissionCount = script.txtLevel.gameObject;
			script.HeadshotCount = script.txtHeadshots.gameObject;
			script.ScoreCount = script.txtScore.gameObject;
			script.RewardsPanel = Obj("Rewards", root);
			script.CashText = Text("RewardCash", script.RewardsPanel);
			script.CoinsText = Text("RewardCoins", script.RewardsPanel);
			script.CashValueText = script.CashText.gameObject;
			script.CoinValueText = script.CoinsText.gameObject;
			script.CashImage = Obj("CashIcon", script.RewardsPanel);
			script.CoinImage = Obj("CoinIcon", script.RewardsPanel);
			script.WinText = Text("LevelComplete", root, "LEVEL COMPLETE", false).gameObject;
			script.FailText = Text("LevelFailed", root, "LEVEL FAILED", false).gameObject;
			// Each pair of fields names one hidden object: retry and next sit at x = 500, and home
			// at -500 is visible.
			script.btnRetry = script.Retry_Button = Obj("RetryButton", root, 500, 0, 0, false);
			script.btnContinue = script.Continue_Btn = Obj("NextButton", root, 500, 0, 0, false);
			script.Home_Btn = Obj("HomeButton", root, -500, 0, 0);
			script.MedalsRoot = script.medalParent = Obj("Medal", root, 0, 0, 0, false);
			script.GoldMedal = Obj("Gold", script.MedalsRoot, 0, 0, 0, false);
			script.SilverMedal = Obj("Silver", script.MedalsRoot, 0, 0, 0, false);
			script.BrawnsMedal = Obj("Bronze", script.MedalsRoot, 0, 0, 0, false);
			// These are empty arrays rather than null, so loops over them simply do nothing.
			script.DestroySections = new GameObject[0];
			script.DestroyText = new GameObject[0];
			// A store is built under the results screen first, because LevelSelect reads its
			// NewStoreScript.
			script.LevelSelectionPanel = LevelSelect(results, bar, Store(results));
			return results;
		}

		/// <summary>
		/// The scene's smaller parts: a mouse-look camera that fires pooled bullets, a sprite that
		/// fades, a mover that waves towards its target and a box that measures its collider.
		/// </summary>
		static void Extras()
		{
			// A second camera, 5 m up and 10 m back, with its own bullet template separate from
			// the gun's.
			GameObject mouseCamera = Obj("MouseLookCamera", null, 0, 5, -10);
			mouseCamera.AddComponent<SimpleSmoothMouseLook>().bulletPrefab = BulletTemplate();
			GameObject fade = Obj("FadeSprite");
			fade.AddComponent<SpriteRenderer>();
			fade.AddComponent<FadeScript>().time = 1;
			WaveMovementScript wave = Obj("WaveMover").AddComponent<WaveMovementScript>();
			wave.upDownSpeed = 0.5f;
			wave.forwardSpeed = 1;
			// The wave mover heads for a target 300 m along x.
			wave.target = Obj("WaveTarget", null, 300, 0, 0).transform;
			GameObject box = Obj("RayTestBox", null, 0, 0, -50);
			Box(box, Vector3.zero, new Vector3(2, 3, 1));
			box.AddComponent<RayTestScript>();
		}
	}
}
