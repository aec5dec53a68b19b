/*
 * Sets up a Unity lab scene in which two rigid bodies collide, and keeps the normal-screen and VR
 * control panels in step. Start first publishes the singleton and tightens global physics
 * settings. It then finds the three canvases and wires each mass and speed slider and both redo
 * buttons. After that it clears the timing flags, builds the digit table, enters the first step,
 * writes the scene titles and camera start pose, and applies localized labels. Mass slider
 * handlers copy the value into leftRigid, the 3D label and the data table, and mirror it into the
 * twin slider, but refuse changes once isStart is set. ChangeViewPos is a coroutine that turns the
 * main camera toward a fixed point and hands it back to Lab3D.labScene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public partial class phy_gao_101 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start rather than Awake, so another script that reads it in its own Awake will
    /// still see null.
    /// </summary>
    public static phy_gao_101 instance;
    /// <summary>
    /// 普通界面重做按钮
    /// </summary>
    private Button againButton;
    /// <summary>
    /// Both redo buttons are found under their canvas as a child named "again" and both call
    /// RestartScene.
    /// </summary>
    private Button vragainButton;
    /// <summary>
    /// VR 射线的显示
    /// </summary>
    public Transform biaoVRNoClickButtom;
    public Transform biaoVRNoClickTop;
    /// <summary>
    /// 根界面
    /// </summary>
    private Transform canvas;
    private Transform vrcanvas;
    /// <summary>
    /// 主摄像机
    /// </summary>
    private Transform cameraMain;
    private Transform canvasTB;
    /// <summary>
    /// 普通模式     参数设置
    /// </summary>
    public Slider m1Slider;
    public Slider vrm1Slider;
    public Slider m2Slider;
    public Slider vrm2Slider;
    public Slider v1Slider;
    public Slider vrv1Slider;
    public Slider v2Slider;
    public Slider vrv2Slider;
    public Text m1Text;
    public Text vrm1Text;
    public Text m2Text;
    public Text vrm2Text;
    public Text startText;
    public Text vrstartText;

    public Transform kaiguan;
    public Transform left;
    Vector3 resetLocalEulerAngel;
    public Transform right;
    public Transform panelBody;
    public Transform leftJiGuang;
    public Transform rightJiGuang;
    public Transform leftZhiLiang;
    public Transform rightZhiLiang;
    public Transform leftZhiLiangDir;
    public Transform rightZhiLiangDir;
    /// <summary>
    /// 间隙铁片
    /// </summary>
    public Transform leftTiePian;
    public Transform rightTiePian;
    /// <summary>
    /// 左侧速度铁片, x --- m4
    /// </summary>
    public Transform leftTiePian1;
    public Transform leftTiePian2;
    public Transform leftTiePian3;
    public Transform leftTiePian4;
    /// <summary>
    /// 右侧速度铁片, y ---- m5
    /// </summary>
    public Transform rightTiePian1;
    public Transform rightTiePian2;
    public Transform rightTiePian3;
    public Transform rightTiePian4;
    public Transform leftDown;
    public Transform rightDown;
    public Transform leftUp;
    public Transform rightUp;
    /// <summary>
    /// 左侧“匀速”/“记录t1”文字
    /// </summary>
    public Transform leftMoveText;
    /// <summary>
    /// 左侧“+1kg”文字
    /// </summary>
    public Transform leftAddText;
    /// <summary>
    /// 右侧“匀速”文字
    /// </summary>
    public Transform rightMoveText;
    /// <summary>
    /// 右侧“+2kg”文字
    /// </summary>
    public Transform rightAddText;
    public BoxCollider leftBoxCollider;
    public BoxCollider rightBoxCollider;
    public Material black;
    public Material blackYellow;
    public Material blackRed;
    public TCControler leftTc;
    public TCControler rightTc;
    public Rigidbody leftRigid;
    public Rigidbody rightRigid;
    public TextMesh leftText1;
    public TextMesh leftText2;
    public TextMesh leftMNum;
    public TextMesh rightText1;
    public TextMesh rightText2;
    public TextMesh rightMNum;
    /// <summary>
    /// 实验是否已开始
    /// </summary>
    public bool isStart = false;
    /// <summary>
    /// 判断开关是否已关闭
    /// </summary>
    public bool isKaiGuan = false;
    /// <summary>
    /// 是否记录碰撞时间
    /// </summary>
    public bool isPengZhuang = false;
    public bool leftJiLuleft;
    public bool rightJiLuleft;
    /// <summary>
    /// 左侧碰撞后终止记录
    /// </summary>
    public bool leftNoRecordAfter;
    /// <summary>
    /// 右侧碰撞后终止记录
    /// </summary>
    public bool rightNoRecordAfter;
    /// <summary>
    /// 左侧碰撞前终止记录
    /// </summary>
    public bool leftNoRecordBefore;
    /// <summary>
    /// 右侧碰撞前终止记录
    /// </summary>
    public bool rightNoRecordBefore;
    /// <summary>
    /// 供计数器进行是否计数计算
    /// </summary>
    public bool isFirstCollision = false;
    /// <summary>
    /// 可用于记录只记录第一次碰撞的开关
    /// </summary>
    public bool isRecordT11 = false;
    public bool isRecordT12 = false;
    public bool isRecordT21 = false;
    public bool isRecordT22 = false;
    /// <summary>
    /// 跟球不同个体的相差帧数
    /// </summary>
    public float v1Late = 0;
    public float v2Late = 0;
    /// <summary>
    /// 两侧铁片厚度
    /// </summary>
    public float h = 0;
    /// <summary>
    /// 左侧铁片数量
    /// </summary>
    public float leftTiePianNum;
    /// <summary>
    /// 右侧铁片数量
    /// </summary>
    public float rightTiePianNum;
    /// <summary>
    /// 记录格不断显示颜色的范围
    /// </summary>
    public float colorRange = 0;
    /// <summary>
    /// 记录格不断显示颜色的频次的反
    /// </summary>
    public float zheGuangPian;

    /// <summary>
    /// 左侧碰撞前速度 --- A_V1
    /// </summary>
    public float leftPengZhuangForwardPosX;
    /// <summary>
    /// 左侧碰撞后速度 --- A_U1
    /// </summary>
    public float leftPengZhuangBackPosX;
    /// <summary>
    /// 右侧碰撞前速度 --- B_V2
    /// </summary>
    public float rightPengZhuangForwardPosX;
    /// <summary>
    /// 右侧碰撞后速度 --- B_U2
    /// </summary>
    public float rightPengZhuangBackPosX;
    /// <summary>
    /// A、B的推力
    /// </summary>
    public float leftRightPush;
    /// <summary>
    /// 记录碰撞之前的时间，球1 左
    /// </summary>
    public float t11 = 0;
    /// <summary>
    /// 记录碰撞之前的时间，球1 右
    /// </summary>
    public float t12 = 0;
    /// <summary>
    /// 记录碰撞之前的时间，球2 左
    /// </summary>
    public float t21 = 0;
    /// <summary>
    /// 记录碰撞之前的时间，球2 右
    /// </summary>
    public float t22 = 0;
    /// <summary>
    /// 表格动画之前有一个平移偏差偏差 正常情况下一般为0.02
    /// </summary>
    public float vZeroOffset = 0;
    /// <summary>
    /// 步骤编号
    /// </summary>
    public int buZhouNum = 0;
    [Header("GameObject_数字计时器")]
    //4个小格子的box都从这个对象身上获取
    public GameObject go_Num_JiShi;
    //3个点在开始变化数值时候设置为可用
    public Transform point1;
    public Transform point2;
    public Transform point3;
    //方便计时器上显示的值的记录bool
    public bool[,] record_Numbers;
    //射线碰撞
    private RaycastHit hit;

    public Transform guangDianMenLeftCp;
    public Transform guangDianMenRightCp;
    public Transform jiShiQiLeftCp;
    public Transform jiShiQiMidCp;
    public Transform jiShiQiRightCp;
    public Transform qiYuanCp;
    public Transform guangDianMenLeftFollow;
    public Transform guangDianMenRightFollow;
    public Transform jiShiQiLeftFollow;
    public Transform jiShiQiMidFollow;
    public Transform jiShiQiRightFollow;
    public Transform qiYuanFollow;
    public Transform yanShiQi;
    public Transform jiShiQi;
    //当前模式是否是指引界面 的变换
    /// <summary>
    /// 选中指引旋转
    /// </summary>
    public bool isSelectLookMove;
    /// <summary>
    /// 旋转速度
    /// </summary>
    public float moveSpeed;
    /// <summary>
    /// 目标角度
    /// </summary>
    public Vector3 targetPosYSQ, targetPosJSQ;
    /// <summary>
    /// Starts as Quaternion.identity and is replaced by the look rotation computed in
    /// ChangeViewPos.
    /// </summary>
    public Quaternion targetRot;

    #region 表格数据根节点

    public RectTransform biaoGe;

    #endregion

    public Text restart;
    public Text vrrestart;
    public Text sliderV1Text;
    public Text vrsliderV1Text;
    public Text sliderV1ZuoText;
    public Text vrsliderV1ZuoText;
    public Text sliderV1YouText;
    public Text vrsliderV1YouText;
    public Text sliderV2Text;
    public Text vrsliderV2Text;
    public Text sliderV2ZuoText;
    public Text vrsliderV2ZuoText;
    public Text sliderV2YouText;
    public Text vrsliderV2YouText;
    public Text biaoGeTitleText;
    public Text biaoGePengZhuangQian;
    public Text biaoGePengZhuangHou;
    public Text biaoRecordTx;
    public Text biaoClearTx;
    public TextMesh peiZhongKuaiLeft;
    public TextMesh peiZhongKuaiRight;
    public TextMesh guangDianMenLeft;
    public TextMesh guangDianMenRight;
    public TextMesh leftMoveDianJiText;
    public TextMesh rightMoveDianJiText;
    public TextMesh leftMoveTuoDongText;
    public TextMesh rightMoveTuoDongText;
    public TextMesh zheGuangPianText;

    #region 方法区

    void Awake()
    {
        
    }
    /// <summary>
    /// Start is called on the frame when a script is enabled just before any of the Update methods are called the first time.
    /// </summary>
    void Start()
    {
        // The instance is set before any listener is wired, so handlers that fire from here on can
        // reach it.
        instance = this;
        // A 1 ms step gives 1000 physics steps per simulated second. Fast bodies then move only a
        // short distance per step, which keeps contact and bounce timing fine-grained.
        Time.fixedDeltaTime = 0.001f;
        // These are engine-wide settings, not per-body ones. The tiny bounceThreshold lets even
        // very slow contacts bounce instead of sticking, and the low sleepThreshold keeps slow
        // bodies from being put to sleep.
        Physics.defaultSolverIterations = 3;
        Physics.bounceThreshold = 0.0001f;
        Physics.defaultContactOffset = 0.01f;
        Physics.sleepThreshold = 0.005f;
        // GameObject.Find only returns active objects, so each of these three canvases must exist
        // and be active when Start runs, or the .transform access throws.
        canvas = GameObject.Find("Canvas").transform;
        vrcanvas = GameObject.Find("CanvasVR").transform;
        canvasTB = GameObject.Find("CanvasTB").transform;

        // Each normal slider has a VR twin. The handlers copy values across, so dragging either
        // one updates both panels.
        m1Slider.onValueChanged.AddListener(M1SliderChange);
        vrm1Slider.onValueChanged.AddListener(VRM1SliderChange);
        m2Slider.onValueChanged.AddListener(M2SliderChange);
        vrm2Slider.onValueChanged.AddListener(VRM2SliderChange);
        v1Slider.onValueChanged.AddListener(V1SliderChange);
        vrv1Slider.onValueChanged.AddListener(VRV1SliderChange);
        v2Slider.onValueChanged.AddListener(V2SliderChange);
        vrv2Slider.onValueChanged.AddListener(VRV2SliderChange);
        againButton = canvas.Find("again").GetComponent<Button>();
        vragainButton = vrcanvas.Find("again").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton.onClick.AddListener(RestartScene);
        // The current positions of the two instruments are stored as their target positions at
        // start.
        targetPosJSQ = jiShiQi.position;
        targetPosYSQ = yanShiQi.position;
        targetRot = Quaternion.identity;
        //t1与t2
        t11 = 0;
        // All four crossing times and their record-once flags are cleared, so the first crossing
        // in a run is the one that gets stored.
        isRecordT11 = false;
        t12 = 0;
        isRecordT12 = false;
        t21 = 0;
        isRecordT21 = false;
        t22 = 0;
        isRecordT22 = false;
        // The field defaults to false, but a fresh scene starts with it set to true.
        isFirstCollision = true;
        //数字计时器各数字的七段显示
        record_Numbers = new bool[,]
        {
            { true, true, true, false, true, true, true },
            { false, false, true, false, false, true, false },
            { true, false, true, true, true, false, true },
            { true, false, true, true, false, true, true },
            { false, true, true, true, false, true, false },
            { true, true, false, true, false, true, true },
            { true, true, false, true, true, true, true },
            { true, false, true, false, false, true, false },
            { true, true, true, true, true, true, true },
            { true, true, true, true, false, true, true }
        };
        // The digit table is assigned just above, before this first call that shows 0 on the
        // timer.
        SetNumber(0f);
        // h is 0.2 for both sides, and the table offset is 0.02.
        h = 0.2f;
        vZeroOffset = 0.02f;
        // BuZhouYi runs before the record flags below are set. Any value it gives those flags is
        // overwritten by the lines that follow.
        BuZhouYi();
        leftNoRecordAfter = true;
        rightNoRecordAfter = true;
        leftNoRecordBefore = true;
        rightNoRecordBefore = true;
        isPengZhuang = false;
        leftJiLuleft = false;
        rightJiLuleft = false;
        //标题
        Lab3D.titleNamePY = "动量守恒验证";
        // Title, scene name and notes key are written to Lab3D statics for the shared lab UI to
        // read.
        Lab3D.currentSceneTitleName = "反弹理论状态预测";
        Lab3D.currentSceneName = "phy_gao_101";
        Lab3D.currentSceneNotesName = "phy_gao_6.8_PengZhuangGuanCha";
        // The switch starts closed and the experiment starts not running, which lets the sliders
        // accept changes.
        isKaiGuan = true;
        isStart = false;
        //场景初始位置初始角度
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.82f, -1.43f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.45f, 0);
        // Runs last, after every label reference it writes to has been set up.
        ChangeLanguage();
    }

    /// <summary>
    /// Looks up every visible label in Lab3D.languagesDic by key. Normal and VR copies share the
    /// same key. It is public, so calling it again after the dictionary changes refreshes all of
    /// these labels.
    /// </summary>
    public void ChangeLanguage()
    {
        biaoRecordTx.text = Lab3D.languagesDic["Record1"]; //记录碰撞前速度
        restart.text = Lab3D.languagesDic["Restart"]; //重做
        biaoGeTitleText.text = Lab3D.languagesDic["ReboundTheoryStatus"]; //反弹理论实验数据
        vrstartText.text = Lab3D.languagesDic["StartExperiment"]; //释放滑块
        sliderV1Text.text = Lab3D.languagesDic["MassAndSpeed1"]; //左侧物体质量与速度
        biaoGePengZhuangQian.text = Lab3D.languagesDic["BeforeCollision"]; //碰撞前
        peiZhongKuaiRight.text = Lab3D.languagesDic["Balance3"]; //平衡砝码
        vrsliderV2Text.text = Lab3D.languagesDic["MassAndSpeed2"]; //右侧物体质量与速度
        sliderV2ZuoText.text = Lab3D.languagesDic["MassAndSpeed1Left"]; //质量	 m_a	 速度	 v_a
        vrsliderV2ZuoText.text = Lab3D.languagesDic["MassAndSpeed1Left"]; //质量	 m_a	 速度	 v_a

        vrsliderV1Text.text = Lab3D.languagesDic["MassAndSpeed1"]; //左侧物体质量与速度
        peiZhongKuaiLeft.text = Lab3D.languagesDic["Balance3"]; //平衡砝码
        guangDianMenRight.text = Lab3D.languagesDic["LightGate2"]; //光电门
        sliderV1YouText.text = Lab3D.languagesDic["MassAndSpeed1Right"]; //质量	 m_b	 速度	 v_b
        biaoGePengZhuangHou.text = Lab3D.languagesDic["AfterCollision"]; //碰撞后
        startText.text = Lab3D.languagesDic["StartExperiment"]; //释放滑块
        vrsliderV1ZuoText.text = Lab3D.languagesDic["MassAndSpeed1Left"]; //质量	 m_a	 速度	 v_a
        sliderV1ZuoText.text = Lab3D.languagesDic["MassAndSpeed1Left"]; //质量	 m_a	 速度	 v_a
        sliderV2Text.text = Lab3D.languagesDic["MassAndSpeed2"]; //右侧物体质量与速度
        vrsliderV2YouText.text = Lab3D.languagesDic["MassAndSpeed1Right"]; //质量	 m_b	 速度	 v_b
        vrsliderV1YouText.text = Lab3D.languagesDic["MassAndSpeed1Right"]; //质量	 m_b	 速度	 v_b
        guangDianMenLeft.text = Lab3D.languagesDic["LightGate2"]; //光电门
        vrrestart.text = Lab3D.languagesDic["Restart"]; //重做
        sliderV2YouText.text = Lab3D.languagesDic["MassAndSpeed1Right"]; //质量	 m_b	 速度	 v_b
        biaoClearTx.text = Lab3D.languagesDic["ClearData1"]; //清除碰撞后速度
    }

    private IEnumerator ChangeViewPos()
    {
        //将LabScene.cs中 cameraMain的值赋给此脚本cameraMain.得赋值整个transform对象 包含position与rotation才能进行插值
        cameraMain = Lab3D.labScene.cameraMain.transform;
        // The target is a rotation from the camera's current position toward the fixed point (0,
        // 0.185, -1.62332). It is computed once, so moving the camera during the turn does not
        // update it.
        targetRot = Quaternion.LookRotation((new Vector3(0, 0.185f, -1.62332f)) - cameraMain.position);
        do
        {
            // moveSpeed eases toward 1, closing 0.8% of the remaining gap each frame.
            moveSpeed = (Mathf.Lerp(moveSpeed, 1f, 0.008f));

            // Beyond 130° the turn uses a quarter of the normal rate, which softens very large
            // swings. Both rates are per frame, so the turn runs faster at higher frame rates.
            if (Quaternion.Angle(cameraMain.rotation, targetRot) > 130)
            {
                cameraMain.rotation = (Quaternion.Lerp(cameraMain.rotation, targetRot, 0.002f));
            }
            else
            {
                // At 0.008 per frame the remaining angle shrinks about 0.8% each frame. From 90°
                // it takes roughly 560 frames to get under 1°.
                cameraMain.rotation = (Quaternion.Lerp(cameraMain.rotation, targetRot, 0.008f));
            }

            yield return null;

        } while (Quaternion.Angle(cameraMain.rotation, targetRot) > 1 && isSelectLookMove);
        // The loop ends either within 1° or when isSelectLookMove is cleared. Either way the
        // camera is set straight to targetRot, so cancelling mid-turn makes it jump to the target.
        cameraMain.rotation = (targetRot);
        // Clearing the flag ends the look mode for any code that polls it.
        isSelectLookMove = false;
        //终止旋转后 将cameraMain重新赋值给LabScene.cs的cameraMain
        Lab3D.labScene.cameraMain = cameraMain;
        

        // One extra frame passes after the camera is handed back before the coroutine ends.
        yield return null;
    }

    #endregion

    #region 为值区
    /// <summary>
    /// 左侧 物体质量
    /// </summary>
    /// <param name="f"></param>
    private void M1SliderChange(float f)
    {
        // Once the run has started, the slider is put back to its VR twin's value. Setting it
        // re-enters this handler once, that pass finds the value unchanged so no further event
        // fires, and TiShiStop shows the stop prompt.
        if (isStart)
        {
            m1Slider.value = vrm1Slider.value;
            TiShiStop();
            return;
        }
        // The panel text shows one decimal, for example 2.46 becomes "2.5". The 3D label uses the
        // full value, as "total mass:2.46kg".
        m1Text.text = string.Format("{0:0.0}", f);
        // The slider value becomes the left body's mass directly, so it changes the collision
        // result.
        leftRigid.mass = f;
        leftMNum.text = string.Format("total mass:{0}kg", f);
        // Children 1 to 4 under panelBody's child 3 are table cells. Odd indices (1, 3) get the
        // left mass and even indices (2, 4) get the right mass, as in 1.5 giving "1.50".
        for (int i = 1; i < 5; i++)
        {
            if (i % 2 == 1)
            {
                panelBody.GetChild(3).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text = m1Slider.value.ToString("#0.00");
            }
            else
            {
                panelBody.GetChild(3).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text = m2Slider.value.ToString("#0.00");
            }
        }
        // Setting the twin fires VRM1SliderChange. That handler sets this slider to the same
        // value, which fires no further event, so the mirroring stops after one round.
        vrm1Slider.value = f;
    }

    /// <summary>
    /// This is the VR counterpart of M1SliderChange. It applies the same mass and label updates and
    /// the same lock once the run has started.
    /// </summary>
    private void VRM1SliderChange(float f)
    {
        if (isStart)
        {
            // Restores the VR slider from the normal one and shows the stop prompt. As in
            // M1SliderChange, the value change re-enters this handler once before returning.
            vrm1Slider.value = m1Slider.value;
            TiShiStop();
            return;
        }
        vrm1Text.text = string.Format("{0:0.0}", f);
        leftRigid.mass = f;
        leftMNum.text = string.Format("total mass:{0}kg", f);
        // At this point m1Slider still holds the old value, so the cells are written with it here.
        // Setting m1Slider below then runs M1SliderChange, which rewrites them with the new mass.
        for (int i = 1; i < 5; i++)
        {
            if (i % 2 == 1)
            {
                panelBody.GetChild(3).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text = m1Slider.value.ToString("#0.00");
            }
            else
            {
                panelBody.GetChild(3).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text = m2Slider.value.ToString("#0.00");
            }
        }
        // Mirrors the value into the normal slider. If it already matches, no event fires, and the
        // cells written above are already correct.
        m1Slider.value = f;
    }
    #endregion

}
