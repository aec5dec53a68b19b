/*
 * Draws a live plotting panel on a Unity UI canvas and records named values into curves while a
 * recording runs. Awake creates a LabObjectCurve record and adds it to Lab3D.labObjs; OnDestroy
 * removes it. The record holds the curves, scales, centre and record state, and this component and
 * the settings panel both read and write it. A data value maps to a panel pixel as value *
 * fScalePixel / fScale + center. Each redraw first destroys the child objects whose names start
 * with a known prefix and then clones fresh ones from template objects, so those name prefixes are
 * how drawing and cleanup find each other. The record, pause and stop buttons set iRecordState (0
 * stopped, 1 recording, 2 paused), and Update reads it to decide whether to sample.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Runtime.CompilerServices;
using UnityEngine.UI;

/// <summary>
/// Holds the axis, template and button objects assigned in the Inspector. Data that must outlive a
/// redraw or be shared with the settings panel lives in labObjCurve, not in this component.
/// </summary>
public class phy_gao_066_PanelCurveObject_S : MonoBehaviour
{
    // Curve面板(显示曲线)
    public GameObject gmePanelBody;                               //面板主体
    public GameObject gmePanelX;                                  //X坐标轴(x=0)面板
    public GameObject gmePanelY;                                  //Y坐标轴(y=0)面板
    public GameObject gmePanelXCross;                             //X坐标轴交叉点(x=0,y=0)面板
    public GameObject gmePanelYCross;                             //Y坐标轴交叉点(x=0,y=0)面板
    public GameObject gmePanelXSub;                               //X坐标轴截距虚线面板
    public GameObject gmePanelYSub;                               //Y坐标轴截距虚线面板
    public GameObject gmePanelXSubDot;                            //X坐标轴截距虚线截距点
    public GameObject gmePanelYSubDot;                            //Y坐标轴截距虚线截距点
    public Text textX;                                            //X轴名称
    public Text textY;                                            //Y轴名称
    public Text textXNumber;                                      //X轴尺寸
    public Text textYNumber;                                      //Y轴尺寸
    /// <summary>
    /// Handle placed one major unit (fScalePixelX pixels) right of the origin; dragging it runs
    /// OnScalePixelXPanelDown and OnScalePixelXPanelDrag.
    /// </summary>
    public GameObject gmePixelScaleX;                             //X轴像素缩放尺寸
    /// <summary>
    /// Handle placed one major unit (fScalePixelY pixels) above the origin; dragging it changes the
    /// vertical scale.
    /// </summary>
    public GameObject gmePixelScaleY;                             //Y轴像素缩放尺寸
    /// <summary>
    /// Template cloned once per curve by ReFreshCurveList; each clone is parented to this
    /// template's parent.
    /// </summary>
    public GameObject gmeToggleIsShow;                            //是否显示曲线开关
    /// <summary>
    /// Template for segments: a thin bar that is sized to the segment length, rotated and centred
    /// on the segment midpoint.
    /// </summary>
    public GameObject gmePanelBaseLine;                           //实体线模板
    /// <summary>
    /// Template for data points, drawn rotated 45 degrees.
    /// </summary>
    public GameObject gmePanelBaseDot;                            //打点模板
    public GameObject gmeButtonRecord;                            //开始录制按钮
    public GameObject gmeButtonPause;                             //暂停录制按钮
    public Text textButtonPause;                                  //暂停录制按钮文本
    public GameObject gmeButtonStop;                              //停止录制按钮
    public GameObject gmeButtonSetting;                           //参数设置按钮
    /// <summary>
    /// Pixel position of the data origin inside the body's anchored coordinates; every plotted
    /// point adds it after scaling. Dragging the panel changes it, and it is copied into
    /// labObjCurve.fCenterX.
    /// </summary>
    public float centerX;                                         //X坐标中心位置
    public float centerY;                                         //Y坐标中心位置
    /// <summary>
    /// Used in two ways: during a pan it holds centerX minus the scaled mouse x at press; during a
    /// horizontal scale drag it holds the scaled mouse x at press.
    /// </summary>
    public float relativeX;                                       //X偏移
    public float relativeY;                                       //Y偏移
    /// <summary>
    /// fScalePixelX as it was at press, so the drag adds the mouse movement to a fixed base and
    /// does not compound frame after frame.
    /// </summary>
    private float fOldScalePixelX;                                //鼠标按下时放大缩小比
    private float fOldScalePixelY;                                //鼠标按下时放大缩小比
    /// <summary>
    /// Last body size seen. Update compares it to the live rect to detect a resize, and ReFreshGrid
    /// and the toggle layout measure with it.
    /// </summary>
    private float oldWidth;                                       //原始宽度
    private float oldHeight;                                      //原始长度
    public LabObjectCurve labObjCurve;                            //对象-Curve
    /// <summary>
    /// Minimum real-time gap between two samples; Update compares it with the time since fOldTime.
    /// </summary>
    private float fStepTimeForRecord;                             //两次记录的时间间隔
    /// <summary>
    /// Time.realtimeSinceStartup at the last sample.
    /// </summary>
    private float fOldTime;                                       //现在的时间点
    /// <summary>
    /// Scaled game time since fStartRecordTime; stored as each sample's fTime and used as the Y
    /// value of curves named "T".
    /// </summary>
    private float fRecordTime;                                    //记录的时间
    /// <summary>
    /// Pushed forward by each pause's length on resume, so fRecordTime leaves paused spans out.
    /// </summary>
    private float fStartRecordTime;                               //开始录制的时间点
    private float fPauseRecordTime;                               //暂停录制的时间点
    /// <summary>
    /// Set by the toggle callback and consumed in the next Update, which then runs the full redraw.
    /// </summary>
    private bool isToggleChanged;                                 //ToggleIsShow开关发生改变
    private bool isDraging;                                       //是否正在拖动

    /// <summary>
    /// Creates and registers the shared curve record before any Start runs, so other objects can
    /// find it in Lab3D.labObjs from their own Start.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]  private void Awake()
    {
        // The record stores this fixed name, and Start writes the record's name back onto the
        // GameObject.
        gameObject.name = "08_Curve";
        labObjCurve = new LabObjectCurve();
        labObjCurve.gmeObj = gameObject;
        labObjCurve.name = gameObject.name;
        // 存储Curve尺寸 //
        labObjCurve.fWidth = gameObject.GetComponent<RectTransform>().rect.width;
        labObjCurve.fHeight = gameObject.GetComponent<RectTransform>().rect.height;
        // 加入对象列表
        Lab3D.labObjs.Add(labObjCurve);
        // 记录位置 //
        labObjCurve.anchoredPosition = gameObject.GetComponent<RectTransform>().anchoredPosition;
    }

    /// <summary>
    /// Applies the record's position, name and centre to the panel and draws everything once.
    /// Recording always begins stopped.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]  public void Start()
    {
        labObjCurve.iRecordState = 0;
        gameObject.GetComponent<RectTransform>().anchoredPosition = labObjCurve.anchoredPosition;
        labObjCurve.gmeObj.name = labObjCurve.name;
        // Curve面板背景尺寸 //
        oldWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
        oldHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;
        centerX = labObjCurve.fCenterX;
        centerY = labObjCurve.fCenterY;
        // Full redraw with the centre taken from the record.
        OnButtonRefreshClick();
    }

    /// <summary>
    /// Each frame this keeps the axes on the centre, takes samples while recording, and adds only
    /// the newest dot and segment per curve instead of rebuilding. A resize or a toggle change
    /// triggers a full redraw.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]  private void Update()
    {
        // Copies the panel position into the record every frame, so moving the window is saved.
        labObjCurve.anchoredPosition = gameObject.GetComponent<RectTransform>().anchoredPosition;
        // The X axis bar keeps its own x and moves to y = centerY; the Y axis bar moves to x =
        // centerX. The Vector3 is implicitly converted to the Vector2 anchoredPosition.
        gmePanelX.GetComponent<RectTransform>().anchoredPosition = new Vector3(gmePanelX.GetComponent<RectTransform>().anchoredPosition.x, centerY);
        gmePanelY.GetComponent<RectTransform>().anchoredPosition = new Vector3(centerX, gmePanelY.GetComponent<RectTransform>().anchoredPosition.y);

        //----录制数据----//
        if (labObjCurve.iRecordState == 1 && Time.realtimeSinceStartup - fOldTime > fStepTimeForRecord)
        {
            // The interval uses unscaled real time, while fRecordTime uses scaled Time.time, so
            // the sampling rate does not follow time scale but the recorded times do.
            fOldTime = Time.realtimeSinceStartup;
            fRecordTime = Time.time - fStartRecordTime;
            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                // Only curves whose source is "BaseData" are sampled here; any other curve keeps
                // its data untouched.
                if (labObjCurve.curves[i].strDataSourceType != "BaseData")
                    continue;

                LabObjectCurve.Curve.CurveData data = new LabObjectCurve.Curve.CurveData();
                // The name "T" is special: on the X side it takes phy_gao_013.instance.startTime
                // instead of a looked-up value.
                if (labObjCurve.curves[i].strNameX == "T")
                {
                    data.fDataX = phy_gao_013.instance.startTime;
                }
                else
                {
                    // NameToIndex returns -1 for an unknown name, and the value is then 0.
                    int indexX = LabProgram.NameToIndex(labObjCurve.curves[i].strNameX);
                    if (indexX == -1)
                        data.fDataX = 0;
                    else
                        float.TryParse(LabProgram.BLs[indexX].strValue, out data.fDataX);
                }
                // On the Y side "T" takes the elapsed record time.
                if (labObjCurve.curves[i].strNameY == "T")
                {
                    data.fDataY = fRecordTime;
                }
                else
                {
                    int indexY = LabProgram.NameToIndex(labObjCurve.curves[i].strNameY);
                    if (indexY == -1)
                        data.fDataY = 0;
                    else
                        float.TryParse(LabProgram.BLs[indexY].strValue, out data.fDataY);
                }
                data.fTime = fRecordTime;
                labObjCurve.curves[i].curveDatas.Add(data);

                //----第一个点----//
                if (labObjCurve.curves[i].curveDatas.Count == 1)
                {
                    // Example: fDataX = 2, fScalePixelX = 40, fScaleX = 1, centerX = -100 gives 2
                    // * 40 / 1 - 100 = -20 pixels.
                    float fFirstX = labObjCurve.curves[i].curveDatas[0].fDataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                    float fFirstY = labObjCurve.curves[i].curveDatas[0].fDataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                    // "Coll" in strDrawType asks for dots and "Line" asks for segments; a draw
                    // type can contain both.
                    if (labObjCurve.curves[i].strDrawType.Contains("Coll") && labObjCurve.curves[i].isShow)
                    {
                        GameObject gmePanelFirst = Instantiate(gmePanelBaseDot);
                        gmePanelFirst.SetActive(true);
                        // The "一BLDot<" prefix lets ReFreshCurveBL and OnButtonClearClick find and
                        // delete this dot.
                        gmePanelFirst.name = "一BLDot<" + labObjCurve.curves[i].strShowName + ">" + 0;
                        gmePanelFirst.transform.SetParent(gmePanelBody.transform);
                        gmePanelFirst.transform.localScale = new Vector3(1, 1, 1);
                        gmePanelFirst.transform.Rotate(0, 0, 45);
                        gmePanelFirst.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                        gmePanelFirst.GetComponent<RectTransform>().anchoredPosition = new Vector3(fFirstX, fFirstY);
                    }
                }
                // With fewer than two samples there is no segment, so the rest of the loop body is
                // skipped for this curve.
                if (labObjCurve.curves[i].curveDatas.Count <= 1)
                    continue;

                // The segment joins the second-to-last sample to the newest one.
                int iCount = labObjCurve.curves[i].curveDatas.Count;
                float x1 = labObjCurve.curves[i].curveDatas[iCount - 2].fDataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                float y1 = labObjCurve.curves[i].curveDatas[iCount - 2].fDataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                float x2 = labObjCurve.curves[i].curveDatas[iCount - 1].fDataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                float y2 = labObjCurve.curves[i].curveDatas[iCount - 1].fDataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                // The live body rect is used here, not the cached oldWidth and oldHeight.
                float width = gmePanelBody.GetComponent<RectTransform>().rect.width;
                float height = gmePanelBody.GetComponent<RectTransform>().rect.height;

                // 线段完全在面板外则不绘制 //
                if ((x1 < -width / 2 && x2 < -width / 2) || (x1 > width / 2 && x2 > width / 2) ||
                    (y1 < -height / 2 && y2 < -height / 2) || (y1 > height / 2 && y2 > height / 2))
                    continue;

                //----Point----//
                if (labObjCurve.curves[i].strDrawType.Contains("Coll") && labObjCurve.curves[i].isShow)
                {
                    GameObject gmePanelColl = Instantiate(gmePanelBaseDot);
                    gmePanelColl.SetActive(true);
                    gmePanelColl.name = "一BLDot<" + labObjCurve.curves[i].strShowName + ">" + 0;
                    gmePanelColl.transform.SetParent(gmePanelBody.transform);
                    gmePanelColl.transform.localScale = new Vector3(1, 1, 1);
                    gmePanelColl.transform.Rotate(0, 0, 45);
                    gmePanelColl.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                    gmePanelColl.GetComponent<RectTransform>().anchoredPosition = new Vector3(x2, y2);
                }

                //----Line----//
                if (labObjCurve.curves[i].strDrawType.Contains("Line") && labObjCurve.curves[i].isShow)
                {
                    GameObject gmePanelLine = Instantiate(gmePanelBaseLine);
                    gmePanelLine.SetActive(true);
                    // For curve 0 or 1, depending on phy_gao_013's leftF or rightF, the pivot
                    // moves to the bar's bottom or top edge. The 1.3-pixel bar then sits on one
                    // side of the segment instead of being centred on it.
                    if (i == 0 && phy_gao_013.instance.leftF == 0)
                        gmePanelLine.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0);
                    if (i == 1 && phy_gao_013.instance.rightF == 0)
                        gmePanelLine.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 1);
                    // The name carries the sample count after "一BLLine<", which is the prefix
                    // ReFreshCurveBL deletes by.
                    gmePanelLine.name = "一BLLine<" + labObjCurve.curves[i].strShowName + ">" + iCount;
                    gmePanelLine.transform.SetParent(gmePanelBody.transform);
                    gmePanelLine.transform.localScale = new Vector3(1, 1, 1);
                    // Example: a delta of (30, 40) gives a bar 50 pixels long, turned by the
                    // Math3D.XYToRad angle converted to degrees.
                    float delta_x = x2 - x1;
                    float delta_y = y2 - y1;
                    float l = Mathf.Sqrt(delta_x * delta_x + delta_y * delta_y);
                    float rad = Math3D.XYToRad(delta_x, delta_y);
                    gmePanelLine.GetComponent<RectTransform>().sizeDelta = new Vector2(l, 1.3f);
                    // Rotate adds to the current rotation, so the rotation is reset to identity
                    // first to make the angle absolute.
                    gmePanelLine.transform.rotation = Quaternion.identity;
                    gmePanelLine.transform.Rotate(0, 0, rad * Mathf.Rad2Deg);
                    gmePanelLine.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                    // The bar is centred on the midpoint, so with a centred pivot it reaches
                    // exactly from one end to the other.
                    gmePanelLine.GetComponent<RectTransform>().anchoredPosition = new Vector3((x2 + x1) * 0.5f, (y2 + y1) * 0.5f);
                    // Sets z to 0 so the UI element is not pushed off the canvas plane.
                    gmePanelLine.transform.localPosition = new Vector3(gmePanelLine.transform.localPosition.x, gmePanelLine.transform.localPosition.y, 0);
                }
            }
        }

        //----面板尺寸改变----//
        if (oldWidth != gmePanelBody.GetComponent<RectTransform>().rect.width || oldHeight != gmePanelBody.GetComponent<RectTransform>().rect.height)
        {
            oldWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
            oldHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;
            // The record keeps the root size, while oldWidth and oldHeight track the body.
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

        // Toggle changes are redrawn here, one frame after the callback set the flag.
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
    /// Begins a pan. Dividing by lossyScale turns screen pixels into the panel's own units, and the
    /// stored offset keeps the point under the cursor fixed. The Lab3D fields are set on every
    /// press in this class.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]  public void OnCoordinatePanelDown()
    {
        Lab3D.isMouseCtrlButton = true;//
        relativeX = centerX - Input.mousePosition.x / transform.lossyScale.x;
        relativeY = centerY - Input.mousePosition.y / transform.lossyScale.y;
        Lab3D.gmePanelControlDown = gameObject;//
    }

    [MethodImpl(MethodImplOptions.NoInlining)]  public void OnCoordinatePanelDrag()
    {
        // Example: centre 0 and mouse 300 at scale 1.5 give relativeX = 0 - 200 = -200; moving to
        // 330 gives a centre of 220 - 200 = 20. The toggle list is not rebuilt because it does not
        // depend on the centre.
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
    /// Begins a horizontal scale drag; relativeX is reused here to hold the press position, not an
    /// offset.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]  public void OnScalePixelXPanelDown()
    {
        Lab3D.isMouseCtrlButton = true;//
        relativeX = Input.mousePosition.x / transform.lossyScale.x;
        fOldScalePixelX = labObjCurve.fScalePixelX;
        Lab3D.gmePanelControlDown = gameObject;//
    }

    [MethodImpl(MethodImplOptions.NoInlining)]  public void OnScalePixelXPanelDrag()
    {
        float x = Input.mousePosition.x / transform.lossyScale.x;
        // The pixels per major unit change one-for-one with horizontal drag distance and cannot go
        // below 20. Example: base 50 pressed at 100; mouse at 70 gives 20, and mouse at 60 gives
        // 10, which is raised to 20.
        labObjCurve.fScalePixelX = fOldScalePixelX + (x - relativeX);
        if (labObjCurve.fScalePixelX < 20) labObjCurve.fScalePixelX = 20;
        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }

    /// <summary>
    /// Same as the horizontal case, for the Y scale.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]  public void OnScalePixelYPanelDown()
    {
        Lab3D.isMouseCtrlButton = true;//
        relativeY = Input.mousePosition.y / transform.lossyScale.y;
        fOldScalePixelY = labObjCurve.fScalePixelY;
        Lab3D.gmePanelControlDown = gameObject;//
    }

    [MethodImpl(MethodImplOptions.NoInlining)]  public void OnScalePixelYPanelDrag()
    {
        float y = Input.mousePosition.y / transform.lossyScale.y;
        // Vertical counterpart with a minimum of 6 pixels per major unit.
        labObjCurve.fScalePixelY = fOldScalePixelY + (y - relativeY);
        if (labObjCurve.fScalePixelY < 6) labObjCurve.fScalePixelY = 6;
        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }

    /// <summary>
    /// Only sets the shared Lab3D press flags; the isOn value is read in OnIsShowToggleChanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]  public void OnToggleDown()
    {
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = gameObject;
    }

    /// <summary>
    /// Matches toggles to curves by position: the n-th child of gmePanelBody whose name starts with
    /// "Toggle_" sets curves[n].isShow. This needs the toggles to be the clones from
    /// ReFreshCurveList, under the body, in curve order, and no more of them than there are curves.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]  public void OnIsShowToggleChanged()
    {
        int index = 0;
        foreach (Transform item in gmePanelBody.transform)
        {
            if (item.gameObject.name.StartsWith("Toggle_"))
            {
                labObjCurve.curves[index].isShow = item.gameObject.GetComponent<Toggle>().isOn;
                index++;
            }
        }
        // The redraw is not done inside the toggle event but deferred to Update.
        isToggleChanged = true;
    }

    /// <summary>
    /// Draws every stored point of each visible BaseData curve as a "一Circle" dot, whatever its
    /// strDrawType. Connecting "一CircleLine" segments are added only when phy_gao_066.instance
    /// exists and its isShowLine is true.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]  private void ReFreshCurveTable()
    {
        int j = 0;
        // DestroyImmediate removes the child at once and shifts the later ones down, so j is
        // stepped back to avoid skipping the next child.
        while (j < gmePanelBody.transform.childCount)
        {
            if (gmePanelBody.transform.GetChild(j).gameObject.name.StartsWith("一Circle<"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(j).gameObject);
                j--;
            }
            j++;
        }
        // A second pass is needed because the "一Circle<" prefix does not match "一CircleLine<"
        // names.
        j = 0;
        while (j < gmePanelBody.transform.childCount)
        {
            if (gmePanelBody.transform.GetChild(j).gameObject.name.StartsWith("一CircleLine<"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(j).gameObject);
                j--;
            }
            j++;
        }

        for (int i = 0; i < labObjCurve.curves.Count; i++)
        {
            if (labObjCurve.curves[i].isShow == false)
                continue;
            if (labObjCurve.curves[i].strDataSourceType != "BaseData")
                continue;

            // The old positions start at 0, but lines are drawn only for k > 0, so the first point
            // is never joined to (0, 0).
            float PosistionX = 0, PosistionY = 0;
            float oldPosistionX = 0, oldPosistionY = 0;
            for (int k = 0; k < labObjCurve.curves[i].curveDatas.Count; k++)
            {
                PosistionX = labObjCurve.curves[i].curveDatas[k].fDataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                PosistionY = labObjCurve.curves[i].curveDatas[k].fDataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                //----Point----//
                GameObject gmePanelColl = Instantiate(gmePanelBaseDot);
                gmePanelColl.SetActive(true);
                gmePanelColl.name = "一Circle<" + labObjCurve.curves[i].strShowName + ">" + k;
                gmePanelColl.transform.SetParent(gmePanelBody.transform);
                gmePanelColl.transform.localScale = new Vector3(1, 1, 1);
                // Rotation is reset before the 45-degree turn, since Rotate is relative.
                gmePanelColl.transform.localRotation = Quaternion.identity;
                gmePanelColl.transform.Rotate(0, 0, 45);
                gmePanelColl.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                gmePanelColl.GetComponent<RectTransform>().anchoredPosition = new Vector3(PosistionX, PosistionY);
                gmePanelColl.transform.localPosition = new Vector3(gmePanelColl.transform.localPosition.x, gmePanelColl.transform.localPosition.y, 0);

                //----Line----//
                if (phy_gao_066.instance != null && phy_gao_066.instance.isShowLine && k > 0)
                {
                    GameObject gmePanelLine = Instantiate(gmePanelBaseLine);
                    gmePanelLine.SetActive(true);
                    gmePanelLine.name = "一CircleLine<" + labObjCurve.curves[i].strShowName + ">" + k;
                    gmePanelLine.transform.SetParent(gmePanelBody.transform);
                    gmePanelLine.transform.localScale = new Vector3(1, 1, 1);
                    float delta_x = PosistionX - oldPosistionX;
                    float delta_y = PosistionY - oldPosistionY;
                    float l = Mathf.Sqrt(delta_x * delta_x + delta_y * delta_y);
                    float rad = Math3D.XYToRad(delta_x, delta_y);
                    gmePanelLine.GetComponent<RectTransform>().sizeDelta = new Vector2(l, 1.3f);
                    gmePanelLine.transform.localRotation = Quaternion.identity;
                    gmePanelLine.transform.Rotate(0, 0, rad * Mathf.Rad2Deg);
                    gmePanelLine.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                    gmePanelLine.GetComponent<RectTransform>().anchoredPosition = new Vector3((PosistionX + oldPosistionX) * 0.5f, (PosistionY + oldPosistionY) * 0.5f);
                    gmePanelLine.transform.localPosition = new Vector3(gmePanelLine.transform.localPosition.x, gmePanelLine.transform.localPosition.y, 0);
                }

                // The current point becomes the start of the next segment.
                oldPosistionX = PosistionX;
                oldPosistionY = PosistionY;
            }
        }
    }

    /// <summary>
    /// Rebuilds every "一BL" dot and segment from all stored data. The pan and zoom handlers call it
    /// because the dots and segments Update adds one at a time hold fixed pixel positions.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]  private void ReFreshCurveBL()
    {
        int j = 0;
        while (j < gmePanelBody.transform.childCount)
        {
            string strName = gmePanelBody.transform.GetChild(j).gameObject.name;
            if (strName.StartsWith("一BLLine<") || strName.StartsWith("一BLDot<"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(j).gameObject);
                j--;
            }
            j++;
        }

        for (int i = 0; i < labObjCurve.curves.Count; i++)
        {
            // Skips hidden curves, non-BaseData curves, and curves with an empty X or Y name.
            if (!(labObjCurve.curves[i].isShow == true))
                continue;
            if (labObjCurve.curves[i].strDataSourceType != "BaseData")
                continue;
            if (!(labObjCurve.curves[i].strNameX != ""))
                continue;
            if (!(labObjCurve.curves[i].strNameY != ""))
                continue;

            float x1 = 0, y1 = 0, x2 = 0, y2 = 0;
            float width = gmePanelBody.GetComponent<RectTransform>().rect.width;
            float height = gmePanelBody.GetComponent<RectTransform>().rect.height;
            // Seeding x1 and y1 with the first point makes the k = 0 step start from itself; no
            // segment is drawn there in any case.
            if (labObjCurve.curves[i].curveDatas.Count > 0)
            {
                x1 = labObjCurve.curves[i].curveDatas[0].fDataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                y1 = labObjCurve.curves[i].curveDatas[0].fDataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
            }

            for (int k = 0; k < labObjCurve.curves[i].curveDatas.Count; k++)
            {
                x2 = labObjCurve.curves[i].curveDatas[k].fDataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                y2 = labObjCurve.curves[i].curveDatas[k].fDataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                //----Point----//
                if (labObjCurve.curves[i].strDrawType.Contains("Coll"))
                {
                    GameObject gmePanelColl = Instantiate(gmePanelBaseDot);
                    gmePanelColl.SetActive(true);
                    gmePanelColl.name = "一BLDot<" + labObjCurve.curves[i].strShowName + ">" + k;
                    gmePanelColl.transform.SetParent(gmePanelBody.transform);
                    gmePanelColl.transform.localScale = new Vector3(1, 1, 1);
                    gmePanelColl.transform.Rotate(0, 0, 45);
                    gmePanelColl.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                    gmePanelColl.GetComponent<RectTransform>().anchoredPosition = new Vector3(x2, y2);
                }

                // 线段完全在面板外则不绘制 //
                bool isOutside = (x1 < -width / 2 && x2 < -width / 2) || (x1 > width / 2 && x2 > width / 2) ||
                                 (y1 < -height / 2 && y2 < -height / 2) || (y1 > height / 2 && y2 > height / 2);

                //----Line----//
                if (!isOutside && k > 0 && labObjCurve.curves[i].strDrawType.Contains("Line"))
                {
                    GameObject gmePanelLine = Instantiate(gmePanelBaseLine);
                    gmePanelLine.SetActive(true);
                    // Same one-sided pivot rule for curves 0 and 1 as in Update.
                    if (i == 0 && phy_gao_013.instance.leftF == 0)
                        gmePanelLine.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0);
                    if (i == 1 && phy_gao_013.instance.rightF == 0)
                        gmePanelLine.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 1);
                    gmePanelLine.name = "一BLLine<" + labObjCurve.curves[i].strShowName + ">" + k;
                    gmePanelLine.transform.SetParent(gmePanelBody.transform);
                    gmePanelLine.transform.localScale = new Vector3(1, 1, 1);
                    //计算长度旋转
                    float delta_x = x2 - x1;
                    float delta_y = y2 - y1;
                    float l = Mathf.Sqrt(delta_x * delta_x + delta_y * delta_y);
                    float rad = Math3D.XYToRad(delta_x, delta_y);
                    gmePanelLine.transform.rotation = Quaternion.identity;
                    gmePanelLine.transform.Rotate(0, 0, rad * Mathf.Rad2Deg);
                    gmePanelLine.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                    gmePanelLine.GetComponent<RectTransform>().sizeDelta = new Vector2(l, 1.3f);
                    gmePanelLine.GetComponent<RectTransform>().anchoredPosition = new Vector3((x2 + x1) * 0.5f, (y2 + y1) * 0.5f);
                    gmePanelLine.transform.localPosition = new Vector3(gmePanelLine.transform.localPosition.x, gmePanelLine.transform.localPosition.y, 0);
                }

                // The current point becomes the start of the next segment.
                x1 = x2;
                y1 = y2;
            }
        }
    }

    /// <summary>
    /// Destroys and rebuilds one show/hide toggle per curve, laid out by labObjCurve.strShowWhere.
    /// Any value other than the four handled ones leaves no toggles. Each toggle's label shows the
    /// curve's name and colour, and its isOn mirrors isShow.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]  private void ReFreshCurveList()
    {
        // i is stepped back after each immediate destroy so the child that moves into slot i is
        // checked too.
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("Toggle_"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }

        GameObject goToggle;
        // TopLeft: a column 4 pixels from the left going down in 15-pixel steps: curve 0 at y =
        // -10, curve 1 at -25, curve 2 at -40.
        if (labObjCurve.strShowWhere == "TopLeft")
        {
            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                goToggle = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                goToggle.SetActive(true);
                goToggle.name = "Toggle_" + labObjCurve.curves[i].strShowName;
                goToggle.transform.SetParent(gmeToggleIsShow.transform.parent);
                goToggle.transform.localScale = gmeToggleIsShow.transform.localScale;
                goToggle.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, -10 - 15 * i);
                Lab3D.GetChildGameObjectByName(goToggle, "Text").GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
                Lab3D.GetChildGameObjectByName(goToggle, "Text").GetComponent<Text>().color = labObjCurve.curves[i].colFront;
                goToggle.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
            }
        }
        else if (labObjCurve.strShowWhere == "Info")
        {
            float iWidth = 0;
            float iMaxWidth = 0;
            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                goToggle = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                goToggle.SetActive(true);
                goToggle.name = "Toggle_" + labObjCurve.curves[i].strShowName;
                goToggle.transform.SetParent(gmeToggleIsShow.transform.parent);
                goToggle.transform.localScale = gmeToggleIsShow.transform.localScale;
                goToggle.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, 0);
                Lab3D.GetChildGameObjectByName(goToggle, "Text").GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
                Lab3D.GetChildGameObjectByName(goToggle, "Text").GetComponent<Text>().color = labObjCurve.curves[i].colFront;
                goToggle.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
                iWidth = Lab3D.GetChildGameObjectByName(goToggle, "Text").GetComponent<Text>().preferredWidth;
                if (iMaxWidth < iWidth)
                    iMaxWidth = iWidth;
            }
            int iCount = 0;
            for (int i = 0; i < gmePanelBody.transform.childCount; i++)
            {
                //重新定位ToggleIsShow的位置
                if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("Toggle_"))
                {
                    // x = oldWidth - widest label * 0.6 * 1.2 - 20, where 0.6 is the label scale
                    // set just below. Example: oldWidth 400 and widest 100 give 400 - 72 - 20 =
                    // 308. Rows step down from -10.
                    gmePanelBody.transform.GetChild(i).gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(oldWidth - iMaxWidth * 0.6f * 1.2f - 20, -10 - 15 * iCount);
                    // Child index 1 of each toggle is taken to be its Text: it is scaled to 0.6
                    // and given font size 28.
                    gmePanelBody.transform.GetChild(i).gameObject.transform.GetChild(1).localScale = new Vector3(0.6f, 0.6f, 0.6f);
                    gmePanelBody.transform.GetChild(i).gameObject.transform.GetChild(1).GetComponent<Text>().fontSize = 28;
                    iCount++;
                }
            }
        }
        else if (labObjCurve.strShowWhere == "BottomLeft")
        {
            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                goToggle = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                goToggle.SetActive(true);
                goToggle.name = "Toggle_" + labObjCurve.curves[i].strShowName;
                goToggle.transform.SetParent(gmeToggleIsShow.transform.parent);
                goToggle.transform.localScale = gmeToggleIsShow.transform.localScale;
                goToggle.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, -oldHeight + 10.0f + 15 * i);
                Lab3D.GetChildGameObjectByName(goToggle, "Text").GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
                Lab3D.GetChildGameObjectByName(goToggle, "Text").GetComponent<Text>().color = labObjCurve.curves[i].colFront;
                goToggle.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
            }
        }
        else if (labObjCurve.strShowWhere == "DataSet")
        {
            float iWidth = 0;
            float iMaxWidth = 0;
            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                goToggle = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                goToggle.SetActive(true);
                goToggle.name = "Toggle_" + labObjCurve.curves[i].strShowName;
                goToggle.transform.SetParent(gmeToggleIsShow.transform.parent);
                goToggle.transform.localScale = gmeToggleIsShow.transform.localScale;
                goToggle.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, 0);
                Lab3D.GetChildGameObjectByName(goToggle, "Text").GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
                Lab3D.GetChildGameObjectByName(goToggle, "Text").GetComponent<Text>().color = labObjCurve.curves[i].colFront;
                goToggle.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
                iWidth = Lab3D.GetChildGameObjectByName(goToggle, "Text").GetComponent<Text>().preferredWidth;
                if (iMaxWidth < iWidth)
                    iMaxWidth = iWidth;
            }
            int iCount = 0;
            for (int i = 0; i < gmePanelBody.transform.childCount; i++)
            {
                //重新定位ToggleIsShow的位置
                if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("Toggle_"))
                {
                    gmePanelBody.transform.GetChild(i).gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(oldWidth - iMaxWidth * 0.6f * 1.2f - 18, -oldHeight + 10.0f + 15 * iCount);
                    iCount++;
                }
            }
        }
    }

    /// <summary>
    /// Recolours the axes and their names, moves the scale handles, deletes the old grid lines,
    /// dots and number labels, and redraws them for the current centre and scales. The horizontal
    /// pass makes the "一LineH" lines, "一XSubDot" dots and "一XNumber" labels; the vertical pass
    /// makes the "一LineV", "一YSubDot" and "一YNumber" ones.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]  private void ReFreshGrid()
    {
        // 是否变色 //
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
        // The handles sit one major unit from the origin on each axis.
        gmePixelScaleX.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX + labObjCurve.fScalePixelX, centerY);
        gmePixelScaleY.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX, centerY + labObjCurve.fScalePixelY);

        int j;
        string strName;
        //----X轴内容----//
        j = 0;
        // "一LineH" and "一XSubDot" clones are searched for under gmePanelX, so gmePanelXSub must be
        // a child of gmePanelX for old ones to be removed.
        while (j < gmePanelX.transform.childCount)
        {
            strName = gmePanelX.transform.GetChild(j).gameObject.name;
            if (strName.StartsWith("一LineH") || strName.StartsWith("一XSubDot"))
            {
                DestroyImmediate(gmePanelX.transform.GetChild(j).gameObject);
                j -= 1;
            }
            j += 1;
        }
        j = 0;
        // "一XNumber" labels are searched for under gmePanelY, so textYNumber must sit under
        // gmePanelY.
        while (j < gmePanelY.transform.childCount)
        {
            if (gmePanelY.transform.GetChild(j).gameObject.name.StartsWith("一XNumber"))
            {
                DestroyImmediate(gmePanelY.transform.GetChild(j).gameObject);
                j -= 1;
            }
            j += 1;
        }
        //----Y轴内容----//
        j = 0;
        while (j < gmePanelY.transform.childCount)
        {
            strName = gmePanelY.transform.GetChild(j).gameObject.name;
            if (strName.StartsWith("一LineV") || strName.StartsWith("一YSubDot"))
            {
                DestroyImmediate(gmePanelY.transform.GetChild(j).gameObject);
                j -= 1;
            }
            j += 1;
        }
        j = 0;
        while (j < gmePanelX.transform.childCount)
        {
            if (gmePanelX.transform.GetChild(j).gameObject.name.StartsWith("一YNumber"))
            {
                DestroyImmediate(gmePanelX.transform.GetChild(j).gameObject);
                j -= 1;
            }
            j += 1;
        }

        // Uses the cached body size, so Update must have refreshed oldWidth and oldHeight before a
        // resize redraw.
        float width = oldWidth;
        float height = oldHeight;
        bool isFirst;

        //----横向网格及Y轴标尺----//
        isFirst = true;
        // Walks the major rows that fit the panel; the int cast truncates toward zero. Example:
        // height 300, centerY 0 and fScalePixelY 50 start at (int)(-150 / 50) = -3 and run while
        // 150 + 50 * i <= 300, so i goes from -3 to 3.
        for (int i = (int)((-centerY - height / 2) / labObjCurve.fScalePixelY); height / 2 + centerY + labObjCurve.fScalePixelY * i <= height; i++)
        {
            //----最下方小格----//
            if (isFirst)
            {
                // Only the first row also gets nine sub-lines below it; every later major line
                // gets its sub-lines above it.
                isFirst = false;
                if (labObjCurve.isShowSubGrid)
                {
                    for (int k = 1; k <= 9; k++)
                    {
                        GameObject gmePanelSub = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        gmePanelSub.name = "一LineH" + i;
                        gmePanelSub.SetActive(true);
                        gmePanelSub.transform.SetParent(gmePanelXSub.transform.parent);
                        gmePanelSub.transform.localScale = new Vector3(1, 0.3f, 1);
                        gmePanelSub.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        // Sub-lines split a major step into tenths: with 50 pixels per unit they
                        // sit 5, 10, ... 45 pixels away.
                        gmePanelSub.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * i - labObjCurve.fScalePixelY / 10 * k);
                        gmePanelSub.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 1);
                    }
                }
            }

            // Row 0 lies on the X axis, so it gets no major line, only the sub-lines above it.
            if (i == 0)
            {
                //----小格----//
                if (labObjCurve.isShowSubGrid)
                {
                    for (int k = 1; k <= 9; k++)
                    {
                        GameObject gmePanelSub = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        gmePanelSub.name = "一LineH" + i;
                        gmePanelSub.SetActive(true);
                        gmePanelSub.transform.SetParent(gmePanelXSub.transform.parent);
                        gmePanelSub.transform.localScale = new Vector3(1, 0.3f, 1);
                        gmePanelSub.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gmePanelSub.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * i + labObjCurve.fScalePixelY / 10 * k);
                        gmePanelSub.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 1);
                    }
                }
            }
            else if (labObjCurve.isShowGrid)
            {
                //----主格----//
                GameObject gmePanelMain = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                gmePanelMain.name = "一LineH" + i;
                gmePanelMain.SetActive(true);
                gmePanelMain.transform.SetParent(gmePanelXSub.transform.parent);
                gmePanelMain.transform.localScale = new Vector3(1, 0.5f, 1);
                gmePanelMain.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.25f);
                // Lines are positioned by fScalePixelY * i alone, because their parent already
                // moves with centerY.
                gmePanelMain.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * i);
                gmePanelMain.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 1);

                //----小格----//
                if (labObjCurve.isShowSubGrid)
                {
                    for (int k = 1; k <= 9; k++)
                    {
                        GameObject gmePanelSub = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        gmePanelSub.name = "一LineH" + i;
                        gmePanelSub.SetActive(true);
                        gmePanelSub.transform.SetParent(gmePanelXSub.transform.parent);
                        gmePanelSub.transform.localScale = new Vector3(1, 0.3f, 1);
                        gmePanelSub.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gmePanelSub.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * i + labObjCurve.fScalePixelY / 10 * k);
                        gmePanelSub.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 1);
                    }
                }
            }
            else if (i != 1)
            {
                //----截距点----//
                GameObject gmePanelDot = Instantiate(gmePanelXSubDot, Vector3.zero, gmePanelXSub.transform.rotation);
                gmePanelDot.name = "一XSubDot" + i;
                gmePanelDot.SetActive(true);
                gmePanelDot.transform.SetParent(gmePanelXSub.transform.parent);
                gmePanelDot.transform.localScale = new Vector3(1, 1, 1);
                gmePanelDot.GetComponent<Image>().color = labObjCurve.colFront;
                gmePanelDot.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX + 1, labObjCurve.fScalePixelY * i);
            }

            //----定位标尺文本----//
            GameObject goText = Instantiate(textYNumber.gameObject, Vector3.zero, gmePanelXSub.transform.rotation);
            goText.SetActive(true);
            goText.name = "一XNumber" + i;
            goText.transform.SetParent(textYNumber.transform.parent);
            goText.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            // Labels add centerY themselves. With label scale 0.5, the text reads i * fScaleY: i =
            // 2 with fScaleY = 0.5 shows "1".
            goText.GetComponent<RectTransform>().anchoredPosition = new Vector2(-4, -height / 2 - 9 + centerY + labObjCurve.fScalePixelY * i);
            goText.GetComponent<Text>().color = labObjCurve.colFront;
            goText.GetComponent<Text>().text = "" + (i * labObjCurve.fScaleY);
        }

        //----纵向网格及X轴标尺----//
        isFirst = true;
        // Same row walk as above, across the width, for vertical lines.
        for (int i = (int)((-centerX - width / 2) / labObjCurve.fScalePixelX); width / 2 + centerX + labObjCurve.fScalePixelX * i <= width; i++)
        {
            //左侧小格
            if (isFirst)
            {
                isFirst = false;
                if (labObjCurve.isShowSubGrid)
                {
                    for (int k = 1; k <= 9; k++)
                    {
                        GameObject gmePanelSub = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                        gmePanelSub.name = "一LineV" + i;
                        gmePanelSub.SetActive(true);
                        gmePanelSub.transform.SetParent(gmePanelYSub.transform.parent);
                        gmePanelSub.transform.localScale = new Vector3(0.3f, 1, 1);
                        gmePanelSub.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gmePanelSub.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * i - labObjCurve.fScalePixelX / 10 * k, 0);
                        gmePanelSub.GetComponent<RectTransform>().sizeDelta = new Vector2(1, height);
                    }
                }
            }

            // Column 0 is the Y axis: sub-lines only.
            if (i == 0)
            {
                //----小格----//
                if (labObjCurve.isShowSubGrid)
                {
                    for (int k = 1; k <= 9; k++)
                    {
                        GameObject gmePanelSub = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                        gmePanelSub.name = "一LineV" + i;
                        gmePanelSub.SetActive(true);
                        gmePanelSub.transform.SetParent(gmePanelYSub.transform.parent);
                        gmePanelSub.transform.localScale = new Vector3(0.3f, 1, 1);
                        gmePanelSub.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gmePanelSub.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * i + labObjCurve.fScalePixelX / 10 * k, 0);
                        gmePanelSub.GetComponent<RectTransform>().sizeDelta = new Vector2(1, height);
                    }
                }
            }
            else if (labObjCurve.isShowGrid)
            {
                //----主格----//
                GameObject gmePanelMain = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                gmePanelMain.name = "一LineV" + i;
                gmePanelMain.SetActive(true);
                gmePanelMain.transform.SetParent(gmePanelYSub.transform.parent);
                gmePanelMain.transform.localScale = new Vector3(0.5f, 1, 1);
                gmePanelMain.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.25f);
                gmePanelMain.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * i, 0);
                gmePanelMain.GetComponent<RectTransform>().sizeDelta = new Vector2(1, height);

                //----小格----//
                if (labObjCurve.isShowSubGrid)
                {
                    for (int k = 1; k <= 9; k++)
                    {
                        GameObject gmePanelSub = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                        gmePanelSub.name = "一LineV" + i;
                        gmePanelSub.SetActive(true);
                        gmePanelSub.transform.SetParent(gmePanelYSub.transform.parent);
                        gmePanelSub.transform.localScale = new Vector3(0.3f, 1, 1);
                        gmePanelSub.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gmePanelSub.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * i + labObjCurve.fScalePixelX / 10 * k, 0);
                        gmePanelSub.GetComponent<RectTransform>().sizeDelta = new Vector2(1, height);
                    }
                }
            }
            else if (i != 1)
            {
                //----截距点----//
                GameObject gmePanelDot = Instantiate(gmePanelYSubDot, Vector3.zero, gmePanelYSub.transform.rotation);
                gmePanelDot.name = "一YSubDot" + i;
                gmePanelDot.SetActive(true);
                gmePanelDot.transform.SetParent(gmePanelYSub.transform.parent);
                gmePanelDot.transform.localScale = new Vector3(1, 1, 1);
                gmePanelDot.GetComponent<Image>().color = labObjCurve.colFront;
                gmePanelDot.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * i, centerY + 1);
            }

            //----定位标尺文本----//
            if (i != 0)
            {
                GameObject goText = Instantiate(textXNumber.gameObject, Vector3.zero, gmePanelYSub.transform.rotation);
                goText.SetActive(true);
                goText.name = "一YNumber" + i;
                goText.transform.SetParent(textXNumber.transform.parent);
                goText.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                goText.GetComponent<RectTransform>().anchoredPosition = new Vector2(-width / 2 + centerX + labObjCurve.fScalePixelX * i, -4);
                goText.GetComponent<Text>().color = labObjCurve.colFront;
                goText.GetComponent<Text>().text = "" + (i * labObjCurve.fScaleX);
            }
        }
    }

    /// <summary>
    /// Takes the record out of the shared list that Awake added it to.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]  private void OnDestroy()
    {
        Lab3D.labObjs.Remove(labObjCurve);
    }

    /// <summary>
    /// Starts a new recording or resumes a paused one. A click while already recording does
    /// nothing; the button states change only after that check.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]  public void OnButtonRecordClick()
    {
        if (labObjCurve.iRecordState == 1)
            return;

        gmeButtonSetting.GetComponent<Button>().interactable = false;
        gmeButtonRecord.GetComponent<Button>().interactable = false;
        gmeButtonPause.GetComponent<Button>().interactable = true;
        gmeButtonStop.GetComponent<Button>().interactable = true;

        switch (labObjCurve.iRecordState)
        {
            case 0:
                // A fresh start clears only BaseData curves; other curves keep their data.
                for (int i = 0; i < labObjCurve.curves.Count; i++)
                {
                    if (labObjCurve.curves[i].strDataSourceType == "BaseData")
                    {
                        labObjCurve.curves[i].curveDatas.Clear();
                    }
                }
                // Redrawn at once so the old recording's dots and segments disappear.
                ReFreshCurveBL();
                labObjCurve.iRecordState = 1;
                // fRecordTime starts at 0 for the first sample.
                fStartRecordTime = Time.time;
                fRecordTime = Time.time - fStartRecordTime;
                break;
            // Resuming from state 2 shifts the start time forward by the pause length.
            case 2:
                labObjCurve.iRecordState = 1;
                // Example: start 2, paused at 10, resumed at 14 gives a new start of 6, so
                // recorded time carries on from 8.
                fStartRecordTime += (Time.time - fPauseRecordTime);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Switches between recording and paused. In state 0 only the button states change.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]  public void OnButtonPauseClick()
    {
        gmeButtonRecord.GetComponent<Button>().interactable = false;
        gmeButtonPause.GetComponent<Button>().interactable = true;
        gmeButtonStop.GetComponent<Button>().interactable = true;

        if (labObjCurve.iRecordState == 1)
        {
            // The label switches to the resume text while paused.
            textButtonPause.text = "继续录制";
            labObjCurve.iRecordState = 2;
            fPauseRecordTime = Time.time;
            return;
        }
        if (labObjCurve.iRecordState == 2)
        {
            textButtonPause.text = "暂停录制";
            labObjCurve.iRecordState = 1;
            float timeReduce;
            // Same start-time shift as a resume from OnButtonRecordClick, so pauses are left out
            // of fRecordTime.
            timeReduce = Time.time - fPauseRecordTime;
            fStartRecordTime += timeReduce;
            return;
        }
    }

    /// <summary>
    /// Ends the recording and re-enables settings and record. The data stays until the next fresh
    /// start or a clear.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]  public void OnButtonStopClick()
    {
        gmeButtonSetting.GetComponent<Button>().interactable = true;
        gmeButtonRecord.GetComponent<Button>().interactable = true;
        gmeButtonPause.GetComponent<Button>().interactable = false;
        gmeButtonStop.GetComponent<Button>().interactable = false;
        if (labObjCurve.iRecordState == 1 || labObjCurve.iRecordState == 2)
            labObjCurve.iRecordState = 0;
    }

    /// <summary>
    /// Removes all plotted objects and empties the data of every curve, whatever its source. The
    /// record state is left as it is.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]  public void OnButtonClearClick()
    {
        int i, j, k;
        i = 0;
        while (i < gmePanelBody.transform.childCount)
        {
            // The shorter "一BL" prefix catches both "一BLDot<" and "一BLLine<" objects.
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("一BL"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i -= 1;
            }
            i++;
        }

        j = 0;
        while (j < gmePanelBody.transform.childCount)
        {
            // "一Circle" also matches "一CircleLine" names, so one pass removes both dots and lines.
            if (gmePanelBody.transform.GetChild(j).gameObject.name.StartsWith("一Circle"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(j).gameObject);
                j -= 1;
            }
            j += 1;
        }

        k = 0;
        while (k < labObjCurve.curves.Count)
        {
            labObjCurve.curves[k].curveDatas.Clear();
            k++;
        }
    }

    /// <summary>
    /// Opens the settings panel under "09_Controls" unless one whose name starts with
    /// "Panel_CurveObjectSetting" is already there, so only one opens at a time.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]  public void OnButtonSettingClick()
    {
        GameObject goControlParent;
        goControlParent = GameObject.Find("09_Controls");
        if (Lab3D.GetChildGameObjectStartsWith(goControlParent, "Panel_CurveObjectSetting") == null)
        {
            GameObject goj = Instantiate(Resources.Load("Prefabs/UI/Panels/Panel_CurveObjectSetting_Simulated"), Vector3.zero, Quaternion.identity) as GameObject;
            goj.name = "Panel_CurveObjectSetting";
            goj.transform.SetParent(goControlParent.transform);
            // The scale is PanelFormScaleBase / PanelFormScale on every axis.
            goj.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
            // Screen.width / 2 is integer division before conversion, which puts the panel at the
            // screen centre.
            goj.transform.position = new Vector3(Screen.width / 2, Screen.height / 2);
            // Gives the panel this labObjCurve and this GameObject, so its edits go into the
            // record this component draws from.
            goj.GetComponent<_PanelCurveObjectSetting_S>().labObjCurve = labObjCurve;
            goj.GetComponent<_PanelCurveObjectSetting_S>().gmePanelCurveObject = gameObject;
        }
    }

    /// <summary>
    /// Full redraw: grid, toggles, point table, then the recorded dots and segments. Start, the
    /// resize path and the toggle path all use this same sequence.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]  public void OnButtonRefreshClick()
    {
        ReFreshGrid();
        ReFreshCurveList();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }
}
