using UnityEngine;

/// <summary>
/// The rate-us dialog; its buttons are not in the project.
/// </summary>
public class RateUsScript : MonoBehaviour
{
}
