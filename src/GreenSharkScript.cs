/*
 * A green variant whose particle burst is delayed when the death happens during a kill shot.
 * OnGreenSharkSpawn records the kill-shot flag before spawning, and playDeathAnimation picks the
 * delay from it.
 */
using UnityEngine;
using System.Collections;

public class GreenSharkScript : BaseSharkScript {

    float delay;

    bool killShot;

    public override void playDeathAnimation()
    {
        base.playDeathAnimation();
        Constants.killBonus += Methods.getRandomNumber(17, 20);
        Constants.killcount_shark1++;

        // A kill-shot death waits 0.34 s before the sound and particles; any other death starts
        // them on the next frame.
        if (killShot)
            delay = 0.34f;
        else
            delay = 0f;
        StartCoroutine("showParticles");
    }

    IEnumerator showParticles()
    {
        yield return new WaitForSeconds(delay);
        Methods.playSound(deathSound);
        if (particles != null) { 
            particles.gameObject.SetActive(true);
            particles.emit = true;
        }
    }

    void OnDisable()
    {
    }



    public override void OnStartingFire()
    {
        base.OnGunFired();
    }

	public void OnGreenSharkSpawn(bool sharkFlag,float pHealth, bool killShot)
	{
        // Stored before onSpawn so that playDeathAnimation can read it whenever this spawn dies.
        this.killShot = killShot;
        onSpawn(sharkFlag, pHealth,killShot);
	}

}
