/*
 * Drives a line chart from the experiment's impurity and resistance lists. Start sets the chart's
 * scales, origin and axis labels, seeds one curve with nine placeholder points, then asks the
 * panel to redraw. Each frame, Update checks a refresh flag on phy_gao_033.instance; when it is
 * set, Update copies the paired values into the points, clears the flag and redraws.
 * CreateNewQuXian adds further curves with their own colors, and SetZZero puts the chart's child
 * objects back on z = 0 every frame.
 */
using System.Collections.Generic;
using UnityEngine;

public class phy_gao_033_TableDate : MonoBehaviour
{
    public phy_gao_033_PanelCurveObject_S panelSetting;
    /// <summary>
    /// Assigned in Start, so it stays null until this component's Start has run.
    /// </summary>
    public static phy_gao_033_TableDate instance;
    public Transform panelBody;
    /// <summary>
    /// Index of the curve that Start, Update and CreateNewQuXian write to; it starts at 0, and
    /// CreateNewQuXian does nothing once it reaches 9.
    /// </summary>
    public int lineNum;
    /// <summary>
    /// Suffix for each added curve's display name, incremented after each call to CreateNewQuXian.
    /// </summary>
    public int line;
    public List<Color> lineColors;

    // Use this for initialization
    void Start()
    {
        instance = this;
        lineNum = 0;
        // Ten colors are appended to whatever the list already holds, and CreateNewQuXian picks
        // one by lineNum.
        lineColors.Add(new Color(0, 1, 0));
        lineColors.Add(new Color(0, 1, 1));
        lineColors.Add(new Color(1, 0, 0));
        lineColors.Add(new Color(1, 0.5f, 0));
        lineColors.Add(new Color(1, 0, 1));
        lineColors.Add(new Color(1, 1, 0));
        lineColors.Add(new Color(0, 1, 0.5f));
        lineColors.Add(new Color(1, 0, 0.5f));
        lineColors.Add(new Color(0.5f, 0, 0.5f));
        lineColors.Add(new Color(0.5f, 0, 1));
        panelSetting.labObjCurve.fScaleX = 0.1f;
        panelSetting.labObjCurve.fScaleY = 6;
        panelSetting.labObjCurve.fScalePixelX = 20;
        panelSetting.labObjCurve.fScalePixelY = 20;
        panelSetting.centerX = -100;
        panelSetting.centerY = -50;

        panelSetting.labObjCurve.strX = "杂质浓度";
        panelSetting.labObjCurve.strY = "电阻";
        panelSetting.labObjCurve.iRecordState = 2;
        // The curve is appended but then reached through index lineNum, which is 0 here, so the
        // list has to start empty.
        panelSetting.labObjCurve.curves.Add(new LabObjectCurve.Curve());
        panelSetting.labObjCurve.curves[lineNum].strDrawType = "Line";
        panelSetting.labObjCurve.curves[lineNum].strDataSourceType = "Table";
        panelSetting.labObjCurve.curves[lineNum].strNameX = "";
        panelSetting.labObjCurve.curves[lineNum].strNameY = "";
        panelSetting.labObjCurve.curves[lineNum].strShowName = Lab3D.languagesDic["电阻率"] + "";
        panelSetting.labObjCurve.curves[lineNum].colFront = new Color(0, 1, 0);
        // Nine points are created, and Update writes resistance[i] into point i, so the resistance
        // list may hold at most nine entries.
        panelSetting.labObjCurve.curves[lineNum].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[lineNum].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[lineNum].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[lineNum].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[lineNum].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[lineNum].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[lineNum].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[lineNum].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[lineNum].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        for (int i = 0; i < panelSetting.labObjCurve.curves[0].curveDatas.Count; i++)
        {
            // -10000 is the placeholder coordinate for a point that has no data, the same value
            // Update uses for zero readings.
            panelSetting.labObjCurve.curves[lineNum].curveDatas[i].fDataX = -10000;
            panelSetting.labObjCurve.curves[lineNum].curveDatas[i].fDataY = -10000;
        }
        panelSetting.OnButtonRefreshClick();
    }

    // Update is called once per frame
    void Update()
    {
        // The flag is raised outside this class and cleared below, so each raise triggers exactly
        // one copy and one redraw.
        if (phy_gao_033.instance.refushTable)
        {
            for (int i = 0; i < phy_gao_033.instance.resistance.Count; i++)
            {
                // A zero resistance counts as no reading: resistance = [5, 0] puts point 0 at
                // (impurity[0], 5) and point 1 at (-10000, -10000).
                if(phy_gao_033.instance.resistance[i] != 0)
                {
                    // impurity is read at the same index, so it must be at least as long as
                    // resistance.
                    panelSetting.labObjCurve.curves[lineNum].curveDatas[i].fDataX = phy_gao_033.instance.impurity[i];
                    panelSetting.labObjCurve.curves[lineNum].curveDatas[i].fDataY = phy_gao_033.instance.resistance[i];
                }
                else
                {
                    panelSetting.labObjCurve.curves[lineNum].curveDatas[i].fDataX = -10000;
                    panelSetting.labObjCurve.curves[lineNum].curveDatas[i].fDataY = -10000;
                }               
            }
            phy_gao_033.instance.refushTable = false;
            panelSetting.OnButtonRefreshClick();
        }
        SetZZero();
    }


    public void CreateNewQuXian()
    {
        // lineColors holds at least ten entries, so with lineNum below 9 the lookup of
        // lineColors[lineNum] stays in range.
        if (lineNum >= 9)
        {
            return;
        }
        panelSetting.labObjCurve.curves.Add(new LabObjectCurve.Curve());
        panelSetting.labObjCurve.curves[lineNum].strDrawType = "Line";
        panelSetting.labObjCurve.curves[lineNum].strDataSourceType = "Table";
        panelSetting.labObjCurve.curves[lineNum].strNameX = "";
        panelSetting.labObjCurve.curves[lineNum].strNameY = "";
        panelSetting.labObjCurve.curves[lineNum].strShowName = Lab3D.languagesDic["电阻率"] + line;
        panelSetting.labObjCurve.curves[lineNum].colFront = lineColors[lineNum];
        // This adds ten points, not the nine that Start creates, and the placeholder here is
        // -100000 rather than -10000.
        for (int j = 0; j < 10; j++)
        {
            panelSetting.labObjCurve.curves[lineNum].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        }
        for (int i = 0; i < 10; i++)
        {
            panelSetting.labObjCurve.curves[lineNum].curveDatas[i].fDataX = -100000;
            panelSetting.labObjCurve.curves[lineNum].curveDatas[i].fDataY = -100000;
        }

        line++;
        panelSetting.OnButtonRefreshClick();
    }
    /// <summary>
    /// Sets local z to 0 on each direct child of panelBody and on each child of its first two
    /// children, keeping x and y. panelBody needs at least two children, otherwise GetChild throws.
    /// </summary>
    public void SetZZero()
    {
        for (int i = 0; i < panelBody.childCount; i++)
        {
            panelBody.GetChild(i).localPosition = new Vector3(panelBody.GetChild(i).localPosition.x, panelBody.GetChild(i).localPosition.y, 0);
        }
        for (int j = 0; j < panelBody.GetChild(0).childCount; j++)
        {
            panelBody.GetChild(0).GetChild(j).transform.localPosition = new Vector3(panelBody.GetChild(0).GetChild(j).transform.localPosition.x, panelBody.GetChild(0).GetChild(j).transform.localPosition.y, 0);
        }
        for(int k = 0;k< panelBody.GetChild(1).childCount; k++)
        {
            panelBody.GetChild(1).GetChild(k).transform.localPosition = new Vector3(panelBody.GetChild(1).GetChild(k).transform.localPosition.x, panelBody.GetChild(1).GetChild(k).transform.localPosition.y, 0); ;

        }
    }

}
