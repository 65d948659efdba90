/*
 * Drives a two-wheeled car with WheelColliders. Awake and Start look up the touch pad, the wheel
 * transforms, the wheel graphics and the colliders by scene path, so Start must run before
 * FixedUpdate uses the arrays. FixedUpdate turns the pad's horizontal offset into motor or brake
 * torque on the rear wheel and raises or lowers the engine pitch. It then applies steering and
 * spins the wheel graphics to match the measured rpm.
 */
using UnityEngine;

[System.Serializable]
public class SimpleCar : MonoBehaviour {
	
	public float drive;
	public float bcdrive;

	public float maxSteer;
	public Vector3 centerOfMass;
 
	

	private Transform[] wheels;
	public Transform[] wGraphics;
	private WheelCollider[] colls;

	public Transform moveTouchPad; //joysticki 

	public GameObject jumpPad;

	public Joystick3Djs jumptouchPad;
	

	public bool canJump;
	public float canJumpTime;
	public float jumpTime=1.0f;

	//Auto pojacavani i isklanjaju se zvukove
	public AudioClip engineSound;
	public float startingPitch = 2.0f;
	public float timeToDecrease = 3.0f;

	public void  Awake (){
		moveTouchPad=GameObject.Find("Joystick/joystickPlane").GetComponent (typeof(Transform)) as Transform;

		
		
	}
	
	public void  Start (){
		//collideri na kotaèe
		wheels = new Transform[2];
		wheels[0] = GameObject.Find("Player/TireFront/TireFront").GetComponent(typeof(Transform)) as Transform;
		wheels[1] = GameObject.Find("Player/TireBack/TireBack").GetComponent(typeof(Transform)) as Transform;

		//setanje pozicije kotaèa (potencijalni problem) sijeèe se collider na prednjem kotaèu
		Vector3 angles= new Vector3(0,-90, 0);
		// Gives the front wheel a fixed yaw of -90 degrees, and steering later builds on that same
		// base.
		Quaternion orientation= wheels[0].localRotation;
		orientation.eulerAngles=angles;
		wheels[0].localRotation =orientation;
		
		//graphics gumica za rotiranje
		wGraphics = new Transform[2];
		wGraphics[0] = GameObject.Find("Player/TireFront/TireFront/guma").GetComponent(typeof(Transform)) as Transform;
		wGraphics[1] =  GameObject.Find("Player/TireBack/TireBack/guma").GetComponent(typeof(Transform)) as Transform;
		
		 //dohvacanje kotaèa 
		colls = new WheelCollider[2];
		colls[0] = wheels[0].gameObject.GetComponent(typeof(WheelCollider)) as WheelCollider;
		colls[1] = wheels[1].gameObject.GetComponent(typeof(WheelCollider)) as WheelCollider;

		//hard editanje centra mase car controllera
		rigidbody.centerOfMass = centerOfMass;
		
		//Auto pojacavanje postavljanje pocetnog zvuka
		audio.pitch = startingPitch;

		
	}
	
	public void  FixedUpdate (){
		//sila
		if (moveTouchPad.localPosition.x==0 ) {
			// A centred pad clears both torques, so the rear wheel rolls freely.
			colls[1].motorTorque = 0;
			colls[1].brakeTorque=0;
		}
		else if (moveTouchPad.localPosition.x<0 ) { //brzina motora
			// A pad pushed below zero drives the car: with drive 100, an offset of -0.5 gives
			// torque 50.
			float motorTorque=-moveTouchPad.localPosition.x*drive;
			colls[1].motorTorque = motorTorque; 
			colls[1].brakeTorque = 0;
			//Auto pojacavanje zvuka
			if (audio.pitch < 5){
			// Pitch rises by startingPitch/timeToDecrease per second (2/3 with the defaults), so
			// it climbs from 2 toward the cap of 5 in about 4.5 s.
			audio.pitch=audio.pitch+Time.deltaTime*startingPitch/timeToDecrease;
			}
		}
		//braking
		else if (moveTouchPad.localPosition.x>0){ 
			// A positive offset brakes in proportion and lowers the pitch back toward
			// startingPitch.
			float brakeTorque=moveTouchPad.localPosition.x*bcdrive;
			colls[1].brakeTorque = brakeTorque;
			colls[1].motorTorque = 0;
			//Auto smanjivanje zvuka 
			if (audio.pitch > startingPitch){
			audio.pitch=audio.pitch-Time.deltaTime*startingPitch/timeToDecrease;
			}
		}
	 
		float steer = Input.GetAxis("Horizontal") * maxSteer; 
		//levi desni kotaèi
		Quaternion steerangle = Quaternion.Euler(0, steer, 0);
		// Keeps the -90 degree base on the front wheel while applying the steer angle.
		wheels[0].localRotation=Quaternion.Euler(0, -90, 0)*steerangle;
		wheels[1].localRotation=steerangle;

		//hard editanje kotaèa 
		float v = colls[0].rpm/60;
		// rpm/60 gives revolutions per second, and multiplying by 360 and the step length gives
		// degrees per step: 120 rpm over 0.02 s gives 14.4 degrees.
		float av = 360 * v * Time.fixedDeltaTime;
		wGraphics[0].Rotate(Vector3.forward * av);
		float v1 = colls[1].rpm/60;
		float av1 = 360 * v1 * Time.fixedDeltaTime;
		wGraphics[1].Rotate(Vector3.forward * av1);
		
		
	}
}
