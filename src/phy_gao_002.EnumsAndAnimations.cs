/*
 * Holds the enums for experiment steps, panel states and data types, plus the coroutines that
 * animate go_HuaKuai along the track, move the go_HandPush hand, and slide panel_FenBuPC.
 * Shake_Away_JiShiQi moves go_HuaKuai at constant acceleration and works out jittered crossing
 * times for go_LeftGuangDian and go_RightGuangDian in advance. As go_HuaKuai crosses each one, it
 * updates the timer and the data panels. MoveStart_HuaKuai_SE pushes the hand out and back,
 * starting a coroutine chosen by state_FenBu in between. The panel coroutines move at a fixed
 * speed, then snap to the exact end position and set the flags.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public partial class phy_gao_002 : MonoBehaviour
{
    #region 枚举
    public enum Step
    {
        step1,
        step2,
        step3,
        step4,
        step5,
        step6,
        none
    }
    public enum FunBuState
    {
        CuTiao = 0,
        XiTiao = 1,
        YuanLi = 2,
        YunSu = 3,
        JiaSu = 4,
        /// <summary>
        /// These members have no explicit values, so they take 5, 6 and 7, continuing on from JiaSu
        /// = 4.
        /// </summary>
        YunSu2, up, down,
    }

    public enum HuaKuaiState
    {
        Init,
        Hand,
        Wait,
        Moving,
        Stop,
        None,
    }
    public enum DataType
    {
        left,
        right,
        delta,
        RL,
        length,
        v1,
        v2,
        v,
        a,
    }
    #endregion

    #region 滑块动画
    /// <summary>
    /// The path is closed form: each frame, x = v0·t + ½·a·t² from the summed deltaTime, so the
    /// position does not drift with frame rate.
    /// </summary>
    IEnumerator Shake_Away_JiShiQi()
    {
        state_HuaKuai = HuaKuaiState.Moving;
        Transform trans = go_HuaKuai.transform;
        go_HandStay.SetActive(false);

        float x_start = 0f;
        float v0 = 0f;
        // The integer overload excludes the maximum, so m_FaMa is 15 to 19. The acceleration is
        // m_FaMa / (m_FaMa + m_HuaKuai), with no other factor.
        m_FaMa = UnityEngine.Random.Range(15, 20);
        float a = m_FaMa / (m_FaMa + m_HuaKuai);
        float dt = 0f;
        float x = 0f;
        float x_end = 1.3555f;

        float delta = 0.08f;
        Vector2 pos = trans.localPosition;

        float x_left = go_LeftGuangDian.position.x - x_start;
        // The third argument negates the displacement. So t1 belongs to x_left − ½·length and t2
        // to x_left + ½·length, the same bounds the loop checks. Both are in milliseconds, each
        // with its own jitter within ±0.08.
        float t1 = Calculate_Time(0.5f * a, v0, -x_left + 0.5f * length_ZheGuangPian)
            * 1000f + UnityEngine.Random.Range(-delta, delta);
        float t2 = Calculate_Time(0.5f * a, v0, -x_left - 0.5f * length_ZheGuangPian)
            * 1000f + UnityEngine.Random.Range(-delta, delta);
        float time_LeftPass = t2 - t1;
        // The length divided by the pass time in ms, times 1000, gives the mean speed over the
        // span in units per second.
        float vv1 = length_ZheGuangPian * 1000f / time_LeftPass;
        bool isPassed_Left = false;

        float x_right = go_RightGuangDian.position.x - x_start;
        float t3 = Calculate_Time(0.5f * a, v0, -x_right + 0.5f * length_ZheGuangPian)
            * 1000f + UnityEngine.Random.Range(-delta, delta);
        float t4 = Calculate_Time(0.5f * a, v0, -x_right - 0.5f * length_ZheGuangPian)
            * 1000f + UnityEngine.Random.Range(-delta, delta);
        float time_RightPass = t4 - t3;
        float vv2 = length_ZheGuangPian * 1000f / time_RightPass;
        bool isPassed_Right = false;

        Data_ShowValue(DataType.left, 0f, false);
        Data_ShowValue(DataType.right, 0f, false);
        Data_ShowValue(DataType.RL, 0f, false);
        PanelInfo_ShowValue(DataType.v1, 0f, false);
        PanelInfo_ShowValue(DataType.v2, 0f, false);
        PanelInfo_ShowValue(DataType.a, 0f, false);

        while (x < x_end)
        {
            yield return new WaitForEndOfFrame();
            dt += Time.deltaTime;
            x = v0 * dt + 0.5f * a * dt * dt;
            pos.x = x_start + x;
            trans.position = pos;
            Lines_Follow(x);

            // While x is inside the span, the timer shows live time since t1. Once x is past it,
            // the fixed jittered value is used. If one frame jumps over the whole span, only the
            // final value is ever shown.
            if (!isPassed_Left && x >= x_left - 0.5f * length_ZheGuangPian)
            {
                if (x >= x_left + 0.5f * length_ZheGuangPian)
                {
                    isPassed_Left = true;
                    time_Left = time_LeftPass;
                    Data_ShowValue(DataType.left, time_Left, true);
                    PanelInfo_ShowValue(DataType.v1, vv1, true);
                }
                else
                {
                    time_Left = Calculate_Time(0.5f * a, v0, -x) * 1000f - t1;
                }
                SetNumber_JiShiQi(time_Left);
            }

            if (!isPassed_Right && x >= x_right - 0.5f * length_ZheGuangPian)
            {
                if (x >= x_right + 0.5f * length_ZheGuangPian)
                {
                    isPassed_Right = true;
                    time_Right = time_RightPass;
                    // This is the gap between the midpoints of the two passes: (t3+t4)/2 −
                    // (t1+t2)/2, in ms.
                    time_RL = 0.5f * (t4 + t3 - t2 - t1);
                    Data_ShowValue(DataType.right, time_Right, true);
                    PanelInfo_ShowValue(DataType.v2, vv2, true);
                    Data_ShowValue(DataType.RL, time_RL, true);
                    // Multiplying by 1000 turns the ms denominator into seconds, giving units per
                    // second squared.
                    PanelInfo_ShowValue(DataType.a, (vv2 - vv1) * 1000f / time_RL, true);
                }
                else
                {
                    time_Right = Calculate_Time(0.5f * a, v0, -x) * 1000f - t3;
                }
                SetNumber_JiShiQi(time_Right);
            }
        }

        // The last frame usually overshoots, so the position snaps to x_end. This works as an
        // absolute x only because x_start is 0.
        pos.x = x_end;
        trans.position = pos;
        go_LineLeft.position = go_LeftFollow.position;
        ct_HuaKuai = null;
        state_HuaKuai = HuaKuaiState.Stop;
        cd_HuaKuai.enabled = true;
    }

    IEnumerator MoveStart_HuaKuai_SE()
    {
        state_HuaKuai = HuaKuaiState.Moving;
        Transform hand = go_HandPush.transform.GetChild(0);
        hand.localPosition = posLocal_PushStart;
        float v = 0.2f;
        // This is 0.002 squared, so each leg ends within 0.002 units and then snaps.
        float minSqrDistance = 4.0000004E-06f;

        do
        {
            yield return new WaitForEndOfFrame();
            hand.localPosition = Vector3.MoveTowards(hand.localPosition, posLocal_PushEnd, Time.deltaTime * v);
        }
        while ((hand.localPosition - posLocal_PushEnd).sqrMagnitude > minSqrDistance);
        hand.localPosition = posLocal_PushEnd;

        state_HuaKuai = HuaKuaiState.Stop;
        StopMoving_HuaKuai();
        // Only XiTiao, YuanLi and YunSu start a follow-up coroutine; any other state leaves
        // ct_HuaKuai as StopMoving_HuaKuai left it.
        if (state_FenBu == FunBuState.XiTiao)
            ct_HuaKuai = StartCoroutine(Play());
        else if (state_FenBu == FunBuState.YuanLi)
            ct_HuaKuai = StartCoroutine(HuaKuaiManualMove());
        else if (state_FenBu == FunBuState.YunSu)
            ct_HuaKuai = StartCoroutine(HuaKuaiAutoMove());

        do
        {
            yield return new WaitForEndOfFrame();
            hand.localPosition = Vector3.MoveTowards(hand.localPosition, posLocal_PushStart, Time.deltaTime * v);
        }
        while ((hand.localPosition - posLocal_PushStart).sqrMagnitude > minSqrDistance);
        hand.localPosition = posLocal_PushStart;

        // The return leg runs after the follow-up coroutine has started, so the hand withdraws
        // while go_HuaKuai moves.
        go_HandPush.SetActive(false);
        ct_HandPush = null;
    }
    #endregion

    #region 分布面板
    /// <summary>
    /// The panel always starts from upPos_FenBu, not its current position, and moves 184 units per
    /// second until it reaches or passes downPos_FenBu.
    /// </summary>
    IEnumerator IE_XiaLa_FenBu()
    {
        Vector2 pos = upPos_FenBu;
        RectTransform rect = panel_FenBuPC.GetComponent<RectTransform>();
        do
        {
            yield return new WaitForEndOfFrame();
            pos.y -= Time.deltaTime * 184f;
            rect.anchoredPosition = pos;
        }
        while (pos.y > downPos_FenBu.y);

        isMoving_FenBu = false;
        doesXiaLa = true;
        rect.anchoredPosition = downPos_FenBu;
        // The triangle's rotation shows the panel state: 0° when down, 180° when up.
        image_Trangle.transform.localEulerAngles = Vector3.zero;
    }

    /// <summary>
    /// This mirrors IE_XiaLa_FenBu: it starts at downPos_FenBu and rises until y reaches
    /// upPos_FenBu, then snaps there.
    /// </summary>
    IEnumerator IE_ShouQi_FenBu()
    {
        Vector2 pos = downPos_FenBu;
        RectTransform rect = panel_FenBuPC.GetComponent<RectTransform>();
        do
        {
            yield return new WaitForEndOfFrame();
            pos.y += Time.deltaTime * 184f;
            rect.anchoredPosition = pos;
        }
        while (pos.y < upPos_FenBu.y);

        isMoving_FenBu = false;
        doesXiaLa = false;
        rect.anchoredPosition = upPos_FenBu;
        image_Trangle.transform.localEulerAngles = new Vector3(0f, 0f, 180f);
    }
    #endregion
}
