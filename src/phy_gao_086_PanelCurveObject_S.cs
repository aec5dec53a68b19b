/*
 * Drives a Unity UI graph panel that plots the curves held in a LabObjectCurve model, which Awake
 * creates and registers in Lab3D.labObjs and OnDestroy removes. Data values map to panel pixels as
 * value * fScalePixel / fScale + center. Drag handlers change the shared centerX/centerY and the
 * pixel scales, then ReFreshGrid, ReFreshCurveTable and ReFreshCurveBL rebuild the grid, the table
 * dots with their fitted lines, and the recorded curves by destroying and re-cloning child objects
 * found by name prefix. While iRecordState is 1, Update samples values from LabProgram and
 * phy_gao_086.instance into the recorded curves and draws only the newest segment. Record, Pause
 * and Stop move iRecordState among 0, 1 and 2; Stop returns to 0 and Pause switches between 1 and
 * 2.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Beyond view state, curve values, scales, colors and display options live in labObjCurve, the
/// object registered in Lab3D.labObjs and handed to the settings dialog.
/// </summary>
public class phy_gao_086_PanelCurveObject_S : MonoBehaviour
{
    /// <summary>
    /// gmePanelBody is the drawing area: its rect size bounds the grid and the culling, and dots,
    /// segments, fitted lines and legend toggles are found among its direct children by name
    /// prefix.
    /// </summary>
    public GameObject gmePanelBody;
    public GameObject gmePanelX, gmePanelY;
    /// <summary>
    /// gmePanelXSub/gmePanelYSub and their Dot forms are templates cloned for grid lines and axis
    /// tick dots; each clone is parented under its template's parent.
    /// </summary>
    public GameObject gmePanelXCross, gmePanelYCross;
    public GameObject gmePanelXSub, gmePanelYSub, gmePanelXSubDot, gmePanelYSubDot;
    /// <summary>
    /// textX and textY show the axis titles strX and strY; textXNumber and textYNumber are
    /// templates cloned for the step labels along each axis.
    /// </summary>
    public Text textX, textY, textXNumber, textYNumber;
    /// <summary>
    /// ReFreshGrid places these handles one grid step (fScalePixelX or fScalePixelY) away from the
    /// origin.
    /// </summary>
    public GameObject gmePixelScaleX, gmePixelScaleY;
    public GameObject gmeToggleIsShow;

    /// <summary>
    /// Templates for drawn points and segments; a segment clone is resized to the point distance
    /// and 1.3 pixels thick, and a dot clone is turned 45 degrees.
    /// </summary>
    public GameObject gmePanelBaseLine, gmePanelBaseDot;

    public GameObject gmeButtonRecord, gmeButtonPause, gmeButtonStop, gmeButtonSetting;
    public Text textButtonPause;

    /// <summary>
    /// Origin of the plot in panel-body pixels; every drawing method adds it after scaling, and it
    /// is mirrored into labObjCurve.fCenterX/fCenterY when it changes.
    /// </summary>
    public float centerX, centerY;
    /// <summary>
    /// Drag anchor: for a pan it holds center minus the pressed pointer position, for a scale drag
    /// it holds the pressed pointer position, both in panel units (screen pixels divided by
    /// lossyScale).
    /// </summary>
    public float relativeX, relativeY;
    /// <summary>
    /// fOldScalePixelX/Y hold the scale at press time for scale drags; oldWidth/oldHeight hold the
    /// last seen body size, used both to detect a resize and as the extent for grid and legend
    /// layout.
    /// </summary>
    float fOldScalePixelX, fOldScalePixelY, oldWidth, oldHeight;

    public LabObjectCurve labObjCurve;
    /// <summary>
    /// Minimum real-time interval between samples; it is not assigned in this class, so it holds 0
    /// and every frame in which real time has advanced takes a sample while recording.
    /// </summary>
    private float fStepTimeForRecord;
    /// <summary>
    /// fOldTime is the real time of the last sample; fRecordTime is elapsed recording time;
    /// fStartRecordTime is the start stamp, moved forward on resume by the paused span;
    /// fPauseRecordTime is when Pause was pressed.
    /// </summary>
    private float fOldTime, fRecordTime, fStartRecordTime, fPauseRecordTime;
    /// <summary>
    /// isToggleChanged defers a full redraw from the legend toggle callback to the next Update.
    /// </summary>
    private bool isToggleChanged, isDraging;

    void Awake()
    {
        // The object and the model share this name; Start writes labObjCurve.name back onto the
        // object.
        this.gameObject.name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11022);
        // Creating and registering the model in Awake puts it in Lab3D.labObjs before this
        // object's Start, which reads its position, center and name back.
        this.labObjCurve = new LabObjectCurve();
        this.labObjCurve.gmeObj = this.gameObject;
        this.labObjCurve.name = this.gameObject.name;
        this.labObjCurve.fWidth = this.gameObject.GetComponent<RectTransform>().rect.width;
        this.labObjCurve.fHeight = this.gameObject.GetComponent<RectTransform>().rect.height;
        Lab3D.labObjs.Add(this.labObjCurve);
        this.labObjCurve.anchoredPosition = this.gameObject.GetComponent<RectTransform>().anchoredPosition;
    }

    public void Start()
    {
        // Each Start begins in state 0, so nothing is recorded until Record is pressed.
        labObjCurve.iRecordState = 0;
        // Values written into labObjCurve between Awake and Start, such as position and name, take
        // effect here.
        this.gameObject.GetComponent<RectTransform>().anchoredPosition = labObjCurve.anchoredPosition;
        labObjCurve.gmeObj.name = labObjCurve.name;
        // These sizes must be set before the refresh below, since ReFreshGrid and ReFreshCurveList
        // lay out from oldWidth/oldHeight and Update compares against them.
        oldWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
        oldHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;
        // The center comes from the model, so a stored pan offset is restored before the first
        // draw.
        centerX = labObjCurve.fCenterX;
        centerY = labObjCurve.fCenterY;
        // Full redraw in the same order as the Refresh button: grid, legend, table, recorded
        // curves.
        OnButtonRefreshClick();
    }

    void Update()
    {
        // Keeps the model's position in step with the panel each frame, so the model always holds
        // where the panel was last drawn.
        labObjCurve.anchoredPosition = this.gameObject.GetComponent<RectTransform>().anchoredPosition;
        // The X axis keeps its own x and moves to height centerY; the Y axis keeps its y and moves
        // to x centerX, so both axes cross at the origin.
        gmePanelX.GetComponent<RectTransform>().anchoredPosition = new Vector3(gmePanelX.GetComponent<RectTransform>().anchoredPosition.x, centerY);
        gmePanelY.GetComponent<RectTransform>().anchoredPosition = new Vector3(centerX, gmePanelY.GetComponent<RectTransform>().anchoredPosition.y);

        // Samples only while recording, and only when real time has advanced by more than
        // fStepTimeForRecord since the last sample.
        if (labObjCurve.iRecordState == 1 && Time.realtimeSinceStartup - fOldTime > fStepTimeForRecord)
        {
            fOldTime = Time.realtimeSinceStartup;
            // Elapsed time is Lab3D.fTimeUpdate minus the start stamp; because resume moves the
            // start stamp forward, paused spans are left out.
            fRecordTime = Lab3D.fTimeUpdate - fStartRecordTime;
            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                // Only curves of this source type are recorded; ReFreshCurveBL and
                // OnButtonRecordClick filter on the same key.
                if (labObjCurve.curves[i].strDataSourceType != vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11060)) { continue; }

                LabObjectCurve.Curve.CurveData data = new LabObjectCurve.Curve.CurveData();
                // X is either phy_gao_086.instance.startTime, when the X name equals the key
                // compared here, or the named LabProgram value.
                if (labObjCurve.curves[i].strNameX == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11080))
                {
                    data.fDataX = phy_gao_086.instance.startTime;
                }
                else
                {
                    // An unknown name (index -1) records X as 0.
                    int index = LabProgram.NameToIndex(labObjCurve.curves[i].strNameX);
                    if (index == -1)
                    {
                        data.fDataX = 0f;
                    }
                    else
                    {
                        // The stored value is text; one that is not a number in the current
                        // culture's format records 0.
                        float.TryParse(LabProgram.BLs[index].strValue, out data.fDataX);
                    }
                }

                // Y is the elapsed record time when the Y name equals the same key used for X;
                // otherwise the value depends on the curve index.
                if (labObjCurve.curves[i].strNameY == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11080))
                {
                    data.fDataY = fRecordTime;
                }
                else if (i == 0)
                {
                    // First curve: 0 until both sliders sit at 1; then f - (1 - fixedf) when
                    // isCircle, fixedf when the object's layer is not 8, else f - (1 - fixedf) but
                    // no lower than fmin. For example f 0.9 and fixedf 0.5 give 0.4; with fmin 0.6
                    // the recorded value becomes 0.6.
                    if (phy_gao_086.instance.startSlider.value != 1f || phy_gao_086.instance.vrstartSlider.value != 1f)
                    {
                        data.fDataY = 0f;
                    }
                    else if (phy_gao_086.instance.isCircle)
                    {
                        data.fDataY = phy_gao_086.instance.f - (1f - phy_gao_086.instance.fixedf);
                    }
                    else if (phy_gao_086.instance.fengMingQi.gameObject.layer != 8)
                    {
                        data.fDataY = phy_gao_086.instance.fixedf;
                    }
                    else if (phy_gao_086.instance.f - (1f - phy_gao_086.instance.fixedf) > phy_gao_086.instance.fmin)
                    {
                        data.fDataY = phy_gao_086.instance.f - (1f - phy_gao_086.instance.fixedf);
                    }
                    else
                    {
                        data.fDataY = phy_gao_086.instance.fmin;
                    }
                }
                else
                {
                    // Every later curve records fixedf once both sliders are at 1, and 0 before
                    // that.
                    if (phy_gao_086.instance.startSlider.value != 1f || phy_gao_086.instance.vrstartSlider.value != 1f)
                    {
                        data.fDataY = 0f;
                    }
                    else
                    {
                        data.fDataY = phy_gao_086.instance.fixedf;
                    }
                }
                // The sample is stamped with the elapsed record time and appended, so curveDatas
                // stays in recording order.
                data.fTime = fRecordTime;
                labObjCurve.curves[i].curveDatas.Add(data);

                // A segment needs a previous point; the first sample of a curve draws nothing here
                // and appears on the next full redraw.
                if (labObjCurve.curves[i].curveDatas.Count <= 1) { continue; }
                int count = labObjCurve.curves[i].curveDatas.Count;
                float x = labObjCurve.curves[i].curveDatas[count - 2].fDataX;
                float y = labObjCurve.curves[i].curveDatas[count - 2].fDataY;
                float x2 = labObjCurve.curves[i].curveDatas[count - 1].fDataX;
                float y2 = labObjCurve.curves[i].curveDatas[count - 1].fDataY;
                // Data to pixels: with fDataX 3, fScaleX 2, fScalePixelX 40 and centerX 10, x = 3
                // * 40 / 2 + 10 = 70.
                x = x * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                y = y * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                x2 = x2 * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                y2 = y2 * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                float width = gmePanelBody.GetComponent<RectTransform>().rect.width;
                float height = gmePanelBody.GetComponent<RectTransform>().rect.height;
                // The newest segment is skipped when both ends lie beyond the same edge of the
                // body, whose coordinates run from -width/2 to width/2; a segment crossing the
                // visible area is still drawn in full.
                if (x < -width / 2 && x2 < -width / 2) { continue; }
                if (x > width / 2 && x2 > width / 2) { continue; }
                if (y < -height / 2 && y2 < -height / 2) { continue; }
                if (y > height / 2 && y2 > height / 2) { continue; }

                // A dot goes at the new point only when the draw type contains the dot key and the
                // curve is shown; its name uses the prefix ReFreshCurveBL deletes, so the next
                // full redraw replaces it.
                if (labObjCurve.curves[i].strDrawType.Contains(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11092)) && labObjCurve.curves[i].isShow)
                {
                    GameObject gme = Instantiate(gmePanelBaseDot);
                    gme.SetActive(true);
                    gme.name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11100) + labObjCurve.curves[i].strShowName + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11118) + 0;
                    gme.transform.SetParent(gmePanelBody.transform);
                    gme.transform.localScale = new Vector3(1, 1, 1);
                    gme.transform.localRotation = Quaternion.identity;
                    gme.transform.Rotate(0, 0, 45);
                    gme.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                    gme.GetComponent<RectTransform>().anchoredPosition = new Vector3(x2, y2);
                    Vector3 localPos = gme.GetComponent<RectTransform>().localPosition;
                    gme.GetComponent<RectTransform>().localPosition = new Vector3(localPos.x, localPos.y, 0f);
                }

                // The segment needs the line key in the draw type and the curve shown; the
                // continue statements skip both checks' work for hidden curves.
                if (!labObjCurve.curves[i].strDrawType.Contains(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11124))) { continue; }
                if (!labObjCurve.curves[i].isShow) { continue; }

                GameObject gme2 = Instantiate(gmePanelBaseLine);
                gme2.SetActive(true);
                gme2.name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11132) + labObjCurve.curves[i].strShowName + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11118) + count;
                gme2.transform.SetParent(gmePanelBody.transform);
                gme2.transform.localScale = new Vector3(1, 1, 1);
                float deltaX = x2 - x;
                float deltaY = y2 - y;
                // A segment is a thin image stretched to the point distance and turned to the
                // segment angle. For example, deltaX 30 and deltaY 40 give len 50. Mathf.Rad2Deg
                // converts radians to degrees.
                float len = Mathf.Sqrt(deltaX * deltaX + deltaY * deltaY);
                float radian = Math3D.XYToRad(deltaX, deltaY);
                gme2.GetComponent<RectTransform>().sizeDelta = new Vector2(len, 1.3f);
                gme2.transform.localRotation = Quaternion.identity;
                gme2.transform.Rotate(0, 0, radian * Mathf.Rad2Deg);
                gme2.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                // The segment is anchored at the midpoint of its two ends, so stretching and
                // rotating it spans from the previous point to the new one.
                gme2.GetComponent<RectTransform>().anchoredPosition = new Vector3((x2 + x) * 0.5f, (y2 + y) * 0.5f);
                // After parenting and positioning, local z is reset to 0, leaving only the x and y
                // from the anchored position.
                Vector3 localPos2 = gme2.GetComponent<RectTransform>().localPosition;
                gme2.GetComponent<RectTransform>().localPosition = new Vector3(localPos2.x, localPos2.y, 0f);
            }
        }

        // On a body resize the new size and current center are stored in the model and all four
        // views are rebuilt for the new extent.
        if (oldWidth != gmePanelBody.GetComponent<RectTransform>().rect.width || oldHeight != gmePanelBody.GetComponent<RectTransform>().rect.height)
        {
            oldWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
            oldHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;
            labObjCurve.fWidth = this.gameObject.GetComponent<RectTransform>().rect.width;
            labObjCurve.fHeight = this.gameObject.GetComponent<RectTransform>().rect.height;
            labObjCurve.fCenterX = centerX;
            labObjCurve.fCenterY = centerY;
            ReFreshGrid();
            ReFreshCurveList();
            ReFreshCurveTable();
            ReFreshCurveBL();
        }
        else if (isToggleChanged)
        {
            // A legend toggle change, flagged by OnIsShowToggleChanged, triggers the same full
            // rebuild once and then clears the flag; a resize in the same frame already covers it.
            ReFreshGrid();
            ReFreshCurveList();
            ReFreshCurveTable();
            ReFreshCurveBL();
            isToggleChanged = false;
        }
    }

    #region *OnDrag
    /// <summary>
    /// On press, stores the offset from pointer to origin in panel units. With centerX 20, pointer
    /// x 300 and lossyScale 2, relativeX = 20 - 150 = -130; dragging to 340 gives 170 - 130 = 40.
    /// </summary>
    public void OnCoordinatePanelDown()
    {
        // Records in Lab3D's static fields that a control is pressed and that this panel holds it;
        // the scale and toggle handlers set the same fields.
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = this.gameObject;
        relativeX = centerX - Input.mousePosition.x / this.transform.lossyScale.x;
        relativeY = centerY - Input.mousePosition.y / this.transform.lossyScale.y;
    }

    public void OnCoordinatePanelDrag()
    {
        isDraging = true;
        // Pointer positions are divided by lossyScale so the origin follows the pointer at the
        // panel's own scale, and the new center is written to the model at once.
        centerX = Input.mousePosition.x / this.transform.lossyScale.x + relativeX;
        labObjCurve.fCenterX = centerX;
        centerY = Input.mousePosition.y / this.transform.lossyScale.y + relativeY;
        labObjCurve.fCenterY = centerY;
        // Panning redraws the grid, the table dots and fitted lines, and the live curves.
        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }

    public void OnScalePixelXPanelDown()
    {
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = this.gameObject;
        // Unlike a pan, relativeX here holds the pointer position itself; each Down handler sets
        // it before its own Drag handler uses it.
        relativeX = Input.mousePosition.x / this.transform.lossyScale.x;
        fOldScalePixelX = labObjCurve.fScalePixelX;
    }

    public void OnScalePixelXPanelDrag()
    {
        float fx = Input.mousePosition.x / this.transform.lossyScale.x;
        // New scale is the pressed scale plus the pointer travel, floored at 10 pixels per step.
        // With 50 at press and a move of -60, the result -10 becomes 10.
        labObjCurve.fScalePixelX = fOldScalePixelX + (fx - relativeX);
        if (labObjCurve.fScalePixelX < 10)
        {
            labObjCurve.fScalePixelX = 10;
        }
        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }

    public void OnScalePixelYPanelDown()
    {
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = this.gameObject;
        // Same scheme as the X handle, using the vertical pointer position.
        relativeY = Input.mousePosition.y / this.transform.lossyScale.y;
        fOldScalePixelY = labObjCurve.fScalePixelY;
    }

    public void OnScalePixelYPanelDrag()
    {
        float fx = Input.mousePosition.y / this.transform.lossyScale.y;
        // Vertical pointer travel adds to fScalePixelY, with the same floor of 10.
        labObjCurve.fScalePixelY = fOldScalePixelY + (fx - relativeY);
        if (labObjCurve.fScalePixelY < 10)
        {
            labObjCurve.fScalePixelY = 10f;
        }
        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }

    #endregion

    /// <summary>
    /// Only claims pointer control in Lab3D; the toggle's value change is handled by
    /// OnIsShowToggleChanged.
    /// </summary>
    public void OnToggleDown()
    {
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = this.gameObject;
    }

    public void OnIsShowToggleChanged()
    {
        int i = 0;
        // The n-th child whose name has the legend prefix sets isShow of curve n, so this relies
        // on the toggles sitting under gmePanelBody in curve order, as ReFreshCurveList creates
        // them when gmeToggleIsShow's parent is gmePanelBody.
        foreach (Transform childTransform in gmePanelBody.transform)
        {
            if (childTransform.gameObject.name.StartsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11152)))
            {
                labObjCurve.curves[i].isShow = childTransform.gameObject.GetComponent<Toggle>().isOn;
                i++;
            }
        }
        // The redraw is left to the next Update rather than done here.
        isToggleChanged = true;
    }

    #region *ReFreash*

    /// <summary>
    /// 刷新表格
    /// </summary>
    void ReFreshCurveTable()
    {
        // DestroyImmediate removes the child at once, so childCount drops and the next child moves
        // into index i; the i-- makes the loop check that index again. The two passes remove dots
        // and fitted lines by their prefixes.
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11178)))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11202)))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }
        // Only shown curves of the table source type get dots and a fitted line.
        for (int i = 0; i < labObjCurve.curves.Count; i++)
        {
            if (!labObjCurve.curves[i].isShow) { continue; }
            else if (labObjCurve.curves[i].strDataSourceType != vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11228)) { continue; }
            for (int j = 0; j < labObjCurve.curves[i].curveDatas.Count; j++)
            {
                float x = labObjCurve.curves[i].curveDatas[j].fDataX;
                float y = labObjCurve.curves[i].curveDatas[j].fDataY;
                GameObject gme = Instantiate(gmePanelBaseDot);
                // Points with a negative X or Y are still created and positioned, but left
                // inactive.
                if (x < 0 || y < 0)
                {
                    gme.SetActive(false);
                }
                else
                {
                    gme.SetActive(true);
                }
                x = x * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                y = y * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                // Dot names carry the curve name and point index, with the prefix removed by the
                // first pass above.
                gme.name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11178) + labObjCurve.curves[i].strShowName + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11118) + j;
                gme.transform.SetParent(gmePanelBody.transform);
                gme.transform.localScale = new Vector3(1, 1, 1);
                gme.transform.Rotate(0, 0, 45);
                gme.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                gme.GetComponent<RectTransform>().anchoredPosition = new Vector3(x, y);
            }

            // isLineShow in phy_gao_009.instance is indexed by the same curve index; when it is
            // false the curve gets dots only.
            if (!phy_gao_009.instance.isLineShow[i]) { continue; }

            // If none of rows 0 to 5 is marked good, both steps keep -10000 into the slope
            // formula.
            float stepX = -10000f;
            float stepF = -10000f;
            GameObject gme2 = Instantiate(gmePanelBaseLine);
            gme2.SetActive(phy_gao_009.instance.isLineShow[i]);
            gme2.name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11202) + labObjCurve.curves[i].strShowName + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11118);
            gme2.transform.SetParent(gmePanelBody.transform);
            gme2.transform.localScale = new Vector3(1, 1, 1);
            // The line length is the pixel hypotenuse of the curve's largest X and F, stretched by
            // 1.1 below.
            float lenX = phy_gao_009_BiaoGeData.maxXEach[i] * labObjCurve.fScalePixelX / labObjCurve.fScaleX;
            float lenY = phy_gao_009_BiaoGeData.maxFEach[i] * labObjCurve.fScalePixelY / labObjCurve.fScaleY;
            // Steps use the first good row among rows 0 to 5: the difference between row 6 and
            // that row, divided by goodData - 2.
            for (int k = 0; k < 6; k++)
            {
                if (phy_gao_009_BiaoGeData.mydata[i][k].isGoodData)
                {
                    stepX = (phy_gao_009_BiaoGeData.mydata[i][6].x - phy_gao_009_BiaoGeData.mydata[i][k].x) / (phy_gao_009_BiaoGeData.goodData[i] - 2);
                    stepF = (phy_gao_009_BiaoGeData.mydata[i][6].F - phy_gao_009_BiaoGeData.mydata[i][k].F) / (phy_gao_009_BiaoGeData.goodData[i] - 2);
                    break;
                }
            }
            // Example: goodData 3, row 6 with x 6 and F 12, first good row x 2 and F 4: stepX = 4,
            // stepF = 8, slope = (12/2 - 8) / (6/2 - 4) = -2 / -1 = 2.
            float slope = (phy_gao_009_BiaoGeData.mydata[i][6].F / (phy_gao_009_BiaoGeData.goodData[i] - 1) - stepF) / (phy_gao_009_BiaoGeData.mydata[i][6].x / (phy_gao_009_BiaoGeData.goodData[i] - 1) - stepX);
            float len = Mathf.Sqrt(lenX * lenX + lenY * lenY) * 1.1f;
            // The angle comes from the pixel vector of one X data unit and slope Y units, so
            // unequal X and Y scales tilt the drawn line to match the plotted dots.
            float radian = Math3D.XYToRad(1f * labObjCurve.fScalePixelX / labObjCurve.fScaleX, slope * labObjCurve.fScalePixelY / labObjCurve.fScaleY);

            gme2.GetComponent<RectTransform>().sizeDelta = new Vector2(len, 1.3f);
            gme2.transform.rotation = Quaternion.identity;
            gme2.transform.Rotate(0, 0, radian * Mathf.Rad2Deg);
            gme2.GetComponent<Image>().color = labObjCurve.curves[i].colFront;

            // Continuing the example: intercept = 12/2 - 2 * 6/2 = 0.
            float intercept = phy_gao_009_BiaoGeData.mydata[i][6].F / (phy_gao_009_BiaoGeData.goodData[i] - 1) - slope * phy_gao_009_BiaoGeData.mydata[i][6].x / (phy_gao_009_BiaoGeData.goodData[i] - 1);
            // A non-negative intercept anchors the line on the Y axis at that height; a negative
            // one anchors it on the X axis at -intercept / slope.
            if (intercept >= 0)
            {
                gme2.GetComponent<RectTransform>().anchoredPosition = new Vector3(centerX, centerY + intercept * labObjCurve.fScalePixelY / labObjCurve.fScaleY);
            }
            else if (intercept < 0)
            {
                gme2.GetComponent<RectTransform>().anchoredPosition = new Vector3(centerX + -intercept / slope * labObjCurve.fScalePixelX / labObjCurve.fScaleX, centerY);
            }
        }
    }
    /// <summary>
    /// 绘制曲线
    /// </summary>
    void ReFreshCurveBL()
    {
        // Removes every segment and dot with the prefixes used here and in Update before redrawing
        // all recorded points.
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11132))
                || gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11100)))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }
        for (int i = 0; i < labObjCurve.curves.Count; i++)
        {
            if (!labObjCurve.curves[i].isShow) { continue; }
            if (labObjCurve.curves[i].strDataSourceType != vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11060)) { continue; }
            // A curve with an empty X or Y name is not drawn.
            if (labObjCurve.curves[i].strNameX == "") { continue; }
            if (labObjCurve.curves[i].strNameY == "") { continue; }

            float x = 0f, y = 0f, x2 = 0f, y2 = 0f;
            float width = gmePanelBody.GetComponent<RectTransform>().rect.width;
            float height = gmePanelBody.GetComponent<RectTransform>().rect.height;
            // The previous point starts as the first sample, so at j = 0 the pair is the same
            // point and no segment is drawn.
            if (labObjCurve.curves[i].curveDatas.Count > 0)
            {
                x = labObjCurve.curves[i].curveDatas[0].fDataX;
                y = labObjCurve.curves[i].curveDatas[0].fDataY;
                x = x * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                y = y * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
            }
            for (int j = 0; j < labObjCurve.curves[i].curveDatas.Count; j++)
            {
                x2 = labObjCurve.curves[i].curveDatas[j].fDataX;
                y2 = labObjCurve.curves[i].curveDatas[j].fDataY;
                x2 = x2 * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                y2 = y2 * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                // Dots are placed for every sample before the culling check, so off-panel points
                // still get a dot.
                if (labObjCurve.curves[i].strDrawType.Contains(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11092)))
                {
                    GameObject gme = Instantiate(gmePanelBaseDot);
                    gme.SetActive(true);
                    gme.name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11100) + labObjCurve.curves[i].strShowName + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11118) + j;
                    gme.transform.SetParent(gmePanelBody.transform);
                    gme.transform.localScale = new Vector3(1, 1, 1);
                    gme.transform.localRotation = Quaternion.identity;//重置
                    gme.transform.Rotate(0, 0, 45);
                    gme.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                    gme.GetComponent<RectTransform>().anchoredPosition = new Vector3(x2, y2);
                }

                // When both ends lie beyond the same edge the segment is skipped, but the previous
                // point still advances so the next segment starts from this sample.
                if ((x < -width / 2 && x2 < -width / 2) || (x > width / 2 && x2 > width / 2)
                    || (y < -height / 2 && y2 < -height / 2) || (y > height / 2 && y2 > height / 2))
                {
                    x = x2;
                    y = y2;
                    continue;
                }
                // The first sample has no previous point to join.
                if (j <= 0) { continue; }

                if (labObjCurve.curves[i].strDrawType.Contains(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11124)))
                {
                    GameObject gme = Instantiate(gmePanelBaseLine);
                    gme.SetActive(true);
                    gme.name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11132) + labObjCurve.curves[i].strShowName + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11118) + j;
                    gme.transform.SetParent(gmePanelBody.transform);
                    gme.transform.localScale = new Vector3(1, 1, 1);

                    // Same stretch-and-rotate layout as in Update: length from the point distance,
                    // angle from the delta, anchored at the midpoint.
                    float deltaX = x2 - x;
                    float deltaY = y2 - y;
                    float len = Mathf.Sqrt(deltaX * deltaX + deltaY * deltaY);
                    float radian = Math3D.XYToRad(deltaX, deltaY);

                    gme.transform.localRotation = Quaternion.identity;//重置
                    gme.transform.Rotate(0, 0, radian * Mathf.Rad2Deg);
                    gme.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                    gme.GetComponent<RectTransform>().sizeDelta = new Vector2(len, 1.3f);
                    gme.GetComponent<RectTransform>().anchoredPosition = new Vector3((x2 + x) * 0.5f, (y2 + y) * 0.5f);
                }
                // The current point becomes the start of the next segment.
                x = x2;
                y = y2;
            }
        }
    }

    /// <summary>
    /// 刷新图列表
    /// </summary>
    void ReFreshCurveList()
    {
        // Old legend toggles are removed before new ones are cloned; if strShowWhere matches none
        // of the four keys, the list stays empty.
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11152)))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }

        // First layout: a column at x 4 stepping down 15 pixels per curve from y -10.
        if (labObjCurve.strShowWhere == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11242))
        {
            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                GameObject gme = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gme.SetActive(true);
                gme.name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11152) + labObjCurve.curves[i].strShowName;
                gme.transform.SetParent(gmeToggleIsShow.transform.parent);
                gme.transform.localScale = gmeToggleIsShow.transform.localScale;
                gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, -10 - 15 * i);
                Lab3D.GetChildGameObjectByName(gme, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11260)).GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
                Lab3D.GetChildGameObjectByName(gme, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11260)).GetComponent<Text>().color = labObjCurve.curves[i].colFront;
                // Setting isOn from isShow keeps each toggle in step with the model's current
                // visibility.
                gme.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
            }
        }
        else if (labObjCurve.strShowWhere == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11274))
        {
            // Right-aligned layout: the widest label text is measured first, then a second pass
            // over the body's toggles places them.
            float max = 0f;
            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                GameObject gme = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gme.SetActive(true);
                gme.name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11152) + labObjCurve.curves[i].strShowName;
                gme.transform.SetParent(gmeToggleIsShow.transform.parent);
                gme.transform.localScale = gmeToggleIsShow.transform.localScale;
                gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, 0);
                Lab3D.GetChildGameObjectByName(gme, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11260)).GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
                Lab3D.GetChildGameObjectByName(gme, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11260)).GetComponent<Text>().color = labObjCurve.curves[i].colFront;
                gme.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
                float textWidth = Lab3D.GetChildGameObjectByName(gme, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11260)).GetComponent<Text>().preferredWidth;
                if (textWidth > max) { max = textWidth; }
            }
            int num = 0;
            for (int i = 0; i < gmePanelBody.transform.childCount; i++)
            {
                if (!gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11152))) { continue; }
                // Child 1 is the label, shrunk to 0.6 with a font size of 28; the 0.6 appears
                // again in the x position below.
                gmePanelBody.transform.GetChild(i).gameObject.transform.GetChild(1).localScale = new Vector3(0.6f, 0.6f, 0.6f);
                // With oldWidth 400 and a widest label of 100, x = 400 - 100 * 0.6 * 1.2 - 20 =
                // 308; rows step down 15 pixels from -10.
                gmePanelBody.transform.GetChild(i).gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(oldWidth - max * 0.6f * 1.2f - 20, -10 - 15 * num);
                gmePanelBody.transform.GetChild(i).gameObject.transform.GetChild(1).GetComponent<Text>().fontSize = 28;
                num++;
            }
        }
        else if (labObjCurve.strShowWhere == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11294))
        {
            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                GameObject gme = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gme.SetActive(true);
                gme.name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11152) + labObjCurve.curves[i].strShowName;
                gme.transform.SetParent(gmeToggleIsShow.transform.parent);
                gme.transform.localScale = gmeToggleIsShow.transform.localScale;
                // Bottom layout: rows start 10 pixels above -oldHeight and step upward 15 pixels
                // per curve.
                gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, -oldHeight + 10 + 15 * i);
                Lab3D.GetChildGameObjectByName(gme, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11260)).GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
                Lab3D.GetChildGameObjectByName(gme, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11260)).GetComponent<Text>().color = labObjCurve.curves[i].colFront;
                gme.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
            }
        }
        else if (labObjCurve.strShowWhere == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11318))
        {
            float max = 0f;
            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                GameObject gme = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gme.SetActive(true);
                gme.name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11152) + labObjCurve.curves[i].strShowName;
                gme.transform.SetParent(gmeToggleIsShow.transform.parent);
                gme.transform.localScale = gmeToggleIsShow.transform.localScale;
                gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, 0);
                Lab3D.GetChildGameObjectByName(gme, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11260)).GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
                Lab3D.GetChildGameObjectByName(gme, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11260)).GetComponent<Text>().color = labObjCurve.curves[i].colFront;
                gme.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
                float textWidth = Lab3D.GetChildGameObjectByName(gme, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11260)).GetComponent<Text>().preferredWidth;
                if (textWidth > max) { max = textWidth; }
            }
            int num = 0;
            for (int i = 0; i < gmePanelBody.transform.childCount; i++)
            {
                if (!gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11152))) { continue; }
                // Bottom-right layout: the same x formula with 18 instead of 20, and rows rising
                // from the bottom; the labels keep their template scale here.
                gmePanelBody.transform.GetChild(i).gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(oldWidth - max * 0.6f * 1.2f - 18f, -oldHeight + 10 + 15 * num);
                num++;
            }
        }
    }

    /// <summary>
    /// 刷新网格
    /// </summary>
    void ReFreshGrid()
    {
        // Axes, cross markers, scale handles and titles all take the model's foreground color.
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
        // Each handle sits one grid step from the origin along its axis.
        gmePixelScaleX.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX + labObjCurve.fScalePixelX, centerY);
        gmePixelScaleY.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX, centerY + labObjCurve.fScalePixelY);

        // Grid clones are removed from gmePanelX and gmePanelY children, so the templates' parents
        // must be those axes: X sub lines, dots and X labels under gmePanelX; Y labels, vertical
        // lines and dots under gmePanelY.
        for (int i = 0; i < gmePanelX.transform.childCount; i++)
        {
            string strName = gmePanelX.transform.GetChild(i).gameObject.name;
            if (strName.StartsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11344)) || strName.StartsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11368)))
            {
                DestroyImmediate(gmePanelX.transform.GetChild(i).gameObject);
                i--;
            }
        }
        for (int i = 0; i < gmePanelY.transform.childCount; i++)
        {
            if (gmePanelY.transform.GetChild(i).gameObject.name.StartsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11398)))
            {
                DestroyImmediate(gmePanelY.transform.GetChild(i).gameObject);
                i--;
            }
        }
        for (int i = 0; i < gmePanelY.transform.childCount; i++)
        {
            string strName = gmePanelY.transform.GetChild(i).gameObject.name;
            if (strName.StartsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11424)) || strName.StartsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11448)))
            {
                DestroyImmediate(gmePanelY.transform.GetChild(i).gameObject);
                i--;
            }
        }
        for (int i = 0; i < gmePanelX.transform.childCount; i++)
        {
            if (gmePanelX.transform.GetChild(i).gameObject.name.StartsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11478)))
            {
                DestroyImmediate(gmePanelX.transform.GetChild(i).gameObject);
                i--;
            }
        }

        // The grid spans the body size stored in oldWidth/oldHeight, not a fresh read of the rect.
        float width = oldWidth;
        float height = oldHeight;
        bool isFirst = true;
        // Step n runs from (int)((-centerY - height/2) / step) while height/2 + centerY + step * n
        // <= height. With height 200, centerY 0 and step 50: n runs from -2 to 2.
        for (int nY = (int)((-centerY - height / 2) / labObjCurve.fScalePixelY); height / 2 + centerY + labObjCurve.fScalePixelY * nY <= height; nY++)
        {
            GameObject gme;
            // The cast truncates toward zero, so the first major step can sit above the bottom
            // edge; the nine minor lines below it fill that gap.
            if (isFirst)
            {
                isFirst = false;
                if (labObjCurve.isShowSubGrid)
                {
                    for (int p = 1; p <= 9; p++)
                    {
                        gme = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        gme.name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11344) + nY;
                        gme.SetActive(true);
                        gme.transform.SetParent(gmePanelXSub.transform.parent);
                        gme.transform.localScale = new Vector3(1, 0.3f, 1);
                        gme.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * nY - labObjCurve.fScalePixelY / 10 * p);
                        gme.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 1f);
                    }
                }
            }

            // Step 0 is the axis itself: it gets no major line, only the minor lines above it.
            if (nY == 0)
            {
                if (labObjCurve.isShowSubGrid)
                {
                    for (int p = 1; p <= 9; p++)
                    {
                        gme = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        gme.name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11344) + nY;
                        gme.SetActive(true);
                        gme.transform.SetParent(gmePanelXSub.transform.parent);
                        gme.transform.localScale = new Vector3(1, 0.3f, 1);
                        gme.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * nY + labObjCurve.fScalePixelY / 10 * p);
                        gme.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 1f);
                    }
                }
            }
            else if (labObjCurve.isShowGrid)
            {
                // A major line at alpha 0.25 with nine minor lines at alpha 0.125 spaced a tenth
                // of a step apart above it.
                gme = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                gme.name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11344) + nY;
                gme.SetActive(true);
                gme.transform.SetParent(gmePanelXSub.transform.parent);
                gme.transform.localScale = new Vector3(1, 1, 1);
                gme.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.25f);
                gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * nY);
                gme.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 1f);
                if (labObjCurve.isShowSubGrid)
                {
                    for (int p = 1; p <= 9; p++)
                    {
                        gme = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        gme.name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11344) + nY;
                        gme.SetActive(true);
                        gme.transform.SetParent(gmePanelXSub.transform.parent);
                        gme.transform.localScale = new Vector3(1, 0.3f, 1);
                        gme.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * nY + labObjCurve.fScalePixelY / 10 * p);
                        gme.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 1f);
                    }
                }
            }
            else if (nY != 1)
            {
                // Without the grid, each step but 0 and 1 gets a tick dot; step 1 is where the
                // scale handle is placed.
                GameObject gme2 = Instantiate(gmePanelXSubDot, Vector3.zero, gmePanelXSub.transform.rotation);
                gme2.name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11368) + nY;
                gme2.SetActive(true);
                gme2.transform.SetParent(gmePanelXSub.transform.parent);
                gme2.transform.localScale = new Vector3(1f, 1, 1);
                gme2.GetComponent<Image>().color = labObjCurve.colFront;
                gme2.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX + 1, labObjCurve.fScalePixelY * nY);
            }

            GameObject gme3 = Instantiate(textYNumber.gameObject, Vector3.zero, gmePanelXSub.transform.rotation);
            gme3.SetActive(true);
            gme3.name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11398) + nY;
            gme3.transform.SetParent(textYNumber.transform.parent);
            gme3.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
            // Labels are placed relative to the bottom of the body: -height/2 - 9 + centerY + step
            // * n.
            gme3.GetComponent<RectTransform>().anchoredPosition = new Vector2(-1, -height / 2 - 9 + centerY + labObjCurve.fScalePixelY * nY);
            gme3.GetComponent<Text>().color = labObjCurve.colFront;
            // A label whose value nY * fScaleY is 0 gets a fixed text; others are formatted from
            // the value, which is nY times fScaleY data units.
            if (nY * labObjCurve.fScaleY == 0)
            {
                gme3.GetComponent<Text>().text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(4726);
            }
            else
            {
                gme3.GetComponent<Text>().text = string.Format(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(36188), nY * labObjCurve.fScaleY);
            }
        }

        isFirst = true;
        // Same scheme across the width. With width 400, centerX 30 and step 50: start (int)(-4.6)
        // = -4, last n = 3 since 230 + 50 * 3 = 380 <= 400.
        for (int nX = (int)((-centerX - width / 2) / labObjCurve.fScalePixelX); width / 2 + centerX + labObjCurve.fScalePixelX * nX <= width; nX++)
        {
            GameObject gme;
            if (isFirst)
            {
                isFirst = false;
                if (labObjCurve.isShowSubGrid)
                {
                    for (int p = 1; p <= 9; p++)
                    {
                        gme = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                        gme.name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11424) + nX;
                        gme.SetActive(true);
                        gme.transform.SetParent(gmePanelYSub.transform.parent);
                        gme.transform.localScale = new Vector3(0.3f, 1, 1);
                        gme.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * nX - labObjCurve.fScalePixelX / 10 * p, 0);
                        gme.GetComponent<RectTransform>().sizeDelta = new Vector2(1f, height);
                    }
                }
            }

            // Step 0 again gets only minor lines to its right.
            if (nX == 0)
            {
                if (labObjCurve.isShowSubGrid)
                {
                    for (int p = 1; p <= 9; p++)
                    {
                        gme = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                        gme.name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11424) + nX;
                        gme.SetActive(true);
                        gme.transform.SetParent(gmePanelYSub.transform.parent);
                        gme.transform.localScale = new Vector3(0.3f, 1, 1);
                        gme.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * nX + labObjCurve.fScalePixelX / 10 * p, 0);
                        gme.GetComponent<RectTransform>().sizeDelta = new Vector2(1f, height);
                    }
                }
            }
            else if (labObjCurve.isShowGrid)
            {
                gme = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                gme.name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11424) + nX;
                gme.SetActive(true);
                gme.transform.SetParent(gmePanelYSub.transform.parent);
                gme.transform.localScale = new Vector3(1, 1, 1);
                gme.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.25f);
                gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * nX, 0);
                gme.GetComponent<RectTransform>().sizeDelta = new Vector2(1f, height);
                if (labObjCurve.isShowSubGrid)
                {
                    for (int p = 1; p <= 9; p++)
                    {
                        gme = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                        gme.name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11424) + nX;
                        gme.SetActive(true);
                        gme.transform.SetParent(gmePanelYSub.transform.parent);
                        gme.transform.localScale = new Vector3(0.3f, 1, 1);
                        gme.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * nX + labObjCurve.fScalePixelX / 10 * p, 0);
                        gme.GetComponent<RectTransform>().sizeDelta = new Vector2(1f, height);
                    }
                }
            }
            else if (nX != 1)
            {
                // Tick dots sit one pixel above centerY; step 1 is skipped for the handle as on
                // the Y axis.
                GameObject gme2 = Instantiate(gmePanelYSubDot, Vector3.zero, gmePanelYSub.transform.rotation);
                gme2.name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11448) + nX;
                gme2.SetActive(true);
                gme2.transform.SetParent(gmePanelYSub.transform.parent);
                gme2.transform.localScale = new Vector3(1f, 1, 1);
                gme2.GetComponent<Image>().color = labObjCurve.colFront;
                gme2.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * nX, centerY + 1);
            }

            // The origin label comes from the Y axis loop only, so step 0 gets no X label.
            if (nX == 0) { continue; }

            GameObject gme4 = Instantiate(textXNumber.gameObject, Vector3.zero, gmePanelYSub.transform.rotation);
            gme4.SetActive(true);
            gme4.name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11478) + nX;
            gme4.transform.SetParent(textXNumber.transform.parent);
            gme4.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
            gme4.GetComponent<RectTransform>().anchoredPosition = new Vector2(-width / 2 + centerX + labObjCurve.fScalePixelX * nX, -4);
            gme4.GetComponent<Text>().color = labObjCurve.colFront;
            // X labels show nX * fScaleX with default float formatting.
            gme4.GetComponent<Text>().text = (nX * labObjCurve.fScaleX).ToString();
        }
    }
    #endregion


    /// <summary>
    /// Removes the model so Lab3D.labObjs does not keep a panel that no longer exists.
    /// </summary>
    private void OnDestroy()
    {
        Lab3D.labObjs.Remove(labObjCurve);
    }

    #region *BtnEvent*
    public void OnButtonRecordClick()
    {
        // Pressing Record while already recording changes nothing.
        if (labObjCurve.iRecordState == 1)
        {
            return;
        }
        // While recording, settings and Record are locked and Pause and Stop are enabled.
        gmeButtonSetting.GetComponent<Button>().interactable = false;
        gmeButtonRecord.GetComponent<Button>().interactable = false;
        gmeButtonPause.GetComponent<Button>().interactable = true;
        gmeButtonStop.GetComponent<Button>().interactable = true;

        // A fresh start clears only the recorded-type curves, redraws to remove their old dots and
        // segments, and zeroes the elapsed time.
        if (labObjCurve.iRecordState == 0)
        {
            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                if (labObjCurve.curves[i].strDataSourceType == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11060))
                {
                    labObjCurve.curves[i].curveDatas.Clear();
                }
            }
            ReFreshCurveBL();
            labObjCurve.iRecordState = 1;
            fStartRecordTime = Time.time;
            fRecordTime = Time.time - fStartRecordTime;
        }
        else if (labObjCurve.iRecordState == 2)
        {
            // Resuming shifts the start stamp by the paused span. Started at 10, paused at 15,
            // resumed at 18: the start becomes 13, so at 20 the elapsed time is 7.
            labObjCurve.iRecordState = 1;
            float deltaTime = Time.time - fPauseRecordTime;
            fStartRecordTime += deltaTime;
        }
    }

    public void OnButtonPauseClick()
    {
        // Button states are set even in state 0, where the state itself is left unchanged.
        gmeButtonRecord.GetComponent<Button>().interactable = false;
        gmeButtonPause.GetComponent<Button>().interactable = true;
        gmeButtonStop.GetComponent<Button>().interactable = true;
        // Pause switches between states 1 and 2, changes the button text, and handles the time
        // shift the same way Record does on resume.
        if (labObjCurve.iRecordState == 1)
        {
            textButtonPause.text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11504);
            labObjCurve.iRecordState = 2;
            fPauseRecordTime = Time.time;
        }
        else if (labObjCurve.iRecordState == 2)
        {
            textButtonPause.text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11512);
            labObjCurve.iRecordState = 1;
            float deltaTime = Time.time - fPauseRecordTime;
            fStartRecordTime += deltaTime;
        }
    }

    public void OnButtonStopClick()
    {
        // Stop unlocks settings and Record and returns to state 0; recorded data is kept until the
        // next Record clears it.
        gmeButtonSetting.GetComponent<Button>().interactable = true;
        gmeButtonRecord.GetComponent<Button>().interactable = true;
        gmeButtonPause.GetComponent<Button>().interactable = false;
        gmeButtonStop.GetComponent<Button>().interactable = false;
        if (labObjCurve.iRecordState == 1 || labObjCurve.iRecordState == 2)
        {
            labObjCurve.iRecordState = 0;
        }
    }

    public void OnButtonClearClick()
    {
        // Removes body children with two name prefixes, using the same i-- rescan as the refresh
        // methods.
        for (int k = 0; k < gmePanelBody.transform.childCount; k++)
        {
            if (gmePanelBody.transform.GetChild(k).gameObject.name.StartsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11520)))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(k).gameObject);
                k--;
            }
        }
        for (int k = 0; k < gmePanelBody.transform.childCount; k++)
        {
            if (gmePanelBody.transform.GetChild(k).gameObject.name.StartsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11532)))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(k).gameObject);
                k--;
            }
        }
        // Clears data of every curve, table-type curves included; the views change only on their
        // next refresh.
        for (int i = 0; i < labObjCurve.curves.Count; i++)
        {
            labObjCurve.curves[i].curveDatas.Clear();
        }
    }

    public void OnButtonSettingClick()
    {
        // Looks up a parent by name and opens the settings dialog under it only if no child with
        // the dialog's name exists, so at most one is open.
        GameObject gme = GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(4850));
        if ((Lab3D.GetChildGameObjectStartsWith(gme, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11546)) == null))
        {
            GameObject gmeCurveObjectDialog = GameObject.Instantiate(Resources.Load(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11598)), Vector3.zero, Quaternion.identity) as GameObject;
            gmeCurveObjectDialog.name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11546);
            gmeCurveObjectDialog.transform.SetParent(gme.transform);
            // The dialog is scaled by PanelFormScaleBase / PanelFormScale on all axes, for example
            // 1 / 2 gives 0.5, and centered on the screen.
            gmeCurveObjectDialog.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
            gmeCurveObjectDialog.transform.position = new Vector3(Screen.width / 2, Screen.height / 2, 0);

            // The dialog receives this panel's model object and GameObject, so its changes act on
            // the same labObjCurve that this panel draws from.
            gmeCurveObjectDialog.GetComponent<_PanelCurveObjectSetting_S>().labObjCurve = this.labObjCurve;
            gmeCurveObjectDialog.GetComponent<_PanelCurveObjectSetting_S>().gmePanelCurveObject = this.gameObject;
        }
    }

    /// <summary>
    /// 刷新曲线列表，网格，线型
    /// </summary>
    public void OnButtonRefreshClick()
    {
        // Grid first, then legend, table and recorded curves; each step rebuilds its own children
        // from the current model.
        ReFreshGrid();
        ReFreshCurveList();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }

    #endregion

}
