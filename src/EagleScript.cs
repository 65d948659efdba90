using UnityEngine;

/// <summary>
/// The eagle enemy's script. JetGameManager moves the eagles through EnemyPool; no line calls a
/// member of this script.
/// </summary>
[System.Serializable]
public class EagleScript : MonoBehaviour {
}
