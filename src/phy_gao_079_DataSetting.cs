/*
 * Feeds one line curve on phy_gao_079_PanelCurveObject_S from the lengths and timeTs lists shared
 * on phy_gao_079.instance. Start builds the curve with nine points. Update then polls two request
 * flags: refushLine resets the axes for the chosen plot, and isRefushLine recomputes the points
 * from the table. Each flag is cleared only after OnButtonRefreshClick redraws the panel, so one
 * request gives one redraw. choseLine picks whether X is length + 1 or its square root.
 */
using UnityEngine;

public class phy_gao_079_DataSetting : MonoBehaviour
{
    public phy_gao_079_PanelCurveObject_S panelSetting;
    public static phy_gao_079_DataSetting instance;

    public Transform panelBody;

    void Start()
    {
        instance = this;

        panelSetting.labObjCurve.iRecordState = 2;
        panelSetting.labObjCurve.strX = "X";
        panelSetting.labObjCurve.strY = "Y";
        // Only curve 0 is created. Its display name joins two entries from Lab3D.languagesDic
        // around X.
        panelSetting.labObjCurve.curves.Add(new LabObjectCurve.Curve());

        panelSetting.labObjCurve.curves[0].strShowName = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(1022)] + "X" + Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(1023)];
        panelSetting.labObjCurve.curves[0].strDrawType = "Line";
        panelSetting.labObjCurve.curves[0].strDataSourceType = "custom";
        panelSetting.labObjCurve.curves[0].strNameX = "";
        panelSetting.labObjCurve.curves[0].strNameY = "";

        panelSetting.labObjCurve.curves[0].colFront = new Color(0.0f, 1.0f, 0.0f);
        // There are nine data points, one per table row. Update indexes them by row, so the
        // table's num must not exceed nine.
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());

        // Every point starts at -10000, the same value Update writes for rows that have no data
        // yet.
        for (int i = 0; i < panelSetting.labObjCurve.curves[0].curveDatas.Count; i++)
        {
            panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX = -10000;
            panelSetting.labObjCurve.curves[0].curveDatas[i].fDataY = -10000;
        }
        // This matches the choseLine axis setup in Update, so the first drawing uses the X layout.
        panelSetting.centerX = -100;
        panelSetting.centerY = -60;
        panelSetting.labObjCurve.fScalePixelX = 20;
        panelSetting.labObjCurve.fScalePixelY = 20;
        panelSetting.labObjCurve.fScaleX = 10;
        panelSetting.labObjCurve.fScaleY = 0.5f;
    }

    void Update()
    {
        // The axis reset runs before the row-count check below, so it also applies while the table
        // is empty.
        if (phy_gao_079.instance.refushLine)
        {
            if (phy_gao_079.instance.choseLine)
            {
                panelSetting.labObjCurve.fScalePixelX = 20;
                panelSetting.labObjCurve.fScalePixelY = 20;

                panelSetting.centerX = -100;
                panelSetting.centerY = -60;

                panelSetting.labObjCurve.fScaleX = 10f;
                panelSetting.labObjCurve.fScaleY = 0.5f;
                panelSetting.labObjCurve.strX = "X";
                panelSetting.labObjCurve.strY = "Y";
            }
            else
            {
                panelSetting.labObjCurve.fScalePixelX = 20;
                panelSetting.labObjCurve.fScalePixelY = 20;

                panelSetting.centerX = -100;
                panelSetting.centerY = -60;

                // In the other mode the X axis is labelled T and scaled 1 instead of 10; the Y
                // settings are the same in both modes.
                panelSetting.labObjCurve.fScaleX = 1f;
                panelSetting.labObjCurve.fScaleY = 0.5f;
                panelSetting.labObjCurve.strX = "T";
                panelSetting.labObjCurve.strY = "Y";
            }

            panelSetting.labObjCurve.iRecordState = 2;

            // The redraw happens before the flag is cleared, so the request is consumed only once
            // it has been drawn.
            phy_gao_079_PanelCurveObject_S.instance.OnButtonRefreshClick();
            phy_gao_079.instance.refushLine = false;
        }

        // With no rows there is nothing to plot, and isRefushLine stays set until rows exist.
        if (phy_gao_079_TableData.instance.num - 1 < 0)
        {
            return;
        }

        if (phy_gao_079.instance.isRefushLine)
        {
            if (phy_gao_079.instance.choseLine)
            {
                // X is length + 1 and Y is the row's timeTs value; for example, length 0.8 and
                // time 2.5 plot at (1.8, 2.5). A row missing either value is reset to -10000.
                for (int i = 0; i < phy_gao_079_TableData.instance.num; i++)
                {
                    if (phy_gao_079.instance.lengths[i] == 0 || phy_gao_079.instance.timeTs[i] == 0)
                    {
                        panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX = -10000;
                        panelSetting.labObjCurve.curves[0].curveDatas[i].fDataY = -10000;
                        continue;
                    }
                    panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX = phy_gao_079.instance.lengths[i] + 1;
                    panelSetting.labObjCurve.curves[0].curveDatas[i].fDataY = phy_gao_079.instance.timeTs[i];
                }
            }
            else
            {
                // X is the square root of length + 1, so length 0.8 and time 2.5 plot at about
                // (1.342, 2.5). Only a zero length resets the point.
                for (int i = 0; i < phy_gao_079_TableData.instance.num; i++)
                {
                    if (phy_gao_079.instance.lengths[i] == 0)
                    {
                        panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX = -10000;
                        panelSetting.labObjCurve.curves[0].curveDatas[i].fDataY = -10000;
                        continue;
                    }
                    panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX = Mathf.Sqrt(phy_gao_079.instance.lengths[i] + 1);
                    panelSetting.labObjCurve.curves[0].curveDatas[i].fDataY = phy_gao_079.instance.timeTs[i];
                }
            }

            phy_gao_079_PanelCurveObject_S.instance.OnButtonRefreshClick();
            phy_gao_079.instance.isRefushLine = false;
        }
    }

}
