/*
 * Draws a draggable, zoomable chart panel for a LabObjectCurve. Awake registers the curve model in
 * Lab3D.labObjs, Start sets the origin and runs a full redraw, and Update samples record-time
 * curves while recording and adds dots and segments as samples arrive. A full redraw runs four
 * passes: grid and tick labels, legend toggles, fitted points and line, then recorded points and
 * lines. Each pass first destroys the children it created before, finding them by name prefix. All
 * passes share the origin (centerX, centerY) and the pixels-per-unit scales, so the drag handlers
 * change these and redraw. The record, pause and stop buttons move iRecordState between 0 (idle),
 * 1 (recording) and 2 (paused).
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 曲线表控制针（组件）
/// </summary>
public class phy_gao_003_PanelCurveObject_S : MonoBehaviour {

    /// <summary>
    /// Assigned in Start, so it refers to the panel that started most recently, and it is null
    /// until some panel has started.
    /// </summary>
    public static phy_gao_003_PanelCurveObject_S instance;

    /// <summary>
    /// Parent of the drawn dots, lines and fit objects. Its rect size is the plotting area used to
    /// skip off-chart segments and to detect resizing in Update.
    /// </summary>
    public GameObject gmePanelBody;

    /// <summary>
    /// Axis images. Update pins gmePanelX to y = centerY and gmePanelY to x = centerX each frame,
    /// so the axes always cross at the origin.
    /// </summary>
    public GameObject gmePanelX;
    public GameObject gmePanelY;
    public GameObject gmePanelXCross;
    public GameObject gmePanelYCross;
    /// <summary>
    /// Templates cloned by ReFreshGrid for major and minor grid lines. Clones go under the
    /// template's own parent and are found again by the PanelXSub_/PanelYSub_ name prefixes.
    /// </summary>
    public GameObject gmePanelXSub;
    public GameObject gmePanelYSub;
    public GameObject gmePanelXSubDot;
    public GameObject gmePanelYSubDot;
    public Text textX;
    public Text textY;
    /// <summary>
    /// X轴坐标刻度上的数字
    /// </summary>
    public Text textXNumber;
    /// <summary>
    /// Y轴坐标刻度上的数字
    /// </summary>
    public Text textYNumber;
    /// <summary>
    /// Drag handles for the axis scales. ReFreshGrid places each one a single unit (fScalePixelX or
    /// fScalePixelY pixels) from the origin along its axis.
    /// </summary>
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

    /// <summary>
    /// Origin of the data axes in panel-local coordinates. A data value x is drawn at x *
    /// fScalePixelX / fScaleX + centerX, and likewise for y.
    /// </summary>
    public float centerX;
    public float centerY;
    /// <summary>
    /// Shared by two kinds of drag. While moving the chart it holds the origin minus the cursor
    /// position; while scaling it holds the cursor position at press time. Both are in screen
    /// pixels divided by lossyScale.
    /// </summary>
    public float relativeX;
    public float relativeY;
    /// <summary>
    /// Scale at the moment the handle was pressed, so a drag sets the scale to this value plus the
    /// cursor's travel instead of adding to it on every frame.
    /// </summary>
    float fOldScalePixelX;
    float fOldScalePixelY;

    /// <summary>
    /// Body size last seen. Update compares it with the current rect to detect a resize, and
    /// ReFreshGrid and ReFreshCurveList use it as the chart width and height.
    /// </summary>
    float oldWidth;
    float oldHeight;

    /// <summary>
    /// Model shared with Lab3D.labObjs and with the settings panel opened by OnButtonSettingClick.
    /// It holds the curves, their samples, scales, colours and record state.
    /// </summary>
    public LabObjectCurve labObjCurve;

    /// <summary>
    /// Keeps its default of 0 in this class. Because the test in Update is a strict '&gt;', a
    /// sample is taken on every frame in which the real-time clock has advanced.
    /// </summary>
    float fStepTimeForRecord;
    /// <summary>
    /// Value of Time.realtimeSinceStartup when the last sample was taken.
    /// </summary>
    float fOldTime;
    /// <summary>
    /// Elapsed recording time stamped on each sample; Update computes it as Lab3D.fTimeUpdate minus
    /// fStartRecordTime.
    /// </summary>
    float fRecordTime;
    /// <summary>
    /// Moved forward by the pause length on resume so paused time is not counted. For example,
    /// start at 10, pause at 15 and resume at 20: the start becomes 15, so one second later the
    /// elapsed time reads 6.
    /// </summary>
    float fStartRecordTime;
    float fPauseRecordTime;

    /// <summary>
    /// Set by the toggle callback and cleared by Update after a full redraw, which moves the redraw
    /// to the next frame.
    /// </summary>
    bool isToggleChanged;

    /// <summary>
    /// Fit flag per curve index, read by ReFreshCurveTable. The list holds ten entries, so a curve
    /// index or numNihe of 10 or more throws ArgumentOutOfRangeException.
    /// </summary>
    public List<bool> isNihes = new List<bool>(new bool[10]);//是拟合的
    /// <summary>
    /// Index into isNihes that OnButtonNiheCliak sets; this class does not assign it.
    /// </summary>
    public int numNihe;//第几次拟合图像

    public bool isActive;

    /// <summary>
    /// Recomputed in OnButtonNiheCliak from the body's child count right after a redraw.
    /// </summary>
    public int lineAndPointNums;//额外线段的个数
    public int lineAndPointNumsLater;

    bool isDraging;

    void Awake()
    {
        // The object is renamed before its name is copied into the model, and Start writes the
        // model's name back onto the object.
        this.gameObject.name = "Tab_Curve_";
        labObjCurve = new LabObjectCurve();
        labObjCurve.gmeObj = this.gameObject;
        labObjCurve.name = this.gameObject.name;

        // Model size is taken from this object's rect, not from gmePanelBody; the resize branch in
        // Update does the same.
        labObjCurve.fWidth = this.gameObject.GetComponent<RectTransform>().rect.width;
        labObjCurve.fHeight = this.gameObject.GetComponent<RectTransform>().rect.height;
        // Registered here and removed in OnDestroy, so the model stays in Lab3D.labObjs only while
        // this panel exists.
        Lab3D.labObjs.Add(labObjCurve);
        // Position is captured so that Start can reapply it, and Update keeps copying the current
        // position back every frame.
        labObjCurve.anchoredPosition = this.gameObject.GetComponent<RectTransform>().anchoredPosition;
    }
    
    public void Start()
    {
        // Later panels overwrite the static instance, so code that uses it reaches only the most
        // recently started panel.
        instance = this;
        // The panel always starts idle, whatever state the model held before.
        labObjCurve.iRecordState = 0;

        this.gameObject.GetComponent<RectTransform>().anchoredPosition = labObjCurve.anchoredPosition;
        labObjCurve.gmeObj.name = labObjCurve.name;

        // Captured before the first redraw, so ReFreshGrid and the legend have a size to use and
        // the first Update does not treat the body as resized.
        oldWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
        oldHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;

        // The working origin is offset 100 left and 60 down from the model's stored centre; for
        // example, fCenterX 0 gives centerX -100.
        centerX = labObjCurve.fCenterX - 100;
        centerY = labObjCurve.fCenterY - 60;
        // Clears all ten fit flags, so no fitted line is drawn until OnButtonNiheCliak sets one.
        for(int i = 0; i < 10; i++)
        {
            isNihes[i] = false;
        }
        OnButtonRefreshClick();
    }
	
	void Update() {
        // Writes the panel's position back to the model every frame, so moving the panel is
        // reflected in the model.
        labObjCurve.anchoredPosition = this.gameObject.GetComponent<RectTransform>().anchoredPosition;

        // Only the cross-axis coordinate is forced, so each axis keeps its own position along its
        // length and still passes through the origin.
        gmePanelX.GetComponent<RectTransform>().anchoredPosition = new Vector3(gmePanelX.GetComponent<RectTransform>().anchoredPosition.x, centerY);
        gmePanelY.GetComponent<RectTransform>().anchoredPosition = new Vector3(centerX, gmePanelY.GetComponent<RectTransform>().anchoredPosition.y);

        if (labObjCurve.iRecordState == 1)
        {
            // The sampling interval is measured on real time, so the number of samples does not
            // depend on Time.timeScale, while the timestamp comes from Lab3D.fTimeUpdate.
            if (Time.realtimeSinceStartup - fOldTime > fStepTimeForRecord)
            {
                fOldTime = Time.realtimeSinceStartup;
                fRecordTime = Lab3D.fTimeUpdate - fStartRecordTime;
                for (int i = 0; i < labObjCurve.curves.Count; i++)
                {
                    // Only curves whose source is record time are sampled live; other curves, such
                    // as fitted ones, are drawn by ReFreshCurveTable.
                    if (labObjCurve.curves[i].strDataSourceType != Lab3D.DataSourceType_RecordTime)
                    {
                        continue;
                    }
                    LabObjectCurve.Curve.CurveData data = new LabObjectCurve.Curve.CurveData();

                    // An empty variable name puts elapsed time on that axis, which gives a
                    // value-against-time plot.
                    if (labObjCurve.curves[i].strNameX == "")
                    {
                        data.fDataX = fRecordTime;
                    }
                    else
                    {
                        // A name that LabProgram cannot resolve (index -1) records 0 rather than
                        // failing.
                        int bl = LabProgram.NameToIndex(labObjCurve.curves[i].strNameX);//曲线中的X向bl对应的序号
                        if(bl == -1)
                        {
                            data.fDataX = 0;
                        }
                        else
                        {
                            // A stored value that is not a number in the current culture
                            // records 0.
                            float.TryParse(LabProgram.BLs[bl].strValue, out data.fDataX);
                        }
                    }

                    // Same rule as the X axis: an empty name means elapsed time, and an unknown
                    // name records 0.
                    if (labObjCurve.curves[i].strNameY == "")
                    {
                        data.fDataY = fRecordTime;
                    }
                    else
                    {
                        int bl = LabProgram.NameToIndex(labObjCurve.curves[i].strNameY);//曲线中的Y向bl对应的序号
                        if(bl == -1)
                        {
                            data.fDataY = 0;
                        }
                        else
                        {
                            float.TryParse(LabProgram.BLs[bl].strValue, out data.fDataY);
                        }
                    }
                    data.fTime = fRecordTime;
                    labObjCurve.curves[i].curveDatas.Add(data);

                    // The first sample has no partner for a segment, so only its dot is drawn.
                    if (labObjCurve.curves[i].curveDatas.Count == 1)
                    {
                        float x = labObjCurve.curves[i].curveDatas[0].fDataX;
                        float y = labObjCurve.curves[i].curveDatas[0].fDataY;
                        // Maps data to panel pixels. For example, a value of 2 with fScalePixelX
                        // 50, fScaleX 1 and centerX -100 lands at x = 0.
                        x = x * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                        y = y * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                        // The draw type is tested with Contains, so a curve can ask for dots,
                        // lines or both.
                        if (labObjCurve.curves[i].strDrawType.Contains(Lab3D.DrawType_Dot) && labObjCurve.curves[i].isShow)
                        {
                            GameObject gmeDot = Instantiate(gmePanelBaseDot);
                            gmeDot.SetActive(true);
                            gmeDot.name = "PanelBaseDot_" + labObjCurve.curves[i].strShowName + "_" + 0;
                            gmeDot.transform.SetParent(gmePanelBody.transform);
                            gmeDot.transform.localScale = new Vector3(1, 1, 1);
                            gmeDot.transform.localRotation = Quaternion.identity;
                            // Every dot is turned 45 degrees, so a square image shows as a
                            // diamond.
                            gmeDot.transform.Rotate(0, 0, 45);
                            gmeDot.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                            gmeDot.GetComponent<RectTransform>().anchoredPosition = new Vector3(x, y);
                        }
                    }
                    // From here on the newest two samples are joined, which needs at least two.
                    if (labObjCurve.curves[i].curveDatas.Count <= 1)
                    {
                        continue;
                    }

                    // Only the segment between the previous and the newest sample is added;
                    // earlier segments are already on screen.
                    int count = labObjCurve.curves[i].curveDatas.Count;
                    float x1 = labObjCurve.curves[i].curveDatas[count - 2].fDataX;
                    float y1 = labObjCurve.curves[i].curveDatas[count - 2].fDataY;
                    float x2 = labObjCurve.curves[i].curveDatas[count - 1].fDataX;
                    float y2 = labObjCurve.curves[i].curveDatas[count - 1].fDataY;
                    x1 = x1 * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                    y1 = y1 * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                    x2 = x2 * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                    y2 = y2 * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                    // The half-size bounds are used because the body's coordinates are centred.
                    float w = gmePanelBody.GetComponent<RectTransform>().rect.width;
                    float h = gmePanelBody.GetComponent<RectTransform>().rect.height;
                    //两点都在表外同一侧时不绘制
                    if (x1 < -w / 2 && x2 < -w / 2
                        || x1 > w / 2 && x2 > w / 2
                        || y1 < -h / 2 && y2 < -h / 2
                        || y1 > h / 2 && y2 > h / 2)
                    {
                        continue;
                    }

                    // Only the newest sample gets a dot here; the first sample's dot was added
                    // when the count was 1.
                    if (labObjCurve.curves[i].strDrawType.Contains(Lab3D.DrawType_Dot) && labObjCurve.curves[i].isShow)
                    {
                        GameObject gmeDot = Instantiate(gmePanelBaseDot);
                        gmeDot.SetActive(true);
                        // The numeric suffix is not unique. Cleanup in ReFreshCurveBL and
                        // OnButtonClearClick relies only on the PanelBaseDot_ prefix.
                        gmeDot.name = "PanelBaseDot_" + labObjCurve.curves[i].strShowName + "_" + 0;
                        gmeDot.transform.SetParent(gmePanelBody.transform);
                        gmeDot.transform.localScale = new Vector3(1, 1, 1);
                        gmeDot.transform.Rotate(0, 0, 45);
                        gmeDot.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                        gmeDot.GetComponent<RectTransform>().anchoredPosition = new Vector3(x2, y2);
                    }
                    if (labObjCurve.curves[i].strDrawType.Contains(Lab3D.DrawType_Line) && labObjCurve.curves[i].isShow)
                    {
                        GameObject gmeLine = Instantiate(gmePanelBaseLine);
                        gmeLine.SetActive(true);
                        gmeLine.name = "PanelBaseLine_" + labObjCurve.curves[i].strShowName + "_" + count;
                        gmeLine.transform.SetParent(gmePanelBody.transform);
                        gmeLine.transform.localScale = new Vector3(1, 1, 1);
                        float dx = x2 - x1;
                        float dy = y2 - y1;
                        // Segment length is the Euclidean distance; for example, dx 3 and dy 4
                        // give 5.
                        float length = Mathf.Sqrt(dx * dx + dy * dy);
                        float angle = Math3D.XYToRad(dx, dy);
                        // Each segment is an image 1.3 pixels high whose width is the distance
                        // between the two points. It is rotated by the direction angle, with
                        // radians converted to degrees by Mathf.Rad2Deg, and centred on the midpoint.
                        gmeLine.GetComponent<RectTransform>().sizeDelta = new Vector2(length, 1.3f);
                        // Rotate is relative to the current rotation, so the rotation is reset
                        // first to make the segment angle absolute.
                        gmeLine.transform.localRotation = Quaternion.identity;
                        gmeLine.transform.Rotate(0, 0, angle * Mathf.Rad2Deg);
                        gmeLine.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                        gmeLine.GetComponent<RectTransform>().anchoredPosition = new Vector3((x2 + x1) * 0.5f, (y2 + y1) * 0.5f);
                    }
                }
            }
        }

        // A size change of the body triggers a full redraw, because the grid extent, the legend
        // corners and the culling bounds all depend on it.
        if (oldWidth != gmePanelBody.GetComponent<RectTransform>().rect.width
            || oldHeight != gmePanelBody.GetComponent<RectTransform>().rect.height)
        {
            oldWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
            oldHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;
            // The model's centre is updated to the current origin here, alongside the new size.
            labObjCurve.fWidth = this.gameObject.GetComponent<RectTransform>().rect.width;
            labObjCurve.fHeight = this.gameObject.GetComponent<RectTransform>().rect.height;
            labObjCurve.fCenterX = centerX;
            labObjCurve.fCenterY = centerY;
            ReFreshGrid();
            ReFreshCurveList();
            ReFreshCurveTable();
            ReFreshCurveBL();
            // Returning skips the toggle check for this frame; a pending toggle flag stays set and
            // causes another full redraw on the next frame.
            return;
        }

        // Toggle changes are redrawn here rather than inside the callback, and the flag is cleared
        // only after the redraw.
        if (isToggleChanged)
        {
            ReFreshGrid();
            ReFreshCurveList();
            ReFreshCurveTable();
            ReFreshCurveBL();
            isToggleChanged = false;
        }
    }


    /// <summary>
    /// 坐标表鼠标按下
    /// </summary>
    public void OnCoordinatePanelDown()
    {
        // Marks this panel as the one that owns the current mouse press in Lab3D's shared input
        // state.
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = this.gameObject;
        // Screen pixels are divided by lossyScale to give panel-local units, and the offset keeps
        // the grabbed point under the cursor. For example, centerX -100, mouse x 300 and
        // lossyScale 2 give relativeX -250; moving the mouse to 320 sets centerX to 160 - 250 =
        // -90.
        relativeX = centerX - Input.mousePosition.x / this.transform.lossyScale.x;
        relativeY = centerY - Input.mousePosition.y / this.transform.lossyScale.y;

    }
    /// <summary>
    /// 坐标表鼠标拖拽
    /// </summary>
    public void OnCoordinatePanelDrag()
    {
        // The legend does not depend on the origin, so ReFreshCurveList is not called here.
        centerX = Input.mousePosition.x / this.transform.lossyScale.x + relativeX;
        centerY = Input.mousePosition.y / this.transform.lossyScale.y + relativeY;
        // The new origin is stored in the model as the drag moves.
        labObjCurve.fCenterX = centerX;
        labObjCurve.fCenterY = centerY;
        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();
        isDraging = true;
    }

    /// <summary>
    /// 缩放X单位像素的鼠标按下
    /// </summary>
    public void OnScalePixelXPanelDown()
    {
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = this.gameObject;
        // The cursor position at press time is the reference for the scale change in the matching
        // drag handler.
        relativeX = Input.mousePosition.x / this.transform.lossyScale.x;

        fOldScalePixelX = labObjCurve.fScalePixelX;
    }
    /// <summary>
    /// 缩放X单位像素的鼠标拖拽
    /// </summary>
    public void OnScalePixelXPanelDrag()
    {
        float newRelative = Input.mousePosition.x / this.transform.lossyScale.x;
        // One local unit of cursor travel changes the scale by one pixel per unit; for example, an
        // old scale of 50 with a 20-unit drag to the right gives 70.
        labObjCurve.fScalePixelX = fOldScalePixelX + (newRelative - relativeX);
        // Clamps the scale to at least 10 pixels per unit. ReFreshGrid divides by this value and
        // steps grid lines by it, so zero or negative values never reach it.
        if (labObjCurve.fScalePixelX < 10)
        {
            labObjCurve.fScalePixelX = 10;
        }
        ReFreshGrid();
        ReFreshCurveTable();
        // Logs the new X scale to the console on every drag frame.
        print(labObjCurve.fScalePixelX);
        ReFreshCurveBL();

    }
    /// <summary>
    /// 缩放Y单位像素的鼠标按下
    /// </summary>
    public void OnScalePixelYPanelDown()
    {
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = this.gameObject;
        // Same scheme as the X handle, using vertical cursor travel.
        relativeY = Input.mousePosition.y / this.transform.lossyScale.y;

        fOldScalePixelY = labObjCurve.fScalePixelY;
    }

    /// <summary>
    /// 缩放Y单位像素的鼠标拖拽
    /// </summary>
    public void OnScalePixelYPanelDrag()
    {
        float newRelative = Input.mousePosition.y / this.transform.lossyScale.y;
        // Upward drag enlarges the Y scale; the same 10-pixel floor applies.
        labObjCurve.fScalePixelY = fOldScalePixelY + (newRelative - relativeY);
        if (labObjCurve.fScalePixelY < 10)
        {
            labObjCurve.fScalePixelY = 10;
        }
        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }

    /// <summary>
    /// 显示或隐藏曲线的toggle鼠标按下
    /// </summary>
    public void OnToggleDown()
    {
        // Claims the mouse press for this panel so that other handlers in Lab3D can tell the click
        // belongs to this chart.
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = this.gameObject;
    }
    /// <summary>
    /// 显示或隐藏曲线的toggle选中值发生变化
    /// </summary>
    public void OnIsShowToggleChanged()
    {
        // Toggles are mapped to curves by their order among the body's children. This matches only
        // while ReFreshCurveList creates one toggle per curve, in curve order, and no other body
        // child starts with this prefix.
        int v = 0;
        foreach (Transform t in gmePanelBody.transform)
        {
            if (t.gameObject.name.StartsWith("Toggle_isShow_"))
            {
                labObjCurve.curves[v].isShow = t.gameObject.GetComponent<Toggle>().isOn;
                v++;
            }
        }
        // The redraw itself happens in Update on the next frame.
        isToggleChanged = true;
    }

    /// <summary>
    /// 重绘拟合的点和直线
    /// </summary>
    void ReFreshCurveTable()
    {
        // DestroyImmediate removes the child from the list at once, so the index steps back to
        // revisit the slot that the next child has moved into.
        for (int a = 0; a < gmePanelBody.transform.childCount; a++)
        {
            if (gmePanelBody.transform.GetChild(a).gameObject.name.StartsWith("PanelNiheDot_"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(a).gameObject);
                a--;
            }
        }
        for (int a = 0; a < gmePanelBody.transform.childCount; a++)
        {
            if (gmePanelBody.transform.GetChild(a).gameObject.name.StartsWith("PanelNiheLine_"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(a).gameObject);
                a--;
            }
        }
        for (int i = 0; i < labObjCurve.curves.Count; i++)
        {
            if (!labObjCurve.curves[i].isShow)
            {
                continue;
            }
            // Only curves whose source type is "Nihe" are drawn by this pass.
            if (labObjCurve.curves[i].strDataSourceType != "Nihe")
            {
                continue;
            }
            // Every stored point of a fit curve is drawn as a dot, whatever its draw type says.
            for (int a = 0; a < labObjCurve.curves[i].curveDatas.Count; a++)
            {
                float x = labObjCurve.curves[i].curveDatas[a].fDataX;
                float y = labObjCurve.curves[i].curveDatas[a].fDataY;
                x = x * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                y = y * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                GameObject gmeDot = Instantiate(gmePanelBaseDot);
                gmeDot.SetActive(true);
                gmeDot.name = "PanelNiheDot_" + labObjCurve.curves[i].strShowName + "_" + a;
                gmeDot.transform.SetParent(gmePanelBody.transform);
                gmeDot.transform.localScale = new Vector3(1, 1, 1);
                gmeDot.transform.localRotation = Quaternion.identity;
                gmeDot.transform.Rotate(0, 0, 45);
                gmeDot.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                gmeDot.GetComponent<RectTransform>().anchoredPosition = new Vector3(x, y);
            }

            // The fitted line is added only for curves whose fit flag is set.
            if (!isNihes[i])
            {
                continue;
            }

            //分成前后两组，各取平均值求直线
            int pointCount = phy_gao_003.instance.drawPointsCount[i];
            int first = 0;
            int last = 0;
            // Ascending scan that leaves last at the highest index among the first pointCount
            // samples whose Y value is positive.
            for (int a = 0; a < pointCount; a++)
            {
                if (labObjCurve.curves[i].curveDatas[a].fDataY > 0)
                {
                    last = a;
                }
            }
            // Descending scan, so the final assignment is the lowest positive-Y index. If no
            // sample is positive, first and last both stay 0.
            for (int a = pointCount - 1; a >= 0; a--)
            {
                if (labObjCurve.curves[i].curveDatas[a].fDataY > 0)
                {
                    first = a;
                }
            }
            int middle;
            // Rounds the midpoint up: first 0 and last 4 give middle 2, while first 0 and last 5
            // give middle 3.
            if ((last + first) % 2 == 0)
            {
                middle = (last + first) / 2;
            }
            else
            {
                middle = (last + first + 1) / 2;
            }

            float averageX1 = 0;
            float averageY1 = 0;
            int skip1 = 0;
            // The first group is the half-open range [first, middle). Samples with Y of 0 or less
            // are left out of the sums and counted in skip1.
            for (int a = first; a < middle; a++)
            {
                if (labObjCurve.curves[i].curveDatas[a].fDataY > 0)
                {
                    averageX1 += labObjCurve.curves[i].curveDatas[a].fDataX;
                    averageY1 += labObjCurve.curves[i].curveDatas[a].fDataY;
                }
                else
                {
                    skip1++;
                }
            }
            // Each average divides by the number of included samples; for example, first 0, middle
            // 3 and no skips give a divisor of 3.
            averageX1 /= middle - first - skip1;
            averageY1 /= middle - first - skip1;

            float averageX2 = 0;
            float averageY2 = 0;
            int skip2 = 0;
            // The second group runs from middle to last inclusive, hence the last + 1 in its
            // divisor.
            for (int a = middle; a <= last; a++)
            {
                if (labObjCurve.curves[i].curveDatas[a].fDataY > 0)
                {
                    averageX2 += labObjCurve.curves[i].curveDatas[a].fDataX;
                    averageY2 += labObjCurve.curves[i].curveDatas[a].fDataY;
                }
                else
                {
                    skip2++;
                }
            }
            averageX2 /= last + 1 - middle - skip2;
            averageY2 /= last + 1 - middle - skip2;

            // The line passes through both group averages; for example, (1, 2) and (4, 8) give
            // slope 2 and intercept 0.
            float slope = (averageY1 - averageY2) / (averageX1 - averageX2);
            float intercept = averageY2 - slope * averageX2;

            GameObject gmeLine = Instantiate(gmePanelBaseLine);
            gmeLine.SetActive(true);
            gmeLine.name = "PanelNiheLine_" + labObjCurve.curves[i].strShowName + "_" + 1;
            gmeLine.transform.SetParent(gmePanelBody.transform);
            gmeLine.transform.localScale = new Vector3(1, 1, 1);
            // The line is a fixed 1000-pixel segment centred on the anchor point chosen below.
            float length = 1000;
            // The angle is taken in pixel space because the X and Y scales can differ. For
            // example, slope 2 with X at 50 px/unit and Y at 25 px/unit gives direction (50, 50),
            // which is 45 degrees.
            float angle = Math3D.XYToRad(1 * labObjCurve.fScalePixelX / labObjCurve.fScaleX, slope * labObjCurve.fScalePixelY / labObjCurve.fScaleY);
            gmeLine.GetComponent<RectTransform>().sizeDelta = new Vector2(length, 1.3f);
            gmeLine.transform.localRotation = Quaternion.identity;
            gmeLine.transform.Rotate(0, 0, angle * Mathf.Rad2Deg);
            gmeLine.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
            // A centred pivot makes the rotation and the length extend evenly around the anchor
            // point.
            gmeLine.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
            // Anchors the line at a point it passes through: the Y intercept (0, intercept) when
            // that is non-negative, otherwise the X intercept (-intercept / slope, 0). For
            // example, intercept -2 and slope 2 anchor it one unit right of the origin.
            if (intercept >= 0)
            {
                gmeLine.GetComponent<RectTransform>().anchoredPosition = new Vector3(centerX, centerY + intercept * labObjCurve.fScalePixelY / labObjCurve.fScaleY);
            }
            else if (intercept < 0)
            {
                gmeLine.GetComponent<RectTransform>().anchoredPosition = new Vector3(centerX + -intercept / slope * labObjCurve.fScalePixelX / labObjCurve.fScaleX, centerY);
            }
        }
    }

    /// <summary>
    /// Rebuilds all recorded points and segments from stored data. This is needed after any change
    /// of origin, scale or visibility, since the live drawing in Update only appends.
    /// </summary>
    void ReFreshCurveBL()
    {
        for (int a = 0; a < gmePanelBody.transform.childCount; a++)
        {
            if (gmePanelBody.transform.GetChild(a).gameObject.name.StartsWith("PanelBaseLine_")
                || gmePanelBody.transform.GetChild(a).gameObject.name.StartsWith("PanelBaseDot_"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(a).gameObject);
                a--;
            }
        }
        for (int i = 0; i < labObjCurve.curves.Count; i++)
        {
            // A full redraw shows every visible record-time curve, including curves that use
            // elapsed time on an axis, since the cleanup above removes the parts drawn live in
            // Update.
            if (!labObjCurve.curves[i].isShow
                || labObjCurve.curves[i].strDataSourceType != Lab3D.DataSourceType_RecordTime)
            {
                continue;
            }
            float x;
            float y;
            float x1 = 0;
            float y1 = 0;
            // The body's half-size bounds are used to skip segments whose ends are both off the
            // chart on the same side.
            float w = gmePanelBody.GetComponent<RectTransform>().rect.width;
            float h = gmePanelBody.GetComponent<RectTransform>().rect.height;
            // The previous point starts at the first sample, so the segment test at index 0 sees a
            // zero-length pair and the a > 0 guard skips it.
            if (labObjCurve.curves[i].curveDatas.Count > 0)
            {
                x1 = labObjCurve.curves[i].curveDatas[0].fDataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                y1 = labObjCurve.curves[i].curveDatas[0].fDataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
            }
            for (int a = 0; a < labObjCurve.curves[i].curveDatas.Count; a++)
            {
                x = labObjCurve.curves[i].curveDatas[a].fDataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                y = labObjCurve.curves[i].curveDatas[a].fDataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                // Each sample gets its own dot, and the index is used as the name suffix.
                if (labObjCurve.curves[i].strDrawType.Contains(Lab3D.DrawType_Dot))
                {
                    GameObject gme = Instantiate(gmePanelBaseDot);
                    gme.SetActive(true);
                    gme.name = "PanelBaseDot_" + labObjCurve.curves[i].strShowName + "_" + (a);
                    gme.transform.SetParent(gmePanelBody.transform);
                    gme.transform.localScale = new Vector3(1, 1, 1);
                    gme.transform.Rotate(0, 0, 45);
                    gme.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                    gme.GetComponent<RectTransform>().anchoredPosition = new Vector3(x, y);
                }
                // A segment joins the previous and the current sample. It is skipped on the first
                // sample and when both ends lie beyond the same edge of the chart.
                if (a > 0
                    && !(x1 < -w / 2 && x < -w / 2
                        || x1 > w / 2 && x > w / 2
                        || y1 < -h / 2 && y < -h / 2
                        || y1 > h / 2 && y > h / 2)
                    && labObjCurve.curves[i].strDrawType.Contains(Lab3D.DrawType_Line))
                {
                    GameObject gme = Instantiate(gmePanelBaseLine);
                    gme.SetActive(true);
                    gme.name = "PanelBaseLine_" + labObjCurve.curves[i].strShowName + "_" + (a);
                    gme.transform.SetParent(gmePanelBody.transform);
                    gme.transform.localScale = new Vector3(1, 1, 1);
                    float dx = x - x1;
                    float dy = y - y1;
                    float length = Mathf.Sqrt(dx * dx + dy * dy);
                    float angle = Math3D.XYToRad(dx, dy);
                    // Here the world rotation is reset, not the local one, before the relative
                    // Rotate.
                    gme.transform.rotation = Quaternion.identity;
                    gme.transform.Rotate(0, 0, angle * Mathf.Rad2Deg);
                    gme.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                    gme.GetComponent<RectTransform>().sizeDelta = new Vector2(length, 1.3f);
                    gme.GetComponent<RectTransform>().anchoredPosition = new Vector3((x + x1) * 0.5f, (y + y1) * 0.5f);
                }
                // The previous point advances even when a segment was skipped, so the next segment
                // starts at the right sample.
                x1 = x;
                y1 = y;
            }
        }
    }



    void OnDestroy()
    {
        // Takes the model out of the global list that Awake added it to.
        Lab3D.labObjs.Remove(labObjCurve);
    }


    /// <summary>
    /// 重绘网格
    /// </summary>
    void ReFreshGrid()
    {
        // Both axes, their scale handles and their titles take the model's foreground colour and
        // axis names.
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
        // Handles sit one unit from the origin; for example, centerX -100 and fScalePixelX 50 put
        // the X handle at x = -50.
        gmePixelScaleX.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX + labObjCurve.fScalePixelX, centerY);
        gmePixelScaleY.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX, centerY + labObjCurve.fScalePixelY);

        // Removes the previous grid clones and labels by prefix. These loops find only clones
        // whose template parents are gmePanelX and gmePanelY.
        for (int a = 0; a < gmePanelX.transform.childCount; a++)
        {
            if (gmePanelX.transform.GetChild(a).gameObject.name.StartsWith("PanelXSub_")
                || gmePanelX.transform.GetChild(a).gameObject.name.StartsWith("PanelXSubDot_"))
            {
                DestroyImmediate(gmePanelX.transform.GetChild(a).gameObject);
                a--;
            }
        }
        for (int a = 0; a < gmePanelY.transform.childCount; a++)
        {
            if (gmePanelY.transform.GetChild(a).gameObject.name.StartsWith("TextYNumber_"))
            {
                DestroyImmediate(gmePanelY.transform.GetChild(a).gameObject);
                a--;
            }
        }
        for (int a = 0; a < gmePanelY.transform.childCount; a++)
        {
            if (gmePanelY.transform.GetChild(a).gameObject.name.StartsWith("PanelYSub_")
                || gmePanelY.transform.GetChild(a).gameObject.name.StartsWith("PanelYSubDot_"))
            {
                DestroyImmediate(gmePanelY.transform.GetChild(a).gameObject);
                a--;
            }
        }
        for (int a = 0; a < gmePanelX.transform.childCount; a++)
        {
            if (gmePanelX.transform.GetChild(a).gameObject.name.StartsWith("TextXNumber_"))
            {
                DestroyImmediate(gmePanelX.transform.GetChild(a).gameObject);
                a--;
            }
        }

        // The chart size comes from the last recorded body size, not from a fresh read of the
        // rect.
        float w = oldWidth;
        float h = oldHeight;

        //横向网格线和Y轴刻度
        bool isFirst = true;
        // First grid index, truncated toward zero. For example, h 200, centerY -60 and a Y scale
        // of 50 give (60 - 100) / 50 = -0.8, which becomes 0. The loop then continues while 40 +
        // 50 * n1 <= 200, covering n1 from 0 to 3.
        int n1 = (int)((-centerY - h / 2) / labObjCurve.fScalePixelY);
        while (h / 2 + centerY + labObjCurve.fScalePixelY * n1 <= h)
        {
            // The first index also gets nine minor lines below it, spaced a tenth of a unit apart,
            // to fill the gap under the lowest major line.
            if (isFirst)
            {
                isFirst = false;
                if (labObjCurve.isShowSubGrid)
                {
                    for (int j = 1; j <= 9; j++)
                    {
                        GameObject gmeSub = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        gmeSub.name = "PanelXSub_" + n1;
                        gmeSub.SetActive(true);
                        gmeSub.transform.SetParent(gmePanelXSub.transform.parent);
                        gmeSub.transform.localScale = new Vector3(1, 0.3f, 1);
                        gmeSub.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gmeSub.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * n1 - labObjCurve.fScalePixelY / 10 * j);
                        gmeSub.GetComponent<RectTransform>().sizeDelta = new Vector2(w, 1);
                    }
                }
            }
            // Index 0 is the X axis itself, so no major line is drawn there; only minor lines
            // above it are added.
            if (n1 == 0)
            {
                if (labObjCurve.isShowSubGrid)
                {
                    for (int j = 1; j <= 9; j++)
                    {
                        GameObject gmeSub = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        gmeSub.name = "PanelXSub_" + n1;
                        gmeSub.SetActive(true);
                        gmeSub.transform.SetParent(gmePanelXSub.transform.parent);
                        gmeSub.transform.localScale = new Vector3(1, 0.3f, 1);
                        gmeSub.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gmeSub.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * n1 + labObjCurve.fScalePixelY / 10 * j);
                        gmeSub.GetComponent<RectTransform>().sizeDelta = new Vector2(w, 1);
                    }
                }
            }
            else if (labObjCurve.isShowGrid)
            {
                GameObject gme = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                gme.name = "PanelXSub_" + n1;
                gme.SetActive(true);
                gme.transform.SetParent(gmePanelXSub.transform.parent);
                gme.transform.localScale = new Vector3(1, 1, 1);
                gme.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.25f);
                gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * n1);
                gme.GetComponent<RectTransform>().sizeDelta = new Vector2(w, 1);
                if (labObjCurve.isShowSubGrid)
                {
                    for (int j = 1; j <= 9; j++)
                    {
                        GameObject gmeSub = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        gmeSub.name = "PanelXSub_" + n1;
                        gmeSub.SetActive(true);
                        gmeSub.transform.SetParent(gmePanelXSub.transform.parent);
                        gmeSub.transform.localScale = new Vector3(1, 0.3f, 1);
                        gmeSub.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gmeSub.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * n1 + labObjCurve.fScalePixelY / 10 * j);
                        gmeSub.GetComponent<RectTransform>().sizeDelta = new Vector2(w, 1);
                    }
                }
            }
            else if (n1 != 1)
            {
                GameObject gmeDot = Instantiate(gmePanelXSubDot, Vector3.zero, gmePanelXSub.transform.rotation);
                gmeDot.name = "PanelXSubDot_" + n1;
                gmeDot.SetActive(true);
                gmeDot.transform.SetParent(gmePanelXSub.transform.parent);
                gmeDot.transform.localScale = new Vector3(1, 1, 1);
                gmeDot.GetComponent<Image>().color = labObjCurve.colFront;
                gmeDot.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX + 1, labObjCurve.fScalePixelY * n1);
            }

            // Every index gets a label, including 0. Its text is n1 * fScaleY; for example, n1 3
            // with fScaleY 0.5 shows "1.5".
            GameObject gmeText = Instantiate(textYNumber.gameObject, Vector3.zero, gmePanelXSub.transform.rotation);
            gmeText.SetActive(true);
            gmeText.name = "TextYNumber_" + n1;
            gmeText.transform.SetParent(textYNumber.transform.parent);
            gmeText.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            gmeText.GetComponent<RectTransform>().anchoredPosition = new Vector2(-4, -h / 2 - 9 + centerY + labObjCurve.fScalePixelY * n1);
            gmeText.GetComponent<Text>().color = labObjCurve.colFront;
            gmeText.GetComponent<Text>().text = (n1 * labObjCurve.fScaleY).ToString();
            n1++;
        }

        //纵向网格线和X轴刻度
        isFirst = true;
        // The vertical grid is computed the same way from centerX, w and the X scale.
        int n2 = (int)((-centerX - w / 2) / labObjCurve.fScalePixelX);
        while (w / 2 + centerX + labObjCurve.fScalePixelX * n2 <= w)
        {
            if (isFirst)
            {
                isFirst = false;
                if (labObjCurve.isShowSubGrid)
                {
                    for (int j = 1; j <= 9; j++)
                    {
                        GameObject gmeSub = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                        gmeSub.name = "PanelYSub_" + n2;
                        gmeSub.SetActive(true);
                        gmeSub.transform.SetParent(gmePanelYSub.transform.parent);
                        gmeSub.transform.localScale = new Vector3(0.3f, 1, 1);
                        gmeSub.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gmeSub.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * n2 - labObjCurve.fScalePixelX / 10 * j, 0);
                        gmeSub.GetComponent<RectTransform>().sizeDelta = new Vector2(1, h);
                    }
                }
            }
            if (n2 == 0)
            {
                if (labObjCurve.isShowSubGrid)
                {
                    for (int j = 1; j <= 9; j++)
                    {
                        GameObject gmeSub = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                        gmeSub.name = "PanelYSub_" + n2;
                        gmeSub.SetActive(true);
                        gmeSub.transform.SetParent(gmePanelYSub.transform.parent);
                        gmeSub.transform.localScale = new Vector3(0.3f, 1, 1);
                        gmeSub.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gmeSub.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * n2 + labObjCurve.fScalePixelX / 10 * j, 0);
                        gmeSub.GetComponent<RectTransform>().sizeDelta = new Vector2(1, h);
                    }
                }
            }
            else if (labObjCurve.isShowGrid)
            {
                GameObject gme = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                gme.name = "PanelYSub_" + n2;
                gme.SetActive(true);
                gme.transform.SetParent(gmePanelYSub.transform.parent);
                gme.transform.localScale = new Vector3(1, 1, 1);
                gme.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.25f);
                gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * n2, 0);
                gme.GetComponent<RectTransform>().sizeDelta = new Vector2(1, h);
                if (labObjCurve.isShowSubGrid)
                {
                    for (int j = 1; j <= 9; j++)
                    {
                        GameObject gmeSub = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                        gmeSub.name = "PanelYSub_" + n2;
                        gmeSub.SetActive(true);
                        gmeSub.transform.SetParent(gmePanelYSub.transform.parent);
                        gmeSub.transform.localScale = new Vector3(0.3f, 1, 1);
                        gmeSub.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gmeSub.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * n2 + labObjCurve.fScalePixelX / 10 * j, 0);
                        gmeSub.GetComponent<RectTransform>().sizeDelta = new Vector2(1, h);
                    }
                }
            }
            else if (n2 != 1)
            {
                GameObject gmeDot = Instantiate(gmePanelYSubDot, Vector3.zero, gmePanelYSub.transform.rotation);
                gmeDot.name = "PanelYSubDot_" + n2;
                gmeDot.SetActive(true);
                gmeDot.transform.SetParent(gmePanelYSub.transform.parent);
                gmeDot.transform.localScale = new Vector3(1, 1, 1);
                gmeDot.GetComponent<Image>().color = labObjCurve.colFront;
                gmeDot.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * n2, centerY + 1);
            }

            // The X labels skip index 0, so the origin shows only the Y label's 0.
            if (n2 != 0)
            {
                GameObject gmeText = Instantiate(textXNumber.gameObject, Vector3.zero, gmePanelYSub.transform.rotation);
                gmeText.SetActive(true);
                gmeText.name = "TextXNumber_" + n2;
                gmeText.transform.SetParent(textXNumber.transform.parent);
                gmeText.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                // Labels are placed from the chart's left edge (-w / 2) plus the origin and the
                // index offset.
                gmeText.GetComponent<RectTransform>().anchoredPosition = new Vector2(-w / 2 + centerX + labObjCurve.fScalePixelX * n2, -4);
                gmeText.GetComponent<Text>().color = labObjCurve.colFront;
                gmeText.GetComponent<Text>().text = (n2 * labObjCurve.fScaleX).ToString();
            }
            n2++;
        }
    }

    /// <summary>
    /// 重绘图例
    /// </summary>
    void ReFreshCurveList()
    {
        //先删除以前的
        for (int a = 0; a < gmePanelBody.transform.childCount; a++)
        {
            if (gmePanelBody.transform.GetChild(a).gameObject.name.StartsWith("Toggle_isShow_"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(a).gameObject);
                a--;
            }
        }
        // Legend toggles are placed in one of four corners. An unrecognised strShowWhere value
        // leaves the legend empty after the cleanup above.
        if (labObjCurve.strShowWhere == Lab3D.ShowWhere_Left_Up)
        {
            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                GameObject gme = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gme.SetActive(true);
                gme.name = "Toggle_isShow_" + labObjCurve.curves[i].strShowName;
                gme.transform.SetParent(gmeToggleIsShow.transform.parent);
                gme.transform.localScale = gmeToggleIsShow.transform.localScale;
                // Top-left legend entries stack downward in steps of 15, starting 10 below the
                // top.
                gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, -10 - 15 * i);
                Lab3D.GetChildGameObjectByName(gme, "Text_name").GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
                Lab3D.GetChildGameObjectByName(gme, "Text_name").GetComponent<Text>().color = labObjCurve.curves[i].colFront;
                gme.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
            }
        }
        else if (labObjCurve.strShowWhere == Lab3D.ShowWhere_Right_Up)
        {
            // The right-side layouts need the widest label to right-align the column, so the
            // toggles are first created at x = 4 and positioned in a second pass.
            float maxWidth = 0;
            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                GameObject gme = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gme.SetActive(true);
                gme.name = "Toggle_isShow_" + labObjCurve.curves[i].strShowName;
                gme.transform.SetParent(gmeToggleIsShow.transform.parent);
                gme.transform.localScale = gmeToggleIsShow.transform.localScale;
                gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, 0);
                Lab3D.GetChildGameObjectByName(gme, "Text_name").GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
                Lab3D.GetChildGameObjectByName(gme, "Text_name").GetComponent<Text>().color = labObjCurve.curves[i].colFront;
                gme.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
                float textWidth = Lab3D.GetChildGameObjectByName(gme, "Text_name").GetComponent<Text>().preferredWidth;
                if (textWidth > maxWidth)
                {
                    maxWidth = textWidth;
                }
            }
            // The second pass walks the body's children in order, so b follows the order in which
            // toggles were created, which is curve order.
            int b = 0;
            for (int n = 0; n < gmePanelBody.transform.childCount; n++)
            {
                if (gmePanelBody.transform.GetChild(n).gameObject.name.StartsWith("Toggle_isShow_"))
                {
                    GameObject gmeToggle = gmePanelBody.transform.GetChild(n).gameObject;
                    // The label width is scaled by 0.6, which matches the label scale set on the
                    // next line, and by 1.2. For example, maxWidth 100 puts the column at oldWidth
                    // - 90.
                    gmeToggle.GetComponent<RectTransform>().anchoredPosition = new Vector2(oldWidth - maxWidth * 0.6f * 1.2f - 18, -10 - 15 * b);
                    // The label is taken as child 1 of the toggle.
                    gmeToggle.transform.GetChild(1).localScale = new Vector3(0.6f, 0.6f, 0.6f);
                    gmeToggle.transform.GetChild(1).GetComponent<Text>().fontSize = 28;
                    b++;
                }
            }
        }
        else if (labObjCurve.strShowWhere == Lab3D.ShowWhere_Left_Down)
        {
            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                GameObject gme = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gme.SetActive(true);
                gme.name = "Toggle_isShow_" + labObjCurve.curves[i].strShowName;
                gme.transform.SetParent(gmeToggleIsShow.transform.parent);
                gme.transform.localScale = gmeToggleIsShow.transform.localScale;
                // Bottom-left entries stack upward from 10 above the bottom edge.
                gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, -oldHeight + 10 + 15 * i);
                Lab3D.GetChildGameObjectByName(gme, "Text_name").GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
                Lab3D.GetChildGameObjectByName(gme, "Text_name").GetComponent<Text>().color = labObjCurve.curves[i].colFront;
                gme.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
            }
        }
        else if (labObjCurve.strShowWhere == Lab3D.ShowWhere_Right_Down)
        {
            float maxWidth = 0;
            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                GameObject gme = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gme.SetActive(true);
                gme.name = "Toggle_isShow_" + labObjCurve.curves[i].strShowName;
                gme.transform.SetParent(gmeToggleIsShow.transform.parent);
                gme.transform.localScale = gmeToggleIsShow.transform.localScale;
                gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, 0);
                Lab3D.GetChildGameObjectByName(gme, "Text_name").GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
                Lab3D.GetChildGameObjectByName(gme, "Text_name").GetComponent<Text>().color = labObjCurve.curves[i].colFront;
                gme.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
                float textWidth = Lab3D.GetChildGameObjectByName(gme, "Text_name").GetComponent<Text>().preferredWidth;
                if (textWidth > maxWidth)
                {
                    maxWidth = textWidth;
                }
            }
            int b = 0;
            for (int n = 0; n < gmePanelBody.transform.childCount; n++)
            {
                if (gmePanelBody.transform.GetChild(n).gameObject.name.StartsWith("Toggle_isShow_"))
                {
                    // Unlike the upper-right layout, this one leaves the label scale and font size
                    // as they are in the template.
                    gmePanelBody.transform.GetChild(n).gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(oldWidth - maxWidth * 0.6f * 1.2f - 18, -oldHeight + 10 + 15 * b);
                    b++;
                }
            }
        }
    }

    /// <summary>
    /// 记录按钮，开始记录
    /// </summary>
    public void OnButtonRecordClick()
    {
        // Clicks while already recording are ignored, so the start time is not reset.
        if (labObjCurve.iRecordState == 1)
        {
            return;
        }
        // Settings and Record are disabled while a recording is active; Pause and Stop are
        // enabled.
        gmeButtonSetting.GetComponent<Button>().interactable = false;
        gmeButtonRecord.GetComponent<Button>().interactable = false;
        gmeButtonPause.GetComponent<Button>().interactable = true;
        gmeButtonStop.GetComponent<Button>().interactable = true;

        switch (labObjCurve.iRecordState)
        {
            case 0:
                {
                    // A fresh start clears only record-time curves, so fitted data survives.
                    // ReFreshCurveBL then removes the old recorded drawing.
                    for (int i = 0; i < labObjCurve.curves.Count; i++)
                    {
                        if (labObjCurve.curves[i].strDataSourceType == Lab3D.DataSourceType_RecordTime)
                        {
                            labObjCurve.curves[i].curveDatas.Clear();
                        }
                    }
                    ReFreshCurveBL();
                    labObjCurve.iRecordState = 1;
                    // fRecordTime is 0 at this point; Update recomputes it from Lab3D.fTimeUpdate
                    // on each sample.
                    fStartRecordTime = Time.time;
                    fRecordTime = Time.time - fStartRecordTime;
                    break;
                }
            case 2:
                {
                    // Resuming from a pause shifts the start forward by the time spent paused.
                    labObjCurve.iRecordState = 1;
                    float addTime = Time.time - fPauseRecordTime;
                    fStartRecordTime += addTime;
                    break;
                }
        }
    }

    /// <summary>
    /// 暂停按钮，暂停记录
    /// </summary>
    public void OnButtonPauseClick()
    {
        // Pause toggles between recording and paused; in the idle state only the button
        // interactivity changes.
        gmeButtonRecord.GetComponent<Button>().interactable = false;
        gmeButtonPause.GetComponent<Button>().interactable = true;
        gmeButtonStop.GetComponent<Button>().interactable = true;

        switch (labObjCurve.iRecordState)
        {
            case 1:
                {
                    // The button label shows the next action: "继续" while paused and "暂停" while
                    // recording.
                    textButtonPause.text = "继续";
                    labObjCurve.iRecordState = 2;
                    fPauseRecordTime = Time.time;
                    break;
                }
            case 2:
                {
                    textButtonPause.text = "暂停";
                    labObjCurve.iRecordState = 1;
                    float addTime = Time.time - fPauseRecordTime;
                    fStartRecordTime += addTime;
                    break;
                }
        }
    }
    /// <summary>
    /// 停止按钮，停止记录
    /// </summary>
    public void OnButtonStopClick()
    {
        // Restores the idle button layout whatever the current state.
        gmeButtonSetting.GetComponent<Button>().interactable = true;
        gmeButtonRecord.GetComponent<Button>().interactable = true;
        gmeButtonPause.GetComponent<Button>().interactable = false;
        gmeButtonStop.GetComponent<Button>().interactable = false;
        // Stopping keeps the recorded samples on screen; the next Record click clears record-time
        // curves.
        if (labObjCurve.iRecordState == 1 || labObjCurve.iRecordState == 2)
        {
            labObjCurve.iRecordState = 0;
        }
    }

    /// <summary>
    /// 清空曲线
    /// </summary>
    public void OnButtonClearClick()
    {
            // Clears the samples of every curve, fitted ones included, but removes only the
            // recorded dots and lines. Fit dots and lines stay until ReFreshCurveTable runs again.
            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {                               
                labObjCurve.curves[i].curveDatas.Clear();
            }
            //先删掉上次绘制的


            for (int i = 0; i < gmePanelBody.transform.childCount; i++)
            {
                if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("PanelBaseLine_")
                     || gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("PanelBaseDot_"))
                {
                    // The index steps back after each immediate destroy so that no child is
                    // skipped.
                    DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                    i--;
                }
            }
    }

    /// <summary>
    /// 刷新重绘界面
    /// </summary>
    public void OnButtonRefreshClick()
    {
        // Start, resize and toggle changes call the same four passes in this order.
        ReFreshGrid();
        ReFreshCurveList();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }

    public void OnButtonSettingClick()
    {
        // At most one settings panel is opened; a second click returns while one exists under
        // CanvasControlPanel.
        GameObject gmeCanvasControlPanel = GameObject.Find("CanvasControlPanel");
        if (Lab3D.GetChildGameObjectStartsWith(gmeCanvasControlPanel, "PanelToolCurveObjectSetting") != null)
        {
            return;
        }

        GameObject gmePanelToolCurveObjectSetting = Instantiate(Resources.Load("Prefabs/PanelToolCurveObjectSetting"), Vector3.zero, Quaternion.identity) as GameObject;
        gmePanelToolCurveObjectSetting.name = "PanelToolCurveObjectSetting";
        gmePanelToolCurveObjectSetting.transform.SetParent(gmeCanvasControlPanel.transform);
        // The panel's scale is set to PanelFormScaleBase / PanelFormScale on all three axes.
        gmePanelToolCurveObjectSetting.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
        gmePanelToolCurveObjectSetting.transform.position = new Vector3(Screen.width / 2, Screen.height / 2, 0);
        // The settings panel receives this chart's model and object, so its edits apply directly
        // to this chart.
        gmePanelToolCurveObjectSetting.GetComponent<_PanelCurveObjectSetting_S>().labObjCurve = this.labObjCurve;
        gmePanelToolCurveObjectSetting.GetComponent<_PanelCurveObjectSetting_S>().gmePanelCurveObject = this.gameObject;
    }
    
    /// <summary>
    /// 是不是拟合的曲线
    /// </summary>
    public void OnButtonNiheCliak()
    {
        // Fitting requires the experiment's isdepend flag and at least three measured points;
        // otherwise a hint is shown and nothing is drawn.
        if (!phy_gao_003.instance.isdepend)
        {
            phy_gao_003.TiShiBuNengNiHe();
            return;
        }
        if (phy_gao_003.instance.celiangN < 3)
        {
            isNihes[numNihe] = false;
            phy_gao_003.TiShiSanGeDian();
            return;
        }
        // Marks the selected curve as fitted and appends the point count to drawPointsCount, which
        // ReFreshCurveTable reads by curve index.
        isNihes[numNihe] = true;
        phy_gao_003.instance.drawPointsCount.Add(phy_gao_003.instance.celiangN);
        phy_gao_003.instance.isNihe = true;
        OnButtonRefreshClick();
        // Both counters are derived from the body's child count right after the redraw, so they
        // depend on how many objects the redraw created.
        lineAndPointNumsLater = gmePanelBody.transform.childCount - 8 - lineAndPointNums;//拟合曲线线段的个数
        lineAndPointNums = gmePanelBody.transform.childCount - 9 + 1;
    }
}
