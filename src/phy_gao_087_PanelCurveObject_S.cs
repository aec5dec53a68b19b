/*
 * Runs a Unity UI graph panel that plots named program variables, or elapsed time, against each
 * other, and draws stored table data as dots joined by lines. Awake builds a LabObjectCurve record
 * and registers it in Lab3D.labObjs. Start and the refresh button rebuild the view through
 * ReFreshGrid, ReFreshCurveList, ReFreshCurveTable and ReFreshCurveBL; each one deletes the
 * children it owns by name prefix and instantiates fresh copies of template objects. While
 * labObjCurve.iRecordState is 1, Update samples every capture curve about every 0.01 s and draws
 * only the newest dot and segment; the record, pause and stop buttons move that state between 0, 1
 * and 2. Pan and scale drags change the origin and the pixels per division, and every value maps
 * to the panel as value * fScalePixel / fScale + center.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 曲线（坐标）面板。
/// </summary>
public class phy_gao_087_PanelCurveObject_S : MonoBehaviour
{
    /// <summary>
    /// 界面对象。
    /// </summary>
    /// <summary>
    /// 坐标面板对象。
    /// </summary>
    public GameObject gmePanelBody;
    /// <summary>
    /// X 轴对象。
    /// </summary>
    public GameObject gmePanelX;
    /// <summary>
    /// Y 轴对象。
    /// </summary>
    public GameObject gmePanelY;
    /// <summary>
    /// 主 X 轴十字线对象。
    /// </summary>
    public GameObject gmePanelXCross;
    /// <summary>
    /// 主 Y 轴十字线对象。
    /// </summary>
    public GameObject gmePanelYCross;
    /// <summary>
    /// 副 X 轴线对象。
    /// </summary>
    public GameObject gmePanelXSub;
    /// <summary>
    /// 副 Y 轴线对象。
    /// </summary>
    public GameObject gmePanelYSub;
    /// <summary>
    /// 副 X 轴点对象。
    /// </summary>
    public GameObject gmePanelXSubDot;
    /// <summary>
    /// 副 Y 轴点对象。
    /// </summary>
    public GameObject gmePanelYSubDot;
    /// <summary>
    /// X 轴标题对象。
    /// </summary>
    public Text textX;
    /// <summary>
    /// Y 轴标题对象。
    /// </summary>
    public Text textY;
    /// <summary>
    /// X 轴数字对象。
    /// </summary>
    public Text textXNumber;
    /// <summary>
    /// Y 轴数字对象。
    /// </summary>
    public Text textYNumber;
    /// <summary>
    /// X 轴拖动对象。
    /// </summary>
    public GameObject gmePixelScaleX;
    /// <summary>
    /// Y 轴拖动对象。
    /// </summary>
    public GameObject gmePixelScaleY;
    /// <summary>
    /// X 轴/Y 轴切换对象。
    /// </summary>
    public GameObject gmeToggleIsShow;
    /// <summary>
    /// 基线（x）面板对象。
    /// </summary>
    public GameObject gmePanelBaseLine;
    /// <summary>
    /// 基点（·）面板对象。
    /// </summary>
    public GameObject gmePanelBaseDot;
    /// <summary>
    /// 记录按钮。
    /// </summary>
    public GameObject gmeButtonRecord;
    /// <summary>
    /// 暂停按钮。
    /// </summary>
    public GameObject gmeButtonPause;
    /// <summary>
    /// 暂停按钮 Text。
    /// </summary>
    public Text textButtonPause;
    /// <summary>
    /// 停止按钮。
    /// </summary>
    public GameObject gmeButtonStop;
    /// <summary>
    /// 设置按钮。
    /// </summary>
    public GameObject gmeButtonSetting;
    /// <summary>
    /// 变量参数。
    /// </summary>
    /// <summary>
    /// 曲线（坐标）面板中心点。
    /// </summary>
    public float centerX;
    /// <summary>
    /// centerX and centerY place the origin in gmePanelBody coordinates, where 0,0 is the body's
    /// middle, as the ±width/2 culling tests show. Every data point, grid offset and tick label is
    /// computed from them, and Update pins gmePanelX to y = centerY and gmePanelY to x = centerX
    /// each frame.
    /// </summary>
    public float centerY;
    /// <summary>
    /// 坐标面板相对点击偏移值。
    /// </summary>
    public float relativeX;
    /// <summary>
    /// relativeX and relativeY serve two gestures. During a pan they hold the origin minus the
    /// pointer position at press, so the origin keeps its offset from the pointer. During a scale
    /// drag they hold the pointer position at press itself. A press handler must run before its
    /// matching drag handler, or the drag uses whatever the last gesture or Start left here.
    /// </summary>
    public float relativeY;
    /// <summary>
    /// 像素刻度值。
    /// </summary>
    private float fOldScalePixelX;
    /// <summary>
    /// fOldScalePixelX and fOldScalePixelY hold labObjCurve's pixels per division at the moment a
    /// scale handle is pressed. The drag adds the pointer's total travel to this fixed start value
    /// instead of accumulating changes event by event.
    /// </summary>
    private float fOldScalePixelY;
    /// <summary>
    /// 坐标面板大小。
    /// </summary>
    private float oldWidth;
    /// <summary>
    /// oldWidth and oldHeight cache gmePanelBody's rect size. Update compares them with the live
    /// rect to detect a resize, and ReFreshGrid and ReFreshCurveList lay out from these cached
    /// values rather than the rect, so they must be set before those methods first run, as Start
    /// does.
    /// </summary>
    private float oldHeight;
    /// <summary>
    /// 用于播放的曲线（坐标）对象编辑数据结构体对象。
    /// </summary>
    public LabObjectCurve labObjCurve;
    /// <summary>
    /// fStepTimeForRecord:步数时间（记录）。一定时间记录一次数据，
    /// fOldTime,：原时间。
    /// fRecordTime：记录时间（秒）。
    /// fStartRecordTime：开始记录时间（秒）。
    /// fPauseRecordTime：暂停记录时间（秒）。
    /// </summary>
    // 每0.01s记录一次。
    private float fStepTimeForRecord = 0.01f;
    // 原时间。
    private float fOldTime;
    // 记录开始时间。
    private float fRecordTime;
    // 开始记录时间。
    private float fStartRecordTime;
    // 暂停记录时间。
    private float fPauseRecordTime;
    /// <summary>
    /// isToggleChanged：开关检查状态是否发生变化。现用于优化机制。
    /// </summary>
    private bool isToggleChanged;
    /// <summary>
    /// isDraging:是否正在拖动。
    /// </summary>
    private bool isDraging;

    /// <summary>
    /// 数据来源、绘制类型、显示位置和生成对象名。
    /// </summary>
    private const string strDataSourceCapture = "capture";
    /// <summary>
    /// Generated children are found only by these name prefixes through StartsWith, so each refresh
    /// deletes exactly the group it made. A new prefix must not begin with an existing one, or a
    /// cleanup loop would also remove the other group's objects. strIndexSeparator sits between a
    /// curve's display name and the point index in generated names.
    /// </summary>
    private const string strDataSourceTable = "table";
    private const string strNameTime = "time";
    private const string strDrawTypeDot = "dot";
    private const string strDrawTypeLine = "line";
    private const string strIndexSeparator = "[UIode]";
    private const string strDotName = "CurveDot";
    private const string strLineName = "CurveLine";
    private const string strTableDotName = "TableDot";
    private const string strTableLineName = "TableLine";
    private const string strToggleName = "CurveToggle";
    private const string strToggleLabelName = "Label";
    private const string strShowWhereLeftTop = "LeftTop";
    private const string strShowWhereRightTop = "RightTop";
    private const string strShowWhereLeftBottom = "LeftBottom";
    private const string strShowWhereRightBottom = "RightBottom";
    private const string strGridLineXName = "GridLineX";
    private const string strGridDotXName = "GridDotX";
    private const string strNumberYName = "NumberY";
    private const string strGridLineYName = "GridLineY";
    private const string strGridDotYName = "GridDotY";
    private const string strNumberXName = "NumberX";
    private const string strButtonContinue = "继续";
    private const string strButtonPause = "暂停";
    private const string strClearNameA = "ClearA";
    private const string strClearNameB = "ClearB";
    private const string strCanvasName = "Canvas";
    private const string strSettingPanelName = "PanelCurveObjectSetting";
    private const string strSettingPanelPath = "phygao30ds/Program/Child/phy_gao_087_setting_b_S";

    /// <summary>
    /// Runs before Start and creates this panel's LabObjectCurve. The GameObject is renamed first
    /// so that labObjCurve.name copies the new name, and the outer RectTransform size becomes
    /// fWidth and fHeight. The record is added to Lab3D.labObjs, from which OnDestroy removes it.
    /// The anchored position is captured last so Start can write it back.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Awake()
    {
        // Prefixing an empty string turns the value returned by Lab3D.GetVariableName into a
        // string; that string becomes the GameObject name the following lines copy into the
        // record.
        name = "" + Lab3D.GetVariableName(() => labObjCurve);
        labObjCurve = new LabObjectCurve();
        labObjCurve.gmeObj = gameObject;
        labObjCurve.name = gameObject.name;
        labObjCurve.fWidth = gameObject.GetComponent<RectTransform>().rect.width;
        labObjCurve.fHeight = gameObject.GetComponent<RectTransform>().rect.height;
        //临时保存用于播放的曲线（坐标）对象编辑数据结构体对象。
        Lab3D.labObjs.Add(labObjCurve);
        labObjCurve.anchoredPosition = gameObject.GetComponent<RectTransform>().anchoredPosition;
    }

    /// <summary>
    /// Writes labObjCurve's anchored position and name back onto the GameObject, so values placed
    /// into the record between Awake and Start take effect. It then sets the record state to 0,
    /// caches the body size, seeds the origin and drag offsets with fixed numbers, and does a full
    /// redraw. The body size must be cached before that redraw because the grid and legend layouts
    /// read oldWidth and oldHeight.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Start()
    {
        //执行代码。

        //恢复界面位置。
        gameObject.GetComponent<RectTransform>().anchoredPosition = labObjCurve.anchoredPosition;
        labObjCurve.gmeObj.name = labObjCurve.name;

        //---- 恢复原状态 ----
        labObjCurve.iRecordState = 0;
        oldWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
        oldHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;
        // The origin starts at these fixed body coordinates, slightly left of and below the body's
        // centre. The relativeX and relativeY values are overwritten by the first pan or scale
        // press before any drag reads them.
        centerX = -73.55295f;
        centerY = -41.33201f;
        relativeX = -872.0678f;
        relativeY = -392.3221f;
        OnButtonRefreshClick();
    }

    /// <summary>
    /// 作用：
    /// #坐标
    /// 在刷新处打上点，显示出镜像。
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Update()
    {
        // Storing the anchored position every frame keeps the record in step with any move of the
        // panel. Pinning gmePanelX to y = centerY and gmePanelY to x = centerX makes both axes,
        // and any children under them, follow the pan.
        labObjCurve.anchoredPosition = gameObject.GetComponent<RectTransform>().anchoredPosition;
        gmePanelX.GetComponent<RectTransform>().anchoredPosition = new Vector3(gmePanelX.GetComponent<RectTransform>().anchoredPosition.x, centerY);
        gmePanelY.GetComponent<RectTransform>().anchoredPosition = new Vector3(centerX, gmePanelY.GetComponent<RectTransform>().anchoredPosition.y);

        // Only state 1 does work here. States 0 and 2, set by the stop and pause buttons, leave
        // the captured samples and drawings untouched.
        switch (labObjCurve.iRecordState)
        {
            case 1: //采集。
                #region 表格基点

                //记录时间。
                if (Time.realtimeSinceStartup - fOldTime > fStepTimeForRecord)
                {
                    // The throttle uses unscaled real time, so a sample is taken at most once per
                    // frame and only after more than 0.01 s since the last one. At 60 frames per
                    // second the frames are about 0.0167 s apart, so every frame samples.
                    // fRecordTime is measured from fStartRecordTime, which the record and pause
                    // buttons set and shift.
                    fOldTime = Time.realtimeSinceStartup;
                    fRecordTime = Lab3D.fTimeUpdate - fStartRecordTime;
                    // Every curve is visited, but only capture curves are sampled; table curves
                    // match no case in the switch and are skipped.
                    for (int i = 0; i < labObjCurve.curves.Count; i++)
                    {
                        switch (labObjCurve.curves[i].strDataSourceType)
                        {
                            case strDataSourceCapture: //采集数据。
                                var curve = labObjCurve.curves[i];
                                LabObjectCurve.Curve.CurveData curveData = new LabObjectCurve.Curve.CurveData();
                                // X and Y follow the same rule. The name "time" gives the elapsed
                                // recording time. A name NameToIndex cannot find (-1) gives 0.
                                // Otherwise the variable's strValue text is parsed, and a failed
                                // parse leaves 0 because float.TryParse writes 0 on failure.
                                if (curve.strNameX == strNameTime)
                                {
                                    curveData.fDataX = fRecordTime;
                                }
                                else
                                {
                                    int iIndexX = LabProgram.NameToIndex(curve.strNameX);
                                    if (iIndexX == -1)
                                    {
                                        curveData.fDataX = 0;
                                    }
                                    else
                                    {
                                        float.TryParse(LabProgram.BLs[iIndexX].strValue, out curveData.fDataX);
                                    }
                                }
                                if (curve.strNameY == strNameTime)
                                {
                                    curveData.fDataY = fRecordTime;
                                }
                                else
                                {
                                    int iIndexY = LabProgram.NameToIndex(curve.strNameY);
                                    if (iIndexY == -1)
                                    {
                                        curveData.fDataY = 0;
                                    }
                                    else
                                    {
                                        float.TryParse(LabProgram.BLs[iIndexY].strValue, out curveData.fDataY);
                                    }
                                }
                                // fTime always keeps the elapsed time, even when neither axis uses
                                // time, so every sample carries its timestamp.
                                curveData.fTime = fRecordTime;

                                // The sample is stored before drawing. The new count then tells
                                // whether this is the first point, which gets a single dot, or a
                                // later one, which gets the newest dot and the segment from the
                                // previous point.
                                curve.curveDatas.Add(curveData);

                                GameObject gme;
                                //首个点。
                                if (curve.curveDatas.Count == 1)
                                {
                                    // Data-to-panel mapping used throughout: value * fScalePixel /
                                    // fScale + center. Example: fDataX 3, fScalePixelX 50, fScaleX
                                    // 2 and centerX -73.55 give 3 * 50 / 2 - 73.55 = 1.45. Only
                                    // shown curves whose draw type contains the dot keyword get a
                                    // marker; hidden curves still collect samples.
                                    float fNumberX = curve.curveDatas[0].fDataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                                    float fNumberY = curve.curveDatas[0].fDataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                                    if (curve.strDrawType.Contains(strDrawTypeDot) && curve.isShow)
                                    {
                                        // Each marker is a copy of the gmePanelBaseDot template,
                                        // activated, parented to gmePanelBody at unit scale and
                                        // rotated 45 degrees. The CurveDot prefix in its name lets
                                        // ReFreshCurveBL delete it later. Z is set to 0 after
                                        // positioning so the copy sits in the panel's plane.
                                        gme = Instantiate(gmePanelBaseDot);
                                        gme.SetActive(true);
                                        gme.name = strDotName + curve.strShowName + strIndexSeparator + 0;
                                        gme.transform.SetParent(gmePanelBody.transform);
                                        gme.transform.localScale = new Vector3(1, 1, 1);
                                        gme.transform.Rotate(0, 0, 45);
                                        gme.GetComponent<Image>().color = curve.colFront;
                                        gme.GetComponent<RectTransform>().anchoredPosition = new Vector3(fNumberX, fNumberY);
                                        gme.transform.localPosition = new Vector3(gme.transform.localPosition.x, gme.transform.localPosition.y, 0);
                                    }
                                }
                                //最新一段。
                                if (curve.curveDatas.Count > 1)
                                {
                                    // Only the last two samples are read, so each tick adds at
                                    // most one dot and one segment instead of redrawing the curve.
                                    // A full redraw of stored samples happens only through
                                    // ReFreshCurveBL.
                                    int iCount = curve.curveDatas.Count;
                                    float fStartX = curve.curveDatas[iCount - 2].fDataX;
                                    float fStartY = curve.curveDatas[iCount - 2].fDataY;
                                    float fEndX = curve.curveDatas[iCount - 1].fDataX;
                                    float fEndY = curve.curveDatas[iCount - 1].fDataY;
                                    fStartX = fStartX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                                    fStartY = fStartY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                                    fEndX = fEndX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                                    fEndY = fEndY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                                    // The live body size bounds the culling test, with x running
                                    // from -width/2 to width/2. Example: with width 400, a segment
                                    // whose ends both lie below x = -200 is skipped, but one from
                                    // -300 to 50 crosses the body and is drawn.
                                    float fWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
                                    float fHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;

                                    //两端都在面板同一侧之外时不画。
                                    bool isOutside = (fStartX < -fWidth / 2f && fEndX < -fWidth / 2f)
                                        || (fStartX > fWidth / 2f && fEndX > fWidth / 2f)
                                        || (fStartY < -fHeight / 2f && fEndY < -fHeight / 2f)
                                        || (fStartY > fHeight / 2f && fEndY > fHeight / 2f);
                                    // A culled step creates neither the newest dot nor the
                                    // segment. The sample stays in curveDatas and is drawn by the
                                    // next full redraw through ReFreshCurveBL.
                                    if (!isOutside)
                                    {
                                        if (curve.strDrawType.Contains(strDrawTypeDot) && curve.isShow)
                                        {
                                            gme = Instantiate(gmePanelBaseDot);
                                            gme.SetActive(true);
                                            gme.name = strDotName + curve.strShowName + strIndexSeparator + 0;
                                            gme.transform.SetParent(gmePanelBody.transform);
                                            gme.transform.localScale = new Vector3(1, 1, 1);
                                            gme.transform.Rotate(0, 0, 45);
                                            gme.GetComponent<Image>().color = curve.colFront;
                                            gme.GetComponent<RectTransform>().anchoredPosition = new Vector3(fEndX, fEndY);
                                            gme.transform.localPosition = new Vector3(gme.transform.localPosition.x, gme.transform.localPosition.y, 0);
                                        }
                                        if (curve.strDrawType.Contains(strDrawTypeLine) && curve.isShow)
                                        {
                                            // A segment is a copy of gmePanelBaseLine stretched to
                                            // the segment length, 1.3 units thick, turned to the
                                            // start-to-end direction and placed at the midpoint.
                                            // Example: from (0,0) to (30,40) gives sizeDelta (50,
                                            // 1.3) and a centre at (15, 20). The name carries the
                                            // sample count as its index.
                                            gme = Instantiate(gmePanelBaseLine);
                                            gme.SetActive(true);
                                            gme.name = strLineName + curve.strShowName + strIndexSeparator + iCount;
                                            gme.transform.SetParent(gmePanelBody.transform);
                                            gme.transform.localScale = new Vector3(1, 1, 1);

                                            float sumXDis = fEndX - fStartX;
                                            float sumYDis = fEndY - fStartY;
                                            float sumXYDis = Mathf.Sqrt(sumXDis * sumXDis + sumYDis * sumYDis);
                                            // Math3D.XYToRad's result is multiplied by Rad2Deg
                                            // before Rotate, so it is used as an angle in radians.
                                            // The rotation is reset to identity first so the angle
                                            // is absolute rather than added to the template's own
                                            // rotation.
                                            float angleAng = Math3D.XYToRad(sumXDis, sumYDis);

                                            gme.GetComponent<RectTransform>().sizeDelta = new Vector2(sumXYDis, 1.3f);
                                            gme.transform.rotation = Quaternion.identity;
                                            gme.transform.Rotate(0, 0, angleAng * Mathf.Rad2Deg);
                                            gme.GetComponent<Image>().color = curve.colFront;
                                            gme.GetComponent<RectTransform>().anchoredPosition = new Vector3((fEndX + fStartX) * 0.5f, (fEndY + fStartY) * 0.5f);
                                            gme.transform.localPosition = new Vector3(gme.transform.localPosition.x, gme.transform.localPosition.y, 0);
                                        }
                                    }
                                }
                                break;
                        }
                    }
                }
                #endregion
                break;
        }

        #region 面板大小

        // A change in gmePanelBody's size triggers a full redraw and stores the new size and
        // current centre in the record. fWidth and fHeight come from the outer RectTransform,
        // while oldWidth and oldHeight track the inner body.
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
            // OnIsShowToggleChanged only sets a flag, and the rebuild happens here, so several
            // toggle events in one frame cause a single rebuild. The flag is cleared only after
            // the rebuild. DrawLine runs when Instance087.instance.phygao087.IsAllowDragRefresh is
            // set, as in the drag handlers.
            ReFreshGrid();
            ReFreshCurveList();
            ReFreshCurveTable();
            ReFreshCurveBL();
            if (Instance087.instance.phygao087.IsAllowDragRefresh)
            {
                DrawLine();
            }
            isToggleChanged = false;
        }

        #endregion
    }



    /// <summary>
    /// 坐标相关函数
    /// 如："坐标"-几何对象-组。
    /// </summary>
    #region contoller
    /// <summary>
    /// 坐标：平移点击。
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnCoordinatePanelDown()
    {
        // Marks the pointer as taken by this panel through Lab3D.isMouseCtrlButton and
        // Lab3D.gmePanelControlDown, then records the origin's offset from the pointer. Dividing
        // by lossyScale converts screen pixels into this panel's local units, so panning tracks
        // the pointer at any canvas scale.
        Lab3D.isMouseCtrlButton = true;
        relativeX = centerX - Input.mousePosition.x / base.transform.lossyScale.x;
        relativeY = centerY - Input.mousePosition.y / base.transform.lossyScale.y;
        Lab3D.gmePanelControlDown = gameObject;
    }

    /// <summary>
    ///  坐标：平移拖动。
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnCoordinatePanelDrag()
    {
        // The origin follows the pointer at the offset fixed on press. Example at lossyScale 1:
        // centerX -73.55 and pointer x 500 at press give relativeX -573.55; moving the pointer to
        // 520 sets centerX to -53.55. Each drag event copies the centre into the record and
        // rebuilds the grid, table points and capture curves.
        centerX = Input.mousePosition.x / base.transform.lossyScale.x + relativeX;
        centerY = Input.mousePosition.y / base.transform.lossyScale.y + relativeY;
        labObjCurve.fCenterX = centerX;
        labObjCurve.fCenterY = centerY;
        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();
        if (Instance087.instance.phygao087.IsAllowDragRefresh)
        {
            DrawLine();
        }

        isDraging = true;
    }

    /// <summary>
    /// 坐标：像素 X 达标比例点击。
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnScalePixelXPanelDown()
    {
        // On a scale-handle press, relativeX holds the pointer's position in local units, not an
        // offset. The current pixels per division is saved so the drag can measure total travel
        // from the press.
        relativeX = Input.mousePosition.x / base.transform.lossyScale.x;
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = gameObject;
        fOldScalePixelX = labObjCurve.fScalePixelX;
    }

    /// <summary>
    /// 坐标：像素 X 达标比例拖动。
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnScalePixelXPanelDrag()
    {
        float x = Input.mousePosition.x / base.transform.lossyScale.x;
        // Pixels per division is the value at press plus the pointer's travel since press, with a
        // floor of 10. Example: 50 at press and 30 units of travel to the right give 80; 60 units
        // to the left would give -10, which is raised to 10. ReFreshGrid then moves the handle to
        // centerX + fScalePixelX.
        labObjCurve.fScalePixelX = (fOldScalePixelX) + (x - relativeX);

        if (((labObjCurve.fScalePixelX < 10.0)))
        {
            labObjCurve.fScalePixelX = 10;
        }
        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();
        if (Instance087.instance.phygao087.IsAllowDragRefresh)
        {
            DrawLine();
        }
    }

    /// <summary>
    /// 坐标：像素 Y 达标比例点击。
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnScalePixelYPanelDown()
    {
        // Mirrors the X press for the vertical handle, saving the pointer's Y in local units and
        // the current fScalePixelY.
        relativeY = Input.mousePosition.y / base.transform.lossyScale.y;
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = gameObject;
        fOldScalePixelY = labObjCurve.fScalePixelY;
    }

    /// <summary>
    /// 坐标：像素 Y 达标比例拖动。
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnScalePixelYPanelDrag()
    {
        float y = Input.mousePosition.y / base.transform.lossyScale.y;
        // Vertical counterpart of the X scale drag: pixels per division equals the value at press
        // plus upward travel, never below 10, followed by the same redraws.
        labObjCurve.fScalePixelY = (fOldScalePixelY) + (y - relativeY);

        if (((labObjCurve.fScalePixelY < 10.0)))
        {
            labObjCurve.fScalePixelY = 10;
        }
        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();
        if (Instance087.instance.phygao087.IsAllowDragRefresh)
        {
            DrawLine();
        }
    }

    /// <summary>
    /// 设置每个曲线是否显示开关。
    /// 开关按下。
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnToggleDown()
    {
        // Only marks the pointer as taken by this panel in Lab3D; OnIsShowToggleChanged reads the
        // visibility change itself.
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = gameObject;
    }

    /// <summary>
    /// Copies each toggle's isOn into curve.isShow by position: the n-th child of gmePanelBody
    /// whose name starts with the toggle prefix is paired with curves[n]. This depends on
    /// ReFreshCurveList having created the toggles in curve order, since each new child is appended
    /// last. The redraw is left to Update through isToggleChanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnIsShowToggleChanged()
    {
        int iCurveIndex = 0;
        foreach (Transform item in gmePanelBody.transform)
        {
            if (item.gameObject.name.StartsWith(strToggleName))
            {
                labObjCurve.curves[iCurveIndex].isShow = item.gameObject.GetComponent<Toggle>().isOn;

                iCurveIndex++;
            }
        }

        isToggleChanged = true;
    }
    #endregion

    /// <summary>
    /// 脚本函数：自定义函数
    /// 将界面数据表格刷新。
    /// </summary>
    #region ReFreshCurveTable
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ReFreshCurveTable()
    {
        //[1]删除重绘。
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            // Each cleanup loop steps i back after DestroyImmediate, because the child is removed
            // at once and the next sibling moves into index i. Without the step back, the child
            // after each deleted one would be skipped.
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith(strTableDotName))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith(strTableLineName))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }

        //[1]读曲线参数。
        for (int i = 0; i < labObjCurve.curves.Count; i++)
        {
            // Only shown table curves get dots: every stored point becomes a TableDot copy,
            // capture and hidden curves get none, and the connecting lines are left to DrawLine.
            var curve = labObjCurve.curves[i];

            GameObject gme;
            float fNumberX;
            float fNumberY;
            if (curve.isShow && curve.strDataSourceType == strDataSourceTable)
            {
                for (int j = 0; j < curve.curveDatas.Count; j++)
                {
                    #region 几何：点 

                    //gme
                    gme = Instantiate(gmePanelBaseDot);
                    gme.SetActive(true);

                    //值
                    fNumberX = curve.curveDatas[j].fDataX;
                    fNumberY = curve.curveDatas[j].fDataY;
                    //原点不显示。
                    if (fNumberX == 0f && fNumberY == 0f)
                    {
                        // A point at exactly (0, 0) in data units is still created, named and
                        // positioned, but deactivated. It keeps its index in the naming sequence
                        // without a dot showing at the origin.
                        gme.SetActive(false);
                    }
                    fNumberX = fNumberX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                    fNumberY = fNumberY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                    gme.name = strTableDotName + curve.strShowName + strIndexSeparator + j;

                    //set
                    gme.transform.SetParent(gmePanelBody.transform);
                    gme.transform.localScale = new Vector3(1, 1, 1);
                    gme.transform.Rotate(0, 0, 45);

                    //设置颜色
                    gme.GetComponent<Image>().color = curve.colFront;

                    gme.GetComponent<RectTransform>().anchoredPosition = new Vector3(fNumberX, fNumberY);
                    gme.transform.localPosition = new Vector3(gme.transform.localPosition.x, gme.transform.localPosition.y, 0);
                    // Zeroing localEulerAngles undoes the 45-degree turn applied above, so table
                    // dots end with no rotation, unlike capture dots.
                    gme.transform.localEulerAngles = Vector3.zero;

                    #endregion
                }
            }
        }

        // Connecting lines are drawn here only when IsAllowDragRefresh is set; otherwise this call
        // leaves the table as dots alone.
        if (Instance087.instance.phygao087.IsAllowDragRefresh)
        {
            DrawLine();
        }
    }

    #endregion

    #region DrawLine
    /// <summary>
    /// 表格数据连线。
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DrawLine()
    {
        // Adds one TableLine segment between each pair of consecutive points of every shown table
        // curve, so n points give n - 1 segments, placed the same way as capture segments. It
        // deletes no older TableLine objects; ReFreshCurveTable's cleanup clears them. Segments
        // here are not culled at the body edges, and the zero point that ReFreshCurveTable
        // deactivates is still joined.
        for (int i = 0; i < labObjCurve.curves.Count; i++)
        {
            var curve = labObjCurve.curves[i];
            if (curve.isShow && curve.strDataSourceType == strDataSourceTable)
            {
                float fNumberX = 0f;
                float fNumberY = 0f;
                float fOldNumberX = 0f;
                float fOldNumberY = 0f;
                for (int j = 0; j < curve.curveDatas.Count; j++)
                {
                    fNumberX = curve.curveDatas[j].fDataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                    fNumberY = curve.curveDatas[j].fDataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                    // The first point only seeds fOldNumberX and fOldNumberY, so the zeros they
                    // start with are never used as a segment start.
                    if (j > 0)
                    {
                        GameObject gme = Instantiate(gmePanelBaseLine);
                        gme.SetActive(true);
                        gme.name = strTableLineName + curve.strShowName + strIndexSeparator + j;
                        gme.transform.SetParent(gmePanelBody.transform);
                        gme.transform.localScale = new Vector3(1, 1, 1);

                        float sumXDis = fNumberX - fOldNumberX;
                        float sumYDis = fNumberY - fOldNumberY;
                        float sumXYDis = Mathf.Sqrt(sumXDis * sumXDis + sumYDis * sumYDis);
                        float angleAng = Math3D.XYToRad(sumXDis, sumYDis);

                        gme.GetComponent<RectTransform>().sizeDelta = new Vector2(sumXYDis, 1.3f);
                        gme.transform.localRotation = Quaternion.identity;
                        gme.transform.Rotate(0, 0, angleAng * Mathf.Rad2Deg);
                        gme.GetComponent<Image>().color = curve.colFront;
                        gme.GetComponent<RectTransform>().anchoredPosition = new Vector3((fNumberX + fOldNumberX) * 0.5f, (fNumberY + fOldNumberY) * 0.5f);
                        gme.transform.localPosition = new Vector3(gme.transform.localPosition.x, gme.transform.localPosition.y, 0);
                    }
                    fOldNumberX = fNumberX;
                    fOldNumberY = fNumberY;
                }
            }
        }
    }
    #endregion

    #region ReFreshCurveBL
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ReFreshCurveBL()
    {
        //[1]删除重绘。
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            // Removes every CurveLine and CurveDot child, including those Update added during
            // recording, before rebuilding all capture curves from their stored samples. One loop
            // handles both prefixes with the same step back after each immediate destroy.
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith(strLineName)) //线
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
            else if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith(strDotName)) //点
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }

        //[1]读曲线参数。
        for (int i = 0; i < labObjCurve.curves.Count; i++)
        {
            var curve = labObjCurve.curves[i];
            GameObject gme;
            float fNumberX;
            float fNumberY;
            float fOldNumberX = 0f;
            float fOldNumberY = 0f;

            float sumXDis;
            float sumYDis;
            float sumXYDis;
            float angleAng;

            // Only shown capture curves with both axis names set are drawn; a curve with an empty
            // strNameX or strNameY draws nothing even if it holds samples.
            if (curve.isShow && curve.strDataSourceType == strDataSourceCapture && curve.strNameX != "" && curve.strNameY != "")
            {
                float fWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
                float fHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;

                if (curve.curveDatas.Count > 0)
                {
                    // Seeding the previous point with the first sample makes j = 0 compare the
                    // point with itself; the j > 0 test below keeps that pair from producing a
                    // zero-length segment.
                    fOldNumberX = curve.curveDatas[0].fDataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                    fOldNumberY = curve.curveDatas[0].fDataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                }

                for (int j = 0; j < curve.curveDatas.Count; j++)
                {
                    fNumberX = curve.curveDatas[j].fDataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                    fNumberY = curve.curveDatas[j].fDataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                    #region 点

                    // Dots are made for every sample with no edge test, so points beyond the body
                    // are still instantiated; only segments are culled.
                    if (curve.strDrawType.Contains(strDrawTypeDot))
                    {
                        gme = Instantiate(gmePanelBaseDot);
                        gme.SetActive(true);
                        gme.name = strDotName + curve.strShowName + strIndexSeparator + j;
                        gme.transform.SetParent(gmePanelBody.transform);
                        gme.transform.localScale = new Vector3(1, 1, 1);
                        gme.transform.Rotate(0, 0, 45);

                        //设置颜色
                        gme.GetComponent<Image>().color = curve.colFront;

                        gme.GetComponent<RectTransform>().anchoredPosition = new Vector3(fNumberX, fNumberY);
                        gme.transform.localPosition = new Vector3(gme.transform.localPosition.x, gme.transform.localPosition.y, 0);
                    }

                    #endregion

                    #region （x，y）线

                    //两端都在面板同一侧之外时不画。
                    bool isOutside = (fOldNumberX < -fWidth / 2f && fNumberX < -fWidth / 2f)
                        || (fOldNumberX > fWidth / 2f && fNumberX > fWidth / 2f)
                        || (fOldNumberY < -fHeight / 2f && fNumberY < -fHeight / 2f)
                        || (fOldNumberY > fHeight / 2f && fNumberY > fHeight / 2f);
                    // A segment needs three things: its two ends must not both lie past the same
                    // edge of the body, it must not be the first sample, and the draw type must
                    // contain the line keyword. A draw type containing both keywords gets dots and
                    // lines.
                    if (!isOutside && j > 0 && curve.strDrawType.Contains(strDrawTypeLine))
                    {
                        //gme
                        gme = Instantiate(gmePanelBaseLine);
                        gme.SetActive(true);
                        gme.name = strLineName + curve.strShowName + strIndexSeparator + j;

                        gme.transform.SetParent(gmePanelBody.transform);
                        gme.transform.localScale = new Vector3(1, 1, 1);

                        sumXDis = fNumberX - fOldNumberX;
                        sumYDis = fNumberY - fOldNumberY;
                        sumXYDis = Mathf.Sqrt(sumXDis * sumXDis + sumYDis * sumYDis);
                        angleAng = Math3D.XYToRad(sumXDis, sumYDis);

                        gme.transform.rotation = Quaternion.identity;
                        gme.transform.Rotate(0, 0, angleAng * Mathf.Rad2Deg);

                        //Color
                        gme.GetComponent<Image>().color = curve.colFront;

                        gme.GetComponent<RectTransform>().sizeDelta = new Vector2(sumXYDis, 1.3f);
                        gme.GetComponent<RectTransform>().anchoredPosition = new Vector3((fNumberX + fOldNumberX) * 0.5f, (fNumberY + fOldNumberY) * 0.5f);
                        gme.transform.localPosition = new Vector3(gme.transform.localPosition.x, gme.transform.localPosition.y, 0);
                    }
                    // The previous point advances even when a segment is culled, so the next
                    // segment still starts at the real previous sample.
                    fOldNumberX = fNumberX;
                    fOldNumberY = fNumberY;

                    #endregion
                }
            }
        }
    }

    #endregion
    #region ReFreshCurveList
    /// <summary>
    /// Rebuilds the legend of per-curve visibility toggles from gmeToggleIsShow. Each curve gets
    /// one toggle, labelled and coloured from the curve and set to its isShow, in one of four
    /// corner layouts chosen by labObjCurve.strShowWhere. Any other value leaves no toggles after
    /// the cleanup. Rows are 15 units apart; top layouts grow down from -10 and bottom layouts grow
    /// up from -oldHeight + 10.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ReFreshCurveList()
    {
        //[1]删除重绘。
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith(strToggleName))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }

        //xx 曲线表格项目名
        GameObject gmeNew;
        if (labObjCurve.strShowWhere == strShowWhereLeftTop)
        {
            //***左上
            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                gmeNew = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gmeNew.SetActive(true);
                gmeNew.name = strToggleName + labObjCurve.curves[i].strShowName;
                gmeNew.transform.SetParent(gmeToggleIsShow.transform.parent);

                gmeNew.transform.localScale = gmeToggleIsShow.transform.localScale;
                // Left-top rows sit at x 4 and y -10 - 15 * i, so the third curve (i = 2) is at y
                // -40.
                gmeNew.GetComponent<RectTransform>().anchoredPosition = new Vector2(4f, -10 - 15 * i);

                Lab3D.GetChildGameObjectByName(gmeNew, strToggleLabelName).GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
                //设置颜色
                Lab3D.GetChildGameObjectByName(gmeNew, strToggleLabelName).GetComponent<Text>().color = labObjCurve.curves[i].colFront;
                gmeNew.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
            }
        }
        else if (labObjCurve.strShowWhere == strShowWhereRightTop)
        {
            //***右上
            //[1]统计最长行长度。
            float fWidthMax = 0f;
            // Right-aligned layouts need the widest label first. Each toggle is created at a
            // temporary position, and its label's preferredWidth is measured before the label is
            // rescaled below.
            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                gmeNew = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gmeNew.SetActive(true);
                gmeNew.name = strToggleName + labObjCurve.curves[i].strShowName;
                gmeNew.transform.SetParent(gmeToggleIsShow.transform.parent);

                gmeNew.transform.localScale = gmeToggleIsShow.transform.localScale;
                gmeNew.GetComponent<RectTransform>().anchoredPosition = new Vector2(4f, 0f);
                gmeNew.transform.localPosition = new Vector3(gmeNew.transform.localPosition.x, gmeNew.transform.localPosition.y, 0);

                Lab3D.GetChildGameObjectByName(gmeNew, strToggleLabelName).GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
                //设置颜色
                Lab3D.GetChildGameObjectByName(gmeNew, strToggleLabelName).GetComponent<Text>().color = labObjCurve.curves[i].colFront;
                gmeNew.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;

                float Width = Lab3D.GetChildGameObjectByName(gmeNew, strToggleLabelName).GetComponent<Text>().preferredWidth;
                if (fWidthMax < Width)
                {
                    fWidthMax = Width;
                }
            }

            //[1]设置位置。
            int iRow = 0;
            // The second pass finds the toggles among gmePanelBody's children, so it places them
            // only when gmeToggleIsShow's parent is gmePanelBody. Each toggle is shifted left from
            // oldWidth by the widest label times 0.6 times 1.2, plus 20. Example: oldWidth 400 and
            // widest label 100 give x = 400 - 72 - 20 = 308. The label child at index 1 is then
            // scaled to 0.6 with font size 28.
            for (int j = 0; j < gmePanelBody.transform.childCount; j++)
            {
                if (gmePanelBody.transform.GetChild(j).gameObject.name.StartsWith(strToggleName))
                {
                    GameObject gmeItem = gmePanelBody.transform.GetChild(j).gameObject;
                    gmeItem.GetComponent<RectTransform>().anchoredPosition = new Vector2(oldWidth - fWidthMax * 0.6f * 1.2f - 20f, -10 - 15 * iRow);
                    gmeItem.transform.GetChild(1).localScale = new Vector3(0.6f, 0.6f, 0.6f);
                    gmeItem.transform.GetChild(1).GetComponent<Text>().fontSize = 28;
                    iRow++;
                }
            }
        }
        else if (labObjCurve.strShowWhere == strShowWhereLeftBottom)
        {
            //***左下
            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                gmeNew = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gmeNew.SetActive(true);
                gmeNew.name = strToggleName + labObjCurve.curves[i].strShowName;
                gmeNew.transform.SetParent(gmeToggleIsShow.transform.parent);

                gmeNew.transform.localScale = gmeToggleIsShow.transform.localScale;
                // Left-bottom rows start at -oldHeight + 10 and rise by 15 per curve; with
                // oldHeight 200, the first row is at -190 and the second at -175.
                gmeNew.GetComponent<RectTransform>().anchoredPosition = new Vector2(4f, -oldHeight + 10f + 15 * i);

                Lab3D.GetChildGameObjectByName(gmeNew, strToggleLabelName).GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
                //设置颜色
                Lab3D.GetChildGameObjectByName(gmeNew, strToggleLabelName).GetComponent<Text>().color = labObjCurve.curves[i].colFront;
                gmeNew.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
            }
        }
        else if (labObjCurve.strShowWhere == strShowWhereRightBottom)
        {
            //***右下
            //[1]统计最长行长度。
            float fWidthMax = 0f;
            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                gmeNew = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gmeNew.SetActive(true);
                gmeNew.name = strToggleName + labObjCurve.curves[i].strShowName;
                gmeNew.transform.SetParent(gmeToggleIsShow.transform.parent);

                gmeNew.transform.localScale = gmeToggleIsShow.transform.localScale;
                gmeNew.GetComponent<RectTransform>().anchoredPosition = new Vector2(4f, 0f);

                Lab3D.GetChildGameObjectByName(gmeNew, strToggleLabelName).GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
                //设置颜色
                Lab3D.GetChildGameObjectByName(gmeNew, strToggleLabelName).GetComponent<Text>().color = labObjCurve.curves[i].colFront;
                gmeNew.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;

                float Width = Lab3D.GetChildGameObjectByName(gmeNew, strToggleLabelName).GetComponent<Text>().preferredWidth;
                if (fWidthMax < Width)
                {
                    fWidthMax = Width;
                }
            }

            //[1]设置位置。
            int iRow = 0;
            for (int j = 0; j < gmePanelBody.transform.childCount; j++)
            {
                if (gmePanelBody.transform.GetChild(j).gameObject.name.StartsWith(strToggleName))
                {
                    GameObject gmeItem = gmePanelBody.transform.GetChild(j).gameObject;
                    // Uses the same right alignment as the top-right layout, but with an 18-unit
                    // margin, rows measured up from the bottom, and label font size 20 instead of
                    // 28.
                    gmeItem.GetComponent<RectTransform>().anchoredPosition = new Vector2(oldWidth - fWidthMax * 0.6f * 1.2f - 18f, -oldHeight + 10f + 15 * iRow);
                    gmeItem.transform.GetChild(1).localScale = new Vector3(0.6f, 0.6f, 0.6f);
                    gmeItem.transform.GetChild(1).GetComponent<Text>().fontSize = 20;
                    iRow++;
                }
            }
        }
    }


    #endregion

    /// <summary>
    /// 网格、刻度与坐标轴刷新。
    /// </summary>
    #region ReFreshGrid
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ReFreshGrid()
    {
        // Recolours the backgrounds and axes, moves both scale handles one division from the
        // origin, and deletes old grid lines, tick dots and tick numbers by prefix. It then walks
        // the whole division indices that fall inside the body, first along Y, then along X. Each
        // index gets a main line when isShowGrid is set, otherwise a tick dot; nine minor lines
        // when isShowSubGrid is set; and a number showing index * fScale.
        float width;
        float height;
        GameObject gme;
        GameObject goText;

        //[1]背景颜色
        gmePanelBody.GetComponent<Image>().color = new Color(0f, 0f, 0f, 75f / 255);
        gameObject.GetComponent<Image>().color = new Color(0f, 0f, 0f, 36f / 255);

        //[1]坐标轴颜色与标题。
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
        // Each scale handle sits exactly one division from the origin along its axis; this is the
        // point the scale drag handlers move.
        gmePixelScaleX.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX + labObjCurve.fScalePixelX, centerY);
        gmePixelScaleY.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX, centerY + labObjCurve.fScalePixelY);

        //[1]删除重绘。
        for (int i = 0; i < gmePanelX.transform.childCount; i++)
        {
            // Grid lines, tick dots and tick numbers are deleted from under gmePanelX and
            // gmePanelY, using the same step back after each immediate destroy as the other
            // cleanup loops.
            if (gmePanelX.transform.GetChild(i).gameObject.name.StartsWith(strGridLineXName)
                || gmePanelX.transform.GetChild(i).gameObject.name.StartsWith(strGridDotXName))
            {
                DestroyImmediate(gmePanelX.transform.GetChild(i).gameObject);
                i--;
            }
        }
        for (int i = 0; i < gmePanelY.transform.childCount; i++)
        {
            if (gmePanelY.transform.GetChild(i).gameObject.name.StartsWith(strNumberYName))
            {
                DestroyImmediate(gmePanelY.transform.GetChild(i).gameObject);
                i--;
            }
        }
        for (int i = 0; i < gmePanelY.transform.childCount; i++)
        {
            if (gmePanelY.transform.GetChild(i).gameObject.name.StartsWith(strGridLineYName)
                || gmePanelY.transform.GetChild(i).gameObject.name.StartsWith(strGridDotYName))
            {
                DestroyImmediate(gmePanelY.transform.GetChild(i).gameObject);
                i--;
            }
        }
        for (int i = 0; i < gmePanelX.transform.childCount; i++)
        {
            if (gmePanelX.transform.GetChild(i).gameObject.name.StartsWith(strNumberXName))
            {
                DestroyImmediate(gmePanelX.transform.GetChild(i).gameObject);
                i--;
            }
        }

        //声明数量
        width = oldWidth;
        height = oldHeight;

        //[1]横线与 y 刻度。
        int iY = (int)((-centerY - height / 2f) / labObjCurve.fScalePixelY);
        // iY starts at the bottom edge's offset from the origin divided by the division size,
        // truncated toward zero. The loop runs while the line's height above the bottom edge is at
        // most the body height. Example: centerY -41.33, height 200 and fScalePixelY 50 give
        // (41.33 - 100) / 50 = -1.17, truncated to -1, so lines are made for iY -1, 0, 1 and 2.
        // For iY 3 the line would be 208.67 above the bottom edge, which ends the loop.
        bool isFirst = true;
        while (height / 2f + centerY + labObjCurve.fScalePixelY * iY <= height)
        {
            if (isFirst)
            {
                isFirst = false;
                // Nine minor lines are added once below the first main line, a tenth of a division
                // apart, to fill the strip under it. Minor lines are scaled to 0.3 thickness and
                // drawn at alpha 0.125, against 0.25 for main lines.
                if (labObjCurve.isShowSubGrid)
                {
                    //首条线下方的副线
                    for (int j = 1; j <= 9; j++)
                    {
                        gme = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        gme.name = strGridLineXName + iY;
                        gme.SetActive(true);
                        gme.transform.SetParent(gmePanelXSub.transform.parent);
                        gme.transform.localScale = new Vector3(1, 0.3f, 1);
                        gme.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * iY - labObjCurve.fScalePixelY / 10 * j);
                        gme.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 1);
                        gme.transform.localPosition = new Vector3(gme.transform.localPosition.x, gme.transform.localPosition.y, 0);
                    }
                }
            }

            // Index 0 is the X axis itself, so it gets no main line or tick dot, only the minor
            // lines above it. With the main grid off, tick dots replace main lines for every index
            // except 0 and 1; index 1 is where the Y scale handle sits.
            if (iY != 0)
            {
                if (labObjCurve.isShowGrid)
                {
                    //主线
                    gme = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                    gme.name = strGridLineXName + iY;
                    gme.SetActive(true);
                    gme.transform.SetParent(gmePanelXSub.transform.parent);
                    gme.transform.localScale = new Vector3(1, 1, 1);
                    gme.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.25f);
                    gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * iY);
                    gme.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 1);
                    gme.transform.localPosition = new Vector3(gme.transform.localPosition.x, gme.transform.localPosition.y, 0);

                    if (labObjCurve.isShowSubGrid)
                    {
                        //副线
                        for (int j = 1; j <= 9; j++)
                        {
                            gme = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                            gme.name = strGridLineXName + iY;
                            gme.SetActive(true);
                            gme.transform.SetParent(gmePanelXSub.transform.parent);
                            gme.transform.localScale = new Vector3(1, 0.3f, 1);
                            gme.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                            gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * iY + labObjCurve.fScalePixelY / 10 * j);
                            gme.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 1);
                            gme.transform.localPosition = new Vector3(gme.transform.localPosition.x, gme.transform.localPosition.y, 0);
                        }
                    }
                }
                else if (iY != 1)
                {
                    //刻度点
                    gme = Instantiate(gmePanelXSubDot, Vector3.zero, gmePanelXSub.transform.rotation);
                    gme.name = strGridDotXName + iY;
                    gme.SetActive(true);
                    gme.transform.SetParent(gmePanelXSub.transform.parent);
                    gme.transform.localScale = new Vector3(1, 1, 1);
                    //设置颜色
                    gme.GetComponent<Image>().color = labObjCurve.colFront;
                    // Tick dots sit 1 unit to the right of centerX, at the height of their
                    // division.
                    gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX + 1, labObjCurve.fScalePixelY * iY);
                    gme.transform.localPosition = new Vector3(gme.transform.localPosition.x, gme.transform.localPosition.y, 0);
                }
            }
            else if (labObjCurve.isShowSubGrid)
            {
                //x 轴上方的副线
                for (int j = 1; j <= 9; j++)
                {
                    gme = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                    gme.name = strGridLineXName + iY;
                    gme.SetActive(true);
                    gme.transform.SetParent(gmePanelXSub.transform.parent);
                    gme.transform.localScale = new Vector3(1, 0.3f, 1);
                    gme.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                    gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * iY + labObjCurve.fScalePixelY / 10 * j);
                    gme.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 1);
                    gme.transform.localPosition = new Vector3(gme.transform.localPosition.x, gme.transform.localPosition.y, 0);
                }
            }

            //y 刻度数字
            goText = Instantiate(textYNumber.gameObject, Vector3.zero, gmePanelXSub.transform.rotation);
            goText.SetActive(true);
            goText.name = strNumberYName + iY;
            goText.transform.SetParent(textYNumber.transform.parent);
            goText.transform.localScale = new Vector3(0.5f, 0.5f, 1);
            // Y tick numbers go into textYNumber's parent, 4 units to the left, at the division's
            // height measured from the body's bottom (-height/2 + centerY + index * pixels) minus
            // 9. The text is index times fScaleY; for example, index 3 with fScaleY 0.5 shows 1.5.
            // Index 0 also gets a number here.
            goText.GetComponent<RectTransform>().anchoredPosition = new Vector2(-4, -height / 2f - 9f + centerY + labObjCurve.fScalePixelY * iY);
            //设置颜色
            goText.GetComponent<Text>().color = labObjCurve.colFront;
            goText.GetComponent<Text>().text = "" + iY * labObjCurve.fScaleY;
            goText.transform.localPosition = new Vector3(goText.transform.localPosition.x, goText.transform.localPosition.y, 0);

            iY++;
        }

        //[1]竖线与 x 刻度。
        int iX = (int)((-centerX - width / 2f) / labObjCurve.fScalePixelX);
        // The vertical lines repeat the same walk along X: the start index comes from the left
        // edge, and the walk stops once a line would pass the right edge. Minor lines go left of
        // the first line and right of each main line and of the Y axis. Tick dots mark indices
        // other than 0 and 1 when the main grid is off; index 1 is where the X scale handle sits.
        isFirst = true;
        while (width / 2f + centerX + labObjCurve.fScalePixelX * iX <= width)
        {
            if (isFirst)
            {
                isFirst = false;
                if (labObjCurve.isShowSubGrid)
                {
                    //首条线左侧的副线
                    for (int j = 1; j <= 9; j++)
                    {
                        gme = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                        gme.name = strGridLineYName + iX;
                        gme.SetActive(true);
                        gme.transform.SetParent(gmePanelYSub.transform.parent);
                        gme.transform.localScale = new Vector3(0.3f, 1, 1);
                        gme.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * iX - labObjCurve.fScalePixelX / 10 * j, 0);
                        gme.GetComponent<RectTransform>().sizeDelta = new Vector2(1, height);
                    }
                }
            }

            if (iX != 0)
            {
                if (labObjCurve.isShowGrid)
                {
                    //主线
                    gme = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                    gme.name = strGridLineYName + iX;
                    gme.SetActive(true);
                    gme.transform.SetParent(gmePanelYSub.transform.parent);
                    gme.transform.localScale = new Vector3(1, 1, 1);
                    gme.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.25f);
                    gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * iX, 0);
                    gme.GetComponent<RectTransform>().sizeDelta = new Vector2(1, height);
                    gme.transform.localPosition = new Vector3(gme.transform.localPosition.x, gme.transform.localPosition.y, 0);

                    if (labObjCurve.isShowSubGrid)
                    {
                        //副线
                        for (int j = 1; j <= 9; j++)
                        {
                            gme = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                            gme.name = strGridLineYName + iX;
                            gme.SetActive(true);
                            gme.transform.SetParent(gmePanelYSub.transform.parent);
                            gme.transform.localScale = new Vector3(0.3f, 1, 1);
                            gme.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                            gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * iX + labObjCurve.fScalePixelX / 10 * j, 0);
                            gme.GetComponent<RectTransform>().sizeDelta = new Vector2(1, height);
                            gme.transform.localPosition = new Vector3(gme.transform.localPosition.x, gme.transform.localPosition.y, 0);
                        }
                    }
                }
                else if (iX != 1)
                {
                    //刻度点
                    gme = Instantiate(gmePanelYSubDot, Vector3.zero, gmePanelYSub.transform.rotation);
                    gme.name = strGridDotYName + iX;
                    gme.SetActive(true);
                    gme.transform.SetParent(gmePanelYSub.transform.parent);
                    gme.transform.localScale = new Vector3(1, 1, 1);
                    //设置颜色
                    gme.GetComponent<Image>().color = labObjCurve.colFront;
                    gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * iX, centerY + 1);
                    gme.transform.localPosition = new Vector3(gme.transform.localPosition.x, gme.transform.localPosition.y, 0);
                }
            }
            else if (labObjCurve.isShowSubGrid)
            {
                //y 轴右侧的副线
                for (int j = 1; j <= 9; j++)
                {
                    gme = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                    gme.name = strGridLineYName + iX;
                    gme.SetActive(true);
                    gme.transform.SetParent(gmePanelYSub.transform.parent);
                    gme.transform.localScale = new Vector3(0.3f, 1, 1);
                    gme.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                    gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * iX + labObjCurve.fScalePixelX / 10 * j, 0);
                    gme.GetComponent<RectTransform>().sizeDelta = new Vector2(1, height);
                    gme.transform.localPosition = new Vector3(gme.transform.localPosition.x, gme.transform.localPosition.y, 0);
                }
            }

            // X tick numbers skip index 0, so the origin never gets a second 0 when the Y axis
            // labels its own index 0. Labels sit 4 units down, at -width/2 + centerX + index *
            // pixels along X.
            if (iX != 0)
            {
                //x 刻度数字
                goText = Instantiate(textXNumber.gameObject, Vector3.zero, gmePanelYSub.transform.rotation);
                goText.SetActive(true);
                goText.name = strNumberXName + iX;
                goText.transform.SetParent(textXNumber.transform.parent);
                goText.transform.localScale = new Vector3(0.5f, 0.5f, 1);
                goText.GetComponent<RectTransform>().anchoredPosition = new Vector2(-width / 2f + centerX + labObjCurve.fScalePixelX * iX, -4);
                //设置颜色
                goText.GetComponent<Text>().color = labObjCurve.colFront;
                goText.GetComponent<Text>().text = "" + iX * labObjCurve.fScaleX;
                goText.transform.localPosition = new Vector3(goText.transform.localPosition.x, goText.transform.localPosition.y, 0);
            }

            iX++;
        }
    }
    #endregion

    /// <summary>
    /// Undoes Awake's registration, so Lab3D.labObjs keeps no record for a destroyed panel.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnDestroy()
    {
        Lab3D.labObjs.Remove(labObjCurve);
    }

    //---UI
    #region Functions
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonRecordClick()
    {
        // A second press while recording does nothing. Otherwise settings and record are disabled,
        // and pause and stop are enabled, until stop is pressed.
        if (labObjCurve.iRecordState == 1)
        {
            return;
        }

        //高亮
        gmeButtonSetting.GetComponent<Button>().interactable = false;
        gmeButtonRecord.GetComponent<Button>().interactable = false;
        gmeButtonPause.GetComponent<Button>().interactable = true;
        gmeButtonStop.GetComponent<Button>().interactable = true;

        switch (labObjCurve.iRecordState)
        {
            // A fresh start clears only capture curves and keeps table data. ReFreshCurveBL then
            // removes the old capture dots and lines, and elapsed time is reset to 0 from the
            // current Time.time.
            case 0: //开始记录，清空原来数据。
                for (int i = 0; i < labObjCurve.curves.Count; i++)
                {
                    if (labObjCurve.curves[i].strDataSourceType == strDataSourceCapture)
                    {
                        labObjCurve.curves[i].curveDatas.Clear();
                    }
                }
                ReFreshCurveBL();
                labObjCurve.iRecordState = 1;

                //开始记录按钮
                fStartRecordTime = Time.time;

                //记录时间。
                fRecordTime = Time.time - fStartRecordTime;
                break;
            // Resuming from state 2 here has the same effect on timing as the pause button's
            // second press: the start time is shifted by the length of the pause.
            case 2: //暂停后继续。
                labObjCurve.iRecordState = 1;
                fStartRecordTime += (Time.time - fPauseRecordTime);
                break;
            default:
                break;
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonPauseClick()
    {
        //高亮
        gmeButtonRecord.GetComponent<Button>().interactable = false;
        gmeButtonPause.GetComponent<Button>().interactable = true;
        gmeButtonStop.GetComponent<Button>().interactable = true;

        // The button switches between states 1 and 2 and swaps its label between the continue and
        // pause captions. Pressed in state 0, it changes only button interactivity.
        switch (labObjCurve.iRecordState)
        {
            case 1:
                //改name
                textButtonPause.text = strButtonContinue;
                labObjCurve.iRecordState = 2;

                //暂停记录按钮
                fPauseRecordTime = Time.time;
                break;
            case 2:
                textButtonPause.text = strButtonPause; //暂停
                labObjCurve.iRecordState = 1;

                // Moving fStartRecordTime forward by the paused span keeps elapsed time
                // continuous. Example: start at 10 s, pause at 15 s and resume at 20 s set the
                // start to 15 s, so a clock reading of 21 s is 6 s after the start: 5 s before the
                // pause plus 1 s after it.
                fStartRecordTime += (Time.time - fPauseRecordTime);
                break;
        }
    }




    /// <summary>  
    /// 记录停止按钮。
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonStopClick()
    {
        //高亮
        gmeButtonSetting.GetComponent<Button>().interactable = true;
        gmeButtonRecord.GetComponent<Button>().interactable = true;
        gmeButtonPause.GetComponent<Button>().interactable = false;
        gmeButtonStop.GetComponent<Button>().interactable = false;

        // Stop returns to state 0 from recording or pause but keeps the samples; they are cleared
        // on the next record start or by the clear button. Record and settings become available
        // again.
        if (labObjCurve.iRecordState == 1 || labObjCurve.iRecordState == 2)
        {
            labObjCurve.iRecordState = 0;
        }
    }
    /// <summary>  
    /// 记录清楚按钮。 
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonClearClick()
    {
        //----删除。
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            // Deletes body children whose names start with either clear prefix and empties the
            // samples of every curve, table curves included. The table and capture layers are then
            // redrawn, and emptied curves draw nothing.
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith(strClearNameA))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith(strClearNameB))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }
        for (int i = 0; i < labObjCurve.curves.Count; i++)
        {
            labObjCurve.curves[i].curveDatas.Clear();
        }
        ReFreshCurveTable();
        ReFreshCurveBL();
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonSettingClick()
    {
        // Opens at most one settings panel. A new one is loaded from Resources only when the
        // object named Canvas has no child whose name starts with the settings panel name. The
        // copy is scaled by Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, centred on the
        // screen, and given references to this panel's labObjCurve and GameObject.
        GameObject gmeParent = GameObject.Find(strCanvasName);

        if (Lab3D.GetChildGameObjectStartsWith(gmeParent, strSettingPanelName) == null)
        {
            GameObject gmeNewC = Instantiate(Resources.Load(strSettingPanelPath)
                , Vector3.zero, Quaternion.identity) as GameObject;
            gmeNewC.name = strSettingPanelName;
            gmeNewC.transform.SetParent(gmeParent.transform);

            gmeNewC.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
            // Screen.width / 2 is integer division, so an odd width such as 1365 gives 682 rather
            // than 682.5.
            gmeNewC.transform.position = new Vector3(Screen.width / 2, Screen.height / 2, 0);

            //设置父对象
            gmeNewC.GetComponent<_PanelCurveObjectSetting_S>().labObjCurve = labObjCurve;
            gmeNewC.GetComponent<_PanelCurveObjectSetting_S>().gmePanelCurveObject = gameObject;
        }
    }

    /// <summary>
    /// Full redraw in a fixed order: grid, toggle legend, table dots and lines, then capture
    /// curves. Start calls it once. It can be called again at any time because each step first
    /// deletes the objects it made before.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonRefreshClick()
    {
        //----刷新数据
        ReFreshGrid();
        ReFreshCurveList();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }
    #endregion

}
