/*
 * A boss variant. OnBossSpawn sets the global Constants.isBossShark before spawning;
 * BaseSharkScript.recycleSelf later reads that flag to report the tutorial level complete and then
 * clears it. On death the boss adds a random bonus, increments the kill counter and shows
 * particles. It also bumps a persistent boss-kill count and unlocks achievements at 1, 2, 5, 10
 * and 20 kills. OpenMouth and CloseMouth tween the two jaw transforms about their local z axis.
 */
using UnityEngine;
using System.Collections;

public class BossSharkScript : BaseSharkScript
{
    public Transform LowerJaw;
    public Transform UpperJaw;

    /// <summary>
    /// Each tween and each wait lasts one second, so every open or close ends just as the next
    /// begins. The loop never exits on its own.
    /// </summary>
    public IEnumerator MouthAnimTest()
    {
        while (true)
        {
            OpenMouth();
            yield return new WaitForSeconds(1f);
            CloseMouth();
            yield return new WaitForSeconds(1f);
        }
    }

    public override void playDeathAnimation()
    {
        base.playDeathAnimation();
        Constants.killBonus += Methods.getRandomNumber(17, 20);
        Constants.killcount_shark1++;

        // Unlike the other variants, this only activates the particle object and does not set
        // emit.
        StartCoroutine("showParticles");
        PreferenceManager.IncBossKills();
        bossAchievements();
    }

    IEnumerator showParticles()
    {
        yield return new WaitForSeconds(0f);

        Methods.playSound(deathSound);
        if (particles != null)
            particles.gameObject.SetActive(true);
    }
	
	public override void OnStartingFire()
	{
		base.OnGunFired();
	}
	
	public void OnBossSpawn(bool isShark,float pHealth, bool killShot)
	{
        // The flag is read later, in BaseSharkScript.recycleSelf, once the boss has died and its
        // recycle delay has passed.
        Constants.isBossShark = true;
        onSpawn(isShark, pHealth,killShot);
	}


    public void OpenMouth()
    {
        // The targets are absolute local angles: the lower jaw goes to -50 and the upper to +35
        // degrees. Repeated calls therefore do not accumulate rotation.
        LeanTween.rotateLocal(LowerJaw.gameObject, Vector3.forward * -50f, 1f);
        LeanTween.rotateLocal(UpperJaw.gameObject, Vector3.forward * 35f, 1f);
    }

    public void CloseMouth()
    {
        LeanTween.rotateLocal(LowerJaw.gameObject, Vector3.forward * 0f, 1f);
        LeanTween.rotateLocal(UpperJaw.gameObject, Vector3.forward * 0f, 1f);
    }

    void bossAchievements()
    {
        // Read after IncBossKills in playDeathAnimation, so the first boss kill sees a count of 1.
        int count = PreferenceManager.GetBossKills();
        switch (count)
        {
            case 1: PlayServicesManager.UnlockAchievement("ACHIEVEMENT_ID_BOSS_KILLS_1"); break;
            case 2: PlayServicesManager.UnlockAchievement("ACHIEVEMENT_ID_BOSS_KILLS_2"); break;
            case 5: PlayServicesManager.UnlockAchievement("ACHIEVEMENT_ID_BOSS_KILLS_5"); break;
            case 10: PlayServicesManager.UnlockAchievement("ACHIEVEMENT_ID_BOSS_KILLS_10"); break;
            case 20: PlayServicesManager.UnlockAchievement("ACHIEVEMENT_ID_BOSS_KILLS_20");break;


        }
     

    }
}
