/*
 * Drives a conical-pendulum scene in Unity. A sphere hangs on a line from a top point; once
 * dragged out and set spinning, it circles the vertical axis through the origin at the angular
 * speed that physics gives for its line angle and radius. FixedUpdate does nearly all the work
 * each step, in a fixed order: it turns labels toward the active desktop or VR camera, prepares a
 * table row when a drag starts, handles the rule's panel, advances the rotation and its circle
 * trace, refreshes readouts and force arrows while dragging, redraws the angle arc, and snaps the
 * rule on release. SphereTriggerCtrl counts laps and, once an end is requested, freezes the sphere
 * and writes height, time, laps, angle and period into the shared Instance018 singleton. Button
 * handlers keep their mode in their own label text, comparing it with localized dictionary
 * entries.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;


public partial class phy_gao_018 : MonoBehaviour
{
    public GameObject JinShuSphere;
    public GameObject JinShuSphereV;
    public GameObject UpSphere;
    public GameObject LineCylinder;
    public GameObject CubeB;
    public GameObject CanvasView;
    public GameObject CanvasViewVR;
    GameObject gmeCameraMain;
    public GameObject gmeCameraMainVR;
    GameObject gmeCameraMainZSpace;
    GameObject gmeCameraMainFSpace;
    RawImage RawImage;
    RawImage RawImageVR;
    public RenderTexture TextureH;
    public RenderTexture TextureR;
    public Text time_text;
    public Text time_textVR;
    /// <summary>
    /// True while the sphere spins; the rotation step, the rule click handler and ResetTime read
    /// it, and ResetTime and SphereTriggerCtrl clear it.
    /// </summary>
    public bool JinShuSphereRotate;
    /// <summary>
    /// Set when a press on the placed sphere is detected in FixedUpdate and cleared on the first
    /// released frame, so all drag readouts refresh only during a drag.
    /// </summary>
    public bool JinShuSphereMove;
    /// <summary>
    /// Set by EndRotateBtn; SphereTriggerCtrl checks it to finish the run at the next trigger call
    /// instead of stopping at once.
    /// </summary>
    public bool IsEndRotate;
    public float T;
    float L;
    /// <summary>
    /// Angle in degrees between the line and UpSphere's downward axis, refreshed every drag step
    /// and reused for the period and the force arrows after release.
    /// </summary>
    public float θ;
    /// <summary>
    /// Angular speed in degrees per second; the rotation step divides it by 100 because each fixed
    /// step lasts 0.01 s.
    /// </summary>
    float RotateSpeed;
    Ray ray;
    RaycastHit hit;
    GameObject NormalLine;
    Transform CanvassAngle;
    RectTransform TextAngle;
    /// <summary>
    /// Number of arc segments, so the angle arc writes LineSize + 1 = 201 points and the
    /// LineRenderer must hold at least that many positions.
    /// </summary>
    int LineSize = 200;
    Ray ray_0;
    Ray ray_1;
    Ray ray_2;
    /// <summary>
    /// The three Pos values are the control points of the angle arc, and SphereStartPos is where
    /// ResetTime puts a rotated sphere back.
    /// </summary>
    public Vector3 ray1_Direction, Pos0_θ, Pos1_θ, Pos2_θ, SphereStartPos, RecordClickRulePos;
    LineRenderer AngleLineθ;
    public Transform CanvasDrawLineParent;
    public Image ImageRound;
    /// <summary>
    /// Starts as the template image itself and later points at the latest clone, so fill writes
    /// before the first clone change the template.
    /// </summary>
    public Image CopyImage;
    /// <summary>
    /// When true, the next drag start clones a fresh circle so the finished trace stays on screen.
    /// </summary>
    public bool IsCopyImage;
    public GameObject gangzhichi1M;
    bool RuleMove;
    public GameObject Text_i;
    public GameObject Text_iVR;
    public Text TextIndex;
    public Text TextIndexVR;
    public float Index;
    /// <summary>
    /// Armed when the sphere passes the 225°–315° arc and consumed by SphereTriggerCtrl, so a lap
    /// counts only after that part of the circle was crossed.
    /// </summary>
    bool IndexCanAdd;
    /// <summary>
    /// Radius band width picked by RoundImageCtrl; dividing the sphere's x by it scales the circle
    /// sprite to the orbit.
    /// </summary>
    public float ImageScale;
    public Sprite ImageRound1;
    public Sprite ImageRound2;
    public Sprite ImageRound3;
    public Sprite ImageRound4;
    public Sprite ImageRound5;
    GameObject Canvasr;
    GameObject Canvash;
    Text h_textdata;
    TextMesh r_textdata;
    Text angle_textdata;
    Transform h_text;
    Transform r_text;
    Transform angle_text;
    bool SphereVShow;
    GameObject NormalLineDown;
    public GameObject F_mg;
    public GameObject F_f;
    public GameObject F_both;
    public GameObject UpGameObj;
    public GameObject DownGameObj;
    public GameObject LineUp;
    public GameObject LineDown;
    public Transform CanvasFn;
    public GameObject Mg3DText;
    public GameObject gmeCanvasF;
    public GameObject gmeCanvasFPos;
    Ray SphereToZeroRay;
    bool IsShowHelp;
    bool RuleIsLevel;
    Text ShowBtnText;
    public Text ShowBtnTextVR;
    public Text EndRotataBtnText;
    public Text EndRotataBtnTextVR;
    GameObject CanvasRule;
    /// <summary>
    /// Edge flags: Down is re-armed while the mouse is up and consumed by the first VR press frame;
    /// Up is re-armed while pressed and consumed by the first released frame.
    /// </summary>
    bool booIsFirstFrameDown;
    bool booIsFirstFrameUp;
    GameObject gmeCameraJinShuQiu;


    //多语言部分
    public RectTransform biaoGe;
    public GameObject zhi;
    public Text restartText;
    public Text vrrestartText;
    public Text jiShiButtonText;
    public Text vrjiShiButtonText;
    public Text readButtonText;
    public Text vrreadButtonText;
    public Text biaoTitleText;
    public Text biaoLeft1, biaoLeft2, biaoLeft3, biaoLeft4, biaoLeft5, biaoLeft6;
    public Text biaoRecordBtnTx,biaoAddBtnTx,biaoClearBtnTx,infoTime,vrinfoTime,infoTurns,vrinfoTurns;
   
    void Awake()
    {

    }
    /// <summary>
    /// Pushes localized labels onto desktop and VR texts; EndRotateBtn and Show later compare
    /// button text with these same dictionary entries, so labels and keys must stay in step.
    /// </summary>
    public void ChangeLanguage()
    {
        restartText.text = Lab3D.languagesDic["restart"];
        vrrestartText.text = Lab3D.languagesDic["restart"];

        jiShiButtonText.text = Lab3D.languagesDic["button1_1"];//重置
        vrjiShiButtonText.text = Lab3D.languagesDic["button1_1"]; //重置

        readButtonText.text = Lab3D.languagesDic["button2_1"];//阅读
        vrreadButtonText.text = Lab3D.languagesDic["button2_1"];//阅读

        biaoTitleText.text = Lab3D.languagesDic["BiaoGe"];//表格

        //第一行
        biaoAddBtnTx.text = Lab3D.languagesDic["BiaoGeTianJiaTiaoMu"];//"添加条目";
        infoTurns.text = Lab3D.languagesDic["Rotation"] ;//圈数
        vrinfoTurns.text = Lab3D.languagesDic["Rotation"];//圈数
        biaoLeft1.text = Lab3D.languagesDic["t1_1"]; //数据时：
        //第二行
        biaoRecordBtnTx.text = Lab3D.languagesDic["record"]; //记录	
        biaoLeft2.text = Lab3D.languagesDic["t1_2"];// left2_1 = "球的偏离角：";
        biaoLeft3.text = Lab3D.languagesDic["height"];// 高度
        biaoLeft4.text = Lab3D.languagesDic["t1_3"];// 时间
        biaoLeft5.text = Lab3D.languagesDic["t1_4"];// 角速度
        biaoLeft6.text = Lab3D.languagesDic["t1_5"];// 摩擦力
        biaoClearBtnTx.text = Lab3D.languagesDic["BiaoGeQingChu"]; //"清除";
    }
    /// <summary>
    /// Sets up the camera and scene identity, shows the first step tip, then caches scene objects
    /// by name; the VR fields are looked up only when the inspector left them empty.
    /// </summary>
    void Start()
    {
        ChangeLanguage();
        Lab3D.labScene.initCameraPosition1 = new Vector3(0.003f, 0.91f, -1.576f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0.003f, 0.45f, 0);
        Lab3D.labScene.backGroundColor1 = new Color(0.3137255f, 0.3137255f, 0.3137255f, 1.0f);
        // The camera settings are filled in first because iniTCamrea receives the camera after
        // them.
        Lab3D.labScene.iniTCamrea(GameObject.Find("Main Camera").GetComponent<Camera>(), 1);
        Lab3D.currentSceneName = "phy_gao_018";
        Lab3D.currentSceneTitleName = "实验目的";
        Lab3D.currentSceneNotesName = "phy_gao_018";
        Lab3D.titleNamePY = "huaxuegong";
        BuZhouYi();
        JinShuSphere = GameObject.Find("JinShuSphere");
        JinShuSphereV = GameObject.Find("JinShuSphereV");
        JinShuSphereV.SetActive(false);
        AngleLineθ = GameObject.Find("RoundImage").transform.Find("AngleLine").GetComponent<LineRenderer>();
        CanvassAngle = UpSphere.transform.Find("CanvassAngle");
        TextAngle = CanvassAngle.transform.GetChild(0).GetComponent<RectTransform>();
        NormalLine = UpSphere.transform.Find("NormalLine").gameObject;
        ImageRound = GameObject.Find("RoundImage").transform.Find("ImageRound").GetComponent<Image>();
        gangzhichi1M = GameObject.Find("gangzhichi1M");
        Text_i = GameObject.Find("Canvas").transform.Find("Text_i").gameObject;
        TextIndex = Text_i.transform.Find("Text_iIndex").GetComponent<Text>();
        if (!Text_iVR)
        {
            Text_iVR = GameObject.Find("CanvasVR").transform.Find("Text_i").gameObject;
        }
        TextIndexVR = Text_iVR.transform.Find("Text_iIndex").GetComponent<Text>();
        // Until the first clone, every fill and scale write goes to the template ImageRound.
        CopyImage = ImageRound;
        CanvasView = GameObject.Find("Canvas").transform.Find("CanvasView").gameObject;
        if (!CanvasViewVR)
        {
            CanvasViewVR = GameObject.Find("CanvasVR").transform.Find("CanvasView").gameObject;
        }
        RawImage = CanvasView.transform.Find("TextBG").GetComponent<RawImage>();
        RawImageVR = CanvasViewVR.transform.Find("TextBG").GetComponent<RawImage>();
        // Captured after the sphere is found so ResetTime can return a rotated sphere to this
        // spot.
        SphereStartPos = JinShuSphere.transform.position;
        Canvash = UpSphere.transform.Find("Canvash").gameObject;
        Canvasr = GameObject.Find("RoundImage").transform.Find("Canvasr").gameObject;
        r_textdata = Canvasr.transform.Find("textr").GetComponent<TextMesh>();
        h_textdata = Canvash.transform.Find("texth").GetComponent<Text>();
        angle_textdata = UpSphere.transform.Find("CanvassAngle").Find("textAngle").GetComponent<Text>();
        h_text = Canvash.transform.Find("textAngle");
        r_text = Canvasr.transform.Find("textAngle");
        angle_text = UpSphere.transform.Find("CanvassAngle").Find("angleText");
        NormalLineDown = GameObject.Find("NormalLineDown");
        ShowBtnText = GameObject.Find("Canvas").transform.Find("ShowBtn").GetComponent<Text>();
        if (!ShowBtnTextVR)
        {
            ShowBtnTextVR = GameObject.Find("CanvasVR").transform.Find("ShowBtn").GetComponent<Text>();
        }
        EndRotataBtnText = GameObject.Find("Canvas").transform.Find("EndRotataBtn").GetComponent<Text>();
        if (!EndRotataBtnTextVR)
        {
            EndRotataBtnTextVR = GameObject.Find("CanvasVR").transform.Find("EndRotataBtn").GetComponent<Text>();
        }
        // Halves the fixed step so RotateAround(RotateSpeed / 100) per step adds up to RotateSpeed
        // degrees per second; OnDestroy restores 0.02.
        Time.fixedDeltaTime = 0.01f;
        CanvasRule = GameObject.Find("InstancesRule_1").gameObject;
        // The rule panel stays hidden until the rule is clicked.
        CanvasRule.SetActive(false);
        gmeCameraJinShuQiu = JinShuSphere.transform.Find("CameraQiu").gameObject;
    }
    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }
    /// <summary>
    /// Runs the whole simulation each fixed step; an early return from the rule handling skips
    /// everything after it for that step.
    /// </summary>
    void FixedUpdate()
    {
        #region 辅助文本显示
        // In VR the labels face the headset, otherwise the main camera; the camera reference is
        // fetched on the first step and used from the next one.
        if (CameraMain_S.IsChange)
        {
            if (gmeCameraMainVR == null)
            {
                gmeCameraMainVR = ShowLine.VR_Head;
            }
            else
            {
                Canvash.transform.forward = gmeCameraMainVR.transform.forward;
                Canvasr.transform.forward = gmeCameraMainVR.transform.forward;
                CanvassAngle.transform.forward = gmeCameraMainVR.transform.forward;
                CanvasFn.transform.forward = gmeCameraMainVR.transform.forward;
                gmeCanvasF.transform.forward = gmeCameraMainVR.transform.forward;
                Mg3DText.transform.forward = gmeCameraMainVR.transform.forward;
            }
        }
        else
        {
            if (gmeCameraMain == null)
            {
                gmeCameraMain = GameObject.Find("Main Camera");
            }
            else
            {
                Canvash.transform.forward = gmeCameraMain.transform.forward;
                Canvasr.transform.forward = gmeCameraMain.transform.forward;
                CanvassAngle.transform.forward = gmeCameraMain.transform.forward;
                CanvasFn.transform.forward = gmeCameraMain.transform.forward;
                gmeCanvasF.transform.forward = gmeCameraMain.transform.forward;
                Mg3DText.transform.forward = gmeCameraMain.transform.forward;
            }
        }
        // Keeps the weight label above the sphere horizontally while its own height and depth stay
        // fixed.
        Mg3DText.transform.position = new Vector3(JinShuSphere.transform.position.x, Mg3DText.transform.position.y, Mg3DText.transform.position.z);
        gmeCanvasF.transform.position = gmeCanvasFPos.transform.position;
        // Points the line model from the top point to the sphere; θ and the arc rays are derived
        // from this forward vector.
        LineCylinder.transform.forward = JinShuSphere.transform.position - UpSphere.transform.position;
        #endregion

        #region 记录数据
        // A press counts as grabbing the sphere only when it sits on the BackPos layer exactly in
        // the z = 0 plane.
        if (Lab3D.mouseState == 1 && JinShuSphere.layer == LayerMask.NameToLayer("BackPos") && JinShuSphere.transform.position.z == 0)
        {
            JinShuSphereMove = true;
            // When the write cursor has reached the end of the table, a row is appended first so
            // the clears below stay in range.
            if (Instance018.instances._DataCtrl018.RecordIndex == Instance018.instances._DataCtrl018.List_TableOne.Count)
            {
                Instance018.instances._DataCtrl018.AddBtn();
            }
            Instance018.instances._DataCtrl018.List_TableOne[Instance018.instances._DataCtrl018.RecordIndex].text = "";
            Instance018.instances._DataCtrl018.List_TableTwo[Instance018.instances._DataCtrl018.RecordIndex].text = "";
            Instance018.instances._DataCtrl018.List_TableFive[Instance018.instances._DataCtrl018.RecordIndex].text = "";
            // If a full lap left the sphere at rest (y angle 0) and a clone is wanted, a new
            // circle is cloned; a sphere caught mid-turn has its current trace emptied.
            if (JinShuSphere.transform.localEulerAngles.y == 0)
            {
                if (IsCopyImage)
                {
                    CopyImageMethord();
                }
            }
            else
            {
                CopyImage.fillAmount = 0;
            }
            // A partly drawn trace is cleared, so only complete circles stay visible.
            if (CopyImage.fillAmount != 1)
            {
                CopyImage.fillAmount = 0;
            }
            JinShuSphere.transform.localEulerAngles = Vector3.zero;
            if (IsShowHelp)
            {
                NormalLineDown.SetActive(true);
                Canvasr.SetActive(true);
                if (!Canvash.activeSelf)
                {
                    Canvash.SetActive(true);
                }
            }
            JinShuSphereV.SetActive(true);
            // The second step tip appears only on the first grab, and BuZhouThree is unlocked at
            // the same time.
            if (!Instance018.instances.BuZhouTwo)
            {
                BuZhouEr();
                Instance018.instances.BuZhouThree = true;
                Instance018.instances.BuZhouTwo = true;
            }
        }
        #endregion

        #region 单臂游标卡尺的绘制与位移
        // A click on the rule shows its panel, but not while the sphere spins; a click elsewhere
        // or on nothing hides the panel after a short delay.
        if (Input.GetMouseButtonDown(0))
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.collider.name == "gangzhichi1M")
                {
                    if (JinShuSphereRotate)
                    {
                        TiShiZhengZaiYunDong();
                        // Leaving FixedUpdate here skips drag, rotation and release handling for
                        // this step.
                        return;
                    }
                    RuleMove = true;
                    RecordClickRulePos = gangzhichi1M.transform.position;
                    CanvasRule.SetActive(true);
                    // Local z above 180 means the rule stands upright, so the panel follows the
                    // hit height beside it; otherwise it follows the hit x at a fixed height.
                    if (gangzhichi1M.transform.localEulerAngles.z > 180)
                    {
                        CanvasRule.transform.position = new Vector3(gangzhichi1M.transform.position.x + 0.07f, hit.point.y, 0);
                    }
                    else
                    {
                        CanvasRule.transform.position = new Vector3(hit.point.x, 0.07f, 0);
                    }
                    return;
                }
                else if (CanvasRule.activeSelf)
                {
                    StartCoroutine("LateSetFalse");
                }
            }
            else
            {
                // A missed raycast leaves hit without a collider, so an open panel is hidden.
                if (hit.collider == null)
                {
                    if (CanvasRule.activeSelf)
                    {
                        StartCoroutine("LateSetFalse");
                    }
                }
            }
        }
        // VR version of the rule click: the controller ray places the panel once per press, using
        // booIsFirstFrameDown as the edge flag.
        if (CameraMain_S.IsChange)
        {
            if (Lab3D.mouseState == 1)
            {
                if (ShowLine.UseObj != null)
                {
                    if (ShowLine.UseObj.name == "gangzhichi1M")
                    {
                        RuleMove = true;
                        RecordClickRulePos = gangzhichi1M.transform.position;
                        if (booIsFirstFrameDown)
                        {
                            booIsFirstFrameDown = false;
                            ray = new Ray(ShowLine.VRcontroller_obj.transform.position, ShowLine.VRcontroller_obj.transform.forward);
                            if (Physics.Raycast(ray, out hit))
                            {
                                if (Vector3.Distance(gangzhichi1M.transform.position, RecordClickRulePos) <= 0.1f)
                                {
                                    CanvasRule.SetActive(true);
                                    if (gangzhichi1M.transform.localEulerAngles.z > 180)
                                    {
                                        CanvasRule.transform.position = new Vector3(gangzhichi1M.transform.position.x + 0.07f, hit.point.y, 0);
                                    }
                                    else
                                    {
                                        CanvasRule.transform.position = new Vector3(hit.point.x, 0.07f, 0);
                                    }
                                    return;
                                }
                            }
                        }
                    }
                    else if (CanvasRule.activeSelf)
                    {
                        StartCoroutine("LateSetFalse");
                    }
                }
                else if (CanvasRule.activeSelf)
                {
                    StartCoroutine("LateSetFalse");
                }
            }
            if (gmeCameraMainVR == null)
            {
                gmeCameraMainVR = ShowLine.VR_Head;
            }
            // The VR view panel faces the headset, while the timer and lap texts take only its
            // pitch.
            CanvasViewVR.transform.forward = gmeCameraMainVR.transform.forward;
            time_textVR.transform.localEulerAngles = new Vector3(gmeCameraMainVR.transform.localEulerAngles.x, time_textVR.transform.localEulerAngles.y, time_textVR.transform.localEulerAngles.z);
            Text_iVR.transform.localEulerAngles = new Vector3(gmeCameraMainVR.transform.localEulerAngles.x, Text_iVR.transform.localEulerAngles.y, Text_iVR.transform.localEulerAngles.z);
        }
        // Reacts to where the rule lies: x in (0.1, 0.5] shows the view as level, x ≤ 0 shows it
        // with the texture for the rule's orientation, x > 0.5 hides it, and x in (0, 0.1] changes
        // nothing.
        if (gangzhichi1M.layer == LayerMask.NameToLayer("BackPos"))
        {
            if (gangzhichi1M.transform.position.x > 0.1 && gangzhichi1M.transform.position.x <= 0.5)
            {
                RuleIsLevel = true;
                CanvasView.SetActive(true);
                CanvasViewVR.SetActive(true);
            }
            else if (gangzhichi1M.transform.position.x <= 0)
            {
                RuleIsLevel = false;
                CanvasView.SetActive(true);
                CanvasViewVR.SetActive(true);
                if (gangzhichi1M.transform.localEulerAngles.z > 180)
                {
                    RawImage.texture = TextureH;
                    RawImageVR.texture = TextureH;
                }
                else
                {
                    RawImage.texture = TextureR;
                    RawImageVR.texture = TextureR;
                }
            }
            else if (gangzhichi1M.transform.position.x > 0.5)
            {
                if (CanvasView.activeSelf)
                {
                    CanvasView.SetActive(false);
                    CanvasViewVR.SetActive(false);
                }
            }
        }
        #endregion

        #region 上表面偏离角的记录
        if (JinShuSphereRotate)
        {
            // Elapsed time is the minute hand's z angle divided by 0.4; for example, 36° shows
            // 90.00 s.
            time_text.text = Lab3D.languagesDic["TimeRecord"] + (Instance018.instances._TimeCtrl.MinHand.transform.localEulerAngles.z / 0.4f).ToString("0.00") + "s";
            time_textVR.text = Lab3D.languagesDic["TimeRecord"] + (Instance018.instances._TimeCtrl.MinHand.transform.localEulerAngles.z / 0.4f).ToString("0.00") + "s";
            // Spins the sphere about the vertical axis through the origin; with the 0.01 s step, a
            // RotateSpeed of 401 moves it 4.01° per step.
            JinShuSphere.transform.RotateAround(Vector3.zero, Vector3.up, RotateSpeed / 100);
            if (CopyImage != null)
            {
                // The circle fills in proportion to the sphere's y angle until it passes 0.99,
                // then snaps to full and requests a clone for the next run.
                if (CopyImage.fillAmount <= 0.99f)
                {
                    CopyImage.fillAmount = JinShuSphere.transform.localEulerAngles.y / 360;
                }
                else
                {
                    CopyImage.fillAmount = 1;
                    IsCopyImage = true;
                }
            }
            // Arms the lap counter on the far side of the circle, so one trigger call cannot count
            // twice in a row.
            if (JinShuSphere.transform.localEulerAngles.y >= 225 && JinShuSphere.transform.localEulerAngles.y <= 315)
            {
                IndexCanAdd = true;
            }
        }
        #endregion

        #region 拖动小球
        if (JinShuSphereMove)
        {
            // The first drag of a session switches off the pre-start mover and, if its objects
            // were still tagged GPlist, returns them to their reset poses with the GPexp tag.
            if (!Instance018.instances.IsStart)
            {
                Instance018.instances.IsStart = true;
                Instance018.instances._DianXueVRMove.enabled = false;
                if (Instance018.instances._DianXueVRMove.moveObjs[0].moveTra.tag == "GPlist")
                {
                    for (int i = 0; i < Instance018.instances._DianXueVRMove.moveObjs.Length; i++)
                    {
                        Instance018.instances._DianXueVRMove.moveObjs[i].moveTra.tag = "GPexp";
                        Instance018.instances._DianXueVRMove.moveObjs[i].moveTra.position = Instance018.instances._DianXueVRMove.resetPosList[i];
                        Instance018.instances._DianXueVRMove.moveObjs[i].moveTra.rotation = Instance018.instances._DianXueVRMove.resetRotList[i];
                        for (int j = 0; j < Instance018.instances._DianXueVRMove.moveObjs[i].moveCp.Length; j++)
                        {
                            Instance018.instances._DianXueVRMove.moveObjs[i].moveCp[j].position = Instance018.instances._DianXueVRMove.moveObjs[i].moveFollow[j].position;
                        }
                    }
                    Lab3D.UpdatePlayerAndPlayerControl();
                }
            }

            #region 右侧面的刻度尺
            // The height readout is UpSphere's y minus 0.01, and the radius readout is the
            // sphere's |x| to three decimals.
            h_textdata.text = (UpSphere.transform.position.y - 0.01f).ToString("0.00") + "m";
            r_textdata.text = Mathf.Abs(JinShuSphere.transform.position.x).ToString("0.000");
            // Places CubeB at 0.8·cos θ + 0.02; for θ = 60° that is 0.42.
            CubeB.transform.position = new Vector3(CubeB.transform.position.x, 0.8f * Mathf.Cos(Vector3.Angle(LineCylinder.transform.forward, -UpSphere.transform.up) * Mathf.Deg2Rad) + 0.02f, CubeB.transform.position.z);
            NormalLine.transform.localScale = new Vector3(50, 50, (-UpSphere.transform.position.y + 0.01f) * 1000);
            CopyImage.transform.localScale = new Vector3(JinShuSphere.transform.position.x / ImageScale, JinShuSphere.transform.position.x / ImageScale, 1);
            // θ is the angle between the line and straight down from the top point; RotateSpeed
            // below uses ω = √(g·tanθ / r), converted from radians to degrees.
            θ = Vector3.Angle(LineCylinder.transform.forward, -UpSphere.transform.up);
            angle_textdata.text = (θ).ToString("0.0") + "°";
            // Example: θ = 45° and x = 0.2 give √(9.8·1/0.2) = 7 rad/s, about 401°/s.
            RotateSpeed = Mathf.Sqrt(9.8f * Mathf.Tan(θ * Mathf.Deg2Rad) / Mathf.Abs(JinShuSphere.transform.position.x)) * Mathf.Rad2Deg;
            #endregion

            // Any drag restarts the measurement: the timer and lap texts hide, the lap count is 0
            // and both stopwatch hands return to zero.
            Text_i.SetActive(false);
            time_text.gameObject.SetActive(false);
            Text_iVR.SetActive(false);
            time_textVR.gameObject.SetActive(false);
            Index = 0;
            TextIndex.text = Lab3D.languagesDic["Rotation"] + Index;
            TextIndexVR.text = Lab3D.languagesDic["Rotation"] + Index;
            Instance018.instances._TimeCtrl.IsNeedReset = false;
            Instance018.instances._TimeCtrl.MinHand.transform.localEulerAngles = Vector3.zero;
            Instance018.instances._TimeCtrl.SecHand.transform.localEulerAngles = Vector3.zero;

            #region Down底部文本
            // The bottom ruler stretches to the sphere's x, and its texture repeats x·100 times,
            // one repeat per 0.01 of length.
            NormalLineDown.transform.localScale = new Vector3(0.1f, 0.1f, JinShuSphere.transform.position.x);
            NormalLineDown.GetComponent<Renderer>().material.SetTextureScale("_MainTex", new Vector2(1, JinShuSphere.transform.position.x * 100));
            #endregion

            #region Up 底部文本
            // The vertical ruler's texture repeat follows UpSphere's height, scaled by 100 / 0.8.
            NormalLine.GetComponent<Renderer>().material.SetTextureScale("_MainTex", new Vector2(1, UpSphere.transform.position.y * 100 / 0.8f));
            #endregion

            // The radius label sits halfway between the axis and the sphere.
            Canvasr.transform.position = new Vector3(JinShuSphere.transform.position.x * 0.5f, Canvasr.transform.position.y, Canvasr.transform.position.z);
            if (!Instance018.instances._phy_gao_018.gangzhichi1M.GetComponent<BoxCollider>().enabled)
            {
                Instance018.instances._phy_gao_018.gangzhichi1M.GetComponent<BoxCollider>().enabled = true;
            }

            #region 下侧面的尺子的变化
            // This ray runs from the sphere toward the axis at the sphere's height, and the
            // horizontal force arrows are placed along it.
            SphereToZeroRay = new Ray(JinShuSphere.transform.position, new Vector3(0, JinShuSphere.transform.position.y, 0) - JinShuSphere.transform.position);
            // The line-force arrow is the weight arrow's length divided by cos θ, so its
            // horizontal share F·sinθ equals weight·tanθ; at θ = 60° it is twice the weight.
            F_f.transform.localScale = new Vector3(F_f.transform.localScale.x, F_mg.transform.localScale.z / Mathf.Cos(θ * Mathf.Deg2Rad), F_f.transform.localScale.z);
            LineUp.transform.position = SphereToZeroRay.GetPoint(F_f.transform.localScale.y / 2700 * Mathf.Sin(θ * Mathf.Deg2Rad));
            LineDown.transform.position = LineUp.transform.position;
            LineDown.transform.forward = LineCylinder.transform.forward;
            LineDown.transform.localScale = new Vector3(1, 1, (F_f.transform.localScale.y / 60));
            CanvasFn.position = SphereToZeroRay.GetPoint(F_f.transform.localScale.y / 1500 * Mathf.Sin(θ * Mathf.Deg2Rad));
            #endregion

            // The height label is mirrored to the side opposite the sphere, and the combined
            // arrow's sign follows the side so it points toward the axis.
            if (JinShuSphere.transform.position.x >= 0)
            {
                if (Canvash.transform.position.x > 0)
                {
                    Canvash.transform.position = new Vector3(-Canvash.transform.position.x, Canvash.transform.position.y, Canvash.transform.position.z);
                }
                F_both.transform.localScale = new Vector3(100, F_f.transform.localScale.y * Mathf.Sin(θ * Mathf.Deg2Rad) + 1, 50);
            }
            else
            {
                if (Canvash.transform.position.x < 0)
                {
                    Canvash.transform.position = new Vector3(-Canvash.transform.position.x, Canvash.transform.position.y, Canvash.transform.position.z);
                }
                F_both.transform.localScale = new Vector3(100, -F_f.transform.localScale.y * Mathf.Sin(θ * Mathf.Deg2Rad) - 1, 50);
            }
            // Force arrows are hidden during a drag; Show or StartRotation(false) brings them
            // back.
            if (F_both.gameObject.activeSelf)
            {
                F_both.SetActive(false);
                F_f.SetActive(false);
                F_mg.SetActive(false);
                CanvasFn.gameObject.SetActive(false);
                Mg3DText.SetActive(false);
                gmeCanvasF.SetActive(false);
                LineDown.SetActive(false);
                LineUp.SetActive(false);
            }
            RoundImageCtrl();
            // Clears the previous row (RecordIndex - 1), so RecordIndex must be at least 1 here.
            Instance018.instances._DataCtrl018.List_TableOne[Instance018.instances._DataCtrl018.RecordIndex - 1].text = "";
            Instance018.instances._DataCtrl018.List_TableTwo[Instance018.instances._DataCtrl018.RecordIndex - 1].text = "";
            Instance018.instances._DataCtrl018.List_TableFive[Instance018.instances._DataCtrl018.RecordIndex - 1].text = "";
            // Attaches the follow camera to the sphere when it is right of the axis and detaches
            // it on the left, each only when the parent actually changes.
            if (JinShuSphere.transform.position.x > 0)
            {
                if (gmeCameraJinShuQiu.transform.parent == null)
                {
                    gmeCameraJinShuQiu.transform.SetParent(JinShuSphere.transform);
                    gmeCameraJinShuQiu.transform.localPosition = new Vector3(0, 3.83f, -0.5f);
                }
            }
            else
            {
                if (gmeCameraJinShuQiu.transform.parent != null)
                {
                    gmeCameraJinShuQiu.transform.SetParent(null);
                    gmeCameraJinShuQiu.transform.localPosition = new Vector3(0, 0.0871f, -0.01f);
                }
            }
        }
        #endregion

        #region SphereCurrentPostion
        // Redraws the angle arc during drag and rotation: a quadratic Bezier from 0.1 down the
        // vertical, through 0.13 along the half-angle direction, to 0.1 along the line.
        if (JinShuSphereMove || JinShuSphereRotate)
        {
            ray_0 = new Ray(NormalLine.transform.position, -this.transform.up);
            ray_2 = new Ray(LineCylinder.transform.position, LineCylinder.transform.forward);
            // RotateTowards with a limit of θ/2 and no length change gives the unit bisector; for
            // θ = 30° it lies 15° from vertical.
            ray1_Direction = Vector3.RotateTowards(-this.transform.up, LineCylinder.transform.forward, (Vector3.Angle(LineCylinder.transform.forward, -UpSphere.transform.up) * Mathf.Deg2Rad) / 2, 0);
            ray_1 = new Ray(NormalLine.transform.position, ray1_Direction);
            Pos0_θ = ray_0.GetPoint(0.1f);
            Pos1_θ = ray_1.GetPoint(0.13f);
            Pos2_θ = ray_2.GetPoint(0.1f);
            Subline_F();
            if (IsShowHelp)
            {
                CanvassAngle.gameObject.SetActive(true);
            }
            if (JinShuSphereMove)
            {
                if (JinShuSphere.transform.position.x > 0)
                {
                    TextAngle.anchoredPosition = new Vector2(64, -115);
                }
                else
                {
                    TextAngle.anchoredPosition = new Vector2(-11, -115);
                }
            }
            // The angle label sits just beyond the arc's middle, 0.18 along the bisector.
            CanvassAngle.position = ray_1.GetPoint(0.18f);
        }
        #endregion

        #region 松开鼠标后的校准
        // Runs once on the first released frame: it ends the drag, fixes the circle scale if the
        // sphere is not spinning, and snaps a nearby rule onto the sphere or the axis.
        if (Lab3D.mouseState == 0)
        {
            if (booIsFirstFrameUp)
            {
                booIsFirstFrameUp = false;
                JinShuSphereMove = false;
                RuleMove = false;
                if (!JinShuSphereRotate)
                {
                    if (CopyImage.transform.position.z == 0)
                    {
                        CopyImage.transform.localScale = new Vector3(JinShuSphere.transform.position.x / ImageScale, JinShuSphere.transform.position.x / ImageScale, 1);
                    }
                }
                // An upright rule within 0.1 of the axis snaps to x = 0.009; a level rule snaps to
                // 0.0025 when the sphere is on the right, or to the sphere's x + 0.0025 when it
                // lies within 0.1 of a left-side sphere.
                if (gangzhichi1M.transform.localEulerAngles.z > 180)
                {
                    if (Mathf.Abs(gangzhichi1M.transform.position.x) <= 0.1)
                    {
                        gangzhichi1M.transform.position = new Vector3(0.009f, gangzhichi1M.transform.position.y, gangzhichi1M.transform.position.z);
                    }
                }
                else if (JinShuSphere.transform.position.x > 0)
                {
                    if (Mathf.Abs(gangzhichi1M.transform.position.x) <= 0.1)
                    {
                        gangzhichi1M.transform.position = new Vector3(0.0025f, gangzhichi1M.transform.position.y, gangzhichi1M.transform.position.z);
                    }
                }
                else if (Mathf.Abs(gangzhichi1M.transform.position.x - JinShuSphere.transform.position.x) <= 0.1)
                {
                    gangzhichi1M.transform.position = new Vector3(JinShuSphere.transform.position.x + 0.0025f, gangzhichi1M.transform.position.y, gangzhichi1M.transform.position.z);
                }
            }
        }
        // Re-arms the opposite edge flag, so each press and each release is handled exactly once.
        if (Lab3D.mouseState == 0)
        {
            if (!booIsFirstFrameDown)
            {
                booIsFirstFrameDown = true;
            }
        }
        else
        {
            if (!booIsFirstFrameUp)
            {
                booIsFirstFrameUp = true;
            }
        }
        #endregion
    }

    #region 绘制单臂游标尺的辅助线
    /// <summary>
    /// Samples the arc at t = 0, 0.005, …, 1 and writes the 201 points into the angle LineRenderer;
    /// the Pos values must be refreshed before the call.
    /// </summary>
    void Subline_F()
    {
        for (int i = 0; i <= LineSize; i++)
        {
            float t = i / (float)LineSize;
            Vector3 bezierPoint = CalculateCubicBezierPoint(t, Pos0_θ, Pos1_θ, Pos2_θ);
            AngleLineθ.SetPosition(i, bezierPoint);
        }
    }
    #endregion
    #region 创建曲线
    /// <summary>
    /// Returns (1−t)²·p0 + 2(1−t)t·p1 + t²·p2, so the curve starts at p0, ends at p2 and bends
    /// toward p1; at t = 0.5 the weights are 0.25, 0.5 and 0.25.
    /// </summary>
    Vector3 CalculateCubicBezierPoint(float t, Vector3 p0, Vector3 p1, Vector3 p2)
    {
        float u = 1 - t;
        float tt = t * t;
        Vector3 p = p0 * u * u + 2 * u * t * p1 + p2 * tt;
        return p;
    }
    #endregion

    #region 球静止CBtn
    /// <summary>
    /// When the button shows the button1_1 label, this toggles the stopwatch; otherwise it asks
    /// SphereTriggerCtrl to end the run and, if spinning, flags the stopwatch for reset.
    /// </summary>
    public void EndRotateBtn()
    {
        if (EndRotataBtnText.text == Lab3D.languagesDic["button1_1"])
        {
            Instance018.instances._TimeCtrl.MianBiaoStartAndEnd();
        }
        else
        {
            IsEndRotate = true;
            if (JinShuSphereRotate)
            {
                Instance018.instances._TimeCtrl.IsNeedReset = true;
            }
        }
    }
    #endregion

    #region 重置按钮CBtn
    /// <summary>
    /// Puts the run back to rest: it zeroes the lap and time texts, hides the force arrows,
    /// re-enables the rule collider, returns a rotated sphere to its start, rebuilds the line and
    /// angle arc, and clears the current table row.
    /// </summary>
    public void ResetTime()
    {
        Text_i.SetActive(false);
        TextIndex.text = Lab3D.languagesDic["Rotation"] + "0";
        time_text.text = "";
        Text_iVR.SetActive(false);
        TextIndexVR.text = Lab3D.languagesDic["Rotation"] + "0";
        time_textVR.text = "";
        Index = 0;
        StartRotation(true);
        AngleLineθ.gameObject.SetActive(true);
        gangzhichi1M.GetComponent<BoxCollider>().enabled = true;
        // Only a sphere stopped mid-turn is moved back; one resting at y angle 0 keeps its place.
        if (JinShuSphere.transform.localEulerAngles != Vector3.zero)
        {
            JinShuSphere.transform.localEulerAngles = Vector3.zero;
            JinShuSphere.transform.position = SphereStartPos;
        }
        JinShuSphereRotate = false;
        // A trace is emptied only when the run was not recorded and the write cursor has passed
        // the last recorded row.
        if (!Instance018.instances._DataCtrl018.IsRecordData)
        {
            if (Instance018.instances._DataCtrl018.RecordIndex > Instance018.instances._DataCtrl018.RecordDataIndex)
            {
                CopyImage.fillAmount = 0;
            }
        }
        Instance018.instances._DataCtrl018.IsRecordData = false;
        LineCylinder.transform.forward = JinShuSphere.transform.position - UpSphere.transform.position;
        // The GPlist tag and the player refresh make the sphere draggable again.
        JinShuSphere.tag = "GPlist";
        Lab3D.UpdatePlayerAndPlayerControl();
        ray_0 = new Ray(NormalLine.transform.position, -this.transform.up);
        ray_2 = new Ray(LineCylinder.transform.position, LineCylinder.transform.forward);
        ray1_Direction = Vector3.RotateTowards(-this.transform.up, LineCylinder.transform.forward, (Vector3.Angle(LineCylinder.transform.forward, -UpSphere.transform.up) * Mathf.Deg2Rad) / 2, 0);
        ray_1 = new Ray(NormalLine.transform.position, ray1_Direction);
        Pos0_θ = ray_0.GetPoint(0.1f);
        Pos1_θ = ray_1.GetPoint(0.13f);
        Pos2_θ = ray_2.GetPoint(0.1f);
        Subline_F();
        CanvassAngle.position = ray_1.GetPoint(0.18f);
        if (IsShowHelp)
        {
            CanvassAngle.gameObject.SetActive(true);
        }
        if (JinShuSphere.transform.position.x > 0)
        {
            TextAngle.anchoredPosition = new Vector2(64, -115);
        }
        else
        {
            TextAngle.anchoredPosition = new Vector2(-11, -115);
        }
        // Uses RecordIndex directly, so the row must exist; the drag start adds one when the
        // cursor reaches the end.
        Instance018.instances._DataCtrl018.List_TableOne[Instance018.instances._DataCtrl018.RecordIndex].text = "";
        Instance018.instances._DataCtrl018.List_TableTwo[Instance018.instances._DataCtrl018.RecordIndex].text = "";
        Instance018.instances._DataCtrl018.List_TableFive[Instance018.instances._DataCtrl018.RecordIndex].text = "";
    }
    #endregion

    #region 启动旋转
    /// <summary>
    /// Shows the force display when bo is false and hides it when bo is true, but only while help
    /// is on; with help off nothing changes.
    /// </summary>
    public void StartRotation(bool bo)
    {
        if (IsShowHelp)
        {
            F_both.SetActive(!bo);
            F_f.SetActive(!bo);
            F_mg.SetActive(!bo);
            Mg3DText.SetActive(!bo);
            gmeCanvasF.SetActive(!bo);
            UpGameObj.SetActive(!bo);
            DownGameObj.SetActive(!bo);
            LineUp.SetActive(!bo);
            LineDown.SetActive(!bo);
            CanvasFn.gameObject.SetActive(!bo);
        }
    }
    #endregion

    #region 遮罩显示
    /// <summary>
    /// The read button's own label holds the state: the button2_1 label hides all helpers and
    /// switches to Hide, and Hide restores them and switches back.
    /// </summary>
    public void Show()
    {
        if (ShowBtnText.text == Lab3D.languagesDic["button2_1"])
        {
            h_textdata.gameObject.SetActive(false);
            r_textdata.gameObject.SetActive(false);
            angle_textdata.gameObject.SetActive(false);
            F_both.SetActive(false);
            F_f.SetActive(false);
            Mg3DText.SetActive(false);
            F_mg.SetActive(false);
            gmeCanvasF.SetActive(false);
            LineUp.SetActive(false);
            LineDown.SetActive(false);
            CanvasFn.gameObject.SetActive(false);
            IsShowHelp = false;
            ShowBtnText.text = Lab3D.languagesDic["Hide"];
            ShowBtnTextVR.text = Lab3D.languagesDic["Hide"];
        }
        else if (ShowBtnText.text == Lab3D.languagesDic["Hide"])
        {
            // Force arrows come back only if the sphere is mid-turn, and the label panels only if
            // the sphere is off the axis.
            if (JinShuSphere.transform.localEulerAngles != Vector3.zero)
            {
                F_both.SetActive(true);
                F_f.SetActive(true);
                Mg3DText.SetActive(true);
                F_mg.SetActive(true);
                gmeCanvasF.SetActive(true);
                LineUp.SetActive(true);
                LineDown.SetActive(true);
                CanvasFn.gameObject.SetActive(true);
            }
            h_textdata.gameObject.SetActive(true);
            r_textdata.gameObject.SetActive(true);
            angle_textdata.gameObject.SetActive(true);
            if (JinShuSphere.transform.position.x != 0)
            {
                h_textdata.transform.parent.gameObject.SetActive(true);
                r_textdata.transform.parent.gameObject.SetActive(true);
                angle_textdata.transform.parent.gameObject.SetActive(true);
            }
            IsShowHelp = true;
            ShowBtnText.text = Lab3D.languagesDic["button2_1"];
            ShowBtnTextVR.text = Lab3D.languagesDic["button2_1"];
        }
    }
    #endregion

    #region 右侧游标尺辅助件
    /// <summary>
    /// Picks a circle sprite and scale by 0.1-wide bands of |x|; for example, x = 0.25 gives
    /// ImageRound3 with scale 0.3, so the circle scale is 0.833. Past 0.5 the previous choice is
    /// kept.
    /// </summary>
    public void RoundImageCtrl()
    {
        if (Mathf.Abs(JinShuSphere.transform.position.x) <= 0.1)
        {
            CopyImage.sprite = ImageRound1;
            ImageScale = 0.1f;
        }
        else if (Mathf.Abs(JinShuSphere.transform.position.x) > 0.1 && Mathf.Abs(JinShuSphere.transform.position.x) <= 0.2)
        {
            CopyImage.sprite = ImageRound2;
            ImageScale = 0.2f;
        }
        else if (Mathf.Abs(JinShuSphere.transform.position.x) > 0.2 && Mathf.Abs(JinShuSphere.transform.position.x) <= 0.3)
        {
            CopyImage.sprite = ImageRound3;
            ImageScale = 0.3f;
        }
        else if (Mathf.Abs(JinShuSphere.transform.position.x) > 0.3 && Mathf.Abs(JinShuSphere.transform.position.x) <= 0.4)
        {
            CopyImage.sprite = ImageRound4;
            ImageScale = 0.4f;
        }
        else if (Mathf.Abs(JinShuSphere.transform.position.x) > 0.4 && Mathf.Abs(JinShuSphere.transform.position.x) <= 0.5)
        {
            CopyImage.sprite = ImageRound5;
            ImageScale = 0.5f;
        }
    }
    #endregion

    #region 判断是否在记录位置
    /// <summary>
    /// Each call adds one lap if the far arc was crossed since the last call; once an end was
    /// requested, it stops the sphere, snaps it to the recorded radius and stores results.
    /// </summary>
    public void SphereTriggerCtrl()
    {
        if (IndexCanAdd)
        {
            Index++;
            TextIndex.text = Lab3D.languagesDic["Rotation"] + Index.ToString();
            TextIndexVR.text = Lab3D.languagesDic["Rotation"] + Index.ToString();
            IndexCanAdd = false;
        }
        if (IsEndRotate)
        {
            IsCopyImage = true;
            JinShuSphereRotate = false;
            if (CopyImage.fillAmount != 1)
            {
                CopyImage.fillAmount = 1;
            }
            JinShuSphere.transform.localEulerAngles = Vector3.zero;
            if (JinShuSphere.transform.position.x > 0)
            {
                // Only the x magnitude is replaced by RecordImageRoundR, keeping the side; the
                // sphere is forced into the z = 0 plane.
                JinShuSphere.transform.position = new Vector3(Instance018.instances.RecordImageRoundR, JinShuSphere.transform.position.y, 0);
            }
            if (JinShuSphere.transform.position.x < 0)
            {
                JinShuSphere.transform.position = new Vector3(-Instance018.instances.RecordImageRoundR, JinShuSphere.transform.position.y, 0);
            }
            Instance018.instances._TimeCtrl.IsMiaoBiaoOpen = false;
            time_text.text = Lab3D.languagesDic["TimeRecord"] + (Instance018.instances._TimeCtrl.MinHand.transform.localEulerAngles.z / 0.4f).ToString("0.00") + "s";
            time_textVR.text = Lab3D.languagesDic["TimeRecord"] + (Instance018.instances._TimeCtrl.MinHand.transform.localEulerAngles.z / 0.4f).ToString("0.00") + "s";
            // Period T = 2π·√(0.8·cosθ / g) with 6.28 for 2π, rounded to two decimals through a
            // string; for θ = 60°, √(0.4/9.8) ≈ 0.202 gives 1.27.
            T = float.Parse((6.28f * Mathf.Sqrt((0.80f * Mathf.Cos(θ * Mathf.Deg2Rad)) / 9.8f)).ToString("0.00"));
            // Height and time are rounded to two decimals the same way before being stored for the
            // table.
            Instance018.instances.RecordImageRoundH = float.Parse((UpSphere.transform.position.y - 0.01f).ToString("0.00"));
            Instance018.instances.RecordImageRoundTime = float.Parse((Instance018.instances._TimeCtrl.MinHand.transform.localEulerAngles.z / 0.4f).ToString("0.00"));
            Instance018.instances.RecordImageRoundIndex = Index;
            Instance018.instances.RecordImageRoundAngle = θ;
            Instance018.instances.RecordImageRoundT = T - 0.02f;
            StartRotation(true);
            F_f.transform.GetChild(1).localEulerAngles = new Vector3(F_f.transform.GetChild(1).localEulerAngles.x, 0, F_f.transform.GetChild(1).localEulerAngles.z);
            // The fourth-step tip shows once, and only after BuZhouFour is set.
            if (!Instance018.instances.BuZhouFive)
            {
                if (Instance018.instances.BuZhouFour)
                {
                    BuZhouSi();
                    Instance018.instances.BuZhouFive = true;
                }
            }
            gangzhichi1M.GetComponent<BoxCollider>().enabled = true;
            JinShuSphere.tag = "GPlist";
            Lab3D.UpdatePlayerAndPlayerControl();
            // Both end buttons go back to the button1_1 label, so the next press runs the
            // stopwatch toggle in EndRotateBtn.
            EndRotataBtnText.text = Lab3D.languagesDic["button1_1"];
            EndRotataBtnTextVR.text = Lab3D.languagesDic["button1_1"];
        }
    }
    #endregion

    /// <summary>
    /// The 0.2 s delay lets the current click finish before the rule panel hides.
    /// </summary>
    IEnumerator LateSetFalse()
    {
        yield return new WaitForSeconds(0.2f);
        CanvasRule.SetActive(false);
    }

    #region 语音组语音方法
    /// <summary>
    /// Step and tip messages: each shows localized text through TiShiCtrl, the step ones as title
    /// and body pairs and the tips with a number value of 3, 4 or 5.
    /// </summary>
    static void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["phy_gao_018_tishi1"], Lab3D.languagesDic["phy_gao_018_tishi2"]);
    }
    static void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["phy_gao_018_tishi3"], Lab3D.languagesDic["phy_gao_018_tishi4"]);

    }
    public static void BuZhouSan()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["phy_gao_018_tishi5"], Lab3D.languagesDic["phy_gao_018_tishi6"]);
    }
    static void BuZhouSi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["phy_gao_018_tishi7"], Lab3D.languagesDic["phy_gao_018_tishi8"]);
    }
    public static void BuZhouWu()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["phy_gao_018_tishi9"], Lab3D.languagesDic["phy_gao_018_tishi10"]);
    }
    public static void TiShiBuWeiZhengShuQuan()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["phy_gao_018_tishi11"], 3f);
    }
    static void TiShiZhengZaiYunDong()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["phy_gao_018_tishi12"], 5f);
    }
    public static void TiShiYunDongShiBuNengJiLu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["phy_gao_018_tishi13"], 3f);
    }
    public static void TiShiShuRuWeiZhiCuoWu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["tishi32"], 3f);
    }
    public static void TiShiBanJingGuoXiao()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["phy_gao_018_tishi14"], 5f);
    }
    public static void TiShiMiaoBiaoFuWei()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["phy_gao_018_tishi15"], 4f);
    }
    public static void TiShiYiKaiZhiChi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["phy_gao_018_tishi16"], 5f);
    }
    #endregion
    /// <summary>
    /// Restores the 0.02 s fixed step that Start lowered, so other scenes run at Unity's default
    /// rate.
    /// </summary>
    private void OnDestroy()
    {
        Time.fixedDeltaTime = 0.02f;
    }
    /// <summary>
    /// Clones the circle template under the drawing parent at the template's place and scale,
    /// registers it in ListImage, and makes it the trace that later fills.
    /// </summary>
    public void CopyImageMethord()
    {
        JinShuSphere.transform.localEulerAngles = Vector3.zero;
        CopyImage = Instantiate(ImageRound);
        Instance018.instances.ListImage.Add(CopyImage);
        CopyImage.transform.parent = CanvasDrawLineParent;
        CopyImage.transform.position = ImageRound.transform.position;
        CopyImage.transform.localScale = ImageRound.transform.localScale;
        CopyImage.transform.localEulerAngles = Vector3.zero;
        IsCopyImage = false;
    }
    /// <summary>
    /// Toggles the rule between upright (local z above 180) and level, moving it to the matching
    /// height and setting TCControler's min and max for the new pose before Refresh.
    /// </summary>
    public void RotateRule()
    {
        if (gangzhichi1M.transform.localEulerAngles.z > 180)
        {
            gangzhichi1M.transform.localEulerAngles = new Vector3(0, 180, 0);
            gangzhichi1M.transform.position = new Vector3(gangzhichi1M.transform.position.x, 0.01f, -0.01f);
            gangzhichi1M.GetComponent<TCControler>().min = new Vector3(-1, 0.01f, -0.01f);
            gangzhichi1M.GetComponent<TCControler>().max = new Vector3(1.4f, 0.01f, -0.01f);
            gangzhichi1M.GetComponent<TCControler>().Refresh();
            CanvasRule.transform.position = new Vector3(CanvasRule.transform.position.x, CanvasRule.transform.position.y + 0.06f, 0);
            CanvasRule.transform.localEulerAngles = new Vector3(0, 180, 0);
        }
        else
        {
            gangzhichi1M.transform.localEulerAngles = new Vector3(0, 90, 270);
            gangzhichi1M.transform.position = new Vector3(gangzhichi1M.transform.position.x, 0.0128f, 0);
            gangzhichi1M.GetComponent<TCControler>().min = new Vector3(0.009f, 0.0128f, 0);
            gangzhichi1M.GetComponent<TCControler>().max = new Vector3(1.4f, 1, 0);
            gangzhichi1M.GetComponent<TCControler>().Refresh();
            CanvasRule.transform.position = new Vector3(gangzhichi1M.transform.position.x + 0.07f, CanvasRule.transform.position.y, 0);
            CanvasRule.transform.localEulerAngles = new Vector3(90, 270, 0);
        }
        CanvasRule.SetActive(false);
        // Checks the new orientation after the toggle, so the view texture matches the rule's
        // current pose.
        if (gangzhichi1M.transform.localEulerAngles.z > 180)
        {
            RawImage.texture = TextureH;
            RawImageVR.texture = TextureH;
        }
        else
        {
            RawImage.texture = TextureR;
            RawImageVR.texture = TextureR;
        }
    }
}
