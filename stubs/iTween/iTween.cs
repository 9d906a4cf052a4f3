// Replacement for iTween (tween library), written from the game's calls: each call adds an iTween
// component to the target that turns or shakes it over the time, then removes itself.
using UnityEngine;

public class iTween : MonoBehaviour
{
	float time;
	float passed;
	bool shake;
	Quaternion fromRotation;
	Quaternion toRotation;
	Vector3 amount;
	Vector3 offset;

	/// <summary>
	/// Turns the object to face the point over the time.
	/// </summary>
	public static void LookTo(GameObject target, Vector3 looktarget, float time)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.time = time;
		tween.fromRotation = target.transform.rotation;
		tween.toRotation = Quaternion.LookRotation(looktarget - target.transform.position);
	}

	/// <summary>
	/// Shakes the rotation by up to amount, fading out, and puts it back at the end.
	/// </summary>
	public static void ShakeRotation(GameObject target, Vector3 amount, float time)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.time = time;
		tween.shake = true;
		tween.amount = amount;
	}

	void Update()
	{
		passed += Time.deltaTime;
		float t = time <= 0 ? 1 : Mathf.Clamp01(passed / time);
		if (shake)
		{
			Vector3 next = Vector3.zero;
			if (t < 1)
				next = Vector3.Scale(amount, new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), Random.Range(-1f, 1f))) * (1 - t);
			transform.localEulerAngles += next - offset;
			offset = next;
		}
		else
		{
			transform.rotation = Quaternion.Slerp(fromRotation, toRotation, t);
		}
		if (t >= 1)
			Destroy(this);
	}
}
