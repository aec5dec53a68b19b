/*
 * Two coroutines move a glider on an air track. HuaKuai_Update raises the glider 0.15 units above
 * its start, pauses, and lowers it back. It then shows a hand object and updates the UI according
 * to the current step in state_FenBu. Play moves the glider along its anchor's local x each frame
 * using constant-acceleration kinematics and times a flag of length length_ZheGuangPian through a
 * left and a right gate. Both coroutines finish by clearing ct_HuaKuai and setting state_HuaKuai,
 * to Wait or Stop.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class phy_gao_002 : MonoBehaviour {
    private IEnumerator HuaKuai_Update() {
        this.state_HuaKuai = phy_gao_002.HuaKuaiState.Hand;
        Vector3 pos_Top = startPos_HuaKuai + new Vector3(0f, 0.15f, 0f);
        Transform trans_HuaKuai = go_HuaKuai.transform;
        Vector3 directtt;
        do {
            yield return new WaitForEndOfFrame();
            // The glider rises at 1 unit per second. The loop ends once it is within 0.02 units of
            // the target, since 0.02² = 0.0004.
            trans_HuaKuai.position = Vector3.MoveTowards(trans_HuaKuai.position, pos_Top, Time.deltaTime * 1f);
            if (this.state_FenBu == phy_gao_002.FunBuState.YuanLi) {
                // In the YuanLi step, the diagram follows the glider's x while it rises, and is
                // then reset to 0.
                this.ShiYiTu_SetPos(trans_HuaKuai.position.x);
            }
            directtt = trans_HuaKuai.position - pos_Top;
        } while (directtt.sqrMagnitude > 0.0004f);
        if (this.state_FenBu == phy_gao_002.FunBuState.YuanLi) {
            this.ShiYiTu_SetPos(0f);
        }
        yield return new WaitForSeconds(0.2f);
        do {
            yield return new WaitForEndOfFrame();
            trans_HuaKuai.position = Vector3.MoveTowards(trans_HuaKuai.position, startPos_HuaKuai, Time.deltaTime * 0.3f);
            directtt = trans_HuaKuai.position - startPos_HuaKuai;
        } while (directtt.sqrMagnitude >= 0.0004f);
        trans_HuaKuai.position = startPos_HuaKuai;
        // XiTiao, YunSu and YuanLi show the push hand, and JiaSu shows the stay hand and calls
        // Lines_Init. Any other step only returns the state to Wait.
        if (this.state_FenBu == phy_gao_002.FunBuState.XiTiao || this.state_FenBu == phy_gao_002.FunBuState.YunSu || this.state_FenBu == phy_gao_002.FunBuState.YuanLi) {
            if (this.go_HandStay.activeSelf) {
                this.go_HandStay.SetActive(false);
            }
            this.go_HandPush.SetActive(true);
            this.go_HandPush.transform.position = trans_HuaKuai.position;
            // Called after the hand objects are switched, so the update sees the new hand.
            Lab3D.UpdatePlayerAndPlayerControl();
            if (this.state_FenBu == phy_gao_002.FunBuState.YuanLi) {
                this.ShiYiTu_SetPos(0f);
                this.ShiYiTu_JieDian(0);
                this.isPlaying = true;
                this.image_ButtonPlay.sprite = this.sprite_Play;
            }
        } else if (this.state_FenBu == phy_gao_002.FunBuState.JiaSu) {
            if (!this.go_HandStay.activeSelf) {
                this.go_HandStay.SetActive(true);
            }
            this.go_HandStay.transform.position = trans_HuaKuai.position;
            Lab3D.UpdatePlayerAndPlayerControl();
            if (this.go_HandPush.activeSelf) {
                this.go_HandPush.SetActive(false);
            }
            Lines_Init();
        }
        this.state_HuaKuai = phy_gao_002.HuaKuaiState.Wait;
        this.ct_HuaKuai = null;
    }
    private IEnumerator Play() {
        this.state_HuaKuai = phy_gao_002.HuaKuaiState.Moving;
        Transform trans_HuaKuai = this.go_HuaKuai.transform;
        // The glider is reparented with a zero local pose, so distance is measured along
        // go_PosLeft's local x from its origin.
        trans_HuaKuai.SetParent(this.go_PosLeft);
        trans_HuaKuai.localPosition = Vector3.zero;
        trans_HuaKuai.localEulerAngles = Vector3.zero;
        // direct_HuaKuai is 0, so gate offsets are just the gates' world x values and the glider's
        // x equals distance.
        float direct_HuaKuai = 0f;
        float initSpeed = curSpeed_HuaKuai;
        // Converts degrees to radians (Mathf.Deg2Rad = π/180). This is the acceleration along the
        // track, and its sign is the opposite of the track angle.
        float left_sin = g * Mathf.Sin(-curDeg_DaoGui * Mathf.Deg2Rad);
        float t = 0f;
        float distance = 0f;
        // The run stops once distance leaves the range [-0.0541, 1.3555).
        float distMin = -0.0541f;
        float distMax = 1.3555f;
        // Each gate time is converted to milliseconds and gets up to ±0.1 ms of random jitter, so
        // repeated runs differ slightly.
        float range = 0.1f;
        Vector3 aim = trans_HuaKuai.localPosition;
        float direct_Left = this.go_LeftGuangDian.position.x - direct_HuaKuai;
        float timeLeft_In = Calculate_Time(0.5f * left_sin, initSpeed, -direct_Left + 0.5f * this.length_ZheGuangPian) * 1000f + UnityEngine.Random.Range(-range, range);
        float timeLeft_Out = Calculate_Time(0.5f * left_sin, initSpeed, -direct_Left - 0.5f * this.length_ZheGuangPian) * 1000f + UnityEngine.Random.Range(-range, range);
        float timeLeft_Pass = timeLeft_Out - timeLeft_In;
        bool passedLeft = false;
        float direct_Right = this.go_RightGuangDian.position.x - direct_HuaKuai;
        float timeRight_In = Calculate_Time(0.5f * left_sin, initSpeed, -direct_Right + 0.5f * this.length_ZheGuangPian) * 1000f + UnityEngine.Random.Range(-range, range);
        float timeRight_Out = Calculate_Time(0.5f * left_sin, initSpeed, -direct_Right - 0.5f * this.length_ZheGuangPian) * 1000f + UnityEngine.Random.Range(-range, range);
        float timeRight_Pass = timeRight_Out - timeRight_In;
        bool passedRight = false;
        this.Data_ShowValue(phy_gao_002.DataType.left, 0f, false);
        this.Data_ShowValue(phy_gao_002.DataType.right, 0f, false);
        this.Data_ShowValue(phy_gao_002.DataType.delta, 0f, false);
        while (true) {
            yield return new WaitForEndOfFrame();
            t += Time.deltaTime;
            // When left_sin is negative, the glider slows and can roll back, and can then end at
            // distMin.
            distance = initSpeed * t + 0.5f * left_sin * t * t;
            aim.x = direct_HuaKuai + distance;
            trans_HuaKuai.localPosition = aim;
            // Until the flag fully clears the gate, the running time since entry is shown. Once
            // past, passedLeft locks in the precomputed Pass value so it is set and displayed only
            // once.
            if (!passedLeft && distance >= direct_Left - 0.5f * this.length_ZheGuangPian) {
                if (distance >= direct_Left + 0.5f * this.length_ZheGuangPian) {
                    passedLeft = true;
                    this.time_Left = timeLeft_Pass;
                    this.Data_ShowValue(phy_gao_002.DataType.left, this.time_Left, true);
                } else {
                    this.time_Left = Calculate_Time(0.5f * left_sin, initSpeed, -distance) * 1000f - timeLeft_In;
                }
                this.SetNumber_JiShiQi(this.time_Left);
            }
            if (!passedRight && distance >= direct_Right - 0.5f * this.length_ZheGuangPian) {
                if (distance >= direct_Right + 0.5f * this.length_ZheGuangPian) {
                    passedRight = true;
                    this.time_Right = timeRight_Pass;
                    this.time_DeltaLR = this.time_Right - this.time_Left;
                    // If the two gate times differ by less than 0.5 ms, the track counts as level:
                    // doesXiTiao is set and the hint is shown.
                    if (Mathf.Abs(this.time_DeltaLR) < 0.5f) {
                        this.doesXiTiao = true;
                        phy_gao_002.TiShiYiWanChengXiTiao();
                    }
                    this.Data_ShowValue(phy_gao_002.DataType.right, this.time_Right, true);
                    this.Data_ShowValue(phy_gao_002.DataType.delta, this.time_DeltaLR, true);
                } else {
                    this.time_Right = Calculate_Time(0.5f * left_sin, initSpeed, -distance) * 1000f - timeRight_In;
                }
                this.SetNumber_JiShiQi(this.time_Right);
            }
            if (distance >= distMax || distance < distMin) {
                break;
            }
        }
        // The glider is clamped to whichever limit ended the loop, so a small overshoot from the
        // last frame's step is not left visible.
        if (distance > 0f) {
            aim.x = distMax;
        } else {
            aim.x = distMin;
        }
        trans_HuaKuai.localPosition = aim;
        this.ct_HuaKuai = null;
        this.state_HuaKuai = phy_gao_002.HuaKuaiState.Stop;
        // The collider is enabled again. SetParent(null) keeps the glider's world position, so it
        // stays where it stopped.
        this.cd_HuaKuai.enabled = true;
        trans_HuaKuai.SetParent(null);
    }
}
