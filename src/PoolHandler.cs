using UnityEngine;

public class PoolHandler : MonoBehaviour {

	/* For initializing pool handler */
	public RocketScript rocketPrefab;					// rocket prefab object
	public ShipRocketScript shipRocketPrefab;           // ship rocket prefab object
	public FireEffectParticleScript fireEffectPrefab;	// rocket fire effect prefab object
	public int rocketQuantity;							// quantity of rocket creation
	public int fireEffectQuantity;                      // quantity of fire object creation


	public static PoolHandler Instance {	// class instance
		get; private set;
	}

	/* Handles creation of the object pools */
	void Awake () {
		// Unity may run other objects' Awake before this one, so they should read Instance and
		// call the getters from Start onward. A second PoolHandler would overwrite this reference.
		Instance = this;
		// create a rocket pool with rocketQuantity number of rockets in it
		ObjectPool.CreatePool<RocketScript>(rocketPrefab, rocketQuantity);
        // create a ship rocket pool with 2 rockets in it
        ObjectPool.CreatePool<ShipRocketScript>(shipRocketPrefab, 2);
        // create a fire effect pool;
        ObjectPool.CreatePool<FireEffectParticleScript>(fireEffectPrefab, fireEffectQuantity);
	}
	
	public RocketScript getRocket(Vector3 position) {	// accessor for rockets
		// Uses the same prefab field that Awake passed to CreatePool, so both places must refer to
		// one prefab.
		return ObjectPool.Spawn<RocketScript>(rocketPrefab, position);
	}
    public ShipRocketScript getShipRocket(Vector3 position)
    {   // accessor for ship rockets
        return ObjectPool.Spawn<ShipRocketScript>(shipRocketPrefab, position);
    }
    public FireEffectParticleScript getFireEffect(Vector3 position) {		// accessor for rocket fire effects
		return ObjectPool.Spawn<FireEffectParticleScript>(fireEffectPrefab, position);
	}
}
