/*
 * Draws a live 2D chart on a UI panel: a grid that can be panned and zoomed, numbered axes, a
 * visibility toggle for each curve, dots and straight lines from table data, and polylines sampled
 * from lab values while recording. Awake creates a LabObjectCurve and adds it to Lab3D.labObjs,
 * and OnDestroy removes it; that object holds the scales, centre, colours, curves and samples that
 * the refresh methods and the settings panel share. Every drawn element is a clone of a template
 * object, found again only by its name prefix, so each ReFresh method first destroys its own
 * prefix and then rebuilds from data. Update samples while iRecordState is 1, adds one segment per
 * sample, and does a full rebuild after a resize or a toggle change; the drag handlers move the
 * origin or stretch the pixels per grid cell. The record, pause and stop buttons move iRecordState
 * between 0 (stopped), 1 (recording) and 2 (paused).
 */
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine.UI;

public class phy_gao_009_PanelCurveObject_S : MonoBehaviour {
    /// <summary>
    /// The references below are either fixed parts of the panel or templates that the refresh
    /// methods clone with Instantiate (gmePanelXSub, gmePanelYSub, the SubDot objects,
    /// gmeToggleIsShow, gmePanelBaseLine, gmePanelBaseDot, textXNumber, textYNumber).
    /// </summary>
    public GameObject gmePanelBody;
    public GameObject gmePanelX;
    public GameObject gmePanelY;
    public GameObject gmePanelXCross;
    public GameObject gmePanelYCross;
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
    public GameObject gmePanelBaseLine;
    public GameObject gmePanelBaseDot;
    public GameObject gmeButtonRecord;
    public GameObject gmeButtonPause;
    public Text textButtonPause;
    public GameObject gmeButtonStop;
    public GameObject gmeButtonSetting;

    /// <summary>
    /// Origin of the chart in gmePanelBody's anchored coordinates; the out tests below take
    /// ±width/2 and ±height/2 as the body's edges, and data (0,0) is drawn at (centerX, centerY).
    /// </summary>
    public float centerX;
    public float centerY;
    /// <summary>
    /// Drag bookkeeping in panel units (screen pixels divided by lossyScale): during an origin drag
    /// it is the offset from the cursor to the origin, during a scale drag it is the cursor
    /// position at press.
    /// </summary>
    public float relativeX;
    public float relativeY;
    /// <summary>
    /// Pixels per cell captured at press, so a scale drag adds the total cursor travel to a fixed
    /// value instead of piling up per-frame deltas.
    /// </summary>
    float fOldScalePixelX;
    float fOldScalePixelY;
    /// <summary>
    /// Body size last seen; Update compares it each frame to detect a resize, and ReFreshGrid and
    /// ReFreshCurveList lay out with it rather than reading the rect again.
    /// </summary>
    float oldWidth;
    float oldHeight;

    public LabObjectCurve labObjCurve;

    /// <summary>
    /// Minimum gap in seconds between two samples; Update compares it with
    /// Time.realtimeSinceStartup, so sampling follows real time rather than scaled game time.
    /// </summary>
    float fStepTimeForRecord;
    /// <summary>
    /// Real time of the previous sample.
    /// </summary>
    float fOldTime;
    float fRecordTime;     // 记录时间
    /// <summary>
    /// Reference from which elapsed recording time is measured; each resume moves it later by the
    /// paused duration, so the pause leaves no gap in the recorded times.
    /// </summary>
    float fStartRecordTime;
    /// <summary>
    /// Time.time at which the current pause began.
    /// </summary>
    float fPauseRecordTime;
    /// <summary>
    /// Set by the toggle callback and cleared by Update after it has run the full rebuild.
    /// </summary>
    bool isToggleChanged;

    bool isDraging;

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Awake(){
    // Runs before Start, so the LabObjectCurve exists and is listed in Lab3D.labObjs as soon as
    // the panel is created; size and position come from this panel's own RectTransform, not from
    // the body.
    name = "phy_gao_009_PanelCurveObject_S";
    labObjCurve = new LabObjectCurve();
    labObjCurve.gmeObj = gameObject;
    labObjCurve.name = gameObject.name;
    labObjCurve.fWidth = gameObject.GetComponent<RectTransform>().rect.width;
    labObjCurve.fHeight = gameObject.GetComponent<RectTransform>().rect.height;
    // This registration is undone in OnDestroy.
    Lab3D.labObjs.Add(labObjCurve);
    labObjCurve.anchoredPosition = gameObject.GetComponent<RectTransform>().anchoredPosition;
    }

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Start () {
        // The centre, position and name are read back from labObjCurve, so any values written into
        // it after Awake are applied here.
        centerX = labObjCurve.fCenterX;
        centerY = labObjCurve.fCenterY;
        gameObject.GetComponent<RectTransform>().anchoredPosition = labObjCurve.anchoredPosition;
        labObjCurve.gmeObj.name = labObjCurve.name;
        // Recording always begins stopped; the body size is cached before the first refresh
        // because the grid and toggle layouts read oldWidth and oldHeight.
        labObjCurve.iRecordState = 0;
        oldWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
        oldHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;
        OnButtonRefreshClick();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	void Update () {
        // Copies the panel position into labObjCurve every frame, so the shared object follows
        // moves made to the panel.
        labObjCurve.anchoredPosition = gameObject.GetComponent<RectTransform>().anchoredPosition;
        // Puts the X axis at the origin's height and the Y axis at the origin's x, keeping their
        // other coordinate; this is how an origin drag moves the axes.
        gmePanelX.GetComponent<RectTransform>().anchoredPosition = new Vector2(gmePanelX.GetComponent<RectTransform>().anchoredPosition.x, centerY);
        gmePanelY.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX, gmePanelY.GetComponent<RectTransform>().anchoredPosition.y);

        // Samples are taken only in state 1; in state 2 (paused) or 0 (stopped), existing samples
        // and drawings stay as they are.
        if (labObjCurve.iRecordState == 1) {
            // At most one sample per fStepTimeForRecord of real time, counted from the previous
            // sample.
            if (Time.realtimeSinceStartup - fOldTime > fStepTimeForRecord) {
                fOldTime = Time.realtimeSinceStartup;
                // Elapsed recording time is Lab3D.fTimeUpdate minus the start reference that
                // record and resume maintain; it is used for the time axis and for fTime.
                fRecordTime = Lab3D.fTimeUpdate - fStartRecordTime;
                for (int i = 0; i < labObjCurve.curves.Count; i++) {
                    // Only curves fed by "PosW" are sampled; curves of other source types keep
                    // whatever data they already have.
                    if (labObjCurve.curves[i].strDataSourceType == "PosW") {
                        LabObjectCurve.Curve.CurveData curveData = new LabObjectCurve.Curve.CurveData();
                        // An axis named "Z" plots elapsed recording time instead of a lab value,
                        // so a curve with strNameX "Z" is drawn against time.
                        if (labObjCurve.curves[i].strNameX == "Z") {
                            curveData.fDataX = fRecordTime;
                        } else {
                            // A name that NameToIndex cannot resolve records 0 on that axis, and so
                            // does a resolved value that is not numeric text.
                            int iX = LabProgram.NameToIndex(labObjCurve.curves[i].strNameX);
                            if (iX != -1)
                                float.TryParse(LabProgram.BLs[iX].strValue, out curveData.fDataX);
                            else
                                curveData.fDataX = 0;
                        }
                        if (labObjCurve.curves[i].strNameY == "Z") {
                            curveData.fDataY = fRecordTime;
                        } else {
                            int iY = LabProgram.NameToIndex(labObjCurve.curves[i].strNameY);
                            if (iY != -1)
                                float.TryParse(LabProgram.BLs[iY].strValue, out curveData.fDataY);
                            else
                                curveData.fDataY = 0;
                        }
                        curveData.fTime = fRecordTime;
                        // The sample is stored before drawing, so the count below already includes
                        // it, and ReFreshCurveBL can later redraw the whole list.
                        labObjCurve.curves[i].curveDatas.Add(curveData);

                        int iCount = labObjCurve.curves[i].curveDatas.Count;
                        // The first sample has no predecessor, so it gets at most a dot; a line
                        // needs two points.
                        if (iCount == 1) {
                            // 创建第一个点
                            float posX, posY;
                            // Data to body pixels: value × pixels per cell ÷ data units per cell +
                            // origin. Example: fDataX 3, fScalePixelX 50, fScaleX 2 and centerX 10
                            // give 3×50/2+10 = 85.
                            posX = labObjCurve.curves[i].curveDatas[0].fDataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                            posY = labObjCurve.curves[i].curveDatas[0].fDataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                            if (labObjCurve.curves[i].strDrawType.Contains("Dot") && labObjCurve.curves[i].isShow) {
                                GameObject gmeDot = GameObject.Instantiate(gmePanelBaseDot);
                                gmeDot.SetActive(true);
                                // The "CurveBL" prefix lets ReFreshCurveBL and OnButtonClearClick
                                // find and destroy these dots; the number after it is not used for
                                // any lookup.
                                gmeDot.name = "CurveBL" + labObjCurve.curves[i].strShowName + "_" + 0;
                                gmeDot.transform.SetParent(gmePanelBody.transform);
                                gmeDot.transform.localScale = new Vector3(1, 1, 1);
                                // Dots are turned 45 degrees here and in both refresh methods, so
                                // dots drawn live and dots redrawn later look the same.
                                gmeDot.transform.Rotate(0, 0, 45);
                                gmeDot.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                                gmeDot.GetComponent<RectTransform>().anchoredPosition = new Vector2(posX, posY);
                            }
                        } else if (iCount > 1) {
                            // 连接最新的两个点
                            float posXOld, posYOld, posX, posY;
                            // Only the newest pair of samples is converted, so each sample adds
                            // one segment instead of the whole curve being redrawn.
                            posXOld = labObjCurve.curves[i].curveDatas[iCount - 2].fDataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                            posYOld = labObjCurve.curves[i].curveDatas[iCount - 2].fDataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                            posX = labObjCurve.curves[i].curveDatas[iCount - 1].fDataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                            posY = labObjCurve.curves[i].curveDatas[iCount - 1].fDataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                            float fWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
                            float fHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;
                            // A segment is dropped only when both ends lie beyond the same edge; a
                            // segment that crosses the body, or has one end inside it, is still
                            // drawn and may extend past the edge. Example: width 200, ends at x
                            // -150 and -120, both below -100, so nothing is drawn.
                            bool isOut = ((posXOld < -fWidth / 2) && (posX < -fWidth / 2))
                                || ((posXOld > fWidth / 2) && (posX > fWidth / 2))
                                || ((posYOld < -fHeight / 2) && (posY < -fHeight / 2))
                                || ((posYOld > fHeight / 2) && (posY > fHeight / 2));
                            if (!isOut) {
                                // Unlike the first sample's dot, a later dot is left out whenever
                                // its segment is out.
                                if (labObjCurve.curves[i].strDrawType.Contains("Dot") && labObjCurve.curves[i].isShow) {
                                    GameObject gmeDot = GameObject.Instantiate(gmePanelBaseDot);
                                    gmeDot.SetActive(true);
                                    gmeDot.name = "CurveBL" + labObjCurve.curves[i].strShowName + "_" + 0;
                                    gmeDot.transform.SetParent(gmePanelBody.transform);
                                    gmeDot.transform.localScale = new Vector3(1, 1, 1);
                                    gmeDot.transform.Rotate(0, 0, 45);
                                    gmeDot.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                                    gmeDot.GetComponent<RectTransform>().anchoredPosition = new Vector2(posX, posY);
                                }
                                if (labObjCurve.curves[i].strDrawType.Contains("Line") && labObjCurve.curves[i].isShow) {
                                    GameObject gmeLine = GameObject.Instantiate(gmePanelBaseLine);
                                    gmeLine.SetActive(true);
                                    gmeLine.name = "CurveBL" + labObjCurve.curves[i].strShowName + "_" + iCount;
                                    gmeLine.transform.SetParent(gmePanelBody.transform);
                                    gmeLine.transform.localScale = new Vector3(1, 1, 1);
                                    // The line template is stretched to the segment's length,
                                    // turned to its direction and centred on its midpoint; ends
                                    // (0,0) and (30,40) give length 50, midpoint (15,20), and a
                                    // thickness of 1.3 pixels.
                                    float fPosHDist = posX - posXOld;
                                    float fPosVDist = posY - posYOld;
                                    float fDist = Mathf.Sqrt(fPosHDist * fPosHDist + fPosVDist * fPosVDist);
                                    float fRad = Math3D.XYToRad(fPosHDist, fPosVDist);
                                    gmeLine.GetComponent<RectTransform>().sizeDelta = new Vector2(fDist, 1.3f);
                                    // Rotation is reset before Rotate, so the angle from
                                    // Math3D.XYToRad is absolute and not added to the rotation
                                    // copied from the template.
                                    gmeLine.transform.rotation = Quaternion.identity;
                                    gmeLine.transform.Rotate(0, 0, fRad * Mathf.Rad2Deg);
                                    gmeLine.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                                    gmeLine.GetComponent<RectTransform>().anchoredPosition = new Vector2((posX + posXOld) * 0.5f, (posY + posYOld) * 0.5f);
                                }
                            }
                        }
                    }
                }
            }
        }

        if ((oldWidth != gmePanelBody.GetComponent<RectTransform>().rect.width)
            || (oldHeight != gmePanelBody.GetComponent<RectTransform>().rect.height)) {
            // 界面大小变化后刷新
            oldWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
            oldHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;
            // The new size and the current centre are written back to labObjCurve, then all four
            // views are rebuilt, because grid extents and toggle positions depend on the size.
            labObjCurve.fWidth = gameObject.GetComponent<RectTransform>().rect.width;
            labObjCurve.fHeight = gameObject.GetComponent<RectTransform>().rect.height;
            labObjCurve.fCenterX = centerX;
            labObjCurve.fCenterY = centerY;
            ReFreshGrid();
            ReFreshCurveList();
            ReFreshCurveTable();
            ReFreshCurveBL();
            // Returning skips the toggle check for this frame; a pending isToggleChanged stays set
            // and causes one more rebuild on the next frame.
            return;
        }

        // Rebuild requested by OnIsShowToggleChanged. Running it here, not inside the toggle
        // callback, means ReFreshCurveList does not destroy the toggle whose event is still being
        // handled.
        if (isToggleChanged) {
            ReFreshGrid();
            ReFreshCurveList();
            ReFreshCurveTable();
            ReFreshCurveBL();
            isToggleChanged = false;
        }
    }

    // 面板控制
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnCoordinatePanelDown() {
        // Tells Lab3D that the mouse is on a control of this panel.
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = gameObject;

        // Stores the origin's offset from the cursor in panel units, so the drag keeps the same
        // chart point under the cursor. Example: centerX 100, mouse x 300, lossyScale 2 gives
        // relativeX = 100 - 150 = -50.
        relativeX = centerX - Input.mousePosition.x / transform.lossyScale.x;
        relativeY = centerY - Input.mousePosition.y / transform.lossyScale.y;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnCoordinatePanelDrag() {
        // Continuing the example, mouse x 340 gives centerX = 170 - 50 = 120: 40 screen pixels
        // move the origin 20 panel units. The toggle list is not rebuilt because its layout does
        // not use the centre.
        centerX = Input.mousePosition.x / transform.lossyScale.x + relativeX; ;
        centerY = Input.mousePosition.y / transform.lossyScale.y + relativeY; ;
        isDraging = true;
        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();
        // Written back so that the shared labObjCurve holds the current origin.
        labObjCurve.fCenterX = centerX;
        labObjCurve.fCenterY = centerY;
    }

    // 面板控制
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnScalePixelXPanelDown() {
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = gameObject;
        // Keeps the scale at press and the cursor x in panel units; the drag then measures from
        // these fixed values.
        fOldScalePixelX = labObjCurve.fScalePixelX;
        relativeX = Input.mousePosition.x / transform.lossyScale.x; ;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnScalePixelXPanelDrag() {
        float scaleX;
        scaleX = Input.mousePosition.x / transform.lossyScale.x;
        // Pixels per cell grow by the cursor's travel since the press, with a floor of 10.
        // Example: 50 at press, a drag 30 to the right gives 80, and a drag 60 to the left gives
        // -10, which is raised to 10. The floor keeps the divisor in ReFreshGrid positive and the
        // number of grid lines bounded.
        labObjCurve.fScalePixelX = fOldScalePixelX + (scaleX - relativeX);
        if (labObjCurve.fScalePixelX < 10)
            labObjCurve.fScalePixelX = 10;
        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }


    // 面板控制
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnScalePixelYPanelDown() {
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = gameObject;
        // Same as the X handle, on the vertical axis: moving the cursor up (greater mouse y) makes
        // rows taller.
        fOldScalePixelY = labObjCurve.fScalePixelY;
        relativeY = Input.mousePosition.y / transform.lossyScale.y; ;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnScalePixelYPanelDrag() {
        float scaleY;
        scaleY = Input.mousePosition.y / transform.lossyScale.y;
        labObjCurve.fScalePixelY = fOldScalePixelY + (scaleY - relativeY);
        if (labObjCurve.fScalePixelY < 10)
            labObjCurve.fScalePixelY = 10;
        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }

    // 面板控制
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnToggleDown() {
        // Only claims the mouse; the visibility change itself arrives through
        // OnIsShowToggleChanged.
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = gameObject;
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnIsShowToggleChanged() {
        // Matches toggles to curves by their order among gmePanelBody's children, so it relies on
        // ReFreshCurveList having created them in curve order under that parent; a toggle beyond
        // the last curve would index past the list.
        int iCurve = 0;
        foreach (Transform trans in gmePanelBody.transform) {
            if (trans.gameObject.name.StartsWith("isShowToggle")) {
                labObjCurve.curves[iCurve].isShow = trans.gameObject.GetComponent<Toggle>().isOn;
                iCurve++;
            }
        }

        // Only sets the flag; the redraw happens in Update.
        isToggleChanged = true;
    }

    // 刷新表格曲线
    [MethodImpl(MethodImplOptions.NoInlining)]
    void ReFreshCurveTable() {
        // Destroy Objects
        for (int i = 0; i < gmePanelBody.transform.childCount; i++) {
            // After DestroyImmediate the next child moves into index i, so i is stepped back to
            // check that index again; Destroy would leave the child in place until the end of the
            // frame.
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("CurveTablePoint")) {
                GameObject.DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }

        // The straight lines are removed in a second pass with the same pattern.
        for (int i = 0; i < gmePanelBody.transform.childCount; i++) {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("CurveTableLine")) {
                GameObject.DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }

        // Table points are drawn only for visible curves whose source type equals
        // Lab3D.strPosDataSource, rather than the literal "PosW" that recorded curves use.
        for (int iCurve = 0; iCurve < labObjCurve.curves.Count; iCurve++) {
            if (labObjCurve.curves[iCurve].isShow) {
                if (labObjCurve.curves[iCurve].strDataSourceType == Lab3D.strPosDataSource) {
                    // 创建数据点
                    for (int i = 0; i < labObjCurve.curves[iCurve].curveDatas.Count; i++) {
                        float posX, posY;
                        posX = labObjCurve.curves[iCurve].curveDatas[i].fDataX;
                        posY = labObjCurve.curves[iCurve].curveDatas[i].fDataY;
                        GameObject gmeDot = GameObject.Instantiate(gmePanelBaseDot);
                        // A point with a negative coordinate is still created, only hidden, so the
                        // next refresh removes it like the others.
                        if ((posX < 0) || (posY < 0))
                            gmeDot.SetActive(false);
                        else
                            gmeDot.SetActive(true);
                        posX = posX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                        posY = posY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                        gmeDot.name = "CurveTablePoint" + labObjCurve.curves[iCurve].strShowName + "_" + i;
                        gmeDot.transform.SetParent(gmePanelBody.transform);
                        gmeDot.transform.localScale = new Vector3(1, 1, 1);
                        gmeDot.transform.localRotation = Quaternion.identity;
                        gmeDot.transform.Rotate(0, 0, 45);
                        gmeDot.GetComponent<Image>().color = labObjCurve.curves[iCurve].colFront;
                        gmeDot.GetComponent<RectTransform>().anchoredPosition = new Vector2(posX, posY);
                        // Z is set to zero after placement so the dot lies in the panel's plane.
                        gmeDot.transform.localPosition = new Vector3(gmeDot.transform.localPosition.x, gmeDot.transform.localPosition.y, 0);
                    }

                    // 创建拟合直线
                    if (phy_gao_009.instance.isLineShow[iCurve]) {
                        float fX = -10000, fY = -10000;
                        GameObject gmeLine = GameObject.Instantiate(gmePanelBaseLine);
                        gmeLine.SetActive(phy_gao_009.instance.isLineShow[iCurve]);
                        gmeLine.name = "CurveTableLine" + labObjCurve.curves[iCurve].strShowName + "_";
                        gmeLine.transform.SetParent(gmePanelBody.transform);
                        gmeLine.transform.localScale = new Vector3(1, 1, 1);

                        float posRadX, posRadY;
                        // Pixel extents of this curve's largest x and F; their diagonal sets the
                        // line's length below.
                        posRadX = phy_gao_009_BiaoGeData.maxXEach[iCurve] * labObjCurve.fScalePixelX / labObjCurve.fScaleX;
                        posRadY = phy_gao_009_BiaoGeData.maxFEach[iCurve] * labObjCurve.fScalePixelY / labObjCurve.fScaleY;

                        // Uses the first good row among rows 0 to 5: fX and fY are row 6 minus
                        // that row, divided by goodData - 2. If no row is good, both stay at
                        // -10000.
                        for (int i = 0; i < 6; i++) {
                            if (phy_gao_009_BiaoGeData.mydata[iCurve][i].isGoodData) {
                                fX = (phy_gao_009_BiaoGeData.mydata[iCurve][6].x - phy_gao_009_BiaoGeData.mydata[iCurve][i].x) / (phy_gao_009_BiaoGeData.goodData[iCurve] - 2);
                                fY = (phy_gao_009_BiaoGeData.mydata[iCurve][6].F - phy_gao_009_BiaoGeData.mydata[iCurve][i].F) / (phy_gao_009_BiaoGeData.goodData[iCurve] - 2);
                                break;
                            }
                        }

                        // The slope runs through two points: A = row 6 divided by goodData - 1,
                        // and B = (fX, fY). Example: goodData 4, row 6 with x 6 and F 12, first
                        // good row with x 1 and F 2: B = (2.5, 5), A = (2, 4), slope = (4 - 5) /
                        // (2 - 2.5) = 2.
                        float fSlope = (phy_gao_009_BiaoGeData.mydata[iCurve][6].F / (phy_gao_009_BiaoGeData.goodData[iCurve] - 1) - fY) / (phy_gao_009_BiaoGeData.mydata[iCurve][6].x / (phy_gao_009_BiaoGeData.goodData[iCurve] - 1) - fX);
                        // The length is the pixel diagonal of the largest values plus 10 percent;
                        // the line is 1.3 pixels thick, like the recorded segments.
                        float fDist = Mathf.Sqrt(posRadX * posRadX + posRadY * posRadY) * 1.1f;
                        // The direction comes from a one-unit step in x and a slope-sized step in
                        // y, each converted to pixels, so unequal axis scales tilt the drawn line
                        // to match the grid.
                        float fRad = Math3D.XYToRad(1f * labObjCurve.fScalePixelX / labObjCurve.fScaleX, fSlope * labObjCurve.fScalePixelY / labObjCurve.fScaleY);
                        gmeLine.GetComponent<RectTransform>().sizeDelta = new Vector2(fDist, 1.3f);
                        gmeLine.transform.localRotation = Quaternion.identity;
                        gmeLine.transform.Rotate(0, 0, fRad * Mathf.Rad2Deg);
                        gmeLine.GetComponent<Image>().color = labObjCurve.curves[iCurve].colFront;

                        // The intercept follows from point A; in the example it is 4 - 2×2 = 0.
                        float fIntercept = phy_gao_009_BiaoGeData.mydata[iCurve][6].F / (phy_gao_009_BiaoGeData.goodData[iCurve] - 1) - fSlope * phy_gao_009_BiaoGeData.mydata[iCurve][6].x / (phy_gao_009_BiaoGeData.goodData[iCurve] - 1);
                        // The line's anchored point is put where it crosses an axis: on the Y axis
                        // at the intercept if that is not negative, otherwise on the X axis at x =
                        // -intercept / slope. Example: intercept -2 and slope 2 put it at x = 1
                        // data unit.
                        if (fIntercept >= 0)
                            gmeLine.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX, centerY + fIntercept * labObjCurve.fScalePixelY / labObjCurve.fScaleY);
                        else if (fIntercept < 0)
                            gmeLine.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX + -fIntercept / fSlope * labObjCurve.fScalePixelX / labObjCurve.fScaleX, centerY);
                        gmeLine.transform.localPosition = new Vector3(gmeLine.transform.localPosition.x, gmeLine.transform.localPosition.y, 0);
                    }
                }
            }
        }
    }

    // 更新折线
    [MethodImpl(MethodImplOptions.NoInlining)]
    void ReFreshCurveBL() {
        // Destroy Objects
        for (int i = 0; i < gmePanelBody.transform.childCount; i++) {
            // Clears every "CurveBL" object, including the dots and segments Update drew while
            // recording, so a redraw never doubles them.
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("CurveBL")) {
                GameObject.DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }

        // 创建点
        for (int iCurve = 0; iCurve < labObjCurve.curves.Count; iCurve++) {
            if (labObjCurve.curves[iCurve].isShow) {
                if (labObjCurve.curves[iCurve].strDataSourceType == "PosW") {
                    // Curves with an empty axis name are not drawn, but their samples are kept.
                    if ((labObjCurve.curves[iCurve].strNameX != "") && (labObjCurve.curves[iCurve].strNameY != "")) {
                        float posX, posY, posXOld, posYOld;
                        float fWidth, fHeight;
                        posXOld = 0;
                        posYOld = 0;
                        fWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
                        fHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;
                        // Starting "old" at the first point makes the first out test compare that
                        // point with itself; no segment is drawn for i = 0 in any case.
                        if (labObjCurve.curves[iCurve].curveDatas.Count > 0) {
                            posXOld = labObjCurve.curves[iCurve].curveDatas[0].fDataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                            posYOld = labObjCurve.curves[iCurve].curveDatas[0].fDataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                        }

                        for (int i = 0; i < labObjCurve.curves[iCurve].curveDatas.Count; i++) {
                            posX = labObjCurve.curves[iCurve].curveDatas[i].fDataX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                            posY = labObjCurve.curves[iCurve].curveDatas[i].fDataY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                            // Here every point gets a dot when the draw type contains "Dot", even
                            // outside the body; isOut only decides the segment. isShow was checked
                            // above for the whole curve.
                            if (labObjCurve.curves[iCurve].strDrawType.Contains("Dot")) {
                                GameObject gmeDot = GameObject.Instantiate(gmePanelBaseDot);
                                gmeDot.SetActive(true);
                                gmeDot.name = "CurveBL" + labObjCurve.curves[iCurve].strShowName + "_" + i;
                                gmeDot.transform.SetParent(gmePanelBody.transform);
                                gmeDot.transform.localScale = new Vector3(1, 1, 1);
                                gmeDot.transform.localRotation = Quaternion.identity;
                                gmeDot.transform.Rotate(0, 0, 45);
                                gmeDot.GetComponent<Image>().color = labObjCurve.curves[iCurve].colFront;
                                gmeDot.GetComponent<RectTransform>().anchoredPosition = new Vector2(posX, posY);
                                gmeDot.transform.localPosition = new Vector3(gmeDot.transform.localPosition.x, gmeDot.transform.localPosition.y, 0);
                            }

                            // Same out test as in Update: a segment is dropped only when both ends
                            // are beyond one edge.
                            bool isOut = ((posXOld < -fWidth / 2) && (posX < -fWidth / 2))
                                || ((posXOld > fWidth / 2) && (posX > fWidth / 2))
                                || ((posYOld < -fHeight / 2) && (posY < -fHeight / 2))
                                || ((posYOld > fHeight / 2) && (posY > fHeight / 2));

                            // 连折线
                            if (!isOut && (i > 0) && labObjCurve.curves[iCurve].strDrawType.Contains("Line")) {
                                GameObject gmeLine = GameObject.Instantiate(gmePanelBaseLine);
                                gmeLine.SetActive(true);
                                gmeLine.name = "CurveBL" + labObjCurve.curves[iCurve].strShowName + "_" + i;
                                gmeLine.transform.SetParent(gmePanelBody.transform);
                                gmeLine.transform.localScale = new Vector3(1, 1, 1);
                                float fPosHDist = posX - posXOld;
                                float fPosVDist = posY - posYOld;
                                float fDist = Mathf.Sqrt(fPosHDist * fPosHDist + fPosVDist * fPosVDist);
                                float fRad = Math3D.XYToRad(fPosHDist, fPosVDist);
                                gmeLine.transform.localRotation = Quaternion.identity;
                                gmeLine.transform.Rotate(0, 0, fRad * Mathf.Rad2Deg);
                                gmeLine.GetComponent<Image>().color = labObjCurve.curves[iCurve].colFront;
                                gmeLine.GetComponent<RectTransform>().sizeDelta = new Vector2(fDist, 1.3f);
                                gmeLine.GetComponent<RectTransform>().anchoredPosition = new Vector2((posX + posXOld) * 0.5f, (posY + posYOld) * 0.5f);
                            }

                            // The current point becomes the previous one even when its segment was
                            // dropped, so the next segment still starts from it.
                            posXOld = posX;
                            posYOld = posY;
                        }
                    }
                }
            }
        }
    }

    // 刷新表格曲线列表
    [MethodImpl(MethodImplOptions.NoInlining)]
    void ReFreshCurveList() {
        int index;
        float fMaxX;
        //Destroy Objects
        for (int i = 0; i < gmePanelBody.transform.childCount; i++) {
            // New toggles are parented to gmeToggleIsShow's parent, so that parent has to be
            // gmePanelBody for this loop and OnIsShowToggleChanged to find them.
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("isShowToggle")) {
                GameObject.DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }

        // strShowWhere picks the corner; any other value leaves no toggles after the destroy pass.
        if (labObjCurve.strShowWhere == "LeftTop") {
            for (int i = 0; i < labObjCurve.curves.Count; i++) {
                GameObject gmeo = GameObject.Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gmeo.SetActive(true);
                gmeo.name = "isShowToggle" + labObjCurve.curves[i].strShowName;
                gmeo.transform.SetParent(gmeToggleIsShow.transform.parent);
                gmeo.transform.localScale = gmeToggleIsShow.transform.localScale;
                // Rows 15 pixels apart, starting 10 below the top: y = -10, -25, -40 and so on.
                gmeo.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, -10 - 15 * i);
                Lab3D.GetChildGameObjectByName(gmeo, "Label").GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
                Lab3D.GetChildGameObjectByName(gmeo, "Label").GetComponent<Text>().color = labObjCurve.curves[i].colFront;
                gmeo.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
            }
        } else if (labObjCurve.strShowWhere == "RightTop") {
            // A right-aligned list needs the widest label first, so toggles are created at a
            // placeholder position and moved in a second pass.
            fMaxX = 0;
            for (int i = 0; i < labObjCurve.curves.Count; i++) {
                GameObject gmeo = GameObject.Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gmeo.SetActive(true);
                gmeo.name = "isShowToggle" + labObjCurve.curves[i].strShowName;
                gmeo.transform.SetParent(gmeToggleIsShow.transform.parent);
                gmeo.transform.localScale = gmeToggleIsShow.transform.localScale;
                gmeo.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, 0);
                Lab3D.GetChildGameObjectByName(gmeo, "Label").GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
                Lab3D.GetChildGameObjectByName(gmeo, "Label").GetComponent<Text>().color = labObjCurve.curves[i].colFront;
                gmeo.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
                // preferredWidth is measured before the label is scaled and resized in the second
                // pass.
                float fSSS = Lab3D.GetChildGameObjectByName(gmeo, "Label").GetComponent<Text>().preferredWidth;
                if (fSSS > fMaxX)
                    fMaxX = fSSS;
            }

            // Refresh X Limit
            index = 0;
            for (int i = 0; i < gmePanelBody.transform.childCount; i++) {
                if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("isShowToggle")) {
                    // x = oldWidth - fMaxX × 0.72 - 20; a body 400 wide with a widest label of 100
                    // gives 308. Each toggle's second child is scaled to 0.6 and given font size
                    // 28.
                    gmePanelBody.transform.GetChild(i).gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(oldWidth - fMaxX * 0.6f * 1.2f - 20, -10 - 15 * index);
                    gmePanelBody.transform.GetChild(i).gameObject.transform.GetChild(1).localScale = new Vector3(0.6f, 0.6f, 0.6f);
                    gmePanelBody.transform.GetChild(i).gameObject.transform.GetChild(1).GetComponent<Text>().fontSize = 28;
                    index++;
                }
            }
        } else if (labObjCurve.strShowWhere == "LeftBottom") {
            for (int i = 0; i < labObjCurve.curves.Count; i++) {
                GameObject gmeo = GameObject.Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gmeo.SetActive(true);
                gmeo.name = "isShowToggle" + labObjCurve.curves[i].strShowName;
                gmeo.transform.SetParent(gmeToggleIsShow.transform.parent);
                gmeo.transform.localScale = gmeToggleIsShow.transform.localScale;
                // Rows go upward from the bottom: the first curve's toggle is at y = -oldHeight +
                // 10, each further one 15 higher.
                gmeo.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, -oldHeight + 10 + 15 * i);
                Lab3D.GetChildGameObjectByName(gmeo, "Label").GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
                Lab3D.GetChildGameObjectByName(gmeo, "Label").GetComponent<Text>().color = labObjCurve.curves[i].colFront;
                gmeo.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
            }
        } else if (labObjCurve.strShowWhere == "RightBottom") {
            // Same two-pass layout as RightTop, with an 18-pixel margin, rows counted from the
            // bottom, and no rescaling of the labels.
            fMaxX = 0;
            for (int i = 0; i < labObjCurve.curves.Count; i++) {
                GameObject gmeo = GameObject.Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                gmeo.SetActive(true);
                gmeo.name = "isShowToggle" + labObjCurve.curves[i].strShowName;
                gmeo.transform.SetParent(gmeToggleIsShow.transform.parent);
                gmeo.transform.localScale = gmeToggleIsShow.transform.localScale;
                gmeo.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, 0);
                Lab3D.GetChildGameObjectByName(gmeo, "Label").GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
                Lab3D.GetChildGameObjectByName(gmeo, "Label").GetComponent<Text>().color = labObjCurve.curves[i].colFront;
                gmeo.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
                float fSSS = Lab3D.GetChildGameObjectByName(gmeo, "Label").GetComponent<Text>().preferredWidth;
                if (fSSS > fMaxX)
                    fMaxX = fSSS;
            }

            // Refresh X Limit
            index = 0;
            for (int i = 0; i < gmePanelBody.transform.childCount; i++) {
                if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("isShowToggle")) {
                    gmePanelBody.transform.GetChild(i).gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(oldWidth - fMaxX * 0.6f * 1.2f - 18, -oldHeight + 10 + 15 * index);
                    index++;
                }
            }
        }
    }

    // 刷新网格
    [MethodImpl(MethodImplOptions.NoInlining)]
    void ReFreshGrid() {
        int index;
        bool isFirst;
        float fWidth, fHeight;
        GameObject gmeo;

        // Axis parts and titles take their colour and names from labObjCurve on every refresh, so
        // changes made elsewhere appear after the next refresh.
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
        // The scale handles sit exactly one cell from the origin on each axis; dragging them
        // changes fScalePixelX or fScalePixelY.
        gmePixelScaleX.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX + labObjCurve.fScalePixelX, centerY);
        gmePixelScaleY.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX, centerY + labObjCurve.fScalePixelY);

        // Destroy Objects
        for (int i = 0; i < gmePanelX.transform.childCount; i++) {
            // Horizontal lines and X-axis numbers are named "GridX" and are looked for only under
            // gmePanelX; vertical lines and Y-axis numbers are named "GridY" and are looked for
            // under gmePanelY. The templates' parents must therefore be these axes.
            if (gmePanelX.transform.GetChild(i).gameObject.name.StartsWith("GridX")) {
                GameObject.DestroyImmediate(gmePanelX.transform.GetChild(i).gameObject);
                i--;
            }
        }

        // Destroy Objects
        for (int i = 0; i < gmePanelY.transform.childCount; i++) {
            if (gmePanelY.transform.GetChild(i).gameObject.name.StartsWith("GridY")) {
                GameObject.DestroyImmediate(gmePanelY.transform.GetChild(i).gameObject);
                i--;
            }
        }

        fWidth = oldWidth;
        fHeight = oldHeight;

        // Refresh X
        index = (int)((-centerY - fHeight / 2) / labObjCurve.fScalePixelY);
        isFirst = true;
        while (fHeight / 2 + centerY + labObjCurve.fScalePixelY * index <= fHeight) {
            // Before the first row, nine fine lines are drawn below it, a tenth of a cell apart,
            // to fill the part of a cell at the bottom; these appear whether or not isShowGrid is
            // set.
            if (isFirst) {
                isFirst = false;
                if (labObjCurve.isShowSubGrid) {
                    for (int iSub = 1; iSub <= 9; iSub++) {
                        gmeo = GameObject.Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        gmeo.name = "GridX" + index.ToString();
                        gmeo.SetActive(true);
                        gmeo.transform.SetParent(gmePanelXSub.transform.parent);
                        // A Y scale of 0.3 makes minor lines thinner; main lines keep scale 1 with
                        // alpha 0.25, minor lines use alpha 0.125.
                        gmeo.transform.localScale = new Vector3(1, 0.3f, 1);
                        gmeo.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gmeo.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * index - labObjCurve.fScalePixelY / 10 * iSub);
                        gmeo.GetComponent<RectTransform>().sizeDelta = new Vector2(fWidth, 1);
                    }
                }
            }

            // Row 0 is the X axis itself, so it gets no grid line, only the minor lines above it.
            if (index != 0) {
                // With the grid on, each main row gets a line and nine minor lines above it, up to
                // the next row.
                if (labObjCurve.isShowGrid) {
                    gmeo = GameObject.Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                    gmeo.name = "GridX" + index.ToString();
                    gmeo.SetActive(true);
                    gmeo.transform.SetParent(gmePanelXSub.transform.parent);
                    gmeo.transform.localScale = new Vector3(1, 1, 1);
                    gmeo.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.25f);
                    gmeo.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * index);
                    gmeo.GetComponent<RectTransform>().sizeDelta = new Vector2(fWidth, 1);

                    if (labObjCurve.isShowSubGrid) {
                        for (int iSub = 1; iSub <= 9; iSub++) {
                            gmeo = GameObject.Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                            gmeo.name = "GridX" + index.ToString();
                            gmeo.SetActive(true);
                            gmeo.transform.SetParent(gmePanelXSub.transform.parent);
                            gmeo.transform.localScale = new Vector3(1, 0.3f, 1);
                            gmeo.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                            gmeo.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * index + labObjCurve.fScalePixelY / 10 * iSub);
                            gmeo.GetComponent<RectTransform>().sizeDelta = new Vector2(fWidth, 1);
                        }
                    }
                } else if (index != 1) {
                    gmeo = GameObject.Instantiate(gmePanelXSubDot, Vector3.zero, gmePanelXSub.transform.rotation);
                    gmeo.name = "GridX" + index.ToString();
                    gmeo.SetActive(true);
                    gmeo.transform.SetParent(gmePanelXSub.transform.parent);
                    gmeo.transform.localScale = new Vector3(1, 1, 1);
                    gmeo.GetComponent<Image>().color = labObjCurve.colFront;
                    gmeo.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX + 1, labObjCurve.fScalePixelY * index);
                }
            } else if (labObjCurve.isShowSubGrid) {
                for (int iSub = 1; iSub <= 9; iSub++) {
                    gmeo = GameObject.Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                    gmeo.name = "GridX" + index.ToString();
                    gmeo.SetActive(true);
                    gmeo.transform.SetParent(gmePanelXSub.transform.parent);
                    gmeo.transform.localScale = new Vector3(1, 0.3f, 1);
                    gmeo.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                    gmeo.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * index + labObjCurve.fScalePixelY / 10 * iSub);
                    gmeo.GetComponent<RectTransform>().sizeDelta = new Vector2(fWidth, 1);
                }
            }

            // Every row, including 0, gets a number label of index × fScaleY; for example row -2
            // with fScaleY 0.5 reads -1.
            gmeo = GameObject.Instantiate(textYNumber.gameObject, Vector3.zero, gmePanelXSub.transform.rotation);
            gmeo.SetActive(true);
            gmeo.name = "GridY" + index.ToString();
            gmeo.transform.SetParent(textYNumber.transform.parent);
            gmeo.transform.localScale = new Vector3(0.5f, 0.5f, 1);
            gmeo.GetComponent<RectTransform>().anchoredPosition = new Vector2(-4, -fHeight / 2 - 9 + centerY + labObjCurve.fScalePixelY * index);
            gmeo.GetComponent<Text>().color = labObjCurve.colFront;
            gmeo.GetComponent<Text>().text = (index * labObjCurve.fScaleY).ToString();

            index++;
        }

        // Refresh Y
        index = (int)((-centerX - fWidth / 2) / labObjCurve.fScalePixelX);
        isFirst = true;
        while (fWidth / 2 + centerX + labObjCurve.fScalePixelX * index <= fWidth) {
            if (isFirst) {
                isFirst = false;
                if (labObjCurve.isShowSubGrid) {
                    for (int iSub = 1; iSub <= 9; iSub++) {
                        gmeo = GameObject.Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                        gmeo.name = "GridY" + index.ToString();
                        gmeo.SetActive(true);
                        gmeo.transform.SetParent(gmePanelYSub.transform.parent);
                        gmeo.transform.localScale = new Vector3(0.3f, 1, 1);
                        gmeo.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gmeo.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * index - labObjCurve.fScalePixelX / 10 * iSub, 0);
                        gmeo.GetComponent<RectTransform>().sizeDelta = new Vector2(1, fHeight);
                    }
                }
            }

            if (index != 0) {
                if (labObjCurve.isShowGrid) {
                    gmeo = GameObject.Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                    gmeo.name = "GridY" + index.ToString();
                    gmeo.SetActive(true);
                    gmeo.transform.SetParent(gmePanelYSub.transform.parent);
                    gmeo.transform.localScale = new Vector3(1, 1, 1);
                    gmeo.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.25f);
                    gmeo.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * index, 0);
                    gmeo.GetComponent<RectTransform>().sizeDelta = new Vector2(1, fHeight);

                    if (labObjCurve.isShowSubGrid) {
                        for (int iSub = 1; iSub <= 9; iSub++) {
                            gmeo = GameObject.Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                            gmeo.name = "GridY" + index.ToString();
                            gmeo.SetActive(true);
                            gmeo.transform.SetParent(gmePanelYSub.transform.parent);
                            gmeo.transform.localScale = new Vector3(0.3f, 1, 1);
                            gmeo.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                            gmeo.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * index + labObjCurve.fScalePixelX / 10 * iSub, 0);
                            gmeo.GetComponent<RectTransform>().sizeDelta = new Vector2(1, fHeight);
                        }
                    }
                } else if (index != 1) {
                    gmeo = GameObject.Instantiate(gmePanelYSubDot, Vector3.zero, gmePanelYSub.transform.rotation);
                    gmeo.name = "GridY" + index.ToString();
                    gmeo.SetActive(true);
                    gmeo.transform.SetParent(gmePanelYSub.transform.parent);
                    gmeo.transform.localScale = new Vector3(1, 1, 1);
                    gmeo.GetComponent<Image>().color = labObjCurve.colFront;
                    gmeo.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * index, centerY + 1);
                }
            } else if (labObjCurve.isShowSubGrid) {
                for (int iSub = 1; iSub <= 9; iSub++) {
                    gmeo = GameObject.Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                    gmeo.name = "GridY" + index.ToString();
                    gmeo.SetActive(true);
                    gmeo.transform.SetParent(gmePanelYSub.transform.parent);
                    gmeo.transform.localScale = new Vector3(0.3f, 1, 1);
                    gmeo.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                    gmeo.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * index + labObjCurve.fScalePixelX / 10 * iSub, 0);
                    gmeo.GetComponent<RectTransform>().sizeDelta = new Vector2(1, fHeight);
                }
            }

            // Column 0 gets no number, so the origin shows only the row label 0.
            if (index != 0) {
                gmeo = GameObject.Instantiate(textXNumber.gameObject, Vector3.zero, gmePanelYSub.transform.rotation);
                gmeo.SetActive(true);
                gmeo.name = "GridX" + index.ToString();
                gmeo.transform.SetParent(textXNumber.transform.parent);
                gmeo.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                gmeo.GetComponent<RectTransform>().anchoredPosition = new Vector2(-fWidth / 2 + centerX + labObjCurve.fScalePixelX * index, -4);
                gmeo.GetComponent<Text>().color = labObjCurve.colFront;
                gmeo.GetComponent<Text>().text = (index * labObjCurve.fScaleX).ToString();
            }

            index++;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnDestroy() {
        // Undoes the registration made in Awake, so Lab3D.labObjs does not keep the curve object
        // of a destroyed panel.
        Lab3D.labObjs.Remove(labObjCurve);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonRecordClick() {
        // While recording, a click changes nothing. Otherwise the setting button is locked, and
        // only pause and stop stay usable until stop is pressed.
        if (labObjCurve.iRecordState == 1)
            return;

        gmeButtonSetting.GetComponent<Button>().interactable = false;

        gmeButtonRecord.GetComponent<Button>().interactable = false;
        gmeButtonPause.GetComponent<Button>().interactable = true;
        gmeButtonStop.GetComponent<Button>().interactable = true;

        // A new recording from the stopped state clears only "PosW" samples and their drawings;
        // curves of other source types keep their data.
        if (labObjCurve.iRecordState == 0) {
            // 首先清除已有信息
            for (int i = 0; i < labObjCurve.curves.Count; i++) {
                if (labObjCurve.curves[i].strDataSourceType == "PosW")
                    labObjCurve.curves[i].curveDatas.Clear();
            }
            ReFreshCurveBL();

            labObjCurve.iRecordState = 1;
            // Elapsed time is measured from here, so fRecordTime starts at 0.
            fStartRecordTime = Time.time;
            fRecordTime = Time.time - fStartRecordTime;
        } else if (labObjCurve.iRecordState == 2) {
            labObjCurve.iRecordState = 1;
            float fAddTime = Time.time - fPauseRecordTime;
            fStartRecordTime += fAddTime;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonPauseClick() {
        gmeButtonRecord.GetComponent<Button>().interactable = false;
        gmeButtonPause.GetComponent<Button>().interactable = true;
        gmeButtonStop.GetComponent<Button>().interactable = true;

        // The same button switches both ways: from 1 to 2 it stores the pause moment and shows
        // "Recover"; from 2 to 1 it shifts the start by the paused time and shows "Pause".
        if (labObjCurve.iRecordState == 1) {
            textButtonPause.text = "Recover";
            labObjCurve.iRecordState = 2;
            fPauseRecordTime = Time.time;
        } else if (labObjCurve.iRecordState == 2) {
            textButtonPause.text = "Pause";
            labObjCurve.iRecordState = 1;
            float fAddTime = Time.time - fPauseRecordTime;
            fStartRecordTime += fAddTime;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonStopClick() {
        // Restores the idle button states; samples and drawings stay until the next recording or a
        // clear.
        gmeButtonSetting.GetComponent<Button>().interactable = true;

        gmeButtonRecord.GetComponent<Button>().interactable = true;
        gmeButtonPause.GetComponent<Button>().interactable = false;
        gmeButtonStop.GetComponent<Button>().interactable = false;

        // Recording and paused both end in state 0; pressing stop while already stopped only
        // resets the buttons.
        if ((labObjCurve.iRecordState == 1) || (labObjCurve.iRecordState == 2)) {
            labObjCurve.iRecordState = 0;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonClearClick() {
        // Removes table points and recorded drawings with the same destroy pattern, then empties
        // the samples of every curve, whatever its source type.
        for (int i = 0; i < gmePanelBody.transform.childCount; i++) {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("CurveTablePoint")) {
                GameObject.DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }

        for (int i = 0; i < gmePanelBody.transform.childCount; i++) {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("CurveBL")) {
                GameObject.DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }

        for (int i = 0; i < labObjCurve.curves.Count; i++)
            labObjCurve.curves[i].curveDatas.Clear();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonSettingClick() {
        // Only one settings panel can exist: if "Background" already has a child with that name
        // prefix, the click does nothing.
        GameObject gmeBkg = GameObject.Find("Background");

        if (Lab3D.GetChildGameObjectStartsWith(gmeBkg, "gmePanelCurveObjectSetting") != null)
            return;
        GameObject go2 = GameObject.Instantiate(Resources.Load("Prefab/gmePanelCurveObjectSetting") as GameObject, Vector3.zero, Quaternion.identity);
        go2.name = "gmePanelCurveObjectSetting";
        go2.transform.SetParent(gmeBkg.transform);
        // The panel is scaled by PanelFormScaleBase / PanelFormScale on every axis and centred on
        // the screen.
        go2.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
        go2.transform.position = new Vector3(Screen.width/2, Screen.height/2, 0);
        // The settings script gets the same LabObjectCurve and this panel, so its edits change the
        // shared state that this component draws from.
        go2.GetComponent<_PanelCurveObjectSetting_S>().labObjCurve = labObjCurve;
        go2.GetComponent<_PanelCurveObjectSetting_S>().gmePanelCurveObject = gameObject;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonRefreshClick() {
        // A full rebuild in the same order that Update uses after a resize or a toggle change.
        ReFreshGrid();
        ReFreshCurveList();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }
}
