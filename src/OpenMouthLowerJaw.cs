using UnityEngine;

/// <summary>
/// An enemy's lower jaw.
/// </summary>
public class OpenMouthLowerJaw : MonoBehaviour
{
}
