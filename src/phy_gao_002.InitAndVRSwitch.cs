/*
 * Resets the scene into one of two experiment modes and keeps the PC and VR input paths in step.
 * Init_3 and Init_4 follow the same sequence: position or hide each PC control and its VR copy,
 * reset the switch and block, restart the block coroutine in Hand state, clear the hand-push
 * animation, then start step 5 or step 6. Update_VR detects a change in CameraMain_S.IsChange and
 * swaps the raycasters on two canvases only when that value changes. Update_ClickKaiGuan toggles
 * the switch once per qualifying click.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class phy_gao_002 : MonoBehaviour
{
    /// <summary>
    /// Constant-speed setup: the switch slider, block slider, block button and restart button stack
    /// at y 70, 25, -20 and -60, which gives gaps of 45, 45 and 40.
    /// </summary>
    void Init_3()
    {
        state_FenBu = FunBuState.YunSu;

        //=======================================================================================

        slider_KaiGuan.gameObject.SetActive(true);
        // Each PC control and its VR copy get the same anchored position, so both layouts stay
        // aligned.
        slider_KaiGuan.GetComponent<RectTransform>().anchoredPosition = new Vector2(-50, 70);
        slider_KaiGuanVR.gameObject.SetActive(true);
        slider_KaiGuanVR.GetComponent<RectTransform>().anchoredPosition = new Vector2(-50, 70);
        slider_HuaKuai.gameObject.SetActive(true);
        slider_HuaKuai.GetComponent<RectTransform>().anchoredPosition = new Vector2(-50, 25);
        slider_HuaKuaiVR.gameObject.SetActive(true);
        slider_HuaKuaiVR.GetComponent<RectTransform>().anchoredPosition = new Vector2(-50, 25);
        button_HuaKuai.gameObject.SetActive(true);
        button_HuaKuai.GetComponent<RectTransform>().anchoredPosition = new Vector2(-50, -20);
        button_HuaKuaiVR.gameObject.SetActive(true);
        button_HuaKuaiVR.GetComponent<RectTransform>().anchoredPosition = new Vector2(-50, -20);
        againButton.gameObject.SetActive(true);
        againButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(-50, -60);
        vragainButton.gameObject.SetActive(true);
        vragainButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(-50, -60);
        button_XiTiao.gameObject.SetActive(false);
        button_XiTiaoVR.gameObject.SetActive(false);
        slider_Play.gameObject.SetActive(false);
        slider_PlayVR.gameObject.SetActive(false);

        //=======================================================================================

        SetButtonText_HuaKuai(s_TuiDong);
        isOn_KaiGuan = true;
        SetKaiGuan(true, true);
        StopMoving_HuaKuai();
        // Detaching the block and zeroing its rotation before the coroutine starts means it
        // resumes from an unrotated world-space pose, whatever it was attached to before.
        go_HuaKuai.transform.SetParent(null);
        go_HuaKuai.transform.eulerAngles = Vector3.zero;
        state_HuaKuai = HuaKuaiState.Hand;
        // The handle is kept in ct_HuaKuai, and this call overwrites it.
        ct_HuaKuai = StartCoroutine(HuaKuai_Update());
        cd_HuaKuai.enabled = false;
        // Random.Range with floats includes both ends, so each reset gives a speed between 0.48
        // and 0.52 rather than exactly 0.5.
        SetSpeed(Random.Range(0.48f, 0.52f));

        doesCuTiao = true;
        doesXiTiao = true;
        tr_TiaoPing.SetActive(false);
        tr_TiaoPingAnNiu.SetActive(false);

        curDeg_DaoGui = 0;

        SetTiaoPing(false);
        SetNumber_JiShiQi(0f);
        // Init_3 shows go_ZheGuangPian, while Init_4 hides it; both then call SetZheGuangPian(0,
        // true).
        go_ZheGuangPian.SetActive(true);
        SetZheGuangPian(0, true);
        Data_SetYunSu();

        go_HandStay.SetActive(false);
        // The push coroutine is stopped only if one is running, and the field is cleared so later
        // null checks treat it as idle.
        if (ct_HandPush != null)
        {
            StopCoroutine(ct_HandPush);
            ct_HandPush = null;
        }
        // The hand's first child goes back to posLocal_PushStart, so the next push starts from its
        // start pose.
        go_HandPush.transform.GetChild(0).localPosition = posLocal_PushStart;
        go_HandPush.SetActive(false);

        Lines_Hide();
        SetPlay(1f);
        StartStep5();
        TiShiCtrl.instance.TiShiSetFalse();

        Lab3D.UpdatePlayerAndPlayerControl();
    }
    /// <summary>
    /// Acceleration setup: the block slider is hidden, so the other controls move up to y 40, 0 and
    /// -40.
    /// </summary>
    void Init_4()
    {
        state_FenBu = FunBuState.JiaSu;

        //=======================================================================================

        slider_KaiGuan.gameObject.SetActive(true);
        slider_KaiGuan.GetComponent<RectTransform>().anchoredPosition = new Vector2(-50, 40);
        slider_KaiGuanVR.gameObject.SetActive(true);
        slider_KaiGuanVR.GetComponent<RectTransform>().anchoredPosition = new Vector2(-50, 40);
        button_HuaKuai.gameObject.SetActive(true);
        button_HuaKuai.GetComponent<RectTransform>().anchoredPosition = new Vector2(-50, 0);
        button_HuaKuaiVR.gameObject.SetActive(true);
        button_HuaKuaiVR.GetComponent<RectTransform>().anchoredPosition = new Vector2(-50, 0);
        againButton.gameObject.SetActive(true);
        againButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(-50, -40);
        vragainButton.gameObject.SetActive(true);
        vragainButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(-50, -40);
        slider_HuaKuai.gameObject.SetActive(false);
        slider_HuaKuaiVR.gameObject.SetActive(false);
        slider_Play.gameObject.SetActive(false);
        slider_PlayVR.gameObject.SetActive(false);
        button_XiTiao.gameObject.SetActive(false);
        button_XiTiaoVR.gameObject.SetActive(false);

        //=======================================================================================

        SetButtonText_HuaKuai(s_ShiFang);
        isOn_KaiGuan = true;
        SetKaiGuan(true, true);
        StopMoving_HuaKuai();
        go_HuaKuai.transform.SetParent(null);
        go_HuaKuai.transform.eulerAngles = Vector3.zero;
        state_HuaKuai = HuaKuaiState.Hand;
        ct_HuaKuai = StartCoroutine(HuaKuai_Update());
        cd_HuaKuai.enabled = false;
        // Uses a fixed 0.5 instead of the random range used in Init_3.
        SetSpeed(0.5f);

        doesCuTiao = true;
        doesXiTiao = true;
        tr_TiaoPing.SetActive(false);
        tr_TiaoPingAnNiu.SetActive(false);

        curDeg_DaoGui = 0;

        SetTiaoPing(false);
        SetNumber_JiShiQi(0f);
        go_ZheGuangPian.SetActive(false);
        SetZheGuangPian(0, true);
        Data_SetJiaSu();

        go_HandStay.SetActive(false);
        if (ct_HandPush != null)
        {
            StopCoroutine(ct_HandPush);
            ct_HandPush = null;
        }
        go_HandPush.transform.GetChild(0).localPosition = posLocal_PushStart;
        go_HandPush.SetActive(false);

        Lines_Hide();
        SetPlay(1f);
        StartStep6();
        TiShiCtrl.instance.TiShiSetFalse();

        Lab3D.UpdatePlayerAndPlayerControl();
    }



    /// <summary>
    /// isVR stores the last mode seen, so Switch2VR or Switch2PC runs only when IsChange flips. The
    /// vrcanvas raycaster, however, is set on every call.
    /// </summary>
    void Update_VR()
    {
        if (CameraMain_S.IsChange)
        {
            if (!isVR)
            {
                isVR = true;
                Switch2VR();
            }
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            if (isVR)
            {
                isVR = false;
                Switch2PC();
            }
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }
    }
    /// <summary>
    /// Each canvas keeps exactly one input path on: the screen-space GraphicRaycaster here, or
    /// WorldCanvasRaycast in Switch2VR, so clicks are not handled twice.
    /// </summary>
    void Switch2PC()
    {
        canvas_ZheGuangPian.GetComponent<UnityEngine.UI.GraphicRaycaster>().enabled = true;
        canvas_ShiYiTu.GetComponent<UnityEngine.UI.GraphicRaycaster>().enabled = true;
        canvas_ZheGuangPian.GetComponent<WorldCanvasRaycast>().enabled = false;
        canvas_ShiYiTu.GetComponent<WorldCanvasRaycast>().enabled = false;
    }
    void Switch2VR()
    {
        canvas_ZheGuangPian.GetComponent<UnityEngine.UI.GraphicRaycaster>().enabled = false;
        canvas_ShiYiTu.GetComponent<UnityEngine.UI.GraphicRaycaster>().enabled = false;
        canvas_ZheGuangPian.GetComponent<WorldCanvasRaycast>().enabled = true;
        canvas_ShiYiTu.GetComponent<WorldCanvasRaycast>().enabled = true;
    }


    /// <summary>
    /// isClick_KaiGuan latches the first call where both conditions hold, so the switch toggles
    /// once rather than on every call. Both branches set the layer to 0, so the condition stays
    /// false until something puts the layer back to 8.
    /// </summary>
    void Update_ClickKaiGuan()
    {
        if (Lab3D.mouseState == 1 && tr_KaiGuan.layer == 8)
        {
            if (!isClick_KaiGuan)
            {
                isClick_KaiGuan = true;
                tr_KaiGuan.layer = 0;
                ShowLine.UseObj = null;
                // Passes false as the second argument, whereas the Init methods pass true.
                SetKaiGuan(!isOn_KaiGuan, false);
            }
        }
        else if (isClick_KaiGuan)
        {
            isClick_KaiGuan = false;
            tr_KaiGuan.layer = 0;
            ShowLine.UseObj = null;
        }
    }

}
