/*
 * Moves the player jetpack in one of two modes, chosen in Awake from the GameManager's
 * GameJetScript. In the kinematic mode, the transform climbs at jetKinematicSpeedY and swipes step
 * it between lanes at x = -4, 0 and 4. In the touch mode, the rigidbody is pushed by per-frame
 * impulses sized by swipe flags, tilt axes and power-up state. Swipe handlers and timed coroutines
 * (PowerUp, Magneto, the vertical swipes) set shared flags and speeds that Update reads each
 * frame, then restore them after a wait. Hidden effect objects are parked at x = 100 and moved to
 * the jet's x when shown.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class PlayerControllerJS : MonoBehaviour
{
    public JetController jetDown;
    public JetController jetDownExtra;
    public JetController jetLeft;
    public JetController jetRight;
    /// <summary>
    /// Horizontal speed limits used only in the touch branch of Update: leftward speed is capped at
    /// this value and rightward speed at maxVelocityX.
    /// </summary>
    private float minVelocityX = -1;
    private float maxVelocityX = 1;
    public float maxVelocityYaccel = 0.5f;
    public Rigidbody rb;
    private float sqrMaxVelocity;
    /// <summary>
    /// Upward speed cap for the touch branch; Update clamps the rigidbody's y velocity to it after
    /// each thrust impulse.
    /// </summary>
    private float maxVelocityYtouch = 10;
    private float defaultmaxVelocityYtouch;
    public float jetDownForceMultiplier = 3f;
    public float jetLeftRightForceMultiplier = 2f;
    public Transform jetTransform;
    public Vector3 zeroAc;
    public Vector3 curAc;
    public float sensH = 20f;
    public float sensV = 20f;
    public float sensZ = 20f;
    public float smooth = 0.5f;
    public float GetAxisH;
    public float GetAxisV;
    public float GetAxisZ;
    public bool touchControls;
    public GameObject powerPad;
    public Joystick3Djs powertouchPad;
    public bool canPower;
    public float canPowerTime;
    public SwipeGestures swipeGestureScript;
    public float endDownTime;
    public float maxDownTime = 1f;
    public bool canBrakingDown;
    public bool canExtraForce;
    public bool isVerticalUpSwipe;
    public bool isVerticalDownSwipe;
    public bool isLeftSwipe;
    public bool isRightSwipe;
    /// <summary>
    /// Upward speed in units per second for the kinematic branch. PowerUp raises it from 10 to 26,
    /// an up swipe to 15 and a down swipe to 5, and each resets it from defaultJetKinematicSpeedY.
    /// </summary>
    private float jetKinematicSpeedY = 10;
    private float defaultJetKinematicSpeedY;
    public float tempTime;
    /// <summary>
    /// Lane the jet last settled in (0, -4 or 4). Update sets it only while no horizontal swipe is
    /// running, and the lane-change logic reads it to decide where a left swipe stops.
    /// </summary>
    public int currentXposition;
    public bool powerUp;
    public TextMesh scoreTextMesh;
    public int score;
    public int extraPoints;
    public int lifeNmb;
    public TextMesh coinsTextMesh;
    public int coins;
    public GameJetScript gameJetScript;
    public AudioClip coinPicked;
    public GameObject magnetoCollider;
    public bool magneto;
    /// <summary>
    /// Stored power-ups; each PowerUp run spends one and none starts at zero, so three are
    /// available by default.
    /// </summary>
    public int extraBoost = 3;
    public GameObject cat;
    public Transform jetPackCoinEffect;
    public float jetPackCoinEffectAnimationTime;
    public Transform jetPackCoinEffectMagneto;
    public Transform jetPackCoinEffectPowerUp;
    public Transform jetCatAdditive;
    public Transform cartoonPowCat;
    private float cartoonPowCatAnimTime;
    public Transform cartoonPowCatPurr;
    public CameraFollow mainCameraScript;

        
    public virtual void ResetAxes () {
        zeroAc = Vector3.zero;
        curAc = Vector3.zero;
    }
            
    public virtual void Awake () {
        rb = this.rigidbody;
        // The rigidbody starts kinematic for swipe movement, but the GameManager check at the end
        // of Awake can switch it back to physics.
        if (!touchControls) rb.isKinematic = true;
        SetMaxVelocityX(maxVelocityX);
        cat = GameObject.Find("Player/JetPackCat");
        cat.gameObject.animation["fly"].wrapMode = WrapMode.Loop;
        cat.gameObject.animation["fly"].speed = 1.2f;
        cartoonPowCat.gameObject.animation["pow"].speed = 3;
        // Waits 35% of the pow clip's length before PowEffect and Purr hide the effect again, e.g.
        // a 1 s clip gives 0.35 s.
        cartoonPowCatAnimTime = cartoonPowCat.gameObject.animation["pow"].length * 0.35f;
        // Effects are hidden by parking them at x = 100 rather than disabling them; the coroutines
        // move them back to the jet's x when shown.
        cartoonPowCat.position = new Vector3(100, cartoonPowCat.position.y, cartoonPowCat.position.z);
        cartoonPowCatPurr.gameObject.animation["pow"].speed = 3;
        cartoonPowCatPurr.position = new Vector3(100, cartoonPowCatPurr.position.y, cartoonPowCatPurr.position.z);
        jetPackCoinEffect = GameObject.Find("Player/JetPackHitEffects/JetPack Hit EffectCoin").GetComponent(typeof (Transform)) as Transform;
        jetPackCoinEffect.gameObject.animation["hitEffectCoin"].speed = 5;
        // Wait time for GuiCoinsUpdate, 21% of the coin clip's length.
        jetPackCoinEffectAnimationTime = jetPackCoinEffect.gameObject.animation["hitEffectCoin"].length * 0.21f;
        jetPackCoinEffectMagneto = GameObject.Find("Player/JetPackHitEffects/JetPack Hit EffectMagneto").GetComponent(typeof (Transform)) as Transform;
        jetPackCoinEffectMagneto.position = new Vector3(100, jetPackCoinEffectMagneto.position.y, jetPackCoinEffectMagneto.position.z);
        jetPackCoinEffectPowerUp = GameObject.Find("Player/JetPackHitEffects/JetPack Hit EffectPowerUp").GetComponent(typeof (Transform)) as Transform;
        jetPackCoinEffectPowerUp.gameObject.animation["hitEffectRotateScale"].speed = 2;
        jetPackCoinEffectPowerUp.position = new Vector3(100, jetPackCoinEffectPowerUp.position.y, jetPackCoinEffectPowerUp.position.z);
        jetCatAdditive = GameObject.Find("Player/JetPackCatAditive").GetComponent(typeof (Transform)) as Transform;
        jetCatAdditive.position = new Vector3(100, jetCatAdditive.position.y, jetCatAdditive.position.z);
        print(RuntimeServices.op_Addition("jetPackCoinEffectAnimationTime ", jetPackCoinEffectAnimationTime));
        jetPackCoinEffect.position = new Vector3(100, jetPackCoinEffect.position.y, jetPackCoinEffect.position.z);
        endDownTime = Time.time + maxDownTime;
        // Refreshes the score text every 0.1 s from now on, independently of the frame rate.
        InvokeRepeating("GuiUpdate", 0, 0.1f);
        // Keeps the starting values so the coroutines can restore them after temporarily changing
        // them.
        defaultmaxVelocityYtouch = maxVelocityYtouch;
        defaultJetKinematicSpeedY = jetKinematicSpeedY;
        gameJetScript = GameObject.Find("GameManager").GetComponent(typeof (GameJetScript)) as GameJetScript;
        // The GameManager setting overrides the inspector value, so the rigidbody is switched to
        // physics whenever the game runs with touch controls.
        if (gameJetScript.touchControls) {
            touchControls = true;
            rb.isKinematic = false;
        }
    }
            
    public virtual void Start () {
        ResetAxes();
        jetTransform = transform;
        // Resyncs with GameManager so Update's branch always matches the game-wide setting.
        touchControls = gameJetScript.touchControls;
    }
            
    public virtual System.Collections.IEnumerator AdditiveHittedEffect () {
        // Runs the pow effect alongside a flicker of the additive cat: shown, hidden, shown and
        // hidden at 0.1 s steps, 0.3 s in all.
        StartCoroutine(PowEffect());
        jetCatAdditive.gameObject.SetActive(true);
        jetCatAdditive.position = new Vector3(jetTransform.position.x, jetCatAdditive.position.y, jetCatAdditive.position.z);
        yield return new WaitForSeconds(0.1f);
        jetCatAdditive.position = new Vector3(100, jetCatAdditive.position.y, jetCatAdditive.position.z);
        yield return new WaitForSeconds(0.1f);
        jetCatAdditive.position = new Vector3(jetTransform.position.x, jetCatAdditive.position.y, jetCatAdditive.position.z);
        yield return new WaitForSeconds(0.1f);
        jetCatAdditive.position = new Vector3(100, jetCatAdditive.position.y, jetCatAdditive.position.z);
    }
            
    public virtual System.Collections.IEnumerator Purr () {
        // Placed at the jet's position but 4 units lower in z, so it sits in front of or behind
        // the jet depending on the camera.
        cartoonPowCatPurr.position = new Vector3(jetTransform.position.x, jetTransform.position.y, jetTransform.position.z - 4);
        // Stopping first makes a repeated call restart the clip from the start instead of
        // continuing it.
        cartoonPowCatPurr.gameObject.animation.Stop();
        cartoonPowCatPurr.gameObject.animation.Play("pow");
        yield return new WaitForSeconds(cartoonPowCatAnimTime);
        cartoonPowCatPurr.position = new Vector3(100, cartoonPowCatPurr.position.y, cartoonPowCatPurr.position.z);
    }
            
    public virtual System.Collections.IEnumerator PowEffect () {
        cartoonPowCat.position = new Vector3(jetTransform.position.x, jetTransform.position.y, jetTransform.position.z - 4);
        cartoonPowCat.gameObject.animation.Stop();
        cartoonPowCat.gameObject.animation.Play("pow");
        yield return new WaitForSeconds(cartoonPowCatAnimTime);
        cartoonPowCat.position = new Vector3(100, cartoonPowCat.position.y, cartoonPowCat.position.z);
    }
            
    public virtual System.Collections.IEnumerator Magneto () {
        // A call while the magnet is already on does nothing, so its 10 s window is not extended.
        if (!magneto) {
            magneto = true;
            magnetoCollider.SetActive(true);
            jetPackCoinEffectMagneto.position = new Vector3(jetTransform.position.x, jetPackCoinEffectMagneto.position.y, jetPackCoinEffectMagneto.position.z);
            jetPackCoinEffectMagneto.gameObject.animation.Play("hitEffectRotate");
            yield return new WaitForSeconds(10.0f);
            magneto = false;
            magnetoCollider.SetActive(false);
            jetPackCoinEffectMagneto.position = new Vector3(100, jetPackCoinEffectMagneto.position.y, jetPackCoinEffectMagneto.position.z);
            jetPackCoinEffectMagneto.gameObject.animation.Stop();
        }
    }
            
    public virtual void SetMaxVelocityX (float maxVelocity) {
        sqrMaxVelocity = maxVelocity * maxVelocity;
    }
            
    public virtual System.Collections.IEnumerator PowerUp () {
        // With no boosts left the coroutine ends at once and changes nothing.
        if (extraBoost > 0) {
            powerUp = true;
            extraBoost -= 1;
            // Speed goes from 10 to 26 for 3 s; the swap from jetDown to jetDownExtra and the
            // faster camera smoothing last for the same span.
            jetKinematicSpeedY += 16;
            mainCameraScript.smoothTime = 0.15f;
            StartCoroutine(ShakeCamera(0.05f));
            jetDownExtra.thrustEnabled = true;
            jetDown.thrustEnabled = false;
            jetPackCoinEffectPowerUp.position = new Vector3(jetTransform.position.x, jetPackCoinEffectPowerUp.position.y, jetPackCoinEffectPowerUp.position.z);
            jetPackCoinEffectPowerUp.gameObject.animation.Play("hitEffectRotateScale");
            jetCatAdditive.gameObject.SetActive(true);
            jetCatAdditive.position = new Vector3(jetTransform.position.x, jetCatAdditive.position.y, jetCatAdditive.position.z);
            yield return new WaitForSeconds(3.0f);
            // Restores the stored default instead of subtracting 16, so the speed returns to its
            // starting value even if it changed during the boost.
            jetKinematicSpeedY = defaultJetKinematicSpeedY;
            mainCameraScript.smoothTime = 0.3f;
            jetDownExtra.thrustEnabled = false;
            jetDown.thrustEnabled = true;
            // The power-up effect and additive cat stay 0.4 s after the speed drops; powerUp
            // clears only after that, so Update cannot start another boost in between.
            yield return new WaitForSeconds(0.4f);
            jetPackCoinEffectPowerUp.gameObject.animation.Stop();
            jetPackCoinEffectPowerUp.position = new Vector3(100, jetPackCoinEffectPowerUp.position.y, jetPackCoinEffectPowerUp.position.z);
            jetCatAdditive.position = new Vector3(100, jetCatAdditive.position.y, jetCatAdditive.position.z);
            jetCatAdditive.gameObject.SetActive(false);
            powerUp = false;
        }
    }
            
    /// <summary>
    /// Turns CameraFollow's shake on for the given time, then resets the camera's x position.
    /// </summary>
    public virtual System.Collections.IEnumerator ShakeCamera (float waitShakeTime) {
        print("shake camera");
        mainCameraScript.cameraShake = true;
        yield return new WaitForSeconds(waitShakeTime);
        mainCameraScript.cameraShake = false;
        mainCameraScript.ResetCameraXPosition();
    }
            
    /// <summary>
    /// Only sets a flag; Update moves the jet a step each frame until it reaches the target lane
    /// and clears the flag.
    /// </summary>
    public virtual void LeftSwipe () {
        isLeftSwipe = true;
        LerpStarted();
    }
            
    public virtual void RightSwipe () {
        isRightSwipe = true;
        LerpStarted();
    }
            
    public virtual void LerpStarted () {
        tempTime = Time.time;
    }
            
    public virtual System.Collections.IEnumerator VerticalUpSwipe () {
        // Vertical swipes are ignored during a power-up, and one that ends during a power-up leaves
        // the speed as it is, so neither resets the boosted speed to the default partway through.
        if (!powerUp) {
            isVerticalUpSwipe = true;
            // Raises the kinematic speed from 10 to 15 for 0.5 s with the extra jet shown.
            jetKinematicSpeedY += 5;
            jetDownExtra.thrustEnabled = true;
            yield return new WaitForSeconds(0.5f);
            if (!powerUp) jetKinematicSpeedY = defaultJetKinematicSpeedY;
            jetDownExtra.thrustEnabled = false;
            isVerticalUpSwipe = false;
        }
    }
            
    public virtual System.Collections.IEnumerator VerticalDownSwipe () {
        if (!powerUp) {
            isVerticalDownSwipe = true;
            jetDown.thrustEnabled = false;
            // Lowers the kinematic speed from 10 to 5 for 0.5 s with the main jet turned off.
            jetKinematicSpeedY -= 5;
            yield return new WaitForSeconds(0.5f);
            if (!powerUp) jetKinematicSpeedY = defaultJetKinematicSpeedY;
            isVerticalDownSwipe = false;
            jetDown.thrustEnabled = true;
        }
    }
            
    public virtual void GuiUpdate () {
        // Score is the jet's height plus bonus points, made positive, e.g. y = 123.6 and
        // extraPoints = 50 give 173, shown as 0000173.
        score = (int)Mathf.Abs(jetTransform.position.y + extraPoints);
        scoreTextMesh.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("extra: ", extraBoost), " life: "), lifeNmb), " score: "), score.ToString("0000000"));
    }
            
    public virtual System.Collections.IEnumerator GuiCoinsUpdate () {
        coins++;
        coinsTextMesh.text = RuntimeServices.op_Addition("coins: ", coins);
        audio.PlayOneShot(coinPicked);
        jetPackCoinEffect.position = new Vector3(jetTransform.position.x, jetPackCoinEffect.position.y, jetPackCoinEffect.position.z);
        jetPackCoinEffect.gameObject.animation.Stop();
        jetPackCoinEffect.gameObject.animation.Play("hitEffectCoin");
        yield return new WaitForSeconds(jetPackCoinEffectAnimationTime);
        // Parks the effect only if it is not parked already.
        if (jetPackCoinEffect.position.x != 100) {
            jetPackCoinEffect.position = new Vector3(100, jetPackCoinEffect.position.y, jetPackCoinEffect.position.z);
        }
    }
            
    public virtual void Update () {
        // A finger on the power pad starts a power-up while none runs, so a held finger spends
        // one stored boost at a time.
        if (powertouchPad.IsFingerDown() && !powerUp) StartCoroutine(PowerUp());
        // Low-pass filters the accelerometer relative to zeroAc: with smooth 0.5 at 60 fps, curAc
        // moves about 3% of the way to the raw reading each frame.
        curAc = Vector3.Lerp(curAc, Input.acceleration - zeroAc, Time.deltaTime / smooth);
        // With sensitivity 20, a filtered tilt of 0.05 already reaches the full -1..1 range.
        GetAxisV = Mathf.Clamp(curAc.y * sensV, -1, 1);
        GetAxisH = Mathf.Clamp(curAc.x * sensH, -1, 1);
        GetAxisZ = Mathf.Clamp(curAc.z * sensZ, -1, 1);
        // The raw filtered x, not the clamped axis, sizes the tilt forces in the touch branch.
        float x = curAc.x;
        Vector3 velocity = rb.velocity;
        if (!touchControls) {
            if (powerUp) {
                jetDownExtra.thrustEnabled = true;
                jetDown.thrustEnabled = false;
            }
            // For x between 0 and 4, a left swipe runs here until x passes 0. From then on, the
            // branch below stops it at 0 or -4, depending on the lane it left.
            if (jetTransform.position.x >= 0) {
                if (jetTransform.position.x <= 4) {
                    if (isLeftSwipe) {
                        // Steps by Lerp(0, 4, 4·dt) = 16·dt units, e.g. about 0.27 per frame at 60
                        // fps, so a 4-unit lane change takes about 15 frames.
                        jetTransform.position = jetTransform.position - new Vector3(Mathf.Lerp(0, 4, Time.deltaTime * 4), 0, 0);
                        jetRight.thrustEnabled = true;
                        if (jetTransform.position.x <= -4) {
                            jetTransform.position = new Vector3(-4, jetTransform.position.y, jetTransform.position.z);
                            isLeftSwipe = false;
                            jetRight.thrustEnabled = false;
                        }
                    }
                    if (isRightSwipe) {
                        jetTransform.position = jetTransform.position + new Vector3(Mathf.Lerp(0, 4, Time.deltaTime * 4), 0, 0);
                        jetLeft.thrustEnabled = true;
                        // From lane 0 the jet moves right until it is clamped at 4; from lane 4 it
                        // overshoots one step and is clamped straight back, so the swipe ends in
                        // place.
                        if (jetTransform.position.x >= 4) {
                            jetTransform.position = new Vector3(4, jetTransform.position.y, jetTransform.position.z);
                            isRightSwipe = false;
                            jetLeft.thrustEnabled = false;
                        }
                    }
                }
            } else if (jetTransform.position.x >= -4) {
                if (jetTransform.position.x <= 0) {
                    if (isLeftSwipe) {
                        // A left swipe from the -4 lane is dropped without moving.
                        if (currentXposition != -4) {
                            jetTransform.position = jetTransform.position - new Vector3(Mathf.Lerp(0, 4, Time.deltaTime * 4), 0, 0);
                            jetRight.thrustEnabled = true;
                        }
                        else isLeftSwipe = false;
                        // A left swipe that started in lane 4 stops at 0, and one that started in
                        // lane 0 continues to -4.
                        if (jetTransform.position.x <= 0 && currentXposition == 4) {
                            jetTransform.position = new Vector3(0, jetTransform.position.y, jetTransform.position.z);
                            isLeftSwipe = false;
                            jetRight.thrustEnabled = false;
                        }
                        if (jetTransform.position.x <= -4 && currentXposition == 0) {
                            jetTransform.position = new Vector3(-4, jetTransform.position.y, jetTransform.position.z);
                            isLeftSwipe = false;
                            jetRight.thrustEnabled = false;
                        }
                    }
                    if (isRightSwipe) {
                        jetTransform.position = jetTransform.position + new Vector3(Mathf.Lerp(0, 4, Time.deltaTime * 4), 0, 0);
                        jetLeft.thrustEnabled = true;
                        // From the left lane, a right swipe stops at 0, one lane over.
                        if (jetTransform.position.x >= 0) {
                            jetTransform.position = new Vector3(0, jetTransform.position.y, jetTransform.position.z);
                            isRightSwipe = false;
                            jetLeft.thrustEnabled = false;
                        }
                    }
                }
            }
            // Climbs jetKinematicSpeedY·dt per frame, e.g. 10 × 1/60 ≈ 0.17 units.
            jetTransform.position = jetTransform.position + new Vector3(0, Time.deltaTime * jetKinematicSpeedY, 0);
            jetDown.thrustEnabled = true;
            // Lane changes end by snapping to exactly 0, -4 or 4, so these exact comparisons match
            // once a swipe completes.
            if (!isLeftSwipe && !isRightSwipe) {
                if (jetTransform.position.x == 0) currentXposition = 0;
                else if (jetTransform.position.x == -4) currentXposition = -4;
                else if (jetTransform.position.x == 4) currentXposition = 4;
            }
        }
        else {
            // Priority order is power-up, up swipe, down swipe, then idle. During a horizontal
            // swipe none of these branches runs, so the multiplier keeps the value from the last
            // frame that set one.
            if (powerUp) {
                jetDownForceMultiplier = 16f;
                jetDownExtra.thrustEnabled = true;
                jetDown.thrustEnabled = false;
            }
            else if (isVerticalUpSwipe) {
                jetDownForceMultiplier = 16f;
                jetDownExtra.thrustEnabled = true;
                jetDown.thrustEnabled = false;
            }
            else if (isVerticalDownSwipe) {
                jetDownForceMultiplier = 0.5f;
                jetDownExtra.thrustEnabled = false;
                jetDown.thrustEnabled = false;
            }
            else if (!isLeftSwipe && !isRightSwipe && !isVerticalUpSwipe && !isVerticalDownSwipe && !powerUp) {
                jetDownForceMultiplier = 6f;
                jetDownExtra.thrustEnabled = false;
                jetDown.thrustEnabled = false;
                // Idle thrust drops from 6 to 0.8 once the jet drifts beyond 4.7 units to either
                // side.
                if (jetTransform.position.x < -4.7f) jetDownForceMultiplier = 0.8f;
                if (jetTransform.position.x > 4.7f) jetDownForceMultiplier = 0.8f;
            }
            // The upward impulse is scaled by dt, so the push per second stays the same at any
            // frame rate: thrustPower × multiplier each second.
            transform.rigidbody.AddForce(Vector3.up * jetDown.thrustPower * jetDownForceMultiplier * Time.deltaTime, ForceMode.Impulse);
            // Caps the climb at maxVelocityYtouch (10) after the impulse, keeping the sideways and
            // depth velocity.
            if (this.rigidbody.velocity.y > maxVelocityYtouch) this.rigidbody.velocity = new Vector3(this.rigidbody.velocity.x, maxVelocityYtouch, this.rigidbody.velocity.z);
            jetDown.thrustEnabled = true;
            if (GetAxisH < -0.1f || isLeftSwipe) {
                // A swipe gives a fixed impulse of thrustPower × 2 × 10 × dt; tilt without a swipe
                // uses the force computed below, which grows with the square of the tilt.
                if (isLeftSwipe) transform.rigidbody.AddForce(-Vector3.right * jetRight.thrustPower * jetLeftRightForceMultiplier * 10f * Time.deltaTime, ForceMode.Impulse);
                else {
                    float leftForce = jetRight.thrustPower * Mathf.Abs(x * x) * 800 * Time.deltaTime;
                    transform.rigidbody.AddForce(-Vector3.right * Mathf.Clamp(leftForce, leftForce, 60), ForceMode.Impulse);
                }
                if (this.rigidbody.velocity.x < minVelocityX) this.rigidbody.velocity = new Vector3(minVelocityX, this.rigidbody.velocity.y, this.rigidbody.velocity.z);
                else rb.drag = 5.0f;
                jetRight.thrustEnabled = true;
            } else jetRight.thrustEnabled = false;
            if (GetAxisH > 0.1f || isRightSwipe) {
                if (isRightSwipe) transform.rigidbody.AddForce(Vector3.right * jetLeft.thrustPower * jetLeftRightForceMultiplier * 10f * Time.deltaTime, ForceMode.Impulse);
                else {
                    float rightForce = jetLeft.thrustPower * Mathf.Abs(x * x) * 800 * Time.deltaTime;
                    // The tilt impulse is held between 30 and 80, e.g. thrustPower 10, x = 0.1 and
                    // dt = 1/60 give about 1.3, raised to 30.
                    float clampedRightForce = Mathf.Clamp(rightForce, 30, 80);
                    transform.rigidbody.AddForce(Vector3.right * clampedRightForce, ForceMode.Impulse);
                }
                // Caps rightward speed at maxVelocityX (1).
                if (this.rigidbody.velocity.x > maxVelocityX) this.rigidbody.velocity = new Vector3(maxVelocityX, this.rigidbody.velocity.y, this.rigidbody.velocity.z);
                jetLeft.thrustEnabled = true;
            } else jetLeft.thrustEnabled = false;
        }
    }
            
    public virtual void OnCollisionEnter (Collision collision) {
        // Collision volume scales with the impact, capped at 10: a summed impact force of 4 plays
        // at 40% of the source volume, and 10 or more at full volume.
        float volume = audio.volume * Mathf.Min(10f, collision.impactForceSum.magnitude) / 10f;
        audio.PlayOneShot(audio.clip, volume);
    }    
}
