/*
 * Draws a movable, zoomable 2D chart panel in Unity UI and records sampled values onto it. Awake
 * registers a LabObjectCurve with Lab3D.labObjs. Start restores the panel's position and origin
 * from that object and does a first full redraw, and later changes to origin, scale or size are
 * written back into it before a redraw. While recording, Update samples each "2DTime" curve and
 * adds only the newest dot and segment. The ReFresh methods delete their generated children by
 * name prefix and rebuild the grid, legend toggles and curves from the stored data. The record,
 * pause and stop buttons move iRecordState between 0 (idle), 1 (recording) and 2 (paused).
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Generated children are found only by name prefix: "curve" (which also covers "curveList"),
/// "pnlCurveIsShow", "gmePanelXSub", "gmeXScaleDot", "gmeXScaleNumber" and the Y counterparts. On
/// redraw, any child of the searched parents whose name begins with one of these prefixes is
/// deleted, whatever object it is.
/// </summary>
public class phy_gao_020_PanelCurveObject_S : MonoBehaviour
{
    public GameObject gmePanelBody;
    public GameObject gmePanelX;
    public GameObject gmePanelY;
    public GameObject gmePanelXCross;
    public GameObject gmePanelYCross;
    public GameObject gmePanelXSub;
    public GameObject gmePanelYSub;
    public GameObject gmePanelXSubDot;
    public GameObject gmePanelYSubDot;
    public Text textX;
    public Text textY;
    public Text textXNumber;
    public Text textYNumber;
    public GameObject gmePixelScaleX;
    public GameObject gmePixelScaleY;
    public GameObject gmeToggleIsShow;
    public GameObject gmePanelBaseLine;
    public GameObject gmePanelBaseDot;
    public GameObject gmeButtonRecord;
    public GameObject gmeButtonPause;
    public Text textButtonPause;
    public GameObject gmeButtonStop;
    public GameObject gmeButtonSetting;

    //初始移动前 鼠标位置
    public float centerX;
    /// <summary>
    /// Origin of the chart in gmePanelBody's anchored coordinates. Curve points add it after
    /// scaling, and the culling tests compare the result with plus or minus half the body size.
    /// Dragging the coordinate panel changes it, and it is mirrored into
    /// labObjCurve.fCenterX/fCenterY.
    /// </summary>
    public float centerY;
    /// <summary>
    /// Used by two drags. During a coordinate drag it holds the centre-minus-mouse offset; during a
    /// scale drag it holds the mouse position at press. Both are in panel units, that is screen
    /// pixels divided by lossyScale.
    /// </summary>
    public float relativeX;
    public float relativeY;
    /// <summary>
    /// Scale at the moment a scale drag starts. The drag adds the total mouse movement to this
    /// value instead of accumulating per event.
    /// </summary>
    private float fOldScalePixelX;
    private float fOldScalePixelY;
    /// <summary>
    /// Last seen size of gmePanelBody. Update compares it every frame to detect a resize, and
    /// ReFreshGrid and ReFreshCurveList use it as their drawing extent.
    /// </summary>
    private float oldWidth;
    private float oldHeight;

    /// <summary>
    /// Holds what defines the chart: scales, origin, colours, curves with their data, and the
    /// record state. The panel's own fields are working copies of parts of it.
    /// </summary>
    public LabObjectCurve labObjCurve;
    private float fStepTimeForRecord;  //记录的时间间隔
    /// <summary>
    /// Measured with Time.realtimeSinceStartup, unlike the recorded times, which use Time.time. The
    /// sampling interval therefore ignores Time.timeScale, while fRecordTime follows it.
    /// </summary>
    private float fOldTime;  //上一次记录时的累积时间
    private float fRecordTime;  //累计时间
    private float fStartRecordTime;//开始记录时的时间
    private float fPauseRecordTime;//暂停时的时间
    /// <summary>
    /// Set by OnIsShowToggleChanged and consumed by Update, which redraws on its next run and then
    /// clears the flag.
    /// </summary>
    private bool isToggleChanged;
    private bool isDraging;

    /*---------------------------------------------------------------*/
    private void Awake()
    {
        // Creates the panel's LabObjectCurve and seeds it from the RectTransform: name, anchored
        // position and size.
        labObjCurve = new LabObjectCurve();
        labObjCurve.gmeObj = gameObject;
        // The object is renamed before its name is copied, so labObjCurve.name starts as
        // "curvePanel".
        name = "curvePanel";
        labObjCurve.name = gameObject.name;
        labObjCurve.anchoredPosition = gameObject.GetComponent<RectTransform>().anchoredPosition;
        labObjCurve.fWidth = gameObject.GetComponent<RectTransform>().rect.width;
        labObjCurve.fHeight = gameObject.GetComponent<RectTransform>().rect.height;
        // This registration is undone in OnDestroy.
        Lab3D.labObjs.Add(labObjCurve);
    }
    /*---------------------------------------------------------------*/
    public void Start()
    {
        // Origin, position and name are read back from labObjCurve rather than from the transform,
        // so whatever labObjCurve holds when Start runs takes effect.
        centerX = labObjCurve.fCenterX;
        centerY = labObjCurve.fCenterY;
        gameObject.GetComponent<RectTransform>().anchoredPosition = labObjCurve.anchoredPosition;

        labObjCurve.gmeObj.name = labObjCurve.name;
        // Recording always starts idle, whatever state labObjCurve held.
        labObjCurve.iRecordState = 0;

        // Cached before the first redraw because ReFreshGrid and ReFreshCurveList size their
        // output from oldWidth and oldHeight.
        oldWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
        oldHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;
        OnButtonRefreshClick();
    }
    /*---------------------------------------------------------------*/
    void Update()
    {
        // Keeps the stored position in step with the panel if it is moved as a whole. The axes
        // then follow the origin: the X axis at height centerY and the Y axis at x = centerX.
        labObjCurve.anchoredPosition = gameObject.GetComponent<RectTransform>().anchoredPosition;
        gmePanelX.GetComponent<RectTransform>().anchoredPosition = new Vector3(gmePanelX.GetComponent<RectTransform>().anchoredPosition.x, centerY);
        gmePanelY.GetComponent<RectTransform>().anchoredPosition = new Vector3(centerX, gmePanelY.GetComponent<RectTransform>().anchoredPosition.y);

        //自动记录
        if (labObjCurve.iRecordState == 1 && Time.realtimeSinceStartup - fOldTime > fStepTimeForRecord)
        {
            // The interval test and fOldTime use unscaled real time. The recorded time is
            // Time.time minus the pause-adjusted start.
            fOldTime = Time.realtimeSinceStartup;
            fRecordTime = Time.time - fStartRecordTime;
            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                GameObject gmeCurve;

                // Only "2DTime" curves are sampled here. "2DXY" curves are drawn from existing
                // data by ReFreshCurveTable.
                if (labObjCurve.curves[i].strDataSourceType != "2DTime")
                {
                    continue;
                }

                LabObjectCurve.Curve.CurveData data = new LabObjectCurve.Curve.CurveData();
                if (labObjCurve.curves[i].strNameX == "")
                {
                    // With no X variable named, X comes from phy_gao_013.instance.startTime.
                    data.fDataX = phy_gao_013.instance.startTime;
                }
                else
                {
                    // An unknown variable name gives -1 and the value falls back to 0, as it
                    // does when the variable's text is not a number.
                    int ix = LabProgram.NameToIndex(labObjCurve.curves[i].strNameX);
                    if (ix == -1) data.fDataX = 0f;
                    else float.TryParse(LabProgram.BLs[ix].strValue, out data.fDataX);
                }

                if (labObjCurve.curves[i].strNameY == "")
                {
                    // With no Y variable named, Y is the elapsed recording time, the same value
                    // that goes into fTime.
                    data.fDataY = fRecordTime;
                }
                else
                {
                    int iy = LabProgram.NameToIndex(labObjCurve.curves[i].strNameY);
                    if (iy == -1) data.fDataY = 0f;
                    else float.TryParse(LabProgram.BLs[iy].strValue, out data.fDataY);
                }
                data.fTime = fRecordTime;
                labObjCurve.curves[i].curveDatas.Add(data);

                List<LabObjectCurve.Curve.CurveData> datas = labObjCurve.curves[i].curveDatas;
                // Only the newest point is drawn here. Earlier points already have their objects,
                // and a full redraw goes through ReFreshCurveBL.
                int n = datas.Count;

                //只有一个点时只画点
                if (n == 1)
                {
                    float x, y;
                    x = datas[0].fDataX;
                    y = datas[0].fDataY;
                    // Data-to-pixel mapping: fScalePixelX pixels per fScaleX units, offset by the
                    // origin. With fScalePixelX 50, fScaleX 2 and centerX 10, a value of 3 maps to
                    // 3 * 50 / 2 + 10 = 85.
                    x = x * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                    y = y * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                    // The draw type is matched by substring, so a type containing both "点" and "线"
                    // gets both dots and lines.
                    if (labObjCurve.curves[i].strDrawType.Contains("点") && labObjCurve.curves[i].isShow)
                    {
                        gmeCurve = null;
                        // The dot gets suffix _0 here whatever its index. Its name only has to
                        // begin with "curve" for redraws and Clear to remove it.
                        gmeCurve = UnityEngine.Object.Instantiate(gmePanelBaseDot);
                        gmeCurve.SetActive(true);
                        gmeCurve.name = "curve" + labObjCurve.curves[i].strShowName + "_" + 0;
                        gmeCurve.transform.SetParent(gmePanelBody.transform);
                        gmeCurve.transform.localScale = new Vector3(1f, 1f, 1f);
                        gmeCurve.transform.localRotation = Quaternion.identity;
                        gmeCurve.transform.Rotate(0f, 0f, 45f);
                        gmeCurve.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                        gmeCurve.GetComponent<RectTransform>().anchoredPosition = new Vector3(x, y);
                    }
                }

                // From the second sample on, the segment from the previous point to the new one is
                // drawn.
                if (n > 1 /*需要曲线点大于1个*/)
                {
                    float x1, y1, x2, y2;

                    x1 = datas[n - 2].fDataX;
                    y1 = datas[n - 2].fDataY;
                    x2 = datas[n - 1].fDataX;
                    y2 = datas[n - 1].fDataY;
                    x1 = x1 * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                    y1 = y1 * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                    x2 = x2 * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                    y2 = y2 * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                    float fWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
                    float fHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;

                    //两点都在坐标区同一侧之外时不画
                    if (x1 < -fWidth / 2f && x2 < -fWidth / 2f) continue;
                    if (x1 > fWidth / 2f && x2 > fWidth / 2f) continue;
                    if (y1 < -fHeight / 2f && y2 < -fHeight / 2f) continue;
                    if (y1 > fHeight / 2f && y2 > fHeight / 2f) continue;

                    // The culling above runs before the dot is placed, so a new point whose
                    // segment is culled gets no dot here. The next full redraw in ReFreshCurveBL
                    // places it.
                    if (labObjCurve.curves[i].strDrawType.Contains("点") && labObjCurve.curves[i].isShow)
                    {
                        gmeCurve = null;
                        gmeCurve = UnityEngine.Object.Instantiate(gmePanelBaseDot);
                        gmeCurve.SetActive(true);
                        gmeCurve.name = "curve" + labObjCurve.curves[i].strShowName + "_" + 0;
                        gmeCurve.transform.SetParent(gmePanelBody.transform);
                        gmeCurve.transform.localScale = new Vector3(1f, 1f, 1f);
                        gmeCurve.transform.localRotation = Quaternion.identity;
                        gmeCurve.transform.Rotate(0f, 0f, 45f);
                        gmeCurve.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                        gmeCurve.GetComponent<RectTransform>().anchoredPosition = new Vector3(x2, y2);
                    }

                    if (labObjCurve.curves[i].strDrawType.Contains("线") && labObjCurve.curves[i].isShow)
                    {
                        gmeCurve = null;
                        gmeCurve = UnityEngine.Object.Instantiate(gmePanelBaseLine);
                        gmeCurve.SetActive(true);
                        // For curve 0 or 1, the segment's pivot moves to its bottom or top edge
                        // when phy_gao_013.instance.leftF or rightF is zero. ReFreshCurveBL
                        // applies the same rule, so a redraw matches.
                        if (i == 0 && phy_gao_013.instance.leftF == 0f)
                        {
                            gmeCurve.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0f);
                        }
                        if (i == 1 && phy_gao_013.instance.rightF == 0f)
                        {
                            gmeCurve.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 1f);
                        }
                        // The line name carries the point count n, so the segment ending at index
                        // n-1 is named _n. ReFreshCurveBL names the same segment _(n-1).
                        gmeCurve.name = "curve" + labObjCurve.curves[i].strShowName + "_" + n;
                        gmeCurve.transform.SetParent(gmePanelBody.transform);
                        gmeCurve.transform.localScale = new Vector3(1f, 1f, 1f);

                        float w, h;
                        // A segment is a stretched line image: its width becomes the point
                        // distance and its height 1.3. It is rotated by the angle Math3D.XYToRad
                        // returns for (w, h) and centred at the midpoint. From (0, 0) to (30, 40)
                        // this gives length 50 centred at (15, 20).
                        w = x2 - x1;
                        h = y2 - y1;
                        float length = Mathf.Sqrt(w * w + h * h);
                        float radz = Math3D.XYToRad(w, h);   //求直线弧度

                        gmeCurve.GetComponent<RectTransform>().sizeDelta = new Vector2(length, 1.3f);
                        gmeCurve.transform.localRotation = Quaternion.identity;
                        gmeCurve.transform.Rotate(0f, 0f, radz * Mathf.Rad2Deg);   //转角度
                        gmeCurve.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                        gmeCurve.GetComponent<RectTransform>().anchoredPosition = new Vector3((x1 + x2) * 0.5f, (y1 + y2) * 0.5f);
                        // Z is reset to zero after the anchored position is set, keeping the
                        // segment in the body's plane.
                        gmeCurve.transform.localPosition = new Vector3(gmeCurve.transform.localPosition.x, gmeCurve.transform.localPosition.y, 0f);
                    }
                }
            }
        }

        // A resize of gmePanelBody triggers a full redraw. The stored fWidth/fHeight come from the
        // outer panel, while oldWidth/oldHeight track the body.
        if (oldWidth != gmePanelBody.GetComponent<RectTransform>().rect.width || oldHeight != gmePanelBody.GetComponent<RectTransform>().rect.height)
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
    /*---------------------------------------------------------------*/
    public void OnCoordinatePanelDown()
    {
        // Stores the offset between origin and mouse in panel units so the origin keeps its grab
        // point. With centerX 10, mouse x 300 and lossyScale 2, relativeX is 10 - 150 = -140; at
        // mouse x 320 the drag sets centerX to 160 - 140 = 20.
        relativeX = centerX - Input.mousePosition.x / transform.lossyScale.x;
        relativeY = centerY - Input.mousePosition.y / transform.lossyScale.y;
        // Marks in Lab3D that this panel owns the current press. Each Down handler here does the
        // same.
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = gameObject;
    }
    public void OnCoordinatePanelDrag()
    {
        centerX = (Input.mousePosition.x) / transform.lossyScale.x + relativeX;
        centerY = (Input.mousePosition.y) / transform.lossyScale.y + relativeY;

        // The origin is mirrored into labObjCurve at once. The legend is not rebuilt, since its
        // placement depends only on the body size.
        labObjCurve.fCenterX = centerX;
        labObjCurve.fCenterY = centerY;
        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();
        isDraging = true;
    }
    /*---------------------------------------------------------------*/
    public void OnScalePixelXPanelDown()
    {
        // Remembers the press position and the scale at that moment. The drag then sets the scale
        // from the total movement rather than stepping per event.
        relativeX = (Input.mousePosition.x) / transform.lossyScale.x;
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = gameObject;
        fOldScalePixelX = labObjCurve.fScalePixelX;
    }
    public void OnScalePixelXPanelDrag()
    {
        float fMouseX = (Input.mousePosition.x) / transform.lossyScale.x;
        // Dragging 30 screen pixels right at lossyScale 1.5 adds 20 to the starting scale, so 50
        // becomes 70. Values below 20 pixels per step are held at 20.
        labObjCurve.fScalePixelX = fOldScalePixelX + (fMouseX - relativeX);
        if (labObjCurve.fScalePixelX < 20f)
        {
            labObjCurve.fScalePixelX = 20f;
        }
        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }
    /*---------------------------------------------------------------*/
    public void OnScalePixelYPanelDown()
    {
        relativeY = (Input.mousePosition.y) / transform.lossyScale.y;
        Lab3D.gmePanelControlDown = gameObject;
        Lab3D.isMouseCtrlButton = true;
        fOldScalePixelY = labObjCurve.fScalePixelY;
    }
    public void OnScalePixelYPanelDrag()
    {
        float fMouseY = (Input.mousePosition.y) / transform.lossyScale.y;
        labObjCurve.fScalePixelY = fOldScalePixelY + (fMouseY - relativeY);
        // The Y floor is 6 pixels per step, lower than the X floor of 20.
        if (labObjCurve.fScalePixelY < 6f)
        {
            labObjCurve.fScalePixelY = 6f;
        }
        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }

    public void OnToggleDown()
    {
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = gameObject;
    }
    public void OnIsShowToggleChanged()
    {
        // Toggles are matched to curves by order: the k-th gmePanelBody child whose name begins
        // "pnlCurveIsShow" sets curves[k].isShow. ReFreshCurveList creates them in curve order,
        // and SetParent appends each as the last child. The number of such children must not
        // exceed curves.Count.
        int i = 0;
        foreach (Transform t in gmePanelBody.transform)
        {
            if (t.gameObject.name.StartsWith("pnlCurveIsShow"))
            {
                labObjCurve.curves[i].isShow = t.gameObject.GetComponent<Toggle>().isOn;
                i++;
            }
        }
        // The redraw is deferred to Update, which checks this flag every frame.
        isToggleChanged = true;
    }

    public void ReFreshCurveTable()
    {
        int i, j, k;
        float x1, y1, x2, y2;

        // Removes every gmePanelBody child whose name begins with "curve", including "curveList"
        // segments and the dots and lines of "2DTime" curves. The index advances only when nothing
        // was deleted, because DestroyImmediate shifts the next child into the current slot.
        i = 0;
        while (i < gmePanelBody.transform.childCount)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("curve"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
            }
            else
            {
                i++;
            }
        }
        i = 0;
        while (i < gmePanelBody.transform.childCount)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("curveList"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
            }
            else
            {
                i++;
            }
        }

        // Only shown "2DXY" curves are drawn here, as a polyline through all stored points in
        // order. These segments are not culled against the body.
        for (j = 0; j < labObjCurve.curves.Count; j++)
        {
            if (labObjCurve.curves[j].isShow && labObjCurve.curves[j].strDataSourceType == "2DXY")
            {
                x1 = 0f; y1 = 0f;
                // The first point only seeds x1/y1, so a curve with n points yields n - 1
                // segments, and a single point draws nothing.
                for (k = 0; k < labObjCurve.curves[j].curveDatas.Count; k++)
                {
                    x2 = labObjCurve.curves[j].curveDatas[k].fDataX;
                    y2 = labObjCurve.curves[j].curveDatas[k].fDataY;
                    x2 = x2 * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                    y2 = y2 * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                    if (k > 0)
                    {
                        GameObject gmeCurve = null;
                        gmeCurve = UnityEngine.Object.Instantiate(gmePanelBaseLine);
                        gmeCurve.SetActive(true);
                        gmeCurve.name = "curveList" + labObjCurve.curves[j].strShowName + "_" + k;
                        gmeCurve.transform.SetParent(gmePanelBody.transform);
                        gmeCurve.transform.localScale = new Vector3(1f, 1f, 1f);

                        float xx, yy;
                        float radz;
                        float distance;
                        xx = x2 - x1;
                        yy = y2 - y1;
                        distance = Mathf.Sqrt(xx * xx + yy * yy);
                        // A zero-length segment, from two identical points, is still created but
                        // hidden.
                        if (distance == 0f) gmeCurve.SetActive(false);
                        radz = Math3D.XYToRad(xx, yy);
                        gmeCurve.GetComponent<RectTransform>().sizeDelta = new Vector2(distance, 1.3f);
                        gmeCurve.transform.localRotation = Quaternion.identity;
                        gmeCurve.transform.Rotate(0f, 0f, radz * Mathf.Rad2Deg);   //转角度
                        gmeCurve.GetComponent<Image>().color = labObjCurve.curves[j].colFront;
                        gmeCurve.GetComponent<RectTransform>().anchoredPosition = new Vector3((x1 + x2) * 0.5f, (y1 + y2) * 0.5f);
                        gmeCurve.transform.localPosition = new Vector3(gmeCurve.transform.localPosition.x, gmeCurve.transform.localPosition.y, 0f);
                    }
                    x1 = x2;//存起来
                    y1 = y2;
                }
            }
        }

        // After a redraw, the settings panel's first curve is checked for a second X value of
        // exactly 0.3, together with step state in phy_gao_020, to run Analyse. The check is
        // skipped when that curve has fewer than two points.
        if (phy_gao_020_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas.Count > 1
            && phy_gao_020_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[1].fDataX == 0.3f
            && phy_gao_020.instance.buZhouNum == 2
            && phy_gao_020.instance.analyseNum >= 0)
        {
            phy_gao_020.instance.Analyse();
        }
    }

    private void ReFreshCurveBL()
    {
        // Again deletes every child beginning with "curve", "curveList" names included. It then
        // redraws shown "2DTime" curves from all their stored data.
        int i = 0;
        while (i < gmePanelBody.transform.childCount)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("curve"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
            }
            else
            {
                i++;
            }
        }

        for (i = 0; i < labObjCurve.curves.Count; i++)
        {
            GameObject gmeCurve;
            // Curves with an empty X or Y name are redrawn too, from the substitute values that
            // Update records for them.
            if (!labObjCurve.curves[i].isShow
                || labObjCurve.curves[i].strDataSourceType != "2DTime")
            {
                continue;
            }

            float x1 = 0f, y1 = 0f, x2 = 0f, y2 = 0f;
            float fWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
            float fHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;
            // x1/y1 start at the first point, so at k = 0 the culling test sees a zero-length
            // segment. No line is drawn for k = 0 in any case.
            if (labObjCurve.curves[i].curveDatas.Count > 0)
            {
                x1 = labObjCurve.curves[i].curveDatas[0].fDataX;
                y1 = labObjCurve.curves[i].curveDatas[0].fDataY;
                x1 = x1 * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                y1 = y1 * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
            }

            for (int k = 0; k < labObjCurve.curves[i].curveDatas.Count; k++)
            {
                x2 = labObjCurve.curves[i].curveDatas[k].fDataX;
                y2 = labObjCurve.curves[i].curveDatas[k].fDataY;
                x2 = x2 * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                y2 = y2 * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                // Dots are placed before the culling test below, so every stored point gets a dot
                // even where its segment is skipped.
                if (labObjCurve.curves[i].strDrawType.Contains("点"))
                {
                    gmeCurve = null;
                    gmeCurve = UnityEngine.Object.Instantiate(gmePanelBaseDot);
                    gmeCurve.SetActive(true);
                    gmeCurve.name = "curve" + labObjCurve.curves[i].strShowName + "_" + k;
                    gmeCurve.transform.SetParent(gmePanelBody.transform);
                    gmeCurve.transform.localScale = new Vector3(1f, 1f, 1f);
                    gmeCurve.transform.localRotation = Quaternion.identity;
                    gmeCurve.transform.Rotate(0f, 0f, 45f);
                    gmeCurve.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                    gmeCurve.GetComponent<RectTransform>().anchoredPosition = new Vector3(x2, y2);
                }

                //两点都在坐标区同一侧之外时不画线
                if ((x1 < -fWidth / 2f && x2 < -fWidth / 2f) || (x1 > fWidth / 2f && x2 > fWidth / 2f)
                    || (y1 < -fHeight / 2f && y2 < -fHeight / 2f) || (y1 > fHeight / 2f && y2 > fHeight / 2f))
                {
                    // Skipping still advances the previous point, so the next segment starts from
                    // this point rather than from the last drawn one.
                    x1 = x2;
                    y1 = y2;
                    continue;
                }

                // Segment k joins point k-1 to point k and is named with k, like its dot. The
                // pivot rule for curves 0 and 1 matches Update's.
                if (k > 0 && labObjCurve.curves[i].strDrawType.Contains("线"))
                {
                    gmeCurve = null;
                    gmeCurve = UnityEngine.Object.Instantiate(gmePanelBaseLine);
                    gmeCurve.SetActive(true);
                    if (i == 0 && phy_gao_013.instance.leftF == 0f)
                    {
                        gmeCurve.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0f);
                    }
                    if (i == 1 && phy_gao_013.instance.rightF == 0f)
                    {
                        gmeCurve.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 1f);
                    }
                    gmeCurve.name = "curve" + labObjCurve.curves[i].strShowName + "_" + k;
                    gmeCurve.transform.SetParent(gmePanelBody.transform);
                    gmeCurve.transform.localScale = new Vector3(1f, 1f, 1f);

                    float xx, yy;
                    float radz;
                    float distance;
                    xx = x2 - x1;
                    yy = y2 - y1;
                    distance = Mathf.Sqrt(xx * xx + yy * yy);
                    radz = Math3D.XYToRad(xx, yy);
                    gmeCurve.transform.localRotation = Quaternion.identity;
                    gmeCurve.transform.Rotate(0f, 0f, radz * Mathf.Rad2Deg);
                    gmeCurve.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                    gmeCurve.GetComponent<RectTransform>().sizeDelta = new Vector2(distance, 1.3f);
                    gmeCurve.GetComponent<RectTransform>().anchoredPosition = new Vector3((x2 + x1) * 0.5f, (y2 + y1) * 0.5f);
                    gmeCurve.transform.localPosition = new Vector3(gmeCurve.transform.localPosition.x, gmeCurve.transform.localPosition.y, 0f);
                }
                x1 = x2;//存起来
                y1 = y2;
            }
        }
    }

    private void ReFreshCurveList()
    {
        int i, j;
        float fX;
        float fMaxX;
        int nProgramBLsLength = labObjCurve.curves.Count;

        //删除旧的列表
        j = 0;
        // Legend toggles are rebuilt from scratch. Old ones are found among gmePanelBody's
        // children by prefix. New ones are cloned from gmeToggleIsShow under its parent, coloured
        // like their curve and set to its isShow. Any strShowWhere other than the four handled
        // values leaves no toggles after this deletion.
        while (j < gmePanelBody.transform.childCount)
        {
            if (gmePanelBody.transform.GetChild(j).gameObject.name.StartsWith("pnlCurveIsShow"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(j).gameObject);
            }
            else
            {
                j++;
            }
        }

        if (labObjCurve.strShowWhere == "上")//左上
        {
            // Toggles stack down from the top at x 4, y -10 - 15i, so the third toggle (i = 2)
            // sits at y -40.
            for (i = 0; i < nProgramBLsLength; i++)
            {
                GameObject gmeTitle;
                gmeTitle = UnityEngine.Object.Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gmeTitle.SetActive(true);
                gmeTitle.name = "pnlCurveIsShow" + labObjCurve.curves[i].strShowName;
                gmeTitle.transform.SetParent(gmeToggleIsShow.transform.parent);
                gmeTitle.transform.localScale = gmeToggleIsShow.transform.localScale;
                gmeTitle.GetComponent<RectTransform>().anchoredPosition = new Vector2(4f, -10 - i * 15);
                Lab3D.GetChildGameObjectByName(gmeTitle, "lblIsShowName").GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
                Lab3D.GetChildGameObjectByName(gmeTitle, "lblIsShowName").GetComponent<Text>().color = labObjCurve.curves[i].colFront;
                gmeTitle.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
            }
        }
        else if (labObjCurve.strShowWhere == "下")//右上
        {
            // Right alignment needs the widest label first. The toggles are created at a
            // placeholder position, measured by preferredWidth, and moved in a second pass.
            fMaxX = 0f;
            for (i = 0; i < nProgramBLsLength; i++)
            {
                GameObject gmeTitle;
                gmeTitle = UnityEngine.Object.Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gmeTitle.SetActive(true);
                gmeTitle.name = "pnlCurveIsShow" + labObjCurve.curves[i].strShowName;
                gmeTitle.transform.SetParent(gmeToggleIsShow.transform.parent);
                gmeTitle.transform.localScale = gmeToggleIsShow.transform.localScale;
                gmeTitle.GetComponent<RectTransform>().anchoredPosition = new Vector2(4f, 0f);
                Lab3D.GetChildGameObjectByName(gmeTitle, "lblIsShowName").GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
                Lab3D.GetChildGameObjectByName(gmeTitle, "lblIsShowName").GetComponent<Text>().color = labObjCurve.curves[i].colFront;
                gmeTitle.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
                fX = Lab3D.GetChildGameObjectByName(gmeTitle, "lblIsShowName").GetComponent<Text>().preferredWidth;
                if (fX > fMaxX)
                {
                    fMaxX = fX;
                }
            }

            j = 0;
            for (i = 0; i < gmePanelBody.transform.childCount; i++)
            {
                if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("pnlCurveIsShow"))
                {
                    GameObject gmeTitle = gmePanelBody.transform.GetChild(i).gameObject;
                    // x = oldWidth - fMaxX * 0.72 - 20, where 0.6 matches the scale given below to
                    // child index 1. With oldWidth 400 and fMaxX 100, x is 400 - 72 - 20 = 308.
                    // Only this branch changes that child's scale and font size.
                    gmeTitle.GetComponent<RectTransform>().anchoredPosition = new Vector2(oldWidth - fMaxX * 0.6f * 1.2f - 20f, -10 - 15 * j);
                    gmeTitle.transform.GetChild(1).localScale = new Vector3(0.6f, 0.6f, 0.6f);
                    gmeTitle.transform.GetChild(1).GetComponent<Text>().fontSize = 28;
                    j++;
                }
            }
        }
        else if (labObjCurve.strShowWhere == "左下")
        {
            for (i = 0; i < nProgramBLsLength; i++)
            {
                GameObject gmeTitle;
                gmeTitle = UnityEngine.Object.Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gmeTitle.SetActive(true);
                gmeTitle.name = "pnlCurveIsShow" + labObjCurve.curves[i].strShowName;
                gmeTitle.transform.SetParent(gmeToggleIsShow.transform.parent);
                gmeTitle.transform.localScale = gmeToggleIsShow.transform.localScale;
                // Toggles stack upward from the bottom at y = -oldHeight + 10 + 15i, so with
                // oldHeight 300 the first toggle sits at -290.
                gmeTitle.GetComponent<RectTransform>().anchoredPosition = new Vector2(4f, -oldHeight + 10f + 15 * i);
                Lab3D.GetChildGameObjectByName(gmeTitle, "lblIsShowName").GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
                Lab3D.GetChildGameObjectByName(gmeTitle, "lblIsShowName").GetComponent<Text>().color = labObjCurve.curves[i].colFront;
                gmeTitle.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
            }
        }
        else if (labObjCurve.strShowWhere == "右下")
        {
            fMaxX = 0f;
            for (i = 0; i < nProgramBLsLength; i++)
            {
                GameObject gmeTitle;
                gmeTitle = UnityEngine.Object.Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gmeTitle.SetActive(true);
                gmeTitle.name = "pnlCurveIsShow" + labObjCurve.curves[i].strShowName;
                gmeTitle.transform.SetParent(gmeToggleIsShow.transform.parent);
                gmeTitle.transform.localScale = gmeToggleIsShow.transform.localScale;
                gmeTitle.GetComponent<RectTransform>().anchoredPosition = new Vector2(4f, 0f);
                Lab3D.GetChildGameObjectByName(gmeTitle, "lblIsShowName").GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
                Lab3D.GetChildGameObjectByName(gmeTitle, "lblIsShowName").GetComponent<Text>().color = labObjCurve.curves[i].colFront;
                gmeTitle.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
                fX = Lab3D.GetChildGameObjectByName(gmeTitle, "lblIsShowName").GetComponent<Text>().preferredWidth;
                if (fX > fMaxX)
                {
                    fMaxX = fX;
                }
            }

            j = 0;
            for (i = 0; i < gmePanelBody.transform.childCount; i++)
            {
                if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("pnlCurveIsShow"))
                {
                    // Combines right alignment (offset 18 instead of 20) with bottom-up stacking,
                    // without the "下" branch's scale and font change.
                    gmePanelBody.transform.GetChild(i).gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(oldWidth - fMaxX * 0.6f * 1.2f - 18f, -oldHeight + 10f + 15 * j);
                    j++;
                }
            }
        }
    }

    private void ReFreshGrid()
    {
        float fWidth, fHeight;
        int i, j;
        int nOrigin;
        bool bIsDraw;
        string strName;

        // Every axis element takes labObjCurve.colFront. The two scale markers sit one step from
        // the origin, at centerX + fScalePixelX and centerY + fScalePixelY.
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
        gmePixelScaleX.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX + labObjCurve.fScalePixelX, centerY);
        gmePixelScaleY.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX, centerY + labObjCurve.fScalePixelY);

        //删除旧的网格线、刻度点和刻度数字
        i = 0;
        // Old grid lines, dots and numbers are deleted by prefix from gmePanelX and gmePanelY. The
        // index advances only when nothing was deleted, as in the curve cleanups.
        while (i < gmePanelX.transform.childCount)
        {
            strName = gmePanelX.transform.GetChild(i).gameObject.name;
            if (strName.StartsWith("gmePanelXSub") || strName.StartsWith("gmeXScaleDot"))
            {
                DestroyImmediate(gmePanelX.transform.GetChild(i).gameObject);
            }
            else
            {
                i++;
            }
        }
        i = 0;
        while (i < gmePanelY.transform.childCount)
        {
            if (gmePanelY.transform.GetChild(i).gameObject.name.StartsWith("gmeYScaleNumber"))
            {
                DestroyImmediate(gmePanelY.transform.GetChild(i).gameObject);
            }
            else
            {
                i++;
            }
        }
        i = 0;
        while (i < gmePanelY.transform.childCount)
        {
            strName = gmePanelY.transform.GetChild(i).gameObject.name;
            if (strName.StartsWith("gmePanelYSub") || strName.StartsWith("gmeYScaleDot"))
            {
                DestroyImmediate(gmePanelY.transform.GetChild(i).gameObject);
            }
            else
            {
                i++;
            }
        }
        i = 0;
        while (i < gmePanelX.transform.childCount)
        {
            if (gmePanelX.transform.GetChild(i).gameObject.name.StartsWith("gmeXScaleNumber"))
            {
                DestroyImmediate(gmePanelX.transform.GetChild(i).gameObject);
            }
            else
            {
                i++;
            }
        }

        // The grid extent is the cached body size, so oldWidth/oldHeight must be current before
        // this runs. Start and Update set them before calling it.
        fWidth = oldWidth;
        fHeight = oldHeight;

        //横向网格线与纵坐标数字
        nOrigin = (int)((-centerY - fHeight / 2f) / labObjCurve.fScalePixelY);
        bIsDraw = true;
        // Major steps run from nOrigin, the step nearest the bottom edge (the cast truncates
        // toward zero), upward while the step stays within the body height. With fHeight 300,
        // centerY 0 and fScalePixelY 50, nOrigin is (int)(-150 / 50) = -3, and the test 150 + 50i
        // <= 300 stops after i = 3, giving steps -3 to 3.
        for (i = nOrigin; fHeight / 2f + centerY + labObjCurve.fScalePixelY * i <= fHeight; i++)
        {
            //最下方大刻度以下的小刻度
            if (bIsDraw)
            {
                // Once, before the first major step, nine minor lines are drawn below it to fill
                // the gap between the lowest major line and the bottom edge.
                bIsDraw = false;
                if (labObjCurve.isShowSubGrid)
                {
                    for (j = 1; j <= 9; j++)
                    {
                        GameObject gmeXScaleSub = UnityEngine.Object.Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        gmeXScaleSub.name = "gmePanelXSub" + i;
                        gmeXScaleSub.SetActive(true);
                        gmeXScaleSub.transform.SetParent(gmePanelXSub.transform.parent);
                        gmeXScaleSub.transform.localScale = new Vector3(1f, 0.3f, 1f);
                        gmeXScaleSub.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gmeXScaleSub.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, labObjCurve.fScalePixelY * i - labObjCurve.fScalePixelY / 10f * j);
                        gmeXScaleSub.GetComponent<RectTransform>().sizeDelta = new Vector2(fWidth, 1f);
                    }
                }
            }

            // Step 0 is the X axis itself and gets no grid line. Major lines use alpha 0.25 and
            // half thickness. Without the grid, steps other than 0 and 1 get a dot on the Y axis
            // instead, since step 1 is where gmePixelScaleY sits.
            if (i != 0 && labObjCurve.isShowGrid)
            {
                GameObject gmeXScale = UnityEngine.Object.Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                gmeXScale.name = "gmePanelXSub" + i;
                gmeXScale.SetActive(true);
                gmeXScale.transform.SetParent(gmePanelXSub.transform.parent);
                gmeXScale.transform.localScale = new Vector3(1f, 0.5f, 1f);
                gmeXScale.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.25f);
                gmeXScale.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, labObjCurve.fScalePixelY * i);
                gmeXScale.GetComponent<RectTransform>().sizeDelta = new Vector2(fWidth, 1f);
            }
            else if (i != 0 && i != 1)
            {
                //不显示网格时在坐标轴上画刻度点
                GameObject gmeXScaleDot = UnityEngine.Object.Instantiate(gmePanelXSubDot, Vector3.zero, gmePanelXSub.transform.rotation);
                gmeXScaleDot.name = "gmeXScaleDot" + i;
                gmeXScaleDot.SetActive(true);
                gmeXScaleDot.transform.SetParent(gmePanelXSub.transform.parent);
                gmeXScaleDot.transform.localScale = new Vector3(1f, 1f, 1f);
                gmeXScaleDot.GetComponent<Image>().color = labObjCurve.colFront;
                gmeXScaleDot.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX + 1f, labObjCurve.fScalePixelY * i);
            }

            // Nine minor lines at tenths of a step (every 5 pixels when fScalePixelY is 50) follow
            // each major step with alpha 0.125. With the main grid off, they appear only above
            // step 0.
            if (labObjCurve.isShowSubGrid && (i == 0 || labObjCurve.isShowGrid))
            {
                for (j = 1; j <= 9; j++)
                {
                    GameObject gmeXScaleSub = UnityEngine.Object.Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                    gmeXScaleSub.name = "gmePanelXSub" + i;
                    gmeXScaleSub.SetActive(true);
                    gmeXScaleSub.transform.SetParent(gmePanelXSub.transform.parent);
                    gmeXScaleSub.transform.localScale = new Vector3(1f, 0.3f, 1f);
                    gmeXScaleSub.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                    gmeXScaleSub.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, labObjCurve.fScalePixelY * i + labObjCurve.fScalePixelY / 10f * j);
                    gmeXScaleSub.GetComponent<RectTransform>().sizeDelta = new Vector2(fWidth, 1f);
                }
            }

            //纵坐标刻度数字
            GameObject gmeYNumber = null;
            // Every step, including 0, is labelled with i * fScaleY; step -2 with fScaleY 0.5
            // reads -1.
            gmeYNumber = UnityEngine.Object.Instantiate(textYNumber.gameObject, Vector3.zero, gmePanelXSub.transform.rotation);
            gmeYNumber.SetActive(true);
            gmeYNumber.name = "gmeYScaleNumber" + i;
            gmeYNumber.transform.SetParent(textYNumber.transform.parent);
            gmeYNumber.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            gmeYNumber.GetComponent<RectTransform>().anchoredPosition = new Vector2(-4f, -fHeight / 2f - 9f + centerY + labObjCurve.fScalePixelY * i);
            gmeYNumber.GetComponent<Text>().color = labObjCurve.colFront;
            gmeYNumber.GetComponent<Text>().text = (i * labObjCurve.fScaleY).ToString();
        }

        //纵向网格线与横坐标数字
        nOrigin = (int)((-centerX - fWidth / 2f) / labObjCurve.fScalePixelX);
        bIsDraw = true;
        // Vertical lines and X labels repeat the same scheme along X, using fScalePixelX and the
        // body width.
        for (i = nOrigin; fWidth / 2f + centerX + labObjCurve.fScalePixelX * i <= fWidth; i++)
        {
            //最左侧大刻度以左的小刻度
            if (bIsDraw)
            {
                bIsDraw = false;
                if (labObjCurve.isShowSubGrid)
                {
                    for (j = 1; j <= 9; j++)
                    {
                        GameObject gmeYScaleSub = UnityEngine.Object.Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                        gmeYScaleSub.name = "gmePanelYSub" + i;
                        gmeYScaleSub.SetActive(true);
                        gmeYScaleSub.transform.SetParent(gmePanelYSub.transform.parent);
                        gmeYScaleSub.transform.localScale = new Vector3(0.3f, 1f, 1f);
                        gmeYScaleSub.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gmeYScaleSub.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * i - labObjCurve.fScalePixelX / 10f * j, 0f);
                        gmeYScaleSub.GetComponent<RectTransform>().sizeDelta = new Vector2(1f, fHeight);
                    }
                }
            }

            // As for rows, step 1 gets no axis dot because gmePixelScaleX sits there.
            if (i != 0 && labObjCurve.isShowGrid)
            {
                GameObject gmeYScale = UnityEngine.Object.Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                gmeYScale.name = "gmePanelYSub" + i;
                gmeYScale.SetActive(true);
                gmeYScale.transform.SetParent(gmePanelYSub.transform.parent);
                gmeYScale.transform.localScale = new Vector3(0.5f, 1f, 1f);
                gmeYScale.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.25f);
                gmeYScale.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * i, 0f);
                gmeYScale.GetComponent<RectTransform>().sizeDelta = new Vector2(1f, fHeight);
            }
            else if (i != 0 && i != 1)
            {
                //不显示网格时在坐标轴上画刻度点
                GameObject gmeYScaleDot = UnityEngine.Object.Instantiate(gmePanelYSubDot, Vector3.zero, gmePanelYSub.transform.rotation);
                gmeYScaleDot.name = "gmeYScaleDot" + i;
                gmeYScaleDot.SetActive(true);
                gmeYScaleDot.transform.SetParent(gmePanelYSub.transform.parent);
                gmeYScaleDot.transform.localScale = new Vector3(1f, 1f, 1f);
                gmeYScaleDot.GetComponent<Image>().color = labObjCurve.colFront;
                gmeYScaleDot.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * i, centerY + 1f);
            }

            if (labObjCurve.isShowSubGrid && (i == 0 || labObjCurve.isShowGrid))
            {
                for (j = 1; j <= 9; j++)
                {
                    GameObject gmeYScaleSub = UnityEngine.Object.Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                    gmeYScaleSub.name = "gmePanelYSub" + i;
                    gmeYScaleSub.SetActive(true);
                    gmeYScaleSub.transform.SetParent(gmePanelYSub.transform.parent);
                    gmeYScaleSub.transform.localScale = new Vector3(0.3f, 1f, 1f);
                    gmeYScaleSub.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                    gmeYScaleSub.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * i + labObjCurve.fScalePixelX / 10f * j, 0f);
                    gmeYScaleSub.GetComponent<RectTransform>().sizeDelta = new Vector2(1f, fHeight);
                }
            }

            //横坐标刻度数字，原点不重复标注
            if (i != 0)
            {
                GameObject gmeXNumber = null;
                gmeXNumber = UnityEngine.Object.Instantiate(textXNumber.gameObject, Vector3.zero, gmePanelYSub.transform.rotation);
                gmeXNumber.SetActive(true);
                gmeXNumber.name = "gmeXScaleNumber" + i;
                gmeXNumber.transform.SetParent(textXNumber.transform.parent);
                gmeXNumber.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                gmeXNumber.GetComponent<RectTransform>().anchoredPosition = new Vector2(-fWidth / 2f + centerX + labObjCurve.fScalePixelX * i, -4f);
                gmeXNumber.GetComponent<Text>().color = labObjCurve.colFront;
                gmeXNumber.GetComponent<Text>().text = (i * labObjCurve.fScaleX).ToString();
            }
        }
    }

    private void OnDestroy()
    {
        // Removes the entry added in Awake, so Lab3D.labObjs keeps no chart whose object is gone.
        Lab3D.labObjs.Remove(labObjCurve);
    }
    /*---------------------------------------------------------------*/
    public void OnButtonRecordClick()
    {
        // Ignored while already recording.
        if (labObjCurve.iRecordState == 1)
        {
            return;
        }

        // While recording or paused, Settings and Record are disabled and Pause and Stop are
        // enabled.
        gmeButtonSetting.GetComponent<Button>().interactable = false;
        gmeButtonRecord.GetComponent<Button>().interactable = false;
        gmeButtonPause.GetComponent<Button>().interactable = true;
        gmeButtonStop.GetComponent<Button>().interactable = true;

        if (labObjCurve.iRecordState == 0)
        {
            int i;
            for (i = 0; i < labObjCurve.curves.Count; i++)
            {
                // A fresh recording discards only "2DTime" data and keeps "2DXY" data.
                // ReFreshCurveBL then removes the old drawn objects.
                if (labObjCurve.curves[i].strDataSourceType == "2DTime")
                {
                    labObjCurve.curves[i].curveDatas.Clear();
                }
            }
            ReFreshCurveBL();
            labObjCurve.iRecordState = 1;
            fStartRecordTime = Time.time;
            // fRecordTime is zero here. fOldTime is not reset, so the first sample comes on the
            // next Update whose real-time gap since the last sample exceeds fStepTimeForRecord.
            fRecordTime = Time.time - fStartRecordTime;
        }
        else if (labObjCurve.iRecordState == 2)
        {
            labObjCurve.iRecordState = 1;
            float fPauseRecordInterval = Time.time - fPauseRecordTime;
            // Resuming pushes the start forward by the pause length, so recorded time continues
            // where it stopped. Start 10, pause at 15 and resume at 20 give start 15, so at 20
            // fRecordTime is 5 again.
            fStartRecordTime += fPauseRecordInterval;
        }
    }

    public void OnButtonPauseClick()
    {
        gmeButtonRecord.GetComponent<Button>().interactable = false;
        gmeButtonPause.GetComponent<Button>().interactable = true;
        gmeButtonStop.GetComponent<Button>().interactable = true;

        // Pause toggles between states 1 and 2 and relabels the button. In state 0, only the
        // button interactivity changes.
        if (labObjCurve.iRecordState == 1)
        {
            textButtonPause.text = "继续记录";
            labObjCurve.iRecordState = 2;
            fPauseRecordTime = Time.time;
        }
        else if (labObjCurve.iRecordState == 2)
        {
            textButtonPause.text = "暂停记录";
            labObjCurve.iRecordState = 1;
            float fPauseRecordInterval = Time.time - fPauseRecordTime;
            fStartRecordTime += fPauseRecordInterval;
        }
    }

    public void OnButtonStopClick()
    {
        gmeButtonSetting.GetComponent<Button>().interactable = true;
        gmeButtonRecord.GetComponent<Button>().interactable = true;
        gmeButtonPause.GetComponent<Button>().interactable = false;
        gmeButtonStop.GetComponent<Button>().interactable = false;
        // Stop keeps all data. The next Record from state 0 is what clears "2DTime" samples.
        if (labObjCurve.iRecordState == 1 || labObjCurve.iRecordState == 2)
        {
            labObjCurve.iRecordState = 0;
        }
    }

    public void OnButtonClearClick()
    {
        int i, k;

        // i-- re-checks the same index after a deletion, since the following child moves into it.
        for (i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("curve"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }

        for (i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("curveList"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }

        // Clears the data of every curve of both types without changing the record state, so an
        // ongoing recording restarts from a single point.
        for (k = 0; k < labObjCurve.curves.Count; k++)
        {
            labObjCurve.curves[k].curveDatas.Clear();
        }
    }

    public void OnButtonSettingClick()
    {
        GameObject gmeCanvas = GameObject.Find("Canvas");
        // Only one settings panel may exist under "Canvas". It is looked up by name prefix, and a
        // click while one is open does nothing.
        if (Lab3D.GetChildGameObjectStartsWith(gmeCanvas, "pnlCurveObjectSetting") == null)
        {
            GameObject gmecurveobjectSetting = null;

            gmecurveobjectSetting = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("prefabs/pnlCurveObjectSetting"), Vector3.zero, Quaternion.identity) as GameObject;
            gmecurveobjectSetting.name = "pnlCurveObjectSetting";
            gmecurveobjectSetting.transform.SetParent(gmeCanvas.transform);
            // Scaled by PanelFormScaleBase / PanelFormScale on every axis and centred on the
            // screen. It is then given this chart's labObjCurve and panel object.
            gmecurveobjectSetting.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
            gmecurveobjectSetting.transform.position = new Vector3(Screen.width / 2, Screen.height / 2, 0f);
            gmecurveobjectSetting.GetComponent<_PanelCurveObjectSetting_S>().labObjCurve = labObjCurve;
            gmecurveobjectSetting.GetComponent<_PanelCurveObjectSetting_S>().gmePanelCurveObject = gameObject;
        }
    }

    public void OnButtonRefreshClick()
    {
        // Full redraw in a fixed order: grid, legend toggles, "2DXY" curves, then "2DTime" curves.
        // Start calls this, and Update runs the same four steps after a resize or toggle change.
        ReFreshGrid();
        ReFreshCurveList();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }
}
