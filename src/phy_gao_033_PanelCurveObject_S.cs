/*
 * Draws a pannable, zoomable graph panel for the curves held in a LabObjectCurve, which Awake
 * registers in Lab3D.labObjs and OnDestroy removes again. Start restores the stored position and
 * draws every layer through OnButtonRefreshClick. While iRecordState is 1, Update samples each
 * "取样" curve, appends one CurveData per curve and draws only the newest segment. Panning, scaling,
 * resizing and toggles rebuild layers through ReFreshGrid, ReFreshCurveList, ReFreshCurveTable and
 * ReFreshCurveBL. Drawn items are clones of inactive templates, tagged by name prefixes such as
 * "curvePoint", "curveLine", "fitPoint", "fitLine", "curveCurrent" and "Grid…", so each rebuild
 * can find and destroy its own earlier clones. The record, pause and stop buttons move
 * iRecordState between 0 (idle), 1 (recording) and 2 (paused).
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class phy_gao_033_PanelCurveObject_S : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, not in Awake, so it holds whichever panel ran Start most recently.
    /// </summary>
    public static phy_gao_033_PanelCurveObject_S instance;

    /// <summary>
    /// gmePanelBody is the plotting area. Its rect size drives the grid and the clipping, and its
    /// children hold the drawn points, lines and curve toggles. Update moves gmePanelX to height
    /// centerY and gmePanelY to x position centerX every frame.
    /// </summary>
    public GameObject gmePanelBody, gmePanelX, gmePanelY, gmePanelXCross, gmePanelYCross;

    /// <summary>
    /// Templates for grid lines and axis tick dots. CreateGridLine and the tick code parent each
    /// clone to the template's parent, not to the template itself.
    /// </summary>
    public GameObject gmePanelXSub, gmePanelYSub, gmePanelXSubDot, gmePanelYSubDot;

    /// <summary>
    /// textXNumber and textYNumber are cloned once per grid step for the axis numbers. textX and
    /// textY show the axis titles strX and strY.
    /// </summary>
    public Text textX, textY, textXNumber, textYNumber;

    /// <summary>
    /// Scale handles that ReFreshGrid places one grid step (fScalePixelX or fScalePixelY pixels)
    /// from the origin along each axis. Dragging them changes that step.
    /// </summary>
    public GameObject gmePixelScaleX, gmePixelScaleY;

    public GameObject gmeToggleIsShow;

    /// <summary>
    /// Template for segments and fit lines. Each clone is sized to a 1.3-pixel-thick bar and
    /// rotated into place.
    /// </summary>
    public GameObject gmePanelBaseLine;
    public GameObject gmePanelBaseDot;

    public GameObject gmeButtonRecord, gmeButtonPause;
    public Text textButtonPause;
    public GameObject gmeButtonStop;
    public GameObject gmeButtonSetting;

    /// <summary>
    /// Pixel offset of the data origin (0,0) inside the panel. Every data-to-pixel conversion adds
    /// it, and it is copied into labObjCurve.fCenterX/fCenterY on drag and resize.
    /// </summary>
    public float centerX, centerY;
    //向鼠标移动的值
    public float relativeX, relativeY;
    //PixelScale原值
    private float fOldScalePixelX, fOldScalePixelY;
    //两次更新间的宽和高
    private float oldWidth, oldHeight;

    public LabObjectCurve labObjCurve;

    //录制间隔时间
    private float fStepTimeForRecord;
    //两次更新间的时间
    private float fOldTime;
    //Record记录的时间
    private float fRecordTime;
    //Record开始的时间
    private float fStartRecordTime;
    //Record暂停的时间
    private float fPauseRecordTime;
    //是否有勾选框被改变
    private bool isToggleChanged;
    //是否正在拉伸
    private bool isDraging;
	/// <summary>
	/// Runs before Start. It captures the panel's position and size into a new data object and
	/// registers that object. Start writes the stored anchoredPosition back, so a position placed
	/// into labObjCurve between the two calls wins.
	/// </summary>
	void Awake()
    {
        labObjCurve = new LabObjectCurve();

        // Renames the GameObject first, so the name copied into labObjCurve.name below is this new
        // name.
        this.name = "034_PanelCurveObject_S";

        labObjCurve.anchoredPosition = this.GetComponent<RectTransform>().anchoredPosition;

        labObjCurve.fWidth = this.GetComponent<RectTransform>().rect.width;
        labObjCurve.fHeight = this.GetComponent<RectTransform>().rect.height;

        Lab3D.labObjs.Add(labObjCurve);

        labObjCurve.gmeObj = this.gameObject;
        labObjCurve.name = this.gameObject.name;
       

    }
    // Use this for initialization
    public void Start()
    {
        // Every panel starts idle here, whatever record state labObjCurve held before.
        instance = this;

        labObjCurve.iRecordState = 0;

        //还原位置
        this.gameObject.GetComponent<RectTransform>().anchoredPosition = labObjCurve.anchoredPosition;

        (labObjCurve.gmeObj).name = labObjCurve.name;

        // The body size is cached before the first refresh because ReFreshGrid and
        // ReFreshCurveList read oldWidth/oldHeight as the current size. Caching it also keeps
        // Update's size check from redrawing everything again on the first frame.
        oldWidth = this.gmePanelBody.GetComponent<RectTransform>().rect.width;

        oldHeight = this.gmePanelBody.GetComponent<RectTransform>().rect.height;

        OnButtonRefreshClick();
    }

    //Update is called once per frame
    void Update()
    {
        //保存窗体位置
        labObjCurve.anchoredPosition = this.GetComponent<RectTransform>().anchoredPosition;

        //坐标轴跟随原点移动
        gmePanelX.GetComponent<RectTransform>().anchoredPosition
            = new Vector2(gmePanelX.GetComponent<RectTransform>().anchoredPosition.x, centerY);
        // Keeps the axis bars on the origin even when centerX/centerY change without a redraw.
        gmePanelY.GetComponent<RectTransform>().anchoredPosition
            = new Vector2(centerX, gmePanelY.GetComponent<RectTransform>().anchoredPosition.y);

        //录制中按间隔取样画点
        if (labObjCurve.iRecordState == 1 && Time.realtimeSinceStartup - fOldTime > fStepTimeForRecord)
        {
            // The sampling interval is measured in real time, so Time.timeScale does not affect
            // it. The stored time is Lab3D.fTimeUpdate minus fStartRecordTime, and pausing shifts
            // fStartRecordTime forward so pauses leave no gap.
            fOldTime = Time.realtimeSinceStartup;
            fRecordTime = Lab3D.fTimeUpdate - fStartRecordTime;

            for (int curIndex = 0; curIndex < labObjCurve.curves.Count; curIndex++)
            {
                // Only sampled curves grow here. "数值列表(中列)" curves keep the data they already hold
                // and are drawn by ReFreshCurveTable.
                if (labObjCurve.curves[curIndex].strDataSourceType != "取样")
                    continue;

                // One CurveData per sampled curve per tick, so all sampled curves share the same
                // time points.
                LabObjectCurve.Curve.CurveData curveData = new LabObjectCurve.Curve.CurveData();
                //横取样数据
                if (labObjCurve.curves[curIndex].strNameX == "时间")
                {
                    //驱取样时间
                    curveData.fDataX = fRecordTime;
                }
                else
                {
                    // An axis name that is not "时间" and that LabProgram.NameToIndex cannot resolve
                    // (returns -1) records 0 for that axis.
                    int i = LabProgram.NameToIndex(labObjCurve.curves[curIndex].strNameX);
                    if (i != -1)
                    {
                        // A value that is not a number, such as an empty one, records 0. Parsing
                        // uses the current culture, so a decimal comma depends on locale.
                        float.TryParse(LabProgram.BLs[i].strValue, out curveData.fDataX);
                    }
                    else
                    {
                        curveData.fDataX = 0;
                    }
                }

                //纵取样数据
                if (labObjCurve.curves[curIndex].strNameY == "时间")
                {
                    //驱取样时间
                    curveData.fDataY = fRecordTime;
                }
                else
                {
                    // Same lookup as for X: "时间" records the elapsed time, a resolved name parses
                    // LabProgram.BLs[i].strValue, and -1 records 0.
                    int i = LabProgram.NameToIndex(labObjCurve.curves[curIndex].strNameY);
                    if (i != -1)
                    {
                        float.TryParse(LabProgram.BLs[i].strValue, out curveData.fDataY);
                    }
                    else
                    {
                        curveData.fDataY = 0;
                    }
                }

                // fTime keeps the timestamp even when neither axis plots time.
                curveData.fTime = fRecordTime;

                // The point is appended before drawing, so count-2 and count-1 below are the
                // previous point and the new one.
                labObjCurve.curves[curIndex].curveDatas.Add(curveData);

                //第一个点
                if (labObjCurve.curves[curIndex].curveDatas.Count == 1)
                {
                    // Data to pixels: value × fScalePixel / fScale + center. For example fDataX 2,
                    // fScalePixelX 50, fScaleX 1 and centerX -100 give 2×50/1−100 = 0, the middle
                    // of the panel.
                    float pointX = labObjCurve.curves[curIndex].curveDatas[0].fDataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                    float pointY = labObjCurve.curves[curIndex].curveDatas[0].fDataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                    // The first sample has no segment, so only its dot is drawn, and without the
                    // bounds check that later points get.
                    if (labObjCurve.curves[curIndex].strDrawType.Contains("点") && labObjCurve.curves[curIndex].isShow)
                    {
                        GameObject goPoint = Instantiate(gmePanelBaseDot);
                        goPoint.SetActive(true);
                        // The "curvePoint" prefix lets ReFreshCurveBL and OnButtonClearClick find
                        // and delete this dot later.
                        goPoint.name = "curvePoint" + labObjCurve.curves[curIndex].strShowName + "_" + 0;
                        goPoint.transform.SetParent(gmePanelBody.transform);
                        goPoint.transform.localScale = new Vector3(1, 1, 1);
                        goPoint.transform.localRotation = Quaternion.identity;
                        goPoint.transform.Rotate(0, 0, 45);
                        goPoint.GetComponent<Image>().color = labObjCurve.curves[curIndex].colFront;
                        goPoint.GetComponent<RectTransform>().anchoredPosition = new Vector2(pointX, pointY);
                    }
                }

                int count = labObjCurve.curves[curIndex].curveDatas.Count;
                // A curve with a single point has no segment to draw yet.
                if (count <= 1)
                    continue;

                //从坐标数值计算转换为像素坐标，加上center为考虑移动
                float pointstartX = labObjCurve.curves[curIndex].curveDatas[count - 2].fDataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                float pointstartY = labObjCurve.curves[curIndex].curveDatas[count - 2].fDataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                float pointendX = labObjCurve.curves[curIndex].curveDatas[count - 1].fDataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                float pointendY = labObjCurve.curves[curIndex].curveDatas[count - 1].fDataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                // A segment is skipped only when both ends lie beyond the same edge. One that
                // crosses an edge is drawn at full length and reaches outside the panel. For
                // example, with width 400, ends at x -250 and -150 are still drawn.
                float maxWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
                float maxHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;

                //整段超出左界不绘制
                if (pointstartX < -maxWidth / 2 && pointendX < -maxWidth / 2)
                    continue;
                //整段超出右界不绘制
                if (pointstartX > maxWidth / 2 && pointendX > maxWidth / 2)
                    continue;
                //整段超出下界不绘制
                if (pointstartY < -maxHeight / 2 && pointendY < -maxHeight / 2)
                    continue;
                //整段超出上界不绘制
                if (pointstartY > maxHeight / 2 && pointendY > maxHeight / 2)
                    continue;

                //结束坐标
                if (labObjCurve.curves[curIndex].strDrawType.Contains("点") && labObjCurve.curves[curIndex].isShow)
                {
                    // The new point's dot is drawn only when its segment passed the bounds check
                    // above.
                    GameObject goPointEnd = Instantiate(gmePanelBaseDot);
                    //激活
                    goPointEnd.SetActive(true);
                    goPointEnd.name = "curvePoint" + labObjCurve.curves[curIndex].strShowName + "_" + 0;
                    goPointEnd.transform.SetParent(gmePanelBody.transform);
                    goPointEnd.transform.localScale = new Vector3(1, 1, 1);
                    goPointEnd.transform.localRotation = Quaternion.identity;
                    goPointEnd.transform.Rotate(0, 0, 45);
                    goPointEnd.GetComponent<Image>().color = labObjCurve.curves[curIndex].colFront;
                    goPointEnd.GetComponent<RectTransform>().anchoredPosition = new Vector2(pointendX, pointendY);
                }

                //绘制本段
                if (labObjCurve.curves[curIndex].strDrawType.Contains("线") && labObjCurve.curves[curIndex].isShow)
                {
                    GameObject goLine = Instantiate(gmePanelBaseLine);
                    goLine.SetActive(true);
                    goLine.name = "curveLine" + labObjCurve.curves[curIndex].strShowName + "_" + count;//判定是否自己生成的对象
                    goLine.transform.SetParent(gmePanelBody.transform);
                    goLine.transform.localScale = new Vector3(1, 1, 1);

                    // Length, angle and midpoint place a bar between the two points. For example,
                    // ends (0,0) and (30,40) give length 50, the angle from Math3D.XYToRad(30,40)
                    // in degrees, and a midpoint of (15,20). This centres the bar only if the
                    // template's pivot is its centre.
                    float longLength = Mathf.Sqrt((pointendX - pointstartX) * (pointendX - pointstartX) + (pointendY - pointstartY) * (pointendY - pointstartY));

                    float radValue = Math3D.XYToRad(pointendX - pointstartX, pointendY - pointstartY);

                    goLine.GetComponent<RectTransform>().sizeDelta = new Vector2(longLength, 1.3f);
                    goLine.transform.localRotation = Quaternion.identity;
                    goLine.transform.Rotate(0, 0, radValue * Mathf.Rad2Deg);
                    goLine.GetComponent<Image>().color = labObjCurve.curves[curIndex].colFront;
                    goLine.GetComponent<RectTransform>().anchoredPosition = new Vector2((pointendX + pointstartX) * 0.5f, (pointendY + pointstartY) * 0.5f);
                }
            }
        }

        //窗体大小改变时全部刷新
        if (oldWidth != gmePanelBody.GetComponent<RectTransform>().rect.width
            || oldHeight != gmePanelBody.GetComponent<RectTransform>().rect.height)
        {
            // The cached size is updated before redrawing because ReFreshGrid and ReFreshCurveList
            // read oldWidth/oldHeight.
            oldWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
            oldHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;

            // The stored size is the outer panel's rect, while the grid uses the body's rect.
            labObjCurve.fWidth = this.GetComponent<RectTransform>().rect.width;
            labObjCurve.fHeight = this.GetComponent<RectTransform>().rect.height;

            labObjCurve.fCenterX = centerX;
            labObjCurve.fCenterY = centerY;

            ReFreshGrid();
            ReFreshCurveList();
            ReFreshCurveTable();
            ReFreshCurveBL();
        }
        //勾选框改变时刷新
        else if (isToggleChanged)
        {
            // If a resize and a toggle change happen in the same frame, the resize branch runs and
            // isToggleChanged stays set, causing one more full redraw next frame.
            ReFreshGrid();
            ReFreshCurveList();
            ReFreshCurveTable();
            ReFreshCurveBL();

            isToggleChanged = false;
        }
    }

    //鼠标在坐标系按下
    public void OnCoordinatePanelDown()
    {
        //标志位
        Lab3D.isMouseCtrlButton = true;

        //记录鼠标与移动目标的位置关系
        relativeX = centerX - Input.mousePosition.x / this.transform.lossyScale.x;
        // Dividing by lossyScale turns screen pixels into panel units. The stored offset keeps the
        // grab point fixed: with centerX 20 and the mouse at 100 (scale 1), relativeX is -80, and
        // dragging to 130 moves centerX to 50.
        relativeY = centerY - Input.mousePosition.y / this.transform.lossyScale.y;

        // Records this panel as the target of the current press, like the other Down handlers do.
        Lab3D.gmePanelControlDown = this.gameObject;
    }

    //在坐标系上拖动
    public void OnCoordinatePanelDrag()
    {
        // Panning moves only the origin. The toggle list does not depend on it, so
        // ReFreshCurveList is not called.
        centerX = Input.mousePosition.x / this.transform.lossyScale.x + relativeX;
        labObjCurve.fCenterX = centerX;
        centerY = Input.mousePosition.y / this.transform.lossyScale.y + relativeY;
        labObjCurve.fCenterY = centerY;

        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();

        isDraging = true;
    }

    /// <summary>
    /// 像素缩放
    /// </summary>
    //横向像素按下 
    public void OnScalePixelXPanelDown()
    {
        //标志位
        Lab3D.isMouseCtrlButton = true;

        //记录鼠标与移动目标的位置关系
        Lab3D.gmePanelControlDown = this.gameObject;

        // Here relativeX holds the press position, not an offset. The drag handler adds the mouse
        // movement since that press to the step saved in fOldScalePixelX.
        relativeX = Input.mousePosition.x / this.transform.lossyScale.x;

        fOldScalePixelX = labObjCurve.fScalePixelX;
    }

    //横向像素拖动
    public void OnScalePixelXPanelDrag()
    {
        //根据差量更新数值
        float posX = Input.mousePosition.x / this.transform.lossyScale.x;
        // For example, a saved step of 50, a press at x 200 and a drag to 230 give a step of 80.
        // The floor of 10 keeps the grid step positive, which ReFreshGrid's loops need in order to
        // end and its start index needs to stay finite.
        labObjCurve.fScalePixelX = fOldScalePixelX + (posX - relativeX);

        if (labObjCurve.fScalePixelX < 10)
        {
            labObjCurve.fScalePixelX = 10f;
        }

        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }

    //纵向像素按下
    public void OnScalePixelYPanelDown()
    {
        //标志位
        Lab3D.isMouseCtrlButton = true;

        //记录鼠标与移动目标的位置关系

        Lab3D.gmePanelControlDown = this.gameObject;

        // Same scheme as the X handle: store the press height and the current Y step.
        relativeY = Input.mousePosition.y / this.transform.lossyScale.y;

        fOldScalePixelY = labObjCurve.fScalePixelY;
    }

    //纵向像素拖动
    public void OnScalePixelYPanelDrag()
    {
        float posY = Input.mousePosition.y / this.transform.lossyScale.y;
        // Dragging up widens the Y step. It is clamped at 10 for the same reason as the X step.
        labObjCurve.fScalePixelY = fOldScalePixelY + (posY - relativeY);

        if (labObjCurve.fScalePixelY < 10)
        {
            labObjCurve.fScalePixelY = 10;
        }

        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }

    //切换按键按下
    public void OnToggleDown()
    {
        // Only marks the press as belonging to this panel. The visibility change itself arrives
        // through OnIsShowToggleChanged.
        Lab3D.isMouseCtrlButton = true;

        Lab3D.gmePanelControlDown = this.gameObject;
    }

    /// <summary>
    /// IsShow
    /// </summary>
    public void OnIsShowToggleChanged()
    {
        // Matches toggles to curves by order: the k-th "curveCurrent" child of gmePanelBody sets
        // curves[k]. This holds because ReFreshCurveList creates one toggle per curve in curve
        // order and SetParent appends each as the last sibling.
        for (int i = 0, curveIndex = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (!gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("curveCurrent"))
                continue;

            //判断曲线可见
            labObjCurve.curves[curveIndex].isShow
                = gmePanelBody.transform.GetChild(i).gameObject.GetComponent<Toggle>().isOn;

            curveIndex++;
        }


        // The redraw is deferred to Update, so several toggle changes in one frame cost a single
        // redraw.
        isToggleChanged = true;
    }

    /// <summary>
    /// 刷新列表
    /// </summary>
    private void ReFreshCurveTable()
    {
        // Rebuilds the "数值列表(中列)" curves as "fitPoint" dots, plus a "fitLine" through the origin
        // when phy_gao_033.instance.isNihe is set for that curve index. All earlier fit clones are
        // removed first.
        int i;
        //删除之前绘制的点
        for (i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("fitPoint"))
            {
                // DestroyImmediate removes the child at once, so the next child slides into index
                // i and i-- checks it again. A deferred Destroy would leave the child counted
                // until the end of the frame.
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                //注意不可以递增，delete之后子物体的数量减少
                i--;
            }
        }

        //删除之前绘制的拟合线
        for (i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("fitLine"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }

        //依次绘制曲线图
        for (int curevIndex = 0; curevIndex < labObjCurve.curves.Count; curevIndex++)
        {
            // Hidden curves get no dots. Their old ones were already deleted above, so hiding a
            // curve clears it.
            if (labObjCurve.curves[curevIndex].isShow == true && labObjCurve.curves[curevIndex].strDataSourceType == "数值列表(中列)")
            {
                float pointX = 0;
                float pointY = 0;

                for (int j = 0; j < labObjCurve.curves[curevIndex].curveDatas.Count; j++)
                {
                    pointX = labObjCurve.curves[curevIndex].curveDatas[j].fDataX;
                    pointY = labObjCurve.curves[curevIndex].curveDatas[j].fDataY;

                    // Rows whose X is zero, negative or NaN are skipped; NaN fails the > 0 test
                    // too.
                    if (!(pointX > 0))
                        continue;

                    //从坐标数值计算转换为像素坐标，加上center为考虑移动
                    pointX = pointX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                    pointY = pointY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                    GameObject goPoint = Instantiate(gmePanelBaseDot);
                    goPoint.SetActive(true);
                    goPoint.name = "fitPoint" + labObjCurve.curves[curevIndex].strShowName + "_" + j;
                    goPoint.transform.SetParent(gmePanelBody.transform);
                    goPoint.transform.localScale = new Vector3(1, 1, 1);
                    goPoint.transform.localRotation = Quaternion.identity;
                    goPoint.transform.Rotate(0, 0, 45);
                    goPoint.GetComponent<Image>().color = labObjCurve.curves[curevIndex].colFront;
                    goPoint.GetComponent<RectTransform>().anchoredPosition = new Vector2(pointX, pointY);
                    // Only local z is reset to 0. anchoredPosition has already set x and y, but z
                    // still comes from the cloned template.
                    goPoint.transform.localPosition
                        = new Vector3(goPoint.transform.localPosition.x, goPoint.transform.localPosition.y, 0);
                }

                //拟合直线
                if (phy_gao_033.instance.isNihe[curevIndex])
                {
                    float slope = 0;
                    float avgX = 0;
                    float fitCount = 0;
                    float fitX = 0;
                    float fitY = 0;

                    // The rows examined are counted by phy_gao_033.instance.impurity.Count. Only
                    // rows with X > 0 are summed, matching the dot filter above.
                    for (int q = 0; q < phy_gao_033.instance.impurity.Count; q++)
                    {
                        if (labObjCurve.curves[curevIndex].curveDatas[q].fDataX > 0)
                        {
                            fitX += labObjCurve.curves[curevIndex].curveDatas[q].fDataX;
                            fitY += labObjCurve.curves[curevIndex].curveDatas[q].fDataY;
                            fitCount++;
                        }
                    }

                    // fitX and fitY are sums over the positive points, so avgX and avgY are their
                    // averages and the slope is avgY / avgX.
                    // If no point has X > 0, fitCount is 0 and the slope is NaN.
                    float avgY = fitY / fitCount;
                    avgX = fitX / fitCount;
                    // For example, points (1,2) and (3,4) give avgX 2, avgY 3 and slope 1.5, the
                    // line from the origin through their mean point.
                    slope = avgY / avgX;

                    GameObject goLine = Instantiate(gmePanelBaseLine);
                    goLine.SetActive(true);
                    goLine.name = "fitLine" + labObjCurve.curves[curevIndex].strShowName + "_" + 1;//判定是否自己生成的对象
                    goLine.transform.SetParent(gmePanelBody.transform);
                    goLine.transform.localScale = new Vector3(1, 1, 1);

                    // The fit line is a fixed 1000-pixel bar. With the pivot set to its left end
                    // below, it starts at the origin and may run past the panel.
                    float longLength = 1000f;
                    // The direction is worked out in pixel space so the line matches the dots even
                    // when the axes scale differently. For example, 50 px per X unit, 25 px per Y
                    // unit and slope 2 give (50,50), which is 45 degrees.
                    float radValue = Math3D.XYToRad(labObjCurve.fScalePixelX / labObjCurve.fScaleX, slope * labObjCurve.fScalePixelY / labObjCurve.fScaleY);

                    goLine.GetComponent<RectTransform>().sizeDelta = new Vector2(longLength, 1.3f);
                    goLine.transform.localRotation = Quaternion.identity;
                    goLine.transform.Rotate(0, 0, radValue * Mathf.Rad2Deg);
                    goLine.GetComponent<Image>().color = labObjCurve.curves[curevIndex].colFront;
                    //从原点出发
                    goLine.GetComponent<RectTransform>().pivot = new Vector2(0, 0.5f);
                    // (centerX, centerY) is the pixel position of data (0,0).
                    goLine.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX, centerY);
                }
            }
        }
    }

    /// <summary>
    /// Redraws every visible sampled curve from its stored data after a pan, zoom, resize or toggle
    /// change, while Update only adds the newest segment. Old "curveLine" and "curvePoint" children
    /// are removed first.
    /// </summary>
    void ReFreshCurveBL()
    {
        int i;
        //删除之前绘制的线和点
        for (i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("curveLine")
                || gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("curvePoint"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }

        //依次绘制曲线图
        for (int curevIndex = 0; curevIndex < labObjCurve.curves.Count; curevIndex++)
        {
            if (labObjCurve.curves[curevIndex].isShow != true)
                continue;
            if (labObjCurve.curves[curevIndex].strDataSourceType != "取样")
                continue;
            // A curve missing either axis name is not drawn, even if it has data.
            if (labObjCurve.curves[curevIndex].strNameX == "" || labObjCurve.curves[curevIndex].strNameY == "")
                continue;

            float pointstartX = 0;
            float pointstartY = 0;
            float pointendX = 0;
            float pointendY = 0;

            float maxWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
            float maxHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;

            // The start point is set to the first point, so the j = 0 pass has no real segment,
            // and the j > 0 test below skips it.
            if (labObjCurve.curves[curevIndex].curveDatas.Count > 0)
            {
                //从坐标数值计算转换为像素坐标，加上center为考虑移动
                pointstartX = labObjCurve.curves[curevIndex].curveDatas[0].fDataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                pointstartY = labObjCurve.curves[curevIndex].curveDatas[0].fDataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
            }

            for (int j = 0; j < labObjCurve.curves[curevIndex].curveDatas.Count; j++)
            {
                //结束坐标
                pointendX = labObjCurve.curves[curevIndex].curveDatas[j].fDataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                pointendY = labObjCurve.curves[curevIndex].curveDatas[j].fDataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                // Here every point gets a dot, even outside the panel. In Update, a dot is skipped
                // when its segment fails the bounds check.
                if (labObjCurve.curves[curevIndex].strDrawType.Contains("点"))
                {
                    GameObject goPointEnd = Instantiate(gmePanelBaseDot);
                    goPointEnd.SetActive(true);
                    goPointEnd.name = "curvePoint" + labObjCurve.curves[curevIndex].strShowName + "_" + j;
                    goPointEnd.transform.SetParent(gmePanelBody.transform);
                    goPointEnd.transform.localRotation = Quaternion.identity;
                    goPointEnd.transform.localScale = new Vector3(1, 1, 1);
                    goPointEnd.transform.Rotate(0, 0, 45);
                    goPointEnd.GetComponent<Image>().color = labObjCurve.curves[curevIndex].colFront;
                    goPointEnd.GetComponent<RectTransform>().anchoredPosition = new Vector2(pointendX, pointendY);
                }

                //整段超出界限不绘制
                bool isOut = (pointstartX < -maxWidth / 2 && pointendX < -maxWidth / 2)
                    || (pointstartX > maxWidth / 2 && pointendX > maxWidth / 2)
                    || (pointstartY < -maxHeight / 2 && pointendY < -maxHeight / 2)
                    || (pointstartY > maxHeight / 2 && pointendY > maxHeight / 2);

                //绘制本段
                if (!isOut && j > 0 && labObjCurve.curves[curevIndex].strDrawType.Contains("线"))
                {
                    GameObject goLine = Instantiate(gmePanelBaseLine);
                    goLine.SetActive(true);
                    // The suffix j is the index of the segment's end point.
                    goLine.name = "curveLine" + labObjCurve.curves[curevIndex].strShowName + "_" + j;//判定是否自己生成的对象
                    goLine.transform.SetParent(gmePanelBody.transform);
                    goLine.transform.localScale = new Vector3(1, 1, 1);

                    float longLength = Mathf.Sqrt((pointendX - pointstartX) * (pointendX - pointstartX) + (pointendY - pointstartY) * (pointendY - pointstartY));

                    float radValue = Math3D.XYToRad(pointendX - pointstartX, pointendY - pointstartY);

                    goLine.transform.localRotation = Quaternion.identity;
                    goLine.transform.Rotate(0, 0, radValue * Mathf.Rad2Deg);
                    goLine.GetComponent<Image>().color = labObjCurve.curves[curevIndex].colFront;
                    goLine.GetComponent<RectTransform>().sizeDelta = new Vector2(longLength, 1.3f);
                    goLine.GetComponent<RectTransform>().anchoredPosition = new Vector2((pointendX + pointstartX) * 0.5f, (pointendY + pointstartY) * 0.5f);
                }

                // The end point becomes the next start even when its segment was skipped, so the
                // chain stays unbroken through clipped parts.
                pointstartX = pointendX;
                pointstartY = pointendY;
            }
        }
    }

    //刷新网格
    void ReFreshGrid()
    {
        //坐标轴颜色和文字
        gmePanelX.GetComponent<Image>().color = labObjCurve.colFront;
        // Axes, scale handles and titles all take the curve object's front colour.
        gmePanelXCross.GetComponent<Image>().color = labObjCurve.colFront;
        gmePixelScaleX.GetComponent<Image>().color = labObjCurve.colFront;
        textX.color = labObjCurve.colFront;
        textX.text = labObjCurve.strX;

        gmePanelY.GetComponent<Image>().color = labObjCurve.colFront;
        gmePanelYCross.GetComponent<Image>().color = labObjCurve.colFront;
        gmePixelScaleY.GetComponent<Image>().color = labObjCurve.colFront;
        textY.color = labObjCurve.colFront;
        textY.text = labObjCurve.strY;

        //像素缩放手柄位置
        gmePixelScaleX.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX + labObjCurve.fScalePixelX, centerY);
        // Each handle sits exactly one grid step from the origin, so dragging it sets the step
        // directly.
        gmePixelScaleY.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX, centerY + labObjCurve.fScalePixelY);

        //先移除所有网格，重新开始
        for (int i = 0; i < gmePanelX.transform.childCount; i++)
        {
            // These four loops search gmePanelX and gmePanelY. Old grid clones are found only if
            // the templates' parents (gmePanelXSub, gmePanelYSub, textXNumber, textYNumber) sit
            // under those axes.
            string childName = gmePanelX.transform.GetChild(i).gameObject.name;
            if (childName.StartsWith("GridSubX") || childName.StartsWith("GridDotX"))
            {
                DestroyImmediate(gmePanelX.transform.GetChild(i).gameObject);
                i--;
            }
        }
        for (int i = 0; i < gmePanelY.transform.childCount; i++)
        {
            if (gmePanelY.transform.GetChild(i).gameObject.name.StartsWith("GridNumberY"))
            {
                DestroyImmediate(gmePanelY.transform.GetChild(i).gameObject);
                i--;
            }
        }
        for (int i = 0; i < gmePanelY.transform.childCount; i++)
        {
            string childName = gmePanelY.transform.GetChild(i).gameObject.name;
            if (childName.StartsWith("GridSubY") || childName.StartsWith("GridDotY"))
            {
                DestroyImmediate(gmePanelY.transform.GetChild(i).gameObject);
                i--;
            }
        }
        for (int i = 0; i < gmePanelX.transform.childCount; i++)
        {
            if (gmePanelX.transform.GetChild(i).gameObject.name.StartsWith("GridNumberX"))
            {
                DestroyImmediate(gmePanelX.transform.GetChild(i).gameObject);
                i--;
            }
        }

        // Uses the body size cached by Start and Update, not a fresh rect read.
        float width = oldWidth;
        float height = oldHeight;

        //横向网格，从下向上生成
        bool isFirst = true;
        // Step i is at height/2 + centerY + step·i above the bottom edge. The loop starts at the
        // step truncated toward zero and stops once past the top. For example, height 300, centerY
        // -50 and step 50 start at i = (int)((50−150)/50) = −2, which is at 0, and end at i = 4,
        // which is at 300.
        for (int i = (int)((-centerY - height / 2) / labObjCurve.fScalePixelY); height / 2 + centerY + labObjCurve.fScalePixelY * i <= height; i++)
        {
            //最下方一条线之下的虚线
            if (isFirst)
            {
                isFirst = false;
                if (labObjCurve.isShowSubGrid)
                {
                    for (int j = 1; j <= 9; j++)
                    {
                        // Nine fine lines at tenths of a step fill the gap below the lowest main
                        // line. Every fine line of step i shares the name "GridSubX"+i.
                        CreateGridLine(gmePanelXSub, "GridSubX" + i, new Vector3(1, 0.3f, 1), 0.125f,
                            new Vector2(0, labObjCurve.fScalePixelY * i - labObjCurve.fScalePixelY / 10 * j), new Vector2(width, 1f));
                    }
                }
            }

            // Step 0 is the X axis itself, so it gets no solid line, only the fine lines above it.
            if (i != 0)
            {
                if (labObjCurve.isShowGrid)
                {
                    //实线
                    CreateGridLine(gmePanelXSub, "GridSubX" + i, new Vector3(1, 1, 1), 0.25f,
                        new Vector2(0, labObjCurve.fScalePixelY * i), new Vector2(width, 1f));

                    //虚线
                    if (labObjCurve.isShowSubGrid)
                    {
                        for (int k = 1; k <= 9; k++)
                        {
                            CreateGridLine(gmePanelXSub, "GridSubX" + i, new Vector3(1, 0.3f, 1), 0.125f,
                                new Vector2(0, labObjCurve.fScalePixelY * i + labObjCurve.fScalePixelY / 10 * k), new Vector2(width, 1f));
                        }
                    }
                }
                else if (i != 1)
                {
                    //不显示网格时在轴上画刻度点
                    GameObject goDot = Instantiate(gmePanelXSubDot, Vector3.zero, gmePanelXSub.transform.rotation);
                    // Without a grid, tick dots mark each step except step 1, where the Y scale
                    // handle sits.
                    goDot.name = "GridDotX" + i;
                    goDot.SetActive(true);
                    goDot.transform.SetParent(gmePanelXSub.transform.parent);
                    goDot.transform.localScale = new Vector3(1, 1, 1);
                    goDot.GetComponent<Image>().color = labObjCurve.colFront;
                    goDot.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX + 1, labObjCurve.fScalePixelY * i);
                }
            }
            else if (labObjCurve.isShowSubGrid)
            {
                //坐标轴之上的虚线
                for (int l = 1; l <= 9; l++)
                {
                    CreateGridLine(gmePanelXSub, "GridSubX" + i, new Vector3(1, 0.3f, 1), 0.125f,
                        new Vector2(0, labObjCurve.fScalePixelY * i + labObjCurve.fScalePixelY / 10 * l), new Vector2(width, 1f));
                }
            }

            //纵轴数字
            GameObject goNumberY = Instantiate(textYNumber.gameObject, Vector3.zero, gmePanelXSub.transform.rotation);
            // Every step gets a number, including 0, with the text i × fScaleY. For example,
            // fScaleY 0.5 and i 3 give 1.5. Its y is worked out in the label parent's frame as
            // −height/2 − 9 + centerY + step·i.
            goNumberY.SetActive(true);
            goNumberY.name = "GridNumberY" + i;
            goNumberY.transform.SetParent(textYNumber.transform.parent);
            goNumberY.transform.localScale = new Vector3(1, 1, 1);
            goNumberY.GetComponent<RectTransform>().anchoredPosition = new Vector2(-4, -height / 2 - 9 + centerY + labObjCurve.fScalePixelY * i);
            goNumberY.GetComponent<Text>().color = labObjCurve.colFront;
            goNumberY.GetComponent<Text>().text = (i * labObjCurve.fScaleY).ToString();
        }

        //纵向网格，从左向右生成
        isFirst = true;
        // Same range rule as the horizontal lines, applied to x with the X step.
        for (int n = (int)((-centerX - width / 2) / labObjCurve.fScalePixelX); width / 2 + centerX + labObjCurve.fScalePixelX * n <= width; n++)
        {
            //最左一条线左侧的虚线
            if (isFirst)
            {
                isFirst = false;
                if (labObjCurve.isShowSubGrid)
                {
                    for (int o = 1; o <= 9; o++)
                    {
                        CreateGridLine(gmePanelYSub, "GridSubY" + n, new Vector3(0.3f, 1, 1), 0.125f,
                            new Vector2(labObjCurve.fScalePixelX * n - labObjCurve.fScalePixelX / 10 * o, 0), new Vector2(1f, height));
                    }
                }
            }

            if (n != 0)
            {
                if (labObjCurve.isShowGrid)
                {
                    //实线
                    CreateGridLine(gmePanelYSub, "GridSubY" + n, new Vector3(1, 1, 1), 0.25f,
                        new Vector2(labObjCurve.fScalePixelX * n, 0), new Vector2(1f, height));

                    //虚线
                    if (labObjCurve.isShowSubGrid)
                    {
                        for (int p = 1; p <= 9; p++)
                        {
                            CreateGridLine(gmePanelYSub, "GridSubY" + n, new Vector3(0.3f, 1, 1), 0.125f,
                                new Vector2(labObjCurve.fScalePixelX * n + labObjCurve.fScalePixelX / 10 * p, 0), new Vector2(1f, height));
                        }
                    }
                }
                else if (n != 1)
                {
                    //不显示网格时在轴上画刻度点
                    GameObject goDot = Instantiate(gmePanelYSubDot, Vector3.zero, gmePanelYSub.transform.rotation);
                    goDot.name = "GridDotY" + n;
                    goDot.SetActive(true);
                    goDot.transform.SetParent(gmePanelYSub.transform.parent);
                    goDot.transform.localScale = new Vector3(1, 1, 1);
                    goDot.GetComponent<Image>().color = labObjCurve.colFront;
                    // Tick dots sit one pixel above the X axis, at each X step except 0 and 1.
                    goDot.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * n, centerY + 1);
                }

                //横轴数字
                GameObject goNumberX = Instantiate(textXNumber.gameObject, Vector3.zero, gmePanelYSub.transform.rotation);
                goNumberX.SetActive(true);
                goNumberX.name = "GridNumberX" + n;
                goNumberX.transform.SetParent(textXNumber.transform.parent);
                goNumberX.transform.localScale = new Vector3(1, 1, 1);
                // Step 0 gets no X number here. The origin label comes from the Y pass.
                goNumberX.GetComponent<RectTransform>().anchoredPosition = new Vector2(-width / 2 + centerX + labObjCurve.fScalePixelX * n, -4);
                goNumberX.GetComponent<Text>().color = labObjCurve.colFront;
                goNumberX.GetComponent<Text>().text = (n * labObjCurve.fScaleX).ToString();
            }
            else if (labObjCurve.isShowSubGrid)
            {
                //坐标轴右侧的虚线
                for (int q = 1; q <= 9; q++)
                {
                    CreateGridLine(gmePanelYSub, "GridSubY" + n, new Vector3(0.3f, 1, 1), 0.125f,
                        new Vector2(labObjCurve.fScalePixelX * n + labObjCurve.fScalePixelX / 10 * q, 0), new Vector2(1f, height));
                }
            }
        }
    }

    //复制一条网格线
    private void CreateGridLine(GameObject gmeTemplate, string strName, Vector3 scale, float alpha, Vector2 anchoredPosition, Vector2 sizeDelta)
    {
        // Sub lines arrive with a scale of 0.3 across their length and alpha 0.125. Solid lines
        // arrive with scale 1 and alpha 0.25. The colour is always colFront with that alpha.
        GameObject nGo = Instantiate(gmeTemplate, Vector3.zero, gmeTemplate.transform.rotation);
        nGo.name = strName;
        nGo.SetActive(true);
        nGo.transform.SetParent(gmeTemplate.transform.parent);
        nGo.transform.localScale = scale;

        Color col2 = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, alpha);

        nGo.GetComponent<Image>().color = col2;
        nGo.GetComponent<RectTransform>().anchoredPosition = anchoredPosition;
        nGo.GetComponent<RectTransform>().sizeDelta = sizeDelta;
    }

    //插入销毁之前保存数据
    void OnDestroy()
    {
        // Removes the data object from the shared list so it does not outlive the panel.
        Lab3D.labObjs.Remove(labObjCurve);
    }
    /// <summary>
    /// Record
    /// </summary>

    //更新录制数据按钮
    public void OnButtonRecordClick()
    {
        //正在录制时不处理
        if (labObjCurve.iRecordState == 1)
            return;

        //Setting不可用
        gmeButtonSetting.GetComponent<UnityEngine.UI.Button>().interactable = false;

        //Record按钮不可用
        gmeButtonRecord.GetComponent<UnityEngine.UI.Button>().interactable = false;

        //Pause按钮可用
        gmeButtonPause.GetComponent<UnityEngine.UI.Button>().interactable = true;

        //按钮可用
        gmeButtonStop.GetComponent<UnityEngine.UI.Button>().interactable = true;

        // Starting from idle clears only the sampled curves' data and redraws them empty. Table
        // curves keep their data.
        if (labObjCurve.iRecordState == 0)
        {
            for (int j = 0; j < labObjCurve.curves.Count; j++)
            {
                //抽样曲线清空
                if (labObjCurve.curves[j].strDataSourceType == "取样")
                {
                    //清空数据
                    labObjCurve.curves[j].curveDatas.Clear();
                }
            }

            ReFreshCurveBL();

            labObjCurve.iRecordState = 1;

            //记录开始时间
            fStartRecordTime = Time.time;

            // This is always 0 at this point. Update works out the real elapsed time on each
            // sample.
            fRecordTime = Time.time - fStartRecordTime;
        }
        else if (labObjCurve.iRecordState == 2)
        {
            labObjCurve.iRecordState = 1;

            // Resuming shifts the start forward by the paused time. For example, a pause at 10 and
            // a resume at 14 move a start of 2 to 6, so elapsed time carries on from 8.
            float fTmpTime = Time.time - fPauseRecordTime;

            fStartRecordTime += fTmpTime;
        }
    }

    //更新录制数据按钮
    public void OnButtonPauseClick()
    {
        //Record按钮不可用
        gmeButtonRecord.GetComponent<UnityEngine.UI.Button>().interactable = false;

        //Pause按钮可用
        gmeButtonPause.GetComponent<UnityEngine.UI.Button>().interactable = true;

        //Stop按钮可用
        gmeButtonStop.GetComponent<UnityEngine.UI.Button>().interactable = true;

        // Toggles between recording (1) and paused (2). In state 0 only the button states change.
        if (labObjCurve.iRecordState == 1)
        {
            textButtonPause.text = "继续";

            labObjCurve.iRecordState = 2;

            //记下暂停时间
            fPauseRecordTime = Time.time;
        }
        else if (labObjCurve.iRecordState == 2)
        {
            //继续计数
            textButtonPause.text = "停止";

            labObjCurve.iRecordState = 1;

            // Same shift as on resume from Record: the paused time is added to fStartRecordTime.
            float fTmpTime = Time.time - fPauseRecordTime;

            fStartRecordTime += fTmpTime;
        }
    }

    //停止更新录制数据按钮
    public void OnButtonStopClick()
    {
        //Setting可用
        gmeButtonSetting.GetComponent<UnityEngine.UI.Button>().interactable = true;

        //Record可用
        gmeButtonRecord.GetComponent<UnityEngine.UI.Button>().interactable = true;

        gmeButtonPause.GetComponent<UnityEngine.UI.Button>().interactable = false;

        gmeButtonStop.GetComponent<UnityEngine.UI.Button>().interactable = false;

        // Stopping keeps the data. The next Record from state 0 clears the sampled curves.
        if (labObjCurve.iRecordState == 1 || labObjCurve.iRecordState == 2)
        {
            labObjCurve.iRecordState = 0;
        }
    }

    //清空目前数据
    public void OnButtonClearClick()
    {
        //删除所有名为curvePoint和curveLine的游戏对象

        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            // Removes only the sampled curves' drawn points and lines. "fitPoint" and "fitLine"
            // clones stay until the next ReFreshCurveTable, although all curves' data is cleared
            // below.
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("curvePoint"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                //delete之后子物体的数量减少，i要减一
                i--;
            }
        }

        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("curveLine"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }


        //数据集清空
        for (int i = 0; i < labObjCurve.curves.Count; i++)
        {
            labObjCurve.curves[i].curveDatas.Clear();
        }
    }
    /// <summary>
    /// Setting
    /// </summary>
    public void OnButtonSettingClick()
    {
        // At most one settings panel exists: a new one is made only if "CanvasXP" has no child
        // whose name starts with "PanelCurveObjectSetting".
        GameObject goUICanvas = GameObject.Find("CanvasXP");

        //用于检查是否已存在设置面板
        if (Lab3D.GetChildGameObjectStartsWith(goUICanvas, "PanelCurveObjectSetting") == null)
        {
            // The clone is scaled by PanelFormScaleBase / PanelFormScale and placed at the centre
            // of the screen.
            GameObject goTmp = (GameObject)(GameObject.Instantiate(Resources.Load("phy_gao_033/PanelCurveObjectSetting_S"), Vector3.zero, Quaternion.identity));
            goTmp.name = "PanelCurveObjectSetting";
            //Parent
            goTmp.transform.SetParent(goUICanvas.transform);

            //缩放 
            goTmp.transform.localScale
                = new Vector3(
                    Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale,
                    Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale,
                    Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);

            //位置

            goTmp.transform.position
                = new Vector3(
                    Screen.width / 2,
                   Screen.height / 2,
                   0
                    );

            // Instantiate has already run the clone's Awake, so these references are available to
            // it only from Start onward.
            goTmp.GetComponent<_PanelCurveObjectSetting_S>().labObjCurve = this.labObjCurve;

            //记录父对象

            goTmp.GetComponent<_PanelCurveObjectSetting_S>().gmePanelCurveObject = this.gameObject;
        }
    }

    //Refresh
    public void OnButtonRefreshClick()
    {
        // A full redraw of grid, toggle list, table curves and sampled curves. Start and Update's
        // size check use the same sequence.
        ReFreshGrid();
        ReFreshCurveList();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }

    /// <summary>
    /// 更新曲线列表
    /// </summary>
    private void ReFreshCurveList()
    {
        //删除之前的列表项目
        int i, j;

        // Old toggles must go before new ones are made, because OnIsShowToggleChanged and the
        // right-aligned layouts count "curveCurrent" children by order.
        for (i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("curveCurrent"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }

        // A strShowWhere other than the four handled values leaves the list empty.
        if (labObjCurve.strShowWhere == "左上")
        {
            //生成列表 相对左上
            for (i = 0; i < labObjCurve.curves.Count; i++)
            {
                // Rows are 15 px apart, going down from the top-left.
                CreateCurveToggle(i, new Vector2(4, -10 - 15 * i));
            }
        }
        else if (labObjCurve.strShowWhere == "右上")
        {
            float tmpMaxWidth = 0;

            //生成列表并计算其中最长宽度
            for (i = 0; i < labObjCurve.curves.Count; i++)
            {
                // Toggles are first made at a temporary position to measure the widest label. A
                // second pass then aligns them all to the right.
                GameObject goToggle = CreateCurveToggle(i, new Vector2(4, 0));

                float fcurrentWidth =
                    Lab3D.GetChildGameObjectByName(goToggle, "Label").GetComponent<Text>().preferredWidth;

                if (fcurrentWidth > tmpMaxWidth)
                    tmpMaxWidth = fcurrentWidth;
            }

            //调整右边列表位置和缩放
            for (i = 0, j = 0; i < gmePanelBody.transform.childCount; i++)
            {
                if (!gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("curveCurrent"))
                    continue;

                // x = body width − widest label × 0.6 (the label scale set below) × 1.2 − 20. For
                // example, a widest label of 100 gives oldWidth − 92.
                gmePanelBody.transform.GetChild(i).gameObject.GetComponent<RectTransform>().anchoredPosition
                    = new Vector2(oldWidth - tmpMaxWidth * 0.6f * 1.2f - 20, -10 - 15 * j);

                gmePanelBody.transform.GetChild(i).gameObject.transform.GetChild(1)
                    .localScale = new Vector3(0.6f, 0.6f, 0.6f);
                gmePanelBody.transform.GetChild(i).gameObject.transform.GetChild(1)
                    .GetComponent<Text>().fontSize = 28;

                j++;
            }
        }
        else if (labObjCurve.strShowWhere == "左下")
        {
            //生成列表 相对左下
            for (i = 0; i < labObjCurve.curves.Count; i++)
            {
                CreateCurveToggle(i, new Vector2(4, -oldHeight + 10 + 15 * i));
            }
        }
        else if (labObjCurve.strShowWhere == "右下")
        {
            float tmpMaxWidth = 0;

            //生成列表并计算其中最长宽度
            for (i = 0; i < labObjCurve.curves.Count; i++)
            {
                GameObject goToggle = CreateCurveToggle(i, new Vector2(4, 0));

                float fcurrentWidth =
                    Lab3D.GetChildGameObjectByName(goToggle, "Label").GetComponent<Text>().preferredWidth;

                if (fcurrentWidth > tmpMaxWidth)
                    tmpMaxWidth = fcurrentWidth;
            }

            //调整右边列表位置
            for (i = 0, j = 0; i < gmePanelBody.transform.childCount; i++)
            {
                // Rows are counted only among toggles, so the k-th toggle lands in row k.
                if (!gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("curveCurrent"))
                    continue;

                // Uses the same 0.6 × 1.2 width factor as "右上" but leaves the label's scale and
                // font size unchanged.
                gmePanelBody.transform.GetChild(i).gameObject.GetComponent<RectTransform>().anchoredPosition
                    = new Vector2(oldWidth - tmpMaxWidth * 0.6f * 1.2f - 18, -oldHeight + 10 + 15 * j);

                j++;
            }
        }
    }

    //生成一个曲线列表项
    private GameObject CreateCurveToggle(int curveIndex, Vector2 anchoredPosition)
    {
        GameObject goToggle = Instantiate(gmeToggleIsShow,
            Vector3.zero, gmeToggleIsShow.transform.rotation);
        goToggle.SetActive(true);

        // The "curveCurrent" prefix is what refreshes and OnIsShowToggleChanged search for. Two
        // curves with the same strShowName get the same name, which still works because matching
        // is by order.
        goToggle.name = "curveCurrent" + labObjCurve.curves[curveIndex].strShowName;

        goToggle.transform.SetParent(gmeToggleIsShow.transform.parent);

        goToggle.transform.localScale = gmeToggleIsShow.transform.localScale;

        goToggle.GetComponent<RectTransform>().anchoredPosition = anchoredPosition;

        Lab3D.GetChildGameObjectByName(goToggle, "Label").GetComponent<Text>().text = labObjCurve.curves[curveIndex].strShowName;
        Lab3D.GetChildGameObjectByName(goToggle, "Label").GetComponent<Text>().color = labObjCurve.curves[curveIndex].colFront;

        // The toggle starts with the curve's stored visibility, so a rebuild keeps what the user
        // last chose.
        goToggle.GetComponent<Toggle>().isOn = labObjCurve.curves[curveIndex].isShow;

        return goToggle;
    }
}
