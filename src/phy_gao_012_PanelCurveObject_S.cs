/*
 * Plots recorded data as curves on a uGUI graph panel, with a scrollable origin, draggable axis
 * scales, a grid with numbered ticks, and per-curve visibility toggles. Data lives in a
 * LabObjectCurve that Awake registers in Lab3D.labObjs and OnDestroy removes. Curves whose
 * strDataSourceType is "파이썬" are sampled live in Update while iRecordState is 1, drawn
 * incrementally, and fully redrawn by ReFreshCurveBL. Curves of type "프로그램" are drawn by
 * ReFreshCurveTable, which may add a fitted line or curve. Every redraw first destroys earlier
 * clones by name prefix, so the prefixes given at creation must match the ones searched for on
 * cleanup.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Grid lines, labels and toggles are cloned into the parent of their template object, while
/// cleanup searches gmePanelBody, gmePanelX or gmePanelY by name prefix, so each template must sit
/// under the container its clones are later removed from.
/// </summary>
public class phy_gao_012_PanelCurveObject_S : MonoBehaviour
{
    /// <summary>
    /// Container for every curve dot, segment and visibility toggle; its rect size sets the culling
    /// bounds for segments and is cached in oldWidth/oldHeight for grid extent and resize
    /// detection.
    /// </summary>
    public GameObject gmePanelBody;
    /// <summary>
    /// Horizontal axis; Update pins its y to centerY each frame, and its children (horizontal grid
    /// lines, their dot markers, x tick labels) are cleared by ReFreshGrid.
    /// </summary>
    public GameObject gmePanelX;
    /// <summary>
    /// Vertical axis; Update pins its x to centerX, so grid lines placed at multiples of a grid
    /// step inside it move with the origin.
    /// </summary>
    public GameObject gmePanelY;
    public GameObject gmePanelXCross;
    public GameObject gmePanelYCross;
    /// <summary>
    /// Templates for the thin grid lines; clones get full body width or height via sizeDelta and
    /// are parented beside the template.
    /// </summary>
    public GameObject gmePanelXSub;
    public GameObject gmePanelYSub;
    /// <summary>
    /// Templates for the small markers drawn along an axis at each major step when the full grid is
    /// switched off.
    /// </summary>
    public GameObject gmePanelXSubDot;
    public GameObject gmePanelYSubDot;
    public Text textX;
    public Text textY;

    /// <summary>
    /// Templates for tick number labels; clones are shown at half scale and their text is the step
    /// index times the data step.
    /// </summary>
    public Text textXNumber;
    public Text textYNumber;

    /// <summary>
    /// Handles drawn one grid step from the origin along each axis; dragging them changes
    /// fScalePixelX/fScalePixelY.
    /// </summary>
    public GameObject gmePixelScaleX;
    public GameObject gmePixelScaleY;
    /// <summary>
    /// Template for one visibility toggle per curve; its parent must be gmePanelBody, because
    /// ReFreshCurveList and OnIsShowToggleChanged look for the clones there.
    /// </summary>
    public GameObject gmeToggleIsShow;
    /// <summary>
    /// The line template is stretched to segment length and rotated; the dot template is rotated 45
    /// degrees at each data point.
    /// </summary>
    public GameObject gmePanelBaseLine;
    public GameObject gmePanelBaseDot;

    public GameObject gmeButtonRecord;
    public GameObject gmeButtonPause;
    /// <summary>
    /// Label of the pause button, switched between "시작" and "정지" as recording pauses and resumes.
    /// </summary>
    public Text textButtonPause;
    public GameObject gmeButtonStop;
    public GameObject gmeButtonSetting;

    /// <summary>
    /// Pixel offset of the data origin inside the plot; every data value maps to pixels as value *
    /// fScalePixel / fScale + center.
    /// </summary>
    public float centerX;
    public float centerY;

    /// <summary>
    /// Shared by two drags: a center drag stores the offset between center and pointer, a scale
    /// drag stores the pointer position at press.
    /// </summary>
    public float relativeX;
    public float relativeY;

    /// <summary>
    /// Scale values captured at press so a drag adds the pointer travel to the starting scale
    /// instead of accumulating per event.
    /// </summary>
    float fOldScalePixelX;
    float fOldScalePixelY;

    /// <summary>
    /// Body size at the last redraw; ReFreshGrid and ReFreshCurveList lay out from these, and
    /// Update compares them with the live size to detect a resize.
    /// </summary>
    float oldWidth;
    float oldHeight;

    /// <summary>
    /// Shared model holding curves, scales, colours and record state; the settings panel receives
    /// this same instance, so its edits show after the next refresh.
    /// </summary>
    public LabObjectCurve labObjCurve;

    /// <summary>
    /// Minimum real-time gap in seconds between two recorded samples; Update samples only when the
    /// gap is strictly exceeded.
    /// </summary>
    float fStepTimeForRecord;

    /// <summary>
    /// Real time of the last sample, taken from Time.realtimeSinceStartup so the sampling gap does
    /// not depend on game time scale.
    /// </summary>
    float fOldTime;
    /// <summary>
    /// Time stamp given to each sample: Lab3D.fTimeUpdate minus fStartRecordTime.
    /// </summary>
    float fRecordTime;
    /// <summary>
    /// Reference time for recording; resuming after a pause moves it forward by the pause length so
    /// paused time is left out of fRecordTime.
    /// </summary>
    float fStartRecordTime;
    /// <summary>
    /// Time.time at which the current pause began; used only when resuming.
    /// </summary>
    float fPauseRecordTime;

    /// <summary>
    /// Set by the toggle callback and consumed by Update, so a toggle change causes one full redraw
    /// in the next frame.
    /// </summary>
    bool isToggleChanged;
    bool isDraging;

    /// <summary>
    /// Builds the model before any Start runs, copying this panel's size and position into it and
    /// registering it in Lab3D.labObjs so other code can find it from its first frame.
    /// </summary>
    void Awake()
    {
        gameObject.name = "곡선표";

        labObjCurve = new LabObjectCurve();
        labObjCurve.gmeObj = gameObject;
        labObjCurve.name = gameObject.name;
        labObjCurve.fWidth = gameObject.GetComponent<RectTransform>().rect.width;
        labObjCurve.fHeight = gameObject.GetComponent<RectTransform>().rect.height;
        Lab3D.labObjs.Add(labObjCurve);
        labObjCurve.anchoredPosition = gameObject.GetComponent<RectTransform>().anchoredPosition;
    }

    /// <summary>
    /// Runs after every Awake, so a position or name written into labObjCurve in between is applied
    /// to the panel here.
    /// </summary>
    public void Start()
    {
        // Cached before the first refresh, because ReFreshGrid and ReFreshCurveList size their
        // layout from oldWidth/oldHeight, and Update compares the live size against these values.
        oldWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
        oldHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;
        gameObject.GetComponent<RectTransform>().anchoredPosition = labObjCurve.anchoredPosition;

        labObjCurve.gmeObj.name = labObjCurve.name;

        // Every panel starts idle: 0 means not recording, 1 recording, 2 paused.
        labObjCurve.iRecordState = 0;

        // The first full draw; without it the grid, toggles and any stored curve data stay empty
        // until the next resize, drag or toggle change.
        OnButtonRefreshClick();
    }

    /// <summary>
    /// Each frame: syncs the model position, keeps both axes on the origin, records and draws one
    /// sample per "파이썬" curve when due, then redraws everything if the body was resized or a toggle
    /// changed.
    /// </summary>
    void Update()
    {
        // Keeps the model position matching the panel as the panel is moved, so anything reading
        // labObjCurve sees the current placement.
        labObjCurve.anchoredPosition = gameObject.GetComponent<RectTransform>().anchoredPosition;
        // Only the axis's cross position moves; the horizontal axis keeps its own x and takes y =
        // centerY, and the vertical one takes x = centerX.
        gmePanelX.GetComponent<RectTransform>().anchoredPosition = new Vector3(gmePanelX.GetComponent<RectTransform>().anchoredPosition.x, centerY);
        gmePanelY.GetComponent<RectTransform>().anchoredPosition = new Vector3(centerX, gmePanelY.GetComponent<RectTransform>().anchoredPosition.y);

        if (labObjCurve.iRecordState == 1)
        {
            // With real-time gating, a slow frame records one sample, not several; the time stamp
            // comes from fRecordTime, so spacing between samples can vary.
            if (Time.realtimeSinceStartup - fOldTime > fStepTimeForRecord)
            {
                fOldTime = Time.realtimeSinceStartup;
                fRecordTime = Lab3D.fTimeUpdate - fStartRecordTime;

                // Curves from other sources are skipped here; only "파이썬" curves are fed from
                // LabProgram while recording.
                for (int iCurve = 0; iCurve < labObjCurve.curves.Count; iCurve++)
                {
                    if (labObjCurve.curves[iCurve].strDataSourceType != "파이썬")
                    {
                        continue;
                    }

                    LabObjectCurve.Curve.CurveData tmpCurveData = new LabObjectCurve.Curve.CurveData();
                    float fParsed;

                    // An axis named "시간" records elapsed record time; any other name is resolved
                    // to a LabProgram entry, and an unknown name (index -1) records 0.
                    if (labObjCurve.curves[iCurve].strNameX == "시간")
                    {
                        tmpCurveData.fDataX = fRecordTime;
                    }
                    else
                    {
                        // NameToIndex returns -1 when no entry has this name, and that case
                        // records 0 in the else branch.
                        int indexX = LabProgram.NameToIndex(labObjCurve.curves[iCurve].strNameX);
                        if (indexX != -1)
                        {
                            // A variable whose text value is not a number records 0.
                            float.TryParse(LabProgram.BLs[indexX].strValue, out fParsed);
                            tmpCurveData.fDataX = fParsed;
                        }
                        else
                        {
                            tmpCurveData.fDataX = 0;
                        }
                    }

                    if (labObjCurve.curves[iCurve].strNameY == "시간")
                    {
                        tmpCurveData.fDataY = fRecordTime;
                    }
                    else
                    {
                        int indexY = LabProgram.NameToIndex(labObjCurve.curves[iCurve].strNameY);
                        if (indexY != -1)
                        {
                            float.TryParse(LabProgram.BLs[indexY].strValue, out fParsed);
                            tmpCurveData.fDataY = fParsed;
                        }
                        else
                        {
                            tmpCurveData.fDataY = 0;
                        }
                    }

                    // fTime keeps the record time even when neither axis is "시간", so each sample
                    // stays tied to its moment.
                    tmpCurveData.fTime = fRecordTime;

                    // The sample is stored before drawing; the drawing below reads the last one or
                    // two entries of curveDatas.
                    labObjCurve.curves[iCurve].curveDatas.Add(tmpCurveData);

                    float dotX;
                    float dotY;
                    float dotX2;
                    float dotY2;
                    GameObject newGameObject;

                    // The first sample has no predecessor, so only a dot is possible; the Count <=
                    // 1 check below then stops before any segment.
                    if (labObjCurve.curves[iCurve].curveDatas.Count == 1)
                    {
                        // Example: fDataX 2, fScalePixelX 50, fScaleX 1, centerX -100 gives 2 * 50
                        // / 1 - 100 = 0 pixels.
                        dotX = labObjCurve.curves[iCurve].curveDatas[0].fDataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                        dotY = labObjCurve.curves[iCurve].curveDatas[0].fDataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                        // Draw type strings are checked with Contains, so a type holding both "점"
                        // and "선" gets dots and segments.
                        if (labObjCurve.curves[iCurve].strDrawType.Contains("점") && labObjCurve.curves[iCurve].isShow)
                        {
                            newGameObject = Instantiate<GameObject>(gmePanelBaseDot);
                            newGameObject.SetActive(true);
                            // Named with the "큰표끝" prefix so that ReFreshCurveBL and
                            // OnButtonClearClick delete it with the rest of the live curve.
                            newGameObject.name = "큰표끝" + labObjCurve.curves[iCurve].strShowName + "_" + 0;
                            newGameObject.transform.SetParent(gmePanelBody.transform);
                            newGameObject.transform.localScale = new Vector3(1, 1, 1);
                            // The 45-degree turn shows the square dot template as a diamond.
                            newGameObject.transform.Rotate(0, 0, 45f);
                            newGameObject.GetComponent<Image>().color = labObjCurve.curves[iCurve].colFront;
                            newGameObject.GetComponent<RectTransform>().anchoredPosition = new Vector3(dotX, dotY);
                        }
                    }

                    if (labObjCurve.curves[iCurve].curveDatas.Count <= 1)
                    {
                        continue;
                    }

                    // The newest sample is at lastIndex - 1 and the previous one at lastIndex - 2;
                    // the segment joins these two.
                    int lastIndex = labObjCurve.curves[iCurve].curveDatas.Count;
                    dotX = labObjCurve.curves[iCurve].curveDatas[lastIndex - 2].fDataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                    dotY = labObjCurve.curves[iCurve].curveDatas[lastIndex - 2].fDataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                    dotX2 = labObjCurve.curves[iCurve].curveDatas[lastIndex - 1].fDataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                    dotY2 = labObjCurve.curves[iCurve].curveDatas[lastIndex - 1].fDataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                    // Read every sample, so bounds follow the current body size even before the
                    // resize branch below updates the cached size.
                    float bodyWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
                    float bodyHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;

                    // A segment is dropped only when both ends lie beyond the same edge; one that
                    // crosses the visible area is still drawn. The bounds are plus and minus half
                    // the body size around the anchor origin, and when a segment is dropped its
                    // dot is dropped as well.
                    if (dotX < -bodyWidth / 2 && dotX2 < -bodyWidth / 2) continue;
                    if (dotX > bodyWidth / 2 && dotX2 > bodyWidth / 2) continue;
                    if (dotY < -bodyHeight / 2 && dotY2 < -bodyHeight / 2) continue;
                    if (dotY > bodyHeight / 2 && dotY2 > bodyHeight / 2) continue;

                    // Dot for the new point only; the earlier point already got its dot in a
                    // previous frame.
                    if (labObjCurve.curves[iCurve].strDrawType.Contains("점") && labObjCurve.curves[iCurve].isShow)
                    {
                        newGameObject = Instantiate<GameObject>(gmePanelBaseDot);
                        newGameObject.SetActive(true);
                        newGameObject.name = "큰표끝" + labObjCurve.curves[iCurve].strShowName + "_" + 0;
                        newGameObject.transform.SetParent(gmePanelBody.transform);
                        newGameObject.transform.localScale = new Vector3(1, 1, 1);
                        newGameObject.transform.Rotate(0, 0, 45f);
                        newGameObject.GetComponent<Image>().color = labObjCurve.curves[iCurve].colFront;
                        newGameObject.GetComponent<RectTransform>().anchoredPosition = new Vector3(dotX2, dotY2);
                    }

                    if (labObjCurve.curves[iCurve].strDrawType.Contains("선") && labObjCurve.curves[iCurve].isShow)
                    {
                        newGameObject = Instantiate<GameObject>(gmePanelBaseLine);
                        newGameObject.SetActive(true);
                        // The "큰표끝하부좌표계" prefix also starts with "큰표끝", so both cleanup checks in
                        // ReFreshCurveBL catch these segments.
                        newGameObject.name = "큰표끝하부좌표계" + labObjCurve.curves[iCurve].strShowName + "_" + lastIndex;
                        newGameObject.transform.SetParent(gmePanelBody.transform);
                        newGameObject.transform.localScale = new Vector3(1, 1, 1);

                        // Example: ends (0,0) and (30,40) give a length of 50, a rotation of about
                        // 53.13 degrees, and placement at the midpoint (15,20), with thickness
                        // 1.3.
                        float toggleX = dotX2 - dotX;
                        float toggleY = dotY2 - dotY;
                        float dotDistance = Mathf.Sqrt(toggleX * toggleX + toggleY * toggleY);
                        // Math3D.XYToRad gives an angle in radians; it is turned into degrees
                        // before Rotate.
                        float aSlopeToRad = Math3D.XYToRad(toggleX, toggleY);

                        newGameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(dotDistance, 1.3f);
                        // Rotation is reset first so the Rotate call sets an absolute angle
                        // instead of adding to one copied from the template.
                        newGameObject.transform.rotation = Quaternion.identity;
                        newGameObject.transform.Rotate(0, 0, aSlopeToRad * (180 / Mathf.PI));
                        newGameObject.GetComponent<Image>().color = labObjCurve.curves[iCurve].colFront;
                        // The line is centred on the midpoint of its ends, so the line template's
                        // pivot must be at its centre.
                        newGameObject.GetComponent<RectTransform>().anchoredPosition = new Vector3((dotX2 + dotX) * 0.5f, (dotY2 + dotY) * 0.5f);
                    }
                }
            }
        }

        var newWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
        var newHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;
        // Width and height are compared exactly; any change re-caches the size, copies the panel
        // size and origin into the model, and redraws everything.
        if (oldWidth != newWidth || oldHeight != newHeight)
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
            // Returning skips the toggle check this frame; isToggleChanged stays set and is
            // handled next frame.
            return;
        }

        // Deferred to Update so several toggle events in one frame cost one redraw.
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
    /// Pointer press on the plot: marks this panel as the pressed control in Lab3D and stores the
    /// center-to-pointer offset in panel units.
    /// </summary>
    public void OnCoordinatePanelDown()
    {
        Lab3D.gmePanelControlDown = gameObject;

        Lab3D.isMouseCtrlButton = true;

        // Screen pixels are divided by lossyScale to get the panel's local units. Example: centerX
        // 0, mouse x 300, scale 1.5 gives relativeX -200.
        relativeX = centerX - Input.mousePosition.x / transform.lossyScale.x;
        relativeY = centerY - Input.mousePosition.y / transform.lossyScale.y;
    }

    /// <summary>
    /// Moves the origin so it keeps its press-time offset to the pointer. Continuing the example,
    /// mouse x 330 gives centerX 330 / 1.5 - 200 = 20.
    /// </summary>
    public void OnCoordinatePanelDrag()
    {
        centerX = Input.mousePosition.x / transform.lossyScale.x + relativeX;
        centerY = Input.mousePosition.y / transform.lossyScale.y + relativeY;

        // Copied into the model so the origin survives as part of the panel's state.
        labObjCurve.fCenterX = centerX;
        labObjCurve.fCenterY = centerY;

        // The toggle list is not rebuilt here because its layout does not depend on the origin or
        // scale.
        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();

        isDraging = true;
    }

    /// <summary>
    /// Press on the x scale handle: stores the pointer x and the current pixels-per-step so the
    /// drag works from these fixed values.
    /// </summary>
    public void OnScalePixelXPanelDown()
    {
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = gameObject;

        relativeX = (Input.mousePosition.x / transform.lossyScale.x);
        fOldScalePixelX = labObjCurve.fScalePixelX;
    }

    /// <summary>
    /// Pointer travel is added to the starting scale. Example: start 50 and press at 400; at 430
    /// the scale is 80, and at 350 it would be 0, which the clamp raises to 10.
    /// </summary>
    public void OnScalePixelXPanelDrag()
    {
        float mouseX = Input.mousePosition.x / transform.lossyScale.x;
        labObjCurve.fScalePixelX = fOldScalePixelX + (mouseX - relativeX);

        // The minimum of 10 pixels per step keeps the grid step positive, so ReFreshGrid's step
        // loop ends and divisions by the pixel scale stay finite.
        if (labObjCurve.fScalePixelX < 10)
        {
            labObjCurve.fScalePixelX = 10;
        }

        print(labObjCurve.fScalePixelX);

        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }

    /// <summary>
    /// Same as the x handle, for the vertical axis.
    /// </summary>
    public void OnScalePixelYPanelDown()
    {
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = gameObject;

        relativeY = (Input.mousePosition.y / transform.lossyScale.y);
        fOldScalePixelY = labObjCurve.fScalePixelY;
    }

    /// <summary>
    /// Vertical counterpart of OnScalePixelXPanelDrag, with the same 10-pixel minimum.
    /// </summary>
    public void OnScalePixelYPanelDrag()
    {
        float mouseY = Input.mousePosition.y / transform.lossyScale.y;
        labObjCurve.fScalePixelY = fOldScalePixelY + (mouseY - relativeY);

        if (labObjCurve.fScalePixelY < 10)
        {
            labObjCurve.fScalePixelY = 10;
        }

        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }

    /// <summary>
    /// Claims the pointer for this panel when a toggle is pressed, in the same way as the other
    /// press handlers.
    /// </summary>
    public void OnToggleDown()
    {
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = gameObject;
    }

    /// <summary>
    /// Copies every toggle's state to the model by order: the n-th child named with "채부그래프" sets
    /// curves[n].isShow. This matches only while ReFreshCurveList has created one toggle per curve
    /// in curve order as direct children of gmePanelBody.
    /// </summary>
    public void OnIsShowToggleChanged()
    {
        int iCount = 0;
        foreach (Transform tmpTransform in gmePanelBody.transform)
        {
            if (tmpTransform.gameObject.name.StartsWith("채부그래프"))
            {
                labObjCurve.curves[iCount].isShow = tmpTransform.gameObject.GetComponent<Toggle>().isOn;

                iCount++;
            }
        }

        isToggleChanged = true;
    }

    /// <summary>
    /// Redraws the "프로그램" curves: removes the old "곡선표점" dots and "곡선표끝" fit lines, draws a dot for
    /// each point of each shown curve, and when phy_gao_012.instance.isShowLine is set, draws
    /// either a straight fit or an x = k / y curve.
    /// </summary>
    public void ReFreshCurveTable()
    {
        float dotX;
        float dotY;
        float dotX2;
        float dotY2;
        float aSlope;
        float bIntercept;
        float aSlopeToRad;
        float dotDistance;

        float sumOfX;
        float sumOfY;
        float sumOfXY;

        float toggleX;
        float toggleY;

        int firstIndex;

        GameObject newGameObject;

        // The index is stepped back after DestroyImmediate because the object leaves the child
        // list at once and the next child moves into slot i.
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("곡선표점"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }

        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("곡선표끝"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }

        for (int iCurve = 0; iCurve < labObjCurve.curves.Count; iCurve++)
        {
            if (!labObjCurve.curves[iCurve].isShow)
            {
                continue;
            }

            if (labObjCurve.curves[iCurve].strDataSourceType != "프로그램")
            {
                continue;
            }

            dotX = 0;
            dotY = 0;
            dotX2 = 0;
            dotY2 = 0;

            // Every point gets a dot object, but only points with both coordinates at or above
            // zero are activated; the rest are created hidden.
            for (int iPoint = 0; iPoint < labObjCurve.curves[iCurve].curveDatas.Count; iPoint++)
            {
                dotX = labObjCurve.curves[iCurve].curveDatas[iPoint].fDataX;
                dotY = labObjCurve.curves[iCurve].curveDatas[iPoint].fDataY;

                newGameObject = Instantiate<GameObject>(gmePanelBaseDot);

                if (dotX >= 0 && dotY >= 0)
                {
                    newGameObject.SetActive(true);
                }
                else
                {
                    newGameObject.SetActive(false);
                }

                // Visibility is decided on data values above, before they are turned into pixels
                // here.
                dotX = dotX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                dotY = dotY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                newGameObject.name = "곡선표점" + labObjCurve.curves[iCurve].strShowName + "_" + iPoint;
                newGameObject.transform.SetParent(gmePanelBody.transform);
                newGameObject.transform.localScale = new Vector3(1, 1, 1);
                newGameObject.transform.localRotation = Quaternion.identity;
                newGameObject.transform.Rotate(0, 0, 45f);
                newGameObject.GetComponent<Image>().color = labObjCurve.curves[iCurve].colFront;
                newGameObject.GetComponent<RectTransform>().anchoredPosition = new Vector3(dotX, dotY);
            }

            // Without isShowLine, only the dots are drawn for this curve.
            if (!phy_gao_012.instance.isShowLine)
            {
                continue;
            }

            // A straight line is chosen when isAandF is set or isAandM is clear; only isAandM set
            // with isAandF clear leads to the x = k / y branch.
            if (phy_gao_012.instance.isAandF || !phy_gao_012.instance.isAandM)
            {
                sumOfX = 0;
                sumOfY = 0;

                // Only points with x above zero enter the sums, and the sums are read from
                // curves[0]'s data.
                for (int iPoint = 0; iPoint < labObjCurve.curves[0].curveDatas.Count; iPoint++)
                {
                    if (labObjCurve.curves[0].curveDatas[iPoint].fDataX > 0)
                    {
                        sumOfX += labObjCurve.curves[0].curveDatas[iPoint].fDataX;
                        sumOfY += labObjCurve.curves[0].curveDatas[iPoint].fDataY;
                    }
                }

                // The sums are divided by goodDataNum from the settings instance, not by how many
                // points passed the x > 0 filter.
                sumOfX /= phy_gao_012_QuXianSetting.instance.goodDataNum;
                sumOfY /= phy_gao_012_QuXianSetting.instance.goodDataNum;

                // Finds the first point with positive x, which anchors the line; if there is none,
                // index 0 is used.
                firstIndex = 0;
                for (int iPoint = 0; iPoint < labObjCurve.curves[0].curveDatas.Count; iPoint++)
                {
                    if (labObjCurve.curves[0].curveDatas[iPoint].fDataX > 0)
                    {
                        firstIndex = iPoint;
                        break;
                    }
                }

                // y= ax+b
                aSlope = (sumOfY - labObjCurve.curves[0].curveDatas[firstIndex].fDataY) / (sumOfX - labObjCurve.curves[0].curveDatas[firstIndex].fDataX);
                // The line passes through the anchor point and the mean point. Example: anchor
                // (1,3) and mean (3,7) give a = 2 and b = 3 - 2 = 1.
                bIntercept = labObjCurve.curves[0].curveDatas[firstIndex].fDataY - aSlope * labObjCurve.curves[0].curveDatas[firstIndex].fDataX;

                newGameObject = Instantiate<GameObject>(gmePanelBaseLine);
                newGameObject.SetActive(true);
                newGameObject.name = "곡선표끝" + labObjCurve.curves[iCurve].strShowName + "_" + 1;
                newGameObject.transform.SetParent(gmePanelBody.transform);
                newGameObject.transform.localScale = new Vector3(1, 1, 1);

                // The angle is taken from the line's direction in pixels (one data unit along x, a
                // units along y), so unequal axis scales tilt it correctly on screen.
                aSlopeToRad = Math3D.XYToRad(1f * labObjCurve.fScalePixelX / labObjCurve.fScaleX, aSlope * labObjCurve.fScalePixelY / labObjCurve.fScaleY);

                // A fixed length of 1000 with pivot (0, 0.5) makes the line start at its anchor
                // and run in one direction only.
                newGameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(1000, 1.3f);
                newGameObject.transform.localRotation = Quaternion.identity;
                newGameObject.transform.Rotate(0, 0, aSlopeToRad * (180 / Mathf.PI));
                newGameObject.GetComponent<Image>().color = labObjCurve.curves[iCurve].colFront;
                newGameObject.GetComponent<RectTransform>().pivot = new Vector2(0, 0.5f);

                // With b >= 0 the line starts on the y axis at height b; with b < 0 it starts on
                // the x axis at -b / a. Example: b = -1, a = 2 starts at x = 0.5 data units.
                if (bIntercept >= 0)
                {
                    newGameObject.GetComponent<RectTransform>().anchoredPosition = new Vector3(centerX, centerY + bIntercept * labObjCurve.fScalePixelY / labObjCurve.fScaleY);
                }
                else if (bIntercept < 0)
                {
                    newGameObject.GetComponent<RectTransform>().anchoredPosition = new Vector3(centerX + -bIntercept / aSlope * labObjCurve.fScalePixelX / labObjCurve.fScaleX, centerY);
                }
            }
            else
            {
                // Mean of x * y over points with positive x, again divided by goodDataNum; this is
                // the constant k in x = k / y.
                sumOfXY = 0;

                for (int iPoint = 0; iPoint < labObjCurve.curves[0].curveDatas.Count; iPoint++)
                {
                    if (labObjCurve.curves[0].curveDatas[iPoint].fDataX > 0)
                    {
                        sumOfXY += labObjCurve.curves[0].curveDatas[iPoint].fDataX * labObjCurve.curves[0].curveDatas[iPoint].fDataY;
                    }
                }

                sumOfXY /= phy_gao_012_QuXianSetting.instance.goodDataNum;

                // y runs over 0.001 and then 0.1, 0.2 … 10.0 (101 steps). Example with k = 2: y =
                // 0.1 gives x = 20, and y = 10 gives x = 0.2.
                for (int iStep = 0; iStep < 101; iStep++)
                {
                    if (iStep == 0)
                    {
                        dotY = 0.001f;
                    }
                    else
                    {
                        dotY = iStep / 10f;
                    }
                    dotX = sumOfXY / dotY;

                    dotX = dotX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                    dotY = dotY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                    // Segments start at step 2, joining each point to the one before; steps 0 and
                    // 1 only fill dotX2/dotY2, so no segment joins y = 0.001 and y = 0.1.
                    if (iStep > 1)
                    {
                        newGameObject = Instantiate<GameObject>(gmePanelBaseLine);
                        newGameObject.SetActive(true);
                        newGameObject.name = "곡선표끝" + labObjCurve.curves[iCurve].strShowName + "_" + iStep;
                        newGameObject.transform.SetParent(gmePanelBody.transform);
                        newGameObject.transform.localScale = new Vector3(1, 1, 1);

                        toggleX = dotX - dotX2;
                        toggleY = dotY - dotY2;

                        dotDistance = Mathf.Sqrt(toggleX * toggleX + toggleY * toggleY);

                        aSlopeToRad = Math3D.XYToRad(toggleX, toggleY);

                        newGameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(dotDistance, 1.3f);
                        newGameObject.transform.localRotation = Quaternion.identity;
                        newGameObject.transform.Rotate(0, 0, aSlopeToRad * (180 / Mathf.PI));
                        newGameObject.GetComponent<Image>().color = labObjCurve.curves[iCurve].colFront;
                        newGameObject.GetComponent<RectTransform>().anchoredPosition = new Vector3((dotX + dotX2) * 0.5f, (dotY + dotY2) * 0.5f);
                    }

                    // Stored in pixel form, so the next step's segment is measured between screen
                    // positions.
                    dotX2 = dotX;
                    dotY2 = dotY;
                }
            }
        }

        phy_gao_012_QuXianSetting.instance.SetZZero();
    }

    /// <summary>
    /// Removes every live-curve object (prefix "큰표끝") and redraws each shown "파이썬" curve that has
    /// both axis names set, with dots at each point and segments between neighbours.
    /// </summary>
    void ReFreshCurveBL()
    {
        GameObject newGameObject;

        float dotX;
        float dotY;
        float dotX2;
        float dotY2;

        float bodyWidth;
        float bodyHeight;

        // The "큰표끝하부좌표계" check comes first, but that prefix also starts with "큰표끝", so the second
        // check would catch both kinds.
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("큰표끝하부좌표계"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
            else if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("큰표끝"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }

        for (int iCurve = 0; iCurve < labObjCurve.curves.Count; iCurve++)
        {
            if (!labObjCurve.curves[iCurve].isShow)
            {
                continue;
            }

            if (labObjCurve.curves[iCurve].strDataSourceType != "파이썬")
            {
                continue;
            }

            if (labObjCurve.curves[iCurve].strNameX == "" || labObjCurve.curves[iCurve].strNameY == "")
            {
                continue;
            }

            dotX = 0;
            dotY = 0;
            dotX2 = 0;
            dotY2 = 0;

            // Body size is read here because segments are culled against plus and minus half the
            // body size around the anchor origin.
            bodyWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
            bodyHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;

            // dotX/dotY start at the first point, so at iPoint 0 the "previous" point is the
            // current one; the iPoint > 0 guard keeps that zero-length segment from being drawn.
            if (labObjCurve.curves[iCurve].curveDatas.Count > 0)
            {
                dotX = labObjCurve.curves[iCurve].curveDatas[0].fDataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                dotY = labObjCurve.curves[iCurve].curveDatas[0].fDataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
            }

            for (int iPoint = 0; iPoint < labObjCurve.curves[iCurve].curveDatas.Count; iPoint++)
            {
                dotX2 = labObjCurve.curves[iCurve].curveDatas[iPoint].fDataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                dotY2 = labObjCurve.curves[iCurve].curveDatas[iPoint].fDataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                // Unlike Update, dots here are placed before culling, so every point gets a dot
                // even when its segment is dropped.
                if (labObjCurve.curves[iCurve].strDrawType.Contains("점"))
                {
                    newGameObject = Instantiate<GameObject>(gmePanelBaseDot);
                    newGameObject.SetActive(true);
                    newGameObject.name = "큰표끝" + labObjCurve.curves[iCurve].strShowName + "_" + iPoint;
                    newGameObject.transform.SetParent(gmePanelBody.transform);
                    newGameObject.transform.localScale = new Vector3(1, 1, 1);
                    newGameObject.transform.Rotate(0, 0, 45f);
                    newGameObject.GetComponent<Image>().color = labObjCurve.curves[iCurve].colFront;
                    newGameObject.GetComponent<RectTransform>().anchoredPosition = new Vector3(dotX2, dotY2);
                }

                // Drops a segment only when both ends lie beyond the same edge. The previous point
                // still advances before continue, so the next segment starts from this point.
                if ((dotX < -bodyWidth / 2 && dotX2 < -bodyWidth / 2)
                    || (dotX > bodyWidth / 2 && dotX2 > bodyWidth / 2)
                    || (dotY < -bodyHeight / 2 && dotY2 < -bodyHeight / 2)
                    || (dotY > bodyHeight / 2 && dotY2 > bodyHeight / 2))
                {
                    dotX = dotX2;
                    dotY = dotY2;
                    continue;
                }

                if (iPoint > 0 && labObjCurve.curves[iCurve].strDrawType.Contains("선"))
                {
                    newGameObject = Instantiate<GameObject>(gmePanelBaseLine);
                    newGameObject.SetActive(true);
                    newGameObject.name = "큰표끝하부좌표계" + labObjCurve.curves[iCurve].strShowName + "_" + iPoint;
                    newGameObject.transform.SetParent(gmePanelBody.transform);
                    newGameObject.transform.localScale = new Vector3(1, 1, 1);

                    // Example: from (10,10) to (13,14) gives length 5, the midpoint (11.5,12), and
                    // an angle of about 53.13 degrees.
                    float ax = dotX2 - dotX;
                    float ay = dotY2 - dotY;
                    float axa = Mathf.Sqrt(ax * ax + ay * ay);

                    float aSlopeToRad = Math3D.XYToRad(ax, ay);

                    newGameObject.transform.rotation = Quaternion.identity;
                    newGameObject.transform.Rotate(0, 0, aSlopeToRad * (180 / Mathf.PI));
                    newGameObject.GetComponent<Image>().color = labObjCurve.curves[iCurve].colFront;
                    newGameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(axa, 1.3f);
                    newGameObject.GetComponent<RectTransform>().anchoredPosition = new Vector3((dotX2 + dotX) * 0.5f, (dotY2 + dotY) * 0.5f);
                }

                dotX = dotX2;
                dotY = dotY2;
            }
        }
    }

    //격자
    void ReFreshGrid()
    {
        GameObject newGameObject;

        float fWidth;
        float fHeight;

        bool isFirstLine;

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

        // Each handle sits exactly one grid step from the origin, which is where its drag starts
        // from.
        gmePixelScaleX.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX + labObjCurve.fScalePixelX, centerY);
        gmePixelScaleY.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX, centerY + labObjCurve.fScalePixelY);

        // Horizontal lines and "큰격끝Y" markers live under gmePanelX, vertical lines and "큰격끝X"
        // under gmePanelY. The label prefixes are looked for under the other axis, so the label
        // templates' parents must be those axes.
        for (int i = 0; i < gmePanelX.transform.childCount; i++)
        {
            if (gmePanelX.transform.GetChild(i).gameObject.name.StartsWith("작가로격표끝")
                || gmePanelX.transform.GetChild(i).gameObject.name.StartsWith("큰격끝Y"))
            {
                DestroyImmediate(gmePanelX.transform.GetChild(i).gameObject);
                i--;
            }
        }
        for (int i = 0; i < gmePanelY.transform.childCount; i++)
        {
            if (gmePanelY.transform.GetChild(i).gameObject.name.StartsWith("작가로격표수끝"))
            {
                DestroyImmediate(gmePanelY.transform.GetChild(i).gameObject);
                i--;
            }
        }
        for (int i = 0; i < gmePanelY.transform.childCount; i++)
        {
            if (gmePanelY.transform.GetChild(i).gameObject.name.StartsWith("작세로격표끝")
                || gmePanelY.transform.GetChild(i).gameObject.name.StartsWith("큰격끝X"))
            {
                DestroyImmediate(gmePanelY.transform.GetChild(i).gameObject);
                i--;
            }
        }
        for (int i = 0; i < gmePanelX.transform.childCount; i++)
        {
            if (gmePanelX.transform.GetChild(i).gameObject.name.StartsWith("작세로격표수끝"))
            {
                DestroyImmediate(gmePanelX.transform.GetChild(i).gameObject);
                i--;
            }
        }

        // The cached size is used, not the live rect, so the grid matches the size recorded at the
        // last resize check.
        fWidth = oldWidth;
        fHeight = oldHeight;

        isFirstLine = true;
        // Step indices cover the body height around the origin. Example: fHeight 200, centerY 0,
        // 50 pixels per step starts at (int)(-100 / 50) = -2 and continues while 100 + 50 * iy <=
        // 200, so iy runs from -2 to 2.
        for (int iy = (int)((-centerY - fHeight / 2) / labObjCurve.fScalePixelY); fHeight / 2 + centerY + labObjCurve.fScalePixelY * iy <= fHeight; iy++)
        {
            // Before the first major line, nine minor lines are added below it, so the strip
            // between the lower edge and the first line also gets sub-grid.
            if (isFirstLine)
            {
                isFirstLine = false;

                if (labObjCurve.isShowSubGrid)
                {
                    for (int i = 1; i <= 9; i++)
                    {
                        newGameObject = Instantiate<GameObject>(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        newGameObject.name = "작가로격표끝" + iy;

                        newGameObject.SetActive(true);
                        newGameObject.transform.SetParent(gmePanelXSub.transform.parent);
                        newGameObject.transform.localScale = new Vector3(1, 0.3f, 1);
                        newGameObject.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);

                        // Minor lines are one tenth of a step apart. Example: 50 pixels per step
                        // and iy = -2 give -100 - 5 * i, so -105 down to -145.
                        newGameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * iy - (labObjCurve.fScalePixelY / 10) * i);
                        newGameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fWidth, 1);
                    }
                }
            }

            // Index 0 is skipped because the axis itself draws that line.
            if (iy != 0 && labObjCurve.isShowGrid)
            {
                newGameObject = Instantiate<GameObject>(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                newGameObject.name = "작가로격표끝" + iy;

                newGameObject.SetActive(true);
                newGameObject.transform.SetParent(gmePanelXSub.transform.parent);
                newGameObject.transform.localScale = new Vector3(1, 1, 1);
                newGameObject.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.25f);

                newGameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * iy);
                newGameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fWidth, 1);
            }

            // The sub-grid above a major line is drawn when the full grid is on, or at index 0 so
            // minor lines next to the axis still show when the grid is off.
            if (labObjCurve.isShowSubGrid && (iy == 0 || labObjCurve.isShowGrid))
            {
                for (int i = 1; i <= 9; i++)
                {
                    newGameObject = Instantiate<GameObject>(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                    newGameObject.name = "작가로격표끝" + iy;

                    newGameObject.SetActive(true);
                    newGameObject.transform.SetParent(gmePanelXSub.transform.parent);
                    newGameObject.transform.localScale = new Vector3(1, 0.3f, 1);
                    newGameObject.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);

                    newGameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * iy + (labObjCurve.fScalePixelY / 10) * i);
                    newGameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fWidth, 1);
                }
            }

            // With the grid off, major steps are marked by small dots on the axis; indices 0 and 1
            // get none, and index 1 is already marked by the scale handle.
            if (iy != 0 && !labObjCurve.isShowGrid && iy != 1)
            {
                newGameObject = Instantiate<GameObject>(gmePanelXSubDot, Vector3.zero, gmePanelXSub.transform.rotation);
                newGameObject.name = "큰격끝Y" + iy;

                newGameObject.SetActive(true);
                newGameObject.transform.SetParent(gmePanelXSub.transform.parent);
                newGameObject.transform.localScale = new Vector3(1, 1, 1);
                newGameObject.GetComponent<Image>().color = labObjCurve.colFront;

                newGameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX + 1, labObjCurve.fScalePixelY * iy);
            }

            newGameObject = Instantiate<GameObject>(textYNumber.gameObject, Vector3.zero, gmePanelXSub.transform.rotation);
            newGameObject.SetActive(true);
            newGameObject.name = "작가로격표수끝" + iy;

            newGameObject.transform.SetParent(textYNumber.transform.parent);
            newGameObject.transform.localScale = new Vector3(0.5f, 0.5f, 1);

            // Labels sit 4 units left of their axis and 9 below the line height, with the same
            // step spacing as the lines.
            newGameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(-4, -fHeight / 2 - 9 + centerY + labObjCurve.fScalePixelY * iy);

            newGameObject.GetComponent<Text>().color = labObjCurve.colFront;
            // The label shows data units: index times fScaleY. Example: iy 3 and fScaleY 0.5 show
            // "1.5".
            newGameObject.GetComponent<Text>().text = (iy * labObjCurve.fScaleY).ToString();
        }

        isFirstLine = true;
        // Same range rule as the vertical loop, using width, centerX and fScalePixelX.
        for (int ix = (int)((-centerX - fWidth / 2) / labObjCurve.fScalePixelX); fWidth / 2 + centerX + labObjCurve.fScalePixelX * ix <= fWidth; ix++)
        {
            if (isFirstLine)
            {
                isFirstLine = false;

                if (labObjCurve.isShowSubGrid)
                {
                    for (int i = 1; i <= 9; i++)
                    {
                        newGameObject = Instantiate<GameObject>(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                        newGameObject.name = "작세로격표끝" + ix;

                        newGameObject.SetActive(true);
                        newGameObject.transform.SetParent(gmePanelYSub.transform.parent);
                        newGameObject.transform.localScale = new Vector3(0.3f, 1, 1);
                        newGameObject.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);

                        newGameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * ix - (labObjCurve.fScalePixelX / 10) * i, 0);
                        newGameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(1, fHeight);
                    }
                }
            }

            if (ix != 0 && labObjCurve.isShowGrid)
            {
                newGameObject = Instantiate<GameObject>(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                newGameObject.name = "작세로격표끝" + ix;

                newGameObject.SetActive(true);
                newGameObject.transform.SetParent(gmePanelYSub.transform.parent);
                newGameObject.transform.localScale = new Vector3(1, 1, 1);
                newGameObject.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.25f);

                newGameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * ix, 0);
                newGameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(1, fHeight);
            }

            if (labObjCurve.isShowSubGrid && (ix == 0 || labObjCurve.isShowGrid))
            {
                for (int i = 1; i <= 9; i++)
                {
                    newGameObject = Instantiate<GameObject>(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                    newGameObject.name = "작세로격표끝" + ix;

                    newGameObject.SetActive(true);
                    newGameObject.transform.SetParent(gmePanelYSub.transform.parent);
                    newGameObject.transform.localScale = new Vector3(0.3f, 1, 1);
                    newGameObject.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);

                    newGameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * ix + (labObjCurve.fScalePixelX / 10) * i, 0);
                    newGameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(1, fHeight);
                }
            }

            if (ix != 0 && !labObjCurve.isShowGrid && ix != 1)
            {
                newGameObject = Instantiate<GameObject>(gmePanelYSubDot, Vector3.zero, gmePanelYSub.transform.rotation);
                newGameObject.name = "큰격끝X" + ix;

                newGameObject.SetActive(true);
                newGameObject.transform.SetParent(gmePanelYSub.transform.parent);
                newGameObject.transform.localScale = new Vector3(1, 1, 1);
                newGameObject.GetComponent<Image>().color = labObjCurve.colFront;

                newGameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * ix, centerY + 1);
            }

            // Index 0 gets no x label because the y loop already labels the origin with 0.
            if (ix != 0)
            {
                newGameObject = Instantiate<GameObject>(textXNumber.gameObject, Vector3.zero, gmePanelYSub.transform.rotation);
                newGameObject.SetActive(true);
                newGameObject.name = "작세로격표수끝" + ix;

                newGameObject.transform.SetParent(textXNumber.transform.parent);
                newGameObject.transform.localScale = new Vector3(0.5f, 0.5f, 1);

                newGameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(-fWidth / 2 + centerX + labObjCurve.fScalePixelX * ix, -4);

                newGameObject.GetComponent<Text>().color = labObjCurve.colFront;
                newGameObject.GetComponent<Text>().text = (ix * labObjCurve.fScaleX).ToString();
            }
        }
    }

    /// <summary>
    /// Unregisters the model so Lab3D.labObjs does not keep an entry for a destroyed panel.
    /// </summary>
    void OnDestroy()
    {
        Lab3D.labObjs.Remove(labObjCurve);
    }

    /// <summary>
    /// 버튼 기능 처리
    /// </summary>
    public void OnButtonRecordClick()
    {
        // Record while already recording does nothing. From idle it starts a new recording; from
        // pause it resumes.
        if (labObjCurve.iRecordState == 1) //기록중
        {
            return;
        }

        // Settings and Record stay locked during recording and pause, and only Stop enables them
        // again.
        gmeButtonSetting.GetComponent<Button>().interactable = false;
        gmeButtonRecord.GetComponent<Button>().interactable = false;

        gmeButtonPause.GetComponent<Button>().interactable = true;
        gmeButtonStop.GetComponent<Button>().interactable = true;

        if (labObjCurve.iRecordState == 0) //기록 전
        {
            // A new recording clears only "파이썬" curves, keeping "프로그램" data, then ReFreshCurveBL
            // removes their old drawing.
            for (int iCurve = 0; iCurve < labObjCurve.curves.Count; iCurve++)
            {
                if (labObjCurve.curves[iCurve].strDataSourceType == "파이썬")
                {
                    labObjCurve.curves[iCurve].curveDatas.Clear();
                }
            }

            ReFreshCurveBL();

            labObjCurve.iRecordState = 1;

            // Elapsed time is measured from here; fRecordTime starts at 0.
            fStartRecordTime = Time.time;
            fRecordTime = Time.time - fStartRecordTime;
        }
        else if (labObjCurve.iRecordState == 2) //기록 정지
        {
            labObjCurve.iRecordState = 1;

            // Resume shifts the start time by the pause length. Example: start 10, pause at 15,
            // resume at 20 gives start 15, so elapsed time goes on from 5.
            var tmpTime = Time.time - fPauseRecordTime;
            fStartRecordTime += tmpTime;
        }
    }

    /// <summary>
    /// Switches between recording (1) and paused (2) and sets the button text; when idle (0) only
    /// the button states change.
    /// </summary>
    public void OnButtonPauseClick()
    {
        gmeButtonRecord.GetComponent<Button>().interactable = false;
        gmeButtonPause.GetComponent<Button>().interactable = true;
        gmeButtonStop.GetComponent<Button>().interactable = true;

        if (labObjCurve.iRecordState == 1)
        {
            textButtonPause.text = "시작";

            labObjCurve.iRecordState = 2;

            fPauseRecordTime = Time.time;
        }
        else if (labObjCurve.iRecordState == 2)
        {
            textButtonPause.text = "정지";

            labObjCurve.iRecordState = 1;

            var tmpTime = Time.time - fPauseRecordTime;
            fStartRecordTime += tmpTime;
        }
    }

    /// <summary>
    /// Stopping sets the state to idle from recording or pause but keeps the recorded data, which
    /// the next Record clears.
    /// </summary>
    public void OnButtonStopClick()
    {
        gmeButtonSetting.GetComponent<Button>().interactable = true;
        gmeButtonRecord.GetComponent<Button>().interactable = true;

        gmeButtonPause.GetComponent<Button>().interactable = false;
        gmeButtonStop.GetComponent<Button>().interactable = false;

        if (labObjCurve.iRecordState == 1)
        {
            labObjCurve.iRecordState = 0;
        }
        else if (labObjCurve.iRecordState == 2)
        {
            labObjCurve.iRecordState = 0;
        }
    }

    /// <summary>
    /// Removes every drawn curve object of both sources and empties every curve's data, including
    /// "프로그램" curves; record state is not changed.
    /// </summary>
    public void OnButtonClearClick()
    {
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("곡선표점"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }

        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            // The "큰표끝" prefix also matches "큰표끝하부좌표계", so live segments are removed together with
            // live dots.
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("곡선표끝")
                || gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("큰표끝"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }

        for (int iCurve = 0; iCurve < labObjCurve.curves.Count; iCurve++)
        {
            labObjCurve.curves[iCurve].curveDatas.Clear();
        }
    }

    /// <summary>
    /// Opens at most one settings panel: if a child starting with "곡선표설정판" already exists under
    /// "패널", nothing happens.
    /// </summary>
    public void OnButtonSettingClick()
    {
        GameObject tmpGameObject;

        tmpGameObject = GameObject.Find("패널");
        if (Lab3D.GetChildGameObjectStartsWith(tmpGameObject, "곡선표설정판") != null)
        {
            return;
        }

        GameObject newGameObject;
        newGameObject = Instantiate(Resources.Load("Prefabs/곡선표설정합"), Vector3.zero, Quaternion.identity) as GameObject;
        newGameObject.name = "곡선표설정판";
        newGameObject.transform.SetParent(tmpGameObject.transform);
        // Scaled by PanelFormScaleBase / PanelFormScale on all three axes and placed at the screen
        // centre.
        newGameObject.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
        newGameObject.transform.position = new Vector3(Screen.width / 2, Screen.height / 2, 0);

        // The settings panel gets this same model and this panel's object, so its changes apply
        // here directly.
        newGameObject.GetComponent<_PanelCurveObjectSetting_S>().labObjCurve = this.labObjCurve;
        newGameObject.GetComponent<_PanelCurveObjectSetting_S>().gmePanelCurveObject = this.gameObject;
    }

    /// <summary>
    /// Full redraw in a fixed order: grid, toggle list, "프로그램" curves, then "파이썬" curves.
    /// </summary>
    public void OnButtonRefreshClick()
    {
        ReFreshGrid();
        ReFreshCurveList();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }

    /// <summary>
    /// Rebuilds one toggle per curve, in curve order, named with "채부그래프" plus the curve's display
    /// name; OnIsShowToggleChanged depends on that order.
    /// </summary>
    void ReFreshCurveList()
    {
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("채부그래프"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }

        // Any other strShowWhere value shows no toggles at all; the old ones are already removed.
        if (labObjCurve.strShowWhere != "좌측"
            && labObjCurve.strShowWhere != "우측"
            && labObjCurve.strShowWhere != "하단"
            && labObjCurve.strShowWhere != "우측하단")
        {
            return;
        }

        float toggleWidth;
        float toggleWidthMax = 0;

        for (int iCurve = 0; iCurve < labObjCurve.curves.Count; iCurve++)
        {
            GameObject newGameObject = Instantiate<GameObject>(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);

            newGameObject.SetActive(true);

            newGameObject.name = "채부그래프" + labObjCurve.curves[iCurve].strShowName;

            newGameObject.transform.SetParent(gmeToggleIsShow.transform.parent);
            newGameObject.transform.localScale = gmeToggleIsShow.transform.localScale;

            if (labObjCurve.strShowWhere == "좌측")
            {
                // "좌측" stacks toggles down from the top-left, 15 units apart; "하단" stacks them up
                // from the bottom edge.
                newGameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, -10 - 15 * iCurve);
            }
            else if (labObjCurve.strShowWhere == "하단")
            {
                newGameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, -oldHeight + 10 + 15 * iCurve);
            }
            else
            {
                // Right-hand layouts start at a placeholder position because the widest label must
                // be known before they are placed.
                newGameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, 0);
            }

            Lab3D.GetChildGameObjectByName(newGameObject, "커서").GetComponent<Text>().text = labObjCurve.curves[iCurve].strShowName;

            Lab3D.GetChildGameObjectByName(newGameObject, "커서").GetComponent<Text>().color = labObjCurve.curves[iCurve].colFront;

            newGameObject.GetComponent<Toggle>().isOn = labObjCurve.curves[iCurve].isShow;

            // Widest preferred label width among all toggles, used for the right-hand layouts
            // below.
            toggleWidth = Lab3D.GetChildGameObjectByName(newGameObject, "커서").GetComponent<Text>().preferredWidth;
            if (toggleWidth > toggleWidthMax)
            {
                toggleWidthMax = toggleWidth;
            }
        }

        int count = 0;
        if (labObjCurve.strShowWhere == "우측")
        {
            for (int i = 0; i < gmePanelBody.transform.childCount; i++)
            {
                if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("채부그래프"))
                {
                    // Right-aligned using the widest label at 0.6 scale times 1.2. Example:
                    // oldWidth 400 and widest 100 give 400 - 72 - 20 = 308; the label child is
                    // then shrunk to 0.6 with font size 28.
                    gmePanelBody.transform.GetChild(i).gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(oldWidth - toggleWidthMax * 0.6f * 1.2f - 20f, -10 - 15 * count);
                    gmePanelBody.transform.GetChild(i).gameObject.transform.GetChild(1).localScale = new Vector3(0.6f, 0.6f, 0.6f);
                    gmePanelBody.transform.GetChild(i).gameObject.transform.GetChild(1).GetComponent<Text>().fontSize = 28;

                    count++;
                }
            }
        }
        else if (labObjCurve.strShowWhere == "우측하단")
        {
            for (int i = 0; i < gmePanelBody.transform.childCount; i++)
            {
                if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("채부그래프"))
                {
                    // Same right alignment with an 18-unit margin, stacked up from the bottom
                    // edge; label size is left unchanged here.
                    gmePanelBody.transform.GetChild(i).gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(oldWidth - toggleWidthMax * 0.6f * 1.2f - 18f, -oldHeight + 10 + 15 * count);

                    count++;
                }
            }
        }
    }
}
