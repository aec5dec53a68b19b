/*
 * Sets up a curve panel and flattens the depth of its body elements. On Start it publishes itself
 * through the static instance and caches the "panelBody" child. It then fills in the axis labels,
 * the scales and a single green line curve with eight data points, and redraws the panel. SetZZero
 * can be called later to reset the local z of the body's children to zero, but only after Start
 * has cached panelBody.
 */
using UnityEngine;

public class phy_gao_012_QuXianSetting : MonoBehaviour
{
    public phy_gao_012_PanelCurveObject_S panelSetting;
    public static phy_gao_012_QuXianSetting instance;
    Transform panelBody;
    public int goodDataNum;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        panelBody = transform.Find("panelBody");
        // Both axes are 25 pixels per step, but a step is 1 unit on Y and 0.1 on X, so X is drawn
        // ten times denser.
        panelSetting.labObjCurve.strY = "F(N)";
        panelSetting.labObjCurve.strX = "F(m)";
        panelSetting.labObjCurve.fScalePixelY = 25;
        panelSetting.labObjCurve.fScalePixelX = 25;
        panelSetting.labObjCurve.fScaleY = 1;
        panelSetting.labObjCurve.fScaleX = 0.1f;
        panelSetting.labObjCurve.iRecordState = 2;
        // The code below reaches this curve as curves[0], which assumes the list was empty before
        // this Add.
        panelSetting.labObjCurve.curves.Add(new LabObjectCurve.Curve());
        panelSetting.labObjCurve.curves[0].strNameY = "";
        panelSetting.labObjCurve.curves[0].strNameX = "";
        panelSetting.labObjCurve.curves[0].strShowName = Lab3D.languagesDic["quxian"] + ":y=-x+5";
        panelSetting.labObjCurve.curves[0].strDrawType = "line";
        panelSetting.labObjCurve.curves[0].strDataSourceType = "self";
        panelSetting.labObjCurve.curves[0].colFront = Color.green;
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        // The bound 8 must match the eight Add calls above. With fewer entries the indexer throws,
        // and with more the extra points keep their default values.
        for (int i = 0; i < 8; i++)
        {
            panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX = -10000;
            panelSetting.labObjCurve.curves[0].curveDatas[i].fDataY = -10000;
        }
        panelSetting.centerX = -55;
        panelSetting.centerY = -27;
        // Refresh runs only after every setting above is assigned, so the redraw uses the
        // configured values.
        panelSetting.OnButtonRefreshClick();
        goodDataNum = 0;
    }
    // Update is called once per frame
    void FixedUpdate()
    {

    }

    public void SetZZero()
    {
        // Only direct children are changed here. Grandchildren are handled below for children 0
        // and 1 only, so panelBody needs at least two children or GetChild throws.
        for (int i = 0; i < panelBody.childCount; i++)
        {
            // Only z changes: a child at (3, 4, -2) becomes (3, 4, 0).
            panelBody.GetChild(i).transform.localPosition = new Vector3(panelBody.GetChild(i).transform.localPosition.x, panelBody.GetChild(i).transform.localPosition.y, 0);
        }

        for (int j = 0; j < panelBody.GetChild(0).childCount; j++)
        {
            panelBody.GetChild(0).GetChild(j).transform.localPosition = new Vector3(panelBody.GetChild(0).GetChild(j).transform.localPosition.x, panelBody.GetChild(0).GetChild(j).transform.localPosition.y, 0);
        }
        for (int j = 0; j < panelBody.GetChild(1).childCount; j++)
        {
            panelBody.GetChild(1).GetChild(j).transform.localPosition = new Vector3(panelBody.GetChild(1).GetChild(j).transform.localPosition.x, panelBody.GetChild(1).GetChild(j).transform.localPosition.y, 0);
        }
    }
}
