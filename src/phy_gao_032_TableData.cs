/*
 * Drives a curve panel from data held on phy_gao_032.instance. Start sets up the axes and one
 * curve of placeholder points. Update then polls that instance's flags each frame to reset the
 * axes, copy measured points into a curve, or set isChange. Each edit is shown by calling
 * panelSetting.OnButtonRefreshClick, and the updateTable and refushTable flags are cleared here so
 * each request runs once. CreateNewQuXian appends scatter curves, and SetZZero flattens the
 * panel's child transforms to z = 0.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class phy_gao_032_TableData : MonoBehaviour
{
    public _PanelCurveObject_S panelSetting;

    /// <summary>
    /// Assigned in Start, so any script that reads it before this component's Start has run gets
    /// null.
    /// </summary>
    public static phy_gao_032_TableData instance;

    public Transform panelBody;

    /// <summary>
    /// Index of the curve that Update fills and that CreateNewQuXian styles; both stop at 8, which
    /// keeps lineColors[lineNum] inside the ten colours added in Start. In this class only Start
    /// writes it, setting it to 0.
    /// </summary>
    public int lineNum = 0;
    /// <summary>
    /// Suffix for the display name of each curve made by CreateNewQuXian; it rises by one per call
    /// that passes the cap, so the first such curve gets 0.
    /// </summary>
    public int line = 0;

    public List<Color> lineColors = new List<Color>();
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        lineNum = 0;
        // Ten colours in a fixed order; CreateNewQuXian picks one by lineNum, so index 0 is the
        // same green given to the first curve below.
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

        // These scale, pixel and centre values match the fenbu == 0 branch of Update, so the first
        // render and a later reset to fenbu 0 look alike.
        panelSetting.labObjCurve.fScaleX = 0.12f;
        panelSetting.labObjCurve.fScaleY = 3.5f;

        panelSetting.labObjCurve.fScalePixelX = 20;
        panelSetting.labObjCurve.fScalePixelY = 20;

        panelSetting.centerX = -100;
        panelSetting.centerY = -50;

        panelSetting.labObjCurve.strX = "杂质体积占比(%)";
        panelSetting.labObjCurve.strY = "电阻率(Ω*m)";

        panelSetting.labObjCurve.iRecordState = 2;

        // Creates curve 0, the one Update fills while lineNum stays 0; it is a line chart, unlike
        // the scatter curves from CreateNewQuXian.
        panelSetting.labObjCurve.curves.Add(new LabObjectCurve.Curve());
        panelSetting.labObjCurve.curves[lineNum].strDrawType = "折线图";
        panelSetting.labObjCurve.curves[lineNum].strDataSourceType = "手动";
        panelSetting.labObjCurve.curves[lineNum].strNameX = "";
        panelSetting.labObjCurve.curves[lineNum].strNameY = "";
        panelSetting.labObjCurve.curves[lineNum].strShowName = Lab3D.languagesDic["线条"] + "8";
        panelSetting.labObjCurve.curves[lineNum].colFront = new Color(0, 1, 0);

        // Nine points; Update writes curveDatas[i] for each index of impurity, so impurity may
        // hold at most nine entries for this curve.
        panelSetting.labObjCurve.curves[lineNum].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[lineNum].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[lineNum].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[lineNum].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[lineNum].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[lineNum].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[lineNum].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[lineNum].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[lineNum].curveDatas.Add(new LabObjectCurve.Curve.CurveData());

        // Every point starts at -10000 for X and Y, the same placeholder Update writes back for an
        // impurity entry of zero.
        for (int i = 0; i < panelSetting.labObjCurve.curves[0].curveDatas.Count; i++)
        {
            panelSetting.labObjCurve.curves[lineNum].curveDatas[i].fDataX = -10000;
            panelSetting.labObjCurve.curves[lineNum].curveDatas[i].fDataY = -10000;
        }
        // Redraws the panel so the settings above take effect.
        panelSetting.OnButtonRefreshClick();
    }

    // Update is called once per frame
    void Update()
    {
        // This class only ever sets isChange, never clears it: once index is 4 or 5 while
        // isRemeber is true, the flag turns on and stays on.
        if (!phy_gao_032.instance.isChange)
        {
            if (phy_gao_032.instance.index == 4 || phy_gao_032.instance.index == 5)
            {
                if (phy_gao_032.instance.isRemeber)
                {
                    phy_gao_032.instance.isChange = true;
                }
            }
        }

        // Axis reset runs once per request because the branch ends by clearing updateTable. fenbu
        // 0 restores the Start settings, and any value other than 0 or 1 uses X scale 10 with Y
        // scale 1.
        if (phy_gao_032.instance.updateTable)
        {
            if (phy_gao_032.instance.fenbu == 0)
            {
                panelSetting.labObjCurve.fScaleY = 3.5f;
                panelSetting.labObjCurve.fScaleX = 0.12f;

                panelSetting.labObjCurve.fScalePixelX = 20;
                panelSetting.labObjCurve.fScalePixelY = 20;

                panelSetting.centerX = -100;
                panelSetting.centerY = -50;

                panelSetting.labObjCurve.strX = "杂质体积占比(%)";
                panelSetting.labObjCurve.strY = "电阻率(Ω*m)";
                panelSetting.labObjCurve.iRecordState = 2;
            }
            else if (phy_gao_032.instance.fenbu == 1)
            {
                // change == 0 pairs X scale 3 with the volume-ratio label; any other value pairs
                // 0.04 with the resistivity label on X.
                if (phy_gao_032.instance.change == 0)
                {
                    panelSetting.labObjCurve.fScaleX = 3;
                    panelSetting.labObjCurve.fScaleY = 6;
                }
                else
                {
                    panelSetting.labObjCurve.fScaleX = 0.04f;
                    panelSetting.labObjCurve.fScaleY = 6;
                }

                panelSetting.labObjCurve.fScalePixelX = 20;
                panelSetting.labObjCurve.fScalePixelY = 20;

                panelSetting.centerX = -100;
                panelSetting.centerY = -50;

                if (phy_gao_032.instance.change == 0)
                {
                    panelSetting.labObjCurve.strX = "杂质体积/总体积(%)";
                }
                else
                {
                    panelSetting.labObjCurve.strX = "电阻率(Ω*m)";
                }
                panelSetting.labObjCurve.strY = "电阻率(Ω*m)";
                panelSetting.labObjCurve.iRecordState = 2;
            }
            else
            {
                panelSetting.labObjCurve.fScaleX = 10;
                panelSetting.labObjCurve.fScaleY = 1;

                panelSetting.labObjCurve.fScalePixelX = 20;
                panelSetting.labObjCurve.fScalePixelY = 20;

                panelSetting.centerX = -100;
                panelSetting.centerY = -50;

                panelSetting.labObjCurve.strX = "电压(V)";
                panelSetting.labObjCurve.strY = "电阻率(Ω*m)";
                panelSetting.labObjCurve.iRecordState = 2;
            }

            panelSetting.OnButtonRefreshClick();
            phy_gao_032.instance.updateTable = false;
        }

        // Copies measured pairs into curve lineNum. For example, impurity {5, 0} gives point 0 at
        // (5, resistance[0]) and point 1 at the placeholder (-10000, -10000). resistance must be
        // at least as long as impurity.
        if (phy_gao_032.instance.refushTable && lineNum < 8)
        {
            for (int i = 0; i < phy_gao_032.instance.impurity.Count; i++)
            {
                if (phy_gao_032.instance.impurity[i] != 0)
                {
                    panelSetting.labObjCurve.curves[lineNum].curveDatas[i].fDataX = phy_gao_032.instance.impurity[i];
                    panelSetting.labObjCurve.curves[lineNum].curveDatas[i].fDataY = phy_gao_032.instance.resistance[i];
                }
                else
                {
                    panelSetting.labObjCurve.curves[lineNum].curveDatas[i].fDataX = -10000;
                    panelSetting.labObjCurve.curves[lineNum].curveDatas[i].fDataY = -10000;
                }
            }

            // Cleared before the redraw so the copy happens once per request.
            phy_gao_032.instance.refushTable = false;
            panelSetting.OnButtonRefreshClick();
        }

        // Runs every frame, but SetZZero returns at once while the checked child already sits at z
        // = 0.
        SetZZero();
    }

    /// <summary>
    /// Appends a scatter curve with ten points at -100000 and styles the curve at index lineNum
    /// with lineColors[lineNum]. With lineNum at 8 or more it does nothing, and line does not
    /// advance.
    /// </summary>
    public void CreateNewQuXian()
    {
        if (lineNum >= 8)
        {
            return;
        }
        panelSetting.labObjCurve.curves.Add(new LabObjectCurve.Curve());
        panelSetting.labObjCurve.curves[lineNum].strDrawType = "散点图";
        panelSetting.labObjCurve.curves[lineNum].strDataSourceType = "手动";
        panelSetting.labObjCurve.curves[lineNum].strNameX = "";
        panelSetting.labObjCurve.curves[lineNum].strNameY = "";
        panelSetting.labObjCurve.curves[lineNum].strShowName = Lab3D.languagesDic["线条"] + line;
        panelSetting.labObjCurve.curves[lineNum].colFront = lineColors[lineNum];
        panelSetting.labObjCurve.curves[lineNum].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[lineNum].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[lineNum].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[lineNum].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[lineNum].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[lineNum].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[lineNum].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[lineNum].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[lineNum].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[lineNum].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        for (int i = 0; i < 10; i++)
        {
            panelSetting.labObjCurve.curves[lineNum].curveDatas[i].fDataX = -100000;
            panelSetting.labObjCurve.curves[lineNum].curveDatas[i].fDataY = -100000;
        }
        line++;
        panelSetting.OnButtonRefreshClick();
    }

    /// <summary>
    /// Forces z = 0 on panelBody's direct children and on the children of its first two children.
    /// The last child of child 0 is the check: if it is already at z = 0 the whole pass is skipped.
    /// panelBody needs at least two children and child 0 at least one, or GetChild throws.
    /// </summary>
    public void SetZZero()
    {
        if (panelBody.GetChild(0).GetChild(panelBody.GetChild(0).childCount - 1).localPosition.z == 0)
        {
            return;
        }
        for (int i = 0; i < panelBody.childCount; i++)
        {
            panelBody.GetChild(i).localPosition = new Vector3(panelBody.GetChild(i).localPosition.x, panelBody.GetChild(i).localPosition.y, 0);
        }
        for (int n = 0; n < panelBody.GetChild(0).childCount; n++)
        {
            panelBody.GetChild(0).GetChild(n).localPosition = new Vector3(panelBody.GetChild(0).GetChild(n).localPosition.x, panelBody.GetChild(0).GetChild(n).localPosition.y, 0);
        }
        for (int n = 0; n < panelBody.GetChild(1).childCount; n++)
        {
            panelBody.GetChild(1).GetChild(n).localPosition = new Vector3(panelBody.GetChild(1).GetChild(n).localPosition.x, panelBody.GetChild(1).GetChild(n).localPosition.y, 0);
        }
    }
}
