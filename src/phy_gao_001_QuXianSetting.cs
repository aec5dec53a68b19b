/*
 * Sets up a single-curve chart panel through panelSetting and keeps its grid and child layers in
 * place. Start fixes the grid centre, scales, axis labels and one green curve of six points, then
 * blanks the points through ResetData before the first ReFreshGrid. FixedUpdate puts the grid
 * centre back whenever centerX reaches 0. SetZZero flattens the local z of the panel's child
 * transforms.
 */
using UnityEngine;
using UnityEngine.UI;

public class phy_gao_001_QuXianSetting : MonoBehaviour
{
    public phy_gao_001_PanelCurveObject_S panelSetting;
    /// <summary>
    /// Assigned in Start, so it stays null until this component has started; if several exist, the
    /// last one started wins.
    /// </summary>
    public static phy_gao_001_QuXianSetting instance;
    public Transform panelBody;
    public float startTime;
    public float velocity;
    private void Start()
    {
        //单例化
        instance = this;

        //网格位置
        panelSetting.centerX = -50f;
        panelSetting.centerY = -43f;
        //网格大小(X:-70,50   Y:-55,33)
        panelSetting.labObjCurve.fScalePixelX = 25;
        panelSetting.labObjCurve.fScalePixelY = 25;
        //网格比例
        panelSetting.labObjCurve.fScaleX = 0.05f;
        panelSetting.labObjCurve.fScaleY = 1;
        //坐标名字
        panelSetting.labObjCurve.strX = "时间";
        panelSetting.labObjCurve.strY = "电场";
        //录制状态
        panelSetting.labObjCurve.iRecordState = 2;
        startTime = 0;
        //曲线数量
        panelSetting.labObjCurve.curves.Add(new LabObjectCurve.Curve());
        //曲线点数量
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        //曲线颜色
        panelSetting.labObjCurve.curves[0].colFront = new Color(0, 1, 0);
        //曲线名字
        panelSetting.labObjCurve.curves[0].strNameX = "";
        panelSetting.labObjCurve.curves[0].strNameY = "";
        //曲线显示名字
        panelSetting.labObjCurve.curves[0].strShowName = Lab3D.languagesDic["危险电流"] + "(E)";
        //曲线的类型
        panelSetting.labObjCurve.curves[0].strDrawType = "Y";
        //曲线的数据来源
        panelSetting.labObjCurve.curves[0].strDataSourceType = "Manual";

        // Must run after the curve and its points are added, since ResetData indexes curves[0] and
        // would throw otherwise.
        ResetData();
        panelSetting.ReFreshGrid();
    }

    public void ResetData()
    {
        // -10000 lies far outside the commented grid range (X -70..50, Y -55..33), so every point
        // is parked off the visible grid until real data is written.
        for (int i = 0; i < panelSetting.labObjCurve.curves[0].curveDatas.Count; i++)
        {
            panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX = -10000;
        }
        for (int i = 0; i < panelSetting.labObjCurve.curves[0].curveDatas.Count; i++)
        {
            panelSetting.labObjCurve.curves[0].curveDatas[i].fDataY = -10000;
        }
    }

    /// <summary>
    /// 网格归位
    /// </summary>
    private void FixedUpdate()
    {
        //网格归位
        if (instance.panelSetting.centerX == 0)
        {
            // Only an exact 0 triggers this; any other shifted centre is left as it is.
            instance.panelSetting.centerX = -50f;
            instance.panelSetting.centerY = -43f;
            panelSetting.ReFreshGrid();
        }
    }
    public void SetZZero()
    {
        // The last child of the first child is the only one checked; if its z is already 0, the
        // whole panel is treated as flat and nothing is touched.
        if (this.panelBody.GetChild(0).GetChild(this.panelBody.GetChild(0).childCount - 1).transform.localPosition.z == 0)
        {
            return;
        }
        for (int i = 0; i < this.panelBody.GetChild(0).childCount; ++i)
        {
            this.panelBody.GetChild(0).GetChild(i).transform.localPosition = new Vector3(
                this.panelBody.GetChild(0).GetChild(i).transform.localPosition.x,
                this.panelBody.GetChild(0).GetChild(i).transform.localPosition.y,
                0);
        }
        // Direct children include child 0 and child 1 themselves; x and y are kept, only z is
        // zeroed.
        for (int i = 0; i < this.panelBody.childCount; ++i)
        {
            this.panelBody.GetChild(i).transform.localPosition = new Vector3(
                this.panelBody.GetChild(i).transform.localPosition.x,
                this.panelBody.GetChild(i).transform.localPosition.y,
                0);
        }

        // Assumes panelBody has at least two children, or GetChild(1) throws.
        for (int i = 0; i < panelBody.GetChild(1).childCount; ++i)
        {
            this.panelBody.GetChild(1).GetChild(i).transform.localPosition = new Vector3(
                this.panelBody.GetChild(1).GetChild(i).transform.localPosition.x,
                this.panelBody.GetChild(1).GetChild(i).transform.localPosition.y,
                0);
        }
    }
}
