/*
 * Handles contact between this dog object and the player. Without a power-up, a contact costs a
 * life, and the scene at index 0 reloads when no lives are left. With a power-up, the contact
 * scores points and plays a "pow" effect. It then moves the dog up and back to the x position
 * cached in Awake. OnTriggerEnter is a coroutine so that it can wait for the effect to finish.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class DogTrigger : MonoBehaviour {
	private Transform dogTransform;
	private GameObject player;
	private Transform playerTransform;
	private PlayerControllerJS playerControllerScript;
	
	public Transform cartoonPow;
	
	private float cartoonPowAnimTime;
	
	
	
	
	public float defaultDogTransformPositionX;
	
	private void Awake() {
		defaultDogTransformPositionX = transform.position.x;
		cartoonPow.animation["pow"].speed=2;
		// At speed 2 the clip plays in half its length, so waiting for length × 0.525 covers the
		// whole clip with a small margin.
		cartoonPowAnimTime = cartoonPow.animation["pow"].length * 0.525f;
		dogTransform=transform;
		player= GameObject.FindWithTag ("Player");
		playerTransform=GameObject.FindWithTag ("Player").GetComponent(typeof(Transform)) as Transform;
		
		playerControllerScript= player.GetComponent(typeof(PlayerControllerJS)) as PlayerControllerJS;
		
		animation ["dogAnimDefaultEdit"].speed = 1.4f;
		animation ["dogAnimDefaultEdit2"].speed = 1.4f;
	}
	
	public void  Start (){
		
	}
	
	public IEnumerator  OnTriggerEnter ( Collider coll  ){	
		
		//if (players trigger)
		if(coll.gameObject.tag == "Player")
		{
			//if not power up
			if (playerControllerScript.powerUp==false ){
				//-1 life
				playerControllerScript.lifeNmb--;
				// if no life, Reload keeped iside because enumerator
				if(playerControllerScript.lifeNmb <=0)
					Application.LoadLevel(0); 
				//additive effects for being hit
				else StartCoroutine (playerControllerScript.AdditiveHittedEffect());
				
			}
			//if powerup
			else{ 
				playerControllerScript.extraPoints+=10;
				
				// Sets the effect 6 units above the dog and 3 units lower on z.
				cartoonPow.position = new Vector3(dogTransform.position.x, dogTransform.position.y + 6, dogTransform.position.z -3);
				
				cartoonPow.animation.Play ("pow");
				
				Vector3 pos = dogTransform.position;
				// Sets the dog's x to 15 while the effect plays, before the wait.
				pos.x = 15;
				dogTransform.position = pos;
				
				// Waits for the effect to finish, then parks it at x 100.
				yield return new WaitForSeconds(cartoonPowAnimTime);
				
				Vector3 pos2 = cartoonPow.position;
				pos2.x = 100;
				cartoonPow.position = pos2;
				
				print ("move dog after Collision power");
				
				//move dog far back another time 
				Vector3 height = dogTransform.position; 
				// The integer overload of Random.Range excludes its upper bound, so the dog rises
				// by 150 to 199 units.
				height.y = dogTransform.position.y + Random.Range (150, 200);
				dogTransform.position = height;
				
				Vector3 startPosition = dogTransform.position; 
				startPosition.x = defaultDogTransformPositionX;
				dogTransform.position = startPosition;
			}
			yield break;
		}
	}
}
