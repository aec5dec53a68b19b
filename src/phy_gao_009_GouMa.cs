/*
 * Hooks this piece onto a trigger partner it touches and pins it there every frame until the user
 * pulls it off. OnTriggerStay attaches it either to a hung phy_gao_009_TanHuang or to a hung
 * phy_gao_009_GouMa, marks that partner occupied through isBeHanged, and counts the chain in the
 * static hangGouMaNum shared by every instance. Update places the piece below hangTra, sets its
 * rotation by chain parity, and detaches it on a drag of more than 5 pixels or, when
 * CameraMain_S.IsChange is set, on a hold longer than 0.5 s. After a detach, canXiFu stays off for
 * 0.5 s so the still-touching trigger cannot reattach at once.
 */
using System.Collections;
using UnityEngine;

public partial class phy_gao_009_GouMa : MonoBehaviour
{
    /// <summary>
    /// Pose captured in Start and restored by Reset.
    /// </summary>
    public Quaternion resetRotation;
    /// <summary>
    /// offset is the hang target recomputed each frame while hung; downPos of zero means no press
    /// is recorded for drag detection.
    /// </summary>
    public Vector3 resetPosition, offset, downPos, upPos;

    //当前Go是否被挂起
    public bool isHang;
    //是否可以旋转
    public bool canRotation;
    //是否被挂起
    public bool isBeHanged;
    //是否可以喜伏
    public bool canXiFu;

    //当前挂起的狗马个数
    public static int hangGouMaNum;
    //上次挂起的狗马个数
    public static int hangGouMaOldNum;
    //当前被触发时 所挂在的狗马编号
    public int curGouMaNum;
    //挂起的对象
    public Transform hangTra;
    //被挂起的对象
    public Transform beHangTra;

    public float posX;
    public float posY;

    /// <summary>
    /// Hold time while hung in IsChange mode, cleared whenever the hold stops or the piece is not
    /// hung.
    /// </summary>
    public float time;

    //上一次狗马的记录
    public int gouma;
    public int oldGouma;

    void Start()
    {
        // Every instance's Start clears these shared statics.
        hangGouMaOldNum = 0;
        hangGouMaNum = 0;
        canRotation = true;
        canXiFu = true;
        resetPosition = transform.position;
        resetRotation = transform.rotation;
    }

    void Update()
    {
        if (Lab3D.mouseState == 0)
        {
            hangGouMaOldNum = 0;
        }

        // The chain count is cleared only when phy_gao_009_HangUp is not hanging and mouseState is
        // 0.
        if (!phy_gao_009_HangUp.instance.isHange && Lab3D.mouseState == 0)
        {
            hangGouMaNum = 0;
        }

        if (gameObject.layer == 8 && Lab3D.mouseState == 1 && transform.localEulerAngles.x < 90)
        {
            transform.rotation = Quaternion.Euler(-90, 0, 0);
            transform.position = new Vector3(transform.position.x, 0.02f, 0);
        }

        if (isHang)
        {
            // The drop below hangTra depends on its name and grandparent name; if none match,
            // offset keeps its previous value.
            if (hangTra.name == "狗马02")
            {
                if (hangTra.parent.parent.name == "广联达狗马01(Clone)")
                {
                    offset = hangTra.position + Vector3.down * 0.035f;
                }
                //喜伏尺的挂起
                else if (hangTra.parent.parent.name == "广联达狗马05(Clone)")
                {
                    offset = hangTra.position + Vector3.down * 0.027f;
                }
            }
            //狗马层的挂起
            else if (hangTra.name == "狗马01")
            {
                offset = hangTra.position + Vector3.down * 0.0265f;
            }

            // Odd chain counts turn the piece 90 degrees about z, even counts do not; canRotation
            // latches so this happens once per attach, e.g. count 3 gives (-90,0,90).
            if (hangGouMaNum % 2 == 1 && canRotation)
            {
                transform.rotation = Quaternion.Euler(-90, 0, 90);
                canRotation = false;
            }
            else if (hangGouMaNum % 2 == 0 && canRotation)
            {
                transform.rotation = Quaternion.Euler(-90, 0, 0);
                canRotation = false;
            }

            // Overwritten every frame so the piece follows hangTra.
            transform.position = offset;

            if (CameraMain_S.IsChange)
            {
                if (Lab3D.mouseState == 1 && gameObject.layer == 8)
                {
                    time += Time.deltaTime;
                    if (time > 0.5f)
                    {
                        isHang = false;
                        canXiFu = false;
                        StartCoroutine(CanXiFuTrue());
                        // Equals hangGouMaNum = curGouMaNum - 1, dropping this piece and all below
                        // it, e.g. 4 hung and curGouMaNum 2 gives 4 - 3 = 1.
                        hangGouMaNum -= hangGouMaNum - curGouMaNum + 1;
                        canRotation = true;
                        // Frees the partner above so another piece can hang on it.
                        if (hangTra.name == "狗马01")
                        {
                            hangTra.GetComponent<phy_gao_009_GouMa>().isBeHanged = false;
                        }
                        else
                        {
                            hangTra.parent.parent.GetComponent<phy_gao_009_TanHuang>().isBeHanged = false;
                        }
                    }
                }
                else
                {
                    time = 0;
                }
            }
            else
            {
                if (Input.GetMouseButtonDown(0) && gameObject.layer == 8 && !Lab3D.isMouseCtrlButton)
                {
                    downPos = Input.mousePosition;
                }
                else if (Input.GetMouseButton(0) && gameObject.layer == 8 && !Lab3D.isMouseCtrlButton)
                {
                    upPos = Input.mousePosition;
                    Vector3 v = upPos - downPos;
                    // Needs a recorded press, and movement over 5 screen pixels counts as a drag.
                    if (v.magnitude > 5 && downPos != Vector3.zero)
                    {
                        isHang = false;
                        canXiFu = false;
                        StartCoroutine(CanXiFuTrue());
                        downPos = Vector3.zero;
                        // Detaching the first link remembers the chain length so a reattach can
                        // restore it.
                        if (curGouMaNum == 1)
                        {
                            hangGouMaOldNum = hangGouMaNum;
                        }
                        hangGouMaNum -= hangGouMaNum - curGouMaNum + 1;
                        canRotation = true;
                        if (hangTra.name == "狗马01")
                        {
                            hangTra.GetComponent<phy_gao_009_GouMa>().isBeHanged = false;
                        }
                        else
                        {
                            hangTra.parent.parent.GetComponent<phy_gao_009_TanHuang>().isBeHanged = false;
                        }
                    }
                }
            }
        }
        else
        {
            time = 0;
        }

        // When this piece is off but still carries one, the piece below is released too, through
        // the back-link set in OnTriggerStay.
        if (Lab3D.mouseState == 0 && !isHang && isBeHanged)
        {
            beHangTra.GetComponent<phy_gao_009_GouMa>().isHang = false;
            beHangTra.GetComponent<phy_gao_009_GouMa>().canXiFu = false;
            beHangTra.GetComponent<phy_gao_009_GouMa>().StartCoroutine(beHangTra.GetComponent<phy_gao_009_GouMa>().CanXiFuTrue());
            beHangTra.GetComponent<phy_gao_009_GouMa>().canRotation = true;
            isBeHanged = false;
        }
    }

    public void OnTriggerStay(Collider other)
    {
        if (isHang)
            return;
        if (!canXiFu)
            return;

        if (other.name == "狗马02")
        {
            // Attaches only to a hung, unoccupied phy_gao_009_TanHuang.
            if (other.transform.parent.parent.GetComponent<phy_gao_009_TanHuang>().isHang && !other.transform.parent.parent.GetComponent<phy_gao_009_TanHuang>().isBeHanged)
            {
                hangTra = other.transform;
                isHang = true;
                hangGouMaNum++;
                curGouMaNum = hangGouMaNum;
                // Restores a remembered chain, e.g. old 3 and count 0: reattach gives curGouMaNum
                // 1, then count 3 and old 0.
                if (hangGouMaOldNum > hangGouMaNum)
                {
                    hangGouMaNum = hangGouMaOldNum;
                    hangGouMaOldNum = 0;
                }
                other.transform.parent.parent.GetComponent<phy_gao_009_TanHuang>().isBeHanged = true;
            }
        }
        //喜伏和狗马的碰撞
        else if (other.name == "狗马01")
        {
            // The partner must be hung and free, and this piece must not already carry one.
            if (other.GetComponent<phy_gao_009_GouMa>().isHang && !other.GetComponent<phy_gao_009_GouMa>().isBeHanged && !isBeHanged)
            {
                hangTra = other.transform;
                // Back-link used by Update to release this piece when the partner leaves.
                other.GetComponent<phy_gao_009_GouMa>().beHangTra = transform;
                isHang = true;
                hangGouMaNum++;
                curGouMaNum = hangGouMaNum;
                other.GetComponent<phy_gao_009_GouMa>().isBeHanged = true;
            }
        }
    }

    /// <summary>
    /// Layer 0 also stops the layer-8 drag and hold checks in Update.
    /// </summary>
    public void Reset()
    {
        gameObject.layer = 0;
        transform.position = resetPosition;
        ResetZhuangTai();
        transform.rotation = resetRotation;
    }

    public void ResetZhuangTai()
    {
        isHang = false;
        canRotation = true;
        canXiFu = true;
        isBeHanged = false;
    }

    /// <summary>
    /// Re-enables attachment after the 0.5 s cooldown.
    /// </summary>
    IEnumerator CanXiFuTrue()
    {
        yield return new WaitForSeconds(0.5f);
        canXiFu = true;
    }
}
