using UnityEngine;

/// <summary>
/// A pooled ship rocket; nothing fires them in the project.
/// </summary>
public class ShipRocketScript : MonoBehaviour
{
}
