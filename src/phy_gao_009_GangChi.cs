/*
 * Controls a ruler that the user drags in the scene. While held (layer 8, mouse state 1) it is
 * locked upright and snaps into place, releasing the mouse: either at a fixed offset below the
 * hanging point when dropped low, or at one of two heights chosen by the name of the active hang
 * object. Snapping to those two heights is only allowed half a second after a drag starts. When
 * something is hung, moving the ruler after a length was entered clears that length and shows a
 * prompt, and a ruler resting just below the hang point triggers the length to be filled in.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class phy_gao_009_GangChi : MonoBehaviour
{
    public float posX;
    public float posY;
    public Quaternion resetRotation;
    public Vector3 resetPosition, oldPos, downPos, upPos;
    public Transform gangChiYiDongJingGao;

    private Rigidbody rigid;

    /// <summary>
    /// 只有钢尺为该值才能吸附到航空器
    /// </summary>
    public bool canXiFu;

    public bool isFirstChangeCanXiFu;

    public bool isGangChiMove;

    void Start()
    {
        rigid = GetComponent<Rigidbody>();

        isGangChiMove = false;

        resetPosition = transform.position;
        resetRotation = transform.rotation;

        isFirstChangeCanXiFu = true;
        canXiFu = false;
    }

    void Update()
    {
        // Mouse states 0 and 3 end the drag cycle, so the next drag must wait out the half-second
        // delay again.
        if (Lab3D.mouseState == 0 || Lab3D.mouseState == 3)
        {
            canXiFu = false;
            isFirstChangeCanXiFu = true;
        }

        #region  判断钢尺 是否 被吸附状态
        if (gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            transform.rotation = Quaternion.Euler(0, 180, 90);
            isGangChiMove = true;

            // The coroutine clears isFirstChangeCanXiFu straight away, so only one coroutine
            // starts per drag rather than one per frame.
            if (!canXiFu && isFirstChangeCanXiFu)
            {
                base.StartCoroutine(CanXiFuSetTrue());
            }

            // Dropping to 0.1 or below snaps the ruler. With something hung, its position lands
            // 0.1562 below the hook child's y, which puts the length check below inside its
            // window. Otherwise it is lifted to 0.2 and the mouse state is left unchanged.
            if (transform.position.y <= 0.1f)
            {
                if (phy_gao_009_HangUp.instance.isHange)
                {
                    transform.position = new Vector3(-0.033f, phy_gao_009_HangUp.instance.hangTra.GetChild(1).GetChild(0).position.y - 0.1562f, 0.01f);
                    Lab3D.mouseState = 0;
                }
                else
                {
                    transform.position = new Vector3(-0.033f, 0.2f, 0.01f);
                }
                gameObject.layer = 0;
                ShowLine.UseObj = null;
            }
            #region 航空器 在点上
            else if (phy_gao_009_HangUp.instance.hangTra.name == "Node (2)"
                && transform.position.y < 0.413f && transform.position.y > 0.403f && canXiFu)
            {
                transform.position = new Vector3(transform.position.x, 0.4087f, transform.position.z);
                Lab3D.mouseState = 0;
                gameObject.layer = 0;
                ShowLine.UseObj = null;
                canXiFu = false;
            }
            #endregion

            #region 航空器 线上
            else if (phy_gao_009_HangUp.instance.hangTra.name == "Line (3)"
                && transform.position.y < 0.403f && transform.position.y > 0.393f && canXiFu)
            {
                transform.position = new Vector3(transform.position.x, 0.3984f, transform.position.z);
                Lab3D.mouseState = 0;
                gameObject.layer = 0;
                ShowLine.UseObj = null;
                canXiFu = false;
            }
            #endregion

            // Velocities are zeroed on every held frame so the rigidbody does not drift.
            rigid.velocity = Vector3.zero;
            rigid.angularVelocity = Vector3.zero;
        }
        #endregion

        if (!phy_gao_009_HangUp.instance.isHange) return;

        if (CameraMain_S.IsChange)
        {
            // In this camera mode, movement is found by comparing against last frame's position.
            // In the other mode, it is found by a nonzero mouse drag that ends on the held ruler.
            if (oldPos != transform.position && phy_gao_009_BiaoGeData.l0Text.GetComponent<InputField>().text != "")
            {
                phy_gao_009_BiaoGeData.TanHuangLengthNull();
                phy_gao_009.TiShiKeDuChiBeiYiDong();
            }
            oldPos = transform.position;
        }
        else
        {
            if (Input.GetMouseButtonDown(0)) downPos = Input.mousePosition;
            else if (Input.GetMouseButtonUp(0) && gameObject.layer == 8)
            {
                upPos = Input.mousePosition;
                Vector3 dis = upPos - downPos;
                // A downPos of zero marks a press that was already handled, so one drag clears the
                // length only once.
                if (dis.magnitude != 0 && downPos != Vector3.zero)
                {
                    downPos = Vector3.zero;
                    if (phy_gao_009_BiaoGeData.l0Text.GetComponent<InputField>().text != "")
                    {
                        phy_gao_009_BiaoGeData.TanHuangLengthNull();
                        phy_gao_009.TiShiKeDuChiBeiYiDong();
                    }
                }
            }
        }

        #region  改变 射线长度默认值
        // Example: hook child at y 0.5562 and ruler at 0.4 gives 0.5562 − 0.55 = 0.0062. That is
        // inside the 0.006–0.0064 window and is exactly the value the low-drop snap produces.
        float length = phy_gao_009_HangUp.instance.hangTra.GetChild(1).GetChild(0).position.y - (transform.position.y + 0.15f);
        if (length > 0.006f && length < 0.0064f && isGangChiMove
            && phy_gao_009_BiaoGeData.l0Text.GetComponent<InputField>().text == "")
        {
            phy_gao_009_BiaoGeData.TanHuangLength();
            isGangChiMove = false;
        }
        #endregion
    }

    /// <summary>
    /// Hides the warning object five seconds after the coroutine starts.
    /// </summary>
    IEnumerator GangChiYiDongJingGaoColse()
    {
        yield return new WaitForSeconds(5);
        gangChiYiDongJingGao.gameObject.SetActive(false);
    }

    /// <summary>
    /// Enables snapping 0.5 seconds after a drag begins.
    /// </summary>
    IEnumerator CanXiFuSetTrue()
    {
        isFirstChangeCanXiFu = false;
        yield return new WaitForSeconds(0.5f);
        canXiFu = true;
    }
    /// <summary>
    /// Restores the position and rotation recorded in Start.
    /// </summary>
    public void Reset()
    {
        transform.position = resetPosition;
        transform.rotation = resetRotation;
    }
}
