/*
 * Draws a live two-axis chart inside a Unity UI panel by cloning template images under
 * gmePanelBody for grid lines, tick labels, per-curve toggles, points and line segments, and maps
 * each data value to panel pixels as value * fScalePixel / fScale + center. Awake registers a
 * LabObjectCurve model in Lab3D.labObjs and OnDestroy removes it; Start finds the child templates,
 * fixes the origin and runs the full rebuild. Update samples "BPDataList" curves while
 * labObjCurve.iRecordState is 1, a state the record, pause and stop buttons set (0 stopped, 1
 * recording, 2 paused), and rebuilds the chart when the body resizes or a toggle changes. Each
 * rebuild destroys its own children by name prefix and recreates them, so the prefix given at
 * creation is what lets the matching rebuild or clear find it again; pointer handlers move the
 * origin or change the pixels per grid step and then redraw.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Sits on the chart root, which must hold gmePanelBody (with gmePanelX, gmePanelY and the other
/// templates found in Start) and the four buttons; Start reassigns the GameObject and Text fields
/// from that hierarchy, so inspector values are replaced.
/// </summary>
public class phy_gao_021_PanelCurveObject_S : MonoBehaviour
{
    /// <summary>
    /// Parent of the plotted points, segments, fitted lines and curve toggles; its rect is the
    /// visible area, and its half width and half height bound the range tests in Update and
    /// ReFreshCurveBL.
    /// </summary>
    public GameObject gmePanelBody;
    /// <summary>
    /// Axis images; Update pins gmePanelX's y to centerY and gmePanelY's x to centerX each frame,
    /// and ReFreshGrid parents grid lines and tick labels under them.
    /// </summary>
    public GameObject gmePanelX;
    public GameObject gmePanelY;
    public GameObject gmePanelXCross;
    public GameObject gmePanelYCross;
    /// <summary>
    /// Templates cloned by ReFreshGrid: gmePanelXSub for horizontal lines and gmePanelYSub for
    /// vertical lines, each copy sized to the full body width or height.
    /// </summary>
    public GameObject gmePanelXSub;
    public GameObject gmePanelYSub;
    /// <summary>
    /// Templates for the small dots placed at each step along the axes when the major grid is
    /// hidden.
    /// </summary>
    public GameObject gmePanelXSubDot;
    public GameObject gmePanelYSubDot;
    /// <summary>
    /// gmePanelBaseLine is stretched and rotated per segment; gmePanelBaseDot, found as its child,
    /// is cloned for each plotted point.
    /// </summary>
    public GameObject gmePanelBaseLine;
    public GameObject gmePanelBaseDot;

    public Text textX;
    public Text textY;
    /// <summary>
    /// Label templates cloned for every tick number; the copies are scaled to half size.
    /// </summary>
    public Text textXNumber;
    public Text textYNumber;
    /// <summary>
    /// Markers placed one grid step from the origin, at centerX + fScalePixelX and centerY +
    /// fScalePixelY.
    /// </summary>
    public GameObject gmePixelScaleX;
    public GameObject gmePixelScaleY;
    /// <summary>
    /// Template for the per-curve visibility toggles; its own name lacks the "gmeToggle-" prefix,
    /// so the prefix scans in OnIsShowToggleChanged and ReFreshCurveList pass over it.
    /// </summary>
    public GameObject gmeToggleIsShow;

    /// <summary>
    /// The record, pause and stop handlers switch these buttons' interactable flags so only the
    /// actions valid in the current state can be clicked.
    /// </summary>
    public GameObject gmeButtonRecord;
    public GameObject gmeButtonPause;
    public Text textButtonPause;
    public GameObject gmeButtonStop;
    public GameObject gmeButtonSetting;

    /// <summary>
    /// Pixel position of the data origin inside gmePanelBody, added after scaling; Start sets it to
    /// (-85, -50) and dragging the coordinate panel moves it.
    /// </summary>
    public float centerX = 0;
    public float centerY = 0;

    /// <summary>
    /// Drag reference captured on pointer down: for the origin drag it is the origin minus the
    /// scaled mouse position, for a scale drag it is the scaled mouse position itself.
    /// </summary>
    public float relativeX = 0;
    public float relativeY = 0;

    /// <summary>
    /// Pixels per grid step at the moment a scale drag began; the drag adds the mouse travel to it.
    /// It holds -1 until the first press.
    /// </summary>
    private float fOldScalePixelX = -1;
    private float fOldScalePixelY = -1;
    /// <summary>
    /// Body size seen at the last rebuild; Update compares it with the live rect to detect a
    /// resize, and ReFreshGrid and ReFreshCurveList size the grid and place toggles from it.
    /// </summary>
    private float oldWidth = 100;
    private float oldHeight = 100;


    /// <summary>
    /// Model holding the curves with their samples, colours and flags, the axis texts, the scales
    /// and the record state; the same reference is stored in Lab3D.labObjs and handed to the
    /// settings panel.
    /// </summary>
    public LabObjectCurve labObjCurve;

    /// <summary>
    /// Minimum real time between two samples. At 60 frames per second a frame lasts about 16.7 ms,
    /// more than 5 ms, so in practice every frame takes a sample.
    /// </summary>
    private float fStepTimeForRecord = 0.005f;

    /// <summary>
    /// Time.realtimeSinceStartup of the last sample, so the sampling interval is not affected by
    /// Time.timeScale.
    /// </summary>
    private float fOldTime = 0.0f;
    /// <summary>
    /// Elapsed recording time stored with each sample and used for the "t" axis.
    /// </summary>
    private float fRecordTime = 0.0f;
    /// <summary>
    /// Recording start; each resume moves it forward by the paused span so pauses are left out. For
    /// example, start at 10, pause at 14, resume at 20: the start becomes 16, so against a clock
    /// reading of 21 the elapsed time is 5.
    /// </summary>
    private float fStartRecordTime = 0.0f;
    private float fPauseRecordTime = 0.0f;

    /// <summary>
    /// Set by the toggle handler and consumed by the next Update, so the rebuild, which destroys
    /// and recreates every "gmeToggle-" object, runs outside the toggle's own change callback.
    /// </summary>
    private bool isToggleChanged = false;
    public GameObject textX2;


    private bool isDraging = false;


    /// <summary>
    /// Creates the model from the root RectTransform's position and size and registers it; Start
    /// later writes the model's name and position back onto the object, so values placed in
    /// labObjCurve between Awake and Start take effect.
    /// </summary>
    private void Awake()
    {
        labObjCurve = new LabObjectCurve();
        labObjCurve.anchoredPosition = this.gameObject.GetComponent<RectTransform>().anchoredPosition;
        labObjCurve.fWidth = this.gameObject.GetComponent<RectTransform>().rect.width;
        labObjCurve.fHeight = this.gameObject.GetComponent<RectTransform>().rect.height;
        
        this.gameObject.name = "3D虚拟实验室";

        labObjCurve.gmeObj=this.gameObject;
        labObjCurve.name = this.gameObject.name;
        // OnDestroy removes this same model instance from the list.
        Lab3D.labObjs.Add(labObjCurve);
    }

   
    /// <summary>
    /// Every lookup here must succeed: Transform.Find returns null for a missing child, and the
    /// following .gameObject or GetComponent then throws, stopping Start before the first refresh.
    /// </summary>
    private void Start()
    {
        gmePanelBody = this.transform.Find("gmePanelBody").gameObject;
        gmePanelX = gmePanelBody.transform.Find("gmePanelX").gameObject;
        gmePanelY = gmePanelBody.transform.Find("gmePanelY").gameObject;
        gmePanelXCross = gmePanelX.transform.Find("gmePanelXCross").gameObject;
        gmePanelYCross = gmePanelY.transform.Find("gmePanelYCross").gameObject;
        gmePanelXSub = gmePanelX.transform.Find("gmePanelXSub").gameObject;
        gmePanelYSub = gmePanelY.transform.Find("gmePanelYSub").gameObject;
        gmePanelXSubDot = gmePanelX.transform.Find("gmePanelXSubDot").gameObject;
        gmePanelYSubDot = gmePanelY.transform.Find("gmePanelYSubDot").gameObject;

        textX = gmePanelX.transform.Find("textX").GetComponent<Text>();
        textY = gmePanelY.transform.Find("textY").GetComponent<Text>();

        // Both axes have a child called "textNumber"; each is looked up under its own axis, so the
        // two do not collide.
        textXNumber = gmePanelX.transform.Find("textNumber").GetComponent<Text>();
        textYNumber = gmePanelY.transform.Find("textNumber").GetComponent<Text>();
        gmePixelScaleX = gmePanelBody.transform.Find("gmePixelScaleX").gameObject;
        gmePixelScaleY = gmePanelBody.transform.Find("gmePixelScaleY").gameObject;
        gmeToggleIsShow = gmePanelBody.transform.Find("gmeToggleIsShow").gameObject;

        gmePanelBaseLine = gmePanelBody.transform.Find("gmePanelBaseLine").gameObject;
        // Path lookup, since the dot template is a child of the line template.
        gmePanelBaseDot = gmePanelBody.transform.Find("gmePanelBaseLine/gmePanelBaseDot").gameObject;

        gmeButtonRecord = this.transform.Find("gmeButtonRecord").gameObject;
        gmeButtonPause = this.transform.Find("gmeButtonPause").gameObject;
        textButtonPause = gmeButtonPause.transform.Find("Text").GetComponent<Text>();
        gmeButtonStop = this.transform.Find("gmeButtonStop").gameObject;
        gmeButtonSetting = this.transform.Find("gmeButtonSetting").gameObject;


        this.gameObject.name = labObjCurve.name;
        this.gameObject.GetComponent<RectTransform>().anchoredPosition = labObjCurve.anchoredPosition;

        // Fixed starting origin and drag offsets, overriding anything serialized.
        centerX = -85f;
        centerY = -50f;
        relativeX = -872.0678f;
        relativeY = -392.3221f;

        // Capturing the real size before the first refresh gives ReFreshGrid the right extent and
        // keeps the next Update from treating the field's initial 100 as a resize.
        oldWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
        oldHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;
        // Recording starts in the stopped state.
        labObjCurve.iRecordState = 0;
        OnButtonRefreshClick();
        textX2 = textX.transform.GetChild(0).gameObject;
    }

   
    /// <summary>
    /// Runs three steps every frame: keep the model's position and the axes in place, take one
    /// sample per "BPDataList" curve when one is due while recording and draw only the newest dot
    /// and segment, then rebuild the chart if the body size changed or a toggle was flipped.
    /// </summary>
    private void Update()
    {
        float x;
        float y;
        float lastX;
        float lastY;
        float fWidth;
        float fHeight;
        float deltaX;
        float deltaY;
        float dis;
        float rad;

        Rect rect;

        GameObject gmeTemp;
        int intIndexX;
        int intIndexY;
        int intDataNum;
        LabObjectCurve.Curve.CurveData curveData;

        // Keeps the model's stored position following the panel as it is moved.
        labObjCurve.anchoredPosition = this.gameObject.GetComponent<RectTransform>().anchoredPosition;
        // gmePanelX keeps its own x and takes centerY; gmePanelY keeps its y and takes centerX, so
        // the two axes cross at the origin.
        gmePanelX.GetComponent<RectTransform>().anchoredPosition = new Vector2(gmePanelX.GetComponent<RectTransform>().anchoredPosition.x, centerY);
        gmePanelY.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX, gmePanelY.GetComponent<RectTransform>().anchoredPosition.y);

        //记录状态下按时间间隔采集一次数据
        if (labObjCurve.iRecordState == 1 && (Time.realtimeSinceStartup - fOldTime > fStepTimeForRecord))
        {
            fOldTime = Time.realtimeSinceStartup;
            // The elapsed time is the difference between Lab3D.fTimeUpdate and the start time set
            // by the record buttons.
            fRecordTime = Lab3D.fTimeUpdate - fStartRecordTime;

            for (int i = 0; i < labObjCurve.curves.Count; i++)
            {
                // Only "BPDataList" curves are sampled; "BLPoint" curves keep the data they
                // already hold and are drawn by ReFreshCurveTable.
                if (labObjCurve.curves[i].strDataSourceType != "BPDataList")
                {
                    continue;
                }

                curveData = new LabObjectCurve.Curve.CurveData();

                // An axis named "t" takes the elapsed time; any other name is looked up through
                // LabProgram.NameToIndex, with -1 giving 0, and the variable's string value is
                // parsed.
                if (labObjCurve.curves[i].strNameX == "t")
                {
                    curveData.fDataX = fRecordTime;
                }
                else
                {
                    intIndexX = LabProgram.NameToIndex(labObjCurve.curves[i].strNameX);
                    if (intIndexX == -1)
                    {
                        curveData.fDataX = 0f;
                    }
                    else
                    {
                        // A stored value that does not parse records 0.
                        float.TryParse(LabProgram.BLs[intIndexX].strValue, out curveData.fDataX);
                    }
                }

                if (labObjCurve.curves[i].strNameY == "t")
                {
                    curveData.fDataY = fRecordTime;
                }
                else
                {
                    intIndexY = LabProgram.NameToIndex(labObjCurve.curves[i].strNameY);
                    if (intIndexY == -1)
                    {
                        curveData.fDataY = 0f;
                    }
                    else
                    {
                        float.TryParse(LabProgram.BLs[intIndexY].strValue, out curveData.fDataY);
                    }
                }

                // Each sample keeps its time even when neither axis is "t".
                curveData.fTime = fRecordTime;
                labObjCurve.curves[i].curveDatas.Add(curveData);

                //第一个点
                if (labObjCurve.curves[i].curveDatas.Count == 1)
                {
                    // A first sample has no predecessor, so only its dot is drawn, without the
                    // range test. Mapping example: fDataX 2, fScalePixelX 50, fScaleX 1 and
                    // centerX -85 give x = 2 * 50 / 1 - 85 = 15.
                    x = labObjCurve.curves[i].curveDatas[0].fDataX;
                    y = labObjCurve.curves[i].curveDatas[0].fDataY;
                    x = x * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                    y = y * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                    if (labObjCurve.curves[i].strDrawType.Contains("Dot") && labObjCurve.curves[i].isShow == true)
                    {
                        gmeTemp = Instantiate(gmePanelBaseDot);
                        gmeTemp.SetActive(true);
                        // The "gmePanelCurve-" prefix lets ReFreshCurveBL and OnButtonClearClick
                        // remove this dot; the index part of the name is always 0 here.
                        gmeTemp.name = "gmePanelCurve-" + labObjCurve.curves[i].strShowName + "-" + 0;
                        gmeTemp.transform.SetParent(gmePanelBody.transform);
                        gmeTemp.transform.localScale = new Vector3(1, 1, 1);
                        // Turns the square image 45 degrees about z.
                        gmeTemp.transform.Rotate(0f, 0f, 45);
                        gmeTemp.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                        gmeTemp.GetComponent<RectTransform>().anchoredPosition = new Vector2(x, y);
                        // SetParent keeps the world position by default, which can leave a
                        // non-zero local z, so z is put back to 0 after positioning.
                        gmeTemp.transform.localPosition = new Vector3(gmeTemp.transform.localPosition.x, gmeTemp.transform.localPosition.y, 0f);
                    }
                }

                // Nothing more is drawn until there are two samples to join.
                if (labObjCurve.curves[i].curveDatas.Count <= 1)
                {
                    continue;
                }

                // The segment joins the previous sample (Count - 2) to the newest (Count - 1),
                // both mapped to pixels.
                intDataNum = labObjCurve.curves[i].curveDatas.Count;
                lastX = labObjCurve.curves[i].curveDatas[intDataNum - 2].fDataX;
                lastY = labObjCurve.curves[i].curveDatas[intDataNum - 2].fDataY;
                x = labObjCurve.curves[i].curveDatas[intDataNum - 1].fDataX;
                y = labObjCurve.curves[i].curveDatas[intDataNum - 1].fDataY;

                lastX = lastX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                lastY = lastY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                x = x * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                y = y * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                // Example of the skip test below: with a body 400 wide the half width is 200, so a
                // pair at x = 210 and x = 250 is skipped, while 190 and 250 is drawn because the
                // pair straddles the edge.
                rect = gmePanelBody.GetComponent<RectTransform>().rect;
                fWidth = rect.width;
                fHeight = rect.height;

                //两点都在显示范围同一侧之外时不绘制
                if ((lastX < -fWidth / 2 && x < -fWidth / 2) || (lastX > fWidth / 2 && x > fWidth / 2)
                    || (lastY < -fHeight / 2 && y < -fHeight / 2) || (lastY > fHeight / 2 && y > fHeight / 2))
                {
                    // A skipped pair gets neither the newer dot nor a segment here.
                    continue;
                }

                // Dot for the newest sample, built the same way as the first-point dot.
                if (labObjCurve.curves[i].strDrawType.Contains("Dot") && labObjCurve.curves[i].isShow == true)
                {
                    gmeTemp = Instantiate(gmePanelBaseDot);
                    gmeTemp.SetActive(true);
                    gmeTemp.name = "gmePanelCurve-" + labObjCurve.curves[i].strShowName + "-" + 0;
                    gmeTemp.transform.SetParent(gmePanelBody.transform);
                    gmeTemp.transform.localScale = new Vector3(1, 1, 1);
                    gmeTemp.transform.Rotate(0f, 0f, 45);
                    gmeTemp.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                    gmeTemp.GetComponent<RectTransform>().anchoredPosition = new Vector2(x, y);
                    gmeTemp.transform.localPosition = new Vector3(gmeTemp.transform.localPosition.x, gmeTemp.transform.localPosition.y, 0f);
                }

                if (labObjCurve.curves[i].strDrawType.Contains("Line") && labObjCurve.curves[i].isShow == true)
                {
                    gmeTemp = Instantiate(gmePanelBaseLine);
                    gmeTemp.SetActive(true);
                    // Named with the sample count; the "gmePanelCurveLine-" prefix is what
                    // ReFreshCurveBL deletes.
                    gmeTemp.name = "gmePanelCurveLine-" + labObjCurve.curves[i].strShowName + "-" + intDataNum;
                    gmeTemp.transform.SetParent(gmePanelBody.transform);
                    gmeTemp.transform.localScale = new Vector3(1, 1, 1);

                    deltaX = x - lastX;
                    deltaY = y - lastY;
                    // Each segment is one stretched image. Its length is the distance, it is
                    // rotated by the direction angle in degrees (Mathf.Rad2Deg per radian), and it is
                    // centred on the midpoint. For example, from (0,0) to (30,40) it is 50 long,
                    // at about 53.13°, centred at (15,20).
                    dis = Mathf.Sqrt(deltaX * deltaX + deltaY * deltaY);
                    rad = Math3D.XYToRad(deltaX, deltaY);

                    // Width is the segment length; 1.3 is the drawn thickness.
                    gmeTemp.GetComponent<RectTransform>().sizeDelta = new Vector2(dis, 1.3f);
                    // Clearing the rotation first makes the following Rotate set an absolute
                    // angle.
                    gmeTemp.transform.rotation = Quaternion.identity;
                    gmeTemp.transform.Rotate(0f, 0f, rad * Mathf.Rad2Deg);
                    gmeTemp.GetComponent<Image>().color = labObjCurve.curves[i].colFront;
                    gmeTemp.GetComponent<RectTransform>().anchoredPosition = new Vector2((x + lastX) * 0.5f, (y + lastY) * 0.5f);
                    gmeTemp.transform.localPosition = new Vector3(gmeTemp.transform.localPosition.x, gmeTemp.transform.localPosition.y, 0f);
                }
            }
        }

        //面板尺寸变化或切换显示时重刷
        rect = gmePanelBody.GetComponent<RectTransform>().rect;
        // A body resize updates the stored size, copies the root's size and the origin into the
        // model, and rebuilds grid, toggles, point curves and recorded curves, in that order.
        if (oldWidth != rect.width || oldHeight != rect.height)
        {
            oldWidth = rect.width;
            oldHeight = rect.height;
            // The model keeps the root's size, while oldWidth and oldHeight track the body's.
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
            ReFreshGrid();
            ReFreshCurveList();
            ReFreshCurveTable();
            ReFreshCurveBL();
            isToggleChanged = false;
            SetZZero();
        }
    }


    /// <summary>
    /// 坐标面板下压鼠标
    /// </summary>
    public void OnCoordinatePanelDown()
    {
        // Starts an origin drag unless CameraMain_S.IsChange is set; dividing by lossyScale turns
        // screen pixels into panel units. Example: origin -85, mouse x 500, scale 2 give relativeX
        // = -85 - 250 = -335; dragging to 520 gives centerX = 260 - 335 = -75, so 20 screen pixels
        // move the origin 10 units.
        if (!CameraMain_S.IsChange)
        {
            // Records in shared Lab3D state that this panel holds the pointer.
            Lab3D.isMouseCtrlButton = true;
            relativeX = centerX - Input.mousePosition.x / this.transform.lossyScale.x;
            relativeY = centerY - Input.mousePosition.y / this.transform.lossyScale.y;
            Lab3D.gmePanelControlDown = this.gameObject;
        }
    }


    /// <summary>
    /// 坐标面板拖拽
    /// </summary>
    public void OnCoordinatePanelDrag()
    {
        // Moves the origin by the mouse travel since the press and pushes it into the model. The
        // toggle list is not rebuilt because its layout does not depend on the origin.
        if (CameraMain_S.IsChange)
        {
            return;
        }

        centerX = Input.mousePosition.x / this.transform.lossyScale.x + relativeX;
        centerY = Input.mousePosition.y / this.transform.lossyScale.y + relativeY;
        labObjCurve.fCenterX = centerX;
        labObjCurve.fCenterY = centerY;
        // Grid, point curves and recorded curves are redrawn at the new origin.
        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();

        // With the fit button down, DrawLine runs again for the new origin; whether WV2Btn is
        // active selects its parabola mode.
        if (Instance021.instance._DataCtrl021.IsNiHeBtnDown)
        {
            DrawLine(Instance021.instance._DataCtrl021.WV2Btn.gameObject.activeSelf);
        }
        isDraging = true;
    }


    /// <summary>
    /// 百分比X面板下压鼠标
    /// </summary>
    public void OnScalePixelXPanelDown()
    {
        // Starts a horizontal scale drag by storing the scaled mouse x and the current pixels per
        // grid step.
        if (!CameraMain_S.IsChange)
        {
            Lab3D.isMouseCtrlButton = true;
            relativeX = Input.mousePosition.x / this.transform.lossyScale.x;
            fOldScalePixelX = labObjCurve.fScalePixelX;
            Lab3D.gmePanelControlDown = this.gameObject;
        }
    }

    /// <summary>
    /// 百分比X面板拖拽
    /// </summary>
    public void OnScalePixelXPanelDrag()
    {
        if (CameraMain_S.IsChange)
        {
            return;
        }

        // New pixels per step = value at press + horizontal mouse travel in panel units. Example:
        // 50 at press, mouse from 300 to 340 at scale 1 gives 90; moving to 200 instead gives -50,
        // which the clamp raises to 10.
        labObjCurve.fScalePixelX = fOldScalePixelX + (Input.mousePosition.x / this.transform.lossyScale.x - relativeX);
        // The floor of 10 keeps the step positive; ReFreshGrid divides by it, and its loops end
        // only while the step is positive.
        if (labObjCurve.fScalePixelX < 10f)
        {
            labObjCurve.fScalePixelX = 10f;
        }
        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();

        if (Instance021.instance._DataCtrl021.IsNiHeBtnDown)
        {
            DrawLine(Instance021.instance._DataCtrl021.WV2Btn.gameObject.activeSelf);
        }
    }


    /// <summary>
    /// 百分比Y面板下压鼠标。
    /// </summary>
    public void OnScalePixelYPanelDown()
    {
        // Same as the X version, using the vertical mouse position and fScalePixelY.
        if (!CameraMain_S.IsChange)
        {
            Lab3D.isMouseCtrlButton = true;
            relativeY = Input.mousePosition.y / this.transform.lossyScale.y;
            fOldScalePixelY = labObjCurve.fScalePixelY;
            Lab3D.gmePanelControlDown = this.gameObject;
        }
    }

    /// <summary>
    /// 百分比Y面板拖拽
    /// </summary>
    public void OnScalePixelYPanelDrag()
    {
        if (CameraMain_S.IsChange)
        {
            return;
        }

        // Vertical counterpart: value at press plus vertical mouse travel, floored at 10.
        labObjCurve.fScalePixelY = fOldScalePixelY + (Input.mousePosition.y / this.transform.lossyScale.y - relativeY);

        if (labObjCurve.fScalePixelY < 10f)
        {
            labObjCurve.fScalePixelY = 10f;
        }
        ReFreshGrid();
        ReFreshCurveTable();
        ReFreshCurveBL();

        if (Instance021.instance._DataCtrl021.IsNiHeBtnDown)
        {
            DrawLine(Instance021.instance._DataCtrl021.WV2Btn.gameObject.activeSelf);
        }
    }



    /// <summary>
    /// 下拉菜单下压鼠标，用来显示按键按下
    /// </summary>
    public void OnToggleDown()
    {
        // Only records that this panel holds the pointer; the toggle's value is handled by
        // OnIsShowToggleChanged.
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = this.gameObject;
    }


    
    /// <summary>
    /// 切换显示与否
    /// </summary>
    public void OnIsShowToggleChanged()
    {
        // Copies each toggle's state into the curve at the same position, counting only
        // "gmeToggle-" children in sibling order. This relies on ReFreshCurveList creating one
        // toggle per curve in curve order, each appended as the last child.
        int intIndex = 0;
        foreach (Transform child in gmePanelBody.transform)
        {
            if (child.gameObject.name.StartsWith("gmeToggle-"))
            {
                labObjCurve.curves[intIndex].isShow = child.gameObject.GetComponent<Toggle>().isOn;
                intIndex++;
            }
        }
        // The redraw is left to the next Update.
        isToggleChanged = true;
    }



    /// <summary>
    /// 重新制作曲线图用的数据
    /// </summary>
    private void ReFreshCurveTable()
    {
        // Redraws "BLPoint" curves as dots and, when the fit button is down, the fitted line. Old
        // "gmePanelCurveDot-" dots and "gmeRBF" lines are removed first, so the redraw starts from
        // none.
        int intIndexParent;
        int intIndexChild;
        int intIndex;

        float x;
        float y;

        GameObject gmeTemp;
        //删除旧的点
        for (intIndexParent = 0; intIndexParent < gmePanelBody.transform.childCount; intIndexParent++)
        {
            if (gmePanelBody.transform.GetChild(intIndexParent).gameObject.name.StartsWith("gmePanelCurveDot-"))
            {
                UnityEngine.Object.DestroyImmediate(gmePanelBody.transform.GetChild(intIndexParent).gameObject);
                // DestroyImmediate removes the child at once, so the next child slides into this
                // index; stepping back re-examines it. With children [A, dot1, dot2, B], removing
                // dot1 at index 1 puts dot2 at index 1, which the step back keeps from being
                // skipped. The same pattern is used in each delete loop in this class.
                intIndexParent--;
            }
        }

        //删除旧的拟合线
        for (intIndexParent = 0; intIndexParent < gmePanelBody.transform.childCount; intIndexParent++)
        {
            if (gmePanelBody.transform.GetChild(intIndexParent).gameObject.name.StartsWith("gmeRBF"))
            {
                UnityEngine.Object.DestroyImmediate(gmePanelBody.transform.GetChild(intIndexParent).gameObject);
                intIndexParent--;
            }
        }

        for (intIndexChild = 0; intIndexChild < labObjCurve.curves.Count; intIndexChild++)//单个绘制对象
        {
            // Only visible "BLPoint" curves are drawn here.
            if (labObjCurve.curves[intIndexChild].isShow == true && labObjCurve.curves[intIndexChild].strDataSourceType == "BLPoint")
            {
                x = 0f;
                y = 0f;

                for (intIndex = 0; intIndex < labObjCurve.curves[intIndexChild].curveDatas.Count; intIndex++)
                {
                    gmeTemp = Instantiate(gmePanelBaseDot);
                    gmeTemp.SetActive(true);
                    x = labObjCurve.curves[intIndexChild].curveDatas[intIndex].fDataX;
                    y = labObjCurve.curves[intIndexChild].curveDatas[intIndex].fDataY;
                    // A point exactly at (0, 0) is still created, named and placed, but left
                    // inactive, so it is not shown.
                    if (x == 0f && y == 0f)
                    {
                        gmeTemp.SetActive(false);
                    }

                    x = x * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                    y = y * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
                    // "gmePanelCurveDot-" dots are removed by the next ReFreshCurveTable and by
                    // OnButtonClearClick, not by ReFreshCurveBL.
                    gmeTemp.name = "gmePanelCurveDot-" + labObjCurve.curves[intIndexChild].strShowName + "-" + intIndex;
                    gmeTemp.transform.SetParent(gmePanelBody.transform);
                    gmeTemp.transform.localScale = new Vector3(1, 1, 1);
                    gmeTemp.transform.Rotate(0f, 0f, 45);
                    gmeTemp.GetComponent<Image>().color = labObjCurve.curves[intIndexChild].colFront;
                    gmeTemp.GetComponent<RectTransform>().anchoredPosition = new Vector3(x, y);
                    gmeTemp.transform.localPosition = new Vector3(gmeTemp.transform.localPosition.x, gmeTemp.transform.localPosition.y, 0f);
                    // Undoes the 45 degree turn given above, so these dots end upright.
                    gmeTemp.transform.localEulerAngles = Vector3.zero;
                }

                // Runs once per shown "BLPoint" curve, after that curve's dots.
                if (Instance021.instance._DataCtrl021.IsNiHeBtnDown)
                {
                    DrawLine(Instance021.instance._DataCtrl021.WV2Btn.gameObject.activeSelf);
                }
            }
        }
    }

    /// <summary>
    /// 曲线理论点画线
    /// </summary>
    public void DrawLine(bool boo)
    {
        // Draws either the parabola y = K * x * x or a straight line through the recorded points
        // of curve 0, as "gmeRBF" segments under the body. It does nothing when there are no
        // curves or when Instance021.instance.goodDataNum is below 3.
        float x;
        float y;
        float lastX = 0;
        float lastY = 0;
        float aveX, aveY;
        float graphK;
        float intervalX;
        float fX;
        float slope;
        float intercept;
        float deltaX;
        float deltaY;
        float dis;
        float rad;
        int intIndexChild;
        int intIndex;
        int intIndex2;
        GameObject gmeTemp;

        if (labObjCurve.curves.Count == 0)
        {
            return;
        }
        if (Instance021.instance.goodDataNum < 3)
        {
            return;
        }

        //按常数K画抛物线
        if (boo)
        {
            // With boo true a parabola is drawn; a K of 0 draws nothing.
            graphK = Instance021.instance.ReturnGraphK();
            if (graphK == 0)
            {
                return;
            }
            // The x step is a tenth of fScaleX taken from the labObjCurve of the settings data,
            // and 100 samples start at x = 0. Example: step 0.1 and K 0.5 give x = 0, 0.1, ...,
            // 9.9, and at x = 2 the value is 0.5 * 4 = 2.
            intervalX = Instance021.instance._phy_gao_021_Data.panelSetting.labObjCurve.fScaleX / 10f;
            fX = 0f;

            for (intIndex = 0; intIndex < 100; intIndex++)
            {
                x = fX;
                y = Mathf.Pow(fX, 2f) * graphK;
                fX += intervalX;
                x = x * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                y = y * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                // The first sample only seeds lastX and lastY; each later one adds a segment from
                // the previous sample, 99 in all.
                if (intIndex > 0)
                {
                    gmeTemp = Instantiate(gmePanelBaseLine);
                    gmeTemp.SetActive(true);
                    // Named after curve 0; the "gmeRBF" prefix is what ReFreshCurveTable deletes.
                    gmeTemp.name = "gmeRBF" + labObjCurve.curves[0].strShowName + "-" + intIndex;
                    gmeTemp.transform.SetParent(gmePanelBody.transform);
                    gmeTemp.transform.localScale = new Vector3(1, 1, 1);

                    deltaX = x - lastX;
                    deltaY = y - lastY;
                    dis = Mathf.Sqrt(deltaX * deltaX + deltaY * deltaY);
                    rad = Math3D.XYToRad(deltaX, deltaY);

                    gmeTemp.GetComponent<RectTransform>().sizeDelta = new Vector2(dis, 1.3f);
                    gmeTemp.transform.localRotation = Quaternion.identity;
                    gmeTemp.transform.Rotate(0f, 0f, rad * Mathf.Rad2Deg);
                    gmeTemp.GetComponent<Image>().color = labObjCurve.curves[0].colFront;
                    gmeTemp.GetComponent<RectTransform>().anchoredPosition = new Vector3((x + lastX) * 0.5f, (y + lastY) * 0.5f);
                    gmeTemp.transform.localPosition = new Vector3(gmeTemp.transform.localPosition.x, gmeTemp.transform.localPosition.y, 0f);
                }
                lastX = x;
                lastY = y;
            }
            // The parabola mode ends here without the straight-line pass.
            return;
        }

        //按平均点拟合直线
        for (intIndexChild = 0; intIndexChild < labObjCurve.curves.Count; intIndexChild++)
        {
            // Straight-line mode runs over visible "BLPoint" curves only.
            if (labObjCurve.curves[intIndexChild].isShow == false || labObjCurve.curves[intIndexChild].strDataSourceType != "BLPoint")
            {
                continue;
            }

            // The inner loop runs once per data point of the current curve, and each pass reads
            // curves[0]: the mean of its first goodDataNum points and its point 0. curves[0] needs
            // at least goodDataNum points.
            for (intIndex = 0; intIndex < labObjCurve.curves[intIndexChild].curveDatas.Count; intIndex++)
            {
                aveX = 0f;
                aveY = 0f;
                for (intIndex2 = 0; intIndex2 < Instance021.instance.goodDataNum; intIndex2++)
                {
                    aveX += labObjCurve.curves[0].curveDatas[intIndex2].fDataX;
                    aveY += labObjCurve.curves[0].curveDatas[intIndex2].fDataY;
                }
                aveX /= Instance021.instance.goodDataNum;
                aveY /= Instance021.instance.goodDataNum;

                // The line passes through point 0 and the mean. Example: (1,2), (2,4), (3,6) with
                // goodDataNum 3 give mean (2,4), slope (4 - 2) / (2 - 1) = 2 and intercept 2 - 2 *
                // 1 = 0. When the mean has the same x as point 0, the float division gives an
                // infinite or NaN slope.
                slope = (aveY - labObjCurve.curves[0].curveDatas[0].fDataY) / (aveX - labObjCurve.curves[0].curveDatas[0].fDataX);
                intercept = labObjCurve.curves[0].curveDatas[0].fDataY - slope * labObjCurve.curves[0].curveDatas[0].fDataX;

                gmeTemp = Instantiate(gmePanelBaseLine);
                gmeTemp.SetActive(true);
                gmeTemp.name = "gmeRBF" + labObjCurve.curves[intIndexChild].strShowName + "-" + 1;
                gmeTemp.transform.SetParent(gmePanelBody.transform);
                gmeTemp.transform.localScale = new Vector3(1, 1, 1);

                // The angle comes from the pixel direction of one data unit along x, so unequal x
                // and y scales are handled. Example: slope 2, 50 pixels per unit in x and 25 in y
                // give the vector (50, 50), 45 degrees.
                rad = Math3D.XYToRad(1f * labObjCurve.fScalePixelX / labObjCurve.fScaleX, slope * labObjCurve.fScalePixelY / labObjCurve.fScaleY);
                // A fixed 1000-pixel length with the pivot at the left end, so the line extends
                // from its anchor in the direction of the angle.
                gmeTemp.GetComponent<RectTransform>().sizeDelta = new Vector2(1000f, 1.3f);
                gmeTemp.transform.localRotation = Quaternion.identity;
                gmeTemp.transform.Rotate(0f, 0f, rad * Mathf.Rad2Deg);
                gmeTemp.GetComponent<Image>().color = labObjCurve.curves[intIndexChild].colFront;
                gmeTemp.GetComponent<RectTransform>().pivot = new Vector2(0, 0.5f);

                // A non-negative intercept anchors the line where it crosses the y axis; a
                // negative one anchors it where it crosses the x axis, at x = -intercept / slope.
                // Example: slope 2 and intercept -2 give x = 1, placed at centerX + 1 *
                // fScalePixelX / fScaleX.
                if (intercept >= 0f)
                {
                    gmeTemp.GetComponent<RectTransform>().anchoredPosition = new Vector3(centerX, centerY + intercept * labObjCurve.fScalePixelY / labObjCurve.fScaleY);
                }
                else if (intercept < 0f)
                {
                    gmeTemp.GetComponent<RectTransform>().anchoredPosition = new Vector3(centerX + -intercept / slope * labObjCurve.fScalePixelX / labObjCurve.fScaleX, centerY);
                }
                gmeTemp.transform.localPosition = new Vector3(gmeTemp.transform.localPosition.x, gmeTemp.transform.localPosition.y, 0f);
            }
        }
    }






    /// <summary>
    /// 重新制作XY图用的数据
    /// </summary>
    private void ReFreshCurveBL()
    {
        // Rebuilds every visible "BPDataList" curve from its stored samples, the full-history
        // counterpart of the per-sample drawing in Update. Deletion covers "gmePanelCurveLine-"
        // and "gmePanelCurve-"; the two are distinct because "gmePanelCurveLine-" has no hyphen
        // right after "gmePanelCurve", and "gmePanelCurveDot-" dots are left to ReFreshCurveTable.
        int intIndexChild;
        int intIndex;

        float x;
        float y;
        float lastX;
        float lastY;
        float deltaX;
        float deltaY;
        float dis;
        float rad;

        GameObject gmeTemp;

        Rect rect;

        float fWidth;
        float fHeight;

        //删除
        for (intIndexChild = 0; intIndexChild < gmePanelBody.transform.childCount; intIndexChild++)
        {
            if (gmePanelBody.transform.GetChild(intIndexChild).gameObject.name.StartsWith("gmePanelCurveLine-")
                || gmePanelBody.transform.GetChild(intIndexChild).gameObject.name.StartsWith("gmePanelCurve-"))
            {
                UnityEngine.Object.DestroyImmediate(gmePanelBody.transform.GetChild(intIndexChild).gameObject);
                intIndexChild--;
            }
        }

        for (intIndexChild = 0; intIndexChild < labObjCurve.curves.Count; intIndexChild++)
        {
            // Curves with an empty x or y variable name are skipped along with hidden and
            // non-"BPDataList" ones.
            if (labObjCurve.curves[intIndexChild].isShow == false
                || labObjCurve.curves[intIndexChild].strDataSourceType != "BPDataList"
                || labObjCurve.curves[intIndexChild].strNameX == ""
                || labObjCurve.curves[intIndexChild].strNameY == "")
            {
                continue;
            }

            lastX = 0f;
            lastY = 0f;
            x = 0f;
            y = 0f;

            rect = gmePanelBody.GetComponent<RectTransform>().rect;
            fWidth = rect.width;
            fHeight = rect.height;

            // Seeding the previous point with sample 0 makes the first pass compare the point with
            // itself; the intIndex > 0 test below keeps it from getting a segment.
            if (labObjCurve.curves[intIndexChild].curveDatas.Count > 0)
            {
                lastX = labObjCurve.curves[intIndexChild].curveDatas[0].fDataX;
                lastY = labObjCurve.curves[intIndexChild].curveDatas[0].fDataY;
                lastX = lastX * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                lastY = lastY * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;
            }

            for (intIndex = 0; intIndex < labObjCurve.curves[intIndexChild].curveDatas.Count; intIndex++)
            {
                x = labObjCurve.curves[intIndexChild].curveDatas[intIndex].fDataX;
                y = labObjCurve.curves[intIndexChild].curveDatas[intIndex].fDataY;
                x = x * labObjCurve.fScalePixelX / labObjCurve.fScaleX + centerX;
                y = y * labObjCurve.fScalePixelY / labObjCurve.fScaleY + centerY;

                // Dots are created before the range test, so every sample of a dot-style curve
                // gets one, inside or outside the visible area.
                if (labObjCurve.curves[intIndexChild].strDrawType.Contains("Dot"))
                {
                    gmeTemp = Instantiate(gmePanelBaseDot);
                    gmeTemp.SetActive(true);
                    gmeTemp.name = "gmePanelCurve-" + labObjCurve.curves[intIndexChild].strShowName + "-" + intIndex;
                    gmeTemp.transform.SetParent(gmePanelBody.transform);
                    gmeTemp.transform.localScale = new Vector3(1, 1, 1);
                    gmeTemp.transform.Rotate(0f, 0f, 45);
                    gmeTemp.GetComponent<Image>().color = labObjCurve.curves[intIndexChild].colFront;
                    gmeTemp.GetComponent<RectTransform>().anchoredPosition = new Vector3(x, y);
                    gmeTemp.transform.localPosition = new Vector3(gmeTemp.transform.localPosition.x, gmeTemp.transform.localPosition.y, 0f);
                }

                //两点都在显示范围同一侧之外时不画线
                if ((lastX < -fWidth / 2 && x < -fWidth / 2) || (lastX > fWidth / 2 && x > fWidth / 2)
                    || (lastY < -fHeight / 2 && y < -fHeight / 2) || (lastY > fHeight / 2 && y > fHeight / 2))
                {
                    // The previous point still advances, so the next segment starts from this
                    // sample.
                    lastX = x;
                    lastY = y;
                    continue;
                }

                // Segments use the same length, angle and midpoint construction as in Update.
                if (intIndex > 0 && labObjCurve.curves[intIndexChild].strDrawType.Contains("Line"))
                {
                    gmeTemp = Instantiate(gmePanelBaseLine);
                    gmeTemp.SetActive(true);
                    gmeTemp.name = "gmePanelCurveLine-" + labObjCurve.curves[intIndexChild].strShowName + "-" + intIndex;
                    gmeTemp.transform.SetParent(gmePanelBody.transform);
                    gmeTemp.transform.localScale = new Vector3(1, 1, 1);

                    deltaX = x - lastX;
                    deltaY = y - lastY;
                    dis = Mathf.Sqrt(deltaX * deltaX + deltaY * deltaY);
                    rad = Math3D.XYToRad(deltaX, deltaY);

                    gmeTemp.transform.rotation = Quaternion.identity;
                    gmeTemp.transform.Rotate(0f, 0f, rad * Mathf.Rad2Deg);
                    gmeTemp.GetComponent<Image>().color = labObjCurve.curves[intIndexChild].colFront;
                    gmeTemp.GetComponent<RectTransform>().sizeDelta = new Vector2(dis, 1.3f);
                    gmeTemp.GetComponent<RectTransform>().anchoredPosition = new Vector3((x + lastX) * 0.5f, (y + lastY) * 0.5f);
                    gmeTemp.transform.localPosition = new Vector3(gmeTemp.transform.localPosition.x, gmeTemp.transform.localPosition.y, 0f);
                }
                lastX = x;
                lastY = y;
            }
        }
    }


    /// <summary>
    /// 重刷表格
    /// </summary>
    private void ReFreshCurveList()
    {
        // Rebuilds the per-curve toggles, one per curve in curve order, each showing the curve's
        // name in its colour and its isShow state. Placement depends on labObjCurve.strShowWhere;
        // for a value other than the four checked below the old toggles are removed and none are
        // created.
        int intIndexParent;
        int intIndexChild;
        int intIndex;

        float width = 0f;
        float widthX = 0f;
        GameObject curveName;


        //删除下拉表
        for (intIndexParent = 0; intIndexParent < gmePanelBody.transform.childCount; intIndexParent++)
        {
            if (gmePanelBody.transform.GetChild(intIndexParent).gameObject.name.StartsWith("gmeToggle-"))
            {
                UnityEngine.Object.DestroyImmediate(gmePanelBody.transform.GetChild(intIndexParent).gameObject);
                intIndexParent--;
            }
        }

        // Toggles are created inactive and stacked downward from the top left: y = -10, -25, -40
        // and so on.
        if (this.labObjCurve.strShowWhere == "混合坐标")
        {
            for (intIndexChild = 0; intIndexChild < labObjCurve.curves.Count; intIndexChild++)
            {
                // Cloned into the template's parent, gmePanelBody, where the "gmeToggle-" scans
                // find them.
                curveName = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                curveName.SetActive(false);
                curveName.name = "gmeToggle-" + labObjCurve.curves[intIndexChild].strShowName;
                curveName.transform.SetParent(gmeToggleIsShow.transform.parent);
                curveName.transform.localScale = gmeToggleIsShow.transform.localScale;
                curveName.GetComponent<RectTransform>().anchoredPosition = new Vector2(4f, -10 - 15 * intIndexChild);

                Lab3D.GetChildGameObjectByName(curveName, "Text").GetComponent<Text>().text = labObjCurve.curves[intIndexChild].strShowName;
                Lab3D.GetChildGameObjectByName(curveName, "Text").GetComponent<Text>().color = labObjCurve.curves[intIndexChild].colFront;
                curveName.GetComponent<Toggle>().isOn = labObjCurve.curves[intIndexChild].isShow;
            }
            return;
        }

        // Toggles stay active and are right-aligned by the widest label in a second pass.
        if (this.labObjCurve.strShowWhere == "累计坐标")
        {
            //宽度极限处理
            widthX = 0f;
            for (intIndexChild = 0; intIndexChild < labObjCurve.curves.Count; intIndexChild++)
            {
                curveName = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                curveName.SetActive(true);
                curveName.name = "gmeToggle-" + labObjCurve.curves[intIndexChild].strShowName;
                curveName.transform.SetParent(gmeToggleIsShow.transform.parent);
                curveName.transform.localScale = gmeToggleIsShow.transform.localScale;
                curveName.GetComponent<RectTransform>().anchoredPosition = new Vector2(4f, 0f);

                Lab3D.GetChildGameObjectByName(curveName, "Text").GetComponent<Text>().text = labObjCurve.curves[intIndexChild].strShowName;
                Lab3D.GetChildGameObjectByName(curveName, "Text").GetComponent<Text>().color = labObjCurve.curves[intIndexChild].colFront;
                curveName.GetComponent<Toggle>().isOn = labObjCurve.curves[intIndexChild].isShow;
                // preferredWidth of the cloned label, measured before the second pass changes its
                // font size.
                width = Lab3D.GetChildGameObjectByName(curveName, "Text").GetComponent<Text>().preferredWidth;

                if (width > widthX)
                {
                    widthX = width;
                }
            }

            intIndex = 0;
            for (intIndexParent = 0; intIndexParent < gmePanelBody.transform.childCount; intIndexParent++)
            {
                if (gmePanelBody.transform.GetChild(intIndexParent).gameObject.name.StartsWith("gmeToggle-"))
                {
                    // x = oldWidth - widest * 0.6 * 1.2 - 20, where 0.6 is the label scale set on
                    // the next line. Example: a body 400 wide and a widest label of 100 give 400 -
                    // 72 - 20 = 308; rows step down by 15 from -10.
                    gmePanelBody.transform.GetChild(intIndexParent).gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(this.oldWidth - widthX * 0.6f * 1.2f - 20f, -10 - 15 * intIndex);
                    // Child 1 of the toggle is treated as the label: scaled to 0.6 with font size
                    // 28.
                    gmePanelBody.transform.GetChild(intIndexParent).GetChild(1).localScale = new Vector3(0.6f, 0.6f, 0.6f);
                    gmePanelBody.transform.GetChild(intIndexParent).GetChild(1).GetComponent<Text>().fontSize = 28;
                    intIndex++;
                }
            }
            return;
        }

        // Inactive toggles stacked upward from the bottom left. Example: oldHeight 300 gives y =
        // -290, -275, -260 and so on.
        if (this.labObjCurve.strShowWhere == "左下坐标")
        {
            for (intIndexChild = 0; intIndexChild < labObjCurve.curves.Count; intIndexChild++)
            {
                curveName = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                curveName.SetActive(false);
                curveName.name = "gmeToggle-" + labObjCurve.curves[intIndexChild].strShowName;
                curveName.transform.SetParent(gmeToggleIsShow.transform.parent);
                curveName.transform.localScale = gmeToggleIsShow.transform.localScale;
                curveName.GetComponent<RectTransform>().anchoredPosition = new Vector2(4f, -this.oldHeight + 10f + 15 * intIndexChild);

                Lab3D.GetChildGameObjectByName(curveName, "Text").GetComponent<Text>().text = labObjCurve.curves[intIndexChild].strShowName;
                Lab3D.GetChildGameObjectByName(curveName, "Text").GetComponent<Text>().color = labObjCurve.curves[intIndexChild].colFront;
                curveName.GetComponent<Toggle>().isOn = labObjCurve.curves[intIndexChild].isShow;
            }
            return;
        }

        // Inactive toggles in the bottom right, aligned by the widest label like the "累计坐标" case
        // but 18 pixels from the right edge and stacked upward from the bottom.
        if (this.labObjCurve.strShowWhere == "游戏坐标")
        {
            //宽度极限处理
            widthX = 0f;
            for (intIndexChild = 0; intIndexChild < labObjCurve.curves.Count; intIndexChild++)
            {
                curveName = Instantiate(gmeToggleIsShow, Vector3.zero, gmeToggleIsShow.transform.rotation);
                curveName.SetActive(false);
                curveName.name = "gmeToggle-" + labObjCurve.curves[intIndexChild].strShowName;
                curveName.transform.SetParent(gmeToggleIsShow.transform.parent);
                curveName.transform.localScale = gmeToggleIsShow.transform.localScale;
                curveName.GetComponent<RectTransform>().anchoredPosition = new Vector2(4f, 0f);

                Lab3D.GetChildGameObjectByName(curveName, "Text").GetComponent<Text>().text = labObjCurve.curves[intIndexChild].strShowName;
                Lab3D.GetChildGameObjectByName(curveName, "Text").GetComponent<Text>().color = labObjCurve.curves[intIndexChild].colFront;
                curveName.GetComponent<Toggle>().isOn = labObjCurve.curves[intIndexChild].isShow;
                width = Lab3D.GetChildGameObjectByName(curveName, "Text").GetComponent<Text>().preferredWidth;

                if (width > widthX)
                {
                    widthX = width;
                }
            }

            intIndex = 0;
            for (intIndexParent = 0; intIndexParent < gmePanelBody.transform.childCount; intIndexParent++)
            {
                if (gmePanelBody.transform.GetChild(intIndexParent).gameObject.name.StartsWith("gmeToggle-"))
                {
                    gmePanelBody.transform.GetChild(intIndexParent).gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(this.oldWidth - widthX * 0.6f * 1.2f - 18f, -this.oldHeight + 10f + 15 * intIndex);
                    intIndex++;
                }
            }
        }
    }

    
    /// <summary>
    /// 重新制作表格
    /// </summary>
    private void ReFreshGrid()
    {
        // Repaints body, axes and scale markers, deletes the previous grid lines, dots and tick
        // labels, and rebuilds horizontal lines with y labels, then vertical lines with x labels.
        // Horizontal lines and their dots are parented under gmePanelX but carry "gmePanelYSub-"
        // and "gmePanelYSubDot-" names, vertical ones under gmePanelY carry "gmePanelXSub-" and
        // "gmePanelXSubDot-", and the deletions below look for exactly these pairs.
        GameObject gme;
        bool isFirst;
        int intIndex;
        int intIndexX;
        int intIndexY;
        int intIndexSub;

        float fWidthX;
        float fWidthY;

        //设置颜色与文字
        gmePanelBody.GetComponent<Image>().color = new Color(0f, 0f, 0f, 0.29411766f);
        // Fixed translucent black backgrounds for body and root; the remaining grid parts take
        // labObjCurve.colFront.
        this.gameObject.GetComponent<Image>().color = new Color(0f, 0f, 0f, 0.14117648f);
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

        //坐标指向调整
        gmePixelScaleX.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX + labObjCurve.fScalePixelX, centerY);
        // Markers sit one grid step from the origin along each axis.
        gmePixelScaleY.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX, centerY + labObjCurve.fScalePixelY);

        //删除
        for (intIndex = 0; intIndex < gmePanelX.transform.childCount; intIndex++)
        {
            // The template children are named without a trailing hyphen, so they match none of
            // these prefixes and survive.
            if (gmePanelX.transform.GetChild(intIndex).gameObject.name.StartsWith("gmePanelYSub-")
                || gmePanelX.transform.GetChild(intIndex).gameObject.name.StartsWith("gmePanelYSubDot-"))
            {
                UnityEngine.Object.DestroyImmediate(gmePanelX.transform.GetChild(intIndex).gameObject);
                intIndex--;
            }
        }

        for (intIndex = 0; intIndex < gmePanelY.transform.childCount; intIndex++)
        {
            if (gmePanelY.transform.GetChild(intIndex).gameObject.name.StartsWith("gmePanelYNumber-"))
            {
                UnityEngine.Object.DestroyImmediate(gmePanelY.transform.GetChild(intIndex).gameObject);
                intIndex--;
            }
        }

        for (intIndex = 0; intIndex < gmePanelY.transform.childCount; intIndex++)
        {
            if (gmePanelY.transform.GetChild(intIndex).gameObject.name.StartsWith("gmePanelXSub-")
                || gmePanelY.transform.GetChild(intIndex).gameObject.name.StartsWith("gmePanelXSubDot-"))
            {
                UnityEngine.Object.DestroyImmediate(gmePanelY.transform.GetChild(intIndex).gameObject);
                intIndex--;
            }
        }

        for (intIndex = 0; intIndex < gmePanelX.transform.childCount; intIndex++)
        {
            if (gmePanelX.transform.GetChild(intIndex).gameObject.name.StartsWith("gmePanelXNumber-"))
            {
                UnityEngine.Object.DestroyImmediate(gmePanelX.transform.GetChild(intIndex).gameObject);
                intIndex--;
            }
        }


        // The stored body size is used, not the live rect.
        fWidthX = oldWidth;
        fWidthY = oldHeight;

        //Y方向的横线与数字
        isFirst = true;
        // The start index is the body's lower edge in grid steps, cast to int, which truncates
        // toward zero; rows continue while their height above the body's bottom is within the body
        // height. Example: height 300, centerY -50, 50 pixels per step: start (int)((50 - 150) /
        // 50) = -2, and 150 - 50 + 50 * i <= 300 holds up to i = 4, so rows -2 to 4 are built.
        for (intIndexY = (int)((-centerY - fWidthY / 2) / labObjCurve.fScalePixelY); fWidthY / 2 + centerY + labObjCurve.fScalePixelY * intIndexY <= fWidthY; intIndexY++)
        {
            // The first row also gets nine minor lines below it, filling the step under the first
            // major line.
            if (isFirst)
            {
                isFirst = false;
                if (labObjCurve.isShowSubGrid)
                {
                    //制作象限内部小网格线
                    for (intIndexSub = 1; intIndexSub <= 9; intIndexSub++)
                    {
                        gme = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        gme.name = "gmePanelYSub-" + intIndexY;
                        gme.SetActive(true);
                        gme.transform.SetParent(gmePanelXSub.transform.parent);
                        // Minor lines are thinner (y scale 0.3) and fainter (alpha 0.125 against
                        // 0.25 for major lines).
                        gme.transform.localScale = new Vector3(1, 0.3f, 1);
                        gme.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        // Minor lines sit at tenths of a step: with 50 pixels per step and row -2
                        // they fall at -105, -110, ..., -145.
                        gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * intIndexY - labObjCurve.fScalePixelY / 10 * intIndexSub);
                        gme.GetComponent<RectTransform>().sizeDelta = new Vector2(fWidthX, 1);
                        gme.transform.localPosition = new Vector3(gme.transform.localPosition.x, gme.transform.localPosition.y, 0f);
                    }
                }
            }

            // Row 0 is the axis itself, so it gets no major line, only the minor lines above it
            // when enabled.
            if (intIndexY == 0)
            {
                if (labObjCurve.isShowSubGrid)
                {
                    //制作象限内部小网格线
                    for (intIndexSub = 1; intIndexSub <= 9; intIndexSub++)
                    {
                        gme = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        gme.name = "gmePanelYSub-" + intIndexY;
                        gme.SetActive(true);
                        gme.transform.SetParent(gmePanelXSub.transform.parent);
                        gme.transform.localScale = new Vector3(1, 0.3f, 1);
                        gme.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * intIndexY + labObjCurve.fScalePixelY / 10 * intIndexSub);
                        gme.GetComponent<RectTransform>().sizeDelta = new Vector2(fWidthX, 1);
                        gme.transform.localPosition = new Vector3(gme.transform.localPosition.x, gme.transform.localPosition.y, 0f);
                    }
                }
            }
            else if (labObjCurve.isShowGrid)
            {
                gme = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                gme.name = "gmePanelYSub-" + intIndexY;
                gme.SetActive(true);
                gme.transform.SetParent(gmePanelXSub.transform.parent);
                gme.transform.localScale = new Vector3(1, 1, 1);
                gme.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.25f);
                gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * intIndexY);
                gme.GetComponent<RectTransform>().sizeDelta = new Vector2(fWidthX, 1);
                gme.transform.localPosition = new Vector3(gme.transform.localPosition.x, gme.transform.localPosition.y, 0f);

                // Minor lines above other rows are drawn only when the major grid is on too.
                if (labObjCurve.isShowSubGrid)
                {
                    //制作象限内部小网格线
                    for (intIndexSub = 1; intIndexSub <= 9; intIndexSub++)
                    {
                        gme = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        gme.name = "gmePanelYSub-" + intIndexY;
                        gme.SetActive(true);
                        gme.transform.SetParent(gmePanelXSub.transform.parent);
                        gme.transform.localScale = new Vector3(1, 0.3f, 1);
                        gme.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, labObjCurve.fScalePixelY * intIndexY + labObjCurve.fScalePixelY / 10 * intIndexSub);
                        gme.GetComponent<RectTransform>().sizeDelta = new Vector2(fWidthX, 1);
                        gme.transform.localPosition = new Vector3(gme.transform.localPosition.x, gme.transform.localPosition.y, 0f);
                    }
                }
            }
            else if (intIndexY != 1)
            {
                //制作坐标轴上的点
                gme = Instantiate(gmePanelXSubDot, Vector3.zero, gmePanelXSub.transform.rotation);
                // With the major grid off, an axis dot marks each row except row 1, which is the
                // height gmePixelScaleY is placed at.
                gme.name = "gmePanelYSubDot-" + intIndexY;
                gme.SetActive(true);
                gme.transform.SetParent(gmePanelXSub.transform.parent);
                gme.transform.localScale = new Vector3(1, 1, 1);
                gme.GetComponent<Image>().color = labObjCurve.colFront;
                gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX + 1f, labObjCurve.fScalePixelY * intIndexY);
                gme.transform.localPosition = new Vector3(gme.transform.localPosition.x, gme.transform.localPosition.y, 0f);
            }

            //制作数字
            gme = Instantiate(textYNumber.gameObject, Vector3.zero, gmePanelXSub.transform.rotation);
            // Every row gets a label, including 0; the x axis skips its 0 label, so the origin is
            // labelled once.
            gme.SetActive(true);
            gme.name = "gmePanelYNumber-" + intIndexY;
            gme.transform.SetParent(textYNumber.transform.parent);

            //设置颜色与可视化
            gme.transform.localScale = new Vector3(0.5f, 0.5f, 1);
            // Shifted down by half the body height plus 9 pixels, then up to the row's height.
            gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(-4, -fWidthY / 2 - 9 + centerY + labObjCurve.fScalePixelY * intIndexY);
            gme.GetComponent<Text>().color = labObjCurve.colFront;
            // Below 0.1 units per step, non-zero labels get two decimals: fScaleY 0.05 at row 3
            // shows "0.15". Otherwise the default float text is used, for example "1.5" for 0.5 at
            // row 3.
            if (labObjCurve.fScaleY < 0.1 && intIndexY != 0)
            {
                gme.GetComponent<Text>().text = (intIndexY * labObjCurve.fScaleY).ToString("0.00");
            }
            else
            {
                gme.GetComponent<Text>().text = (intIndexY * labObjCurve.fScaleY).ToString();
            }
            gme.transform.localPosition = new Vector3(gme.transform.localPosition.x, gme.transform.localPosition.y, 0f);
        }

        //X方向的竖线与数字
        isFirst = true;
        // Same range rule across the width. Example: width 400, centerX -85, 50 per step: start
        // (int)((85 - 200) / 50) = (int)(-2.3) = -2, and 200 - 85 + 50 * i <= 400 holds up to i =
        // 5.
        for (intIndexX = (int)((-centerX - fWidthX / 2) / labObjCurve.fScalePixelX); fWidthX / 2 + centerX + labObjCurve.fScalePixelX * intIndexX <= fWidthX; intIndexX++)
        {
            // The first column gets nine minor lines to its left.
            if (isFirst)
            {
                isFirst = false;
                if (labObjCurve.isShowSubGrid)
                {
                    //制作象限内部小网格线
                    for (intIndexSub = 1; intIndexSub <= 9; intIndexSub++)
                    {
                        gme = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                        gme.name = "gmePanelXSub-" + intIndexX;
                        gme.SetActive(true);
                        gme.transform.SetParent(gmePanelYSub.transform.parent);
                        gme.transform.localScale = new Vector3(0.3f, 1, 1);
                        gme.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * intIndexX - labObjCurve.fScalePixelX / 10 * intIndexSub, 0);
                        gme.GetComponent<RectTransform>().sizeDelta = new Vector2(1, fWidthY);
                    }
                }
            }

            if (intIndexX == 0)
            {
                if (labObjCurve.isShowSubGrid)
                {
                    //制作象限内部小网格线
                    for (intIndexSub = 1; intIndexSub <= 9; intIndexSub++)
                    {
                        gme = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                        gme.name = "gmePanelXSub-" + intIndexX;
                        gme.SetActive(true);
                        gme.transform.SetParent(gmePanelYSub.transform.parent);
                        gme.transform.localScale = new Vector3(0.3f, 1, 1);
                        gme.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * intIndexX + labObjCurve.fScalePixelX / 10 * intIndexSub, 0);
                        gme.GetComponent<RectTransform>().sizeDelta = new Vector2(1, fWidthY);
                        gme.transform.localPosition = new Vector3(gme.transform.localPosition.x, gme.transform.localPosition.y, 0f);
                    }
                }
            }
            else if (labObjCurve.isShowGrid)
            {
                // Major vertical line at each non-zero column when the grid is on.
                gme = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                gme.name = "gmePanelXSub-" + intIndexX;
                gme.SetActive(true);
                gme.transform.SetParent(gmePanelYSub.transform.parent);
                gme.transform.localScale = new Vector3(1, 1, 1);
                gme.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.25f);
                gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * intIndexX, 0);
                gme.GetComponent<RectTransform>().sizeDelta = new Vector2(1, fWidthY);
                gme.transform.localPosition = new Vector3(gme.transform.localPosition.x, gme.transform.localPosition.y, 0f);

                if (labObjCurve.isShowSubGrid)
                {
                    //制作象限内部小网格线
                    for (intIndexSub = 1; intIndexSub <= 9; intIndexSub++)
                    {
                        gme = Instantiate(gmePanelYSub, Vector3.zero, gmePanelYSub.transform.rotation);
                        gme.name = "gmePanelXSub-" + intIndexX;
                        gme.SetActive(true);
                        gme.transform.SetParent(gmePanelYSub.transform.parent);
                        gme.transform.localScale = new Vector3(0.3f, 1, 1);
                        gme.GetComponent<Image>().color = new Color(labObjCurve.colFront.r, labObjCurve.colFront.g, labObjCurve.colFront.b, 0.125f);
                        gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * intIndexX + labObjCurve.fScalePixelX / 10 * intIndexSub, 0);
                        gme.GetComponent<RectTransform>().sizeDelta = new Vector2(1, fWidthY);
                        gme.transform.localPosition = new Vector3(gme.transform.localPosition.x, gme.transform.localPosition.y, 0f);
                    }
                }
            }
            else if (intIndexX != 1)
            {
                //制作坐标轴上的点
                gme = Instantiate(gmePanelYSubDot, Vector3.zero, gmePanelYSub.transform.rotation);
                // With the major grid off, an axis dot marks each column except 1, where
                // gmePixelScaleX is placed.
                gme.name = "gmePanelXSubDot-" + intIndexX;
                gme.SetActive(true);
                gme.transform.SetParent(gmePanelYSub.transform.parent);
                gme.transform.localScale = new Vector3(1, 1, 1);
                gme.GetComponent<Image>().color = labObjCurve.colFront;
                gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(labObjCurve.fScalePixelX * intIndexX, centerY + 1f);
                gme.transform.localPosition = new Vector3(gme.transform.localPosition.x, gme.transform.localPosition.y, 0f);
            }

            // No label at column 0.
            if (intIndexX != 0)
            {
                //制作数字
                gme = Instantiate(textXNumber.gameObject, Vector3.zero, gmePanelYSub.transform.rotation);
                gme.SetActive(true);
                gme.name = "gmePanelXNumber-" + intIndexX;
                gme.transform.SetParent(textXNumber.transform.parent);

                //设置颜色与可视化
                gme.transform.localScale = new Vector3(0.5f, 0.5f, 1);
                gme.GetComponent<RectTransform>().anchoredPosition = new Vector2(-fWidthX / 2 + centerX + labObjCurve.fScalePixelX * intIndexX, -4);
                gme.GetComponent<Text>().color = labObjCurve.colFront;
                // X labels always use the default float text, without the two-decimal rule used
                // for y.
                gme.GetComponent<Text>().text = (intIndexX * labObjCurve.fScaleX).ToString();
                gme.transform.localPosition = new Vector3(gme.transform.localPosition.x, gme.transform.localPosition.y, 0f);
            }
        }
    }


    

    /// <summary>
    /// Unregisters the model added in Awake.
    /// </summary>
    private void OnDestroy()
    {
        Lab3D.labObjs.Remove(labObjCurve);
    }





    /// <summary>
    /// 按下记录按钮
    /// </summary>
    public void OnButtonRecordClick()
    {
        // From stopped, clears recorded data and starts timing; from paused, resumes. In both
        // cases only pause and stop are left clickable.
        int intIndex;

        //更改状态机
        if (labObjCurve.iRecordState == 1)
        {
            // Already recording: nothing changes.
            return;
        }

        gmeButtonSetting.GetComponent<Button>().interactable = false;
        gmeButtonRecord.GetComponent<Button>().interactable = false;
        gmeButtonPause.GetComponent<Button>().interactable = true;
        gmeButtonStop.GetComponent<Button>().interactable = true;

        if (labObjCurve.iRecordState == 0)
        {
            //清除优先
            for (intIndex = 0; intIndex < labObjCurve.curves.Count; intIndex++)
            {
                // Only "BPDataList" data is cleared; "BLPoint" data is kept.
                if (labObjCurve.curves[intIndex].strDataSourceType == "BPDataList")
                {
                    labObjCurve.curves[intIndex].curveDatas.Clear();
                }
            }

            // With the data empty, this removes the old recorded dots and segments and recreates
            // none.
            ReFreshCurveBL();
            labObjCurve.iRecordState = 1;
            fStartRecordTime = Time.time;
            // fRecordTime starts at 0.
            fRecordTime = Time.time - fStartRecordTime;
        }
        else if (labObjCurve.iRecordState == 2)
        {
            labObjCurve.iRecordState = 1;
            // Resume shifts the start forward by the pause length, as in OnButtonPauseClick.
            fStartRecordTime += Time.time - fPauseRecordTime;
        }
    }

    /// <summary>
    /// 按下暂停
    /// </summary>
    public void OnButtonPauseClick()
    {
        // Toggles between recording and paused, relabelling the button; in the stopped state only
        // the button flags change.
        gmeButtonRecord.GetComponent<Button>().interactable = false;
        gmeButtonPause.GetComponent<Button>().interactable = true;
        gmeButtonStop.GetComponent<Button>().interactable = true;

        //更改状态机
        if (labObjCurve.iRecordState == 1)
        {
            textButtonPause.text = "继续";
            labObjCurve.iRecordState = 2;
            // Pause moment, used to shift the start time on resume.
            fPauseRecordTime = Time.time;
        }
        else if (labObjCurve.iRecordState == 2)
        {
            textButtonPause.text = "暂停";
            labObjCurve.iRecordState = 1;
            fStartRecordTime += Time.time - fPauseRecordTime;
        }
    }

    /// <summary>
    /// 按下停止按钮
    /// </summary>
    public void OnButtonStopClick()
    {
        // Returns to stopped and re-enables record and settings. The samples stay in the curves
        // until the next record from stopped clears them.
        gmeButtonSetting.GetComponent<Button>().interactable = true;
        gmeButtonRecord.GetComponent<Button>().interactable = true;
        gmeButtonPause.GetComponent<Button>().interactable = false;
        gmeButtonStop.GetComponent<Button>().interactable = false;

        //更改状态机
        if (labObjCurve.iRecordState == 1 || labObjCurve.iRecordState == 2)
        {
            labObjCurve.iRecordState = 0;
        }
    }



    /// <summary>
    /// 按下清除按钮
    /// </summary>
    public void OnButtonClearClick()
    {
        // Removes every body child whose name starts with "gmePanelCurve", which covers the dot,
        // segment and point prefixes, then every child starting with "gmeToggle", then empties the
        // data of every curve of either source type.
        int intIndexChild;
        int intIndex;

        //删除表格
        for (intIndex = 0; intIndex < gmePanelBody.transform.childCount; intIndex++)
        {
            if (gmePanelBody.transform.GetChild(intIndex).gameObject.name.StartsWith("gmePanelCurve"))
            {
                UnityEngine.Object.DestroyImmediate(gmePanelBody.transform.GetChild(intIndex).gameObject);
                intIndex--;
            }
        }

        //删除下拉表
        for (intIndex = 0; intIndex < gmePanelBody.transform.childCount; intIndex++)
        {
            if (gmePanelBody.transform.GetChild(intIndex).gameObject.name.StartsWith("gmeToggle"))
            {
                UnityEngine.Object.DestroyImmediate(gmePanelBody.transform.GetChild(intIndex).gameObject);
                intIndex--;
            }
        }

        //清除数据
        for (intIndexChild = 0; intIndexChild < labObjCurve.curves.Count; intIndexChild++)
        {
            labObjCurve.curves[intIndexChild].curveDatas.Clear();
        }
    }


    /// <summary>
    /// 更改曲线设置。包括曲线颜色与曲线标注名
    /// </summary>
    public void OnButtonSettingClick()
    {
        // Opens the settings panel under the object named "panelControl" only if no child there
        // starts with "PanelCurveObjectSetting", so repeated clicks do not open a second one.
        GameObject gme = UnityEngine.GameObject.Find("panelControl");

        if (Lab3D.GetChildGameObjectStartsWith(gme, "PanelCurveObjectSetting") == null)
        {
            GameObject gmeTemp = UnityEngine.Object.Instantiate(Resources.Load("gmePanelCurveObjectSetting"), Vector3.zero, Quaternion.identity) as GameObject;
            gmeTemp.name = "PanelCurveObjectSetting";
            gmeTemp.transform.SetParent(gme.transform);
            // Scale is PanelFormScaleBase / PanelFormScale on each axis; for example 1 / 2 gives
            // 0.5.
            gmeTemp.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);

            // Centred on the screen in world position.
            gmeTemp.transform.position = new Vector3(Screen.width / 2, Screen.height / 2, 0);
            // The settings panel gets the same model and this object, so its edits act on this
            // chart's data.
            gmeTemp.GetComponent<_PanelCurveObjectSetting_S>().labObjCurve = this.labObjCurve;
            gmeTemp.GetComponent<_PanelCurveObjectSetting_S>().gmePanelCurveObject = this.gameObject;
        }

    }




    /// <summary>
    /// 刷新界面
    /// </summary>
    public void OnButtonRefreshClick()
    {
        // Full rebuild in the order grid, toggles, point curves, recorded curves, then z reset;
        // Start also calls it.
        ReFreshGrid();
        ReFreshCurveList();
        ReFreshCurveTable();
        ReFreshCurveBL();
        SetZZero();
    }


    /// <summary>
    /// 置零所有物体
    /// </summary>
    public void SetZZero()
    {
        //调整z到0
        for(int i=0;i<gmePanelBody.transform.childCount;i++)
        {
            // Zeroes the local z of each direct child of the body.
            gmePanelBody.transform.GetChild(i).transform.localPosition = new Vector3(gmePanelBody.transform.GetChild(i).transform.localPosition.x, gmePanelBody.transform.GetChild(i).transform.localPosition.y, 0f);
        }

        // Grid lines and labels live one level deeper; this reaches the children of the body's
        // first two children by sibling index, so it depends on hierarchy order.
        for (int i = 0; i < gmePanelBody.transform.GetChild(0).childCount; i++)
        {
            gmePanelBody.transform.GetChild(0).GetChild(i).transform.localPosition = new Vector3(gmePanelBody.transform.GetChild(0).GetChild(i).transform.localPosition.x, gmePanelBody.transform.GetChild(0).GetChild(i).transform.localPosition.y, 0f);
        }

        for (int i = 0; i < gmePanelBody.transform.GetChild(1).childCount; i++)
        {
            gmePanelBody.transform.GetChild(1).GetChild(i).transform.localPosition = new Vector3(gmePanelBody.transform.GetChild(1).GetChild(i).transform.localPosition.x, gmePanelBody.transform.GetChild(1).GetChild(i).transform.localPosition.y, 0f);
        }
    }
}
