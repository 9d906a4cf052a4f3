/*
 * Rocks the object about Z to 15 degrees and back forever; lower ship stability lengthens each
 * swing.
 */
using UnityEngine;

public class ShipWobble : MonoBehaviour
{
	public float wobbleSpeed;

	private float wobbleAmount = 15.0f;
	private float baseSpeed = 5.0f;

	void Awake()
	{
	}

	public void startWobble ()
	{
		// Stability 2 gives 5 + (5 - 2) = 8 seconds per swing.
		wobbleSpeed = baseSpeed + (baseSpeed - PreferenceManager.getShipStability ());
		LeanTween.rotateZ (this.gameObject, wobbleAmount, wobbleSpeed).setLoopPingPong ();
	}

}
