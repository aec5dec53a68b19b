/*
 * Picks which of two marker spheres the wire should aim at and turns the wire toward or away from
 * the insertion point when it touches a small sphere. Start looks up every marker by scene name
 * and then picks the current markers. OnTriggerEnter picks them again from the heights of three CT
 * objects on the shared phy_gao_037 component, then turns DaoXianUp. Both methods need
 * Instance037.instance to be set up, which its Awake does.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class DaoXianObjColliderCtrl : MonoBehaviour {

    GameObject RightSphereZ, RightSphereF;
    GameObject MidSphereZ, MidSphereF;
    GameObject LeftSphereZ, LeftSphereF;
    GameObject DaoXianUp;
    public GameObject MostBigZ;
    public GameObject MostSmallZ;
    GameObject Obj, DaoXian;
    void Start()
    {
        // The lookups below go by exact scene name, so renaming one of these objects leaves its
        // field null.
        Obj = GameObject.Find("OBJ");//插入点位置

        RightSphereZ = GameObject.Find("SphereObjRight_Z");//定义探测左右中的左左 用于模拟最小边点 --- 原理：--- 看模型能旋转到什么角度，比如说四肢之间的两个点
        LeftSphereZ = GameObject.Find("SphereObjLeft_Z");//左右中
        MidSphereZ = GameObject.Find("SphereObjMid_Z");//左右

        RightSphereF = GameObject.Find("SphereObjRight_F");//定义探测左右中的右右 用于模拟最大边点
        LeftSphereF = GameObject.Find("SphereObjLeft_F");//左右中
        MidSphereF = GameObject.Find("SphereObjMid_F");//左右

        DaoXianUp = GameObject.Find("DaoXianUp");
        DaoXian = GameObject.Find("DaoXian");
        //杆子探测到最大边点和最小边点，开始旋转，加一个位移插入点位置的计算
        WorkMostSmallX();
        WorkMostBigX();
    }


    public void OnTriggerEnter(Collider other)
    {
        if (other.name.StartsWith("SphereObjSmall"))
        {
            // Terminals on the BlackColor layer are ignored: no markers are picked and the current
            // flag is untouched.
            if (other.gameObject.layer == LayerMask.NameToLayer("BlackColor"))//黑色端子
            {
                return;
            }
            WorkMostBigX();
            WorkMostSmallX();
            // The flag is cleared even when the layer check below returns early.
            Instance037.instance._phy_gao_037.IsAllowDianliuAdd = false;
            if (Instance037.instance._phy_gao_037.HuaPian.layer != LayerMask.NameToLayer("White"))
            {
                return;
            }
            // Between 179 and 181 degrees the wire is about straight back, so its child gets a
            // fixed 7.8 degree tilt on z.
            if (DaoXianUp.transform.localEulerAngles.y > 179 && DaoXianUp.transform.localEulerAngles.y < 181)
            {
                DaoXian.transform.localEulerAngles = new Vector3(0, 0, 7.8f);
            }
            // The aim point uses DaoXianUp's own height with Obj's x and z, so any vertical tilt
            // comes only from the sphere's height relative to DaoXianUp.
            if (DaoXianUp.transform.localEulerAngles.y>180)
            {
                DaoXianUp.transform.forward = MostSmallZ.transform.position - new Vector3(Obj.transform.position.x, DaoXianUp.transform.position.y, Obj.transform.position.z);
            }
            else
            {
                DaoXianUp.transform.forward = new Vector3(Obj.transform.position.x,DaoXianUp.transform.position.y, Obj.transform.position.z) - MostBigZ.transform.position;//近的动，插入点不动
            }
        }
    }

    float ReturnAngle(float angle)
    {
        // For example, 270 returns 90 and 120 returns 120.
        if (angle>180)//始终返回小于180度一边的角度
        {
            return angle = angle - 180;
        }
        return angle;
    }

    /// <summary>
    /// Checks left, then mid, then right, and takes the first CT whose world y is above 0.1. If
    /// none are above it, MostBigZ keeps its last value, which may be the one set in the Inspector.
    /// </summary>
    void WorkMostBigX()
    {
        if (Instance037.instance._phy_gao_037.CT_Left.transform.position.y > 0.1)
        {
            MostBigZ = LeftSphereF;
        }else
        if (Instance037.instance._phy_gao_037.CT_Mid.transform.position.y > 0.1)
        {
            MostBigZ = MidSphereF;
        }else
        if (Instance037.instance._phy_gao_037.CT_Right.transform.position.y > 0.1)
        {
            MostBigZ = RightSphereF;
        }
    }

    /// <summary>
    /// Checks right first, then left, then mid, using the same 0.1 height test. If none pass,
    /// MostSmallZ is left unchanged.
    /// </summary>
    void WorkMostSmallX()
    {
        if (Instance037.instance._phy_gao_037.CT_Right.transform.position.y > 0.1)
        {
            MostSmallZ = RightSphereZ;
        }
        else if (Instance037.instance._phy_gao_037.CT_Left.transform.position.y > 0.1)
        {
            MostSmallZ = MidSphereZ;
        }
        else if (Instance037.instance._phy_gao_037.CT_Mid.transform.position.y > 0.1)
        {
            MostSmallZ = LeftSphereZ;
        }
    }
}
