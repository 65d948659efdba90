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
        // Both walls reset together when wall 1 reaches the end marker's y, which keeps the gap
        // between them constant.
        if ((!(wallLeft1.localPosition.y < wallLeft2EndPos.localPosition.y)))
        {
            var theWallLeft1StartPosY = wallLeft1StartPos.localPosition.y;
            var wallLeftPosition = wallLeft1.localPosition;
            wallLeftPosition.y = theWallLeft1StartPosY;
            wallLeft1.localPosition = wallLeftPosition;
            var theWallLeft2StartPosY = wallLeft2StartPos.localPosition.y;
            var wallLeftPosition2 = wallLeft2.localPosition;
            wallLeftPosition2.y = theWallLeft2StartPosY;
            wallLeft2.localPosition = wallLeftPosition2;
        }
        // This check uses world x, not local y. When wall 2 is at the end marker's x or left of
        // it, the two walls swap start positions.
        if ((!(wallLeft2.position.x > wallLeft2EndPos.position.x)))
        {
            var theWallLeft1StartPosX = wallLeft1StartPos.position.x;
            var wallLeftPosition4 = wallLeft2.position;
            wallLeftPosition4.x = theWallLeft1StartPosX;
            wallLeft2.position = wallLeftPosition4;
            var theWallLeft2StartPosX = wallLeft2StartPos.position.x;
            var wallLeftPosition6 = wallLeft1.position;
            wallLeftPosition6.x = theWallLeft2StartPosX;
            wallLeft1.position = wallLeftPosition6;
        }
    }

    public virtual void Main()
    {
    }
}
