/*
 * Runs the camera moves and the slider's motion for this scene as coroutines. MoveHuaKuai lowers
 * the slider onto go_PosMid. It then either flags the track as level or slides the slider down the
 * tilt, feeding a simulated gate time to SetNumber_JiShiQi. FollowHuaKuai lifts the slider back to
 * waitPos_HuaKuai and shows the hand marker there. Both methods share state_HuaKuai and clear
 * ct_HuaKuai when they finish.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public partial class phy_gao_002 :MonoBehaviour
{
    /// <summary>
    /// Yields each frame until CameraMove's callback sets finish, so a caller yielding on this
    /// coroutine resumes only after the camera move completes.
    /// </summary>
    IEnumerator ScenarioStart()
    {
        Vector3 pos1 = new Vector3(0.22f, 0.74f, -1.58f);
        Vector3 pos2 = new Vector3(0.2f, 0.5f, 0);
        bool finish = false;
        JD_Tools.CameraMove(pos1, pos2, delegate ()
        {
            finish = true;
        }, 5, 5);
        while (!finish)  { yield return new WaitForEndOfFrame(); }
    }

    IEnumerator ScenarioStart2()
    {
        Vector3 pos1 = new Vector3(0.54f, 0.66f, -1.32f);
        Vector3 pos2 = new Vector3(0.51f, 0.45f, 0);
        bool finish = false;
        JD_Tools.CameraMove(pos1, pos2, delegate ()
        {
            finish = true;
        }, 5, 5);
        while (!finish) { yield return new WaitForEndOfFrame(); }
    }

    IEnumerator MoveHuaKuai()
    {
        state_HuaKuai = HuaKuaiState.Moving;

        Transform tf_HuaKuai = go_HuaKuai.transform;

        Vector3 pos = go_HuaKuai.transform.position;

        // Lowers the slider at 0.1 world units per second, and the hand marker tracks it, until y
        // reaches 0.2.
        while (pos.y > 0.2f)
        {
            yield return new WaitForEndOfFrame();

            pos.y -= Time.deltaTime * 0.1f;
            tf_HuaKuai.position = pos;
            go_HandStay.transform.position = tf_HuaKuai.position;
        }

        // Zeroing local position and rotation under go_PosMid makes the later motion a pure local
        // x offset from that point.
        tf_HuaKuai.SetParent(go_PosMid);
        tf_HuaKuai.localPosition = Vector3.zero;
        tf_HuaKuai.localEulerAngles = Vector3.zero;

        go_HandStay.SetActive(false);

        // A tilt of 0.1 degrees or less counts as level, so the slider stays put and only the
        // level-case handling runs.
        if (Mathf.Abs(curDeg_DaoGui) <= 0.1f)
        {
            doesCuTiao = true;
            TiShiKeDongTaiTiaoJie();
        }
        else
        {
            // The slider moves opposite the tilt's sign with acceleration g·sin(|angle|).
            float dir = -Mathf.Sign(curDeg_DaoGui);
            float acc = g * Mathf.Sin(Mathf.Abs(curDeg_DaoGui) * Mathf.Deg2Rad);

            float timer = 0;
            float s = 0;
            float maxS = 0.705f;
            float randRange = 0.1f;
            float pos_GuangDianMen = 0.2523f;

            // Solving s = ½at² for t gives the times, in milliseconds, when s reaches the gate
            // minus or plus half the strip length. For example, with a = 1 and a length of 0.01,
            // these are about 703.3 and 717.4 before jitter.
            float time_In = Mathf.Sqrt(2f * (pos_GuangDianMen - 0.5f * length_ZheGuangPian) / Mathf.Abs(acc)) * 1000f;
            time_In += UnityEngine.Random.Range(-randRange, randRange);
            float time_Out = Mathf.Sqrt(2f * (pos_GuangDianMen + 0.5f * length_ZheGuangPian) / Mathf.Abs(acc)) * 1000f;
            time_Out += UnityEngine.Random.Range(-randRange, randRange);

            float number = 0;
            bool passed = false;
            pos = Vector3.zero;

            while (true)
            {
                yield return new WaitForEndOfFrame();

                timer += Time.deltaTime;
                s = 0.5f * acc * timer * timer;

                pos.x = dir * s;
                tf_HuaKuai.localPosition = pos;

                // While s lies inside the gate band the reading is the live elapsed time. Once s
                // passes the band it fixes at time_Out − time_In, and passed stops further
                // updates.
                if (!passed && s >= pos_GuangDianMen - 0.5f * length_ZheGuangPian)
                {
                    if (s >= pos_GuangDianMen + 0.5f * length_ZheGuangPian)
                    {
                        passed = true;
                        number = time_Out - time_In;
                    }
                    else
                    {
                        number = Mathf.Sqrt(2f * s / Mathf.Abs(acc)) * 1000f - time_In;
                        number += UnityEngine.Random.Range(-randRange, randRange);
                    }
                    SetNumber_JiShiQi(number);
                }

                // Clamps the final offset to exactly maxS so a large frame step cannot overshoot.
                if (s >= maxS)
                {
                    pos.x = dir * maxS;
                    tf_HuaKuai.localPosition = pos;
                    break;
                }
            }
        }

        state_HuaKuai = HuaKuaiState.Stop;

        cd_HuaKuai.enabled = true;

        tf_HuaKuai.SetParent(null);

        ct_HuaKuai = null;
    }

    IEnumerator FollowHuaKuai()
    {
        state_HuaKuai = HuaKuaiState.Hand;

        Vector3 waitPos_HuaKuai2 = waitPos_HuaKuai + new Vector3(0, 0.15f, 0);
        Transform _HuaKuai = go_HuaKuai.transform;

        // A squared distance of 0.0004 means the loop stops within 0.02 units of the target.
        while ((_HuaKuai.position - waitPos_HuaKuai2).sqrMagnitude > 0.0004f)
        {
            _HuaKuai.position = Vector3.MoveTowards(_HuaKuai.position, waitPos_HuaKuai2, Time.deltaTime * 1f);
            yield return new WaitForEndOfFrame();
        }

        yield return new WaitForSeconds(0.2f);

        while ((_HuaKuai.position - waitPos_HuaKuai).sqrMagnitude > 0.0004f)
        {
            _HuaKuai.position = Vector3.MoveTowards(_HuaKuai.position, waitPos_HuaKuai, Time.deltaTime * 0.3f);

            yield return new WaitForEndOfFrame();
        }

        // Snaps to the exact spot, since MoveTowards stopped up to 0.02 short.
        _HuaKuai.position = waitPos_HuaKuai;

        go_HandStay.SetActive(true);

        go_HandStay.transform.position = waitPos_HuaKuai;

        Lab3D.UpdatePlayerAndPlayerControl();

        state_HuaKuai = HuaKuaiState.Wait;

        ct_HuaKuai = null;
    }
}
