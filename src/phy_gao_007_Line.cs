/*
 * Runs a hinge-joint motor that reverses every 3 seconds and switches off after two reversals,
 * then stops the board's rigidbody. While phy_gao_007_Board.instance.isHang is set, it aims lineUp
 * at a point on the board; otherwise it resets the parent's rotation each frame. Its trigger
 * callbacks swap the material on touched colliders: a matching collider inside a narrow x window
 * and y band gets gaoliangKong and its isGaoLiang flag, and reverts to blackKong or redKong when
 * outside those limits or on exit. The static phy_gao_007_Kong.isAlreadyGaoliang gates marking,
 * and all trigger work is skipped while isHang or phy_gao_007.instance.isDaKong is set.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using vJiGl01UUJfXfNWas3;

public partial class phy_gao_007_Line : MonoBehaviour
{
    /// <summary>
    /// JointMotor is a struct, so this is a copy; edits reach the joint only when it is assigned
    /// back to hingeJoint.motor.
    /// </summary>
    private JointMotor hingeJointMotor;
    private HingeJoint hingeJoint;
    /// <summary>
    /// Seconds since the last reversal; reset to 0 at each reversal.
    /// </summary>
    private float motorTime;
    /// <summary>
    /// Reversals in the current motor run; reset to 0 when the motor is switched off.
    /// </summary>
    private int count;
    /// <summary>
    /// Fraction of the way along the offset from the board's first child towards hangKongTra, used
    /// for finalPos.
    /// </summary>
    public float biLi;
    public Transform lineUp;
    Vector3 centerPos, centerLocalPos, kongLocalPos, kongcenterLocalPos, zhuanHuanPos, finalPos;
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Start()
    {
        // Overwrites any inspector value of biLi with 0.55.
        biLi = 0.55f; hingeJoint = GetComponent<HingeJoint>();
        hingeJointMotor = hingeJoint.motor;
    }
    //挂上的情况下，马达来回摆动两次后停止；不在挂上的情况下恢复线的朝向
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Update()
    {
        //驱动器运行中
        if (hingeJoint.useMotor)
        {
            motorTime += Time.deltaTime;
            // Example: with targetVelocity v, the joint turns at v for 3 s, then at -v for 3 s,
            // and at 6 s the motor is switched off.
            if (motorTime >= 3)
            {
                count++;
                // Because the stored copy is negated twice per run, the next run starts with its
                // original sign.
                hingeJointMotor.targetVelocity *= -1;
                hingeJoint.motor = hingeJointMotor;
                motorTime = 0;
                if (count >= 2)
                {
                    count = 0;
                    hingeJoint.useMotor = false;
                    // Clears the board's velocities, so it does not keep moving once the motor
                    // stops.
                    phy_gao_007_Board.instance.rigid.velocity = Vector3.zero;
                    phy_gao_007_Board.instance.rigid.angularVelocity = Vector3.zero;
                }
            }
        }
        //挂上
        if (phy_gao_007_Board.instance.isHang)
        {
            centerPos = phy_gao_007.instance.boardTra.GetChild(0).position;
            centerLocalPos = phy_gao_007.instance.boardTra.GetChild(0).localPosition;
            kongLocalPos = phy_gao_007_Board.instance.hangKongTra.localPosition;
            kongcenterLocalPos = (phy_gao_007_Board.instance.hangKongTra.localPosition - phy_gao_007.instance.boardTra.GetChild(0).localPosition);
            zhuanHuanPos = phy_gao_007.instance.boardTra.TransformDirection(phy_gao_007_Board.instance.hangKongTra.localPosition - phy_gao_007.instance.boardTra.GetChild(0).localPosition);
            // Adds biLi times the board-rotated offset to the first child's world position.
            // TransformDirection applies only rotation, not scale. Example: an offset of (0,-1,0)
            // on an unrotated board gives a point 0.55 below the child.
            finalPos = phy_gao_007.instance.boardTra.GetChild(0).position + biLi * phy_gao_007.instance.boardTra.TransformDirection(phy_gao_007_Board.instance.hangKongTra.localPosition - phy_gao_007.instance.boardTra.GetChild(0).localPosition);
            // Unity reports Euler angles in [0,360), so the line is aimed only for a y angle
            // strictly between 80 and 300; values such as 10 or 330 leave it unchanged.
            if (phy_gao_007_Board.instance.transform.localEulerAngles.y < 300 && phy_gao_007_Board.instance.transform.localEulerAngles.y > 80)
            {
                // The target keeps lineUp's own z, so the line turns only within its x-y plane.
                lineUp.LookAt(new Vector3(finalPos.x, finalPos.y, lineUp.position.z), Vector3.forward);
            }
        }
        else
        {
            // Runs every frame while not hung, so the parent cannot hold any other rotation.
            transform.parent.transform.rotation = Quaternion.Euler(90, 0, 0);
        }
    }
    #region//碰撞块的设置
    /// <summary>
    /// 碰撞块的碰撞设置
    /// </summary>
    /// <param name="other"></param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnTriggerEnter(Collider other)
    {
        // Only the x part of this offset is tested below.
        Vector3 dir = transform.position - other.transform.position;
        // The first branch matches colliders by tag and the second by the name returned by
        // DyyVDbaRvM1YfIq9il.KX0HrYNeb(41772). Both need a visible renderer.
        if (other.tag == "phy_gao_007_Kong" && other.GetComponent<MeshRenderer>().enabled && !phy_gao_007_Board.instance.isHang && !phy_gao_007.instance.isDaKong)
        {
            // The collider counts as aligned when it is within 0.008 in x and its world y is
            // strictly between 0.5 and 0.54.
            if ((dir.x > -0.008f && dir.x < 0.008f) && other.transform.position.y > 0.5f && other.transform.position.y < 0.54f)
            {
                // While the static flag is set, this code marks no other collider.
                if (!phy_gao_007_Kong.isAlreadyGaoliang)
                {
                    other.GetComponent<MeshRenderer>().material = phy_gao_007.instance.gaoliangKong;
                    other.GetComponent<phy_gao_007_Kong>().isGaoLiang = true;
                    phy_gao_007_Kong.isAlreadyGaoliang = true;
                }
            }
            else if (other.GetComponent<phy_gao_007_Kong>().isGaoLiang)
            {
                // Unmarking here resets to blackKong and clears the static flag, so another
                // collider can be marked.
                other.GetComponent<MeshRenderer>().material = phy_gao_007.instance.blackKong;
                other.GetComponent<phy_gao_007_Kong>().isGaoLiang = false;
                phy_gao_007_Kong.isAlreadyGaoliang = false;
            }
        }
        else if (other.name == DyyVDbaRvM1YfIq9il.KX0HrYNeb(41772) && other.GetComponent<MeshRenderer>().enabled && !phy_gao_007_Board.instance.isHang && !phy_gao_007.instance.isDaKong)
        {
            // The name-matched case uses a narrower x window (0.005) but a wider y band (0.47 to
            // 0.57).
            if ((dir.x > -0.005f && dir.x < 0.005f) && other.transform.position.y > 0.47f && other.transform.position.y < 0.57f)
            {
                if (!phy_gao_007_Kong.isAlreadyGaoliang)
                {
                    other.GetComponent<MeshRenderer>().material = phy_gao_007.instance.gaoliangKong;
                    other.GetComponent<phy_gao_007_Kong>().isGaoLiang = true;
                    phy_gao_007_Kong.isAlreadyGaoliang = true;
                }
            }
            else if (other.GetComponent<phy_gao_007_Kong>().isGaoLiang)
            {
                // Name-matched colliders revert to redKong rather than blackKong.
                other.GetComponent<MeshRenderer>().material = phy_gao_007.instance.redKong;
                other.GetComponent<phy_gao_007_Kong>().isGaoLiang = false;
                phy_gao_007_Kong.isAlreadyGaoliang = false;
            }
        }
    }

    /// <summary>
    /// 碰撞过程中
    /// </summary>
    /// <param name="other"></param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnTriggerStay(Collider other)
    {
        // These checks repeat on each physics step while overlapping, so a collider is marked or
        // unmarked as it moves into or out of the window.
        Vector3 dir = transform.position - other.transform.position;
        if (other.tag == "phy_gao_007_Kong" && other.GetComponent<MeshRenderer>().enabled && !phy_gao_007_Board.instance.isHang && !phy_gao_007.instance.isDaKong)
        {
            if ((dir.x > -0.008f && dir.x < 0.008f) && other.transform.position.y > 0.5f && other.transform.position.y < 0.54f)
            {
                if (!phy_gao_007_Kong.isAlreadyGaoliang)
                {
                    other.GetComponent<MeshRenderer>().material = phy_gao_007.instance.gaoliangKong;
                    other.GetComponent<phy_gao_007_Kong>().isGaoLiang = true;
                    phy_gao_007_Kong.isAlreadyGaoliang = true;
                }
            }
            else if (other.GetComponent<phy_gao_007_Kong>().isGaoLiang)
            {
                other.GetComponent<MeshRenderer>().material = phy_gao_007.instance.blackKong;
                other.GetComponent<phy_gao_007_Kong>().isGaoLiang = false;
                phy_gao_007_Kong.isAlreadyGaoliang = false;
            }
        }
        else if (other.name == DyyVDbaRvM1YfIq9il.KX0HrYNeb(41772) && other.GetComponent<MeshRenderer>().enabled && !phy_gao_007_Board.instance.isHang && !phy_gao_007.instance.isDaKong)
        {
            if ((dir.x > -0.005f && dir.x < 0.005f) && other.transform.position.y > 0.47f && other.transform.position.y < 0.57f)
            {
                if (!phy_gao_007_Kong.isAlreadyGaoliang)
                {
                    other.GetComponent<MeshRenderer>().material = phy_gao_007.instance.gaoliangKong;
                    other.GetComponent<phy_gao_007_Kong>().isGaoLiang = true;
                    phy_gao_007_Kong.isAlreadyGaoliang = true;
                }
            }
            else if (other.GetComponent<phy_gao_007_Kong>().isGaoLiang)
            {
                other.GetComponent<MeshRenderer>().material = phy_gao_007.instance.redKong;
                other.GetComponent<phy_gao_007_Kong>().isGaoLiang = false;
                phy_gao_007_Kong.isAlreadyGaoliang = false;
            }
        }
    }

    /// <summary>
    /// 碰撞方块后离开
    /// </summary>
    /// <param name="other"></param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnTriggerExit(Collider other)
    {
        Vector3 dir = transform.position - other.transform.position;
        if (other.tag == "phy_gao_007_Kong" && other.GetComponent<MeshRenderer>().enabled && !phy_gao_007_Board.instance.isHang && !phy_gao_007.instance.isDaKong)
        {
            // On exit, a tagged collider keeps its mark if it is still within 0.008 in x and its y
            // is strictly between 0.51 and 0.53.
            if ((dir.x > -0.008f && dir.x < 0.008f) && other.transform.position.y > 0.51f && other.transform.position.y < 0.53f)
            {
                return;
            }
            if (other.GetComponent<phy_gao_007_Kong>().isGaoLiang)
            {
                other.GetComponent<MeshRenderer>().material = phy_gao_007.instance.blackKong;
                other.GetComponent<phy_gao_007_Kong>().isGaoLiang = false;
                phy_gao_007_Kong.isAlreadyGaoliang = false;
            }
        }
        else if (other.name == DyyVDbaRvM1YfIq9il.KX0HrYNeb(41772) && other.GetComponent<MeshRenderer>().enabled && !phy_gao_007_Board.instance.isHang && !phy_gao_007.instance.isDaKong)
        {
            // Name-matched colliders get no position check on exit; any mark is cleared.
            if (other.GetComponent<phy_gao_007_Kong>().isGaoLiang)
            {
                other.GetComponent<MeshRenderer>().material = phy_gao_007.instance.redKong;
                other.GetComponent<phy_gao_007_Kong>().isGaoLiang = false;
                phy_gao_007_Kong.isAlreadyGaoliang = false;
            }
        }
    }
    #endregion
}
