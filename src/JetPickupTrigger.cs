using UnityEngine;

[System.Serializable]
public class JetPickupTrigger : MonoBehaviour {
	private PlayerControllerJS playerControllerScript;
	
	private void Awake() {
		playerControllerScript = GameObject.FindWithTag("Player").GetComponent(typeof(PlayerControllerJS)) as PlayerControllerJS;
	}
	
	private void OnTriggerEnter(Collider coll) {
		if (coll.gameObject.tag == "Player")
		{
			// The coin is parked out of view at x = 100; JetGameManager restores it when it places
			// its layout again.
			Vector3 pos = transform.position;
			pos.x = 100;
			transform.position = pos;
			playerControllerScript.StartCoroutine(playerControllerScript.GuiCoinsUpdate());
		}
	}
}
