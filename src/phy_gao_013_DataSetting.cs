/*
 * At Start, the script publishes itself through the static instance, sets the axis scales, centre,
 * pixel scales and labels of the panel's curve object, sets a record state, and then adds two
 * curves. The two curves differ only in colour. Update does nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Runtime.CompilerServices;
public class phy_gao_013_DataSetting : MonoBehaviour
{
    public static phy_gao_013_DataSetting instance;

    public phy_gao_013_PanelCurveObject_S panelSetting;


    [MethodImpl(MethodImplOptions.NoInlining)]
    void Start()
    {
        // Other scripts can read instance only once this Start has run; before that it holds its
        // earlier value.
        instance = this;

        panelSetting.labObjCurve.fScaleY = 0.5f;
        panelSetting.labObjCurve.fScaleX = 2;

        panelSetting.labObjCurve.fCenterX = -85;
        panelSetting.labObjCurve.fCenterY = 0;
        panelSetting.labObjCurve.fScalePixelX = 20;
        panelSetting.labObjCurve.fScalePixelY = 7;

        panelSetting.labObjCurve.strY = "时间 (毫秒)";
        panelSetting.labObjCurve.strX = "成绩";

        panelSetting.labObjCurve.iRecordState = 2;

        CreateCurves();
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public void CreateCurves()
    {
        {
            // The indices 0 and 1 below assume the curves list starts empty. If it already has
            // entries, those entries get these settings instead of the new curves.
            panelSetting.labObjCurve.curves.Add(new LabObjectCurve.Curve());

            panelSetting.labObjCurve.curves[0].strDrawType = "包含";
            panelSetting.labObjCurve.curves[0].strDataSourceType = "模拟数据";
            panelSetting.labObjCurve.curves[0].strShowName = "反应时间";
            panelSetting.labObjCurve.curves[0].strNameX = "成绩";
            panelSetting.labObjCurve.curves[0].strNameY = "时间 (毫秒)";
            // The first curve is red (250/255f ≈ 0.98) and the second is a cyan-blue, so the two
            // can be told apart.
            panelSetting.labObjCurve.curves[0].colFront = new Color(250 / 255f, 0, 0);
        }

        {
            panelSetting.labObjCurve.curves.Add(new LabObjectCurve.Curve());
            panelSetting.labObjCurve.curves[1].strDrawType = "包含";
            panelSetting.labObjCurve.curves[1].strDataSourceType = "模拟数据";
            panelSetting.labObjCurve.curves[1].strShowName = "反应时间";
            panelSetting.labObjCurve.curves[1].strNameX = "成绩";
            panelSetting.labObjCurve.curves[1].strNameY = "时间 (毫秒)";
            panelSetting.labObjCurve.curves[1].colFront = new Color(0 / 255f, 200 / 255f, 255 / 255f);
        }
    }





    [MethodImpl(MethodImplOptions.NoInlining)]
    void Update()
    {
    }
}
