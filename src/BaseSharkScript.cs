/*
 * Controls one pooled enemy from spawn to recycle. onSpawn shows the shark or croc model, resets
 * health and colliders, looks up the player, HUD and camera, and then hands off to
 * SharkMovementScript.startMovement. Damage arrives through setDamage, which updates the health
 * bar. On the first drop to zero it raises OnEnemyKilled, disables the collider, runs the virtual
 * playDeathAnimation and starts recycleSelf. isAlive keeps that death path to a single run per
 * spawn. During a kill shot the movement script calls enableHeadcollider, and instantRecycle skips
 * the death delay entirely.
 */
using UnityEngine;
using System.Collections;
using System;

public class BaseSharkScript : MonoBehaviour
{

    /// <summary>
    /// Queried for the current state when dying, and drives the death animation.
    /// </summary>
    public SharkAnimScript anim;
    public ParticleEmitter particles;
    /// <summary>
    /// Set together with health in onSpawn and used as the denominator of the health-bar ratio.
    /// </summary>
    float MAX_HEALTH;

    GameObject target;

    float health;
    const float speed = 5f;

    Bullet hitBullet;

    PlayerScript playerScript;
    Transform targetTransform;

    public float recycleDelay;
    public AudioSource deathSound;

    HudScript hud;

    MouseLook MouseScript;

    Vector3 spawnPosition;

    public HealthScript healthScript;

    public AudioSource flyBySound;

    /// <summary>
    /// True from onSpawn until the first lethal setDamage. It gates the death branch and health-bar
    /// updates, and SharkMovementScript reads it through sharkAlive.
    /// </summary>
    bool isAlive;

    public SharkMovementScript movement;

    public BoxCollider bodyCollider;
    public BoxCollider headCollider;

    public GameObject targetSprite;

    public AudioSource biteSound;
    public AudioSource swimSound;

    bool isShark;

    public GameObject crocModel;
    public GameObject sharkModel;

    float offsetForShake = -1f;

    bool firstTime = true;

    /// <summary>
    /// Static, so one subscription hears deaths from every enemy instance. It is raised once per
    /// death, inside the isAlive-guarded branch of setDamage.
    /// </summary>
    public static event Action OnEnemyKilled;

    void Start()
    {
    }

    public void playBiteSound()
    {
        Methods.playSound(biteSound);
    }

    /// <summary>
    /// Must run before any setDamage, because it sets MAX_HEALTH and isAlive. Subclasses reach it
    /// through their own spawn wrappers.
    /// </summary>
    public void onSpawn(bool sharkFlag, float pHealth, bool isKillShot)
    {
        gameObject.tag = "enemy";
       
        isShark = sharkFlag;

        if(isShark)
        {
            sharkModel.SetActive(true);
            crocModel.SetActive(false);
        }
        else
        {
            sharkModel.SetActive(false);
            crocModel.SetActive(true);
        }
        
        Constants.totalSpawn++;
        Methods.playSound(swimSound);
        if(particles!=null)
            particles.gameObject.SetActive(false);
        // The player and PlayerScript are cached across reuses of a pooled instance and looked up
        // only once. The HUD and camera are looked up again on every spawn.
        if(target == null)
        {
            target = GameObject.FindGameObjectWithTag("Player");
            playerScript = target.GetComponent<PlayerScript>();
        }
        // Setting both to pHealth makes the first health-bar ratio 1.0.
        MAX_HEALTH = health = pHealth;
        isAlive = true;
        // Only the body can be hit while swimming. The head collider is switched on, and the body
        // switched off, only in enableHeadcollider during a kill-shot jump.
        bodyCollider.enabled = true;
        headCollider.enabled = false;
        hud = GameObject.FindGameObjectWithTag("Hud").GetComponent<HudScript>();

        MouseScript = GameObject.FindWithTag("MainCamera").GetComponent<MouseLook>();

        // Remembered so resetEnemySettings can put the object back where it spawned.
        spawnPosition = this.transform.position;
        // Started last, after health and colliders are ready. isKillShot makes the movement script
        // ignore its inspector movement type and run the kill-shot approach instead.
        movement.startMovement(isShark,isKillShot);

    }

    void playFlyBySound()
    {
        Methods.playSound(flyBySound);
    }

    void OnTriggerEnter(Collider collider)
    {
    }

    public void resetEnemySettings()
    {
        transform.position = spawnPosition;
    }

    public void setDamage(float damage)
    {
        // All damage is ignored while this global flag is set. killShotLogic clears it when the
        // jump begins.
        if (Constants.isTutorialKillShot)
            return;

        // Health may go below zero. Later hits keep subtracting, but the isAlive check stops the
        // death branch from repeating.
        health -= damage;
        setHealthBar();
        // For example, health 10 hit for 25 becomes -15 and the death branch runs. A following hit
        // for 25 gives -40, but isAlive is already false, so it is skipped.
        if (health <= 0 && isAlive)
        {
            // setHealthBar has just run while the enemy was still alive, showing a ratio at or
            // below zero. This line then hides the bar.
            healthScript.enabled = false;
            LMC.g_enemyUnitsRemaining--;
			if (OnEnemyKilled != null) {
				OnEnemyKilled ();
			}
            
            isAlive = false;
            // Stops this object's own collider from receiving further hits during the death
            // animation.
            transform.collider.enabled = false;
            playDeathAnimation();
            // Started by name on this component. It is not stopped by
            // SharkMovementScript.stopMovement, which only stops coroutines on the movement
            // component.
            StartCoroutine("recycleSelf");

        }
    }

    public bool sharkAlive()
    {
        return isAlive;
    }

    void setHealthBar()
    {
        if (!isAlive)
            return;

        healthScript.enabled = true;

        // For example, 30 health out of 120 gives a ratio of 0.25.
        healthScript.setHealth((health / MAX_HEALTH));
    }

    IEnumerator recycleSelf()
    {

       

        // The delay gives the death tween and death sound time to play before the object is
        // pooled.
        yield return new WaitForSeconds(recycleDelay);


        // Set only by BossSharkScript.OnBossSpawn. This branch clears the flag and tells the spawn
        // manager the tutorial level is complete before recycling.
        if(Constants.isBossShark)
        {
            EnemySpawnManager spawnManager = GameObject.FindGameObjectWithTag("SpawnManager").GetComponent<EnemySpawnManager>();
            Constants.isBossShark = false;

            Debug.Log("GO Name : " + gameObject.name);

            spawnManager.tutorialLevelComplete();

            // Cancelling the tweens first keeps the sinking death move from carrying on after the
            // object is reused.
            LeanTween.cancel(gameObject);
            this.Recycle<BaseSharkScript>();
            
        }
        else
        {
            LeanTween.cancel(gameObject);
            this.Recycle<BaseSharkScript>();
        }
        

        
    }

    /// <summary>
    /// Restores normal time, undoing the 0.1 scale the kill-shot jump sets, and recycles at once
    /// with no death animation or delay.
    /// </summary>
    public void  instantRecycle()
    {
        Time.timeScale = 1f;
        this.Recycle<BaseSharkScript>();
    }


    /// <summary>
    /// Subclasses call this first and then add their own kill bonus, counters and particles.
    /// </summary>
    public virtual void playDeathAnimation()
    {

        // Only the exact 0.1 slow motion set by the kill-shot jump is undone; other time scales
        // are left alone.
        if (Time.timeScale == 0.1f)
            Time.timeScale = 1f;

        Methods.stopSound(swimSound);
        Vector3 basePos = transform.position;
        Vector3 newPos = new Vector3(basePos.x, basePos.y - 4f, basePos.z + 3f);
        // Stops the movement coroutines so their per-frame position steps do not fight the sinking
        // tween.
        movement.stopMovement();
        // The sink is chosen from the current animation state. During ATTACK the enemy drops 10
        // units and moves forward 3 in 1 second. Otherwise it drops 4 and moves forward 3 over 5
        // seconds.
        if (anim.getCurrentAnim() == SharkAnimScript.AnimState.ATTACK)
        {
            newPos = new Vector3(basePos.x, basePos.y - 10f, basePos.z + 3f);
            LeanTween.move(this.gameObject, newPos, 1.0f);
        }
        else
        {
            newPos = new Vector3(basePos.x, basePos.y - 4f, basePos.z + 3f);
            LeanTween.move(this.gameObject, newPos, 5f);
        }

        anim.playAnimation(isShark, SharkAnimScript.AnimState.DEATH, false);

        // Cancels the ping-pong pulse from enableHeadcollider, then hides the sprite and resets
        // its scale so the next spawn starts at normal size.
        LeanTween.cancel(targetSprite);

            targetSprite.SetActive(false);
            targetSprite.transform.localScale = Vector3.one;

        MouseScript.SlowThenStopGuns();

        // Changing the tag from "enemy" marks the object as no longer a live enemy for anything
        // that searches by tag.
        gameObject.tag = "dead";
        Methods.playSound(deathSound);
        // The persistent counter is raised by one and then read back. Achievements unlock only at
        // exact counts of 1, 5, 10 and 50, so each threshold is met once as the count climbs;
        // other counts unlock nothing.
        if (isShark)
        {
            PreferenceManager.upgradeSharkKillShots(1);
            int count = PreferenceManager.getSharkKillShots();
            switch (count)
            {
                case 1: PlayServicesManager.UnlockAchievement("ACHIEVEMENT_ID_SHARK_KILLS_1"); break;
                case 5: PlayServicesManager.UnlockAchievement("ACHIEVEMENT_ID_SHARK_KILLS_5"); break;
                case 10: PlayServicesManager.UnlockAchievement("ACHIEVEMENT_ID_SHARK_KILLS_10"); break;
                case 50: PlayServicesManager.UnlockAchievement("ACHIEVEMENT_ID_SHARK_KILLS_50"); break;


            }

        }
        else
        {
            // The croc counter follows the same rule as sharks, with its own thresholds at 1, 5,
            // 10 and 50.
            PreferenceManager.upgradeCrocKillShots(1);
            int count = PreferenceManager.getCrocKillShots();
            switch (count)
            {
                case 1: PlayServicesManager.UnlockAchievement("ACHIEVEMENT_ID_CROC_KILLS_1"); break;
                case 5: PlayServicesManager.UnlockAchievement("ACHIEVEMENT_ID_CROC_KILLS_5"); break;
                case 10: PlayServicesManager.UnlockAchievement("ACHIEVEMENT_ID_CROC_KILLS_10"); break;
                case 50: PlayServicesManager.UnlockAchievement("ACHIEVEMENT_ID_CROC_KILLS_50"); break;


            }

        }

    }

    public virtual void OnStartingFire()
    {
    }

    public virtual void OnGunFired()
    {

    }

    /// <summary>
    /// Called by killShotLogic when the jump starts, so only the head can then be hit. The target
    /// sprite pulses between its scale and 1.2 every 0.25 s. It uses estimated time, so the 0.1
    /// time scale does not slow it.
    /// </summary>
    public void enableHeadcollider()
    {
        headCollider.enabled = true;
        bodyCollider.enabled = false;

        targetSprite.SetActive(true);
        LeanTween.scale(targetSprite, new Vector3(1.2f, 1.2f, 1.2f), .25f).setLoopPingPong().setUseEstimatedTime(true);
    }

    /// <summary>
    /// Faces the player by yaw only; pitch and roll are zeroed so the body stays level.
    /// </summary>
    public void lookAtPlayer()
    {
        transform.LookAt(GameObject.FindGameObjectWithTag("Player").transform.position);
        transform.eulerAngles = new Vector3(0f, transform.eulerAngles.y, 0f);
    }

    public GameObject getTarget()
    {
        return target;
    }

}
