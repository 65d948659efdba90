/*
 * Moves four forest obstacles left at forestSpeed units per second. Once a forest reaches
 * FlappyForestEnd's X, it wraps back to FlappyForestStart's X with a new random height. The first
 * time each forest crosses x = -2 after a wrap, FlappyEagleScript.Score(1) is called. A wrap of
 * forest 4 also resets flappyBaloonFish, advances both counters and runs ChangeForestAnimation.
 * That method alternates a wide-height phase playing flappyforest11 with a narrow-height phase
 * playing flappyforest23, speeding up that phase's clip each time.
 */
using System;
using UnityEngine;

[Serializable]
public class ScrolingForest : MonoBehaviour
{
	public Transform flappyForest1;

	public bool flappyForest1PassedPlayer;

	public Transform flappyForest2;

	public bool flappyForest2PassedPlayer;

	public Transform flappyForest3;

	public bool flappyForest3PassedPlayer;

	public Transform flappyForest4;

	public bool flappyForest4PassedPlayer;

	public Transform flappyForestStart;

	public Transform flappyForestEnd;

	public Transform flappyBaloonFish;

	/// <summary>
	/// Leftward scroll speed in world units per second; at 60 fps, 7 × 0.0167 ≈ 0.117 units per
	/// frame.
	/// </summary>
	private float forestSpeed;

	public Transform playerTransform;

	public FlappyEagleScript flappyEagleScript;

	/// <summary>
	/// Starts at 1 and rises by one on each forest 4 wrap. ChangeForestAnimation treats the values
	/// 2 and 3 as special cases for which clips get played.
	/// </summary>
	public int totalNmbOfFoorForestsPassed;

	/// <summary>
	/// Phase marker. It is 0 before the first forest 4 wrap and during wide phases, and -1 during
	/// narrow phases. A forest 4 wrap increments it, so ChangeForestAnimation sees 1 when entering
	/// a narrow phase and 0 when entering a wide one.
	/// </summary>
	public int nmbOfFoorForestsPassedTmp;

	/// <summary>
	/// Base playback speeds. flappyforest11 grows by 1.15× per wide phase and flappyforest23 by
	/// 1.1× per narrow phase; after the first phase change, forests 2 and 4 run at double these
	/// speeds.
	/// </summary>
	private float flappyforest11AnimSpeed;

	private float flappyforest23AnimSpeed;

	/// <summary>
	/// Clip lengths are read from forest 1 in Awake and used as the upper bound for random start
	/// times on all four forests.
	/// </summary>
	private float flappyforest11AnimLength;

	private float flappyforest23AnimLength;

	public ScrolingForest()
	{
		this.forestSpeed = 7f;
		this.totalNmbOfFoorForestsPassed = 1;
		this.flappyforest11AnimSpeed = 0.5f;
		this.flappyforest23AnimSpeed = 0.04f;
	}

	public virtual void Awake()
	{
		// The counters are set again here so the phase logic starts from 1 and 0.
		this.totalNmbOfFoorForestsPassed = 1;
		this.nmbOfFoorForestsPassedTmp = 0;
		// Each lookup throws if the named object is missing, because GetComponent is called
		// directly on the Find result.
		this.flappyForest1 = (Transform)GameObject.Find("FlappyForest/FlappyForest1").GetComponent(typeof(Transform));
		this.flappyForest2 = (Transform)GameObject.Find("FlappyForest/FlappyForest2").GetComponent(typeof(Transform));
		this.flappyForest3 = (Transform)GameObject.Find("FlappyForest/FlappyForest3").GetComponent(typeof(Transform));
		this.flappyForest4 = (Transform)GameObject.Find("FlappyForest/FlappyForest4").GetComponent(typeof(Transform));
		this.flappyForestStart = (Transform)GameObject.Find("FlappyForest/FlappyForestStart").GetComponent(typeof(Transform));
		this.flappyForestEnd = (Transform)GameObject.Find("FlappyForest/FlappyForestEnd").GetComponent(typeof(Transform));
		// Starting heights come from -3 to 4.8, a narrower band than the -3.8 to 5.5 used for
		// wide-phase wraps.
		Vector3 position1 = this.flappyForest1.position;
		position1.y = UnityEngine.Random.Range(-3f, 4.8f);
		this.flappyForest1.position = position1;
		Vector3 position2 = this.flappyForest2.position;
		position2.y = UnityEngine.Random.Range(-3f, 4.8f);
		this.flappyForest2.position = position2;
		Vector3 position3 = this.flappyForest3.position;
		position3.y = UnityEngine.Random.Range(-3f, 4.8f);
		this.flappyForest3.position = position3;
		Vector3 position4 = this.flappyForest4.position;
		position4.y = UnityEngine.Random.Range(-3f, 4.8f);
		this.flappyForest4.position = position4;
		// Needs a GameObject tagged Player that carries FlappyEagleScript, because every scoring
		// call goes to it.
		this.playerTransform = (Transform)GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(Transform));
		this.flappyEagleScript = (FlappyEagleScript)this.playerTransform.gameObject.GetComponent(typeof(FlappyEagleScript));
		this.flappyForest1.gameObject.animation["flappyforest11"].speed = this.flappyforest11AnimSpeed;
		this.flappyForest2.gameObject.animation["flappyforest11"].speed = this.flappyforest11AnimSpeed;
		this.flappyForest3.gameObject.animation["flappyforest11"].speed = this.flappyforest11AnimSpeed;
		this.flappyForest4.gameObject.animation["flappyforest11"].speed = this.flappyforest11AnimSpeed;
		this.flappyForest1.gameObject.animation["flappyforest23"].speed = this.flappyforest23AnimSpeed;
		this.flappyForest2.gameObject.animation["flappyforest23"].speed = this.flappyforest23AnimSpeed;
		this.flappyForest3.gameObject.animation["flappyforest23"].speed = this.flappyforest23AnimSpeed;
		this.flappyForest4.gameObject.animation["flappyforest23"].speed = this.flappyforest23AnimSpeed;
		// AnimationState.length is the clip's duration and is not affected by the speed just set.
		this.flappyforest11AnimLength = this.flappyForest1.gameObject.animation["flappyforest11"].length;
		this.flappyforest23AnimLength = this.flappyForest1.gameObject.animation["flappyforest23"].length;
		// Random start times are set before Play so the forests animate out of step. Forest 2 gets
		// no Play call here.
		this.RandomAnimationTime();
		this.flappyForest1.gameObject.animation.Play("flappyforest11");
		this.flappyForest3.gameObject.animation.Play("flappyforest11");
		this.flappyForest4.gameObject.animation.Play("flappyforest11");
		print("animation " + this.nmbOfFoorForestsPassedTmp);
	}

	public virtual void Start()
	{
        // Clearing the flags after Awake means each forest scores on its first crossing of x = -2.
        this.flappyForest1PassedPlayer = false;
        this.flappyForest2PassedPlayer = false;
        this.flappyForest3PassedPlayer = false;
        this.flappyForest4PassedPlayer = false;
    }

	public virtual void Update()
	{
		// Time.deltaTime makes the scrolling frame-rate independent; Y and Z are untouched.
		this.flappyForest1.position = this.flappyForest1.position + new Vector3(-Time.deltaTime * this.forestSpeed, 0f, 0f);
		this.flappyForest2.position = this.flappyForest2.position + new Vector3(-Time.deltaTime * this.forestSpeed, 0f, 0f);
		this.flappyForest3.position = this.flappyForest3.position + new Vector3(-Time.deltaTime * this.forestSpeed, 0f, 0f);
		this.flappyForest4.position = this.flappyForest4.position + new Vector3(-Time.deltaTime * this.forestSpeed, 0f, 0f);
		// Only X is reset, so any distance travelled past End is dropped. The spacing between
		// forests can shift by up to one frame's movement per wrap.
		if (this.flappyForest1.position.x <= this.flappyForestEnd.position.x)
		{
			Vector3 position = this.flappyForest1.position;
			position.x = this.flappyForestStart.position.x;
			this.flappyForest1.position = position;
			// A value of -1 means the narrow phase: the int overload Range(-1, 2) gives only -1, 0
			// or 1. Otherwise the height is a float in -3.8 to 5.5.
			if (this.nmbOfFoorForestsPassedTmp != -1)
			{
				Vector3 position2 = this.flappyForest1.position;
				position2.y = UnityEngine.Random.Range(-3.8f, 5.5f);
				this.flappyForest1.position = position2;
			}
			else
			{
				Vector3 position2 = this.flappyForest1.position;
				position2.y = UnityEngine.Random.Range(-1, 2);
				this.flappyForest1.position = position2;
			}
			// Re-arms scoring for this forest's next pass.
			this.flappyForest1PassedPlayer = false;
		}
		if (this.flappyForest2.position.x <= this.flappyForestEnd.position.x)
		{
			Vector3 position = this.flappyForest2.position;
			position.x = this.flappyForestStart.position.x;
			this.flappyForest2.position = position;
			if (this.nmbOfFoorForestsPassedTmp != -1)
			{
				Vector3 position2 = this.flappyForest2.position;
				position2.y = UnityEngine.Random.Range(-3.8f, 5.5f);
				this.flappyForest2.position = position2;
			}
			else
			{
				Vector3 position2 = this.flappyForest2.position;
				position2.y = UnityEngine.Random.Range(-1, 2);
				this.flappyForest2.position = position2;
			}
			this.flappyForest2PassedPlayer = false;
		}
		if (this.flappyForest3.position.x <= this.flappyForestEnd.position.x)
		{
			Vector3 position = this.flappyForest3.position;
			position.x = this.flappyForestStart.position.x;
			this.flappyForest3.position = position;
			if (this.nmbOfFoorForestsPassedTmp != -1)
			{
				Vector3 position2 = this.flappyForest3.position;
				position2.y = UnityEngine.Random.Range(-3.8f, 5.5f);
				this.flappyForest3.position = position2;
			}
			else
			{
				Vector3 position2 = this.flappyForest3.position;
				position2.y = UnityEngine.Random.Range(-1, 2);
				this.flappyForest3.position = position2;
			}
			this.flappyForest3PassedPlayer = false;
		}
		if (this.flappyForest4.position.x <= this.flappyForestEnd.position.x)
		{
			Vector3 position = this.flappyForest4.position;
			position.x = this.flappyForestStart.position.x;
			this.flappyForest4.position = position;
			if (this.nmbOfFoorForestsPassedTmp != -1)
			{
				Vector3 position2 = this.flappyForest4.position;
				position2.y = UnityEngine.Random.Range(-3.8f, 5.5f);
				this.flappyForest4.position = position2;
			}
			else
			{
				Vector3 position2 = this.flappyForest4.position;
				position2.y = UnityEngine.Random.Range(-1, 2);
				this.flappyForest4.position = position2;
			}
			this.flappyForest4PassedPlayer = false;
			// Only forest 4's wrap resets flappyBaloonFish. Its X is an int from 2 to 8, since the
			// max is excluded, and its Y is -10.
			Vector3 fishPosition = this.flappyBaloonFish.position;
			fishPosition.x = UnityEngine.Random.Range(2, 9);
			this.flappyBaloonFish.position = fishPosition;
			Vector3 fishPosition2 = this.flappyBaloonFish.position;
			fishPosition2.y = -10;
			this.flappyBaloonFish.position = fishPosition2;
			// The counters must advance before ChangeForestAnimation, which reads both. The
			// heights just set here are re-rolled there.
			this.totalNmbOfFoorForestsPassed++;
			this.nmbOfFoorForestsPassedTmp++;
			this.ChangeForestAnimation();
		}
		// x = -2 is the fixed scoring line. The flag stops a forest from scoring again on every
		// later frame it stays left of that line.
		if (this.flappyForest1.position.x <= -2f && !this.flappyForest1PassedPlayer)
		{
			this.flappyEagleScript.Score(1);
			this.flappyForest1PassedPlayer = true;
		}
		if (this.flappyForest2.position.x <= -2f && !this.flappyForest2PassedPlayer)
		{
			this.flappyEagleScript.Score(1);
			this.flappyForest2PassedPlayer = true;
		}
		if (this.flappyForest3.position.x <= -2f && !this.flappyForest3PassedPlayer)
		{
			this.flappyEagleScript.Score(1);
			this.flappyForest3PassedPlayer = true;
		}
		if (this.flappyForest4.position.x <= -2f && !this.flappyForest4PassedPlayer)
		{
			this.flappyEagleScript.Score(1);
			this.flappyForest4PassedPlayer = true;
		}
	}

	/// <summary>
	/// Stops both clips on all four forests, which also rewinds them, and then re-randomizes their
	/// start times. It then uses nmbOfFoorForestsPassedTmp to pick the next phase and re-rolls the
	/// heights of all four forests, including those still on screen.
	/// </summary>
	private void ChangeForestAnimation()
	{
		print("totalNmbOfFoorForestsPassed " + this.totalNmbOfFoorForestsPassed);
		this.flappyForest1.gameObject.animation.Stop("flappyforest11");
		this.flappyForest2.gameObject.animation.Stop("flappyforest11");
		this.flappyForest3.gameObject.animation.Stop("flappyforest11");
		this.flappyForest4.gameObject.animation.Stop("flappyforest11");
		this.flappyForest1.gameObject.animation.Stop("flappyforest23");
		this.flappyForest2.gameObject.animation.Stop("flappyforest23");
		this.flappyForest3.gameObject.animation.Stop("flappyforest23");
		this.flappyForest4.gameObject.animation.Stop("flappyforest23");
		this.RandomAnimationTime();
		// A value of 1 (from 0) starts a narrow phase, and 0 (from -1) starts a wide one. For
		// example, the first forest 4 wrap goes 0 → 1 (narrow), the next -1 → 0 (wide), and the
		// next 0 → 1 (narrow).
		if (this.nmbOfFoorForestsPassedTmp >= 1)
		{
			// Example: 0.04 becomes 0.044 on the first narrow phase and 0.0484 on the second, so
			// forests 2 and 4 run at 0.088 and then 0.0968.
			this.flappyforest23AnimSpeed *= 1.1f;
			Vector3 position1 = this.flappyForest1.position;
			position1.y = UnityEngine.Random.Range(-1, 2);
			this.flappyForest1.position = position1;
			Vector3 position2 = this.flappyForest2.position;
			position2.y = UnityEngine.Random.Range(-1, 2);
			this.flappyForest2.position = position2;
			Vector3 position3 = this.flappyForest3.position;
			position3.y = UnityEngine.Random.Range(-1, 2);
			this.flappyForest3.position = position3;
			Vector3 position4 = this.flappyForest4.position;
			position4.y = UnityEngine.Random.Range(-1, 2);
			this.flappyForest4.position = position4;
			// Marks the narrow phase so that Update's wraps also use the -1 to 1 heights until the
			// next forest 4 wrap.
			this.nmbOfFoorForestsPassedTmp = -1;
			// For both clips, odd-numbered forests use the base speed and even-numbered forests
			// use double it.
			this.flappyForest1.gameObject.animation["flappyforest23"].speed = this.flappyforest23AnimSpeed * 1;
			this.flappyForest2.gameObject.animation["flappyforest23"].speed = this.flappyforest23AnimSpeed * 2;
			this.flappyForest3.gameObject.animation["flappyforest23"].speed = this.flappyforest23AnimSpeed * 1;
			this.flappyForest4.gameObject.animation["flappyforest23"].speed = this.flappyforest23AnimSpeed * 2;
			this.flappyForest1.gameObject.animation["flappyforest11"].speed = this.flappyforest11AnimSpeed;
			this.flappyForest2.gameObject.animation["flappyforest11"].speed = this.flappyforest11AnimSpeed * 2;
			this.flappyForest3.gameObject.animation["flappyforest11"].speed = this.flappyforest11AnimSpeed;
			this.flappyForest4.gameObject.animation["flappyforest11"].speed = this.flappyforest11AnimSpeed * 2;
			// On the first narrow phase (total 2), forest 2 gets no Play call and forest 4 plays
			// flappyforest11. Later narrow phases play flappyforest23 on forests 1, 3 and 4 and
			// flappyforest11 on forest 2.
			if (this.totalNmbOfFoorForestsPassed == 2)
			{
				this.flappyForest1.gameObject.animation.Play("flappyforest23");
				this.flappyForest3.gameObject.animation.Play("flappyforest23");
				this.flappyForest4.gameObject.animation.Play("flappyforest11");
			}
			else
			{
				this.flappyForest1.gameObject.animation.Play("flappyforest23");
				this.flappyForest2.gameObject.animation.Play("flappyforest11");
				this.flappyForest3.gameObject.animation.Play("flappyforest23");
				this.flappyForest4.gameObject.animation.Play("flappyforest23");
			}
		}
		else
		{
			// Example: 0.5 becomes 0.575 on the first wide phase and 0.66125 on the second.
			this.flappyforest11AnimSpeed *= 1.15f;
			Vector3 position1 = this.flappyForest1.position;
			position1.y = UnityEngine.Random.Range(-3.8f, 5.5f);
			this.flappyForest1.position = position1;
			Vector3 position2 = this.flappyForest2.position;
			position2.y = UnityEngine.Random.Range(-3.8f, 5.5f);
			this.flappyForest2.position = position2;
			Vector3 position3 = this.flappyForest3.position;
			position3.y = UnityEngine.Random.Range(-3.8f, 5.5f);
			this.flappyForest3.position = position3;
			Vector3 position4 = this.flappyForest4.position;
			position4.y = UnityEngine.Random.Range(-3.8f, 5.5f);
			this.flappyForest4.position = position4;
			this.flappyForest1.gameObject.animation["flappyforest11"].speed = this.flappyforest11AnimSpeed;
			this.flappyForest2.gameObject.animation["flappyforest11"].speed = this.flappyforest11AnimSpeed * 2;
			this.flappyForest3.gameObject.animation["flappyforest11"].speed = this.flappyforest11AnimSpeed;
			this.flappyForest4.gameObject.animation["flappyforest11"].speed = this.flappyforest11AnimSpeed * 2;
			this.flappyForest1.gameObject.animation["flappyforest23"].speed = this.flappyforest23AnimSpeed * 1;
			this.flappyForest2.gameObject.animation["flappyforest23"].speed = this.flappyforest23AnimSpeed * 2;
			this.flappyForest3.gameObject.animation["flappyforest23"].speed = this.flappyforest23AnimSpeed * 1;
			this.flappyForest4.gameObject.animation["flappyforest23"].speed = this.flappyforest23AnimSpeed * 2;
			// On the first wide phase (total 3), forest 2 gets no Play call and forest 4 plays
			// flappyforest23. Later wide phases play flappyforest11 on all four forests.
			if (this.totalNmbOfFoorForestsPassed == 3)
			{
				this.flappyForest1.gameObject.animation.Play("flappyforest11");
				this.flappyForest3.gameObject.animation.Play("flappyforest11");
				this.flappyForest4.gameObject.animation.Play("flappyforest23");
			}
			else
			{
				this.flappyForest1.gameObject.animation.Play("flappyforest11");
				this.flappyForest2.gameObject.animation.Play("flappyforest11");
				this.flappyForest3.gameObject.animation.Play("flappyforest11");
				this.flappyForest4.gameObject.animation.Play("flappyforest11");
			}
		}
	}

	/// <summary>
	/// The float overload of Random.Range includes both ends, so a start time can equal the clip
	/// length. Forest 1's lengths bound all four forests.
	/// </summary>
	private void RandomAnimationTime()
	{
		this.flappyForest1.gameObject.animation["flappyforest11"].time = UnityEngine.Random.Range(0f, this.flappyforest11AnimLength);
		this.flappyForest2.gameObject.animation["flappyforest11"].time = UnityEngine.Random.Range(0f, this.flappyforest11AnimLength);
		this.flappyForest3.gameObject.animation["flappyforest11"].time = UnityEngine.Random.Range(0f, this.flappyforest11AnimLength);
		this.flappyForest4.gameObject.animation["flappyforest11"].time = UnityEngine.Random.Range(0f, this.flappyforest11AnimLength);
		this.flappyForest1.gameObject.animation["flappyforest23"].time = UnityEngine.Random.Range(0f, this.flappyforest23AnimLength);
		this.flappyForest2.gameObject.animation["flappyforest23"].time = UnityEngine.Random.Range(0f, this.flappyforest23AnimLength);
		this.flappyForest3.gameObject.animation["flappyforest23"].time = UnityEngine.Random.Range(0f, this.flappyforest23AnimLength);
		this.flappyForest4.gameObject.animation["flappyforest23"].time = UnityEngine.Random.Range(0f, this.flappyforest23AnimLength);
	}

	/// <summary>
	/// Stops every clip on the four forests. Update keeps scrolling them, and the next
	/// ChangeForestAnimation call starts clips again.
	/// </summary>
	public virtual void StopForestAnimation()
	{
		this.flappyForest1.gameObject.animation.Stop();
		this.flappyForest2.gameObject.animation.Stop();
		this.flappyForest3.gameObject.animation.Stop();
		this.flappyForest4.gameObject.animation.Stop();
	}
}
