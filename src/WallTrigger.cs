using UnityEngine;
[System.Serializable]
public class WallTrigger : MonoBehaviour {
	public GameObject player;
	public FlappyGameManager flappyGameManagerScript;
	public bool firstWall;
	private void Awake() {
		
	}

	/// <summary>
	/// The parameter named player hides the player field; the tag check reads the exiting collider.
	/// </summary>
	private void OnTriggerExit(Collider player)
    { 
        if (player.gameObject.tag == "Player")
        {
			(player.gameObject.GetComponent(typeof(JetGameManager)) as JetGameManager).MoveLeftWAll(firstWall);
		}
    }
}
