/*
 * Shows a UI panel that plots curves on a coordinate grid the user can move and rescale, and
 * records live data into those curves. Awake creates a LabObjectCurve, registers it in
 * Lab3D.labObjs and stores the panel's size and position in it; Start reads the origin back and
 * redraws everything. Each frame, Update keeps the axes on the origin and, while iRecordState is
 * 1, samples one point per DATA curve and draws only that newest piece. Drags, toggles and resizes
 * rebuild the drawing through the ReFresh methods. The buttons move iRecordState between 0
 * (stopped), 1 (recording) and 2 (paused).
 */
using UnityEngine;
using UnityEngine.UI;

public class phy_gao_013_PanelCurveObject_S : MonoBehaviour {

    //区域
    public GameObject gmePanelBody;
    //轴
    public GameObject gmePanelX;
    /// <summary>
    /// The X and Y axis lines; Update moves them each frame so they pass through (centerX,
    /// centerY). ReFreshGrid puts its grid lines, tick dots and number labels under them, and finds
    /// those again by name prefix when it deletes them.
    /// </summary>
    public GameObject gmePanelY;
    public GameObject gmePanelXCross;
    public GameObject gmePanelYCross;
    /// <summary>
    /// Template lines that ReFreshGrid clones for grid lines: XSub for horizontal lines and YSub
    /// for vertical ones. The clones go under each template's parent and are named with GRID_Y or
    /// GRID_X prefixes.
    /// </summary>
    public GameObject gmePanelXSub;
    public GameObject gmePanelYSub;
    /// <summary>
    /// Template tick dots, cloned with CROSS_ names at each main step when the main grid is hidden.
    /// </summary>
    public GameObject gmePanelXSubDot;
    public GameObject gmePanelYSubDot;
    //轴文字
    public Text textX;
    public Text textY;
    /// <summary>
    /// Template labels cloned once per grid step as NUMBER_Y / NUMBER_X texts, at half scale.
    /// </summary>
    public Text textXNumber;
    public Text textYNumber;
    //工具
    public GameObject gmePixelScaleX;
    public GameObject gmePixelScaleY;
    /// <summary>
    /// Template for the per-curve visibility toggles that ReFreshCurveList clones as CURVE_TOGGLE_
    /// objects.
    /// </summary>
    public GameObject gmeToggleIsShow;
    /// <summary>
    /// Templates for segments and points. Every drawn piece is a clone under gmePanelBody, and the
    /// clone's name prefix decides which refresh or clear call deletes it.
    /// </summary>
    public GameObject gmePanelBaseLine;
    public GameObject gmePanelBaseDot;
    //录制按钮
    public GameObject gmeButtonRecord;
    public GameObject gmeButtonPause;
    /// <summary>
    /// Label of the pause button; OnButtonPauseClick switches it between the pause and resume
    /// captions as the state flips between 1 and 2.
    /// </summary>
    public Text textButtonPause;
    public GameObject gmeButtonStop;
    //设置按钮
    public GameObject gmeButtonSetting;
    //原点
    public float centerX;
    /// <summary>
    /// Origin in panel pixels. A data value v maps to v * fScalePixel / fScale + center; for
    /// example, with fScalePixelX 50, fScaleX 2 and centerX -100, the value 4 lands at 4*50/2-100 =
    /// 0.
    /// </summary>
    public float centerY;
    /// <summary>
    /// At pointer down for an origin drag, this holds the origin minus the pointer position. For a
    /// scale drag it holds only the pointer position, which later moves are measured against.
    /// </summary>
    public float relativeX;
    public float relativeY;
    /// <summary>
    /// Scale values captured at pointer down; a drag adds the pointer's travel to these, not to the
    /// running value, so the change never accumulates twice.
    /// </summary>
    private float fOldScalePixelX;
    private float fOldScalePixelY;
    /// <summary>
    /// Last seen size of gmePanelBody. Update compares against it to detect a resize, and
    /// ReFreshGrid and ReFreshCurveList use it as the size to draw in.
    /// </summary>
    private float oldWidth;
    private float oldHeight;
    //面板曲线状态
    public LabObjectCurve labObjCurve;
    /// <summary>
    /// Minimum real-time gap between samples; Update records only after more than this has passed
    /// since fOldTime.
    /// </summary>
    private float fStepTimeForRecord;
    /// <summary>
    /// Real time (Time.realtimeSinceStartup) of the last sample taken.
    /// </summary>
    private float fOldTime;
    /// <summary>
    /// Game-time seconds recorded so far, excluding pauses; it is stored as each sample's fTime and
    /// used when a Y source is TIME.
    /// </summary>
    private float fRecordTime;
    /// <summary>
    /// Game time at which recording counts as started. Each resume moves it forward by the pause
    /// length: start at 10, pause at 15, resume at 18 gives 13, so at 20 the recorded time is 7 (5
    /// + 2 seconds).
    /// </summary>
    private float fStartRecordTime;
    private float fPauseRecordTime;
    /// <summary>
    /// Set by OnIsShowToggleChanged and handled in the next Update. Deferring means
    /// ReFreshCurveList, which destroys and recreates the toggles, does not run inside a toggle's
    /// own change callback.
    /// </summary>
    private bool isToggleChanged;
    /// <summary>
    /// Set to true by OnCoordinatePanelDrag.
    /// </summary>
    private bool isDraging;

    /////////////
    #region 生命周期函数

    void Awake()
    {
        // The LabObjectCurve stays in Lab3D.labObjs from here until OnDestroy removes it.
        labObjCurve = new LabObjectCurve();
        labObjCurve.gmeObj = gameObject;
        // Start copies labObjCurve.name back onto the object, so a name stored into labObjCurve
        // between Awake and Start is the one that ends up applied.
        gameObject.name = "PanelCurveObject";
        labObjCurve.name = gameObject.name;
        Lab3D.labObjs.Add(labObjCurve);
        // fWidth/fHeight hold the size of the whole panel, whereas oldWidth/oldHeight track only
        // gmePanelBody.
        labObjCurve.fWidth = gameObject.GetComponent<RectTransform>().rect.width;
        labObjCurve.fHeight = gameObject.GetComponent<RectTransform>().rect.height;
        //设置labObjCurve的参数
        labObjCurve.anchoredPosition = gameObject.GetComponent<RectTransform>().anchoredPosition;
    }

    
    // Use this for initialization
    public void Start () {

        // fCenterX/fCenterY are not set in Awake, so whatever labObjCurve holds when Start runs
        // becomes the origin.
        centerX = labObjCurve.fCenterX;
        centerY = labObjCurve.fCenterY;
        // These must be set before OnButtonRefreshClick, because ReFreshGrid sizes the grid and
        // ReFreshCurveList places toggles from oldWidth and oldHeight.
        oldWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
        oldHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;
        
        // A new panel starts stopped. The stored anchoredPosition is then applied, so a position
        // written into labObjCurve after Awake moves the panel.
        labObjCurve.iRecordState = 0;
        gameObject.GetComponent<RectTransform>().anchoredPosition = labObjCurve.anchoredPosition;
        labObjCurve.gmeObj.name = labObjCurve.name;
        //刷新全部
        OnButtonRefreshClick();
    }
	
	// Update is called once per frame
	void Update () {
        // Copied every frame so labObjCurve always holds the panel's current position after the
        // user moves it.
        labObjCurve.anchoredPosition = gameObject.GetComponent<RectTransform>().anchoredPosition;
        //坐标轴跟随原点
        gmePanelX.GetComponent<RectTransform>().anchoredPosition = new Vector3(gmePanelX.GetComponent<RectTransform>().anchoredPosition.x, centerY);
        gmePanelY.GetComponent<RectTransform>().anchoredPosition = new Vector3(centerX, gmePanelY.GetComponent<RectTransform>().anchoredPosition.y);

        //录制
        if (labObjCurve.iRecordState == 1 && Time.realtimeSinceStartup - fOldTime > fStepTimeForRecord)
        {
            fOldTime = Time.realtimeSinceStartup;
            fRecordTime = Time.time - fStartRecordTime;

            // Only DATA curves are sampled. TABLE curves keep the data they already hold and are
            // drawn by ReFreshCurveTable.
            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                if (labObjCurve.curves[i].strDataSourceType != "DATA")
                {
                    continue;
                }

                // One new sample per DATA curve per recording tick. It is appended, and only the
                // newest dot or segment is drawn, rather than redrawing the whole list.
                LabObjectCurve.Curve.CurveData cdd = new LabObjectCurve.Curve.CurveData();
                //X的值
                if (labObjCurve.curves[i].strNameX == "TIME")
                {
                    // An X source named TIME takes phy_gao_013.instance.startTime, whereas a Y
                    // source named TIME takes the elapsed record time.
                    cdd.fDataX = phy_gao_013.instance.startTime;
                }
                else
                {
                    // Any other X name is looked up through LabProgram.NameToIndex, and an index
                    // of -1 (name not found) records 0.
                    int index = LabProgram.NameToIndex(labObjCurve.curves[i].strNameX);
                    if (index == -1)
                    {
                        cdd.fDataX = 0f;
                    }
                    else
                    {
                        // A value string that is not a number records 0. Parsing uses the
                        // current culture, so a value such as "1,5" parses differently depending
                        // on locale.
                        float.TryParse(LabProgram.BLs[index].strValue, out cdd.fDataX);
                    }
                }
                //Y的值
                if (labObjCurve.curves[i].strNameY == "TIME")
                {
                    // When Y is not TIME, only curves 0 and 1 get a value, from leftF and from the
                    // negated rightF. Any other curve keeps whatever a new CurveData holds.
                    cdd.fDataY = fRecordTime;
                }
                else if (i == 0)
                {
                    cdd.fDataY = phy_gao_013.instance.leftF;
                }
                else if (i == 1)
                {
                    // The sign is flipped, so a positive rightF of 3 is stored as -3 and curve 1
                    // plots below the X axis.
                    cdd.fDataY = -phy_gao_013.instance.rightF;
                }
                // The sample is stamped with the pause-free record time, whichever sources X and Y
                // use.
                cdd.fTime = fRecordTime;
                labObjCurve.curves[i].curveDatas.Add(cdd);

                // The count after the append decides what to draw: 1 means a lone first dot, and 2
                // or more means the previous and newest points are joined.
                int curveDatasCount = labObjCurve.curves[i].curveDatas.Count;
                float x, y, oldX, oldY;
                GameObject gme;
                //第一个点
                if (curveDatasCount == 1)
                {
                    // The first point has no predecessor, so only a dot can be drawn for it, and
                    // only for a visible CURVE-type curve.
                    x = labObjCurve.curves[i].curveDatas[0].fDataX;
                    y = labObjCurve.curves[i].curveDatas[0].fDataY;
                    // Same data-to-pixel mapping used by every drawing method here, so incremental
                    // and full redraws line up.
                    x = x * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                    y = y * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                    if (labObjCurve.curves[i].strDrawType.Contains("CURVE:二维曲线") && labObjCurve.curves[i].isShow)
                    {
                        // The name starts with the prefix that ReFreshCurveBL and
                        // OnButtonClearClick delete by.
                        gme = Instantiate(gmePanelBaseDot);
                        gme.SetActive(true);
                        gme.name = "曲线：" + labObjCurve.curves[i].strShowName + "_" + 0;
                        gme.transform.SetParent(gmePanelBody.transform);
                        gme.transform.localScale = new Vector3(1f, 1f, 1f);
                        // Rotate adds 45 degrees about z on top of the rotation copied from the
                        // template.
                        gme.transform.Rotate(0f, 0f, 45f);
                        gme.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                        gme.GetComponent<RectTransform>().anchoredPosition = new Vector3(x, y);
                    }
                }
                // With a single point there is no segment to draw yet.
                if (curveDatasCount <= 1)
                {
                    continue;
                }

                //上一个点和最后一个点
                oldX = labObjCurve.curves[i].curveDatas[curveDatasCount - 2].fDataX;
                oldY = labObjCurve.curves[i].curveDatas[curveDatasCount - 2].fDataY;
                x = labObjCurve.curves[i].curveDatas[curveDatasCount - 1].fDataX;
                y = labObjCurve.curves[i].curveDatas[curveDatasCount - 1].fDataY;
                // Both points are converted to pixels with the scale and origin current at this
                // frame. Dragging the origin or scale later triggers full redraws, which recompute
                // them.
                oldX = oldX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                oldY = oldY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                x = x * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                y = y * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                // The checks below treat pixels as centred on gmePanelBody, so the visible range
                // is -w/2..w/2. With w = 400, points at x = -250 and -210 are both left of -200
                // and are skipped. A segment that crosses an edge is still drawn whole, and a skip
                // also drops the newest dot.
                float w = gmePanelBody.GetComponent<RectTransform>().rect.width;
                float h = gmePanelBody.GetComponent<RectTransform>().rect.height;
                //两点都在区域同一侧之外则不画
                if (oldX < -w / 2f && x < -w / 2f)
                {
                    continue;
                }
                if (oldX > w / 2f && x > w / 2f)
                {
                    continue;
                }
                if (oldY < -h / 2f && y < -h / 2f)
                {
                    continue;
                }
                if (oldY > h / 2f && y > h / 2f)
                {
                    continue;
                }

                //点
                if (labObjCurve.curves[i].strDrawType.Contains("CURVE:二维曲线") && labObjCurve.curves[i].isShow)
                {
                    // Drawn only after the bounds checks pass, so a dot whose segment lies wholly
                    // outside one edge is not created here, although a later full redraw in
                    // ReFreshCurveBL draws every dot.
                    gme = Instantiate(gmePanelBaseDot);
                    gme.SetActive(true);
                    gme.name = "曲线：" + labObjCurve.curves[i].strShowName + "_" + 0;
                    gme.transform.SetParent(gmePanelBody.transform);
                    gme.transform.localScale = new Vector3(1f, 1f, 1f);
                    gme.transform.Rotate(0f, 0f, 45f);
                    gme.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                    gme.GetComponent<RectTransform>().anchoredPosition = new Vector3(x, y);
                }
                //线
                if (labObjCurve.curves[i].strDrawType.Contains("BAR_COMPARE:比较条") && labObjCurve.curves[i].isShow)
                {
                    // A BAR_COMPARE curve gets a segment from the previous point to the newest
                    // one, one segment per sample.
                    gme = Instantiate(gmePanelBaseLine);
                    gme.SetActive(true);
                    // When the matching force is zero, the pivot moves off centre. A bottom-edge
                    // pivot (curve 0) puts the 1.3-pixel-thick line just to one side of the
                    // midpoint in its own rotated frame, and a top-edge pivot (curve 1) puts it on
                    // the other side.
                    if (i == 0 && phy_gao_013.instance.leftF == 0f)
                    {
                        gme.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0f);
                    }
                    if (i == 1 && phy_gao_013.instance.rightF == 0f)
                    {
                        gme.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 1f);
                    }
                    // Named with the point count, under the prefix ReFreshCurveBL and
                    // OnButtonClearClick delete by.
                    gme.name = "曲线线：" + labObjCurve.curves[i].strShowName + "_" + curveDatasCount;
                    gme.transform.SetParent(gmePanelBody.transform);
                    gme.transform.localScale = new Vector3(1f, 1f, 1f);
                    //计算线的长度和旋转角度
                    {
                        // Length is the Euclidean distance between the pixel points: from (0,0) to
                        // (30,40) it is 50, giving a 50 x 1.3 bar.
                        float px, py, pr, len;
                        px = x - oldX;
                        py = y - oldY;
                        len = Mathf.Sqrt(px * px + py * py);
                        // XYToRad is in Math3D, which is not in this file; its result is treated
                        // as radians, and Mathf.Rad2Deg turns it into degrees for Rotate.
                        pr = Math3D.XYToRad(px, py);
                        gme.GetComponent<RectTransform>().sizeDelta = new Vector2(len, 1.3f);
                        // Rotate is relative, so the rotation copied from the template is cleared
                        // first; otherwise the template's angle would be added to the segment's
                        // angle.
                        gme.transform.localRotation = Quaternion.identity;
                        gme.transform.Rotate(0f, 0f, pr * Mathf.Rad2Deg);
                    }
                    // The centre of the bar is placed at the midpoint of the two points, so with a
                    // centre pivot a bar from (0,0) to (30,40) sits at (15,20).
                    gme.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                    //线的位置
                    gme.GetComponent<RectTransform>().anchoredPosition = new Vector3((x + oldX) * 0.5f, (y + oldY) * 0.5f);
                    // z is forced to 0 so the new piece lies in the panel's plane whatever z it
                    // picked up when instantiated and re-parented.
                    gme.transform.localPosition = new Vector3(gme.transform.localPosition.x, gme.transform.localPosition.y, 0f);
                }
            }
        }

        //区域大小改变
        if (oldWidth != gmePanelBody.GetComponent<RectTransform>().rect.width || oldHeight != gmePanelBody.GetComponent<RectTransform>().rect.height)
        {
            // The new size is stored first so the refreshes below draw with it and the next frame
            // no longer sees a change.
            oldWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
            oldHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;
            //更新labObjCurve的参数
            labObjCurve.fWidth = gameObject.GetComponent<RectTransform>().rect.width;
            labObjCurve.fHeight = gameObject.GetComponent<RectTransform>().rect.height;
            labObjCurve.fCenterX = centerX;
            labObjCurve.fCenterY = centerY;
            ReFreshGrid();
            ReFreshCurveList();
            ReFreshCurveTable();
            ReFreshCurveBL();
            // Returning skips the toggle step for this frame. isToggleChanged stays true, so the
            // next frame rebuilds once more.
            return;
        }

        //曲线显示切换
        if (isToggleChanged)
        {
            // Rebuilds everything, including the toggles, so they reappear showing the new isShow
            // states.
            ReFreshGrid();
            ReFreshCurveList();
            ReFreshCurveTable();
            ReFreshCurveBL();
            // Cleared only after the rebuild, so a toggle change made during these calls is not
            // lost.
            isToggleChanged = false;
        }
	}

    #endregion

    #region 控件

    /// <summary>
    /// Marks this panel in Lab3D as the one the pointer pressed, through Lab3D.isMouseCtrlButton
    /// and Lab3D.gmePanelControlDown.
    /// </summary>
    public void OnCoordinatePanelDown()
    {
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = gameObject;

        // Pointer pixels are divided by lossyScale to get panel units. With centerX 0, the pointer
        // at 300 and a scale of 1.5, relativeX becomes -200; a drag to 450 then puts the origin at
        // 300-200 = 100, so the grid keeps its offset from the pointer.
        relativeX = centerX - Input.mousePosition.x / transform.lossyScale.x;
        relativeY = centerY - Input.mousePosition.y / transform.lossyScale.y;
    }
    public void OnCoordinatePanelDrag()
    {
        // The stored offset is added back, so the origin follows the pointer exactly.
        centerX = Input.mousePosition.x / transform.lossyScale.x + relativeX;
        centerY = Input.mousePosition.y / transform.lossyScale.y + relativeY;

        labObjCurve.fCenterX = centerX;
        labObjCurve.fCenterY = centerY;

        // The toggle list does not depend on the origin, so ReFreshCurveList is not called during
        // a drag.
        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();

        // Set on every drag event.
        isDraging = true;
    }

    public void OnScalePixelXPanelDown()
    {
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = gameObject;

        // Records where the drag starts; later moves are measured from this point, not from the
        // previous event.
        relativeX = Input.mousePosition.x / transform.lossyScale.x;
        fOldScalePixelX = labObjCurve.fScalePixelX;
    }
    public void OnScalePixelXPanelDrag()
    {
        float mx;

        mx = Input.mousePosition.x / transform.lossyScale.x;
        // Horizontal pointer travel in panel units is added to the step's pixel length: a start of
        // 50 plus a 30-unit move gives 80. fScaleX is untouched, so this zooms the X axis.
        labObjCurve.fScalePixelX = fOldScalePixelX + (mx - relativeX);
        // Lower bound of 20 pixels per X step: a start of 50 dragged 40 units left gives 10, which
        // is raised to 20.
        if (labObjCurve.fScalePixelX < 20f)
        {
            labObjCurve.fScalePixelX = 20f;
        }

        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }

    /// <summary>
    /// Same scheme as the X handle, using vertical pointer positions.
    /// </summary>
    public void OnScalePixelYPanelDown()
    {
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = gameObject;

        relativeY = Input.mousePosition.y / transform.lossyScale.y;
        fOldScalePixelY = labObjCurve.fScalePixelY;
    }
    public void OnScalePixelYPanelDrag()
    {
        float my;

        my = Input.mousePosition.y / transform.lossyScale.y;
        labObjCurve.fScalePixelY = fOldScalePixelY + (my - relativeY);
        // Y steps have a smaller floor of 6 pixels.
        if (labObjCurve.fScalePixelY < 6f)
        {
            labObjCurve.fScalePixelY = 6f;
        }

        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }

    /// <summary>
    /// Only marks this panel as pressed in Lab3D; the value change itself arrives in
    /// OnIsShowToggleChanged.
    /// </summary>
    public void OnToggleDown()
    {
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = gameObject;
    }
    /// <summary>
    /// Toggles are matched to curves by position, not by name. The i-th CURVE_TOGGLE_ child of
    /// gmePanelBody in sibling order sets curves[i].isShow, so the toggles must appear in curve
    /// order and number no more than the curves.
    /// </summary>
    public void OnIsShowToggleChanged()
    {
        int i = 0;
        foreach (Transform tran in gmePanelBody.transform)
        {
            if (tran.gameObject.name.StartsWith("CURVE_TOGGLE_"))
            {
                labObjCurve.curves[i].isShow = tran.gameObject.GetComponent<Toggle>().isOn;
                i++;
            }
        }

        // Only flags the change; Update does the rebuild on the next frame.
        isToggleChanged = true;
    }

    /// <summary>
    /// Fully redraws visible TABLE curves: every stored point becomes a dot and consecutive points
    /// are joined by lines, whatever the curve's strDrawType.
    /// </summary>
    private void ReFreshCurveTable()
    {
        int j;
        float x, y, ax, ay;
        float px, py, prId, lenId;
        GameObject gme;
        //删除表格点
        for (j = 0; j < gmePanelBody.transform.childCount; j++)
        {
            // DestroyImmediate removes the child at once, so the following children shift down by
            // one index; j-- re-reads the same index so none is skipped.
            if (gmePanelBody.transform.GetChild(j).gameObject.name.StartsWith("表点："))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(j).gameObject);
                j--;
            }
        }
        //删除表格线
        for (j = 0; j < gmePanelBody.transform.childCount; j++)
        {
            if (gmePanelBody.transform.GetChild(j).gameObject.name.StartsWith("表线："))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(j).gameObject);
                j--;
            }
        }
        //绘制表格点
        for (int i = 0; i < labObjCurve.curves.Count; i++)
        {
            // Hidden curves and curves that are not TABLE are skipped; their old pieces were
            // already deleted above.
            if (!labObjCurve.curves[i].isShow || labObjCurve.curves[i].strDataSourceType != "TABLE:表记录")
            {
                continue;
            }
            // ax/ay hold the previous point in pixels; their starting 0 is never used because
            // lines need j > 0.
            ax = ay = 0f;
            for (j = 0; j < labObjCurve.curves[i].curveDatas.Count; j++)
            {
                x = labObjCurve.curves[i].curveDatas[j].fDataX;
                y = labObjCurve.curves[i].curveDatas[j].fDataY;
                x = x * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                y = y * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                //点
                gme = Instantiate(gmePanelBaseDot);
                // Every table point gets a dot named with its index under the prefix deleted
                // above.
                gme.SetActive(true);
                gme.name = "表点：" + labObjCurve.curves[i].strShowName + "_" + j;
                gme.transform.SetParent(gmePanelBody.transform);
                gme.transform.localScale = new Vector3(1f, 1f, 1f);
                gme.transform.Rotate(0f, 0f, 45f);
                gme.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                gme.GetComponent<RectTransform>().anchoredPosition = new Vector3(x, y);
                //与上一个点连线
                if (j > 0)
                {
                    // Joins this point to the previous one, with the same length, angle and
                    // midpoint computation as the live segments.
                    gme = Instantiate(gmePanelBaseLine);
                    gme.SetActive(true);
                    gme.name = "表线：" + labObjCurve.curves[i].strShowName + "_" + j;
                    gme.transform.SetParent(gmePanelBody.transform);
                    gme.transform.localScale = new Vector3(1f, 1f, 1f);
                    //计算线的长度和旋转角度
                    {
                        // Both ends are already in pixels, so the bar's length and angle come
                        // straight from the difference.
                        px = x - ax;
                        py = y - ay;
                        lenId = Mathf.Sqrt(px * px + py * py);
                        prId = Math3D.XYToRad(px, py);
                        gme.GetComponent<RectTransform>().sizeDelta = new Vector2(lenId, 1.3f);
                        gme.transform.rotation = Quaternion.identity;
                        gme.transform.Rotate(0f, 0f, prId * Mathf.Rad2Deg);
                    }
                    gme.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                    gme.GetComponent<RectTransform>().anchoredPosition = new Vector3((x + ax) * 0.5f, (y + ay) * 0.5f);
                }
                // The current point becomes the start of the next line.
                ax = x;
                ay = y;
            }
        }
    }

    /// <summary>
    /// Full redraw of visible DATA curves from all stored samples. Update draws the same pieces one
    /// sample at a time, and this redraws them after the origin, scale, size or visibility changes.
    /// </summary>
    private void ReFreshCurveBL()
    {
        int k;
        float x, y, ax, ay, w, h;
        float px, py, prId, lenId;
        bool isOutside;
        GameObject gme;
        //删除曲线点和线
        for (k = 0; k < gmePanelBody.transform.childCount; k++)
        {
            // Both the live-dot and live-line prefixes are deleted, including pieces Update drew
            // while recording.
            if (gmePanelBody.transform.GetChild(k).gameObject.name.StartsWith("曲线线：") || gmePanelBody.transform.GetChild(k).gameObject.name.StartsWith("曲线："))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(k).gameObject);
                k--;
            }
        }
        //绘制曲线点
        for (int i = 0; i < labObjCurve.curves.Count; i++)
        {
            // Hidden curves and curves that are not DATA draw nothing.
            if (!labObjCurve.curves[i].isShow || labObjCurve.curves[i].strDataSourceType != "DATA")
            {
                continue;
            }
            // A curve with either source name empty is skipped.
            if (!(labObjCurve.curves[i].strNameX != "") || !(labObjCurve.curves[i].strNameY != ""))
            {
                continue;
            }
            // The body's current size sets the visible bounds for the segment test below.
            w = gmePanelBody.GetComponent<RectTransform>().rect.width;
            h = gmePanelBody.GetComponent<RectTransform>().rect.height;
            // The (0,0) start only feeds the outside test for k = 0, where no line is drawn.
            ax = ay = 0f;
            for (k = 0; k < labObjCurve.curves[i].curveDatas.Count; k++)
            {
                x = labObjCurve.curves[i].curveDatas[k].fDataX;
                y = labObjCurve.curves[i].curveDatas[k].fDataY;
                x = x * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                y = y * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                //点
                if (labObjCurve.curves[i].strDrawType.Contains("CURVE:二维曲线"))
                {
                    // Unlike Update, every point gets its dot here, inside or outside the visible
                    // area.
                    gme = Instantiate(gmePanelBaseDot);
                    gme.SetActive(true);
                    gme.name = "曲线：" + labObjCurve.curves[i].strShowName + "_" + k;
                    gme.transform.SetParent(gmePanelBody.transform);
                    gme.transform.localScale = new Vector3(1f, 1f, 1f);
                    gme.transform.Rotate(0f, 0f, 45f);
                    gme.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                    gme.GetComponent<RectTransform>().anchoredPosition = new Vector3(x, y);
                }
                //两点都在区域同一侧之外则不画线
                isOutside = (ax < -w / 2f && x < -w / 2f) || (ax > w / 2f && x > w / 2f) || (ay < -h / 2f && y < -h / 2f) || (ay > h / 2f && y > h / 2f);
                //线
                if (!isOutside && k > 0 && labObjCurve.curves[i].strDrawType.Contains("BAR_COMPARE:比较条"))
                {
                    // Reaching here needs k > 0 and a segment not lying wholly beyond the same
                    // edge. With w = 400, ax = 250 and x = 230 both exceed 200, so isOutside is
                    // true and the segment is dropped. The same zero-force pivot rule as Update
                    // then applies.
                    gme = Instantiate(gmePanelBaseLine);
                    gme.SetActive(true);
                    if (i == 0 && phy_gao_013.instance.leftF == 0f)
                    {
                        gme.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0f);
                    }
                    if (i == 1 && phy_gao_013.instance.rightF == 0f)
                    {
                        gme.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 1f);
                    }
                    // Named with the point index, so after a redraw every line has a distinct
                    // suffix.
                    gme.name = "曲线线：" + labObjCurve.curves[i].strShowName + "_" + k;
                    gme.transform.SetParent(gmePanelBody.transform);
                    gme.transform.localScale = new Vector3(1f, 1f, 1f);
                    //计算线的长度和旋转角度
                    {
                        // Length and angle of the segment between the previous and current pixel
                        // points.
                        px = x - ax;
                        py = y - ay;
                        lenId = Mathf.Sqrt(px * px + py * py);
                        prId = Math3D.XYToRad(px, py);
                        gme.transform.rotation = Quaternion.identity;
                        gme.transform.Rotate(0f, 0f, prId * Mathf.Rad2Deg);
                    }
                    gme.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                    // The size is set after the rotation here, but both are applied before the
                    // midpoint placement, so the result matches the live drawing.
                    gme.GetComponent<RectTransform>().sizeDelta = new Vector2(lenId, 1.3f);
                    gme.GetComponent<RectTransform>().anchoredPosition = new Vector3((x + ax) * 0.5f, (y + ay) * 0.5f);
                    gme.transform.localPosition = new Vector3(gme.transform.localPosition.x, gme.transform.localPosition.y, 0f);
                }
                // The previous point is carried even when its segment was dropped, so the next
                // segment still starts from it.
                ax = x;
                ay = y;
            }
        }
    }

    /// <summary>
    /// Rebuilds the visibility toggles in one of four corners chosen by strShowWhere; any other
    /// value leaves no toggles. Rows are 15 pixels apart, so in the top layouts toggle 0 sits at y
    /// = -10 and toggle 1 at -25.
    /// </summary>
    private void ReFreshCurveList()
    {
        float mx, my;
        int i, j, k;
        GameObject gme;
        //删除曲线列表
        for (i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            // Old toggles are found by prefix among gmePanelBody's children and destroyed
            // immediately, with the index stepped back after each removal.
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("CURVE_TOGGLE_"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }

        // Top-left layout: fixed x of 4, rows stacking downward in curve order.
        if (labObjCurve.strShowWhere == "WIDGETS:曲线列表")
        {
            //左上
            for (j = 0; j < labObjCurve.curves.Count; j++)
            {
                // Created in curve order, the same order OnIsShowToggleChanged relies on when
                // mapping toggles back to curves.
                gme = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gme.SetActive(true);
                gme.name = "CURVE_TOGGLE_" + labObjCurve.curves[j].strShowName;
                gme.transform.SetParent(gmeToggleIsShow.transform.parent);
                gme.transform.localScale = gmeToggleIsShow.transform.localScale;
                // Row j sits at -10 - 15j, so 0 gives -10 and 2 gives -40.
                gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(4f, -10 - 15 * j);
                Lab3D.GetChildGameObjectByName(gme, "Text").GetComponent<Text>().text = labObjCurve.curves[j].strShowName;
                Lab3D.GetChildGameObjectByName(gme, "Text").GetComponent<Text>().color = labObjCurve.curves[j].colFront;
                gme.GetComponent<Toggle>().isOn = labObjCurve.curves[j].isShow;
            }
        }
        else if (labObjCurve.strShowWhere == "WIDGETS:工具列表")
        {
            //右上
            mx = 0f;
            // Top-right layout. The first pass creates the toggles and measures the widest label;
            // the second pass moves them all to a shared right-aligned x.
            for (j = 0; j < labObjCurve.curves.Count; j++)
            {
                gme = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gme.SetActive(true);
                gme.name = "CURVE_TOGGLE_" + labObjCurve.curves[j].strShowName;
                gme.transform.SetParent(gmeToggleIsShow.transform.parent);
                gme.transform.localScale = gmeToggleIsShow.transform.localScale;
                // A temporary position; the alignment pass below overwrites it.
                gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(4f, 0f);
                Lab3D.GetChildGameObjectByName(gme, "Text").GetComponent<Text>().text = labObjCurve.curves[j].strShowName;
                Lab3D.GetChildGameObjectByName(gme, "Text").GetComponent<Text>().color = labObjCurve.curves[j].colFront;
                // Curves 0 and 1 also get a second caption on the first child of their Text
                // object, looked up in Lab3D.languagesDic under fixed keys.
                if (j == 0)
                {
                    Lab3D.GetChildGameObjectByName(gme, "Text").transform.GetChild(0).GetComponent<Text>().color = labObjCurve.curves[j].colFront;
                    Lab3D.GetChildGameObjectByName(gme, "Text").transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["暂停"];
                }
                else if (j == 1)
                {
                    Lab3D.GetChildGameObjectByName(gme, "Text").transform.GetChild(0).GetComponent<Text>().color = labObjCurve.curves[j].colFront;
                    Lab3D.GetChildGameObjectByName(gme, "Text").transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["清除"];
                }
                gme.GetComponent<Toggle>().isOn = labObjCurve.curves[j].isShow;
                // preferredWidth is the width the label text needs; the largest one sets the right
                // alignment.
                my = Lab3D.GetChildGameObjectByName(gme, "Text").GetComponent<Text>().preferredWidth;
                if (my > mx)
                {
                    mx = my;
                }
            }
            //按最宽的文字靠右排列
            k = 0;
            // k counts toggles in sibling order, so rows stack from -10 down in steps of 15.
            for (i = 0; i < gmePanelBody.transform.childCount; i++)
            {
                if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("CURVE_TOGGLE_"))
                {
                    // x = oldWidth - mx*0.72 - 26, where 0.72 is 0.6 times 1.2; the 0.6 matches
                    // the scale given to child 1 below. With oldWidth 400 and mx 100, x = 400 - 72
                    // - 26 = 302.
                    gmePanelBody.transform.GetChild(i).gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(oldWidth - mx * 0.6f * 1.2f - 26f, -10 - 15 * k);
                    // Child 1 is shrunk to 0.6 and given font size 28, which fixes its on-screen
                    // size independent of the template.
                    gmePanelBody.transform.GetChild(i).gameObject.transform.GetChild(1).localScale = new Vector3(0.6f, 0.6f, 0.6f);
                    gmePanelBody.transform.GetChild(i).gameObject.transform.GetChild(1).GetComponent<Text>().fontSize = 28;
                    k++;
                }
            }
        }
        else if (labObjCurve.strShowWhere == "WIDGETS:曲线列表下")
        {
            //左下
            for (j = 0; j < labObjCurve.curves.Count; j++)
            {
                // Bottom-left layout: same toggles as top-left, stacked upward from the bottom.
                gme = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gme.SetActive(true);
                gme.name = "CURVE_TOGGLE_" + labObjCurve.curves[j].strShowName;
                gme.transform.SetParent(gmeToggleIsShow.transform.parent);
                gme.transform.localScale = gmeToggleIsShow.transform.localScale;
                // y = -oldHeight + 10 + 15j: with oldHeight 300, toggle 0 is at -290 and toggle 1
                // at -275.
                gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(4f, -oldHeight + 10f + 15 * j);
                Lab3D.GetChildGameObjectByName(gme, "Text").GetComponent<Text>().text = labObjCurve.curves[j].strShowName;
                Lab3D.GetChildGameObjectByName(gme, "Text").GetComponent<Text>().color = labObjCurve.curves[j].colFront;
                gme.GetComponent<Toggle>().isOn = labObjCurve.curves[j].isShow;
            }
        }
        else if (labObjCurve.strShowWhere == "WIDGETS:工具列表下")
        {
            //右下
            mx = 0f;
            // Bottom-right layout: measure first, then align, as in the top-right case but without
            // the second caption or rescaling.
            for (j = 0; j < labObjCurve.curves.Count; j++)
            {
                gme = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gme.SetActive(true);
                gme.name = "CURVE_TOGGLE_" + labObjCurve.curves[j].strShowName;
                gme.transform.SetParent(gmeToggleIsShow.transform.parent);
                gme.transform.localScale = gmeToggleIsShow.transform.localScale;
                gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(4f, 0f);
                Lab3D.GetChildGameObjectByName(gme, "Text").GetComponent<Text>().text = labObjCurve.curves[j].strShowName;
                Lab3D.GetChildGameObjectByName(gme, "Text").GetComponent<Text>().color = labObjCurve.curves[j].colFront;
                gme.GetComponent<Toggle>().isOn = labObjCurve.curves[j].isShow;
                // The widest label text sets the shared right edge.
                my = Lab3D.GetChildGameObjectByName(gme, "Text").GetComponent<Text>().preferredWidth;
                if (my > mx)
                {
                    mx = my;
                }
            }
            //按最宽的文字靠右排列
            k = 0;
            for (i = 0; i < gmePanelBody.transform.childCount; i++)
            {
                if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("CURVE_TOGGLE_"))
                {
                    // Uses an 18-pixel margin instead of 26 and the bottom-up row formula; with
                    // oldWidth 400, mx 100 and oldHeight 300, toggle 0 lands at (310, -290).
                    gmePanelBody.transform.GetChild(i).gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(oldWidth - mx * 0.6f * 1.2f - 18f, -oldHeight + 10f + 15 * k);
                    k++;
                }
            }
        }
    }

    /// <summary>
    /// Rebuilds the axes' colours and titles, the scale handles, the grid lines, tick dots and
    /// number labels. Horizontal lines and Y labels step through index j, and vertical lines and X
    /// labels through index i; each step is fScalePixel pixels and is worth fScale in data units.
    /// </summary>
    private void ReFreshGrid()
    {
        float mx, my;
        int i, j, k;
        bool isFirst;
        GameObject gme, gmes;
        //颜色和文字
        gmePanelX.GetComponent<Image>().color = labObjCurve.colFront;
        // Axes, crosses, handles and titles all take the panel's foreground colour.
        gmePanelXCross.GetComponent<Image>().color = labObjCurve.colFront;
        gmePixelScaleX.GetComponent<Image>().color = labObjCurve.colFront;
        textX.color = labObjCurve.colFront;
        textX.text = labObjCurve.strX;
        gmePanelY.GetComponent<Image>().color = labObjCurve.colFront;
        gmePanelYCross.GetComponent<Image>().color = labObjCurve.colFront;
        gmePixelScaleY.GetComponent<Image>().color = labObjCurve.colFront;
        textY.color = labObjCurve.colFront;
        textY.text = labObjCurve.strY;
        //比例尺位置
        gmePixelScaleX.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX + labObjCurve.fScalePixelX, centerY);
        // With centerX 10 and fScalePixelX 50, the X handle sits at (60, centerY): exactly one
        // main X step right of the origin.
        gmePixelScaleY.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX, centerY + labObjCurve.fScalePixelY);

        //删除轴X上的网格和刻度
        for (i = 0; i < gmePanelX.transform.childCount; i++)
        {
            // Grid pieces hang under the axis lines, so each axis is scanned for its own prefixes;
            // the immediate destroy and index step-back keep the scan from skipping shifted
            // children.
            if (gmePanelX.transform.GetChild(i).gameObject.name.StartsWith("GRID_Y") || gmePanelX.transform.GetChild(i).gameObject.name.StartsWith("CROSS_X"))
            {
                // Removed immediately so the new pieces created below never sit beside old ones.
                DestroyImmediate(gmePanelX.transform.GetChild(i).gameObject);
                i--;
            }
        }
        //删除轴Y文字
        for (i = 0; i < gmePanelY.transform.childCount; i++)
        {
            if (gmePanelY.transform.GetChild(i).gameObject.name.StartsWith("NUMBER_Y"))
            {
                DestroyImmediate(gmePanelY.transform.GetChild(i).gameObject);
                i--;
            }
        }
        //删除轴Y上的网格和刻度
        for (i = 0; i < gmePanelY.transform.childCount; i++)
        {
            if (gmePanelY.transform.GetChild(i).gameObject.name.StartsWith("GRID_X") || gmePanelY.transform.GetChild(i).gameObject.name.StartsWith("CROSS_Y"))
            {
                DestroyImmediate(gmePanelY.transform.GetChild(i).gameObject);
                i--;
            }
        }
        //删除轴X文字
        for (i = 0; i < gmePanelX.transform.childCount; i++)
        {
            if (gmePanelX.transform.GetChild(i).gameObject.name.StartsWith("NUMBER_X"))
            {
                DestroyImmediate(gmePanelX.transform.GetChild(i).gameObject);
                i--;
            }
        }

        // The body size from the last resize check sets the grid's extent: lines span mx or my and
        // the loops stop at the far edge.
        mx = oldWidth;
        my = oldHeight;

        //Y方向网格
        j = (int)((-centerY - my / 2f) / labObjCurve.fScalePixelY);
        // The loop starts at j = (int)((-centerY - my/2) / step), which truncates toward zero.
        // With my 300, centerY -20 and step 50: (20-150)/50 = -2.6 gives j = -2, and the loop runs
        // while 130 + 50j <= 300, so j goes from -2 to 3.
        isFirst = true;
        // Lines are positioned relative to the origin at step*j, while the loop test measures from
        // the body's bottom edge as my/2 + centerY + step*j.
        for (; my / 2f + centerY + labObjCurve.fScalePixelY * j <= my; j++)
        {
            //第一格之前的次网格
            if (isFirst)
            {
                isFirst = false;
                // The nine sub-lines below the first main line fill the gap up to one step under
                // it, at tenths of a step: with step 50 they sit 5, 10, …, 45 pixels below.
                if (labObjCurve.isShowSubGrid)
                {
                    for (k = 1; k <= 9; k++)
                    {
                        gmes = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        gmes.name = "GRID_Y" + j;
                        gmes.SetActive(true);
                        gmes.transform.SetParent(gmePanelXSub.transform.parent);
                        gmes.transform.localScale = new Vector3(1f, 0.3f, 1f);
                        gmes.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        // Offsets subtract tenths here, unlike every other sub-grid block, because
                        // this fill goes below line j.
                        gmes.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, labObjCurve.fScalePixelY * j - labObjCurve.fScalePixelY / 10f * k);
                        gmes.GetComponent<RectTransform>().sizeDelta = new Vector2(mx, 1f);
                    }
                }
            }
            // j = 0 is the X axis itself, so no main grid line is drawn there, only the sub-lines
            // above it.
            if (j == 0)
            {
                //原点处只画次网格
                if (labObjCurve.isShowSubGrid)
                {
                    for (k = 1; k <= 9; k++)
                    {
                        gmes = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        gmes.name = "GRID_Y" + j;
                        gmes.SetActive(true);
                        gmes.transform.SetParent(gmePanelXSub.transform.parent);
                        gmes.transform.localScale = new Vector3(1f, 0.3f, 1f);
                        gmes.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        // Sub-lines step upward from line j by tenths of a step, filling the space
                        // to line j+1.
                        gmes.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, labObjCurve.fScalePixelY * j + labObjCurve.fScalePixelY / 10f * k);
                        gmes.GetComponent<RectTransform>().sizeDelta = new Vector2(mx, 1f);
                    }
                }
            }
            else if (labObjCurve.isShowGrid)
            {
                //主网格
                gmes = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                // Main lines are thicker and more opaque than sub-lines: scale 0.5 and alpha 0.25,
                // against 0.3 and 0.125.
                gmes.name = "GRID_Y" + j;
                gmes.SetActive(true);
                gmes.transform.SetParent(gmePanelXSub.transform.parent);
                gmes.transform.localScale = new Vector3(1f, 0.5f, 1f);
                gmes.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.25f);
                gmes.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, labObjCurve.fScalePixelY * j);
                gmes.GetComponent<RectTransform>().sizeDelta = new Vector2(mx, 1f);
                //次网格
                if (labObjCurve.isShowSubGrid)
                {
                    for (k = 1; k <= 9; k++)
                    {
                        gmes = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        gmes.name = "GRID_Y" + j;
                        gmes.SetActive(true);
                        gmes.transform.SetParent(gmePanelXSub.transform.parent);
                        gmes.transform.localScale = new Vector3(1f, 0.3f, 1f);
                        gmes.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gmes.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, labObjCurve.fScalePixelY * j + labObjCurve.fScalePixelY / 10f * k);
                        gmes.GetComponent<RectTransform>().sizeDelta = new Vector2(mx, 1f);
                    }
                }
            }
            else if (j != 1)
            {
                //不显示网格时画刻度点，比例尺处除外
                gmes = Instantiate(gmePanelXSubDot, Vector3.zero, gmePanelXSub.transform.rotation);
                // Tick dots sit on the Y axis, at centerX + 1, one per main step.
                gmes.name = "CROSS_X" + j;
                gmes.SetActive(true);
                gmes.transform.SetParent(gmePanelXSub.transform.parent);
                gmes.transform.localScale = new Vector3(1f, 1f, 1f);
                gmes.GetComponent<Image>().color = labObjCurve.colFront;
                gmes.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX + 1f, labObjCurve.fScalePixelY * j);
            }
            //网格文字
            gme = Instantiate(textYNumber.gameObject, Vector3.zero, gmePanelXSub.transform.rotation);
            // Every Y step, the origin included, gets a label object; the text rule below decides
            // whether it shows a number.
            gme.SetActive(true);
            gme.name = "NUMBER_Y" + j;
            gme.transform.SetParent(textYNumber.transform.parent);
            gme.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
            // Unlike the grid lines, labels are placed from the body's bottom edge: -my/2 - 9 +
            // centerY + step*j.
            gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(-4f, -my / 2f - 9f + centerY + labObjCurve.fScalePixelY * j);
            gme.GetComponent<Text>().color = labObjCurve.colFront;
            // C#'s % keeps the sign of its left operand, so negative j uses -j to test the
            // magnitude. Otherwise -0.5 % 1 = -0.5 would always pass the < 0.01 test.
            if (j >= 0)
            {
                // Only values close to a whole number are written. With fScaleY 0.5, j = 1 gives
                // 0.5, which is left blank, and j = 2 gives 1, which is shown as "1".
                if (j * labObjCurve.fScaleY % 1f < 0.01f)
                {
                    gme.GetComponent<Text>().text = string.Format("{0}", j * labObjCurve.fScaleY);
                }
                else
                {
                    gme.GetComponent<Text>().text = "";
                }
            }
            else
            {
                if (-j * labObjCurve.fScaleY % 1f < 0.01f)
                {
                    gme.GetComponent<Text>().text = string.Format("{0}", j * labObjCurve.fScaleY);
                }
                else
                {
                    gme.GetComponent<Text>().text = "";
                }
            }
        }

        //X方向网格
        i = (int)((-centerX - mx / 2f) / labObjCurve.fScalePixelX);
        // The vertical lines follow the same start formula and loop test as the horizontal ones,
        // using centerX, mx and fScalePixelX.
        isFirst = true;
        for (; mx / 2f + centerX + labObjCurve.fScalePixelX * i <= mx; i++)
        {
            //第一格之前的次网格
            if (isFirst)
            {
                isFirst = false;
                if (labObjCurve.isShowSubGrid)
                {
                    for (k = 1; k <= 9; k++)
                    {
                        gmes = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                        gmes.name = "GRID_X" + i;
                        gmes.SetActive(true);
                        gmes.transform.SetParent(gmePanelYSub.transform.parent);
                        gmes.transform.localScale = new Vector3(0.3f, 1f, 1f);
                        gmes.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        // Nine sub-lines left of the first main X line, at tenths of a step,
                        // mirroring the horizontal fill.
                        gmes.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * i - labObjCurve.fScalePixelX / 10f * k, 0f);
                        gmes.GetComponent<RectTransform>().sizeDelta = new Vector2(1f, my);
                    }
                }
            }
            // i = 0 is the Y axis, which gets only its sub-lines.
            if (i == 0)
            {
                //原点处只画次网格
                if (labObjCurve.isShowSubGrid)
                {
                    for (k = 1; k <= 9; k++)
                    {
                        gmes = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                        gmes.name = "GRID_X" + i;
                        gmes.SetActive(true);
                        gmes.transform.SetParent(gmePanelYSub.transform.parent);
                        gmes.transform.localScale = new Vector3(0.3f, 1f, 1f);
                        gmes.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gmes.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * i + labObjCurve.fScalePixelX / 10f * k, 0f);
                        gmes.GetComponent<RectTransform>().sizeDelta = new Vector2(1f, my);
                    }
                }
            }
            else if (labObjCurve.isShowGrid)
            {
                //主网格
                gmes = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                gmes.name = "GRID_X" + i;
                gmes.SetActive(true);
                gmes.transform.SetParent(gmePanelYSub.transform.parent);
                gmes.transform.localScale = new Vector3(0.5f, 1f, 1f);
                gmes.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.25f);
                // Main vertical lines sit at step*i from the origin and span the body's full
                // height.
                gmes.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * i, 0f);
                gmes.GetComponent<RectTransform>().sizeDelta = new Vector2(1f, my);
                //次网格
                if (labObjCurve.isShowSubGrid)
                {
                    for (k = 1; k <= 9; k++)
                    {
                        gmes = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                        gmes.name = "GRID_X" + i;
                        gmes.SetActive(true);
                        gmes.transform.SetParent(gmePanelYSub.transform.parent);
                        gmes.transform.localScale = new Vector3(0.3f, 1f, 1f);
                        gmes.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gmes.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * i + labObjCurve.fScalePixelX / 10f * k, 0f);
                        gmes.GetComponent<RectTransform>().sizeDelta = new Vector2(1f, my);
                    }
                }
            }
            else if (i != 1)
            {
                //不显示网格时画刻度点，比例尺处除外
                gmes = Instantiate(gmePanelYSubDot, Vector3.zero, gmePanelYSub.transform.rotation);
                // X tick dots sit on the X axis, at centerY + 1.
                gmes.name = "CROSS_Y" + i;
                gmes.SetActive(true);
                gmes.transform.SetParent(gmePanelYSub.transform.parent);
                gmes.transform.localScale = new Vector3(1f, 1f, 1f);
                gmes.GetComponent<Image>().color = labObjCurve.colFront;
                gmes.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * i, centerY + 1f);
            }
            //网格文字，原点处不写
            if (i != 0)
            {
                // Unlike the Y labels, every non-origin X step gets a number, with no whole-number
                // filter.
                gme = Instantiate(textXNumber.gameObject, Vector3.zero, gmePanelYSub.transform.rotation);
                gme.SetActive(true);
                gme.name = "NUMBER_X" + i;
                gme.transform.SetParent(textXNumber.transform.parent);
                gme.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
                // Placed from the body's left edge: -mx/2 + centerX + step*i.
                gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(-mx / 2f + centerX + labObjCurve.fScalePixelX * i, -4f);
                gme.GetComponent<Text>().color = labObjCurve.colFront;
                // With fScaleX 0.5 and i = 3 the label reads "1.5".
                gme.GetComponent<Text>().text = (i * labObjCurve.fScaleX).ToString();
            }
        }
    }

    #endregion

    #region 一些函数

    /// <summary>
    /// Undoes the registration made in Awake.
    /// </summary>
    void OnDestroy()
    {
        // The curve leaves Lab3D.labObjs along with the panel.
        Lab3D.labObjs.Remove(labObjCurve);
    }

    #endregion

    #region 录制按钮系列

    /// <summary>
    /// Starts or resumes recording. While already recording it returns at once, before any button
    /// states change.
    /// </summary>
    public void OnButtonRecordClick()
    {
        int j;
        float x;

        //录制中
        if (labObjCurve.iRecordState == 1)
        {
            // A second press while recording neither restarts the timer nor clears data.
            return;
        }

        // While recording, settings and record are disabled and pause and stop are enabled.
        gmeButtonSetting.GetComponent<Button>().interactable = false;
        gmeButtonRecord.GetComponent<Button>().interactable = false;
        gmeButtonPause.GetComponent<Button>().interactable = true;
        gmeButtonStop.GetComponent<Button>().interactable = true;

        //开始录制
        if (labObjCurve.iRecordState == 0)
        {
            //清除DATA类型曲线的记录
            for (j = 0; j < labObjCurve.curves.Count; j++)
            {
                // A fresh start discards only DATA recordings; TABLE data is kept.
                if (labObjCurve.curves[j].strDataSourceType == "DATA")
                {
                    labObjCurve.curves[j].curveDatas.Clear();
                }
            }
            // The redraw runs after clearing, so it removes all old live dots and lines and draws
            // nothing for the emptied curves.
            ReFreshCurveBL();
            labObjCurve.iRecordState = 1;
            // fOldTime is not reset, so the first sample arrives once the sampling gap since the
            // last sample has passed.
            fStartRecordTime = Time.time;
            // Time.time minus a value just taken from Time.time is 0.
            fRecordTime = Time.time - fStartRecordTime;
        }
        //暂停后继续录制
        else if (labObjCurve.iRecordState == 2)
        {
            // Resuming from a pause here is equivalent to pressing the pause button a second time.
            labObjCurve.iRecordState = 1;
            // The pause length is added to the start time, so paused time never counts toward
            // fRecordTime.
            x = Time.time - fPauseRecordTime;
            fStartRecordTime += x;
        }
    }

    /// <summary>
    /// Toggles between recording (1) and paused (2); from state 0 it only changes which buttons are
    /// enabled.
    /// </summary>
    public void OnButtonPauseClick()
    {
        float x;

        // Record stays disabled while paused, so resuming goes through this button or the record
        // handler.
        gmeButtonRecord.GetComponent<Button>().interactable = false;
        gmeButtonPause.GetComponent<Button>().interactable = true;
        gmeButtonStop.GetComponent<Button>().interactable = true;

        //录制时点击暂停
        if (labObjCurve.iRecordState == 1)
        {
            // Pausing stores the game time at which the pause began; OnButtonRecordClick or the
            // next click here uses it to shift the start time.
            textButtonPause.text = "继续";
            labObjCurve.iRecordState = 2;
            // Time.time taken when the pause begins; the resume branches subtract it from the time
            // at resume.
            fPauseRecordTime = Time.time;
        }
        //暂停状态时点击继续
        else if (labObjCurve.iRecordState == 2)
        {
            // Resuming restores the pause caption and shifts the start by the time spent paused.
            textButtonPause.text = "暂停";
            labObjCurve.iRecordState = 1;
            // Example: paused at 15 and resumed at 18 moves the start forward by 3.
            x = Time.time - fPauseRecordTime;
            fStartRecordTime += x;
        }
    }

    /// <summary>
    /// Stops recording or a pause. The recorded samples and their drawn pieces stay until the next
    /// record start or a clear.
    /// </summary>
    public void OnButtonStopClick()
    {
        // Button states return to idle: settings and record are enabled, and pause and stop are
        // disabled.
        gmeButtonSetting.GetComponent<Button>().interactable = true;
        gmeButtonRecord.GetComponent<Button>().interactable = true;
        gmeButtonPause.GetComponent<Button>().interactable = false;
        gmeButtonStop.GetComponent<Button>().interactable = false;

        //录制或暂停时点击停止
        if (labObjCurve.iRecordState == 1 || labObjCurve.iRecordState == 2)
        {
            // Set from either 1 or 2; a press while already stopped only resets the buttons.
            labObjCurve.iRecordState = 0;
        }
    }

    /// <summary>
    /// Deletes drawn pieces by shorter prefixes than the refresh methods use. "曲线" covers both live
    /// dots and lines, and "表" covers table dots and lines; then every curve's data is emptied,
    /// TABLE included.
    /// </summary>
    public void OnButtonClearClick()
    {
        // The recording state is not touched, so if recording continues, the next sample becomes a
        // new first point.
        int j;
        //删除曲线
        for (j = 0; j < gmePanelBody.transform.childCount; j++)
        {
            // Any other gmePanelBody child whose name starts with this prefix is removed as well.
            if (gmePanelBody.transform.GetChild(j).gameObject.name.StartsWith("曲线"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(j).gameObject);
                j--;
            }
        }
        //删除表格
        for (j = 0; j < gmePanelBody.transform.childCount; j++)
        {
            // Uses the same immediate destroy with index step-back as the other deletion loops.
            if (gmePanelBody.transform.GetChild(j).gameObject.name.StartsWith("表"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(j).gameObject);
                j--;
            }
        }
        //清除所有曲线记录
        for (j = 0; j < labObjCurve.curves.Count; j++)
        {
            // Emptying the lists is what keeps a later refresh from redrawing the deleted pieces.
            labObjCurve.curves[j].curveDatas.Clear();
        }
    }

    /// <summary>
    /// Opens the curve settings panel under the Panel_Setting object, one copy at a time.
    /// </summary>
    public void OnButtonSettingClick()
    {
        // The settings form is looked up under GameObject.Find("Panel_Setting").
        GameObject gmes;
        //检测Setting_Curve存在否
        gmes = GameObject.Find("Panel_Setting");
        // Returns without creating a second form when a Setting_Curve child is already found.
        if (Lab3D.GetChildGameObjectStartsWith(gmes, "Setting_Curve") != null)
        {
            return;
        }

        //创建Setting_Curve
        GameObject gme = Instantiate(Resources.Load("GameObjectCtrl/PanelCurveSetting"), Vector3.zero, Quaternion.identity) as GameObject;
        // The fixed name is what the existence check above looks for.
        gme.name = "Setting_Curve";
        gme.transform.SetParent(gmes.transform);
        // Scaled uniformly by PanelFormScaleBase / PanelFormScale; a base of 1 and a scale of 2
        // give 0.5.
        gme.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
        gme.transform.position = new Vector3(Screen.width / 2, Screen.height / 2, 0f);
        //设置曲线
        gme.GetComponent<_PanelCurveObjectSetting_S>().labObjCurve = labObjCurve;
        // The form receives this panel's LabObjectCurve and this panel's object.
        gme.GetComponent<_PanelCurveObjectSetting_S>().gmePanelCurveObject = gameObject;
    }

    /////////////
    public void OnButtonRefreshClick()
    {
        // Rebuilds the grid, the toggle list, the table curves and the data curves from
        // labObjCurve's current settings; Start calls this for the first full drawing.
        ReFreshGrid();
        ReFreshCurveList();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }

    #endregion

}
