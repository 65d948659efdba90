/*
 * Moves a balloon up and to the left every frame. On Awake it finds the Player-tagged object and
 * sets the baloonFly animation to loop at 1.2 speed.
 */
using UnityEngine;

[System.Serializable]
public class BaloonTriger : MonoBehaviour {

	public bool isFish;
	public bool isMagneto;
	private float speedY = 8;
	private Transform baloonTransform;
	private GameObject player;
	public virtual void Awake (){
		baloonTransform = transform;
		player = GameObject.FindWithTag("Player");
		animation["baloonFly"].wrapMode = WrapMode.Loop;
		animation["baloonFly"].speed = 1.2f;
	}
	public virtual void Start (){
	}
	public virtual void SpeedUpBaloon (){
		if (!(speedY>=5)){
			speedY = speedY*1.01f;
		}
	}
	public virtual void Update (){
		// Per second this moves 4.5 units left and speedY units up, which is 8 with the starting
		// value.
		baloonTransform.position = baloonTransform.position+new Vector3(-Time.deltaTime*4.5f, Time.deltaTime*speedY, 0);
	}
	public virtual void Main (){
	}
}
