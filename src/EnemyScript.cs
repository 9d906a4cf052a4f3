using UnityEngine;

/// <summary>
/// The spawn manager's list type for enemies; the list is never filled.
/// </summary>
public class EnemyScript : MonoBehaviour
{
}
