/*
 * Drives a Unity lab scene. The user drags zhiDai to a set position under jiShiQi and turns the
 * start switch on. While zhiDai is pulled away, a dot is spawned under dotTra at jiShiQi's x on
 * every physics step. Each frame, Update reads Lab3D.mouseState and object layers to react to
 * clicks, keeps the TCControler drag limits in step with the current mode, shows distance, time
 * and speed between two selected dots, and advances buZhouNum through steps 1 to 7. Readings use
 * 0.02 s per dot gap, because FixedUpdate spawns at most one dot per fixed step and Update pins
 * Time.fixedDeltaTime to 0.02. Button handlers fill and clear the biao1 and biao2 tables, feed the
 * curve in phy_gao_001_QuXianSetting, and reset the static dot counters on phy_gao_001_Dot.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public partial class phy_gao_001 : MonoBehaviour
{
    /// <summary>
    /// Set in Start. Several methods here read and write fields through it rather than through
    /// this; once Start has run, both refer to the same object.
    /// </summary>
    public static phy_gao_001 instance;
    private Button againButton;
    private Button vragainButton;
    private Transform canvas;
    private Transform vrcanvas;
    public Transform canvasTB;
    public Transform zhiDai;
    public Transform jiShiQi;
    public Transform gangChi;
    public Transform startButton;
    public Transform hand;//小手
    public Transform dotTra;//打点器
    public Transform cameraMain;//主摄像头
    public Transform zhiDai3DText;
    public Transform InfoPanel;
    public Transform biao1;//表1
    public Transform biao2;//表2
    public Transform tu1;//图1
    public Transform detalX;//detalX
    //vr按钮集合
    public Transform tuVRNoClickButtom;//图vr点击按钮
    public Transform tuVRNoClickTop;//图vr点击按钮
    public Transform biao1VRNoClickButtom;//表1vr点击按钮
    public Transform biao1VRNoClickTop;//表1vr点击按钮
    public Transform biao2VRNoClickButtom;//表2vr点击按钮
    public Transform biao2VRNoClickTop;//表2vr点击按钮
    public GameObject light;//指示灯
    public Light startLight;//Startbutton灯
    public GameObject blackDot;//黑点
    public phy_gao_001_FenBu_S fenBu;//pos-time图的解说分部
    public phy_gao_001_FenBu_S vrfenBu;//pos-time图的解说分部
    public Material lightMat;//指示灯的材质
    public Slider startSlider;
    public Slider vrstartSlider;
    public TCControler zhiDaiTCControl;
    public TCControler gangChiTCControl;
    public TCControler startButtonTCControl;
    /// <summary>
    /// Recounted by UpdateGooDData and BiaoGe1VT as the number of non-empty velocity cells in
    /// biao1. LockBiao1 locks that many leading rows, and BiaoGe1VT reads at most that many red
    /// dots.
    /// </summary>
    public int goodData;//表格1中合法数据的数量
    /// <summary>
    /// Starts at 1. Update sets it to 2 once a finished run has left dots. Values 2 and 3 choose
    /// the info panel behaviour, and 3 and 4 gate the later buZhouNum transitions.
    /// </summary>
    public int stepNum;//实验步骤数
    /// <summary>
    /// Which guide message is current. Each BuZhou method shows its message and sets this to the
    /// next value, from 1 up to 7, and Update decides from it which BuZhou method to call.
    /// </summary>
    public int buZhouNum;//步骤数 
    /// <summary>
    /// Used as a 1-based table row. BiaoGe1Record writes array slot weiZhiDianNum - 1, so it must
    /// lie between 1 and 6 when that runs. The automatic fill in the offset form sets it to 6.
    /// </summary>
    public int weiZhiDianNum;//已选过的位移点数
    /// <summary>
    /// Zero after Start and after every BiaoGe1Clear. AutoChooseDotsButtonOnClick uses the offset
    /// form only when both entries are non-zero.
    /// </summary>
    public int[] ceLiangDianOffset;//开始计时的测量点偏移,结束计时的测量点偏移
    /// <summary>
    /// Start overwrites these three and zhiDaiSetH, so initializer and inspector values do not
    /// carry into play. In steps 2 and 3, gangChi is placed at the first green dot plus this
    /// offset.
    /// </summary>
    public float gangChiOffsetX = 2.57095f;
    public float gangChiOffsetY = -0.025f;
    public float gangChiOffsetZ = -0.0014f;
    public float zhiDaiSetH = 0.0175f;
    /// <summary>
    /// x positions of the two selected green dots. Their absolute difference is the distance shown
    /// and recorded, and both return to 0 after each record or clear.
    /// </summary>
    public float[] greenDotPosX;
    public float redDotPosX;
    /// <summary>
    /// Six slots, one per table row, zeroed by every reset path here.
    /// </summary>
    public float[] redDotPosXStepFour;
    /// <summary>
    /// These three arrays get six entries in Start and are reallocated in BiaoGe1Clear.
    /// BiaoGe1Record fills slot weiZhiDianNum - 1 of each, with velocity = distance / time.
    /// </summary>
    public float[] distance;//选择两个测量点间的距离
    public float[] time;//数据表时间
    public float[] velocity;//数据表速度
    /// <summary>
    /// Reset to 0.82 when zhiDai snaps into place and when a run ends.
    /// </summary>
    public float oldZhiDaiPosX = 0.82f;
    public bool isStart;//实验开始
    public bool isSet;
    public bool isChooseWeiZhiDian;//选择位置点
    public bool isChooseCeLiangDian;//正在选择测量点
    public bool autoBuZhouEr = true;//步骤二自动生成
    public Transform blackLineCp;//黑色轨迹
    public Transform blackLineFollow;
    public Transform chaZuo;
    public SplinePathMeshBuilder blackLineScript;
    public Transform yanShiQi;
    public bool isSelectLookMove;//正在选择目标方向
    public float moveSpeed;//演示器转动速度
    /// <summary>
    /// targetRot and targetPos hold yanShiQi's pose as captured in Start. Update snaps or eases
    /// yanShiQi back to it.
    /// </summary>
    public Quaternion targetRot;
    public Vector3 targetPos, gangchiResetLocalScale, gangchiResetPos, resetGangChiPos, resetZhiDaiPos;

    public Text kaiGuanSliderText;
    public Text vrkaiGuanSliderText;
    public Text changeButtonText;
    public Text vrchangeButtonText;
    public Text fenbu1Text;
    public Text vrfenbu1Text;
    public Text fenbu2Text;
    public Text vrfenbu2Text;
    public Text fenbu3Text;
    public Text vrfenbu3Text;
    public Text fenbu4Text;
    public Text vrfenbu4Text;
    public Text restartText;
    public Text vrrestartText;
    public Text tuTitalText;
    public Text biaoRecordText;
    public Text biaoClearText;
    public Text biaoVTText;
    public Text biaoGe1TitalText;
    public Text biaoGe2TitalText;
    public Text biaoGeChangeButtonText;
    public Text biaoGe1Zuo1Text;
    public Text biaoGe2Zuo1Text;
    /// <summary>
    /// Fills each UI label from Lab3D.languagesDic, using the key KX0HrYNeb returns for each
    /// number. The desktop and VR copies of a label receive the same key.
    /// </summary>
    public void ChangeLanguage()
    {
        kaiGuanSliderText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(116)];
        vrkaiGuanSliderText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(116)];
        changeButtonText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(123)];
        vrchangeButtonText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(123)];
        restartText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(129)];
        vrrestartText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(129)];
        // Appends with += to the text already in the label instead of replacing it, so each call
        // adds the entry once more. biaoVTText below is handled the same way.
        tuTitalText.text += Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(219)];
        biaoRecordText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(161)];//记录实验数据
        biaoClearText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(162)];//清除实验数据
        biaoVTText.text += Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(219)];
        biaoGe1TitalText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(51)];
        biaoGe2TitalText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(52)];
        biaoGeChangeButtonText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(201)];
        biaoGe1Zuo1Text.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(202)];
        biaoGe2Zuo1Text.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(202)];
    }
    /// <summary>
    /// One-time setup. It sets language, saved poses, the static instance, restart buttons on both
    /// canvases and scene info in Lab3D. Then it resets flags and arrays, and finally shows step 1.
    /// </summary>
    private void Start()
    {
        ChangeLanguage();
        // yanShiQi's starting pose becomes the target that Update later eases or snaps it back to.
        targetPos = yanShiQi.position;
        targetRot = yanShiQi.rotation;
        instance = this;
        canvas = GameObject.Find("Canvas").transform;
        vrcanvas = GameObject.Find("VRCanvas").transform;

        // The restart buttons on both canvases reload phy_gao_001 through RestartScene.
        againButton = canvas.Find("BottomPanel/RestartButton").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("BottomPanel/RestartButton").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);
        Lab3D.labScene.initCameraPosition1 = new Vector3(0f, 0.65f, -1.1f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0f, 0.45f, 0f);
        //全局信息处理
        //场景名
        Lab3D.currentSceneName = "phy_gao_001";
        //实验名
        Lab3D.currentSceneTitleName = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(930)];
        Lab3D.currentSceneNotesName = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(852)];
        //标题
        Lab3D.titleNamePY = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(907)];
        // Flags and counters are reset here explicitly, so inspector values do not leak into a new
        // session.
        isSet = false;
        isStart = false;
        isChooseWeiZhiDian = false;
        isChooseCeLiangDian = false;
        autoBuZhouEr = true;
        goodData = 0;
        stepNum = 1;
        buZhouNum = 0;
        zhiDaiSetH = 0.017f;

        // These values replace the field initializers for the gangChi offset used in steps 2 and
        // 3.
        gangChiOffsetX = 2.55575f;
        gangChiOffsetY = -0.049f;
        gangChiOffsetZ = -0.0014f;
        // gangChi's original scale and position are kept. The enlarged view multiplies the saved
        // scale by 5, and ChangeZhiDaiButtonOnClick restores both.
        gangchiResetLocalScale = gangChi.localScale;
        gangchiResetPos = gangChi.position;
        weiZhiDianNum = 0;
        // Six slots match the six table rows that weiZhiDianNum indexes.
        greenDotPosX = new float[2];
        redDotPosXStepFour = new float[6];
        ceLiangDianOffset = new int[2];
        distance = new float[6];
        time = new float[6];
        velocity = new float[6];
        // The emission keyword is enabled so that later SetColor calls on _EmissionColor take
        // effect. Dim grey is the starting look until the switch sets red (on) or black (off).
        lightMat.EnableKeyword("_EMISSION");
        lightMat.SetColor("_EmissionColor", new Color(0.1f, 0.1f, 0.1f));
        //生成步骤一
        BuZhouYi();

        //初始化解说界面
        InfoPanel.gameObject.SetActive(false);
        detalX.gameObject.SetActive(false);
        // The tables and the graph stay active but are hidden at zero scale. The switching methods
        // show one of them by setting its localScale to one and the others to zero.
        biao1.gameObject.SetActive(true);
        biao2.gameObject.SetActive(true);
        tu1.gameObject.SetActive(true);
        biao1.localScale = Vector3.zero;
        biao2.localScale = Vector3.zero;
        tu1.localScale = Vector3.zero;
        // Poses that ChangeZhiDaiButtonOnClick puts zhiDai and gangChi back to.
        resetGangChiPos = gangChi.position;
        resetZhiDaiPos = zhiDai.position;
    }
    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }
    /// <summary>
    /// Reloads the whole scene. Static fields such as instance and phy_gao_001_Dot's counters are
    /// C# statics, so they keep their values across the load until something reassigns them.
    /// </summary>
    private void RestartScene()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("phy_gao_001");
    }
    /// <summary>
    /// Per-frame state machine. Order matters: SetZhiDai and StartButtonClick change isSet and
    /// isStart, and later blocks in the same frame read the new values.
    /// </summary>
    private void Update()
    {
        // The VR tip panel is shown only while no object named [CameraRig] exists; both the rig
        // and the panel are looked up by name every frame.
        if (GameObject.Find("[CameraRig]") != null)
        {
            if (vrcanvas.Find("VRTipPanel").gameObject.activeSelf)
            {
                vrcanvas.Find("VRTipPanel").gameObject.SetActive(false);
            }
        }
        else
        {
            if (!vrcanvas.Find("VRTipPanel").gameObject.activeSelf)
            {
                vrcanvas.Find("VRTipPanel").gameObject.SetActive(true);
            }
        }
        // With mouseState 0, the three draggable objects go back to layer 0. Layer 8 together with
        // mouseState 1 is the test used throughout this class for a click on an object.
        if (Lab3D.mouseState == 0)
        {
            zhiDai.gameObject.layer = 0;
            gangChi.gameObject.layer = 0;
            startButton.gameObject.layer = 0;
        }
        // Both branches pin the fixed step at 0.02 s, the interval that every time reading here
        // assumes per dot gap.
        if (CameraMain_S.IsChange)
        {
            Time.fixedDeltaTime = 0.02f;
            tuVRNoClickButtom.gameObject.SetActive(true);
            tuVRNoClickTop.gameObject.SetActive(true);
            // In this mode, children 6 to 13 of that panel's parent are hidden.
            for (int i = 6; i < 14; i++)
            {
                tuVRNoClickTop.parent.GetChild(i).gameObject.SetActive(false);
            }
            biao1VRNoClickButtom.gameObject.SetActive(true);
            biao1VRNoClickTop.gameObject.SetActive(true);
            biao2VRNoClickButtom.gameObject.SetActive(true);
            biao2VRNoClickTop.gameObject.SetActive(true);
            // cameraMain follows the VR head in this mode and the desktop Main Camera otherwise.
            // InfoPanel later turns to face whichever is current.
            cameraMain = ShowLine.VR_Head.transform;
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            Time.fixedDeltaTime = 0.02f;
            biao1VRNoClickButtom.gameObject.SetActive(false);
            biao1VRNoClickTop.gameObject.SetActive(false);
            biao2VRNoClickButtom.gameObject.SetActive(false);
            biao2VRNoClickTop.gameObject.SetActive(false);
            cameraMain = GameObject.Find("Main Camera").transform;
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }
        // In VR, canvasTB becomes a world-space canvas at a fixed pose and scale. Whether
        // GraphicRaycaster or WorldCanvasRaycast is enabled depends on IsChange.
        if (CameraMain_S.IsVR)
        {
            canvasTB.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
            if (GameObject.Find("Camera (eye)") != null)
            {
                canvasTB.GetComponent<Canvas>().worldCamera = GameObject.Find("Camera (eye)").GetComponent<Camera>();
            }
            canvasTB.position = new Vector3(0f, 0.781f, 0.584f);
            canvasTB.localScale = new Vector3(0.0035f, 0.0035f, 0.0035f);
            if (CameraMain_S.IsChange)
            {
                canvasTB.GetComponent<GraphicRaycaster>().enabled = false;
                canvasTB.GetComponent<WorldCanvasRaycast>().enabled = true;
            }
            else
            {
                canvasTB.GetComponent<GraphicRaycaster>().enabled = true;
                canvasTB.GetComponent<WorldCanvasRaycast>().enabled = false;
            }
        }
        // Drag limits follow zhiDai's scale: 1 for the table setup and 5 for the enlarged view.
        // The checks on min.x and max.x make Refresh run once per switch rather than every frame.
        if (zhiDai.localScale == Vector3.one && zhiDaiTCControl.min.x != -1f)
        {
            zhiDaiTCControl.min = new Vector3(-1f, 0.017f, 0f);
            zhiDaiTCControl.max = new Vector3(0.875f, 0.017f, 0f);
            zhiDaiTCControl.Refresh();
        }
        else if (zhiDai.localScale == Vector3.one * 5f && zhiDaiTCControl.max.x != 5f)
        {
            zhiDaiTCControl.min = new Vector3(-6f, 0.2f, 0f);
            zhiDaiTCControl.max = new Vector3(5f, 0.2f, 0f);
            zhiDaiTCControl.Refresh();
        }
        // SetZhiDai may snap zhiDai into place and set isSet before the checks below run.
        SetZhiDai();
        // While released and not set up, zhiDai at normal scale is held at table height 0.004.
        if (Lab3D.mouseState == 0 && isSet == false && zhiDai.localScale == Vector3.one)
        {
            zhiDai.position = new Vector3(zhiDai.position.x, 0.004f, 0f);
        }
        // Once zhiDai is more than 0.49 past jiShiQi in x, the run has ended: the curve recorder
        // gets state 2 and its timing is cleared. Example: jiShiQi at 0.90 and zhiDai at 0.40
        // gives a gap of 0.50, which passes.
        if (isSet && jiShiQi.position.x - zhiDai.position.x > 0.49f)
        {
            phy_gao_001_QuXianSetting.instance.panelSetting.labObjCurve.iRecordState = 2;
            phy_gao_001_QuXianSetting.instance.startTime = 0f;
            phy_gao_001_QuXianSetting.instance.velocity = 0f;
            oldZhiDaiPosX = 0.82f;
            // The rest waits for release. isSet drops and zhiDai is capped at 0.82 again. If dots
            // were made, jiShiQi, chaZuo and startButton are hidden and gangChi may be dragged up
            // to x 5.
            if (Lab3D.mouseState == 0)
            {
                isSet = false;
                Lab3D.UpdatePlayerAndPlayerControl();
                zhiDaiTCControl.max = new Vector3(0.82f, zhiDaiTCControl.max.y, zhiDaiTCControl.max.z);
                zhiDaiTCControl.Refresh();
                if (dotTra.childCount > 0)
                {
                    zhiDai.position = new Vector3(zhiDai.position.x, 0.004f, 0f);
                    jiShiQi.gameObject.SetActive(false);
                    chaZuo.gameObject.SetActive(false);
                    startButton.gameObject.SetActive(false);
                    gangChiTCControl.max = new Vector3(5f, gangChiTCControl.max.y, gangChiTCControl.max.z);
                    gangChiTCControl.Refresh();
                    // Ten or more dots show CloseJiShiQiTiShi; one to nine show
                    // ZhiDaiDotLessTiShi.
                    if (dotTra.childCount > 9)
                    {
                        CloseJiShiQiTiShi();
                    }
                    else
                    {
                        ZhiDaiDotLessTiShi();
                    }
                }
            }
        }
        // While running within 0.5 of jiShiQi, zhiDai's max x is clamped to where it is now. It
        // can therefore only move further from jiShiQi, never back under it.
        if (isSet && jiShiQi.position.x - zhiDai.position.x < 0.5f && isStart)
        {
            zhiDaiTCControl.max = new Vector3(zhiDai.position.x, zhiDaiTCControl.max.y, zhiDaiTCControl.max.z);
            zhiDaiTCControl.Refresh();
        }
        // Click handling for startButton runs after zhiDai and its limits have been updated for
        // this frame.
        StartButtonClick();
        if (isSet)
        {
            hand.gameObject.SetActive(true);
        }
        else
        {
            hand.gameObject.SetActive(false);
        }
        // Needs at least two dots and zhiDai resting near the table. A click on zhiDai then either
        // warns while running, or opens the enlarged view: zhiDai at 5x scale in a fixed pose,
        // with gangChi at 5x its saved scale beside it. Otherwise, at normal scale and stopped,
        // the click hint is re-shown every frame.
        if (dotTra.childCount > 1 && zhiDai.position.y < 0.005f)
        {
            if (zhiDai.gameObject.layer == 8 && Lab3D.mouseState == 1)
            {
                if (isStart)
                {
                    CloseJiShiQiTiShi();
                }
                else
                {
                    zhiDai.gameObject.layer = 0;
                    ShowLine.UseObj = null;
                    zhiDai.localScale = Vector3.one * 5f;
                    zhiDai.position = new Vector3(-0.3f, 0.2f, 0f);
                    zhiDai.rotation = Quaternion.Euler(-90f, 0f, 0f);
                    gangChi.rotation = Quaternion.Euler(90f, 180f, 0f);
                    gangChi.localScale = gangchiResetLocalScale * 5f;
                    gangChi.position = new Vector3(0.1f, 0.151f, gangChiOffsetZ);
                }
            }
            else if (zhiDai.localScale == Vector3.one && isStart == false)
            {
                ClickZhiDaiTiShi();
            }
        }
        // At normal scale, a click on gangChi is released at once, so it cannot be held there.
        if (zhiDai.localScale == Vector3.one && gangChi.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            gangChi.gameObject.layer = 0;
            ShowLine.UseObj = null;
        }
        // In VR the panel gets a fixed local angle. On desktop it turns toward cameraMain, using
        // cameraMain.right as its up axis.
        if (InfoPanel.gameObject.activeSelf)
        {
            if (CameraMain_S.IsVR)
            {
                InfoPanel.localEulerAngles = new Vector3(0f, 180f, 90f);
            }
            else
            {
                InfoPanel.LookAt(cameraMain.position, cameraMain.right);
            }
        }
        // In the enlarged view, steps 2 and 3 show the reading between the two green dots. Step 3
        // also requires exactly one red dot.
        if (zhiDai.localScale == Vector3.one * 5f && stepNum != 1)
        {
            if (stepNum == 2)
            {
                if (phy_gao_001_Dot.greenDotNum == 2)
                {
                    // startDot ends as the index of the first green dot and endDot as the last.
                    // greenDotNum == 2 is what makes them the selected pair.
                    int startDot = -1;
                    int endDot = -1;
                    for (int i = 0; i < dotTra.childCount; i++)
                    {
                        if (dotTra.GetChild(i).GetComponent<phy_gao_001_Dot>().isGreen == true)
                        {
                            if (startDot == -1)
                            {
                                startDot = i;
                            }
                            else
                            {
                                endDot = i;
                            }
                        }
                    }
                    // gangChi is moved to the first green dot only on the frame the panel appears,
                    // not on every frame while it stays open.
                    if (!InfoPanel.gameObject.activeSelf)
                    {
                        gangChi.position = dotTra.GetChild(startDot).position + new Vector3(gangChiOffsetX, gangChiOffsetY, gangChiOffsetZ);
                    }
                    // Each dot gap is one 0.02 s fixed step. Example: green dots at indices 3 and
                    // 8 with x 0.100 and 0.135 give 0.1 s and 0.035 / 0.1 = 0.35 m/s.
                    float timeValue = (endDot - startDot) * 0.02f;
                    float velocityValue = Mathf.Abs(greenDotPosX[0] - greenDotPosX[1]) / timeValue;
                    InfoPanel.gameObject.SetActive(true);
                    // The panel and the middle detalX marker sit at the x midpoint of the two
                    // dots; detalX's first two children sit at each dot.
                    InfoPanel.transform.position = new Vector3((dotTra.GetChild(startDot).position.x + dotTra.GetChild(endDot).position.x) / 2f,
                        InfoPanel.transform.position.y, InfoPanel.transform.position.z);
                    InfoPanel.GetChild(0).GetComponent<TextMesh>().text = string.Format(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(134)], Mathf.Abs(greenDotPosX[0] - greenDotPosX[1]));
                    InfoPanel.GetChild(1).GetComponent<TextMesh>().text = string.Format(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(135)], timeValue);
                    InfoPanel.GetChild(2).GetComponent<TextMesh>().text = string.Format(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(136)] + "m/s", velocityValue);
                    detalX.gameObject.SetActive(true);
                    detalX.GetChild(0).position = new Vector3(dotTra.GetChild(startDot).position.x,
                        detalX.GetChild(0).position.y, detalX.GetChild(0).position.z);
                    detalX.GetChild(1).position = new Vector3(dotTra.GetChild(endDot).position.x,
                        detalX.GetChild(1).position.y, detalX.GetChild(1).position.z);
                    detalX.GetChild(2).position = new Vector3((dotTra.GetChild(startDot).position.x + dotTra.GetChild(endDot).position.x) / 2f,
                        detalX.GetChild(2).position.y, detalX.GetChild(2).position.z);
                    // When fenBu is not at oldPos lowered by MovePos and its UpOrDown is 0,
                    // UpOrDown is set to 2.
                    if (fenBu.rectTransform.anchoredPosition != fenBu.oldPos + new Vector2(0f, -fenBu.MovePos) && fenBu.UpOrDown == 0)
                    {
                        fenBu.UpOrDown = 2;
                    }
                }
                else
                {
                    // With any other number of green dots, the reading and markers are hidden.
                    InfoPanel.gameObject.SetActive(false);
                    detalX.gameObject.SetActive(false);
                }
            }
            else if (stepNum == 3)
            {
                // Same reading as in step 2; only the gate on dot counts differs.
                if (phy_gao_001_Dot.greenDotNum == 2 && phy_gao_001_Dot.redDotNum == 1)
                {
                    int startDot = -1;
                    int endDot = -1;
                    for (int i = 0; i < dotTra.childCount; i++)
                    {
                        if (dotTra.GetChild(i).GetComponent<phy_gao_001_Dot>().isGreen == true)
                        {
                            if (startDot == -1)
                            {
                                startDot = i;
                            }
                            else
                            {
                                endDot = i;
                            }
                        }
                    }
                    if (!InfoPanel.gameObject.activeSelf)
                    {
                        gangChi.position = dotTra.GetChild(startDot).position + new Vector3(gangChiOffsetX, gangChiOffsetY, gangChiOffsetZ);
                    }
                    float timeValue = (endDot - startDot) * 0.02f;
                    float velocityValue = Mathf.Abs(greenDotPosX[0] - greenDotPosX[1]) / timeValue;
                    InfoPanel.gameObject.SetActive(true);
                    InfoPanel.transform.position = new Vector3((dotTra.GetChild(startDot).position.x + dotTra.GetChild(endDot).position.x) / 2f,
                        InfoPanel.transform.position.y, InfoPanel.transform.position.z);
                    InfoPanel.GetChild(0).GetComponent<TextMesh>().text = string.Format(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(134)], Mathf.Abs(greenDotPosX[0] - greenDotPosX[1]));
                    InfoPanel.GetChild(1).GetComponent<TextMesh>().text = string.Format(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(135)], timeValue);
                    InfoPanel.GetChild(2).GetComponent<TextMesh>().text = string.Format(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(136)] + "m/s", velocityValue);
                    detalX.gameObject.SetActive(true);
                    detalX.GetChild(0).position = new Vector3(dotTra.GetChild(startDot).position.x,
                        detalX.GetChild(0).position.y, detalX.GetChild(0).position.z);
                    detalX.GetChild(1).position = new Vector3(dotTra.GetChild(endDot).position.x,
                        detalX.GetChild(1).position.y, detalX.GetChild(1).position.z);
                    detalX.GetChild(2).position = new Vector3((dotTra.GetChild(startDot).position.x + dotTra.GetChild(endDot).position.x) / 2f,
                        detalX.GetChild(2).position.y, detalX.GetChild(2).position.z);
                    if (fenBu.rectTransform.anchoredPosition != fenBu.oldPos + new Vector2(0f, -fenBu.MovePos) && fenBu.UpOrDown == 0)
                    {
                        fenBu.UpOrDown = 2;
                    }
                }
                else
                {
                    InfoPanel.gameObject.SetActive(false);
                    detalX.gameObject.SetActive(false);
                }
            }
        }
        // After a run has left dots, with the switch off and zhiDai released, step 2 is set in
        // both fenBu panels. The chain below moves buZhouNum to 3 in the same frame, so this fires
        // once.
        if (dotTra.childCount > 0 && isStart == false && isSet == false && buZhouNum == 2)
        {
            stepNum = 2;
            fenBu.SetNowStep(2);
            vrfenBu.SetNowStep(2);
        }
        //步骤切换
        if (buZhouNum == 1 && isSet)
        {
            // Guide chain: each call sets buZhouNum to the next value, so at most one step
            // advances per frame. 1→2 once zhiDai is set up; 2→3 after a finished run left dots;
            // 3→4 and 4→5 once stepNum is 3 and 4; 5→6 at six red dots; 6→7 with six position
            // points and a filled sixth velocity cell.
            BuZhouEr();
        }
        else if (buZhouNum == 2 && isStart == false && isSet == false && dotTra.childCount > 0)
        {
            BuZhouSan();
        }
        else if (buZhouNum == 3 && stepNum == 3)
        {
            BuZhouSi();
        }
        else if (buZhouNum == 4 && stepNum == 4)
        {
            BuZhouWu();
        }
        else if (buZhouNum == 5 && stepNum == 4)
        {
            if (phy_gao_001_Dot.redDotNum == 6)
            {
                BuZhouLiu();
            }
        }
        else if (buZhouNum == 6 && stepNum == 4 && weiZhiDianNum == 6)
        {
            // Reads the velocity text in row 6 of biao1's column 4.
            if (biao1.Find("BG").GetChild(4).GetChild(6).GetChild(0).GetChild(1).GetComponent<Text>().text != "")
            {
                BuZhouQi();
            }
        }
        // In IsChange mode, yanShiQi's tag follows isSet: Untagged while not set, NoRotat while
        // set. Each change calls UpdatePlayerAndPlayerControl, and turning NoRotat snaps the pose
        // back. Outside this mode it is kept NoRotat at its target pose.
        if (CameraMain_S.IsChange)
        {
            // blackLineCp follows blackLineFollow every frame in this mode.
            blackLineCp.position = blackLineFollow.position;
            if (isSet == false)
            {
                if (yanShiQi.tag == "NoRotat")
                {
                    yanShiQi.tag = "Untagged";
                    Lab3D.UpdatePlayerAndPlayerControl();
                }
            }
            else if (yanShiQi.tag == "Untagged")
            {
                yanShiQi.tag = "NoRotat";
                Lab3D.UpdatePlayerAndPlayerControl();
                yanShiQi.position = targetPos;
                yanShiQi.rotation = targetRot;
            }
            // After a click on yanShiQi, once the mouse is released it eases toward its target.
            // Each frame covers moveSpeed * deltaTime of the remaining gap; for example, moveSpeed
            // 5 with 0.02 s frames closes 10% per frame. It snaps to the target once within 0.001.
            if (isSelectLookMove && Lab3D.mouseState != 1)
            {
                yanShiQi.gameObject.layer = 0;
                yanShiQi.position = Vector3.Lerp(yanShiQi.position, targetPos, moveSpeed * Time.deltaTime);
                yanShiQi.rotation = Quaternion.Lerp(yanShiQi.rotation, targetRot, moveSpeed * Time.deltaTime);
                Vector3 offset = yanShiQi.position - targetPos;
                if (offset.magnitude < 0.001f)
                {
                    yanShiQi.position = targetPos;
                    yanShiQi.rotation = targetRot;
                    isSelectLookMove = false;
                }
            }
            // A click on yanShiQi only sets the flag; the easing above begins on a later frame
            // after release.
            if (yanShiQi.gameObject.layer == 8 && Lab3D.mouseState == 1)
            {
                isSelectLookMove = true;
            }
        }
        else if (yanShiQi.tag == "Untagged")
        {
            yanShiQi.tag = "NoRotat";
            Lab3D.UpdatePlayerAndPlayerControl();
            yanShiQi.position = targetPos;
            yanShiQi.rotation = targetRot;
        }
    }
    /// <summary>
    /// Dots are spawned in the fixed step, so each dot marks one 0.02 s interval regardless of
    /// frame rate.
    /// </summary>
    private void FixedUpdate()
    {
        DaDian();
    }
    /// <summary>
    /// When set up, a click toggles isStart and mirrors it on the switch position, emissive colour,
    /// light and both sliders. When not set up but running, it forces the off state. Otherwise it
    /// only shows a hint, chosen by whether dots already exist. Every branch ends by releasing the
    /// click.
    /// </summary>
    private void StartButtonClick()
    {
        if (startButton.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            if (isSet)
            {
                isStart = !isStart;
                if (isStart == true)
                {
                    // -0.11 is the switch's on position and -0.084 its off position; both slider
                    // handlers use the same two values.
                    startButtonTCControl.localPosition = new Vector3(-0.11f, startButtonTCControl.localPosition.y, startButtonTCControl.localPosition.z);
                    lightMat.SetColor("_EmissionColor", new Color(1, 0, 0));
                    startLight.gameObject.SetActive(true);
                    startSlider.value = 1;
                    vrstartSlider.value = 1;
                }
                else
                {
                    startButtonTCControl.localPosition = new Vector3(-0.084f, startButtonTCControl.localPosition.y, startButtonTCControl.localPosition.z);
                    lightMat.SetColor("_EmissionColor", new Color(0, 0, 0));
                    startLight.gameObject.SetActive(false);
                    startSlider.value = 0;
                    vrstartSlider.value = 0;
                }
            }
            else if (isStart)
            {
                isStart = !isStart;
                startButtonTCControl.localPosition = new Vector3(-0.084f, startButtonTCControl.localPosition.y, startButtonTCControl.localPosition.z);
                lightMat.SetColor("_EmissionColor", new Color(0, 0, 0));
                startLight.gameObject.SetActive(false);
                startButton.gameObject.layer = 0;
                startSlider.value = 0;
                vrstartSlider.value = 0;
            }
            else
            {
                if (dotTra.childCount > 0)
                {
                    ChangeZhiDaiTiShi();
                }
                else
                {
                    SetZhiDaiTiShi();
                }
            }
            startButton.gameObject.layer = 0;
            ShowLine.UseObj = null;
        }
    }

    /// <summary>
    /// Desktop slider handler. It reads startSlider.value and writes both sliders, so the desktop
    /// and VR controls agree.
    /// </summary>
    public void StartSliderValueChange(float f)
    {
        if (isSet)
        {
            if (startSlider.value == 0)
            {
                startButtonTCControl.localPosition = new Vector3(-0.084f, startButtonTCControl.localPosition.y, startButtonTCControl.localPosition.z);
                lightMat.SetColor("_EmissionColor", new Color(0, 0, 0));
                startLight.gameObject.SetActive(false);
                isStart = false;
                startSlider.value = 0;
                vrstartSlider.value = 0;
            }
            else if (startSlider.value == 1)
            {
                startButtonTCControl.localPosition = new Vector3(-0.11f, startButtonTCControl.localPosition.y, startButtonTCControl.localPosition.z);
                lightMat.SetColor("_EmissionColor", new Color(1, 0, 0));
                startLight.gameObject.SetActive(true);
                isStart = true;
                startSlider.value = 1;
                vrstartSlider.value = 1;
            }
        }
        else if (isStart)
        {
            isStart = !isStart;
            startSlider.value = 0;
            vrstartSlider.value = 0;
            startButtonTCControl.localPosition = new Vector3(-0.084f, startButtonTCControl.localPosition.y, startButtonTCControl.localPosition.z);
            lightMat.SetColor("_EmissionColor", new Color(0, 0, 0));
            startLight.gameObject.SetActive(false);
            startButton.gameObject.layer = 0;
        }
        else if (startSlider.value == 1)
        {
            // When not set up, switching on only holds if dots already exist. With no dots it
            // shows SetZhiDaiTiShi and rolls back every on-state change within the same call.
            startButtonTCControl.localPosition = new Vector3(-0.11f, startButtonTCControl.localPosition.y, startButtonTCControl.localPosition.z);
            lightMat.SetColor("_EmissionColor", new Color(1, 0, 0));
            startLight.gameObject.SetActive(true);
            isStart = true;
            if (dotTra.childCount == 0)
            {
                SetZhiDaiTiShi();
                startSlider.value = 0;
                vrstartSlider.value = 0;
                startButtonTCControl.localPosition = new Vector3(-0.084f, startButtonTCControl.localPosition.y, startButtonTCControl.localPosition.z);
                lightMat.SetColor("_EmissionColor", new Color(0, 0, 0));
                startLight.gameObject.SetActive(false);
                isStart = false;
            }
        }
    }
    /// <summary>
    /// VR counterpart that reads vrstartSlider. It differs when neither set up nor running: any
    /// non-zero value only shows a hint and resets both sliders, so isStart stays false.
    /// </summary>
    public void VRStartSliderValueChange(float f)
    {
        if (isSet)
        {
            if (vrstartSlider.value == 0)
            {
                startButtonTCControl.localPosition = new Vector3(-0.084f, startButtonTCControl.localPosition.y, startButtonTCControl.localPosition.z);
                lightMat.SetColor("_EmissionColor", new Color(0, 0, 0));
                startLight.gameObject.SetActive(false);
                isStart = false;
                startSlider.value = 0;
                vrstartSlider.value = 0;
            }
            else if (vrstartSlider.value == 1)
            {
                startButtonTCControl.localPosition = new Vector3(-0.11f, startButtonTCControl.localPosition.y, startButtonTCControl.localPosition.z);
                lightMat.SetColor("_EmissionColor", new Color(1, 0, 0));
                startLight.gameObject.SetActive(true);
                isStart = true;
                startSlider.value = 1;
                vrstartSlider.value = 1;
            }
        }
        else if (isStart)
        {
            isStart = !isStart;
            startSlider.value = 0;
            vrstartSlider.value = 0;
            startButtonTCControl.localPosition = new Vector3(-0.084f, startButtonTCControl.localPosition.y, startButtonTCControl.localPosition.z);
            lightMat.SetColor("_EmissionColor", new Color(0, 0, 0));
            startLight.gameObject.SetActive(false);
            startButton.gameObject.layer = 0;
        }
        else if (vrstartSlider.value != 0)
        {
            if (dotTra.childCount > 0)
            {
                ChangeZhiDaiTiShi();
            }
            else
            {
                SetZhiDaiTiShi();
            }
            startSlider.value = 0;
            vrstartSlider.value = 0;
        }
    }
    /// <summary>
    /// Watches zhiDai being dragged toward jiShiQi. While running and not set up, coming within
    /// 0.51 caps its max x at 0.5 short of jiShiQi and shows a warning. With no dots yet, max x is
    /// held at 0.82, and coming within 0.5 snaps zhiDai to x 0.82 at height zhiDaiSetH, releases it
    /// and sets isSet.
    /// </summary>
    private void SetZhiDai()
    {
        if (isStart == true)
        {
            if (jiShiQi.position.x - zhiDai.position.x < 0.51f
                && zhiDai.gameObject.layer == 8
                && Lab3D.mouseState == 1
                && isSet == false)
            {
                zhiDaiTCControl.max = new Vector3(jiShiQi.position.x - 0.5f, zhiDaiTCControl.max.y, zhiDaiTCControl.max.z);
                zhiDaiTCControl.Refresh();
                CloseJiShiQiTiShi();
            }
        }
        else if (dotTra.childCount == 0)
        {
            zhiDaiTCControl.max = new Vector3(0.82f, zhiDaiTCControl.max.y, zhiDaiTCControl.max.z);
            zhiDaiTCControl.Refresh();
            if (jiShiQi.position.x - zhiDai.position.x < 0.5f
                && zhiDai.gameObject.layer == 8
                && Lab3D.mouseState == 1
                && isSet == false)
            {
                zhiDai.gameObject.layer = 0;
                ShowLine.UseObj = null;
                zhiDai.position = new Vector3(0.82f, zhiDaiSetH, 0);
                oldZhiDaiPosX = zhiDai.position.x;
                isSet = true;
            }
        }
    }
    /// <summary>
    /// Adds one dot per fixed step while running and set up, with zhiDai within 0.45 of jiShiQi in
    /// x. The dot goes at jiShiQi's x, 0.0003 above zhiDaiSetH, and is parented under dotTra.
    /// </summary>
    private void DaDian()
    {
        if (isStart == true && isSet == true)
        {
            if (jiShiQi.position.x - zhiDai.position.x < 0.45f)
            {
                if (dotTra.childCount > 0)
                {
                    // If the last dot still sits at the spawn point, no new dot is added; Unity's
                    // Vector3 == compares within a small tolerance, not exactly.
                    if (dotTra.GetChild(dotTra.childCount - 1).position == new Vector3(jiShiQi.transform.position.x, zhiDaiSetH + 0.0003f, 0))
                    {
                        return;
                    }
                }
                GameObject dianObj = Instantiate(blackDot);
                dianObj.gameObject.SetActive(true);
                dianObj.transform.position = new Vector3(jiShiQi.transform.position.x, zhiDaiSetH + 0.0003f, 0);
                dianObj.transform.SetParent(dotTra);
                // From the second dot onward, the curve recorder is put in state 1.
                if (dotTra.childCount > 1)
                {
                    phy_gao_001_QuXianSetting.instance.panelSetting.labObjCurve.iRecordState = 1;
                }
            }
        }
    }
    /// <summary>
    /// Prepares a fresh run. When not set up, it wipes the dots, selection counters, tables and
    /// curve data, and returns zhiDai and gangChi to their saved poses. In every case it re-shows
    /// jiShiQi, chaZuo and startButton and caps gangChi at x -0.145.
    /// </summary>
    public void ChangeZhiDaiButtonOnClick()
    {
        if (isSet == false)
        {
            // Dots are removed in reverse order because removing child i shifts the later indices.
            // DestroyImmediate removes them now, so childCount reads later in this call, such as
            // in BiaoGe1Clear, already see zero.
            for (int i = dotTra.childCount - 1; i >= 0; i--)
            {
                DestroyImmediate(dotTra.GetChild(i).gameObject);
            }
            phy_gao_001_Dot.greenDotNum = 0;
            phy_gao_001_Dot.redDotNum = 0;
            instance.greenDotPosX[0] = 0;
            instance.greenDotPosX[1] = 0;
            instance.redDotPosX = 0;
            instance.weiZhiDianNum = 0;
            for (int i = 0; i < instance.redDotPosXStepFour.Length; i = i + 1)
            {
                instance.redDotPosXStepFour[i] = 0;
            }
            BiaoGe1Clear();
            instance.isChooseWeiZhiDian = true;
            instance.isChooseCeLiangDian = false;
            // Step 4 keeps biao1 shown; in other steps all three panels are hidden.
            if (stepNum == 4)
            {
                biao1.localScale = Vector3.one;
                biao2.localScale = Vector3.zero;
                tu1.localScale = Vector3.zero;
            }
            else
            {
                biao1.localScale = Vector3.zero;
                biao2.localScale = Vector3.zero;
                tu1.localScale = Vector3.zero;
            }
            phy_gao_001_QuXianSetting.instance.ResetData();
            zhiDai.GetComponent<BoxCollider>().enabled = true;
            zhiDai.localScale = Vector3.one;
            zhiDai.rotation = Quaternion.Euler(0, 0, 0);
            zhiDai.position = resetZhiDaiPos;
            gangChi.localScale = gangchiResetLocalScale;
            gangChi.position = resetGangChiPos;
            gangChi.rotation = Quaternion.Euler(0, 180, 0);
            phy_gao_001_QuXianSetting.instance.panelSetting.OnButtonRefreshClick();
            // In step 4, BuZhouWu puts buZhouNum back to 5. Since redDotNum was just zeroed, six
            // red dots must be chosen again before step 6.
            if (stepNum == 4)
            {
                BuZhouWu();
            }
            InfoPanel.gameObject.SetActive(false);
            detalX.gameObject.SetActive(false);
        }
        jiShiQi.gameObject.SetActive(true);
        chaZuo.gameObject.SetActive(true);
        startButton.gameObject.SetActive(true);
        // The black line is rebuilt 0.1 s later by RefreshBlackLine.
        StartCoroutine(RefreshBlackLine());
        gangChiTCControl.max = new Vector3(-0.145f, gangChiTCControl.max.y, gangChiTCControl.max.z);
        gangChiTCControl.Refresh();
        // If gangChi is beyond the new max, it is moved back to x -0.145, taking y and z from the
        // max vector.
        if (gangChi.position.x > -0.145f)
        {
            gangChi.position = new Vector3(-0.145f, gangChiTCControl.max.y, gangChiTCControl.max.z);
        }
        // zhiDai's child 1 is active during the UpdatePlayerAndPlayerControl call either way, and
        // it is returned to its previous state afterwards.
        if (zhiDai.GetChild(1).gameObject.activeSelf)
        {
            Lab3D.UpdatePlayerAndPlayerControl();
        }
        else
        {
            zhiDai.GetChild(1).gameObject.SetActive(true);
            Lab3D.UpdatePlayerAndPlayerControl();
            zhiDai.GetChild(1).gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Fills biao1 from the marked position points in one go, and only while isChooseCeLiangDian is
    /// set. A position point is a dot whose child 0 is active; the n-th such point feeds table row
    /// n. Afterwards every green dot goes back to red or black according to its isRed flag.
    /// </summary>
    public void AutoChooseDotsButtonOnClick()
    {
        if (isChooseCeLiangDian == false)
        {
            return;
        }
        Transform tem = biao1.Find("BG");
        if (ceLiangDianOffset[0] != 0 && ceLiangDianOffset[1] != 0)
        {
            // buzhou is the first point index to fill. It is weiZhiDianNum - 1 if that row's
            // velocity is empty, weiZhiDianNum if only the next row is empty, and 0 otherwise.
            // Example: weiZhiDianNum 2, with row 2 filled and row 3 empty, gives 2, so rows 3
            // onward are filled and rows 1 and 2 are kept.
            int buzhou = 0;
            Transform bg = instance.biao1.Find("BG");
            if (bg.GetChild(4).GetChild(instance.weiZhiDianNum).GetChild(0).GetChild(1).GetComponent<Text>().text == "")
            {
                buzhou = instance.weiZhiDianNum - 1;
            }
            else if (bg.GetChild(4).GetChild(instance.weiZhiDianNum + 1).GetChild(0).GetChild(1).GetComponent<Text>().text == "")
            {
                buzhou = instance.weiZhiDianNum;
            }
            int row = 0;
            for (int i = 0; i < dotTra.childCount; i++)
            {
                if (dotTra.GetChild(i).GetChild(0).gameObject.activeSelf)
                {
                    if (row >= buzhou)
                    {
                        float distanceTem = 0;
                        float timeTem = 0;
                        // Offset form: the distance runs from the dot offset[0] past the point to
                        // the dot offset[1] past it, at 0.02 s per gap. Example: offsets 1 and 3
                        // at point index 10 use dots 11 and 13 and 0.04 s.
                        if (i + ceLiangDianOffset[1] < dotTra.childCount)
                        {
                            distanceTem = dotTra.GetChild(i + ceLiangDianOffset[1]).localPosition.x - dotTra.GetChild(i + ceLiangDianOffset[0]).localPosition.x;
                            timeTem = 0.02f * (ceLiangDianOffset[1] - ceLiangDianOffset[0]);
                        }
                        else
                        {
                            // Near the end of the tape the far offset runs past the last dot, so
                            // the last dot is used and the time is its index gap to the near
                            // dot times 0.02 s.
                            distanceTem = dotTra.GetChild(dotTra.childCount - 1).localPosition.x - dotTra.GetChild(i + ceLiangDianOffset[0]).localPosition.x;
                            // Example: with 14 dots, point 11 and offsets 1 and 3, 11 + 3 = 14 is
                            // past the end, so dots 12 and 13 are used with 0.02 * (13 - 11 - 1) =
                            // 0.02 s.
                            timeTem = 0.02f * (dotTra.childCount - 1 - i - ceLiangDianOffset[0]);
                        }
                        tem.GetChild(2).GetChild(row + 1).GetChild(0).GetComponent<InputField>().text = string.Format(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(137)], distanceTem);
                        tem.GetChild(3).GetChild(row + 1).GetChild(0).GetComponent<InputField>().text = string.Format(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(138)], timeTem);
                        // Velocity is the distance over the row's own time.
                        tem.GetChild(4).GetChild(row + 1).GetChild(0).GetChild(1).GetComponent<Text>().text = string.Format(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(137)], distanceTem / timeTem);
                    }
                    row++;
                }
            }
            // The offset form fills through to the last row, so the count becomes six.
            weiZhiDianNum = 6;
        }
        else
        {
            // Without offsets, each point uses its two neighbours, which are 0.04 s apart.
            // Example: neighbours at x 0.100 and 0.116 give 0.016 m and 0.4 m/s.
            int row = 0;
            for (int i = 0; i < dotTra.childCount; i++)
            {
                if (dotTra.GetChild(i).GetChild(0).gameObject.activeSelf)
                {
                    float distanceTem = dotTra.GetChild(i + 1).localPosition.x - dotTra.GetChild(i - 1).localPosition.x;
                    row++;
                    tem.GetChild(2).GetChild(row).GetChild(0).GetComponent<InputField>().text = string.Format(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(137)], distanceTem);
                    tem.GetChild(3).GetChild(row).GetChild(0).GetComponent<InputField>().text = "0.04";
                    tem.GetChild(4).GetChild(row).GetChild(0).GetChild(1).GetComponent<Text>().text = string.Format(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(137)], distanceTem / 0.04f);
                }
            }
        }
        isChooseCeLiangDian = false;
        for (int i = 0; i < dotTra.childCount; i++)
        {
            if (dotTra.GetChild(i).GetComponent<phy_gao_001_Dot>().isGreen == true)
            {
                dotTra.GetChild(i).GetComponent<phy_gao_001_Dot>().isGreen = false;
                if (dotTra.GetChild(i).GetComponent<phy_gao_001_Dot>().isRed == true)
                {
                    dotTra.GetChild(i).GetComponent<phy_gao_001_Dot>().mesh.material = dotTra.GetChild(i).GetComponent<phy_gao_001_Dot>().redMat;
                }
                else
                {
                    dotTra.GetChild(i).GetComponent<phy_gao_001_Dot>().mesh.material = dotTra.GetChild(i).GetComponent<phy_gao_001_Dot>().blackMat;
                }
            }
        }
    }
    /// <summary>
    /// Works only in step 4. Clears every green and red mark, hides the point labels and recolours
    /// them, zeroes the counters, clears the tables, and shows biao1 alone for a new selection.
    /// </summary>
    public void RestartDotButtonOnClick()
    {
        if (stepNum != 4)
        {
            return;
        }
        for (int i = 0; i < instance.dotTra.childCount; i = i + 1)
        {
            if (instance.dotTra.GetChild(i).GetComponent<phy_gao_001_Dot>().isGreen == true)
            {
                instance.dotTra.GetChild(i).GetComponent<phy_gao_001_Dot>().isGreen = false;
                instance.dotTra.GetChild(i).GetComponent<phy_gao_001_Dot>().mesh.material = instance.dotTra.GetChild(i).GetComponent<phy_gao_001_Dot>().blackMat;
            }
            if (instance.dotTra.GetChild(i).GetComponent<phy_gao_001_Dot>().isRed == true)
            {
                instance.dotTra.GetChild(i).GetComponent<phy_gao_001_Dot>().isRed = false;
                instance.dotTra.GetChild(i).GetComponent<phy_gao_001_Dot>().mesh.material = instance.dotTra.GetChild(i).GetComponent<phy_gao_001_Dot>().blackMat;
            }
            if (instance.dotTra.GetChild(i).GetChild(0).gameObject.activeSelf)
            {
                // Label text returns to red, replacing the dark red that BiaoGe1Record gives
                // recorded points.
                instance.dotTra.GetChild(i).GetChild(0).GetChild(0).GetComponent<TextMesh>().color = new Color(1, 0, 0);
                instance.dotTra.GetChild(i).GetChild(0).gameObject.SetActive(false);
            }
        }
        phy_gao_001_Dot.greenDotNum = 0;
        phy_gao_001_Dot.redDotNum = 0;
        instance.greenDotPosX[0] = 0;
        instance.greenDotPosX[1] = 0;
        instance.redDotPosX = 0;
        instance.weiZhiDianNum = 0;
        for (int i = 0; i < instance.redDotPosXStepFour.Length; i = i + 1)
        {
            instance.redDotPosXStepFour[i] = 0;
        }
        BiaoGe1Clear();
        instance.isChooseWeiZhiDian = true;
        instance.isChooseCeLiangDian = false;
        biao1.localScale = Vector3.one;
        biao2.localScale = Vector3.zero;
        tu1.localScale = Vector3.zero;
    }

    IEnumerator RefreshBlackLine()
    {
        yield return new WaitForSeconds(0.1f);
        blackLineScript.Refresh();
    }
    /// <summary>
    /// Empties biao1's inputs and velocity texts and biao2's column 2 texts. It then reallocates
    /// the six-slot arrays and offsets, unmarks all dots and resets the counters. LockBiao1 runs
    /// last; with goodData now 0 it enables every input. The curve data is then reset.
    /// </summary>
    public void BiaoGe1Clear()
    {
        Transform bg = biao1.Find("BG");
        Transform bg2 = biao2.Find("BG");
        if (bg == null)
        {
            print("BG not found");
            return;
        }
        // Each column from 2 up and each row from 1 up has its InputField text cleared; the
        // velocity Text in column 4 is cleared in the next loop.
        for (int i = 2; i < bg.childCount; i = i + 1)
        {
            for (int j = 1; j < bg.GetChild(i).childCount; j = j + 1)
            {
                bg.GetChild(i).GetChild(j).GetChild(0).GetComponent<InputField>().text = "";
            }
        }
        for (int i = 1; i < bg.GetChild(4).childCount; i = i + 1)
        {
            bg.GetChild(4).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text = "";
        }
        for (int i = 2; i < bg2.GetChild(3).childCount; i = i + 1)
        {
            bg2.GetChild(2).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text = "";
        }
        distance = new float[6];
        time = new float[6];
        velocity = new float[6];
        ceLiangDianOffset = new int[2];
        for (int i = 0; i < instance.dotTra.childCount; i++)
        {
            if (instance.dotTra.GetChild(i).GetComponent<phy_gao_001_Dot>().isGreen == true)
            {
                instance.dotTra.GetChild(i).GetComponent<phy_gao_001_Dot>().isGreen = false;
                instance.dotTra.GetChild(i).GetComponent<phy_gao_001_Dot>().mesh.material = instance.dotTra.GetChild(i).GetComponent<phy_gao_001_Dot>().blackMat;
            }
            if (instance.dotTra.GetChild(i).GetComponent<phy_gao_001_Dot>().isRed == true)
            {
                instance.dotTra.GetChild(i).GetComponent<phy_gao_001_Dot>().isRed = false;
                instance.dotTra.GetChild(i).GetComponent<phy_gao_001_Dot>().mesh.material = instance.dotTra.GetChild(i).GetComponent<phy_gao_001_Dot>().blackMat;
            }
            if (dotTra.GetChild(i).GetChild(0).gameObject.activeSelf)
            {
                instance.dotTra.GetChild(i).GetChild(0).GetChild(0).GetComponent<TextMesh>().color = new Color(1, 0, 0);
                dotTra.GetChild(i).GetChild(0).gameObject.SetActive(false);
            }
        }
        phy_gao_001_Dot.greenDotNum = 0;
        phy_gao_001_Dot.redDotNum = 0;
        instance.greenDotPosX[0] = 0;
        instance.greenDotPosX[1] = 0;
        instance.redDotPosX = 0;
        instance.weiZhiDianNum = 0;
        instance.isChooseWeiZhiDian = true;
        instance.isChooseCeLiangDian = false;
        for (int i = 0; i < instance.redDotPosXStepFour.Length; i = i + 1)
        {
            instance.redDotPosXStepFour[i] = 0;
        }
        LockBiao1();
        phy_gao_001_QuXianSetting.instance.ResetData();
    }
    /// <summary>
    /// Records the current green pair into row weiZhiDianNum of biao1. Does nothing unless
    /// isChooseCeLiangDian is set and exactly two dots are green.
    /// </summary>
    public void BiaoGe1Record()
    {
        if (instance.isChooseCeLiangDian == false || phy_gao_001_Dot.greenDotNum != 2)
        {
            return;
        }
        Transform bg = biao1.Find("BG");
        // Distance is truncated to four decimals. Example: 0.123456 * 10000 = 1234.56, which casts
        // to 1234 and gives 0.1234.
        distance[weiZhiDianNum - 1] = (int)(Mathf.Abs(greenDotPosX[1] - greenDotPosX[0]) * 10000) / 10000f;
        int startDot = -1, endDot = -1;
        for (int i = 0; i < instance.dotTra.childCount; i++)
        {
            if (instance.dotTra.GetChild(i).GetComponent<phy_gao_001_Dot>().isGreen == true)
            {
                if (startDot == -1)
                {
                    startDot = i;
                }
                else
                {
                    endDot = i;
                }
            }
        }
        // Time is the index gap times 0.02 s, and velocity uses the truncated distance.
        time[weiZhiDianNum - 1] = 0.02f * (endDot - startDot);
        velocity[weiZhiDianNum - 1] = distance[weiZhiDianNum - 1] / time[weiZhiDianNum - 1];
        bg.GetChild(2).GetChild(weiZhiDianNum).GetChild(0).GetComponent<InputField>().text = string.Format(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(137)], distance[weiZhiDianNum - 1]);
        bg.GetChild(3).GetChild(weiZhiDianNum).GetChild(0).GetComponent<InputField>().text = string.Format(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(138)], time[weiZhiDianNum - 1]);
        bg.GetChild(4).GetChild(weiZhiDianNum).GetChild(0).GetChild(1).GetComponent<Text>().text = string.Format(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(137)], velocity[weiZhiDianNum - 1]);
        // The hint for the next point appears only for rows 1 to 5.
        if (weiZhiDianNum < 6)
        {
            ChooseNextCeLiangDianTiShi();
        }
        for (int i = 0; i < instance.dotTra.childCount; i = i + 1)
        {
            if (instance.dotTra.GetChild(i).GetComponent<phy_gao_001_Dot>().isGreen == true)
            {
                instance.dotTra.GetChild(i).GetComponent<phy_gao_001_Dot>().isGreen = false;
                if (instance.dotTra.GetChild(i).GetComponent<phy_gao_001_Dot>().isRed == true)
                {
                    instance.dotTra.GetChild(i).GetComponent<phy_gao_001_Dot>().mesh.material = instance.dotTra.GetChild(i).GetComponent<phy_gao_001_Dot>().redMat;
                }
                else
                {
                    instance.dotTra.GetChild(i).GetComponent<phy_gao_001_Dot>().mesh.material = instance.dotTra.GetChild(i).GetComponent<phy_gao_001_Dot>().blackMat;
                }
            }
        }
        // Green marks and their count are cleared; red marks stay.
        phy_gao_001_Dot.greenDotNum = 0;
        // The label of the weiZhiDianNum-th position point is set to dark red (0.3, 0, 0).
        int activeNum = 0;
        for (int i = 0; i < instance.dotTra.childCount; i++)
        {
            if (instance.dotTra.GetChild(i).GetChild(0).gameObject.activeSelf)
            {
                activeNum++;
                if (activeNum == weiZhiDianNum)
                {
                    instance.dotTra.GetChild(i).GetChild(0).GetChild(0).GetComponent<TextMesh>().color = new Color(0.3f, 0, 0);
                }
            }
        }
        greenDotPosX[0] = 0;
        greenDotPosX[1] = 0;
        // LockBiao1 then locks the rows that now hold data.
        LockBiao1();
    }
    /// <summary>
    /// Switches to biao2 and the graph. It copies biao1's velocity column into biao2's column 3 and
    /// counts goodData, then builds time values from the red dots for the curve.
    /// </summary>
    public void BiaoGe1VT()
    {
        Transform bg = biao1.Find("BG");
        biao1.localScale = Vector3.zero;
        biao2.localScale = Vector3.one;
        tu1.localScale = Vector3.one;
        Transform bg2 = biao2.Find("BG");
        goodData = 0;
        for (int i = 1; i < bg2.GetChild(3).childCount; i = i + 1)
        {
            bg2.GetChild(3).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text
                = bg.GetChild(4).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text;
            if (bg.GetChild(4).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text != "")
            {
                goodData++;
            }
        }
        // The k-th red dot feeds row k, up to goodData rows. Row 1 is time 0; later rows use the
        // gap from the first red dot. Example: red dots at 4, 9 and 14 give 0, 0.1 and 0.2 s.
        int startDot = -1, endDot = -1;
        int row = 1;
        for (int i = 0; i < dotTra.childCount && row <= goodData; i++)
        {
            if (dotTra.GetChild(i).GetComponent<phy_gao_001_Dot>().isRed == true)
            {
                if (startDot == -1)
                {
                    startDot = i;
                }
                else
                {
                    endDot = i;
                }
                // A cell that does not parse leaves f at 0, and that 0 is written into the curve.
                float.TryParse(bg2.GetChild(3).GetChild(row).GetChild(0).GetChild(1).GetComponent<Text>().text, out float f);
                phy_gao_001_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[row - 1].fDataY = f;
                if (row == 1)
                {
                    phy_gao_001_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[row - 1].fDataX = 0;
                    bg2.GetChild(2).GetChild(row).GetChild(0).GetChild(1).GetComponent<Text>().text = "0";
                }
                else
                {
                    phy_gao_001_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[row - 1].fDataX = 0.02f * (endDot - startDot);
                    bg2.GetChild(2).GetChild(row).GetChild(0).GetChild(1).GetComponent<Text>().text = string.Format(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(138)], 0.02f * (endDot - startDot));
                }
                row++;
            }
        }
        // The curve table is refreshed after all points are written, and then SetZZero runs.
        phy_gao_001_QuXianSetting.instance.panelSetting.ReFreshCurveTable();
        phy_gao_001_QuXianSetting.instance.SetZZero();
    }
    /// <summary>
    /// Returns from the graph view to biao1.
    /// </summary>
    public void BiaoGe2QieHuan()
    {
        tu1.localScale = Vector3.zero;
        biao2.localScale = Vector3.zero;
        biao1.localScale = Vector3.one;
    }
    /// <summary>
    /// Counts non-empty velocity texts in biao1 from row 1 onward; gaps between filled rows do not
    /// affect the count.
    /// </summary>
    public void UpdateGooDData()
    {
        Transform bg = biao1.Find("BG");
        goodData = 0;
        for (int i = 1; i < bg.GetChild(4).childCount; i = i + 1)
        {
            if (bg.GetChild(4).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text != "")
            {
                goodData++;
            }
        }
    }
    /// <summary>
    /// Disables the distance and time inputs of the first goodData rows and enables the rest.
    /// Example: goodData 3 locks rows 1 to 3 and leaves row 4 onward editable.
    /// </summary>
    public void LockBiao1()
    {
        Transform bg = biao1.Find("BG");
        UpdateGooDData();
        for (int i = 1; i < bg.GetChild(2).childCount; i = i + 1)
        {
            if (i < goodData + 1)
            {
                bg.GetChild(2).GetChild(i).GetChild(0).GetComponent<InputField>().enabled = false;
                bg.GetChild(3).GetChild(i).GetChild(0).GetComponent<InputField>().enabled = false;
            }
            else
            {
                bg.GetChild(2).GetChild(i).GetChild(0).GetComponent<InputField>().enabled = true;
                bg.GetChild(3).GetChild(i).GetChild(0).GetComponent<InputField>().enabled = true;
            }
        }
    }
    /// <summary>
    /// Turns every dot black and hides the position labels, without touching counters or tables.
    /// </summary>
    public void ResetDotColorAndText()
    {
        for (int i = 0; i < dotTra.childCount; i = i + 1)
        {
            if (dotTra.GetChild(i).GetComponent<phy_gao_001_Dot>().isGreen == true)
            {
                dotTra.GetChild(i).GetComponent<phy_gao_001_Dot>().isGreen = false;
                dotTra.GetChild(i).GetComponent<phy_gao_001_Dot>().mesh.material = dotTra.GetChild(i).GetComponent<phy_gao_001_Dot>().blackMat;
            }
            if (dotTra.GetChild(i).GetComponent<phy_gao_001_Dot>().isRed == true)
            {
                dotTra.GetChild(i).GetComponent<phy_gao_001_Dot>().isRed = false;
                dotTra.GetChild(i).GetComponent<phy_gao_001_Dot>().mesh.material = dotTra.GetChild(i).GetComponent<phy_gao_001_Dot>().blackMat;
            }
            if (dotTra.GetChild(i).GetChild(0).gameObject.activeSelf)
            {
                dotTra.GetChild(i).GetChild(0).gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Each BuZhou method shows a title and body pair through TiShiCtrl and sets buZhouNum to the
    /// next value; Update calls them in sequence.
    /// </summary>
    public void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(84)], Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(88)]);
        buZhouNum = 1;
    }
    public void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(85)], Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(89)]);
        buZhouNum = 2;
    }
    public void BuZhouSan()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(85)], Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(89)]);
        buZhouNum = 3;
    }
    public void BuZhouSi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(86)], Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(90)]);
        buZhouNum = 4;
    }
    public void BuZhouWu()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(87)], Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(91)]);
        buZhouNum = 5;
    }
    public void BuZhouLiu()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(87)], Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(91)]);
        buZhouNum = 6;
    }
    /// <summary>
    /// Last step; nothing here moves buZhouNum past 7.
    /// </summary>
    public void BuZhouQi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(102)], Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(103)]);
        buZhouNum = 7;
    }
    /// <summary>
    /// Each hint method below shows one message through TiShiCtrl for the given number of seconds.
    /// </summary>
    public void CloseJiShiQiTiShi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(418)], 3f);
    }
    public void NeedMoreDataTiShi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(121)], 3f);
    }
    public void ChangeZhiDaiTiShi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(110)], 3f);
    }
    public void SetZhiDaiTiShi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(111)], 3f);
    }
    public void SelectTwoSide()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(124)], 3f);
    }
    public void GoToStepThreeTiShi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(125)], 3f);
    }
    public void GoToStepFourTiShi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(153)], 3f);
    }
    public void NearJiShuDianTiShi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(99)], 5f);
    }
    public void NoRightDot()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(130)], 3f);
    }
    /// <summary>
    /// Shows a fixed literal instead of a languagesDic entry.
    /// </summary>
    public void WuChaTiShi()
    {
        TiShiCtrl.instance.TiShiMess("测量时间有较大误差，测量距离较小。", 3f);
    }
    public void WeiZhiErrorTiShi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(104)], 3f);
    }
    public void DataErrorTiShi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(105)], 3f);
    }
    public void VTQieHuanTiShi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(559)], 8f);
    }
    public void RecordDataTiShi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(109)], 3f);
    }
    /// <summary>
    /// Puts the current weiZhiDianNum into the message, so it has to run after the row is recorded,
    /// as BiaoGe1Record does.
    /// </summary>
    public void ChooseNextCeLiangDianTiShi()
    {
        TiShiCtrl.instance.TiShiMess(string.Format("第{0}段数据记录完成，先点击清除实验数据，再设定下一个测量点", weiZhiDianNum), 5);
    }
    /// <summary>
    /// Update calls this every frame while its condition holds, so with 0.1 s the hint stays up
    /// only as long as that lasts.
    /// </summary>
    public void ClickZhiDaiTiShi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(442)], 0.1f);
    }
    public void ZhiDaiDotLessTiShi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(453)], 5);
    }
    #region Unity生命周期方法
    public void OnApplicationQuit()
    {
    }
    #endregion
}
