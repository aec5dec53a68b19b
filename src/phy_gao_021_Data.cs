/*
 * Sets up the curve panel once at start. It sets the axis scales, labels and centre, then adds one
 * curve holding one empty data point. Finally it refreshes the panel so the settings take effect
 * and hides it until it is needed.
 */
using UnityEngine;

public class phy_gao_021_Data : MonoBehaviour
{
    #region 属性字段区域
    public phy_gao_021_PanelCurveObject_S panelSetting;
    #endregion 属性字段区域

    #region Mono

    #endregion Mono

    #region Unity回调方法
    private void Start()
    {
        panelSetting.labObjCurve.iRecordState = 1;
        panelSetting.labObjCurve.fScalePixelX = 18;
        panelSetting.labObjCurve.fScalePixelY = 18;
        panelSetting.labObjCurve.strX = "时间(ms)";
        panelSetting.labObjCurve.strY = "幅值(V)";
        panelSetting.labObjCurve.fScaleY = 1;
        panelSetting.labObjCurve.fScaleX = 0.2f;
        panelSetting.labObjCurve.fCenterX = -48;
        panelSetting.labObjCurve.fCenterY = -44;
        // The curves[0] lines below assume the curve added here sits at index 0.
        panelSetting.labObjCurve.curves.Add(new LabObjectCurve.Curve());
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[0].strDrawType = "LinesPoint";
        panelSetting.labObjCurve.curves[0].strDataSourceType = "Arc";
        panelSetting.labObjCurve.curves[0].strNameX = "";
        panelSetting.labObjCurve.curves[0].strNameY = "";
        // The display name is the language dictionary's text for the amplitude key, followed by a
        // fixed suffix.
        panelSetting.labObjCurve.curves[0].strShowName = Lab3D.languagesDic["幅值"] + "波形";
        panelSetting.labObjCurve.curves[0].colFront = new Color(0, 1, 0);
        // The refresh comes after every setting so the panel draws with them, and hiding follows
        // so it starts invisible.
        panelSetting.OnButtonRefreshClick();
        panelSetting.gameObject.SetActive(false);
    }

    private void Update()
    {
    }
    #endregion Unity回调方法

    #region 其他方法

    #endregion 其他方法

    #region 事件回调

    #endregion 事件回调
}
