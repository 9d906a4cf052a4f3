using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemySpawnManager : MonoBehaviour
{
    //Variables
    //Constants
    private const float COMMON_SPAWN_POINT = 50;
    private const int TUTORIAL_ENEMIES = 4;

    public GameObject SharkSpawnPointParent, CrocSpawnPointParent;
    public float levelCompleteOrBossShowDelay;
    public GameObject LevelCompleteFailPrefab;

    //Public static variables
    public static event Action OnLevelCompleted;

    //Time
    private float mBulletsTimerFirstStart = 0;

    //Spawning
    private float mStartSpawnDelay = 3;

    //Grenade Variables
    private float mGrenadeNextActiveTime = 0.05f;

    //Kill counters
    private int mTanksDestroyed = 0;
    private int mCoptersDestroyed = 0;
    private int mSoldiersDestroyed = 0;
    private int mTotalKillBonus = 0;

    private int mEnemyCountTutorial = 0;

    private float mPlayerHealth;

    AsLevelManager asLevelManagerScript;

    List<GameObject> sharkSpawnPointList;
    List<GameObject> crocSpawnPointList;

    List<EnemyScript> enemyList;
    float spawnTimer = 1f;

    int tutorialEnemyCounter;


    // -----------------------------------------------------------------------
    void Awake()
    {
        subsets = Methods.generateSubset("0123"); //Because generation of subsets take a while, we do it before the user can even interact with the game.
        Physics.gravity = new Vector3(0, -9.8f, 0);
        enemyList = new List<EnemyScript>();

        //Creation of the Pools will cache all the 'Prefab' into 'Pool'.
        createPools();
        // Spawn points are read from the children of the parent objects once; spawn points added
        // later are not picked up.
        saveSpawnPoints();

        pointCounter = 0;
    }
    // -----------------------------------------------------------------------

    public void startSpawning()
    {
        asLevelManagerScript = new AsLevelManager();

        if (asLevelManagerScript.IsBossLevel())
        {
            //-- Creates a pool of 1 boss
            ObjectPool.CreatePool<BossSharkScript>(bossPrefab, 1);



        }
        // When the tutorial preference is false, only the tutorial count is set and no spawn
        // routine starts; tutorial enemies come through spawnTutorialSharks instead.
        if (!PreferenceManager.getGameTutorialShown())
        {

            Constants.totalEnemies = TUTORIAL_ENEMIES;
            LMC.g_enemyUnitsRemaining = TUTORIAL_ENEMIES;
        }
        else
        {

            LMC.g_enemyUnitsRemaining = asLevelManagerScript.getTotalEnemies();

            // Started by name so it could be stopped by name with StopCoroutine("spawnRoutine").
            StartCoroutine("spawnRoutine");

        }
        Constants.getHud().updateHUD();
    }

    private void createPools()
    {
        ObjectPoolExtensions.CreatePool<GraySharkScript>(graySharkPrefab);
        ObjectPoolExtensions.CreatePool<GreenSharkScript>(greenSharkPrefab);
        ObjectPoolExtensions.CreatePool<OrangeSharkScript>(orangeSharkPrefab);
        ObjectPoolExtensions.CreatePool<BlackSharkScript>(blackSharkPrefab);

    }

    /***
    * Function to trigger the game tutorial.
    * 
    * isShark : Whether sharks or crocodiles are spawned
    * quantity : Number of enemies to spawn
    * isKillShot : Whether the tutorial is the killshot level
    * ***/
     
    public GameObject[] tutorialPoints;
    List<string> subsets;
    int[] spawnDirections;
    string combinationString;
    int pointCounter;

    public GraySharkScript   graySharkPrefab;
    public GreenSharkScript  greenSharkPrefab;
    public OrangeSharkScript orangeSharkPrefab;
    public BlackSharkScript  blackSharkPrefab;
    public BossSharkScript   bossPrefab;
    bool isKillShotShark;
    public Transform bossSpawnPoint;

    
    /// <summary>
    /// asLevelManagerScript must already be set by startSpawning, since enemy health is read from
    /// it.
    /// </summary>
    public void spawnTutorialSharks( bool isShark, int quantity, bool isKillShot)
    {
        Constants.isTutorialKillShot = isKillShot;

        int counter = 0;
        for (int j = 0; j < quantity; j++)
        {
            // Wraps the index so more enemies than tutorial points reuse points in order, e.g. 6
            // enemies over 4 points use 0,1,2,3,0,1.
            if (counter >= tutorialPoints.Length)
            {
                counter = 0;
            }
            Vector3 spawnPoint = tutorialPoints[counter].transform.position;
            counter++;
            // Kill-shot tutorial enemies are green sharks; all others are gray.
            if (isKillShot)
            {

                GreenSharkScript sharkScript = ObjectPoolExtensions.Spawn<GreenSharkScript>(greenSharkPrefab, spawnPoint);
                sharkScript.OnGreenSharkSpawn( isShark, asLevelManagerScript.getEnemyHealth(1), isKillShot);

            }
            else
            {
                GraySharkScript sharkScript = ObjectPoolExtensions.Spawn<GraySharkScript>(graySharkPrefab, spawnPoint);
                sharkScript.OnGrayShark( isShark, asLevelManagerScript.getEnemyHealth(0), isKillShot);
            }


        }


    }

    /***
    * This function is triggered from TutorialManager once the last enemy is defeated
    * ***/
    public void tutorialLevelComplete()
    {
        if (OnLevelCompleted != null)
        {
            OnLevelCompleted();
            Debug.Log("Level Complete TUTORIALLEVELCOMPLETE");
        }
    }
    public void spawnBoss()
    {
        BossSharkScript newEnemy = ObjectPoolExtensions.Spawn<BossSharkScript>(bossPrefab, bossSpawnPoint.position);
        newEnemy.OnBossSpawn(PreferenceManager.IsSharkBoss, asLevelManagerScript.getBossHealth(), false);

        // The boss kind swaps each time a boss spawns, so consecutive boss levels alternate shark
        // and crocodile bosses.
        PreferenceManager.IsSharkBoss = !PreferenceManager.IsSharkBoss;

    }

    bool sharkOrCrocFlag;
    bool getSharkOrCroc()
    {
        // Flips on each call, so enemies alternate between shark and crocodile; the first call
        // returns true, a shark.
        sharkOrCrocFlag = !sharkOrCrocFlag;
        return sharkOrCrocFlag;

    }
    /***
    * This function handles the spawm process of Enemies in the level
    * ***/
    private IEnumerator spawnRoutine()
    {
        // Waits before the first enemy so the player has a moment after the level starts; the loop
        // then runs until LMC.g_enemyUnitsRemaining reaches zero.
        yield return new WaitForSeconds(mStartSpawnDelay);
        while (LMC.g_enemyUnitsRemaining > 0) //every level contains specific number of enemy
        {
            if (!Methods.isPaused())
            {

                int id = asLevelManagerScript.generateEnemyId();        //fetches the next type of enemy to be spawned 

                // An id of -1 means no enemy type is available this tick; no spawn happens but the
                // timer is still rerolled.
                if (id != -1)
                {
                    // The flag is set before spawning so spawnSharks can force the kill-shot enemy
                    // to the green type.
                    if (asLevelManagerScript.isLastShark())
                        isKillShotShark = true;


                    bool isShark = getSharkOrCroc();
                    spawnSharks(isShark, id);

                }



                // Gives a gap between 2.5 and 5 seconds, e.g. 250 / 100f = 2.5 and 500 / 100f =
                // 5.0.
                spawnTimer = Methods.getRandomNumber(250, 500) / 100f;


            }
            // Runs even while paused, so a paused game only polls every spawnTimer seconds and
            // spawns nothing until it resumes.
            yield return new WaitForSeconds(spawnTimer);
        }

        //Level end
        if (asLevelManagerScript.IsBossLevel())
        {
            // Boss levels wait two seconds longer than a normal level end before the boss appears,
            // and OnLevelCompleted is not raised here.
            yield return new WaitForSeconds(levelCompleteOrBossShowDelay + 2.0f);
            spawnBoss();
        }
        else
        {
            yield return new WaitForSeconds(levelCompleteOrBossShowDelay);

            // Event is raised only if something has subscribed; with no subscribers level
            // completion passes unnoticed.
            if (OnLevelCompleted != null)
            {
                OnLevelCompleted();

            }

        }
    }


    /**
     * Parameters : pType : Type of shark/crocodile to spawn
     * */
    private void spawnSharks(bool sharkFlag, int pType)
    {
        if (isKillShotShark)
        {
            // The kill-shot enemy is always spawned as type 1, whatever type was generated.
            pType = 1;
        }
        //Shark spawn within a random posotion from available positions
        Vector3 spawnPosition = getSharkSpawnPosition(sharkFlag);

        //Shark is spawned from the pool of its type

        switch (pType)
        {
            case 0:
                GraySharkScript gSharkScript = ObjectPoolExtensions.Spawn<GraySharkScript>(graySharkPrefab, spawnPosition);
                gSharkScript.OnGrayShark( sharkFlag, asLevelManagerScript.getEnemyHealth(0), isKillShotShark);
                break;
            case 1:
                GreenSharkScript gSharkScript2 = ObjectPoolExtensions.Spawn<GreenSharkScript>(greenSharkPrefab, spawnPosition);
                gSharkScript2.OnGreenSharkSpawn(sharkFlag, asLevelManagerScript.getEnemyHealth(1), isKillShotShark);
                break;
            case 2:
                OrangeSharkScript oSharkScript = ObjectPoolExtensions.Spawn<OrangeSharkScript>(orangeSharkPrefab, spawnPosition);
                oSharkScript.OnOrangeSharkSpawn( sharkFlag, asLevelManagerScript.getEnemyHealth(2), isKillShotShark);
                break;
            case 3:
                BlackSharkScript bSharkScript = ObjectPoolExtensions.Spawn<BlackSharkScript>(blackSharkPrefab, spawnPosition);
                bSharkScript.OnBlackSharkSpawn( sharkFlag, asLevelManagerScript.getEnemyHealth(3), isKillShotShark);
                break;
        }

        // Cleared after every spawn so only the single enemy spawned while it was set carries the
        // kill-shot flag.
        isKillShotShark = false;
    }


    /**
     * Parameters : isShark : Whether a shark or a crocodile spawn point is needed
     * Returns : Vector3. Possible value of destination for spawning the current shark.
     * */
    private Vector3 getSharkSpawnPosition(bool isShark)
    {

        if (isShark)
        {
            // Random.Range with int bounds excludes the upper bound, so the index is always within
            // the list; an empty list makes this throw.
            return sharkSpawnPointList[UnityEngine.Random.Range(0, sharkSpawnPointList.Count)].transform.position;//Spawns in Shark starting position

        }
        return crocSpawnPointList[UnityEngine.Random.Range(0, crocSpawnPointList.Count)].transform.position;//Spawns in Crocodile starting position

    }

    private int calculateStageCompletionCash()
    {

        // Player health is weighted by 1.5 and truncated, e.g. 41 health gives (int)61.5 = 61.
        int cash = mCoptersDestroyed + mTanksDestroyed + mSoldiersDestroyed + (int)(mPlayerHealth * 1.5f);

        if (asLevelManagerScript.IsBossLevel())
        {
            // Boss levels add the value from getEnemyHealth(7) to the cash reward.
            cash += (int)asLevelManagerScript.getEnemyHealth(7);
        }

        return cash;
    }

    /**
     * Parameters : null
     * Returns : null. Update the sharkSpawnPointList and crocSpawnPointList with the child GameObjects of the SharkSpawnPointParent and CrocSpawnPointParent  GameObject
     * */
    private void saveSpawnPoints()
    {
        sharkSpawnPointList = new List<GameObject>();
        crocSpawnPointList = new List<GameObject>();
        foreach (Transform child in SharkSpawnPointParent.transform)
            sharkSpawnPointList.Add(child.gameObject);

        foreach (Transform child in CrocSpawnPointParent.transform)
            crocSpawnPointList.Add(child.gameObject);



    }

    /***
    * Clears the list of enemies
    * 
    * */
    public void refreshList()
    {
        enemyList.Clear();
    }

    /***
     * Returns the list of enemy in current level
     * 
     * */
    public List<EnemyScript> getEnemyList()
    {

        return enemyList;
    }

    /**
     * To recycle enemies active units
     * */
    public void recycleAllEnemies()
    {
        for (int i = 0; i < enemyList.Count; i++)
        {
            // Only active enemies are returned to the pool; the list itself is left untouched, so
            // refreshList clears it separately.
            if (enemyList[i].gameObject.activeSelf)
            {
                ObjectPoolExtensions.Recycle<EnemyScript>(enemyList[i]);
            }
        }
    }

    public void killSpawning()
    {
        StopCoroutine("spawnRoutine");
    }

    /**
     * 
     * To get the LevelManager script reference
     * */
    public AsLevelManager getLevelManager()
    {

        return asLevelManagerScript;
    }

}
