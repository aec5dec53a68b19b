/*
 * Moves the objects yanShiQi and jiShiQi between an "InNormal" state and a fixed "BScene" pose,
 * and resets the experiment to its first step. Update_VRMove reads CameraMain_S.IsChange,
 * state_HuaKuai and the current tag to decide which tag to set. After each tag switch it calls
 * Lab3D.UpdatePlayerAndPlayerControl. It then eases both objects toward targetPosYSQ, targetPosJSQ
 * and targetRot, and keeps six Cp transforms on their Follow transforms. Init_1_1 lays out the
 * normal and VR control pairs, resets the slider block and draws new random step sizes and rail
 * angle. It then clears the hand animation and lines and calls StartStep1.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public partial class phy_gao_002 : MonoBehaviour {
    #region 游览模式
    public void Update_VRMove() {
        // The tag works as a mode flag. It is "InNormal" only while IsChange is set and
        // state_HuaKuai is Init. Any other case switches it back to "BScene" and snaps both
        // objects onto their targets.
        if (CameraMain_S.IsChange)
        {
            if (state_HuaKuai == HuaKuaiState.Init)
            {
                if (yanShiQi.tag == ("BScene"))
                {
                    yanShiQi.tag = ("InNormal");
                    jiShiQi.tag = ("InNormal");
                    // Player control is refreshed right after the tag change, as every
                    // tag-switching branch here does.
                    Lab3D.UpdatePlayerAndPlayerControl();
                }
            }
            else if (yanShiQi.tag == ("InNormal"))
            {
                yanShiQi.tag = ("BScene");
                jiShiQi.tag = ("BScene");
                Lab3D.UpdatePlayerAndPlayerControl();
                yanShiQi.position = targetPosYSQ;
                yanShiQi.rotation = targetRot;
                jiShiQi.position = targetPosJSQ;
                jiShiQi.rotation = targetRot;
            }
        }
        else
        {
            if (yanShiQi.tag == ("InNormal"))
            {
                yanShiQi.tag = ("BScene");
                jiShiQi.tag = ("BScene");
                Lab3D.UpdatePlayerAndPlayerControl();
                yanShiQi.position = targetPosYSQ;
                yanShiQi.rotation = targetRot;
                jiShiQi.position = targetPosJSQ;
                jiShiQi.rotation = targetRot;
                // These copies repeat the ones at the end of the method, because the return below
                // skips them.
                guangDianMenLeftCp.position = guangDianMenLeftFollow.position;
                guangDianMenRightCp.position = guangDianMenRightFollow.position;
                jiShiQiLeftCp.position = jiShiQiLeftFollow.position;
                jiShiQiRightCp.position = jiShiQiRightFollow.position;
                jiShiQiMidCp.position = jiShiQiMidFollow.position;
                qiYuanCp.position = qiYuanFollow.position;
            }
            return;
        }

        // Lerp with t = moveSpeed*deltaTime closes a fixed share of the remaining gap on each
        // call. For example, with moveSpeed 5 and deltaTime 0.02, t is 0.1, so 10% of the distance
        // is covered each frame. Unity clamps t at 1.
        if (isSelectLookMove && Lab3D.mouseState != 1)
        {
            yanShiQi.position = Vector3.Lerp(yanShiQi.position, targetPosYSQ, moveSpeed*Time.deltaTime);
            yanShiQi.rotation = Quaternion.Lerp(yanShiQi.rotation, targetRot,
                moveSpeed*Time.deltaTime);
            jiShiQi.position = Vector3.Lerp(jiShiQi.position, targetPosJSQ, moveSpeed*Time.deltaTime);
            jiShiQi.rotation = Quaternion.Lerp(jiShiQi.rotation, targetRot,
                moveSpeed*Time.deltaTime);
            // Only the positions are tested. Rotation is snapped along with them, and clearing
            // isSelectLookMove ends the easing until it is set again.
            if ((yanShiQi.position - targetPosYSQ).magnitude < 0.001f
                && (jiShiQi.position - targetPosJSQ).magnitude < 0.001f)
            {
                yanShiQi.position = targetPosYSQ;
                yanShiQi.rotation = targetRot;
                jiShiQi.position = targetPosJSQ;
                jiShiQi.rotation = targetRot;
                isSelectLookMove = false;
            }
        }

        // Layer 8 on either object plus mouseState 1 sets the easing flag. The easing itself needs
        // mouseState other than 1, so it runs on later calls once that state changes.
        if ((yanShiQi.gameObject.layer == 8 || jiShiQi.gameObject.layer == 8) && Lab3D.mouseState == 1)
        {
            isSelectLookMove = true;
        }

        // Runs on every call that passes the IsChange check, after the objects have moved.
        guangDianMenLeftCp.position = guangDianMenLeftFollow.position;
        guangDianMenRightCp.position = guangDianMenRightFollow.position;
        jiShiQiLeftCp.position = jiShiQiLeftFollow.position;
        jiShiQiRightCp.position = jiShiQiRightFollow.position;
        jiShiQiMidCp.position = jiShiQiMidFollow.position;
        qiYuanCp.position = qiYuanFollow.position;
    }

    #endregion

    #region 复合流程

    #region 实验初始化

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Init_1_1() {
        state_FenBu = FunBuState.CuTiao;

        if (!slider_KaiGuan.gameObject.activeSelf)
        {
            slider_KaiGuan.gameObject.SetActive(true);
        }
        // The normal and VR controls share one column at x -50, with y at 60, 20, -20 and -60.
        // Each of the four controls sits 40 units below the previous one.
        slider_KaiGuan.GetComponent<RectTransform>().anchoredPosition = new Vector2(-50, 60);
        if (!slider_KaiGuanVR.gameObject.activeSelf)
        {
            slider_KaiGuanVR.gameObject.SetActive(true);
        }
        slider_KaiGuanVR.GetComponent<RectTransform>().anchoredPosition = new Vector2(-50, 60);

        if (!button_HuaKuai.gameObject.activeSelf)
        {
            button_HuaKuai.gameObject.SetActive(true);
        }
        button_HuaKuai.GetComponent<RectTransform>().anchoredPosition = new Vector2(-50, 20);
        if (!button_HuaKuaiVR.gameObject.activeSelf)
        {
            button_HuaKuaiVR.gameObject.SetActive(true);
        }
        button_HuaKuaiVR.GetComponent<RectTransform>().anchoredPosition = new Vector2(-50, 20);

        if (!button_XiTiao.gameObject.activeSelf)
        {
            button_XiTiao.gameObject.SetActive(true);
        }
        button_XiTiao.GetComponent<RectTransform>().anchoredPosition = new Vector2(-50, -20);
        if (!button_XiTiaoVR.gameObject.activeSelf)
        {
            button_XiTiaoVR.gameObject.SetActive(true);
        }
        button_XiTiaoVR.GetComponent<RectTransform>().anchoredPosition = new Vector2(-50, -20);

        if (!againButton.gameObject.activeSelf)
        {
            againButton.gameObject.SetActive(true);
        }
        againButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(-50, -60);
        if (!vragainButton.gameObject.activeSelf)
        {
            vragainButton.gameObject.SetActive(true);
        }
        vragainButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(-50, -60);

        // SetActive is only called when the state would actually change. This hides the slider and
        // play controls of both sets.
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

        SetButtonText_HuaKuai(s_ShiFang);
        isOn_KaiGuan = false;
        SetKaiGuan(false, true);
        state_HuaKuai = HuaKuaiState.Init;
        StopMoving_HuaKuai();
        // Unparenting before writing position and eulerAngles leaves the block detached, at world
        // position initPos_HuaKuai with zero rotation.
        go_HuaKuai.transform.SetParent(null);
        go_HuaKuai.transform.position = initPos_HuaKuai;
        go_HuaKuai.transform.eulerAngles = Vector3.zero;
        cd_HuaKuai.enabled = true;
        SetSpeed(0.5f);

        // Each reset draws new step sizes: coarse between 0.06 and 0.07, fine between 0.008 and
        // 0.012.
        deltaDeg_CuTiao = UnityEngine.Random.Range(0.06f, 0.07f);
        deltaDeg_XiTiao = UnityEngine.Random.Range(0.008f, 0.012f);
        doesCuTiao = false;
        doesXiTiao = false;

        if (!tr_TiaoPing.activeSelf)
        {
            tr_TiaoPing.SetActive(true);
        }
        if (!tr_TiaoPingAnNiu.activeSelf)
        {
            tr_TiaoPingAnNiu.SetActive(true);
        }
        SetRange_TiaoPing(maxDeg_DaoGui);
        // The int overload of Random.Range excludes its max, so it gives -1 or 0. Mathf.Sign
        // returns 1 for 0, so the sign is -1 or 1. For example, -1 and 0.5 give curDeg_DaoGui
        // -0.5, and the magnitude is never below 0.2.
        curDeg_DaoGui = Mathf.Sign(UnityEngine.Random.Range(-1, 1))*
                        UnityEngine.Random.Range(0.2f, maxDeg_DaoGui);
        SetTiaoPing(false);
        SetNumber_JiShiQi(0.0f);

        if (go_ZheGuangPian.activeSelf)
        {
            go_ZheGuangPian.SetActive(false);
        }
        SetZheGuangPian(0, true);
        Data_SetCuTiao();

        go_HandStay.SetActive(false);
        if (ct_HandPush != null)
        {
            // Clearing the handle after stopping it lets the null check on a later reset see that
            // no push coroutine is running.
            base.StopCoroutine(ct_HandPush);
            ct_HandPush = null;
        }
        // The child is moved back to posLocal_PushStart before hiding, so the hand reappears from
        // its start point.
        go_HandPush.transform.GetChild(0).localPosition = posLocal_PushStart;
        go_HandPush.SetActive(false);

        Lines_Hide();
        SetPlay(1);
        StartStep1();
        TiShiCtrl.instance.TiShiSetFalse();
        Lab3D.UpdatePlayerAndPlayerControl();
    }

    #endregion

    #endregion

}
