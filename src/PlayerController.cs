using UnityEngine;
using System.Collections;

public class PlayerController : MonoBehaviour {
	// our three controllable thrusters
	public JetController jetDown;
	public JetController jetLeft;
    public JetController jetRight;

    //downup = down keyboard
    //leftright = left keyboard
    //rightleft = right keyboard

    //directional
    //X
    public float minVelocityX = -3;
    public float maxVelocityX = 3;
    //Y
    public float maxVelocityY = 10;

	// Use this for initialization
	void Start () {

    }
	
	// Update is called once per frame
	void Update () {

        //down button controls.
        if (Input.GetKey(KeyCode.UpArrow)) //down.
        {

            //add thrust force
            transform.rigidbody.AddForce(Vector3.up * jetDown.thrustPower * Time.deltaTime, ForceMode.VelocityChange);

            //cap the velocity
            if (rigidbody.velocity.y > maxVelocityY)
            {
                // The clamp runs only while the key is held, so a collision can still push the
                // craft above maxVelocityY.
                rigidbody.velocity = new Vector3(rigidbody.velocity.x, maxVelocityY, rigidbody.velocity.z);
            }

            //enable the downthust jet
            jetDown.thrustEnabled = true;
        }
        else //release
        {
            jetDown.thrustEnabled = false;
        }
        // The left arrow pushes toward -X and drives jetRight, so the flame shows on the side
        // opposite the motion.
        if (Input.GetKey(KeyCode.LeftArrow)) //right
        {

            //add thrust force
            transform.rigidbody.AddForce(-Vector3.right * jetRight.thrustPower * Time.deltaTime, ForceMode.VelocityChange);

            //cap the velocity
            if (rigidbody.velocity.x < minVelocityX)
            {
                // Only the side being pushed is clamped here; speed past maxVelocityX from other
                // causes is left alone while this key is held.
                rigidbody.velocity = new Vector3(minVelocityX, rigidbody.velocity.y, rigidbody.velocity.z);
            }

            //enable the right jet
            jetRight.thrustEnabled = true;
        }
        else //release
        {
            jetRight.thrustEnabled = false;
        }
        // The right arrow pushes toward +X and drives jetLeft.
        if (Input.GetKey(KeyCode.RightArrow)) //left...
        {

            //add thrust force
            transform.rigidbody.AddForce(Vector3.right * jetLeft.thrustPower * Time.deltaTime, ForceMode.VelocityChange);

            //cap the velocity
            if (rigidbody.velocity.x > maxVelocityX)
            {
                rigidbody.velocity = new Vector3(maxVelocityX, rigidbody.velocity.y, rigidbody.velocity.z);
            }

            //enable the left jet
            jetLeft.thrustEnabled = true;
        }
        else //release
        {
            jetLeft.thrustEnabled = false;
        }
	
	}

    void OnCollisionEnter(Collision collision)
    {
        Debug.Log("impact=" + collision.impactForceSum + ", mag=" + Vector3.Magnitude(collision.impactForceSum));

        // Volume scales with hit strength, capped at the clip's set volume: a force magnitude of 5
        // with volume 0.8 gives 0.8 * 5 / 10 = 0.4; any magnitude of 10 or more plays at the full
        // 0.8.
        float volume =  (audio.volume * Mathf.Min(10f, collision.impactForceSum.magnitude)) / 10;
        audio.PlayOneShot(audio.clip, volume);
    }

    /// <summary>
    /// Returns IEnumerable, not IEnumerator, so StartCoroutine cannot run it.
    /// </summary>
    IEnumerable Hit()
    {
        particleEmitter.emit = true;
        yield return new WaitForSeconds(0.25f);
        particleEmitter.emit = false;
    }
}
