/*
 * When a Player-tagged collider leaves this trigger, MoveLeftWAll is called on that object's
 * JetGameManager with this wall's firstWall flag.
 */
using UnityEngine;
[System.Serializable]
public class WallTrigger : MonoBehaviour {
	public GameObject player;
	public FlappyGameManager flappyGameManagerScript;
	public bool firstWall;
	private void Awake() {
		
	}

	/// <summary>
	/// This fires when the collider leaves the trigger, not when it enters.
	/// </summary>
	private void OnTriggerExit(Collider coll)
    { 
        if (coll.gameObject.tag == "Player")
        {
			(coll.gameObject.GetComponent(typeof(JetGameManager)) as JetGameManager).MoveLeftWAll(firstWall);
		}
    }
}
