using System.Collections;
using UnityEngine;

/// <summary>
/// A pooled muzzle fire effect: turned to the gun's angles, shown briefly, then returned to its pool.
/// </summary>
public class FireEffectParticleScript : MonoBehaviour
{
	const float SHOW_TIME = 0.1f;

	public int materialId;

	public void fire(Vector3 eulerAngles, int materialId)
	{
		transform.eulerAngles = eulerAngles;
		this.materialId = materialId;
		StartCoroutine("recycleLater");
	}

	IEnumerator recycleLater()
	{
		yield return new WaitForSeconds(SHOW_TIME);
		this.Recycle();
	}
}
