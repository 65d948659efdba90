using UnityEngine;

public class RotatingBar : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // Turns one radian per second around local Z, whatever the frame rate.
        transform.RotateAroundLocal(Vector3.forward, 1 * Time.deltaTime);
	
	}
}
