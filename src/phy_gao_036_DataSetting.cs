/*
 * Sets up a curve panel's axis origin, scale and units in Start, and stores this component in a
 * static field. It then builds one curve with six data points, all set to -10000, and asks the
 * panel to refresh. ResetData sets those six points back to -10000 and refreshes again, so it
 * relies on CreateCurves having added curves[0] first.
 */
using UnityEngine;

public class phy_gao_036_DataSetting : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so it stays null until this component's Start has run.
    /// </summary>
    public static phy_gao_036_DataSetting instance;

    public phy_gao_036_PanelCurveObject_S panelSetting;

    void Start()
    {
        instance = this;

        panelSetting.labObjCurve.fCenterX = -48;
        panelSetting.labObjCurve.fCenterY = -27;

        panelSetting.labObjCurve.fScaleX = 1;
        panelSetting.labObjCurve.fScaleY = 0.5f;

        panelSetting.labObjCurve.fScalePixelX = 25;
        panelSetting.labObjCurve.fScalePixelY = 15;

        panelSetting.labObjCurve.strX = "km";
        panelSetting.labObjCurve.strY = "s";

        panelSetting.labObjCurve.iRecordState = 2;

        CreateCurves();
    }

    public void CreateCurves()
    {
        // Appends rather than replaces; the lines below only address curves[0], so calling this
        // again adds a curve that is left unconfigured.
        panelSetting.labObjCurve.curves.Add(new LabObjectCurve.Curve());

        panelSetting.labObjCurve.curves[0].strDataSourceType = "fTimeAddGravity";
        panelSetting.labObjCurve.curves[0].strDrawType = "Vector";
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
		panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
		panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
		panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
		panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
		panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());

        panelSetting.labObjCurve.curves[0].strNameY = "NameY";

        // Green is 250/255, about 0.98, with red and blue at zero.
        panelSetting.labObjCurve.curves[0].colFront = new Color(0, (float)250 / 255, 0);

        panelSetting.labObjCurve.curves[0].strShowName = Lab3D.languagesDic["GeneralTrajectory"] + "_Demo";

        for (int i = 0; i < panelSetting.labObjCurve.curves[0].curveDatas.Count; i++)
        {
            panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX = -10000;
            panelSetting.labObjCurve.curves[0].curveDatas[i].fDataY = -10000;
        }

		panelSetting.OnButtonRefreshClick();
    }
	
	public void ResetData()
    {
        // Indexes curves[0] directly, so it needs CreateCurves to have run first.
        for (int i = 0; i < panelSetting.labObjCurve.curves[0].curveDatas.Count; i++)
        {
            panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX = -10000;
            panelSetting.labObjCurve.curves[0].curveDatas[i].fDataY = -10000;
        }

        panelSetting.OnButtonRefreshClick();
    }

    void Update()
    {
    }
}
