/*
 * Builds one line curve of five points on a shared curve panel when the scene starts, then sets
 * its axis labels, scales and center offsets. Start stores the instance in a static field and
 * calls CreateCurves, which ends by calling ResetData so the points start on a flat line.
 */
using UnityEngine;
using DG.Tweening;

public class phy_gao_066_DataSetting : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so it stays null until this component's Start has run.
    /// </summary>
    public static phy_gao_066_DataSetting instance;

    public phy_gao_066_PanelCurveObject_S panelSetting;

    void Start()
    {
        instance = this;
        CreateCurves();
        panelSetting.labObjCurve.strY = Lab3D.languagesDic["Êįīśļ©"];
        panelSetting.labObjCurve.strX = Lab3D.languagesDic["śó∂ťóī"];
        panelSetting.labObjCurve.fScaleY = 5;
        panelSetting.labObjCurve.fScalePixelY = 15;
        panelSetting.labObjCurve.fScaleX = 1;
        panelSetting.labObjCurve.fScalePixelX = 20;
        panelSetting.labObjCurve.fCenterY = -27f;
        panelSetting.labObjCurve.fCenterX = -50f;
        panelSetting.labObjCurve.iRecordState = 2;
    }

    public void CreateCurves()
    {
        // The later lines all write to curves[0], so this only configures the added curve when the
        // list starts out empty.
        panelSetting.labObjCurve.curves.Add(new LabObjectCurve.Curve());
        panelSetting.labObjCurve.curves[0].strNameY = "śļ©Śļ¶ (‚ĄÉ)";
        panelSetting.labObjCurve.curves[0].strDrawType = "LINE";
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[0].colFront = new Color(0, 0.98039216f, 0);
        panelSetting.labObjCurve.curves[0].strShowName = Lab3D.languagesDic["śļ©Śļ¶"] + " (‚ĄÉ)";
        panelSetting.labObjCurve.curves[0].strDataSourceType = "RANDMOM";
        ResetData();
    }

    public void ResetData()
    {
        // Each point's x becomes its index and y becomes zero, so five points give (0,0) through
        // (4,0); curves[0] must already exist.
        for ( int i = 0; i < panelSetting.labObjCurve.curves[0].curveDatas.Count; i++)
        {
            panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX = i;
            panelSetting.labObjCurve.curves[0].curveDatas[i].fDataY = 0;
        }
    }

    private void Update()
    {
        
    }
}
