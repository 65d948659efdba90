/*
 * Moves the camera each frame after the followed object has moved, in LateUpdate, and can zoom
 * this camera and a background camera together. Awake finds the followed object, and LateUpdate
 * eases each axis toward an offset from it with Mathf.SmoothDamp. The offset used depends on which
 * of the cameraVisa and cameraShake flags is set. A repeating invoke started by CameraZoom drives
 * the zoom by shrinking the field of view of both cameras in step.
 */
using UnityEngine;

[System.Serializable]
public class CameraDump : MonoBehaviour {
	private Transform target;
	private GameObject targetGameObject;
	private int targetScale;
	
	// How smoothly the camera catches up with it's target movement in x axis 
	private float smoothTimeX = 0.3f;
	private float smoothTimeY = 0.3f;
	private float smoothTimeZ = 0.1f;
	
	

	public bool cameraVisa;
	public bool cameraShake;

	public Camera backGroundCamera;
	public bool carCamera;
	
	public float cZoomVrijeme;
	// Cache for the transform 
	private Transform thisTransform;
	/// <summary>
	/// Holds the SmoothDamp speed for each axis across frames; each axis passes its own component
	/// by ref, so x, y and z ease independently.
	/// </summary>
	private Vector3 velocity = Vector3.zero;

  
	public void  Awake (){
		// The object is looked up by scene path, so Awake fails if the object at the chosen path
		// is missing.
		if(carCamera)
		targetGameObject = GameObject.Find("Player");
		else
		targetGameObject = GameObject.Find("Player/2D Side Scroller/Player");
		
		target = targetGameObject.GetComponent(typeof(Transform)) as Transform;
		targetScale = (int)target.localScale.x;
	
		thisTransform = transform;
	}

  
	public void  Start (){
	}
  
	// MANDATORY -> Late update is called last so the camera has the target's updated position
	public void  LateUpdate (){
		
		float targetX = target.position.x;
	
		// The camera moves only while cameraVisa is set and the target's x is below 25, or else
		// while cameraShake is set; in any other case it stays where it was.
		if (cameraVisa && targetX<25){
		// The x offset follows the target's facing: with scale x at 1 the camera aims 10 units
		// below the target's x (target at 5 gives -5), otherwise 10 units above it (target at 5
		// gives 15).
		if (target.localScale.x==1){
		//auto kameru napred za 10+
		float posX = Mathf.SmoothDamp (thisTransform.position.x, targetX-10, ref velocity.x, smoothTimeX);
		Vector3 posXv3 = thisTransform.position;
		posXv3.x = posX;
		thisTransform.position = posXv3;

		//auto kameru gore
		float posY = Mathf.SmoothDamp (thisTransform.position.y, target.position.y+4, ref velocity.y, smoothTimeY);
		Vector3 posYv3 = thisTransform.position;
		posYv3.y = posY;
		thisTransform.position = posYv3;
	
		//auto kameru GORE
		float posZ = Mathf.SmoothDamp (thisTransform.position.z, target.position.z+5, ref velocity.z, smoothTimeZ);
		Vector3 posZv3 = thisTransform.position;
		posZv3.z = posZ;
		thisTransform.position = posZv3;

		}
		//invertani player
		
		else
		{
		//auto kameru napred za 10+
		float posX = Mathf.SmoothDamp (thisTransform.position.x, targetX+10, ref velocity.x, smoothTimeX);
		Vector3 posXv3 = thisTransform.position;
		posXv3.x = posX;
		thisTransform.position = posXv3;
			
		//auto kameru gore
		float posY = Mathf.SmoothDamp (thisTransform.position.y, target.position.y+4, ref velocity.y, smoothTimeY);
		Vector3 posYv3 = thisTransform.position;
		posYv3.y = posY;
		thisTransform.position = posYv3;
		
		//auto kameru GORE
		float posZ = Mathf.SmoothDamp (thisTransform.position.z, target.position.z+5, ref velocity.z, smoothTimeZ);
		Vector3 posZv3 = thisTransform.position;
		posZv3.z = posZ;
		thisTransform.position = posZv3;
		}
		
		
		
		
		}
		else if (cameraShake){
		//cameraShaking na levelu 50 
		float posX = Mathf.SmoothDamp (thisTransform.position.x, target.position.x, ref velocity.x, smoothTimeX);
		Vector3 posXv3 = thisTransform.position;
		posXv3.x = posX;
		thisTransform.position = posXv3;
	
		//auto kameru gore
		float posY = Mathf.SmoothDamp (thisTransform.position.y, target.position.y+125f, ref velocity.y, smoothTimeY);
		Vector3 posYv3 = thisTransform.position;
		posYv3.y = posY;
		thisTransform.position = posYv3;
		//auto kameru GORE
		float posZ2 = Mathf.SmoothDamp (thisTransform.position.z, target.position.z+303, ref velocity.z, smoothTimeZ);
		Vector3 posZv32 = thisTransform.position;
		posZv32.z = posZ2;
		thisTransform.position = posZv32;

		// This second y pass and the z pass after it reuse the same velocity components, so each
		// frame y is eased toward +125 and then toward +70.1, and z toward +303 and then +304.
		float posY2 = Mathf.SmoothDamp (thisTransform.position.y, target.position.y+70.1f, ref velocity.y, smoothTimeY);
		Vector3 posYv32 = thisTransform.position;
		posYv32.y = posY2;
		thisTransform.position = posYv32;
		
		float posZ23 = Mathf.SmoothDamp (thisTransform.position.z, target.position.z+304, ref velocity.z, smoothTimeZ);
		Vector3 posZv323 = thisTransform.position;
		posZv323.z = posZ23;
		thisTransform.position = posZv323;
		
		}
	}
	
	void  CameraZoom (){
		// Calls CameraZoomLerp every 0.016 s after a 0.5 s delay, and the calls repeat until they
		// are cancelled.
		InvokeRepeating("CameraZoomLerp", 0.5f, .016f);

		}
	
	void  CameraZoomLerp (){
		// Mathf.Lerp clamps t to 0..1, so the field of view goes from 1.8 to 1.3 and holds at 1.3
		// once about two seconds of deltaTime have added up (t = 0.5 gives 1.55).
		cZoomVrijeme+=Time.deltaTime*0.5f;
		camera.fieldOfView = Mathf.Lerp (1.8f,1.3f,cZoomVrijeme); 
		backGroundCamera.fieldOfView=Mathf.Lerp (1.8f,1.3f,cZoomVrijeme); 
		
	}
}
