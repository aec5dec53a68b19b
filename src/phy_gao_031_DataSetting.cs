/*
 * Sets up a one-series bar chart on a curve panel when the component starts, and lets other code
 * clear that chart again. Start publishes the component through a static field, writes axis
 * labels, scales and centre values into the panel's curve object, then calls CreateCurves to build
 * a series of ten points. CreateCurves and ResetData both put -10000 into every point's X and Y.
 * Both then call the panel's refresh handler so the display follows the data. ResetData works on
 * series 0, so a series must exist before it runs.
 */
using UnityEngine;

public class phy_gao_031_DataSetting : MonoBehaviour
{
    /// <summary>
    /// Assigned only in Start, so it stays null until this component's Start has run.
    /// </summary>
    public static phy_gao_031_DataSetting instance;
    public phy_gao_031_PanelCurveObject_S panelSetting;

    private void Start()
    {
        instance = this;
        panelSetting.labObjCurve.strX = "时间（秒）";
        panelSetting.labObjCurve.strY = "速度（米/秒）";
        panelSetting.labObjCurve.fScalePixelX = 25;
        panelSetting.labObjCurve.fScalePixelY = 15;
        panelSetting.labObjCurve.fScaleX = 0.5f;
        panelSetting.labObjCurve.fScaleY = 0.05f;
        panelSetting.labObjCurve.fCenterX = -48;
        panelSetting.labObjCurve.fCenterY = -35;
        panelSetting.labObjCurve.iRecordState = 2;
        // Runs after the axis setup so that the refresh at the end of CreateCurves draws with
        // these settings.
        CreateCurves();
    }

    public void CreateCurves()
    {
        // Appends rather than replaces, but every line below writes to curves[0], so they set up
        // the new series only when the list starts empty.
        panelSetting.labObjCurve.curves.Add(new LabObjectCurve.Curve());
        panelSetting.labObjCurve.curves[0].colFront = new Color(0f, 250f/255, 0f);
        panelSetting.labObjCurve.curves[0].strDrawType = "bar";
        // Ten points give the series a fixed size; the loops below and ResetData walk whatever
        // count is present.
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[0].strDataSourceType = "None";
        panelSetting.labObjCurve.curves[0].strNameY = "Speed";
        panelSetting.labObjCurve.curves[0].strShowName = Lab3D.languagesDic["Speed"] + "（m/s）";
        // Every point gets -10000 in both coordinates, the same value ResetData writes back, so a
        // new chart and a reset chart hold the same data.
        for (int i = 0; i < panelSetting.labObjCurve.curves[0].curveDatas.Count; i++)
        {
            panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX = -10000;
        }

        for (int i = 0; i < panelSetting.labObjCurve.curves[0].curveDatas.Count; i++)
        {
            panelSetting.labObjCurve.curves[0].curveDatas[i].fDataY = -10000;
        }

        panelSetting.OnButtonRefreshClick();

    }
    /// <summary>
    /// Restores both coordinates of each point in one pass and then redraws.
    /// </summary>
    public void ResetData()
    {
        for (int i = 0; i < panelSetting.labObjCurve.curves[0].curveDatas.Count; i++)
        {
            panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX = -10000;
            panelSetting.labObjCurve.curves[0].curveDatas[i].fDataY = -10000;
        }
        panelSetting.OnButtonRefreshClick();
    }

    private void Update()
    {
    }
}
