using UnityEngine;

/// <summary>
/// An enemy's health bar.
/// </summary>
public class HealthScript : MonoBehaviour
{
	public Transform bar;

	public void setHealth(float normalizedHealth)
	{
		Vector3 scale = bar.localScale;
		scale.x = normalizedHealth;
		bar.localScale = scale;
	}
}
