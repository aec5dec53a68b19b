/*
 * Draws a draggable chart panel in Unity UI that plots recorded values as dots and connecting line
 * segments over a grid with numbered axes. Awake wraps the panel in a LabObjectCurve registered in
 * Lab3D.labObjs, and that object holds everything the drawing reads: curves and their samples,
 * pixel and value scales, center, colours, legend position and record state. While recording,
 * Update samples each Attribution curve at a throttled rate and adds only the newest dot and
 * segment. The ReFresh methods instead destroy every generated child with a given name prefix and
 * rebuild it from the stored data. Start, resize, visibility toggles and the refresh button
 * rebuild grid, legend, table dots and curves; dragging the panel or a scale handle rebuilds all
 * of these except the legend.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class phy_gao_075_PanelCurveObject_S : MonoBehaviour
{
    private void Awake()
    {
        // The name is fixed before it is copied into labObjCurve, so the shared record and the
        // scene object carry the same name.
        gameObject.name = "PanelCurveObject";

        // Builds the shared record for this panel and adds it to Lab3D.labObjs; OnDestroy removes
        // it again, so the list holds it only while the panel exists.
        labObjCurve = new LabObjectCurve();
        labObjCurve.gmeObj = gameObject;
        labObjCurve.name = gameObject.name;
        labObjCurve.fWidth = gameObject.GetComponent<RectTransform>().rect.width;
        labObjCurve.fHeight = gameObject.GetComponent<RectTransform>().rect.height;
        Lab3D.labObjs.Add(labObjCurve);
        labObjCurve.anchoredPosition = gameObject.GetComponent<RectTransform>().anchoredPosition;
    }

    public void Start()
    {
        // The body size is cached here, and Update compares against it each frame to detect a
        // resize; ReFreshGrid and ReFreshCurveList also lay out from these cached values rather
        // than the live rect.
        oldWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
        oldHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;
        labObjCurve.iRecordState = RECORD_READY;

        // Pushes name and position back from the record onto the panel; any change made to
        // labObjCurve between Awake and Start is applied here.
        labObjCurve.gmeObj.name = labObjCurve.name;
        gameObject.GetComponent<RectTransform>().anchoredPosition = labObjCurve.anchoredPosition;
        // The view center lives in labObjCurve across sessions, so the local copy is restored from
        // it before the first full redraw.
        centerX = labObjCurve.fCenterX;
        centerY = labObjCurve.fCenterY;
        OnButtonRefreshClick();
    }

    [Header("背景")]
    public GameObject gmePanelBody;

    [Header("坐标轴")]
    public GameObject gmePanelX;
    public GameObject gmePanelY;
    public GameObject gmePanelXCross;
    public GameObject gmePanelYCross;

    [Header("格线")]
    public GameObject gmePanelXSub;
    public GameObject gmePanelYSub;
    public GameObject gmePanelXSubDot;
    public GameObject gmePanelYSubDot;
    public Text textX;
    public Text textY;
    public Text textXNumber;
    public Text textYNumber;

    [Header("像素比例尺")]
    public GameObject gmePixelScaleX;
    public GameObject gmePixelScaleY;

    [Header("其它")]
    public GameObject gmeToggleIsShow;

    [Header("数据图像")]
    public GameObject gmePanelBaseLine;
    public GameObject gmePanelBaseDot;

    [Header("操作按键")]
    public GameObject gmeButtonRecord;
    public GameObject gmeButtonPause;
    public Text textButtonPause;
    public GameObject gmeButtonStop;
    public GameObject gmeButtonSetting;

    /// <summary>
    /// Pixel offset of the data origin inside the body; every plotted point is value * fScalePixel
    /// / fScale + center, so with fScalePixelX 50, fScaleX 1 and centerX -100 a value of 3 lands at
    /// x 50.
    /// </summary>
    public float centerX = 0;
    public float centerY = 0;
    public float relativeX = 0;//鼠标按下时relative值 = center - 鼠标位置；相对位置差（相对于鼠标），为了保持与鼠标的相对位置不变
    /// <summary>
    /// The scale handles reuse relativeX and relativeY to hold the mouse position at press time, so
    /// a pan and a scale drag must not overlap.
    /// </summary>
    public float relativeY = 0;

    /// <summary>
    /// Pixel scale captured when a scale handle is pressed; the drag adds the mouse travel to this
    /// value, not to the current one.
    /// </summary>
    float fOldScalePixelX = 0;
    float fOldScalePixelY = 0;

    float oldWidth = 0;
    float oldHeight = 0;

    /// <summary>
    /// Set by OnIsShowToggleChanged and consumed by Update, so a visibility change is redrawn on
    /// the next frame rather than inside the toggle callback.
    /// </summary>
    bool isToggleChanged = false;
    public LabObjectCurve labObjCurve;

    // 记录用
    const int RECORD_READY = 0;
    /// <summary>
    /// The record state is stored in labObjCurve, not on this component, and moves READY to START
    /// via Record, START and PAUSE back and forth via Pause, and either back to READY via Stop.
    /// </summary>
    const int RECORD_START = 1;
    const int RECORD_PAUSE = 2;
    /// <summary>
    /// Minimum real-time gap between two samples; if Lab3D.FPS were 30 this would be about 0.033
    /// seconds.
    /// </summary>
    float fStepTimeForRecord = 1f / Lab3D.FPS;
    float fOldTime = 0;
    float fRecordTime = 0;
    float fStartRecordTime = 0;
    /// <summary>
    /// Time.time at the moment of pausing; on resume the paused span is added to fStartRecordTime
    /// so it drops out of the recorded time.
    /// </summary>
    float fPauseRecordTime = 0;

    private void Update()
    {
        // Keeps the record's position in step with the panel each frame, and moves the X axis to
        // the center's height and the Y axis to the center's horizontal offset.
        labObjCurve.anchoredPosition = gameObject.GetComponent<RectTransform>().anchoredPosition;
        gmePanelX.GetComponent<RectTransform>().anchoredPosition = new Vector2(gmePanelX.GetComponent<RectTransform>().anchoredPosition.x, centerY);
        gmePanelY.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX, gmePanelY.GetComponent<RectTransform>().anchoredPosition.y);

        // 记录数据
        if (labObjCurve.iRecordState == RECORD_START && Time.realtimeSinceStartup - fOldTime > fStepTimeForRecord)
        {
            // Real time is used for throttling, so sampling keeps its interval even when
            // Time.timeScale changes.
            fOldTime = Time.realtimeSinceStartup;
            // Elapsed record time measured from the shifted start, so paused spans are left out.
            fRecordTime = Lab3D.fTimeUpdate - fStartRecordTime;
            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                var curve = labObjCurve.curves[i];
                // Only curves with data source "Attribution" are sampled; other curves are left
                // untouched by recording.
                if (curve.strDataSourceType != "Attribution")
                {
                    continue;
                }

                LabObjectCurve.Curve.CurveData data = new LabObjectCurve.Curve.CurveData();
                // An X named "Time" records phy_gao_075.instance.startTime; any other name is
                // looked up in LabProgram.BLs, and a name that is not found gives -1 and records
                // 0.
                if (curve.strNameX == "Time")
                {
                    data.fDataX = phy_gao_075.instance.startTime;
                }
                else
                {
                    int n = LabProgram.NameToIndex(curve.strNameX);
                    if (n == -1)
                    {
                        data.fDataX = 0;
                    }
                    else
                    {
                        // Text that is not a number records 0.
                        float.TryParse(LabProgram.BLs[n].strValue, out data.fDataX);
                    }
                }
                // An X that is not "Time" still records the Y value from the ball's height: (ball
                // y - 0.25) * 100, so a ball at y 1.25 records 100.
                if (curve.strNameY == "Time")
                {
                    data.fDataY = fRecordTime;
                }
                else
                {
                    data.fDataY = (phy_gao_075.instance.ball.position.y - 0.25f) * 100f;
                }
                data.fTime = fRecordTime;
                curve.curveDatas.Add(data);

                // Drawing here is incremental: each sample adds at most one dot and one segment,
                // instead of rebuilding the whole curve as ReFreshCurveBL does.
                GameObject g;
                // 第一个点
                if (curve.curveDatas.Count == 1)
                {
                    float px0 = curve.curveDatas[0].fDataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                    float py0 = curve.curveDatas[0].fDataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                    if (curve.strDrawType.Contains("Points") && curve.isShow)
                    {
                        g = Instantiate(gmePanelBaseDot);
                        g.SetActive(true);
                        g.name = "BL_" + curve.strShowName + "_" + 0;
                        g.transform.SetParent(gmePanelBody.transform);
                        g.transform.localScale = new Vector3(1, 1, 1);
                        g.transform.localRotation = Quaternion.identity;
                        g.transform.Rotate(0, 0, 45);
                        g.GetComponent<Image>().color = curve.colFront;
                        g.GetComponent<RectTransform>().anchoredPosition = new Vector2(px0, py0);
                        g.GetComponent<RectTransform>().localPosition = new Vector3(g.GetComponent<RectTransform>().localPosition.x, g.GetComponent<RectTransform>().localPosition.y, 0);
                    }
                }

                if (curve.curveDatas.Count <= 1)
                {
                    continue;
                }

                // The segment runs from the previous sample (count - 2) to the new one (count -
                // 1), both mapped to panel pixels with the same formula as the full redraw.
                int count = curve.curveDatas.Count;
                float px1 = curve.curveDatas[count - 2].fDataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                float py1 = curve.curveDatas[count - 2].fDataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                float px2 = curve.curveDatas[count - 1].fDataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                float py2 = curve.curveDatas[count - 1].fDataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                float w = gmePanelBody.GetComponent<RectTransform>().rect.width;
                float h = gmePanelBody.GetComponent<RectTransform>().rect.height;

                // 两点都在显示区域外时不绘制
                if ((px1 < -w / 2 && px2 < -w / 2) || (px1 > w / 2 && px2 > w / 2) || (py1 < -h / 2 && py2 < -h / 2) || (py1 > h / 2 && py2 > h / 2))
                {
                    continue;
                }

                // The dot is rotated 45 degrees, so a square template image shows as a diamond,
                // and z is reset to 0 after placing.
                if (curve.strDrawType.Contains("Points") && curve.isShow) // 点
                {
                    g = Instantiate(gmePanelBaseDot);
                    g.SetActive(true);
                    g.name = "BL_" + curve.strShowName + "_" + 0;
                    g.transform.SetParent(gmePanelBody.transform);
                    g.transform.localScale = new Vector3(1, 1, 1);
                    g.transform.localRotation = Quaternion.identity;
                    g.transform.Rotate(0, 0, 45);
                    g.GetComponent<Image>().color = curve.colFront;
                    g.GetComponent<RectTransform>().anchoredPosition = new Vector2(px2, py2);
                    g.GetComponent<RectTransform>().localPosition = new Vector3(g.GetComponent<RectTransform>().localPosition.x, g.GetComponent<RectTransform>().localPosition.y, 0);
                }

                // A segment is one stretched image: length is the distance between the points,
                // thickness 1.3, rotated by the vector's angle and placed at the midpoint; for dx
                // 30 and dy 40 it is 50 long.
                if (curve.strDrawType.Contains("Lines") && curve.isShow) // 连线
                {
                    g = Instantiate(gmePanelBaseLine);
                    g.SetActive(true);
                    g.name = "CloseRod_" + curve.strShowName + "_" + count;
                    g.transform.SetParent(gmePanelBody.transform);
                    g.transform.localScale = new Vector3(1, 1, 1);
                    float dx = px2 - px1;
                    float dy = py2 - py1;
                    float rad = Math3D.XYToRad(dx, dy);
                    g.GetComponent<RectTransform>().sizeDelta = new Vector2(Mathf.Sqrt(dx * dx + dy * dy), 1.3f);
                    g.transform.localRotation = Quaternion.identity;
                    g.transform.Rotate(0, 0, rad * Mathf.Rad2Deg);
                    g.GetComponent<Image>().color = curve.colFront;
                    g.GetComponent<RectTransform>().anchoredPosition = new Vector2((px2 + px1) * 0.5f, (py2 + py1) * 0.5f);
                    g.GetComponent<RectTransform>().localPosition = new Vector3(g.GetComponent<RectTransform>().localPosition.x, g.GetComponent<RectTransform>().localPosition.y, 0);
                }
            }
        }

        // 窗口大小变化时重新绘制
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
            return;
        }

        if (isToggleChanged)
        {
            ReFreshGrid();
            ReFreshCurveList();
            ReFreshCurveTable();
            ReFreshCurveBL();
            isToggleChanged = false;
        }
    }

    // **************************************************************************
    // 移动坐标系
    bool isDraging = false;

    /// <summary>
    /// Stores the offset between the center and the mouse, scaled into panel units through
    /// lossyScale, so the drag keeps the grid fixed under the cursor; with center 0, mouse x 300
    /// and scale 1 the offset is -300.
    /// </summary>
    public void OnCoordinatePanelDown()
    {
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = gameObject;
        relativeX = centerX - Input.mousePosition.x / transform.lossyScale.x;
        relativeY = centerY - Input.mousePosition.y / transform.lossyScale.y;
    }

    /// <summary>
    /// Continuing the example above, a mouse at x 350 moves the center to 50. The legend is not
    /// rebuilt here because its placement does not depend on the center.
    /// </summary>
    public void OnCoordinatePanelDrag()
    {
        isDraging = true;

        centerX = Input.mousePosition.x / transform.lossyScale.x + relativeX;
        centerY = Input.mousePosition.y / transform.lossyScale.y + relativeY;

        labObjCurve.fCenterX = centerX;
        labObjCurve.fCenterY = centerY;
        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }

    // **************************************************************************
    // 调整网格比例
    public void OnScalePixelXPanelDown()
    {
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = gameObject;
        relativeX = Input.mousePosition.x / transform.lossyScale.x;
        fOldScalePixelX = labObjCurve.fScalePixelX;
    }

    /// <summary>
    /// Mouse travel is added to the pixel scale captured at press time; pressed at 200 with scale
    /// 50, a mouse at 170 gives 20, and one at 150 gives 0, which is clamped to 10.
    /// </summary>
    public void OnScalePixelXPanelDrag()
    {
        float nowX = Input.mousePosition.x / transform.lossyScale.x;
        labObjCurve.fScalePixelX = fOldScalePixelX + (nowX - relativeX);
        // The 10-pixel floor keeps a grid unit from shrinking to zero or below, where the grid
        // loops in ReFreshGrid would need huge or unbounded numbers of steps.
        if (labObjCurve.fScalePixelX < 10)
        {
            labObjCurve.fScalePixelX = 10;
        }
        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }

    /// <summary>
    /// Same scheme as OnScalePixelXPanelDown, applied to the vertical pixel scale.
    /// </summary>
    public void OnScalePixelYPanelDown()
    {
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = gameObject;
        relativeY = Input.mousePosition.y / transform.lossyScale.y;
        fOldScalePixelY = labObjCurve.fScalePixelY;
    }

    /// <summary>
    /// Same as OnScalePixelXPanelDrag for Y, including the 10-pixel floor.
    /// </summary>
    public void OnScalePixelYPanelDrag()
    {
        float nowY = Input.mousePosition.y / transform.lossyScale.y;
        labObjCurve.fScalePixelY = fOldScalePixelY + (nowY - relativeY);
        if (labObjCurve.fScalePixelY < 10)
        {
            labObjCurve.fScalePixelY = 10;
        }
        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }

    // **************************************************************************
    // 设置
    public void OnToggleDown()
    {
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = gameObject;
    }

    /// <summary>
    /// Maps the j-th IsShow_ child of the body to curves[j], so it relies on toggles sitting under
    /// gmePanelBody in curve order; AddIsShowToggle creates them in that order and SetParent
    /// appends each as the last child.
    /// </summary>
    public void OnIsShowToggleChanged()
    {
        int j = 0;
        foreach (Transform g in gmePanelBody.transform)
        {
            if (g.gameObject.name.StartsWith("IsShow_"))
            {
                labObjCurve.curves[j].isShow = g.gameObject.GetComponent<Toggle>().isOn;
                j++;
            }
        }

        isToggleChanged = true;
    }

    // **************************************************************************
    // 刷新表格
    private void ReFreshCurveTable()
    {
        // Children are removed from the last index down, because DestroyImmediate shifts the
        // indices of later children at once.
        for (int j = gmePanelBody.transform.childCount - 1; j >= 0; j--)
        {
            if (gmePanelBody.transform.GetChild(j).gameObject.name.StartsWith("TableDot_"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(j).gameObject);
            }
        }
        for (int j = gmePanelBody.transform.childCount - 1; j >= 0; j--)
        {
            if (gmePanelBody.transform.GetChild(j).gameObject.name.StartsWith("TableLine_"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(j).gameObject);
            }
        }

        GameObject g;
        // Table dots are drawn only for curves that are shown and of Attribution type, one dot per
        // stored sample.
        for (int i = 0; i < labObjCurve.curves.Count; i++)
        {
            if (!labObjCurve.curves[i].isShow)
            {
                continue;
            }
            if (labObjCurve.curves[i].strDataSourceType != "Attribution")
            {
                continue;
            }
            for (int j = 0; j < labObjCurve.curves[i].curveDatas.Count; j++)
            {
                float px = labObjCurve.curves[i].curveDatas[j].fDataX;
                float py = labObjCurve.curves[i].curveDatas[j].fDataY;
                g = Instantiate(gmePanelBaseDot);
                // 负值不显示
                g.SetActive(!(px < 0 || py < 0));
                px = px * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                py = py * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                g.name = "TableDot_" + labObjCurve.curves[i].strShowName + "_" + j;
                g.transform.SetParent(gmePanelBody.transform);
                g.transform.localScale = new Vector3(1, 1, 1);
                g.transform.Rotate(0, 0, 45);
                g.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                g.GetComponent<RectTransform>().anchoredPosition = new Vector2(px, py);
            }
        }
    }

    // **************************************************************************
    // 绘制曲线
    private void ReFreshCurveBL()
    {
        GameObject g;
        // Removes the dots (BL_) and segments (CloseRod_) from earlier draws, including the ones
        // Update added during recording, before rebuilding them all.
        for (int j = gmePanelBody.transform.childCount - 1; j >= 0; j--)
        {
            string strName = gmePanelBody.transform.GetChild(j).gameObject.name;
            if (strName.StartsWith("CloseRod_") || strName.StartsWith("BL_"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(j).gameObject);
            }
        }

        for (int i = 0; i < labObjCurve.curves.Count; i++)
        {
            var curve = labObjCurve.curves[i];
            if (!curve.isShow)
            {
                continue;
            }
            if (curve.strDataSourceType != "Attribution")
            {
                continue;
            }
            // A curve missing either axis name is skipped; Update's sampling does not check this.
            if (curve.strNameX == "" || curve.strNameY == "")
            {
                continue;
            }

            float w = gmePanelBody.GetComponent<RectTransform>().rect.width;
            float h = gmePanelBody.GetComponent<RectTransform>().rect.height;
            float px1 = 0;
            float py1 = 0;
            // Starting the previous point at the first sample makes the first iteration compare a
            // point with itself; the j > 0 check below then prevents a zero-length line.
            if (curve.curveDatas.Count > 0)
            {
                px1 = curve.curveDatas[0].fDataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                py1 = curve.curveDatas[0].fDataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
            }

            for (int j = 0; j < curve.curveDatas.Count; j++)
            {
                // 数据绘制坐标
                float px2 = curve.curveDatas[j].fDataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                float py2 = curve.curveDatas[j].fDataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                // Dots are drawn for every sample, even ones outside the body; only segments are
                // culled.
                if (curve.strDrawType.Contains("Points")) // 点
                {
                    g = Instantiate(gmePanelBaseDot);
                    g.SetActive(true);
                    g.name = "BL_" + curve.strShowName + "_" + j;
                    g.transform.SetParent(gmePanelBody.transform);
                    g.transform.localScale = new Vector3(1, 1, 1);
                    g.transform.Rotate(0, 0, 45);
                    g.GetComponent<Image>().color = curve.colFront;
                    g.GetComponent<RectTransform>().anchoredPosition = new Vector2(px2, py2);
                }

                // True only when both ends are past the same edge, so a segment crossing the
                // visible area is still drawn even if both ends are off-screen.
                bool isOutside = (px1 < -w / 2 && px2 < -w / 2) || (px1 > w / 2 && px2 > w / 2) || (py1 < -h / 2 && py2 < -h / 2) || (py1 > h / 2 && py2 > h / 2);
                if (!isOutside && j > 0 && curve.strDrawType.Contains("Lines")) // 连线
                {
                    g = Instantiate(gmePanelBaseLine);
                    g.SetActive(true);
                    g.name = "CloseRod_" + curve.strShowName + "_" + j;
                    g.transform.SetParent(gmePanelBody.transform);
                    g.transform.localScale = new Vector3(1, 1, 1);
                    float dx = px2 - px1;
                    float dy = py2 - py1;
                    float lineLength = Mathf.Sqrt(dx * dx + dy * dy);
                    float rad = Math3D.XYToRad(dx, dy);
                    g.transform.rotation = Quaternion.identity;
                    g.transform.Rotate(0, 0, rad * Mathf.Rad2Deg);
                    g.GetComponent<Image>().color = curve.colFront;
                    g.GetComponent<RectTransform>().sizeDelta = new Vector2(lineLength, 1.3f);
                    g.GetComponent<RectTransform>().anchoredPosition = new Vector2((px2 + px1) * 0.5f, (py2 + py1) * 0.5f);
                }

                // The current point becomes the start of the next segment, so each segment joins
                // consecutive samples.
                px1 = px2;
                py1 = py2;
            }
        }
    }

    // **************************************************************************
    // 绘制曲线列表
    private void ReFreshCurveList()
    {
        // Old legend toggles are destroyed first, so the legend always has exactly one toggle per
        // curve after each rebuild.
        for (int i = gmePanelBody.transform.childCount - 1; i >= 0; i--)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("IsShow_"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
            }
        }

        GameObject g;
        // An unrecognised strShowWhere value leaves the legend empty.
        if (labObjCurve.strShowWhere == "TopLeft")
        {
            for (int j = 0; j < labObjCurve.curves.Count; j++)
            {
                // Top-left rows start 10 pixels down and step 15 pixels per curve.
                AddIsShowToggle(j, new Vector2(4, -10 - 15 * j));
            }
        }
        else if (labObjCurve.strShowWhere == "TopRight")
        {
            // Right-aligned layouts first create every toggle to measure the widest label, then
            // place the whole column by that width.
            float widthMax = 0;
            for (int j = 0; j < labObjCurve.curves.Count; j++)
            {
                g = AddIsShowToggle(j, new Vector2(4, 0));
                float x = Lab3D.GetChildGameObjectByName(g, "Text").GetComponent<Text>().preferredWidth;
                if (x > widthMax)
                {
                    widthMax = x;
                }
            }

            int n = 0;
            for (int i = 0; i < gmePanelBody.transform.childCount; i++)
            {
                GameObject gme = gmePanelBody.transform.GetChild(i).gameObject;
                if (!gme.name.StartsWith("IsShow_"))
                {
                    continue;
                }
                // With oldWidth 300 and a widest label of 100, x is 300 - 100 * 0.6 * 1.2 - 20 =
                // 208; the label child (index 1) is then scaled by 0.6 with font size 28.
                gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(oldWidth - widthMax * 0.6f * 1.2f - 20, -10 - 15 * n);
                gme.transform.GetChild(1).localScale = new Vector3(0.6f, 0.6f, 0.6f);
                gme.transform.GetChild(1).GetComponent<Text>().fontSize = 28;
                n++;
            }
        }
        else if (labObjCurve.strShowWhere == "BottomLeft")
        {
            for (int j = 0; j < labObjCurve.curves.Count; j++)
            {
                // Bottom-left rows start 10 pixels above -oldHeight and step 15 pixels upward per
                // curve.
                AddIsShowToggle(j, new Vector2(4, -oldHeight + 10 + 15 * j));
            }
        }
        else if (labObjCurve.strShowWhere == "BottomRight")
        {
            float widthMax = 0;
            for (int j = 0; j < labObjCurve.curves.Count; j++)
            {
                g = AddIsShowToggle(j, new Vector2(4, 0));
                float x = Lab3D.GetChildGameObjectByName(g, "Text").GetComponent<Text>().preferredWidth;
                if (x > widthMax)
                {
                    widthMax = x;
                }
            }

            int n = 0;
            for (int i = 0; i < gmePanelBody.transform.childCount; i++)
            {
                GameObject gme = gmePanelBody.transform.GetChild(i).gameObject;
                if (!gme.name.StartsWith("IsShow_"))
                {
                    continue;
                }
                // Bottom-right uses an 18-pixel margin and, unlike top-right, leaves the label
                // scale and font size unchanged.
                gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(oldWidth - widthMax * 0.6f * 1.2f - 18, -oldHeight + 10 + 15 * n);
                n++;
            }
        }
    }

    /// <summary>
    /// Clones the hidden template toggle next to the template, labels it with the curve's name and
    /// colour, and sets its state from isShow; the name prefix IsShow_ is how later code finds it.
    /// </summary>
    private GameObject AddIsShowToggle(int index, Vector2 position)
    {
        GameObject g = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
        g.SetActive(true);
        g.name = "IsShow_" + labObjCurve.curves[index].strShowName;
        g.transform.SetParent(gmeToggleIsShow.transform.parent);
        g.transform.localScale = gmeToggleIsShow.transform.localScale;
        g.GetComponent<RectTransform>().anchoredPosition = position;
        Lab3D.GetChildGameObjectByName(g, "Text").GetComponent<Text>().text = labObjCurve.curves[index].strShowName;
        Lab3D.GetChildGameObjectByName(g, "Text").GetComponent<Text>().color = labObjCurve.curves[index].colFront;
        g.GetComponent<Toggle>().isOn = labObjCurve.curves[index].isShow;
        return g;
    }

    /// <summary>
    /// Takes the record out of the shared list registered in Awake.
    /// </summary>
    private void OnDestroy()
    {
        Lab3D.labObjs.Remove(labObjCurve);
    }

    // **************************************************************************
    // 记录和回放图像

    public void OnButtonRecordClick()
    {
        // A second press while recording is ignored.
        if (labObjCurve.iRecordState == RECORD_START)
        {
            return;
        }

        gmeButtonSetting.GetComponent<Button>().interactable = false;
        gmeButtonRecord.GetComponent<Button>().interactable = false;
        gmeButtonPause.GetComponent<Button>().interactable = true;
        gmeButtonStop.GetComponent<Button>().interactable = true;

        // A fresh start from READY discards the old samples of Attribution curves and clears their
        // drawing; resuming from PAUSE keeps the samples.
        if (labObjCurve.iRecordState == RECORD_READY)
        {
            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                if (labObjCurve.curves[i].strDataSourceType == "Attribution")
                {
                    labObjCurve.curves[i].curveDatas.Clear();
                }
            }
            ReFreshCurveBL();

            labObjCurve.iRecordState = RECORD_START;
            // fRecordTime here is always 0, since it subtracts the start time just set.
            fStartRecordTime = Time.time;
            fRecordTime = Time.time - fStartRecordTime;
        }
        else if (labObjCurve.iRecordState == RECORD_PAUSE)
        {
            labObjCurve.iRecordState = RECORD_START;
            float t = Time.time - fPauseRecordTime;
            fStartRecordTime += t;
        }
    }

    /// <summary>
    /// Axis colours and names come from labObjCurve, and the two scale handles sit one grid unit
    /// from the center along each axis.
    /// </summary>
    private void ReFreshGrid()
    {
        gmePanelX.GetComponent<Image>().color = labObjCurve.colFront;
        gmePanelXCross.GetComponent<Image>().color = labObjCurve.colFront;
        gmePixelScaleX.GetComponent<Image>().color = labObjCurve.colFront;
        textX.color = labObjCurve.colFront;//x轴名称颜色
        textX.text = labObjCurve.strX;//x轴名称
        gmePanelY.GetComponent<Image>().color = labObjCurve.colFront;
        gmePanelYCross.GetComponent<Image>().color = labObjCurve.colFront;
        gmePixelScaleY.GetComponent<Image>().color = labObjCurve.colFront;
        textY.color = labObjCurve.colFront;//y轴名称颜色
        textY.text = labObjCurve.strY;//y轴名称

        // 像素比例尺
        gmePixelScaleX.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX + labObjCurve.fScalePixelX, centerY);
        gmePixelScaleY.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX, centerY + labObjCurve.fScalePixelY);

        int i;
        string strName;
        // Earlier grid lines, dots and axis numbers are found only by their name prefixes, so new
        // grid objects must keep these prefixes to be removed on the next redraw.
        for (i = gmePanelX.transform.childCount - 1; i >= 0; i--)
        {
            strName = gmePanelX.transform.GetChild(i).gameObject.name;
            if (strName.StartsWith("Grid_") || strName.StartsWith("GridDot_") || strName.StartsWith("LineXNumber_"))
            {
                DestroyImmediate(gmePanelX.transform.GetChild(i).gameObject);
            }
        }
        for (i = gmePanelY.transform.childCount - 1; i >= 0; i--)
        {
            strName = gmePanelY.transform.GetChild(i).gameObject.name;
            if (strName.StartsWith("LineYNumber_") || strName.StartsWith("Grid_") || strName.StartsWith("GridDot_"))
            {
                DestroyImmediate(gmePanelY.transform.GetChild(i).gameObject);
            }
        }

        // Layout uses the cached body size from Start or the last resize, not the live rect.
        float w = oldWidth;
        float h = oldHeight;
        GameObject g;

        /*  Y方向：横向格线和Y轴数字  */
        bool isFirst = true;
        // The first index is the lowest line at or above the bottom edge, truncated toward zero,
        // and the loop runs while the line is within the top edge; for h 200, centerY 0 and a
        // 50-pixel unit, i runs from -2 to 2.
        for (i = (int)((-centerY - h / 2) / labObjCurve.fScalePixelY); h / 2 + centerY + labObjCurve.fScalePixelY * i <= h; i++)
        {
            // Sub lines normally go above each major line, so the lowest index also gets nine
            // below it to fill the gap under the first major line.
            if (isFirst)
            {
                isFirst = false;
                if (labObjCurve.isShowSubGrid)
                {
                    for (int j = 1; j <= 9; j++)
                    {
                        AddGridLine(gmePanelXSub, "Grid_" + i, new Vector3(1, 0.3f, 1), 0.125f, new Vector2(0, labObjCurve.fScalePixelY * i - labObjCurve.fScalePixelY / 10 * j), new Vector2(w, 1));
                    }
                }
            }

            // Without the full grid, every line except the axis (i 0) and i 1 is replaced by a
            // single dot near the axis; with the grid, each non-axis index gets a major line plus
            // nine optional sub lines above it.
            if (i != 0 && !labObjCurve.isShowGrid)
            {
                if (i != 1)
                {
                    g = Instantiate(gmePanelXSubDot, Vector3.zero, gmePanelXSub.transform.rotation);
                    g.name = "GridDot_" + i;
                    g.SetActive(true);
                    g.transform.SetParent(gmePanelXSub.transform.parent);
                    g.transform.localScale = new Vector3(1, 1, 1);
                    g.GetComponent<Image>().color = labObjCurve.colFront;
                    g.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX + 1, labObjCurve.fScalePixelY * i);
                }
            }
            else
            {
                if (i != 0)
                {
                    AddGridLine(gmePanelXSub, "Grid_" + i, new Vector3(1, 1, 1), 0.25f, new Vector2(0, labObjCurve.fScalePixelY * i), new Vector2(w, 1));
                }
                if (labObjCurve.isShowSubGrid)
                {
                    for (int j = 1; j <= 9; j++)
                    {
                        AddGridLine(gmePanelXSub, "Grid_" + i, new Vector3(1, 0.3f, 1), 0.125f, new Vector2(0, labObjCurve.fScalePixelY * i + labObjCurve.fScalePixelY / 10 * j), new Vector2(w, 1));
                    }
                }
            }

            // Y numbers are placed for every index, 0 included, and show i times the value per
            // unit; with fScaleY 0.5 the line at i 4 is labelled 2.
            g = Instantiate(textYNumber.gameObject, Vector3.zero, gmePanelXSub.transform.rotation);
            g.SetActive(true);
            g.name = "LineYNumber_" + i;
            g.transform.SetParent(textYNumber.transform.parent);
            g.transform.localScale = new Vector3(0.5f, 0.5f, 1);
            g.GetComponent<RectTransform>().anchoredPosition = new Vector2(-4, -h / 2 - 9 + centerY + labObjCurve.fScalePixelY * i);
            g.GetComponent<Text>().color = labObjCurve.colFront;
            g.GetComponent<Text>().text = (i * labObjCurve.fScaleY).ToString();
        }

        /*  X方向：纵向格线和X轴数字  */
        isFirst = true;
        // Same range rule as the Y loop, using the width and the horizontal center.
        for (i = (int)((-centerX - w / 2) / labObjCurve.fScalePixelX); w / 2 + centerX + labObjCurve.fScalePixelX * i <= w; i++)
        {
            if (isFirst)
            {
                isFirst = false;
                if (labObjCurve.isShowSubGrid)
                {
                    for (int j = 1; j <= 9; j++)
                    {
                        AddGridLine(gmePanelYSub, "Grid_" + i, new Vector3(0.3f, 1, 1), 0.125f, new Vector2(labObjCurve.fScalePixelX * i - labObjCurve.fScalePixelX / 10 * j, 0), new Vector2(1, h));
                    }
                }
            }

            if (i != 0 && !labObjCurve.isShowGrid)
            {
                if (i != 1)
                {
                    g = Instantiate(gmePanelYSubDot, Vector3.zero, gmePanelYSub.transform.rotation);
                    g.name = "GridDot_" + i;
                    g.SetActive(true);
                    g.transform.SetParent(gmePanelYSub.transform.parent);
                    g.transform.localScale = new Vector3(1, 1, 1);
                    g.GetComponent<Image>().color = labObjCurve.colFront;
                    g.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * i, centerY + 1);
                }
            }
            else
            {
                if (i != 0)
                {
                    AddGridLine(gmePanelYSub, "Grid_" + i, new Vector3(1, 1, 1), 0.25f, new Vector2(labObjCurve.fScalePixelX * i, 0), new Vector2(1, h));
                }
                if (labObjCurve.isShowSubGrid)
                {
                    for (int j = 1; j <= 9; j++)
                    {
                        AddGridLine(gmePanelYSub, "Grid_" + i, new Vector3(0.3f, 1, 1), 0.125f, new Vector2(labObjCurve.fScalePixelX * i + labObjCurve.fScalePixelX / 10 * j, 0), new Vector2(1, h));
                    }
                }
            }

            // The X axis skips the label at 0, so the origin shows only the Y axis's 0.
            if (i != 0)
            {
                g = Instantiate(textXNumber.gameObject, Vector3.zero, gmePanelYSub.transform.rotation);
                g.SetActive(true);
                g.name = "LineXNumber_" + i;
                g.transform.SetParent(textXNumber.transform.parent);
                g.transform.localScale = new Vector3(0.5f, 0.5f, 1);
                g.GetComponent<RectTransform>().anchoredPosition = new Vector2(-w / 2 + centerX + labObjCurve.fScalePixelX * i, -4);
                g.GetComponent<Text>().color = labObjCurve.colFront;
                g.GetComponent<Text>().text = (i * labObjCurve.fScaleX).ToString();
            }
        }
    }

    /// <summary>
    /// Clones a template line beside it; the alpha given replaces the front colour's alpha, 0.25
    /// for major lines and 0.125 for sub lines, and the 0.3 scale passed for sub lines makes them
    /// thinner.
    /// </summary>
    private void AddGridLine(GameObject gmeBase, string strName, Vector3 scale, float alpha, Vector2 position, Vector2 size)
    {
        GameObject g = Instantiate(gmeBase, Vector3.zero, gmeBase.transform.rotation);
        g.name = strName;
        g.SetActive(true);
        g.transform.SetParent(gmeBase.transform.parent);
        g.transform.localScale = scale;
        g.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, alpha);
        g.GetComponent<RectTransform>().anchoredPosition = position;
        g.GetComponent<RectTransform>().sizeDelta = size;
    }

    /// <summary>
    /// Toggles between START and PAUSE and swaps the button text to match; in READY it changes only
    /// the button states.
    /// </summary>
    public void OnButtonPauseClick()
    {
        gmeButtonRecord.GetComponent<Button>().interactable = false;
        gmeButtonPause.GetComponent<Button>().interactable = true;
        gmeButtonStop.GetComponent<Button>().interactable = true;

        if (labObjCurve.iRecordState == RECORD_START)
        {
            textButtonPause.text = "继续";
            labObjCurve.iRecordState = RECORD_PAUSE;
            fPauseRecordTime = Time.time;
        }
        else if (labObjCurve.iRecordState == RECORD_PAUSE)
        {
            textButtonPause.text = "暂停";
            labObjCurve.iRecordState = RECORD_START;
            float t = Time.time - fPauseRecordTime;
            fStartRecordTime += t;
        }
    }

    /// <summary>
    /// Returns to READY but keeps the recorded samples, so the chart stays on screen until cleared
    /// or a new recording starts.
    /// </summary>
    public void OnButtonStopClick()
    {
        gmeButtonSetting.GetComponent<Button>().interactable = true;
        gmeButtonRecord.GetComponent<Button>().interactable = true;
        gmeButtonPause.GetComponent<Button>().interactable = false;
        gmeButtonStop.GetComponent<Button>().interactable = false;
        if (labObjCurve.iRecordState == RECORD_START || labObjCurve.iRecordState == RECORD_PAUSE)
        {
            labObjCurve.iRecordState = RECORD_READY;
        }
    }

    /// <summary>
    /// The loop body runs once and ends at break. It removes dots and segments and clears the data
    /// of every curve, of any source type, but leaves table dots in place until the next refresh.
    /// </summary>
    public void OnButtonClearClick()
    {
        while (true)
        {
            int i;
            for (i = gmePanelBody.transform.childCount - 1; i >= 0; i--)
            {
                if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("BL_"))
                {
                    DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                }
            }
            for (i = gmePanelBody.transform.childCount - 1; i >= 0; i--)
            {
                if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("CloseRod_"))
                {
                    DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                }
            }
            for (i = 0; i < labObjCurve.curves.Count; i++)
            {
                labObjCurve.curves[i].curveDatas.Clear();
            }
            break;
        }
    }

    /// <summary>
    /// Opens at most one settings panel under the object named Canvas, found by name prefix; the
    /// new panel gets this record and panel so it can edit them.
    /// </summary>
    public void OnButtonSettingClick()
    {
        while (true)
        {
            GameObject gme = GameObject.Find("Canvas");
            if (Lab3D.GetChildGameObjectStartsWith(gme, "PanelCurveObjectSetting_") != null)
            {
                break;
            }
            GameObject g = Instantiate(Resources.Load("MFC/PanelCurveObjectSetting_S"), Vector3.zero, Quaternion.identity) as GameObject;
            g.name = "PanelCurveObjectSetting_";
            g.transform.SetParent(gme.transform);
            // Scales by PanelFormScaleBase / PanelFormScale on all three axes and centers the
            // panel on the screen.
            g.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
            g.transform.position = new Vector3(Screen.width / 2, Screen.height / 2, 0);

            g.GetComponent<_PanelCurveObjectSetting_S>().labObjCurve = labObjCurve;
            g.GetComponent<_PanelCurveObjectSetting_S>().gmePanelCurveObject = gameObject;
            break;
        }
    }

    /// <summary>
    /// Runs the four redraws once in the same order as the other full refreshes: grid, legend,
    /// table dots, then curves.
    /// </summary>
    public void OnButtonRefreshClick()
    {
        while (true)
        {
            ReFreshGrid();
            ReFreshCurveList();
            ReFreshCurveTable();
            ReFreshCurveBL();
            break;
        }
    }
}
