/*
 * Runs the friction-balancing steps once per frame, in a fixed order. Dragging the handle tilts
 * the track while it is still unbalanced. Clicking the hand starts the push animation. After a
 * push, the height of Left decides which tilt hint to show. The car is stopped once it reaches the
 * track end. The flags isBalance, isClickHand, CanShowTiShi and TheCarMove carry state between
 * frames and between these steps.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class phy_gao_021 : MonoBehaviour
{
    #region 属性字段区域

    #endregion 属性字段区域

    #region Mono

    #endregion Mono

    #region Unity回调方法

    void Update()
    {
        //拖动LeftDir调节轨道倾角
        if (!isBalance && LeftDir.layer == 8 && Lab3D.mouseState == 1)
        {
            // The track stays tiltable only until isBalance is set, which locks the angle once
            // friction is balanced.
            Roll.transform.LookAt(LeftDir.transform.position, Vector3.forward);
        }
        //点击手推小车
        if (hand.layer == 8 && Lab3D.mouseState == 1)
        {
            // Resetting the layer to 0 makes this click branch run once per click, and carMoveTime
            // restarts the push animation from zero.
            hand.layer = 0;
            ShowLine.UseObj = null;
            isClickHand = true;
            carMoveTime = 0;
            if (!Instance021.instance.IsStart)
            {
                Instance021.instance.CheckIsStart();
            }
        }
        if (isClickHand)
        {
            HandPushCarAnim();
        }
        //推完后检查是否平衡摩擦力
        if (!isBalance && CanShowTiShi)
        {
            // Clearing the flag first means the height check runs once per push. For example, y =
            // 0.026 lies in the 0.025 to 0.027 band and counts as balanced, while y = 0.028 shows
            // the too-steep hint.
            CanShowTiShi = false;
            if (Left.transform.position.y > 0.027f)
            {
                TiShiQingJiaoGuoDa();
            }
            else if (Left.transform.position.y < 0.025f)
            {
                TiShiQingJiaoGuoXiao();
            }
            else
            {
                isBalance = true;
                TiShiYiPingHengMoCa();
            }
        }
        //小车到达轨道末端
        if (TheCarMove && Car.transform.localPosition.z < 0.08f)
        {
            CarEndMove(false);
        }
    }

    #endregion Unity回调方法

    #region 其他方法

    /// <summary>
    /// Waits 0.2 seconds, puts ReleaseCarObj back at a fixed local position, then stops the curve
    /// panel.
    /// </summary>
    IEnumerator SimuDown()
    {
        yield return new WaitForSeconds(0.2f);
        ReleaseCarObj.transform.localPosition = new Vector3(-0.0187f, -0.0216f, 1.2137f);
        _PanelCurveObject.OnButtonStopClick();
    }

    #endregion 其他方法

    #region 事件回调

    #endregion 事件回调
}
