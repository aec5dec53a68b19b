/*
 * Drives a two-block collision experiment scene with desktop and VR twin controls. Start localizes
 * the labels, hooks every mass and speed slider and both back buttons to handlers, and tunes
 * global physics for elastic, finely stepped contacts. It then resets the recording flags and
 * timing values, registers scene names and the camera pose with Lab3D, and calls BuZhouYi last.
 * M1SliderChange keeps the desktop and VR mass sliders in step and pushes the mass to the left
 * rigidbody and the table. ChangeViewPos is a coroutine that eases the main camera toward its
 * controller's target pose.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using HighlightingSystem;
using UnityEngine.Networking;
using Valve.VR;
using System.Runtime.CompilerServices;

public partial class phy_gao_100 : MonoBehaviour
{
    public static phy_gao_100 instance;

    /// <summary>
    /// Looked up in Start under the Canvas and VRCanvas objects by the name BackButton; both are
    /// wired to RestartScene.
    /// </summary>
    private Button againButton, vragainButton;

    public Transform biaoVRNoClickButtom, biaoVRNoClickTop;

    Transform canvas, vrcanvas, cameraMain, canvasTB;
    /// <summary>
    /// Each desktop control has a vr-prefixed twin, and the handlers copy values across so the two
    /// panels show the same state.
    /// </summary>
    public Slider m1Slider, vrm1Slider, m2Slider, vrm2Slider, v1Slider, vrv1Slider, v2Slider, vrv2Slider;
    public Text m1Text, vrm1Text, m2Text, vrm2Text, v1Text, vrv1Text, v2Text, vrv2Text, startText, vrstartText;
    public Transform kaiguan;
    public Transform left, right, panelBody, leftJiGuang, rightJiGuang, leftZhiLiang, rightZhiLiang, leftZhiLiangDir, rightZhiLiangDir, leftTiePian, rightTiePian;
    public Transform leftTiePian1, leftTiePian2, leftTiePian3, leftTiePian4, rightTiePian1, rightTiePian2, rightTiePian3, rightTiePian4;
    public Transform leftMoveText, leftAddText, rightMoveText, rightAddText;
    public Transform leftDown, rightDown, leftUp, rightUp;
    public TCControler leftTc, rightTc;
    public Rigidbody leftRigid, rightRigid;
    public BoxCollider leftBoxCollider, rightBoxCollider;
    public TextMesh leftText1, leftText2, leftMNum, rightText1, rightText2, rightMNum;
    public Material black, blackYellow, blackRed;
    public bool isStart, isKaiGuan, isPengZhuang;
    public bool leftJiLuleft, rightJiLuleft;//左右物块是否进入记录左状态

    //1D线段记录
    public bool leftNoRecordAfter, rightNoRecordAfter;//左右物块碰撞后是否记录渲染过
    public bool leftNoRecordBefore, rightNoRecordBefore;//左右物块碰撞前是否记录渲染过
    public bool isValueChange, isFirstCollision;
    public bool isRecordT11, isRecordT12, isRecordT21, isRecordT22;//判断物块1记录线条时刻1是否被记录
    public float v1Late, v2Late;

    public float h;//增加厚度
    public float leftTiePianNum, rightTiePianNum, colorRange, zheGuangPian;
    public float leftPengZhuangForwardPosX, leftPengZhuangBackPosX, rightPengZhuangForwardPosX, rightPengZhuangBackPosX;//碰撞后的极限位置
    public float leftRightPush;//左右方向最大停留距离

    [Header("GameObject_数字计时器")]
    public GameObject go_Num_JiShi;
    public Transform point1, point2, point3;
    /// <summary>
    /// Ten rows of seven flags, one row per digit as labelled in Start; it is assigned there just
    /// before SetNumber(0).
    /// </summary>
    public bool[,] record_Numbers;

    RaycastHit hit;
    public Transform guangDianMenLeftCp, guangDianMenRightCp;
    public Transform jiShiQiLeftCp, jiShiQiMidCp, jiShiQiRightCp;
    public Transform qiYuanCp;
    public Transform guangDianMenLeftFollow, guangDianMenRightFollow;
    public Transform jiShiQiLeftFollow, jiShiQiMidFollow, jiShiQiRightFollow;
    public Transform qiYuanFollow;
    public Transform yanShiQi, jiShiQi;

    public bool isSelectLookMove;
    public float moveSpeed;
    public Vector3 targetPosYSQ, targetPosJSQ;
    public Quaternion targetRot;

    public PhysicMaterial huanPhysicMaterial;
    public Text changeButtonText, vrchangeButtonText;

    /// <summary>
    /// The four times are zeroed in Start together with the matching isRecordT flags; vZeroOffset
    /// is set to 0.02 there.
    /// </summary>
    public float t11, t12, t21, t22, vZeroOffset;
    public Transform jiaoDaiLeft, jiaoDaiRight;
    public RectTransform biaoGe;
    public Text restart, vrrestart, sliderV1Text, vrsliderV1Text, sliderV1ZuoText, vrsliderV1ZuoText, sliderV1YouText, vrsliderV1YouText;
    public Text sliderV2Text, vrsliderV2Text, sliderV2ZuoText, vrsliderV2ZuoText, sliderV2YouText, vrsliderV2YouText;
    public Text biaoGeTitleText, biaoGePengZhuangQian, biaoGePengZhuangHou, biaoRecordTx, biaoClearTx;
    public TextMesh peiZhongKuaiLeft, peiZhongKuaiRight;
    public TextMesh guangDianMenLeft, guangDianMenRight, leftMoveDianJiText, rightMoveDianJiText, leftMoveTuoDongText, rightMoveTuoDongText;
    public TextMesh zheGuangPianText, leftTape, rightTape;

    public int buZhouNum;

    /// <summary>
    /// Every label is read by key from Lab3D.languagesDic, so each key used here must exist in that
    /// dictionary. Start calls this first, before the canvas lookups.
    /// </summary>
    public void ChangeLanguage()
    {
        sliderV1Text.text = Lab3D.languagesDic["sliderV1Text"];
        vrsliderV1Text.text = Lab3D.languagesDic["sliderV1Text"];
        sliderV1ZuoText.text = Lab3D.languagesDic["sliderV1ZuoText"];
        vrsliderV1ZuoText.text = Lab3D.languagesDic["sliderV1ZuoText"];
        sliderV1YouText.text = Lab3D.languagesDic["sliderV1YouText"];
        vrsliderV1YouText.text = Lab3D.languagesDic["sliderV1YouText"];
        sliderV2Text.text = Lab3D.languagesDic["sliderV2Text"];
        vrsliderV2Text.text = Lab3D.languagesDic["sliderV2Text"];
        sliderV2ZuoText.text = Lab3D.languagesDic["sliderV1ZuoText"];
        vrsliderV2ZuoText.text = Lab3D.languagesDic["sliderV1ZuoText"];
        sliderV2YouText.text = Lab3D.languagesDic["sliderV1YouText"];
        vrsliderV2YouText.text = Lab3D.languagesDic["sliderV1YouText"];
        biaoGeTitleText.text = Lab3D.languagesDic["biaoGeTitleText"];
        biaoGePengZhuangQian.text = Lab3D.languagesDic["biaoGePengZhuangQian"];
        biaoGePengZhuangHou.text = Lab3D.languagesDic["biaoGePengZhuangHou"];
        biaoRecordTx.text = Lab3D.languagesDic["biaoRecordTx"];
        biaoClearTx.text = Lab3D.languagesDic["biaoClearTx"];
        changeButtonText.text = Lab3D.languagesDic["changeButtonText"];
        vrchangeButtonText.text = Lab3D.languagesDic["changeButtonText"];
        restart.text = Lab3D.languagesDic["restart"];
        vrrestart.text = Lab3D.languagesDic["restart"];
        peiZhongKuaiLeft.text = Lab3D.languagesDic["peiZhongKuai"];
        peiZhongKuaiRight.text = Lab3D.languagesDic["peiZhongKuai"];
        guangDianMenLeft.text = Lab3D.languagesDic["guangDianMen"];
        guangDianMenRight.text = Lab3D.languagesDic["guangDianMen"];
        startText.text = Lab3D.languagesDic["startText"];
        vrstartText.text = Lab3D.languagesDic["startText"];
    }

    private void Awake()
    {
    }

    void Start()
    {
        ChangeLanguage();
        // instance is assigned here in Start, not in Awake.
        instance = this;
        // Both block colliders start disabled.
        leftBoxCollider.enabled = false;
        rightBoxCollider.enabled = false;

        canvas = GameObject.Find("Canvas").transform;
        againButton = canvas.Find("BackButton").GetComponent<Button>();
        vrcanvas = GameObject.Find("VRCanvas").transform;
        vragainButton = vrcanvas.Find("BackButton").GetComponent<Button>();
        canvasTB = GameObject.Find("CanvasTB").transform;

        v1Slider.onValueChanged.AddListener(V1SliderChange);
        vrv1Slider.onValueChanged.AddListener(VRV1SliderChange);
        m1Slider.onValueChanged.AddListener(M1SliderChange);
        vrm1Slider.onValueChanged.AddListener(VRM1SliderChange);
        v2Slider.onValueChanged.AddListener(V2SliderChange);
        vrv2Slider.onValueChanged.AddListener(VRV2SliderChange);
        m2Slider.onValueChanged.AddListener(M2SliderChange);
        vrm2Slider.onValueChanged.AddListener(VRM2SliderChange);
        againButton.onClick.AddListener(RestartScene);
        vragainButton.onClick.AddListener(RestartScene);

        // A bounciness of 1 returns the full normal speed on contact, keeping collisions between
        // the blocks elastic.
        huanPhysicMaterial.bounciness = 1;
        Physics.defaultContactOffset = 0.01f;//碰撞舒适距离默认0.01
        // A very low bounce threshold lets even slow approaches bounce instead of sticking.
        Physics.bounceThreshold = 0.0001f;
        Physics.defaultSolverIterations = 3;//Res:6
        // A low sleep threshold keeps slow-moving blocks from being put to sleep early.
        Physics.sleepThreshold = 0.005f;


        t21 = 0;
        t22 = 0;
        t11 = 0;
        t12 = 0;
        vZeroOffset = 0.02f;
        h = 0.2f;

        isStart = false;
        isKaiGuan = true;
        isPengZhuang = false;
        v1Late = 0;
        v2Late = 0;
        leftJiLuleft = false;
        rightJiLuleft = false;
        leftNoRecordAfter = true;
        rightNoRecordAfter = true;
        leftNoRecordBefore = true;
        rightNoRecordBefore = true;
        isValueChange = false;
        isFirstCollision = true;

        isRecordT11 = false;
        isRecordT12 = false;
        isRecordT21 = false;
        isRecordT22 = false;
        // 0.001 s gives 1000 physics steps per second, so fast blocks and the gate timings are
        // sampled finely; this is global and affects every FixedUpdate in the scene.
        Time.fixedDeltaTime = 0.001f;

        // Written as a literal each Start, so the table is in place before SetNumber(0) runs.
        record_Numbers = new bool[,] {
            { true,true,true,false,true,true,true},//0
            { false,false,true,false,false,true,false},//1
            { true,false,true,true,true,false,true},//2
            { true,false,true,true,false,true,true},//3
            { false,true,true,true,false,true,false},//4
            { true,true,false,true,false,true,true},//5
            { true,true,false,true,true,true,true},//6
            { true,false,true,false,false,true,false},//7
            { true,true,true,true,true,true,true},    //8
            { true,true,true,true,false,true,true}    //9
            };
        SetNumber(0);

        Lab3D.currentSceneName = "phy_gao_100";
        Lab3D.currentSceneNotesName = "phy_gao_100notes";
        Lab3D.currentSceneTitleName = "phy_gao_100title";
        Lab3D.titleNamePY = "aa10shehuoqi";
        // ChangeViewPos looks along initLookAtPosition1 minus this point: (0,0.45,0) −
        // (0,0.82,−1.43) = (0,−0.37,1.43), so the camera faces forward and slightly down.
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.82f, -1.43f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.45f, 0);
        // Targets start at the current positions of the two devices, with an identity target
        // rotation.
        targetPosYSQ = yanShiQi.position;
        targetPosJSQ = jiShiQi.position;
        targetRot = Quaternion.identity;//物块初始朝向也是正方向
        // Called last, once the listeners, physics settings and flags above are in place.
        BuZhouYi();

    }

    /// <summary>
    /// 移动观察位置和查看位置
    /// </summary>
    /// <returns></returns>
    IEnumerator ChangeViewPos()
    {
        // t counts elapsed time. The loop stops once t reaches 0.15, and the exact pose is set
        // after the loop.
        float t = 0;
        while (t < 0.15f)
        {
            // Each pass lerps from the camera's current position, not a fixed start, so it closes
            // a fraction of the remaining gap. At t = 0.1 the factor is 0.125. Because t stays
            // below 0.15, the factor never passes about 0.19, which is why the final snap is
            // needed.
            cameraMain.position = Vector3.Lerp(cameraMain.position, cameraMain.GetComponent<HandheldCameraController>().targetPos, t * 1.25f);
            cameraMain.GetComponent<HandheldCameraController>().mainCameraPositon.position = Vector3.Lerp(cameraMain.position, 
                cameraMain.GetComponent<HandheldCameraController>().targetPos, t * 1.25f);
            // Unlike the position, the rotation lerps from the fixed previousRot toward the Lab3D
            // view direction.
            cameraMain.rotation = Quaternion.Lerp(cameraMain.GetComponent<HandheldCameraController>().previousRot,
                Quaternion.LookRotation(Lab3D.labScene.initLookAtPosition1 - Lab3D.labScene.initCameraPosition1), t * 1.25f);
            t += Time.deltaTime;
            // Steps are taken after fixed updates, so with the 0.001 s timestep set in Start the
            // easing advances in very small increments.
            yield return new WaitForFixedUpdate();
        }
        // Snaps the camera and mainCameraPositon exactly onto the target, since the partial lerps
        // above never arrive.
        cameraMain.position = cameraMain.GetComponent<HandheldCameraController>().targetPos;
        cameraMain.GetComponent<HandheldCameraController>().mainCameraPositon.position = cameraMain.position;
        cameraMain.rotation = Quaternion.LookRotation(Lab3D.labScene.initLookAtPosition1 - Lab3D.labScene.initCameraPosition1);
    }

    void M1SliderChange(float f)
    {
        // Mass is locked once the experiment has started: the slider is reset to the VR twin's
        // value, which still holds the last accepted mass, and TiShiStop is called.
        if (isStart)
        {
            m1Slider.value = vrm1Slider.value;
            TiShiStop();
            return;
        }
        // F1 rounds for display, so 2.46 shows as "m1 = 2.5kg", while leftMNum below shows the raw
        // float, 2.46.
        m1Text.text = string.Format("m<size=10>1</size> = {0:F1}kg", f);
        leftMNum.text = string.Format("{0}", f);
        // i runs from 1 to 4 under panelBody's fourth child. Odd children 1 and 3 get m1, and even
        // children 2 and 4 get m2, each with one decimal.
        for (int i = 1; i < 5; i++)
        {
            if (i % 2 == 1)
                panelBody.GetChild(3).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text = m1Slider.value.ToString("F1");
            else
                panelBody.GetChild(3).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text = m2Slider.value.ToString("F1");
        }
        // The physics mass is taken straight from the slider value.
        leftRigid.mass = f;
        // The VR twin is updated last. Unity sliders skip onValueChanged when the value is
        // unchanged, so a handler on the VR slider that writes back the same value does not loop.
        vrm1Slider.value = f;
    }

}
