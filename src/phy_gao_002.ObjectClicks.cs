/*
 * Turns mouse presses on scene objects into experiment actions. Each handler runs per frame and
 * treats Lab3D.mouseState == 1, together with a target's layer being 8, as a press on that target.
 * It then latches an isClick flag so the action fires once. The slider handler either starts the
 * run from Init or resets it for the current step. The hand handlers release or push the slider
 * through the ShiFang methods, and the leveling and spot handlers change curDeg_DaoGui or call
 * SetZheGuangPian. state_HuaKuai and state_FenBu are shared by all of these and decide what a
 * press does.
 */
using UnityEngine;

public partial class phy_gao_002 : MonoBehaviour
{



    //---------------------------------------------------------------------------
    //---------------------------------------------------------------------------
    //---------------------------------------------------------------------------



    #region 滑块系统的处理

    //滑块系统操作
    void Update_ClickHuaKuai()
    {


        //-------------------鼠标未按下或未指向滑块时,解除点击状态-----------------------
        if (Lab3D.mouseState != 1 || go_HuaKuai.layer != 8)
        {
            // This branch handles release. A handled press sets the layer to 0, so this branch
            // runs on the next frame even while the button is held. The flag therefore lasts one
            // frame, and another action needs the layer to be 8 again.
            if (isClick_HuaKuai)
            {
                isClick_HuaKuai = false;

                go_HuaKuai.layer = 0;

                //停止显示
                ShowLine.UseObj = null;
            }
            // Nothing below runs unless the slider is being pressed and has not been handled yet.
            return;
        }



        //本次点击已处理过
        if (isClick_HuaKuai)
            return;


        //按下鼠标左键
        isClick_HuaKuai = true;



        //-------------------滑块在初始位置时,拿到手中移到中线并进入下一步-----------------------
        if (state_HuaKuai == HuaKuaiState.Init)
        {

            //-------------------开关关闭时,不可进行实验,显示提示信息-----------------------
            if (isOn_KaiGuan == false)
            {
                //给出提示信息
                TiShiQiYuanWeiDaKai();
            }
            else
            {

                //禁用滑块碰撞体
                cd_HuaKuai.enabled = false;


                //滑块状态
                state_HuaKuai = HuaKuaiState.Hand;


                //停止协程ct_HuaKuai
                if (ct_HuaKuai != null)
                {
                    // The old coroutine is stopped before FollowHuaKuai starts, so two routines
                    // never drive the slider at once. Nulling the handle marks it as stopped.
                    StopCoroutine(ct_HuaKuai);
                    ct_HuaKuai = null;
                }


                //把滑块对准刻度槽中线
                ct_HuaKuai = StartCoroutine(FollowHuaKuai());


                // The state is already Hand and the collider is off before StartStep2 runs, so a
                // second press cannot re-enter the Init branch.
                StartStep2();
            }

        }
        //-------------------滑块停止时,按当前步骤复位-----------------------
        else if (state_HuaKuai == HuaKuaiState.Stop)
        {

            // Picks the reset for the current step. FuWei_CuTiao and FuWei_XiTiao accept Stop, so
            // in those steps the slider returns to Hand.
            switch (state_FenBu)
            {
                case FunBuState.XiTiao:
                    FuWei_XiTiao();
                    break;

                case FunBuState.JiaSu:
                    FuWei_JiaSu();
                    break;

                case FunBuState.YuanLi:
                    FuWei_YuanLi();
                    break;

                case FunBuState.CuTiao:
                    FuWei_CuTiao();
                    break;

                case FunBuState.YunSu:
                    FuWei_YunSu();
                    break;
            }


            //禁用滑块碰撞体
            cd_HuaKuai.enabled = false;

        }



        // Runs after every handled press, including the tip when the switch is off and presses in
        // states other than Init or Stop. The slider then ignores presses until its layer is 8
        // again.
        go_HuaKuai.layer = 0;


        //停止显示
        ShowLine.UseObj = null;

    }


    //滑块在粗调中释放
    void ShiFang_CuTiao()
    {
        //复位完,滑块处于等待状态时才可释放
        if (state_HuaKuai == HuaKuaiState.Wait)
        {
            // Only Wait can release. Presses in Hand, Moving or Stop are ignored, so a slider
            // already in motion is not restarted.
            state_HuaKuai = HuaKuaiState.Moving;


            StopMoving_HuaKuai();


            //启动协程-->滑块在粗调中移动
            ct_HuaKuai = StartCoroutine(MoveHuaKuai());


            //按钮上显示文本为"复位"
            SetButtonText_HuaKuai(s_FuWei);
        }

    }


    //滑块在粗调中复位
    void FuWei_CuTiao()
    {

        // Accepts Moving and Stop, so the slider can be reset mid-run or after it stops. It is
        // detached from its parent, its rotation is zeroed, and FollowHuaKuai takes over, leaving
        // it in Hand with the button reading s_ShiFang.
        if (state_HuaKuai == HuaKuaiState.Moving || state_HuaKuai == HuaKuaiState.Stop)
        {
            //修改滑块状态
            state_HuaKuai = HuaKuaiState.Hand;


            //滑块上的碰撞体禁用
            cd_HuaKuai.enabled = false;


            //从延长槽父物体下取出
            go_HuaKuai.transform.SetParent(null);


            //重设偏角
            go_HuaKuai.transform.eulerAngles = Vector3.zero;


            //滑块停止移动
            StopMoving_HuaKuai();


            //把滑块对准刻度槽中线
            ct_HuaKuai = StartCoroutine(FollowHuaKuai());


            //按钮上显示文本为"释放"
            SetButtonText_HuaKuai(s_ShiFang);
        }

    }




    //在细调中把滑块释放,由手推动
    void ShiFang_XiTiao()
    {

        // Same gate as ShiFang_CuTiao: only Wait starts a push, and the button then shows s_FuWei.
        if (state_HuaKuai == HuaKuaiState.Wait)
        {
            //开始推动滑片移动
            state_HuaKuai = HuaKuaiState.Moving;


            //停止之前的推动
            if (ct_HandPush != null)
            {
                // The earlier push routine is stopped before MoveStart_HuaKuai_SE restarts, so at
                // most one push coroutine is held in ct_HandPush.
                StopCoroutine(ct_HandPush);
                ct_HandPush = null;
            }


            //推动滑块
            ct_HandPush = StartCoroutine(MoveStart_HuaKuai_SE());


            //按钮上显示文本为"复位"
            SetButtonText_HuaKuai(s_FuWei);
        }

    }




    //滑块在细调中复位
    void FuWei_XiTiao()
    {

        // Mirrors FuWei_CuTiao, except that HuaKuai_Update drives the slider afterwards and the
        // button reads s_TuiDong.
        if (state_HuaKuai == HuaKuaiState.Moving || state_HuaKuai == HuaKuaiState.Stop)
        {
            //修改滑块状态
            state_HuaKuai = HuaKuaiState.Hand;


            //滑块上碰撞体禁用
            cd_HuaKuai.enabled = false;


            //从延长槽父物体下取出
            go_HuaKuai.transform.SetParent(null);


            //重设偏角
            go_HuaKuai.transform.eulerAngles = Vector3.zero;


            //滑块停止移动
            StopMoving_HuaKuai();


            //滑块回到起点
            ct_HuaKuai = StartCoroutine(HuaKuai_Update());


            //按钮上显示文本为"推动"
            SetButtonText_HuaKuai(s_TuiDong);
        }

    }




    //在原理步骤中把滑块释放,由手推动
    void ShiFang_YuanLi()
    {

        // Identical to ShiFang_XiTiao and shares ct_HandPush with it, so a push left over from one
        // step is stopped by a push in the other.
        if (state_HuaKuai == HuaKuaiState.Wait)
        {
            //开始推动滑片移动
            state_HuaKuai = HuaKuaiState.Moving;


            //停止之前的推动
            if (ct_HandPush != null)
            {
                StopCoroutine(ct_HandPush);
                ct_HandPush = null;
            }


            //推动滑块
            ct_HandPush = StartCoroutine(MoveStart_HuaKuai_SE());


            //按钮上显示文本为"复位"
            SetButtonText_HuaKuai(s_FuWei);
        }

    }



    #endregion





    #region 调平和光斑处理


    //调平部件操作
    void Update_ClickUpDown()
    {


        //---------------------------方式一:调平部件操作------------------------
        if (Lab3D.mouseState == 1 && tr_TiaoPing.layer == 8)
        {
            // The first pressed frame only latches the flag. The angle is recomputed on every
            // later frame of the press, because this block leaves tr_TiaoPing.layer at 8 while it
            // is held.
            if (isClick_TiaoPing == false)
            {
                isClick_TiaoPing = true;
            }
            else
            {
                //反函数求出指针的角度
                curDeg_DaoGui = Mathf.Atan2(tr_TiaoPing.transform.localPosition.y - 0.057f,
                        length_DaoGui) * Mathf.Rad2Deg;


                // The angle is atan2 of the handle's local y minus 0.057 over length_DaoGui. A y
                // of exactly 0.057 gives 0°, and an offset equal to length_DaoGui gives 45°.
                // Dragging passes true here, while the step buttons below pass false.
                SetTiaoPing(true);
            }
        }
        else if (isClick_TiaoPing)
        {
            // On release the flag and layer are cleared, and dragging stops until the handle is
            // pressed again.
            isClick_TiaoPing = false;

            tr_TiaoPing.layer = 0;

            //停止显示
            ShowLine.UseObj = null;
        }




        //---------------------------方式二:向上调节------------------------
        if (Lab3D.mouseState == 1 && tr_TiaoPingUp.layer == 8)
        {
            if (isClick_TiaoPingUp == false)
            {
                isClick_TiaoPingUp = true;

                // Clearing the layer at once makes each press a single step, because the next
                // frame fails the layer test and falls into the release branch.
                tr_TiaoPingUp.layer = 0;

                //停止显示
                ShowLine.UseObj = null;


                // In CuTiao the angle moves by deltaDeg_CuTiao within ±maxDeg_DaoGui. In any other
                // step it is unchanged, but SetTiaoPing(false) still runs.
                if (state_FenBu == FunBuState.CuTiao)
                {
                    //粗调
                    curDeg_DaoGui += deltaDeg_CuTiao;

                    curDeg_DaoGui = Mathf.Clamp(curDeg_DaoGui, -maxDeg_DaoGui, maxDeg_DaoGui);
                }
                else if (state_FenBu == FunBuState.XiTiao)
                {
                    //细调
                    curDeg_DaoGui += deltaDeg_XiTiao;

                    // In XiTiao the limit is half the range. With maxDeg_DaoGui at 4 the limit is
                    // ±2, so an angle of 3 left over from CuTiao becomes 2 on the first XiTiao
                    // press, even going up.
                    curDeg_DaoGui = Mathf.Clamp(curDeg_DaoGui, -maxDeg_DaoGui * 0.5f, maxDeg_DaoGui * 0.5f);
                }


                SetTiaoPing(false);
            }
        }
        else if (isClick_TiaoPingUp)
        {
            isClick_TiaoPingUp = false;

            tr_TiaoPingUp.layer = 0;

            //停止显示
            ShowLine.UseObj = null;
        }




        //---------------------------方式三:向下调节------------------------
        if (Lab3D.mouseState == 1 && tr_TiaoPingDown.layer == 8)
        {
            if (isClick_TiaoPingDown == false)
            {
                isClick_TiaoPingDown = true;

                tr_TiaoPingDown.layer = 0;

                //停止显示
                ShowLine.UseObj = null;


                // Same as the up button with the sign reversed. For example, at -1.5 with a limit
                // of ±2 and a deltaDeg_XiTiao of 1, the result -2.5 is clamped to -2.
                if (state_FenBu == FunBuState.CuTiao)
                {
                    //粗调
                    curDeg_DaoGui -= deltaDeg_CuTiao;

                    curDeg_DaoGui = Mathf.Clamp(curDeg_DaoGui, -maxDeg_DaoGui, maxDeg_DaoGui);
                }
                else if (state_FenBu == FunBuState.XiTiao)
                {
                    //细调
                    curDeg_DaoGui -= deltaDeg_XiTiao;

                    curDeg_DaoGui = Mathf.Clamp(curDeg_DaoGui, -maxDeg_DaoGui * 0.5f, maxDeg_DaoGui * 0.5f);
                }


                SetTiaoPing(false);
            }
        }
        else if (isClick_TiaoPingDown)
        {
            isClick_TiaoPingDown = false;

            tr_TiaoPingDown.layer = 0;

            //停止显示
            ShowLine.UseObj = null;
        }

    }




    //光斑操作
    void Update_ClickZheGuangPian()
    {


        //光斑0
        if (Lab3D.mouseState == 1 && go_ZheGuang0.layer == 8)
        {
            // Each spot block calls SetZheGuangPian once per press with index 0, 1 or 2. The three
            // blocks differ only in object, flag and index.
            if (isClick_Zhe0 == false)
            {
                isClick_Zhe0 = true;

                go_ZheGuang0.layer = 0;

                //停止显示
                ShowLine.UseObj = null;

                SetZheGuangPian(0, false);
            }
        }
        else if (isClick_Zhe0)
        {
            isClick_Zhe0 = false;

            go_ZheGuang0.layer = 0;

            //停止显示
            ShowLine.UseObj = null;
        }



        //光斑1
        if (Lab3D.mouseState == 1 && go_ZheGuang1.layer == 8)
        {
            if (isClick_Zhe1 == false)
            {
                isClick_Zhe1 = true;

                go_ZheGuang1.layer = 0;

                //停止显示
                ShowLine.UseObj = null;

                SetZheGuangPian(1, false);
            }
        }
        else if (isClick_Zhe1)
        {
            isClick_Zhe1 = false;

            go_ZheGuang1.layer = 0;

            //停止显示
            ShowLine.UseObj = null;
        }



        //光斑2
        if (Lab3D.mouseState == 1 && go_ZheGuang2.layer == 8)
        {
            if (isClick_Zhe2 == false)
            {
                isClick_Zhe2 = true;

                go_ZheGuang2.layer = 0;

                //停止显示
                ShowLine.UseObj = null;

                SetZheGuangPian(2, false);
            }
        }
        else if (isClick_Zhe2)
        {
            isClick_Zhe2 = false;

            go_ZheGuang2.layer = 0;

            //停止显示
            ShowLine.UseObj = null;
        }

    }



    #endregion





    #region 手掌系统的处理


    //手掌操作
    void Update_ClickHand()
    {


        //---------------------------手掌托住------------------------
        if (Lab3D.mouseState == 1 && go_HandStay.layer == 8)
        {
            if (isClick_HandStay == false)
            {
                isClick_HandStay = true;

                go_HandStay.layer = 0;

                //停止显示
                ShowLine.UseObj = null;

                // The hand's rotation is zeroed before any release call, whether or not the
                // current step uses this hand.
                go_HandStay.transform.eulerAngles = Vector3.zero;


                // Only CuTiao and JiaSu use the holding hand. In other steps a press only resets
                // the hand's rotation and layer.
                if (state_FenBu == FunBuState.CuTiao)
                    ShiFang_CuTiao();
                else if (state_FenBu == FunBuState.JiaSu)
                    ShiFang_JiaSu();
            }
        }
        else if (isClick_HandStay)
        {
            isClick_HandStay = false;

            go_HandStay.layer = 0;

            //停止显示
            ShowLine.UseObj = null;
        }




        //---------------------------手掌推动------------------------
        if (Lab3D.mouseState == 1 && go_HandPush.layer == 8)
        {
            if (isClick_HandPush == false)
            {
                isClick_HandPush = true;

                go_HandPush.layer = 0;

                //停止显示
                ShowLine.UseObj = null;

                go_HandPush.transform.eulerAngles = Vector3.zero;


                // XiTiao, YuanLi and YunSu use the pushing hand. ShiFang_XiTiao and ShiFang_YuanLi
                // then act only when the slider is in Wait.
                if (state_FenBu == FunBuState.XiTiao)
                    ShiFang_XiTiao();
                else if (state_FenBu == FunBuState.YuanLi)
                    ShiFang_YuanLi();
                else if (state_FenBu == FunBuState.YunSu)
                    ShiFang_YunSu();
            }
        }
        else if (isClick_HandPush)
        {
            // Release for the pushing hand: the layer is already 0 after a handled press, so this
            // runs on the next frame and re-arms the flag.
            isClick_HandPush = false;

            go_HandPush.layer = 0;

            //停止显示
            ShowLine.UseObj = null;
        }

    }



    #endregion
}
