using UnityEngine;

/// <summary>
/// A pooled rocket; nothing fires rockets in the project.
/// </summary>
public class RocketScript : MonoBehaviour
{
}
