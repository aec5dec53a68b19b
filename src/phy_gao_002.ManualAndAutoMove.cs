/*
 * Moves the slider along x from 0 to 1.3555 as a coroutine, in one of two modes. From how far the
 * shading piece has moved through the left and right photogates, it updates the timer, the diagram
 * and the data panels. The manual mode moves by speed, frame time and curSpeed_Play, can run
 * backward, and pauses at each gate edge until isPlaying is set again. The auto mode derives
 * position from elapsed time and never pauses. Both set state_HuaKuai to Moving, loop until the
 * end is reached or that state is changed elsewhere, then snap to the end, clear ct_HuaKuai, set
 * Stop and re-enable cd_HuaKuai.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class phy_gao_002 : MonoBehaviour
{
    //手动控制滑块移动
    IEnumerator HuaKuaiManualMove()
    {
        state_HuaKuai = HuaKuaiState.Moving;

        Transform trans = go_HuaKuai.transform;
        float x_Start = 0f;
        float speed = curSpeed_HuaKuai;
        float pos = 0f;
        // End position; reaching it ends the loop below.
        float x_End = 1.3555f;
        float offset = 0.1f;
        Vector3 tar = trans.position;

        float pos_Left = go_LeftGuangDian.position.x - x_Start;
        float pos_Right = go_RightGuangDian.position.x - x_Start;

        // The piece is centred on pos, so it enters a gate half its length before the gate's x and
        // leaves half a length after.
        float leftIn = pos_Left - 0.5f * length_ZheGuangPian;
        float leftOut = pos_Left + 0.5f * length_ZheGuangPian;
        float rightIn = pos_Right - 0.5f * length_ZheGuangPian;
        float rightOut = pos_Right + 0.5f * length_ZheGuangPian;

        // Full gate times in milliseconds are drawn once, so stepping back and forth always shows
        // the same final value; for example a length of 0.01 at speed 0.5 gives 20 ms, plus up to
        // 0.1 either way.
        float time_LeftResult = length_ZheGuangPian / speed * 1000f + Random.Range(-offset, offset);
        float time_RightResult = length_ZheGuangPian / speed * 1000f + Random.Range(-offset, offset);

        ShiYiTu_Clear();
        area_ZheGuangPian = 0;
        isPlaying = true;
        image_ButtonPlay.sprite = sprite_Wait;

        // Changing state_HuaKuai elsewhere is what cuts a run short.
        while (pos < x_End && state_HuaKuai == HuaKuaiState.Moving)
        {
            yield return new WaitForEndOfFrame();

            // While paused the coroutine still waits each frame but nothing moves.
            if (isPlaying)
            {
                // curSpeed_Play both scales and signs the step, so a negative value moves the
                // slider back.
                pos += speed * Time.deltaTime * curSpeed_Play;
                // The upper bound sits slightly past x_End so a forward step can satisfy pos >=
                // x_End and end the loop; the lower bound stops a backward run at the start.
                pos = Mathf.Clamp(pos, 0f, x_End + 0.001f);
                tar.x = x_Start + pos;
                trans.position = tar;
                ShiYiTu_SetPos(tar.x);

                if (curSpeed_Play > 0f)
                {
                    // area_ZheGuangPian is the phase: 0 before the left gate, 1 inside it, 2
                    // between the gates, 3 inside the right gate, 4 past it. Forward play advances
                    // at most one phase per frame.
                    if (area_ZheGuangPian == 0)
                    {
                        //到达左光电门
                        if (pos >= leftIn)
                        {
                            // Reaching an edge pauses play and snaps pos back to that exact edge,
                            // so a frame step that overshoots still leaves the piece on the gate
                            // boundary.
                            isPlaying = false;
                            image_ButtonPlay.sprite = sprite_Play;
                            area_ZheGuangPian = 1;
                            pos = leftIn;
                            tar.x = x_Start + pos;
                            trans.position = tar;
                            ShiYiTu_SetPos(tar.x);
                            ShiYiTu_JieDian(1);
                        }
                    }
                    else if (area_ZheGuangPian == 1)
                    {
                        //离开左光电门
                        if (pos >= leftOut)
                        {
                            isPlaying = false;
                            image_ButtonPlay.sprite = sprite_Play;
                            area_ZheGuangPian = 2;
                            pos = leftOut;
                            tar.x = x_Start + pos;
                            trans.position = tar;
                            ShiYiTu_SetPos(tar.x);
                            ShiYiTu_JieDian(2);
                            SetNumber_JiShiQi(time_LeftResult);
                        }
                        else
                        {
                            // Inside the left gate the timer shows milliseconds since entry, with
                            // fresh jitter each frame.
                            SetNumber_JiShiQi((pos - leftIn) / speed * 1000f + Random.Range(-offset, offset));
                        }
                    }
                    else if (area_ZheGuangPian == 2)
                    {
                        //到达右光电门
                        if (pos >= rightIn)
                        {
                            isPlaying = false;
                            image_ButtonPlay.sprite = sprite_Play;
                            area_ZheGuangPian = 3;
                            pos = rightIn;
                            tar.x = x_Start + pos;
                            trans.position = tar;
                            ShiYiTu_SetPos(tar.x);
                            ShiYiTu_JieDian(3);
                            // The timer restarts from zero on entering the right gate.
                            SetNumber_JiShiQi(0f);
                        }
                    }
                    else if (area_ZheGuangPian == 3)
                    {
                        //离开右光电门
                        if (pos >= rightOut)
                        {
                            isPlaying = false;
                            image_ButtonPlay.sprite = sprite_Play;
                            area_ZheGuangPian = 4;
                            pos = rightOut;
                            tar.x = x_Start + pos;
                            trans.position = tar;
                            ShiYiTu_SetPos(tar.x);
                            ShiYiTu_JieDian(4);
                            SetNumber_JiShiQi(time_RightResult);
                        }
                        else
                        {
                            SetNumber_JiShiQi((pos - rightIn) / speed * 1000f + Random.Range(-offset, offset));
                        }
                    }
                }
                else if (curSpeed_Play < 0f)
                {
                    // Backward play works out the phase from pos alone. It redraws the diagram
                    // lines and final readings only when the phase changes, and its in-gate
                    // readings carry no jitter.
                    if (pos >= rightOut)
                    {
                        if (area_ZheGuangPian != 4)
                        {
                            ShiYiTu_SetLine(image_LineL, false);
                            ShiYiTu_SetLine(image_LineR, false);
                            SetNumber_JiShiQi(time_RightResult);
                        }
                        area_ZheGuangPian = 4;
                    }
                    else if (pos >= rightIn)
                    {
                        if (area_ZheGuangPian != 3)
                        {
                            ShiYiTu_SetLine(image_LineL, false);
                            ShiYiTu_SetLine(image_LineR, true);
                        }
                        SetNumber_JiShiQi((pos - rightIn) / speed * 1000f);
                        area_ZheGuangPian = 3;
                    }
                    else if (pos >= leftOut)
                    {
                        if (area_ZheGuangPian != 2)
                        {
                            ShiYiTu_SetLine(image_LineL, false);
                            ShiYiTu_SetLine(image_LineR, false);
                            SetNumber_JiShiQi(time_LeftResult);
                        }
                        area_ZheGuangPian = 2;
                    }
                    else if (pos >= leftIn)
                    {
                        if (area_ZheGuangPian != 1)
                        {
                            ShiYiTu_SetLine(image_LineL, true);
                            ShiYiTu_SetLine(image_LineR, false);
                        }
                        SetNumber_JiShiQi((pos - leftIn) / speed * 1000f);
                        area_ZheGuangPian = 1;
                    }
                    else
                    {
                        if (area_ZheGuangPian != 0)
                        {
                            ShiYiTu_SetLine(image_LineL, false);
                            ShiYiTu_SetLine(image_LineR, false);
                            SetNumber_JiShiQi(0f);
                        }
                        area_ZheGuangPian = 0;
                    }
                }
            }
        }

        // Snaps exactly to x_End because pos may have been clamped up to 0.001 past it, or the
        // loop may have ended early on a state change.
        tar.x = x_End;
        trans.position = tar;
        ct_HuaKuai = null;
        state_HuaKuai = HuaKuaiState.Stop;
        cd_HuaKuai.enabled = true;
    }

    //滑块自动移动
    IEnumerator HuaKuaiAutoMove()
    {
        state_HuaKuai = HuaKuaiState.Moving;

        Transform trans = go_HuaKuai.transform;
        float x_Start = 0f;
        float speed = curSpeed_HuaKuai;
        float currenttime = 0f;
        float pos = 0f;
        float x_End = 1.3555f;
        float offset = 0.15f;
        Vector3 tar = trans.position;

        float pos_Left = go_LeftGuangDian.position.x - x_Start;
        float pos_Right = go_RightGuangDian.position.x - x_Start;

        bool isPassLeft = false;
        bool isPassRight = false;

        // Both gate times and both speeds are set to zero with the flag false before the run
        // starts.
        Data_ShowValue(DataType.left, 0f, false);
        Data_ShowValue(DataType.right, 0f, false);
        PanelInfo_ShowValue(DataType.v1, 0f, false);
        PanelInfo_ShowValue(DataType.v2, 0f, false);

        while (pos < x_End && state_HuaKuai == HuaKuaiState.Moving)
        {
            yield return new WaitForEndOfFrame();

            currenttime += Time.deltaTime;
            // Position comes from total elapsed time rather than summed steps, so this mode has no
            // pause and no backward play.
            pos = speed * currenttime;
            tar.x = x_Start + pos;
            trans.position = tar;

            //左光电门
            if (!isPassLeft && pos >= pos_Left - 0.5f * length_ZheGuangPian)
            {
                // If one frame jumps fully past the far edge, this branch still records the
                // full-pass time.
                if (pos >= pos_Left + 0.5f * length_ZheGuangPian)
                {
                    isPassLeft = true;
                    time_Left = length_ZheGuangPian / speed * 1000f + Random.Range(-offset, offset);
                    Data_ShowValue(DataType.left, time_Left, true);
                    // The gate time is in milliseconds, so length * 1000 / time gives length per
                    // second; for example 0.01 over 20 ms gives 0.5.
                    PanelInfo_ShowValue(DataType.v1, length_ZheGuangPian * 1000f / time_Left, true);
                }
                else
                {
                    // Partial time since entering the gate, without jitter.
                    time_Left = (pos - (pos_Left - 0.5f * length_ZheGuangPian)) / speed * 1000f;
                }
                SetNumber_JiShiQi(time_Left);
            }

            //右光电门
            if (!isPassRight && pos >= pos_Right - 0.5f * length_ZheGuangPian)
            {
                if (pos >= pos_Right + 0.5f * length_ZheGuangPian)
                {
                    isPassRight = true;
                    time_Right = length_ZheGuangPian / speed * 1000f + Random.Range(-offset, offset);
                    Data_ShowValue(DataType.right, time_Right, true);
                    PanelInfo_ShowValue(DataType.v2, length_ZheGuangPian * 1000f / time_Right, true);
                }
                else
                {
                    time_Right = (pos - (pos_Right - 0.5f * length_ZheGuangPian)) / speed * 1000f;
                }
                SetNumber_JiShiQi(time_Right);
            }
        }

        // Same ending as manual mode: snaps to the end, frees the coroutine handle and re-enables
        // cd_HuaKuai.
        tar.x = x_End;
        trans.position = tar;
        ct_HuaKuai = null;
        state_HuaKuai = HuaKuaiState.Stop;
        cd_HuaKuai.enabled = true;
    }
}
