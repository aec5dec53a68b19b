/*
 * Runs a step-by-step microscope lab scene in Unity. Start wires up the canvases, render textures,
 * sliders and shared static tuning values, spawns particles and spheres over several frames, then
 * shows the first step hint. Each frame, Update keeps the raycasters in line with VR or desktop
 * mode, then checks the drags of go_DiGuan, go_NieZi and go_ZaiBoPian, casts a ray onto
 * collider_Computer and handles clicks and drags on that screen, in that order. Progress is kept
 * in the done_* flags, and each one unlocks the next interaction: done_MoZhi, then done_NieZi and
 * done_GaiBoPian, then done_XianWeiJing, then done_JiaoJu. Once focusing is done, clicks on the
 * screen mark particles for the line recorders and drags pan camera_XianWeiJing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

/// <summary>
/// 物理-高-显微镜
/// </summary>
public partial class phy_gao_063 : MonoBehaviour
{
    #region 变量
    /// <summary>
    /// Assigned in Start, so it stays null until this component has started.
    /// </summary>
    public static phy_gao_063 instance;

    private Button againButton;
    private Button vragainButton;

    private Transform canvas;
    private Transform vrcanvas;

    public enum Step { step1, step2, step3, step4, step5 }
    /// <summary>
    /// Written by the StartStep methods together with each hint they show.
    /// </summary>
    private Step step;

    [Header("GameObjects")]
    //电管
    public Transform go_DiGuan;
    //盖玻片
    public Transform go_GaiBoPian;
    public Transform go_ZaiBoPian;
    //镊子
    public Transform go_NieZi;
    //载物台
    public Transform go_ZaiWuTai;
    //电脑
    public Transform go_Computer;
    //现微境
    public Transform go_XianWeiJing;
    //示教屏
    public Transform go_ShiJiPing;
    //载玻片上触发器
    public Transform trigger_ShiJiPing_Up;
    public Transform trigger_ZaiBoPian_Up;
    //运动曲线
    public SplinePathMeshBuilder script_Line;
    /// <summary>
    /// Each flag is set while its object is held (mouseState 1 on layer 8). A release is detected
    /// on the first frame that condition fails while the flag is still set.
    /// </summary>
    bool isMoving_DiGuan, isMoving_ZaiBoPian, isMoving_NieZi;

    [Header("Canvas_XianWeiJing")]
    public Canvas canvas_XianWeiJing;
    public RawImage image;
    public Transform collider_Computer;
    public Transform go_Sprite;

    [Header("Outside")]
    public Camera camera_XianWeiJing;
    /// <summary>
    /// Filter on camera_XianWeiJing. Animation_JiaoJu animates its Radius and disables it when
    /// focusing ends.
    /// </summary>
    phy_gao_063_CameraFilter camera_MoHu;
    public Transform objects_TanLi;
    /// <summary>
    /// Number of prefabs LoadingTanLi spawns, one per frame.
    /// </summary>
    public int count_TanLi;
    public GameObject[] prefabs_Instantiate;
    public Transform go_Outside_HitPos;
    /// <summary>
    /// Radius of the OverlapSphere around go_Outside_HitPos used to find the clicked particle.
    /// </summary>
    public float ClickLength;

    [Header("ShiYiTu")]
    public Camera camera_ShiYiTu;
    public Transform objects_Ball;
    public Transform go_SphereMain;
    public GameObject prefab_Sphere;
    public int count_Sphere;

    //射线
    Transform cameraMain;
    Ray ray;
    RaycastHit hit;
    /// <summary>
    /// True while the ray is over collider_Computer. ShowRedCursor and HideRedCursor check it, so
    /// the cursor and camera lock switch only once per entry and exit.
    /// </summary>
    bool isEnterComputer;
    bool isMoving_Computer;
    /// <summary>
    /// hitPos_Computer is the ray hit in collider_Computer local space, with z flattened.
    /// start_HitPos and start_Camera hold that point and the camera position at press time, as the
    /// reference for dragging.
    /// </summary>
    Vector3 hitPos_Computer, start_HitPos, start_Camera;

    [Header("Movement炭粒运动")]
    public float offsetLength;
    public float offsetRot;

    [Header("ChooesData")]
    public Transform[] go_LineRenderers;
    public Color[] colors_Draw;
    public float time_Record;
    /// <summary>
    /// Counts the recorders started by ChooseObject. Once it reaches colors_Draw.Length, no new
    /// mark is accepted until UI_ClearLine resets it to 0.
    /// </summary>
    int curCount_Line;

    //动画变量
    [Header("Animation显微镜调焦")]
    public Transform go_MuJing;
    public Transform go_CuTiao;
    public Transform go_WeiTiao;
    public Transform go_LineFollow;
    public Transform go_LinePoint;
    public Transform go_LinePoint2;
    /// <summary>
    /// Captured once in Start. When go_LinePoint snaps during focusing, go_LinePoint2 is placed by
    /// this same offset.
    /// </summary>
    Vector3 offset_LinePoints;

    [Header("UI")]
    //温度
    public Slider slider_WenDu;
    public Slider slider_WenDuVR;
    public Button button_ComputerSize;
    public Button button_ComputerSizeVR;
    public Button button_JiaoJu;
    public Button button_JiaoJuVR;
    public Slider slider_Texture;

    //探针切换
    [Header("Canvas_TanLi")]
    public Transform canvas_UI;
    public Transform panel_TanLi;
    public Button button_30, button_0;
    public Slider slider_XiangJi;
    public Button button_ShowLine;

    //示教屏切换
    [Header("Canvas_ShiYiTu")]
    public Transform panel_ShiYiTu;
    public Slider slider_BoFangSuDu;

    //探针大小
    public Button button_Da, button_Zhong, button_Xiao;

    /// <summary>
    /// Set while code writes slider values, so the slider callbacks return instead of reapplying
    /// the value.
    /// </summary>
    bool isChangingUI;

    //状态
    [Header("State")]
    public bool isVR;
    /// <summary>
    /// Progress gates. Each is set by finishing one stage and checked by the stages after it.
    /// </summary>
    public bool done_MoZhi, done_NieZi, done_GaiBoPian, done_XianWeiJing, done_JiaoJu, done_Computer;
    /// <summary>
    /// True while Animation_JiaoJu runs. UI_JiaoJu uses it to refuse a second start.
    /// </summary>
    bool isTiaoJiao;
    Rigidbody rb_ZaiBoPian, rb_NieZi;

    //语言
    public Text restartText, vrrestartText;
    public Text tmpTx, vrtmpTx;
    public Text bestTx, vrbestTx;
    public Text rtTx, speedTx, fastTx, slowTx, sizeTx, bigTx, midTx, smallTx;
    public Text shiYiTuTx, jingTouTx, yuanTx, jinTx, chongXuanTx, clearTx;
    public TextMesh camTx, xiShiTx;

    /// <summary>
    /// 设置文字
    /// </summary>
    public void ChangeLanguage()
    {
        // Each label is set in both the desktop and the VR canvas with the same dictionary entry.
        restartText.text = Lab3D.languagesDic["C重新学习"];
        vrrestartText.text = Lab3D.languagesDic["C重新学习"];
        bestTx.text = Lab3D.languagesDic["4加粗最大表技数量"];
        vrbestTx.text = Lab3D.languagesDic["4加粗最大表技数量"];
        button_ComputerSize.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["6电脑视野"];
        button_ComputerSizeVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["6电脑视野"];
        button_ShowLine.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["4加粗动态尺"];
        tmpTx.text = Lab3D.languagesDic["4加粗临时技术指针"];
        vrtmpTx.text = Lab3D.languagesDic["4加粗临时技术指针"];
    }

    /// <summary>
    /// 初始化
    /// </summary>
    void Start()
    {
        //语言
        ChangeLanguage();

        // Set after ChangeLanguage, so that call cannot depend on instance.
        instance = this;

        // GameObject.Find returns only active objects. Objects with exactly these names must
        // therefore exist and be active when Start runs, or .transform throws.
        canvas = GameObject.Find("Canvas").transform;
        vrcanvas = GameObject.Find("VR Canvas_UI").transform;

        againButton = canvas.Find("RestartButton").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("RestartButton").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);

        // Initial camera position and look-at point handed to the shared Lab3D scene data.
        Lab3D.labScene.initCameraPosition1 = new Vector3(0.06f, 0.78f, -1.46f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0.06f, 0.4f, 0);

        Lab3D.currentSceneName = "phy_gao_063";
        Lab3D.currentSceneTitleName = "S_5_071合集";
        Lab3D.currentSceneNotesName = "H2_0_005高倍生物显微";
        Lab3D.titleNamePY = "PYZuiDiTiShi1";

        //视角
        isVR = CameraMain_S.IsChange;
        // Exactly one raycaster drives canvas_UI: WorldCanvasRaycast in VR, GraphicRaycaster with
        // the mouse. Update repeats this choice whenever the mode changes.
        if (isVR)
        {
            canvas_UI.GetComponent<GraphicRaycaster>().enabled = false;
            canvas_UI.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            canvas_UI.GetComponent<GraphicRaycaster>().enabled = true;
            canvas_UI.GetComponent<WorldCanvasRaycast>().enabled = false;
        }
        Cursor.visible = true;

        // Cached for FixedUpdate, which zeroes their velocities each physics step.
        rb_ZaiBoPian = go_ZaiBoPian.GetComponent<Rigidbody>();
        rb_NieZi = go_NieZi.GetComponent<Rigidbody>();

        //电管
        go_DiGuan.GetComponent<Collider>().enabled = true;
        // The Animation stays disabled until release over the slide trigger, so it cannot move the
        // tube while the tube is being dragged.
        go_DiGuan.GetComponent<Animation>().enabled = false;

        //载玻片
        go_ZaiBoPian.GetComponent<BoxCollider>().enabled = false;
        go_ZaiBoPian.GetChild(1).gameObject.SetActive(false);
        go_ZaiBoPian.GetChild(2).gameObject.SetActive(false);

        //镊子
        go_NieZi.GetComponent<BoxCollider>().enabled = false;
        go_NieZi.GetComponent<Animation>().enabled = false;

        go_ZaiWuTai.GetComponent<Animation>().enabled = false;
        trigger_ZaiBoPian_Up.GetChild(0).gameObject.SetActive(false);

        //显微镜上ui画面
        RenderTexture rt = new RenderTexture(1, 1, 16);
        camera_XianWeiJing.targetTexture = rt;
        image.texture = rt;
        go_Sprite.gameObject.SetActive(false);
        canvas_XianWeiJing.transform.GetChild(1).gameObject.SetActive(true);
        camera_MoHu = camera_XianWeiJing.GetComponent<phy_gao_063_CameraFilter>();
        objects_TanLi.parent.Find("Background").gameObject.SetActive(true);

        // Both coroutines spawn one object per frame, so the spawning runs on after Start returns.
        StartCoroutine("LoadingTanLi");
        StartCoroutine("LoadingShiYiTu");

        cameraMain = GameObject.Find("CameraMain").transform;

        isEnterComputer = false;
        isMoving_Computer = false;

        //标记线
        phy_gao_063_LineRenderer.time_Record = time_Record;
        curCount_Line = 0;
        // Recorder i gets colour i, so colors_Draw needs at least as many entries as
        // go_LineRenderers.
        for (int i = 0; i < go_LineRenderers.Length; i++)
        {
            go_LineRenderers[i].GetComponent<phy_gao_063_LineRenderer>().Init(colors_Draw[i]);
        }
        offset_LinePoints = go_LinePoint.position - go_LinePoint2.position;

        //界面
        isChangingUI = true;

        button_JiaoJu.gameObject.SetActive(false);
        button_JiaoJuVR.gameObject.SetActive(false);
        button_ComputerSize.gameObject.SetActive(false);
        button_ComputerSizeVR.gameObject.SetActive(false);

        // SetHeight_UI changes only local y. Later stages move these controls again (to 50/-40,
        // then 70/-60) as more buttons appear.
        SetHeight_UI(slider_WenDu.gameObject, 30f);
        SetHeight_UI(slider_WenDuVR.gameObject, 30f);
        SetHeight_UI(againButton.gameObject, -20f);
        SetHeight_UI(vragainButton.gameObject, -20f);

        // Value 1 matches SetWenDu case 1, the full offsetLength and offsetRot.
        slider_WenDu.value = 1;
        slider_WenDuVR.value = 1;

        button_ComputerSize.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["6电脑视野"];
        button_ComputerSizeVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["6电脑视野"];

        canvas_UI.gameObject.SetActive(false);
        panel_TanLi.gameObject.SetActive(true);

        phy_gao_063_Ball.offsetLength = offsetLength;
        phy_gao_063_Ball.offsetRot = offsetRot;

        // Matches UI_CameraSize at 0.25: orthographicSize 10 - 0.25*8 = 8 and sprite scale
        // 0.25*0.02 + 0.01 = 0.015, the values set on the next lines.
        slider_XiangJi.value = 0.25f;
        go_Sprite.transform.localScale = new Vector3(0.015f, 0.015f, 1);
        camera_XianWeiJing.orthographicSize = 8f;
        // y = 10 is the state UI_ShowLine toggles against. Selecting a particle by click needs y >
        // 0.
        camera_XianWeiJing.transform.localPosition = new Vector3(0, 10, 0);

        button_ShowLine.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["4加粗动态尺"];

        panel_ShiYiTu.gameObject.SetActive(false);
        // Equals UI_ChangeSpeed at slider 0.25: 0.25*4 + 1 = 2.
        phy_gao_063_Ball2.speed = 2f;
        slider_BoFangSuDu.value = 0.25f;

        // The middle size is marked, with the same scale 3 and mass 30 that UI_ChangeTanLiSize(1)
        // applies.
        button_Da.transform.GetChild(0).gameObject.SetActive(false);
        button_Zhong.transform.GetChild(0).gameObject.SetActive(true);
        button_Xiao.transform.GetChild(0).gameObject.SetActive(false);
        go_SphereMain.localScale = Vector3.one * 3f;
        go_SphereMain.GetComponent<Rigidbody>().mass = 30;

        isChangingUI = false;

        // Shows the first hint. The state flags are reset after it.
        StartStep1();

        //状态
        done_MoZhi = false;
        done_NieZi = false;
        done_GaiBoPian = false;
        done_XianWeiJing = false;
        done_JiaoJu = false;
        done_Computer = false;
        isTiaoJiao = false;
        isMoving_DiGuan = false;
        isMoving_ZaiBoPian = false;
        isMoving_NieZi = false;
    }
    #endregion

    #region 刷新
    /// <summary>
    /// Waits 0.1 seconds and then ends without further work.
    /// </summary>
    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }

    void Update()
    {
        //检测视角转换
        if (CameraMain_S.IsVR)
        {
            // isVR holds the last mode applied, so canvas_UI raycasters change only on a switch.
            // The vrcanvas raycaster is set every frame.
            if (CameraMain_S.IsChange)
            {
                if (!isVR)
                {
                    isVR = true;

                    canvas_UI.GetComponent<GraphicRaycaster>().enabled = false;
                    canvas_UI.GetComponent<WorldCanvasRaycast>().enabled = true;
                }
                vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
            }
            else
            {
                if (isVR)
                {
                    isVR = false;

                    canvas_UI.GetComponent<GraphicRaycaster>().enabled = true;
                    canvas_UI.GetComponent<WorldCanvasRaycast>().enabled = false;
                }
                vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
            }
        }

        // Order matters: Update_ClickComputer reads the isEnterComputer and hitPos_Computer values
        // that Update_Ray wrote this same frame.
        Update_CheckDiGuan();
        Update_CheckNieZi();
        Update_CheckZaiBoPian();
        Update_Ray();
        Update_ClickComputer();
    }

    /// <summary>
    /// 物理引擎
    /// </summary>
    void FixedUpdate()
    {
        {
            // Linear velocity of the slide and tweezers is cleared every physics step, so gravity
            // or collisions do not carry them away. Angular velocity is left alone.
            Vector3 vel = rb_ZaiBoPian.velocity;
            if (vel.sqrMagnitude > 0) rb_ZaiBoPian.velocity = Vector3.zero;

            vel = rb_NieZi.velocity;
            if (vel.sqrMagnitude > 0) rb_NieZi.velocity = Vector3.zero;
        }
    }
    #endregion

    #region 电管
    /// <summary>
    /// 检测电管
    /// </summary>
    void Update_CheckDiGuan()
    {
        // Once the tube has been placed, this check stops for good. Otherwise: the first held
        // frame only sets the flag, later held frames update the drag bounds, and the first frame
        // not held handles the release.
        if (done_MoZhi) return;
        if (Lab3D.mouseState == 1 && go_DiGuan.gameObject.layer == 8)
        {
            if (isMoving_DiGuan)
            {
                SetTC_DiGuan();
                return;
            }
            isMoving_DiGuan = true;
            return;
        }

        if (!isMoving_DiGuan) return;

        isMoving_DiGuan = false;
        // With layer 0, the held test fails until layer 8 is set on the tube again.
        go_DiGuan.gameObject.layer = 0;

        ShowLine.UseObj = null;

        // A release over the slide trigger plays both animations and calls AnimationStop_DiGuan
        // after 2 seconds. A release over the screen trigger snaps the tube to a fixed spot. Any
        // other release leaves it where it was dropped.
        if (go_DiGuan.GetComponent<phy_gao_063_DiGuan>().isEnter_ZaiBoPianUp)
        {
            go_DiGuan.GetComponent<BoxCollider>().enabled = false;
            go_DiGuan.GetComponent<Animation>().enabled = true;
            go_DiGuan.GetComponent<Animation>().Play();
            go_ZaiBoPian.GetComponent<Animation>().Play();
            Invoke("AnimationStop_DiGuan", 2);

            trigger_ZaiBoPian_Up.GetChild(0).gameObject.SetActive(false);
        }
        else if (go_DiGuan.GetComponent<phy_gao_063_DiGuan>().isEnter_ShiJiPingUp)
        {
            go_DiGuan.position = new Vector3(0.2f, 0.03f, -0.177f);
        }
    }

    /// <summary>
    /// 碰撞体设置位置
    /// </summary>
    void SetTC_DiGuan()
    {
        // Picks drag bounds from the current position. Example: at x = 0.17, y = 0.1 the bounds
        // are x 0.2 to 0.2 and y 0.03 to 0.5, which pins x until the tube is lifted to y 0.185 or
        // above. Outside both x bands the bounds are left unchanged.
        float x = go_DiGuan.position.x;
        float y = go_DiGuan.position.y;

        if (x >= -0.28f && x <= 0.14f)
        {
            if (y >= 0.185f)
            {
                SetTC(go_DiGuan.GetComponent<TCControler>(), -0.28f, 0.03f, 0.2f, 0.5f);
            }
            else
            {
                SetTC(go_DiGuan.GetComponent<TCControler>(), -0.28f, 0.03f, 0.14f, 0.5f);
            }
        }
        else if (x > 0.14f && x <= 0.2f)
        {
            if (y >= 0.185f)
            {
                SetTC(go_DiGuan.GetComponent<TCControler>(), -0.28f, 0.03f, 0.2f, 0.5f);
            }
            else
            {
                SetTC(go_DiGuan.GetComponent<TCControler>(), 0.2f, 0.03f, 0.2f, 0.5f);
            }
        }
    }

    /// <summary>
    /// 动画停止，开启镊子碰撞器
    /// </summary>
    void AnimationStop_DiGuan()
    {
        // Unlocks the tweezers and moves the hint to step 2.
        done_MoZhi = true;

        go_NieZi.GetComponent<BoxCollider>().enabled = true;

        StartStep2();
    }
    #endregion

    #region 镊子
    /// <summary>
    /// 检测镊子
    /// </summary>
    void Update_CheckNieZi()
    {
        // Unlike the other checks, there is no done guard and the drag bounds are not updated.
        if (Lab3D.mouseState == 1 && go_NieZi.gameObject.layer == 8)
        {
            if (!isMoving_NieZi) isMoving_NieZi = true;
            return;
        }

        if (!isMoving_NieZi) return;

        isMoving_NieZi = false;
        go_NieZi.gameObject.layer = 0;

        ShowLine.UseObj = null;

        //夹起盖玻片
        if (!done_NieZi && go_GaiBoPian.GetComponent<phy_gao_063_GaiBoPian>().isEnter_NieZi)
        {
            done_NieZi = true;

            go_GaiBoPian.SetParent(go_NieZi);
            go_GaiBoPian.localPosition = new Vector3(-0.0213f, 0.0067f, 0);
            go_NieZi.GetChild(0).GetChild(0).localEulerAngles = new Vector3(0, 0, -4.5f);
        }

        //盖到载玻片上
        if (done_NieZi && !done_GaiBoPian && go_GaiBoPian.GetComponent<phy_gao_063_GaiBoPian>().isEnter_ZaiBoPian)
        {
            done_GaiBoPian = true;

            // Both colliders are turned off so the tweezers cannot be dragged again during or
            // after the animation.
            go_NieZi.GetComponent<Collider>().enabled = false;
            trigger_ZaiBoPian_Up.GetComponent<Collider>().enabled = false;

            go_NieZi.GetComponent<Animation>().enabled = true;
            go_NieZi.GetComponent<Animation>().Play();
            Invoke("AnimationStop_NieZi", 1);
        }
    }

    /// <summary>
    /// 动画停止
    /// </summary>
    void AnimationStop_NieZi()
    {
        done_GaiBoPian = true;

        go_NieZi.GetChild(0).GetChild(0).localEulerAngles = new Vector3(0, 0, 0);
        // Once parented to the slide, the cover slip moves along when the slide is dragged to the
        // stage.
        go_GaiBoPian.SetParent(go_ZaiBoPian);
        go_GaiBoPian.localPosition = new Vector3(0, 0.006f, 0);
        go_GaiBoPian.GetComponent<Collider>().enabled = false;
        go_ZaiBoPian.GetComponent<Collider>().enabled = true;

        StartStep3();
    }
    #endregion

    #region 载玻片
    /// <summary>
    /// 检测载玻片
    /// </summary>
    void Update_CheckZaiBoPian()
    {
        // The slide responds only after the tube and the cover slip are done, and only until it is
        // placed.
        if (!done_MoZhi) return;
        if (!done_GaiBoPian) return;
        if (done_XianWeiJing) return;

        if (Lab3D.mouseState == 1 && go_ZaiBoPian.gameObject.layer == 8)
        {
            if (isMoving_ZaiBoPian)
            {
                SetTC_ZaiBoPian();
                return;
            }
            isMoving_ZaiBoPian = true;
            return;
        }

        if (!isMoving_ZaiBoPian) return;

        isMoving_ZaiBoPian = false;
        go_ZaiBoPian.gameObject.layer = 0;

        ShowLine.UseObj = null;

        //放到载物台上
        if (go_ZaiBoPian.position.x < -0.25f)
        {
            done_XianWeiJing = true;

            go_ZaiBoPian.position = new Vector3(-0.45f, 0.18f, -0.193f);
            go_ZaiBoPian.GetComponent<BoxCollider>().enabled = false;
            go_ZaiWuTai.GetComponent<Animation>().enabled = true;
            go_ZaiWuTai.GetComponent<Animation>().Play();

            // A full-size target replaces the 1×1 placeholder, so the screen now shows the
            // microscope view.
            RenderTexture rt = new RenderTexture(2048, 2048, 16);
            camera_XianWeiJing.targetTexture = rt;
            image.texture = rt;
            RenderTexture rt_ShiYiTu = new RenderTexture(1024, 1024, 160);
            camera_ShiYiTu.targetTexture = rt_ShiYiTu;

            // Hides child 1 of the microscope canvas and shows the control UI with the focus
            // button.
            canvas_XianWeiJing.transform.GetChild(1).gameObject.SetActive(false);
            canvas_UI.gameObject.SetActive(true);
            button_JiaoJu.gameObject.SetActive(true);
            button_JiaoJuVR.gameObject.SetActive(true);

            SetHeight_UI(button_JiaoJu.gameObject, 0);
            SetHeight_UI(button_JiaoJuVR.gameObject, 0);
            SetHeight_UI(slider_WenDu.gameObject, 50);
            SetHeight_UI(slider_WenDuVR.gameObject, 50);
            SetHeight_UI(againButton.gameObject, -40f);
            SetHeight_UI(vragainButton.gameObject, -40f);

            // From here on, the spawned particles start moving.
            StartMoving();
        }
    }

    /// <summary>
    /// 碰撞体设置位置
    /// </summary>
    void SetTC_ZaiBoPian()
    {
        // Between x -0.25 and 0.09, the slide may go left to -0.48 only while y is 0.1888 to
        // 0.225. Example: at (0, 0.2) xMin is -0.48; at (0, 0.1) xMin stays -0.25. Left of -0.25,
        // y is held in that band.
        float x = go_ZaiBoPian.position.x;
        float y = go_ZaiBoPian.position.y;

        if (x >= -0.25f && x <= 0.09f)
        {
            if (y >= 0.1888f && y <= 0.225f)
            {
                SetTC(go_ZaiBoPian.GetComponent<TCControler>(), -0.48f, 0f, 0.09f, 0.5f);
            }
            else
            {
                SetTC(go_ZaiBoPian.GetComponent<TCControler>(), -0.25f, 0f, 0.09f, 0.5f);
            }
        }
        else if (x >= -0.48f && x < -0.25f)
        {
            SetTC(go_ZaiBoPian.GetComponent<TCControler>(), -0.48f, 0.1888f, 0.09f, 0.225f);
        }
    }

    void AnimationStop_ZaiBoPian()
    {
        go_ZaiBoPian.GetChild(1).gameObject.SetActive(false);
    }
    #endregion

    #region 显微镜上摄像机画面点击

    /// <summary>
    /// 设置射线
    /// </summary>
    void Update_Ray()
    {
        // The ray skips the Computer and ClickShiJiPing layers, so collider_Computer must sit on
        // another layer to be hit.
        int layer_Computer = 1 << LayerMask.NameToLayer("Computer");
        int layer_ShiJiPing = 1 << LayerMask.NameToLayer("ClickShiJiPing");
        int layer_Ray = ~(layer_Computer | layer_ShiJiPing);

        if (CameraMain_S.IsChange)
        {
            // In VR the ray comes from the controller. Otherwise it goes from the main camera
            // through the mouse's viewport point.
            ray = new Ray(ShowLine.VRcontroller_pos, ShowLine.VRcontroller_dir);
        }
        else
        {
            Vector3 pos = cameraMain.GetComponent<Camera>().ScreenToViewportPoint(Input.mousePosition);
            ray = cameraMain.GetComponent<Camera>().ViewportPointToRay(pos);
        }

        UnityEngine.Debug.DrawRay(ray.origin, ray.direction, Color.blue);

        if (Physics.Raycast(ray, out hit, 1e30f, layer_Ray))
        {
            // The match is by name, so any collider whose GameObject has that name counts as the
            // screen.
            if (hit.collider.gameObject.name == collider_Computer.gameObject.name)
            {
                // The hit is made local and z is dropped, so child 0 (the on-screen cursor) lies
                // on the screen plane.
                hitPos_Computer = collider_Computer.InverseTransformPoint(hit.point);
                hitPos_Computer.z = 0;
                collider_Computer.GetChild(0).localPosition = hitPos_Computer;

                //显微镜摄像机位置-镜头点击位置
                Vector3 pos_Camera = camera_XianWeiJing.transform.localPosition;
                go_Outside_HitPos.localPosition = new Vector3(pos_Camera.x, 0, pos_Camera.z)
                    + new Vector3(hitPos_Computer.x, 0, hitPos_Computer.y) * camera_XianWeiJing.orthographicSize;

                ShowRedCursor();
            }
            else
            {
                HideRedCursor();
            }
        }
        else
        {
            HideRedCursor();
        }
    }

    /// <summary>
    /// 显示电脑屏幕上的鼠标
    /// </summary>
    void ShowRedCursor()
    {
        // Over the screen, the system cursor is hidden (desktop only), the sprite is shown and the
        // camera is locked.
        if (isEnterComputer) return;

        isEnterComputer = true;
        if (!isVR) Cursor.visible = false;
        go_Sprite.gameObject.SetActive(true);
        Lab3D.isCameraLocked = true;
    }

    /// <summary>
    /// 隐藏电脑屏幕上的鼠标
    /// </summary>
    void HideRedCursor()
    {
        // Undoes ShowRedCursor once on leaving the screen.
        if (!isEnterComputer) return;

        isEnterComputer = false;
        if (!isVR) Cursor.visible = true;
        go_Sprite.gameObject.SetActive(false);
        Lab3D.isCameraLocked = false;
    }

    /// <summary>
    /// 检查点击电脑移动显微镜
    /// </summary>
    void Update_ClickComputer()
    {
        // Clicking and dragging on the screen work only after focusing ends.
        if (!done_JiaoJu) return;

        // A press over the screen with panel_TanLi active tries to select a particle. Dragging
        // then starts whether or not anything was hit.
        if (Input.GetMouseButtonDown(0) || ShowLine.TriggerPressedThisFrame)
        {
            if (isEnterComputer && panel_TanLi.gameObject.activeInHierarchy)
            {
                Collider[] hits = Physics.OverlapSphere(go_Outside_HitPos.position, ClickLength);
                if (hits.Length > 0 && camera_XianWeiJing.transform.localPosition.y > 0f)
                {
                    int index = 0;
                    // 10000 is the starting squared distance. If every hit is farther than 100,
                    // index stays 0 and the first hit is chosen.
                    float hitDistance = 10000, tempdistance = 0; //所有点击位置的距离

                    //找到最近的物体
                    for (int i = 0; i < hits.Length; i++)
                    {
                        tempdistance = Vector3.SqrMagnitude(hits[i].transform.position - go_Outside_HitPos.position);
                        if (tempdistance < hitDistance)
                        {
                            hitDistance = tempdistance;
                            index = i;
                        }
                    }

                    // The collider's parent is what gets marked, so each hit collider must have a
                    // parent.
                    ChooseObject(hits[index].transform.parent.gameObject);
                }

                // The press point and camera position are snapshotted. Movement is measured from
                // them until release.
                isMoving_Computer = true;
                start_HitPos = hitPos_Computer;
                start_Camera = camera_XianWeiJing.transform.localPosition;
            }
        }
        else if (Input.GetMouseButtonUp(0) || ShowLine.TriggerReleasedThisFrame)
        {
            isMoving_Computer = false;
        }

        //移动
        if (isMoving_Computer)
        {
            // The camera moves against the drag, scaled by orthographicSize, and is clamped to ±5.
            // Example: size 8 and a drag of 0.25 in x moves it 2 in -x. Dragging continues while
            // the pointer is off the screen, using the last hitPos_Computer.
            Vector3 v = hitPos_Computer - start_HitPos;

            Vector3 p = start_Camera - new Vector3(v.x, 0, v.y) * camera_XianWeiJing.orthographicSize;
            p.x = Mathf.Clamp(p.x, -5f, 5f);
            p.z = Mathf.Clamp(p.z, -5f, 5f);

            camera_XianWeiJing.transform.localPosition = p;
        }
    }
    #endregion

    #region 电脑计数
    /// <summary>
    /// 载入炭粒
    /// </summary>
    IEnumerator LoadingTanLi()
    {
        // Random.Range(0, 5) returns 0 to 4, so prefabs_Instantiate needs at least five entries.
        // Each particle gets a random spot within ±15, a random rotation and a scale of 1 to 1.5,
        // which is passed to Init.
        for (int i = 0; i < count_TanLi; i++)
        {
            int random = UnityEngine.Random.Range(0, 5);
            GameObject obj = Instantiate(prefabs_Instantiate[random]);
            obj.transform.SetParent(objects_TanLi);
            obj.transform.localPosition = new Vector3(UnityEngine.Random.Range(-15f, 15f), 0, UnityEngine.Random.Range(-15f, 15f));
            obj.transform.localEulerAngles = new Vector3(UnityEngine.Random.Range(0f, 360f), UnityEngine.Random.Range(0f, 360f), UnityEngine.Random.Range(0f, 360f));

            float scale = UnityEngine.Random.Range(1f, 1.5f);
            obj.transform.localScale = Vector3.one * scale;
            obj.transform.GetComponent<phy_gao_063_Ball>().Init(scale);

            yield return new WaitForEndOfFrame();
        }

        // After all particles are spawned, their velocities are cleared so they start at rest
        // until StartMoving.
        for (int i = 0; i < objects_TanLi.childCount; i++)
        {
            objects_TanLi.GetChild(i).GetComponent<Rigidbody>().velocity = Vector3.zero;
            objects_TanLi.GetChild(i).GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
        }
    }

    /// <summary>
    /// 炭粒开始运动
    /// </summary>
    void StartMoving()
    {
        // Switches every spawned particle to moving. Particles spawned later are not affected.
        for (int i = 0; i < objects_TanLi.childCount; i++)
        {
            objects_TanLi.GetChild(i).GetComponent<phy_gao_063_Ball>().isMoving = true;
        }
    }

    /// <summary>
    /// 载入示意图小球
    /// </summary>
    IEnumerator LoadingShiYiTu()
    {
        // Spheres are placed within ±6.5 in x and ±4.5 in z. Init is called only after all of them
        // exist.
        for (int i = 0; i < count_Sphere; i++)
        {
            GameObject obj = Instantiate(prefab_Sphere);
            obj.transform.SetParent(objects_Ball);
            obj.transform.localPosition = new Vector3(UnityEngine.Random.Range(-6.5f, 6.5f), 0, UnityEngine.Random.Range(-4.5f, 4.5f));

            yield return new WaitForEndOfFrame();
        }

        for (int i = 0; i < objects_Ball.childCount; i++)
        {
            objects_Ball.GetChild(i).GetComponent<phy_gao_063_Ball2>().Init();
        }
    }

    /// <summary>
    /// 选择对象
    /// </summary>
    void ChooseObject(GameObject go)
    {
        // The cap is checked first. Then the recorders are walked in order: the first that already
        // follows go shows a hint, and the first idle one starts recording go and raises the
        // count.
        if (go == null) return;

        if (curCount_Line >= colors_Draw.Length)
        {
            TiShiZuiDaBiaoJiShuLiang();
            return;
        }

        for (int i = 0; i < go_LineRenderers.Length; i++)
        {
            //已被标记
            if (go_LineRenderers[i].GetComponent<phy_gao_063_LineRenderer>().go_Following == go)
            {
                TiShiMiaoHu();
                return;
            }

            //启动空余的
            if (!go_LineRenderers[i].GetComponent<phy_gao_063_LineRenderer>().isRecording)
            {
                go_LineRenderers[i].GetComponent<phy_gao_063_LineRenderer>().StartRecording(go);
                curCount_Line++;
                return;
            }
        }
    }
    #endregion

    #region 电脑UI
    /// <summary>
    /// 动画——调焦
    /// </summary>
    IEnumerator Animation_JiaoJu()
    {
        // Coarse phase: pos goes from 0.8 down by 0.001 per frame to 0.68. Blur above 0.7 is
        // 1000*(p - 0.7)*10, so p = 0.75 gives 500; below 0.7 it is 400*(0.7 - p)*50, so p = 0.69
        // gives 200.
        float err_Line = 0.002f;
        float pos_MuJing = 0.8f;
        int radius;
        Vector3 vec3;
        Vector3 offset;

        //粗调
        while (true)
        {
            pos_MuJing -= 0.001f;
            if (pos_MuJing <= 0.68f)
            {
                pos_MuJing = 0.68f;
                break;
            }

            if (pos_MuJing > 0.7f) radius = (int)(1000 * (pos_MuJing - 0.7f) * 10);
            else radius = (int)(400 * (0.7f - pos_MuJing) * 50);
            camera_MoHu.Radius = radius;

            vec3 = go_MuJing.localPosition;
            vec3.z = pos_MuJing;
            go_MuJing.localPosition = vec3;

            vec3 = go_CuTiao.localEulerAngles;
            vec3.z -= 1.8f;
            go_CuTiao.localEulerAngles = vec3;

            //标记点跟随
            offset = go_LinePoint.position - go_LineFollow.position;
            if (offset.magnitude > err_Line)
            {
                go_LinePoint.position = go_LineFollow.position;
                go_LinePoint2.position = go_LinePoint.position - offset_LinePoints;
            }

            yield return new WaitForEndOfFrame();
        }

        yield return new WaitForSeconds(0.5f);

        //微调
        while (true)
        {
            // Fine phase: from 0.68 up by 0.0004 per frame to 0.7. The blur shrinks toward 0, for
            // example 392 at 0.6804.
            pos_MuJing += 0.0004f;
            if (pos_MuJing >= 0.7)
            {
                break;
            }

            radius = (int)(400 * (0.7f - pos_MuJing) * 50);
            camera_MoHu.Radius = radius;

            vec3 = go_MuJing.localPosition;
            vec3.z = pos_MuJing;
            go_MuJing.localPosition = vec3;

            vec3 = go_WeiTiao.localEulerAngles;
            vec3.z += 2f;
            go_WeiTiao.localEulerAngles = vec3;

            //标记点跟随
            offset = go_LinePoint.position - go_LineFollow.position;
            if (offset.magnitude > err_Line)
            {
                go_LinePoint.position = go_LineFollow.position;
                go_LinePoint2.position = go_LinePoint.position - offset_LinePoints;
            }

            yield return new WaitForEndOfFrame();
        }

        // Focusing is finished: the blur is turned off, step 4 starts and the controls are
        // rearranged, with the focus button moved to -20.
        isTiaoJiao = false;
        done_JiaoJu = true;
        camera_MoHu.enabled = false;

        StartStep4();

        button_ComputerSize.gameObject.SetActive(true);
        button_ComputerSizeVR.gameObject.SetActive(true);

        SetHeight_UI(slider_WenDu.gameObject, 70);
        SetHeight_UI(slider_WenDuVR.gameObject, 70);
        SetHeight_UI(button_ComputerSize.gameObject, 20f);
        SetHeight_UI(button_ComputerSizeVR.gameObject, 20f);

        //隐藏调焦按钮
        SetHeight_UI(button_JiaoJu.gameObject, -20);
        SetHeight_UI(button_JiaoJuVR.gameObject, -20);

        SetHeight_UI(againButton.gameObject, -60f);
        SetHeight_UI(vragainButton.gameObject, -60f);
    }

    /// <summary>
    /// 刷新线条
    /// </summary>
    IEnumerator RefreshLine()
    {
        // Waits briefly after the objects are reactivated before rebuilding the path mesh.
        yield return new WaitForSeconds(0.01f);
        script_Line.Refresh();
    }
    #endregion

    #region UI函数

    /// <summary>
    /// 像素
    /// </summary>
    public void UI_XiangSu()
    {
        // The size is the slider value times 2048, so 0.5 gives 1024. The old target is destroyed
        // only after the camera and image point to the new one.
        int texSize = (int)(slider_Texture.value * 2048);
        Debug.Log(texSize);
        RenderTexture old_rt = camera_XianWeiJing.targetTexture;
        RenderTexture rt = new RenderTexture(texSize, texSize, 16);
        camera_XianWeiJing.targetTexture = rt;

        image.texture = rt;
        if (old_rt != null) Destroy(old_rt);
    }

    /// <summary>
    /// 30度
    /// </summary>
    public void UI_Choose30()
    {
        //探针常规
        phy_gao_063_Ball.offsetRot = offsetRot;
        phy_gao_063_Ball.offsetLength = offsetLength;

        //按钮
        button_30.transform.GetChild(0).gameObject.SetActive(true);
        button_0.transform.GetChild(0).gameObject.SetActive(false);
    }
    /// <summary>
    /// 5度
    /// </summary>
    public void UI_Choose5()
    {
        //探针缩小
        phy_gao_063_Ball.offsetLength = offsetLength * 0.5f;
        phy_gao_063_Ball.offsetRot = offsetRot * 0.5f;


        //按钮
        button_0.transform.GetChild(0).gameObject.SetActive(true);
        button_30.transform.GetChild(0).gameObject.SetActive(false);
    }


    /// <summary>
    /// 选择电脑界面-温度
    /// </summary>
    public void UI_ChooseWenDu()
    {
        // Skips values that code wrote while isChangingUI is set.
        if (isChangingUI) return;

        SetWenDu((int)slider_WenDu.value);
    }

    public void UI_ChooseWenDuVR()
    {
        if (isChangingUI) return;

        SetWenDu((int)slider_WenDuVR.value);
    }

    /// <summary>
    /// The value is truncated to an int. 0 halves the offsets, 1 restores them, and any other value
    /// leaves them unchanged. Both sliders are then synced under isChangingUI so the sync does not
    /// call back in.
    /// </summary>
    void SetWenDu(int value)
    {
        isChangingUI = true;

        switch (value)
        {
            case 0:
                phy_gao_063_Ball.offsetLength = offsetLength * 0.5f;
                phy_gao_063_Ball.offsetRot = offsetRot * 0.5f;

                break;
            case 1:
                phy_gao_063_Ball.offsetLength = offsetLength;
                phy_gao_063_Ball.offsetRot = offsetRot;

                break;
        }

        slider_WenDu.value = value;
        slider_WenDuVR.value = value;

        isChangingUI = false;
    }

    /// <summary>
    /// 选择电脑界面-电脑视野
    /// </summary>
    public void UI_ComputerSize()
    {
        // Toggles between a close view of the enlarged computer, with the lab objects hidden, and
        // the normal layout. Both directions need done_JiaoJu.
        if (!done_Computer && done_JiaoJu)
        {
            //放大电脑
            done_Computer = true;

            go_DiGuan.gameObject.SetActive(false);
            go_ShiJiPing.gameObject.SetActive(false);
            go_GaiBoPian.gameObject.SetActive(false);
            go_ZaiBoPian.gameObject.SetActive(false);
            go_NieZi.gameObject.SetActive(false);
            go_XianWeiJing.gameObject.SetActive(false);

            go_Computer.position = new Vector3(0, 0, 0.25f);
            go_Computer.localScale = new Vector3(2f, 2f, 2f);

            button_ComputerSize.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["6退出电脑视野"];
            button_ComputerSizeVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["6退出电脑视野"];
        }
        else if (done_Computer && done_JiaoJu)
        {
            //还原
            done_Computer = false;

            go_DiGuan.gameObject.SetActive(true);
            go_ShiJiPing.gameObject.SetActive(true);
            go_GaiBoPian.gameObject.SetActive(true);
            go_ZaiBoPian.gameObject.SetActive(true);
            go_NieZi.gameObject.SetActive(true);
            go_XianWeiJing.gameObject.SetActive(true);

            go_Computer.position = new Vector3(0.614f, 0, 0);
            go_Computer.localScale = Vector3.one;

            button_ComputerSize.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["6电脑视野"];
            button_ComputerSizeVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["6电脑视野"];

            // The path mesh is rebuilt after the hidden objects are shown again.
            StartCoroutine("RefreshLine");
        }
    }

    /// <summary>
    /// 选择电脑界面-调焦
    /// </summary>
    public void UI_JiaoJu()
    {
        // Focusing starts only once, only after the slide is placed and only while it is not
        // already running.
        if (isTiaoJiao)
        {
            return;
        }

        if (!done_XianWeiJing || done_JiaoJu)
        {
            return;
        }

        StartCoroutine("Animation_JiaoJu");
        isTiaoJiao = true;
    }


    /// <summary>
    /// 切换到示意图
    /// </summary>
    public void UI_ChangeShiYiTu()
    {
        // The screen now shows camera_ShiYiTu's target, and the particle panel is hidden, which
        // turns off click selection.
        image.texture = camera_ShiYiTu.targetTexture;
        panel_TanLi.gameObject.SetActive(false);
        panel_ShiYiTu.gameObject.SetActive(true);
    }

    /// <summary>
    /// 显微镜视野大小
    /// </summary>
    public void UI_CameraSize()
    {
        if (CameraMain_S.IsVR)
        {
            // The slider runs from 0 to 1. At 0 the size is 10 and the sprite scale 0.01; at 1 the
            // size is 2 and the scale 0.03.
            camera_XianWeiJing.orthographicSize = 10f - slider_XiangJi.value * 8;
            float scale = slider_XiangJi.value * 0.02f + 0.01f;
            go_Sprite.transform.localScale = new Vector3(scale, scale, 1);
        }
        else
        {
            camera_XianWeiJing.orthographicSize = 10f - slider_XiangJi.value * 8;
            float scale = slider_XiangJi.value * 0.02f + 0.01f;
            go_Sprite.transform.localScale = new Vector3(scale, scale, 1);
        }
    }

    /// <summary>
    /// 显示Line
    /// </summary>
    public void UI_ShowLine()
    {
        Vector3 pos = camera_XianWeiJing.transform.localPosition;

        // The camera toggles between y 10 and y -2. While y ≤ 0, clicks still drag the view but do
        // not select particles.
        if (camera_XianWeiJing.transform.localPosition.y > 0f)
        {
            pos.y = -2f;
            camera_XianWeiJing.transform.localPosition = pos;

            button_ShowLine.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["4小于符号隐藏尺子"];
        }
        else
        {
            pos.y = 10;
            camera_XianWeiJing.transform.localPosition = pos;

            button_ShowLine.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["4加粗动态尺"];
        }
    }

    /// <summary>
    /// 清空Line数据
    /// </summary>
    public void UI_ClearLine()
    {
        // Stops every recorder and resets the count, so new marks are allowed again.
        for (int i = 0; i < go_LineRenderers.Length; i++)
        {
            go_LineRenderers[i].GetComponent<phy_gao_063_LineRenderer>().StopRecording();
        }
        curCount_Line = 0;
    }

    /// <summary>
    /// 重启Line数据
    /// </summary>
    public void UI_Restart()
    {
        // Calls Restart on every recorder. curCount_Line is left as it is.
        for (int i = 0; i < go_LineRenderers.Length; i++)
        {
            go_LineRenderers[i].GetComponent<phy_gao_063_LineRenderer>().Restart();
        }
    }

    /// <summary>
    /// 返回主UI
    /// </summary>
    public void UI_ChangeBack()
    {
        // The screen again shows the microscope camera's current target.
        image.texture = camera_XianWeiJing.targetTexture;
        panel_TanLi.gameObject.SetActive(true);
        panel_ShiYiTu.gameObject.SetActive(false);
    }

    /// <summary>
    /// 播放速度
    /// </summary>
    public void UI_ChangeSpeed()
    {
        if (isChangingUI) return;

        // Slider 0 gives speed 1 and slider 1 gives speed 5.
        phy_gao_063_Ball2.speed = slider_BoFangSuDu.value * 4f + 1f;
    }

    /// <summary>
    /// 小球大小
    /// </summary>
    public void UI_ChangeTanLiSize(int index)
    {
        // All size marks are cleared and the sphere is stopped before the new size applies. An
        // index other than 0 to 2 leaves no mark and keeps the old size and mass.
        button_Da.transform.GetChild(0).gameObject.SetActive(false);
        button_Zhong.transform.GetChild(0).gameObject.SetActive(false);
        button_Xiao.transform.GetChild(0).gameObject.SetActive(false);
        go_SphereMain.GetComponent<Rigidbody>().velocity = Vector3.zero;

        switch (index)
        {
            case 0:
                // Index 0: scale 4.5, mass 90. Index 1: scale 3, mass 30. Index 2: scale 1.5, mass
                // 5.
                go_SphereMain.localScale = Vector3.one * 4.5f;
                go_SphereMain.GetComponent<Rigidbody>().mass = 90;

                button_Da.transform.GetChild(0).gameObject.SetActive(true);
                break;
            case 1:
                go_SphereMain.localScale = Vector3.one * 3f;
                go_SphereMain.GetComponent<Rigidbody>().mass = 30;

                button_Zhong.transform.GetChild(0).gameObject.SetActive(true);
                break;
            case 2:
                go_SphereMain.localScale = Vector3.one * 1.5f;
                go_SphereMain.GetComponent<Rigidbody>().mass = 5;

                button_Xiao.transform.GetChild(0).gameObject.SetActive(true);
                break;
        }
    }
    #endregion

    #region Other

    /// <summary>
    /// 设置碰撞器的位置
    /// </summary>
    void SetTC(TCControler tc, float xMin, float yMin, float xMax, float yMax)
    {
        // Each bound is rewritten only if it differs by 0.001 or more. Refresh runs only on a
        // change, so calling this every held frame costs nothing while the bounds stay the same.
        if (tc == null) return;

        bool isChange = false;

        if (Mathf.Abs(tc.min.x - xMin) >= 0.001f)
        {
            tc.min.x = xMin;
            isChange = true;
        }
        if (Mathf.Abs(tc.min.y - yMin) >= 0.001f)
        {
            tc.min.y = yMin;
            isChange = true;
        }
        if (Mathf.Abs(tc.max.x - xMax) >= 0.001f)
        {
            tc.max.x = xMax;
            isChange = true;
        }
        if (Mathf.Abs(tc.max.y - yMax) >= 0.001f)
        {
            tc.max.y = yMax;
            isChange = true;
        }
        if (isChange)
        {
            tc.Refresh();
        }
    }

    /// <summary>
    /// 设置UI高度
    /// </summary>
    void SetHeight_UI(GameObject go, float y)
    {
        // Only local y changes; x and z keep the layout set in the scene.
        Vector3 pos = go.transform.localPosition;
        pos.y = y;
        go.transform.localPosition = pos;
    }
    #endregion

    #region 提示

    /// <summary>
    /// Each StartStep shows a step hint through TiShiCtrl and records the matching step.
    /// </summary>
    void StartStep1()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["PYTuoDongDiGuan"], Lab3D.languagesDic["PYTuoDongDiGuanM"]);
        step = Step.step1;
    }

    void StartStep2()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["PYTuoDongNieZiFuGaiBoPian"], Lab3D.languagesDic["7拖动一镊子镊取"]);
        step = Step.step2;
    }

    public void StartStep3()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["t拖动一见拨杆反复"], Lab3D.languagesDic["t拖动一开始改变长度"]);
        step = Step.step3;
    }

    void StartStep4()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["PYDiaoJiaoHuanFa"], Lab3D.languagesDic["PYDiaoJiaoHuanFaM"]);
        step = Step.step4;
    }

    void StartStep5()
    {
        TiShiCtrl.instance.BuZhouMess("任意选择一个生物体标记计数", "");
        step = Step.step5;
    }

    /// <summary>
    /// Shown for 3 seconds when ChooseObject finds the object already marked.
    /// </summary>
    static void TiShiMiaoHu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["t拖动错误提示"], 3f);
    }

    /// <summary>
    /// Shown for 5 seconds when all colours are in use.
    /// </summary>
    static void TiShiZuiDaBiaoJiShuLiang()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["PYSelectMaxCount"], 5f);
    }

    void RestartScene()
    {
        // Reloads this scene, so every flag and spawned object is rebuilt by Start.
        SceneManager.LoadScene("phy_gao_063");
    }
    #endregion

    private void OnDestroy()
    {
        // ShowRedCursor may have hidden the system cursor, so it is made visible again when this
        // component is destroyed.
        Cursor.visible=true;
    }

    public void OnApplicationQuit()
    {

    }
}
