/*
 * Draws a 2D plot panel in Unity UI: axes, grid, tick labels, a legend of visibility toggles, and
 * curves built from image objects under gmePanelBody. Its data lives in a LabObjectCurve that is
 * registered in Lab3D.labObjs for this component's lifetime. ReFreshCurveTable draws table-sourced
 * curves whole. Program-fed curves ("hLang数据源" or "Blockly") are sampled while recording: Update
 * appends one sample per tick and draws only the newest dot and segment, and ReFreshCurveBL
 * redraws them all. Every rebuild first destroys the objects it made, found by name prefix, so
 * those prefixes must match between creation and cleanup.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

/// <summary>
/// One instance per plot panel. Curve data and settings live in labObjCurve; this class keeps only
/// view, drag and timing state.
/// </summary>
public class _PanelCurveObject_S : MonoBehaviour
{
    /// <summary>
    /// Record states stored in labObjCurve.iRecordState. Record moves Stoped to Playing, Pause
    /// switches between Playing and Paused, and Stop returns either of those to Stoped.
    /// </summary>
    const int Stoped = 0;
    const int Playing = 1;
    const int Paused = 2;

    /// <summary>
    /// Parent of all curve dots and segments. Its rect size is the plot area used for culling and
    /// layout, and a change in that size makes Update rebuild everything.
    /// </summary>
    public GameObject gmePanelBody;
    /// <summary>
    /// Update keeps the horizontal axis's y at centerY every frame. ReFreshGrid removes the
    /// horizontal grid lines, their tick dots and the X labels from among its children.
    /// </summary>
    public GameObject gmePanelX;
    public GameObject gmePanelY;
    public GameObject gmePanelXCross;
    public GameObject gmePanelYCross;
    /// <summary>
    /// Templates cloned for grid lines. The clones go under the template's parent and span the full
    /// plot width or height.
    /// </summary>
    public GameObject gmePanelXSub;
    public GameObject gmePanelYSub;
    /// <summary>
    /// Templates for the tick dots that stand in for main grid lines when the main grid is hidden.
    /// </summary>
    public GameObject gmePanelXSubDot;
    public GameObject gmePanelYSubDot;
    public Text textX;
    public Text textY;
    /// <summary>
    /// Templates cloned once per grid step for the Y and X number labels.
    /// </summary>
    public Text textXNumber;
    public Text textYNumber;
    /// <summary>
    /// Scale handles. ReFreshGrid places each one a single grid step from the origin, and dragging
    /// one changes fScalePixelX or fScalePixelY.
    /// </summary>
    public GameObject gmePixelScaleX;
    public GameObject gmePixelScaleY;
    /// <summary>
    /// Template cloned for each legend toggle, one per curve.
    /// </summary>
    public GameObject gmeToggleIsShow;
    /// <summary>
    /// Templates cloned for every curve segment and dot.
    /// </summary>
    public GameObject gmePanelBaseLine;
    public GameObject gmePanelBaseDot;
    public GameObject gmeButtonRecord;
    public GameObject gmeButtonPause;
    public Text textButtonPause;
    public GameObject gmeButtonStop;
    public GameObject gmeButtonSetting;
    /// <summary>
    /// Pixel offset of the data origin inside the plot area. On each axis a data value v maps to v
    /// * fScalePixel / fScale + center. The drag and resize paths mirror it into
    /// labObjCurve.fCenterX/Y.
    /// </summary>
    public float centerX;
    public float centerY;
    /// <summary>
    /// Shared by the drag handlers. During an origin drag it holds the offset between the origin
    /// and the mouse; during a scale drag it holds the mouse position at press.
    /// </summary>
    public float relativeX;
    public float relativeY;
    /// <summary>
    /// Scale values captured when a scale drag starts, so each drag event adds the total mouse
    /// travel to the starting scale instead of compounding per event.
    /// </summary>
    float fOldScalePixelX;
    float fOldScalePixelY;
    /// <summary>
    /// Last seen gmePanelBody size. Update compares it with the live rect every frame, and
    /// ReFreshGrid and ReFreshCurveList lay out from it instead of re-reading the rect.
    /// </summary>
    float oldWidth;
    float oldHeight;
    /// <summary>
    /// The plot's data and settings, created in Awake and shared with Lab3D.labObjs and the
    /// settings panel. Every redraw reads the scales, centre, colours, curves and record state from
    /// it.
    /// </summary>
    public LabObjectCurve labObjCurve;
    /// <summary>
    /// Minimum real-time interval between two recorded samples. It is compared against fOldTime,
    /// which holds the real time of the last sample.
    /// </summary>
    float fStepTimeForRecord;
    float fOldTime;
    /// <summary>
    /// Elapsed record time. It is stored as each sample's fTime and used as the value of any axis
    /// named "时间".
    /// </summary>
    float fRecordTime;
    /// <summary>
    /// fStartRecordTime marks the start of recording. Each resume moves it forward by the length of
    /// the pause, so paused time is left out of fRecordTime; fPauseRecordTime is when the current
    /// pause began.
    /// </summary>
    float fStartRecordTime;
    float fPauseRecordTime;
    /// <summary>
    /// Set by the legend toggle callback and consumed by the next Update, which then rebuilds the
    /// plot and clears it.
    /// </summary>
    bool isToggleChanged;
    bool isDraging;
    /// <summary>
    /// Creates the plot's LabObjectCurve and seeds it with this object's rect size, anchored
    /// position and name. It then registers the object in Lab3D.labObjs, and OnDestroy removes it
    /// again.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Awake()
    {
        labObjCurve = new LabObjectCurve();
        labObjCurve.gmeObj = gameObject;
        labObjCurve.fWidth = gameObject.GetComponent<RectTransform>().rect.width;
        labObjCurve.fHeight = gameObject.GetComponent<RectTransform>().rect.height;
        labObjCurve.anchoredPosition = gameObject.GetComponent<RectTransform>().anchoredPosition;
        labObjCurve.name = gameObject.name;
        Lab3D.labObjs.Add(labObjCurve);
    }
    /// <summary>
    /// Start runs after Awake, so whatever was written into labObjCurve in between (position, name,
    /// centre) is what gets applied here. Recording always begins in the Stoped state, and
    /// OnButtonRefreshClick builds the first full view.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Start()
    {
        labObjCurve.iRecordState = Stoped;
        gameObject.GetComponent<RectTransform>().anchoredPosition = labObjCurve.anchoredPosition;
        labObjCurve.gmeObj.name = labObjCurve.name;
        // The body size is cached before the first rebuild because ReFreshGrid and
        // ReFreshCurveList lay out from oldWidth and oldHeight.
        oldWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
        oldHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;

        centerX = labObjCurve.fCenterX;
        centerY = labObjCurve.fCenterY;
        OnButtonRefreshClick();
    }
    /// <summary>
    /// Each frame this keeps labObjCurve's position in step with the panel and pins the axes to the
    /// current origin. While Playing, once the step interval has passed, it records and draws one
    /// sample per program-fed curve. It rebuilds the whole plot if the body was resized or a legend
    /// toggle changed.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Update()
    {
        labObjCurve.anchoredPosition = gameObject.GetComponent<RectTransform>().anchoredPosition;
        // Only the cross coordinate of each axis moves: the X axis follows centerY and the Y axis
        // follows centerX, while their other coordinate stays as laid out.
        gmePanelX.GetComponent<RectTransform>().anchoredPosition = new Vector2(gmePanelX.GetComponent<RectTransform>().anchoredPosition.x, centerY);
        gmePanelY.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX, gmePanelY.GetComponent<RectTransform>().anchoredPosition.y);

        if (labObjCurve.iRecordState == Playing && Time.realtimeSinceStartup - fOldTime > fStepTimeForRecord)
        {
            fOldTime = Time.realtimeSinceStartup;
            // Elapsed time is Lab3D.fTimeUpdate minus fStartRecordTime. For example, a start of
            // 2.0 and a current value of 5.5 give 3.5.
            fRecordTime = Lab3D.fTimeUpdate - fStartRecordTime;

            int a;
            for (a = 0; a < labObjCurve.curves.Count; a++)  //excute
            {
                // Only curves fed by the running program are sampled here; table curves keep their
                // fixed data.
                if (labObjCurve.curves[a].strDataSourceType != "hLang数据源" && labObjCurve.curves[a].strDataSourceType != "Blockly")
                    continue;

                LabObjectCurve.Curve.CurveData tempCurveData = new LabObjectCurve.Curve.CurveData();
                // An axis named "时间" records elapsed time. Any other name is looked up as a
                // program variable through LabProgram.NameToIndex and read from LabProgram.BLs.
                if (labObjCurve.curves[a].strNameX == "时间")
                {
                    tempCurveData.fDataX = fRecordTime;
                }
                else
                {
                    int index1 = LabProgram.NameToIndex(labObjCurve.curves[a].strNameX);
                    // An unknown name (index -1) records 0. A variable value that float.TryParse
                    // cannot read also ends up as 0, because TryParse writes 0 on failure.
                    if (index1 == -1)
                        tempCurveData.fDataX = 0;
                    else
                        float.TryParse(LabProgram.BLs[index1].strValue, out tempCurveData.fDataX);
                }
                if (labObjCurve.curves[a].strNameY == "时间")
                {
                    tempCurveData.fDataY = fRecordTime;
                }
                else
                {
                    int index2 = LabProgram.NameToIndex(labObjCurve.curves[a].strNameY);
                    if (index2 == -1)
                        tempCurveData.fDataY = 0;
                    else
                        float.TryParse(LabProgram.BLs[index2].strValue, out tempCurveData.fDataY);
                }
                // Every sample keeps its record time, even when neither axis is time.
                tempCurveData.fTime = fRecordTime;

                // The sample is stored before any drawing. It is kept even if its segment is
                // culled or the curve is hidden, and ReFreshCurveBL draws it on the next full
                // rebuild.
                labObjCurve.curves[a].curveDatas.Add(tempCurveData);

                int count = labObjCurve.curves[a].curveDatas.Count;

                GameObject gmeImgPoint = null;  //prepare
                GameObject gmeLine = null;

                float lastX = 0;
                float lastY = 0;

                float nowX = 0;
                float nowY = 0;

                float dis;
                float rad;

                // The first sample has no predecessor, so it can only get a dot. From the second
                // sample on, the newest sample is joined to the one before it, so each tick adds
                // at most one dot and one segment instead of redrawing the curve.
                if (count == 1)
                {
                    nowX = labObjCurve.curves[a].curveDatas[0].fDataX;
                    nowY = labObjCurve.curves[a].curveDatas[0].fDataY;

                    // Data to pixels, for example: with fScalePixelX 50, fScaleX 2 and centerX
                    // -100, a value of 4 lands at 4 * 50 / 2 - 100 = 0.
                    nowX = nowX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                    nowY = nowY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                    // Drawing depends on isShow, but the sample above is stored either way, so
                    // showing the curve later redraws it through ReFreshCurveBL.
                    if (labObjCurve.curves[a].strDrawType.Contains("点") && labObjCurve.curves[a].isShow)
                    {
                        gmeImgPoint = Instantiate(gmePanelBaseDot);
                        gmeImgPoint.SetActive(true);
                        // ReFreshCurveBL and OnButtonClearClick find dots again by the "曲线系列"
                        // prefix in order to destroy them.
                        gmeImgPoint.name = "曲线系列" + labObjCurve.curves[a].strShowName + "元素" + 0;
                        gmeImgPoint.transform.SetParent(gmePanelBody.transform);
                        gmeImgPoint.transform.localScale = new Vector3(1, 1, 1);
                        // The 45-degree turn shows the dot image as a diamond.
                        gmeImgPoint.transform.Rotate(0, 0, 45);
                        gmeImgPoint.GetComponent<Image>().color = labObjCurve.curves[a].colFront;
                        gmeImgPoint.GetComponent<RectTransform>().anchoredPosition = new Vector2(nowX, nowY);
                    }
                }
                else
                {
                    lastX = labObjCurve.curves[a].curveDatas[count - 2].fDataX;
                    lastY = labObjCurve.curves[a].curveDatas[count - 2].fDataY;
                    nowX = labObjCurve.curves[a].curveDatas[count - 1].fDataX;
                    nowY = labObjCurve.curves[a].curveDatas[count - 1].fDataY;

                    lastX = lastX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                    lastY = lastY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                    nowX = nowX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                    nowY = nowY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                    float width = gmePanelBody.GetComponent<RectTransform>().rect.width;
                    float height = gmePanelBody.GetComponent<RectTransform>().rect.height;

                    // The sample is skipped when both ends lie past the same edge, taking ±width/2
                    // and ±height/2 as the edges. For example, with width 400, lastX -250 and nowX
                    // -210 are both below -200. A segment that only crosses an edge is still
                    // drawn. The continue also skips this sample's dot.
                    if ((lastX < -width / 2 && nowX < -width / 2) ||
                        (lastX > width / 2 && nowX > width / 2) ||
                        (lastY < -height / 2 && nowY < -height / 2) ||
                        (lastY > height / 2 && nowY > height / 2))
                        continue;

                    if (labObjCurve.curves[a].strDrawType.Contains("点") && labObjCurve.curves[a].isShow)
                    {
                        gmeImgPoint = Instantiate(gmePanelBaseDot);
                        gmeImgPoint.SetActive(true);
                        gmeImgPoint.name = "曲线系列" + labObjCurve.curves[a].strShowName + "元素" + 0;
                        gmeImgPoint.transform.SetParent(gmePanelBody.transform);
                        gmeImgPoint.transform.localScale = new Vector3(1, 1, 1);
                        gmeImgPoint.transform.Rotate(0, 0, 45);
                        gmeImgPoint.GetComponent<Image>().color = labObjCurve.curves[a].colFront;
                        gmeImgPoint.GetComponent<RectTransform>().anchoredPosition = new Vector2(nowX, nowY);
                    }

                    if (labObjCurve.curves[a].strDrawType.Contains("线") && labObjCurve.curves[a].isShow)
                    {
                        gmeLine = Instantiate(gmePanelBaseLine);
                        gmeLine.SetActive(true);
                        // The "曲线线段" prefix ties the segment to the cleanup in ReFreshCurveBL and
                        // OnButtonClearClick.
                        gmeLine.name = "曲线线段" + labObjCurve.curves[a].strShowName + "元素" + count;
                        gmeLine.transform.SetParent(gmePanelBody.transform);
                        gmeLine.transform.localScale = new Vector3(1, 1, 1);

                        // A segment is an image stretched to the distance between the points, 1.3
                        // thick, rotated to their direction and centred at their midpoint. From
                        // (0,0) to (30,40) it is 50 long and placed at (15,20).
                        dis = Mathf.Sqrt((nowX - lastX) * (nowX - lastX) + (nowY - lastY) * (nowY - lastY));
                        rad = Math3D.XYToRad(nowX - lastX, nowY - lastY);

                        gmeLine.GetComponent<RectTransform>().sizeDelta = new Vector2(dis, 1.3f);
                        // Rotate is relative, so the rotation copied from the template is reset to
                        // identity first; otherwise the template's angle would be added to the
                        // computed one.
                        gmeLine.transform.rotation = Quaternion.identity;
                        gmeLine.transform.Rotate(0, 0, rad * Mathf.Rad2Deg);
                        gmeLine.GetComponent<Image>().color = labObjCurve.curves[a].colFront;
                        gmeLine.GetComponent<RectTransform>().anchoredPosition = new Vector2((lastX + nowX) * 0.5f, (lastY + nowY) * 0.5f);
                    }
                }
            }
        }

        // A resize stores the new size and centre into labObjCurve and rebuilds everything,
        // because the grid, the legend and all curve positions derive from the body size.
        if (oldWidth != gmePanelBody.GetComponent<RectTransform>().rect.width ||
            oldHeight != gmePanelBody.GetComponent<RectTransform>().rect.height)
        {
            oldWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
            oldHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;
            labObjCurve.fWidth = gameObject.GetComponent<RectTransform>().rect.width;
            labObjCurve.fHeight = gameObject.GetComponent<RectTransform>().rect.height;
            labObjCurve.fCenterX = centerX;
            labObjCurve.fCenterY = centerY;

            ReFreshGrid();
            ReFreshCurveList();
            ReFreshCurveTable();
            ReFreshCurveBL();
        }
        else if (isToggleChanged)
        {
            ReFreshGrid();
            ReFreshCurveList();
            ReFreshCurveTable();
            ReFreshCurveBL();
            isToggleChanged = false;
        }
    }
    /// <summary>
    /// Rebuilds curves whose source is "曲线数据点列表" or "Table". It first removes every object with the
    /// "曲线表格点" or "曲线表格线" prefix. Then, for each shown table curve, it places a dot at every point
    /// and a segment from the previous point. It ignores strDrawType and does no edge culling.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ReFreshCurveTable()
    {
        int a, b, c;
        GameObject gmeImgPoint;
        GameObject gmeImgLine;
        // Children are walked from the last index down because DestroyImmediate removes them at
        // once and would shift the indices of the children after them.
        for (a = gmePanelBody.transform.childCount - 1; a >= 0; a--)
        {
            if (gmePanelBody.transform.GetChild(a).gameObject.name.StartsWith("曲线表格点"))
                DestroyImmediate(gmePanelBody.transform.GetChild(a).gameObject);
        }
        for (b = gmePanelBody.transform.childCount - 1; b >= 0; b--)
        {
            if (gmePanelBody.transform.GetChild(b).gameObject.name.StartsWith("曲线表格线"))
                DestroyImmediate(gmePanelBody.transform.GetChild(b).gameObject);
        }

        float dis;
        float rad;
        for (c = 0; c < labObjCurve.curves.Count; c++)  //excute
        {
            // Hidden table curves are simply not redrawn; their data stays in curveDatas.
            if (labObjCurve.curves[c].isShow && (labObjCurve.curves[c].strDataSourceType == "曲线数据点列表" || labObjCurve.curves[c].strDataSourceType == "Table"))
            {
                float lastX = 0;
                float lastY = 0;

                float nowX = 0;
                float nowY = 0;

                for (int i = 0; i < labObjCurve.curves[c].curveDatas.Count; i++)
                {
                    nowX = labObjCurve.curves[c].curveDatas[i].fDataX;
                    nowY = labObjCurve.curves[c].curveDatas[i].fDataY;

                    nowX = nowX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                    nowY = nowY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                    gmeImgPoint = Instantiate(gmePanelBaseDot);
                    gmeImgPoint.SetActive(true);
                    gmeImgPoint.name = "曲线表格点" + labObjCurve.curves[c].strShowName + "元素" + i;
                    gmeImgPoint.transform.SetParent(gmePanelBody.transform);
                    gmeImgPoint.transform.localScale = new Vector3(1, 1, 1);
                    gmeImgPoint.transform.Rotate(0, 0, 45);
                    gmeImgPoint.GetComponent<Image>().color = labObjCurve.curves[c].colFront;
                    gmeImgPoint.GetComponent<RectTransform>().anchoredPosition = new Vector2(nowX, nowY);

                    // The first point has no predecessor, so segments start at i = 1. lastX and
                    // lastY hold the previous point, already in pixels.
                    if (i > 0)
                    {
                        gmeImgLine = Instantiate(gmePanelBaseLine);
                        gmeImgLine.SetActive(true);
                        gmeImgLine.name = "曲线表格线" + labObjCurve.curves[c].strShowName + "元素" + i;
                        gmeImgLine.transform.SetParent(gmePanelBody.transform);
                        gmeImgLine.transform.localScale = new Vector3(1, 1, 1);

                        dis = Mathf.Sqrt((nowX - lastX) * (nowX - lastX) + (nowY - lastY) * (nowY - lastY));
                        rad = Math3D.XYToRad(nowX - lastX, nowY - lastY);

                        gmeImgLine.GetComponent<RectTransform>().sizeDelta = new Vector2(dis, 1.3f);
                        gmeImgLine.transform.rotation = Quaternion.identity;
                        gmeImgLine.transform.Rotate(0, 0, rad * Mathf.Rad2Deg);
                        gmeImgLine.GetComponent<Image>().color = labObjCurve.curves[c].colFront;
                        gmeImgLine.GetComponent<RectTransform>().anchoredPosition = new Vector2((nowX + lastX) * 0.5f, (nowY + lastY) * 0.5f);
                    }

                    lastX = nowX;
                    lastY = nowY;
                }
            }
        }
    }
    /// <summary>
    /// Full redraw of the program-fed curves from all their stored samples, used after any change
    /// of scale, origin, size or visibility. Existing "曲线线段" and "曲线系列" objects are destroyed
    /// first, so the elements Update drew incrementally are replaced, not doubled.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void ReFreshCurveBL()
    {
        int a, b, k;
        GameObject gmeImgPoint;
        GameObject gmeImgLine;
        for (a = gmePanelBody.transform.childCount - 1; a >= 0; a--)
        {
            if (gmePanelBody.transform.GetChild(a).gameObject.name.StartsWith("曲线线段") ||
                gmePanelBody.transform.GetChild(a).gameObject.name.StartsWith("曲线系列"))
                DestroyImmediate(gmePanelBody.transform.GetChild(a).gameObject);
        }
        for (b = 0; b < labObjCurve.curves.Count; b++)  //excute
        {
            if (!labObjCurve.curves[b].isShow)
                continue;
            if (labObjCurve.curves[b].strDataSourceType != "hLang数据源" && labObjCurve.curves[b].strDataSourceType != "Blockly")
                continue;
            // A curve with either axis name empty draws nothing.
            if (labObjCurve.curves[b].strNameX != "" && labObjCurve.curves[b].strNameY != "")
            {
                float lastX = 0;
                float lastY = 0;

                float nowX = 0;
                float nowY = 0;

                float width = gmePanelBody.GetComponent<RectTransform>().rect.width;
                float height = gmePanelBody.GetComponent<RectTransform>().rect.height;

                // lastX and lastY start at the first sample, so for k = 0 the culling test
                // compares the point with itself. The k > 0 check below keeps that from producing
                // a zero-length segment.
                if (labObjCurve.curves[b].curveDatas.Count > 0)
                {
                    lastX = labObjCurve.curves[b].curveDatas[0].fDataX;
                    lastY = labObjCurve.curves[b].curveDatas[0].fDataY;

                    lastX = lastX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                    lastY = lastY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                }

                for (k = 0; k < labObjCurve.curves[b].curveDatas.Count; k++)
                {
                    nowX = labObjCurve.curves[b].curveDatas[k].fDataX;
                    nowY = labObjCurve.curves[b].curveDatas[k].fDataY;

                    nowX = nowX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                    nowY = nowY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                    // Dots are drawn for every sample, inside the body or not; only segments are
                    // culled.
                    if (labObjCurve.curves[b].strDrawType.Contains("点"))
                    {
                        gmeImgPoint = Instantiate(gmePanelBaseDot);
                        gmeImgPoint.SetActive(true);
                        gmeImgPoint.name = "曲线系列" + labObjCurve.curves[b].strShowName + "元素" + k;
                        gmeImgPoint.transform.SetParent(gmePanelBody.transform);
                        gmeImgPoint.transform.localScale = new Vector3(1, 1, 1);
                        gmeImgPoint.transform.Rotate(0, 0, 45);
                        gmeImgPoint.GetComponent<Image>().color = labObjCurve.curves[b].colFront;
                        gmeImgPoint.GetComponent<RectTransform>().anchoredPosition = new Vector2(nowX, nowY);
                    }

                    // True when both ends lie beyond the same edge, the same test Update uses.
                    // Such a segment cannot cross the plot area.
                    bool isOutside = (lastX < -width / 2 && nowX < -width / 2) ||
                                     (lastX > width / 2 && nowX > width / 2) ||
                                     (lastY < -height / 2 && nowY < -height / 2) ||
                                     (lastY > height / 2 && nowY > height / 2);

                    if (!isOutside && k > 0 && labObjCurve.curves[b].strDrawType.Contains("线"))
                    {
                        gmeImgLine = Instantiate(gmePanelBaseLine);
                        gmeImgLine.SetActive(true);
                        gmeImgLine.name = "曲线线段" + labObjCurve.curves[b].strShowName + "元素" + k;
                        gmeImgLine.transform.SetParent(gmePanelBody.transform);
                        gmeImgLine.transform.localScale = new Vector3(1, 1, 1);

                        float dis = Mathf.Sqrt((nowX - lastX) * (nowX - lastX) + (nowY - lastY) * (nowY - lastY));
                        float rad = Math3D.XYToRad(nowX - lastX, nowY - lastY);

                        gmeImgLine.transform.rotation = Quaternion.identity;
                        gmeImgLine.transform.Rotate(0, 0, rad * Mathf.Rad2Deg);
                        gmeImgLine.GetComponent<Image>().color = labObjCurve.curves[b].colFront;
                        gmeImgLine.GetComponent<RectTransform>().sizeDelta = new Vector2(dis, 1.3f);
                        gmeImgLine.GetComponent<RectTransform>().anchoredPosition = new Vector2((lastX + nowX) * 0.5f, (lastY + nowY) * 0.5f);
                    }

                    // The previous point advances even when a segment was skipped, so the next
                    // segment still starts at the right sample.
                    lastX = nowX;
                    lastY = nowY;
                }
            }
        }
    }
    /// <summary>
    /// Rebuilds the legend. It removes the "曲线列表" toggles, then, depending on
    /// labObjCurve.strShowWhere ("左上", "右上", "左下" or "右下"), creates one toggle per curve in curve
    /// order, labelled and coloured from the curve, with isOn taken from isShow. Any other
    /// strShowWhere value leaves no legend. OnIsShowToggleChanged relies on this order.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ReFreshCurveList()
    {
        int a;
        int count = 0;
        float maxWidth = 0;
        for (a = gmePanelBody.transform.childCount - 1; a >= 0; a--)
        {
            if (gmePanelBody.transform.GetChild(a).gameObject.name.StartsWith("曲线列表"))
                DestroyImmediate(gmePanelBody.transform.GetChild(a).gameObject);
        }

        if (labObjCurve.strShowWhere == "左上")
        {
            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                GameObject gmeToggleTemp;
                // Left-side rows step down by 15 from -10: curve 0 sits at -10 and curve 2 at -40.
                gmeToggleTemp = Instantiate(gmeToggleIsShow, new Vector3(0, 0, 0), gmeToggleIsShow.transform.rotation);
                gmeToggleTemp.SetActive(true);
                gmeToggleTemp.name = "曲线列表" + labObjCurve.curves[i].strShowName;
                gmeToggleTemp.transform.SetParent(gmeToggleIsShow.transform.parent);
                gmeToggleTemp.transform.localScale = gmeToggleIsShow.transform.localScale;
                gmeToggleTemp.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, -10 - 15 * i);
                Lab3D.GetChildGameObjectByName(gmeToggleTemp, "Label").GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
                Lab3D.GetChildGameObjectByName(gmeToggleTemp, "Label").GetComponent<Text>().color = labObjCurve.curves[i].colFront;
                gmeToggleTemp.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
            }
        }
        else if (labObjCurve.strShowWhere == "右上")
        {
            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                GameObject gmeToggleTemp;
                gmeToggleTemp = Instantiate(gmeToggleIsShow, new Vector3(0, 0, 0), gmeToggleIsShow.transform.rotation);
                gmeToggleTemp.SetActive(true);
                gmeToggleTemp.name = "曲线列表" + labObjCurve.curves[i].strShowName;
                gmeToggleTemp.transform.SetParent(gmeToggleIsShow.transform.parent);
                gmeToggleTemp.transform.localScale = gmeToggleIsShow.transform.localScale;
                // Right-side rows are first placed at (4,0) so each label's preferredWidth can be
                // measured. The widest label sets the column position used in the pass below.
                gmeToggleTemp.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, 0);
                Lab3D.GetChildGameObjectByName(gmeToggleTemp, "Label").GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
                Lab3D.GetChildGameObjectByName(gmeToggleTemp, "Label").GetComponent<Text>().color = labObjCurve.curves[i].colFront;
                gmeToggleTemp.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
                if (Lab3D.GetChildGameObjectByName(gmeToggleTemp, "Label").GetComponent<Text>().preferredWidth > maxWidth)
                    maxWidth = Lab3D.GetChildGameObjectByName(gmeToggleTemp, "Label").GetComponent<Text>().preferredWidth;
            }
            // Second pass: every legend child of gmePanelBody, in child order, gets the
            // right-aligned x and the next row. With oldWidth 400 and a widest label of 50, x =
            // 400 - 50 * 0.6 * 1.2 - 18 = 346.
            for (a = 0; a < gmePanelBody.transform.childCount; a++)
            {
                if (gmePanelBody.transform.GetChild(a).gameObject.name.StartsWith("曲线列表"))
                {
                    gmePanelBody.transform.GetChild(a).gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(oldWidth - maxWidth * 0.6f * 1.2f - 18, -10 - 15 * count);
                    count++;
                }
            }
        }
        else if (labObjCurve.strShowWhere == "左下")
        {
            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                GameObject gmeToggleTemp;
                gmeToggleTemp = Instantiate(gmeToggleIsShow, new Vector3(0, 0, 0), gmeToggleIsShow.transform.rotation);
                gmeToggleTemp.SetActive(true);
                gmeToggleTemp.name = "曲线列表" + labObjCurve.curves[i].strShowName;
                gmeToggleTemp.transform.SetParent(gmeToggleIsShow.transform.parent);
                gmeToggleTemp.transform.localScale = gmeToggleIsShow.transform.localScale;
                // Bottom rows count upward from the bottom edge. With oldHeight 300, curve 0 sits
                // at -290 and curve 1 at -275.
                gmeToggleTemp.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, -oldHeight + 10 + 15 * i);
                Lab3D.GetChildGameObjectByName(gmeToggleTemp, "Label").GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
                Lab3D.GetChildGameObjectByName(gmeToggleTemp, "Label").GetComponent<Text>().color = labObjCurve.curves[i].colFront;
                gmeToggleTemp.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
            }
        }
        else if (labObjCurve.strShowWhere == "右下")
        {
            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                GameObject gmeToggleTemp;
                gmeToggleTemp = Instantiate(gmeToggleIsShow, new Vector3(0, 0, 0), gmeToggleIsShow.transform.rotation);
                gmeToggleTemp.SetActive(true);
                gmeToggleTemp.name = "曲线列表" + labObjCurve.curves[i].strShowName;
                gmeToggleTemp.transform.SetParent(gmeToggleIsShow.transform.parent);
                gmeToggleTemp.transform.localScale = gmeToggleIsShow.transform.localScale;
                gmeToggleTemp.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, 0);
                Lab3D.GetChildGameObjectByName(gmeToggleTemp, "Label").GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
                Lab3D.GetChildGameObjectByName(gmeToggleTemp, "Label").GetComponent<Text>().color = labObjCurve.curves[i].colFront;
                gmeToggleTemp.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
                if (Lab3D.GetChildGameObjectByName(gmeToggleTemp, "Label").GetComponent<Text>().preferredWidth > maxWidth)
                    maxWidth = Lab3D.GetChildGameObjectByName(gmeToggleTemp, "Label").GetComponent<Text>().preferredWidth;
            }
            for (a = 0; a < gmePanelBody.transform.childCount; a++)
            {
                if (gmePanelBody.transform.GetChild(a).gameObject.name.StartsWith("曲线列表"))
                {
                    gmePanelBody.transform.GetChild(a).gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(oldWidth - maxWidth * 0.6f * 1.2f - 18, -oldHeight + 10 + 15 * count);
                    count++;
                }
            }
        }
    }
    /// <summary>
    /// Recolours the panel, axes and labels from labObjCurve and moves the scale handles one step
    /// from the origin. It then removes the previous grid lines, tick dots and number labels by
    /// prefix. Finally it walks the grid steps across the cached height and width, creating main
    /// lines, nine sub-lines per step, tick dots and a number label per step.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void ReFreshGrid()
    {
        gmePanelBody.GetComponent<Image>().color = labObjCurve.colBG;
        // The outer frame is a fixed dark grey that takes only its alpha from the background
        // colour.
        gameObject.GetComponent<Image>().color = new Color(0.2f, 0.2f, 0.2f, labObjCurve.colBG.a);
        gmePanelX.GetComponent<Image>().color = labObjCurve.colFront;
        gmePanelXCross.GetComponent<Image>().color = labObjCurve.colFront;
        gmePixelScaleX.GetComponent<Image>().color = labObjCurve.colFront;
        textX.color = labObjCurve.colFront;
        textX.text = labObjCurve.strX;
        gmePanelY.GetComponent<Image>().color = labObjCurve.colFront;
        gmePanelYCross.GetComponent<Image>().color = labObjCurve.colFront;
        gmePixelScaleY.GetComponent<Image>().color = labObjCurve.colFront;
        textY.color = labObjCurve.colFront;
        textY.text = labObjCurve.strY;

        // Each handle marks one grid step, which is data value fScaleX on X and fScaleY on Y. Step
        // 1 is where the handles sit, and the tick dot for that step is skipped below.
        gmePixelScaleX.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX + labObjCurve.fScalePixelX, centerY);
        gmePixelScaleY.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX, centerY + labObjCurve.fScalePixelY);

        int b, j, k, o;
        GameObject gmeImgTemp;
        // Sub-grid lines use the front colour at alpha 0.125, main lines at 0.25.
        Color colSub = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
        Color colMain = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.25f);

        //ClearGrid
        for (b = gmePanelX.transform.childCount - 1; b >= 0; b--)
        {
            // These prefixes must match the names given to the elements created below. An element
            // whose name no longer matches would survive the cleanup and pile up on every rebuild.
            if (gmePanelX.transform.GetChild(b).gameObject.name.StartsWith("依小斜（·）") ||
                gmePanelX.transform.GetChild(b).gameObject.name.StartsWith("网格小点"))
            {
                DestroyImmediate(gmePanelX.transform.GetChild(b).gameObject);
            }
        }
        for (b = gmePanelY.transform.childCount - 1; b >= 0; b--)
        {
            if (gmePanelY.transform.GetChild(b).gameObject.name.StartsWith("肆大提示"))
            {
                DestroyImmediate(gmePanelY.transform.GetChild(b).gameObject);
            }
        }
        for (b = gmePanelY.transform.childCount - 1; b >= 0; b--)
        {
            if (gmePanelY.transform.GetChild(b).gameObject.name.StartsWith("依小斜-") ||
                gmePanelY.transform.GetChild(b).gameObject.name.StartsWith("网格纵点"))
            {
                DestroyImmediate(gmePanelY.transform.GetChild(b).gameObject);
            }
        }
        for (b = gmePanelX.transform.childCount - 1; b >= 0; b--)
        {
            if (gmePanelX.transform.GetChild(b).gameObject.name.StartsWith("柒大提示"))
            {
                DestroyImmediate(gmePanelX.transform.GetChild(b).gameObject);
            }
        }

        // Layout uses the size cached in oldWidth and oldHeight, which Update refreshes on resize.
        float width = oldWidth;
        float height = oldHeight;

        bool checkCondition;

        //horizontal lines and Y numbers
        checkCondition = true;
        // Step j starts near the bottom edge at (-centerY - height / 2) / fScalePixelY, truncated
        // toward zero. It continues while height / 2 + centerY + fScalePixelY * j stays at or
        // below height. With height 200, centerY 0 and fScalePixelY 50, j runs from -2 to 2. The
        // scale drags keep fScalePixelY at 10 or more.
        for (j = (int)((-centerY - height / 2) / labObjCurve.fScalePixelY); height / 2 + centerY + labObjCurve.fScalePixelY * j <= height; j++)
        {
            // Only on the first step are nine sub-lines added below it, so the sub-grid also fills
            // the band under the lowest step. Every later block of sub-lines goes above its step.
            if (checkCondition)
            {
                checkCondition = false;
                if (labObjCurve.isShowSubGrid)
                {
                    for (k = 1; k <= 9; k++)
                    {
                        gmeImgTemp = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        gmeImgTemp.name = "依小斜（·）" + j;
                        gmeImgTemp.SetActive(true);
                        gmeImgTemp.transform.SetParent(gmePanelXSub.transform.parent);
                        gmeImgTemp.transform.localScale = new Vector3(1, 0.3f, 1);
                        gmeImgTemp.GetComponent<Image>().color = colSub;
                        gmeImgTemp.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * j - labObjCurve.fScalePixelY / 10f * k);
                        gmeImgTemp.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 1);
                    }
                }
            }

            // Step 0 is the X axis itself, so it gets no main line, only the sub-lines above it.
            if (j == 0)
            {
                if (labObjCurve.isShowSubGrid)
                {
                    for (k = 1; k <= 9; k++)
                    {
                        gmeImgTemp = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        gmeImgTemp.name = "依小斜（·）" + j;
                        gmeImgTemp.SetActive(true);
                        gmeImgTemp.transform.SetParent(gmePanelXSub.transform.parent);
                        gmeImgTemp.transform.localScale = new Vector3(1, 0.3f, 1);
                        gmeImgTemp.GetComponent<Image>().color = colSub;
                        gmeImgTemp.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * j + labObjCurve.fScalePixelY / 10f * k);
                        gmeImgTemp.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 1);
                    }
                }
            }
            else if (labObjCurve.isShowGrid)
            {
                gmeImgTemp = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                gmeImgTemp.name = "依小斜（·）" + j;
                gmeImgTemp.SetActive(true);
                gmeImgTemp.transform.SetParent(gmePanelXSub.transform.parent);
                gmeImgTemp.transform.localScale = new Vector3(1, 1, 1);
                gmeImgTemp.GetComponent<Image>().color = colMain;
                gmeImgTemp.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * j);
                gmeImgTemp.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 1);

                if (labObjCurve.isShowSubGrid)
                {
                    for (k = 1; k <= 9; k++)
                    {
                        gmeImgTemp = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        gmeImgTemp.name = "依小斜（·）" + j;
                        gmeImgTemp.SetActive(true);
                        gmeImgTemp.transform.SetParent(gmePanelXSub.transform.parent);
                        gmeImgTemp.transform.localScale = new Vector3(1, 0.3f, 1);
                        gmeImgTemp.GetComponent<Image>().color = colSub;
                        gmeImgTemp.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * j + labObjCurve.fScalePixelY / 10f * k);
                        gmeImgTemp.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 1);
                    }
                }
            }
            else if (j != 1)
            {
                gmeImgTemp = Instantiate(gmePanelXSubDot, Vector3.zero, gmePanelXSub.transform.rotation);
                gmeImgTemp.name = "网格小点" + j;
                gmeImgTemp.SetActive(true);
                gmeImgTemp.transform.SetParent(gmePanelXSub.transform.parent);
                gmeImgTemp.transform.localScale = new Vector3(1, 1, 1);
                gmeImgTemp.GetComponent<Image>().color = labObjCurve.colFront;
                gmeImgTemp.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX + 1, labObjCurve.fScalePixelY * j);
            }

            // Every step gets a label with its data value j * fScaleY; for example, step -2 with
            // fScaleY 0.5 shows -1.
            gmeImgTemp = Instantiate(textYNumber.gameObject, Vector3.zero, gmePanelXSub.transform.rotation);
            gmeImgTemp.SetActive(true);
            gmeImgTemp.name = "肆大提示" + j;
            gmeImgTemp.transform.SetParent(textYNumber.transform.parent);
            gmeImgTemp.transform.localScale = new Vector3(1, 1, 1);
            // The label at step 0 sits 10 lower than the others.
            if (j == 0)
                gmeImgTemp.GetComponent<RectTransform>().anchoredPosition = new Vector2(-4, -height / 2 - 19 + centerY + labObjCurve.fScalePixelY * j);
            else
                gmeImgTemp.GetComponent<RectTransform>().anchoredPosition = new Vector2(-4, -height / 2 - 9 + centerY + labObjCurve.fScalePixelY * j);
            gmeImgTemp.GetComponent<Text>().color = labObjCurve.colFront;
            gmeImgTemp.GetComponent<Text>().text = "" + (j * labObjCurve.fScaleY);
        }

        //vertical lines and X numbers
        checkCondition = true;
        // The vertical pass follows the same scheme with X values: o runs over steps across the
        // width, producing main lines, sub-lines to their right, or tick dots beside the X axis.
        for (o = (int)((-centerX - width / 2) / labObjCurve.fScalePixelX); width / 2 + centerX + labObjCurve.fScalePixelX * o <= width; o++)
        {
            if (checkCondition)
            {
                checkCondition = false;
                if (labObjCurve.isShowSubGrid)
                {
                    for (k = 1; k <= 9; k++)
                    {
                        gmeImgTemp = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                        gmeImgTemp.name = "依小斜-" + o;
                        gmeImgTemp.SetActive(true);
                        gmeImgTemp.transform.SetParent(gmePanelYSub.transform.parent);
                        gmeImgTemp.transform.localScale = new Vector3(0.3f, 1, 1);
                        gmeImgTemp.GetComponent<Image>().color = colSub;
                        gmeImgTemp.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * o - labObjCurve.fScalePixelX / 10f * k, 0);
                        gmeImgTemp.GetComponent<RectTransform>().sizeDelta = new Vector2(1, height);
                    }
                }
            }

            if (o == 0)
            {
                if (labObjCurve.isShowSubGrid)
                {
                    for (k = 1; k <= 9; k++)
                    {
                        gmeImgTemp = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                        gmeImgTemp.name = "依小斜-" + o;
                        gmeImgTemp.SetActive(true);
                        gmeImgTemp.transform.SetParent(gmePanelYSub.transform.parent);
                        gmeImgTemp.transform.localScale = new Vector3(0.3f, 1, 1);
                        gmeImgTemp.GetComponent<Image>().color = colSub;
                        gmeImgTemp.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * o + labObjCurve.fScalePixelX / 10f * k, 0);
                        gmeImgTemp.GetComponent<RectTransform>().sizeDelta = new Vector2(1, height);
                    }
                }
            }
            else if (labObjCurve.isShowGrid)
            {
                gmeImgTemp = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                gmeImgTemp.name = "依小斜-" + o;
                gmeImgTemp.SetActive(true);
                gmeImgTemp.transform.SetParent(gmePanelYSub.transform.parent);
                gmeImgTemp.transform.localScale = new Vector3(1, 1, 1);
                gmeImgTemp.GetComponent<Image>().color = colMain;
                gmeImgTemp.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * o, 0);
                gmeImgTemp.GetComponent<RectTransform>().sizeDelta = new Vector2(1, height);

                if (labObjCurve.isShowSubGrid)
                {
                    for (k = 1; k <= 9; k++)
                    {
                        gmeImgTemp = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                        gmeImgTemp.name = "依小斜-" + o;
                        gmeImgTemp.SetActive(true);
                        gmeImgTemp.transform.SetParent(gmePanelYSub.transform.parent);
                        gmeImgTemp.transform.localScale = new Vector3(0.3f, 1, 1);
                        gmeImgTemp.GetComponent<Image>().color = colSub;
                        gmeImgTemp.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * o + labObjCurve.fScalePixelX / 10f * k, 0);
                        gmeImgTemp.GetComponent<RectTransform>().sizeDelta = new Vector2(1, height);
                    }
                }
            }
            else if (o != 1)
            {
                gmeImgTemp = Instantiate(gmePanelYSubDot, Vector3.zero, gmePanelYSub.transform.rotation);
                gmeImgTemp.name = "网格纵点" + o;
                gmeImgTemp.SetActive(true);
                gmeImgTemp.transform.SetParent(gmePanelYSub.transform.parent);
                gmeImgTemp.transform.localScale = new Vector3(1, 1, 1);
                gmeImgTemp.GetComponent<Image>().color = labObjCurve.colFront;
                gmeImgTemp.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * o, centerY + 1);
            }

            // Step 0 gets no X label, so the origin is labelled only once, by the Y pass.
            if (o != 0)
            {
                gmeImgTemp = Instantiate(textXNumber.gameObject, Vector3.zero, gmePanelYSub.transform.rotation);
                gmeImgTemp.SetActive(true);
                gmeImgTemp.name = "柒大提示" + o;
                gmeImgTemp.transform.SetParent(textXNumber.transform.parent);
                gmeImgTemp.transform.localScale = new Vector3(1, 1, 1);
                gmeImgTemp.GetComponent<RectTransform>().anchoredPosition = new Vector2(-width / 2 + centerX + labObjCurve.fScalePixelX * o, -4);
                gmeImgTemp.GetComponent<Text>().color = labObjCurve.colFront;
                gmeImgTemp.GetComponent<Text>().text = "" + (o * labObjCurve.fScaleX);
            }
        }
    }
    /// <summary>
    /// Starts an origin drag. It stores the offset between centerX/centerY and the mouse, dividing
    /// screen pixels by lossyScale to get panel units. It sets Lab3D.isMouseCtrlButton and records
    /// this panel as Lab3D.gmePanelControlDown.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnCoordinatePanelDown()
    {
        relativeX = centerX - Input.mousePosition.x / transform.lossyScale.x;
        relativeY = centerY - Input.mousePosition.y / transform.lossyScale.y;

        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = this.gameObject;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnCoordinatePanelDrag()
    {
        // The stored offset keeps the origin fixed relative to the mouse. For example, centerX 0
        // with a press at 500 and lossyScale 2 gives an offset of -250; the mouse at 540 then
        // gives 270 - 250 = 20. The legend is not rebuilt because it does not depend on the
        // origin.
        centerX = Input.mousePosition.x / transform.lossyScale.x + relativeX;
        centerY = Input.mousePosition.y / transform.lossyScale.y + relativeY;
        labObjCurve.fCenterX = centerX;
        labObjCurve.fCenterY = centerY;
        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();
        isDraging = true;
    }
    /// <summary>
    /// Starts an X scale drag. It stores the mouse position and the scale at press and claims the
    /// mouse in Lab3D like the origin drag does.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnScalePixelXPanelDown()
    {
        relativeX = Input.mousePosition.x / transform.lossyScale.x;
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = this.gameObject;
        fOldScalePixelX = labObjCurve.fScalePixelX;

    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnScalePixelXPanelDrag()
    {
        // The new step is the scale at press plus the mouse travel, clamped to 10. For example, a
        // press at 300 with step 50 and the mouse at 330 gives 80; the mouse at 250 gives 0, which
        // is stored as 10. The clamp keeps ReFreshGrid's step loops bounded.
        float x = Input.mousePosition.x / transform.lossyScale.x;
        labObjCurve.fScalePixelX = fOldScalePixelX + (x - relativeX);
        if (labObjCurve.fScalePixelX < 10)
            labObjCurve.fScalePixelX = 10;
        print(labObjCurve.fScalePixelX);
        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }
    /// <summary>
    /// Starts a Y scale drag, storing the same values for the vertical axis.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnScalePixelYPanelDown()
    {
        relativeY = Input.mousePosition.y / transform.lossyScale.y;
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = this.gameObject;
        fOldScalePixelY = labObjCurve.fScalePixelY;

    }
    /// <summary>
    /// Same as the X scale drag but on the vertical axis, also clamped to 10.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnScalePixelYPanelDrag()
    {
        float y = Input.mousePosition.y / transform.lossyScale.y;
        labObjCurve.fScalePixelY = fOldScalePixelY + (y - relativeY);
        if (labObjCurve.fScalePixelY < 10)
            labObjCurve.fScalePixelY = 10;
        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }
    /// <summary>
    /// Claims the mouse for a legend toggle press in the same way the drag handles do.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnToggleDown()
    {
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = this.gameObject;
    }
    /// <summary>
    /// Copies each legend toggle's isOn into the curve at the same position: the n-th child of
    /// gmePanelBody named with "曲线列表" maps to curves[n]. The mapping holds only while those toggles
    /// appear in the same order as labObjCurve.curves, which is how ReFreshCurveList creates them.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnIsShowToggleChanged()
    {
        int a = 0;
        foreach (Transform child in gmePanelBody.transform)
        {
            if (child.gameObject.name.StartsWith("曲线列表"))
            {
                labObjCurve.curves[a].isShow = child.gameObject.GetComponent<Toggle>().isOn;
                a++;
            }
        }
        isToggleChanged = true;
    }
    /// <summary>
    /// Record from Stoped wipes the samples of program-fed curves (table curves keep theirs),
    /// clears their drawn elements through ReFreshCurveBL and sets the start time. Record from
    /// Paused resumes the same way the Pause button does. While Playing it does nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonRecordClick()
    {
        if (labObjCurve.iRecordState == Playing)
            return;

        // During recording, the settings and record buttons are disabled and the pause and stop
        // buttons are enabled.
        gmeButtonSetting.GetComponent<Button>().interactable = false;
        gmeButtonRecord.GetComponent<Button>().interactable = false;
        gmeButtonPause.GetComponent<Button>().interactable = true;
        gmeButtonStop.GetComponent<Button>().interactable = true;

        if (labObjCurve.iRecordState == Stoped)
        {
            int a;
            for (a = 0; a < labObjCurve.curves.Count; a++)
            {
                if (labObjCurve.curves[a].strDataSourceType == "hLang数据源" || labObjCurve.curves[a].strDataSourceType == "Blockly")
                    labObjCurve.curves[a].curveDatas.Clear();
            }
            ReFreshCurveBL();
            labObjCurve.iRecordState = Playing;
            fStartRecordTime = Time.time;
            // fRecordTime starts at 0 here.
            fRecordTime = Time.time - fStartRecordTime;
        }
        else if (labObjCurve.iRecordState == Paused)
        {
            labObjCurve.iRecordState = Playing;
            // Shifting the start by the pause length leaves the pause out of recorded time. For
            // example, paused at 10 and resumed at 14, the start moves 4 later, so recorded time
            // continues where it stopped.
            float temp = Time.time - fPauseRecordTime;
            fStartRecordTime += temp;
        }
    }
    /// <summary>
    /// Switches between Playing and Paused and swaps the button text between "继续" and "暂停". In the
    /// Stoped state only the button interactivity changes.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonPauseClick()
    {
        gmeButtonRecord.GetComponent<Button>().interactable = false;
        gmeButtonPause.GetComponent<Button>().interactable = true;
        gmeButtonStop.GetComponent<Button>().interactable = true;

        if (labObjCurve.iRecordState == Playing)
        {
            textButtonPause.text = "继续";
            labObjCurve.iRecordState = Paused;
            fPauseRecordTime = Time.time;
        }
        else if (labObjCurve.iRecordState == Paused)
        {
            textButtonPause.text = "暂停";
            labObjCurve.iRecordState = Playing;
            float temp = Time.time - fPauseRecordTime;
            fStartRecordTime += temp;
        }
    }
    /// <summary>
    /// Stop only changes the state and the buttons. Recorded samples and drawn elements stay until
    /// the next Record or Clear.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonStopClick()
    {
        gmeButtonSetting.GetComponent<Button>().interactable = true;
        gmeButtonRecord.GetComponent<Button>().interactable = true;
        gmeButtonPause.GetComponent<Button>().interactable = false;
        gmeButtonStop.GetComponent<Button>().interactable = false;

        if (labObjCurve.iRecordState == Playing || labObjCurve.iRecordState == Paused)
        {
            labObjCurve.iRecordState = Stoped;
        }
    }
    /// <summary>
    /// Clears every curve, table curves included. It destroys all dots and segments by prefix
    /// ("曲线表格" covers both table prefixes) and empties each curveDatas. The record state is left
    /// unchanged, so if recording is Playing, the next sample starts again as a single dot.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonClearClick()
    {
        int a, b, c;
        for (a = gmePanelBody.transform.childCount - 1; a >= 0; a--)
        {
            if (gmePanelBody.transform.GetChild(a).gameObject.name.StartsWith("曲线系列") ||
                gmePanelBody.transform.GetChild(a).gameObject.name.StartsWith("曲线表格"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(a).gameObject);
            }
        }
        for (b = gmePanelBody.transform.childCount - 1; b >= 0; b--)
        {
            if (gmePanelBody.transform.GetChild(b).gameObject.name.StartsWith("曲线线段"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(b).gameObject);
            }
        }
        for (c = 0; c < labObjCurve.curves.Count; c++)
        {
            labObjCurve.curves[c].curveDatas.Clear();
        }
    }
    /// <summary>
    /// Opens at most one settings panel: if "0Root_G" already has a child whose name starts with
    /// "曲线变量设置面板", nothing happens. Otherwise the prefab is loaded from Resources, named, parented,
    /// scaled by Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale on every axis and centred on the
    /// screen.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonSettingClick()
    {
        GameObject gmeMain = GameObject.Find("0Root_G");
        if (Lab3D.GetChildGameObjectStartsWith(gmeMain, "曲线变量设置面板") == null)
        {
            UnityEngine.Object temp = Resources.Load("_0PanelCurveObjectSetting_S");
            GameObject gmeTemp = Instantiate(temp, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            gmeTemp.name = "曲线变量设置面板";
            gmeTemp.transform.SetParent(gmeMain.transform);
            gmeTemp.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
            gmeTemp.transform.position = new Vector3(Screen.width / 2, Screen.height / 2, 0);
            // The settings panel shares this labObjCurve, so the edits it saves on OK apply
            // directly to this plot.
            gmeTemp.GetComponent<_PanelCurveObjectSetting_S>().labObjCurve = this.labObjCurve;
            // The back reference gives the settings panel access to this plot's GameObject.
            gmeTemp.GetComponent<_PanelCurveObjectSetting_S>().gmePanelCurveObject = this.gameObject;
        }
    }
    /// <summary>
    /// Full rebuild of the grid, legend, table curves and program curves. Start uses it for the
    /// first view, and Update runs the same four calls on a resize or toggle change.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonRefreshClick()
    {
        ReFreshGrid();
        ReFreshCurveList();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }
    /// <summary>
    /// Unregisters the LabObjectCurve added in Awake, so Lab3D.labObjs no longer holds data for a
    /// destroyed panel.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnDestroy()
    {
        Lab3D.labObjs.Remove(labObjCurve);
    }
}
