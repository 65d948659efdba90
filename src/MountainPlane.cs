/*
 * Scrolls two mountain planes left at floorSpeed units per second and leapfrogs them to make an
 * endless backdrop. The two start X values, about -30.69 and +30.69, act as a left slot and a
 * right slot about 61.38 units apart. mountain1isRight and mountain2isRight record which plane is
 * currently on the right, and canMountain1 and canMountain2 choose which jump may fire next.
 * Update checks positions first and moves both planes afterwards, so a plane that was repositioned
 * still advances in that frame.
 */
using UnityEngine;

[System.Serializable]
public class MountainPlane : MonoBehaviour
{
    public Transform mountainPlain1;
    public Transform mountainPlain2;
    int floorSpeed;
    float mountain1StartPosX;
    float mountain2StartPosX;
    bool canMountain1;
    bool canMountain2;
    bool mountain1isRight;
    bool mountain2isRight;

    public MountainPlane()
    {
        floorSpeed = 2;
        mountain1StartPosX = -30.69197f;
        mountain2StartPosX = 30.69198f;
        canMountain1 = true;
        // Starts with plane 2 on the right and only the plane-1 jump armed.
        mountain2isRight = true;
    }

    public virtual void Start()
    {
        mountainPlain1 = GameObject.Find("MountainPlane/mountainsplane1").GetComponent(typeof(Transform)) as Transform;
        mountainPlain2 = GameObject.Find("MountainPlane/mountainsplane2").GetComponent(typeof(Transform)) as Transform;
    }

    public virtual void Update()
    {
        if ((mountain2isRight))
        {
            // When plane 2 reaches the left slot (x at or below -30.69), plane 1 moves to the
            // right slot and plane 2 is snapped to exactly -30.69, which drops any overshoot from
            // the frame step. At floorSpeed 2, a plane crosses the 61.38 units between slots in
            // about 30.7 s.
            if ((!(mountainPlain2.localPosition.x > mountain1StartPosX) && canMountain1))
            {
                mountain2isRight = false;
                mountain1isRight = true;
                var mountainPlainPosition = mountainPlain1.localPosition;
                mountainPlainPosition.x = mountain2StartPosX;
                mountainPlain1.localPosition = mountainPlainPosition;
                var mountainPlainPosition2 = mountainPlain2.localPosition;
                mountainPlainPosition2.x = mountain1StartPosX;
                mountainPlain2.localPosition = mountainPlainPosition2;
                canMountain1 = false;
                canMountain2 = true;
            }
            else
            {
                if ((!(mountainPlain1.localPosition.x > mountain2StartPosX) && canMountain2 && mountain2isRight))
                {
                    canMountain2 = false;
                    canMountain1 = true;
                    var mountainPlainPosition2 = mountainPlain2.localPosition;
                    mountainPlainPosition2.x = mountain1StartPosX;
                    mountainPlain2.localPosition = mountainPlainPosition2;
                    mountain2isRight = false;
                    mountain1isRight = true;
                }
            }
        }
        else
        {
            if ((mountain1isRight))
            {
                // This is the mirror case: when plane 1 reaches the left slot, plane 2 goes to the
                // right slot and the flags flip back, so the two planes take turns.
                if ((!(mountainPlain1.localPosition.x > mountain1StartPosX) && canMountain2))
                {
                    var mountainPlainPosition2 = mountainPlain2.localPosition;
                    mountainPlainPosition2.x = mountain2StartPosX;
                    mountainPlain2.localPosition = mountainPlainPosition2;
                    mountain1isRight = false;
                    mountain2isRight = true;
                    canMountain2 = false;
                    canMountain1 = true;
                }
                else
                {
                    if ((!(mountainPlain2.localPosition.x > mountain2StartPosX) && canMountain1 && mountain1isRight))
                    {
                        var mountainPlainPosition = mountainPlain1.localPosition;
                        mountainPlainPosition.x = mountain2StartPosX;
                        mountainPlain1.localPosition = mountainPlainPosition;
                        mountain1isRight = false;
                        mountain2isRight = true;
                    }
                }
            }
        }
        // Scaling by Time.deltaTime keeps the speed independent of frame rate and halts the scroll
        // while the time scale is 0.
        mountainPlain1.localPosition = (mountainPlain1.localPosition + new Vector3(-Time.deltaTime * floorSpeed, 0, 0));
        mountainPlain2.localPosition = (mountainPlain2.localPosition + new Vector3(-Time.deltaTime * floorSpeed, 0, 0));
    }

    public virtual void Main()
    {
    }
}
