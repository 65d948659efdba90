/*
 * Scrolls two wall pieces upward at floorSpeed (8) local units per second and returns them to
 * marker positions. Awake looks the walls up by path, while the three marker transforms are set in
 * the inspector. When wall 1's local Y reaches the end marker's Y, both walls go back to their own
 * start markers' Y. Separately, when wall 2's world X reaches the end marker's X, each wall takes
 * the other's start marker X.
 */
using UnityEngine;

[System.Serializable]
public class ScrolingFloor : MonoBehaviour
{
    public Transform wallComplete;
    public Transform wallLeft1;
    public Transform wallLeft2;
    public Transform wallLeft1StartPos;
    public Transform wallLeft2StartPos;
    public Transform wallLeft2EndPos;
    int floorSpeed;

    public ScrolingFloor()
    {
        floorSpeed = 8;
    }

    public virtual void Awake()
    {
        wallLeft1 = GameObject.Find("Floor/WallLEFT1").GetComponent(typeof(Transform)) as Transform;
        wallLeft2 = GameObject.Find("Floor/WallLEFT2").GetComponent(typeof(Transform)) as Transform;
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        wallLeft1.localPosition = (wallLeft1.localPosition + new Vector3(0, Time.deltaTime * floorSpeed, 0));
        wallLeft2.localPosition = (wallLeft2.localPosition + new Vector3(0, Time.deltaTime * floorSpeed, 0));
        // !(a < b) fires once wall 1 is at or past the end marker, so the reset happens on the
        // crossing frame and discards the overshoot.
        if ((!(wallLeft1.localPosition.y < wallLeft2EndPos.localPosition.y)))
        {
            var wallLeftPosition = wallLeft1.localPosition;
            wallLeftPosition.y = wallLeft1StartPos.localPosition.y;
            wallLeft1.localPosition = wallLeftPosition;
            var wallLeftPosition2 = wallLeft2.localPosition;
            wallLeftPosition2.y = wallLeft2StartPos.localPosition.y;
            wallLeft2.localPosition = wallLeftPosition2;
        }
        // This test uses world X while the walls move along local Y, and it crosses the markers:
        // wall 2 gets wall 1's start X and wall 1 gets wall 2's.
        if ((!(wallLeft2.position.x > wallLeft2EndPos.position.x)))
        {
            var wallLeftPosition2 = wallLeft2.position;
            wallLeftPosition2.x = wallLeft1StartPos.position.x;
            wallLeft2.position = wallLeftPosition2;
            var wallLeftPosition = wallLeft1.position;
            wallLeftPosition.x = wallLeft2StartPos.position.x;
            wallLeft1.position = wallLeftPosition;
        }
    }

    public virtual void Main()
    {
    }
}
