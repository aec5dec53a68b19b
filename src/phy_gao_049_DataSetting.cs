/*
 * Sets up a chart panel's axis scales, origin and labels, adds one curve drawn as connected
 * points, then asks the panel to refresh. Start stores this component in the static instance, and
 * the curve is created before the refresh so the redraw includes it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class phy_gao_049_DataSetting : MonoBehaviour
{
    public static phy_gao_049_DataSetting instance;

    public phy_gao_049_PanelCurveObject_S panelSetting;

    // Use this for initialization
    void Start ()
    {
        instance = this;

        //初始化坐标系。
        panelSetting.labObjCurve.fScaleX = 1;
        panelSetting.labObjCurve.fScaleY = 10;
        panelSetting.labObjCurve.fScalePixelX = 20;
        panelSetting.labObjCurve.fScalePixelY = 13;
        panelSetting.labObjCurve.fCenterX = -50;
        panelSetting.labObjCurve.fCenterY = -2;
        panelSetting.labObjCurve.strX = "小车位移(m)";
        panelSetting.labObjCurve.strY = "小车速度(cm/s)";

        panelSetting.labObjCurve.iRecordState = 2;

        //创建曲线对象
        CreateCurves();

        //刷新图表面板。
        panelSetting.OnButtonRefreshClick();
    }

    /// <summary>
    /// 创建曲线对象
    /// </summary>
    public void CreateCurves()
    {
        // The settings below edit curves[0], so they land on this new curve only when the list was
        // empty beforehand.
        panelSetting.labObjCurve.curves.Add(new LabObjectCurve.Curve());

        panelSetting.labObjCurve.curves[0].strDrawType = "点连线";
        panelSetting.labObjCurve.curves[0].isShow = true;
        panelSetting.labObjCurve.curves[0].strDataSourceType = "第one行数值";
        panelSetting.labObjCurve.curves[0].strNameX = "当前时间s";
        panelSetting.labObjCurve.curves[0].strNameY = "小车速度(cm/s)";
        // The display name is the language table's entry for this key with "1" appended.
        panelSetting.labObjCurve.curves[0].strShowName = Lab3D.languagesDic["线段"] + "1";

        // Color takes channels from 0 to 1, so 200/255 gives about 0.784 green with no red or
        // blue.
        panelSetting.labObjCurve.curves[0].colFront = new Color(0, 200.0f / 255, 0);
    }


    // Update is called once per frame
    void Update () {
		
	}
}
