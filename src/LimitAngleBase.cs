/*
 * Resets a ragdoll pose. NormalState sets the Z angles of four transforms and rewrites each hinge
 * joint's angle limits from a flat list of min/max pairs.
 */
using UnityEngine;

public class LimitAngleBase : MonoBehaviour
{
    public Vector3 ArmPlayerTopRightRotation;
    public Vector3 ArmPlayerTopLeftRotation;
    public Vector3 legsRightPlayerRotation;
    public Vector3 legsLeftPlayerRotation;
    // Start is called before the first frame update
    void Start()
    {

    }

    /// <summary>
    /// Joint i takes min from _ListLimit[2i] and max from [2i+1]. Three joints need six values;
    /// joint 1 reads entries 2 and 3. _PlayerTranForm needs at least four entries.
    /// </summary>
    public void NormalState(ref Transform[] _PlayerTranForm,ref HingeJoint2D[] _ListHighJoin2d, float[] _ListLimit)
    {
        _PlayerTranForm[0].transform.eulerAngles = new Vector3(0, 0, 0);
        _PlayerTranForm[1].transform.eulerAngles = new Vector3(0, 0, 25);
        _PlayerTranForm[2].transform.eulerAngles = new Vector3(0, 0, -20);
        _PlayerTranForm[3].transform.eulerAngles = new Vector3(0, 0, 0);
        int limitIndex = 0;

        for (int i = 0; i < _ListHighJoin2d.Length; i++)
        {
         JointAngleLimits2D   highJoin = new JointAngleLimits2D();

            highJoin.min = _ListLimit[limitIndex];
            highJoin.max = _ListLimit[limitIndex + 1];
            _ListHighJoin2d[i].limits = highJoin;
            limitIndex += 2;

        }
    }
    public void JumpStateOne()
    {
    
    }
}
