/*
 * Sets up and feeds a chart panel that plots up to two data series from the static table in
 * phy_gao_009_BiaoGeData. Start sets the axis scales and labels, adds a first series drawn as
 * columns with six placeholder points, and asks the panel to redraw. CreateNewQuXian adds a second
 * series, drawn as a line, in the same way. UpdateQuXian reads the table row chosen by dataNum,
 * marks which of its six points are usable, sums them into slot 6, recomputes the maxima over both
 * rows, copies changed points into the matching curve and rescales the axes. Every frame, Update
 * flattens the panel's children to z = 0.
 */
using UnityEngine;

public class phy_gao_009_QuXianSetting : MonoBehaviour
{
    public phy_gao_009_PanelCurveObject_S panelSetting;

    /// <summary>
    /// Set in Start, so it holds whichever instance started last.
    /// </summary>
    public static phy_gao_009_QuXianSetting instance;

    public Transform panelBody;

    public float oldTotalx;

    public float oldTotalF;

    // Use this for initialization
    void Start()
    {
        instance = this;

        panelSetting.labObjCurve.iRecordState = 1;
        panelSetting.labObjCurve.fScaleX = 1;
        panelSetting.labObjCurve.fScaleY = 1;
        panelSetting.labObjCurve.fScalePixelX = 25;
        panelSetting.labObjCurve.fScalePixelY = 25;
        panelSetting.labObjCurve.strX = "Probe_Time";
        panelSetting.labObjCurve.strY = "Probe_Values";
        panelSetting.centerX = -43f;
        panelSetting.centerY = -23f;

        // The code writes curves[0] right after this Add, so it expects the curve list to start
        // empty.
        panelSetting.labObjCurve.curves.Add(new LabObjectCurve.Curve());
        panelSetting.labObjCurve.curves[0].colFront = new Color(0, 1, 0);
        panelSetting.labObjCurve.curves[0].strNameX = "";
        panelSetting.labObjCurve.curves[0].strNameY = "";
        panelSetting.labObjCurve.curves[0].strShowName = Lab3D.languagesDic["curve1"] + "Curves";
        panelSetting.labObjCurve.curves[0].strDataSourceType = "String";
        panelSetting.labObjCurve.curves[0].strDrawType = "Column";

        // Six points, one for each of the table columns 0 to 5 that UpdateQuXian copies from;
        // column 6 of the table holds totals and is never plotted.
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        for (int i = 0; i < 6; i++)
        {
            // The -1 placeholders have negative coordinates, so they fail the "both values at
            // least 0" test that UpdateQuXian applies to table points.
            panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX = -1;
            panelSetting.labObjCurve.curves[0].curveDatas[i].fDataY = -1;
        }

        phy_gao_009_BiaoGeData.goodData[0]++;

        panelSetting.OnButtonRefreshClick();
    }

    public void CreateNewQuXian()
    {
        // The new curve is written at index 1, so Start must already have added curve 0.
        panelSetting.labObjCurve.curves.Add(new LabObjectCurve.Curve());
        panelSetting.labObjCurve.curves[1].colFront = new Color(0, 1, 1);
        panelSetting.labObjCurve.curves[1].strNameX = "";
        panelSetting.labObjCurve.curves[1].strNameY = "";
        panelSetting.labObjCurve.curves[1].strShowName = Lab3D.languagesDic["curve1"] + "Curve";
        panelSetting.labObjCurve.curves[1].strDataSourceType = "String";
        panelSetting.labObjCurve.curves[1].strDrawType = "Line";

        panelSetting.labObjCurve.curves[1].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[1].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[1].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[1].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[1].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[1].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        for (int i = 0; i < 6; i++)
        {
            // The -100000 placeholders match the sentinel that UpdateQuXian checks when it decides
            // whether a point changed.
            panelSetting.labObjCurve.curves[1].curveDatas[i].fDataX = -100000;
            panelSetting.labObjCurve.curves[1].curveDatas[i].fDataY = -100000;
        }

        phy_gao_009_BiaoGeData.goodData[1]++;

        panelSetting.OnButtonRefreshClick();
    }

    // Update is called once per frame
    void Update()
    {
        // Runs every frame, but SetZZero returns at once when the checked child is already at z =
        // 0.
        SetZZero();
    }

    public void UpdateQuXian()
    {
        // dataNum picks both the table row and the curve index, so a value of 1 needs
        // CreateNewQuXian to have run first.
        int index = phy_gao_009_BiaoGeData.dataNum;
        phy_gao_009_BiaoGeData.myData[][] bg = phy_gao_009_BiaoGeData.mydata;
        // The count starts at 1 and goes up once for each good point: four good points give 5.
        phy_gao_009_BiaoGeData.goodData[index] = 1;
        // Slot 6 is the total accumulator and is cleared before summing. For example, points
        // (1,2), (-1,5), (3,4) give the totals x = 4 and F = 6.
        bg[index][6].x = 0;
        bg[index][6].F = 0;
        for (int k = 0; k < 6; k++)
        {
            // Zero counts as good. A point with either value negative, including the -1 and
            // -100000 placeholders, is left out of the totals and the maxima.
            if (bg[index][k].F >= 0 && bg[index][k].x >= 0)
            {
                phy_gao_009_BiaoGeData.goodData[index]++;
                bg[index][6].x += bg[index][k].x;
                bg[index][6].F += bg[index][k].F;
                bg[index][k].isGoodData = true;
            }
            else
            {
                bg[index][k].isGoodData = false;
            }
        }

        // The maxima restart from 0, so they stay 0 when no good points remain.
        phy_gao_009_BiaoGeData.maxX = 0;
        phy_gao_009_BiaoGeData.maxF = 0;
        phy_gao_009_BiaoGeData.maxXEach[0] = 0;
        phy_gao_009_BiaoGeData.maxXEach[1] = 0;
        phy_gao_009_BiaoGeData.maxFEach[0] = 0;
        phy_gao_009_BiaoGeData.maxFEach[1] = 0;

        // Length - 1 leaves out the last slot, which holds the totals. Rows 0 and 1 are both
        // scanned whatever the index is, so both rows must exist. maxX and maxF cover both rows,
        // while maxXEach and maxFEach keep one maximum for each row.
        for (int j = 0; j < phy_gao_009_BiaoGeData.mydata[0].Length - 1; j++)
        {
            if (phy_gao_009_BiaoGeData.mydata[0][j].F > phy_gao_009_BiaoGeData.maxF && phy_gao_009_BiaoGeData.mydata[0][j].isGoodData)
            {
                phy_gao_009_BiaoGeData.maxF = phy_gao_009_BiaoGeData.mydata[0][j].F;
            }

            if (phy_gao_009_BiaoGeData.mydata[1][j].F > phy_gao_009_BiaoGeData.maxF && phy_gao_009_BiaoGeData.mydata[1][j].isGoodData)
            {
                phy_gao_009_BiaoGeData.maxF = phy_gao_009_BiaoGeData.mydata[1][j].F;
            }
            
            if (phy_gao_009_BiaoGeData.mydata[0][j].x > phy_gao_009_BiaoGeData.maxX && phy_gao_009_BiaoGeData.mydata[0][j].isGoodData)
            {
                phy_gao_009_BiaoGeData.maxX = phy_gao_009_BiaoGeData.mydata[0][j].x;
            }

            if (phy_gao_009_BiaoGeData.mydata[1][j].x > phy_gao_009_BiaoGeData.maxX && phy_gao_009_BiaoGeData.mydata[1][j].isGoodData)
            {
                phy_gao_009_BiaoGeData.maxX = phy_gao_009_BiaoGeData.mydata[1][j].x;
            }
            
            if (phy_gao_009_BiaoGeData.mydata[0][j].F > phy_gao_009_BiaoGeData.maxFEach[0] && phy_gao_009_BiaoGeData.mydata[0][j].isGoodData)
            {
                phy_gao_009_BiaoGeData.maxFEach[0] = phy_gao_009_BiaoGeData.mydata[0][j].F;
            }

            if (phy_gao_009_BiaoGeData.mydata[1][j].F > phy_gao_009_BiaoGeData.maxFEach[1] && phy_gao_009_BiaoGeData.mydata[1][j].isGoodData)
            {
                phy_gao_009_BiaoGeData.maxFEach[1] = phy_gao_009_BiaoGeData.mydata[1][j].F;
            }
            
            if (phy_gao_009_BiaoGeData.mydata[0][j].x > phy_gao_009_BiaoGeData.maxXEach[0] && phy_gao_009_BiaoGeData.mydata[0][j].isGoodData)
            {
                phy_gao_009_BiaoGeData.maxXEach[0] = phy_gao_009_BiaoGeData.mydata[0][j].x;
            }

            if (phy_gao_009_BiaoGeData.mydata[1][j].x > phy_gao_009_BiaoGeData.maxXEach[1] && phy_gao_009_BiaoGeData.mydata[1][j].isGoodData)
            {
                phy_gao_009_BiaoGeData.maxXEach[1] = phy_gao_009_BiaoGeData.mydata[1][j].x;
            }
        }

        for (int j = 0; j < 6; j++)
        {
            bool changed;
            // When x differs, the point counts as changed if F also differs or F is not -100000.
            // When x matches, it counts as changed only if F differs and x is not -100000. A table
            // point equal to the plotted point is never copied.
            if (bg[index][j].x != panelSetting.labObjCurve.curves[index].curveDatas[j].fDataX)
            {
                changed = bg[index][j].F != panelSetting.labObjCurve.curves[index].curveDatas[j].fDataY || bg[index][j].F != -100000;
            }
            else
            {
                changed = bg[index][j].F != panelSetting.labObjCurve.curves[index].curveDatas[j].fDataY && bg[index][j].x != -100000;
            }

            if (changed)
            {
                panelSetting.labObjCurve.curves[index].curveDatas[j].fDataX = bg[index][j].x;
                panelSetting.labObjCurve.curves[index].curveDatas[j].fDataY = bg[index][j].F;

                // The cast comes before the division, so the division is on integers. For maxX =
                // 10.7 this gives 10 / 3 = 3, so the scale becomes 4, and three steps of 4 (12)
                // cover 10.7. The scale is reset unless maxX is exactly three times the current
                // scale, so it can shrink as well as grow.
                if (phy_gao_009_BiaoGeData.maxX / 3 > panelSetting.labObjCurve.fScaleX)
                {
                    panelSetting.labObjCurve.fScaleX = ((int) phy_gao_009_BiaoGeData.maxX / 3) + 1;
                }
                else if (phy_gao_009_BiaoGeData.maxX < panelSetting.labObjCurve.fScaleX * 3){
                    panelSetting.labObjCurve.fScaleX = ((int) phy_gao_009_BiaoGeData.maxX / 3) + 1;
                }
                // The same rule applies with two steps. For maxF = 7.5 this gives 7 / 2 = 3, so
                // the scale becomes 4, and two steps (8) cover 7.5.
                if (phy_gao_009_BiaoGeData.maxF / 2 > panelSetting.labObjCurve.fScaleY)
                {
                    panelSetting.labObjCurve.fScaleY = ((int) phy_gao_009_BiaoGeData.maxF / 2) + 1;
                }
                else if (phy_gao_009_BiaoGeData.maxF < panelSetting.labObjCurve.fScaleY * 2){
                    panelSetting.labObjCurve.fScaleY = ((int) phy_gao_009_BiaoGeData.maxF / 2) + 1;
                }
            }
        }

        // The panel redraws even when no point changed.
        panelSetting.OnButtonRefreshClick();
    }

    public void SetZZero()
    {
        // The z of the last child under panelBody's first child is used as the signal for the
        // whole reset. The code expects panelBody to have at least two children and the first of
        // them to have at least one.
        Transform lastChild = panelBody.GetChild(0).GetChild(panelBody.GetChild(0).childCount - 1);
        if (lastChild.transform.localPosition.z == 0)
        {
            return;
        }

        // Only the direct children and the children of child 0 and child 1 are flattened. Other
        // grandchildren and any deeper levels keep their z.
        for (int i = 0; i < panelBody.childCount; i++)
        {
            panelBody.GetChild(i).transform.localPosition =
                new Vector3(panelBody.GetChild(i).transform.localPosition.x,
                    panelBody.GetChild(i).transform.localPosition.y, 0);
        }

        for (int j = 0; j < panelBody.GetChild(0).childCount; j++)
        {
            panelBody.GetChild(0).GetChild(j).transform.localPosition =
                new Vector3(panelBody.GetChild(0).GetChild(j).transform.localPosition.x,
                    panelBody.GetChild(0).GetChild(j).transform.localPosition.y, 0);
        }

        for (int j = 0; j < panelBody.GetChild(1).childCount; j++)
        {
            panelBody.GetChild(1).GetChild(j).transform.localPosition =
                new Vector3(panelBody.GetChild(1).GetChild(j).transform.localPosition.x,
                    panelBody.GetChild(1).GetChild(j).transform.localPosition.y, 0);
        }
    }
}
