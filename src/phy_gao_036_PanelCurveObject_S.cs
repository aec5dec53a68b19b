/*
 * Plots lab variables as live curves on a UI coordinate panel that can be dragged and zoomed, and
 * also draws curves whose points come from a table. Each panel owns one LabObjectCurve, registered
 * in Lab3D.labObjs, which holds the curves and their samples, the scales and the centre; the same
 * object is handed to the setting popup. While recording, Update appends one sample per 绘图仪 curve
 * and adds only the newest dot and segment. A change of centre, scale, size or visibility instead
 * deletes the generated children by name prefix and rebuilds them through ReFreshGrid,
 * ReFreshCurveList, ReFreshCurveTable and ReFreshCurveBL. The Record, Pause and Stop buttons move
 * iRecordState among 0, 1 and 2.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using System.Runtime.CompilerServices;

public class phy_gao_036_PanelCurveObject_S : MonoBehaviour
{
    public GameObject gmePanelBody;
    public GameObject gmePanelX;
    public GameObject gmePanelY;
    public GameObject gmePanelXCross;
    public GameObject gmePanelYCross;
    /// <summary>
    /// The Sub and SubDot objects, like textXNumber and textYNumber, are templates that ReFreshGrid
    /// clones. Each clone goes under its template's parent and is found again later only by its
    /// name prefix.
    /// </summary>
    public GameObject gmePanelXSub;
    public GameObject gmePanelYSub;
    public GameObject gmePanelXSubDot;
    public GameObject gmePanelYSubDot;
    public Text textX;
    public Text textY;
    public Text textXNumber;
    public Text textYNumber;
    public GameObject gmePixelScaleX;
    public GameObject gmePixelScaleY;
    public GameObject gmeToggleIsShow;
    /// <summary>
    /// Templates for curve segments and point dots. Clones of both are parented to gmePanelBody and
    /// deleted by their Curve_ name prefixes.
    /// </summary>
    public GameObject gmePanelBaseLine;
    public GameObject gmePanelBaseDot;
    public GameObject gmeButtonRecord;
    public GameObject gmeButtonPause;
    public Text textButtonPause;
    public GameObject gmeButtonStop;
    public GameObject gmeButtonSetting;
    /// <summary>
    /// Panel position of the data origin, added to every scaled coordinate. The coordinate drag
    /// changes it, and it is mirrored into labObjCurve.fCenterX/fCenterY so it survives Start.
    /// </summary>
    public float centerX = 0f;
    public float centerY = 0f;
    /// <summary>
    /// Drag anchors. For a centre drag they hold centre minus pointer; for a scale drag they hold
    /// the pointer position at press time.
    /// </summary>
    public float relativeX = 0f;
    public float relativeY = 0f;
    /// <summary>
    /// Pixel scale at the moment of the press. The scale drag adds the pointer delta to this value
    /// rather than to the running value, so the result does not drift.
    /// </summary>
    float fOldScalePixelX;
    float fOldScalePixelY;
    /// <summary>
    /// Last seen size of gmePanelBody. Update compares against it to detect a resize, and the grid
    /// and toggle layout use it as the panel size.
    /// </summary>
    float oldWidth;
    float oldHeight;

    /// <summary>
    /// Shared record of this panel: curves, samples, scales, centre, colours and iRecordState. The
    /// popup and Lab3D.labObjs refer to the same instance.
    /// </summary>
    public LabObjectCurve labObjCurve;
    /// <summary>
    /// Minimum real-time gap between samples. It starts at 0 and nothing here assigns it, so Update
    /// samples whenever real time has advanced since fOldTime.
    /// </summary>
    private float fStepTimeForRecord = 0f;
    private float fOldTime;
    /// <summary>
    /// Elapsed recording time stamped on each sample. It is also the coordinate for an axis named
    /// 时间.
    /// </summary>
    private float fRecordTime;
    /// <summary>
    /// Zero point of the recording clock. Resuming from a pause moves it forward by the pause
    /// length.
    /// </summary>
    private float fStartRecordTime;
    private float fPauseRecordTime;
    /// <summary>
    /// Set by OnIsShowToggleChanged and consumed by the next Update, which then rebuilds the whole
    /// view once.
    /// </summary>
    private bool isToggleChanged = false;
    private bool isDraging = false;

    /// <summary>
    /// Creates and registers this panel's LabObjectCurve, seeded from the panel's RectTransform
    /// position and size. OnDestroy removes the same instance from Lab3D.labObjs.
    /// </summary>
    private void Awake()
    {
        // This name is copied into labObjCurve.name below. Start renames the object from
        // labObjCurve.name, so whatever that field holds when Start runs wins.
        gameObject.name = "fafaf";
        labObjCurve = new LabObjectCurve();
        labObjCurve.anchoredPosition = gameObject.GetComponent<RectTransform>().anchoredPosition;
        labObjCurve.fWidth = gameObject.GetComponent<RectTransform>().rect.width;
        labObjCurve.fHeight = gameObject.GetComponent<RectTransform>().rect.height;
        Lab3D.labObjs.Add(labObjCurve);
        labObjCurve.gmeObj = gameObject;
        labObjCurve.name = gameObject.name;
    }


    /// <summary>
    /// Restores position, name and centre from labObjCurve and resets the recording state to
    /// stopped.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Start()
    {
        labObjCurve.iRecordState = 0;
        gameObject.GetComponent<RectTransform>().anchoredPosition = labObjCurve.anchoredPosition;
        name = labObjCurve.name;

        // oldWidth/oldHeight must be set before OnButtonRefreshClick, because ReFreshGrid and
        // ReFreshCurveList lay out from them.
        oldWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
        oldHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;
        centerX = labObjCurve.fCenterX;
        centerY = labObjCurve.fCenterY;
        OnButtonRefreshClick();
    }

    /// <summary>
    /// Runs every frame. It keeps the axes on the centre, records samples while iRecordState is 1,
    /// and rebuilds the view after a resize or a toggle change.
    /// </summary>
    void Update()
    {
        // Copies any move of the panel into the record every frame.
        labObjCurve.anchoredPosition = gameObject.GetComponent<RectTransform>().anchoredPosition;
        // The X axis is moved to y = centerY and the Y axis to x = centerX. A centre drag
        // therefore only has to change centerX/centerY.
        gmePanelX.GetComponent<RectTransform>().anchoredPosition = new Vector2(gmePanelX.GetComponent<RectTransform>().anchoredPosition.x, centerY);
        gmePanelY.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX, gmePanelY.GetComponent<RectTransform>().anchoredPosition.y);

        // Samples are taken only while recording. Sampling is throttled on real time, while the
        // stamp itself comes from Lab3D.fTimeUpdate.
        if (labObjCurve.iRecordState == 1 && Time.realtimeSinceStartup - fOldTime > fStepTimeForRecord)
        {
            fOldTime = Time.realtimeSinceStartup;
            fRecordTime = Lab3D.fTimeUpdate - fStartRecordTime;
            int fCurveDatasIndex;
            float fPosDisplayX, fPosDisplayY;
            float fPrevPosDisplayX, fPrevPosDisplayY;
            float lengthWidth, lengthHeight, lengthSum;
            float rad;
            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                // Only 绘图仪 curves are sampled live. 表格 curves are drawn from stored data by
                // ReFreshCurveTable.
                if (labObjCurve.curves[i].strDataSourceType != "绘图仪")
                    continue;

                LabObjectCurve.Curve.CurveData cpData = new LabObjectCurve.Curve.CurveData();
                // An axis named 时间 takes the elapsed record time instead of a variable's value.
                // This makes time-versus-variable plots possible.
                if (labObjCurve.curves[i].strNameX == "时间")
                    cpData.fDataX = fRecordTime;
                else
                {
                    fCurveDatasIndex = LabProgram.NameToIndex(labObjCurve.curves[i].strNameX);
                    // An unknown variable name, or value text that is not a number in the current
                    // culture, plots as 0 and does not stop recording.
                    if (fCurveDatasIndex == -1)
                        cpData.fDataX = 0f;
                    else
                        float.TryParse(LabProgram.BLs[fCurveDatasIndex].strValue, out cpData.fDataX);
                }
                if (labObjCurve.curves[i].strNameY == "时间")
                    cpData.fDataY = fRecordTime;
                else
                {
                    fCurveDatasIndex = LabProgram.NameToIndex(labObjCurve.curves[i].strNameY);
                    if (fCurveDatasIndex == -1)
                        cpData.fDataY = 0f;
                    else
                        float.TryParse(LabProgram.BLs[fCurveDatasIndex].strValue, out cpData.fDataY);
                }
                cpData.fTime = fRecordTime;
                labObjCurve.curves[i].curveDatas.Add(cpData);

                // The first sample has no predecessor, so it gets only a dot, and only if the draw
                // type contains 线段 and the curve is shown.
                if (labObjCurve.curves[i].curveDatas.Count == 1)
                {
                    fPosDisplayX = labObjCurve.curves[i].curveDatas[0].fDataX;
                    fPosDisplayY = labObjCurve.curves[i].curveDatas[0].fDataY;
                    // Data maps to panel units as value * fScalePixelX / fScaleX + centerX. With
                    // fScaleX 2, fScalePixelX 50 and centerX 10, a value of 3 lands at 3 * 50 / 2
                    // + 10 = 85.
                    fPosDisplayX = (fPosDisplayX) * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                    fPosDisplayY = (fPosDisplayY) * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                    if (labObjCurve.curves[i].strDrawType.Contains("线段") == true && labObjCurve.curves[i].isShow == true)
                    {
                        GameObject gmePanelPointDot = Instantiate(gmePanelBaseDot);
                        gmePanelPointDot.SetActive(true);
                        gmePanelPointDot.name = "Curve_Point_0_" + labObjCurve.curves[i].strShowName + "_0";
                        gmePanelPointDot.transform.SetParent(gmePanelBody.transform);
                        gmePanelPointDot.transform.localScale = new Vector3(1f, 1f, 1f);
                        gmePanelPointDot.transform.Rotate(0, 0, 45f);
                        gmePanelPointDot.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                        gmePanelPointDot.GetComponent<RectTransform>().anchoredPosition = new Vector2(fPosDisplayX, fPosDisplayY);
                    }
                }
                // One sample or none gives no segment to draw. The first sample was handled just
                // above.
                if (labObjCurve.curves[i].curveDatas.Count <= 1)
                    continue;

                int iDataCount = labObjCurve.curves[i].curveDatas.Count;
                // Only the last two samples are converted, so each frame adds one segment instead
                // of redrawing the curve.
                fPrevPosDisplayX = labObjCurve.curves[i].curveDatas[iDataCount - 2].fDataX;
                fPrevPosDisplayY = labObjCurve.curves[i].curveDatas[iDataCount - 2].fDataY;
                fPosDisplayX = labObjCurve.curves[i].curveDatas[iDataCount - 1].fDataX;
                fPosDisplayY = labObjCurve.curves[i].curveDatas[iDataCount - 1].fDataY;
                fPrevPosDisplayX = (fPrevPosDisplayX) * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                fPrevPosDisplayY = (fPrevPosDisplayY) * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                fPosDisplayX = (fPosDisplayX) * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                fPosDisplayY = (fPosDisplayY) * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                // The segment is skipped when both ends lie beyond the same edge of the body,
                // taken as ±width/2 and ±height/2 around its middle. Segments that only cross a
                // corner region are still drawn.
                Rect rePanelRect = gmePanelBody.GetComponent<RectTransform>().rect;
                float panelWidth = rePanelRect.width;
                float panelHeight = rePanelRect.height;
                if (fPrevPosDisplayX < -panelWidth / 2f && fPosDisplayX < -panelWidth / 2f)
                    continue;
                if (fPrevPosDisplayX > panelWidth / 2f && fPosDisplayX > panelWidth / 2f)
                    continue;
                if (fPrevPosDisplayY < -panelHeight / 2f && fPosDisplayY < -panelHeight / 2f)
                    continue;
                if (fPrevPosDisplayY > panelHeight / 2f && fPosDisplayY > panelHeight / 2f)
                    continue;

                // The dot for the new point is added only when its segment passed the edge test
                // above. ReFreshCurveBL, by contrast, draws every dot.
                if (labObjCurve.curves[i].strDrawType.Contains("线段") == true && labObjCurve.curves[i].isShow == true)
                {
                    GameObject gmePanelPointDot = Instantiate(gmePanelBaseDot);
                    gmePanelPointDot.SetActive(true);
                    // Only the Curve_Point_0_ prefix matters. ReFreshCurveBL and
                    // OnButtonClearClick find these dots by that prefix to delete them.
                    gmePanelPointDot.name = "Curve_Point_0_" + labObjCurve.curves[i].strShowName + "_0";
                    gmePanelPointDot.transform.SetParent(gmePanelBody.transform);
                    gmePanelPointDot.transform.localScale = new Vector3(1f, 1f, 1f);
                    gmePanelPointDot.transform.Rotate(0, 0, 45f);
                    gmePanelPointDot.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                    gmePanelPointDot.GetComponent<RectTransform>().anchoredPosition = new Vector2(fPosDisplayX, fPosDisplayY);
                }
                // A draw type can contain both 线段 and 折线, in which case the curve gets both dots
                // and connecting lines.
                if (labObjCurve.curves[i].strDrawType.Contains("折线") == true && labObjCurve.curves[i].isShow == true)
                {
                    GameObject gmePanelLine = Instantiate(gmePanelBaseLine);
                    gmePanelLine.SetActive(true);
                    gmePanelLine.name = "Curve_Line_0_" + labObjCurve.curves[i].strShowName + "_" + iDataCount;
                    gmePanelLine.transform.SetParent(gmePanelBody.transform);
                    gmePanelLine.transform.localScale = new Vector3(1f, 1f, 1f);
                    // The line image is stretched to the distance between the points and turned by
                    // the angle Math3D.XYToRad gives for the delta. From (0,0) to (30,40), the
                    // length is 50.
                    lengthWidth = fPosDisplayX - fPrevPosDisplayX;
                    lengthHeight = fPosDisplayY - fPrevPosDisplayY;
                    lengthSum = Mathf.Sqrt(lengthWidth * lengthWidth + lengthHeight * lengthHeight);
                    rad = Math3D.XYToRad(lengthWidth, lengthHeight);
                    gmePanelLine.GetComponent<RectTransform>().sizeDelta = new Vector2(lengthSum, 1.3f);
                    gmePanelLine.transform.rotation = Quaternion.identity;
                    // Mathf.Rad2Deg converts radians to degrees (180/π), which is what
                    // Transform.Rotate takes.
                    gmePanelLine.transform.Rotate(0, 0, rad * Mathf.Rad2Deg);
                    gmePanelLine.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                    // The line is anchored at the midpoint of the two points, (15,20) in the
                    // example above, so its stretched width spans them.
                    gmePanelLine.GetComponent<RectTransform>().anchoredPosition = new Vector2((fPosDisplayX + fPrevPosDisplayX) * 0.5f, (fPosDisplayY + fPrevPosDisplayY) * 0.5f);
                }
            }
        }

        // On a resize, the new size and the centre are stored in the record and every layer is
        // rebuilt. fWidth/fHeight come from the outer panel, while oldWidth/oldHeight come from
        // gmePanelBody.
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
        else if (isToggleChanged == true)
        {
            ReFreshGrid();
            ReFreshCurveList();
            ReFreshCurveTable();
            ReFreshCurveBL();
            isToggleChanged = false;
        }
    }

    /// <summary>
    /// Starts a centre drag by storing the offset between the centre and the pointer, with the
    /// pointer converted to panel units by dividing by lossyScale.
    /// </summary>
    public void OnCoordinatePanelDown()
    {
        relativeX = centerX - Input.mousePosition.x / transform.lossyScale.x;
        relativeY = centerY - Input.mousePosition.y / transform.lossyScale.y;
        // Marks this panel in Lab3D as the one that took the pointer press.
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = gameObject;
    }
    /// <summary>
    /// Keeps the same offset under the pointer. With lossyScale 2, a 40-pixel mouse move shifts the
    /// centre by 20 units.
    /// </summary>
    public void OnCoordinatePanelDrag()
    {
        centerX = Input.mousePosition.x / transform.lossyScale.x + relativeX;
        centerY = Input.mousePosition.y / transform.lossyScale.y + relativeY;
        labObjCurve.fCenterX = centerX;
        labObjCurve.fCenterY = centerY;
        // The toggle list does not depend on the centre, so only the grid and both curve layers
        // are rebuilt.
        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();
        isDraging = true;
    }

    /// <summary>
    /// Starts an X zoom drag by storing the pointer x and the current fScalePixelX.
    /// </summary>
    public void OnScalePixelXPanelDown()
    {
        relativeX = Input.mousePosition.x / transform.lossyScale.x;
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = gameObject;
        fOldScalePixelX = labObjCurve.fScalePixelX;
    }
    /// <summary>
    /// fScalePixelX becomes the old value plus the pointer travel since the press. From 50, a move
    /// of 30 units to the right gives 80; a move of 60 to the left gives -10, which is raised to
    /// 10.
    /// </summary>
    public void OnScalePixelXPanelDrag()
    {
        float fPosX = Input.mousePosition.x / transform.lossyScale.x;
        labObjCurve.fScalePixelX = fOldScalePixelX + (fPosX - relativeX);
        // The floor of 10 keeps the grid step positive, so ReFreshGrid's loops advance and its
        // start index does not divide by zero.
        if (labObjCurve.fScalePixelX < 10f)
        {
            labObjCurve.fScalePixelX = 10f;
        }
        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }
    /// <summary>
    /// Y counterpart of OnScalePixelXPanelDown.
    /// </summary>
    public void OnScalePixelYPanelDown()
    {
        relativeY = Input.mousePosition.y / transform.lossyScale.y;
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = gameObject;
        fOldScalePixelY = labObjCurve.fScalePixelY;
    }
    /// <summary>
    /// Y counterpart of the X zoom drag, with the same floor of 10.
    /// </summary>
    public void OnScalePixelYPanelDrag()
    {
        float fPosY = Input.mousePosition.y / transform.lossyScale.y;
        labObjCurve.fScalePixelY = fOldScalePixelY + (fPosY - relativeY);
        if (labObjCurve.fScalePixelY < 10f)
        {
            labObjCurve.fScalePixelY = 10f;
        }
        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }


    /// <summary>
    /// Only marks this panel as pressed. The visibility change itself arrives through
    /// OnIsShowToggleChanged.
    /// </summary>
    public void OnToggleDown()
    {
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = gameObject;
    }
    /// <summary>
    /// Copies every toggle's isOn into curves[count], pairing the Nth Curve_Toggle_ child of
    /// gmePanelBody with curves[N].
    /// </summary>
    public void OnIsShowToggleChanged()
    {
        int count;
        count = 0;
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("Curve_Toggle_") == true)
            {
                // The pairing holds because ReFreshCurveList creates the toggles in curve order
                // and appends each one as the last child. That requires the toggle template's
                // parent to be gmePanelBody.
                labObjCurve.curves[count].isShow = gmePanelBody.transform.GetChild(i).gameObject.GetComponent<Toggle>().isOn;
                count++;
            }
        }
        isToggleChanged = true;
    }

    /// <summary>
    /// Rebuilds the dots of every shown 表格 curve from its stored data. A line is added after the
    /// last point of each curve when phy_gao_036.instance.canShowLine is true.
    /// </summary>
    public void ReFreshCurveTable()
    {
        float fPosDisplayX1, fPosDisplayY1;
        float fPosDisplayX2, fPosDisplayY2;
        float lengthWidth, lengthHeight, lengthSum;
        float rad;

        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("Curve_Table_0_"))
            {
                // DestroyImmediate removes the child at once and shifts the later ones down one
                // index. The i-- re-checks that index, so two matching neighbours are both
                // removed.
                UnityEngine.Object.DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("Curve_TableLine_0_"))
            {
                UnityEngine.Object.DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }

        for (int count = 0; count < labObjCurve.curves.Count; count++)
        {
            if (labObjCurve.curves[count].isShow == false)
                continue;
            // 绘图仪 curves are drawn by ReFreshCurveBL and Update, so they are skipped here.
            if (labObjCurve.curves[count].strDataSourceType != "表格")
                continue;
            for (int k = 0; k < labObjCurve.curves[count].curveDatas.Count; k++)
            {
                fPosDisplayX1 = labObjCurve.curves[count].curveDatas[k].fDataX;
                fPosDisplayY1 = labObjCurve.curves[count].curveDatas[k].fDataY;

                GameObject gmePanelTableDot = Instantiate(gmePanelBaseDot);
                // A point with a negative X or Y is still created but left inactive, so it does
                // not show.
                if (fPosDisplayX1 < 0f || fPosDisplayY1 < 0f)
                    gmePanelTableDot.SetActive(false);
                else
                    gmePanelTableDot.SetActive(true);
                fPosDisplayX1 = (fPosDisplayX1) * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                fPosDisplayY1 = (fPosDisplayY1) * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                gmePanelTableDot.name = "Curve_Table_0_" + labObjCurve.curves[count].strShowName + "_" + k;
                gmePanelTableDot.transform.SetParent(gmePanelBody.transform);
                gmePanelTableDot.transform.localScale = new Vector3(1f, 1f, 1f);
                gmePanelTableDot.transform.localRotation = Quaternion.identity;
                gmePanelTableDot.transform.Rotate(0, 0, 45f);
                gmePanelTableDot.GetComponent<Image>().color = labObjCurve.curves[count].colFront;
                gmePanelTableDot.GetComponent<RectTransform>().anchoredPosition = new Vector2(fPosDisplayX1, fPosDisplayY1);
                // anchoredPosition leaves local z as it was after SetParent. Zeroing it keeps the
                // dot in the panel's plane.
                gmePanelTableDot.transform.localPosition = new Vector3(gmePanelTableDot.transform.localPosition.x, gmePanelTableDot.transform.localPosition.y, 0f);

                // This line depends only on the scales and the centre, not on the data. It runs
                // once per curve, at the last point, and a curve with no data gets none.
                if (k == labObjCurve.curves[count].curveDatas.Count - 1 && phy_gao_036.instance.canShowLine)
                {
                    // The line runs from 1.5 Y units above the origin to 3 X units right of it.
                    // With all scales at 50 pixels per 1 unit, the ends are (c.x, c.y+75) and
                    // (c.x+150, c.y), and the length is about 167.7.
                    fPosDisplayX2 = centerX;
                    fPosDisplayY2 = centerY + 1.5f * labObjCurve.fScalePixelY / labObjCurve.fScaleY;
                    fPosDisplayX1 = centerX + 3f * labObjCurve.fScalePixelX / labObjCurve.fScaleX;
                    fPosDisplayY1 = centerY;

                    GameObject gmePanelTableLine = Instantiate(gmePanelBaseLine);
                    gmePanelTableLine.SetActive(true);
                    gmePanelTableLine.name = "Curve_TableLine_0_" + labObjCurve.curves[count].strShowName + "_" + k;
                    gmePanelTableLine.transform.SetParent(gmePanelBody.transform);
                    gmePanelTableLine.transform.localScale = new Vector3(1f, 1f, 1f);
                    lengthWidth = fPosDisplayX1 - fPosDisplayX2;
                    lengthHeight = fPosDisplayY1 - fPosDisplayY2;
                    lengthSum = Mathf.Sqrt(lengthWidth * lengthWidth + lengthHeight * lengthHeight);
                    rad = Math3D.XYToRad(lengthWidth, lengthHeight);
                    gmePanelTableLine.GetComponent<RectTransform>().sizeDelta = new Vector2(lengthSum, 1.3f);
                    gmePanelTableLine.transform.localRotation = Quaternion.identity;
                    gmePanelTableLine.transform.Rotate(0, 0, rad * Mathf.Rad2Deg);
                    gmePanelTableLine.GetComponent<Image>().color = labObjCurve.curves[count].colFront;
                    gmePanelTableLine.GetComponent<RectTransform>().anchoredPosition = new Vector2((fPosDisplayX1 + fPosDisplayX2) * 0.5f, (fPosDisplayY1 + fPosDisplayY2) * 0.5f);
                    gmePanelTableLine.transform.localPosition = new Vector3(gmePanelTableLine.transform.localPosition.x, gmePanelTableLine.transform.localPosition.y, 0f);
                }
            }
        }
    }

    /// <summary>
    /// Fully redraws the dots and lines of every shown 绘图仪 curve from its stored samples, after
    /// deleting all Curve_Line_0_ and Curve_Point_0_ children.
    /// </summary>
    private void ReFreshCurveBL()
    {
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("Curve_Line_0_")
                || gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("Curve_Point_0_"))
            {
                UnityEngine.Object.DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }

        for (int count = 0; count < labObjCurve.curves.Count; count++)
        {
            if (labObjCurve.curves[count].isShow == false)
                continue;
            if (labObjCurve.curves[count].strDataSourceType != "绘图仪")
                continue;
            // A curve with either axis name empty has nothing to plot against, so it is skipped.
            if (labObjCurve.curves[count].strNameX == "" || labObjCurve.curves[count].strNameY == "")
                continue;

            float fPosDisplayX, fPosDisplayY;
            float fPosDisplay0X = 0f, fPosDisplay0Y = 0f;
            Rect rePanelRect = gmePanelBody.GetComponent<RectTransform>().rect;
            float panelWidth2 = rePanelRect.width;
            float panelHeight2 = rePanelRect.height;

            // The previous point is seeded with the first sample, so at index 0 the edge test
            // compares that point with itself. No line is drawn at index 0 anyway.
            if (labObjCurve.curves[count].curveDatas.Count > 0)
            {
                fPosDisplay0X = labObjCurve.curves[count].curveDatas[0].fDataX;
                fPosDisplay0Y = labObjCurve.curves[count].curveDatas[0].fDataY;
                fPosDisplay0X = (fPosDisplay0X) * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                fPosDisplay0Y = (fPosDisplay0Y) * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
            }
            for (int curveDatasIndex = 0; curveDatasIndex < labObjCurve.curves[count].curveDatas.Count; curveDatasIndex++)
            {
                fPosDisplayX = labObjCurve.curves[count].curveDatas[curveDatasIndex].fDataX;
                fPosDisplayY = labObjCurve.curves[count].curveDatas[curveDatasIndex].fDataY;
                fPosDisplayX = (fPosDisplayX) * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                fPosDisplayY = (fPosDisplayY) * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                // Every dot is drawn here without the edge test that Update applies.
                if (labObjCurve.curves[count].strDrawType.Contains("线段"))
                {
                    GameObject gmePanelPointDot = Instantiate(gmePanelBaseDot);
                    gmePanelPointDot.SetActive(true);
                    gmePanelPointDot.name = "Curve_Point_0_" + labObjCurve.curves[count].strShowName + "_" + curveDatasIndex;
                    gmePanelPointDot.transform.SetParent(gmePanelBody.transform);
                    gmePanelPointDot.transform.localScale = new Vector3(1f, 1f, 1f);
                    gmePanelPointDot.transform.Rotate(0, 0, 45f);
                    gmePanelPointDot.GetComponent<Image>().color = labObjCurve.curves[count].colFront;
                    gmePanelPointDot.GetComponent<RectTransform>().anchoredPosition = new Vector2(fPosDisplayX, fPosDisplayY);
                    gmePanelPointDot.transform.localPosition = new Vector3(gmePanelPointDot.transform.localPosition.x, gmePanelPointDot.transform.localPosition.y, 0f);
                }

                // Same trivial reject as in Update: the segment is dropped only when both ends lie
                // beyond the same edge of the body.
                bool isOutside = (fPosDisplay0X < -panelWidth2 / 2f && fPosDisplayX < -panelWidth2 / 2f)
                    || (fPosDisplay0X > panelWidth2 / 2f && fPosDisplayX > panelWidth2 / 2f)
                    || (fPosDisplay0Y < -panelHeight2 / 2f && fPosDisplayY < -panelHeight2 / 2f)
                    || (fPosDisplay0Y > panelHeight2 / 2f && fPosDisplayY > panelHeight2 / 2f);
                // Lines need a previous point, hence curveDatasIndex > 0.
                if (isOutside == false && curveDatasIndex > 0 && labObjCurve.curves[count].strDrawType.Contains("折线"))
                {
                    GameObject gmePanelLine = Instantiate(gmePanelBaseLine);
                    gmePanelLine.SetActive(true);
                    gmePanelLine.name = "Curve_Line_0_" + labObjCurve.curves[count].strShowName + "_" + curveDatasIndex;
                    gmePanelLine.transform.SetParent(gmePanelBody.transform);
                    gmePanelLine.transform.localScale = new Vector3(1f, 1f, 1f);
                    float lengthWidth = fPosDisplayX - fPosDisplay0X;
                    float lengthHeight = fPosDisplayY - fPosDisplay0Y;
                    float lengthSum = Mathf.Sqrt(lengthWidth * lengthWidth + lengthHeight * lengthHeight);
                    float rad = Math3D.XYToRad(lengthWidth, lengthHeight);
                    gmePanelLine.transform.rotation = Quaternion.identity;
                    gmePanelLine.transform.Rotate(0, 0, rad * Mathf.Rad2Deg);
                    gmePanelLine.GetComponent<Image>().color = labObjCurve.curves[count].colFront;
                    gmePanelLine.GetComponent<RectTransform>().sizeDelta = new Vector2(lengthSum, 1.3f);
                    gmePanelLine.GetComponent<RectTransform>().anchoredPosition = new Vector2((fPosDisplayX + fPosDisplay0X) * 0.5f, (fPosDisplayY + fPosDisplay0Y) * 0.5f);
                }
                // The current point becomes the previous one for the next segment, whether or not
                // a line was drawn.
                fPosDisplay0X = fPosDisplayX;
                fPosDisplay0Y = fPosDisplayY;
            }
        }
    }

    /// <summary>
    /// Rebuilds one visibility toggle per curve, labelled with strShowName in the curve's colour
    /// and set to its isShow. Their placement depends on strShowWhere; any value other than the
    /// four handled leaves the list empty.
    /// </summary>
    private void ReFreshCurveList()
    {
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("Curve_Toggle_"))
            {
                UnityEngine.Object.DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }

        // 左上 stacks the toggles down from the top-left.
        if (labObjCurve.strShowWhere == "左上")
        {
            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                GameObject gmeToggle = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gmeToggle.SetActive(true);
                gmeToggle.name = "Curve_Toggle_" + labObjCurve.curves[i].strShowName;
                gmeToggle.transform.SetParent(gmeToggleIsShow.transform.parent);
                gmeToggle.transform.localScale = gmeToggleIsShow.transform.localScale;
                // Rows are 15 units apart starting at -10, so the third curve (i = 2) sits at y =
                // -40.
                gmeToggle.GetComponent<RectTransform>().anchoredPosition = new Vector2(4f, -10 - 15 * i);
                Text textLabel = Lab3D.GetChildGameObjectByName(gmeToggle, "Label").GetComponent<Text>();
                textLabel.text = labObjCurve.curves[i].strShowName;
                textLabel.color = labObjCurve.curves[i].colFront;
                gmeToggle.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
            }
        }
        else if (labObjCurve.strShowWhere == "右上")
        {
            // For the right-hand layouts, the widest label is measured first so that all toggles
            // can share one left edge.
            float fCurveNameMaxPreferWidth = 0f;
            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                GameObject gmeToggle = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gmeToggle.SetActive(true);
                gmeToggle.name = "Curve_Toggle_" + labObjCurve.curves[i].strShowName;
                gmeToggle.transform.SetParent(gmeToggleIsShow.transform.parent);
                gmeToggle.transform.localScale = gmeToggleIsShow.transform.localScale;
                gmeToggle.GetComponent<RectTransform>().anchoredPosition = new Vector2(4f, 0f);
                Text textLabel = Lab3D.GetChildGameObjectByName(gmeToggle, "Label").GetComponent<Text>();
                textLabel.text = labObjCurve.curves[i].strShowName;
                textLabel.color = labObjCurve.curves[i].colFront;
                gmeToggle.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
                // The widest preferredWidth over all labels sets the common offset.
                float fPreferWidth = textLabel.preferredWidth;
                if (fPreferWidth > fCurveNameMaxPreferWidth)
                    fCurveNameMaxPreferWidth = fPreferWidth;
            }
            int count = 0;
            for (int i = 0; i < gmePanelBody.transform.childCount; i++)
            {
                Transform trToggle = gmePanelBody.transform.GetChild(i);
                if (trToggle.gameObject.name.StartsWith("Curve_Toggle_"))
                {
                    // A widest label of 100 gives 100 * 0.6 * 1.2 = 72, so the toggles sit at x =
                    // oldWidth - 92. This pass walks gmePanelBody's children, so it finds only
                    // toggles parented there.
                    trToggle.GetComponent<RectTransform>().anchoredPosition = new Vector2(oldWidth - fCurveNameMaxPreferWidth * 0.6f * 1.2f - 20f, -10 - 15 * count);
                    // In this layout, child 1 of each toggle is shrunk to 0.6 and given font size
                    // 28, matching the 0.6 factor used in the offset.
                    trToggle.GetChild(1).localScale = new Vector3(0.6f, 0.6f, 0.6f);
                    trToggle.GetChild(1).GetComponent<Text>().fontSize = 28;
                    count++;
                }
            }
        }
        else if (labObjCurve.strShowWhere == "左下")
        {
            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                GameObject gmeToggle = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gmeToggle.SetActive(true);
                gmeToggle.name = "Curve_Toggle_" + labObjCurve.curves[i].strShowName;
                gmeToggle.transform.SetParent(gmeToggleIsShow.transform.parent);
                gmeToggle.transform.localScale = gmeToggleIsShow.transform.localScale;
                // 左下 stacks upward from the bottom. The first toggle is at -oldHeight + 10, and
                // each following one is 15 higher.
                gmeToggle.GetComponent<RectTransform>().anchoredPosition = new Vector2(4f, -oldHeight + 10f + 15 * i);
                Text textLabel = Lab3D.GetChildGameObjectByName(gmeToggle, "Label").GetComponent<Text>();
                textLabel.text = labObjCurve.curves[i].strShowName;
                textLabel.color = labObjCurve.curves[i].colFront;
                gmeToggle.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
            }
        }
        else if (labObjCurve.strShowWhere == "右下")
        {
            float fCurveNameMaxPreferWidth = 0f;
            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                GameObject gmeToggle = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gmeToggle.SetActive(true);
                gmeToggle.name = "Curve_Toggle_" + labObjCurve.curves[i].strShowName;
                gmeToggle.transform.SetParent(gmeToggleIsShow.transform.parent);
                gmeToggle.transform.localScale = gmeToggleIsShow.transform.localScale;
                gmeToggle.GetComponent<RectTransform>().anchoredPosition = new Vector2(4f, 0f);
                Text textLabel = Lab3D.GetChildGameObjectByName(gmeToggle, "Label").GetComponent<Text>();
                textLabel.text = labObjCurve.curves[i].strShowName;
                textLabel.color = labObjCurve.curves[i].colFront;
                gmeToggle.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
                float fPreferWidth = textLabel.preferredWidth;
                if (fPreferWidth > fCurveNameMaxPreferWidth)
                    fCurveNameMaxPreferWidth = fPreferWidth;
            }
            int count = 0;
            for (int i = 0; i < gmePanelBody.transform.childCount; i++)
            {
                Transform trToggle = gmePanelBody.transform.GetChild(i);
                if (trToggle.gameObject.name.StartsWith("Curve_Toggle_"))
                {
                    // 右下 uses the same width offset with 18 instead of 20 and stacks upward from
                    // the bottom, but leaves the label scale and font unchanged.
                    trToggle.GetComponent<RectTransform>().anchoredPosition = new Vector2(oldWidth - fCurveNameMaxPreferWidth * 0.6f * 1.2f - 18f, -oldHeight + 10f + 15 * count);
                    count++;
                }
            }
        }
    }

    /// <summary>
    /// Recolours the axes and scale handles, then rebuilds grid lines, sub-grid lines, tick dots
    /// and number labels for each whole scale step that falls inside the panel.
    /// </summary>
    private void ReFreshGrid()
    {
        float fPanelWidth, fPanelHeight;
        int i, j, index1;
        bool isFirst;
        // Both grid colours are the curve panel's colFront at reduced alpha: 0.25 for main lines
        // and 0.125 for sub-lines.
        Color colGrid = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.25f);
        Color colSubGrid = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);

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
        // The scale handles sit one pixel step from the centre along each axis. Dragging them
        // drives OnScalePixelXPanelDrag and OnScalePixelYPanelDrag.
        gmePixelScaleX.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX + labObjCurve.fScalePixelX, centerY);
        gmePixelScaleY.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX, centerY + labObjCurve.fScalePixelY);

        // These deletes search gmePanelX and gmePanelY. They therefore find the clones made below
        // only while the templates' parents are those two panels.
        for (j = 0; j < gmePanelX.transform.childCount; j++)
        {
            if (gmePanelX.transform.GetChild(j).gameObject.name.StartsWith("Curve_XLine_0_")
                || gmePanelX.transform.GetChild(j).gameObject.name.StartsWith("Curve_Dot_0_"))
            {
                UnityEngine.Object.DestroyImmediate(gmePanelX.transform.GetChild(j).gameObject);
                j--;
            }
        }
        for (j = 0; j < gmePanelY.transform.childCount; j++)
        {
            if (gmePanelY.transform.GetChild(j).gameObject.name.StartsWith("Curve_YNum_0_"))
            {
                UnityEngine.Object.DestroyImmediate(gmePanelY.transform.GetChild(j).gameObject);
                j--;
            }
        }
        for (j = 0; j < gmePanelY.transform.childCount; j++)
        {
            if (gmePanelY.transform.GetChild(j).gameObject.name.StartsWith("Curve_YLine_0_")
                || gmePanelY.transform.GetChild(j).gameObject.name.StartsWith("Curve_YDot_0_"))
            {
                UnityEngine.Object.DestroyImmediate(gmePanelY.transform.GetChild(j).gameObject);
                j--;
            }
        }
        for (j = 0; j < gmePanelX.transform.childCount; j++)
        {
            if (gmePanelX.transform.GetChild(j).gameObject.name.StartsWith("Curve_XNum_0_"))
            {
                UnityEngine.Object.DestroyImmediate(gmePanelX.transform.GetChild(j).gameObject);
                j--;
            }
        }

        // The cached body size is used here, not a fresh read, so Update must refresh
        // oldWidth/oldHeight before calling this.
        fPanelWidth = oldWidth;
        fPanelHeight = oldHeight;

        isFirst = true;
        // The range of steps covers the visible height. With height 200, centerY 0 and
        // fScalePixelY 50, i starts at (int)(-100 / 50) = -2 and runs while 100 + 50i <= 200,
        // giving i = -2 to 2.
        for (i = (int)((-centerY - fPanelHeight / 2f) / labObjCurve.fScalePixelY); fPanelHeight / 2f + centerY + labObjCurve.fScalePixelY * i <= fPanelHeight; i++)
        {
            // Only the first step also gets the nine sub-lines below it, so the sub-grid reaches
            // the lowest visible band.
            if (isFirst == true)
            {
                isFirst = false;
                if (labObjCurve.isShowSubGrid == true)
                {
                    for (j = 1; j <= 9; j++)
                    {
                        GameObject gmePanelSub = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        gmePanelSub.name = "Curve_XLine_0_" + i;
                        gmePanelSub.SetActive(true);
                        gmePanelSub.transform.SetParent(gmePanelXSub.transform.parent);
                        gmePanelSub.transform.localScale = new Vector3(1f, 0.3f, 1f);
                        gmePanelSub.GetComponent<Image>().color = colSubGrid;
                        // Sub-lines are spaced at a tenth of a step. With a step of 50, they lie
                        // 5, 10, ... 45 units below the first main line.
                        gmePanelSub.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, labObjCurve.fScalePixelY * i - labObjCurve.fScalePixelY / 10f * j);
                        gmePanelSub.GetComponent<RectTransform>().sizeDelta = new Vector2(fPanelWidth, 1f);
                    }
                }
            }
            // Step 0 is the axis itself and needs no grid line or tick dot.
            if (i != 0)
            {
                if (labObjCurve.isShowGrid == true)
                {
                    GameObject gmePanelGrid = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                    gmePanelGrid.name = "Curve_XLine_0_" + i;
                    gmePanelGrid.SetActive(true);
                    gmePanelGrid.transform.SetParent(gmePanelXSub.transform.parent);
                    gmePanelGrid.transform.localScale = new Vector3(1f, 1f, 1f);
                    gmePanelGrid.GetComponent<Image>().color = colGrid;
                    gmePanelGrid.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, labObjCurve.fScalePixelY * i);
                    gmePanelGrid.GetComponent<RectTransform>().sizeDelta = new Vector2(fPanelWidth, 1f);
                }
                else if (i != 1)
                {
                    // Without the grid, a tick dot marks each step. Step 1 gets none, because that
                    // is the step where gmePixelScaleY sits.
                    GameObject gmePanelDot = Instantiate(gmePanelXSubDot, Vector3.zero, gmePanelXSub.transform.rotation);
                    gmePanelDot.name = "Curve_Dot_0_" + i;
                    gmePanelDot.SetActive(true);
                    gmePanelDot.transform.SetParent(gmePanelXSub.transform.parent);
                    gmePanelDot.transform.localScale = new Vector3(1f, 1f, 1f);
                    gmePanelDot.GetComponent<Image>().color = labObjCurve.colFront;
                    gmePanelDot.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX + 1f, labObjCurve.fScalePixelY * i);
                }
            }
            // Sub-lines above a step are drawn at every step when the grid is on. With the grid
            // off, they are drawn only above the axis step.
            if ((i == 0 || labObjCurve.isShowGrid == true) && labObjCurve.isShowSubGrid == true)
            {
                for (j = 1; j <= 9; j++)
                {
                    GameObject gmePanelSub = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                    gmePanelSub.name = "Curve_XLine_0_" + i;
                    gmePanelSub.SetActive(true);
                    gmePanelSub.transform.SetParent(gmePanelXSub.transform.parent);
                    gmePanelSub.transform.localScale = new Vector3(1f, 0.3f, 1f);
                    gmePanelSub.GetComponent<Image>().color = colSubGrid;
                    gmePanelSub.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, labObjCurve.fScalePixelY * i + labObjCurve.fScalePixelY / 10f * j);
                    gmePanelSub.GetComponent<RectTransform>().sizeDelta = new Vector2(fPanelWidth, 1f);
                }
            }

            // Every step, including 0, gets a Y number label.
            GameObject gmeYNumber = Instantiate(textYNumber.gameObject, Vector3.zero, gmePanelXSub.transform.rotation);
            gmeYNumber.SetActive(true);
            gmeYNumber.name = "Curve_YNum_0_" + i;
            gmeYNumber.transform.SetParent(textYNumber.transform.parent);
            gmeYNumber.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
            gmeYNumber.GetComponent<RectTransform>().anchoredPosition = new Vector2(-4f, -fPanelHeight / 2f - 9f + centerY + labObjCurve.fScalePixelY * i);
            gmeYNumber.GetComponent<Text>().color = labObjCurve.colFront;
            // The label shows step times fScaleY. With fScaleY 0.5, step 2 reads 1.
            gmeYNumber.GetComponent<Text>().text = (i * labObjCurve.fScaleY).ToString();
        }

        isFirst = true;
        // Same range rule for X. With width 300, centerX 20 and fScalePixelX 60, index1 starts at
        // (int)(-2.83) = -2 and runs while 170 + 60 * index1 <= 300, giving -2 to 2.
        for (index1 = (int)((-centerX - fPanelWidth / 2f) / labObjCurve.fScalePixelX); fPanelWidth / 2f + centerX + labObjCurve.fScalePixelX * index1 <= fPanelWidth; index1++)
        {
            if (isFirst == true)
            {
                isFirst = false;
                if (labObjCurve.isShowSubGrid == true)
                {
                    for (j = 1; j <= 9; j++)
                    {
                        GameObject gmePanelSub = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                        gmePanelSub.name = "Curve_YLine_0_" + index1;
                        gmePanelSub.SetActive(true);
                        gmePanelSub.transform.SetParent(gmePanelYSub.transform.parent);
                        gmePanelSub.transform.localScale = new Vector3(0.3f, 1f, 1f);
                        gmePanelSub.GetComponent<Image>().color = colSubGrid;
                        gmePanelSub.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * index1 - labObjCurve.fScalePixelX / 10f * j, 0f);
                        gmePanelSub.GetComponent<RectTransform>().sizeDelta = new Vector2(1f, fPanelHeight);
                    }
                }
            }
            if (index1 != 0)
            {
                if (labObjCurve.isShowGrid == true)
                {
                    GameObject gmePanelGrid = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                    gmePanelGrid.name = "Curve_YLine_0_" + index1;
                    gmePanelGrid.SetActive(true);
                    gmePanelGrid.transform.SetParent(gmePanelYSub.transform.parent);
                    gmePanelGrid.transform.localScale = new Vector3(1f, 1f, 1f);
                    gmePanelGrid.GetComponent<Image>().color = colGrid;
                    gmePanelGrid.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * index1, 0f);
                    gmePanelGrid.GetComponent<RectTransform>().sizeDelta = new Vector2(1f, fPanelHeight);
                }
                else if (index1 != 1)
                {
                    GameObject gmePanelDot = Instantiate(gmePanelYSubDot, Vector3.zero, gmePanelYSub.transform.rotation);
                    gmePanelDot.name = "Curve_YDot_0_" + index1;
                    gmePanelDot.SetActive(true);
                    gmePanelDot.transform.SetParent(gmePanelYSub.transform.parent);
                    gmePanelDot.transform.localScale = new Vector3(1f, 1f, 1f);
                    gmePanelDot.GetComponent<Image>().color = labObjCurve.colFront;
                    gmePanelDot.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * index1, centerY + 1f);
                }
            }
            if ((index1 == 0 || labObjCurve.isShowGrid == true) && labObjCurve.isShowSubGrid == true)
            {
                for (j = 1; j <= 9; j++)
                {
                    GameObject gmePanelSub = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                    gmePanelSub.name = "Curve_YLine_0_" + index1;
                    gmePanelSub.SetActive(true);
                    gmePanelSub.transform.SetParent(gmePanelYSub.transform.parent);
                    gmePanelSub.transform.localScale = new Vector3(0.3f, 1f, 1f);
                    gmePanelSub.GetComponent<Image>().color = colSubGrid;
                    gmePanelSub.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * index1 + labObjCurve.fScalePixelX / 10f * j, 0f);
                    gmePanelSub.GetComponent<RectTransform>().sizeDelta = new Vector2(1f, fPanelHeight);
                }
            }

            // Step 0 gets no X label, so the origin shows only the Y axis's 0.
            if (index1 != 0)
            {
                GameObject gmeXNumber = Instantiate(textXNumber.gameObject, Vector3.zero, gmePanelYSub.transform.rotation);
                gmeXNumber.SetActive(true);
                gmeXNumber.name = "Curve_XNum_0_" + index1;
                gmeXNumber.transform.SetParent(textXNumber.transform.parent);
                gmeXNumber.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                gmeXNumber.GetComponent<RectTransform>().anchoredPosition = new Vector2(-fPanelWidth / 2f + centerX + labObjCurve.fScalePixelX * index1, -4f);
                gmeXNumber.GetComponent<Text>().color = labObjCurve.colFront;
                gmeXNumber.GetComponent<Text>().text = (index1 * labObjCurve.fScaleX).ToString();
            }
        }
    }
    /// <summary>
    /// Unregisters the record that Awake added, so Lab3D.labObjs no longer holds this panel's
    /// curves.
    /// </summary>
    private void OnDestroy()
    {
        Lab3D.labObjs.Remove(labObjCurve);
    }

    /// <summary>
    /// From stopped (0), it clears all 绘图仪 samples and starts a new recording. From paused (2), it
    /// resumes. While already recording (1), it does nothing.
    /// </summary>
    public void OnButtonRecordClick()
    {
        if (labObjCurve.iRecordState == 1)
        {
            return;
        }
        // While recording or paused, Setting and Record are disabled, and Pause and Stop are
        // enabled.
        gmeButtonSetting.GetComponent<UnityEngine.UI.Button>().interactable = false;
        gmeButtonRecord.GetComponent<UnityEngine.UI.Button>().interactable = false;
        gmeButtonPause.GetComponent<UnityEngine.UI.Button>().interactable = true;
        gmeButtonStop.GetComponent<UnityEngine.UI.Button>().interactable = true;
        // Only 绘图仪 data is cleared. 表格 curves keep their points.
        if (labObjCurve.iRecordState == 0)
        {
            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                if (labObjCurve.curves[i].strDataSourceType == "绘图仪")
                {
                    labObjCurve.curves[i].curveDatas.Clear();
                }
            }
            ReFreshCurveBL();
            labObjCurve.iRecordState = 1;
            // The record clock starts at zero from this moment.
            fStartRecordTime = Time.time;
            fRecordTime = Time.time - fStartRecordTime;
        }
        else if (labObjCurve.iRecordState == 2)
        {
            // The pause length is added to fStartRecordTime, so the paused span is left out of the
            // elapsed time measured against it.
            float fOffsetTime;
            labObjCurve.iRecordState = 1;
            fOffsetTime = Time.time - fPauseRecordTime;
            fStartRecordTime += fOffsetTime;
        }
    }

    /// <summary>
    /// Toggles between recording (1) and paused (2). The button text becomes 继续 while paused and 暂停
    /// again on resume. From state 0, only the button states change.
    /// </summary>
    public void OnButtonPauseClick()
    {
        gmeButtonRecord.GetComponent<UnityEngine.UI.Button>().interactable = false;
        gmeButtonPause.GetComponent<UnityEngine.UI.Button>().interactable = true;
        gmeButtonStop.GetComponent<UnityEngine.UI.Button>().interactable = true;
        if (labObjCurve.iRecordState == 1)
        {
            textButtonPause.text = "继续";
            labObjCurve.iRecordState = 2;

            // The pause start time is kept so that resuming can add the pause length to
            // fStartRecordTime.
            fPauseRecordTime = Time.time;
        }
        else if (labObjCurve.iRecordState == 2)
        {
            // Starting at 10, pausing at 15 and resuming at 20 moves the start to 15, so the
            // elapsed time resumes at 5.
            float fOffsetTime;
            textButtonPause.text = "暂停";
            labObjCurve.iRecordState = 1;
            fOffsetTime = Time.time - fPauseRecordTime;
            fStartRecordTime += fOffsetTime;
        }
    }

    /// <summary>
    /// Re-enables Setting and Record and disables Pause and Stop. The recorded samples stay until
    /// the next Record from stopped clears them.
    /// </summary>
    public void OnButtonStopClick()
    {
        gmeButtonSetting.GetComponent<UnityEngine.UI.Button>().interactable = true;
        gmeButtonRecord.GetComponent<UnityEngine.UI.Button>().interactable = true;
        gmeButtonPause.GetComponent<UnityEngine.UI.Button>().interactable = false;
        gmeButtonStop.GetComponent<UnityEngine.UI.Button>().interactable = false;
        // State 0 makes the next Record click start a fresh recording instead of resuming.
        if (labObjCurve.iRecordState == 1 || labObjCurve.iRecordState == 2)
        {
            labObjCurve.iRecordState = 0;
        }
    }

    /// <summary>
    /// Deletes the drawn 绘图仪 dots and lines, then empties every curve's data, 表格 curves included.
    /// Table dots stay on screen until ReFreshCurveTable runs again.
    /// </summary>
    public void OnButtonClearClick()
    {
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("Curve_Point_0_"))
            {
                UnityEngine.Object.DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("Curve_Line_0_"))
            {
                UnityEngine.Object.DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }
        // Samples are cleared after the drawn objects, so a later ReFreshCurveBL has nothing to
        // redraw.
        for (int i = 0; i < labObjCurve.curves.Count; i++)
        {
            labObjCurve.curves[i].curveDatas.Clear();
        }
    }

    /// <summary>
    /// Opens the curve setting popup under Panel_Pop and gives it this panel's record and game
    /// object.
    /// </summary>
    public void OnButtonSettingClick()
    {
        GameObject gmePanelPop = GameObject.Find("Panel_Pop");
        // At most one popup exists. The check looks for the name the new popup is given below, not
        // the prefab's name.
        if (Lab3D.GetChildGameObjectStartsWith(gmePanelPop, "Panel_PopCurveObjectControl") == null)
        {
            GameObject gmePanelCurveObjectSetting = Instantiate(Resources.Load("Prefab/Panel_PopCurveObjectSetting"), Vector3.zero, Quaternion.identity) as GameObject;
            gmePanelCurveObjectSetting.name = "Panel_PopCurveObjectControl";
            gmePanelCurveObjectSetting.transform.SetParent(gmePanelPop.transform);
            // Dividing the base scale by the current form scale keeps the popup at a constant
            // on-screen size as the form scale changes.
            gmePanelCurveObjectSetting.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
            gmePanelCurveObjectSetting.transform.position = new Vector3(Screen.width / 2, Screen.height / 2, 0f);
            // The popup receives the same LabObjectCurve instance, not a copy, so it works on this
            // panel's own record.
            gmePanelCurveObjectSetting.GetComponent<_PanelCurveObjectSetting_S>().labObjCurve = labObjCurve;
            gmePanelCurveObjectSetting.GetComponent<_PanelCurveObjectSetting_S>().gmePanelCurveObject = gameObject;
        }
    }

    /// <summary>
    /// Rebuilds every layer in order: grid, toggle list, table curves, then recorded curves. Start
    /// calls it once the panel size is cached.
    /// </summary>
    public void OnButtonRefreshClick()
    {
        ReFreshGrid();
        ReFreshCurveList();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }
}
