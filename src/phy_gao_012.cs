/*
 * Sets up a physics demonstration scene in Unity. On Start it fills the UI labels from the shared
 * language table, registers scene names and camera defaults with Lab3D, and wires both the desktop
 * and VR restart buttons to RestartScene. It also records the current positions, scales and
 * rotations of scene objects into reset fields and initialises counters, masses and offsets. It
 * then hides several objects and calls BuZhouYi. State lives in public fields shared with the
 * other parts of this partial class and is reachable through the static instance. A coroutine
 * briefly turns the camera and then restores it.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using System.Collections;
using System;

public partial class phy_gao_012 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start rather than Awake, so it stays null until this component's Start has run;
    /// if several copies exist, the last one to start wins.
    /// </summary>
    public static phy_gao_012 instance;
    Button againButton;                                         //重新开始实验按钮
    Button vragainButton;                                       //vr重新开始实验按钮
    Transform canvas, vrcanvas;                                 //UI画布
    Transform cameraMain;                                       //相机
    public Transform car, lineH, lineV, hand, cp002, cp002Follow, cp003, cp003Follow, left, leftDir, roll, torus, lineTra, deskLine,
        blackLine, zhiDai, jiShiQiButton, gangChi, yanShiQi, chaZuo, dotTra, canvasTB, blackDot, jiShiQi, biao1, biao2, biao3, tu1, tu1Title, tu1ChangeButton, tu1FinishButton,
        tu1XDanWei,
        gouMa20, gouMa21, gouMa22, gouMa23, gouMa24, gouMa25, gouMa501, gouMa502, gouMa503, gouMa504, gouMa505, gouMa506,        //钩码
        biao1VRNoClickButtom, biao1VRNoClickTop, biao2VRNoClickButtom, biao2VRNoClickTop, biao3VRNoClickButtom,
        biao3VRNoClickTop, tuVRNoClickButtom, tuVRNoClickTop,
        startButton, startButtonDir, x12t, biao3ImageTra, biao2ImageTra, jiaAngel, jianAngel, guiDaoQingJiaoTra;
    public TextMesh carText;
    public Slider startSlider, vrstartSlider;                   //开始滑动条
    public Text changeSceneText, vrchangeSceneText;             //更换实验场景文本
    public Quaternion zhiDaiResetLocalRotation;
    /// <summary>
    /// The six offset50x vectors set in Start form a three-by-two grid: x is -0.024, -0.002 or
    /// 0.02, z is +0.017 or -0.017, and y is always 0.013.
    /// </summary>
    public Vector3 handResetPostion, handDestPostion, targetPos, carResetLocalPos, zhiDaiResetLocalPos, zhiDaiResetLocalScale, gangchiResetPos, gangchiResetLocalScale, yanShiQiResetPos, offset501, offset502, offset503, offset504, offset505, offset506;
    public Vector3 gouma20ResetPos, gouma21ResetPos, gouma22ResetPos, gouma23ResetPos, gouma24ResetPos, gouma25ResetPos, gouma501ResetPos, gouma502ResetPos, gouma503ResetPos, gouma504ResetPos, gouma505ResetPos, gouma506ResetPos;
    public Material lightMat;
    public Rigidbody carRigid;
    public bool isAandM;
    public bool isAandF;
    public bool isClickHand;            //是否点击手
    public bool isBalance;              //是否平衡
    public bool isChangeGouMa20Pos;     //是否改变钩码的高度
    public bool isJiShiQiStart;         //是否触发开始实验计时器
    public bool isChangeGangChiPos;
    public bool isShowLine;             //是否显示虚线
    public bool isShowWuCha;            //是否显示误差
    public bool canClickAngel;          //是否可以点击角度转动
    public bool startButtonCanUp;       //能够起来开始按钮
    public int redDotNum;               //红点的数量
    public int buZhouNum;               //步骤数量
    public int carGoumaNum;             //放置在车上砝码的数量
    public int ciShiGoumaNum;           //放置在磁石上砝码的数量
    public int carGoumaOldNum;          //放置在车上砝码的数量
    public int ciShiGoumaOldNum;        //放置在磁石上砝码的数量
    public int clearInt;
    public float gouMaToTalM;           //砝码总质量
    public float carTotalM;             //小车上总质量
    public float tuoPanM;               //托盘质量
    public float carM;
    public float gangChiOffsetX;
    public float gangChiOffsetY;
    public float gangChiOffsetZ;
    public float carSpeed;
    public float carMoveTime;
    public float lineTotalLength;
    public float offsetCarToHuan;       //小车摆到圆环中间的偏移量
    public float carASpeed;
    public float ciShiOffset;
    public float ciShi20Offset;
    public float gouMa20OffsetY;
    /// <summary>
    /// Start allocates this as a three-element array, so any index outside 0 to 2 will throw.
    /// </summary>
    public float[] redDotLocalPos;      //红点的位置
    public List<GameObject> ciShiList;

    public bool isSelectLookMove;           //是否框选移动
    public float moveSpeed;                 //场景移动速度
    public Quaternion resetRotation;        //重置角度
    public RectTransform biaoGe1, biaoGe2, biaoGe3, tuXiang; //表格位置

    public GameObject text2g;
    public Text restartText, vrrestartText, sliderText, vrsliderText, changeButtonText, vrchangeButtonText, releaseButtonText,
        vrreleaseButtonText, daDianButtonText, vrdaDianButtonText, biao1TitleText, biao1ButtonText, biao2Title, biao2DeleteButtonText,
        biao2ClearButtonText, biao2ChangeButtonText, biao3Title, biao3DeleteButtonText, biao3ClearButtonText, biao3ChangeButtonText,
        tuButtonText, biao2Left1Text, biao2Left2Text, biao2Left3Text, biao2Left4Text, biao3Left1Text, biao3Left2Text, biao3Left3Text, biao3Left4Text;
    public TextMesh guiDaoText;

    /// <summary>
    /// Each key is read from Lab3D.languagesDic and written to the desktop label and, where one
    /// exists, its VR twin, so both interfaces show the same wording; Start calls this before any
    /// other setup.
    /// </summary>
    public void ChangeLanguage()
    {
        restartText.text = Lab3D.languagesDic["重新实验"];
        vrrestartText.text = Lab3D.languagesDic["重新实验"];
        sliderText.text = Lab3D.languagesDic["滑动摩擦"];
        vrsliderText.text = Lab3D.languagesDic["滑动摩擦"];
        changeButtonText.text = Lab3D.languagesDic["更换实验"];
        vrchangeButtonText.text = Lab3D.languagesDic["更换实验"];
        releaseButtonText.text = Lab3D.languagesDic["开始释放"];
        vrreleaseButtonText.text = Lab3D.languagesDic["开始释放"];
        daDianButtonText.text = Lab3D.languagesDic["点击打点"];
        vrdaDianButtonText.text = Lab3D.languagesDic["点击打点"];
        biao1TitleText.text = Lab3D.languagesDic["数据整理"];
        biao1ButtonText.text = Lab3D.languagesDic["计算公式"];
        biao2Title.text = Lab3D.languagesDic["输入组数据"];
        biao2DeleteButtonText.text = Lab3D.languagesDic["删除数据"];
        biao2ClearButtonText.text = Lab3D.languagesDic["全部清零"];
        biao2ChangeButtonText.text = Lab3D.languagesDic["查看图像"];
        biao3Title.text = Lab3D.languagesDic["输入组数据"];
        biao3DeleteButtonText.text = Lab3D.languagesDic["删除数据"];
        biao3ClearButtonText.text = Lab3D.languagesDic["全部清零"];
        biao3ChangeButtonText.text = Lab3D.languagesDic["查看图像"];
        tuButtonText.text = Lab3D.languagesDic["重新画图"];
        biao3Left2Text.text = Lab3D.languagesDic["总质量"];
        biao3Left3Text.text = Lab3D.languagesDic["小车质量"];
        biao2Left1Text.text = Lab3D.languagesDic["砝码质量"];
        biao2Left2Text.text = Lab3D.languagesDic["所受合力"];
        biao2Left3Text.text = Lab3D.languagesDic["加速度"];
        biao2Left4Text.text = Lab3D.languagesDic["小车质量"];
        biao3Left1Text.text = Lab3D.languagesDic["砝码质量"];
        biao3Left4Text.text = Lab3D.languagesDic["所受合力"];
        tu1Title.GetComponent<Text>().text = Lab3D.languagesDic["牛二a-m图像"];
    }

    void Awake()
    {
    }
    void Start()
    {
        ChangeLanguage();
        // The static reference is set only after ChangeLanguage has finished, so code reached from
        // that call cannot rely on instance yet.
        instance = this;

        // Both canvases are found by exact name; if either GameObject is missing, Find returns
        // null and reading .transform throws.
        canvas = GameObject.Find("UI Root").transform;
        vrcanvas = GameObject.Find("UI Root(VR)").transform;
        againButton = canvas.Find("RestartButton").GetComponent<Button>();
        // The desktop and VR restart buttons share one handler, so both restart the scene the same
        // way.
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("RestartButton").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);

        // Camera start and look-at points are handed to the shared Lab3D scene object rather than
        // applied to a camera here.
        Lab3D.labScene.initCameraPosition1 = new Vector3(0.8f, 0.63f, -1.17f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0.8f, 0.45f, 0);
        Lab3D.currentSceneName = "phy_gao_012";
        Lab3D.currentSceneTitleName = "牛二演示实验";
        Lab3D.currentSceneNotesName = "含重物小车做匀加速运动";
        Lab3D.titleNamePY = "niuerdemo_python";
        handResetPostion = hand.transform.position;
        // The destination keeps the hand's reset y and z and changes only world x to 0.068, so the
        // hand moves along a straight line in x.
        handDestPostion = new Vector3(0.068f, handResetPostion.y, handResetPostion.z);
        isBalance = false;
        isClickHand = false;
        isChangeGouMa20Pos = false;
        isJiShiQiStart = false;
        isAandF = true;
        isAandM = true;
        isChangeGangChiPos = false;
        isShowLine = false;
        isShowWuCha = false;
        canClickAngel = true;
        startButtonCanUp = true;
        // Only the local x of the button is forced; y and z keep their scene values.
        jiShiQiButton.localPosition = new Vector3(-0.0825f, jiShiQiButton.localPosition.y, jiShiQiButton.localPosition.z);
        // Random.Range with integer arguments excludes the upper bound, so the factor is 0 to 9
        // and carM ranges from 0.20 to 0.29. For example, a roll of 3 gives 0.23, which carText
        // shows as 230 g after the multiplication by 1000.
        carM = 0.2f + 0.01f * UnityEngine.Random.Range(0, 10);
        carText.text = string.Format("小车上所放钩码总质量（含托盘）为{0}g", carM * 1000);
        lineTotalLength = 1.15f;
        offsetCarToHuan = 0.0563f;
        buZhouNum = 0;
        carSpeed = 0.1f;
        carMoveTime = 0;
        carASpeed = 0;
        carGoumaNum = 0;
        carGoumaOldNum = 0;
        ciShiGoumaNum = 0;
        ciShiGoumaOldNum = 0;
        redDotNum = 0;
        gouMaToTalM = 0;
        tuoPanM = 0.002f;
        carTotalM = 0;
        redDotLocalPos = new float[3];
        ciShiOffset = -0.001f;
        ciShi20Offset = 0.007f;
        gangChiOffsetX = 2.55575f;
        gangChiOffsetY = -0.049f;
        gangChiOffsetZ = -0.0014f;
        gouMa20OffsetY = -0.0118f;
        // The world position and scale of gangChi, and the local position and rotation of car and
        // zhiDai, are captured before BuZhouYi runs.
        gangchiResetLocalScale = gangChi.localScale;
        gangchiResetPos = gangChi.position;
        carResetLocalPos = car.localPosition;
        zhiDaiResetLocalPos = zhiDai.localPosition;
        zhiDaiResetLocalRotation = zhiDai.localRotation;
        lineTra.gameObject.SetActive(false);
        deskLine.gameObject.SetActive(true);
        biao1.gameObject.SetActive(true);
        biao3.gameObject.SetActive(false);
        gangChi.gameObject.SetActive(false);
        x12t.gameObject.SetActive(false);
        // BuZhouYi runs before the gouMa positions below are read, so those reset values record
        // the objects wherever they are after this call returns.
        BuZhouYi();
        offset501 = new Vector3(-0.024f, 0.013f, 0.017f);
        offset502 = new Vector3(-0.024f, 0.013f, -0.017f);
        offset503 = new Vector3(-0.002f, 0.013f, 0.017f);
        offset504 = new Vector3(-0.002f, 0.013f, -0.017f);
        offset505 = new Vector3(0.02f, 0.013f, 0.017f);
        offset506 = new Vector3(0.02f, 0.013f, -0.017f);
        // These are world positions (position, not localPosition), unlike the local values stored
        // for car and zhiDai.
        gouma20ResetPos = gouMa20.position;
        gouma21ResetPos = gouMa21.position;
        gouma22ResetPos = gouMa22.position;
        gouma23ResetPos = gouMa23.position;
        gouma24ResetPos = gouMa24.position;
        gouma25ResetPos = gouMa25.position;
        gouma501ResetPos = gouMa501.position;
        gouma502ResetPos = gouMa502.position;
        gouma503ResetPos = gouMa503.position;
        gouma504ResetPos = gouMa504.position;
        gouma505ResetPos = gouMa505.position;
        gouma506ResetPos = gouMa506.position;
        clearInt = -1;
        // The emission colour is a dim grey of 0.1 on each channel, set on the material asset
        // itself, so every renderer using lightMat is affected.
        lightMat.EnableKeyword("EMISSION_KEYWORD");
        lightMat.SetColor("_EmissionColor", new Color(0.1f, 0.1f, 0.1f));
    }
    /// <summary>
    /// Must be started with StartCoroutine; one run takes about 1.2 seconds and leaves the camera
    /// at the rotation it had when it began.
    /// </summary>
    IEnumerator ChangeViewPos()
    {
        #region 修改可视角度

        //角度转换
        Quaternion resetRotation = cameraMain.rotation;
        // The rotation is rebuilt from Euler angles with only the yaw raised by 3.5 degrees; pitch
        // and roll are kept.
        Quaternion rotation = Quaternion.Euler(resetRotation.eulerAngles.x, resetRotation.eulerAngles.y + 3.5f, resetRotation.eulerAngles.z);
        // Mouse rotation stays off for the whole sequence so user input cannot change the camera
        // between the turn and the restore.
        Lab3D.labScene.isMouseRotate = false;
        cameraMain.rotation = rotation;
        yield return new WaitForSeconds(0.8f);
        // The captured rotation is written back directly rather than undoing the 3.5 degrees, so
        // the camera returns exactly to its start.
        cameraMain.rotation = resetRotation;
        yield return new WaitForSeconds(0.4f);
        // Mouse control is given back only after a further 0.4 second pause following the restore.
        Lab3D.labScene.isMouseRotate = true;

        // The coroutine waits until the end of the current frame before it finishes.
        yield return new WaitForEndOfFrame();
        #endregion

    }

}
