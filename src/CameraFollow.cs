using UnityEngine;

[System.Serializable]
public class CameraFollow : MonoBehaviour {
	// How smoothly the camera catches up with the player's height; PowerUp halves it for the boost.
	public float smoothTime = 0.3f;
	public bool cameraShake;
	
	private Transform target;
	private Transform thisTransform;
	private float offsetY;
	private float startX;
	private float velocityY;
	
	public virtual void  Awake (){
		target = GameObject.Find("Player").GetComponent(typeof(Transform)) as Transform;
		thisTransform = transform;
		// Keeps the height offset to the player that the camera starts with.
		offsetY = thisTransform.position.y - target.position.y;
		startX = thisTransform.position.x;
	}
	
	public virtual void  LateUpdate (){
		Vector3 position = thisTransform.position;
		position.y = Mathf.SmoothDamp(position.y, target.position.y + offsetY, ref velocityY, smoothTime);
		// While shaking, x jitters within 0.3 of its start.
		if (cameraShake)
			position.x = startX + Random.Range(-0.3f, 0.3f);
		thisTransform.position = position;
	}
	
	public virtual void  ResetCameraXPosition (){
		Vector3 position = thisTransform.position;
		position.x = startX;
		thisTransform.position = position;
	}
}
