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
    /// <summary>
    /// Exactly one of mountain1isRight and mountain2isRight is expected to be true. They mark which
    /// plane is currently the trailing one on the right.
    /// </summary>
    bool mountain1isRight;
    bool mountain2isRight;

    public MountainPlane()
    {
        floorSpeed = 2;
        mountain1StartPosX = -30.69197f;
        mountain2StartPosX = 30.69198f;
        canMountain1 = true;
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
            // Once plane 2 has moved to the left start x or past it, plane 1 jumps to the right
            // start and plane 2 snaps to the left start, which drops any overshoot.
            if ((!(mountainPlain2.localPosition.x > mountain1StartPosX) && canMountain1))
            {
                mountain2isRight = false;
                mountain1isRight = true;
                var theMountain2StartPosX = mountain2StartPosX;
                var mountainPlainPosition = mountainPlain1.localPosition;
                mountainPlainPosition.x = theMountain2StartPosX;
                mountainPlain1.localPosition = mountainPlainPosition;
                var theMountain1StartPosX = mountain1StartPosX;
                var mountainPlainPosition2 = mountainPlain2.localPosition;
                mountainPlainPosition2.x = theMountain1StartPosX;
                mountainPlain2.localPosition = mountainPlainPosition2;
                canMountain1 = false;
                canMountain2 = true;
            }
            else
            {
                // The canMountain flags alternate, so each wrap branch runs only once per cycle
                // and a plane is not wrapped again in the frames that follow.
                if ((!(mountainPlain1.localPosition.x > mountain2StartPosX) && canMountain2 && mountain2isRight))
                {
                    canMountain2 = false;
                    canMountain1 = true;
                    var theMountain1StartPosX2 = mountain1StartPosX;
                    var mountainPlainPosition4 = mountainPlain2.localPosition;
                    mountainPlainPosition4.x = theMountain1StartPosX2;
                    mountainPlain2.localPosition = mountainPlainPosition4;
                    mountain2isRight = false;
                    mountain1isRight = true;
                }
            }
        }
        else
        {
            if ((mountain1isRight))
            {
                if ((!(mountainPlain1.localPosition.x > mountain1StartPosX) && canMountain2))
                {
                    var theMountain2StartPosX3 = mountain2StartPosX;
                    var mountainPlainPosition6 = mountainPlain2.localPosition;
                    mountainPlainPosition6.x = theMountain2StartPosX3;
                    mountainPlain2.localPosition = mountainPlainPosition6;
                    mountain1isRight = false;
                    mountain2isRight = true;
                    canMountain2 = false;
                    canMountain1 = true;
                }
                else
                {
                    if ((!(mountainPlain2.localPosition.x > mountain2StartPosX) && canMountain1 && mountain1isRight))
                    {
                        var theMountain2StartPosX2 = mountain2StartPosX;
                        var mountainPlainPosition8 = mountainPlain1.localPosition;
                        mountainPlainPosition8.x = theMountain2StartPosX2;
                        mountainPlain1.localPosition = mountainPlainPosition8;
                        mountain1isRight = false;
                        mountain2isRight = true;
                    }
                }
            }
        }
        // Movement is applied after the wrap check, so a wrapped plane has already moved one
        // frame's step when it is drawn.
        mountainPlain1.localPosition = (mountainPlain1.localPosition + new Vector3(-Time.deltaTime * floorSpeed, 0, 0));
        mountainPlain2.localPosition = (mountainPlain2.localPosition + new Vector3(-Time.deltaTime * floorSpeed, 0, 0));
    }

    public virtual void Main()
    {
    }
}
