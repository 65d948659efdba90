/*
 * Fades an overlay in and out by changing the alpha of its material's _TintColor, with the tint
 * kept white. Update first raises alpha from 0 to 1. Once the ChangeFade coroutine has waited 0.3
 * seconds and set fadetoWhite, Update lowers alpha back to 0. OnEnable resets both timers and both
 * flags, so each re-activation replays the whole fade.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FadeInFadeOut : MonoBehaviour {

	public Transform thisTransform;
	public Material thisMaterial;
	public Color colorLerp;
	public float timerLerp = 0;
	public float timerLerpFadeToWhite = 1;
	public bool fadetoBlack = true;
	public bool fadetoWhite;
	public int levelZaLoad;
	private bool canDestroy;
	public virtual void  Start (){
		StartCoroutine(ChangeFade());
	}
	public virtual void  OnEnable (){
		
		fadetoBlack = true;
		fadetoWhite = false;
		timerLerp = 0;
		timerLerpFadeToWhite = 1;
		
		StartCoroutine(ChangeFade());
	}
	public virtual void  Update (){
		if(fadetoBlack){
			
			FadeToBlack();
			
		}
		else if(fadetoWhite){
			FadeToWhite();
		}
		
	}
	public virtual IEnumerator  ChangeFade (){
		yield return new WaitForSeconds(0.3f);
		Time.timeScale = 1;
		fadetoWhite = true;
	}
	public virtual void  FadeToWhite (){
		
		
		// The timer falls from 1 at 4 per second, so alpha reaches 0 after 0.25 s; Lerp clamps, so
		// a negative timer holds alpha at 0.
		timerLerpFadeToWhite -= Time.deltaTime*4;
		colorLerp = new Color (1f,1f,1f,Mathf.Lerp(0, 1, timerLerpFadeToWhite));
		thisMaterial.SetColor("_TintColor", colorLerp);
		
		if(timerLerpFadeToWhite<0 && canDestroy && thisTransform){
			Destroy(thisTransform.gameObject);
			Destroy(this);
		}
	}
	public virtual void  FadeToBlack (){
		
		
		timerLerp += Time.deltaTime*4;
		colorLerp = new Color (1f,1f,1f,Mathf.Lerp(0, 1, timerLerp));
		thisMaterial.SetColor("_TintColor", colorLerp);
		
		// Past 1 (about 0.25 s at 4 per second) this clears fadetoBlack, which lets Update switch
		// to FadeToWhite.
		if(timerLerp>1){
			fadetoBlack = false;
		}
		
	}
	public virtual void  Main (){
	}
}
