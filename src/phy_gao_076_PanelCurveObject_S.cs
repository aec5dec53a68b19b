/*
 * Draws an interactive 2D chart inside a Unity UI panel: a grid with axis labels, a toggle list of
 * curves, dots for table-sourced curves, and curves sampled over time from the _phy_gao_076 scene
 * while recording runs. Every drawing step maps a data value v to panel units as v * fScalePixel /
 * fScale + center. Each drawn item is a clone of a template child, and its name prefix ("Dot_",
 * "Text_", "BaseDot_", "BaseLine_", "Toggle_" or a grid prefix) is how the matching refresh method
 * finds and destroys it before rebuilding. The LabObjectCurve in labObjCurve holds the curves,
 * scales, colours and record state, and it is listed in Lab3D.labObjs from Awake until OnDestroy.
 * Update samples and draws the newest segment while iRecordState is 1, and rebuilds everything on
 * a resize or a toggle change; drag handlers change the center or pixel scale, and button handlers
 * move iRecordState between 0, 1 and 2.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Expects its own GameObject to have a RectTransform, an Image and the child paths looked up in
/// Start. _phy_gao_076 must be assigned before any scale handle is pressed or recording starts,
/// because both read it.
/// </summary>
public class phy_gao_076_PanelCurveObject_S : MonoBehaviour
{
    //----------显示组件
    public GameObject gmePanelBody;                 // 图表显示主体面板
    public GameObject gmePanelX;                    // X轴面板
    public GameObject gmePanelY;                    // Y轴面板
    public GameObject gmePanelXCross;               // X轴交叉区域面板,图表左下角那个区域
    public GameObject gmePanelYCross;               // Y轴交叉区域面板,图表左下角那个区域
    public GameObject gmePanelXSub;                 // X轴副网格线,每个像素长度的网格线
    public GameObject gmePanelYSub;                 // Y轴副网格线,每个像素长度的网格线
    /// <summary>
    /// Template cloned as a small tick marker on the Y axis at each major step when the grid is
    /// off; gmePanelYSubDot does the same along the X axis.
    /// </summary>
    public GameObject gmePanelXSubDot;
    public GameObject gmePanelYSubDot;
    public Text textX;                              // X轴标题文字
    public Text textY;                              // Y轴标题文字  
    public Text textXNumber;                        // X轴数量文字
    public Text textYNumber;                        // Y轴数量文字
    /// <summary>
    /// ReFreshGrid places this handle one pixel-scale step right of the center, and gmePixelScaleY
    /// one step above it, so the grid skips its own tick marker at step 1.
    /// </summary>
    public GameObject gmePixelScaleX;               // X轴上显示图表中每个像素刻度的画点
    public GameObject gmePixelScaleY;               // Y轴上显示图表中每个像素刻度的画点
    /// <summary>
    /// Template for the curve toggles. Its name does not begin with "Toggle_", so the delete loops
    /// and OnIsShowToggleChanged never treat it as one of the clones.
    /// </summary>
    public GameObject gmeToggleIsShow;              // 显示是否画这条曲线
    public GameObject gmePanelBaseLine;             // 基线
    public GameObject gmePanelBaseDot;              // 基点
    /// <summary>
    /// The button handlers enable and disable these four buttons so that only the actions valid for
    /// the current iRecordState can be pressed.
    /// </summary>
    public GameObject gmeButtonRecord;
    public GameObject gmeButtonPause;
    public Text textButtonPause;
    public GameObject gmeButtonStop;
    public GameObject gmeButtonSetting;             // 打开设置界面
    /// <summary>
    /// Every mapping adds centerX/centerY after scaling, so they give the panel position of the
    /// data origin. Update moves the axis panels to them each frame, and pans and resizes copy them
    /// into labObjCurve.fCenterX/fCenterY.
    /// </summary>
    public float centerX;	                        // 图表中心x在图表中的位置,在面板未缩放时相对于gmePanelBody来表示
    public float centerY;	                        // 图表中心y在图表中的位置,在面板未缩放时相对于gmePanelBody来表示

    //----------组件数据
    public float relativeX;                         //鼠标点击时点位于面板中心的x位置
    /// <summary>
    /// relativeX and relativeY are shared. A press on the chart body stores the center-to-mouse
    /// offset, while a press on a scale handle stores the raw mouse position, so each drag must
    /// follow its own press.
    /// </summary>
    public float relativeY;                         //鼠标点击时点位于面板中心的y位置
    /// <summary>
    /// Snapshot of the pixel scale taken on press. Each drag adds the total mouse travel since that
    /// press to this snapshot, so changes do not pile up from frame to frame.
    /// </summary>
    float fOldScalePixelX;                          // 原先每个像素隔开的距离
    float fOldScalePixelY;                          // 原先每个像素隔开的距离
    /// <summary>
    /// Last body size seen. ReFreshGrid uses it as the grid extent, and Update compares it with the
    /// live rect to detect a resize.
    /// </summary>
    float oldWidth;                                 // 未修改前面板的宽度
    float oldHeight;                                // 未修改前面板的高度

    //----------对应的实验物体数据
    public LabObjectCurve labObjCurve;

    /// <summary>
    /// Sampling throttle: Update takes a sample only after more than this many seconds of real time
    /// have passed since fOldTime.
    /// </summary>
    float fStepTimeForRecord;                          //每次增加点的时间间隔
    float fOldTime;                                    //上一次运行的时间
    /// <summary>
    /// Elapsed record time. It is stored in each sample's fTime and is used as the value of a Y
    /// axis named "Time".
    /// </summary>
    float fRecordTime;                                 //相对于开始运行开始的时间
    /// <summary>
    /// Start point subtracted from Lab3D.fTimeUpdate. Resuming after a pause pushes it later by the
    /// length of the pause, so elapsed time leaves the pause out.
    /// </summary>
    float fStartRecordTime;                            //开始记录的时刻
    float fPauseRecordTime;                            //暂停的时刻
    /// <summary>
    /// Set by OnIsShowToggleChanged and cleared by Update after a full redraw, so any number of
    /// toggle clicks in one frame cause a single redraw.
    /// </summary>
    bool isToggleChanged;
    public GameObject textX2;
    bool isDraging;
    public phy_gao_076 _phy_gao_076;



	/// <summary>
	/// Builds the LabObjectCurve, links it to this object and adds it to Lab3D.labObjs before Start
	/// runs.
	/// </summary>
	void Awake ()
    {
        // The rename happens before the name is copied below, so labObjCurve.name starts as
        // "New_Curve".
        this.name = "New_Curve";
        labObjCurve = new LabObjectCurve();             // 设置对应的实验物体数据对象
        labObjCurve.gmeObj = this.gameObject;           // 这个是连接实验物体和所在的UI界面
        labObjCurve.name = this.gameObject.name;
        // 实验物体数据与界面数据赋值部分,开始.
        labObjCurve.fWidth = this.gameObject.GetComponent<RectTransform>().rect.width;
        labObjCurve.fHeight = this.gameObject.GetComponent<RectTransform>().rect.height;
        // Paired with the Remove in OnDestroy.
        Lab3D.labObjs.Add(labObjCurve);                 // 添加到实验物体列表中,这样界面上就可以修改了
        // Start copies this position back onto the RectTransform, so a position set on labObjCurve
        // between Awake and Start is applied.
        labObjCurve.anchoredPosition = this.gameObject.GetComponent<RectTransform>().anchoredPosition;
        // 实验物体数据与界面数据赋值部分,完成.
	}

	// Use this for initialization
	void Start ()
    {
        // 界面数据与组件数据赋值部分,开始.
        gmePanelBody = this.transform.Find("ImagePanelBody").gameObject;
        // Each lookup uses a fixed child path. Transform.Find returns null for a missing child, so
        // a renamed or missing child makes Start throw at the .gameObject or GetComponent call.
        gmePanelX = gmePanelBody.transform.Find("ImagePanelX").gameObject;
        gmePanelY = gmePanelBody.transform.Find("ImagePanelY").gameObject;
        gmePanelXCross = gmePanelX.transform.Find("ImagePanelXCross").gameObject;
        gmePanelYCross = gmePanelY.transform.Find("ImagePanelYCross").gameObject;
        gmePanelXSub = gmePanelX.transform.Find("ImagePanelSubLineX").gameObject;
        gmePanelYSub = gmePanelY.transform.Find("ImagePanelSubLineY").gameObject;
        gmePanelXSubDot = gmePanelX.transform.Find("ImagePanelSubLineXDot").gameObject;
        gmePanelYSubDot = gmePanelY.transform.Find("ImagePanelSubLineYDot").gameObject;
        textX = gmePanelX.transform.Find("TextX").GetComponent<Text>();
        textY = gmePanelY.transform.Find("TextY").GetComponent<Text>();
        textXNumber = gmePanelX.transform.Find("TextXNumber").GetComponent<Text>();
        textYNumber = gmePanelY.transform.Find("TextYNumber").GetComponent<Text>();
        gmePixelScaleX = gmePanelBody.transform.Find("ImagePanelPixelScaleX").gameObject;
        gmePixelScaleY = gmePanelBody.transform.Find("ImagePanelPixelScaleY").gameObject;
        gmeToggleIsShow = gmePanelBody.transform.Find("ToggleIsShow").gameObject;
        gmePanelBaseLine = gmePanelBody.transform.Find("ImagePanelBaseLine").gameObject;
        gmePanelBaseDot = gmePanelBody.transform.Find("ImagePanelBaseDot").gameObject;
        // The buttons sit under PanelSetting on this object, not under the chart body.
        gmeButtonRecord = transform.Find("PanelSetting/ButtonRecord").gameObject;
        gmeButtonPause = transform.Find("PanelSetting/ButtonPause").gameObject;
        textButtonPause = gmeButtonPause.transform.Find("TextButtonPause").GetComponent<Text>();
        gmeButtonStop = this.transform.Find("PanelSetting/ButtonStop").gameObject;
        gmeButtonSetting = transform.Find("PanelSetting/ButtonSetting").gameObject;
        // Recording starts in state 0 (stopped). Update samples only in state 1, and the pause
        // button switches between 1 and 2.
        labObjCurve.iRecordState = 0;
        // Writing labObjCurve's position and name back here applies any values placed on the data
        // object after Awake.
        this.gameObject.GetComponent<RectTransform>().anchoredPosition = labObjCurve.anchoredPosition;
        labObjCurve.gmeObj.name = labObjCurve.name;
        // Seeding the stored size from the body means the first Update sees no resize unless
        // layout changes the rect after Start.
        oldWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
        oldHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;
        // Fixed starting center and mouse offsets. The first press on the chart or on a scale
        // handle overwrites the offsets.
        centerX = -81f;
        centerY = 0f;
        relativeX = -872.0678f;
        relativeY = -392.3221f;
        // First child of the X axis title text, looked up here only.
        textX2 = textX.transform.GetChild(0).gameObject;
        // Full first draw, in the same order as the refresh button: grid, toggle list, table dots,
        // then time curves.
        OnButtonRefreshClick();
        // 界面数据与组件数据赋值部分,完成.
    }

    /// <summary>
    /// Does its per-frame work in a fixed order: sync the position into labObjCurve, realign the
    /// axis panels to the center, take and draw a sample while recording, then rebuild everything
    /// on a resize or toggle change.
    /// </summary>
    void Update()
    {
        // Copied every frame so the data object always holds the panel's current position, even
        // after the whole panel has been moved.
        labObjCurve.anchoredPosition = this.gameObject.GetComponent<RectTransform>().anchoredPosition;
        // 调整由于中心位置变化而引起坐标面板X轴显示上的位置
        gmePanelX.GetComponent<RectTransform>().anchoredPosition =
            new Vector3(gmePanelX.GetComponent<RectTransform>().anchoredPosition.x, centerY);
        // 调整由于中心位置变化而引起坐标面板Y轴显示上的位置
        gmePanelY.GetComponent<RectTransform>().anchoredPosition =
            new Vector3(centerX, gmePanelY.GetComponent<RectTransform>().anchoredPosition.y);

        // 播放状态
        if (labObjCurve.iRecordState == 1)
        {
            // 一段时间记录一次
            if (Time.realtimeSinceStartup - fOldTime > fStepTimeForRecord)
            {
                // The time stamp is taken before the curve loop, so the next interval counts from
                // this frame even if no curve gets a sample.
                fOldTime = Time.realtimeSinceStartup;
                // With the start shifted on each resume, this elapsed value leaves out paused
                // time.
                fRecordTime = Lab3D.fTimeUpdate - fStartRecordTime;
                // New samples are created only for curve indexes 0 and 1 below. The drawing steps
                // after that read whatever each curve's list holds.
                for (int n = 0; n < labObjCurve.curves.Count; n++)
                {
                    // Curves whose source type is not "时间" are never sampled here.
                    // ReFreshCurveTable handles the "数据表格" curves instead.
                    if (labObjCurve.curves[n].strDataSourceType != "时间")
                    {
                        continue;
                    }
                    // While _phy_gao_076.IsRecordTB is false, no curve gets a sample or a segment,
                    // even though iRecordState is 1.
                    if (!_phy_gao_076.IsRecordTB)
                    {
                        continue;
                    }
                    // Curve 0 takes its Y value from JinShuSphereOne and curve 1 from
                    // JinShuSphereTwo. Both choose their X source the same way.
                    if (n == 0)
                    {
                        LabObjectCurve.Curve.CurveData curveData = new LabObjectCurve.Curve.CurveData();
                        // 时间的特殊处理
                        if (labObjCurve.curves[n].strNameX == "Time")
                        {
                            // An X axis named "Time" takes _phy_gao_076.DataTime, not the local
                            // fRecordTime that a Y axis named "Time" uses.
                            curveData.fDataX = _phy_gao_076.DataTime;
                        }
                        else
                        {
                            // Any other X name is looked up in LabProgram's variable list. An
                            // unknown name (index -1) records 0.
                            int x0 = LabProgram.NameToIndex(labObjCurve.curves[n].strNameX);
                            if (x0 == -1)
                            {
                                curveData.fDataX = 0;
                            }
                            else
                            {
                                // A variable whose text is not a number in the current culture
                                // records 0.
                                float.TryParse(LabProgram.BLs[x0].strValue, out curveData.fDataX);
                            }
                        }
                        if (labObjCurve.curves[n].strNameY == "Time")
                        {
                            curveData.fDataY = fRecordTime;
                        }
                        else
                        {
                            // Any Y name other than "Time" records the sphere's world x position
                            // plus 0.01, whatever that name is.
                            curveData.fDataY = _phy_gao_076.JinShuSphereOne.transform.position.x + 0.01f;
                        }
                        // fTime always holds elapsed record time, whichever axes are chosen.
                        curveData.fTime = fRecordTime;
                        labObjCurve.curves[n].curveDatas.Add(curveData);
                    }
                    else if (n == 1)
                    {
                        LabObjectCurve.Curve.CurveData curveData = new LabObjectCurve.Curve.CurveData();
                        // 时间的特殊处理
                        if (labObjCurve.curves[n].strNameX == "Time")
                        {
                            curveData.fDataX = _phy_gao_076.DataTime;
                        }
                        else
                        {
                            int x0 = LabProgram.NameToIndex(labObjCurve.curves[n].strNameX);
                            if (x0 == -1)
                            {
                                curveData.fDataX = 0;
                            }
                            else
                            {
                                float.TryParse(LabProgram.BLs[x0].strValue, out curveData.fDataX);
                            }
                        }
                        if (labObjCurve.curves[n].strNameY == "Time")
                        {
                            curveData.fDataY = fRecordTime;
                        }
                        else
                        {
                            curveData.fDataY = _phy_gao_076.JinShuSphereTwo.transform.position.x + 0.01f;
                        }
                        curveData.fTime = fRecordTime;
                        labObjCurve.curves[n].curveDatas.Add(curveData);
                    }

                    // 曲线只有二个数据时,画出起点
                    if (labObjCurve.curves[n].curveDatas.Count == 2)
                    {
                        // With exactly two samples, the first one is marked once as a dot. For
                        // example, sample X 4 with fScalePixelX 50, fScaleX 2 and centerX -81
                        // lands at x = 4 * 50 / 2 - 81 = 19.
                        float fX0 = labObjCurve.curves[n].curveDatas[0].fDataX;
                        float fY0 = labObjCurve.curves[n].curveDatas[0].fDataY;
                        fX0 = fX0 * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                        fY0 = fY0 * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                        // Markers are drawn only when the draw type contains "Table" and the curve
                        // is shown. Hidden curves still collect samples.
                        if (labObjCurve.curves[n].strDrawType.Contains("Table") && labObjCurve.curves[n].isShow)
                        {
                            GameObject gmeBaseDot = Instantiate(gmePanelBaseDot);
                            gmeBaseDot.SetActive(true);
                            // 设置名称
                            gmeBaseDot.name = "BaseDot_" + labObjCurve.curves[n].strShowName + "_" + 0;
                            gmeBaseDot.transform.SetParent(gmePanelBody.transform);
                            // 设置大小和形状
                            gmeBaseDot.transform.localScale = new Vector3(1, 1, 1);
                            gmeBaseDot.transform.Rotate(0, 0, 45);
                            gmeBaseDot.transform.GetComponent<Image>().color = labObjCurve.curves[n].colFront;
                            // 设置在图形中的位置
                            gmeBaseDot.GetComponent<RectTransform>().anchoredPosition = new Vector3(fX0, fY0);
                            // SetParent keeps the world position by default, which can leave a
                            // non-zero local z. Resetting z keeps the clone in the panel plane,
                            // and the same reset follows most placements in this class.
                            gmeBaseDot.transform.localPosition = new Vector3(gmeBaseDot.transform.localPosition.x, gmeBaseDot.transform.localPosition.y, 0);
                        }
                    }

                    // Incremental segments start when the third sample arrives. From then on, each
                    // sample joins the two newest samples.
                    if (labObjCurve.curves[n].curveDatas.Count <= 2)
                    {
                        continue;
                    }
                    // 最后二个数据之间画一段
                    int count = labObjCurve.curves[n].curveDatas.Count;
                    // Both endpoints use the same data-to-panel mapping as the dots.
                    float fX1 = labObjCurve.curves[n].curveDatas[count - 2].fDataX;
                    float fY1 = labObjCurve.curves[n].curveDatas[count - 2].fDataY;
                    float fX2 = labObjCurve.curves[n].curveDatas[count - 1].fDataX;
                    float fY2 = labObjCurve.curves[n].curveDatas[count - 1].fDataY;
                    fX1 = fX1 * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                    fY1 = fY1 * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                    fX2 = fX2 * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                    fY2 = fY2 * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                    // The live body rect is used here, while ReFreshGrid uses the stored
                    // oldWidth/oldHeight.
                    float width = gmePanelBody.GetComponent<RectTransform>().rect.width;
                    // A segment is dropped only when both ends lie past the same edge. With width
                    // 400, x values -250 and -210 are both below -200 and are skipped, while -250
                    // and 10 cross the edge and are drawn.
                    float height = gmePanelBody.GetComponent<RectTransform>().rect.height;
                    // 二个点都在显示范围外的同一侧就不画
                    if ((fX1 < -width / 2f) && (fX2 < -width / 2f))
                    {
                        continue;
                    }
                    if ((fX1 > width / 2f) && (fX2 > width / 2f))
                    {
                        continue;
                    }
                    if ((fY1 < -height / 2f) && (fY2 < -height / 2f))
                    {
                        continue;
                    }
                    if ((fY1 > height / 2f) && (fY2 > height / 2f))
                    {
                        continue;
                    }
                    // This marker goes on the newest sample.
                    if (labObjCurve.curves[n].strDrawType.Contains("Table") && labObjCurve.curves[n].isShow)
                    {
                        GameObject gmeBaseDot = Instantiate(gmePanelBaseDot);
                        gmeBaseDot.SetActive(true);
                        // 设置名称
                        gmeBaseDot.name = "BaseDot_" + labObjCurve.curves[n].strShowName + "_" + 0;
                        gmeBaseDot.transform.SetParent(gmePanelBody.transform);
                        // 设置大小和形状
                        gmeBaseDot.transform.localScale = new Vector3(1, 1, 1);
                        gmeBaseDot.transform.Rotate(0, 0, 45);
                        gmeBaseDot.transform.GetComponent<Image>().color = labObjCurve.curves[n].colFront;
                        // 设置在图形中的位置
                        gmeBaseDot.GetComponent<RectTransform>().anchoredPosition = new Vector3(fX2, fY2);
                        gmeBaseDot.transform.localPosition = new Vector3(gmeBaseDot.transform.localPosition.x, gmeBaseDot.transform.localPosition.y, 0);
                    }
                    // 基线绘制
                    if (labObjCurve.curves[n].strDrawType.Contains("BL") && labObjCurve.curves[n].isShow)
                    {
                        // Each segment is a stretched clone of gmePanelBaseLine, named with the
                        // current sample count.
                        GameObject gmeBaseLine = Instantiate(gmePanelBaseLine);
                        gmeBaseLine.SetActive(true);
                        // 设置名称
                        gmeBaseLine.name = "BaseLine_" + labObjCurve.curves[n].strShowName + "_" + count;
                        gmeBaseLine.transform.SetParent(gmePanelBody.transform);
                        gmeBaseLine.transform.localScale = new Vector3(1, 1, 1);
                        // From (0, 0) to (30, 40) the length is 50. The angle comes from
                        // Math3D.XYToRad and is converted to degrees, and the clone is placed at
                        // the midpoint (15, 20).
                        float lenth = Mathf.Sqrt((fX2 - fX1) * (fX2 - fX1) + (fY2 - fY1) * (fY2 - fY1));
                        float rad = Math3D.XYToRad((fX2 - fX1), (fY2 - fY1));
                        gmeBaseLine.GetComponent<RectTransform>().sizeDelta = new Vector2(lenth, 1.3f);
                        // Rotate adds to the current rotation, so the rotation is reset first to
                        // stop the template's own rotation being added in. The width carries the
                        // length and the height of 1.3 the thickness.
                        gmeBaseLine.transform.localRotation = Quaternion.identity;
                        gmeBaseLine.transform.Rotate(0, 0, rad * Mathf.Rad2Deg);
                        gmeBaseLine.transform.GetComponent<Image>().color = labObjCurve.curves[n].colFront;
                        // 设置在图形中的位置
                        gmeBaseLine.GetComponent<RectTransform>().anchoredPosition
                            = new Vector3((fX2 + fX1) * 0.5f, (fY2 + fY1) * 0.5f);
                        gmeBaseLine.transform.localPosition
                           = new Vector3(gmeBaseLine.transform.localPosition.x, gmeBaseLine.transform.localPosition.y, 0);
                    }
                }
            }
        }

        // 图表区域可能发生了变化,则重新绘图表
        if ((oldWidth != gmePanelBody.GetComponent<RectTransform>().rect.width) ||
            (oldHeight != gmePanelBody.GetComponent<RectTransform>().rect.height))
        {
            // The stored size is refreshed before redrawing because ReFreshGrid and
            // ReFreshCurveList read oldWidth/oldHeight.
            oldWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
            oldHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;
            // labObjCurve stores the size of the whole object, not of the body.
            labObjCurve.fWidth = this.gameObject.GetComponent<RectTransform>().rect.width;
            labObjCurve.fHeight = this.gameObject.GetComponent<RectTransform>().rect.height;
            labObjCurve.fCenterX = centerX;
            labObjCurve.fCenterY = centerY;
            ReFreshGrid();
            ReFreshCurveList();
            ReFreshCurveTable();
            ReFreshCurveBL();
            // Returning skips the toggle check this frame. A pending isToggleChanged stays set and
            // causes another full redraw on the next frame.
            return;
        }

        // 曲线的显示状态改变了,则重新绘图表
        if (isToggleChanged)
        {
            ReFreshGrid();
            ReFreshCurveList();
            ReFreshCurveTable();
            ReFreshCurveBL();
            // Cleared only after the redraw, so one redraw covers every toggle change made since
            // the last frame.
            isToggleChanged = false;
        }
    }

    // 鼠标点击时
    public void OnCoordinatePanelDown()
    {
        // Records the press in Lab3D's shared fields and names this chart as the panel holding it.
        Lab3D.isMouseCtrlButton = true;
        // 鼠标点击时点位于面板中心的x位置
        relativeX = centerX - Input.mousePosition.x / this.transform.lossyScale.x;
        relativeY = centerY - Input.mousePosition.y / this.transform.lossyScale.y;
        Lab3D.gmePanelControlDown = this.gameObject;
    }

    // 设置坐标系区域中心位置鼠标拖拽事件
    public void OnCoordinatePanelDrag()
    {
        // No panning while CameraMain_S.IsChange is set.
        if (CameraMain_S.IsChange)
        {
            return;
        }
        // 鼠标拖动
        centerX = Input.mousePosition.x / this.transform.lossyScale.x + relativeX;
        centerY = Input.mousePosition.y / this.transform.lossyScale.y + relativeY;
        labObjCurve.fCenterX = centerX;
        labObjCurve.fCenterY = centerY;
        // 重新画
        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();
        isDraging = true;
    }

    // 向右是增加每个像素的比例尺
    public void OnScalePixelXPanelDown()
    {
        // No rescaling while _phy_gao_076.IsRecordTB is true.
        if (_phy_gao_076.IsRecordTB)
        {
            return;
        }
        // Unlike the Y handler, this one still sets Lab3D.gmePanelControlDown when
        // CameraMain_S.IsChange is set. Only the mouse origin and the scale snapshot are skipped.
        if (!CameraMain_S.IsChange)
        {
            Lab3D.isMouseCtrlButton = true;
            // 鼠标点击时点位于面板中心的x位置
            relativeX = Input.mousePosition.x / this.transform.lossyScale.x;
            fOldScalePixelX = labObjCurve.fScalePixelX;
        }
        Lab3D.gmePanelControlDown = this.gameObject;
    }

    // 向右是增加每个像素的比例尺
    public void OnScalePixelXPanelDrag()
    {
        if (_phy_gao_076.IsRecordTB)
        {
            return;
        }
        if (CameraMain_S.IsChange)
        {
            return;
        }
        // 鼠标拖动
        float moveX = Input.mousePosition.x / this.transform.lossyScale.x;
        // 如果增加了
        labObjCurve.fScalePixelX = fOldScalePixelX + (moveX - relativeX);
        // 防止过分缩小
        if (labObjCurve.fScalePixelX < 10)
        {
            // The scale never drops below 10 here. For example, old 50, a press at 200 and a drag
            // to 150 give 0, which is raised to 10. A positive step also keeps ReFreshGrid's loops
            // finite.
            labObjCurve.fScalePixelX = 10;
        }
        // 重新画
        ReFreshGrid();
        // Grid and curves are redrawn; the toggle list is left as it is.
        ReFreshCurveTable();
        ReFreshCurveBL();
        return;
    }

    // 向上是增加每个像素的比例尺
    public void OnScalePixelYPanelDown()
    {
        if (_phy_gao_076.IsRecordTB)
        {
            return;
        }
        if (CameraMain_S.IsChange)
        {
            return;
        }
        Lab3D.isMouseCtrlButton = true;
        // 鼠标点击时点位于面板中心的y位置
        relativeY = Input.mousePosition.y / this.transform.lossyScale.y;
        fOldScalePixelY = labObjCurve.fScalePixelY;
        Lab3D.gmePanelControlDown = this.gameObject;
    }

    // 向上是增加每个像素的比例尺
    public void OnScalePixelYPanelDrag()
    {
        if (_phy_gao_076.IsRecordTB)
        {
            return;
        }
        if (CameraMain_S.IsChange)
        {
            return;
        }
        // 鼠标拖动
        float moveY = Input.mousePosition.y / this.transform.lossyScale.y;
        // 如果增加了
        labObjCurve.fScalePixelY = fOldScalePixelY + (moveY - relativeY);
        // 防止过分缩小
        if (labObjCurve.fScalePixelY < 10)
        {
            // Same lower bound of 10 as the X handler. Dragging upward enlarges the step.
            labObjCurve.fScalePixelY = 10;
        }
        // 重新画
        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();
        return;
    }

    // 鼠标按下
    public void OnToggleDown()
    {
        // Only records the press in Lab3D's shared fields. The toggle's value is read later in
        // OnIsShowToggleChanged.
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = this.gameObject;
    }

    // 是否显示图表中的曲线
    public void OnIsShowToggleChanged()
    {
        // 计算显示的曲线
        int n = 0;
        // Toggles are matched to curves by order: the n-th "Toggle_" child sets curves[n].isShow.
        // ReFreshCurveList creates them in curve order after deleting the old ones. Iterating a
        // Transform also visits inactive children, so hidden toggles are counted too.
        foreach (Transform child in gmePanelBody.transform)
        {
            // 如果是曲线的Toggle，
            if (child.gameObject.name.StartsWith("Toggle_"))
            {
                labObjCurve.curves[n].isShow = child.gameObject.GetComponent<Toggle>().isOn;
                n++;
            }
        }
        // 将Toggle的Z轴设置为0
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            // A toggle whose local z has drifted is put back to 0 so it stays in the panel plane.
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("Toggle_"))
            {
                if (gmePanelBody.transform.GetChild(i).transform.localPosition.z != 0)
                {
                    gmePanelBody.transform.GetChild(i).transform.localPosition
                    = new Vector3(gmePanelBody.transform.GetChild(i).transform.localPosition.x,
                            gmePanelBody.transform.GetChild(i).transform.localPosition.y, 0);
                }
            }
        }
        // The redraw itself is deferred to Update.
        isToggleChanged = true;
    }

    //-----------------------------------
    //--以下是内部函数--------------------
    //-----------------------------------
    // 重新计算当前数据在图表中的位置与显示
    void ReFreshCurveTable()
    {
        // Destroys all "Dot_" and "Text_" children, which also removes the segments DrawLine
        // created. It then rebuilds one dot per sample for each shown curve whose source is
        // "数据表格".
        int i;
        float x, y;
        GameObject gmeDot;
        // 删除原先的数据点
        for (i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            // DestroyImmediate removes the child at once, so the next child moves into index i.
            // The i-- makes the loop look at that index again instead of skipping it, and every
            // delete loop in this class relies on the same step.
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("Dot_"))
            {
                GameObject.DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }
        for (i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("Text_"))
            {
                GameObject.DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }
        // 计算显示的曲线
        for (int k = 0; k < labObjCurve.curves.Count; k++)
        {
            if (!labObjCurve.curves[k].isShow)
            {
                continue;
            }
            // 在表格中显示
            if (labObjCurve.curves[k].strDataSourceType != "数据表格")
            {
                continue;
            }
            // One dot per sample, in sample order, with the sample index in its name.
            for (int j = 0; j < labObjCurve.curves[k].curveDatas.Count; j++)
            {
                // 创建GameObject并加到图表中
                gmeDot = Instantiate(gmePanelBaseDot);
                gmeDot.SetActive(true);
                x = labObjCurve.curves[k].curveDatas[j].fDataX;
                y = labObjCurve.curves[k].curveDatas[j].fDataY;
                // 原点上的数据不显示
                if ((x == 0) && (y == 0))
                {
                    gmeDot.SetActive(false);
                }
                // With fScalePixelY 40, fScaleY 0.5 and centerY 0, y = 2 maps to 2 * 40 / 0.5 =
                // 160.
                x = x * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                y = y * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                // 设置名称
                gmeDot.name = "Dot_" + labObjCurve.curves[k].strShowName + "_" + j;
                gmeDot.transform.SetParent(gmePanelBody.transform);
                // 设置大小和形状
                gmeDot.transform.localScale = new Vector3(1, 1, 1);
                gmeDot.transform.Rotate(0, 0, 45);
                gmeDot.transform.GetComponent<Image>().color = labObjCurve.curves[k].colFront;
                // 设置在图形中的位置
                gmeDot.GetComponent<RectTransform>().anchoredPosition = new Vector3(x, y);
                gmeDot.transform.localPosition = new Vector3(gmeDot.transform.localPosition.x, gmeDot.transform.localPosition.y, 0);
                // Zeroing the local angles after Rotate leaves these dots unturned, unlike the
                // BaseDot markers.
                gmeDot.transform.localEulerAngles = Vector3.zero;
            }
        }
    }

    // 根据公式绘制曲线
    public void DrawLine()
    {
        // Draws y = graphK * t^2 as 100 sample points. graphK comes from Instance021.instance.
        // Returns without drawing when this chart has no curves, since the name and colour come
        // from curves[0].
        if (labObjCurve.curves.Count == 0)
        {
            return;
        }
        float x = 0;
        float y = 0;
        float oldX = 0;
        float oldY = 0;
        float graphK = Instance021.instance.ReturnGraphK();
        // The step is a tenth of fScaleX taken from the labObjCurve reached through
        // Instance021.instance, not from this chart. With fScaleX 1 the samples run t = 0, 0.1,
        // ..., 9.9.
        float step = Instance021.instance._phy_gao_021_Data.panelSetting.labObjCurve.fScaleX / 10f;
        float t = 0;
        for (int i = 0; i < 100; i++)
        {
            x = t;
            y = Mathf.Pow(t, 2) * graphK;
            t += step;
            x = x * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
            y = y * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
            // Segments start at i = 2, joining the second and third points. oldX/oldY are updated
            // on every pass, so each segment joins consecutive points.
            if (i > 1)
            {
                GameObject gmeLine = Instantiate(gmePanelBaseLine);
                gmeLine.SetActive(true);
                // 设置名称
                gmeLine.name = "Text_" + labObjCurve.curves[0].strShowName + "_" + i;
                gmeLine.transform.SetParent(gmePanelBody.transform);
                gmeLine.transform.localScale = new Vector3(1, 1, 1);
                float lenth = Mathf.Sqrt((x - oldX) * (x - oldX) + (y - oldY) * (y - oldY));
                float rad = Math3D.XYToRad((x - oldX), (y - oldY));
                gmeLine.GetComponent<RectTransform>().sizeDelta = new Vector2(lenth, 1.3f);
                gmeLine.transform.localRotation = Quaternion.identity;
                gmeLine.transform.Rotate(0, 0, rad * Mathf.Rad2Deg);
                gmeLine.transform.GetComponent<Image>().color = labObjCurve.curves[0].colFront;
                // 设置在图形中的位置
                gmeLine.GetComponent<RectTransform>().anchoredPosition
                    = new Vector3((x + oldX) * 0.5f, (y + oldY) * 0.5f);
            }
            oldX = x;
            oldY = y;
        }
    }


    // 重新画随时间记录的曲线
    void ReFreshCurveBL()
    {
        // 删除原先画出的曲线
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            // Removes every time-curve segment and marker, including those Update added one at a
            // time, before redrawing from the stored samples.
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("BaseLine_")
                || gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("BaseDot_"))
            {
                GameObject.DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }
        // Only shown "时间" curves with both axis names set are redrawn. An empty name skips the
        // curve entirely.
        for (int n = 0; n < labObjCurve.curves.Count; n++)
        {
            if (!labObjCurve.curves[n].isShow)
            {
                continue;
            }
            if (labObjCurve.curves[n].strDataSourceType != "时间")
            {
                continue;
            }
            if (labObjCurve.curves[n].strNameX == "")
            {
                continue;
            }
            if (labObjCurve.curves[n].strNameY == "")
            {
                continue;
            }
            float fX0 = 0;
            float fY0 = 0;
            float fX = 0;
            float fY = 0;
            RectTransform rect = gmePanelBody.GetComponent<RectTransform>();
            float width = rect.rect.width;
            float height = rect.rect.height;
            // fX0/fY0 start at the first sample, so the pass for k = 0 compares the point with
            // itself and draws no segment.
            if (labObjCurve.curves[n].curveDatas.Count > 0)
            {
                fX0 = labObjCurve.curves[n].curveDatas[0].fDataX;
                fY0 = labObjCurve.curves[n].curveDatas[0].fDataY;
                fX0 = fX0 * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                fY0 = fY0 * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
            }
            for (int k = 0; k < labObjCurve.curves[n].curveDatas.Count; k++)
            {
                fX = labObjCurve.curves[n].curveDatas[k].fDataX;
                fY = labObjCurve.curves[n].curveDatas[k].fDataY;
                fX = fX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                fY = fY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                // 画点
                if (labObjCurve.curves[n].strDrawType.Contains("Table"))
                {
                    // Markers are drawn for every sample before the clip test, so off-screen
                    // samples still get dots.
                    GameObject gmePointDot = Instantiate(gmePanelBaseDot);
                    gmePointDot.SetActive(true);
                    gmePointDot.name = "BaseDot_" + labObjCurve.curves[n].strShowName + "_" + k;
                    gmePointDot.transform.SetParent(gmePanelBody.transform);
                    gmePointDot.transform.localScale = new Vector3(1f, 1f, 1f);
                    gmePointDot.transform.Rotate(0, 0, 45);
                    gmePointDot.transform.GetComponent<Image>().color = labObjCurve.curves[n].colFront;
                    gmePointDot.GetComponent<RectTransform>().anchoredPosition = new Vector3(fX, fY);
                    gmePointDot.transform.localPosition
                        = new Vector3(gmePointDot.transform.localPosition.x, gmePointDot.transform.localPosition.y, 0);
                }
                // 二个点都在显示范围外的同一侧就不画
                if (((fX0 < -width / 2f) && (fX < -width / 2f))
                    || ((fX0 > width / 2f) && (fX > width / 2f))
                    || ((fY0 < -height / 2f) && (fY < -height / 2f))
                    || ((fY0 > height / 2f) && (fY > height / 2f)))
                {
                    // When both points lie past the same edge, the previous point still moves to
                    // the current one, so the next segment starts from here.
                    fX0 = fX;
                    fY0 = fY;
                    continue;
                }
                // From the second sample on, each segment joins the previous point to the current
                // one. Previous (10, 20) and current (40, 60) give length 50, placed at (25, 40).
                if (k > 0)
                {
                    // 画基线
                    if (labObjCurve.curves[n].strDrawType.Contains("BL"))
                    {
                        GameObject gmePointLine = Instantiate(gmePanelBaseLine);
                        gmePointLine.SetActive(true);
                        gmePointLine.name = "BaseLine_" + labObjCurve.curves[n].strShowName + "_" + k;
                        gmePointLine.transform.SetParent(gmePanelBody.transform);
                        gmePointLine.transform.localScale = new Vector3(1f, 1f, 1);
                        float aa = fX - fX0;
                        float bb = fY - fY0;
                        float length = Mathf.Sqrt(aa * aa + bb * bb);
                        float rad = Math3D.XYToRad(aa, bb);
                        gmePointLine.transform.localRotation = Quaternion.identity;
                        gmePointLine.transform.Rotate(0, 0, rad * Mathf.Rad2Deg);
                        gmePointLine.transform.GetComponent<Image>().color = labObjCurve.curves[n].colFront;
                        gmePointLine.GetComponent<RectTransform>().sizeDelta = new Vector2(length, 1.3f);
                        gmePointLine.GetComponent<RectTransform>().anchoredPosition
                            = new Vector3((fX + fX0) * 0.5f, (fY + fY0) * 0.5f);
                        gmePointLine.transform.localPosition
                            = new Vector3(gmePointLine.transform.localPosition.x, gmePointLine.transform.localPosition.y, 0);
                    }
                    fX0 = fX;
                    fY0 = fY;
                }
            }
        }
    }

    // 重新计算曲线列表在图表中的排列与显示
    void ReFreshCurveList()
    {
        // Rebuilds the curve toggles from labObjCurve.curves, one per curve in curve order, laid
        // out according to strShowWhere. Any other strShowWhere value leaves no toggles after the
        // delete loop.
        int i;
        // 清除,方便重新创建
        for (i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("Toggle_"))
            {
                GameObject.DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }
        // RightDown: toggles are created hidden at x 4 and stacked downward 15 units apart from
        // -10 (-10, -25, -40, ...).
        if (labObjCurve.strShowWhere == "RightDown")
        {
            for (i = 0; i < labObjCurve.curves.Count; i++)
            {
                // Clones are parented to the template's parent, the body, and copy its scale and
                // rotation.
                GameObject gmeBar = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gmeBar.SetActive(false);
                gmeBar.name = "Toggle_" + labObjCurve.curves[i].strShowName;
                gmeBar.transform.SetParent(gmeToggleIsShow.transform.parent);
                gmeBar.transform.localScale = gmeToggleIsShow.transform.localScale;
                gmeBar.GetComponent<RectTransform>().anchoredPosition = new Vector2(4f, -10 - 15 * i);
                Lab3D.GetChildGameObjectByName(gmeBar, "Label").GetComponent<Text>().text
                    = labObjCurve.curves[i].strShowName;
                Lab3D.GetChildGameObjectByName(gmeBar, "Label").GetComponent<Text>().color
                    = labObjCurve.curves[i].colFront;
                gmeBar.GetComponent<Toggle>().isOn
                    = labObjCurve.curves[i].isShow;
            }
        }
        else if (labObjCurve.strShowWhere == "Default")
        {
            // Default: visible toggles are placed at (4, 0) first, then moved in a second pass
            // once the widest label is known.
            float maxwidth = 0;
            for (i = 0; i < labObjCurve.curves.Count; i++)
            {
                GameObject gmeBar = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gmeBar.SetActive(true);
                gmeBar.name = "Toggle_" + labObjCurve.curves[i].strShowName;
                gmeBar.transform.SetParent(gmeToggleIsShow.transform.parent);
                gmeBar.transform.localScale = gmeToggleIsShow.transform.localScale;
                gmeBar.GetComponent<RectTransform>().anchoredPosition = new Vector2(4f, 0f);
                Lab3D.GetChildGameObjectByName(gmeBar, "Label").GetComponent<Text>().text
                    = labObjCurve.curves[i].strShowName;
                Lab3D.GetChildGameObjectByName(gmeBar, "Label").GetComponent<Text>().color
                    = labObjCurve.curves[i].colFront;
                gmeBar.GetComponent<Toggle>().isOn
                    = labObjCurve.curves[i].isShow;
                // The label's preferredWidth sets the column position shared by all toggles.
                float width = Lab3D.GetChildGameObjectByName(gmeBar, "Label").GetComponent<Text>().preferredWidth;
                if (width > maxwidth)
                {
                    maxwidth = width;
                }
            }
            // 在面板的右上角,有几条就排几排
            int m = 0;
            // The second pass walks the body's children, so m numbers the toggles in sibling
            // order, which is creation order. x = oldWidth - maxwidth * 0.72 - 18, so oldWidth 400
            // and maxwidth 100 give 310.
            for (int n = 0; n < gmePanelBody.transform.childCount; n++)
            {
                if (gmePanelBody.transform.GetChild(n).gameObject.name.StartsWith("Toggle_"))
                {
                    gmePanelBody.transform.GetChild(n).gameObject.GetComponent<RectTransform>().anchoredPosition
                        = new Vector2(oldWidth - maxwidth * 0.6f * 1.2f - 18f, -10 - 15 * m);
                    gmePanelBody.transform.GetChild(n).gameObject.GetComponent<RectTransform>().localPosition
                        = new Vector3(gmePanelBody.transform.GetChild(n).gameObject.GetComponent<RectTransform>().localPosition.x,
                            gmePanelBody.transform.GetChild(n).gameObject.GetComponent<RectTransform>().localPosition.y, 0);
                    m++;
                }
            }
        }
        else if (labObjCurve.strShowWhere == "RightUp")
        {
            // RightUp: hidden toggles at x 4 are stacked upward from -oldHeight + 10. With
            // oldHeight 300 the rows sit at -290, -275, -260.
            for (i = 0; i < labObjCurve.curves.Count; i++)
            {
                GameObject gmeBar = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gmeBar.SetActive(false);
                gmeBar.name = "Toggle_" + labObjCurve.curves[i].strShowName;
                gmeBar.transform.SetParent(gmeToggleIsShow.transform.parent);
                gmeBar.transform.localScale = gmeToggleIsShow.transform.localScale;
                gmeBar.GetComponent<RectTransform>().anchoredPosition = new Vector2(4f, (-oldHeight + 10f + 15 * i));
                Lab3D.GetChildGameObjectByName(gmeBar, "Label").GetComponent<Text>().text
                    = labObjCurve.curves[i].strShowName;
                Lab3D.GetChildGameObjectByName(gmeBar, "Label").GetComponent<Text>().color
                    = labObjCurve.curves[i].colFront;
                gmeBar.GetComponent<Toggle>().isOn
                    = labObjCurve.curves[i].isShow;
            }
        }
        else if (labObjCurve.strShowWhere == "KeepList")
        {
            // KeepList: uses the same x position as Default, but the toggles are hidden and
            // stacked upward from the bottom.
            float maxwidth = 0;
            for (i = 0; i < labObjCurve.curves.Count; i++)
            {
                GameObject gmeBar = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gmeBar.SetActive(false);
                gmeBar.name = "Toggle_" + labObjCurve.curves[i].strShowName;
                gmeBar.transform.SetParent(gmeToggleIsShow.transform.parent);
                gmeBar.transform.localScale = gmeToggleIsShow.transform.localScale;
                gmeBar.GetComponent<RectTransform>().anchoredPosition = new Vector2(4f, 0f);
                Lab3D.GetChildGameObjectByName(gmeBar, "Label").GetComponent<Text>().text
                    = labObjCurve.curves[i].strShowName;
                Lab3D.GetChildGameObjectByName(gmeBar, "Label").GetComponent<Text>().color
                    = labObjCurve.curves[i].colFront;
                gmeBar.GetComponent<Toggle>().isOn
                    = labObjCurve.curves[i].isShow;
                float width = Lab3D.GetChildGameObjectByName(gmeBar, "Label").GetComponent<Text>().preferredWidth;
                if (width > maxwidth)
                {
                    maxwidth = width;
                }
            }
            // 在面板的右下角,有几条就排几排
            int m = 0;
            for (int n = 0; n < gmePanelBody.transform.childCount; n++)
            {
                if (gmePanelBody.transform.GetChild(n).gameObject.name.StartsWith("Toggle_"))
                {
                    gmePanelBody.transform.GetChild(n).gameObject.GetComponent<RectTransform>().anchoredPosition
                        = new Vector2(oldWidth - maxwidth * 0.6f * 1.2f - 18f,
                                                  (-oldHeight + 10f + 15 * m));
                    gmePanelBody.transform.GetChild(n).gameObject.GetComponent<RectTransform>().localPosition
                        = new Vector3(gmePanelBody.transform.GetChild(n).gameObject.GetComponent<RectTransform>().localPosition.x,
                            gmePanelBody.transform.GetChild(n).gameObject.GetComponent<RectTransform>().localPosition.y, 0);
                    // Child index 1 of each toggle is shrunk to 0.6 and given font size 28. This
                    // expects the toggle's second child to have a Text component.
                    gmePanelBody.transform.GetChild(n).gameObject.transform.GetChild(1).localScale = new Vector3(0.6f, 0.6f, 0.6f);
                    gmePanelBody.transform.GetChild(n).gameObject.transform.GetChild(1).GetComponent<Text>().fontSize = 28;
                    m++;
                }
            }
        }
    }

    // 重新计算网格线
    void ReFreshGrid()
    {
        // Clears and redraws axis colours, grid lines, tick markers and tick labels, using
        // oldWidth/oldHeight as the plot size. Horizontal lines and Y labels are built first, then
        // vertical lines and X labels.
        GameObject gmeSubLine;
        GameObject gmeSubText;
        float width, height;
        bool isFirst;
        int k, p;
        // 面板底色
        gmePanelBody.GetComponent<Image>().color = new Color(0f, 0f, 0f, 0.29411766f);
        this.gameObject.GetComponent<Image>().color = new Color(0f, 0f, 0f, 0.14117648f);
        // X轴
        gmePanelX.GetComponent<Image>().color = labObjCurve.colFront;
        gmePanelXCross.GetComponent<Image>().color = labObjCurve.colFront;
        gmePixelScaleX.GetComponent<Image>().color = labObjCurve.colFront;
        textX.color = labObjCurve.colFront;
        textX.text = labObjCurve.strX;
        // Y轴
        gmePanelY.GetComponent<Image>().color = labObjCurve.colFront;
        gmePanelYCross.GetComponent<Image>().color = labObjCurve.colFront;
        gmePixelScaleY.GetComponent<Image>().color = labObjCurve.colFront;
        textY.color = labObjCurve.colFront;
        textY.text = labObjCurve.strY;
        // The two scale handles sit one step from the center along each axis, which is why the
        // step-1 tick markers are skipped below.
        gmePixelScaleX.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX + labObjCurve.fScalePixelX, centerY);
        gmePixelScaleY.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX, centerY + labObjCurve.fScalePixelY);

        //--------------------
        // 清除原有的横线和画点
        for (int i = 0; i < gmePanelX.transform.childCount; i++)
        {
            // Lines and markers live under gmePanelX/gmePanelY, and labels under the parents of
            // textYNumber/textXNumber. Each group is deleted from the parent it was created under.
            if (gmePanelX.transform.GetChild(i).gameObject.name.StartsWith("ImagePanelXSubLine_")
                || gmePanelX.transform.GetChild(i).gameObject.name.StartsWith("PixelScaleX_"))
            {
                GameObject.DestroyImmediate(gmePanelX.transform.GetChild(i).gameObject);
                i--;
            }
        }
        // 清除原有的Y轴标签文字
        for (int i = 0; i < gmePanelY.transform.childCount; i++)
        {
            if (gmePanelY.transform.GetChild(i).gameObject.name.StartsWith("ImagePanelYText_"))
            {
                GameObject.DestroyImmediate(gmePanelY.transform.GetChild(i).gameObject);
                i--;
            }
        }
        // 清除原有的竖线和画点
        for (int i = 0; i < gmePanelY.transform.childCount; i++)
        {
            if (gmePanelY.transform.GetChild(i).gameObject.name.StartsWith("ImagePanelYSubLine_")
                || gmePanelY.transform.GetChild(i).gameObject.name.StartsWith("PixelScaleY_"))
            {
                GameObject.DestroyImmediate(gmePanelY.transform.GetChild(i).gameObject);
                i--;
            }
        }
        // 清除原有的X轴标签文字
        for (int i = 0; i < gmePanelX.transform.childCount; i++)
        {
            if (gmePanelX.transform.GetChild(i).gameObject.name.StartsWith("ImagePanelXText_"))
            {
                GameObject.DestroyImmediate(gmePanelX.transform.GetChild(i).gameObject);
                i--;
            }
        }
        // The stored size is used so the grid matches the size Update last recorded.
        width = oldWidth;
        height = oldHeight;

        //--------------------
        // 重新绘制横线和Y轴标签文字
        k = (int)((-centerY - height / 2f) / labObjCurve.fScalePixelY);
        // k starts at the first step inside the bottom edge, with the int cast rounding toward
        // zero. With height 300, centerY 0 and fScalePixelY 50, k runs from (int)(-150 / 50) = -3
        // up to 3, giving seven rows labelled k * fScaleY.
        isFirst = true;
        // The loop only ends if fScalePixelY is positive; the drag handlers keep it at 10 or more.
        while (height / 2f + centerY + labObjCurve.fScalePixelY * k <= height)
        {
            // 第一条线下面的副网格线
            if (isFirst)
            {
                isFirst = false;
                // Nine sub-lines at tenths of a step fill the part below the first row.
                if (labObjCurve.isShowSubGrid)
                {
                    for (int l = 1; l <= 9; l++)
                    {
                        gmeSubLine = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        gmeSubLine.name = "ImagePanelXSubLine_" + k;
                        gmeSubLine.SetActive(true);
                        gmeSubLine.transform.SetParent(gmePanelXSub.transform.parent);
                        gmeSubLine.transform.localScale = new Vector3(1, 0.3f, 1);
                        gmeSubLine.transform.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        // Line y is relative to gmePanelX, which Update keeps at y = centerY, so
                        // only the step offset is needed.
                        gmeSubLine.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * k - labObjCurve.fScalePixelY / 10f * l);
                        gmeSubLine.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 1);
                        gmeSubLine.transform.localPosition = new Vector3(gmeSubLine.transform.localPosition.x, gmeSubLine.transform.localPosition.y, 0);
                    }
                }
            }
            // Row 0 lies on the X axis panel itself, so it gets no main line. Only its sub-lines
            // above are drawn when enabled.
            if (k == 0)
            {
                // X轴上只画副网格线
                if (labObjCurve.isShowSubGrid)
                {
                    for (int n = 1; n <= 9; n++)
                    {
                        gmeSubLine = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        gmeSubLine.name = "ImagePanelXSubLine_" + k;
                        gmeSubLine.SetActive(true);
                        gmeSubLine.transform.SetParent(gmePanelXSub.transform.parent);
                        gmeSubLine.transform.localScale = new Vector3(1, 0.3f, 1);
                        gmeSubLine.transform.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gmeSubLine.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * k + labObjCurve.fScalePixelY / 10f * n);
                        gmeSubLine.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 1);
                        gmeSubLine.transform.localPosition = new Vector3(gmeSubLine.transform.localPosition.x, gmeSubLine.transform.localPosition.y, 0);
                    }
                }
            }
            else if (labObjCurve.isShowGrid)
            {
                // 主网格线
                gmeSubLine = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                // Main lines span the full width with alpha 0.25, and sub-lines use alpha 0.125 at
                // 0.3 thickness. With the grid off these rows get no sub-lines, even if
                // isShowSubGrid is set.
                gmeSubLine.name = "ImagePanelXSubLine_" + k;
                gmeSubLine.SetActive(true);
                gmeSubLine.transform.SetParent(gmePanelXSub.transform.parent);
                gmeSubLine.transform.localScale = new Vector3(1, 1, 1);
                gmeSubLine.transform.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.25f);
                gmeSubLine.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * k);
                gmeSubLine.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 1);
                gmeSubLine.transform.localPosition = new Vector3(gmeSubLine.transform.localPosition.x, gmeSubLine.transform.localPosition.y, 0);
                // 副网格线
                if (labObjCurve.isShowSubGrid)
                {
                    for (int m = 1; m <= 9; m++)
                    {
                        gmeSubLine = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        gmeSubLine.name = "ImagePanelXSubLine_" + k;
                        gmeSubLine.SetActive(true);
                        gmeSubLine.transform.SetParent(gmePanelXSub.transform.parent);
                        gmeSubLine.transform.localScale = new Vector3(1, 0.3f, 1);
                        gmeSubLine.transform.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gmeSubLine.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * k + labObjCurve.fScalePixelY / 10f * m);
                        gmeSubLine.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 1);
                        gmeSubLine.transform.localPosition = new Vector3(gmeSubLine.transform.localPosition.x, gmeSubLine.transform.localPosition.y, 0);
                    }
                }
            }
            else if (k != 1)
            {
                // 不显示网格时在Y轴上画点
                gmeSubLine = Instantiate(gmePanelXSubDot, Vector3.zero, gmePanelXSub.transform.rotation);
                // Row 1 is skipped because gmePixelScaleY already sits there.
                gmeSubLine.name = "PixelScaleX_" + k;
                gmeSubLine.SetActive(true);
                gmeSubLine.transform.SetParent(gmePanelXSub.transform.parent);
                gmeSubLine.transform.localScale = new Vector3(1, 1, 1);
                gmeSubLine.transform.GetComponent<Image>().color = labObjCurve.colFront;
                // The marker x includes centerX + 1 because gmePanelX is moved only vertically.
                gmeSubLine.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX + 1, labObjCurve.fScalePixelY * k);
                gmeSubLine.transform.localPosition = new Vector3(gmeSubLine.transform.localPosition.x, gmeSubLine.transform.localPosition.y, 0);
            }
            // Y轴标签文字
            gmeSubText = Instantiate(textYNumber.gameObject, Vector3.zero, gmePanelXSub.transform.rotation);
            gmeSubText.SetActive(true);
            // 设置名称
            gmeSubText.name = "ImagePanelYText_" + k;
            gmeSubText.transform.SetParent(textYNumber.transform.parent);
            // 设置大小和形状
            gmeSubText.transform.localScale = new Vector3(0.5f, 0.5f, 1);
            // 设置在图形中的位置
            gmeSubText.GetComponent<RectTransform>().anchoredPosition = new Vector2(-4, -height / 2f - 9f + centerY + labObjCurve.fScalePixelY * k);
            gmeSubText.transform.GetComponent<Text>().color = labObjCurve.colFront;
            // 设置文字
            gmeSubText.GetComponent<Text>().text = (k * labObjCurve.fScaleY).ToString();
            gmeSubText.transform.localPosition = new Vector3(gmeSubText.transform.localPosition.x, gmeSubText.transform.localPosition.y, 0);
            k++;
        }

        //--------------------
        // 重新绘制竖线和X轴标签文字
        p = (int)((-centerX - width / 2f) / labObjCurve.fScalePixelX);
        // Mirrors the horizontal pass. With width 400, centerX -81 and fScalePixelX 50, p starts
        // at (int)(-119 / 50) = -2 and runs while 119 + 50p <= 400, which is up to p = 5.
        isFirst = true;
        while (width / 2f + centerX + labObjCurve.fScalePixelX * p <= width)
        {
            // 第一条线左边的副网格线
            if (isFirst)
            {
                isFirst = false;
                if (labObjCurve.isShowSubGrid)
                {
                    for (int q = 1; q <= 9; q++)
                    {
                        gmeSubLine = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                        gmeSubLine.name = "ImagePanelYSubLine_" + p;
                        gmeSubLine.SetActive(true);
                        gmeSubLine.transform.SetParent(gmePanelYSub.transform.parent);
                        gmeSubLine.transform.localScale = new Vector3(0.3f, 1, 1);
                        gmeSubLine.transform.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gmeSubLine.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * p - labObjCurve.fScalePixelX / 10f * q, 0);
                        gmeSubLine.GetComponent<RectTransform>().sizeDelta = new Vector2(1, height);
                    }
                }
            }
            // Column 0 is the Y axis panel itself; only its sub-lines to the right are drawn.
            if (p == 0)
            {
                // Y轴上只画副网格线
                if (labObjCurve.isShowSubGrid)
                {
                    for (int s = 1; s <= 9; s++)
                    {
                        gmeSubLine = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                        gmeSubLine.name = "ImagePanelYSubLine_" + p;
                        gmeSubLine.SetActive(true);
                        gmeSubLine.transform.SetParent(gmePanelYSub.transform.parent);
                        gmeSubLine.transform.localScale = new Vector3(0.3f, 1, 1);
                        gmeSubLine.transform.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gmeSubLine.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * p + labObjCurve.fScalePixelX / 10f * s, 0);
                        gmeSubLine.GetComponent<RectTransform>().sizeDelta = new Vector2(1, height);
                        gmeSubLine.transform.localPosition = new Vector3(gmeSubLine.transform.localPosition.x, gmeSubLine.transform.localPosition.y, 0);
                    }
                }
            }
            else if (labObjCurve.isShowGrid)
            {
                // 主网格线
                gmeSubLine = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                gmeSubLine.name = "ImagePanelYSubLine_" + p;
                gmeSubLine.SetActive(true);
                gmeSubLine.transform.SetParent(gmePanelYSub.transform.parent);
                gmeSubLine.transform.localScale = new Vector3(1, 1, 1);
                gmeSubLine.transform.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.25f);
                gmeSubLine.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * p, 0);
                gmeSubLine.GetComponent<RectTransform>().sizeDelta = new Vector2(1, height);
                gmeSubLine.transform.localPosition = new Vector3(gmeSubLine.transform.localPosition.x, gmeSubLine.transform.localPosition.y, 0);
                // 副网格线
                if (labObjCurve.isShowSubGrid)
                {
                    for (int r = 1; r <= 9; r++)
                    {
                        gmeSubLine = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                        gmeSubLine.name = "ImagePanelYSubLine_" + p;
                        gmeSubLine.SetActive(true);
                        gmeSubLine.transform.SetParent(gmePanelYSub.transform.parent);
                        gmeSubLine.transform.localScale = new Vector3(0.3f, 1, 1);
                        gmeSubLine.transform.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gmeSubLine.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * p + labObjCurve.fScalePixelX / 10f * r, 0);
                        gmeSubLine.GetComponent<RectTransform>().sizeDelta = new Vector2(1, height);
                        gmeSubLine.transform.localPosition = new Vector3(gmeSubLine.transform.localPosition.x, gmeSubLine.transform.localPosition.y, 0);
                    }
                }
            }
            else if (p != 1)
            {
                // 不显示网格时在X轴上画点
                gmeSubLine = Instantiate(gmePanelYSubDot, Vector3.zero, gmePanelYSub.transform.rotation);
                // Column 1 is skipped because gmePixelScaleX already sits there. The marker y
                // includes centerY + 1 because gmePanelY is moved only horizontally.
                gmeSubLine.name = "PixelScaleY_" + p;
                gmeSubLine.SetActive(true);
                gmeSubLine.transform.SetParent(gmePanelYSub.transform.parent);
                gmeSubLine.transform.localScale = new Vector3(1, 1, 1);
                gmeSubLine.transform.GetComponent<Image>().color = labObjCurve.colFront;
                gmeSubLine.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * p, centerY + 1);
                gmeSubLine.transform.localPosition = new Vector3(gmeSubLine.transform.localPosition.x, gmeSubLine.transform.localPosition.y, 0);
            }
            // X轴标签文字,原点处不显示
            if (p != 0)
            {
                // No X label at p = 0, because the Y label of row 0 already shows zero at the
                // origin.
                gmeSubText = Instantiate(textXNumber.gameObject, Vector3.zero, gmePanelYSub.transform.rotation);
                gmeSubText.SetActive(true);
                // 设置名称
                gmeSubText.name = "ImagePanelXText_" + p;
                gmeSubText.transform.SetParent(textXNumber.transform.parent);
                // 设置大小和形状
                gmeSubText.transform.localScale = new Vector3(0.5f, 0.5f, 1);
                // 设置在图形中的位置
                gmeSubText.GetComponent<RectTransform>().anchoredPosition = new Vector2(-width / 2f + centerX + labObjCurve.fScalePixelX * p, -4);
                gmeSubText.transform.GetComponent<Text>().color = labObjCurve.colFront;
                // 设置文字
                gmeSubText.GetComponent<Text>().text = (p * labObjCurve.fScaleX).ToString();
                gmeSubText.transform.localPosition = new Vector3(gmeSubText.transform.localPosition.x, gmeSubText.transform.localPosition.y, 0);
            }
            p++;
        }
    }

    // 从实验物体列表中移除
    void OnDestroy()
    {
        // Pairs with the Add in Awake, so a destroyed chart leaves no entry in the shared list.
        Lab3D.labObjs.Remove(labObjCurve);
    }

    // 开始记录数据
    public void OnButtonRecordClick()
    {
        // 正在记录
        if (labObjCurve.iRecordState == 1)
        {
            // Pressing record while already recording changes nothing, not even the buttons.
            return;
        }
        // Settings and record stay locked while recording or paused; stop re-enables them.
        gmeButtonSetting.GetComponent<Button>().interactable = false;
        gmeButtonRecord.GetComponent<Button>().interactable = false;
        gmeButtonPause.GetComponent<Button>().interactable = true;
        gmeButtonStop.GetComponent<Button>().interactable = true;
        // 则开始记录数据
        if (labObjCurve.iRecordState == 0)
        {
            //  清空原先数据
            for (int n = 0; n < labObjCurve.curves.Count; n++)
            {
                // Only time-sourced curves lose their samples; table data is kept.
                if (labObjCurve.curves[n].strDataSourceType == "时间")
                {
                    labObjCurve.curves[n].curveDatas.Clear();
                }
            }
            // Redrawing with the emptied lists removes the old segments and markers from the body.
            ReFreshCurveBL();
            labObjCurve.iRecordState = 1;
            // Time.time marks the start, and fRecordTime is 0 here. Update later measures elapsed
            // time against Lab3D.fTimeUpdate.
            fStartRecordTime = Time.time;
            fRecordTime = Time.time - fStartRecordTime;
        }
        // 则继续记录数据
        else if (labObjCurve.iRecordState == 2)
        {
            labObjCurve.iRecordState = 1;
            // Resuming pushes the start later by the paused span. Paused at 10 s and resumed at 13
            // s adds 3 s, so elapsed time carries on from where it stopped.
            fStartRecordTime += (Time.time - fPauseRecordTime);
        }
    }

    // 暂停或继续读数据
    public void OnButtonPauseClick()
    {
        // The button states are set the same way from any state. In state 0 nothing else changes.
        gmeButtonRecord.GetComponent<Button>().interactable = false;
        gmeButtonPause.GetComponent<Button>().interactable = true;
        gmeButtonStop.GetComponent<Button>().interactable = true;
        // 正在记录,则需要暂停
        if (labObjCurve.iRecordState == 1)
        {
            // The label shows the next action: "继续" while paused, "暂停" while recording.
            textButtonPause.text = "继续";
            labObjCurve.iRecordState = 2;
            fPauseRecordTime = Time.time;
        }
        // 暂停了,则需要继续
        else if (labObjCurve.iRecordState == 2)
        {
            textButtonPause.text = "暂停";
            labObjCurve.iRecordState = 1;
            fStartRecordTime += (Time.time - fPauseRecordTime);
        }
    }

    // 停止记录数据
    public void OnButtonStopClick()
    {
        // Stop restores the idle buttons. Collected samples stay until a new recording starts or
        // the chart is cleared.
        gmeButtonSetting.GetComponent<Button>().interactable = true;
        gmeButtonRecord.GetComponent<Button>().interactable = true;
        gmeButtonPause.GetComponent<Button>().interactable = false;
        gmeButtonStop.GetComponent<Button>().interactable = false;
        if ((labObjCurve.iRecordState == 1) || (labObjCurve.iRecordState == 2))
        {
            labObjCurve.iRecordState = 0;
        }
    }

    // 清除记录数据
    public void OnButtonClearClick()
    {
        // 刷新曲线图表的显示
        int i = 0;
        // Same deletion as the for loops elsewhere, written as while loops: i-- followed by i++
        // re-checks the index that DestroyImmediate just filled.
        while (true)
        {
            if (i >= gmePanelBody.transform.childCount)
            {
                break;
            }
            else
            {
                if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("BaseLine_"))
                {
                    GameObject.DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                    i--;
                }
            }
            i++;
        }
        // 刷新曲线图表的显示
        i = 0;
        while (true)
        {
            if (i >= gmePanelBody.transform.childCount)
            {
                break;
            }
            else
            {
                if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("BaseDot_"))
                {
                    GameObject.DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                    i--;
                }
            }
            i++;
        }
        // 刷新图表列表数据
        for (i = 0; i < labObjCurve.curves.Count; i++)
        {
            // Unlike starting a new recording, this clears every curve, table curves included.
            // Their "Dot_" markers stay on screen until ReFreshCurveTable runs.
            labObjCurve.curves[i].curveDatas.Clear();
        }
    }

    // 打开设置界面
    public void OnButtonSettingClick()
    {
        // 输入面板类型创建,并初始化大小与形状
        GameObject gmePanelParent = GameObject.Find("Canvas90");

        // 设置界面已经存在时就不再创建
        if (Lab3D.GetChildGameObjectStartsWith(gmePanelParent, "PanelCurveObjectSetting") != null)
        {
            // Only one settings panel can exist under Canvas90; clicking again while it is open
            // does nothing.
            return;
        }

        // The prefab is loaded by name from a Resources folder and parented under Canvas90.
        GameObject gmePanelBar = GameObject.Instantiate(
            Resources.Load("PanelCurveObjectSetting"), Vector3.zero, Quaternion.identity) as GameObject;
        gmePanelBar.name = "PanelCurveObjectSetting";
        gmePanelBar.transform.SetParent(gmePanelParent.transform);
        // Scaled by PanelFormScaleBase / PanelFormScale on every axis, so 1 / 2 gives 0.5.
        gmePanelBar.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale,
            Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
        // Screen.width / 2 is integer division, so an odd width such as 1921 places it at 960.
        gmePanelBar.transform.position = new Vector3(Screen.width / 2, Screen.height / 2, 0);
        // The settings panel receives this chart's data object and GameObject, so its edits act on
        // the same LabObjectCurve this chart draws from.
        gmePanelBar.GetComponent<_PanelCurveObjectSetting_S>().labObjCurve = labObjCurve;
        gmePanelBar.GetComponent<_PanelCurveObjectSetting_S>().gmePanelCurveObject = this.gameObject;
    }

    // 重设置画显示部分
    public void OnButtonRefreshClick()
    {
        // Grid first, so axes and labels match the current scales, then toggles, table dots and
        // time curves.
        ReFreshGrid();
        ReFreshCurveList();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }

    //--------------------
    // 将图表中所有图像的Z轴设置为0
    public void SetZZero()
    {
        // 已经设置过了就不再设置
        if (gmePanelBody.transform.GetChild(0).GetChild(gmePanelBody.transform.GetChild(0).childCount - 1).transform.localPosition.z == 0)
        {
            // The z of the last child of the body's first child acts as the check: if it is
            // already 0, nothing changes. Needs the body to have at least two children and the
            // first of them to have at least one child.
            return;
        }
        // 将主体面板中的所有图像的Z轴设置为0
        for (int n = 0; n < gmePanelBody.transform.childCount; n++)
        {
            // Flattens every direct child of the body, then the children of the body's first two
            // children.
            gmePanelBody.transform.GetChild(n).transform.localPosition
            = new Vector3(gmePanelBody.transform.GetChild(n).transform.localPosition.x,
                gmePanelBody.transform.GetChild(n).transform.localPosition.y,
                0);
        }
        // 将列表中的所有图像的Z轴设置为0
        for (int j = 0; j < gmePanelBody.transform.GetChild(0).childCount; j++)
        {
            gmePanelBody.transform.GetChild(0).GetChild(j).transform.localPosition
            = new Vector3(gmePanelBody.transform.GetChild(0).GetChild(j).transform.localPosition.x,
                gmePanelBody.transform.GetChild(0).GetChild(j).transform.localPosition.y, 0);
        }
        // 将Panel中的所有图像的Z轴设置为0
        for (int j = 0; j < gmePanelBody.transform.GetChild(1).childCount; j++)
        {
            gmePanelBody.transform.GetChild(1).GetChild(j).transform.localPosition
            = new Vector3(gmePanelBody.transform.GetChild(1).GetChild(j).transform.localPosition.x,
                gmePanelBody.transform.GetChild(1).GetChild(j).transform.localPosition.y, 0);
        }
    }
}
