/*
 * Turns screen touches into eagle flaps. A frame with no touches clears isTouch and re-arms
 * canTouch. While canTouch is set, every touch in the frame is checked: a Began touch starts
 * FlappyEagleScript.Taped and sets isTouch. A tap count of 1 clears canTouch, so later frames skip
 * the loop until all fingers lift or a touch ends or is cancelled.
 */
using UnityEngine;

[System.Serializable]
public class FlappyTouchControls : MonoBehaviour
{
    float fingerStartTime;
    Vector2 fingerStartPos;
    bool isSwipe;
    public bool isTouch;
    public bool isMoving;
    public bool canTouch;
    float minSwipeDist;
    float maxSwipeTime;
    public bool isVerticalDownSwipe;
    public bool isVerticalUpSwipe;
    public FlappyEagleScript flappyEagleScript;

    public FlappyTouchControls()
    {
        fingerStartPos = Vector2.zero;
        // canTouch starts set, so the first touch is accepted; minSwipeDist is 50 and maxSwipeTime
        // 0.7.
        canTouch = true;
        minSwipeDist = 50f;
        maxSwipeTime = .7f;
    }

    public virtual void Awake()
    {
    }

    public virtual void Update()
    {
        if ((Input.touchCount == 0))
        {
            isTouch = false;
            canTouch = true;
        }
        else
        {
            if (((Input.touchCount > 0)))
            {
                if ((canTouch))
                {
                    var i = 0;
                    var touches = Input.touches;
                    for (var count = touches.Length; i < count; i++)
                    {
                        Touch touch = touches[i];
                        // Clearing canTouch does not stop this loop, so a Began touch in the same
                        // frame still flaps; the flag only blocks the following frames.
                        if (((touch.tapCount == 1)))
                        {
                            print("1 tapCount");
                            canTouch = false;
                        }
                        if ((touch.phase == TouchPhase.Began))
                        {
                            StartCoroutine(flappyEagleScript.Taped());
                            isTouch = true;
                        }
                        else
                        {
                            if ((touch.phase == TouchPhase.Canceled))
                            {
                                isTouch = false;
                                canTouch = true;
                            }
                            else
                            {
                                // An Ended touch re-arms input but leaves isTouch set; isTouch
                                // clears only on a cancel or when no fingers remain.
                                if ((touch.phase == TouchPhase.Ended))
                                {
                                    canTouch = true;
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    public virtual void Main()
    {
    }
}
