using System.Collections;
using UnityEngine;

/// <summary>
/// A pooled bullet: flies forward and returns to its pool after a few seconds.
/// </summary>
public class Bullet : MonoBehaviour
{
	const float SPEED = 60f;
	const float LIFE_TIME = 3f;

	public Transform explosionPrefab;

	void OnEnable()
	{
		StartCoroutine("recycleLater");
	}

	void Update()
	{
		transform.position += transform.forward * SPEED * Time.deltaTime;
	}

	IEnumerator recycleLater()
	{
		yield return new WaitForSeconds(LIFE_TIME);
		this.Recycle();
	}
}
