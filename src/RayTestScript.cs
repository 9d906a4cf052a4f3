/*
 * Reads the collider's world-space bounds width and height once, at start.
 */
using UnityEngine;

public class RayTestScript : MonoBehaviour {
	
	protected float colliderWidth;
	protected float colliderHeight;

	void Start () {
		colliderWidth = collider.bounds.size.x;
		colliderHeight = collider.bounds.size.y;
	}
	
	
	void Update () {
		
	}
}
