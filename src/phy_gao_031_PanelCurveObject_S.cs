/*
 * Draws recorded data curves on a UI panel with a movable origin and stretchable axes, and samples
 * new data while recording is on. Awake creates a LabObjectCurve and registers it in
 * Lab3D.labObjs, OnDestroy removes it, and Start applies the model's stored position and center
 * before a full rebuild. Update appends one sample per variable-data curve while iRecordState is 1
 * and draws only the newest dot and segment, and it rebuilds everything after a body resize or a
 * show-toggle change. Each rebuild destroys children by name prefix and instantiates fresh copies
 * of template objects, so the name given at creation decides which pass later clears an object. A
 * value v becomes pixel v * fScalePixel / fScale + center on each axis.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class phy_gao_031_PanelCurveObject_S : MonoBehaviour
{
    /// <summary>
    /// Area that holds the drawn dots, segments and show toggles; its rect size drives the edge
    /// tests, the grid extent and the resize check in Update.
    /// </summary>
    public GameObject gmePanelBody;
    /// <summary>
    /// Horizontal axis: Update keeps its anchored y at centerY, and ReFreshGrid looks among its
    /// children for old horizontal grid lines, tick dots and X number labels.
    /// </summary>
    public GameObject gmePanelX;
    /// <summary>
    /// Vertical axis: Update keeps its anchored x at centerX, and ReFreshGrid looks among its
    /// children for old vertical grid lines, tick dots and Y number labels.
    /// </summary>
    public GameObject gmePanelY;
    public GameObject gmePanelXCross;
    public GameObject gmePanelYCross;
    /// <summary>
    /// Grid line templates; copies go under the template's own parent, main lines at scale 1 and
    /// sub-lines thinned to 0.3 across their width.
    /// </summary>
    public GameObject gmePanelXSub;
    public GameObject gmePanelYSub;
    /// <summary>
    /// Tick-dot templates, placed on the axis at whole units when the full grid is off.
    /// </summary>
    public GameObject gmePanelXSubDot;    
    public GameObject gmePanelYSubDot;
    
    public Text textX;
    public Text textY;
    /// <summary>
    /// Number label templates; each copy is shown at half scale and reads i * fScaleX or i *
    /// fScaleY for grid index i.
    /// </summary>
    public Text textXNumber;
    public Text textYNumber;
    /// <summary>
    /// Scale handles; ReFreshGrid places them one axis unit from the origin, fScalePixelX pixels
    /// right and fScalePixelY pixels up.
    /// </summary>
    public GameObject gmePixelScaleX;
    public GameObject gmePixelScaleY;

    /// <summary>
    /// Toggle template; ReFreshCurveList copies it once per curve, and OnIsShowToggleChanged reads
    /// the copies back into each curve's isShow.
    /// </summary>
    public GameObject gmeToggleIsShow;    
    /// <summary>
    /// Templates for one segment image and one dot image; segments are stretched, rotated and
    /// centered between their ends, dots turned 45 degrees.
    /// </summary>
    public GameObject gmePanelBaseLine;
    public GameObject gmePanelBaseDot;
    
    /// <summary>
    /// Plot origin in the body panel's anchored coordinates, where the edge tests place the panel
    /// edges at ±width/2 and ±height/2; taken from labObjCurve in Start and written back on drag
    /// and resize.
    /// </summary>
    public float centerX;
    public float centerY;
    /// <summary>
    /// Pointer reference captured on pointer down: an offset from the origin for origin drags, but
    /// the raw scaled pointer coordinate for scale drags.
    /// </summary>
    public float relativeX;
    public float relativeY;    
    /// <summary>
    /// The scale drags add the pointer movement to these saved values, not to the current ones, so
    /// the result follows the total drag distance.
    /// </summary>
    private float fOldScalePixelX;//保存缩放比例
    private float fOldScalePixelY;//保存缩放比例
    /// <summary>
    /// Body size last seen; Update compares the live rect against these to detect a resize, and
    /// ReFreshGrid and ReFreshCurveList size and place objects from these values, so they must be
    /// set before those run.
    /// </summary>
    private float oldWidth;//保存宽度
    private float oldHeight;//保存高度
    /// <summary>
    /// Model shared through Lab3D.labObjs and handed to the settings panel; it holds the curves
    /// with their samples, the scales, colors, display options and record state.
    /// </summary>
    public LabObjectCurve labObjCurve;
    
    /// <summary>
    /// The sampling condition in Update needs more than this many seconds of real time since the
    /// last sample, measured against fOldTime.
    /// </summary>
    private float fStepTimeForRecord;
    private float fOldTime;

    /// <summary>
    /// Elapsed record time, Lab3D.fTimeUpdate minus fStartRecordTime, stored with each sample and
    /// used for any axis named as time.
    /// </summary>
    private float fRecordTime;
    /// <summary>
    /// Moved forward by each pause length on resume, so paused time is left out of fRecordTime.
    /// </summary>
    private float fStartRecordTime;
    private float fPauseRecordTime;

    /// <summary>
    /// Record, pause, stop and settings buttons; the record handlers switch their interactable
    /// flags to match the record state.
    /// </summary>
    public GameObject gmeButtonRecord;
    public GameObject gmeButtonPause;
    public Text textButtonPause;
    public GameObject gmeButtonStop;
    public GameObject gmeButtonSetting;

    /// <summary>
    /// Set by a show-toggle change and consumed in Update, so the rebuild that destroys and
    /// recreates the toggles runs on a later frame instead of inside the toggle's own callback.
    /// </summary>
    private bool isToggleChanged;
    private bool isDraging;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void Awake()
    {
        gameObject.name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11022);
        // The model is created and registered before any Start, and the root RectTransform's size
        // and position are stored in it; Start reads the position and center back, so values put
        // on labObjCurve between Awake and Start take effect.
        labObjCurve = new LabObjectCurve();
       Lab3D.labObjs.Add(labObjCurve);
        labObjCurve.gmeObj = gameObject;
        labObjCurve.name = gameObject.name;
        // Size here comes from the root RectTransform, not from gmePanelBody; the resize branch in
        // Update does the same.
        labObjCurve.fHeight=gameObject.GetComponent<RectTransform>().rect.height;
        labObjCurve.fWidth=gameObject.GetComponent<RectTransform>().rect.width;
        labObjCurve.anchoredPosition=gameObject.GetComponent<RectTransform>().anchoredPosition;
    }
        
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Start()
    {
        // The origin comes from the model, so a model filled in after Awake decides where the axes
        // start.
        centerX = labObjCurve.fCenterX;
        centerY = labObjCurve.fCenterY;

        gameObject.GetComponent<RectTransform>().anchoredPosition=labObjCurve.anchoredPosition;

        // Whatever record state the model carried is dropped, so the panel starts stopped.
        labObjCurve.iRecordState = 0;//记录状态为0
       // oldWidth and oldHeight must hold the body size before the refresh below, because
       // ReFreshGrid and ReFreshCurveList lay out from them.
       oldWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
        oldHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;

        OnButtonRefreshClick();//调用刷新按钮的点击事件

        // The object name is reapplied from the model, so a name set on labObjCurve before Start
        // replaces the one given in Awake.
        labObjCurve.gmeObj.name = labObjCurve.name;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void Update()
    {
        int i;
        int dataCount;
        LabObjectCurve.Curve.CurveData curveData;
        int dataIndexX;
        int dataIndexY;
        float pointX;
        float pointY;
        float startX;
        float startY;
        float dataX;
        float dataY;
        float width;
        float height;
        GameObject gmePoint;
        GameObject gmeLine;

        // Copies the panel's current position into the model every frame, so the model follows
        // moves of the panel.
        labObjCurve.anchoredPosition = gameObject.GetComponent<RectTransform>().anchoredPosition;
        // Each frame pins the X axis to y = centerY and the Y axis to x = centerX, keeping their
        // other coordinate; grid objects built under the axes move with them.
        gmePanelX.GetComponent<RectTransform>().anchoredPosition = new Vector2(gmePanelX.GetComponent<RectTransform>().anchoredPosition.x, centerY);
        gmePanelY.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX, gmePanelY.GetComponent<RectTransform>().anchoredPosition.y);

        ///记录曲线
        if (labObjCurve.iRecordState == 1 && Time.realtimeSinceStartup - fOldTime > fStepTimeForRecord)///记录数据状态 为 开始记录
        {
            // The interval check and fOldTime use real time since startup, while the time stored
            // in samples comes from Lab3D.fTimeUpdate minus the start time.
            fOldTime = Time.realtimeSinceStartup;
            fRecordTime = Lab3D.fTimeUpdate - fStartRecordTime;

            // Each qualifying curve gets one new sample per pass, appended to curveDatas; only the
            // newest dot and segment are drawn here, and ReFreshCurveBL later redraws whole
            // curves.
            for (i = 0; i < labObjCurve.curves.Count; i++)
            {
                // Curves whose strDataSourceType differs from the string KX0HrYNeb(11060) get no
                // sample.
                if (labObjCurve.curves[i].strDataSourceType != vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11060))
                {////////数据源选的不是 变量数据
                    continue;
                }

                curveData = new LabObjectCurve.Curve.CurveData();
                // An axis named with the string KX0HrYNeb(11080) takes the elapsed record time
                // instead of a variable value, which lets a curve be plotted against time.
                if (labObjCurve.curves[i].strNameX == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11080))
                {
                    curveData.fDataX = fRecordTime;
                }
                else
                {
                    // NameToIndex gives -1 for an unknown name, and that records 0 rather than
                    // failing.
                    dataIndexX = LabProgram.NameToIndex(labObjCurve.curves[i].strNameX);//根据名字获取索引
                    if (dataIndexX == -1)
                    {
                        curveData.fDataX = 0;
                    }
                    else
                    {
                        // Text that is not a number records 0.
                        float.TryParse(LabProgram.BLs[dataIndexX].strValue, out curveData.fDataX);
                    }
                }
                // The Y value follows the same three cases: elapsed time, 0 for an unknown name,
                // or the parsed variable text.
                if (labObjCurve.curves[i].strNameY == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11080))
                {
                    curveData.fDataY = fRecordTime;
                }
                else
                {
                    dataIndexY = LabProgram.NameToIndex(labObjCurve.curves[i].strNameY);//根据名字获取索引
                    if (dataIndexY == -1)
                    {
                        curveData.fDataY = 0;
                    }
                    else
                    {
                        float.TryParse(LabProgram.BLs[dataIndexY].strValue, out curveData.fDataY);
                    }
                }
                curveData.fTime = fRecordTime;
                labObjCurve.curves[i].curveDatas.Add(curveData);

                // The first sample has no predecessor, so only its dot is drawn, without an edge
                // test. Example: value 2 with fScalePixelX 50, fScaleX 1 and centerX -100 lands at
                // 2 * 50 / 1 - 100 = 0.
                if (labObjCurve.curves[i].curveDatas.Count == 1)
                {
                    pointX = labObjCurve.curves[i].curveDatas[0].fDataX;
                    pointY = labObjCurve.curves[i].curveDatas[0].fDataY;
                    pointX = pointX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                    pointY = pointY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                    // A curve gets dots when strDrawType contains KX0HrYNeb(11092) and segments
                    // when it contains KX0HrYNeb(11124); both can hold, and isShow false
                    // suppresses drawing while samples are still recorded.
                    if (labObjCurve.curves[i].strDrawType.Contains(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11092)) && labObjCurve.curves[i].isShow)
                    {
                        gmePoint = Instantiate(gmePanelBaseDot);
                        gmePoint.SetActive(true);
                        // Dots carry the prefix KX0HrYNeb(11100), which ReFreshCurveBL deletes
                        // before redrawing, so these incremental objects are replaced on every
                        // full refresh.
                        gmePoint.name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11100) + labObjCurve.curves[i].strShowName + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11118) + 0;
                        // Assigning transform.parent keeps the world transform, so the scale is
                        // reset to 1 after reparenting.
                        gmePoint.transform.parent = gmePanelBody.transform;
                        gmePoint.transform.localScale = new Vector3(1, 1, 1);
                        gmePoint.transform.Rotate(0, 0, 45);
                        gmePoint.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                        gmePoint.GetComponent<RectTransform>().anchoredPosition = new Vector2(pointX, pointY);
                    }
                }

                // With a single sample there is no segment yet.
                if (labObjCurve.curves[i].curveDatas.Count <= 1)
                {
                    continue;
                }

                // The last two samples form the new segment, both mapped to pixels the same way as
                // the first dot.
                dataCount = labObjCurve.curves[i].curveDatas.Count;
                startX = labObjCurve.curves[i].curveDatas[dataCount - 2].fDataX;
                startY = labObjCurve.curves[i].curveDatas[dataCount - 2].fDataY;
                pointX = labObjCurve.curves[i].curveDatas[dataCount - 1].fDataX;
                pointY = labObjCurve.curves[i].curveDatas[dataCount - 1].fDataY;

                startX = startX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                startY = startY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                pointX = pointX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                pointY = pointY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                // A segment, dot included, is skipped only when both ends lie beyond the same
                // edge; with width 400, x values -250 and -210 are both below -200 and nothing is
                // drawn, while a segment crossing the panel is drawn whole.
                width = gmePanelBody.GetComponent<RectTransform>().rect.width;
                height = gmePanelBody.GetComponent<RectTransform>().rect.height;
                if (startX < -width / 2 && pointX < -width / 2)
                {
                    continue;
                }
                if (startX > width / 2 && pointX > width / 2)
                {
                    continue;
                }
                if (startY < -height / 2 && pointY < -height / 2)
                {
                    continue;
                }
                if (startY > height / 2 && pointY > height / 2)
                {
                    continue;
                }

                if (labObjCurve.curves[i].strDrawType.Contains(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11092)) && labObjCurve.curves[i].isShow)
                {
                    gmePoint = Instantiate(gmePanelBaseDot);
                    gmePoint.SetActive(true);
                    gmePoint.name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11100) + labObjCurve.curves[i].strShowName + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11118) + 0;
                    gmePoint.transform.parent = gmePanelBody.transform;
                    gmePoint.transform.localScale = new Vector3(1, 1, 1);
                    gmePoint.transform.Rotate(0, 0, 45);
                    gmePoint.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                    gmePoint.GetComponent<RectTransform>().anchoredPosition = new Vector2(pointX, pointY);
                }

                if (labObjCurve.curves[i].strDrawType.Contains(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11124)) && labObjCurve.curves[i].isShow)
                {
                    gmeLine = Instantiate(gmePanelBaseLine);
                    gmeLine.SetActive(true);
                    // Segments carry the prefix KX0HrYNeb(11132) plus the sample count, a prefix
                    // ReFreshCurveBL also clears.
                    gmeLine.name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11132) + labObjCurve.curves[i].strShowName + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11118) + dataCount;
                    gmeLine.transform.parent = gmePanelBody.transform;
                    gmeLine.transform.localScale = new Vector3(1, 1, 1);
                    // The segment image is sized to the distance between its ends with thickness
                    // 1.3, turned by the angle Math3D.XYToRad gives for the difference (converted
                    // to degrees), and centered on the midpoint; ends (0,0) and (30,40) give
                    // length 50 at (15,20).
                    dataX = pointX - startX;
                    dataY = pointY - startY;
                    gmeLine.GetComponent<RectTransform>().sizeDelta = new Vector2(Mathf.Sqrt(dataX * dataX + dataY * dataY), 1.3f);
                    // Rotation is reset first because Rotate adds to the current rotation.
                    gmeLine.transform.rotation = Quaternion.identity;
                    gmeLine.transform.Rotate(0, 0, Math3D.XYToRad(dataX, dataY) * Mathf.Rad2Deg);
                    gmeLine.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                    gmeLine.GetComponent<RectTransform>().anchoredPosition = new Vector2((pointX + startX) * 0.5f, (pointY + startY) * 0.5f);
                }
            }
        }

        // A body resize stores the new size and the current center in the model and rebuilds grid,
        // toggles and curves; the early return leaves a pending toggle change for the next frame,
        // which then rebuilds once more.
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

        // A toggle change rebuilds everything, toggles included, and then clears the flag.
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
    /// //移动坐标面板
    /// </summary>
   
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void OnCoordinatePanelDown()
    {
        // Records this panel in Lab3D.gmePanelControlDown and sets Lab3D.isMouseCtrlButton, as
        // every pointer-down handler here does.
        Lab3D.gmePanelControlDown = gameObject;
        Lab3D.isMouseCtrlButton = true;
        // Dividing by lossyScale turns screen pixels into panel units, and keeping the offset
        // stops the origin from jumping to the cursor; centerX 20, pointer x 300 and scale 2 give
        // relativeX = 20 - 150 = -130.
        relativeX = centerX - Input.mousePosition.x / transform.lossyScale.x;
        relativeY = centerY - Input.mousePosition.y / transform.lossyScale.y;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void OnCoordinatePanelDrag()
    {
        isDraging = true;
        // With that offset, moving the pointer to 320 gives centerX = 160 - 130 = 30, so 20 screen
        // pixels move the origin 10 units.
        centerX = Input.mousePosition.x / transform.lossyScale.x + relativeX;
        centerY = Input.mousePosition.y / transform.lossyScale.y + relativeY;
        // The toggle list does not depend on the origin and is not rebuilt; the model center is
        // written after the refresh, which reads centerX and centerY from the fields.
        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();///刷方向类型为BL的曲线
        labObjCurve.fCenterX = centerX;
        labObjCurve.fCenterY = centerY;
    }


    //-------------水平拉伸 垂直拉伸 面板----------
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void OnScalePixelXPanelDown()
    {
        Lab3D.gmePanelControlDown = gameObject;
        Lab3D.isMouseCtrlButton = true;
        // Here relativeX is the raw scaled pointer x, not an offset from the origin.
        relativeX = Input.mousePosition.x / transform.lossyScale.x;
        fOldScalePixelX = labObjCurve.fScalePixelX;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void OnScalePixelXPanelDrag()
    {
        float mouseX;
        	mouseX = Input.mousePosition.x / transform.lossyScale.x;
        // New pixels per unit are the value at pointer down plus the drag distance; 30 units right
        // from 50 gives 80, and 60 units left gives -10, which is raised to 10.
        labObjCurve.fScalePixelX = fOldScalePixelX + (mouseX - relativeX);
        // The floor of 10 keeps the scale positive, which the grid loops and the value-to-pixel
        // mapping divide by.
        if (labObjCurve.fScalePixelX < 10)
        {
            labObjCurve.fScalePixelX = 10;
        }
        // Only the grid and curves are redrawn; the toggles do not depend on the scale.
        ReFreshGrid();
        ReFreshCurveTable();
     ReFreshCurveBL();
    }


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void OnScalePixelYPanelDown()
    {
        Lab3D.gmePanelControlDown = gameObject;
        Lab3D.isMouseCtrlButton = true;
        // Same capture as for the X handle, on the vertical axis.
        relativeY = Input.mousePosition.y / transform.lossyScale.y;
        fOldScalePixelY = labObjCurve.fScalePixelY;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void OnScalePixelYPanelDrag()
    {
        float mouseY;
        	mouseY = Input.mousePosition.y / transform.lossyScale.y;
        // Dragging up raises fScalePixelY from its value at pointer down; anything below 10 is
        // held at 10.
        labObjCurve.fScalePixelY = fOldScalePixelY + (mouseY - relativeY);
        if (labObjCurve.fScalePixelY < 10)
        {
            labObjCurve.fScalePixelY = 10;
        }
	    ReFreshGrid();
        ReFreshCurveTable();
     ReFreshCurveBL();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void OnToggleDown()
    {
        // Only records the shared pointer state; the value change itself is handled by
        // OnIsShowToggleChanged.
        Lab3D.gmePanelControlDown = gameObject;
        Lab3D.isMouseCtrlButton = true;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void OnIsShowToggleChanged()
    {
        int i;

        i = 0;
        // Toggles are matched to curves by order: the i-th child named with the prefix
        // KX0HrYNeb(11152) sets curves[i].isShow, which relies on ReFreshCurveList creating them
        // in curve order under gmePanelBody, one per curve.
        foreach (Transform transform in gmePanelBody.transform)
        {
            if (transform.gameObject.name.StartsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11152)))
            {
                labObjCurve.curves[i].isShow = transform.gameObject.GetComponent<Toggle>().isOn;
                i = i + 1;
            }
        }

        // Redrawing is left to Update on a later frame.
        isToggleChanged = true;
    }
   
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void ReFreshCurveTable()
    {
        int i;
        int curveIndex;
        int dataIndex;
        int dataCount;
        float scaleX;
        float startX ;
        float startY ;
        float spanX;
        float spanY ;
        float dataX;
        float dataY;
        GameObject gmePoint;
        GameObject gmeLine;

        // Dots with the prefix KX0HrYNeb(11178) and lines with the prefix KX0HrYNeb(11202) from
        // the previous call are removed first.
        for (i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11178)))
            {
                Object.DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);

                // DestroyImmediate removes the child at once, so the next child moves into index
                // i; stepping i back checks it instead of skipping it. The other cleanup loops use
                // the same pattern.
                i = i - 1;
            }
        }
        for (i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11202)))
            {
                Object.DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);

                i = i - 1;
            }
        }
        for (curveIndex = 0; curveIndex < labObjCurve.curves.Count; curveIndex++)
        {
            if (labObjCurve.curves[curveIndex].isShow == false)
            {
                continue;
            }
            // Only shown curves whose strDataSourceType equals KX0HrYNeb(11228) are drawn here;
            // the empty branch lets them through and every other source continues.
            if (labObjCurve.curves[curveIndex].strDataSourceType == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11228))
            {///数据源选的是BL
            }
            else
            {
                continue;
            }

            // Every stored sample gets a dot; a sample with a negative X or Y still gets one, but
            // it is left inactive.
            for (dataIndex = 0; dataIndex < labObjCurve.curves[curveIndex].curveDatas.Count; dataIndex++)
            {
                spanX = labObjCurve.curves[curveIndex].curveDatas[dataIndex].fDataX;
                spanY = labObjCurve.curves[curveIndex].curveDatas[dataIndex].fDataY;

                gmePoint = Instantiate(gmePanelBaseDot);
                if (spanX < 0 || spanY < 0)
                {
                    gmePoint.SetActive(false);
                }
                else
                {
                    gmePoint.SetActive(true);
                }
                // The sign test above looks at the data values, before they are mapped to pixels.
                spanX = spanX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                spanY = spanY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                gmePoint.name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11178) + labObjCurve.curves[curveIndex].strShowName + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11118) + dataIndex;
                gmePoint.transform.parent = gmePanelBody.transform;
                gmePoint.transform.localScale = new Vector3(1, 1, 1);
                gmePoint.transform.localRotation = Quaternion.identity;
                gmePoint.transform.Rotate(0, 0, 45);
                gmePoint.GetComponent<Image>().color = labObjCurve.curves[curveIndex].colFront;
                gmePoint.GetComponent<RectTransform>().anchoredPosition = new Vector2(spanX, spanY);
                // The anchored position sets only x and y; z is reset to 0 because reparenting
                // kept the world position.
                gmePoint.transform.localPosition = new Vector3(gmePoint.transform.localPosition.x, gmePoint.transform.localPosition.y, 0);

                // The reference line below is drawn once per curve, after its last sample, and
                // only when phy_gao_031.instance.canShowLine is true; a curve with no samples
                // never reaches it.
                if (dataIndex != labObjCurve.curves[curveIndex].curveDatas.Count - 1)
                {
                    continue;
                }
                if (phy_gao_031.instance.canShowLine == false)
                {
                    continue;
                }

                // It is a polyline from the origin through x = n * 0.05 for n from 1 while n stays
                // below 3 / 0.05, so x stays below 3, with y = x / (2.5 + x /
                // sqrt(phy_gao_031.instance.a * x)); at x = 1 with a at 4 that gives 1 / (2.5 +
                // 0.5) = 0.333.
                startX = centerX;
                startY = centerY;
                scaleX = 0.05f;
                for (dataCount = 1; dataCount < 3f / scaleX; dataCount++)
                {
                    // Both coordinates go through the same value-to-pixel mapping as the samples,
                    // so the line moves and scales with the grid.
                    spanX = dataCount * scaleX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                    spanY = dataCount * scaleX / (2.5f + dataCount * scaleX / Mathf.Sqrt(phy_gao_031.instance.a * dataCount * scaleX)) * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                    gmeLine = Instantiate(gmePanelBaseLine);
                    gmeLine.SetActive(true);
                    // Every segment carries the line prefix and the last sample index, so the
                    // cleanup at the top of the next call removes them all.
                    gmeLine.name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11202) + labObjCurve.curves[curveIndex].strShowName + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11118) + dataIndex;
                    gmeLine.transform.parent = gmePanelBody.transform;
                    gmeLine.transform.localScale = new Vector3(1, 1, 1);

                    dataX = spanX - startX;
                    dataY = spanY - startY;
                    gmeLine.GetComponent<RectTransform>().sizeDelta = new Vector2(Mathf.Sqrt(dataX * dataX + dataY * dataY), 1.3f);
                    gmeLine.transform.localRotation = Quaternion.identity;
                    gmeLine.transform.Rotate(0, 0, Math3D.XYToRad(dataX, dataY) * Mathf.Rad2Deg);
                    gmeLine.GetComponent<Image>().color = labObjCurve.curves[curveIndex].colFront;
                    gmeLine.GetComponent<RectTransform>().anchoredPosition = new Vector2((spanX + startX) * 0.5f, (spanY + startY) * 0.5f);
                    gmeLine.transform.localPosition = new Vector3(gmeLine.transform.localPosition.x, gmeLine.transform.localPosition.y, 0);

                    // Each segment starts where the previous one ended.
                    startX = spanX;
                    startY = spanY;
                }
            }
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void ReFreshCurveBL()
    {
        int curveIndex;
        int i;
        float startX;//line start X
        float startY;//line start Y
        float spanX;//point X
        float spanY;//point Y
        float dataX;
        float dataY;
        float width;
        float height;
        GameObject gmePoint;
        GameObject gmeLine;

        // Removes the dots and segments with the prefixes KX0HrYNeb(11132) and KX0HrYNeb(11100),
        // including those Update added while recording, before whole curves are redrawn.
        for (i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11132)) || gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11100)))
            {
                Object.DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);

                i = i - 1;
            }
        }
        // Only shown curves of source KX0HrYNeb(11060) with both axis names set and at least one
        // sample are drawn.
        for (curveIndex = 0; curveIndex < labObjCurve.curves.Count; curveIndex++)
        {
            if (labObjCurve.curves[curveIndex].isShow == false)
            {
                continue;
            }
            if (labObjCurve.curves[curveIndex].strDataSourceType != vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11060))
            {////////数据源选的不是 变量数据
                continue;
            }
            if (labObjCurve.curves[curveIndex].strNameX == "")
            {
                continue;
            }
            if (labObjCurve.curves[curveIndex].strNameY == "")
            {
                continue;
            }
            if (labObjCurve.curves[curveIndex].curveDatas.Count <= 0)
            {
                continue;
            }
            width = gmePanelBody.GetComponent<RectTransform>().rect.width;
            height = gmePanelBody.GetComponent<RectTransform>().rect.height;

            // The start point begins at the first sample, so the pass for i = 0 would form a
            // zero-length segment, which the i > 0 test skips.
            startX = labObjCurve.curves[curveIndex].curveDatas[0].fDataX;
            startY = labObjCurve.curves[curveIndex].curveDatas[0].fDataY;
            startX = startX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
            startY = startY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

            for (i = 0; i < labObjCurve.curves[curveIndex].curveDatas.Count; i++)
            {
                spanX = labObjCurve.curves[curveIndex].curveDatas[i].fDataX;
                spanY = labObjCurve.curves[curveIndex].curveDatas[i].fDataY;
                spanX = spanX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                spanY = spanY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                // Dots are placed before the edge test, so every sample's dot is drawn even beyond
                // the panel edges, unlike in Update.
                if (labObjCurve.curves[curveIndex].strDrawType.Contains(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11092)))
                {
                    gmePoint = Instantiate(gmePanelBaseDot);///draw base point
                    gmePoint.SetActive(true);
                    gmePoint.name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11100) + labObjCurve.curves[curveIndex].strShowName + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11118) + i;
                    gmePoint.transform.parent = gmePanelBody.transform;
                    gmePoint.transform.localScale = new Vector3(1, 1, 1);
                    gmePoint.transform.Rotate(0, 0, 45);
                    gmePoint.GetComponent<Image>().color = labObjCurve.curves[curveIndex].colFront;
                    gmePoint.GetComponent<RectTransform>().anchoredPosition = new Vector2(spanX, spanY);
                    gmePoint.transform.localPosition = new Vector3(gmePoint.transform.localPosition.x, gmePoint.transform.localPosition.y, 0);
                }

                // A segment with both ends beyond the same edge is skipped, but the start still
                // moves on so the next segment begins at this sample.
                if ((startX < -width / 2 && spanX < -width / 2) || (startX > width / 2 && spanX > width / 2) || (startY < -height / 2 && spanY < -height / 2) || (startY > height / 2 && spanY > height / 2))
                {
                    startX = spanX;
                    startY = spanY;
                    continue;
                }

                if (i > 0 && labObjCurve.curves[curveIndex].strDrawType.Contains(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11124)))
                {
                    gmeLine = Instantiate(gmePanelBaseLine);///draw base line
                    gmeLine.SetActive(true);
                    // Segment names carry the sample index; the prefix matches the cleanup at the
                    // top.
                    gmeLine.name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11132) + labObjCurve.curves[curveIndex].strShowName + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11118) + i;
                    gmeLine.transform.parent = gmePanelBody.transform;
                    gmeLine.transform.localScale = new Vector3(1, 1, 1);

                    dataX = spanX - startX;
                    dataY = spanY - startY;
                    gmeLine.transform.rotation = Quaternion.identity;
                    gmeLine.transform.Rotate(0, 0, Math3D.XYToRad(dataX, dataY) * Mathf.Rad2Deg);
                    gmeLine.GetComponent<Image>().color = labObjCurve.curves[curveIndex].colFront;
                    gmeLine.GetComponent<RectTransform>().sizeDelta = new Vector2(Mathf.Sqrt(dataX * dataX + dataY * dataY), 1.3f);
                    gmeLine.GetComponent<RectTransform>().anchoredPosition = new Vector2((spanX + startX) * 0.5f, (spanY + startY) * 0.5f);
                }
                startX = spanX;
                startY = spanY;
            }
        }
    }       

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void ReFreshCurveList()
    {
        int i;
        float wMax;
        float w;
        int lineRow;

        GameObject gmeToggle;

        // Copies go under gmeToggleIsShow's parent, while this cleanup and OnIsShowToggleChanged
        // look for them among gmePanelBody's children, so the template must sit under
        // gmePanelBody.
        for (i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11152)))
            {
                Object.DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);

                i = i - 1;
            }
        }

        // strShowWhere picks one of four layouts by matching KX0HrYNeb(11242), (11274), (11294) or
        // (11318); any other value leaves no toggles. In this first layout rows stack down from
        // (4, -10) in steps of 15, so curve 2 sits at (4, -40).
        if (labObjCurve.strShowWhere == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11242))
        {
            for (i = 0; i < labObjCurve.curves.Count; i++)
            {
                gmeToggle = Object.Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gmeToggle.SetActive(true);
                gmeToggle.name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11152) + labObjCurve.curves[i].strShowName;
                gmeToggle.transform.parent = gmeToggleIsShow.transform.parent;
                gmeToggle.transform.localScale = gmeToggleIsShow.transform.localScale;
                gmeToggle.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, -10 - 15 * i);
                // Each toggle shows the curve name in the curve color and starts in the curve's
                // isShow state.
                Lab3D.GetChildGameObjectByName(gmeToggle, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11260)).GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
                Lab3D.GetChildGameObjectByName(gmeToggle, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11260)).GetComponent<Text>().color = labObjCurve.curves[i].colFront;
                gmeToggle.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
            }
        }
        else if (labObjCurve.strShowWhere == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11274))
        {
            // This layout creates every toggle first to find the widest label, then moves the
            // whole column against the right side.
            wMax = 0;
            for (i = 0; i < labObjCurve.curves.Count; i++)
            {
                gmeToggle = Object.Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gmeToggle.SetActive(true);
                gmeToggle.name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11152) + labObjCurve.curves[i].strShowName;
                gmeToggle.transform.parent = gmeToggleIsShow.transform.parent;
                gmeToggle.transform.localScale = gmeToggleIsShow.transform.localScale;
                gmeToggle.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, 0);
                Lab3D.GetChildGameObjectByName(gmeToggle, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11260)).GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
                Lab3D.GetChildGameObjectByName(gmeToggle, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11260)).GetComponent<Text>().color = labObjCurve.curves[i].colFront;
                gmeToggle.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
                // preferredWidth is computed from the label text just assigned.
                w = Lab3D.GetChildGameObjectByName(gmeToggle, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11260)).GetComponent<Text>().preferredWidth;
                if (w > wMax)
                {
                    wMax = w;
                }
            }
            lineRow = 0;
            for (i = 0; i < gmePanelBody.transform.childCount; i++)
            {
                if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11152)))
                {
                    // x = oldWidth - wMax * 0.72 - 20; a body 400 wide with a widest label of 100
                    // puts the column at x 308, rows going down from -10.
                    gmePanelBody.transform.GetChild(i).gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(oldWidth - wMax * 0.6f * 1.2f - 20, -10 - 15 * lineRow);
                    // In this layout the label, child index 1 of each toggle, is shown at 0.6
                    // scale with font size 28.
                    gmePanelBody.transform.GetChild(i).GetChild(1).localScale = new Vector3(0.6f, 0.6f, 0.6f);
                    gmePanelBody.transform.GetChild(i).GetChild(1).GetComponent<Text>().fontSize = 28;
                    lineRow = lineRow + 1;
                }
            }
        }
        else if (labObjCurve.strShowWhere == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11294))
        {
            for (i = 0; i < labObjCurve.curves.Count; i++)
            {
                gmeToggle = Object.Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gmeToggle.SetActive(true);
                gmeToggle.name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11152) + labObjCurve.curves[i].strShowName;
                gmeToggle.transform.parent = gmeToggleIsShow.transform.parent;
                gmeToggle.transform.localScale = gmeToggleIsShow.transform.localScale;
                // Rows start 10 above the bottom (-oldHeight + 10) and rise by 15 per curve.
                gmeToggle.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, -oldHeight + 10 + 15 * i);
                Lab3D.GetChildGameObjectByName(gmeToggle, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11260)).GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
                Lab3D.GetChildGameObjectByName(gmeToggle, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11260)).GetComponent<Text>().color = labObjCurve.curves[i].colFront;
                gmeToggle.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
            }
        }
        else if (labObjCurve.strShowWhere == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11318))
        {
            // Same two passes as the right-side layout, with rows rising from the bottom and an
            // inset of 18; labels here keep their scale.
            wMax = 0;
            for (i = 0; i < labObjCurve.curves.Count; i++)
            {
                gmeToggle = Object.Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gmeToggle.SetActive(true);
                gmeToggle.name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11152) + labObjCurve.curves[i].strShowName;
                gmeToggle.transform.parent = gmeToggleIsShow.transform.parent;
                gmeToggle.transform.localScale = gmeToggleIsShow.transform.localScale;
                gmeToggle.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, 0);
                Lab3D.GetChildGameObjectByName(gmeToggle, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11260)).GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
                Lab3D.GetChildGameObjectByName(gmeToggle, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11260)).GetComponent<Text>().color = labObjCurve.curves[i].colFront;
                gmeToggle.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
                w = Lab3D.GetChildGameObjectByName(gmeToggle, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11260)).GetComponent<Text>().preferredWidth;
                if (w > wMax)
                {
                    wMax = w;
                }
            }
            lineRow = 0;
            for (i = 0; i < gmePanelBody.transform.childCount; i++)
            {
                if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11152)))
                {
                    gmePanelBody.transform.GetChild(i).gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(oldWidth - wMax * 0.6f * 1.2f - 18, -oldHeight + 10 + 15 * lineRow);
                    lineRow = lineRow + 1;
                }
            }
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void ReFreshGrid()
    {
        int i;
        int markIndex;
        bool isFirstLine;
        float width;
        float height;
        GameObject gmeLine;
        GameObject gmeNumber;

        // Every axis part and number takes labObjCurve.colFront, and the axis titles come from
        // strX and strY.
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
        // The scale handles sit one unit from the origin, fScalePixelX to the right and
        // fScalePixelY above.
        gmePixelScaleX.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX + labObjCurve.fScalePixelX, centerY);
        gmePixelScaleY.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX, centerY + labObjCurve.fScalePixelY);

        // Horizontal lines and dots (KX0HrYNeb(11344), (11368)) and X numbers (11478) are sought
        // under gmePanelX, vertical lines and dots (11424), (11448) and Y numbers (11398) under
        // gmePanelY; copies are parented to their templates' parents, so those must be these axes.
        for (i = 0; i < gmePanelX.transform.childCount; i++)
        {
            if (gmePanelX.transform.GetChild(i).gameObject.name.StartsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11344)) || gmePanelX.transform.GetChild(i).gameObject.name.StartsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11368)))
            {
                Object.DestroyImmediate(gmePanelX.transform.GetChild(i).gameObject);

                i = i - 1;
            }
        }
        for (i = 0; i < gmePanelY.transform.childCount; i++)
        {
            if (gmePanelY.transform.GetChild(i).gameObject.name.StartsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11398)))
            {
                Object.DestroyImmediate(gmePanelY.transform.GetChild(i).gameObject);

                i = i - 1;
            }
        }
        for (i = 0; i < gmePanelY.transform.childCount; i++)
        {
            if (gmePanelY.transform.GetChild(i).gameObject.name.StartsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11424)) || gmePanelY.transform.GetChild(i).gameObject.name.StartsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11448)))
            {
                Object.DestroyImmediate(gmePanelY.transform.GetChild(i).gameObject);

                i = i - 1;
            }
        }
        for (i = 0; i < gmePanelX.transform.childCount; i++)
        {
            if (gmePanelX.transform.GetChild(i).gameObject.name.StartsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11478)))
            {
                Object.DestroyImmediate(gmePanelX.transform.GetChild(i).gameObject);

                i = i - 1;
            }
        }

        // Sizes come from oldWidth and oldHeight, so every caller sets those first.
        width = oldWidth;
        height = oldHeight;

        isFirstLine = true;
        // Horizontal lines run over unit index i from the bottom edge to the top edge, at y =
        // fScalePixelY * i from the X axis. With height 300, centerY 0 and fScalePixelY 50, i goes
        // from (int)(-150 / 50) = -3 to 3; with centerY 20 the cast truncates -3.4 to -3, so the
        // first line lies above the bottom edge.
        for (i = (int)((-centerY - height / 2) / labObjCurve.fScalePixelY); height / 2 + centerY + labObjCurve.fScalePixelY * i <= height; i++)
        {
            // The first line also gets nine sub-lines below it, a tenth of a unit apart, filling
            // the gap down to the bottom edge.
            if (isFirstLine)
            {
                isFirstLine = false;
                if (labObjCurve.isShowSubGrid)
                {
                    for (markIndex = 1; markIndex <= 9; markIndex++)
                    {
                        gmeLine = Object.Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        gmeLine.name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11344) + i;
                        gmeLine.SetActive(true);
                        gmeLine.transform.parent = gmePanelXSub.transform.parent;
                        gmeLine.transform.localScale = new Vector3(1, 0.3f, 1);
                        gmeLine.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gmeLine.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * i - labObjCurve.fScalePixelY / 10 * markIndex);
                        gmeLine.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 1);
                    }
                }
            }

            // At i = 0 the axis itself stands in for a main line, so only the nine sub-lines above
            // it are added.
            if (i == 0)
            {
                if (labObjCurve.isShowSubGrid)
                {
                    for (markIndex = 1; markIndex <= 9; markIndex++)
                    {
                        gmeLine = Object.Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        gmeLine.name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11344) + i;
                        gmeLine.SetActive(true);
                        gmeLine.transform.parent = gmePanelXSub.transform.parent;
                        gmeLine.transform.localScale = new Vector3(1, 0.3f, 1);
                        gmeLine.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gmeLine.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * i + labObjCurve.fScalePixelY / 10 * markIndex);
                        gmeLine.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 1);
                    }
                }
            }
            else if (labObjCurve.isShowGrid)
            {
                // With the grid on, every other index gets a main line at alpha 0.25 and, with the
                // sub-grid on, nine thinner lines at alpha 0.125 above it; with the grid off,
                // sub-lines appear only below the first line and above the axis.
                gmeLine = Object.Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                gmeLine.name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11344) + i;
                gmeLine.SetActive(true);
                gmeLine.transform.parent = gmePanelXSub.transform.parent;
                gmeLine.transform.localScale = new Vector3(1, 1, 1);
                gmeLine.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.25f);
                gmeLine.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * i);
                gmeLine.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 1);

                if (labObjCurve.isShowSubGrid)
                {
                    for (markIndex = 1; markIndex <= 9; markIndex++)
                    {
                        gmeLine = Object.Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        gmeLine.name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11344) + i;
                        gmeLine.SetActive(true);
                        gmeLine.transform.parent = gmePanelXSub.transform.parent;
                        gmeLine.transform.localScale = new Vector3(1, 0.3f, 1);
                        gmeLine.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gmeLine.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * i + labObjCurve.fScalePixelY / 10 * markIndex);
                        gmeLine.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 1);
                    }
                }
            }
            else if (i != 1)
            {
                // With the grid off, a tick dot marks each unit on the Y axis except i = 1, where
                // ReFreshGrid put the gmePixelScaleY handle.
                gmeLine = Object.Instantiate(gmePanelXSubDot, Vector3.zero, gmePanelXSub.transform.rotation);
                gmeLine.name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11368) + i;
                gmeLine.SetActive(true);
                gmeLine.transform.parent = gmePanelXSub.transform.parent;
                gmeLine.transform.localScale = new Vector3(1, 1, 1);
                gmeLine.GetComponent<Image>().color = labObjCurve.colFront;
                gmeLine.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX + 1, labObjCurve.fScalePixelY * i);
            }

            // Every index, 0 included, gets a number reading i * fScaleY, set 9 below its line; i
            // = -2 with fScaleY 0.5 reads -1.
            gmeNumber = Object.Instantiate(textYNumber.gameObject, Vector3.zero, gmePanelXSub.transform.rotation);
            gmeNumber.SetActive(true);
            gmeNumber.name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11398) + i;
            gmeNumber.transform.parent = textYNumber.transform.parent;
            gmeNumber.transform.localScale = new Vector3(0.5f, 0.5f, 1);

            gmeNumber.GetComponent<RectTransform>().anchoredPosition = new Vector2(-4, -height / 2 - 9 + centerY + labObjCurve.fScalePixelY * i);
            gmeNumber.GetComponent<Text>().color = labObjCurve.colFront;
            gmeNumber.GetComponent<Text>().text = "" + i * labObjCurve.fScaleY;
        }

        isFirstLine = true;
        // Vertical lines mirror the horizontal pass: i runs from the left edge to the right edge
        // at x = fScalePixelX * i from the Y axis.
        for (i = (int)((-centerX - width / 2) / labObjCurve.fScalePixelX); width / 2 + centerX + labObjCurve.fScalePixelX * i <= width; i++)
        {
            if (isFirstLine)
            {
                isFirstLine = false;
                if (labObjCurve.isShowSubGrid)
                {
                    for (markIndex = 1; markIndex <= 9; markIndex++)
                    {
                        gmeLine = Object.Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                        gmeLine.name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11424) + i;
                        gmeLine.SetActive(true);
                        gmeLine.transform.parent = gmePanelYSub.transform.parent;
                        gmeLine.transform.localScale = new Vector3(0.3f, 1, 1);
                        gmeLine.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gmeLine.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * i - labObjCurve.fScalePixelX / 10 * markIndex, 0);
                        gmeLine.GetComponent<RectTransform>().sizeDelta = new Vector2(1, height);
                    }
                }
            }

            // Same cases as the horizontal pass: the Y axis stands in at i = 0, with sub-lines to
            // its right.
            if (i == 0)
            {
                if (labObjCurve.isShowSubGrid)
                {
                    for (markIndex = 1; markIndex <= 9; markIndex++)
                    {
                        gmeLine = Object.Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                        gmeLine.name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11424) + i;
                        gmeLine.SetActive(true);
                        gmeLine.transform.parent = gmePanelYSub.transform.parent;
                        gmeLine.transform.localScale = new Vector3(0.3f, 1, 1);
                        gmeLine.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gmeLine.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * i + labObjCurve.fScalePixelX / 10 * markIndex, 0);
                        gmeLine.GetComponent<RectTransform>().sizeDelta = new Vector2(1, height);
                    }
                }
            }
            else if (labObjCurve.isShowGrid)
            {
                gmeLine = Object.Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                gmeLine.name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11424) + i;
                gmeLine.SetActive(true);
                gmeLine.transform.parent = gmePanelYSub.transform.parent;
                gmeLine.transform.localScale = new Vector3(1, 1, 1);
                gmeLine.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.25f);
                gmeLine.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * i, 0);
                gmeLine.GetComponent<RectTransform>().sizeDelta = new Vector2(1, height);

                if (labObjCurve.isShowSubGrid)
                {
                    for (markIndex = 1; markIndex <= 9; markIndex++)
                    {
                        gmeLine = Object.Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                        gmeLine.name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11424) + i;
                        gmeLine.SetActive(true);
                        gmeLine.transform.parent = gmePanelYSub.transform.parent;
                        gmeLine.transform.localScale = new Vector3(0.3f, 1, 1);
                        gmeLine.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gmeLine.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * i + labObjCurve.fScalePixelX / 10 * markIndex, 0);
                        gmeLine.GetComponent<RectTransform>().sizeDelta = new Vector2(1, height);
                    }
                }
            }
            else if (i != 1)
            {
                // Tick dots on the X axis likewise skip i = 1, the spot of the gmePixelScaleX
                // handle.
                gmeLine = Object.Instantiate(gmePanelYSubDot, Vector3.zero, gmePanelYSub.transform.rotation);
                gmeLine.name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11448) + i;
                gmeLine.SetActive(true);
                gmeLine.transform.parent = gmePanelYSub.transform.parent;
                gmeLine.transform.localScale = new Vector3(1, 1, 1);
                gmeLine.GetComponent<Image>().color = labObjCurve.colFront;
                gmeLine.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * i, centerY + 1);
            }

            // No X number at 0, so the origin shows only the 0 from the Y pass.
            if (i != 0)
            {
                gmeNumber = Object.Instantiate(textXNumber.gameObject, Vector3.zero, gmePanelYSub.transform.rotation);
                gmeNumber.SetActive(true);
                gmeNumber.name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11478) + i;
                gmeNumber.transform.parent = textXNumber.transform.parent;
                gmeNumber.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);

                gmeNumber.GetComponent<RectTransform>().anchoredPosition = new Vector2(-width / 2 + centerX + labObjCurve.fScalePixelX * i, -4);
                gmeNumber.GetComponent<Text>().color = labObjCurve.colFront;
                gmeNumber.GetComponent<Text>().text = "" + i * labObjCurve.fScaleX;
            }
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void OnDestroy()
    {
       // Pairs with the registration in Awake so Lab3D.labObjs drops this panel's model when the
       // panel goes away.
       Lab3D.labObjs.Remove(labObjCurve);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void OnButtonRecordClick()
    {
        int i;
        float fTimePauseOffset;
        // A click while already recording changes nothing.
        if (labObjCurve.iRecordState == 1)
        {
            return;
        }
        // While recording or paused, settings and record are disabled and pause and stop enabled.
        gmeButtonSetting.GetComponent<Button>().interactable = false;
        gmeButtonRecord.GetComponent<Button>().interactable = false;
        gmeButtonPause.GetComponent<Button>().interactable = true;
        gmeButtonStop.GetComponent<Button>().interactable = true;
        // From stopped, a new recording empties the samples of curves with source
        // KX0HrYNeb(11060); curves of other sources keep theirs.
        if (labObjCurve.iRecordState == 0)
        {
            for (i = 0; i < labObjCurve.curves.Count; i++)
            {
               if (labObjCurve.curves[i].strDataSourceType != vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11060))
                {////////数据源选的不是 变量数据
                    continue;
                }
                labObjCurve.curves[i].curveDatas.Clear();///清空之前记录的曲线
            }
            // With those lists now empty, ReFreshCurveBL just removes their drawn dots and
            // segments.
            ReFreshCurveBL();
            labObjCurve.iRecordState = 1;///设置记录曲线状态为开始记录
            fStartRecordTime = Time.time;
            fRecordTime = 0;///曲线记录时间为0
        }
        else if (labObjCurve.iRecordState == 2)
        {
            // From paused, recording resumes with the start time moved forward by the pause
            // length, as in OnButtonPauseClick.
            labObjCurve.iRecordState = 1;///设置记录曲线状态为开始记录
            fTimePauseOffset = Time.time - fPauseRecordTime;
            fStartRecordTime = fStartRecordTime + fTimePauseOffset;
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void OnButtonPauseClick()
    {
        float fTimePauseOffset;
        // The button states are set the same way in every state, stopped included.
        gmeButtonRecord.GetComponent<Button>().interactable = false;
        gmeButtonPause.GetComponent<Button>().interactable = true;
        gmeButtonStop.GetComponent<Button>().interactable = true;
        // Recording goes to paused with the label KX0HrYNeb(11504), keeping the samples; paused
        // goes back to recording with the label KX0HrYNeb(11512); when stopped only the buttons
        // change.
        if (labObjCurve.iRecordState == 1)
        {
            textButtonPause.text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11504);
            labObjCurve.iRecordState = 2;///暂停记录 不销毁之前记录的曲线
            fPauseRecordTime = Time.time;
        }
        else if (labObjCurve.iRecordState == 2)
        {
            textButtonPause.text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11512);
            labObjCurve.iRecordState = 1;
            // Shifting the start by the pause length leaves the paused span out of the record
            // time: start 10, pause at 14 and resume at 20 give a start of 10 + 6 = 16.
            fTimePauseOffset = Time.time - fPauseRecordTime;
            fStartRecordTime = fStartRecordTime + fTimePauseOffset;
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void OnButtonStopClick()////停止记录
    {
        gmeButtonSetting.GetComponent<Button>().interactable = true;
        gmeButtonRecord.GetComponent<Button>().interactable = true;
        gmeButtonPause.GetComponent<Button>().interactable = false;
        gmeButtonStop.GetComponent<Button>().interactable = false;
        // Stopping keeps the samples and their drawings; the next Record click from stopped clears
        // them.
        if (labObjCurve.iRecordState == 1 || labObjCurve.iRecordState == 2)
        {
            labObjCurve.iRecordState = 0;
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void OnButtonClearClick()////清理
    {
        int i;
        int curveIndex;

        // Removes children with the prefixes KX0HrYNeb(11520) and KX0HrYNeb(11532) without
        // changing the record state.
        for (i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11520)))
            {
                Object.DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);

                i = i - 1;
            }
        }

        for (i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11532)))
            {
                Object.DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);

                i = i - 1;
            }
        }
        // Samples of every curve are emptied, whatever its data source, unlike a new recording.
        for(curveIndex = 0; curveIndex < labObjCurve.curves.Count; curveIndex++)
        {
            labObjCurve.curves[curveIndex].curveDatas.Clear();
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void OnButtonSettingClick()////打开设置面板
    {
        GameObject gmePanelCurveObjectSetting;
        GameObject gmeCanvasPanelCurveObjectSetting;

        // The settings panel goes under the object named KX0HrYNeb(4850); when that object already
        // has a child whose name starts with KX0HrYNeb(11546), the click does nothing, so one
        // settings panel exists at a time.
        gmeCanvasPanelCurveObjectSetting = GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(4850));
        if (Lab3D.GetChildGameObjectStartsWith(gmeCanvasPanelCurveObjectSetting, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11546)) != null)
        {
            return;
        }

        gmePanelCurveObjectSetting = Instantiate(Resources.Load(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11598)), Vector3.zero, Quaternion.identity) as GameObject;
        // It takes that same name, which is what the check above finds on the next click.
        gmePanelCurveObjectSetting.name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11546);
        gmePanelCurveObjectSetting.transform.parent = gmeCanvasPanelCurveObjectSetting.transform;
        // Scale is Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale on all axes; a base of 1 and a
        // scale of 2 give 0.5.
        gmePanelCurveObjectSetting.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
        gmePanelCurveObjectSetting.transform.position = new Vector3(Screen.width / 2, Screen.height / 2, 0);
        // The settings panel receives this model and this panel object.
        gmePanelCurveObjectSetting.GetComponent<_PanelCurveObjectSetting_S>().labObjCurve = labObjCurve;
        gmePanelCurveObjectSetting.GetComponent<_PanelCurveObjectSetting_S>().gmePanelCurveObject = gameObject;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void OnButtonRefreshClick()
    {
        // Full rebuild in a fixed order: grid, toggles, table curves, then recorded curves; Start
        // calls it after setting oldWidth and oldHeight.
        ReFreshGrid();
        ReFreshCurveList();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }
}
