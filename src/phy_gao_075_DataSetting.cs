/*
 * Sets up a one-curve plot panel when the scene starts. Start fills in the axis labels, centre
 * offsets, scales and pixel spacing on the panel's curve object, then stores this component in the
 * static instance. It then adds one green bezier curve that reads attribution data, and only after
 * that calls the panel's refresh handler.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;

using DG.Tweening;

public class phy_gao_075_DataSetting : MonoBehaviour
{
    /// <summary>
    /// This stays null until Start runs.
    /// </summary>
    public static phy_gao_075_DataSetting instance;
    public phy_gao_075_PanelCurveObject_S panelSetting;

    void Start()
    {     
        //默认文案
        panelSetting.labObjCurve.strX = "V";
        panelSetting.labObjCurve.strY = "I";
        panelSetting.labObjCurve.fCenterX = -50f;
        panelSetting.labObjCurve.fCenterY = 0;
        panelSetting.labObjCurve.fScaleX = 1.0f;
        panelSetting.labObjCurve.fScaleY = 10f;
        panelSetting.labObjCurve.fScalePixelX = 20;
        panelSetting.labObjCurve.fScalePixelY = 20;
        panelSetting.labObjCurve.iRecordState = 2;
        instance = this;
        CreateCurves();
        panelSetting.OnButtonRefreshClick();
    }

    public void CreateCurves() 
    {
        //曲线数设置及基本信息设置
        {
            // Each call appends a curve, but the lines below always configure index 0. That
            // matches the new curve only when the list started empty.
            panelSetting.labObjCurve.curves.Add(new LabObjectCurve.Curve());
            panelSetting.labObjCurve.curves[0].strShowName = Lab3D.languagesDic["curve_series1"] + "1";
            panelSetting.labObjCurve.curves[0].strDrawType = "bezier";
            panelSetting.labObjCurve.curves[0].colFront = new Color(0.0f, 1.0f, 0.0f);
            panelSetting.labObjCurve.curves[0].strDataSourceType = "Attribution";
            panelSetting.labObjCurve.curves[0].strNameX = "Time";
            panelSetting.labObjCurve.curves[0].strNameY = "Y";
        }

    }
    void Update()
    {
    }
}
