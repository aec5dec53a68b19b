/*
 * Draws a live graph inside a Unity UI panel. A LabObjectCurve is kept registered in Lab3D.labObjs
 * from Awake until OnDestroy. While recording, samples are added to its curves every frame, and
 * data points become cloned dot and line images under gmePanelBody. Each value maps to a panel
 * position as value * fScalePixel / fScale + center, so panning changes centerX/centerY, zooming
 * changes fScalePixelX/fScalePixelY, and ReFreshGrid, ReFreshCurveTable and ReFreshCurveBL then
 * rebuild the picture from stored data. Drawn objects are tracked only by name prefix, and the
 * buttons move labObjCurve.iRecordState among 0 (stopped), 1 (recording) and 2 (paused).
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sits on the graph panel itself; the Inspector fields below point at template objects inside that
/// panel, which are cloned for drawing rather than drawn directly.
/// </summary>
public class phy_gao_097_PanelCurveObject_S : MonoBehaviour
{
    //图像画板
    public GameObject gmePanelBody;                     //曲线绘制部分

    /// <summary>
    /// Update keeps this axis at y = centerY. ReFreshGrid deletes horizontal grid lines, tick dots
    /// and X labels by searching this object's children, so gmePanelXSub, gmePanelXSubDot and
    /// textXNumber are expected to be its children.
    /// </summary>
    public GameObject gmePanelX;
    /// <summary>
    /// Update keeps this axis at x = centerX. ReFreshGrid deletes vertical grid lines, tick dots
    /// and Y labels by searching this object's children, so gmePanelYSub, gmePanelYSubDot and
    /// textYNumber are expected to be its children.
    /// </summary>
    public GameObject gmePanelY;

    /// <summary>
    /// Only recolored by ReFreshGrid; nothing here moves these objects.
    /// </summary>
    public GameObject gmePanelXCross;
    public GameObject gmePanelYCross;

    /// <summary>
    /// Template for the horizontal grid and sub-grid lines; each clone is parented beside it, and
    /// the template itself is never activated here.
    /// </summary>
    public GameObject gmePanelXSub;
    public GameObject gmePanelYSub;

    /// <summary>
    /// Template for the tick dots drawn on the axis when the grid is switched off.
    /// </summary>
    public GameObject gmePanelXSubDot;
    public GameObject gmePanelYSubDot;

    public Text textX;                                  //字母x
    public Text textY;                                  //字母y

    /// <summary>
    /// Templates for tick labels; clones are shown at half scale and their text is the step index
    /// times fScaleX or fScaleY.
    /// </summary>
    public Text textXNumber;
    public Text textYNumber;
    //标尺
    public GameObject gmePixelScaleX;                   //横向像素标尺
    /// <summary>
    /// ReFreshGrid places each scale marker one grid step from the origin along its axis, and the
    /// drag handlers for X and Y scaling change that step.
    /// </summary>
    public GameObject gmePixelScaleY;                   //纵向像素标尺

    //是否显示
    public GameObject gmeToggleIsShow;

    //基线
    public GameObject gmePanelBaseLine;                 //基线
    /// <summary>
    /// Template for every data-point dot; clones are turned 45 degrees and tinted with the curve's
    /// colFront.
    /// </summary>
    public GameObject gmePanelBaseDot;                  //基点

    //录制控制
    public GameObject gmeButtonRecord;
    public GameObject gmeButtonPause;
    /// <summary>
    /// OnButtonPauseClick switches this text between 继续 while paused and 暂停 while recording.
    /// </summary>
    public Text textButtonPause;
    public GameObject gmeButtonStop;
    /// <summary>
    /// Disabled while recording and enabled again by OnButtonStopClick.
    /// </summary>
    public GameObject gmeButtonSetting;

    /// <summary>
    /// Origin offset in gmePanelBody's local units, added to every scaled value. The off-panel
    /// tests compare positions against plus or minus half the body size, so 0 puts the origin at
    /// the middle of the body.
    /// </summary>
    public float centerX;                               //画图原点在Panel里的位置
    public float centerY;                               //画图原点在Panel里的位置

    /// <summary>
    /// Shared by panning and scaling: OnCoordinatePanelDown stores centerX minus the pointer, while
    /// OnScalePixelXPanelDown stores the pointer alone, so each drag handler gives correct results
    /// only after its own Down handler has run.
    /// </summary>
    public float relativeX;                             //鼠标点击时的相位
    public float relativeY;                             //鼠标点击时的相位

    /// <summary>
    /// Step size at the moment of pressing; the drag handlers add pointer movement to this value
    /// instead of accumulating per frame.
    /// </summary>
    private float fOldScalePixelX;                      //鼠标点击时的横向比例的旧值
    private float fOldScalePixelY;                      //鼠标点击时的纵向比例的旧值

    /// <summary>
    /// Last seen body size. Update compares it against the current rect to detect a resize, and
    /// ReFreshGrid and ReFreshCurveList use it as the panel size, so it must be current before they
    /// run.
    /// </summary>
    private float oldWidth;                             //上帧宽度
    private float oldHeight;                            //上帧高度

    /// <summary>
    /// The same object is listed in Lab3D.labObjs and handed to the setting dialog, so changes made
    /// there are seen here on the next refresh.
    /// </summary>
    public LabObjectCurve labObjCurve;                  //控制图像Object的一套数据

    //录制
    private float fStepTimeForRecord = 0f;
    /// <summary>
    /// fStepTimeForRecord is 0, so Update's test passes whenever realtimeSinceStartup has moved
    /// past this value, which gives roughly one sample per frame.
    /// </summary>
    private float fOldTime;                             //上次记录数据的时间
    /// <summary>
    /// Lab3D.fTimeUpdate minus fStartRecordTime; used as the time axis value and stored in each
    /// sample's fTime.
    /// </summary>
    private float fRecordTime;                          //录制开始后到目前的时间，作为时间数据
    /// <summary>
    /// Set when a fresh recording starts and moved forward by the pause length on every resume, so
    /// paused spans drop out of fRecordTime.
    /// </summary>
    private float fStartRecordTime;                     //录制的起始时间
    /// <summary>
    /// Set when pausing and when stopping during a recording; the resume code subtracts it from
    /// Time.time.
    /// </summary>
    private float fPauseRecordTime;                     //暂停录制的起始时间

    /// <summary>
    /// Set by OnIsShowToggleChanged; Update runs one full rebuild and then clears it.
    /// </summary>
    private bool isToggleChanged;                       //曲线显示状态改变时为true

    private bool isDraging;                             //图像是否被拖拽

    //数据名与类型
    private const string strTimeName = "time";                      //时间变量名
    /// <summary>
    /// strDrawType is tested with Contains, so a draw type holding both this and 曲线 gets both lines
    /// and dots.
    /// </summary>
    private const string strDrawTypeLine = "Line";                  //绘制类型：连线
    /// <summary>
    /// Curves with this source type are drawn from stored data by ReFreshCurveTable and are never
    /// sampled while recording.
    /// </summary>
    private const string strDataSourceTable = "table";              //列表数据源
    /// <summary>
    /// Only the member's name is used: timeX.ToString() yields "timeX", the source type of curves
    /// sampled in Update and redrawn by ReFreshCurveBL.
    /// </summary>
    private enum curveDataSourceTypes { timeX }

    //曲线列表的显示位置
    private const string strShowLeftTop = "leftTop";
    /// <summary>
    /// Compared with labObjCurve.strShowWhere in ReFreshCurveList; any value that matches none of
    /// the four leaves the panel without curve toggles.
    /// </summary>
    private const string strShowRightTop = "rightTop";
    private const string strShowLeftBottom = "leftBottom";
    private const string strShowRightBottom = "rightBottom";

    //设定对话框
    private const string strPanelCurveObjectName = "PanelCurveObject";
    /// <summary>
    /// OnButtonSettingClick looks for a child whose name starts with this, so giving the clone this
    /// name stops a second dialog from opening.
    /// </summary>
    private const string strPanelSettingName = "PanelCurveObjectSetting";
    /// <summary>
    /// Path under a Resources folder that is passed to Resources.Load.
    /// </summary>
    private const string strPanelSettingResource = "PanelCurveObjectSetting";

    #region -------------------------------Init

    /// <summary>
    /// Runs before Start. By then the curve object is registered in Lab3D.labObjs and carries the
    /// RectTransform size and position, and the fixed object name set first is the one copied into
    /// labObjCurve.name.
    /// </summary>
    void Awake()
    {
        this.gameObject.name = "分力坐标";

        // A new LabObjectCurve is created each time, so curve data lives only as long as this
        // component unless another object holds on to it.
        labObjCurve = new LabObjectCurve();

        //添加属性到LabObjectCurve
        labObjCurve.gmeObj = this.gameObject;
        labObjCurve.name = this.gameObject.name;
        labObjCurve.fWidth = this.gameObject.GetComponent<RectTransform>().rect.width;
        labObjCurve.fHeight = this.gameObject.GetComponent<RectTransform>().rect.height;

        //添加该图数据给合集
        Lab3D.labObjs.Add(labObjCurve);

        // Stored after registration; Start writes this value back onto the RectTransform.
        labObjCurve.anchoredPosition = this.gameObject.GetComponent<RectTransform>().anchoredPosition;
    }

    /// <summary>
    /// Resets the recording state to stopped and copies the stored position and name back onto the
    /// object, so values placed into labObjCurve between Awake and Start take effect. It then
    /// captures the body size and draws everything once.
    /// </summary>
    public void Start()
    {
        labObjCurve.iRecordState = 0;

        this.gameObject.GetComponent<RectTransform>().anchoredPosition = labObjCurve.anchoredPosition;
        labObjCurve.gmeObj.name = labObjCurve.name;

        // The body size has to be captured before OnButtonRefreshClick, because ReFreshGrid and
        // ReFreshCurveList lay out from oldWidth and oldHeight.
        oldWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
        oldHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;

        //初始化坐标点
        centerX = labObjCurve.fCenterX - 80f;
        // Only the X origin is shifted, by 80 from the stored fCenterX; Y is taken unchanged. The
        // resize branch in Update and OnCoordinatePanelDrag later store centerX back without that
        // shift.
        centerY = labObjCurve.fCenterY;

        // First full draw: grid, toggle list, table curves, then live curves.
        OnButtonRefreshClick();
    }


    #endregion

    #region -------------------------------Update

    /// <summary>
    /// Each frame this mirrors the panel position into labObjCurve and moves the axes to the
    /// origin. While recording it appends one sample per live curve and draws only the newest
    /// segment. It then rebuilds everything if the body was resized or a toggle changed.
    /// </summary>
    void Update()
    {
        // Copied every frame so anything reading labObjCurve sees the panel's current position.
        labObjCurve.anchoredPosition = this.gameObject.GetComponent<RectTransform>().anchoredPosition;

        //坐标轴跟随原点
        gmePanelX.GetComponent<RectTransform>().anchoredPosition =
            new Vector2(gmePanelX.GetComponent<RectTransform>().anchoredPosition.x, centerY);
        // The X axis takes only its y from centerY and the Y axis only its x from centerX; the
        // other coordinate of each stays where it is.
        gmePanelY.GetComponent<RectTransform>().anchoredPosition =
            new Vector2(centerX, gmePanelY.GetComponent<RectTransform>().anchoredPosition.y);

        //录制中，按时间间隔记录数据
        if (labObjCurve.iRecordState == 1)
        {
            // realtimeSinceStartup is not affected by Time.timeScale, so the sampling rate follows
            // frames, while the stored time comes from Lab3D.fTimeUpdate.
            if (UnityEngine.Time.realtimeSinceStartup - fOldTime > fStepTimeForRecord)
            {
                fOldTime = UnityEngine.Time.realtimeSinceStartup;
                // fStartRecordTime already includes every pause shift, so this is the recorded
                // time without paused spans.
                fRecordTime = Lab3D.fTimeUpdate - fStartRecordTime;

                for (int i = 0; i < labObjCurve.curves.Count; i++)
                {
                    // Table curves and any other source types are neither sampled nor drawn here.
                    if (labObjCurve.curves[i].strDataSourceType != curveDataSourceTypes.timeX.ToString())
                    {
                        continue;
                    }

                    // A new CurveData is made for each sample, so earlier entries in curveDatas
                    // are not changed.
                    LabObjectCurve.Curve.CurveData curveData = new LabObjectCurve.Curve.CurveData();

                    //X轴数据
                    if (labObjCurve.curves[i].strNameX == strTimeName)
                    {
                        // An X name of "time" takes phy_gao_097.instance.timeT, not fRecordTime;
                        // any other X name is looked up in LabProgram.
                        curveData.fDataX = phy_gao_097.instance.timeT;
                    }
                    else
                    {
                        // If the name is not found, the index is -1 and the value is recorded as
                        // 0, as it is if the stored string is not a number.
                        int iIndex = LabProgram.NameToIndex(labObjCurve.curves[i].strNameX);
                        if (iIndex == -1)
                        {
                            curveData.fDataX = 0f;
                        }
                        else
                        {
                            float.TryParse(LabProgram.BLs[iIndex].strValue, out curveData.fDataX);
                        }
                    }

                    //Y轴数据
                    if (labObjCurve.curves[i].strNameY == strTimeName)
                    {
                        curveData.fDataY = fRecordTime;
                    }
                    else
                    {
                        // Any Y name other than "time" takes phy_gao_097.instance.rotate, whatever
                        // the name is; only X names go through LabProgram.
                        curveData.fDataY = phy_gao_097.instance.rotate;
                    }

                    // fTime always holds elapsed record time, whichever values the axes show.
                    curveData.fTime = fRecordTime;
                    labObjCurve.curves[i].curveDatas.Add(curveData);

                    // Counted after the Add, so a count of 1 means this was the curve's first
                    // sample.
                    int iDataCount = labObjCurve.curves[i].curveDatas.Count;

                    //第一个数据点
                    if (iDataCount == 1)
                    {
                        float fX = labObjCurve.curves[i].curveDatas[0].fDataX;      //X轴上，画图使用的坐标
                        float fY = labObjCurve.curves[i].curveDatas[0].fDataY;      //Y轴上，画图使用的坐标

                        // Worked example: with fScalePixelX 50 pixels per grid step, fScaleX 2
                        // units per step and centerX -100, a value of 3 lands at 3 * 50 / 2 - 100
                        // = -25.
                        fX = fX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                        fY = fY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                        // The first sample has no neighbour, so only a dot is made. It is skipped
                        // when the draw type lacks 曲线 or the curve is hidden, and the sample stays
                        // in the data either way.
                        if (labObjCurve.curves[i].strDrawType.Contains("曲线") && labObjCurve.curves[i].isShow)
                        {
                            GameObject gmeCurDot = UnityEngine.Object.Instantiate(gmePanelBaseDot);
                            gmeCurDot.SetActive(true);
                            // The suffix here is always 0. ReFreshCurveBL and OnButtonClearClick
                            // find these dots by the 点: prefix alone.
                            gmeCurDot.name = "点:" + labObjCurve.curves[i].strShowName + "-" + 0;
                            // SetParent keeps the world transform by default, so scale and
                            // rotation are reset after parenting and the anchored position is set
                            // last.
                            gmeCurDot.transform.SetParent(gmePanelBody.transform);
                            gmeCurDot.transform.localScale = new Vector3(1, 1, 1);
                            gmeCurDot.transform.localRotation = Quaternion.identity;
                            gmeCurDot.transform.Rotate(0, 0, 45);
                            gmeCurDot.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                            gmeCurDot.GetComponent<RectTransform>().anchoredPosition = new Vector2(fX, fY);
                        }
                    }

                    //新增数据点与上一个数据点
                    if (iDataCount > 1)
                    {
                        // Only the segment from the previous sample to the newest is built;
                        // earlier segments from past frames stay on the panel.
                        float x1 = labObjCurve.curves[i].curveDatas[iDataCount - 2].fDataX;
                        float y1 = labObjCurve.curves[i].curveDatas[iDataCount - 2].fDataY;

                        float x2 = labObjCurve.curves[i].curveDatas[iDataCount - 1].fDataX;
                        float y2 = labObjCurve.curves[i].curveDatas[iDataCount - 1].fDataY;

                        x1 = x1 * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                        y1 = y1 * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                        x2 = x2 * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                        y2 = y2 * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                        // The body size is read fresh here instead of from oldWidth/oldHeight, so
                        // the test uses the current rect.
                        float fPanelWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
                        float fPanelHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;

                        //两点都在画框同侧之外时不绘制
                        if ((x1 < -fPanelWidth / 2f && x2 < -fPanelWidth / 2f) || (x1 > fPanelWidth / 2f && x2 > fPanelWidth / 2f) ||
                            (y1 < -fPanelHeight / 2f && y2 < -fPanelHeight / 2f) || (y1 > fPanelHeight / 2f && y2 > fPanelHeight / 2f))
                        {
                            // Both ends beyond the same edge means the segment cannot cross the
                            // panel, so neither dot nor line is made and the loop moves on to the
                            // next curve, while the sample stays stored. With a width of 400 the
                            // edges are at ±200, so x1 = 250 and x2 = 260 are skipped, but x1 =
                            // 150 and x2 = 260 are still drawn.
                            continue;
                        }

                        //曲线数据点添加
                        if (labObjCurve.curves[i].strDrawType.Contains("曲线") && labObjCurve.curves[i].isShow)
                        {
                            // Dot for the newest sample, created only when the draw type contains
                            // 曲线 and the curve is shown.
                            GameObject gmeCurDot = UnityEngine.Object.Instantiate(gmePanelBaseDot);
                            gmeCurDot.SetActive(true);
                            gmeCurDot.name = "点:" + labObjCurve.curves[i].strShowName + "-" + 0;
                            gmeCurDot.transform.SetParent(gmePanelBody.transform);
                            gmeCurDot.transform.localScale = new Vector3(1, 1, 1);
                            gmeCurDot.transform.localRotation = Quaternion.identity;
                            gmeCurDot.transform.Rotate(0, 0, 45);
                            gmeCurDot.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                            gmeCurDot.GetComponent<RectTransform>().anchoredPosition = new Vector2(x2, y2);
                        }

                        //相邻点连线
                        if (labObjCurve.curves[i].strDrawType.Contains(strDrawTypeLine) && labObjCurve.curves[i].isShow)
                        {
                            GameObject gmeCurLine = UnityEngine.Object.Instantiate(gmePanelBaseLine);
                            gmeCurLine.SetActive(true);
                            // The suffix is the data count, so each live segment of a curve gets a
                            // distinct name under the shared 线: prefix.
                            gmeCurLine.name = "线:" + labObjCurve.curves[i].strShowName + "-" + iDataCount;
                            gmeCurLine.transform.SetParent(gmePanelBody.transform);
                            gmeCurLine.transform.localScale = new Vector3(1, 1, 1);

                            // Segment geometry: a step with dx 30 and dy 40 gives a bar 50 long
                            // and 1.3 thick, turned to the step's direction and placed at the
                            // midpoint between the two samples.
                            float dx = x2 - x1;
                            float dy = y2 - y1;
                            float distance = Mathf.Sqrt(dx * dx + dy * dy);
                            // The angle comes back in radians; it is multiplied by Mathf.Rad2Deg
                            // (180/π) below because Rotate takes degrees.
                            float fAngle = Math3D.XYToRad(dx, dy);                  //计算相邻数据点的偏转角度

                            //设定线段粗度和长度
                            gmeCurLine.GetComponent<RectTransform>().sizeDelta = new Vector2(distance, 1.3f);
                            gmeCurLine.transform.localRotation = Quaternion.identity;
                            gmeCurLine.transform.Rotate(0, 0, fAngle * Mathf.Rad2Deg);
                            gmeCurLine.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                            gmeCurLine.GetComponent<RectTransform>().anchoredPosition =
                                new Vector2((x2 + x1) * 0.5f, (y2 + y1) * 0.5f);
                            // Only z is changed, set to 0, so the clone lies in the panel's plane
                            // after SetParent kept its world depth.
                            gmeCurLine.transform.localPosition =
                                new Vector3(gmeCurLine.transform.localPosition.x, gmeCurLine.transform.localPosition.y, 0f);
                        }
                    }
                }
            }
        }

        //画框大小变化时，刷新全部
        if (oldWidth != gmePanelBody.GetComponent<RectTransform>().rect.width || oldHeight != gmePanelBody.GetComponent<RectTransform>().rect.height)
        {
            // On a resize the new body size is stored first, because the refresh methods below lay
            // out the grid and the list from oldWidth and oldHeight.
            oldWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
            oldHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;

            // labObjCurve keeps the size of the whole panel, while oldWidth and oldHeight track
            // only the drawing body.
            labObjCurve.fWidth = this.gameObject.GetComponent<RectTransform>().rect.width;
            labObjCurve.fHeight = this.gameObject.GetComponent<RectTransform>().rect.height;

            // Copied so labObjCurve holds the current origin along with the new size.
            labObjCurve.fCenterX = centerX;
            labObjCurve.fCenterY = centerY;

            // Full rebuild in this order: grid, toggle list, table curves, live curves.
            ReFreshGrid();
            ReFreshCurveList();
            ReFreshCurveTable();
            ReFreshCurveBL();
            // Returning here skips the toggle branch for this frame. A pending isToggleChanged
            // stays true, so the next frame runs one more full rebuild.
            return;
        }

        //曲线显示状态改变时
        if (isToggleChanged)
        {
            // ReFreshCurveList recreates the toggles with isOn taken from each curve, and the two
            // curve refreshes leave out hidden curves.
            ReFreshGrid();
            ReFreshCurveList();
            ReFreshCurveTable();
            ReFreshCurveBL();
            // Cleared only after the rebuild, so one change costs one rebuild, however many
            // toggles fired in the frame.
            isToggleChanged = false;
        }
    }

    #endregion

    #region -------------------------------OnCoordinatePanelDown  鼠标点击panel时，计算相位

    //刷新画图原点，为了实现图像随鼠标拖拽移动
    //计算拖拽图像偏移量,鼠标按下即开始计算
    public void OnCoordinatePanelDown()
    {
        // Tells Lab3D that the pointer is working on UI and records this panel as the one being
        // handled.
        Lab3D.isMouseCtrlButton = true;                         //确定鼠标控制UI时

        //计算鼠标点击时panel相对于鼠标的绝对相位的偏移
        relativeX = centerX - Input.mousePosition.x / transform.lossyScale.x;
        relativeY = centerY - Input.mousePosition.y / transform.lossyScale.y;

        Lab3D.gmePanelControlDown = this.gameObject;            //设定控制用的Panel为当前panel
    }

    #endregion

    #region -------------------------------OnCoordinatePanelDrag  鼠标拖拽中，根据点击时的相位，调整坐标原点位置
    //按原点位置拖拽移动
    //UGUI拖拽使用
    public void OnCoordinatePanelDrag()
    {
        //当前坐标原点 = （绝对鼠标位置/ 缩放比 + 相对偏移）
        centerX = Input.mousePosition.x / transform.lossyScale.x + relativeX;
        // Continuing the example: the pointer moves to 700, so centerX = 350 - 200 = 150. A
        // 100-pixel drag on screen moves the origin 50 panel units.
        centerY = Input.mousePosition.y / transform.lossyScale.y + relativeY;

        labObjCurve.fCenterX = centerX;                         //写入LabObjectCurve
        labObjCurve.fCenterY = centerY;

        // The toggle list is not rebuilt, since moving the origin does not change it.
        ReFreshGrid();                                          //刷新网格
        ReFreshCurveTable();                                    //刷新列表数据的图像
        ReFreshCurveBL();                                       //刷新图形框中的图像数据信息

        isDraging = true;
    }

    #endregion

    #region -------------------------------OnScalePixelXPanelDown 按下X比例缩放--
    //更新图像x方向比例尺
    //计算拖拽图像偏移量,鼠标按下即开始计算
    /// <summary>
    /// //按下X比例缩放
    /// </summary>
    public void OnScalePixelXPanelDown()
    {
        Lab3D.isMouseCtrlButton = true;                         //确定鼠标控制UI时

        // This overwrites the pan offset in relativeX with the raw pointer position in panel
        // units.
        relativeX = Input.mousePosition.x / transform.lossyScale.x;
        //取得鼠标按下时，该panel的旧比例
        fOldScalePixelX = labObjCurve.fScalePixelX;
        Lab3D.gmePanelControlDown = this.gameObject;            //设定控制用的Panel为当前panel
    }

    #endregion

    //更新图像x方向比例尺
    //计算拖拽图像偏移量,鼠标拖拽即时计算
    /// <summary>
    /// X-Y网格上每个点的像素间隔
    /// </summary>
    public void OnScalePixelXPanelDrag()
    {
        float x = Input.mousePosition.x / transform.lossyScale.x;
        // Pointer movement is added to the step. From 50, a drag 30 units to the right gives 80,
        // and a drag 60 units to the left gives -10, which the clamp below raises to 10.
        labObjCurve.fScalePixelX = fOldScalePixelX + (x - relativeX);

        // The minimum keeps grid steps at least 10 units apart, so ReFreshGrid never divides by a
        // zero or negative step and its line loops stay finite.
        if (labObjCurve.fScalePixelX < 10)
        {
            labObjCurve.fScalePixelX = 10;
        }

        ReFreshGrid();                                          //刷新网格
        ReFreshCurveTable();                                    //刷新列表数据的图像
        ReFreshCurveBL();                                       //刷新图形框中的图像数据信息
    }

    #region -------------------------------OnScalePixelYPanelDown 按下Y比例缩放--
    //更新图像y方向比例尺
    //计算拖拽图像偏移量,鼠标按下即开始计算
    /// <summary>
    /// //按下Y比例缩放
    /// </summary>
    public void OnScalePixelYPanelDown()
    {
        Lab3D.isMouseCtrlButton = true;                         //确定鼠标控制UI时

        // Like OnScalePixelXPanelDown, this overwrites relativeY, the pan offset, with the
        // pointer's y in panel units.
        relativeY = Input.mousePosition.y / transform.lossyScale.y;
        //取得鼠标按下时，该panel的旧值
        fOldScalePixelY = labObjCurve.fScalePixelY;
        Lab3D.gmePanelControlDown = this.gameObject;            //设定控制用的Panel为当前panel
    }

    #endregion

    //更新图像y方向比例尺
    //计算拖拽图像偏移量 鼠标拖拽即时计算
    /// <summary>
    /// 拖拽Y比例缩放
    /// </summary>
    public void OnScalePixelYPanelDrag()
    {
        float y = Input.mousePosition.y / transform.lossyScale.y;
        // Upward movement enlarges the Y step and downward movement shrinks it, with the same
        // 10-unit minimum.
        labObjCurve.fScalePixelY = fOldScalePixelY + (y - relativeY);

        if (labObjCurve.fScalePixelY < 10)
        {
            labObjCurve.fScalePixelY = 10;
        }

        ReFreshGrid();                                          //刷新网格
        ReFreshCurveTable();                                    //刷新列表数据的图像
        ReFreshCurveBL();                                       //刷新图形框中的图像数据信息
    }

    #region -------------------------------OnToggle  显示或隐藏曲线----------------

    //鼠标按下时，激活点击中标识，并设定控制用的Toggle为当前Toggle
    public void OnToggleDown()
    {
        // Only marks the pointer as busy with UI; the visibility change itself arrives through
        // OnIsShowToggleChanged.
        Lab3D.isMouseCtrlButton = true;                         //确定鼠标控制UI时

        Lab3D.gmePanelControlDown = this.gameObject;            //设定控制用的Toggle为当前Toggle
    }

    /// <summary>
    /// Reads every toggle under gmePanelBody in child order and copies its state to the curve at
    /// the same position. Then it leaves the redraw to Update through isToggleChanged.
    /// </summary>
    public void OnIsShowToggleChanged()
    {
        //通过Toggle状态，确认当前显示与隐藏的曲线对象
        int iCNums = 0;
        foreach (Transform tf in gmePanelBody.transform)
        {
            if (tf.gameObject.name.StartsWith("曲线:"))
            {
                iCNums++;

                // The n-th toggle found sets curves[n - 1], so toggles must stay in the same order
                // and number as curves. ReFreshCurveList creates them in that order.
                labObjCurve.curves[iCNums - 1].isShow = tf.gameObject.GetComponent<Toggle>().isOn;
            }
        }

        isToggleChanged = true;
    }
    #endregion

    #region -------------------------------ReFreshCurveTable

    /// <summary>
    /// 按列表数据画点和线
    /// </summary>
    private void ReFreshCurveTable()
    {
        #region 删除面板上列表数据的点和线
        // DestroyImmediate removes the child from the list at once, so i is stepped back to test
        // the child that moved into this index.
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("DotFrom:"))
            {
                UnityEngine.Object.DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }

        // Lines are removed in a second pass with the same index step-back.
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("LineFrom:"))
            {
                UnityEngine.Object.DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }
        #endregion

        #region 遍历数据画点和线
        for (int i = 0; i < labObjCurve.curves.Count; i++)
        {
            // Only shown table curves are drawn. Their draw type is ignored, so every point gets a
            // dot and every neighbouring pair gets a line.
            if (!labObjCurve.curves[i].isShow || labObjCurve.curves[i].strDataSourceType != strDataSourceTable)
            {
                continue;
            }

            float x = 0f;
            float y = 0f;
            float xPre = 0f;
            float yPre = 0f;

            for (int j = 0; j < labObjCurve.curves[i].curveDatas.Count; j++)
            {
                x = labObjCurve.curves[i].curveDatas[j].fDataX;
                y = labObjCurve.curves[i].curveDatas[j].fDataY;

                // Same mapping as the live path: value * pixels per step / units per step +
                // origin.
                x = x * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                y = y * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                //数据点
                GameObject gmeCurveDot = UnityEngine.Object.Instantiate(gmePanelBaseDot);
                gmeCurveDot.SetActive(true);
                // Named with the point index under the DotFrom: prefix, which is the only thing
                // the deletion above relies on.
                gmeCurveDot.name = "DotFrom:" + labObjCurve.curves[i].strShowName + "-" + j;
                gmeCurveDot.transform.SetParent(gmePanelBody.transform);
                gmeCurveDot.transform.localScale = new Vector3(1, 1, 1);
                gmeCurveDot.transform.localRotation = Quaternion.identity;
                gmeCurveDot.transform.Rotate(0, 0, 45);
                gmeCurveDot.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                gmeCurveDot.GetComponent<RectTransform>().anchoredPosition = new Vector2(x, y);

                //相邻点连线
                if (j > 0)
                {
                    // No line is made for j = 0, because xPre and yPre still hold their starting
                    // zeros. Unlike ReFreshCurveBL, nothing here tests whether a segment is off
                    // the panel, so every segment is built.
                    GameObject gmeCurveLine = UnityEngine.Object.Instantiate(gmePanelBaseLine);
                    gmeCurveLine.SetActive(true);
                    gmeCurveLine.name = "LineFrom:" + labObjCurve.curves[i].strShowName + "-" + j;
                    gmeCurveLine.transform.SetParent(gmePanelBody.transform);
                    gmeCurveLine.transform.localScale = new Vector3(1, 1, 1);

                    float dx = x - xPre;
                    float dy = y - yPre;
                    float distance = Mathf.Sqrt(dx * dx + dy * dy);
                    float fAngle = Math3D.XYToRad(dx, dy);                      //计算相邻数据点的偏转角度

                    //设定线段粗度和长度
                    gmeCurveLine.GetComponent<RectTransform>().sizeDelta = new Vector2(distance, 1.3f);
                    gmeCurveLine.transform.localRotation = Quaternion.identity;
                    gmeCurveLine.transform.Rotate(0, 0, fAngle * Mathf.Rad2Deg);
                    gmeCurveLine.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                    gmeCurveLine.GetComponent<RectTransform>().anchoredPosition =
                        new Vector2((x + xPre) * 0.5f, (y + yPre) * 0.5f);
                }

                // Keeps this point's panel position as the start of the next segment.
                xPre = x;
                yPre = y;
            }
        }
        #endregion
    }
    #endregion

    #region -------------------------------ReFreshCurveBL

    /// <summary>
    /// 创建（删除）曲线遮罩（主要是两个相邻数据点产生的小线段）
    /// </summary>
    private void ReFreshCurveBL()
    {
        #region 枚举遮罩里所有的孩子，并删除内容层的孩子
        // Removes every live dot and line, including those added one by one in Update, so the loop
        // below can rebuild them from curveDatas at the current scale and origin.
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("线:") ||
                gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("点:"))        //点，线 的子物体
            {
                //销毁面板上的点
                UnityEngine.Object.DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }
        #endregion

        #region 遍历数据画点和线

        //枚举所有数据曲线
        for (int i = 0; i < labObjCurve.curves.Count; i++)
        {
            // Only shown timeX curves with both axis names set are redrawn; the rest stay absent
            // after the deletion above.
            if (!labObjCurve.curves[i].isShow ||
                labObjCurve.curves[i].strDataSourceType != curveDataSourceTypes.timeX.ToString() ||
                !(labObjCurve.curves[i].strNameX != "") ||
                !(labObjCurve.curves[i].strNameY != ""))
            {
                continue;
            }

            float x1 = 0f;
            float y1 = 0f;
            float x2 = 0f;
            float y2 = 0f;

            float fPanelWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
            float fPanelHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;

            //取得数据列表中的第一个数据
            if (labObjCurve.curves[i].curveDatas.Count > 0)
            {
                // x1 and y1 start at the first point, so the j = 0 pass compares the point with
                // itself and, with j = 0, makes no line.
                x1 = labObjCurve.curves[i].curveDatas[0].fDataX;
                y1 = labObjCurve.curves[i].curveDatas[0].fDataY;

                x1 = x1 * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                y1 = y1 * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
            }

            #region 逐个画点
            for (int j = 0; j < labObjCurve.curves[i].curveDatas.Count; j++)
            {
                x2 = labObjCurve.curves[i].curveDatas[j].fDataX;
                y2 = labObjCurve.curves[i].curveDatas[j].fDataY;

                x2 = x2 * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                y2 = y2 * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                //数据点
                if (labObjCurve.curves[i].strDrawType.Contains("曲线"))
                {
                    // Dots are created before the off-panel test, so points outside the frame
                    // still get dots here, unlike the live path in Update.
                    GameObject gmeCurveDotBl = UnityEngine.Object.Instantiate(gmePanelBaseDot);
                    gmeCurveDotBl.SetActive(true);
                    gmeCurveDotBl.name = "点:" + labObjCurve.curves[i].strShowName + "-" + j;
                    gmeCurveDotBl.transform.SetParent(gmePanelBody.transform);
                    gmeCurveDotBl.transform.localScale = new Vector3(1, 1, 1);
                    gmeCurveDotBl.transform.localRotation = Quaternion.identity;
                    gmeCurveDotBl.transform.Rotate(0, 0, 45);
                    gmeCurveDotBl.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                    gmeCurveDotBl.GetComponent<RectTransform>().anchoredPosition = new Vector2(x2, y2);
                }

                //两点都在画框同侧之外时不连线
                if ((x1 < -fPanelWidth / 2f && x2 < -fPanelWidth / 2f) || (x1 > fPanelWidth / 2f && x2 > fPanelWidth / 2f) ||
                    (y1 < -fPanelHeight / 2f && y2 < -fPanelHeight / 2f) || (y1 > fPanelHeight / 2f && y2 > fPanelHeight / 2f))
                {
                    // The start point still advances when a segment is skipped, so the next
                    // segment begins at this point and not at an older one.
                    x1 = x2;
                    y1 = y2;
                    continue;
                }

                #region 相邻点连线
                // j > 0 and a draw type containing Line are both required; a draw type with only
                // 曲线 leaves the points unjoined.
                if (j > 0 && labObjCurve.curves[i].strDrawType.Contains(strDrawTypeLine))
                {
                    GameObject gmeCurveLineBl = UnityEngine.Object.Instantiate(gmePanelBaseLine);
                    gmeCurveLineBl.SetActive(true);
                    gmeCurveLineBl.name = "线:" + labObjCurve.curves[i].strShowName + "-" + j;
                    gmeCurveLineBl.transform.SetParent(gmePanelBody.transform);
                    gmeCurveLineBl.transform.localScale = new Vector3(1, 1, 1);

                    float dx = x2 - x1;
                    float dy = y2 - y1;
                    float distance = Mathf.Sqrt(dx * dx + dy * dy);
                    float fAngle = Math3D.XYToRad(dx, dy);                          //计算相邻数据点的偏转角度

                    gmeCurveLineBl.transform.localRotation = Quaternion.identity;
                    gmeCurveLineBl.transform.Rotate(0, 0, fAngle * Mathf.Rad2Deg);
                    gmeCurveLineBl.GetComponent<Image>().color = labObjCurve.curves[i].colFront;

                    //设定线段粗度和长度
                    gmeCurveLineBl.GetComponent<RectTransform>().sizeDelta = new Vector2(distance, 1.3f);
                    gmeCurveLineBl.GetComponent<RectTransform>().anchoredPosition =
                        new Vector2((x2 + x1) * 0.5f, (y2 + y1) * 0.5f);
                    // z is set to 0 so the clone lies in the panel's plane after SetParent kept
                    // its world depth.
                    gmeCurveLineBl.transform.localPosition =
                        new Vector3(gmeCurveLineBl.transform.localPosition.x, gmeCurveLineBl.transform.localPosition.y, 0f);
                }
                #endregion

                // The end of this segment becomes the start of the next.
                x1 = x2;
                y1 = y2;
            }
            #endregion
        }

        #endregion
    }

    #endregion

    #region -------------------------------ReFreshCurveList 1.刷新曲线列表，2.更新Toggle的数据

    /// <summary>
    /// 创建（删除）曲线列表
    /// 
    /// 删除List中所有的控件
    /// 按照曲线的数量创建　曲线控件
    /// </summary>
    private void ReFreshCurveList()
    {
        //删除上个UI的曲线列表
        for (int j = 0; j < gmePanelBody.transform.childCount; j++)
        {
            // Old toggles are looked for under gmePanelBody, while new ones are parented to
            // gmeToggleIsShow's parent, so the template is expected to sit directly under
            // gmePanelBody.
            if (gmePanelBody.transform.GetChild(j).gameObject.name.StartsWith("曲线:"))
            {
                UnityEngine.Object.DestroyImmediate(gmePanelBody.transform.GetChild(j).gameObject);
                j--;
            }
        }

        #region 当显示位置为左上时
        // Top left: rows go down 15 units per curve from y = -10, so the third curve (j = 2) sits
        // at (4, -40).
        if (labObjCurve.strShowWhere == strShowLeftTop)
        {
            for (int j = 0; j < labObjCurve.curves.Count; j++)
            {
                //创建新的toggle
                GameObject gmeICurve = UnityEngine.Object.Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gmeICurve.SetActive(true);

                gmeICurve.name = "曲线:" + labObjCurve.curves[j].strShowName;
                gmeICurve.transform.SetParent(gmeToggleIsShow.transform.parent);
                gmeICurve.transform.localScale = gmeToggleIsShow.transform.localScale;

                gmeICurve.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, -10 - 15 * j);

                //设定toggle文本
                Lab3D.GetChildGameObjectByName(gmeICurve, "Text").GetComponent<Text>().text = labObjCurve.curves[j].strShowName;
                // Each toggle shows the curve's name in the curve's own colour, which ties the
                // list to the drawn lines.
                Lab3D.GetChildGameObjectByName(gmeICurve, "Text").GetComponent<Text>().color = labObjCurve.curves[j].colFront;
                gmeICurve.GetComponent<Toggle>().isOn = labObjCurve.curves[j].isShow;
            }
        }
        #endregion

        #region 当显示位置为右上时
        else if (labObjCurve.strShowWhere == strShowRightTop)
        {
            //初始化列表最大宽度
            float fWidthPre = 0;

            // Top right takes two passes: first create every toggle and find the widest label,
            // then place all of them against the right edge.
            for (int j = 0; j < labObjCurve.curves.Count; j++)
            {
                //创建新的toggle
                GameObject gmeICurve = UnityEngine.Object.Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gmeICurve.SetActive(true);

                gmeICurve.name = "曲线:" + labObjCurve.curves[j].strShowName;
                gmeICurve.transform.SetParent(gmeToggleIsShow.transform.parent);
                gmeICurve.transform.localScale = gmeToggleIsShow.transform.localScale;

                // Temporary position; the second pass below overwrites it.
                gmeICurve.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, 0);

                //设定toggle文本
                Lab3D.GetChildGameObjectByName(gmeICurve, "Text").GetComponent<Text>().text = labObjCurve.curves[j].strShowName;
                Lab3D.GetChildGameObjectByName(gmeICurve, "Text").GetComponent<Text>().color = labObjCurve.curves[j].colFront;
                gmeICurve.GetComponent<Toggle>().isOn = labObjCurve.curves[j].isShow;

                // preferredWidth is read before the label is rescaled and its font size set to 28
                // in the second pass.
                float width = Lab3D.GetChildGameObjectByName(gmeICurve, "Text").GetComponent<Text>().preferredWidth;

                //与当前列表最大宽度比较，刷新列表的最大宽度
                if (width > fWidthPre)
                {
                    fWidthPre = width;
                }
            }

            //刷新所有toggle的位置
            int iMarkNum = 0;
            // Example: oldWidth 400 and a widest label of 100 give x = 400 - 100 * 0.72 - 20 =
            // 308, with rows at y = -10, -25, -40 and so on.
            for (int j = 0; j < gmePanelBody.transform.childCount; j++)
            {
                if (gmePanelBody.transform.GetChild(j).gameObject.name.StartsWith("曲线:"))
                {
                    gmePanelBody.transform.GetChild(j).gameObject.GetComponent<RectTransform>().anchoredPosition =
                        new Vector2(oldWidth - fWidthPre * 0.6f * 1.2f - 20f, -10 - 15 * iMarkNum);
                    // Child index 1 of each toggle is scaled to 0.6, the same 0.6 factor used in
                    // the x formula above, and given font size 28.
                    gmePanelBody.transform.GetChild(j).gameObject.transform.GetChild(1).localScale = new Vector3(0.6f, 0.6f, 0.6f);
                    gmePanelBody.transform.GetChild(j).gameObject.transform.GetChild(1).GetComponent<Text>().fontSize = 28;

                    iMarkNum++;
                }
            }
        }
        #endregion

        #region 当显示位置为左下时
        else if (labObjCurve.strShowWhere == strShowLeftBottom)
        {
            // Bottom left: rows rise 15 units per curve from 10 above the bottom, so a height of
            // 300 gives y = -290, -275 and so on.
            for (int j = 0; j < labObjCurve.curves.Count; j++)
            {
                //创建新的toggle
                GameObject gmeICurve = UnityEngine.Object.Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gmeICurve.SetActive(true);

                gmeICurve.name = "曲线:" + labObjCurve.curves[j].strShowName;
                gmeICurve.transform.SetParent(gmeToggleIsShow.transform.parent);
                gmeICurve.transform.localScale = gmeToggleIsShow.transform.localScale;

                gmeICurve.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, -oldHeight + 10 + 15 * j);

                //设定toggle文本
                Lab3D.GetChildGameObjectByName(gmeICurve, "Text").GetComponent<Text>().text = labObjCurve.curves[j].strShowName;
                Lab3D.GetChildGameObjectByName(gmeICurve, "Text").GetComponent<Text>().color = labObjCurve.curves[j].colFront;
                gmeICurve.GetComponent<Toggle>().isOn = labObjCurve.curves[j].isShow;
            }
        }
        #endregion

        #region 当显示位置为右下时
        else if (labObjCurve.strShowWhere == strShowRightBottom)
        {
            //初始化列表最大宽度
            float fWidthPre = 0;

            // Bottom right uses the same two passes as top right, with an 18-unit margin and rows
            // rising from the bottom, but leaves the labels at their template scale and font.
            for (int j = 0; j < labObjCurve.curves.Count; j++)
            {
                //创建新的toggle
                GameObject gmeICurve = UnityEngine.Object.Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gmeICurve.SetActive(true);

                gmeICurve.name = "曲线:" + labObjCurve.curves[j].strShowName;
                gmeICurve.transform.SetParent(gmeToggleIsShow.transform.parent);
                gmeICurve.transform.localScale = gmeToggleIsShow.transform.localScale;

                gmeICurve.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, 0);

                //设定toggle文本
                Lab3D.GetChildGameObjectByName(gmeICurve, "Text").GetComponent<Text>().text = labObjCurve.curves[j].strShowName;
                Lab3D.GetChildGameObjectByName(gmeICurve, "Text").GetComponent<Text>().color = labObjCurve.curves[j].colFront;
                gmeICurve.GetComponent<Toggle>().isOn = labObjCurve.curves[j].isShow;

                float width = Lab3D.GetChildGameObjectByName(gmeICurve, "Text").GetComponent<Text>().preferredWidth;

                //与当前列表最大宽度比较，刷新列表的最大宽度
                if (width > fWidthPre)
                {
                    fWidthPre = width;
                }
            }

            //刷新所有toggle的位置
            int iMarkNum = 0;
            for (int j = 0; j < gmePanelBody.transform.childCount; j++)
            {
                if (gmePanelBody.transform.GetChild(j).gameObject.name.StartsWith("曲线:"))
                {
                    // Example: oldWidth 400, a widest label of 100 and height 300 give the first
                    // toggle at (308 + 2, -290), that is x = 400 - 72 - 18 = 310.
                    gmePanelBody.transform.GetChild(j).gameObject.GetComponent<RectTransform>().anchoredPosition =
                        new Vector2(oldWidth - fWidthPre * 0.6f * 1.2f - 18f, -oldHeight + 10 + 15 * iMarkNum);

                    iMarkNum++;
                }
            }
        }
        #endregion
    }

    #endregion

    #region -------------------------------ReFreshGrid

    /// <summary>
    /// 刷新坐标轴、比例尺、网格线和刻度数据
    /// </summary>
    private void ReFreshGrid()
    {
        #region --------- 坐标轴颜色和文字
        // Axes, cross marks, scale markers and axis letters all take labObjCurve.colFront, and the
        // letters take strX and strY.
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
        #endregion

        #region --------- 比例尺位置
        // Each scale marker sits exactly one grid step from the origin along its axis, so dragging
        // it with the scale handlers shows the new step size.
        gmePixelScaleX.GetComponent<RectTransform>().anchoredPosition =
               new Vector2(centerX + labObjCurve.fScalePixelX, centerY);
        gmePixelScaleY.GetComponent<RectTransform>().anchoredPosition =
               new Vector2(centerX, centerY + labObjCurve.fScalePixelY);
        #endregion

        #region 删除上次的网格和刻度
        // The 刻度X prefix also matches 刻度XData, and 刻度Y matches 刻度YData, so the label loops further
        // down find nothing left once the broader loop on the same axis has run.
        for (int i = 0; i < gmePanelX.transform.childCount; i++)
        {
            if (gmePanelX.transform.GetChild(i).gameObject.name.StartsWith("刻度X") ||
                gmePanelX.transform.GetChild(i).gameObject.name.StartsWith("基DotX"))
            {
                UnityEngine.Object.DestroyImmediate(gmePanelX.transform.GetChild(i).gameObject);
                i--;
            }
        }

        for (int i = 0; i < gmePanelY.transform.childCount; i++)
        {
            if (gmePanelY.transform.GetChild(i).gameObject.name.StartsWith("刻度YData"))
            {
                UnityEngine.Object.DestroyImmediate(gmePanelY.transform.GetChild(i).gameObject);
                i--;
            }
        }

        for (int i = 0; i < gmePanelY.transform.childCount; i++)
        {
            if (gmePanelY.transform.GetChild(i).gameObject.name.StartsWith("刻度Y") ||
                gmePanelY.transform.GetChild(i).gameObject.name.StartsWith("基Dot点"))
            {
                UnityEngine.Object.DestroyImmediate(gmePanelY.transform.GetChild(i).gameObject);
                i--;
            }
        }

        for (int i = 0; i < gmePanelX.transform.childCount; i++)
        {
            if (gmePanelX.transform.GetChild(i).gameObject.name.StartsWith("刻度XData"))
            {
                UnityEngine.Object.DestroyImmediate(gmePanelX.transform.GetChild(i).gameObject);
                i--;
            }
        }
        #endregion

        // Grid extent comes from the stored body size, which Start and the resize branch keep
        // current.
        float fgmePanelXWidth = oldWidth;
        float fgmePanelYHeight = oldHeight;

        #region -----------横向网格线和纵轴刻度
        bool isFirstLine = true;
        // First step index at or above the panel's bottom edge. With height 300, centerY 0 and
        // step 50 it is (int)(-150 / 50) = -3. With centerY -20 it is (int)(-2.6) = -2 because the
        // cast truncates toward zero, so the first line lies 30 above the bottom.
        int iHitY = (int)((-centerY - fgmePanelYHeight / 2) / labObjCurve.fScalePixelY);

        // Runs while the line, measured from the panel bottom, is at or below the top. With height
        // 300, centerY 0 and step 50, indices -3 to 3 give seven lines.
        while (fgmePanelYHeight / 2 + centerY + labObjCurve.fScalePixelY * iHitY <= fgmePanelYHeight)
        {
            //第一条网格线下方的细分线
            if (isFirstLine)
            {
                // The tenth-steps below the first line are added once here, since truncation can
                // leave a gap of up to one step under the first line.
                isFirstLine = false;

                if (labObjCurve.isShowSubGrid)
                {
                    // Nine sub-lines at tenths of a step. They are thinner (scale 0.3) and fainter
                    // (alpha 0.125) than main lines (alpha 0.25).
                    for (int iChildNum = 1; iChildNum <= 9; iChildNum++)
                    {
                        GameObject gmegmePanelXSub = UnityEngine.Object.Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        gmegmePanelXSub.name = "刻度X" + iHitY;
                        gmegmePanelXSub.SetActive(true);
                        gmegmePanelXSub.transform.SetParent(gmePanelXSub.transform.parent);
                        gmegmePanelXSub.transform.localScale = new Vector3(1, 0.3f, 1);
                        gmegmePanelXSub.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gmegmePanelXSub.GetComponent<RectTransform>().anchoredPosition =
                            new Vector2(0, labObjCurve.fScalePixelY * iHitY - labObjCurve.fScalePixelY / 10 * iChildNum);
                        gmegmePanelXSub.GetComponent<RectTransform>().sizeDelta = new Vector2(fgmePanelXWidth, 1f);
                    }
                }
            }

            // Index 0 is the X axis itself, so no main line or tick dot is made there.
            if (iHitY != 0)
            {
                if (labObjCurve.isShowGrid)
                {
                    //网格线
                    GameObject gmegmePanelX = UnityEngine.Object.Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                    gmegmePanelX.name = "刻度X" + iHitY;
                    gmegmePanelX.SetActive(true);
                    gmegmePanelX.transform.SetParent(gmePanelXSub.transform.parent);
                    gmegmePanelX.transform.localScale = new Vector3(1, 1, 1);
                    gmegmePanelX.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.25f);
                    gmegmePanelX.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * iHitY);
                    gmegmePanelX.GetComponent<RectTransform>().sizeDelta = new Vector2(fgmePanelXWidth, 1f);

                    //细分线
                    if (labObjCurve.isShowSubGrid)
                    {
                        for (int iChildNum = 1; iChildNum <= 9; iChildNum++)
                        {
                            GameObject gmegmePanelXSub = UnityEngine.Object.Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                            gmegmePanelXSub.name = "刻度X" + iHitY;
                            gmegmePanelXSub.SetActive(true);
                            gmegmePanelXSub.transform.SetParent(gmePanelXSub.transform.parent);
                            gmegmePanelXSub.transform.localScale = new Vector3(1, 0.3f, 1);
                            gmegmePanelXSub.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                            gmegmePanelXSub.GetComponent<RectTransform>().anchoredPosition =
                                new Vector2(0, labObjCurve.fScalePixelY * iHitY + labObjCurve.fScalePixelY / 10 * iChildNum);
                            gmegmePanelXSub.GetComponent<RectTransform>().sizeDelta = new Vector2(fgmePanelXWidth, 1f);
                        }
                    }
                }
                else if (iHitY != 1)
                {
                    //不显示网格时，在轴上画刻度点
                    GameObject gmegmePanelXDot = UnityEngine.Object.Instantiate(gmePanelXSubDot, Vector3.zero, gmePanelXSub.transform.rotation);
                    // With the grid off, a tick dot marks each step, except step 1, which is where
                    // gmePixelScaleY sits (centerY + fScalePixelY).
                    gmegmePanelXDot.name = "基DotX" + iHitY;
                    gmegmePanelXDot.SetActive(true);
                    gmegmePanelXDot.transform.SetParent(gmePanelXSub.transform.parent);
                    gmegmePanelXDot.transform.localScale = new Vector3(1, 1, 1);
                    gmegmePanelXDot.GetComponent<Image>().color = labObjCurve.colFront;
                    gmegmePanelXDot.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX + 1f, labObjCurve.fScalePixelY * iHitY);
                }
            }
            else if (labObjCurve.isShowSubGrid)
            {
                // At the axis itself only the nine sub-lines above it are added.
                for (int iChildNum = 1; iChildNum <= 9; iChildNum++)
                {
                    GameObject gmegmePanelXSub = UnityEngine.Object.Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                    gmegmePanelXSub.name = "刻度X" + iHitY;
                    gmegmePanelXSub.SetActive(true);
                    gmegmePanelXSub.transform.SetParent(gmePanelXSub.transform.parent);
                    gmegmePanelXSub.transform.localScale = new Vector3(1, 0.3f, 1);
                    gmegmePanelXSub.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                    gmegmePanelXSub.GetComponent<RectTransform>().anchoredPosition =
                        new Vector2(0, labObjCurve.fScalePixelY * iHitY + labObjCurve.fScalePixelY / 10 * iChildNum);
                    gmegmePanelXSub.GetComponent<RectTransform>().sizeDelta = new Vector2(fgmePanelXWidth, 1f);
                }
            }

            //纵轴刻度上的数据
            GameObject gmegmePanelYData = UnityEngine.Object.Instantiate(textYNumber.gameObject, Vector3.zero, gmePanelXSub.transform.rotation);
            // A label is made for every step, including 0; the X loop below skips its own 0 label,
            // so the origin is labelled once.
            gmegmePanelYData.SetActive(true);
            gmegmePanelYData.name = "刻度YData" + iHitY;
            gmegmePanelYData.transform.SetParent(textYNumber.transform.parent);
            gmegmePanelYData.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            // Example: height 300, centerY 0, step 50 and index 1 give y = -150 - 9 + 0 + 50 =
            // -109.
            gmegmePanelYData.GetComponent<RectTransform>().anchoredPosition =
                new Vector2(-4, -fgmePanelYHeight / 2 - 9 + centerY + labObjCurve.fScalePixelY * iHitY);
            gmegmePanelYData.GetComponent<Text>().color = labObjCurve.colFront;
            // The text is the step index times units per step, so index 3 with fScaleY 0.5 reads
            // 1.5.
            gmegmePanelYData.GetComponent<Text>().text = (iHitY * labObjCurve.fScaleY).ToString();

            iHitY++;
        }
        #endregion

        #region -----------纵向网格线和横轴刻度
        isFirstLine = true;
        // Same truncated start as the horizontal pass, measured from the left edge: width 400,
        // centerX 0 and step 50 give (int)(-200 / 50) = -4.
        int iHitX = (int)((-centerX - fgmePanelXWidth / 2) / labObjCurve.fScalePixelX);

        // Continues while the line, measured from the left edge, is at or before the right edge.
        while (fgmePanelXWidth / 2 + centerX + labObjCurve.fScalePixelX * iHitX <= fgmePanelXWidth)
        {
            //第一条网格线左侧的细分线
            if (isFirstLine)
            {
                isFirstLine = false;

                if (labObjCurve.isShowSubGrid)
                {
                    for (int iDataNum = 1; iDataNum <= 9; iDataNum++)
                    {
                        GameObject gmegmePanelYSub = UnityEngine.Object.Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                        gmegmePanelYSub.name = "刻度Y" + iHitX;
                        gmegmePanelYSub.SetActive(true);
                        gmegmePanelYSub.transform.SetParent(gmePanelYSub.transform.parent);
                        gmegmePanelYSub.transform.localScale = new Vector3(0.3f, 1, 1);
                        gmegmePanelYSub.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gmegmePanelYSub.GetComponent<RectTransform>().anchoredPosition =
                            new Vector2(labObjCurve.fScalePixelX * iHitX - labObjCurve.fScalePixelX / 10 * iDataNum, 0f);
                        gmegmePanelYSub.GetComponent<RectTransform>().sizeDelta = new Vector2(1f, fgmePanelYHeight);
                    }
                }
            }

            // Index 0 is the Y axis itself, which gets no main line, no dot and no label here.
            if (iHitX != 0)
            {
                if (labObjCurve.isShowGrid)
                {
                    //网格线
                    GameObject gmegmePanelY = UnityEngine.Object.Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                    gmegmePanelY.name = "刻度Y" + iHitX;
                    gmegmePanelY.SetActive(true);
                    gmegmePanelY.transform.SetParent(gmePanelYSub.transform.parent);
                    gmegmePanelY.transform.localScale = new Vector3(1, 1, 1);
                    gmegmePanelY.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.25f);
                    gmegmePanelY.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * iHitX, 0);
                    gmegmePanelY.GetComponent<RectTransform>().sizeDelta = new Vector2(1f, fgmePanelYHeight);

                    //细分线
                    if (labObjCurve.isShowSubGrid)
                    {
                        for (int iDataNum = 1; iDataNum <= 9; iDataNum++)
                        {
                            GameObject gmegmePanelYSub = UnityEngine.Object.Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                            gmegmePanelYSub.name = "刻度Y" + iHitX;
                            gmegmePanelYSub.SetActive(true);
                            gmegmePanelYSub.transform.SetParent(gmePanelYSub.transform.parent);
                            gmegmePanelYSub.transform.localScale = new Vector3(0.3f, 1, 1);
                            gmegmePanelYSub.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                            gmegmePanelYSub.GetComponent<RectTransform>().anchoredPosition =
                                new Vector2(labObjCurve.fScalePixelX * iHitX + labObjCurve.fScalePixelX / 10 * iDataNum, 0f);
                            gmegmePanelYSub.GetComponent<RectTransform>().sizeDelta = new Vector2(1f, fgmePanelYHeight);
                        }
                    }
                }
                else if (iHitX != 1)
                {
                    //不显示网格时，在轴上画刻度点
                    GameObject gmegmePanelYDot = UnityEngine.Object.Instantiate(gmePanelYSubDot, Vector3.zero, gmePanelYSub.transform.rotation);
                    // Grid off: a tick dot at each step, skipping step 1, where gmePixelScaleX
                    // sits (centerX + fScalePixelX).
                    gmegmePanelYDot.name = "基Dot点" + iHitX;
                    gmegmePanelYDot.SetActive(true);
                    gmegmePanelYDot.transform.SetParent(gmePanelYSub.transform.parent);
                    gmegmePanelYDot.transform.localScale = new Vector3(1, 1, 1);
                    gmegmePanelYDot.GetComponent<Image>().color = labObjCurve.colFront;
                    gmegmePanelYDot.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * iHitX, centerY + 1f);
                }

                //横轴刻度上的数据
                GameObject gmegmePanelXData = UnityEngine.Object.Instantiate(textXNumber.gameObject, Vector3.zero, gmePanelYSub.transform.rotation);
                gmegmePanelXData.SetActive(true);
                gmegmePanelXData.name = "刻度XData" + iHitX;
                gmegmePanelXData.transform.SetParent(textXNumber.transform.parent);
                gmegmePanelXData.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                // Example: width 400, centerX 0, step 50 and index 2 give x = -200 + 0 + 100 =
                // -100, and the text is 2 times fScaleX.
                gmegmePanelXData.GetComponent<RectTransform>().anchoredPosition =
                    new Vector2(-fgmePanelXWidth / 2 + centerX + labObjCurve.fScalePixelX * iHitX, -4);
                gmegmePanelXData.GetComponent<Text>().color = labObjCurve.colFront;
                gmegmePanelXData.GetComponent<Text>().text = (iHitX * labObjCurve.fScaleX).ToString();
            }
            else if (labObjCurve.isShowSubGrid)
            {
                for (int iDataNum = 1; iDataNum <= 9; iDataNum++)
                {
                    GameObject gmegmePanelYSub = UnityEngine.Object.Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                    gmegmePanelYSub.name = "刻度Y" + iHitX;
                    gmegmePanelYSub.SetActive(true);
                    gmegmePanelYSub.transform.SetParent(gmePanelYSub.transform.parent);
                    gmegmePanelYSub.transform.localScale = new Vector3(0.3f, 1, 1);
                    gmegmePanelYSub.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                    gmegmePanelYSub.GetComponent<RectTransform>().anchoredPosition =
                        new Vector2(labObjCurve.fScalePixelX * iHitX + labObjCurve.fScalePixelX / 10 * iDataNum, 0f);
                    gmegmePanelYSub.GetComponent<RectTransform>().sizeDelta = new Vector2(1f, fgmePanelYHeight);
                }
            }

            iHitX++;
        }
        #endregion
    }
    #endregion

    //删除对应GameObject时调用。
    void OnDestroy()
    {
        // Paired with the Add in Awake, so the shared list drops this graph's data when the panel
        // is destroyed.
        Lab3D.labObjs.Remove(labObjCurve);

    }


    #region ------------------------------OnButton

    //记录
    /// <summary>
    /// 开始记录传感器及试验器材数据
    /// </summary>
    public void OnButtonRecordClick()
    {
        // A second click while already recording does nothing, and the button states are left as
        // they are.
        if (labObjCurve.iRecordState == 1)                                                          //处于记录状态时
        {
            return;
        }

        //更改实验状态 
        phy_gao_097.instance.isStart = true;

        //禁用设置按钮
        gmeButtonSetting.GetComponent<Button>().interactable = false;
        //禁用录制按钮
        gmeButtonRecord.GetComponent<Button>().interactable = false;
        //激活暂停按钮
        gmeButtonPause.GetComponent<Button>().interactable = true;
        //激活停止按钮
        gmeButtonStop.GetComponent<Button>().interactable = true;

        // From stopped: only timeX curves lose their old samples, while table data is kept.
        // ReFreshCurveBL then removes their dots and lines before recording starts.
        if (labObjCurve.iRecordState == 0)                                                          //处于停止状态时
        {
            //开始新的录制时，要清空上次的数据点
            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                if (labObjCurve.curves[i].strDataSourceType == curveDataSourceTypes.timeX.ToString())
                {
                    labObjCurve.curves[i].curveDatas.Clear();                                       //清除上次记录的数据点
                }
            }

            // Runs after the data is cleared, so it only deletes the old live dots and lines and
            // draws none.
            ReFreshCurveBL();

            labObjCurve.iRecordState = 1;                                                           //更改当前图像记录状态

            fStartRecordTime = UnityEngine.Time.time;                                               //录制的起始时间，就是此刻
            // fRecordTime starts at 0; Update recomputes it from Lab3D.fTimeUpdate at its next
            // sample.
            fRecordTime = UnityEngine.Time.time - fStartRecordTime;
        }
        else if (labObjCurve.iRecordState == 2)                                                     //处于暂停状态时
        {
            // From paused, this resumes with the existing samples kept.
            labObjCurve.iRecordState = 1;                                                           //更改当前图像记录状态

            float fPauseTime = UnityEngine.Time.time - fPauseRecordTime;                            //暂停到继续的时间差

            // Example: started at 10, paused at 14, resumed at 20, so the pause lasted 6 and the
            // start moves to 16, which removes the 6 paused seconds from later fRecordTime values.
            fStartRecordTime = fStartRecordTime + fPauseTime;
        }
    }
    //暂停
    public void OnButtonPauseClick()
    {
        //禁用记录按钮
        gmeButtonRecord.GetComponent<Button>().interactable = false;
        //激活暂停按钮
        gmeButtonPause.GetComponent<Button>().interactable = true;
        //激活停止按钮
        gmeButtonStop.GetComponent<Button>().interactable = true;

        // Recording to paused: the button text changes and the pause moment is stored for the
        // resume shift.
        if (labObjCurve.iRecordState == 1)
        {
            textButtonPause.text = "继续";

            labObjCurve.iRecordState = 2;                                                           //更改当前图像记录状态

            fPauseRecordTime = UnityEngine.Time.time;                                               //暂停录制的起始时间，就是此刻
        }
        else if (labObjCurve.iRecordState == 2)
        {
            // Paused to recording: the start time moves forward by the pause length, the same as a
            // Record click while paused.
            textButtonPause.text = "暂停";

            labObjCurve.iRecordState = 1;                                                           //更改当前图像记录状态

            float fPauseTime = UnityEngine.Time.time - fPauseRecordTime;                            //暂停到继续的时间差

            fStartRecordTime = fStartRecordTime + fPauseTime;                                       //暂停录制的起始时间，加上暂停到继续时间差间，就是新的起始时间
        }
    }
    //停止
    public void OnButtonStopClick()
    {
        //激活设置按钮
        gmeButtonSetting.GetComponent<Button>().interactable = true;
        //激活记录按钮
        gmeButtonRecord.GetComponent<Button>().interactable = true;
        //禁用暂停按钮
        gmeButtonPause.GetComponent<Button>().interactable = false;
        //禁用停止按钮
        gmeButtonStop.GetComponent<Button>().interactable = false;

        // Stop while recording moves to state 2, not 0, and stores the pause moment, so a later
        // Record click resumes and keeps the data; only OnButtonClearClick returns to state 0.
        if (labObjCurve.iRecordState == 1)                                                       //当记录情况下点击停止按钮时
        {
            labObjCurve.iRecordState = 2;                                                     //更改当前图像记录状态

            fPauseRecordTime = UnityEngine.Time.time;                                               //暂停录制的起始时间，就是此刻
        }

        //更改实验状态 
        phy_gao_097.instance.isStart = false;
    }




    /// <summary>
    /// 清除所有图像数据等等
    /// </summary>
    public void OnButtonClearClick()
    {
        //销毁子物体
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            // Removes live dots and lines by prefix with the usual index step-back. Table dots and
            // lines (DotFrom:, LineFrom:) stay on screen until the next ReFreshCurveTable.
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("线:"))
            {
                UnityEngine.Object.DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);

                i--;
            }
        }

        //销毁子物体
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("点:"))
            {
                UnityEngine.Object.DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);

                i--;
            }
        }

        //清除面板上的数据
        for (int j = 0; j < labObjCurve.curves.Count; j++)
        {
            // Clears data of every curve, table curves included.
            labObjCurve.curves[j].curveDatas.Clear();
        }

        labObjCurve.iRecordState = 0;                                                           //更改当前图像记录状态

        //更改实验状态 
        phy_gao_097.instance.isDestroy = true;
        // Only the state and the experiment flags change here; the button enabled states are left
        // as they were.
        phy_gao_097.instance.isStart = false;
    }

    /// <summary>
    /// 显示、刷新　控制界面，组件对象设定对话框
    /// </summary>
    public void OnButtonSettingClick()
    {
        // The dialog is attached to a scene object found by name, not to this panel.
        GameObject gmePanelCurveObject = GameObject.Find(strPanelCurveObjectName);

        //实例化对象
        if (Lab3D.GetChildGameObjectStartsWith(gmePanelCurveObject, strPanelSettingName) == null)
        {
            GameObject gmePanelCurveObjectSetting = Instantiate(Resources.Load(strPanelSettingResource), Vector3.zero, Quaternion.identity) as GameObject;                    //窗体本身的克隆

            gmePanelCurveObjectSetting.name = strPanelSettingName;

            gmePanelCurveObjectSetting.transform.SetParent(gmePanelCurveObject.transform);
            // Example: a base of 1 and a current scale of 2 give a dialog scale of 0.5 on every
            // axis.
            gmePanelCurveObjectSetting.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale,
                Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);

            // Screen.width and Screen.height are integers, so the centre is found by integer
            // division before becoming a Vector3.
            gmePanelCurveObjectSetting.transform.position =
                new Vector3(Screen.width / 2, Screen.height / 2, 0);

            //给对象控制用脚本传参数
            gmePanelCurveObjectSetting.GetComponent<_PanelCurveObjectSetting_S>().labObjCurve = labObjCurve;
            gmePanelCurveObjectSetting.GetComponent<_PanelCurveObjectSetting_S>().gmePanelCurveObject = this.gameObject;
        }
    }

    /// <summary>
    /// Full rebuild in the same order as the resize branch in Update; Start calls it for the first
    /// draw.
    /// </summary>
    public void OnButtonRefreshClick()
    {
        ReFreshGrid();

        ReFreshCurveList();

        ReFreshCurveTable();
        ReFreshCurveBL();
    }
    #endregion
}
