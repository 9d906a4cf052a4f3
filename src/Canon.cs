using UnityEngine;

/// <summary>
/// The gun model.
/// </summary>
public class Canon : MonoBehaviour
{
}
