using UnityEngine;

/// <summary>
/// An enemy's upper jaw.
/// </summary>
public class OpenMouthUpperJaw : MonoBehaviour
{
}
