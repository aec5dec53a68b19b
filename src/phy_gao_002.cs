/*
 * Drives an air-track experiment scene. Start() runs once: it loads localized titles and button
 * labels from Lab3D.languagesDic, hooks both restart buttons to RestartScene, and picks VR or PC
 * mode. It also caches track geometry and starting positions, clears every click flag and timer,
 * and fills a digit lookup table, then hands off to Init_1_1. Every frame, Update calls the VR and
 * click handlers in a fixed order. ChangeViewPos is a coroutine that slides the step panel between
 * its up and down positions over one second, then flips state_FenBu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class phy_gao_002 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start only after the language and camera setup, so it stays null until this
    /// component's Start has run.
    /// </summary>
    public static phy_gao_002 instance;

    Button againButton;
    Button vragainButton;
    [Header("State_实验分步")]
    public FunBuState state_FenBu;
    /// <summary>
    /// Anchored positions for panel_FenBuPC; Start places the panel at upPos_FenBu, and
    /// ChangeViewPos moves it toward the other one.
    /// </summary>
    public Vector2 upPos_FenBu;
    public Vector2 downPos_FenBu;
    public GameObject panel_FenBuPC;
    public GameObject panel_FenBuVR;
    public GameObject content_PC;
    public GameObject content_VR;
    public GameObject image_Trangle;
    /// <summary>
    /// In the shown code this is written only in VR mode, set to true when the panel is heading to
    /// the down state; it selects the triangle icon's rotation of 0 or 180 degrees.
    /// </summary>
    public bool doesXiaLa;
    /// <summary>
    /// True while ChangeViewPos is sliding the panel; Start resets it to false.
    /// </summary>
    bool isMoving_FenBu;
    public Transform upDownText;

    [Header("State")]
    public Step step;
    public bool isVR = false;
    bool isChanging_UI;
    /// <summary>
    /// Gravity value, fixed to 9.81 in Start.
    /// </summary>
    float g;
    Transform canvas;
    Transform vrcanvas;

    Transform cameraPC;
    Transform cameraVR;
    Transform cameraMain;
    public Transform guangDianMenLeftCp, guangDianMenRightCp, jiShiQiLeftCp, jiShiQiMidCp, jiShiQiRightCp, qiYuanCp;
    public Transform guangDianMenLeftFollow, guangDianMenRightFollow, jiShiQiLeftFollow, jiShiQiMidFollow, jiShiQiRightFollow, qiYuanFollow;

    public Transform yanShiQi,jiShiQi;
    public bool isSelectLookMove;
    public float moveSpeed;
    public Quaternion targetRot;
    /// <summary>
    /// initCameraPosition1 and initLookAtPosition1 are copied into Lab3D.labScene in Start;
    /// targetPosYSQ and targetPosJSQ are seeded there from the current positions of yanShiQi and
    /// jiShiQi.
    /// </summary>
    public Vector3 targetPosYSQ, targetPosJSQ, initCameraPosition1, initLookAtPosition1, initPos_HuaKuai, startPos_HuaKuai, waitPos_HuaKuai, posLocal_PushStart, posLocal_PushEnd, startPos_Fama;

    #region Lab3D文本
    public Text  restartText, vrrestartText, kaiGuanSliderText, vrkaiGuanSliderText, fenbu1Text,vrfenbu1Text,
                fenbu2Text, vrfenbu2Text, fenbu3Text, vrfenbu3Text, fenbu4Text, vrfenbu4Text,
                dongTaiButtonText, vrdongTaiButtonText, guangYuanText, guangMinGuanText, zheGuangPianText,
                infoV1Text, infoV2Text, infoA1Text, infoA2Text, infoGateABSText, infoGateABTText, infoGateABVText,
                infoGongShiLengthText, infoGongShiT1T2Text, infoGongShiV1V2Text, infoGongShiTText, infoGongShiVText, infoGongShiAText, infoGongShiTiShiText,
                v0SliderText, vrv0SliderText, v0SliderSmallText, vrv0SliderSmallText, v0SliderLargeText, vrv0SliderLargeText;
    public TextMesh guiDaoQingJiaoText, guangDianMenAText, guangDianMenBText, changJingZheGuangText;

    /// <summary>
    /// Each PC label and its VR twin read the same key, so both canvases always show the same text;
    /// Start calls this after the scene title strings are loaded.
    /// </summary>
    public void ChangeLanguage()
    {
        kaiGuanSliderText.text =Lab3D. languagesDic["推动"];
        vrkaiGuanSliderText.text = Lab3D.languagesDic["推动"];
        fenbu1Text.text = Lab3D.languagesDic["调节导轨清角"];
        vrfenbu1Text.text = Lab3D.languagesDic["调节导轨清角"];
        fenbu2Text.text = Lab3D.languagesDic["光电门平面垂直通过"];
        vrfenbu2Text.text = Lab3D.languagesDic["光电门平面垂直通过"];
        fenbu3Text.text = Lab3D.languagesDic["手托滑块静止释放"];
        vrfenbu3Text.text = Lab3D.languagesDic["手托滑块静止释放"];
        fenbu4Text.text = Lab3D.languagesDic["推动滑块使其向上运动"];
        vrfenbu4Text.text = Lab3D.languagesDic["推动滑块使其向上运动"];
        dongTaiButtonText.text = Lab3D.languagesDic["动态"];
        vrdongTaiButtonText.text = Lab3D.languagesDic["动态"];
        guangYuanText.text = Lab3D.languagesDic["光源"];
        guangMinGuanText.text = Lab3D.languagesDic["光电门"];
        zheGuangPianText.text = Lab3D.languagesDic["长津遮光片"];
        guangDianMenAText.text = Lab3D.languagesDic["光电门A"];
        guangDianMenBText.text = Lab3D.languagesDic["光电门B"];
        changJingZheGuangText.text = Lab3D.languagesDic["长津遮光片"];
    }

    #endregion


    [Header("GameObject_开关")]
    public GameObject go_KaiGuan;
    public GameObject tr_KaiGuan;
    bool isOn_KaiGuan;
    bool isClick_KaiGuan;
    public Slider slider_KaiGuan, slider_KaiGuanVR;

    [Header("GameObject_滑块")]
    public GameObject go_HuaKuai;
    public HuaKuaiState state_HuaKuai;
    bool isClick_HuaKuai;
    float curSpeed_HuaKuai;
    public float minSpeed_HuaKuai;
    public float maxSpeed_HuaKuai;
    public Button button_HuaKuai,button_HuaKuaiVR;
    public Slider slider_HuaKuai,slider_HuaKuaiVR;
    string s_ShiFang;
    string s_TuiDong;
    string s_FuWei;
    Coroutine ct_HuaKuai;
    Collider cd_HuaKuai;
    TCControler tc_HuaKuai;

    [Header("GameObject_气垫导轨")]
    public GameObject tr_RotateDaoGui;
    public float curDeg_DaoGui;
    public float maxDeg_DaoGui;
    float deltaDeg_CuTiao, deltaDeg_XiTiao;
    bool doesCuTiao, doesXiTiao;
    float length_DaoGui;
    public Transform go_PosMid;
    public Transform go_PosLeft;
    public GameObject tr_TiaoPing,tr_TiaoPingUp,tr_TiaoPingDown,tr_TiaoPingAnNiu;
    bool isClick_TiaoPing, isClick_TiaoPingUp, isClick_TiaoPingDown;
    public Button button_XiTiao,button_XiTiaoVR;

    [Header("GameObject_光电门")]
    public Transform go_LeftGuangDian;
    public Transform go_RightGuangDian;
    public Transform pos_MenLeft;
    public Transform pos_MenRight;
    public Transform go_MenLineLeft;
    public Transform go_MenLineRight;

    [Header("GameObject_数字计时器")]
    public GameObject go_Num_JiShi;
    public Transform point1, point2, point3;
    /// <summary>
    /// A 10-row, 7-column boolean table that Start fills with fixed values.
    /// </summary>
    public bool[,] record_Numbers;

    [Header("GameObject_遮光片")]
    public GameObject go_ZheGuangPian;
    public GameObject go_ZheGuang,go_ZheGuang0,go_ZheGuang1,go_ZheGuang2;
    public float length_ZheGuangPian;
    bool isClick_Zhe0, isClick_Zhe1, isClick_Zhe2;
    public Transform canvas_ZheGuangPian;

    [Header("Data")]
    public Transform go_Data;
    public Transform panel_Info;
    public Transform panel_InfoVR;
    /// <summary>
    /// All four timing values are reset to zero in Start.
    /// </summary>
    public float time_Left,time_Right,time_DeltaLR,time_RL;

    [Header("GameObject_HandStay")]
    public GameObject go_HandStay;
    bool isClick_HandStay;

    [Header("GameObject_HandPush")]
    public GameObject go_HandPush;
    bool isClick_HandPush;
    Coroutine ct_HandPush;

    [Header("GameObject_Lines")]
    public GameObject go_Lines;
    public Transform go_LineLeft, go_LeftFollow, go_LineDown;
    public float m_HuaKuai;
    public float m_FaMa;
    public float k_FaMa;
    public SplinePathMeshBuilder[] script_Refresh;

    [Header("UI_示意图")]
    public GameObject canvas_ShiYiTu;
    public Transform panel_ShiYiTu;
    public Transform panel_GongShi;
    public Transform panel_GongShiVR;
    public float curSpeed_Play;
    public Slider slider_Play,slider_PlayVR;
    public Transform panel_PlaySpeed;
    public RectTransform image_ZheGuangPian;
    public RectTransform image_LineL;
    public RectTransform image_LineR;
    bool isPlaying;
    int area_ZheGuangPian;

    public Image image_ButtonPlay;
    public Sprite sprite_Play, sprite_Wait;

    #region Unity回调
    /// <summary>
    /// Order matters here: the localized strings s_ShiFang, s_TuiDong and s_FuWei are read before
    /// any UI text is set, and Init_1_1 runs last, after every flag, position and component
    /// reference is ready.
    /// </summary>
    void Start()
    {
        #region 语言
        Lab3D.currentSceneNotesName = Lab3D.languagesDic["phy_gao_002/右下角注释文本"];
        #endregion
        Lab3D.currentSceneTitleName = Lab3D.languagesDic["phy_gao_002/左上角示意图文本"];
        Lab3D.titleNamePY = Lab3D.languagesDic["phy_gao_002/示意图文本"];
        s_ShiFang = Lab3D.languagesDic["释放"];
        s_TuiDong = Lab3D.languagesDic["推动"];
        s_FuWei = Lab3D.languagesDic["复位"];
        
        Lab3D.currentSceneName = "phy_gao_002";
        #region 视角切换初值
        Lab3D.labScene.initCameraPosition1 = initCameraPosition1;
        Lab3D.labScene.initLookAtPosition1 = initLookAtPosition1;
        ChangeLanguage();
        #endregion
        instance = this;

        // GameObject.Find returns null when no active object has this name, and .transform then
        // throws, so the scene must contain active objects named Canvas and VRCanvas.
        canvas = GameObject.Find("Canvas").transform;
        vrcanvas = GameObject.Find("VRCanvas").transform;
        againButton = canvas.Find("AgainButton").GetComponent<Button>();
        vragainButton = vrcanvas.Find("AgainButton").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton.onClick.AddListener(RestartScene);

        // The mode comes from CameraMain_S.IsChange, and exactly one of Switch2VR or Switch2PC
        // runs.
        isVR = CameraMain_S.IsChange;
        if (isVR) { Switch2VR(); }
        else Switch2PC();
        #region 设置数据
        cameraMain = CameraMain_S.instance.transform;
        #endregion
        #region 气垫导轨
        // This replaces any inspector value with the second child of go_HuaKuai, so the slider
        // object needs at least two children.
        tr_RotateDaoGui = go_HuaKuai.transform.GetChild(1).gameObject;
        curDeg_DaoGui = 0;
        // Horizontal distance from the rotating track part to tr_TiaoPing. For example, with
        // tr_TiaoPing at x = 3 and the track pivot at x = 0.5, the length is 2.5; it becomes
        // negative if tr_TiaoPing lies to the left.
        length_DaoGui = tr_TiaoPing.transform.position.x - tr_RotateDaoGui.transform.position.x;
        #endregion

        #region 按钮
        isClick_KaiGuan = false;
        isClick_HuaKuai = false;
        isClick_TiaoPing = isClick_TiaoPingUp = isClick_TiaoPingDown = false;
        isClick_HandPush = false;
        isClick_HandStay = false;
        isClick_Zhe0 = isClick_Zhe1 = isClick_Zhe2 = false;
        #endregion

        #region 动画
        targetPosYSQ = yanShiQi.position;
        targetPosJSQ = jiShiQi.position;
        targetRot = Quaternion.identity;
        isSelectLookMove = false;
        time_Left = 0;
        time_Right = 0;
        time_DeltaLR = 0;
        time_RL = 0;
        // isPlaying is set to true before SetPlay(1f), so playback starts in the playing state at
        // speed 1.
        isPlaying = true;
        g = 9.81f;
        SetPlay(1f);

        isMoving_FenBu = false;
        // Only the PC panel is positioned here; the triangle starts at 180 degrees, matching the
        // up state.
        panel_FenBuPC.GetComponent<RectTransform>().anchoredPosition = upPos_FenBu;
        isChanging_UI = false;
        image_Trangle.transform.localEulerAngles = new Vector3(0, 0, 180);
        #endregion

        record_Numbers = new bool[10, 7]{{true, true , true , false, true , true , true },
                                            {false, false, true , false, false, true , false},
                                            {true , false, true , true , true , false, true },
                                            {true , false, true , true , false, true , true },
                                            {false, true , true , true , false, true , false},
                                            {true , true , false, true , false, true , true },
                                            {true , true , false, true , true , true , true },
                                            {true , false, true , false, false, true , false},
                                            {true , true , true , true , true , true , true },
                                            {true , true , true , true , false, true , true }
                                            };

        doesXiaLa = false;
        step = Step.none;
        cd_HuaKuai = go_HuaKuai.GetComponent<Collider>();
        tc_HuaKuai = go_HuaKuai.GetComponent<TCControler>();
        Init_1_1();
    }

    /// <summary>
    /// The slide starts from the panel's current anchored position, not from a fixed endpoint, and
    /// heads to the opposite endpoint of the current state.
    /// </summary>
    IEnumerator ChangeViewPos()
    {
        isMoving_FenBu = true;
        float time = 0.0f;
        float dura = 1.0f;
        Vector2 v21 = panel_FenBuPC.GetComponent<RectTransform>().anchoredPosition;
        Vector2 v22 = state_FenBu == FunBuState.up ? downPos_FenBu : upPos_FenBu;
        
        FunBuState tempState = state_FenBu == FunBuState.up ? FunBuState.down : FunBuState.up;
        // In VR, doesXiaLa is decided up front: it becomes true when the target state is down.
        if (isVR) { doesXiaLa = tempState == FunBuState.up ? false : true; }
        // Vector2.Lerp clamps t to 1, so an overshooting last frame still lands exactly on v22.
        // With dura 1 and elapsed times of 0.6 then 1.1, t is 0.6 and then 1.
        while (time < dura)
        {
            time += Time.deltaTime;
            panel_FenBuPC.GetComponent<RectTransform>().anchoredPosition = Vector2.Lerp(v21, v22, time / dura);
            yield return null;
        }
        // The icon is rotated only after the slide ends, and only in VR.
        if (isVR) { image_Trangle.transform.localEulerAngles = doesXiaLa ? new Vector3(0, 0, 0) : new Vector3(0, 0, 180); }
        // The state flips after the motion, which keeps it consistent with the panel's final
        // position; isMoving_FenBu lets callers avoid starting an overlapping slide.
        state_FenBu = tempState;
        isMoving_FenBu = false;
    }

    #region Update
    /// <summary>
    /// The handlers run in this order every frame, so the VR movement and VR updates take effect
    /// before any click handling in the same frame.
    /// </summary>
    void Update()
    {
        Update_VRMove();
        Update_VR();
        Update_ClickKaiGuan();
        Update_ClickHuaKuai();
        Update_ClickUpDown();
        Update_ClickHand();
        Update_ClickZheGuangPian();
    }
    #endregion
    #endregion
}
