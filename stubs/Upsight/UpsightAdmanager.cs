// Stand-in for the Upsight ad SDK's manager component (ad service); the game uses none of its members.
using UnityEngine;

public class UpsightAdmanager : MonoBehaviour
{
}
