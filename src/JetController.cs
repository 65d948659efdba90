using UnityEngine;

[System.Serializable]
public class JetController : MonoBehaviour {
	public float thrustPower;
	public bool thrustEnabled;
	
	// The jet's flame burns only while its thrust is enabled.
	public virtual void  LateUpdate (){
		particleEmitter.emit = thrustEnabled;
	}
}
