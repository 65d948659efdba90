/*
 * Starts level pieces through the GameControl found in Awake, whenever a collider leaves this
 * trigger.
 */
using UnityEngine;

[System.Serializable]
public class TriggerLevel : MonoBehaviour {
	public GameObject other;
	public bool reloadLevelzaTesting;
	public bool staza2Trigger;

	public GameControl gameControlScript;

	public int triggerCounter;
	public bool onlyOnce = true;

	private void Awake() {
		other = GameObject.Find("Player");
		gameControlScript= GameObject.Find("GameManager").GetComponent(typeof(GameControl)) as GameControl;
	}
	
	private void OnTriggerExit( Collider other)
	{
		if(other)
		{
			// Doubles the counter, so a counter that starts at 0 stays 0, while one that starts at
			// 1 reaches 4 on its second exit and passes the check below.
			triggerCounter += triggerCounter;
			print ("triggerCounter"+triggerCounter);
			print ("onlyOnce"+onlyOnce);
			onlyOnce = false;
			
			if (reloadLevelzaTesting)
				Application.LoadLevel(0);
			
			// The staza2Trigger case bypasses the counter check.
			if (staza2Trigger)
				gameControlScript.InstantiateStaza1(false);
			else
				if (triggerCounter>2)
				gameControlScript.InstantiateStaza2();
		}
	}
}
