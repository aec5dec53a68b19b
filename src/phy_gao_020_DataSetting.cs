/*
 * Sets up a curve panel on Start: axis scales, pixel scales, centre offset, axis labels and record
 * state, then one point-drawn curve with two data entries. The component also stores itself in a
 * static field. ResetData writes -10000 into both coordinates of each entry of the first curve,
 * then calls the panel's refresh handler. ResetData reads curves[0], so it needs CreateCurves to
 * have run first.
 */
using UnityEngine;

public class phy_gao_020_DataSetting : MonoBehaviour
{
    public static phy_gao_020_DataSetting instance;
    public phy_gao_020_PanelCurveObject_S panelSetting;

    void Start()
    {
        // Assigned before the curve setup, so other scripts can reach this component once Start
        // has run.
        instance = this;

        panelSetting.labObjCurve.fScaleX = 0.05f;
        panelSetting.labObjCurve.fScaleY = 0.5f;
        panelSetting.labObjCurve.fScalePixelX = 20;
        panelSetting.labObjCurve.fScalePixelY = 14;
        panelSetting.labObjCurve.fCenterX = -75;
        panelSetting.labObjCurve.fCenterY = -40;

        panelSetting.labObjCurve.strX = "Time";
        panelSetting.labObjCurve.strY = "Values";

        panelSetting.labObjCurve.iRecordState = 2;

        CreateCurves();

    }

    public void CreateCurves()
    {
        panelSetting.labObjCurve.curves.Add(new LabObjectCurve.Curve());

        panelSetting.labObjCurve.curves[0].strDrawType = "Point";
        panelSetting.labObjCurve.curves[0].strDataSourceType = "Vars";
        panelSetting.labObjCurve.curves[0].strNameY = "Position X";
        panelSetting.labObjCurve.curves[0].strShowName = Lab3D.languagesDic["The position"] + "";
        panelSetting.labObjCurve.curves[0].colFront = new Color(0f, 250f / 255, 0f);

        // The coordinates of these two entries are overwritten by ResetData straight away.
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());

        ResetData();
    }

    public void ResetData()
    {
        for (int i = 0; i < panelSetting.labObjCurve.curves[0].curveDatas.Count; i++)
        {
            panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX = -10000;
            panelSetting.labObjCurve.curves[0].curveDatas[i].fDataY = -10000;
        }
        // Called only after every entry is written, so the refresh sees the reset values.
        panelSetting.OnButtonRefreshClick();
    }

    void Update() { }
}
