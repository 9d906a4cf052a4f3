/*
 * Drives a two-barrel turret view. Drag gestures rotate the transform within clamped angles, and
 * while firing is armed, every frame casts a 500-unit ray forward and fires at objects tagged
 * "enemy". Each shot goes through OnTap, which counts it in the shared Constants.Bullet_Fired,
 * damages the shark, spawns effects and starts enableFire to re-arm after FIRE_RATE; an empty
 * magazine starts the barrel wind-down plus drawNow and reloadBullets. updateGun loads the
 * selected gun's objects, animators, muzzles, capacity and damage, and it has to run before firing
 * because every shot uses Left, Right and the muzzle fields. Waits are divided by 12 when
 * Time.timeScale is 0.1.
 */
using UnityEngine;
using System.Collections;

[AddComponentMenu("Camera-Control/Mouse Look")]
public class MouseLook : MonoBehaviour
{
	/// <summary>
	/// Seconds the blood splat stays visible. setGunsFiringRate also copies it into FIRE_RATE, so
	/// shots re-arm every 0.2 s.
	/// </summary>
	const float BLOODSPLAT_DISABLE_TIME = 0.2f;
	/// <summary>
	/// OnDrag handles only MouseXAndY; with MouseX or MouseY a drag just clears isTouchOver and
	/// rotates nothing.
	/// </summary>
	public enum RotationAxes
	{
		/// <summary>
		/// Movement X and Y axes.
		/// </summary>
		MouseXAndY = 0,
        MouseX = 1,
        MouseY = 2
    }

	public RotationAxes axes= RotationAxes.MouseXAndY;

	/// <summary>
	/// Accumulated pitch in degrees. It is applied negated as the Euler x, so positive values tilt
	/// the view up.
	/// </summary>
	private float rotationY;

	public Bullet bulletPrefab;

	bool isDown;

	/// <summary>
	/// Gates both the Update raycast and OnTap. It is cleared on each shot and set again by
	/// enableFire or enableFireControl.
	/// </summary>
	bool canFire;

	bool HitYes;
	public GameObject Player;
	public Canon Gun;

	float FIRE_RATE;
	int mGrenadeLauncherReLoadingTime;
	int mGrenadeLauncherTotalDelay;

	private FingerGestures.SwipeDirection direction;

	public float sensitivity=250f;

	 /// <summary>
	 /// This is the first clamp on rotationY. OnDrag then clamps again to
	 /// MinRotationY..maxRotationY, so with these defaults pitch ends up in -20..60.
	 /// </summary>
	 public float minimumY=-60f;
	 public float maximumY=60f;

	/// <summary>
	/// Yaw limits in degrees for rotationX. setRotXY also uses them to unwrap Euler y from 0..360.
	/// </summary>
	public float MinRotationX=-120f;
	public float maxRotationX=120f;


	public float MinRotationY=-20;
	public float maxRotationY=90;

	public float smoothing=3f;

	float rotationX;

	float tempX;
	float tempY;

	/// <summary>
	/// Animators of the active gun's two barrels. Their integer "State" is 0 after StopBarrel, 1
	/// after SlowBarrel, and 2 while enableFire holds them.
	/// </summary>
	private Animator Left;
	private Animator Right;

	public GameObject Gun1;
	public GameObject Gun2;
	public GameObject Gun3;
	public GameObject Gun4;
	public GameObject Gun5;

	public Animator Gun1Left;
	public Animator Gun1Right;

	public Animator Gun2Left;
	public Animator Gun2Right;

	public Animator Gun3Left;
	public Animator Gun3Right;

	public Animator Gun4Left;
	public Animator Gun4Right;

	public Animator Gun5Left;
	public Animator Gun5Right;

	RaycastHit hit;
	RaycastHit hit1;
	RaycastHit hit2;
	RaycastHit hit3;
	RaycastHit hit4;

	public Transform bulletCastPoint;

	public Transform bulletCastPointLeft;
	public Transform bulletCastPointRight;

	public Transform bulletCastPointUp;
	public Transform bulletCastPointDown;

	/// <summary>
	/// Loaded per gun in updateGun and passed to BaseSharkScript.setDamage on every hit.
	/// </summary>
	float mBulletDamage;

	GameObject MuzzleFlashLeft;
	GameObject MuzzleFlashRight;

	public GameObject Gun1MuzzleLeft;
	public GameObject Gun1MuzzleRight;

	public GameObject Gun2MuzzleLeft;
	public GameObject Gun2MuzzleRight;

	public GameObject Gun3MuzzleLeft;
	public GameObject Gun3MuzzleRight;

	public GameObject Gun4MuzzleLeft;
	public GameObject Gun4MuzzleRight;

	public GameObject Gun5MuzzleLeft;
	public GameObject Gun5MuzzleRight;

	public GameObject BloodSplat;

	bool isTouchOver = true;

	public DragRecognizer drag;

	/// <summary>
	/// Scale that animateMuzzle restores before each flash. It is captured in Start, before any
	/// tween has shrunk a flash to zero.
	/// </summary>
	Vector3 MuzzleScale;

	Vector3 MuzzleScale1;
	Vector3 MuzzleScale2;
	Vector3 MuzzleScale3;
	Vector3 MuzzleScale4;
	Vector3 MuzzleScale5;

	/// <summary>
	/// Picks which barrel flashes next; animateMuzzle flips it on every shot.
	/// </summary>
	bool SwitchMuzzle = true;

	public bool isEnabled;

	/// <summary>
	/// 1-based gun id. It also picks the gunSounds pair through setSound and serves as the fire
	/// material id.
	/// </summary>
	int CurrentGun;

	public bool isMovementDisabled=false;

	public AudioSource[] gunSounds;
	private AudioSource cg1Sound;
	private AudioSource cg2Sound;

	public AudioSource shellSound;

	HudScript hud;

	/// <summary>
	/// Shots per magazine, compared against the shared Constants.Bullet_Fired counter.
	/// </summary>
	float AirGunCapacity;
	float AirGunReloadtime;

	public Texture2D emptyProgressBar;
	public Texture2D fullProgressBar;
	/// <summary>
	/// Number of bullet icons drawNow has shown so far; reloadBullets resets it to 0.
	/// </summary>
	int Count = 0;
	float progress;

	/// <summary>
	/// True while reloadBullets is waiting, so OnTap does not start a second reload.
	/// </summary>
	bool loading;

	public GameObject[] bullets;

	public LevelSwitchHandler LevelSwitcher;
	public GameObject Guns;
	public Texture FrontBlue;
	public Texture SideBlue;
	public Texture FrontGreen;
	public Texture SideGreen;
	public Texture FrontRed;
	public Texture SideRed;
	public Texture FrontViolet;
	public Texture SideViolet;
	public Texture FrontFire;
	public Texture SideFire;

	public GameObject MuzzleFront;
	public GameObject MuzzleSide;
	public GameObject MuzzleSide2;

	bool isPressed;
	
	public tk2dSprite FireButton;
	
	public GameObject reloadText;

	Rect box2;


	GameObject[] gos;

	Vector2 pos = new Vector2(20,40), size = new Vector2(96,96);
	float b2width=80,b2height=40;
	AudioSource emptyGunSound;


	/// <summary>
	/// Indexed with firePtIndex % 2, so at least two points are needed.
	/// </summary>
	public Transform[] firePoints;

	int firePtIndex;

	int fireMaterialId;

	bool found = false;

	// Use this for initialization
	void Start ()
	{
		// Centres an 80 by 40 rect on screen: at 1280x720 it sits at x 600, y 340.
		box2 = new Rect(Screen.width/2 - b2width/2,Screen.height/2 - b2height/2,b2width,b2height);
		Debug.Log ("Gun Selected : " + PreferenceManager.getSelectedGun ());

		LevelSwitcher.startMovement ();
		hud = GameObject.FindGameObjectWithTag ("Hud").GetComponent<HudScript> ();
		// Pools for bullets and their explosions are created before any shot can draw from them.
		ObjectPoolExtensions.CreatePool (bulletPrefab);
		ObjectPoolExtensions.CreatePool (bulletPrefab.explosionPrefab);
		
		// Runs while CurrentGun is still 0, so getAirgunRate returns -1 here; updateGun recomputes
		// the rate below.
		setGunsFiringRate ();

		// Make the rigid body not change rotation
		if (rigidbody)
			rigidbody.freezeRotation = true;

		Left = Gun1Left;
		Right = Gun1Right;

		AirGunCapacity = PreferenceManager.getGunCapacity (PreferenceManager.getSelectedGun ());
		AirGunReloadtime = PreferenceManager.getAirGunReloadTime1();

		MuzzleFlashLeft = Gun1MuzzleLeft;
		MuzzleFlashRight = Gun1MuzzleRight;

		// Flashes are tweened down to zero, so their authored scales are saved here for
		// animateMuzzle to restore.
		MuzzleScale = MuzzleFlashLeft.transform.localScale;

		MuzzleScale1 = Gun1MuzzleLeft.transform.localScale;
		MuzzleScale2 = Gun2MuzzleLeft.transform.localScale;
		MuzzleScale3 = Gun3MuzzleLeft.transform.localScale;
		MuzzleScale4 = Gun4MuzzleLeft.transform.localScale;
		MuzzleScale5 = Gun5MuzzleLeft.transform.localScale;

		updateGun ();
	}

	void updateGun()
	{

		// Ids 1 to 5 pick a gun in the switch. Any other id leaves the previous gun's objects,
		// animators and muzzles in place.
		CurrentGun = PreferenceManager.getSelectedGun();

		fireMaterialId = CurrentGun;

		// Switching guns starts with a full magazine and no bullet icons counted.
		Constants.Bullet_Fired = 0;
		Count = 0;

		// setSound indexes gunSounds with this id, two entries per gun.
		setSound (CurrentGun);
		switch(CurrentGun)
		{
			case 1:	Gun1.SetActive(true);
					Left = Gun1Left;
					Right = Gun1Right;

					if(PreferenceManager.getLevelNumber()==1){

						AirGunCapacity=20;
					}
					else
					{
						AirGunCapacity = PreferenceManager.getGunCapacity(1);
					}

					AirGunReloadtime = PreferenceManager.getAirGunReloadTime1();

					Gun2.SetActive(false);
					Gun3.SetActive(false);
					Gun4.SetActive(false);
					Gun5.SetActive(false);

					MuzzleFlashLeft = Gun1MuzzleLeft;
					MuzzleFlashRight = Gun1MuzzleRight;
					MuzzleScale = MuzzleScale1;

					break;

			case 2:	Gun2.SetActive(true);
					Left = Gun2Left;
					Right = Gun2Right;

					AirGunCapacity = PreferenceManager.getGunCapacity (2);

					AirGunReloadtime = PreferenceManager.getAirGunReloadTime2();

					Gun1.SetActive(false);
					Gun3.SetActive(false);
					Gun4.SetActive(false);
					Gun5.SetActive(false);

					MuzzleFlashLeft = Gun2MuzzleLeft;
					MuzzleFlashRight = Gun2MuzzleRight;
					MuzzleScale = MuzzleScale2;

					break;

			case 3:	Gun3.SetActive(true);
					Left = Gun3Left;
					Right = Gun3Right;

					AirGunCapacity = PreferenceManager.getGunCapacity (3);

					AirGunReloadtime = PreferenceManager.getAirGunReloadTime3();

					Gun2.SetActive(false);
					Gun1.SetActive(false);
					Gun4.SetActive(false);
					Gun5.SetActive(false);

					MuzzleFlashLeft = Gun3MuzzleLeft;
					MuzzleFlashRight = Gun3MuzzleRight;
					MuzzleScale = MuzzleScale3;

					break;

			case 4:	Gun4.SetActive(true);
					Left = Gun4Left;
					Right = Gun4Right;

					AirGunCapacity = PreferenceManager.getGunCapacity (4);

					AirGunReloadtime = PreferenceManager.getAirGunReloadTime4();

					Gun2.SetActive(false);
					Gun3.SetActive(false);
					Gun5.SetActive(false);
					Gun1.SetActive(false);

					MuzzleFlashLeft = Gun4MuzzleLeft;
					MuzzleFlashRight = Gun4MuzzleRight;
					MuzzleScale = MuzzleScale4;

					break;

			case 5:	Gun5.SetActive(true);
					Left = Gun5Left;
					Right = Gun5Right;

					AirGunCapacity = PreferenceManager.getGunCapacity (5);

					AirGunReloadtime = PreferenceManager.getAirGunReloadTime5();

					Gun4.SetActive(false);
					Gun2.SetActive(false);
					Gun3.SetActive(false);
					Gun1.SetActive(false);

					MuzzleFlashLeft = Gun5MuzzleLeft;
					MuzzleFlashRight = Gun5MuzzleRight;
					MuzzleScale = MuzzleScale5;

					break;

			default:break;
		}


		// This fixed 1 second replaces the per-gun reload time read in the switch. In slow motion
		// it becomes about 0.083 s.
		AirGunReloadtime = 1.0f;
		
		mBulletDamage = PreferenceManager.getGunDamage (CurrentGun);

		setGunsFiringRate ();

		// Level 1 ends up with 250 shots per magazine, replacing the 20 set for gun 1 above. Other
		// levels use the gun's stored capacity.
		if (PreferenceManager.getLevelNumber () == 1) {
						AirGunCapacity = 250;
				} else {
						AirGunCapacity = PreferenceManager.getGunCapacity (CurrentGun);
				}
	}

	public void updateGunAndRate()
	{
		updateGun ();
	}


	/// <summary>
	/// Subscribing here and unsubscribing in OnDisable keeps a single OnDrag handler across enable
	/// cycles.
	/// </summary>
	void OnEnable(){
		drag.OnGesture += OnDrag;	
	}

	void OnDisable(){
		drag.OnGesture -= OnDrag;
	}

	void Update ()
	{

		// The pause and movement-disabled checks apply only while the fire button is held;
		// otherwise the raycast below still runs.
		if(isPressed)
		{
			if(Methods.isPaused())
			{
				return;
			}

			if(isMovementDisabled)
			{
				return;
			}
		}
		

		if(canFire)
		{

		// Casts 500 units from bulletCastPoint along the view. The result stays in the hit field,
		// which OnTap reads for the blood splat.
		if(Physics.Raycast(bulletCastPoint.position, transform.forward, out hit, 500))
		{
			if(hit.transform.tag.Equals("enemy"))
			{
				OnTap(hit.transform.gameObject);
			}
		}
		else
		{

			// Nothing was hit while the barrels were at full spin, so wind them down: State
			// becomes 1 after 0.2 s and 0 after 0.5 s.
			if(Left.GetInteger("State")==2)
			{
				StartCoroutine("SlowBarrel");
				StartCoroutine("StopBarrel");
			}									
		}

		}
	}


	public void SlowThenStopGuns()
	{
		// Same wind-down as in Update. If the barrels are not at full spin, only the stop is
		// scheduled.
		if(Left.GetInteger("State")==2)
		{
			StartCoroutine("SlowBarrel");
			StartCoroutine("StopBarrel");
		}
		else
		{
			StartCoroutine("StopBarrel");
		}
	}


	public void onDown()
	{
		isPressed = true;
		
		// Shows sprite 17 while the button is held; onUp sets sprite 18.
		FireButton.SetSprite(17);
	}

	public void onUp()
	{
		// While Constants.IsFirstTime is set, a release is ignored and isPressed stays true. OnTap
		// clears the flag on the first spin-up.
		if(Constants.IsFirstTime)
			return;

		FireButton.SetSprite(18);

		isTouchOver = true;
		isPressed = false;
		StartCoroutine("SlowBarrel");
		StartCoroutine("StopBarrel");
	}


	void setGunsFiringRate()
	{
		// A rate r below 90 gives 1 - r/100 seconds, so r = 40 gives 0.6, and 90 or more gives
		// 0.1. Gun 5 and other ids yield -1, which gives 1.01.
		float tempRate = getAirgunRate (CurrentGun);

		if(tempRate<90)
		{
			FIRE_RATE = 1-(float)(tempRate*0.01);
		}
		else
		{
			FIRE_RATE = 0.1f;
		}

		// This assignment runs after either branch, so FIRE_RATE always ends at 0.2 s.
		FIRE_RATE = BLOODSPLAT_DISABLE_TIME;
	}


	/// <summary>
	/// Re-arms firing after FIRE_RATE, flashes a muzzle and holds both barrels at full spin, or
	/// slows and stops them once the magazine is empty.
	/// </summary>
	IEnumerator enableFire()
	{
		float fireRate=FIRE_RATE;

		// WaitForSeconds uses scaled time, so at timeScale 0.1 a 0.2 s wait takes 2 real seconds.
		// Dividing by 12 makes it about 0.017 scaled, or 0.17 real, seconds.
		if(Time.timeScale==0.1f)
		{
			fireRate/=12.0f;
		}

		yield return new WaitForSeconds(fireRate);
		
		canFire = true;
		animateMuzzle();

		// The magazine is used up: canFire stays set, but the barrels wind down. OnTap's else
		// branch starts the reload on the next tap.
		if(AirGunCapacity <= Constants.Bullet_Fired)
		{
			isTouchOver = true;
			StartCoroutine("SlowBarrel");
			StartCoroutine("StopBarrel");
			yield break;
		}
		
		Left.SetInteger("State",2);
		Right.SetInteger("State",2);

		if(isPressed)
		{
			Left.SetInteger("State",2);
			Right.SetInteger("State",2);
		}

	}


	IEnumerator drawNow()
	{
		float reloadTime = AirGunReloadtime;
		float bulletDelay=0.1f;

		if(Time.timeScale==0.1f)
		{
			reloadTime/=12.0f;
			bulletDelay/=12.0f;
		}

		// Hides the first five bullet icons, so bullets needs at least five entries.
		for(int i=0;i<5;)
		{
			bullets[i++].SetActive(false);
		}
		
		yield return new WaitForSeconds(bulletDelay);
		
		// Shows the icons one at a time, reloadTime/5 apart. With 1 s they appear at about 0.1,
		// 0.3, 0.5, 0.7 and 0.9 s. Count is shared with reloadBullets, which resets it when the
		// reload ends.
		while(Count<5)
		{
			bullets[Count++].SetActive(true);
			if(Count==5)
				yield break;
			yield return new WaitForSeconds(reloadTime/5.0f);
		}
	}


	IEnumerator reloadEffectRoutine()
	{
		float txtEffectTime=0.2f;
		
		if(Time.timeScale==0.1f)
		{
			txtEffectTime/=12.0f;
		}
		
		// Toggles reloadText every 0.2 s until reloadBullets stops this coroutine by name, which
		// is why it is started by string.
		while (true)
		{
			yield return new WaitForSeconds(txtEffectTime);
			
			reloadText.SetActive(!reloadText.activeSelf);
		}
	}


	IEnumerator reloadBullets()
	{
		float reloadTime=AirGunReloadtime;

		if(Time.timeScale==0.1f)
		{
			reloadTime/=12.0f;
		}

		Methods.playSound (shellSound);
		
		StartCoroutine("reloadEffectRoutine");
		
		loading = true;
		// loading stays true for the whole wait, so OnTap cannot queue another reload.
		yield return new WaitForSeconds(reloadTime);

		// Refills the magazine by resetting the shared shot counter.
		Constants.Bullet_Fired = 0;
		
		loading = false;
		Count = 0;

		StopCoroutine("reloadEffectRoutine");
		reloadText.SetActive(false);

		if(PreferenceManager.getLevelNumber()==1)
		{
			Constants.isTutorialSpawningPaused = false;
		}
	}



	public void OnTap(GameObject enemy)
	{
		// If shots remain, fire only when re-armed. If the magazine is empty, start the reload
		// unless one is already running, whether or not canFire is set.
		if(AirGunCapacity > Constants.Bullet_Fired)
		{

		if(canFire)
		{
			// Counts the shot and disarms until enableFire re-arms after FIRE_RATE.
			Constants.Bullet_Fired++;
			isDown=true;
			canFire = false;

			// If the barrels are not at full spin yet, spin them up to State 1 and play both
			// barrel sounds.
			if(Left.GetInteger("State")!=2)
			{
				if (Constants.IsFirstTime)
				{
					Constants.IsFirstTime = false;
				}
			
				Left.SetInteger("State",1);
				Right.SetInteger("State",1);

				Methods.playSound(cg1Sound);
				Methods.playSound(cg2Sound);
			}

			// Alternates fire points: firePtIndex 0, 1, 2, 3 picks points 0, 1, 0, 1.
			FireEffectParticleScript fireEffect=PoolHandler.Instance.getFireEffect(firePoints[firePtIndex++%2].position);
			fireEffect.fire(transform.eulerAngles,fireMaterialId);
			
			StartCoroutine("enableFire");

			// An object without BaseSharkScript still gets the effects and uses up a shot, but
			// takes no damage.
			BaseSharkScript enemyScript=enemy.GetComponent<BaseSharkScript>();

			if(enemyScript!=null)
			{
				enemyScript.setDamage(mBulletDamage);
			}

			// The blood goes to the last point the Update raycast hit, not to the enemy's
			// position.
			animateBloodSplat(hit.point);
			
			HitYes=true;

			
			// On level 1 the reload starts right after the last shot, instead of on the next tap
			// with an empty magazine.
			if(PreferenceManager.getLevelNumber()==1 && AirGunCapacity == Constants.Bullet_Fired && !loading)
			{
				StartCoroutine("SlowBarrel");
				StartCoroutine("StopBarrel");
				StartCoroutine(drawNow());
				StartCoroutine("reloadBullets");
			}
		}
		}
		else
		{
			if(!loading)
			{
				StartCoroutine("SlowBarrel");
				StartCoroutine("StopBarrel");
				StartCoroutine(drawNow());
				StartCoroutine("reloadBullets");
			}
		}

	}

	/// <summary>
	/// Alternates barrels. The chosen flash is reset to MuzzleScale, LeanTween shrinks it to zero
	/// over 0.3 s, and then onMuzzleComplete runs.
	/// </summary>
	void animateMuzzle()
	{
		Methods.playSound (shellSound);
		
		if (SwitchMuzzle)
		{
			MuzzleFlashRight.SetActive (true);
			MuzzleFlashRight.transform.localScale = MuzzleScale;
			LeanTween.scale (MuzzleFlashRight, Vector3.zero, 0.3f).setOnComplete (onMuzzleComplete);
			SwitchMuzzle = false;

			Methods.playSound(cg1Sound);
			Methods.playSound(cg2Sound);
		}
		else
		{
			MuzzleFlashLeft.SetActive (true);
			MuzzleFlashLeft.transform.localScale = MuzzleScale;
			LeanTween.scale (MuzzleFlashLeft, Vector3.zero, 0.3f).setOnComplete (onMuzzleComplete);
			SwitchMuzzle = true;

			Methods.playSound(cg2Sound);
			Methods.playSound(cg1Sound);
		}
	}


	void onMuzzleComplete ()
	{
		if (SwitchMuzzle) {
			MuzzleFlashRight.SetActive (false);
				
		} else {
			MuzzleFlashLeft.SetActive (false);
			
		}
	}
	
	public void showGuns()
	{
		Guns.SetActive(true);
	}

	/// <summary>
	/// Moves the single shared splat object to the point and hides it again after
	/// BLOODSPLAT_DISABLE_TIME; a new hit only repositions it.
	/// </summary>
	void animateBloodSplat(Vector3 pos)
	{
		BloodSplat.transform.position = pos;
		BloodSplat.SetActive (true);
		StartCoroutine ("disableBloodSplat");
	}


	IEnumerator disableBloodSplat()
	{
		yield return new WaitForSeconds (BLOODSPLAT_DISABLE_TIME);
		BloodSplat.SetActive (false);
	}

	/// <summary>
	/// Sets State to 0 after 0.5 s. Started together with SlowBarrel (State 1 after 0.2 s), it
	/// gives a two-step wind-down.
	/// </summary>
	IEnumerator StopBarrel()
	{
		yield return new WaitForSeconds (0.5f);
		Left.SetInteger("State", 0);
		Right.SetInteger("State", 0);
	}

	IEnumerator SlowBarrel()
	{
		yield return new WaitForSeconds (0.2f);
		Left.SetInteger("State", 1);
		Right.SetInteger("State", 1);
	}

	Vector2 gestureVal;

	/// <summary>
	/// Ignores drags while the game is paused or movement is disabled. Otherwise it marks a touch
	/// as in progress and turns the drag into yaw and pitch.
	/// </summary>
	void OnDrag(DragGesture gesture)
	{
		if(Methods.isPaused())
		{
			return;
		}

		if(isMovementDisabled)
		{
			return;
		}

		isTouchOver = false;
		
		if(axes==RotationAxes.MouseXAndY)
		{
			float deltaTime = Time.deltaTime;
			
			// Time.deltaTime is scaled, so at timeScale 0.1 it is one tenth of normal. Multiplying
			// by 12 makes a drag turn 1.2 times as far per real second as at normal speed.
			if(Time.timeScale==0.1f)
			{
				deltaTime *= 12.0f;
			}
			
		gestureVal=gesture.DeltaMove;
		// Example: DeltaMove.x of 2 at deltaTime 0.02 with sensitivity 250 adds 2 × 5 = 10 degrees
		// of yaw.
		tempX = gestureVal.x  *  (deltaTime * sensitivity);
		tempY = gestureVal.y  *  (deltaTime * sensitivity);

		rotationX += tempX;
		
		// Clamps yaw to MinRotationX..maxRotationX, which is -120..120 by default.
		if(rotationX<MinRotationX)
			rotationX=MinRotationX;
		else if(rotationX>maxRotationX)
		 	rotationX=maxRotationX;

		rotationY += tempY;
		rotationY=Mathf.Clamp(rotationY,minimumY,maximumY);

		if(rotationY<MinRotationY)
		{
			rotationY=MinRotationY;
		}
		else if(rotationY>maxRotationY)
		{
			rotationY=maxRotationY;
		}
			
		// Pitch is negated for Euler x, and roll is always 0. The angles are written as local
		// angles, relative to the parent.
		Vector3 EulerAngles=new Vector3(-rotationY,rotationX,0);

		transform.localEulerAngles = EulerAngles;

		
		}
	}


	/// <summary>
	/// Re-syncs the accumulators from the current local rotation so the next drag continues from
	/// there. Euler angles come back in 0..360, so values past the limits are shifted by 360: y 350
	/// becomes -10 yaw, and x 350 becomes -10, giving rotationY 10.
	/// </summary>
	public void setRotXY()
	{
		Vector3 temp=transform.localEulerAngles;

		float  angle=360;

		if(temp.y>maxRotationX)
		{
			temp.y-=angle;
		}
		else if(temp.y<MinRotationX)
		{
			temp.y+=angle;
			
		}

		if(temp.x>maxRotationY)
		{
			temp.x-=angle;
		}
		else if(temp.x<MinRotationY)
		{
			temp.x+=angle;
			
		}

		rotationX = temp.y;
		rotationY = - temp.x;
		tempX = tempY = 0;
	}

	/// <summary>
	/// Shifts by at most one turn in each direction: -400 gives -40, 400 gives 40, and 720 gives
	/// 360.
	/// </summary>
	private float LimitLookAngle(float angle)
	{
		if (angle < -360f)
			angle += 360f;
		if (angle > 360)
			angle -= 360f;

		return angle;
	}

	public void disableFireControl()
	{
		// Firing stays off until enableFireControl or enableFire sets canFire again.
		canFire = false;
	}

	public void enableFireControl()
	{
		canFire = true;
	}

	
	/// <summary>
	/// Ids 1 to 4 return their stored rate; any other id, including 5, returns -1.
	/// </summary>
	public int getAirgunRate(int id)
	{
		if(id==1)
		{
			return PreferenceManager.getAirGunRate1 ();
		}
		else if(id==2)
		{
			return PreferenceManager.getAirGunRate2 ();
		}
		else if(id==3)
		{
			return PreferenceManager.getAirGunRate3 ();
		}
		else if(id==4)
		{
			return PreferenceManager.getAirGunRate4 ();
		}
		
		return -1;
	}


	public void resetRotations()
	{
		// Zeroes only the accumulators. The transform keeps its rotation until the next drag
		// writes them back.
		rotationX = rotationY = 0f;
	}


	public void setSound(int selectedGun){
		// Each gun owns two consecutive gunSounds entries, so gun 3 uses indices 4 and 5, and the
		// array needs 2 × id entries.
		selectedGun--;
		cg1Sound = gunSounds [selectedGun * 2];
		cg2Sound = gunSounds [selectedGun * 2 + 1];
	}
}
