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

    #endregion Unity回调方法

    #region 其他方法

    IEnumerator SimuDown()
    {
        // The short wait lets the release start before the cart is snapped to its resting spot.
        yield return new WaitForSeconds(0.2f);
        ReleaseCarObj.transform.localPosition = new Vector3(-0.0187f, -0.0216f, 1.2137f);
        // The stop handler runs only after the cart is placed, so it acts on the final position.
        _PanelCurveObject.OnButtonStopClick();
    }

    #endregion 其他方法

    #region 事件回调

    #endregion 事件回调
}
