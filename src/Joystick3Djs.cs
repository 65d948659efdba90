/*
 * Reads a touch joystick, or a touch button, built from a background collider and a knob object.
 * On each Update it goes through the touches. A touch that begins on the background collider
 * latches its finger ID, and while that finger stays down the knob follows it, held within radius.
 * `position` then holds the knob offset scaled to the unit circle, with a deadzone applied. A
 * button does not move the knob, so its press shows through IsFingerDown.
 */
using UnityEngine;
[System.Serializable]
public class Joystick3Djs : MonoBehaviour {
	[System.NonSerialized]
	private static Joystick3Djs[] joysticks;
	[System.NonSerialized]
	private static bool enumeratedJoysticks = false;



	public GameObject joystick; //joysticki za placea
	public GameObject bg;
	public float deadzone;

	public float radius = 1;

	public Camera cam;
	
	public bool jeButton;
	public bool isMainCamera;
	protected Collider joyCol;
	/// <summary>
	/// Holds -1 when no finger is latched, and otherwise holds the ID of the finger that controls
	/// this joystick.
	/// </summary>
	protected int lastfingerid = -1;

	public Vector2 position = Vector2.zero;

	public void  Awake (){
		joyCol = (Collider)bg.GetComponent(typeof(Collider));

		if(isMainCamera==false)
		cam = GameObject.Find("GUICamera").GetComponent(typeof(Camera)) as Camera;
		else
		cam = GameObject.Find("Main Camera").GetComponent(typeof(Camera)) as Camera;	
	}
	
	public void  Disable (){
		gameObject.SetActive(false);
	}
	
	public void  ResetJoystick (){
		lastfingerid = -1; //lijepi -1 na zadnji fingerid
		
		// update joystick position
		if (jeButton==false)
		joystick.transform.localPosition = new Vector3(0,0,0);
	}
	
	public bool  IsFingerDown (){
		return (lastfingerid != -1);
	}
	
	/// <summary>
	/// Resets the joystick only if the given finger is the one it has latched.
	/// </summary>
	public void  LatchedFinger ( int fingerId  ){
		if (lastfingerid == fingerId) {
			// Finger was lifted
			ResetJoystick();
		}
	}
	
	public void  Update (){
		if (!enumeratedJoysticks){
			// The static array is filled once, by whichever instance updates first, and all
			// instances share it.
			joysticks = FindObjectsOfType(typeof(Joystick3Djs)) as Joystick3Djs [];
			enumeratedJoysticks = true;
		}
		
		// With no touches at all, the joystick releases its finger and recentres.
		if (Input.touchCount <= 0){
			ResetJoystick();
		}
		else {
			for(int i = 0; i< Input.touchCount; i++){//dok je i manji od brojja touchova
				
				Touch touch = Input.GetTouch(i);
				
				// if touch just started
				bool validy = false;
				// A finger is latched only on its Began phase and only when the ray hits this
				// joystick's own background collider, so a finger that slides onto the pad later
				// is ignored.
				if (touch.phase == TouchPhase.Began) {
					// Make a ray between the camera and the touch world point
					Ray touchRay = cam.ScreenPointToRay(touch.position);
					
					// Ray raycast to the raycasthit
					RaycastHit rayHit = new RaycastHit();
					
					if (joyCol.Raycast(touchRay, out rayHit, Mathf.Infinity) && rayHit.collider == joyCol){
						validy = true;
					}
				}
				
				if(validy) {
					// current finger is not used to control the joystick and the finger isn't moved
					if(lastfingerid == -1 || lastfingerid != touch.fingerId) {
						// A new touch that begins on the pad takes control from any finger latched
						// before it.
						lastfingerid = touch.fingerId;
					}
					
				}
				if(lastfingerid == touch.fingerId) {
					
					if (jeButton==false){
						// Converts the touch to a world point 1 unit in front of the camera, then
						// zeroes the local z so the knob stays on the pad's plane.
						Vector3 pos = cam.ScreenToWorldPoint(new Vector3(touch.position.x,touch.position.y,1));
						joystick.transform.position = pos;
						joystick.transform.localPosition = new Vector3(joystick.transform.localPosition.x,joystick.transform.localPosition.y,0);
						
						joystick.transform.localPosition = Vector3.ClampMagnitude (joystick.transform.localPosition, radius);
					}
					
					// if touch ended
					if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
						ResetJoystick();
					}
					
				}

				Ray debugRay = cam.ScreenPointToRay(touch.position);
				Debug.DrawRay(debugRay.origin,debugRay.direction*100,Color.yellow);
			}
		}
	

		if (jeButton==false){
		// Divides by radius, so each axis falls in -1..1; with radius 2, a knob at (1, 0) gives
		// (0.5, 0).
		position.x = joystick.transform.localPosition.x / radius;
		position.y = joystick.transform.localPosition.y / radius;
		}
		
		// A deadzone of 0.6 would turn (0.5, 0) into zero.
		if (position.magnitude<deadzone)
		{
			position.x = 0;
			position.y = 0;
		}
	}
}
