/*
 * Moves one enemy toward the player for the length of a spawn. startMovement resets the per-spawn
 * state, loops the swim animation and starts one coroutine, picked by the kill-shot flag or the
 * inspector Movement value. Each loop measures the distance to the player every frame, runs that
 * pattern's hit rules and steps the object along its facing. BaseSharkScript calls startMovement
 * from onSpawn and stopMovement on death. The boss pattern is a chain of LeanTween callbacks and
 * Invoke calls stepped by bossAttackCount: ram, turn away, rise, dive under the player with
 * repeated damage, sink, then reset.
 */
using UnityEngine;
using System.Collections;

public class SharkMovementScript : MonoBehaviour
{
    public OpenMouthUpperJaw upperJaw;
    public OpenMouthLowerJaw lowerJaw;
    public GameObject head;
    public GameObject crocModel;

    GameObject player;
    PlayerScript playerScript;

    public enum MovementType
    {
        Straight,
        Wave,
        Circle,
        LeftRight,
        KillShot,
        Boss

    }

    public BaseSharkScript baseShark;
    public MovementType Movement;

    /// <summary>
    /// wave counts down from 0.5 s and mul flips sign each time it runs out, so the sideways push
    /// alternates every half second. Neither is reset by startMovement.
    /// </summary>
    float mul = 1;
    float wave = 0.5f;

    Transform center;

    float currentDistance;

    public float movementSpeed;
    public float hitDamage;
    public float hitDistance;
    public float returnDistnace;
    public float circlStopDistance;
    public float circleSpeed;
    public float jumpAtDistance;

    public float killDistance;

    /// <summary>
    /// +1 moves the object toward the player along its facing. -1 backs it away after a hit,
    /// without turning it.
    /// </summary>
    float backsign = 1f;

    float fTime;

    bool hasHit;

    float startTime;

    Vector3 basePosition;

    bool hasJumped;

    /// <summary>
    /// Captured in Awake from the inspector values, so that the kill-shot override of speed and
    /// type can be undone at the next spawn.
    /// </summary>
    float baseSpeed;

    MovementType baseMovement;

    /// <summary>
    /// Distance at which boss step 2 dives, and the height, duration and pitch of the boss rise in
    /// sharkUp.
    /// </summary>
    float diveDistance = 30f;
    float upDownTime = 1.2f;
    float upDistance = 1f;
    float angleChange = 5f;
    public BossSharkScript bossScript;

    Vector3 startPos;

    bool isShark;

    public float attackDelay;

    private bool stopBoss;

    /// <summary>
    /// The current step of the boss sequence, from 0 to 3. resetShark returns it to 0.
    /// </summary>
    int bossAttackCount;

    bool hasBossJumped;
    float yBeforeJump;

    bool isUnderShip;

    bool hasDived;

    bool isHitLogicPaused;

    /// <summary>
    /// Runs once per component, before any startMovement. It caches the player as both the distance
    /// reference and the damage target.
    /// </summary>
    void Awake()
    {
        player = Methods.getPlayer();
        playerScript = player.GetComponent<PlayerScript>();
        center = player.transform;

        baseSpeed = movementSpeed;
        baseMovement = Movement;
    }

    /// <summary>
    /// Clears every per-spawn flag first, so a pooled object that is reused starts the sequence
    /// fresh.
    /// </summary>
    public void startMovement(bool shark,bool isKillShot)
    {
        hasHit = false;
        hasJumped = false;
        backsign = 1f;
        stopBoss = false;
        bossAttackCount = 0;
        hasDived = false;
        isUnderShip = false;

        startTime = Time.time;

        basePosition = transform.position;

        isShark = shark;

        // The boss returns to this x and z position in resetShark.
        startPos = transform.position;

        Debug.Log("Loop Swim");

        baseShark.anim.playAnimation(isShark,SharkAnimScript.AnimState.SWIM,true);

            // A kill shot returns early, leaving movementSpeed at 25 and Movement set to KillShot.
            // The next ordinary spawn restores both below.
            if(isKillShot) { 
                movementSpeed = 25f;
                Movement = MovementType.KillShot; 
                StartCoroutine("killShotCoroutine");
                return;
            }

        movementSpeed = baseSpeed;
        Movement = baseMovement;

        // LeftRight has no case here, so an enemy of that type starts no movement coroutine.
        switch (Movement)
        {
            case MovementType.Straight: StartCoroutine("straightCoroutine"); break;
            case MovementType.Wave: StartCoroutine("waveCoroutine"); break;
            case MovementType.Circle: StartCoroutine("circleRoutine"); break;
            case MovementType.KillShot: StartCoroutine("killShotCoroutine"); break;
            case MovementType.Boss: StartCoroutine("BossCoroutine"); break;
    
        }

    }

    IEnumerator straightCoroutine()
    {
        customLookAt();
        while (true)
        {
            yield return new WaitForEndOfFrame();
            calculateDistance();
            if (!hasHit)
            {
                // Within hitDistance, a living enemy damages the player once, drops to 40% speed
                // and reverses. For example, a baseSpeed of 10 backs away at 4.
                if (currentDistance <= hitDistance && baseShark.sharkAlive())
                {
                    playerScript.setDamage(hitDamage, false);
                    movementSpeed = baseSpeed * 0.4f;
                    backsign *= -1;
                    hasHit = true;
                }
            }
            else
            {
                // Once back out at returnDistnace, the loop waits attackDelay without moving, then
                // charges again at full speed.
                if (currentDistance >= returnDistnace)
                {
                    yield return new WaitForSeconds(attackDelay);
                    movementSpeed = baseSpeed;
                    backsign *= -1;
                    hasHit = false;
                }
            }

            // A negative backsign moves the object backward without turning it, so it keeps facing
            // the player while it retreats.
            transform.position += transform.forward * movementSpeed * Time.deltaTime * backsign;
            yield return Methods._sync(this);
        }




    }

    IEnumerator waveCoroutine()
    {
        customLookAt();
        while (true)
        {
            yield return new WaitForEndOfFrame();
            calculateDistance();

            hitLogic();

            // Adds mul*wave to the world-x part of the forward vector without normalizing it. For
            // example, with wave at 0.5 and mul at 1 the push starts at +0.5, shrinks to 0, and
            // then switches to -0.5.
            Vector3 fwd = new Vector3(transform.forward.x+(mul*wave),transform.forward.y,transform.forward.z);

            transform.position += fwd * movementSpeed * Time.deltaTime * backsign;

            wave -= Time.deltaTime;

            if(wave <= 0){
                wave = 0.5f;
                mul *= -1;
            }

            yield return Methods._sync(this);
        }


    }


    

    /// <summary>
    /// First swims straight until within circlStopDistance, then faces the player again and orbits
    /// for good.
    /// </summary>
    IEnumerator circleRoutine()
    {
        
        customLookAt();
        calculateDistance();

        while (currentDistance>circlStopDistance)
        {
            yield return new WaitForEndOfFrame();
            calculateDistance();
            transform.position += transform.forward * movementSpeed * Time.deltaTime;


            yield return Methods._sync(this);
        }

        customLookAt();

        while (true)
        {
            yield return new WaitForEndOfFrame();


            // Orbits the player at circleSpeed degrees per second.
            transform.RotateAround(player.transform.position, Vector3.down, circleSpeed * Time.deltaTime);
            // The heading comes from the object's world position relative to the world origin. For
            // example, a position of (0, 0, 10) gives 90°, so the yaw is set to -90.
            float rotationAngle = Mathf.Atan2(transform.position.z, transform.position.x) * Mathf.Rad2Deg;
            transform.localEulerAngles = new Vector3(0, -rotationAngle, 0);

            yield return Methods._sync(this);
        }


    }

    IEnumerator killShotCoroutine()
    {
        customLookAt();

        while (true)
        {
            yield return new WaitForEndOfFrame();
            calculateDistance();

            killShotLogic();

            transform.position += transform.forward * movementSpeed * Time.deltaTime;

            yield return Methods._sync(this);
        }
    }

    void stopAnimation()
    {
        this.baseShark.anim.stopAnimation();
    }

    /// <summary>
    /// Phase one approaches at speed 25 until jumpAtDistance. There the enemy lunges up 3.25 units,
    /// exposes its head collider and turns the player toward itself under 0.1 time scale. Invoke
    /// runs on scaled time, so the 0.13 s animation stop takes about 1.3 s of real time.
    /// </summary>
    void killShotLogic()
    {
        if (!hasJumped)
        {
            if (currentDistance <= jumpAtDistance)
            {
                Methods.stopSound(baseShark.swimSound);
                // Clearing this flag is what lets BaseSharkScript.setDamage accept hits during the
                // jump.
                Constants.isTutorialKillShot = false;
                baseShark.enableHeadcollider();
                baseShark.anim.playAnimation(isShark, SharkAnimScript.AnimState.ATTACK, true);
                float yPos = this.transform.position.y;
                LeanTween.moveY(this.gameObject, yPos + 3.25f, 0.1f);
                LeanTween.rotateX(crocModel, 30f, 0.3f);
                Time.timeScale = .1f;
                playerScript.lookAtShark(this.gameObject);
                Invoke("stopAnimation", 0.13f);
                hasJumped = true;
            }
        }
        else
        {

            if (!hasHit)
            {

                if (!baseShark.sharkAlive())
                {
                    baseShark.instantRecycle();
                    return;

                }

                // If the enemy reaches killDistance while still alive, it deals 5000 damage with
                // the flag set, plays the bite and restores normal time. hasHit stops this from
                // repeating.
                if (currentDistance <= killDistance)
                {
                    playerScript.setDamage(5000, true);
                    baseShark.playBiteSound();
                    Time.timeScale = 1f;
                    hasHit = true;

                }
            }


        }
    }

    /// <summary>
    /// Works like the straight pattern's hit rule, but backs off at 25% speed and charges again as
    /// soon as it reaches returnDistnace, with no delay. A dead enemy never hits.
    /// </summary>
    void hitLogic()
    {
        if (!hasHit)
        {
            if (currentDistance <= hitDistance)
            {

                if (!baseShark.sharkAlive())
                    return;

                playerScript.setDamage(hitDamage, false);
                movementSpeed = baseSpeed * 0.25f;
                backsign *= -1;
                hasHit = true;
            }
        }
        else
        {
            if (currentDistance >= returnDistnace)
            {
                movementSpeed = baseSpeed;
                backsign *= -1;
                hasHit = false;
            }

        }
    }

    /// <summary>
    /// Step 0 rams: it deals damage, sinks to y -7 and turns 180°. Step 1 begins after backing out
    /// to 80% of returnDistnace: it turns +120° and calls sharkUp 2.5 s later. Step 2, within
    /// diveDistance, dives 4 units and sets stopBoss. It then drifts 1 unit in z before underShip
    /// and moves to x 2.3 after 3 s. Step 3 waits until resetShark.
    /// </summary>
    void bossHitCases()
    {
        
        switch (bossAttackCount)
        {
            case 0:
                if (!hasHit && currentDistance <= hitDistance)
                {

                    if (!baseShark.sharkAlive())
                        return;

                    playerScript.setDamage(hitDamage, false);
                    hasHit = true;
					LeanTween.moveY(this.gameObject, -7, 0.5f);
                    simpleBossSeeBack();
                    bossAttackCount++;
                }
                break;
            case 1:
                if (hasHit && currentDistance >= returnDistnace * 0.8f)
                {
                    
                    simpleBossSeeBackLookAt();
                    hasHit = false;

                    Invoke("sharkUp", 2.5f);
                    bossAttackCount++;
                }
                break;
            case 2:
                if (!hasHit && currentDistance <= diveDistance)
                {
                   
                    if (!baseShark.sharkAlive())
                        return;

                    if (!hasDived)
                    {
                        hasDived = true;
                        diveInWater();
                        stopBoss = true;
                        if (!isUnderShip)
                        {

                            isUnderShip = true;
                    
                            Debug.Log("Go under ship");
                            LeanTween.moveZ(this.gameObject, (this.transform.position.z - 1f), 2f).setOnComplete(underShip);
                            LeanTween.moveX(this.gameObject, 2.3f, 1f).setDelay(3);
                        }

                    }

                    bossAttackCount++;
                }
                break;
            case 3:
                break;
        }
    }

    void goLeft()
    {
        LeanTween.rotateY(this.gameObject, -180, 1f).setOnComplete(tweenLookAtPlayer) ;


    }

    void tweenLookAtPlayer()
    {
        iTween.LookTo(this.gameObject, player.transform.position, 1f);
    }

    /// <summary>
    /// Tilts the boss and shakes the player for 7 s. Damage of hitDamage/4 repeats every 2 s from
    /// the start, for example 10 per tick when hitDamage is 40, until finishAttack cancels it 6 s
    /// later.
    /// </summary>
    void underShip()
    {
        LeanTween.rotateX(this.gameObject, 270, 1);
        LeanTween.rotateY(this.gameObject, 270, 1);

        iTween.ShakeRotation(player, new Vector3(2f, 2f, 2f), 7f);
        Invoke("finishAttack", 6f);

        InvokeRepeating("setPlayerContinuousDamage", 0, 2);

    }

    void setPlayerContinuousDamage()
    {

        playerScript.setDamage(hitDamage / 4, false);
    }

    /// <summary>
    /// After the damage stops, the boss sinks to y -20. OnFinishAttack then waits 2 s before
    /// calling resetShark.
    /// </summary>
    void finishAttack()
    {
        CancelInvoke("setPlayerContinuousDamage");
        LeanTween.moveY(this.gameObject, -20f, 2f).setOnComplete(OnFinishAttack);
    }

    void OnFinishAttack()
    {
        Invoke("resetShark", 2f);
    }

    /// <summary>
    /// Places the boss below its start point at y -10, faces the player and rises to the start
    /// height over 1.5 s. It clears the step state so BossCoroutine resumes from step 0.
    /// </summary>
    void resetShark()
    {

        isHitLogicPaused = true;

        float finalPos = startPos.y;

        this.transform.position = new Vector3(startPos.x, -10, startPos.z);

        customLookAt();

        LeanTween.moveY(this.gameObject, finalPos, 1.5f);

        bossAttackCount = 0;
        hasDived = false;
        stopBoss = false;
        isUnderShip = false;
        hasHit = false;
    }


    void diveInWater()
    {
        yBeforeJump = this.transform.position.y;
		LeanTween.moveY(this.gameObject, yBeforeJump - 4f, 2f);

    }

    float yPos;
    float baseRx;
    /// <summary>
    /// Records the current height and pitch, then rises to an absolute y of upDistance and returns
    /// to the recorded height. onRotateUpComplete is reached both from the pitch tween's callback
    /// and from an Invoke after upDownTime.
    /// </summary>
    void sharkUp()
    {
        yPos = this.transform.position.y;
        baseRx = this.transform.eulerAngles.x;

        Debug.Log("Before jump angle : "+baseRx);

        LeanTween.moveY(this.gameObject, upDistance, upDownTime).setOnComplete(onUpComplete).setEase(LeanTweenType.easeOutBack);
        LeanTween.rotateX(this.gameObject, -angleChange, upDownTime / 2f).setOnComplete(onRotateUpComplete);
        Invoke("onRotateUpComplete", upDownTime);

    }

    void onRotateUpComplete()
    {
        LeanTween.rotateX(this.gameObject, angleChange, upDownTime).setEase(LeanTweenType.easeOutBack).setOnComplete(onRotateDownComplete);
    }

    /// <summary>
    /// Snaps the pitch back to the value recorded in sharkUp, undoing the tilt from the eased
    /// rotations.
    /// </summary>
    void onRotateDownComplete()
    {

       Vector3 bossEuler = this.transform.eulerAngles;
       this.transform.eulerAngles = new Vector3(baseRx, bossEuler.y, bossEuler.z);

    }


    void onUpComplete()
    {
        LeanTween.moveY(this.gameObject, yPos, upDownTime).setEase(LeanTweenType.easeInOutCirc).setOnComplete(onDownComplete);
    }

    void onDownComplete()
    {
        customLookAt();
    }

    /// <summary>
    /// Turns relative to the current yaw: this call by 180°, and simpleBossSeeBackLookAt by +120°.
    /// </summary>
    void simpleBossSeeBack()
    {
        Vector3 bossEuler = this.transform.eulerAngles;
        LeanTween.rotateY(this.gameObject, bossEuler.y - 180f, 1f).setOnComplete(simpleSeeComplete);
    }

    void simpleSeeComplete()
    {
    }

    void simpleBossSeeBackLookAt()
    {
        Vector3 bossEuler = this.transform.eulerAngles;
        LeanTween.rotateY(this.gameObject, bossEuler.y + 120f, 1f).setOnComplete(simpleSeeLookAtComplete);
    }

    void simpleSeeLookAtComplete()
    {
    }

    /// <summary>
    /// While stopBoss is set the distance is still measured, but no step advances and no forward
    /// motion happens. Tweens alone move the boss.
    /// </summary>
    IEnumerator BossCoroutine()
    {

        customLookAt();

        while (true)
        {
            yield return new WaitForEndOfFrame();
            calculateDistance();

            if (!stopBoss)
            {
                bossHitCases();
                transform.position += transform.forward * movementSpeed * Time.deltaTime;

            }

            yield return Methods._sync(this);
        }
    }


    /// <summary>
    /// A full 3D distance, so a vertical gap also counts toward every threshold.
    /// </summary>
    void calculateDistance()
    {
        currentDistance = Vector3.Distance(player.transform.position, transform.position);
    }


    /// <summary>
    /// Yaw-only facing: pitch and roll are zeroed so the enemy swims level.
    /// </summary>
    void customLookAt()
    {
        transform.LookAt(player.transform.position);
        transform.eulerAngles = new Vector3(0f, transform.eulerAngles.y, 0f);
    }

    void seeBack()
    {
       
        Vector3 bossEuler = this.transform.eulerAngles;
        transform.eulerAngles = new Vector3(0f, bossEuler.y- 180f, 0f);

    }

    /// <summary>
    /// Stops only the coroutines on this component. Pending Invoke calls and LeanTween tweens keep
    /// running.
    /// </summary>
    public void stopMovement()
    {
        StopAllCoroutines();
    }




}
