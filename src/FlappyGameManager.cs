/*
 * Holds game-wide state that persists across scene loads. Awake keeps this object and the
 * FadeToBlack overlay alive, reads the saved hi score and raises the saved launch count in
 * PlayerPrefs. Start sets up Chartboost and shows an interstitial every few launches, using the
 * saved marker of the last one shown. FlappyEagleScript reads and writes the hi score and session
 * counters here and calls FadeToBlack before reloading. On Android, Escape goes to Chartboost
 * first and otherwise quits the app.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FlappyGameManager : MonoBehaviour {

	public Transform fadeToBlackGO;
	public int numberOfGameStarts;
	public int numberOfGameStartsWhenLastChartboost;
	public int numberOfGamePlayedInSession = 0;
	public int numberOfGamePlayedInSessionWhenLastChartboost;
	public   int gameHiScore;
	public bool isPlayedOneGameForKamcord = false;
	public FlappyGameManager(){
	}
	public virtual void  Awake (){
		fadeToBlackGO = GameObject.Find("FadeToBlack").GetComponent(typeof(Transform)) as Transform;
		// The overlay starts hidden; FadeToBlackYield moves it to y = 0 and shows it for half a
		// second when asked.
		fadeToBlackGO.gameObject.SetActive(false);
		DontDestroyOnLoad(fadeToBlackGO.gameObject);
		
		DontDestroyOnLoad(transform.gameObject);
		if( PlayerPrefs.HasKey("GameHiScore")){
			gameHiScore = PlayerPrefs.GetInt("GameHiScore");
		}
		// Both branches add one, so a first launch stores 1 and later launches store the saved
		// count plus one.
		if( PlayerPrefs.HasKey("numberOfGameStarts")){
			numberOfGameStarts = PlayerPrefs.GetInt("numberOfGameStarts");
			numberOfGameStarts = numberOfGameStarts +1;
			PlayerPrefs.SetInt("numberOfGameStarts",numberOfGameStarts);
		}
		else{
			numberOfGameStarts = numberOfGameStarts +1;
			PlayerPrefs.SetInt("numberOfGameStarts",numberOfGameStarts);
		}
		if( PlayerPrefs.HasKey("numberOfGameStartsWhenLastChartboost")){
			numberOfGameStartsWhenLastChartboost = PlayerPrefs.GetInt("numberOfGameStartsWhenLastChartboost");
			PlayerPrefs.SetInt("numberOfGameStartsWhenLastChartboost",numberOfGameStartsWhenLastChartboost);
		}
		else{
			numberOfGameStartsWhenLastChartboost = 0;
			PlayerPrefs.SetInt("numberOfGameStartsWhenLastChartboost",numberOfGameStartsWhenLastChartboost);
		}
	}
	
	public virtual void  Start (){
		numberOfGamePlayedInSession = 0;
		Chartboost.CBBinding.init();
		Chartboost.CBBinding.cacheInterstitial("default");//za Chartboost
		Chartboost.CBBinding.cacheMoreApps();//za Chartboost
		// Shows an interstitial when more than one launch has passed since the last one. With
		// marker 1, launch 3 gives 2 > 1, so it shows one and saves 3 as the new marker.
		if(numberOfGameStarts-numberOfGameStartsWhenLastChartboost>1){
			numberOfGameStartsWhenLastChartboost = numberOfGameStarts;
			PlayerPrefs.SetInt("numberOfGameStartsWhenLastChartboost",numberOfGameStartsWhenLastChartboost);
			Chartboost.CBBinding.showInterstitial(null);
		}
	}
	
	public virtual void  FadeToBlack (){
		 StartCoroutine(FadeToBlackYield());
	}
	
	IEnumerator FadeToBlackYield (){
		
		Vector3 fadePosition = fadeToBlackGO.transform.position;
		fadePosition.y = 0;
		fadeToBlackGO.transform.position = fadePosition;
		fadeToBlackGO.gameObject.SetActive(true);
		
		yield return new WaitForSeconds( 0.5f);
		
		fadePosition = fadeToBlackGO.transform.position;
		// Afterwards the overlay is parked at y = 100 and deactivated until the next call.
		fadePosition.y = 100;
		fadeToBlackGO.transform.position = fadePosition;
		fadeToBlackGO.gameObject.SetActive(false);
	}
	
	public virtual void  Update (){
		if ((Application.platform == RuntimePlatform.Android) && (Input.GetKeyUp(KeyCode.Escape))) {				
			// A true result means Chartboost used the back press, so the app stays open.
			if(Chartboost.CBBinding.onBackPressed()) return;											
			Application.Quit();																											
		}
	}
	public virtual void  OnApplicationQuit (){
	}
	public virtual void  Main (){
	}
}
