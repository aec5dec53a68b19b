/*
 * Moves the glider object go_HuaKuai along its rail with per-frame coroutines and DOTween moves,
 * drives a four-digit seven-segment timer and a text data table, and handles the reset and release
 * calls that change a run. Everything is coordinated through the shared field state_HuaKuai. The
 * move loops continue only while it reads Moving, so a handler that sets Hand, Wait or Stop ends a
 * loop on its next frame. Each move coroutine also checks the state when it starts, so callers
 * must put the glider in Wait or Stop first. Resets stop the coroutine held in ct_HuaKuai before
 * starting HuaKuai_Update in its place, and during CuTiao and YunSu runs CountTime turns the
 * glider's per-frame speed at two gate positions into millisecond times.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using DG.Tweening;
using OtherUtilities;

public partial class phy_gao_002 : MonoBehaviour {

    //× × × × × × × × × × × × × × × × × × × × × × × × × × × × × × × × × × × 
    /// <summary>
    /// 滑块运动复位状态的函数
    /// </summary>
    void FuWei_YuanLi()
    {
        // cd_HuaKuai is disabled in every state, including Hand, where nothing else changes;
        // HuaKuai_MoveCuTiao and HuaKuai_MoveYunSu are the methods here that enable it again.
        cd_HuaKuai.enabled = false;
        if (state_HuaKuai == HuaKuaiState.Moving)
        {
            // A running move loop sees Hand on its next frame and exits, leaving the glider where
            // it stopped. A DOTween move from HuaKuai_MoveYuanLi is not killed, so its OnComplete
            // still sets Stop when the tween ends.
            state_HuaKuai = HuaKuaiState.Hand;
        }
        else if (state_HuaKuai == HuaKuaiState.Stop || state_HuaKuai == HuaKuaiState.Wait)
        {
            state_HuaKuai = HuaKuaiState.Hand;
            // The glider is detached from any parent and its rotation cleared before
            // HuaKuai_Update returns it to the start.
            go_HuaKuai.transform.SetParent(null);
            // The old coroutine in ct_HuaKuai is stopped before the field is overwritten two lines
            // below, so it and HuaKuai_Update do not both run from the same handle.
            StopMoving_HuaKuai();
            go_HuaKuai.transform.eulerAngles = Vector3.zero;
            ct_HuaKuai = StartCoroutine(HuaKuai_Update());
            ShiYiTu_Init();
            SetButtonText_HuaKuai(s_TuiDong);
        }
    }

    /// <summary>
    /// 匀速实验中释放滑块的函数
    /// </summary>
    void ShiFang_YunSu()
    {
        // Only Wait releases the glider; calls in Hand, Moving or Stop do nothing, so a repeated
        // press during a run cannot start a second push.
        if (state_HuaKuai == HuaKuaiState.Wait)
        {
            state_HuaKuai = HuaKuaiState.Moving;
            // ct_HandPush is kept separate from ct_HuaKuai, so StopMoving_HuaKuai does not stop
            // this push coroutine; it is stopped here before a new one replaces it.
            if (ct_HandPush != null)
            {
                StopCoroutine(ct_HandPush);
                ct_HandPush = null;
            }
            ct_HandPush = StartCoroutine(MoveStart_HuaKuai_SE());
            SetButtonText_HuaKuai(s_FuWei);
        }
    }

    /// <summary>
    /// 匀速实验中滑块复位的函数
    /// </summary>
    void FuWei_YunSu()
    {
        // Setting Wait while moving ends the move loop without a reset; a later press then sends
        // the glider back to the start.
        if (state_HuaKuai == HuaKuaiState.Moving)
        {
            state_HuaKuai = HuaKuaiState.Wait;
        }
        else if (state_HuaKuai == HuaKuaiState.Stop)
        {
            // This is the same reset as the Stop/Wait branch of FuWei_YuanLi, except that
            // ShiYiTu_Init is not called and cd_HuaKuai keeps whatever enabled state it had.
            state_HuaKuai = HuaKuaiState.Hand;
            go_HuaKuai.transform.SetParent(null);
            StopMoving_HuaKuai();
            go_HuaKuai.transform.eulerAngles = Vector3.zero;
            ct_HuaKuai = StartCoroutine(HuaKuai_Update());
            SetButtonText_HuaKuai(s_TuiDong);
        }
        else if (state_HuaKuai == HuaKuaiState.Wait)
        {
            cd_HuaKuai.enabled = false;
            ct_HuaKuai = StartCoroutine(HuaKuai_Update());
        }
    }


    /// <summary>
    /// 滑块加速运动时放手的状态
    /// </summary>
    void ShiFang_JiaSu()
    {
        if (state_HuaKuai == HuaKuaiState.Wait)
        {
            // Whatever coroutine ct_HuaKuai holds is stopped before Shake_Away_JiShiQi takes over
            // the handle. Keeping that handle lets the Stop branch of FuWei_JiaSu end it through
            // StopMoving_HuaKuai.
            StopMoving_HuaKuai();
            state_HuaKuai = HuaKuaiState.Moving;
            ct_HuaKuai = StartCoroutine(Shake_Away_JiShiQi());
            SetButtonText_HuaKuai(s_FuWei);
        }
    }

    /// <summary>
    /// 滑块运动复位加速的状态
    /// </summary>
    void FuWei_JiaSu()
    {
        if (state_HuaKuai == HuaKuaiState.Moving)
        {
            state_HuaKuai = HuaKuaiState.Hand;
        }
        else if (state_HuaKuai == HuaKuaiState.Stop)
        {
            state_HuaKuai = HuaKuaiState.Hand;
            go_HuaKuai.transform.SetParent(null);
            StopMoving_HuaKuai();
            go_HuaKuai.transform.eulerAngles = Vector3.zero;
            ct_HuaKuai = StartCoroutine(HuaKuai_Update());
            // Unlike the other resets, the text here becomes s_ShiFang rather than s_TuiDong, and
            // the check below sets it to s_ShiFang again when go_Lines is hidden.
            SetButtonText_HuaKuai(s_ShiFang);
        }
        else if (state_HuaKuai == HuaKuaiState.Wait)
        {
            cd_HuaKuai.enabled = false;
            ct_HuaKuai = StartCoroutine(HuaKuai_Update());
        }
        // This check runs after any branch, in every state. Example: called while Moving with
        // go_Lines hidden, the state becomes Hand and the text becomes s_ShiFang. With go_Lines
        // shown, the lines are hidden and the text is left unchanged.
        if (go_Lines.gameObject.activeSelf)
        {
            go_Lines.gameObject.SetActive(false);
        }
        else
        {
            SetButtonText_HuaKuai(s_ShiFang);
        }
    }


    /// <summary>
    /// 停止滑块运动的函数
    /// </summary>
    void StopMoving_HuaKuai()
    {
        // Clearing the field after stopping means a second call finds null and does nothing.
        if (ct_HuaKuai != null)
        {
            StopCoroutine(ct_HuaKuai);
            ct_HuaKuai = null;
        }
    }


    /// <summary>
    /// 滑块基础状态之移动到中间的函数
    /// </summary>
    IEnumerator HuaKuai_Move2Mid()
    {
        // Runs only from Wait. The state is set to Moving after the 2 s pause without being
        // checked again, so any state a handler sets during the pause is overwritten.
        if (state_HuaKuai == HuaKuaiState.Wait)
        {
            yield return new WaitForSeconds(2.0f);
            state_HuaKuai = HuaKuaiState.Moving;
            while (state_HuaKuai == HuaKuaiState.Moving)
            {
                // The stop test reads local z while the step below moves world z, so the frame
                // count depends on the parent's scale. Example with unit scale, starting from
                // local z -1.0: 0.9 / 0.012 = 75 frames, which is 1.25 s at 60 fps.
                if (go_HuaKuai.transform.localPosition.z >= -0.1f)
                {
                    state_HuaKuai = HuaKuaiState.Stop;
                    break;
                }
                else
                {
                    // The step is per frame and not scaled by Time.deltaTime, so the speed follows
                    // the frame rate: 0.012 × 60 = 0.72 units per second at 60 fps.
                    go_HuaKuai.transform.position += new Vector3(0, 0, 0.012f);
                    yield return null;
                }
            }
        }
    }

    /// <summary>
    /// 滑块粗调时的运动状态
    /// </summary>
    IEnumerator HuaKuai_MoveCuTiao()
    {
        // && binds tighter than ||, so the test reads as Wait, or as Stop with go_Lines hidden; a
        // start from Wait ignores go_Lines.
        if(state_HuaKuai == HuaKuaiState.Wait || state_HuaKuai == HuaKuaiState.Stop && !go_Lines.activeSelf)
        {
            yield return new WaitForSeconds(0.5f);
            // As in HuaKuai_Move2Mid, Moving is set after the pause without checking the state
            // again.
            state_HuaKuai = HuaKuaiState.Moving;
            cd_HuaKuai.enabled = true;
            bool startCountTime = false;
            SetButtonText_HuaKuai(s_ShiFang);
            while (state_HuaKuai == HuaKuaiState.Moving)
            {
                // The run ends at local z 1.0 with Stop, which is the state HuaKuai_MoveYunSu and
                // HuaKuai_MoveXiTiao accept at entry.
                if (go_HuaKuai.transform.localPosition.z >= 1.0f)
                {
                    state_HuaKuai = HuaKuaiState.Stop;
                    break;
                }
                else
                {
                    // The flag starts the timer once, on the first frame that moves, and only in
                    // the CuTiao phase. CountTime runs as its own coroutine, is not held in
                    // ct_HuaKuai, and ends when the state leaves Moving.
                    if (!startCountTime)
                    {
                        startCountTime = true;
                        if (state_FenBu == FunBuState.CuTiao) OpenAndStarCountTime();
                    }
                    go_HuaKuai.transform.position += new Vector3(0, 0, 0.012f);
                    yield return null;
                }
            }
        }
    }

    /// <summary>
    /// 滑块直接移动到起始位置的状态
    /// </summary>
    IEnumerator HuaKuai_Move2Start()
    {
        // The state is read one frame after the coroutine starts, not at the moment of the call.
        yield return null;
        // Starts from Hand or Wait and moves back along world z. Reaching local z -1.0 leaves the
        // glider in Wait, which is the state the ShiFang_ handlers need.
        if (state_HuaKuai == HuaKuaiState.Hand || state_HuaKuai == HuaKuaiState.Wait)
        {
            state_HuaKuai = HuaKuaiState.Moving;
            while (state_HuaKuai == HuaKuaiState.Moving)
            {
                if (go_HuaKuai.transform.localPosition.z <= -1.0f)
                {
                    state_HuaKuai = HuaKuaiState.Wait;
                    break;
                }
                else
                {
                    go_HuaKuai.transform.position -= new Vector3(0, 0, 0.012f);
                    yield return null;
                }
            }
        }
    }

    /// <summary>
    /// 滑块细调时的运动状态
    /// </summary>
    IEnumerator HuaKuai_MoveXiTiao()
    {
        if (state_HuaKuai == HuaKuaiState.Wait || state_HuaKuai == HuaKuaiState.Stop)
        {
            go_MenLineRight.position = pos_MenRight.position;
            var startPos = go_HuaKuai.transform.localPosition;
            var targetPos = new Vector3(startPos.x, startPos.y, 0.88f);
            // MoveTime = distance / 0.2 gives a constant 0.2 local units per second. Example: from
            // local z -1.0 to 0.88, 1.88 / 0.2 = 9.4 s, logged as "9.40s".
            float distance = Mathf.Abs(targetPos.z - startPos.z);
            float MoveTime = distance / 0.2f;
            Record_One_Annotation_Once(MoveTime.ToString("f2") + "s");
            // After this one-frame wait the state is read again, so a change made in the meantime
            // decides which branch runs, or whether any does.
            yield return null;
            // From Wait the tween starts after a 0.5 s pause; from Stop it starts at once. Linear
            // easing keeps the speed constant and, unlike the per-frame loops, independent of the
            // frame rate.
            if (state_HuaKuai == HuaKuaiState.Wait)
            {
                yield return new WaitForSeconds(0.5f);
                state_HuaKuai = HuaKuaiState.Moving;
                // The tween is not stored, so changing state_HuaKuai does not stop it; only its
                // OnComplete sets Stop.
                go_HuaKuai.transform.DOLocalMove(targetPos, MoveTime).SetEase(Ease.Linear).OnComplete(() => state_HuaKuai = HuaKuaiState.Stop);
            }
            else if (state_HuaKuai == HuaKuaiState.Stop)
            {
                state_HuaKuai = HuaKuaiState.Moving;
                go_HuaKuai.transform.DOLocalMove(targetPos, MoveTime).SetEase(Ease.Linear).OnComplete(() => state_HuaKuai = HuaKuaiState.Stop);
            }
        }
    }

    /// <summary>
    /// 滑块原理实验运动状态
    /// </summary>
    IEnumerator HuaKuai_MoveYuanLi()
    {
        if (state_HuaKuai == HuaKuaiState.Wait || state_HuaKuai == HuaKuaiState.Stop)
        {
            go_MenLineRight.position = pos_MenRight.position;
            var startPos = go_HuaKuai.transform.localPosition;
            // Works the same as HuaKuai_MoveXiTiao but with target z 1.0. Example from local z
            // -1.0: 2.0 / 0.2 = 10 s, logged as "10.00s".
            var targetPos = new Vector3(startPos.x, startPos.y, 1.0f);
            float distance = Mathf.Abs(targetPos.z - startPos.z);
            float MoveTime = distance / 0.2f;
            Record_One_Annotation_Once(MoveTime.ToString("f2") + "s");
            yield return null;
            if (state_HuaKuai == HuaKuaiState.Wait)
            {
                yield return new WaitForSeconds(0.5f);
                state_HuaKuai = HuaKuaiState.Moving;
                go_HuaKuai.transform.DOLocalMove(targetPos, MoveTime).SetEase(Ease.Linear).OnComplete(() => state_HuaKuai = HuaKuaiState.Stop);
            }
            else if (state_HuaKuai == HuaKuaiState.Stop)
            {
                state_HuaKuai = HuaKuaiState.Moving;
                go_HuaKuai.transform.DOLocalMove(targetPos, MoveTime).SetEase(Ease.Linear).OnComplete(() => state_HuaKuai = HuaKuaiState.Stop);
            }
        }
    }

    /// <summary>
    /// 滑块匀速运动的状态
    /// </summary>
    IEnumerator HuaKuai_MoveYunSu()
    {
        // Starts only from Stop and only in the YunSu or YunSu2 phase, with no pause before
        // moving.
        if (state_HuaKuai == HuaKuaiState.Stop && (state_FenBu == FunBuState.YunSu || state_FenBu == FunBuState.YunSu2))
        {
            cd_HuaKuai.enabled = true;
            state_HuaKuai = HuaKuaiState.Moving;
            bool startCountTime = false;
            while (state_HuaKuai == HuaKuaiState.Moving)
            {
                if (go_HuaKuai.transform.localPosition.z >= 1.0f)
                {
                    state_HuaKuai = HuaKuaiState.Stop;
                    break;
                }
                else
                {
                    if (!startCountTime)
                    {
                        startCountTime = true;
                        // The timer runs only in YunSu; in YunSu2 the glider moves without
                        // CountTime.
                        if (state_FenBu == FunBuState.YunSu) OpenAndStarCountTime();
                    }
                    // A step of 0.008 per frame is two thirds of the 0.012 step used by the other
                    // loops, which gives 0.48 units per second at 60 fps.
                    go_HuaKuai.transform.position += new Vector3(0, 0, 0.008f);
                    yield return null;
                }
            }
        }
        //后续的数据计算
        if (state_HuaKuai == HuaKuaiState.Stop && go_Lines.activeSelf && state_FenBu == FunBuState.YunSu2)
        {
            // This check sits outside the movement block. It therefore also runs when the entry
            // test failed, if the state is already Stop with go_Lines shown in YunSu2.
            // ShiYiTu_StarRecord leaves ShiYiTu_List holding one entry before JiSuan_WeiYi3 reads
            // it.
            ShiYiTu_StarRecord();
            #region 版本3
            ShiYiTu.JiSuan_WeiYi3(ShiYiTu_List, 0.1f, 0.1f, 0.1f, 0.1f, 0.2f, 1.0f, 1.0f, 1.0f, Round_UPosi: 3, Round_V: 3, Round_A: 3);
            #endregion
        }
    }

    /// <summary>
    /// Runs only from Wait. After a 0.5 s pause it advances 0.012 ×
    /// ZhuoJi_YunSu_S1.current_multiple world units per frame until local z 1.0. The multiple is
    /// read every frame, so a change takes effect at once. A multiple of 2 gives 0.024 per frame; a
    /// zero or negative multiple never reaches the end, so the loop then runs until another method
    /// changes state_HuaKuai.
    /// </summary>
    IEnumerator HuaKuai_MoveJiaSu()
    {
        if (state_HuaKuai == HuaKuaiState.Wait)
        {
            yield return new WaitForSeconds(0.5f);
            state_HuaKuai = HuaKuaiState.Moving;
            while (state_HuaKuai == HuaKuaiState.Moving)
            {
                if (go_HuaKuai.transform.localPosition.z >= 1.0f)
                {
                    state_HuaKuai = HuaKuaiState.Stop;
                    break;
                }
                else
                {
                    go_HuaKuai.transform.position += new Vector3(0, 0, 0.012f * ZhuoJi_YunSu_S1.current_multiple);
                    yield return null;
                }
            }
        }
    }

    /// <summary>
    /// 调节导轨水平的函数
    /// </summary>
    void SetTiaoPing(bool isDrag)
    {
        // Only the CuTiao phase applies curDeg_DaoGui. In the other listed phases the call goes to
        // FuWei_CuTiao or FuWei_XiTiao, and isDrag is ignored.
        if (state_FenBu == FunBuState.CuTiao)
        {
            tr_RotateDaoGui.transform.localEulerAngles = new Vector3(0, 0, curDeg_DaoGui);
            // While dragging, only the rotation and the two gate lines are updated; the screw
            // height is set once isDrag is false.
            if (isDrag)
            {
                go_MenLineLeft.position = pos_MenLeft.position;
                go_MenLineRight.position = pos_MenRight.position;
                return;
            }
            // The height offset is length_DaoGui × tan(angle). Example: length_DaoGui 0.5 and
            // curDeg_DaoGui 2° give 0.5 × 0.0349 ≈ 0.0175, so y ≈ 0.0745.
            float offset = (float)(length_DaoGui * Math.Tan(curDeg_DaoGui * Mathf.Deg2Rad));
            tr_TiaoPing.transform.localPosition = new Vector3(0.666f, 0.057f + offset, 0);
            go_MenLineLeft.position = pos_MenLeft.position;
            go_MenLineRight.position = pos_MenRight.position;
        }
        else if (state_FenBu == FunBuState.YuanLi || state_FenBu == FunBuState.XiTiao)
        {
            FuWei_CuTiao();
        }
        else if (state_FenBu == FunBuState.YunSu || state_FenBu == FunBuState.YunSu2)
        {
            FuWei_XiTiao();
        }
    }

    /// <summary>
    /// 根据角度设置调平螺丝的上下限
    /// </summary>
    void SetRange_TiaoPing(float deg)
    {
        // Uses the same offset formula as SetTiaoPing, applied in both directions around y 0.057
        // with x fixed at 0.666. A negative deg makes the first y value passed larger than the
        // second.
        float offset = length_DaoGui * Mathf.Tan(deg * Mathf.Deg2Rad);
        SetTC(tr_TiaoPing.GetComponent<TCControler>(), 0.666f, 0.057f - offset, 0.666f, 0.057f + offset);
    }

    /// <summary>
    /// 滑块弹走之后手的复位协程
    /// </summary>
    IEnumerator HandPush_PushHuaKuai()
    {
        // The nested yield waits for HuaKuai_Move2Start to finish, so the text changes only once
        // the glider is back in Wait. If that coroutine's entry check fails, it ends after one
        // frame and the text is still set.
        yield return new WaitForSeconds(0.3f);
        yield return HuaKuai_Move2Start();
        SetButtonText_HuaKuai(s_TuiDong);
    }

    //× × × × × × × × × × × × × × × × × × × × × × × × × × × × × × × × × × × 
    /// <summary>
    /// 根据值赋值计时器的方法(秒表)
    /// </summary>
    void SetNumber_JiShiQi(float value)
    {
        char[] numList;
        if (value > 999.9f)
        {
            // Example: 1234.5 becomes "1234", shown as digits 1, 2, 3, 4 with no point lit; only
            // the first four characters of the integer are used.
            int temp = (int)value;
            numList = temp.ToString().ToCharArray();
            ShowNumber(0, int.Parse(numList[0].ToString()));
            ShowNumber(1, int.Parse(numList[1].ToString()));
            ShowNumber(2, int.Parse(numList[2].ToString()));
            ShowNumber(3, int.Parse(numList[3].ToString()));

            point1.gameObject.SetActive(false);
            point2.gameObject.SetActive(false);
            point3.gameObject.SetActive(false);
        }
        else if (value > 99.99f)
        {
            // Example: 456.78 becomes "456.8". Index 3 is the point, so digits 4, 5, 6, 8 are
            // shown with point3 lit.
            numList = value.ToString("0.0").ToCharArray();
            ShowNumber(0, int.Parse(numList[0].ToString()));
            ShowNumber(1, int.Parse(numList[1].ToString()));
            ShowNumber(2, int.Parse(numList[2].ToString()));
            ShowNumber(3, int.Parse(numList[4].ToString()));

            point1.gameObject.SetActive(false);
            point2.gameObject.SetActive(false);
            point3.gameObject.SetActive(true);
        }
        else if (value > 9.999f)
        {
            // Example: 23.456 becomes "23.46". Index 2 is the point, so digits 2, 3, 4, 6 are
            // shown with point2 lit.
            numList = value.ToString("0.00").ToCharArray();
            ShowNumber(0, int.Parse(numList[0].ToString()));
            ShowNumber(1, int.Parse(numList[1].ToString()));
            ShowNumber(2, int.Parse(numList[3].ToString()));
            ShowNumber(3, int.Parse(numList[4].ToString()));

            point1.gameObject.SetActive(false);
            point2.gameObject.SetActive(true);
            point3.gameObject.SetActive(false);
        }
        else
        {
            // Example: 5.6789 becomes "5.679". Index 1 is the point, so digits 5, 6, 7, 9 are
            // shown with point1 lit.
            numList = value.ToString("0.000").ToCharArray();
            ShowNumber(0, int.Parse(numList[0].ToString()));
            ShowNumber(1, int.Parse(numList[2].ToString()));
            ShowNumber(2, int.Parse(numList[3].ToString()));
            ShowNumber(3, int.Parse(numList[4].ToString()));

            point1.gameObject.SetActive(true);
            point2.gameObject.SetActive(false);
            point3.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 数字显示的方法
    /// </summary>
    /// <param name="count">显示数字的物体的索引</param>
    /// <param name="number">显示数字的数值</param>
    void ShowNumber(int count, int number)
    {
        // count selects the digit child of go_Num_JiShi. Each digit has seven children, and row
        // number of record_Numbers says, column by column, whether child i is shown.
        Transform tr_num = go_Num_JiShi.transform.GetChild(count);
        GameObject numbers;
        for (int i = 0; i < 7; i++)
        {
            numbers = tr_num.GetChild(i).gameObject;
            if (record_Numbers[number, i])
            {
                // SetActive is called only when a child's state differs, so unchanged children are
                // left alone.
                if (!numbers.activeSelf)
                {
                    numbers.SetActive(true);
                }
            }
            else
            {
                if (numbers.activeSelf)
                {
                    numbers.SetActive(false);
                }
            }
        }
    }


    /// <summary>
    /// Data表显示方法(始读数字 末读数字 增量)
    /// </summary>
    void Data_ShowValue(DataType type, float value, bool hasValue)
    {
        // Each type writes to a fixed child of go_Data: left 0, right 1, delta 2, RL 3. Values
        // show three decimals, e.g. 12.3456 becomes "= 12.346". With no value, right and delta
        // show "_" while left and RL are blanked.
        string temp;
        switch (type)
        {
            case DataType.right:
                if (hasValue)
                {
                    temp = string.Format("= {0:f3}", value);
                }
                else
                {
                    temp = "_";
                }
                go_Data.GetChild(1).GetComponent<TextMesh>().text = temp;
                break;
            case DataType.delta:
                if (hasValue)
                {
                    temp = string.Format("= {0:f3}", value);
                }
                else
                {
                    temp = "_";
                }
                go_Data.GetChild(2).GetComponent<TextMesh>().text = temp;
                break;
            case DataType.left:
                if (hasValue)
                {
                    temp = string.Format("= {0:f3}", value);
                }
                else
                {
                    temp = "";
                }
                go_Data.GetChild(0).GetComponent<TextMesh>().text = temp;
                break;
            case DataType.RL:
                if (hasValue)
                {
                    // RL is divided by 1000 first, so 2500 becomes "= 2.500".
                    temp = string.Format("= {0:f3}", value / 1000.0f);
                }
                else
                {
                    temp = "";
                }
                go_Data.GetChild(3).GetComponent<TextMesh>().text = temp;
                break;
        }
    }

    // The timer start of the coarse/uniform runs, the travel-time annotation, and the sample list of
    // the YunSu2 diagram (no code sets FunBuState.YunSu2).
    void OpenAndStarCountTime()
    {
        // Each call starts a new CountTime that is not stored and cannot be stopped through
        // ct_HuaKuai. It ends on its own when the glider leaves Moving or passes the second gate.
        StartCoroutine(CountTime());
        // 遮光片依次通过左、右光电门: 挡光时间 t = L / v (ms), 速度 v = L / t; 粗调时显示两门时间差
        IEnumerator CountTime()
        {
            Transform tr = go_HuaKuai.transform;
            bool passLeft = false, passRight = false;
            // Left and right are reset at the start; the delta entry keeps its previous text until
            // a new one is written.
            Data_ShowValue(DataType.left, 0f, false);
            Data_ShowValue(DataType.right, 0f, false);
            // If the glider stops before the second gate, the loop ends with time_Right and
            // time_DeltaLR unchanged.
            while (state_HuaKuai == HuaKuaiState.Moving && !passRight)
            {
                float z0 = tr.position.z;
                yield return null;
                // Speed is the world z change over the frame just waited, divided by that frame's
                // deltaTime. Example: a 0.012 step in a 1/60 s frame gives 0.72 units per second.
                float speed = (tr.position.z - z0) / Time.deltaTime;
                // A gate counts as passed once z is half of length_ZheGuangPian beyond the gate's
                // z. Example: length_ZheGuangPian 0.01 at 0.72 units per second gives 0.01 / 0.72
                // × 1000 ≈ 13.889, shown as 13.89 on the timer.
                if (!passLeft && tr.position.z >= go_LeftGuangDian.position.z + 0.5f * length_ZheGuangPian)
                {
                    passLeft = true;
                    time_Left = length_ZheGuangPian / speed * 1000f;
                    SetNumber_JiShiQi(time_Left);
                    Data_ShowValue(DataType.left, time_Left, true);
                    // v1 = length × 1000 / time_Left works back to the measured speed: 0.01 × 1000
                    // / 13.889 ≈ 0.72.
                    if (state_FenBu == FunBuState.YunSu) PanelInfo_ShowValue(DataType.v1, length_ZheGuangPian * 1000f / time_Left, true);
                }
                else if (passLeft && tr.position.z >= go_RightGuangDian.position.z + 0.5f * length_ZheGuangPian)
                {
                    // Because of the else if, the second gate can only be counted on a later frame
                    // than the first.
                    passRight = true;
                    time_Right = length_ZheGuangPian / speed * 1000f;
                    // Example: left 13.889 and right 14.200 give 0.311. In YunSu the panel
                    // receives v2 instead; otherwise the table receives this difference.
                    time_DeltaLR = time_Right - time_Left;
                    SetNumber_JiShiQi(time_Right);
                    Data_ShowValue(DataType.right, time_Right, true);
                    if (state_FenBu == FunBuState.YunSu) PanelInfo_ShowValue(DataType.v2, length_ZheGuangPian * 1000f / time_Right, true);
                    else Data_ShowValue(DataType.delta, time_DeltaLR, true);
                }
            }
        }
    }
    /// <summary>
    /// Only writes to the Unity console; nothing is kept.
    /// </summary>
    void Record_One_Annotation_Once(string annotation) { Debug.Log(annotation); }
    void ShiYiTu_StarRecord()
    {
        // Clearing first leaves exactly one entry per record: x is time_Left, y is time_Right, z
        // is length_ZheGuangPian.
        ShiYiTu_List.Clear();
        ShiYiTu_List.Add(new Vector3(time_Left, time_Right, length_ZheGuangPian));
    }
    /// <summary>
    /// Created once with the component and reused; in this code only ShiYiTu_StarRecord changes it.
    /// </summary>
    List<Vector3> ShiYiTu_List = new List<Vector3>();
}
