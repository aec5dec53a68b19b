/*
 * Drives a board object in a physics lab scene, sharing state through static flags on phy_gao_007,
 * Lab3D, CameraMain_S and phy_gao_007_Kong. Each frame it slows the board's spin while the mouse
 * ray, or the VR controller ray when CameraMain_S.IsChange is set, rests on a collider tagged
 * "phy_gao_007_Otner". While not hung, the board is held in its starting Z plane with physics
 * stopped. In hole mode (isDaKong), a click or VR press moves the `empty` transform onto the hit
 * point of a "phy_gao_007_Kong" surface. When hung, a drag past a threshold moves the hinge onto
 * emptyRigid and freezes the board again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public partial class phy_gao_007_Board : MonoBehaviour
{
    #region property
    /// <summary>
    /// Assigned in Start, so other scripts reading it before this object starts see null.
    /// </summary>
    public static phy_gao_007_Board instance;
    public HingeJoint hingeJoint;
    public Transform empty;
    public Transform kongNumMaxTiShi;
    public Transform center;
    public Transform buZhouYi;
    public Transform buZhouEr;
    public Transform buZhouSan;
    public Transform showCenterTiShi;
    public Transform huangDongTiShi;
    public Transform daKongButtonTra;
    public Transform lineTra;
    public Rigidbody rigid, emptyRigid;
    public bool isHang;
    public bool isShowCenter;
    public bool canDrag;
    public Quaternion originalRotation;
    /// <summary>
    /// pointerDown* fields are rewritten every released frame, so each holds the pointer position
    /// from the last frame before a press; the matching pointerStay* holds the current position
    /// while pressed.
    /// </summary>
    public Vector3 originalPosition, pointerDown, pointerStay, pointerDownLeft, pointerStayLeft, pointerDownRight, pointerStayRight;
    public int kongNum;
    /// <summary>
    /// posZ is captured once in Start and is the Z plane the board is pinned to while not hung.
    /// </summary>
    public float posZ, posX, posY;
    Ray ray, rayRight, rayLeft;
    public RaycastHit hit, hitLeft, hitRight;
    public GameObject shitPosRight, shitPosLeft;
    /// <summary>
    /// Cleared after one VR press is handled and set again only when Lab3D.mouseState returns to 0,
    /// so a held trigger acts once.
    /// </summary>
    public bool canVRDaKong;
    public Transform hangKongTra;
    #endregion
    #region private Method
    /// <summary>
    /// Caches the start pose, first child and Rigidbody, and starts the lesson flow with
    /// phy_gao_007.BuZhouYi.
    /// </summary>
    void Start()
    {
        instance = this;
        canVRDaKong = true;
        isHang = false;
        canDrag = false;
        posZ = transform.position.z;
        center = transform.GetChild(0);
        originalPosition = transform.position;
        rigid = GetComponent<Rigidbody>();
        isShowCenter = false;
        phy_gao_007.BuZhouYi();
        originalRotation = transform.rotation;
    }
    void Update()
    {
        // While phy_gao_007.instance.isSelectLookMove is set, the whole frame is skipped,
        // including the Z pinning and freezing below.
        if (phy_gao_007.instance.isSelectLookMove)
        {
            return;
        }
        // On release, layer 8 is put back to 0, so the layer-8 checks below only pass while a
        // press is active.
        if (Lab3D.mouseState == 0)
        {
            if (base.gameObject.layer == 8)
            {
                base.gameObject.layer = 0;
            }
            canVRDaKong = true;
        }
        if (CameraMain_S.IsChange)
        {
            shitPosLeft = ShowLine.VRcontroller_obj;
            if (shitPosLeft != null)
            {
                rayLeft = new Ray(shitPosLeft.transform.position, shitPosLeft.transform.forward);
                if (Physics.Raycast(rayLeft, out hitLeft))
                {
                    if (hitLeft.collider.tag == "phy_gao_007_Otner")
                    {
                        // Multiplying by 0.9 each frame makes the spin decay geometrically: after
                        // 10 frames about 35% of the angular velocity remains.
                        instance.rigid.angularVelocity *= 0.9f;
                    }
                }
            }
        }
        else
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.collider.tag == "phy_gao_007_Otner")
                {
                    instance.rigid.angularVelocity *= 0.9f;
                }
            }
        }
        // While not hung, the board is pinned to posZ and its motion is zeroed every frame, so it
        // cannot drift or fall.
        if (!isHang)
        {
            base.transform.position = new Vector3(base.transform.position.x, base.transform.position.y, posZ);
            rigid.useGravity = false;
            rigid.velocity = Vector3.zero;
            rigid.angularVelocity = Vector3.zero;
        }
        else if (!isShowCenter && phy_gao_007_Kong.lineNum >= 2)
        {
            center.gameObject.SetActive(true);
            phy_gao_007.BuZhouSan();
            huangDongTiShi.gameObject.SetActive(false);
            phy_gao_007.TiShiZhongXinZhaoDao();
            isShowCenter = true;
        }
        #region 空操作

        if (phy_gao_007.instance.isDaKong)
        {
            // If the board has dropped below y 0.02, it is lifted to y 0.3, rotated to -90 on X
            // and stopped.
            if (base.transform.position.y < 0.02f)
            {
                base.transform.position = new Vector3(base.transform.position.x, 0.3f, base.transform.position.z);
                transform.rotation = Quaternion.Euler(new Vector3(-90, 0, 0));
                base.transform.GetComponent<Rigidbody>().useGravity = false;
                base.transform.GetComponent<Rigidbody>().velocity = Vector3.zero;
                base.transform.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
            }
            if (base.gameObject.layer == 8)
            {
                rigid.velocity = Vector3.zero;
                rigid.angularVelocity = Vector3.zero;
                rigid.useGravity = false;
            }
            // Hole clicks are handled only while kongNum is 10 or less and the board is above y
            // 0.01; at kongNum 11 clicks are ignored.
            if (kongNum <= 10 && base.transform.position.y > 0.01f)
            {
                if (!CameraMain_S.IsChange)
                {
                    if (Input.GetMouseButtonDown(0))
                    {
                        // Reuses the mouse ray built earlier this frame.
                        if (Physics.Raycast(ray, out hit))
                        {
                            if (hit.collider.gameObject.tag == "phy_gao_007_Kong")
                            {
                                // The 0.001 offset along world +Z places `empty` just off the hit
                                // surface.
                                empty.position = hit.point + Vector3.forward * 0.001f;
                            }
                            else if (hit.collider.gameObject.tag == "phy_gao_007_Otner")
                            {
                                phy_gao_007.TiShiKaoJinBianYuan();
                            }
                        }
                    }
                }
                else if (Lab3D.mouseState == 1 && canVRDaKong)
                {
                    canVRDaKong = false;
                    // Uses rayLeft as last built from the VR controller above.
                    if (Physics.Raycast(rayLeft, out hitLeft))
                    {
                        if (hitLeft.collider.gameObject.tag == "phy_gao_007_Kong")
                        {
                            empty.position = hitLeft.point + Vector3.forward * 0.001f;
                        }
                        else if (hitLeft.collider.gameObject.tag == "phy_gao_007_Otner")
                        {
                            phy_gao_007.TiShiKaoJinBianYuan();
                        }
                    }
                    if (Physics.Raycast(rayRight, out hitRight))
                    {
                        if (hitRight.collider.gameObject.tag == "phy_gao_007_Kong")
                        {
                            empty.position = hitRight.point + Vector3.forward * 0.001f;
                        }
                        else if (hitRight.collider.gameObject.tag == "phy_gao_007_Otner")
                        {
                            phy_gao_007.TiShiKaoJinBianYuan();
                        }
                    }
                }
            }
        }
        else
        {
            // Calls phy_gao_007.BuZhouEr on every frame that this condition holds, not just once.
            if (kongNum >= 2 && !isShowCenter)
            {
                phy_gao_007.BuZhouEr();
            }
            if (!isHang)
            {
                if (base.gameObject.layer == 8)
                {
                    if (base.transform.position.y < 0.02f)
                    {
                        transform.rotation = Quaternion.Euler(new Vector3(-90, 0, 0));
                        base.transform.position = new Vector3(base.transform.position.x, 0.3f, base.transform.position.z);
                    }
                    rigid.velocity = Vector3.zero;
                    rigid.angularVelocity = Vector3.zero;
                    rigid.useGravity = false;
                }
            }
            else
            {
                // Gravity is on only in this hung branch, so the board swings on the hinge.
                rigid.useGravity = true;
                Vector3 offset;
                if (!CameraMain_S.IsChange)
                {
                    if (Lab3D.mouseState == 0)
                    {
                        pointerDown = Input.mousePosition;
                    }
                    else if (Lab3D.mouseState == 1 && base.gameObject.layer == 8)
                    {
                        pointerStay = Input.mousePosition;
                        // The drag threshold is 15 pixels: moving 10 px right and 12 px up gives
                        // about 15.6, which sets canDrag.
                        offset = pointerStay - pointerDown;
                        if (offset.magnitude > 15f)
                        {
                            canDrag = true;
                        }
                    }
                }
                else
                {
                    if (Physics.Raycast(rayLeft, out hitLeft))
                    {
                        if (Lab3D.mouseState == 0)
                        {
                            pointerDownLeft = hitLeft.point;
                        }
                        else if (Lab3D.mouseState == 1 && base.gameObject.layer == 8)
                        {
                            pointerStayLeft = hitLeft.point;
                            offset = pointerStayLeft - pointerDownLeft;
                            // In VR the offset is in world units, so the threshold is 0.01 between
                            // ray hit points.
                            if (offset.magnitude > 0.01f)
                            {
                                canDrag = true;
                            }
                        }
                    }
                    if (Physics.Raycast(rayRight, out hitRight))
                    {
                        if (Lab3D.mouseState == 0)
                        {
                            pointerDownRight = hitRight.point;
                        }
                        else if (Lab3D.mouseState == 1 && base.gameObject.layer == 8)
                        {
                            pointerStayRight = hitRight.point;
                            offset = pointerStayRight - pointerDownRight;
                            if (offset.magnitude > 0.01f)
                            {
                                canDrag = true;
                            }
                        }
                    }
                }
                // Detaching connects the hinge to emptyRigid and clears isHang, so the next
                // frame's not-hung branch keeps the board frozen.
                if (base.gameObject.layer == 8 && canDrag)
                {
                    canDrag = false;
                    hingeJoint.connectedBody = emptyRigid;
                    isHang = false;
                    // Snaps the rotation when local Y is above 300 or below 80; for example 350
                    // snaps back to -90 on X, while 180 keeps its angle.
                    if (transform.localEulerAngles.y > 300 || transform.localEulerAngles.y < 80)
                    {
                        transform.rotation = Quaternion.Euler(new Vector3(-90, 0, 0));
                    }
                    rigid.velocity = Vector3.zero;
                    rigid.angularVelocity = Vector3.zero;
                    rigid.useGravity = false;
                    hingeJoint.useMotor = false;
                }
            }
        }
        // The buttons are switched on here whenever the board is not hung and on layer 8; nothing
        // in this method switches them off.
        if (!isHang && base.gameObject.layer == 8)
        {
            phy_gao_007.instance.leftButton.gameObject.SetActive(true);
            phy_gao_007.instance.rightButton.gameObject.SetActive(true);
            daKongButtonTra.gameObject.SetActive(true);
        }
        #endregion
    }

    #endregion
    #region public Method
    public void ShowKongNumMaxTiShi()
    {
    }
    /// <summary>
    /// Hides kongNumMaxTiShi 5 seconds after the coroutine is started.
    /// </summary>
    IEnumerator KongNumMaxTiShi()
    {
        yield return new WaitForSeconds(5);
        kongNumMaxTiShi.gameObject.SetActive(false);
    }
    /// <summary>
    /// Hides huangDongTiShi 5 seconds after start.
    /// </summary>
    IEnumerator CloseHuangDongTiShi()
    {
        yield return new WaitForSeconds(5);
        huangDongTiShi.gameObject.SetActive(false);
    }

    /// <summary>
    /// Hides phy_gao_007.instance.noBoardEdgeTiShiTra after 3 seconds.
    /// </summary>
    IEnumerator SetNoBoardEdgeTiShiFalse()
    {
        yield return new WaitForSeconds(3);
        phy_gao_007.instance.noBoardEdgeTiShiTra.gameObject.SetActive(false);
    }

    /// <summary>
    /// Hides showCenterTiShi after 3 seconds.
    /// </summary>
    IEnumerator SetShowCenterTiShiFalse()
    {
        yield return new WaitForSeconds(3);
        showCenterTiShi.gameObject.SetActive(false);
    }
    #endregion
}
