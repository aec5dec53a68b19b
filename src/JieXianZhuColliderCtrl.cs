/*
 * Snaps two draggable objects onto this object when they are released close to it, and keeps them
 * attached until they are picked up again. Start finds both objects, their TCControler components
 * and two sub-parts of each, and reads this instance's float index from a Text under its parent.
 * While Lab3D.mouseState is 1 and an object sits on a named layer, Update clears a matching index
 * in the shared Instance037 record and sets the object's sub-parts open. On the first frame the
 * state is 0 again, a nearby object is snapped here, recorded and then pinned each frame until its
 * layer becomes 8.
 */
using UnityEngine;
using UnityEngine.UI;
using vJiGl01UUJfXfNWas3;

public class JieXianZhuColliderCtrl : MonoBehaviour
{
    /// <summary>
    /// Parsed in Start and stored in the shared record to mark which instance holds an object; the
    /// record uses 0 to mean none.
    /// </summary>
    public float JieXianZhuIndex;
    public Transform OneObjCP000;
    public Transform TwoObjCP000;

    private TCControler OneObjCP000TC, TwoObjCP000TC;
    /// <summary>
    /// Sub-parts at child indices 0 and 2 of each object's first child, rotated by CP000OneCtrl and
    /// CP000TwoCtrl.
    /// </summary>
    private GameObject CP000OneD, CP000OneC, CP000TwoD, CP000TwoC;

    private bool IsOpenOne, IsOpenTwo;
    /// <summary>
    /// IsOpen flags choose the pose the Ctrl methods apply; IsFollow flags keep an object pinned
    /// here; booIsFirstFrameUp makes the release handling run once per release.
    /// </summary>
    private bool IsFollowCPOne, IsFollowCPTwo, booIsFirstFrameUp;

    void Start()
    {
        // float.Parse throws if the Text is not a number, which stops Start and leaves the
        // references below null.
        JieXianZhuIndex = float.Parse(transform.parent.transform.Find(DyyVDbaRvM1YfIq9il.KX0HrYNeb(62312)).GetComponent<Text>().text);
        OneObjCP000 = GameObject.Find(DyyVDbaRvM1YfIq9il.KX0HrYNeb(34922)).transform.GetChild(0);
        TwoObjCP000 = GameObject.Find(DyyVDbaRvM1YfIq9il.KX0HrYNeb(34932)).transform.GetChild(0);
        OneObjCP000TC = OneObjCP000.transform.GetComponent<TCControler>();
        TwoObjCP000TC = TwoObjCP000.transform.GetComponent<TCControler>();
        CP000OneD = OneObjCP000.GetChild(0).GetChild(0).gameObject;
        CP000OneC = OneObjCP000.GetChild(0).GetChild(2).gameObject;
        CP000TwoD = TwoObjCP000.GetChild(0).GetChild(0).gameObject;
        CP000TwoC = TwoObjCP000.GetChild(0).GetChild(2).gameObject;
    }

    void Update()
    {
        if (Lab3D.mouseState == 1)
        {
            // An object on the named layer counts as handled; if it was attached to this instance,
            // the record is cleared and the open pose applied.
            if (OneObjCP000.gameObject.layer == LayerMask.NameToLayer(DyyVDbaRvM1YfIq9il.KX0HrYNeb(1176)))
            {
                if (Instance037.instance._phy_gao_037.RecordJXZOne == JieXianZhuIndex)
                {
                    Instance037.instance._phy_gao_037.RecordJXZOne = 0;
                    IsOpenOne = true;
                    CP000OneCtrl();
                }

                // While IsStart is false, CheckIsStart is called and the three CT objects are
                // moved to the scene root, keeping their world positions.
                if (!Instance037.instance.IsStart)
                {
                    Instance037.instance.CheckIsStart();
                    Instance037.instance._phy_gao_037.CT_Left.transform.SetParent(null);
                    Instance037.instance._phy_gao_037.CT_Right.transform.SetParent(null);
                    Instance037.instance._phy_gao_037.CT_Mid.transform.SetParent(null);
                }
            }

            if (TwoObjCP000.gameObject.layer == LayerMask.NameToLayer(DyyVDbaRvM1YfIq9il.KX0HrYNeb(1176)))
            {
                if (Instance037.instance._phy_gao_037.RecordJXZTwo == JieXianZhuIndex)
                {
                    Instance037.instance._phy_gao_037.RecordJXZTwo = 0;
                    IsOpenTwo = true;
                    CP000TwoCtrl();
                }

                if (!Instance037.instance.IsStart)
                {
                    Instance037.instance.CheckIsStart();
                    Instance037.instance._phy_gao_037.CT_Left.transform.SetParent(null);
                    Instance037.instance._phy_gao_037.CT_Right.transform.SetParent(null);
                    Instance037.instance._phy_gao_037.CT_Mid.transform.SetParent(null);
                }
            }

            // Armed so the first frame with mouseState 0 runs the release handling once.
            booIsFirstFrameUp = true;
        }

        if (Lab3D.mouseState == 0)
        {
            if (booIsFirstFrameUp)
            {
                booIsFirstFrameUp = false;
                // Both layers are reset on release, so the layer checks in the 1 branch and the
                // layer-8 checks below no longer treat the objects as held.
                OneObjCP000.gameObject.layer = 0;
                TwoObjCP000.gameObject.layer = 0;

                // Snap window: y in [0.7, 1] and z within 0.065 of this object. For example, with
                // this z at 2.0, a release at z 2.05 falls in [1.935, 2.065] and snaps, but one at
                // 2.1 does not.
                if (OneObjCP000.transform.position.y >= 0.7f && OneObjCP000.transform.position.y <= 1)
                {
                    if (!IsFollowCPOne)
                    {
                        if (OneObjCP000.transform.position.z >= transform.position.z - 0.065f && OneObjCP000.transform.position.z <= transform.position.z + 0.065f)
                        {
                            OneObjCP000.transform.position = transform.position + new Vector3(0.01f, 0.006f, 0f);
                            if (CameraMain_S.IsChange)
                            {
                                // Here the TCControler is synced only when CameraMain_S.IsChange
                                // is set; the per-frame follow below always syncs it.
                                OneObjCP000TC.localPosition = OneObjCP000.transform.localPosition;
                            }
                            // A record of 0 means the object was held by no instance, so the
                            // closed pose is applied before this index is recorded.
                            if (Instance037.instance._phy_gao_037.RecordJXZOne == 0)
                            {
                                IsOpenOne = false;
                                CP000OneCtrl();
                            }
                            Instance037.instance._phy_gao_037.RecordJXZOne = JieXianZhuIndex;
                            // DircetionI keeps its x and y and moves to the midpoint of both
                            // objects' z. For example, z values of 1.0 and 1.4 give 1.2.
                            Instance037.instance._phy_gao_037.DircetionI.transform.position = new Vector3(Instance037.instance._phy_gao_037.DircetionI.transform.position.x, Instance037.instance._phy_gao_037.DircetionI.transform.position.y, (OneObjCP000.transform.position.z + TwoObjCP000.transform.position.z) / 2);
                            IsFollowCPOne = true;
                        }
                    }
                }

                // Same release handling for the second object, using RecordJXZTwo and
                // CP000TwoCtrl.
                if (TwoObjCP000.transform.position.y >= 0.7f && TwoObjCP000.transform.position.y <= 1)
                {
                    if (!IsFollowCPTwo)
                    {
                        if (TwoObjCP000.transform.position.z >= transform.position.z - 0.065f && TwoObjCP000.transform.position.z <= transform.position.z + 0.065f)
                        {
                            TwoObjCP000.transform.position = transform.position + new Vector3(0.01f, 0.006f, 0f);
                            if (CameraMain_S.IsChange)
                            {
                                TwoObjCP000TC.localPosition = TwoObjCP000.transform.localPosition;
                            }
                            if (Instance037.instance._phy_gao_037.RecordJXZTwo == 0)
                            {
                                IsOpenTwo = false;
                                CP000TwoCtrl();
                            }
                            Instance037.instance._phy_gao_037.RecordJXZTwo = JieXianZhuIndex;
                            Instance037.instance._phy_gao_037.DircetionI.transform.position = new Vector3(Instance037.instance._phy_gao_037.DircetionI.transform.position.x, Instance037.instance._phy_gao_037.DircetionI.transform.position.y, (OneObjCP000.transform.position.z + TwoObjCP000.transform.position.z) / 2);
                            IsFollowCPTwo = true;
                        }
                    }
                }
            }
        }

        // Layer 8 ends following, so the object is no longer pinned below.
        if (OneObjCP000.gameObject.layer == 8)
        {
            IsFollowCPOne = false;
        }

        if (TwoObjCP000.gameObject.layer == 8)
        {
            IsFollowCPTwo = false;
        }

        // The object is re-pinned every frame so it tracks this object if it moves, and its
        // TCControler localPosition is kept equal to its Transform's.
        if (OneObjCP000.gameObject.layer != 8)
        {
            if (IsFollowCPOne)
            {
                OneObjCP000.transform.position = transform.position + new Vector3(0.01f, 0.006f, 0f);
                OneObjCP000TC.localPosition = OneObjCP000.transform.localPosition;
            }
        }

        if (TwoObjCP000.gameObject.layer != 8)
        {
            if (IsFollowCPTwo)
            {
                TwoObjCP000.transform.position = transform.position + new Vector3(0.01f, 0.006f, 0f);
                TwoObjCP000TC.localPosition = TwoObjCP000.transform.localPosition;
            }
        }
    }

    /// <summary>
    /// The open pose zeroes both local rotations; the closed pose turns D to 348 degrees (-12) and
    /// C to 12 degrees about y, in opposite directions.
    /// </summary>
    public void CP000OneCtrl()
    {
        if (IsOpenOne)
        {
            CP000OneD.transform.localEulerAngles = Vector3.zero;
            CP000OneC.transform.localEulerAngles = Vector3.zero;
        }
        else
        {
            CP000OneD.transform.localEulerAngles = new Vector3(0, 348, 0);
            CP000OneC.transform.localEulerAngles = new Vector3(0, 12, 0);
        }
    }

    /// <summary>
    /// Mirrors CP000OneCtrl for the second object's sub-parts, driven by IsOpenTwo.
    /// </summary>
    public void CP000TwoCtrl()
    {
        if (IsOpenTwo)
        {
            CP000TwoD.transform.localEulerAngles = Vector3.zero;
            CP000TwoC.transform.localEulerAngles = Vector3.zero;
        }
        else
        {
            CP000TwoD.transform.localEulerAngles = new Vector3(0, 348, 0);
            CP000TwoC.transform.localEulerAngles = new Vector3(0, 12, 0);
        }
    }

}
