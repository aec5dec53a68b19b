/*
 * Drives a draggable UI graph panel that records samples into a LabObjectCurve and draws them as
 * dot and line images parented under gmePanelBody. Awake creates the LabObjectCurve and registers
 * it in Lab3D.labObjs, and OnDestroy removes it. While iRecordState is 1, Update appends one
 * sample per live-source curve and draws only the newest dot and segment. The ReFresh methods
 * instead destroy children by name prefix and rebuild the axes, toggles, table plot and recorded
 * plot from scratch. Every plot position uses one mapping, data times fScalePixel over fScale plus
 * the centre offset, so any change of centre, scale, size or visibility must be followed by the
 * ReFresh calls to keep older shapes in step.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class phy_gao_056_PanelCurveObject_S : MonoBehaviour
{
    /// <summary>
    /// Parent of every drawn dot and line. ReFreshCurveList and OnIsShowToggleChanged look for the
    /// toggles among its children, so the toggle template's parent is expected to be this object.
    /// </summary>
    public GameObject gmePanelBody;      

	/// <summary>
	/// Axis objects. Update pins the X axis to y = centerY and the Y axis to x = centerX every
	/// frame, and ReFreshGrid removes old grid lines by searching their children.
	/// </summary>
	public GameObject gmePanelX;
	public GameObject gmePanelY;

    public GameObject gmePanelXCross;
    public GameObject gmePanelYCross;

    /// <summary>
    /// Templates for grid lines. Clones are parented next to the template but removed by searching
    /// gmePanelX and gmePanelY, so clones only get cleaned up if the templates sit under those
    /// axes.
    /// </summary>
    public GameObject gmePanelXSub;
    public GameObject gmePanelYSub;

    /// <summary>
    /// Templates for the small tick marks that ReFreshGrid places on the axes when the full grid is
    /// turned off.
    /// </summary>
    public GameObject gmePanelXSubDot;
    public GameObject gmePanelYSubDot;

    /// <summary>
    /// Axis titles, filled from labObjCurve.strX and strY on every ReFreshGrid.
    /// </summary>
    public Text textX;
    public Text textY;

    /// <summary>
    /// Templates cloned for each numeric tick label. The clones are named IndexNumberCrossX and
    /// IndexNumberCrossY so the next refresh can find and remove them.
    /// </summary>
    public Text textXNumber;
    public Text textYNumber;

    /// <summary>
    /// Handles placed one unit from the origin along each axis. Dragging them goes through
    /// OnScalePixelXPanelDrag or OnScalePixelYPanelDrag and stretches the pixel scale.
    /// </summary>
    public GameObject gmePixelScaleX;
    public GameObject gmePixelScaleY;

    /// <summary>
    /// Template toggle cloned once per curve by ReFreshCurveList.
    /// </summary>
    public GameObject gmeToggleIsShow;

    /// <summary>
    /// Templates cloned for recorded segments and dots. Their RectTransform sizeDelta and
    /// anchoredPosition are set per clone.
    /// </summary>
    public GameObject gmePanelBaseLine;
    public GameObject gmePanelBaseDot;

    /// <summary>
    /// Record, pause and stop buttons. Their interactable flags are switched together by the three
    /// button handlers to follow iRecordState.
    /// </summary>
    public GameObject gmeButtonRecord;
    public GameObject gmeButtonPause;
    public Text textButtonPause;
    public GameObject gmeButtonStop;

    /// <summary>
    /// Disabled while recording or paused and re-enabled by OnButtonStopClick.
    /// </summary>
    public GameObject gmeButtonSetting;

    /// <summary>
    /// Origin of the plot, in pixels within gmePanelBody's anchored space. It is copied into
    /// labObjCurve.fCenterX and fCenterY on drag and on resize, and read back in Start.
    /// </summary>
    public float centerX;
    public float centerY;
    /// <summary>
    /// Holds a different value depending on the drag in progress. During a panel drag it is the
    /// centre minus the scaled mouse position; during a scale drag it is the scaled mouse position
    /// at press.
    /// </summary>
    public float relativeX;
    public float relativeY;
    /// <summary>
    /// Pixel scale captured at press, so each drag event adds the total mouse travel to this fixed
    /// start value rather than accumulating.
    /// </summary>
    float fOldScalePixelX;
    float fOldScalePixelY;
    /// <summary>
    /// Last known size of gmePanelBody. Update compares against it to detect a resize, and
    /// ReFreshGrid and ReFreshCurveList use it for extents and layout instead of reading the rect
    /// again.
    /// </summary>
    float oldWidth;
    float oldHeight;


    /// <summary>
    /// Shared data model for this panel: the curves, their samples, the scales and the record
    /// state. The settings panel also receives this same reference.
    /// </summary>
    public LabObjectCurve labObjCurve;

    /// <summary>
    /// Update takes a sample only when more than this many real seconds have passed since fOldTime.
    /// </summary>
    float fStepTimeForRecord;
    float fOldTime;
    /// <summary>
    /// Elapsed record time, stamped into each sample's fTime and used as Y when a curve's Y name is
    /// empty.
    /// </summary>
    float fRecordTime;
    /// <summary>
    /// Base that elapsed record time is measured from. Resume moves it forward by the paused span
    /// so the pause does not appear in the timeline.
    /// </summary>
    float fStartRecordTime;
    bool isDraging;

    /// <summary>
    /// Creates and registers the model before any Start runs. Start copies
    /// labObjCurve.anchoredPosition and name back onto the object, so values written into
    /// labObjCurve between Awake and Start take effect.
    /// </summary>
    void Awake()
    {  
        gameObject.name = "PanelCurveObject";
        labObjCurve = new LabObjectCurve();
        labObjCurve.gmeObj = gameObject;
        labObjCurve.name = gameObject.name;
        
        // Size is taken from this panel's own rect, while oldWidth and oldHeight in Start come
        // from gmePanelBody.
        labObjCurve.fWidth = gameObject.GetComponent<RectTransform>().rect.width;
        labObjCurve.fHeight = gameObject.GetComponent<RectTransform>().rect.height;

        Lab3D.labObjs.Add(labObjCurve);

        labObjCurve.anchoredPosition = gameObject.GetComponent<RectTransform>().anchoredPosition;      
    }

    // Start is called before the first frame update
    public void Start()
    {        
        // Forces the non-recording state, whatever value labObjCurve arrived with.
        labObjCurve.iRecordState = 0;

        //对象属性
        gameObject.GetComponent<RectTransform>().anchoredPosition = labObjCurve.anchoredPosition;

        labObjCurve.gmeObj.name = labObjCurve.name;

        oldWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
        oldHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;

        // The origin is restored from the model so a preset centre survives creation.
        centerX = labObjCurve.fCenterX;
        centerY = labObjCurve.fCenterY;

        // Builds grid, toggles, table plot and recorded plot once before the first frame.
        OnButtonRefreshClick();
    }

    // Update is called once per frame
    void Update()
    {
        // Each frame this method syncs position and axes, appends a sample to each live-source
        // curve when recording and the step time has passed, and draws only the newest dot and
        // segment. It then runs the full ReFresh set if the body was resized or a toggle changed.
        int i, j, n;
        float cX, cY, cXPre, cYPre;  //用于作图的数据点
        float fPanelWidth, fPanelHeight;
        float fLeft, fRight, fAngle, fBand, fAmplitude;
        float fLength, fRad;
        Rect rect;
        GameObject gmeDot, gmeLine;
        LabObjectCurve.Curve.CurveData cData;

        // Keeps the model's position in step with any drag of the whole panel.
        labObjCurve.anchoredPosition = gameObject.GetComponent<RectTransform>().anchoredPosition;

        gmePanelX.GetComponent<RectTransform>().anchoredPosition = new Vector2(gmePanelX.GetComponent<RectTransform>().anchoredPosition.x, centerY);
        gmePanelY.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX, gmePanelY.GetComponent<RectTransform>().anchoredPosition.y);

        // Sampling requires iRecordState 1. Using realtimeSinceStartup keeps the gap independent
        // of timeScale.
        if (labObjCurve.iRecordState == 1 && Time.realtimeSinceStartup - fOldTime > fStepTimeForRecord)
        {
            fOldTime = Time.realtimeSinceStartup;
            // Elapsed time uses Lab3D.fTimeUpdate, while the record buttons set fStartRecordTime
            // from Time.time.
            fRecordTime = Lab3D.fTimeUpdate - fStartRecordTime;

            for (j = 0; j < labObjCurve.curves.Count; j++)
            {
                // Only curves with this source type are sampled. Table curves keep their data and
                // are drawn by ReFreshCurveTable.
                if (labObjCurve.curves[j].strDataSourceType != "电脑无源采集")
                    continue;

                cData = new LabObjectCurve.Curve.CurveData();

                // An empty X name means X takes phy_gao_056.instance.startTime. Otherwise X comes
                // from the named LabProgram variable, or 0 if the name is not found or that
                // variable's text is not a number.
                if (labObjCurve.curves[j].strNameX == "")
                    cData.fDataX = phy_gao_056.instance.startTime;
                else
                {
                    // NameToIndex returns -1 for a name it does not find, which is handled on the
                    // next line.
                    i = LabProgram.NameToIndex(labObjCurve.curves[j].strNameX);
                    if (i == -1)
                        cData.fDataX = 0;
                    else
                        float.TryParse(LabProgram.BLs[i].strValue, out cData.fDataX);
                }

                // An empty Y name plots record time. Otherwise Y is computed from phy_gao_056's
                // sliders and rotation when startSlider is above 1, and is 0 at or below 1.
                if (labObjCurve.curves[j].strNameY == "")
                    cData.fDataY = fRecordTime;
                else if (phy_gao_056.instance.startSlider.value > 1)
                {
                    // fBand and fAmplitude both grow with startSlider. For example, a slider value
                    // of 2 gives fBand 20 degrees and amplitude 0.1 + 1 * 0.2 = 0.3, and a value
                    // of 3 gives 30 and 0.5.
                    fLeft = phy_gao_056.instance.leftMoveSlider.value;
                    fRight = phy_gao_056.instance.rightMoveSlider.value;
                    fAngle = phy_gao_056.instance.rotationXiao.localEulerAngles.y;
                    fBand = 10 * phy_gao_056.instance.startSlider.value;
                    fAmplitude = 0.1f + (phy_gao_056.instance.startSlider.value - 1) * 0.2f;

                    // The slider pairs are compared with exact float equality, so only whole
                    // positions 0, 1 and 2 match. Any other value falls to the final else and
                    // yields 0. This pair produces a full sine over the 360 degree rotation.
                    if ((fLeft == 0 && fRight == 2) || (fLeft == 2 && fRight == 0))
                    {
                        cData.fDataY = fAmplitude * Mathf.Sin(fAngle * Mathf.Deg2Rad);
                    }
                    else if ((fLeft == 0 && fRight == 1) || (fLeft == 1 && fRight == 2))
                    {
                        if (fAngle < 180)
                            cData.fDataY = fAmplitude * Mathf.Sin(fAngle * Mathf.Deg2Rad);
                        else
                            cData.fDataY = 0;
                    }
                    else if ((fLeft == 1 && fRight == 0) || (fLeft == 2 && fRight == 1))
                    {
                        if (fAngle < 180)
                            cData.fDataY = -fAmplitude * Mathf.Sin(fAngle * Mathf.Deg2Rad);
                        else
                            cData.fDataY = 0;
                    }
                    else if (fLeft == 1 && fRight == 1)
                    {
                        if (fAngle < 180)
                        {
                            cData.fDataY = fAmplitude * Mathf.Sin(fAngle * Mathf.Deg2Rad);
                            if (fAngle < fBand || fAngle > 180 - fBand)
                                cData.fDataY = 0;
                            if (fAngle > 90 - fBand && fAngle < 90 + fBand)
                                cData.fDataY = fAmplitude;
                        }
                        else
                        {
                            // Negating the sine makes this half positive as well, since sin is
                            // negative between 180 and 360. For example, at 225 degrees this gives
                            // 0.3 * 0.707.
                            cData.fDataY = -fAmplitude * Mathf.Sin(fAngle * Mathf.Deg2Rad);
                            if (fAngle > 360 - fBand || fAngle < 180 + fBand)
                                cData.fDataY = 0;
                            if (fAngle > 270 - fBand && fAngle < 270 + fBand)
                                cData.fDataY = fAmplitude;
                        }
                    }
                    else
                    {
                        cData.fDataY = 0;
                    }
                }
                else
                    cData.fDataY = 0;

                // Each sample carries its own elapsed time, independent of which value was chosen
                // for X and Y.
                cData.fTime = fRecordTime;
                labObjCurve.curves[j].curveDatas.Add(cData);

                // On the first sample there is no previous point, so only a dot is drawn.
                n = labObjCurve.curves[j].curveDatas.Count;
                if (n == 1)
                {
                    // Data is mapped to pixels by value * fScalePixel / fScale + centre. For
                    // example, fDataX 2, fScalePixelX 50, fScaleX 1 and centerX -100 gives cX = 0.
                    cX = labObjCurve.curves[j].curveDatas[0].fDataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                    cY = labObjCurve.curves[j].curveDatas[0].fDataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                    if (labObjCurve.curves[j].strDrawType.Contains("Dot") && labObjCurve.curves[j].isShow)
                    {
                        gmeDot = Instantiate(gmePanelBaseDot);
                        gmeDot.SetActive(true);
                        gmeDot.name = "CurveBL_" + labObjCurve.curves[j].strShowName + "_" + 0;
                        gmeDot.transform.SetParent(gmePanelBody.transform);
                        gmeDot.transform.localScale = new Vector3(1, 1, 1);
                        // Rotation is reset before the 45 degree turn so the result is absolute
                        // rather than added to the template's rotation.
                        gmeDot.transform.localRotation = Quaternion.identity;
                        gmeDot.transform.Rotate(0, 0, 45);
                        gmeDot.GetComponent<UnityEngine.UI.Image>().color = labObjCurve.curves[j].colFront;
                        gmeDot.GetComponent<RectTransform>().anchoredPosition = new Vector2(cX, cY);
                        // SetParent keeps world position by default, which can leave a nonzero
                        // local z. This flattens the dot onto the panel plane.
                        gmeDot.GetComponent<RectTransform>().localPosition = new Vector3(gmeDot.GetComponent<RectTransform>().localPosition.x, gmeDot.GetComponent<RectTransform>().localPosition.y, 0f);
                    }
                }

                // With fewer than two samples there is no segment to draw.
                if (n <= 1)
                    continue;

                //真正的将采集数据映射为曲线上的点
                cXPre = labObjCurve.curves[j].curveDatas[n - 2].fDataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                cYPre = labObjCurve.curves[j].curveDatas[n - 2].fDataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                cX = labObjCurve.curves[j].curveDatas[n - 1].fDataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                cY = labObjCurve.curves[j].curveDatas[n - 1].fDataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                // Body half-extents are the clip bounds around the origin. A segment is skipped
                // only when both ends lie beyond the same edge, so one that crosses the panel is
                // still drawn in full.
                rect = gmePanelBody.GetComponent<RectTransform>().rect;
                fPanelWidth = rect.width;
                fPanelHeight = rect.height;

                //两个点都在坐标面板的同一侧之外时不画
                if (cXPre < -fPanelWidth / 2f && cX < -fPanelWidth / 2f)
                    continue;
                if (cXPre > fPanelWidth / 2f && cX > fPanelWidth / 2f)
                    continue;
                if (cYPre < -fPanelHeight / 2f && cY < -fPanelHeight / 2f)
                    continue;
                if (cYPre > fPanelHeight / 2f && cY > fPanelHeight / 2f)
                    continue;

                // The dot for the newest sample; it is not drawn when the segment test above
                // skipped the curve.
                if (labObjCurve.curves[j].strDrawType.Contains("Dot") && labObjCurve.curves[j].isShow)
                {
                    gmeDot = Instantiate(gmePanelBaseDot);
                    gmeDot.SetActive(true);
                    gmeDot.name = "CurveBL_" + labObjCurve.curves[j].strShowName + "_" + 0;
                    gmeDot.transform.SetParent(gmePanelBody.transform);
                    gmeDot.transform.localScale = new Vector3(1, 1, 1);
                    gmeDot.transform.localRotation = Quaternion.identity;
                    gmeDot.transform.Rotate(0, 0, 45);
                    gmeDot.GetComponent<UnityEngine.UI.Image>().color = labObjCurve.curves[j].colFront;
                    gmeDot.GetComponent<RectTransform>().anchoredPosition = new Vector2(cX, cY);
                    gmeDot.GetComponent<RectTransform>().localPosition = new Vector3(gmeDot.GetComponent<RectTransform>().localPosition.x, gmeDot.GetComponent<RectTransform>().localPosition.y, 0f);
                }

                // The segment bar is created only for draw types containing Line and only for
                // visible curves.
                if (labObjCurve.curves[j].strDrawType.Contains("Line") && labObjCurve.curves[j].isShow)
                {
                    gmeLine = Instantiate(gmePanelBaseLine);
                    gmeLine.SetActive(true);
                    gmeLine.name = "CurveLine_" + labObjCurve.curves[j].strShowName + "_" + n;
                    gmeLine.transform.SetParent(gmePanelBody.transform);
                    gmeLine.transform.localScale = new Vector3(1, 1, 1);

                    // Bar length is the Euclidean distance between the two mapped points. For
                    // example, (0,0) to (30,40) gives 50.
                    fLength = Mathf.Sqrt((cX - cXPre) * (cX - cXPre) + (cY - cYPre) * (cY - cYPre));
                    fRad = Math3D.XYToRad(cX - cXPre, cY - cYPre);

                    // The bar is fLength wide and 1.3 thick, rotated to the segment angle and
                    // placed at the midpoint, so with a centred pivot it spans both points.
                    gmeLine.GetComponent<RectTransform>().sizeDelta = new Vector2(fLength, 1.3f);
                    gmeLine.transform.localRotation = Quaternion.identity;
                    gmeLine.transform.Rotate(0, 0, fRad * Mathf.Rad2Deg);
                    gmeLine.GetComponent<UnityEngine.UI.Image>().color = labObjCurve.curves[j].colFront;
                    gmeLine.GetComponent<RectTransform>().anchoredPosition = new Vector2((cX + cXPre) * 0.5f, (cY + cYPre) * 0.5f);
                    gmeLine.GetComponent<RectTransform>().localPosition = new Vector3(gmeLine.GetComponent<RectTransform>().localPosition.x, gmeLine.GetComponent<RectTransform>().localPosition.y, 0f);
                }
            }
        }

        // A size change of gmePanelBody triggers a full rebuild and saves the new size and centre
        // into the model.
        rect = gmePanelBody.GetComponent<RectTransform>().rect;
        if (oldWidth != rect.width || oldHeight != rect.height)
        {
            oldWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
            oldHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;

            // The model's size comes from this panel's outer rect, while the change test above
            // watches gmePanelBody.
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

    //坐标面板拖拽控制
    public void OnCoordinatePanelDown()
    {
        // Marks this panel as the control under the mouse in Lab3D's shared state, as the other
        // press handlers also do.
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = gameObject;

        // Mouse pixels are divided by lossyScale to convert screen movement into panel units
        // before storing the offset from the centre.
        relativeX = centerX - Input.mousePosition.x / transform.lossyScale.x;
        relativeY = centerY - Input.mousePosition.y / transform.lossyScale.y;
    }

    public void OnCoordinatePanelDrag()
    {
        // The new centre is the scaled mouse position plus the offset from press. For example,
        // centre 0, press at x 400 with lossyScale 2 gives relativeX -200; moving to 440 makes
        // centerX 220 - 200 = 20.
        centerX = Input.mousePosition.x / transform.lossyScale.x + relativeX;
        centerY = Input.mousePosition.y / transform.lossyScale.y + relativeY;
        labObjCurve.fCenterX = centerX;
        labObjCurve.fCenterY = centerY;

        ReFreshGrid();  //必须的，调节Scale，刷新坐标系，Grid
        // Toggles do not depend on the origin, so ReFreshCurveList is not needed here.
        ReFreshCurveTable();
        ReFreshCurveBL();

        isDraging = true;
    }

    //像素比例调整面板
    public void OnScalePixelXPanelDown()
    {
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = gameObject;

        // Stores the scale and the scaled mouse x at press. The drag then adds the total travel
        // since press to this fixed start value.
        fOldScalePixelX = labObjCurve.fScalePixelX;
        relativeX = Input.mousePosition.x / transform.lossyScale.x;
    }

    public void OnScalePixelXPanelDrag()
    {
        float scale;
        scale = Input.mousePosition.x / transform.lossyScale.x;

        // Horizontal travel stretches the unit length directly. For example, a start of 50 dragged
        // 30 units left gives 20, and 60 units left would give -10, which the floor below raises
        // to 10.
        labObjCurve.fScalePixelX = fOldScalePixelX + (scale - relativeX);

        // ReFreshGrid divides by this value and steps its loop by it, so the floor keeps it
        // positive.
        if (labObjCurve.fScalePixelX < 10)
            labObjCurve.fScalePixelX = 10;

        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }

    public void OnScalePixelYPanelDown()
    {
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = gameObject;

        // Same as the X case, using vertical mouse travel.
        fOldScalePixelY = labObjCurve.fScalePixelY;
        relativeY = Input.mousePosition.y / transform.lossyScale.y;
    }

    public void OnScalePixelYPanelDrag()
    {
        float scale;
        scale = Input.mousePosition.y / transform.lossyScale.y;

        // Vertical travel changes the Y unit length, with the same floor of 10 pixels.
        labObjCurve.fScalePixelY = fOldScalePixelY + (scale - relativeY);

        if (labObjCurve.fScalePixelY < 10)
            labObjCurve.fScalePixelY = 10;

        ReFreshGrid();

        ReFreshCurveTable();
        ReFreshCurveBL();
    }

    //曲线列表部分      
    public void OnToggleDown()
    {
        // The only thing a press on a toggle does is claim mouse control in Lab3D's shared state.
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = gameObject;
    }

    /// <summary>
    /// Set by OnIsShowToggleChanged and cleared by Update after the deferred rebuild.
    /// </summary>
    bool isToggleChanged;
    /// <summary>
    /// Matches toggles to curves by order: the i-th ToggleIsShow child drives curves[i]. This
    /// relies on ReFreshCurveList creating them in curve order and on no other child of
    /// gmePanelBody using that prefix.
    /// </summary>
    public void OnIsShowToggleChanged()
    {
        int i = 0;
        foreach (Transform child in gmePanelBody.transform)
        {
            if (child.gameObject.name.StartsWith("ToggleIsShow"))
            {
                labObjCurve.curves[i].isShow = child.gameObject.GetComponent<Toggle>().isOn;
                i++;
            }
        }

        isToggleChanged = true;
    }

    /// <summary>
    /// Rebuilds the CurveV sample dots and the CurveL_ fitted line from the table data in
    /// phy_gao_009_BiaoGeData, for visible curves of the table source type; the recorded curve is
    /// drawn by Update.
    /// </summary>
    void ReFreshCurveTable()
    {
        int i, j, n, r;
        float x, y;
        float fStartX, fStartF;
        float fLenX, fLenF, fSlope, fIntercept, fLength, fRad;
        GameObject gmeDot, gmeLine;

        // DestroyImmediate removes the child at once and the next sibling shifts into index j, so
        // j is stepped back to examine that sibling.
        for (j = 0; j < gmePanelBody.transform.childCount; j++)
        {
            if (gmePanelBody.transform.GetChild(j).gameObject.name.StartsWith("CurveV"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(j).gameObject);
                j--;
            }
        }

        for (j = 0; j < gmePanelBody.transform.childCount; j++)
        {
            if (gmePanelBody.transform.GetChild(j).gameObject.name.StartsWith("CurveL_"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(j).gameObject);
                j--;
            }
        }

        for (n = 0; n < labObjCurve.curves.Count; n++)
        {
            if (!labObjCurve.curves[n].isShow)
                continue;

            // Only curves of the table source type are drawn here. Live curves belong to
            // ReFreshCurveBL.
            if (labObjCurve.curves[n].strDataSourceType != "表格数据")
                continue;

            for (i = 0; i < labObjCurve.curves[n].curveDatas.Count; i++)
            {
                x = labObjCurve.curves[n].curveDatas[i].fDataX;
                y = labObjCurve.curves[n].curveDatas[i].fDataY;

                // A dot with a negative coordinate is created inactive instead of being skipped,
                // so the indices in the dot names still match the data indices.
                gmeDot = Instantiate(gmePanelBaseDot);

                if (x < 0 || y < 0)
                    gmeDot.SetActive(false);
                else
                    gmeDot.SetActive(true);

                x = x * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                y = y * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                gmeDot.name = "CurveV" + labObjCurve.curves[n].strShowName + "_" + i;
                gmeDot.transform.SetParent(gmePanelBody.transform);
                gmeDot.transform.localScale = new Vector3(1, 1, 1);
                gmeDot.transform.Rotate(0, 0, 45);
                gmeDot.GetComponent<UnityEngine.UI.Image>().color = labObjCurve.curves[n].colFront;
                gmeDot.GetComponent<RectTransform>().anchoredPosition = new Vector2(x, y);
            }

            // The fitted line is shown only when phy_gao_009.instance.isLineShow is set at this
            // curve's index n.
            if (!phy_gao_009.instance.isLineShow[n])
                continue;

            // These values stay at -10000 if none of rows 0 to 5 is marked isGoodData.
            fStartX = -10000f;
            fStartF = -10000f;

            gmeLine = Instantiate(gmePanelBaseLine);
            gmeLine.SetActive(phy_gao_009.instance.isLineShow[n]);
            gmeLine.name = "CurveL_" + labObjCurve.curves[n].strShowName + "_";
            gmeLine.transform.SetParent(gmePanelBody.transform);
            gmeLine.transform.localScale = new Vector3(1, 1, 1);

            // These are the pixel extents of the largest X and F values. For example, maxX 4 and
            // maxF 3 at 50 pixels per unit give 200 and 150, so the line length below is 250 * 1.1
            // = 275.
            fLenX = phy_gao_009_BiaoGeData.maxXEach[n] * labObjCurve.fScalePixelX / labObjCurve.fScaleX;
            fLenF = phy_gao_009_BiaoGeData.maxFEach[n] * labObjCurve.fScalePixelY / labObjCurve.fScaleY;

            //取第一个有效数据作为起点
            for (r = 0; r < 6; r++)
            {
                if (phy_gao_009_BiaoGeData.mydata[n][r].isGoodData)
                {
                    fStartX = (phy_gao_009_BiaoGeData.mydata[n][6].x - phy_gao_009_BiaoGeData.mydata[n][r].x) / (phy_gao_009_BiaoGeData.goodData[n] - 2);
                    fStartF = (phy_gao_009_BiaoGeData.mydata[n][6].F - phy_gao_009_BiaoGeData.mydata[n][r].F) / (phy_gao_009_BiaoGeData.goodData[n] - 2);
                    break;
                }
            }

            // Worked example: goodData 4, row 6 (x 6, F 12), first good row (x 1, F 2). Then
            // fStartX = 5 / 2 = 2.5 and fStartF = 10 / 2 = 5, so the slope is (12/3 - 5) / (6/3 -
            // 2.5) = -1 / -0.5 = 2.
            fSlope = (phy_gao_009_BiaoGeData.mydata[n][6].F / (phy_gao_009_BiaoGeData.goodData[n] - 1) - fStartF) / (phy_gao_009_BiaoGeData.mydata[n][6].x / (phy_gao_009_BiaoGeData.goodData[n] - 1) - fStartX);
            fLength = Mathf.Sqrt(fLenX * fLenX + fLenF * fLenF) * 1.1f;
            // The slope is turned into a screen angle using one X unit against the slope in Y
            // units, both in pixels, so unequal scales tilt the line. For example, 50 and 25
            // pixels per unit with slope 2 give the direction (50, 50), which is 45 degrees.
            fRad = Math3D.XYToRad(1f * labObjCurve.fScalePixelX / labObjCurve.fScaleX, fSlope * labObjCurve.fScalePixelY / labObjCurve.fScaleY);

            gmeLine.GetComponent<RectTransform>().sizeDelta = new Vector2(fLength, 1.3f);
            // This resets the world rotation, unlike the localRotation reset used in Update.
            gmeLine.transform.rotation = Quaternion.identity;
            gmeLine.transform.Rotate(0, 0, fRad * Mathf.Rad2Deg);
            gmeLine.GetComponent<UnityEngine.UI.Image>().color = labObjCurve.curves[n].colFront;

            // The intercept uses the same row-6 averages as the slope. In the example above it is
            // 12/3 - 2 * 6/3 = 0.
            fIntercept = phy_gao_009_BiaoGeData.mydata[n][6].F / (phy_gao_009_BiaoGeData.goodData[n] - 1) - fSlope * phy_gao_009_BiaoGeData.mydata[n][6].x / (phy_gao_009_BiaoGeData.goodData[n] - 1);

            // The bar's centre is placed on the Y axis at the intercept when that is non-negative.
            // Otherwise it is placed on the X axis at -intercept / slope. For example, an
            // intercept of -2 with slope 2 puts it 1 unit right of the origin.
            if (fIntercept >= 0)
                gmeLine.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX, centerY + fIntercept * labObjCurve.fScalePixelY / labObjCurve.fScaleY);
            else if (fIntercept < 0)
                gmeLine.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX + -fIntercept / fSlope * labObjCurve.fScalePixelX / labObjCurve.fScaleX, centerY);
        }
    }

    /// <summary>
    /// Rebuilds every recorded dot (CurveBL_) and segment (CurveLine_) for visible curves. This is
    /// needed after any change of origin, scale, size or visibility. Curves with an empty X or Y
    /// name are rebuilt here as well, matching what Update draws live.
    /// </summary>
    void ReFreshCurveBL()  //刷新曲线与坐标系的位置关系
    {
        int i, j;
        float x, y, xPre, yPre;
        float fWidth, fHeight;
        float fLength, fRad;
        Rect rect;
        GameObject gme;

        // One pass removes both the segment and the dot prefixes, stepping j back after each
        // immediate destroy.
        for (j = 0; j < gmePanelBody.transform.childCount; j++)
        {
            if (gmePanelBody.transform.GetChild(j).gameObject.name.StartsWith("CurveLine_") || gmePanelBody.transform.GetChild(j).gameObject.name.StartsWith("CurveBL_"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(j).gameObject);
                j--;
            }
        }

        for (i = 0; i < labObjCurve.curves.Count; i++)
        {
            if (!labObjCurve.curves[i].isShow)
                continue;

            if (labObjCurve.curves[i].strDataSourceType != "电脑无源采集")
                continue;

            // Starting xPre and yPre at the first sample means index 0 has no previous point and
            // draws no segment.
            xPre = 0;
            yPre = 0;

            // The clip bounds are read per curve from the live rect, while ReFreshGrid uses the
            // cached oldWidth and oldHeight.
            rect = gmePanelBody.GetComponent<RectTransform>().rect;
            fWidth = rect.width;
            fHeight = rect.height;

            if (labObjCurve.curves[i].curveDatas.Count > 0)
            {
                xPre = labObjCurve.curves[i].curveDatas[0].fDataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                yPre = labObjCurve.curves[i].curveDatas[0].fDataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
            }

            for (j = 0; j < labObjCurve.curves[i].curveDatas.Count; j++)
            {
                x = labObjCurve.curves[i].curveDatas[j].fDataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                y = labObjCurve.curves[i].curveDatas[j].fDataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                // Dots are created before the clip test, so every sample gets a dot even when it
                // lies outside the body.
                if (labObjCurve.curves[i].strDrawType.Contains("Dot"))
                {
                    gme = Instantiate(gmePanelBaseDot);
                    gme.SetActive(true);
                    gme.name = "CurveBL_" + labObjCurve.curves[i].strShowName + "_" + j;
                    gme.transform.SetParent(gmePanelBody.transform);
                    gme.transform.localScale = new Vector3(1, 1, 1);
                    gme.transform.Rotate(0, 0, 45);
                    gme.GetComponent<UnityEngine.UI.Image>().color = labObjCurve.curves[i].colFront;
                    gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(x, y);
                }

                //两个点都在坐标面板的同一侧之外时不画线
                if ((xPre < -fWidth / 2f && x < -fWidth / 2f) ||
                    (xPre > fWidth / 2f && x > fWidth / 2f) ||
                    (yPre < -fHeight / 2f && y < -fHeight / 2f) ||
                    (yPre > fHeight / 2f && y > fHeight / 2f))
                {
                    // The previous point is still advanced on a skipped segment, so the next
                    // segment starts from this sample.
                    xPre = x;
                    yPre = y;
                    continue;
                }

                // At index 0 the previous point equals the current one, so there is no segment to
                // draw.
                if (j > 0)
                {
                    if (labObjCurve.curves[i].strDrawType.Contains("Line"))
                    {
                        gme = Instantiate(gmePanelBaseLine);
                        gme.SetActive(true);
                        gme.name = "CurveLine_" + labObjCurve.curves[i].strShowName + "_" + j;
                        gme.transform.SetParent(gmePanelBody.transform);
                        gme.transform.localScale = new Vector3(1, 1, 1);

                        fLength = Mathf.Sqrt((x - xPre) * (x - xPre) + (y - yPre) * (y - yPre));
                        // The angle comes from Math3D.XYToRad on the segment's delta and is
                        // converted with Rad2Deg, as in Update.
                        fRad = Math3D.XYToRad(x - xPre, y - yPre);

                        gme.transform.rotation = Quaternion.identity;
                        gme.transform.Rotate(0, 0, fRad * Mathf.Rad2Deg);
                        gme.GetComponent<UnityEngine.UI.Image>().color = labObjCurve.curves[i].colFront;
                        gme.GetComponent<RectTransform>().sizeDelta = new Vector2(fLength, 1.3f);
                        gme.GetComponent<RectTransform>().anchoredPosition = new Vector2((x + xPre) * 0.5f, (y + yPre) * 0.5f);
                    }

                    xPre = x;
                    yPre = y;
                }
            }
        }

        // After every rebuild this calls phy_gao_056.instance.SetZZero, which includes rebuilds
        // from resizing, dragging and the record buttons.
        phy_gao_056.instance.SetZZero();
    }

    /// <summary>
    /// Rebuilds the per-curve visibility toggles, laid out according to labObjCurve.strShowWhere.
    /// Four strings are handled, and any other value leaves the panel with no toggles after the old
    /// ones are destroyed.
    /// </summary>
    void ReFreshCurveList()
    {
        int i, n, iRow;
        float fWidthMax, fWidthToggle;
        GameObject gmeToggle;

        //删除ToggleIsShow开头的GameObject，重新添加
        for (i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("ToggleIsShow"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }

        if (labObjCurve.strShowWhere == "表格显示")
        {
            for (i = 0; i < labObjCurve.curves.Count; i++)
            {
                // Each toggle takes its text, colour and isOn from its curve.
                gmeToggle = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gmeToggle.SetActive(true);
                gmeToggle.name = "ToggleIsShow" + labObjCurve.curves[i].strShowName;
                gmeToggle.transform.SetParent(gmeToggleIsShow.transform.parent);
                gmeToggle.transform.localScale = gmeToggleIsShow.transform.localScale;
                // Stacked from the top in 15-unit rows. For example, i = 0, 1, 2 give y = -10, -25
                // and -40.
                gmeToggle.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, -10 - 15 * i);
                Lab3D.GetChildGameObjectByName(gmeToggle, "TextCurveShow").GetComponent<UnityEngine.UI.Text>().text = labObjCurve.curves[i].strShowName;
                Lab3D.GetChildGameObjectByName(gmeToggle, "TextCurveShow").GetComponent<UnityEngine.UI.Text>().color = labObjCurve.curves[i].colFront;
                gmeToggle.GetComponent<UnityEngine.UI.Toggle>().isOn = labObjCurve.curves[i].isShow;
            }
        }
        else if (labObjCurve.strShowWhere == "字幕显示")
        {
            // This mode takes two passes: the first creates the toggles and measures the widest
            // label, and the second right-aligns them all by that width.
            fWidthMax = 0;
            for (i = 0; i < labObjCurve.curves.Count; i++)
            {
                gmeToggle = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gmeToggle.SetActive(true);
                gmeToggle.name = "ToggleIsShow" + labObjCurve.curves[i].strShowName;
                gmeToggle.transform.SetParent(gmeToggleIsShow.transform.parent);
                gmeToggle.transform.localScale = gmeToggleIsShow.transform.localScale;
                gmeToggle.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, 0);
                Lab3D.GetChildGameObjectByName(gmeToggle, "TextCurveShow").GetComponent<UnityEngine.UI.Text>().text = labObjCurve.curves[i].strShowName;
                Lab3D.GetChildGameObjectByName(gmeToggle, "TextCurveShow").GetComponent<UnityEngine.UI.Text>().color = labObjCurve.curves[i].colFront;
                gmeToggle.GetComponent<UnityEngine.UI.Toggle>().isOn = labObjCurve.curves[i].isShow;

                fWidthToggle = Lab3D.GetChildGameObjectByName(gmeToggle, "TextCurveShow").GetComponent<UnityEngine.UI.Text>().preferredWidth;
                if (fWidthToggle > fWidthMax)
                    fWidthMax = fWidthToggle;
            }

            iRow = 0;
            // The second pass walks gmePanelBody's children, so it only finds the toggles if their
            // parent is gmePanelBody.
            for (n = 0; n < gmePanelBody.transform.childCount; n++)
            {
                if (gmePanelBody.transform.GetChild(n).gameObject.name.StartsWith("ToggleIsShow"))
                {
                    // x = oldWidth - fWidthMax * 0.6 * 1.2 - 20. For example, oldWidth 400 and
                    // fWidthMax 100 give 308. The 0.6 matches the scale given to child 1 on the
                    // next line.
                    gmePanelBody.transform.GetChild(n).gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(oldWidth - (fWidthMax) * 0.6f * 1.2f - 20, -10 - 15 * iRow);
                    gmePanelBody.transform.GetChild(n).gameObject.transform.GetChild(1).localScale = new Vector3(0.6f, 0.6f, 0.6f);
                    gmePanelBody.transform.GetChild(n).gameObject.transform.GetChild(1).GetComponent<Text>().fontSize = 28;
                    iRow++;
                }
            }
        }
        else if (labObjCurve.strShowWhere == "图像显示")
        {
            for (i = 0; i < labObjCurve.curves.Count; i++)
            {
                gmeToggle = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gmeToggle.SetActive(true);
                gmeToggle.name = "ToggleIsShow" + labObjCurve.curves[i].strShowName;
                gmeToggle.transform.SetParent(gmeToggleIsShow.transform.parent);
                gmeToggle.transform.localScale = gmeToggleIsShow.transform.localScale;
                // Stacked upward from the bottom edge. For example, i = 0 sits at -oldHeight + 10
                // and each further toggle is 15 units higher.
                gmeToggle.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, -oldHeight + 10 + (15 * i));
                Lab3D.GetChildGameObjectByName(gmeToggle, "TextCurveShow").GetComponent<UnityEngine.UI.Text>().text = labObjCurve.curves[i].strShowName;
                Lab3D.GetChildGameObjectByName(gmeToggle, "TextCurveShow").GetComponent<UnityEngine.UI.Text>().color = labObjCurve.curves[i].colFront;
                gmeToggle.GetComponent<UnityEngine.UI.Toggle>().isOn = labObjCurve.curves[i].isShow;
            }
        }
        else if (labObjCurve.strShowWhere == "列表显示")
        {
            // Same measuring and right alignment as the mode above, but anchored to the bottom,
            // with an 18-unit margin and no font change.
            fWidthMax = 0;
            for (i = 0; i < labObjCurve.curves.Count; i++)
            {
                gmeToggle = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gmeToggle.SetActive(true);
                gmeToggle.name = "ToggleIsShow" + labObjCurve.curves[i].strShowName;
                gmeToggle.transform.SetParent(gmeToggleIsShow.transform.parent);
                gmeToggle.transform.localScale = gmeToggleIsShow.transform.localScale;
                gmeToggle.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, 0);
                Lab3D.GetChildGameObjectByName(gmeToggle, "TextCurveShow").GetComponent<UnityEngine.UI.Text>().text = labObjCurve.curves[i].strShowName;
                Lab3D.GetChildGameObjectByName(gmeToggle, "TextCurveShow").GetComponent<UnityEngine.UI.Text>().color = labObjCurve.curves[i].colFront;
                gmeToggle.GetComponent<UnityEngine.UI.Toggle>().isOn = labObjCurve.curves[i].isShow;

                fWidthToggle = Lab3D.GetChildGameObjectByName(gmeToggle, "TextCurveShow").GetComponent<UnityEngine.UI.Text>().preferredWidth;
                if (fWidthToggle > fWidthMax)
                    fWidthMax = fWidthToggle;
            }

            iRow = 0;
            for (n = 0; n < gmePanelBody.transform.childCount; n++)
            {
                if (gmePanelBody.transform.GetChild(n).gameObject.name.StartsWith("ToggleIsShow"))
                {
                    gmePanelBody.transform.GetChild(n).gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(oldWidth - (fWidthMax) * 0.6f * 1.2f - 18, -oldHeight + 10 + (15 * iRow));
                    iRow++;
                }
            }
        }
    }

    /// <summary>
    /// Rebuilds the axes, grid lines, tick marks and tick labels from centerX, centerY, the pixel
    /// scales and the unit steps fScaleX and fScaleY. It runs before the other ReFresh calls.
    /// </summary>
    void ReFreshGrid()
    {
        float fWidth;  //表格宽度（用于绘图）
        float fHeight;  //表格高度（用于绘图）
        bool isFirst;
        int i, n, j;  //用于循环
        GameObject gme;

        // Axis pieces and titles are recoloured on every refresh, so changes to colFront or strX
        // and strY take effect here.
        gmePanelX.GetComponent<UnityEngine.UI.Image>().color = labObjCurve.colFront;
        gmePanelXCross.GetComponent<UnityEngine.UI.Image>().color = labObjCurve.colFront;
        gmePixelScaleX.GetComponent<UnityEngine.UI.Image>().color = labObjCurve.colFront;
        textX.color = labObjCurve.colFront;
        textX.text = labObjCurve.strX;

        gmePanelY.GetComponent<UnityEngine.UI.Image>().color = labObjCurve.colFront;
        gmePanelYCross.GetComponent<UnityEngine.UI.Image>().color = labObjCurve.colFront;
        gmePixelScaleY.GetComponent<UnityEngine.UI.Image>().color = labObjCurve.colFront;
        textY.color = labObjCurve.colFront;
        textY.text = labObjCurve.strY;

        // Each scale handle sits exactly one unit from the origin, so dragging it changes that
        // unit length.
        gmePixelScaleX.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX + labObjCurve.fScalePixelX, centerY);
        gmePixelScaleY.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX, centerY + labObjCurve.fScalePixelY);

        //刷新表格
        for (j = 0; j < gmePanelX.transform.childCount; j++)
        {
            // The CrossX prefix already matches CrossXSub; only direct children of gmePanelX are
            // searched.
            if (gmePanelX.transform.GetChild(j).gameObject.name.StartsWith("CrossX") || gmePanelX.transform.GetChild(j).gameObject.name.StartsWith("CrossXSub"))
            {
                DestroyImmediate(gmePanelX.transform.GetChild(j).gameObject);
                j--;
            }
        }

        for (j = 0; j < gmePanelY.transform.childCount; j++)
        {
            if (gmePanelY.transform.GetChild(j).gameObject.name.StartsWith("IndexNumberCrossY"))
            {
                DestroyImmediate(gmePanelY.transform.GetChild(j).gameObject);
                j--;
            }
        }

        for (j = 0; j < gmePanelY.transform.childCount; j++)
        {
            if (gmePanelY.transform.GetChild(j).gameObject.name.StartsWith("CrossY") || gmePanelY.transform.GetChild(j).gameObject.name.StartsWith("CrossYSub"))
            {
                DestroyImmediate(gmePanelY.transform.GetChild(j).gameObject);
                j--;
            }
        }

        for (j = 0; j < gmePanelX.transform.childCount; j++)
        {
            if (gmePanelX.transform.GetChild(j).gameObject.name.StartsWith("IndexNumberCrossX"))
            {
                DestroyImmediate(gmePanelX.transform.GetChild(j).gameObject);
                j--;
            }
        }

        // Extents come from the cached size, which Update refreshes on resize before calling this
        // method.
        fWidth = oldWidth;
        fHeight = oldHeight;

        //横线与Y轴刻度
        isFirst = true;
        // Rows run from the truncated (-centerY - h/2) / scale while h/2 + centerY + scale * i ≤
        // h. For example, h 300, centerY 0 and scale 50 give i from -3 to 3, seven rows.
        for (i = (int)((-centerY - fHeight / 2f) / labObjCurve.fScalePixelY); fHeight / 2f + centerY + labObjCurve.fScalePixelY * i <= fHeight; i++)
        {
            // Only the first row adds nine sub-lines below itself, filling the band beneath the
            // lowest major row.
            if (isFirst)
            {
                isFirst = false;
                if (labObjCurve.isShowSubGrid)
                {
                    for (j = 1; j <= 9; j++)
                    {
                        gme = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        gme.name = "CrossX" + i;
                        gme.SetActive(true);
                        gme.transform.SetParent(gmePanelXSub.transform.parent);
                        gme.transform.localScale = new Vector3(1f, 0.3f, 1f);
                        gme.GetComponent<UnityEngine.UI.Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, labObjCurve.fScalePixelY * i - labObjCurve.fScalePixelY / 10f * j);
                        gme.GetComponent<RectTransform>().sizeDelta = new Vector2(fWidth, 1f);
                    }
                }
            }

            // Row 0 is the X axis itself, so it gets no major line, only the nine sub-lines above
            // it when isShowSubGrid is set.
            if (i == 0)
            {
                if (labObjCurve.isShowSubGrid)
                {
                    for (j = 1; j <= 9; j++)
                    {
                        gme = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        gme.name = "CrossX" + i;
                        gme.SetActive(true);
                        gme.transform.SetParent(gmePanelXSub.transform.parent);
                        gme.transform.localScale = new Vector3(1f, 0.3f, 1f);
                        gme.GetComponent<UnityEngine.UI.Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, labObjCurve.fScalePixelY * i + labObjCurve.fScalePixelY / 10f * j);
                        gme.GetComponent<RectTransform>().sizeDelta = new Vector2(fWidth, 1f);
                    }
                }
            }
            else if (labObjCurve.isShowGrid)
            {
                // Major lines are drawn at alpha 0.25. Sub-lines are drawn at alpha 0.125 and
                // squashed to 0.3 thickness, at tenths of a unit above each row.
                gme = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                gme.name = "CrossX" + i;
                gme.SetActive(true);
                gme.transform.SetParent(gmePanelXSub.transform.parent);
                gme.transform.localScale = new Vector3(1f, 1f, 1f);
                gme.GetComponent<UnityEngine.UI.Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.25f);
                gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, labObjCurve.fScalePixelY * i);
                gme.GetComponent<RectTransform>().sizeDelta = new Vector2(fWidth, 1f);

                if (labObjCurve.isShowSubGrid)
                {
                    for (j = 1; j <= 9; j++)
                    {
                        gme = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        gme.name = "CrossX" + i;
                        gme.SetActive(true);
                        gme.transform.SetParent(gmePanelXSub.transform.parent);
                        gme.transform.localScale = new Vector3(1f, 0.3f, 1f);
                        gme.GetComponent<UnityEngine.UI.Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, labObjCurve.fScalePixelY * i + labObjCurve.fScalePixelY / 10f * j);
                        gme.GetComponent<RectTransform>().sizeDelta = new Vector2(fWidth, 1f);
                    }
                }
            }
            else if (i != 1)
            {
                gme = Instantiate(gmePanelXSubDot, Vector3.zero, gmePanelXSub.transform.rotation);
                gme.name = "CrossXSub" + i;
                gme.SetActive(true);
                gme.transform.SetParent(gmePanelXSub.transform.parent);
                gme.transform.localScale = new Vector3(1f, 1f, 1f);
                gme.GetComponent<UnityEngine.UI.Image>().color = labObjCurve.colFront;
                gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX + 1f, labObjCurve.fScalePixelY * i);
            }

            // Every row, including row 0, gets a label showing i * fScaleY. For example, fScaleY
            // 0.5 at i = 3 shows 1.5.
            gme = Instantiate(textYNumber.gameObject, Vector3.zero, gmePanelXSub.transform.rotation);
            gme.SetActive(true);
            gme.name = "IndexNumberCrossY" + i;
            gme.transform.SetParent(textYNumber.transform.parent);
            gme.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
            gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(-4f, -fHeight / 2f - 5f + centerY + labObjCurve.fScalePixelY * i);
            gme.GetComponent<UnityEngine.UI.Text>().color = labObjCurve.colFront;
            gme.GetComponent<UnityEngine.UI.Text>().text = (i * labObjCurve.fScaleY).ToString();
        }

        //竖线与X轴刻度
        isFirst = true;
        // Columns use the same start and end rule as rows, using the width, centerX and
        // fScalePixelX.
        for (n = (int)((-centerX - fWidth / 2f) / labObjCurve.fScalePixelX); fWidth / 2f + centerX + labObjCurve.fScalePixelX * n <= fWidth; n++)
        {
            if (isFirst)
            {
                isFirst = false;
                if (labObjCurve.isShowSubGrid)
                {
                    for (j = 1; j <= 9; j++)
                    {
                        gme = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                        gme.name = "CrossY" + n;
                        gme.SetActive(true);
                        gme.transform.SetParent(gmePanelYSub.transform.parent);
                        gme.transform.localScale = new Vector3(0.3f, 1f, 1f);
                        gme.GetComponent<UnityEngine.UI.Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * n - labObjCurve.fScalePixelX / 10f * j, 0f);
                        gme.GetComponent<RectTransform>().sizeDelta = new Vector2(1f, fHeight);
                    }
                }
            }

            if (n == 0)
            {
                if (labObjCurve.isShowSubGrid)
                {
                    for (j = 1; j <= 9; j++)
                    {
                        gme = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                        gme.name = "CrossY" + n;
                        gme.SetActive(true);
                        gme.transform.SetParent(gmePanelYSub.transform.parent);
                        gme.transform.localScale = new Vector3(0.3f, 1f, 1f);
                        gme.GetComponent<UnityEngine.UI.Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * n + labObjCurve.fScalePixelX / 10f * j, 0f);
                        gme.GetComponent<RectTransform>().sizeDelta = new Vector2(1f, fHeight);
                    }
                }
            }
            else if (labObjCurve.isShowGrid)
            {
                gme = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                gme.name = "CrossY" + n;
                gme.SetActive(true);
                gme.transform.SetParent(gmePanelYSub.transform.parent);
                gme.transform.localScale = new Vector3(1f, 1f, 1f);
                gme.GetComponent<UnityEngine.UI.Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.25f);
                gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * n, 0f);
                gme.GetComponent<RectTransform>().sizeDelta = new Vector2(1f, fHeight);

                if (labObjCurve.isShowSubGrid)
                {
                    for (j = 1; j <= 9; j++)
                    {
                        gme = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                        gme.name = "CrossY" + n;
                        gme.SetActive(true);
                        gme.transform.SetParent(gmePanelYSub.transform.parent);
                        gme.transform.localScale = new Vector3(0.3f, 1f, 1f);
                        gme.GetComponent<UnityEngine.UI.Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * n + labObjCurve.fScalePixelX / 10f * j, 0f);
                        gme.GetComponent<RectTransform>().sizeDelta = new Vector2(1f, fHeight);
                    }
                }
            }
            else if (n != 1)
            {
                gme = Instantiate(gmePanelYSubDot, Vector3.zero, gmePanelYSub.transform.rotation);
                gme.name = "CrossYSub" + n;
                gme.SetActive(true);
                gme.transform.SetParent(gmePanelYSub.transform.parent);
                gme.transform.localScale = new Vector3(1f, 1f, 1f);
                gme.GetComponent<UnityEngine.UI.Image>().color = labObjCurve.colFront;
                gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * n, centerY + 1f);
            }

            // Column 0 gets no label, since the row loop already labels 0 at the origin.
            if (n != 0)
            {
                gme = Instantiate(textXNumber.gameObject, Vector3.zero, gmePanelYSub.transform.rotation);
                gme.SetActive(true);
                gme.name = "IndexNumberCrossX" + n;
                gme.transform.SetParent(textXNumber.transform.parent);
                gme.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
                gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(-fWidth / 2f + centerX + labObjCurve.fScalePixelX * n, -4f);
                gme.GetComponent<UnityEngine.UI.Text>().color = labObjCurve.colFront;
                gme.GetComponent<UnityEngine.UI.Text>().text = (n * labObjCurve.fScaleX).ToString();
            }
        }
    }

    /// <summary>
    /// Unregisters the model added in Awake, so Lab3D.labObjs holds no entry for a destroyed panel.
    /// </summary>
    void OnDestroy()
    {
        Lab3D.labObjs.Remove(labObjCurve);
    }

    //控制面板相关
    //记录按钮
    public void OnButtonRecordClick()
    {
        // Starts a fresh recording from state 0 or resumes from state 2. Pressing it while already
        // recording does nothing.
        int i;

        if (labObjCurve.iRecordState == 1)
            return;

        // While recording, settings and record are locked, and pause and stop are enabled.
        gmeButtonSetting.GetComponent<UnityEngine.UI.Button>().interactable = false;
        gmeButtonRecord.GetComponent<UnityEngine.UI.Button>().interactable = false;
        gmeButtonPause.GetComponent<UnityEngine.UI.Button>().interactable = true;
        gmeButtonStop.GetComponent<UnityEngine.UI.Button>().interactable = true;

        switch (labObjCurve.iRecordState)
        {
            case 0:
                // A fresh start clears only live-source data, so table curves keep their samples.
                // ReFreshCurveBL then removes the old recorded shapes.
                for (i = 0; i < labObjCurve.curves.Count; i++)
                {
                    if (labObjCurve.curves[i].strDataSourceType == "电脑无源采集")
                        labObjCurve.curves[i].curveDatas.Clear();
                }

                ReFreshCurveBL();

                labObjCurve.iRecordState = 1;
                // Update measures elapsed time as Lab3D.fTimeUpdate minus this value.
                fStartRecordTime = Time.time;
                fRecordTime = Time.time - fStartRecordTime;

                break;
            case 2:
                labObjCurve.iRecordState = 1;
                // Resuming moves the start forward by the time spent paused. For example, a pause
                // at 10 s resumed at 14 s adds 4.
                fStartRecordTime += (Time.time - fPauseRecordTime);

                break;
        }
    }

    /// <summary>
    /// Time.time at the moment of pausing, read when recording resumes from either the record or
    /// the pause button.
    /// </summary>
    float fPauseRecordTime;
    //暂停按钮
    public void OnButtonPauseClick()
    {
        // Toggles between states 1 and 2 and swaps the button label; in state 0 only the buttons
        // change.
        gmeButtonRecord.GetComponent<UnityEngine.UI.Button>().interactable = false;
        gmeButtonPause.GetComponent<UnityEngine.UI.Button>().interactable = true;
        gmeButtonStop.GetComponent<UnityEngine.UI.Button>().interactable = true;

        switch (labObjCurve.iRecordState)
        {
            case 1:
                textButtonPause.text = "继续";

                labObjCurve.iRecordState = 2;

                // Stored so that resuming can shift fStartRecordTime by the length of the pause.
                fPauseRecordTime = Time.time;

                break;
            case 2:
                textButtonPause.text = "暂停";

                labObjCurve.iRecordState = 1;

                fStartRecordTime += (Time.time - fPauseRecordTime);

                break;
        }
    }

    //停止按钮
    public void OnButtonStopClick()
    {
        // Returns to state 0 while keeping the recorded data on screen; the next record press
        // clears live curves.
        gmeButtonSetting.GetComponent<UnityEngine.UI.Button>().interactable = true;
        gmeButtonStop.GetComponent<UnityEngine.UI.Button>().interactable = false;
        gmeButtonPause.GetComponent<UnityEngine.UI.Button>().interactable = false;
        gmeButtonRecord.GetComponent<UnityEngine.UI.Button>().interactable = true;

        if (labObjCurve.iRecordState == 1 || labObjCurve.iRecordState == 2)
        {
            labObjCurve.iRecordState = 0;
        }
    }

    //清除按钮
    public void OnButtonClearClick()
    {
        // Removes table dots and fitted lines by prefix, then clears every curve's data regardless
        // of source, so ReFreshCurveBL finds no samples to redraw.
        int j, i;

        for (j = 0; j < gmePanelBody.transform.childCount; j++)
        {
            if (gmePanelBody.transform.GetChild(j).gameObject.name.StartsWith("CurveV"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(j).gameObject);
                j--;
            }
        }

        for (j = 0; j < gmePanelBody.transform.childCount; j++)
        {
            if (gmePanelBody.transform.GetChild(j).gameObject.name.StartsWith("CurveL_"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(j).gameObject);
                j--;
            }
        }

        for (i = 0; i < labObjCurve.curves.Count; i++)
        {
            labObjCurve.curves[i].curveDatas.Clear();
        }

        ReFreshCurveBL();
    }

    //弹跳出PanelCurveObject_Setting界面
    public void OnButtonSettingClick()
    {
        // Opens at most one settings panel under Form_batch: a new one is created only if no child
        // with that name prefix exists.
        GameObject mInstance = GameObject.Find("Form_batch");

        if (Lab3D.GetChildGameObjectStartsWith(mInstance, "PanelCurveObject_Setting") == null)
        {
            GameObject prefabPanelCurveObject_Setting = Resources.Load("Prefab/_Prefabs_2.9/Resources/PanelCurveObject_Setting") as GameObject;  //加载预制体
            GameObject gmePanelCurveObject_Setting;
            gmePanelCurveObject_Setting = Instantiate(prefabPanelCurveObject_Setting, Vector3.zero, Quaternion.identity);
            gmePanelCurveObject_Setting.name = "PanelCurveObject_Setting";
            gmePanelCurveObject_Setting.transform.SetParent(mInstance.transform);
            // The scale is PanelFormScaleBase / PanelFormScale on every axis. For example, a base
            // of 1 and a scale of 2 give 0.5.
            gmePanelCurveObject_Setting.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
            gmePanelCurveObject_Setting.transform.position = new Vector3(Screen.width / 2, Screen.height / 2, 0);

            //顺便传递参数
            gmePanelCurveObject_Setting.GetComponent<_PanelCurveObjectSetting_S>().labObjCurve = labObjCurve;
            gmePanelCurveObject_Setting.GetComponent<_PanelCurveObjectSetting_S>().gmePanelCurveObject = gameObject;
        }
    }

    /// <summary>
    /// Full rebuild in the same order Update uses: grid, toggles, table plot, then recorded plot.
    /// ReFreshCurveBL runs last, so SetZZero happens after all new shapes exist.
    /// </summary>
    public void OnButtonRefreshClick()
    {
        ReFreshGrid();  //必须的，调节Scale，刷新坐标系，Grid
        ReFreshCurveList();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }
}
