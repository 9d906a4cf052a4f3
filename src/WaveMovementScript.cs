/*
 * Moves the object along x in a sine wave toward a target and stops once it is within 100 units.
 */
using UnityEngine;
using System.Collections;

public class WaveMovementScript : MonoBehaviour {
	
        public float upDownSpeed;
        public float forwardSpeed;

	    void Start()
	    {
		 StartCoroutine("waveRoutine");
	    }
	    private float pX;
	    private float pY;
	
	
	    IEnumerator waveRoutine()
	    {
		// Distance is measured once before the loop, so a target that starts within 100 units
		// leaves the object where it is.
		float distance=Vector3.Distance(transform.position,target.position);

     		while(distance>100)
		{
		    Vector3 vect=transform.position;
		    pY=Mathf.Sin(vect.x)*upDownSpeed;
		    // Each frame adds forwardSpeed to x and sin(x) × upDownSpeed to y, and sets z to 0; at
		    // x = 0 the y step is 0.
		    transform.position=new Vector3(vect.x+forwardSpeed,vect.y+pY,0);
		    distance=Vector3.Distance(transform.position,target.position);
		    yield return new WaitForEndOfFrame();
		}
	    }
	 
	public Transform target;
}
