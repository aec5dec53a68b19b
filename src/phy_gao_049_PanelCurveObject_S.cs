/*
 * Draws an interactive chart panel in Unity UI that plots the curves held in a LabObjectCurve
 * model, records new samples while running, and lets the user move the origin and stretch the axis
 * scales by dragging. Awake builds the model and registers it in Lab3D.labObjs, and Start restores
 * position and origin from it and redraws everything. Each redraw routine first destroys the
 * gmePanelBody, gmePanelX or gmePanelY children whose names start with its own prefixes and then
 * rebuilds them, so those name prefixes tie a routine to what it drew. Plotted data points reach
 * the screen through one mapping, value * fScalePixel / fScale + center, so centerX, centerY and
 * the two pixel scales are the shared state that the drag handlers change. The record, pause and
 * stop buttons move labObjCurve.iRecordState between 0, 1 and 2, and Update appends and draws one
 * sample per live curve while it is 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class phy_gao_049_PanelCurveObject_S : MonoBehaviour {
	/// <summary>
	/// The plotting area: its rect size drives resize detection and clipping, and data dots,
	/// segments and fitted lines are parented to it.
	/// </summary>
	public GameObject gmePanelBody;
	/// <summary>
	/// Horizontal axis; Update pins its y to centerY each frame, and ReFreshGrid clears its
	/// Handler.GridX_, Handler.GridDotX_ and Handler.NumberX_ children.
	/// </summary>
	public GameObject gmePanelX;
	/// <summary>
	/// Vertical axis; Update pins its x to centerX each frame, and ReFreshGrid clears its
	/// Handler.GridY_, Handler.GridDotY_ and Handler.NumberY_ children.
	/// </summary>
	public GameObject gmePanelY;
	public GameObject gmePanelXCross;
	public GameObject gmePanelYCross;
	/// <summary>
	/// Grid line templates: gmePanelXSub is cloned for horizontal lines and gmePanelYSub for
	/// vertical ones, with sub lines scaled to 0.3 thickness.
	/// </summary>
	public GameObject gmePanelXSub;
	public GameObject gmePanelYSub;
	/// <summary>
	/// Tick templates, cloned by ReFreshGrid only when the main grid is turned off.
	/// </summary>
	public GameObject gmePanelXSubDot;
	public GameObject gmePanelYSubDot;
	public Text textX;
	public Text textY;
	/// <summary>
	/// Number label templates; clones go under the template's parent and show j times fScaleY or
	/// fScaleX.
	/// </summary>
	public Text textXNumber;
	public Text textYNumber;
	/// <summary>
	/// Handles that ReFreshGrid places one pixel-scale step from the origin; dragging them runs the
	/// scale handlers below.
	/// </summary>
	public GameObject gmePixelScaleX;
	public GameObject gmePixelScaleY;
	/// <summary>
	/// Template for the per-curve visibility toggles; ReFreshCurveList places its clones under the
	/// template's parent with names starting "IsShowToggle_".
	/// </summary>
	public GameObject gmeToggleIsShow;
	/// <summary>
	/// Templates for segments and data dots; clones are activated, coloured with the curve's
	/// colFront and parented to gmePanelBody.
	/// </summary>
	public GameObject gmePanelBaseLine;
	public GameObject gmePanelBaseDot;
	public GameObject gmeButtonRecord, gmeButtonPause, gmeButtonStop, gmeButtonSetting;
	public Text textButtonPause;

	/// <summary>
	/// Pixel position of the data origin; since each plotted point is value * fScalePixel / fScale
	/// + center, changing these shifts the whole chart.
	/// </summary>
	public float centerX;
	public float centerY;
	/// <summary>
	/// Pixel scales captured when a scale drag starts, so a drag adds the total pointer movement to
	/// the starting value instead of compounding frame by frame.
	/// </summary>
	private float fOldScalePixelX;
	private float fOldScalePixelY;
	/// <summary>
	/// Drag bookkeeping: the coordinate press stores centre minus pointer, while the scale presses
	/// store the pointer position itself.
	/// </summary>
	public float relativeX;
	public float relativeY;
	/// <summary>
	/// Last seen body size; Update compares it each frame to detect resizing, and ReFreshGrid and
	/// ReFreshCurveList use it as the panel extent.
	/// </summary>
	private float oldWidth;
	private float oldHeight;


	/// <summary>
	/// The model shared with Lab3D.labObjs and with the settings panel; holds the curves, their
	/// data, scales, colours and record state.
	/// </summary>
	public LabObjectCurve labObjCurve;
	/// <summary>
	/// Minimum real-time gap between samples in Update; fOldTime holds the realtimeSinceStartup of
	/// the last sample.
	/// </summary>
	private float fStepTimeForRecord;
	private float fOldTime;
	/// <summary>
	/// fRecordTime stamps each sample; fStartRecordTime is pushed forward by each pause so paused
	/// spans are not counted, and fPauseRecordTime holds Time.time when the pause began.
	/// </summary>
	private float fRecordTime;
	private float fStartRecordTime;
	private float fPauseRecordTime;
	private bool isToggleChanged; //只要任何一个Toggle被修改就设为true;
	private bool isDraging;

	/// <summary>
	/// Builds the model from this object's RectTransform and registers it in Lab3D.labObjs;
	/// OnDestroy removes it, so the entry lives exactly as long as this component.
	/// </summary>
	private void Awake ()
	{
        // The model's name is copied from this name a few lines below, so it starts as
        // "PanelCurveObject_".
        name = "PanelCurveObject_";
		labObjCurve = new LabObjectCurve ();
		labObjCurve.gmeObj = gameObject;
		labObjCurve.name = gameObject.name;
		labObjCurve.fWidth = GetComponent<RectTransform>().rect.width;
		labObjCurve.fHeight = GetComponent<RectTransform>().rect.height;
		labObjCurve.anchoredPosition = GetComponent<RectTransform>().anchoredPosition;
		Lab3D.labObjs.Add (labObjCurve);
	}

	// Use this for initialization
	public void Start () {
		// Reads origin and position back from the model rather than keeping the Awake values, so
		// anything written into labObjCurve between Awake and Start takes effect here.
		oldHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;
		centerY = labObjCurve.fCenterY;
        GetComponent<RectTransform>().anchoredPosition = labObjCurve.anchoredPosition;
		centerX = labObjCurve.fCenterX;
		// iRecordState 0 is idle, 1 recording and 2 paused, as the button handlers and Update use
		// it.
		labObjCurve.iRecordState = 0;

		oldWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
		// Copies the model's name onto the object, so a name put on the model after Awake replaces
		// "PanelCurveObject_".
		labObjCurve.gmeObj.name = labObjCurve.name;

		// Full redraw of grid, toggles, stored data and live curves from the model.
		OnButtonRefreshClick ();

	}
	
	// Update is called once per frame
	void Update () {

		Rect rect;
		// Keeps the model's saved position in step with the panel's current position each frame.
		labObjCurve.anchoredPosition = GetComponent<RectTransform>().anchoredPosition;
		// The axes follow the origin: the horizontal axis sits at y = centerY and the vertical one
		// at x = centerX.
		gmePanelX.GetComponent<RectTransform>().anchoredPosition = new Vector3(gmePanelX.GetComponent<RectTransform>().anchoredPosition.x, centerY);
		gmePanelY.GetComponent<RectTransform>().anchoredPosition = new Vector3(centerX, gmePanelY.GetComponent<RectTransform>().anchoredPosition.y);

		//记录数据
		if (labObjCurve.iRecordState == 1 && Time.realtimeSinceStartup - fOldTime > fStepTimeForRecord) {
			// Sampling is throttled on real time, at most one sample each time more than
			// fStepTimeForRecord seconds have passed since the last.
			fOldTime = Time.realtimeSinceStartup;
			// Elapsed recording time measured from fStartRecordTime, which the record and pause
			// handlers shift.
			fRecordTime = Lab3D.fTimeUpdate - fStartRecordTime;
			for (int i = 0; i < labObjCurve.curves.Count; i++) {
				// Only curves with the "第one行数值" source are sampled live; curves with the "第n行数值"
				// source are drawn from stored data by ReFreshCurveTable.
				if (labObjCurve.curves[i].strDataSourceType != "第one行数值") {
					continue;
				}
				//******************************对CurveData赋值
				LabObjectCurve.Curve.CurveData curvedata = new LabObjectCurve.Curve.CurveData();
				if (labObjCurve.curves[i].strNameX == "当前时间s") {
					// An X named "当前时间s" takes phy_gao_049.instance.startTime; any other name is
					// looked up in LabProgram.BLs, and an unknown name (index -1) records 0.
					curvedata.fDataX = phy_gao_049.instance.startTime;
				}
				else {
					int BLIndex = LabProgram.NameToIndex(labObjCurve.curves[i].strNameX);
					if (BLIndex == -1) {
						curvedata.fDataX = 0f;
					}
					else {
						// A value string that is not a number records 0.
						float.TryParse(LabProgram.BLs[BLIndex].strValue, out curvedata.fDataX);
					}
				}
				// A Y named "当前时间s" takes the elapsed record time; any other Y is derived from the
				// z Euler angle of phy_gao_049.instance.rotation.
				if (labObjCurve.curves[i].strNameY == "当前时间s") {
					curvedata.fDataY = fRecordTime;
				}
				else {
					// Maps z to (z - 90) / 35 * 30, clamped to ±30: z 107.5 gives 15, z 125 gives
					// 30, z 72.5 gives -15, z 20 gives -60 clamped to -30. localEulerAngles z lies
					// in [0, 360), so z 350 falls in this branch, giving 222.9 and then 30.
					if (phy_gao_049.instance.rotation.localEulerAngles.z >= 90f) {
						curvedata.fDataY = (phy_gao_049.instance.rotation.localEulerAngles.z - 90f) / 35f * 30f;
						if (curvedata.fDataY > 30f) {
							curvedata.fDataY = 30f;
						}
					}
					else {
						curvedata.fDataY = (phy_gao_049.instance.rotation.localEulerAngles.z - 90f) / 35f * 30f;
						if (curvedata.fDataY < -30f) {
							curvedata.fDataY = -30f;
						}
					}
					// A band of ±0.01 degrees around 90 records exactly 0; without it, z 90.009
					// would record about 0.0077.
					if (phy_gao_049.instance.rotation.localEulerAngles.z > 89.99f &&
						phy_gao_049.instance.rotation.localEulerAngles.z < 90.01f) {
						curvedata.fDataY = 0f;
					}
				}
				// The sample also carries its record time in fTime, whatever the axes show.
				curvedata.fTime = fRecordTime;
				labObjCurve.curves[i].curveDatas.Add(curvedata);

				//******************************画曲线
				GameObject gme1;
				//第一个数据点
				if (labObjCurve.curves[i].curveDatas.Count == 1) {
					float fFirstX = labObjCurve.curves[i].curveDatas[0].fDataX;
					float fFirstY = labObjCurve.curves[i].curveDatas[0].fDataY;
					// Example of the mapping: with fScalePixelX 50, fScaleX 2 and centerX 10, a
					// value of 3 lands at 3 * 50 / 2 + 10 = 85 pixels.
					fFirstX = fFirstX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
					fFirstY = fFirstY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
					if (labObjCurve.curves[i].strDrawType.Contains("点") && labObjCurve.curves[i].isShow) {
						gme1 = Instantiate(gmePanelBaseDot);
						gme1.SetActive(true);
						// The "BL_" prefix lets ReFreshCurveBL and OnButtonClearClick find and
						// destroy this dot.
						gme1.name = "BL_" + labObjCurve.curves[i].strShowName + "_" + 0;
						gme1.transform.SetParent(gmePanelBody.transform);
						gme1.transform.localScale = new Vector3(1f, 1f, 1f);
						gme1.transform.localRotation = Quaternion.identity;
						// Rotation is reset first, so the dot ends up at exactly 45 degrees about
						// z.
						gme1.transform.Rotate(0, 0, 45);
						gme1.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
						gme1.GetComponent<RectTransform>().anchoredPosition = new Vector3(fFirstX, fFirstY);
						// Resets local z to 0 while keeping the x and y just placed.
						gme1.GetComponent<RectTransform>().localPosition = new Vector3(gme1.GetComponent<RectTransform>().localPosition.x,
							gme1.GetComponent<RectTransform>().localPosition.y, 0f);
					}
				}
				// From the second sample on only the newest segment is drawn: the last two points
				// are mapped and joined, adding one dot and one line per sample instead of
				// redrawing the curve.
				if (labObjCurve.curves[i].curveDatas.Count <= 1) {
					continue;
				}

				//应该1个点1个点的画
				int iCount = labObjCurve.curves[i].curveDatas.Count;
				float fPreX = labObjCurve.curves[i].curveDatas[iCount - 2].fDataX;
				float fPreY = labObjCurve.curves[i].curveDatas[iCount - 2].fDataY;
				float fX = labObjCurve.curves[i].curveDatas[iCount - 1].fDataX;
				float fY = labObjCurve.curves[i].curveDatas[iCount - 1].fDataY;
				fPreX = fPreX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
				fPreY = fPreY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
				fX = fX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
				fY = fY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
				// Clipping treats the body as spanning -width/2 to width/2 and -height/2 to
				// height/2 in the mapped coordinates.
				rect = gmePanelBody.GetComponent<RectTransform>().rect;
				float fRectWidth = rect.width;
				float fRectHeight = rect.height;

				//不在显示区的数据不画
				if (fPreX < -fRectWidth / 2f && fX < -fRectWidth / 2f) {
					continue;
				}
				if (fPreX > fRectWidth / 2f && fX > fRectWidth / 2f) {
					continue;
				}
				if (fPreY < -fRectHeight / 2f && fY < -fRectHeight / 2f) {
					continue;
				}
				if (fPreY > fRectHeight / 2f && fY > fRectHeight / 2f) {
					continue;
				}

				// Dot for the newest point only; the previous point already got its dot one sample
				// earlier.
				if (labObjCurve.curves[i].strDrawType.Contains("点") && labObjCurve.curves[i].isShow) {
					gme1 = Instantiate(gmePanelBaseDot);
					gme1.SetActive(true);
					gme1.name = "BL_" + labObjCurve.curves[i].strShowName + "_" + 0;
					gme1.transform.SetParent(gmePanelBody.transform);
					gme1.transform.localScale = new Vector3(1f, 1f, 1f);
					gme1.transform.localRotation = Quaternion.identity;
					gme1.transform.Rotate(0, 0, 45);
					gme1.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
					gme1.GetComponent<RectTransform>().anchoredPosition = new Vector3(fX, fY);
					gme1.GetComponent<RectTransform>().localPosition = new Vector3(gme1.GetComponent<RectTransform>().localPosition.x,
						gme1.GetComponent<RectTransform>().localPosition.y, 0f);
				}

				// The segment is a 1.3-pixel bar as long as the distance between the points,
				// turned to their direction and centred on their midpoint. From (0,0) to (30,40)
				// it is 50 long and centred at (15,20).
				if (labObjCurve.curves[i].strDrawType.Contains("连线") && labObjCurve.curves[i].isShow) {
					gme1 = Instantiate(gmePanelBaseLine);
					gme1.SetActive(true);
					// The "Line_" prefix, followed by the sample count, lets ReFreshCurveBL and
					// OnButtonClearClick remove the segment.
					gme1.name = "Line_" + labObjCurve.curves[i].strShowName + "_" + iCount;
					gme1.transform.SetParent(gmePanelBody.transform);
					gme1.transform.localScale = new Vector3(1f, 1f, 1f);
					float fLineWidth = fX - fPreX;
					float fLineHeight = fY - fPreY;
					float fDistance = Mathf.Sqrt(fLineWidth * fLineWidth +
						fLineHeight * fLineHeight);
					float fAngle = Math3D.XYToRad(fLineWidth, fLineHeight);
					gme1.GetComponent<RectTransform>().sizeDelta = new Vector2(fDistance, 1.3f);
					gme1.transform.localRotation = Quaternion.identity;
					// Math3D.XYToRad's result is converted with Mathf.Rad2Deg before rotating
					// about z.
					gme1.transform.Rotate(0, 0, fAngle * Mathf.Rad2Deg);
					gme1.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
					gme1.GetComponent<RectTransform>().anchoredPosition = new Vector3((fX + fPreX)
						* 0.5f, (fY + fPreY) * 0.5f);
					gme1.GetComponent<RectTransform>().localPosition = new Vector3(gme1.GetComponent<RectTransform>().localPosition.x,
						gme1.GetComponent<RectTransform>().localPosition.y, 0f);
				}
			}
		}

		//UI相关
		//调整窗体宽和高，刷新坐标系
		rect = gmePanelBody.GetComponent<RectTransform>().rect;
		// On a body resize the new size and centre are stored in the model and everything is
		// redrawn; the early return leaves isToggleChanged set, so a pending toggle change is
		// handled next frame.
		if (oldWidth != rect.width || oldHeight != rect.height) {
			oldWidth = gmePanelBody.GetComponent<RectTransform> ().rect.width;
			oldHeight = gmePanelBody.GetComponent<RectTransform> ().rect.height;
			labObjCurve.fWidth = GetComponent<RectTransform>().rect.width;
			labObjCurve.fHeight = GetComponent<RectTransform>().rect.height;
			labObjCurve.fCenterX = centerX;
			labObjCurve.fCenterY = centerY;
			ReFreshGrid ();
			ReFreshCurveList ();
			ReFreshCurveTable ();
			ReFreshCurveBL ();
			return;
		}

		//UI相关
		//IsShow
		if (isToggleChanged) {
			// A toggle change from OnIsShowToggleChanged triggers one full redraw, after which the
			// flag is cleared.
			ReFreshGrid ();
			ReFreshCurveList ();
			ReFreshCurveTable ();
			ReFreshCurveBL ();
			isToggleChanged = false;
		}

	}

	//******************************************PanelControl相关
	public void OnCoordinatePanelDown() {
		// Records the press in Lab3D and keeps the offset between the origin and the pointer so
		// the origin does not jump on the first drag.
		Lab3D.isMouseCtrlButton = true;
		Lab3D.gmePanelControlDown = gameObject;
		// Pointer positions are divided by lossyScale to turn screen pixels into the panel's own
		// units. Example: centerX 20, pointer x 200, lossyScale 2 give relativeX = 20 - 100 = -80.
		relativeX = centerX - Input.mousePosition.x / transform.lossyScale.x;
		relativeY = centerY - Input.mousePosition.y / transform.lossyScale.y;
	}

	public void OnCoordinatePanelDrag() {
		// Continuing the example, pointer x 260 gives centerX = 130 - 80 = 50: a 30-unit move for
		// 60 screen pixels.
		centerX = Input.mousePosition.x / transform.lossyScale.x + relativeX;
		centerY = Input.mousePosition.y / transform.lossyScale.y + relativeY;
		labObjCurve.fCenterX = centerX;
		labObjCurve.fCenterY = centerY;
		// The toggle list does not depend on the origin, so only the grid and both curve layers
		// are rebuilt.
		ReFreshGrid ();
		ReFreshCurveTable();
		ReFreshCurveBL();
		isDraging = true;
	}

	/// <summary>
	/// Stores the pointer x in panel units and the current fScalePixelX so the drag can measure
	/// movement from this press.
	/// </summary>
	public void OnScalePixelXPanelDown() {
		Lab3D.isMouseCtrlButton = true;
		relativeX = Input.mousePosition.x / transform.lossyScale.x;
		Lab3D.gmePanelControlDown = gameObject;
		fOldScalePixelX = labObjCurve.fScalePixelX;
	}

	public void OnScalePixelXPanelDrag(){
		float fX = Input.mousePosition.x / transform.lossyScale.x;
		// The pixel scale grows by the pointer's movement since the press. Example: start 50,
		// press at 100, pointer at 80 gives 30; pointer at 30 would give -20, raised to 10 below.
		labObjCurve.fScalePixelX = fOldScalePixelX+(fX - relativeX);
		// The floor of 10 keeps the grid spacing positive; ReFreshGrid divides by it to find the
		// first line and steps by it.
		if (labObjCurve.fScalePixelX < 10f) {
			labObjCurve.fScalePixelX = 10f;
		}
        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }

	public void OnScalePixelYPanelDown() {
		Lab3D.isMouseCtrlButton = true;
		relativeY = Input.mousePosition.y / transform.lossyScale.y;
		Lab3D.gmePanelControlDown = gameObject;
		fOldScalePixelY = labObjCurve.fScalePixelY;
	}

	public void OnScalePixelYPanelDrag(){
		float fY = Input.mousePosition.y / transform.lossyScale.y;
		// Same rule as the X scale: starting value plus pointer movement since the press, held at
		// 10 or more.
		labObjCurve.fScalePixelY = fOldScalePixelY+(fY - relativeY);
		if (labObjCurve.fScalePixelY < 10f) {
			labObjCurve.fScalePixelY = 10f;
		}
        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();
    }

	/// <summary>
	/// Only records the press in Lab3D; the new toggle value reaches the model through
	/// OnIsShowToggleChanged.
	/// </summary>
	public void OnToggleDown() {
		Lab3D.isMouseCtrlButton = true;
		Lab3D.gmePanelControlDown = gameObject;
	}

	public void OnIsShowToggleChanged() {

        // Matches toggles to curves by position: the k-th "IsShowToggle_" child of gmePanelBody
        // sets curves[k].isShow, so toggle order must follow curve order as ReFreshCurveList
        // creates them.
        int i = 0;
		foreach (Transform child in gmePanelBody.transform) {
			if (child.gameObject.name.StartsWith ("IsShowToggle_")) {
				labObjCurve.curves [i].isShow = child.gameObject.GetComponent<Toggle> ().isOn;
                i++;
			}
        }
        // The redraw is left to the next Update through this flag.
        isToggleChanged = true;
    }

    //***********************************************************
    void ReFreshCurveTable()
    {
        //清除坐标系中的列表元素
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            // DestroyImmediate detaches the child at once, so the next child moves into index i;
            // the i-- makes the loop check that index again instead of skipping it. The other
            // clearing loops use the same rewind.
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("Dot_"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("Row_"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }

        // Draws only shown curves whose source is "第n行数值", from data already in curveDatas;
        // nothing is sampled here.
        for (int i = 0; i < labObjCurve.curves.Count; i++)
        {
            if (!labObjCurve.curves[i].isShow) continue;
            if (labObjCurve.curves[i].strDataSourceType != "第n行数值") continue;

            //绘制数据点
            float fX = -1f;
            float F = -1f;
            GameObject gme1;
            for (int j = 0; j < labObjCurve.curves[i].curveDatas.Count; j++)
            {
                fX = labObjCurve.curves[i].curveDatas[j].fDataX;
                F = labObjCurve.curves[i].curveDatas[j].fDataY;
                gme1 = Instantiate(gmePanelBaseDot);
                // Points with a negative X or Y are still created and named but left inactive, so
                // (-1, 5) is hidden.
                if (fX < 0 || F < 0)
                {
                    gme1.SetActive(false);
                }
                else
                {
                    gme1.SetActive(true);
                }
                fX = fX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                F = F * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                gme1.name = "Dot_" + labObjCurve.curves[i].strShowName + "_" + j;
                gme1.transform.SetParent(gmePanelBody.transform);
                gme1.transform.localScale = new Vector3(1f, 1f, 1f);
                // The clone keeps the template's rotation and is turned a further 45 degrees about
                // z.
                gme1.transform.Rotate(0, 0, 45);
                gme1.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                gme1.GetComponent<RectTransform>().anchoredPosition = new Vector3(fX, F);
            }

            // The fitted line is drawn only when phy_gao_009.instance.isLineShow is set for this
            // curve index.
            if (!phy_gao_009.instance.isLineShow[i]) continue;

            //绘制拟合线
            float fAccelerationX = -10000f;
            float fAccelerationF = -10000f;
            gme1 = Instantiate(gmePanelBaseLine);
            gme1.SetActive(phy_gao_009.instance.isLineShow[i]);
            gme1.name = "Row_" + labObjCurve.curves[i].strShowName + "_";
            gme1.transform.SetParent(gmePanelBody.transform);
            gme1.transform.localScale = new Vector3(1f, 1f, 1f);

            //先计算线的最大长度
            float maxX = phy_gao_009_BiaoGeData.maxXEach[i] * labObjCurve.fScalePixelX / labObjCurve.fScaleX;
            float maxF = phy_gao_009_BiaoGeData.maxFEach[i] * labObjCurve.fScalePixelY / labObjCurve.fScaleY;

            //取第一个有效数据
            for (int j = 0; j < 6; j++)
            {
                if (phy_gao_009_BiaoGeData.mydata[i][j].isGoodData == false) continue;
                // Example: goodData 3, row 6 at x 6, F 12, first good row at x 2, F 4 give
                // fAccelerationX = 4 / 1 = 4 and fAccelerationF = 8 / 1 = 8.
                fAccelerationX = (phy_gao_009_BiaoGeData.mydata[i][6].x - phy_gao_009_BiaoGeData.mydata[i][j].x)
                    / (phy_gao_009_BiaoGeData.goodData[i] - 2);
                fAccelerationF = (phy_gao_009_BiaoGeData.mydata[i][6].F - phy_gao_009_BiaoGeData.mydata[i][j].F)
                    / (phy_gao_009_BiaoGeData.goodData[i] - 2);
                break;
            }
            // Slope of the line. Continuing the example, row 6 divided by goodData - 1 gives F 6
            // and x 3, so the slope is (6 - 8) / (3 - 4) = 2.
            float fAccelerationFX = (phy_gao_009_BiaoGeData.mydata[i][6].F / (phy_gao_009_BiaoGeData.goodData[i] - 1) - fAccelerationF) /
                (phy_gao_009_BiaoGeData.mydata[i][6].x / (phy_gao_009_BiaoGeData.goodData[i] - 1) - fAccelerationX);
            float maxLine = Mathf.Sqrt(maxX * maxX + maxF * maxF)*1.1f;
            // Direction is one data unit along x against the slope along y, both in pixels, so
            // unequal scales tilt the drawn line: 25 pixels per x unit, 10 per y unit and slope 2
            // give direction (25, 20).
            float fAngle = Math3D.XYToRad(1f * labObjCurve.fScalePixelX / labObjCurve.fScaleX,
                fAccelerationFX * labObjCurve.fScalePixelY / labObjCurve.fScaleY);
            gme1.GetComponent<RectTransform>().sizeDelta = new Vector2(maxLine, 1.3f);
            gme1.transform.rotation = Quaternion.identity;
            gme1.transform.Rotate(0, 0, fAngle * Mathf.Rad2Deg);
            gme1.GetComponent<Image>().color = labObjCurve.curves[i].colFront;

            //截距
            float fIntercept = phy_gao_009_BiaoGeData.mydata[i][6].F / (phy_gao_009_BiaoGeData.goodData[i] - 1)
                - fAccelerationFX * phy_gao_009_BiaoGeData.mydata[i][6].x / (phy_gao_009_BiaoGeData.goodData[i] - 1);
            // A non-negative intercept anchors the line on the vertical axis at its crossing
            // height; a negative one anchors it on the horizontal axis at x = -intercept / slope,
            // so intercept -4 and slope 2 give 2 x units right of the origin.
            if (fIntercept >= 0f)
            {
                gme1.GetComponent<RectTransform>().anchoredPosition = new Vector3(centerX,
                    centerY + fIntercept * labObjCurve.fScalePixelY / labObjCurve.fScaleY);
            }
            else if (fIntercept < 0f)
            {
                gme1.GetComponent<RectTransform>().anchoredPosition = new Vector3(centerX + -fIntercept / fAccelerationFX
                    * labObjCurve.fScalePixelX / labObjCurve.fScaleX, centerY);
            }
        }
    }

    /// <summary>
    /// Rebuilds every live-recorded curve from its stored samples, used after resizing, panning,
    /// rescaling or toggling where drawing one segment per sample would not do.
    /// </summary>
    void ReFreshCurveBL()
    {
        //清除旧的标记
        for (int i = 0; i < gmePanelBody.transform.childCount; i++)
        {
            if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("Line_") ||
                gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("BL_"))
            {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }

        Rect rect;
        float fRectWidth, fRectHeight;
        for (int i = 0; i < labObjCurve.curves.Count; i++)
        {
            if (!labObjCurve.curves[i].isShow) continue;
            if (labObjCurve.curves[i].strDataSourceType != "第one行数值") continue;
            // Curves with an empty X or Y name are skipped.
            if (labObjCurve.curves[i].strNameX == "") continue;
            if (labObjCurve.curves[i].strNameY == "") continue;

            //计算起始坐标
            float fPreX = 0f;
            float fPreY = 0f;
            float fX = 0f;
            float fY = 0f;
            rect = gmePanelBody.GetComponent<RectTransform>().rect;
            fRectWidth = rect.width;
            fRectHeight = rect.height;
            // The starting "previous" point is the first sample, so the j = 0 pass pairs that
            // point with itself; the j > 0 test below keeps the zero-length segment from being
            // drawn.
            if (labObjCurve.curves[i].curveDatas.Count > 0)
            {
                fPreX = labObjCurve.curves[i].curveDatas[0].fDataX;
                fPreY = labObjCurve.curves[i].curveDatas[0].fDataY;
                fPreX = fPreX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                fPreY = fPreY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
            }

            for (int j = 0; j < labObjCurve.curves[i].curveDatas.Count; j++)
            {
                //求出数据坐标
                fX = labObjCurve.curves[i].curveDatas[j].fDataX;
                fY = labObjCurve.curves[i].curveDatas[j].fDataY;
                fX = fX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                fY = fY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                //绘制数据点
                if (labObjCurve.curves[i].strDrawType.Contains("点"))
                {
                    GameObject gme1 = Instantiate(gmePanelBaseDot);
                    gme1.SetActive(true);
                    gme1.name = "BL_" + labObjCurve.curves[i].strShowName + "_" + j;
                    gme1.transform.SetParent(gmePanelBody.transform);
                    gme1.transform.localScale = new Vector3(1f, 1f, 1f);
                    gme1.transform.Rotate(0, 0, 45);
                    gme1.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                    gme1.GetComponent<RectTransform>().anchoredPosition = new Vector3(fX, fY);
                }

                //两个点都在窗体同一侧之外的话不画线
                if (((fPreX < -fRectWidth / 2) && (fX < -fRectWidth / 2)) ||
                    ((fPreX > fRectWidth / 2) && (fX > fRectWidth / 2)) ||
                    ((fPreY < -fRectHeight / 2) && (fY < -fRectHeight / 2)) ||
                    ((fPreY > fRectHeight / 2) && (fY > fRectHeight / 2)))
                {
                    // A skipped segment still moves the previous point forward, so the next
                    // segment starts from this sample.
                    fPreX = fX;
                    fPreY = fY;
                    continue;
                }

                //索引-1，因为编号从0开始,需要组成线
                if ((j > 0) && labObjCurve.curves[i].strDrawType.Contains("连线"))
                {
                    GameObject gme1 = Instantiate(gmePanelBaseLine);
                    gme1.SetActive(true);
                    gme1.name = "Line_" + labObjCurve.curves[i].strShowName + "_" + j;
                    gme1.transform.SetParent(gmePanelBody.transform);
                    gme1.transform.localScale = new Vector3(1f, 1f, 1f);

                    //绘制线
                    float fLineWidth = fX - fPreX;
                    float fLineHeight = fY - fPreY;
                    float fDistance = Mathf.Sqrt(fLineWidth * fLineWidth +
                        fLineHeight * fLineHeight);
                    float fAngle = Math3D.XYToRad(fLineWidth, fLineHeight);
                    gme1.transform.rotation = Quaternion.identity;
                    gme1.transform.Rotate(0, 0, fAngle * Mathf.Rad2Deg);
                    gme1.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                    gme1.GetComponent<RectTransform>().sizeDelta
                        = new Vector2(fDistance, 1.3f);
                    gme1.GetComponent<RectTransform>().anchoredPosition
                        = new Vector3((fX + fPreX) * 0.5f, (fY + fPreY) * 0.5f);
                }

                //记录坐标用于画线
                fPreX = fX;
                fPreY = fY;
            }
        }
    }

    /// <summary>
    /// Rebuilds the visibility toggles in the corner chosen by strShowWhere; any other value leaves
    /// no toggles after the clearing loop.
    /// </summary>
    void ReFreshCurveList() {
		//清除旧的列表元素
		for (int i = 0; i < gmePanelBody.transform.childCount; i++) {
			if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("IsShowToggle_")) {
				DestroyImmediate (gmePanelBody.transform.GetChild(i).gameObject);
				i--;
			}

		}

		//添加新的列表元素，左上
		if(labObjCurve.strShowWhere == "列表模式") {
			// Toggles stack down from the top-left at y = -10 - 15i, so the third (i = 2) sits at
			// y = -40.
			for(int i = 0; i<labObjCurve.curves.Count; i++) {
				GameObject gme = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
				gme.SetActive(true);
				gme.name = "IsShowToggle_" + labObjCurve.curves[i].strShowName;
				gme.transform.SetParent(gmeToggleIsShow.transform.parent);
				gme.transform.localScale = gmeToggleIsShow.transform.localScale;
				gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, -10-15*i);
				Lab3D.GetChildGameObjectByName(gme, "Label").GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
				Lab3D.GetChildGameObjectByName(gme, "Label").GetComponent<Text>().color = labObjCurve.curves[i].colFront;
				gme.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
            }
            return;
		}

		//添加新的列表元素，右上
		if(labObjCurve.strShowWhere == "右侧列表模式") {
            // First pass creates toggles and records the widest label's preferredWidth; positions
            // are set in a second pass once that width is known.
            float fbc = 0f;
			for(int i = 0; i<labObjCurve.curves.Count; i++) {
				GameObject gme = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
				gme.SetActive(true);
				gme.name = "IsShowToggle_" + labObjCurve.curves[i].strShowName;
				gme.transform.SetParent(gmeToggleIsShow.transform.parent);
				gme.transform.localScale = gmeToggleIsShow.transform.localScale;
				gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, 0);
				Lab3D.GetChildGameObjectByName(gme, "Label").GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
				Lab3D.GetChildGameObjectByName(gme, "Label").GetComponent<Text>().color = labObjCurve.curves[i].colFront;
				gme.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;

                float oldDistance = Lab3D.GetChildGameObjectByName(gme, "Label").GetComponent<Text>().preferredWidth;

                if(oldDistance> fbc) { fbc = oldDistance; }
            }

            //字体调整，宽为最宽的一个
            int iTmp = 0;
            // The second pass searches gmePanelBody's children, so it only finds the toggles when
            // gmeToggleIsShow's parent is gmePanelBody.
            for (int i = 0; i < gmePanelBody.transform.childCount; i++)
            {
                if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("IsShowToggle_"))
                {
                    // x = oldWidth - fbc * 0.6 * 1.2 - 20, so oldWidth 300 and fbc 100 give 208;
                    // the 0.6 matches the label scale set next.
                    gmePanelBody.transform.GetChild(i).gameObject.GetComponent<RectTransform>().anchoredPosition
                        = new Vector2(oldWidth - fbc * 0.6f * 1.2f - 20f, -10 - 15 * iTmp);
                    // Child index 1 is taken as the label, so the toggle template must keep its
                    // label as its second child.
                    gmePanelBody.transform.GetChild(i).gameObject.transform.
                        GetChild(1).localScale = new Vector3(0.6f, 0.6f, 0.6f);
                    gmePanelBody.transform.GetChild(i).gameObject.transform.
                        GetChild(1).GetComponent<Text>().fontSize = 28;
                    iTmp++;
                }
            }
            return;
		}

		//添加新的列表元素，左下
		if(labObjCurve.strShowWhere == "表格模式") {
			for(int i = 0; i<labObjCurve.curves.Count; i++) {
				GameObject gme = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
				gme.SetActive(true);
				gme.name = "IsShowToggle_" + labObjCurve.curves[i].strShowName;
				gme.transform.SetParent(gmeToggleIsShow.transform.parent);
				gme.transform.localScale = gmeToggleIsShow.transform.localScale;
				// Toggles stack up from the bottom-left at y = -oldHeight + 10 + 15i, so with
				// height 200 the first sits at -190.
				gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, -oldHeight +  10+15*i);
				Lab3D.GetChildGameObjectByName(gme, "Label").GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
				Lab3D.GetChildGameObjectByName(gme, "Label").GetComponent<Text>().color = labObjCurve.curves[i].colFront;
				gme.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;
			}
            return;
		}

        //添加新的列表元素，右下
        if (labObjCurve.strShowWhere == "右侧表格模式") {
            // Same measuring pass as the right-top layout; the placement below stacks from the
            // bottom, uses an 18-pixel margin and leaves label size unchanged.
            float fbc = 0f;
			for(int i = 0; i<labObjCurve.curves.Count; i++) {
				GameObject gme = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
				gme.SetActive(true);
				gme.name = "IsShowToggle_" + labObjCurve.curves[i].strShowName;
				gme.transform.SetParent(gmeToggleIsShow.transform.parent);
				gme.transform.localScale = gmeToggleIsShow.transform.localScale;
				gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(4, 0);
				Lab3D.GetChildGameObjectByName(gme, "Label").GetComponent<Text>().text = labObjCurve.curves[i].strShowName;
				Lab3D.GetChildGameObjectByName(gme, "Label").GetComponent<Text>().color = labObjCurve.curves[i].colFront;
				gme.GetComponent<Toggle>().isOn = labObjCurve.curves[i].isShow;

                float oldDistance = Lab3D.GetChildGameObjectByName(gme, "Label").GetComponent<Text>().preferredWidth;

                if(oldDistance> fbc) { fbc = oldDistance; }
            }

            //刷新位置，宽为最宽的一个
            int iTmp = 0;
            for (int i = 0; i < gmePanelBody.transform.childCount; i++) {
                if (gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("IsShowToggle_")) {
                    gmePanelBody.transform.GetChild(i).gameObject.GetComponent<RectTransform>().anchoredPosition
                        = new Vector2(oldWidth - fbc * 0.6f * 1.2f - 18f, -oldHeight + 10f + 15f * iTmp);
                    iTmp++;
                }
            }
        }

    }

    /// <summary>
    /// Recolours axes and labels, places the scale handles, clears old grid objects, then rebuilds
    /// horizontal lines with their y labels followed by vertical lines with their x labels.
    /// </summary>
    void ReFreshGrid()
    {
        //刷新坐标颜色和Txt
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

        //刷新中轴辅助网格线位置
        gmePixelScaleX.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX + labObjCurve.fScalePixelX, centerY);
        gmePixelScaleY.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX, centerY + labObjCurve.fScalePixelY);

        //清除旧的网格线和数值
        for (int i = 0; i < gmePanelX.transform.childCount; i++)
        {
            if (gmePanelX.transform.GetChild(i).gameObject.name.StartsWith("Handler.GridX_") ||
                gmePanelX.transform.GetChild(i).gameObject.name.StartsWith("Handler.GridDotX_"))
            {
                DestroyImmediate(gmePanelX.transform.GetChild(i).gameObject);
                i--;
            }
        }
        for (int i = 0; i < gmePanelY.transform.childCount; i++)
        {
            if (gmePanelY.transform.GetChild(i).gameObject.name.StartsWith("Handler.NumberY_"))
            {
                DestroyImmediate(gmePanelY.transform.GetChild(i).gameObject);
                i--;
            }
        }
        for (int i = 0; i < gmePanelY.transform.childCount; i++)
        {
            if (gmePanelY.transform.GetChild(i).gameObject.name.StartsWith("Handler.GridY_") ||
                gmePanelY.transform.GetChild(i).gameObject.name.StartsWith("Handler.GridDotY_"))
            {
                DestroyImmediate(gmePanelY.transform.GetChild(i).gameObject);
                i--;
            }
        }
        for (int i = 0; i < gmePanelX.transform.childCount; i++)
        {
            if (gmePanelX.transform.GetChild(i).gameObject.name.StartsWith("Handler.NumberX_"))
            {
                DestroyImmediate(gmePanelX.transform.GetChild(i).gameObject);
                i--;
            }
        }

        float fWidth = oldWidth;
        float fHeight = oldHeight;

        //刷新水平网格线
        GameObject gme;
        float fJ;
        // First index: height 200, centerY 0 and spacing 50 give (int)(-100 / 50) = -2, and the
        // loop runs while 100 + 50j <= 200, so j goes from -2 to 2. The int cast truncates toward
        // zero, so -2.5 becomes -2.
        int j = (int)((-centerY - fHeight / 2f) / labObjCurve.fScalePixelY);
        bool isShowFirstSubGridX = true;
        while (fHeight / 2f + centerY + labObjCurve.fScalePixelY * j <= fHeight)
        {
            //第一根网格线下方的细分网格线
            if (isShowFirstSubGridX)
            {
                isShowFirstSubGridX = false;
                if (labObjCurve.isShowSubGrid)
                {
                    for (int k = 1; k <= 9; k++)
                    {
                        gme = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        gme.name = "Handler.GridX_" + j;
                        gme.SetActive(true);
                        gme.transform.SetParent(gmePanelXSub.transform.parent);
                        gme.transform.localScale = new Vector3(1f, 0.3f, 1f);
                        gme.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f,
                            labObjCurve.fScalePixelY * j - labObjCurve.fScalePixelY / 10f * k);
                        gme.GetComponent<RectTransform>().sizeDelta = new Vector2(fWidth, 1f);
                    }
                }
            }

            // At j = 0 the axis itself stands in for a major line, so only the nine sub lines
            // above it are added.
            if (j == 0)
            {
                //中轴只显示细分网格线
                if (labObjCurve.isShowSubGrid)
                {
                    for (int k = 1; k <= 9; k++)
                    {
                        gme = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        gme.name = "Handler.GridX_" + j;
                        gme.SetActive(true);
                        gme.transform.SetParent(gmePanelXSub.transform.parent);
                        gme.transform.localScale = new Vector3(1f, 0.3f, 1f);
                        gme.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f,
                            labObjCurve.fScalePixelY * j + labObjCurve.fScalePixelY / 10f * k);
                        gme.GetComponent<RectTransform>().sizeDelta = new Vector2(fWidth, 1f);
                    }
                }
            }
            else if (labObjCurve.isShowGrid)
            {
                //刷新网格线
                gme = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                gme.name = "Handler.GridX_" + j;
                gme.SetActive(true);
                gme.transform.SetParent(gmePanelXSub.transform.parent);
                gme.transform.localScale = new Vector3(1f, 1f, 1f);
                gme.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.25f);
                gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, labObjCurve.fScalePixelY * j);
                gme.GetComponent<RectTransform>().sizeDelta = new Vector2(fWidth, 1f);

                //刷新细分网格线
                if (labObjCurve.isShowSubGrid)
                {
                    for (int k = 1; k <= 9; k++)
                    {
                        gme = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        gme.name = "Handler.GridX_" + j;
                        gme.SetActive(true);
                        gme.transform.SetParent(gmePanelXSub.transform.parent);
                        gme.transform.localScale = new Vector3(1f, 0.3f, 1f);
                        gme.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f,
                            labObjCurve.fScalePixelY * j + labObjCurve.fScalePixelY / 10f * k);
                        gme.GetComponent<RectTransform>().sizeDelta = new Vector2(fWidth, 1f);
                    }
                }
            }
            else if (j != 1)
            {
                //显示坐标刻度
                gme = Instantiate(gmePanelXSubDot, Vector3.zero, gmePanelXSub.transform.rotation);
                gme.name = "Handler.GridDotX_" + j;
                gme.SetActive(true);
                gme.transform.SetParent(gmePanelXSub.transform.parent);
                gme.transform.localScale = new Vector3(1f, 1f, 1f);
                gme.GetComponent<Image>().color = labObjCurve.colFront;
                gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX + 1f, labObjCurve.fScalePixelY * j);
            }

            //显示坐标数值
            gme = Instantiate(textYNumber.gameObject, Vector3.zero, gmePanelXSub.transform.rotation);
            gme.SetActive(true);
            gme.name = "Handler.NumberY_" + j;
            gme.transform.SetParent(textYNumber.transform.parent);
            gme.transform.localScale = new Vector3(1f, 1f, 1f);
            // Labels sit at -height/2 - 9 + centerY + s * j, with the zero label 10 pixels lower;
            // the text is j * fScaleY, so j 3 and fScaleY 0.5 show 1.5.
            if (j != 0)
            {
                gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(-4f,
                    -fHeight / 2f - 9f + centerY + labObjCurve.fScalePixelY * j);
            }
            else
            {
                gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(-4f,
                    -fHeight / 2f - 19f + centerY + labObjCurve.fScalePixelY * j);
            }
            gme.GetComponent<Text>().color = labObjCurve.colFront;
            fJ = j * labObjCurve.fScaleY;
            gme.GetComponent<Text>().text = fJ.ToString();
            j = j + 1;
        }

        //刷新竖直网格线
        j = (int)((-centerX - fWidth / 2f) / labObjCurve.fScalePixelX);
        bool isShowFirstSubGridY = true;
        while (fWidth / 2f + centerX + labObjCurve.fScalePixelX * j <= fWidth)
        {
            //第一根网格线左方的细分网格线
            if (isShowFirstSubGridY)
            {
                isShowFirstSubGridY = false;
                if (labObjCurve.isShowSubGrid)
                {
                    for (int k = 1; k <= 9; k++)
                    {
                        gme = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                        gme.name = "Handler.GridY_" + j;
                        gme.SetActive(true);
                        gme.transform.SetParent(gmePanelYSub.transform.parent);
                        gme.transform.localScale = new Vector3(0.3f, 1f, 1f);
                        gme.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * j -
                            labObjCurve.fScalePixelX / 10.0f * k, 0f);
                        gme.GetComponent<RectTransform>().sizeDelta = new Vector2(1f, fHeight);
                    }
                }
            }

            if (j == 0)
            {
                //中轴只显示细分网格线
                if (labObjCurve.isShowSubGrid)
                {
                    for (int k = 1; k <= 9; k++)
                    {
                        gme = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                        gme.name = "Handler.GridY_" + j;
                        gme.SetActive(true);
                        gme.transform.SetParent(gmePanelYSub.transform.parent);
                        gme.transform.localScale = new Vector3(0.3f, 1f, 1f);
                        gme.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * j +
                            labObjCurve.fScalePixelX / 10.0f * k, 0f);
                        gme.GetComponent<RectTransform>().sizeDelta = new Vector2(1f, fHeight);
                    }
                }
            }
            else if (labObjCurve.isShowGrid)
            {
                //刷新网格线
                gme = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                gme.name = "Handler.GridY_" + j;
                gme.SetActive(true);
                gme.transform.SetParent(gmePanelYSub.transform.parent);
                gme.transform.localScale = new Vector3(1f, 1f, 1f);
                gme.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.25f);
                gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * j, 0f);
                gme.GetComponent<RectTransform>().sizeDelta = new Vector2(1f, fHeight);

                //刷新细分网格线
                if (labObjCurve.isShowSubGrid)
                {
                    for (int k = 1; k <= 9; k++)
                    {
                        gme = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                        gme.name = "Handler.GridY_" + j;
                        gme.SetActive(true);
                        gme.transform.SetParent(gmePanelYSub.transform.parent);
                        gme.transform.localScale = new Vector3(0.3f, 1f, 1f);
                        gme.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * j +
                            labObjCurve.fScalePixelX / 10.0f * k, 0f);
                        gme.GetComponent<RectTransform>().sizeDelta = new Vector2(1f, fHeight);
                    }
                }
            }
            else if (j != 1)
            {
                //显示坐标刻度
                gme = Instantiate(gmePanelYSubDot, Vector3.zero, gmePanelYSub.transform.rotation);
                gme.name = "Handler.GridDotY_" + j;
                gme.SetActive(true);
                gme.transform.SetParent(gmePanelYSub.transform.parent);
                gme.transform.localScale = new Vector3(1f, 1f, 1f);
                gme.GetComponent<Image>().color = labObjCurve.colFront;
                gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * j, centerY + 1f);
            }

            //显示坐标数值
            if (j != 0)
            {
                gme = Instantiate(textXNumber.gameObject, Vector3.zero, gmePanelYSub.transform.rotation);
                gme.SetActive(true);
                gme.name = "Handler.NumberX_" + j;
                gme.transform.SetParent(textXNumber.transform.parent);
                gme.transform.localScale = new Vector3(1f, 1f, 1f);
                gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(-fWidth / 2f + centerX + labObjCurve.fScalePixelX * j, -4f);
                gme.GetComponent<Text>().color = labObjCurve.colFront;
                fJ = j * labObjCurve.fScaleX;
                gme.GetComponent<Text>().text = fJ.ToString();
            }
            j = j + 1;
        }

    }
    private void OnDestroy()
    {
        // Removes the model from the shared list so it is not kept after the panel is destroyed.
        Lab3D.labObjs.Remove(labObjCurve);
    }

    public void OnButtonRecordClick() {
        //正在记录
        if (labObjCurve.iRecordState == 1) {
            // Clicks while recording do nothing.
            return;
        }

        //按钮处理
        gmeButtonSetting.GetComponent<Button>().interactable = false;
        gmeButtonRecord.GetComponent<Button>().interactable = false;
        gmeButtonPause.GetComponent<Button>().interactable = true;
        gmeButtonStop.GetComponent<Button>().interactable = true;

        //开始
        if (labObjCurve.iRecordState == 0) {
            //记录数据清零
            for (int i = 0; i < labObjCurve.curves.Count; i++) {
                // Starting from idle clears only live-recorded curves; curves drawn from stored
                // data keep their points.
                if (labObjCurve.curves[i].strDataSourceType == "第one行数值") {
                    labObjCurve.curves[i].curveDatas.Clear();
                }
            }
            ReFreshCurveBL();
            labObjCurve.iRecordState = 1;
            // fRecordTime starts at zero for the new recording.
            fStartRecordTime = Time.time;
            fRecordTime = Time.time - fStartRecordTime;
        }
        //继续
        else if (labObjCurve.iRecordState == 2) {
            // Resuming from pause shifts the start by the paused span. Example: start at Time.time
            // 10, pause at 15, resume at 18 gives fStartRecordTime 13, so at 20 the elapsed time
            // is 7, five seconds before the pause and two after.
            labObjCurve.iRecordState = 1;
            float t = Time.time - fPauseRecordTime;
            fStartRecordTime += t;
        }
    }

    public void OnButtonPauseClick() {
        gmeButtonRecord.GetComponent<Button>().interactable = false;
        gmeButtonPause.GetComponent<Button>().interactable = true;
        gmeButtonStop.GetComponent<Button>().interactable = true;

        //暂停
        if (labObjCurve.iRecordState == 1) {
            // The button label is switched so it names the action the next click will take.
            textButtonPause.text = "继续过程";
            labObjCurve.iRecordState = 2;
            fPauseRecordTime = Time.time;
        }
        //继续
        else if (labObjCurve.iRecordState == 2) {
            textButtonPause.text = "暂停过程";
            labObjCurve.iRecordState = 1;
            float t = Time.time - fPauseRecordTime;
            fStartRecordTime += t;
        }
    }

    public void OnButtonStopClick() {
        gmeButtonSetting.GetComponent<Button>().interactable = true;
        gmeButtonRecord.GetComponent<Button>().interactable = true;
        gmeButtonPause.GetComponent<Button>().interactable = false;
        gmeButtonStop.GetComponent<Button>().interactable = false;

        // Stop returns to idle but keeps the data; the next Record click starts over and clears
        // live curves.
        if (labObjCurve.iRecordState == 1 || labObjCurve.iRecordState == 2) {
            labObjCurve.iRecordState = 0;
        }
    }

    /// <summary>
    /// Removes the Line_ and BL_ markers and empties curveDatas of each curve whatever its source;
    /// Dot_ and Row_ objects from ReFreshCurveTable stay until it runs again.
    /// </summary>
    public void OnButtonClearClick() {
        //清除曲线标记
        for(int i = 0; i<gmePanelBody.transform.childCount; i++) {
            if(gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("Line_")) {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }
        for(int i = 0; i<gmePanelBody.transform.childCount; i++) {
            if(gmePanelBody.transform.GetChild(i).gameObject.name.StartsWith("BL_")) {
                DestroyImmediate(gmePanelBody.transform.GetChild(i).gameObject);
                i--;
            }
        }
        //记录数据清零
        for(int i = 0; i<labObjCurve.curves.Count; i++) {
            labObjCurve.curves[i].curveDatas.Clear();
        }
    }

	public void OnButtonSettingClick() {
		GameObject gmeCanvas = GameObject.Find("Canvas");
		// Only one settings panel is opened at a time: a Canvas child whose name starts with
		// "PanelCurveObjectSetting" stops a second one.
		if(Lab3D.GetChildGameObjectStartsWith(gmeCanvas, "PanelCurveObjectSetting") != null) {
			return;
		}
        GameObject gme = Instantiate(Resources.Load("aPrefabs/Base/PanelCurveObjectSetting"), 
            Vector3.zero, Quaternion.identity) as GameObject;
		gme.name = "PanelCurveObjectSetting";
		gme.transform.SetParent(gmeCanvas.transform);
		// Scale is PanelFormScaleBase / PanelFormScale on all axes, so base 1 and scale 2 give
		// 0.5.
		gme.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, 
			Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
		gme.transform.position = new Vector3(Screen.width/2, Screen.height/2, 0);
		// The settings panel receives the same model object and this panel, so its edits act on
		// what this panel draws.
		gme.GetComponent<_PanelCurveObjectSetting_S>().labObjCurve = labObjCurve;
		gme.GetComponent<_PanelCurveObjectSetting_S>().gmePanelCurveObject = gameObject;
	}

	/// <summary>
	/// Each routine clears its own name prefixes before rebuilding, so repeated calls replace drawn
	/// objects instead of duplicating them.
	/// </summary>
	public void OnButtonRefreshClick() {
		ReFreshGrid ();
		ReFreshCurveList ();
		ReFreshCurveTable ();
		ReFreshCurveBL ();
	}
}
