/*
 * Drives the schematic-diagram panel and the experiment's UI controls, with each control present
 * as a desktop and a VR copy. ShiYiTu_Init resets which diagram children are visible, then
 * ShiYiTu_JieDian reveals further children by stage index, fills the explanation texts and resizes
 * the two connector lines through ShiYiTu_SetLine. Paired sliders share the isChanging_UI flag:
 * each Set method updates its state, then writes the value onto both sliders with the flag raised,
 * so any handler reached during those writes returns at once. UI_HuaKuai routes one button to a
 * release or reset method, chosen by the current step and slider-block state.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class phy_gao_002 : MonoBehaviour
{
    #region 更新弹性绳位置
    /// <summary>
    /// 刷新Line位置
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void Lines_Refresh()
    {
        // Calls Refresh on each entry in array order; an empty array does nothing.
        for (int i = 0; i < script_Refresh.Length; i++)
        {
            script_Refresh[i].Refresh();
        }
    }
    #endregion

    #region 初始化
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ShiYiTu_Init()
    {
        // Shows the diagram panel and the VR text panel and hides the plain text panel, checking
        // activeSelf first so only objects in the wrong state are toggled.
        if (!panel_ShiYiTu.gameObject.activeSelf)
        {
            panel_ShiYiTu.gameObject.SetActive(true);
        }

        if (panel_GongShi.gameObject.activeSelf == true)
        {
            panel_GongShi.gameObject.SetActive(false);
        }

        if (panel_GongShiVR.gameObject.activeSelf == false)
        {
            panel_GongShiVR.gameObject.SetActive(true);
        }

        // ShiYiTu_Clear hides children 0–3, 6 and 7; the four lines below also hide 9–12, so after
        // Init only children 4, 5 and 8 keep whatever state they had.
        ShiYiTu_Clear();

        panel_ShiYiTu.GetChild(9).gameObject.SetActive(false);
        panel_ShiYiTu.GetChild(10).gameObject.SetActive(false);
        panel_ShiYiTu.GetChild(11).gameObject.SetActive(false);
        panel_ShiYiTu.GetChild(12).gameObject.SetActive(false);

        // Both connector lines start at the long 31.9 height, matching the state the even stages
        // return them to.
        ShiYiTu_SetLine(image_LineL, false);
        ShiYiTu_SetLine(image_LineR, false);
    }

    /// <summary>
    /// 示意图节点
    /// </summary>
    /// <param name="i"></param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ShiYiTu_JieDian(int i)
    {
        // Stages only switch objects on, so calling 0 to 4 in order builds the diagram up step by
        // step. Cases 1 and 3 shorten the left or right line while child 9 or 11 appears. Cases 2
        // and 4 lengthen it again. Any index outside 0–4 matches no case and changes nothing.
        switch (i)
        {
            case 0:
                panel_ShiYiTu.GetChild(0).gameObject.SetActive(true);
                panel_ShiYiTu.GetChild(1).gameObject.SetActive(true);
                panel_ShiYiTu.GetChild(2).gameObject.SetActive(true);
                break;

            case 1:
                panel_ShiYiTu.GetChild(9).gameObject.SetActive(true);
                ShiYiTu_SetLine(image_LineL, true);
                break;

            case 2:
                panel_ShiYiTu.GetChild(10).gameObject.SetActive(true);
                panel_ShiYiTu.GetChild(6).gameObject.SetActive(true);
                ShiYiTu_SetLine(image_LineL, false);
                // Fills the Text components on children 2 and 4 of the VR panel; case 4 writes
                // these again and adds children 6, 8 and 10, so all five texts are filled even if
                // case 2 was never run.
                panel_GongShiVR.GetChild(2).GetComponent<Text>().text = "O点：模拟法的转轴点和发射电动势的线圈平面的垂直平分线的交点";
                panel_GongShiVR.GetChild(4).GetComponent<Text>().text = "电阻丝：给线圈产生励磁电流，载波产生交变的磁场";
                break;

            case 3:
                panel_ShiYiTu.GetChild(11).gameObject.SetActive(true);
                ShiYiTu_SetLine(image_LineR, true);
                break;

            case 4:
                panel_ShiYiTu.GetChild(12).gameObject.SetActive(true);
                panel_ShiYiTu.GetChild(7).gameObject.SetActive(true);
                panel_ShiYiTu.GetChild(3).gameObject.SetActive(true);
                ShiYiTu_SetLine(image_LineR, false);
                panel_GongShiVR.GetChild(2).GetComponent<Text>().text = "O点：模拟法的转轴点和发射电动势的线圈平面的垂直平分线的交点";
                panel_GongShiVR.GetChild(4).GetComponent<Text>().text = "电阻丝：给线圈产生励磁电流，载波产生交变的磁场";
                panel_GongShiVR.GetChild(6).GetComponent<Text>().text = "载波线圈：电磁波的载体，产生交变磁场";
                panel_GongShiVR.GetChild(8).GetComponent<Text>().text = "励磁线圈：回收与载波同频率的磁信号产生的电动势，给励磁电流再生电路充电";
                panel_GongShiVR.GetChild(10).GetComponent<Text>().text = "互感线圈：收集交变磁场的能量，将交变磁场转化为交变电动势信号";
                break;
        }
    }

    /// <summary>
    /// 调整ZheGuangPian位置
    /// </summary>
    /// <param name="x"></param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ShiYiTu_SetPos(float x)
    {
        // Only x is taken from the caller; y is forced to 0, so the image can move only
        // horizontally relative to its anchors.
        image_ZheGuangPian.anchoredPosition = new Vector2(x, 0);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ShiYiTu_SetLine(RectTransform image, bool isNear)
    {
        // Width is fixed at 1.22 and only the height changes: 14.5 when near, 31.9 otherwise, a
        // difference of 17.4 units.
        if (isNear)
        {
            image.sizeDelta = new Vector2(1.22f, 14.5f);
        }
        else
        {
            image.sizeDelta = new Vector2(1.22f, 31.9f);
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ShiYiTu_Clear()
    {
        // Children 9–12 are not handled here; ShiYiTu_Init hides them separately after calling
        // this method.
        if (panel_ShiYiTu.GetChild(0).gameObject.activeSelf)
        {
            panel_ShiYiTu.GetChild(0).gameObject.SetActive(false);
        }
        if (panel_ShiYiTu.GetChild(1).gameObject.activeSelf)
        {
            panel_ShiYiTu.GetChild(1).gameObject.SetActive(false);
        }
        if (panel_ShiYiTu.GetChild(2).gameObject.activeSelf)
        {
            panel_ShiYiTu.GetChild(2).gameObject.SetActive(false);
        }
        if (panel_ShiYiTu.GetChild(3).gameObject.activeSelf)
        {
            panel_ShiYiTu.GetChild(3).gameObject.SetActive(false);
        }
        if (panel_ShiYiTu.GetChild(6).gameObject.activeSelf)
        {
            panel_ShiYiTu.GetChild(6).gameObject.SetActive(false);
        }
        if (panel_ShiYiTu.GetChild(7).gameObject.activeSelf)
        {
            panel_ShiYiTu.GetChild(7).gameObject.SetActive(false);
        }
    }
    #endregion

    #region 介绍物体控制
    /// <summary>
    /// 开关
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void UI_KaiGuan()
    {
        // Returns while SetKaiGuan or another setter is writing slider values, so these writes do
        // not trigger a second switch change.
        if (isChanging_UI)
        {
            return;
        }

        // Only the exact values 1 and 0 act; any other value leaves the switch unchanged.
        if (slider_KaiGuan.value == 1)
        {
            // isInit is false for user input, so a request to turn the switch off still goes
            // through the slider-block check in SetKaiGuan.
            SetKaiGuan(true, false);
        }
        else if (slider_KaiGuan.value == 0)
        {
            SetKaiGuan(false, false);
        }
    }

    /// <summary>
    /// VR开关
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void UI_KaiGuanVR()
    {
        if (isChanging_UI)
        {
            return;
        }

        if (slider_KaiGuanVR.value == 1)
        {
            // The VR slider drives the same SetKaiGuan call, so both copies end on the same value.
            SetKaiGuan(true, false);
        }
        else if (slider_KaiGuanVR.value == 0)
        {
            SetKaiGuan(false, false);
        }
    }

    /// <summary>
    /// 设置开关
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void SetKaiGuan(bool state, bool isInit)
    {
        // Turning on is never refused: it sets the flag, rotates the switch model to z = 105 and
        // mirrors 1 onto both sliders.
        if (state == true)
        {
            isOn_KaiGuan = true;
            go_KaiGuan.transform.localEulerAngles = new Vector3(0, 90, 105);

            isChanging_UI = true;
            slider_KaiGuan.value = 1f;
            slider_KaiGuanVR.value = 1f;
            isChanging_UI = false;
        }
        else
        {
            // Turning off is refused when the call is not from initialisation and the slider block
            // is in any state but None. A prompt is shown and both sliders snap back to 1, so the
            // UI keeps showing on while isOn_KaiGuan stays as it was. Passing isInit true skips
            // this check.
            if (!isInit && state_HuaKuai != HuaKuaiState.None)
            {
                TiShiBuKeGuanBiQiYuan();

                isChanging_UI = true;
                slider_KaiGuan.value = 1f;
                slider_KaiGuanVR.value = 1f;
                isChanging_UI = false;
                return;
            }

            isOn_KaiGuan = false;
            // The off pose is z = 75, 30 degrees away from the on pose of 105.
            go_KaiGuan.transform.localEulerAngles = new Vector3(0, 90, 75);

            isChanging_UI = true;
            slider_KaiGuan.value = 0f;
            slider_KaiGuanVR.value = 0f;
            isChanging_UI = false;
        }
    }
    #endregion

    #region 实验操作
    /// <summary>
    /// 滑块
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void UI_HuaKuai()
    {
        // The current step picks the release and reset pair. Wait releases, and Moving or Stop
        // resets. Any other slider-block state, or a step not listed, leaves the button without
        // effect.
        switch (state_FenBu)
        {
            case FunBuState.CuTiao:
                if (state_HuaKuai == HuaKuaiState.Wait)
                {
                    ShiFang_CuTiao();
                }
                else if (state_HuaKuai == HuaKuaiState.Moving || state_HuaKuai == HuaKuaiState.Stop)
                {
                    FuWei_CuTiao();
                }
                break;

            case FunBuState.XiTiao:
                if (state_HuaKuai == HuaKuaiState.Wait)
                {
                    ShiFang_XiTiao();
                }
                else if (state_HuaKuai == HuaKuaiState.Moving || state_HuaKuai == HuaKuaiState.Stop)
                {
                    FuWei_XiTiao();
                }
                break;

            case FunBuState.YuanLi:
                if (state_HuaKuai == HuaKuaiState.Wait)
                {
                    ShiFang_YuanLi();
                }
                else if (state_HuaKuai == HuaKuaiState.Moving || state_HuaKuai == HuaKuaiState.Stop)
                {
                    FuWei_YuanLi();
                }
                break;

            case FunBuState.YunSu:
                if (state_HuaKuai == HuaKuaiState.Wait)
                {
                    ShiFang_YunSu();
                }
                else if (state_HuaKuai == HuaKuaiState.Moving || state_HuaKuai == HuaKuaiState.Stop)
                {
                    FuWei_YunSu();
                }
                break;

            case FunBuState.JiaSu:
                if (state_HuaKuai == HuaKuaiState.Wait)
                {
                    ShiFang_JiaSu();
                }
                else if (state_HuaKuai == HuaKuaiState.Moving || state_HuaKuai == HuaKuaiState.Stop)
                {
                    FuWei_JiaSu();
                }
                break;
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void SetButtonText_HuaKuai(string s)
    {
        // The same label goes to the first child Text of both the desktop and VR buttons, which
        // keeps the two labels matching.
        button_HuaKuai.transform.GetChild(0).GetComponent<Text>().text = s;
        button_HuaKuaiVR.transform.GetChild(0).GetComponent<Text>().text = s;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void UI_Speed()
    {
        if (isChanging_UI)
        {
            return;
        }

        // The desktop slider is read here; UI_SpeedVR reads the VR slider, and both go through
        // SetSpeed.
        SetSpeed(slider_HuaKuai.value);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void UI_SpeedVR()
    {
        if (isChanging_UI)
        {
            return;
        }

        SetSpeed(slider_HuaKuaiVR.value);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void SetSpeed(float value)
    {
        // Linear map from the slider value to the speed range: with min 1, max 3 and value 0.5,
        // the result is 1 + 0.5 × 2 = 2; value 0 gives min and 1 gives max.
        curSpeed_HuaKuai = minSpeed_HuaKuai + value * (maxSpeed_HuaKuai - minSpeed_HuaKuai);

        // The flag is raised before both writes and lowered after, so UI_Speed and UI_SpeedVR
        // ignore any call made during the writes.
        isChanging_UI = true;
        slider_HuaKuai.value = value;
        slider_HuaKuaiVR.value = value;
        isChanging_UI = false;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void UI_Play()
    {
        if (isChanging_UI)
        {
            return;
        }

        SetPlay(slider_Play.value);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void UI_PlayVR()
    {
        if (isChanging_UI)
        {
            return;
        }

        SetPlay(slider_PlayVR.value);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void SetPlay(float value)
    {
        // Unlike SetSpeed, the slider value is stored as the playback speed without any mapping.
        curSpeed_Play = value;

        isChanging_UI = true;
        slider_Play.value = value;
        slider_PlayVR.value = value;
        isChanging_UI = false;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void UI_StartXiTiao()
    {
        // The fine step needs the coarse step done first; if it is not, only a prompt is shown.
        if (!doesCuTiao)
        {
            TiShiQingXianWanChengCuTiao();
            return;
        }
        else
        {
            // The guide-rail angle must lie within ±0.1 of zero in either direction: −0.05 starts
            // the fine step via Init_1_2, while 0.2 shows the unfinished-coarse prompt instead.
            if (Mathf.Abs(curDeg_DaoGui) <= 0.1f)
            {
                Init_1_2();
            }
            else
            {
                TiShiWeiWanChengCuTiao();
            }
        }
    }

    /// <param name="index"></param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void UI_ChooseZheGuangPian(int index)
    {
        // No range check happens here; the button's index goes straight to SetZheGuangPian.
        SetZheGuangPian(index, false);
    }
    #endregion
}
