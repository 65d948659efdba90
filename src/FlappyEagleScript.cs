/*
 * Controls the player eagle and ends each round. Update lifts the eagle while the 0.15 s window of
 * a Taped coroutine is open; the Jump button starts that coroutine. Otherwise Update lets the
 * eagle fall faster and tilt nose-down. OnTriggerEnter runs as a coroutine and branches on the
 * collider's tag. Floor stops the scenery, shows and saves the score, may show a Chartboost
 * interstitial, then fades and reloads level 1. Forest only marks death, with effects, and PickUp
 * adds 5 points. The hi score and session counters live on the FlappyGameManager found in Awake.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FlappyEagleScript : MonoBehaviour {

	public Transform eagleTransform;
	private Transform eagleTransformScale;
	public FlappyGameManager flappyGameManager;

	public Transform cartoonPow;
	public Transform cartoonPowFish;
	private float cartoonPowAnimTime;
	/// <summary>
	/// speedY is negative. Update falls by speedY*0.5 and climbs by -speedY*2 per second, so at
	/// -10.5 the eagle drops 5.25 and rises 21 units per second.
	/// </summary>
	private float speedY = -10.5f;
	private float defaultspeedY;
	private float endTime ;
	private float maxTrajanje = 10;
	public   AudioClip eagleClip;
	private float eagleAnimSpeed;
	public bool taped;
	private float rotationSpeedUp = 0.02f;
	private float rotationSpeedDown = 0.02f;
	private float defrotationSpeedUp;
	private float defrotationSpeedDown;
	public Transform from;
	public Quaternion toDown;
	public Quaternion toUp;
	
	public bool isDead;
	public int gameScore = 0;
	
	public TextMesh scoreTextMesh;
	public TextMesh scoreNameTextMesh;
	
	public TextMesh scoreTextFinalMesh;
	
	public GameObject finalScoreTextGO;
	
	public GameObject gameOverTableGO;
	public GameObject scrolingFloorGO;
	public GameObject scrolingForestGO;
	public MountainPlane mountainPlane;
	public GameObject mainCameraGO;
	
	
	public AudioClip wingSwosh;
	public AudioClip forestKick;
	public AudioClip forestKick2;
	public AudioClip floorKick;
	public AudioClip cartoonBoing;
	public AudioClip onePoint;
	public AudioClip fishFivePoint;
	
	public virtual IEnumerator  OnTriggerEnter ( Collider coll  ){
		if(coll.gameObject.tag == "Floor"){
			isDead = true;
			audio.PlayOneShot(floorKick);
			mainCameraGO.animation.Play("CameraShake");
			ScrolingFloor scrolingFloor = scrolingFloorGO.GetComponent(typeof(ScrolingFloor)) as ScrolingFloor;
			scrolingFloor.enabled = false;
			ScrolingForest scrolingForest = scrolingForestGO.GetComponent(typeof(ScrolingForest)) as ScrolingForest;
			// This is skipped when the forest was already stopped, as after a Forest hit followed
			// by a Floor hit.
			if(scrolingForest.enabled){
				scrolingForest.StopForestAnimation();
				mountainPlane.enabled = false;
				scrolingForest.enabled = false;
			}
			cartoonPow.position = new Vector3(eagleTransform.position.x,eagleTransform.position.y,eagleTransform.position.z -3);
			cartoonPow.gameObject.animation.Play("pow");
			finalScoreTextGO.animation.Play("FinalScore");
			gameOverTableGO.animation.Play("FlappyTableFromRIGHT 1");
			
			
			
			yield return new WaitForSeconds(cartoonPowAnimTime);
			audio.PlayOneShot(cartoonBoing);
			// Parks the pow at x = 100 instead of disabling it, so it is ready for the next hit.
			Vector3 powPosition = cartoonPow.position;
			powPosition.x = 100;
			cartoonPow.position = powPosition;
			scoreTextMesh.text = (string.Empty)+ (gameScore);
			
			scoreTextMesh.gameObject.animation.Play("scoreZoom");
			scoreNameTextMesh.gameObject.animation.Play("scoreZoom");
			// Shows the hi score from before this round, because the hi score is updated only
			// after the next one-second wait.
			scoreTextFinalMesh.text = (string.Empty)+ (flappyGameManager.gameHiScore);
			
			yield return new WaitForSeconds(1);
			flappyGameManager.numberOfGamePlayedInSession = flappyGameManager.numberOfGamePlayedInSession +1;
			ReportAchievements();
			if(gameScore>flappyGameManager.gameHiScore){
				flappyGameManager.gameHiScore = gameScore;
				PlayerPrefs.SetInt("GameHiScore",flappyGameManager.gameHiScore);
			}
			else{
				int rndKamcord = Random.Range(0,6);
				if(rndKamcord ==4 && gameScore>3){
				}
			}
			// Shows an interstitial once more than three games have passed since the last one.
			// With the marker at 0, game 4 shows one and moves the marker to 4, so the next comes
			// at game 8.
			if(flappyGameManager.numberOfGamePlayedInSession-flappyGameManager.numberOfGamePlayedInSessionWhenLastChartboost>3){
				flappyGameManager.numberOfGamePlayedInSessionWhenLastChartboost = flappyGameManager.numberOfGamePlayedInSession;
				Chartboost.CBBinding.showInterstitial(null);
			}
			flappyGameManager.isPlayedOneGameForKamcord = true;
			// The manager survives scene loads, so its fade coroutine is not cut off by the reload
			// below.
			flappyGameManager.FadeToBlack();
			gameOverTableGO.animation.Play("FlappyTableLEFT 1");
			Application.LoadLevel(1);
		}
		// Marks death without ending the round. With isDead set, Update ignores taps and only lets
		// the eagle fall, so the round ends through the Floor branch.
		if(coll.gameObject.tag == "Forest"){
			isDead = true;
			audio.PlayOneShot(forestKick);
			audio.PlayOneShot(forestKick2);
			mainCameraGO.animation.Play("CameraShake");
			ScrolingFloor scrolingFloor = scrolingFloorGO.GetComponent(typeof(ScrolingFloor)) as ScrolingFloor;
			scrolingFloor.enabled = false;
			ScrolingForest scrolingForest = scrolingForestGO.GetComponent(typeof(ScrolingForest)) as ScrolingForest;
			if(scrolingForest.enabled){
				scrolingForest.StopForestAnimation();
				mountainPlane.enabled = false;
				scrolingForest.enabled = false;
			}
			cartoonPow.position = new Vector3(eagleTransform.position.x,eagleTransform.position.y,eagleTransform.position.z -3);
			cartoonPow.gameObject.animation.Play("pow");
			scoreTextMesh.text = "Oups!"; 
			yield return new WaitForSeconds(cartoonPowAnimTime);
			Vector3 powPosition = cartoonPow.position;
			powPosition.x = 100;
			cartoonPow.position = powPosition;
		}
		if(coll.gameObject.tag == "PickUp"){
			
			audio.PlayOneShot(fishFivePoint);
			cartoonPowFish.position = new Vector3(eagleTransform.position.x,eagleTransform.position.y,eagleTransform.position.z -3);
			cartoonPowFish.gameObject.animation.Play("pow");
			// Moving the pickup to x = 100 keeps it from triggering again while the pow plays.
			Vector3 pickUpPosition = coll.gameObject.transform.position;
			pickUpPosition.x = 100;
			coll.gameObject.transform.position = pickUpPosition;
			
			yield return new WaitForSeconds(cartoonPowAnimTime);
			
			Vector3 powFishPosition = cartoonPowFish.position;
			powFishPosition.x = 100;
			cartoonPowFish.position = powFishPosition;
			
			audio.PlayOneShot(eagleClip, 0.5f);
			// The points are added after the pow wait; if the eagle died in the meantime, Score
			// ignores them.
			Score(5);
			
		}
	}
	public virtual void  Score ( int points  ){
		// Points are ignored after death. Only positive points play the sound and the zoom
		// animations.
		if (!isDead)
		{
			gameScore = gameScore + points;
			scoreTextMesh.text = (string.Empty)+ (gameScore);
			scoreNameTextMesh.text = "score";
			if(points > 0)
			{
				audio.PlayOneShot(onePoint);
				scoreTextMesh.gameObject.animation.Play("scoreZoom");
				scoreNameTextMesh.gameObject.animation.Play("scoreZoom");
			}
		}
	}
	private void  ReportAchievements (){
	}
	
	public virtual void  Awake (){
		Time.timeScale = 1;
		flappyGameManager = GameObject.Find("GameCenter").GetComponent(typeof(FlappyGameManager)) as FlappyGameManager;
		Application.targetFrameRate = 60;
		defaultspeedY = speedY;
		defrotationSpeedUp = rotationSpeedUp;
		defrotationSpeedDown = rotationSpeedDown;
		scoreTextMesh.text = (string.Empty)+ (flappyGameManager.gameHiScore);
		taped = false;
		 
		cartoonPow.gameObject.animation["pow"].speed = 2f;
		cartoonPowFish.gameObject.animation["pow"].speed = 2f;
		// At speed 2 the pow clip plays in half its length, so a wait of 0.525 of the length ends
		// just after it. For example, a 1 s clip plays in 0.5 s and the hit waits 0.525 s.
		cartoonPowAnimTime = cartoonPow.gameObject.animation["pow"].length*0.525f;
		eagleTransform = transform.root;
		eagleTransformScale = transform;
		eagleAnimSpeed = 2;
		animation["eagleFlight"].speed = eagleAnimSpeed;
		// from is the same Transform as eagleTransform, so each Slerp starts from the current
		// rotation.
		from = eagleTransform;
		toDown  = Quaternion.Euler (0, 0, -35);
		toUp  = Quaternion.Euler (0, 0, 18);
	}
	public virtual void  Start (){
		isDead = false;
		endTime = Time.time + maxTrajanje;
	}
	public virtual void  SpeedUpDown (){
		// Called every falling frame. The fall speed grows 7% per frame (-10.5 becomes about
		// -11.24 after one frame) until it passes -100. The down-tilt rate grows 20% per frame and
		// the flap animation slows by 0.03.
		if (!(speedY<=-100)){
			speedY = speedY*1.07f;
		}
		rotationSpeedDown = rotationSpeedDown*1.2f;
		animation["eagleFlight"].speed = animation["eagleFlight"].speed - 0.03f;
	}
	public virtual void  SpeedUpUp (){
		if (!(speedY<=-100)){
			// Each rising frame keeps 95.5% of the speed (-10.5 becomes about -10.03), so the
			// climb eases during the window while the up-tilt rate grows 70% per frame.
			speedY = speedY-(speedY*0.045f);
		}
		rotationSpeedUp = rotationSpeedUp*1.7f;
		animation["eagleFlight"].speed = animation["eagleFlight"].speed + 0.03f;
	}
	public virtual IEnumerator  Taped (){
		// A press during the 0.15 s window does nothing. Each accepted tap restores the default
		// speed and tilt rates.
		if (!taped && !isDead){
			taped = true;
			speedY = defaultspeedY;
			rotationSpeedUp = defrotationSpeedUp;
			rotationSpeedDown = defrotationSpeedDown;
			animation["eagleFlight"].speed = 4.5f;
			from = eagleTransform;
			audio.PlayOneShot(wingSwosh);
			yield return new WaitForSeconds(0.15f);
			
			taped = false;
			animation["eagleFlight"].speed = 3;
			from = eagleTransform;
		}
	}
	public virtual void  Update (){
		if(Input.GetButtonDown("Jump")){
			StartCoroutine(Taped());
		}
		if (taped && !isDead){
			eagleTransform.position = eagleTransform.position+new Vector3(0, -Time.deltaTime*speedY*2, 0);
			// The Slerp factor grows with total play time, not with time since the tap. At 10 s
			// and the default 0.02 it is 0.008, and it is clamped to 1.
			eagleTransform.rotation = Quaternion.Slerp(from.rotation, toUp, Time.time * rotationSpeedUp*0.04f);
			SpeedUpUp();
		
		}
		else if(eagleTransform.position.y>-8){
			eagleTransform.position = eagleTransform.position+new Vector3(0, Time.deltaTime*speedY*0.5f, 0);
			eagleTransform.rotation = Quaternion.Slerp(from.rotation, toDown, Time.time * rotationSpeedDown*0.01f);
			SpeedUpDown();

	}
	}
	public virtual void  Main (){
	}
}
