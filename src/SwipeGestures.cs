/*
 * Turns finished touches into swipe calls on the PlayerControllerJS it is given. Each frame Update
 * scans every touch: Began records a start time and position, Canceled drops the pending swipe,
 * and Ended tests time and distance. A passing touch calls RightSwipe or LeftSwipe, or starts the
 * up or down coroutine on this component. All touches share one start record, so a second finger
 * that begins overwrites the first finger's start. playerControllerScript must be set before a
 * swipe ends.
 */
using UnityEngine;

[System.Serializable]
public class SwipeGestures : MonoBehaviour
{
    float fingerStartTime;
    Vector2 fingerStartPos;
    bool isSwipe;
    float minSwipeDist;
    float maxSwipeTime;
    public PlayerControllerJS playerControllerScript;

    /// <summary>
    /// A swipe must cover more than 50 screen pixels within less than 0.7 seconds.
    /// </summary>
    public SwipeGestures()
    {
        fingerStartPos = Vector2.zero;
        minSwipeDist = 50f;
        maxSwipeTime = .7f;
    }

    public virtual void Update()
    {
        var touches = Input.touches;
        for (var i = 0; i < touches.Length; i++)
        {
            Touch t = touches[i];
            if ((t.phase == TouchPhase.Began))
            {
                isSwipe = true;
                fingerStartTime = Time.time;
                fingerStartPos = t.position;
            }
            else
            {
                if ((t.phase == TouchPhase.Canceled))
                {
                    isSwipe = false;
                }
                else
                {
                    // A swipe is a touch that ends within maxSwipeTime, more than minSwipeDist
                    // from where it began; its longer axis gives the direction.
                    if ((t.phase == TouchPhase.Ended) && isSwipe)
                    {
                        // Clearing the flag makes each touch count at most once.
                        isSwipe = false;
                        var swipe = t.position - fingerStartPos;
                        // For a touch from (100, 100) to (180, 130) in 0.3 s, the swipe is (80,
                        // 30) with magnitude about 85.4, which is over 50. Since |80| > |30| and x
                        // > 0, RightSwipe is called. Exact ties on time or distance fail the test.
                        if (((Time.time - fingerStartTime) < maxSwipeTime) && (swipe.magnitude > minSwipeDist))
                        {
                            // When |x| equals |y|, the swipe is treated as vertical.
                            if ((Mathf.Abs(swipe.x) > Mathf.Abs(swipe.y)))
                            {
                                if ((swipe.x > 0))
                                {
                                    playerControllerScript.RightSwipe();
                                }
                                else
                                {
                                    playerControllerScript.LeftSwipe();
                                }
                            }
                            else
                            {
                                if ((swipe.y > 0))
                                {
                                    // The vertical coroutines run on this component rather than on
                                    // the controller.
                                    StartCoroutine(playerControllerScript.VerticalUpSwipe());
                                }
                                else
                                {
                                    StartCoroutine(playerControllerScript.VerticalDownSwipe());
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
