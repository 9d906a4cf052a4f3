/*
 * An orange variant whose death adds a random 17–20 bonus, increments the shared kill counter and
 * then starts particles and deathSound on a later frame. OnOrangeSharkSpawn spawns it through
 * onSpawn.
 */
using UnityEngine;
using System.Collections;

public class OrangeSharkScript : BaseSharkScript {

    public override void playDeathAnimation()
    {
        base.playDeathAnimation();
        Constants.killBonus += Methods.getRandomNumber(17, 20);
        Constants.killcount_shark1++;

        StartCoroutine("showParticles");
    }
	IEnumerator showParticles()
	{
        
		// The zero-second wait defers the particle start by a frame.
		yield return new WaitForSeconds(0f);
		Methods.playSound(deathSound);
		if(particles!=null){
			particles.gameObject.SetActive(true);
			particles.emit = true;
		}
	}
	
	public override void OnStartingFire()
	{
		base.OnGunFired();
	}
	
	public void OnOrangeSharkSpawn(bool sharkFlag,float pHealth, bool killShot)
	{
		onSpawn(sharkFlag, pHealth,killShot);
	}


}
