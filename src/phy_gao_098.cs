/*
 * Runs a two-ball hanging collision demo in which each ball swings from its own pivot. The user
 * drags a ball's handle to raise it, and the start button releases both rigidbodies under gravity.
 * The mass slider rescales, reweights and repositions ballIn, and the playback slider sets the
 * global time scale. Each slider and the restart button has a desktop and a VR copy, and the two
 * copies are kept in step. Start tightens the global physics settings and binds listeners, Update
 * handles dragging, ropes, canvas mode and step prompts, and OnDestroy and RestartScene change the
 * global timing and physics values again.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;





public partial class phy_gao_098 : MonoBehaviour
{

    /// <summary>
    /// Assigned in Start, not Awake, so it stays null until this component's Start has run.
    /// </summary>
    public static phy_gao_098 instance;

    private Button againButton;
    private Button vragainButton;

    private Transform canvas, vrcanvas;

    private Transform cameraMain;  //设置滑条时使界面看向相机的情况

    private Transform canvasTB;  //画布，更改位置大小（界面）

    public Transform ballIn, ballOut;
    /// <summary>
    /// Position of the ball judged raised at the last start; it keeps its previous value if neither
    /// ball passes the raised test.
    /// </summary>
    Vector3 dropPos;

    public Transform ballInDir, ballOutDir;

    /// <summary>
    /// The pivots are turned by LookAt toward the drag handles in Update, and the mass sliders also
    /// move hangUpIn along x.
    /// </summary>
    public Transform hangUpIn, hangUpOut;  //初始化的位置，以便恢复初始位置上板

    public Transform leftLine, rightLine;  //两根线

    public TCControler ballInTc;  //固定间距的父物体苹果白板

    public Slider mSlider, vrmSlider;  //建立滑动条以改变小球质量的变量

    public Slider playSlider, vrplaySlider;  //实验进度条调节

    public Text playSliderText, vrplaySliderText;  //实验进度条调节文本

    /// <summary>
    /// Set at each start from dropH as sqrt(2 * 9.81 * dropH), the free-fall speed for that height.
    /// </summary>
    [HideInInspector] public float maxV;  //下落的最大速度

    [HideInInspector] public float dropH;  //触地点到初始位置的高度

    public Text startButtonText, vrstartButtonText;  //开始试验按钮ui文本

    /// <summary>
    /// Only OnClickStartButton sets this true; both mass slider handlers force it false.
    /// </summary>
    public bool isStart;  //试验开始结束

    /// <summary>
    /// True when ballIn was the raised ball at the last start and false when ballOut was; step
    /// three only fires while it is false.
    /// </summary>
    public bool isDropRight;   //判断参考系下滑块哪种情况掉落

    public bool isPengZhuang;   //判断对照组是否碰撞

    public int smallCount;  //整数符号启动，判断是否碰撞

    public Transform yanShiQi;  //演示器位节点

    /// <summary>
    /// Set in Update when the demonstrator is on layer 8 with mouseState 1, and cleared once the
    /// ease-back reaches its target.
    /// </summary>
    public bool isSelectLookMove; //选择器调整时可以转动点击位置朝向观察者

    public float moveSpeed;  //转动物体位置的速度

    /// <summary>
    /// Copied from yanShiQi in Start, so the demonstrator eases back to its pose at scene load.
    /// </summary>
    public Vector3 targetPos;
    public Quaternion targetRot;

    public Text restartText;
    public Text vrrestartText;

    public Text biliTx;
    public Text vrbiliTx;
    public Text bei1Tx;
    public Text vrbei1Tx;
    public Text bei3Tx;
    public Text vrbei3Tx;

    //保存引导步骤（防止重复引导）

    public int buZhouNum;

    void Awake()
    {
    }


    //切换语言表现
    public void ChangeLanguage()
    {
        vrrestartText.text = Lab3D.languagesDic["TeXueGongNeng_ChongSheng"];
        vrstartButtonText.text = Lab3D.languagesDic["TeXueGongNeng_KaiShi"];
        vrplaySliderText.text = Lab3D.languagesDic["tx_Bofangjindu"];
        restartText.text = Lab3D.languagesDic["TeXueGongNeng_ChongSheng"];
        startButtonText.text = Lab3D.languagesDic["TeXueGongNeng_KaiShi"];
        playSliderText.text = Lab3D.languagesDic["tx_Bofangjindu"];
    }
    void Start()
    {
        // Runs before instance is assigned; it only touches this component's own text fields.
        ChangeLanguage();

        instance = this;

        //相机移动到看远处
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.95f, -1.18f);  //玩家视角初始位置
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.65f, 0);  //玩家视角朝向


        Lab3D.titleNamePY = "zzkjjgJ_GaoSuPengZhuangShiYan";
        Lab3D.currentSceneTitleName = "zzkjjgJ_GaoSuPengZhuangShiYan";
        Lab3D.currentSceneName = "phy_gao_098";
        Lab3D.currentSceneNotesName = "zzkjjgJ_GaoSuPengZhuangShiYan";
        canvas = GameObject.Find("Canvas").transform;
        vrcanvas = GameObject.Find("VRCanvas").transform;
        againButton = canvas.Find("Again_Button").GetComponent<Button>();
        vragainButton = vrcanvas.Find("Again_Button").GetComponent<Button>();


        canvasTB = GameObject.Find("CanvasTB").transform;  //界面模式作用与否需要调出画布

        //忽略所有的碰撞伸缩
        Physics.defaultContactOffset = 0.01f;

        // Sets buZhouNum to 1 before the first Update, so the step checks there begin from step
        // one.
        BuZhouYi();

        isStart = false;

        //绑定按钮
        mSlider.onValueChanged.AddListener(MSliderChange);
        vrmSlider.onValueChanged.AddListener(VRMSliderChange);
        playSlider.onValueChanged.AddListener(PlayerSliderChange);
        vrplaySlider.onValueChanged.AddListener(VRPlayerChange);
        againButton.onClick.AddListener(RestartScene);
        vragainButton.onClick.AddListener(RestartScene);

        // These are global physics settings. With a 0.001 s fixed step, physics runs 1000 steps
        // per second instead of 50, so a fast ball moves much less per step. The tiny bounce
        // threshold lets even slow contacts bounce.
        Physics.sleepThreshold = 0.005f;

        Physics.bounceThreshold = 0.0001f;  //默认弹跳临界值0
        Time.fixedDeltaTime = 0.001f;  //0.02物理模拟更新的间隔
        Physics.defaultSolverIterations = 3;  //默认6,求解器的迭代(处理的局限ing)

        isDropRight = false;

        isPengZhuang = false;
        smallCount = 0;

        // Rest pose for the demonstrator, used by the ease-back in Update.
        targetPos = yanShiQi.position;

        targetRot = yanShiQi.rotation;

        
    }

    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }

    //VR滑动条改变值，实验者改变值

    private void VRPlayerChange(float f)
    {
        // For example, f = 0.5 runs the scene at half speed and both labels end in ":0.5X".
        // Setting playSlider.value fires PlayerSliderChange, which writes the same value back
        // here; an unchanged slider value fires no callback, so the loop stops.
        Time.timeScale = f;
        playSlider.value = f;
        
        playSliderText.text = string.Format(Lab3D.languagesDic["tx_Bofangjindu"] + ":{0}X", f);
        vrplaySliderText.text = string.Format(Lab3D.languagesDic["tx_Bofangjindu"] + ":{0}X", f);
    }

    private void PlayerSliderChange(float f)
    {
        Time.timeScale = f;
        playSliderText.text = string.Format(Lab3D.languagesDic["tx_Bofangjindu"] + ":{0}X", f);
        vrplaySliderText.text = string.Format(Lab3D.languagesDic["tx_Bofangjindu"] + ":{0}X", f);
        vrplaySlider.value = f;
    }

    private void VRMSliderChange(float f)
    {
        // Setting mSlider.value fires MSliderChange, which does the whole update; the lines below
        // then repeat it with mSlider.value already equal to f.
        mSlider.value = f;
        //前期误判停止
        isStart = false;
        startButtonText.text = Lab3D.languagesDic["TeXueGongNeng_KaiShi"];
        vrstartButtonText.text = Lab3D.languagesDic["TeXueGongNeng_KaiShi"];
        //初始碰撞后的小球掉落
        ballIn.GetComponent<Rigidbody>().useGravity = false;
        // Switching gravity off and zeroing velocity stops both balls where they are while ballIn
        // changes size.
        ballOut.GetComponent<Rigidbody>().useGravity = false;
        ballIn.GetComponent<Rigidbody>().velocity = Vector3.zero;
        ballOut.GetComponent<Rigidbody>().velocity = Vector3.zero;

        // All four values scale by (0.5 + f/2). With f = 2 the factor is 1.5: scale 0.03, handle
        // 0.0315, pivot x 0.015 and mass 20. With f = 1 they are 0.02, 0.021, 0.01 and 10.
        ballIn.localScale = Vector3.one * 0.02f * (0.5f + f / 2f);
        ballInDir.localScale = Vector3.one * 0.021f * (0.5f + f / 2f);
        ballInTc.min = new Vector3(0.01f * (0.5f + mSlider.value / 2f), ballInTc.min.y, ballInTc.min.z);
        hangUpIn.position = new Vector3(0.01f * (0.5f + mSlider.value / 2), hangUpIn.position.y, hangUpIn.position.z);
        ballIn.GetComponent<Rigidbody>().mass = 10 * f;  //压力传感器的质量 10
        // Called after min is changed so the spacing component picks up the new x bound.
        ballInTc.Refresh();

    }
    //当小球质量改变的时候，滑块位置要发生变化
    private void MSliderChange(float f)
    {
        vrmSlider.value = f;  //同步
        isStart = false;
        startButtonText.text = Lab3D.languagesDic["TeXueGongNeng_KaiShi"];
        vrstartButtonText.text = Lab3D.languagesDic["TeXueGongNeng_KaiShi"];
        //初始碰撞后的小球掉落
        ballIn.GetComponent<Rigidbody>().useGravity = false;
        ballOut.GetComponent<Rigidbody>().useGravity = false;
        ballIn.GetComponent<Rigidbody>().velocity = Vector3.zero;
        ballOut.GetComponent<Rigidbody>().velocity = Vector3.zero;

        ballIn.localScale = Vector3.one * 0.02f * (0.5f + f / 2f);  //碰撞小球放大 50%
        ballInDir.localScale = Vector3.one * 0.021f * (0.5f + f / 2f);  //辅助显示
        ballInTc.min = new Vector3(0.01f * (0.5f + mSlider.value / 2f), ballInTc.min.y, ballInTc.min.z);
        hangUpIn.position = new Vector3(0.01f * (0.5f + mSlider.value / 2), hangUpIn.position.y, hangUpIn.position.z);  //挂开关
        ballIn.GetComponent<Rigidbody>().mass = 10 * f;  //压力传感器的质量 10
        ballInTc.Refresh();
    }


    void Update()
    {
        // The fixed step is set to 0.001 again every frame in both branches; only the VR canvas
        // raycaster depends on IsChange.
        if (CameraMain_S.IsChange == true)
        {
            Time.fixedDeltaTime = 0.001f;
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            Time.fixedDeltaTime = 0.001f;
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }

        if (CameraMain_S.IsVR == true)
        {
            // In VR the panel becomes a world-space canvas at a fixed spot and scale. It uses the
            // Player camera when one is found, and swaps between GraphicRaycaster and
            // WorldCanvasRaycast by IsChange.
            canvasTB.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
            if (GameObject.Find("Player") != null)
            {
                canvasTB.GetComponent<Canvas>().worldCamera = GameObject.Find("Player").GetComponent<Camera>();
            }
            canvasTB.position = new Vector3(0, 0.781f, 0.584f); //调整界面
            canvasTB.localScale = new Vector3(0.0035f, 0.0035f, 0.0035f);
            if (CameraMain_S.IsChange == true)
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

        if (Lab3D.mouseState == 0)
        {
            // With mouseState 0 the drag handles follow the balls and drop back to layer 0.
            ballInDir.position = ballIn.position;
            ballOutDir.position = ballOut.position;
            ballInDir.gameObject.layer = 0;
            ballOutDir.gameObject.layer = 0;
        }
        else if (Lab3D.mouseState == 1)
        {
            // While mouseState is 1 and ballIn's handle is on layer 8, its pivot turns toward the
            // handle and the ball is pinned at local (0, 0, 0.6) on the pivot's axis.
            if (ballInDir.gameObject.layer == 8)
            {
                hangUpIn.LookAt(ballInDir, Vector3.forward);
                ballIn.GetComponent<Rigidbody>().useGravity = false;
                ballIn.GetComponent<Rigidbody>().velocity = Vector3.zero;
                ballIn.localEulerAngles = new Vector3(-90, 0, 0);
                ballIn.localPosition = new Vector3(0, 0, 0.6f);
                if (isStart)
                {
                    // A running simulation is paused by toggling, because the start handler flips
                    // isStart.
                    OnClickStartButton();
                }
                // ballOut counts as raised only left of -0.01, the same test the start handler
                // uses. Otherwise its mount and local pose are reset to the fixed rest values.
                if (ballOut.position.x > -0.01f)
                {
                    ballOut.parent.parent.localEulerAngles = new Vector3(90, 90, 90);
                    ballOut.localEulerAngles = new Vector3(-90, 0, 0);
                    ballOut.localPosition = new Vector3(0, 0, 0.6f);
                }
            }

            if (ballOutDir.gameObject.layer == 8)
            {
                hangUpOut.LookAt(ballOutDir, Vector3.forward);
                ballOut.GetComponent<Rigidbody>().useGravity = false;
                ballOut.GetComponent<Rigidbody>().velocity = Vector3.zero;
                ballOut.localEulerAngles = new Vector3(-90, 0, 0);
                ballOut.localPosition = new Vector3(0, 0, 0.6f);
                if (isStart)
                {
                    OnClickStartButton();
                }
                // ballIn's threshold is its mass-dependent pivot x, e.g. 0.015 when the slider is
                // 2.
                if (ballIn.position.x < 0.01f * (0.5f + mSlider.value / 2))
                {
                    ballIn.parent.parent.localEulerAngles = new Vector3(90, 90, 90);
                    ballIn.localEulerAngles = new Vector3(-90, 0, 0);
                    ballIn.localPosition = new Vector3(0, 0, 0.6f);
                }
            }
        }

        // The ropes are re-aimed every frame, leftLine at ballOut and rightLine at ballIn.
        leftLine.LookAt(ballOut.position);
        rightLine.LookAt(ballIn.position);

        // Each step prompt fires once because it advances buZhouNum. Step two needs the mass
        // slider at exactly 1 while running. Step three then needs a different mass, a running
        // simulation and isDropRight false.
        if (buZhouNum == 1 && mSlider.value == 1f && isStart)
        {
            BuZhouEr();
        }
        else if (buZhouNum == 2 && mSlider.value != 1f && isStart && isDropRight == false)
        {
            BuZhouSan();
        }

        //演示器命中
        if (yanShiQi.tag == "Selected")
        {
            // The tag is cleared at once, so the player update runs once per selection.
            yanShiQi.tag = "Untagged";
            Lab3D.UpdatePlayerAndPlayerControl();
        }

        if (isSelectLookMove && Lab3D.mouseState != 1)
        {
            yanShiQi.gameObject.layer = 0;
            // Each frame covers the fraction moveSpeed * deltaTime of the remaining gap. For
            // example, 5 at 60 fps covers about 8 percent, giving an easing approach.
            yanShiQi.position = Vector3.Lerp(yanShiQi.position, targetPos, moveSpeed * Time.deltaTime);
            yanShiQi.rotation = Quaternion.Lerp(yanShiQi.rotation, targetRot, moveSpeed * Time.deltaTime);
            // Within 1 mm the pose snaps exactly to the target and the move ends.
            if ((yanShiQi.position - targetPos).magnitude < 0.001f)
            {
                yanShiQi.position = targetPos;
                yanShiQi.rotation = targetRot;
                isSelectLookMove = false;
            }
        }

        if (yanShiQi.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            isSelectLookMove = true;
        }
    }

    //高速碰撞
    public void OnClickStartButton()
    {
        isStart = !isStart;  //开始运动
        if (isStart == false)
        {
            // Pausing stops both balls and freezes every axis, so they hold position until the
            // next start.
            ballOut.GetComponent<Rigidbody>().useGravity = false;
            ballOut.GetComponent<Rigidbody>().velocity = Vector3.zero;
            ballIn.GetComponent<Rigidbody>().useGravity = false;
            ballIn.GetComponent<Rigidbody>().velocity = Vector3.zero;
            ballIn.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            ballOut.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            startButtonText.text = Lab3D.languagesDic["TeXueGongNeng_KaiShi"];
            vrstartButtonText.text = Lab3D.languagesDic["TeXueGongNeng_KaiShi"];
            return;
        }
        smallCount = 0;
        // ballIn is checked first. It counts as raised right of 0.01 times the mass slider, and
        // ballOut counts as raised left of -0.01.
        if (ballIn.position.x > 0.01f * mSlider.value)
        {
            isDropRight = true;
            dropPos = ballIn.position;
        }
        else if (ballOut.position.x < -0.01f)
        {
            isDropRight = false;
            dropPos = ballOut.position;
        }
        // For example, dropPos.y = 0.3818 gives dropH = 0.05 and maxV ≈ 0.99.
        dropH = dropPos.y - 0.3318f;  //下落高度

        maxV = Mathf.Sqrt(2 * 9.81f * dropH);

        ballIn.GetComponent<Rigidbody>().useGravity = true;
        ballOut.GetComponent<Rigidbody>().useGravity = true;
        // Clearing constraints undoes the FreezeAll set on pause, so both balls can move again.
        ballIn.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        ballOut.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;

        startButtonText.text = Lab3D.languagesDic["TeXueGongNeng_ZanTing"];
        vrstartButtonText.text = Lab3D.languagesDic["TeXueGongNeng_ZanTing"];
    }

    //第一步晃动提示
    public void BuZhouYi()
    {
        // Shows the first guidance message and sets buZhouNum to 1, which arms the step-two check
        // in Update.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["TeXueKeChengZu_ShiYanGuanCha_BianHao"], Lab3D.languagesDic["GaoSuPengZhuangShiYan_DiSanBuZhou"]);

        buZhouNum = 1;
    }

    //第二步晃动提示
    public void BuZhouEr()
    {
        // Sets buZhouNum to 2, which arms the step-three check in Update.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["TeXueKeChengZu_ShiYanGuanCha_BianHao2"], Lab3D.languagesDic["GaoSuPengZhuangShiYan_DiSanBuZhou2"]);

        buZhouNum = 2;
    }

    //第三步晃动提示
    public void BuZhouSan()
    {
        // Sets buZhouNum to 3, which matches neither check in Update, so no further prompt fires
        // from there.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["TeXueKeChengZu_ShiYanGuanCha_BianHao3"], Lab3D.languagesDic["GaoSuPengZhuangShiYan_DiSanBuZhou3"]);

        buZhouNum = 3;
    }

    public void OnDestroy()
    {
        // Time settings are global and outlive this scene, so the time scale and fixed step are
        // set to 1 and 0.02 here.
        Time.timeScale = 1;
        Time.fixedDeltaTime = 0.02f;
    }

    void RestartScene()
    {
        // Sets global physics values just before reloading the scene. If the reloaded scene runs
        // this component's Start, Start sets all four again.
        Physics.bounceThreshold = 0f;
        Physics.sleepThreshold = 0f;
        Physics.defaultContactOffset = 1e-11f;
        Physics.defaultSolverIterations = 7;
        SceneManager.LoadScene("phy_gao_098");
    }
    public void OnApplicationQuit()
    {
    }
}
