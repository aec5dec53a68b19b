/*
 * Resets the scene and both the screen and VR control sets for one of two experiment stages:
 * Init_1_2 enters the XiTiao stage and hands off to StartStep3, and Init_2 enters the YuanLi stage
 * and hands off to StartStep4. Each method stacks the same three controls in a column, hides the
 * controls the stage does not use, returns go_HuaKuai to hand control and restarts its
 * HuaKuai_Update coroutine. Each then stops and rewinds the hand-push animation before calling the
 * stage's step method. The prompt is cleared and Lab3D.UpdatePlayerAndPlayerControl runs last, so
 * it sees the finished state.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public partial class phy_gao_002 : MonoBehaviour
{
    void Init_1_2()
    {
        // The stage state is set before any UI or object work, so later calls in this method run
        // with the new stage already in place.
        state_FenBu = FunBuState.XiTiao;

        if (!slider_KaiGuan.gameObject.activeSelf)
        {
            slider_KaiGuan.gameObject.SetActive(true);
        }
        // The switch slider, slide button and again button share x = -50 and sit at y = 40, 0 and
        // -40. The VR copies get the same positions, so both control sets stay in matching
        // columns.
        slider_KaiGuan.GetComponent<RectTransform>().anchoredPosition = new Vector2(-50,40);

        if (!slider_KaiGuanVR.gameObject.activeSelf)
        {
            slider_KaiGuanVR.gameObject.SetActive(true);
        }
        slider_KaiGuanVR.GetComponent<RectTransform>().anchoredPosition = new Vector2(-50,40);

        if (!button_HuaKuai.gameObject.activeSelf)
        {
            button_HuaKuai.gameObject.SetActive(true);
        }
        button_HuaKuai.GetComponent<RectTransform>().anchoredPosition = new Vector2(-50,0);

        if (!button_HuaKuaiVR.gameObject.activeSelf)
        {
            button_HuaKuaiVR.gameObject.SetActive(true);
        }
        button_HuaKuaiVR.GetComponent<RectTransform>().anchoredPosition = new Vector2(-50,0);

        if (!againButton.gameObject.activeSelf)
        {
            againButton.gameObject.SetActive(true);
        }
        againButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(-50,-40);

        if (!vragainButton.gameObject.activeSelf)
        {
            vragainButton.gameObject.SetActive(true);
        }
        vragainButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(-50,-40);

        // The activeSelf checks only skip a SetActive call when the object is already in the
        // wanted state.
        if (button_XiTiao.gameObject.activeSelf)
        {
            button_XiTiao.gameObject.SetActive(false);
        }
        if (button_XiTiaoVR.gameObject.activeSelf)
        {
            button_XiTiaoVR.gameObject.SetActive(false);
        }
        if (slider_HuaKuai.gameObject.activeSelf)
        {
            slider_HuaKuai.gameObject.SetActive(false);
        }
        if (slider_HuaKuaiVR.gameObject.activeSelf)
        {
            slider_HuaKuaiVR.gameObject.SetActive(false);
        }
        if (slider_Play.gameObject.activeSelf)
        {
            slider_Play.gameObject.SetActive(false);
        }
        if (slider_PlayVR.gameObject.activeSelf)
        {
            slider_PlayVR.gameObject.SetActive(false);
        }

        SetButtonText_HuaKuai(s_TuiDong);
        state_HuaKuai = HuaKuaiState.Hand;

        StopMoving_HuaKuai();
        // SetParent(null) moves the block to the scene root, and by Unity's default it keeps its
        // world position. The next line then sets its world rotation to zero.
        go_HuaKuai.transform.SetParent(null);
        go_HuaKuai.transform.eulerAngles = Vector3.zero;

        // The new coroutine's handle is kept in ct_HuaKuai, and control is set to Hand on the line
        // above before it starts.
        ct_HuaKuai = StartCoroutine(HuaKuai_Update());

        cd_HuaKuai.enabled = false;

        SetSpeed(0.5f);
        // The range is half the rail's maximum angle, so a maxDeg_DaoGui of 30 gives 15.
        SetRange_TiaoPing(maxDeg_DaoGui * 0.5f);
        SetNumber_JiShiQi(0);

        Data_SetXiTiao();

        if (go_HandStay.activeSelf)
        {
            go_HandStay.SetActive(false);
        }

        // The push coroutine is stopped before its child is moved back to posLocal_PushStart, so a
        // running push cannot overwrite the reset position.
        if (ct_HandPush != null)
        {
            StopCoroutine(ct_HandPush);
            ct_HandPush = null;
        }
        go_HandPush.transform.GetChild(0).localPosition = posLocal_PushStart;
        go_HandPush.SetActive(false);

        StartStep3();
        TiShiCtrl.instance.TiShiSetFalse();
        Lab3D.UpdatePlayerAndPlayerControl();
    }

    void Init_2()
    {
        state_FenBu = FunBuState.YuanLi;

        if (!slider_KaiGuan.gameObject.activeSelf)
        {
            slider_KaiGuan.gameObject.SetActive(true);
        }
        slider_KaiGuan.GetComponent<RectTransform>().anchoredPosition = new Vector2(-50,40);

        if (!slider_KaiGuanVR.gameObject.activeSelf)
        {
            slider_KaiGuanVR.gameObject.SetActive(true);
        }
        slider_KaiGuanVR.GetComponent<RectTransform>().anchoredPosition = new Vector2(-50,40);

        if (!button_HuaKuai.gameObject.activeSelf)
        {
            button_HuaKuai.gameObject.SetActive(true);
        }
        button_HuaKuai.GetComponent<RectTransform>().anchoredPosition = new Vector2(-50,0);

        if (!button_HuaKuaiVR.gameObject.activeSelf)
        {
            button_HuaKuaiVR.gameObject.SetActive(true);
        }
        button_HuaKuaiVR.GetComponent<RectTransform>().anchoredPosition = new Vector2(-50,0);

        if (!againButton.gameObject.activeSelf)
        {
            againButton.gameObject.SetActive(true);
        }
        againButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(-50,-40);

        if (!vragainButton.gameObject.activeSelf)
        {
            vragainButton.gameObject.SetActive(true);
        }
        vragainButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(-50,-40);

        if (button_XiTiao.gameObject.activeSelf)
        {
            button_XiTiao.gameObject.SetActive(false);
        }
        if (button_XiTiaoVR.gameObject.activeSelf)
        {
            button_XiTiaoVR.gameObject.SetActive(false);
        }
        if (slider_HuaKuai.gameObject.activeSelf)
        {
            slider_HuaKuai.gameObject.SetActive(false);
        }
        if (slider_HuaKuaiVR.gameObject.activeSelf)
        {
            slider_HuaKuaiVR.gameObject.SetActive(false);
        }

        SetButtonText_HuaKuai(s_TuiDong);

        // The field is set to true next to the SetKaiGuan(true,true) call, so the stored switch
        // state and the one passed in agree.
        isOn_KaiGuan = true;
        SetKaiGuan(true,true);

        StopMoving_HuaKuai();
        go_HuaKuai.transform.SetParent(null);
        go_HuaKuai.transform.eulerAngles = Vector3.zero;

        state_HuaKuai = HuaKuaiState.Hand;

        ct_HuaKuai = StartCoroutine(HuaKuai_Update());

        cd_HuaKuai.enabled = false;

        // This stage starts at speed 0, while Init_1_2 starts at 0.5.
        SetSpeed(0);

        doesCuTiao = true;
        doesXiTiao = true;

        if (tr_TiaoPing.activeSelf)
        {
            tr_TiaoPing.SetActive(false);
        }
        if (tr_TiaoPingAnNiu.activeSelf)
        {
            tr_TiaoPingAnNiu.SetActive(false);
        }

        // The rail angle is zeroed here, and the tilt objects above are hidden, before
        // SetTiaoPing(false) is called.
        curDeg_DaoGui = 0;

        SetTiaoPing(false);
        SetNumber_JiShiQi(0);

        // The object is deactivated first, and SetZheGuangPian(2,true) then runs on it.
        if (go_ZheGuangPian.activeSelf)
        {
            go_ZheGuangPian.SetActive(false);
        }
        SetZheGuangPian(2,true);

        Data_SetYuanLi();

        if (go_HandStay.activeSelf)
        {
            go_HandStay.SetActive(false);
        }

        if (ct_HandPush != null)
        {
            StopCoroutine(ct_HandPush);
            ct_HandPush = null;
        }
        go_HandPush.transform.GetChild(0).localPosition = posLocal_PushStart;
        go_HandPush.SetActive(false);

        Lines_Hide();

        // Unlike Init_1_2, this stage does not hide slider_Play. Playback is set to 1 and
        // isPlaying is marked true.
        SetPlay(1);
        isPlaying = true;

        // The VR formula panel uses its even-indexed children 2 to 10 as text slots. Only slot 2
        // gets the formula, written in purple with a Unity rich-text tag, and slots 4 to 10 are
        // cleared so no text from an earlier stage is left.
        panel_GongShiVR.GetChild(2).GetComponent<Text>().text = "V = <color=purple>" + "k" + " t" + "</color>";
        panel_GongShiVR.GetChild(4).GetComponent<Text>().text = "";
        panel_GongShiVR.GetChild(6).GetComponent<Text>().text = "";
        panel_GongShiVR.GetChild(8).GetComponent<Text>().text = "";
        panel_GongShiVR.GetChild(10).GetComponent<Text>().text = "";

        StartStep4();
        TiShiCtrl.instance.TiShiSetFalse();
        Lab3D.UpdatePlayerAndPlayerControl();
    }
}
