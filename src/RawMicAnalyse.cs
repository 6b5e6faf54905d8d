using UnityEngine;

/// <summary>
/// Analyses the microphone for the player; the pause menu points it at the player and enables it.
/// </summary>
public class RawMicAnalyse : MonoBehaviour
{
    public GameObject playerPtr;
}
