using UnityEngine;

/// <summary>
/// The store screen; the store itself is not in the project.
/// </summary>
public class NewStoreScript : MonoBehaviour
{
}
