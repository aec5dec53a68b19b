/*
 * Drives an interactive lab scene in which a magnet, a dish, a metal ring, a central rod, a
 * battery and a knife switch are assembled, so that the part under the rotation transform spins
 * once the circuit is closed. Start caches poses, wires the reset buttons and the two mirrored
 * switch sliders, and shows the first step prompt. Update then runs every frame to keep the switch
 * blade and slider in step, check drops of layer-8 parts against the assembly order, stack placed
 * parts on the magnet, show current arrows, spin or coast the rotor, and advance the step prompts.
 * The button handlers flip the current or magnetic direction through shared flags that Update
 * reads on the next frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public partial class phy_gao_043 : MonoBehaviour
{
    /// <summary>
    /// Singleton reference, assigned only in Start, so any script reading it before this
    /// component's Start runs sees null.
    /// </summary>
    public static phy_gao_043 instance;

    private Button againButton;
    private Button vragainButton;
    private Transform canvas;
    private Transform vrcanvas;
    private Transform cameraMain;

    /// <summary>
    /// The children of inToOut and outToIn each carry a SplinePathMeshBuilder that the two refresh
    /// coroutines rebuild.
    /// </summary>
    public Transform inToOut;
    public Transform outToIn;
    public Transform kaiguan;
    public Transform ciTie;
    public Transform rotation;
    public Transform peiYangMing;
    public Transform yuanHuan;
    public Transform middleZhuZi;
    public Transform rightCp002;
    public Transform rightCp003;
    public Transform leftCp002;
    public Transform leftCp003;
    public Transform jiaZiLeft;
    public Transform jiaZiRight;
    public Transform dianChi;
    public Transform jiaZiLeftLine;
    public Transform jiaZiRightLine;
    public Transform Line;

    /// <summary>
    /// Drag handle for the switch: while it is on layer 8 the blade turns to face its first child,
    /// otherwise it is parked at the blade tip.
    /// </summary>
    public Transform dir;
    public Transform showTra;
    public Transform showCiChangTra;
    public Transform showDianLiuTra;

    public Transform banHu;

    public Text showText;
    public Text vrshowText;
    public Slider startSlider;
    public Slider vrstartSlider;
    public Material green;
    public Material red;

    /// <summary>
    /// Current spin in degrees per second; it grows by dragSpeed each frame while driven and
    /// shrinks by the same amount while coasting.
    /// </summary>
    public float rotationSpeed;
    public float dragSpeed;
    public float maxSpeed;
    /// <summary>
    /// Distance along the blade's forward axis at which dir is kept; Start sets it to 0.08.
    /// </summary>
    public float kaiguanOffset;

    //电流方向是否从外到内
    public bool isDianDirOutToIn;
    /// <summary>
    /// Spin direction depends only on whether this equals isDianDirOutToIn, so toggling either flag
    /// reverses the rotor.
    /// </summary>
    public bool isCiDirUpToDown;
    /// <summary>
    /// The ring and rod are locked to the magnet only while this is true.
    /// </summary>
    public bool peiYangMingOn;
    //是否放进圆环中
    public bool yuanHuanOn;
    public bool middleOn;
    //是否开始演示
    public bool isShow;
    public TCControler middleOnTc;

    /// <summary>
    /// Index of the step prompt last shown, 1 to 4; each step method sets its own index, so Update
    /// posts each prompt once.
    /// </summary>
    public int buZhouNum;
    public bool isSelectLookMove;
    public float moveSpeed;

    public Quaternion targetRotCiTie;
    /// <summary>
    /// leftCp004003Offset is the local offset from leftCp002 to leftCp003, captured in Start and
    /// reused to drag leftCp002 along whenever leftCp003 snaps to the left clip.
    /// </summary>
    public Vector3 targetPosCiTie, leftCp002ResetPos, leftCp004003Offset;

    public Text restartText;
    public Text vrrestartText;
    public Text changeBBtnTx;
    public Text vrchangeBBtnTx;
    public Text changeIBtnTx;
    public Text vrchangeIBtnTx;

    public TextMesh boLiMinTx;
    public TextMesh huanTx;
    public TextMesh zhuTx;

    /// <summary>
    /// Fills both the screen and VR copy of every label from Lab3D.languagesDic; Start calls it
    /// first, so labels are set before any other setup.
    /// </summary>
    public void ChangeLanguage()
    {
        showText.text = Lab3D.languagesDic["演示"];
        vrrestartText.text = Lab3D.languagesDic["复位"];
        vrshowText.text = Lab3D.languagesDic["演示"];
        changeIBtnTx.text = Lab3D.languagesDic["电流方向"];
        vrchangeBBtnTx.text = Lab3D.languagesDic["磁场方向"];
        changeBBtnTx.text = Lab3D.languagesDic["磁场方向"];
        vrchangeIBtnTx.text = Lab3D.languagesDic["电流方向"];
        restartText.text = Lab3D.languagesDic["复位"];
    }

    void Start()
    {
        ChangeLanguage();

        // Magnet pose is cached before OnClickChangeBButton can flip it.
        targetPosCiTie = ciTie.position;
        targetRotCiTie = ciTie.rotation;
        instance = this;
        canvas = GameObject.Find("Canvas").transform;
        vrcanvas = GameObject.Find("VRRightViewCanvas").transform;
        againButton = canvas.Find("FuWei").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("FuWei").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);
        // Initial camera position and look-at point for the lab camera, in world units.
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.56f, -1);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.4f, 0);
        Lab3D.currentSceneName = "phy_gao_043";
        Lab3D.currentSceneTitleName = "实验演示";
        Lab3D.currentSceneNotesName = "3C7Hw91hEV7dk_C52apKdDVVSevcNx4dmzOzds-Xaj0";
        Lab3D.titleNamePY = "小   科学家121——先是5米";
        // Both sliders stand for the switch state, 1 closed and 0 open, and each listener mirrors
        // its value onto the other.
        startSlider.onValueChanged.AddListener(StartSliderChange);
        vrstartSlider.onValueChanged.AddListener(VRStartSliderChange);
        isDianDirOutToIn = false;
        isCiDirUpToDown = false;
        peiYangMingOn = false;
        yuanHuanOn = false;
        middleOn = false;
        // Recorded before any snapping, so leftCp002 keeps its original spacing from leftCp003.
        leftCp002ResetPos = leftCp002.position;
        leftCp004003Offset = leftCp003.localPosition - leftCp002.localPosition;
        kaiguanOffset = 0.08f;
        rotationSpeed = 0;
        maxSpeed = 10;
        dragSpeed = 0.05f;
        // Flags are cleared and step 1 is shown; Update moves to step 2 once the dish is on.
        buZhouNum = 0;
        BuZhouYi();
    }

    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }

    /// <summary>
    /// Any nonzero VR value sets the main slider to 1 and zero sets it to 0, so the main slider
    /// holds exactly 0 or 1, which Update compares against.
    /// </summary>
    private void VRStartSliderChange(float f)
    {
        if (vrstartSlider.value == 0)
        {
            startSlider.value = 0;
            return;
        }
        startSlider.value = 1;
    }

    private void StartSliderChange(float f)
    {
        if (startSlider.value != 0)
        {
            vrstartSlider.value = 1;
            return;
        }
        else
        {
            vrstartSlider.value = 0;
            return;
        }
    }

    /// <summary>
    /// 重新启动场景
    /// </summary>
    private void RestartScene()
    {
        SceneManager.LoadScene("phy_gao_043");
    }

    private void Update()
    {
        // The VR canvas accepts world-space raycasts only while CameraMain_S.IsChange is set.
        if (CameraMain_S.IsChange)
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }

        // Closed switch means a blade x angle of 0.
        if (startSlider.value == 1)
        {
            if (kaiguan.localEulerAngles.x != 0)
            {
                kaiguan.localEulerAngles = new Vector3(0, kaiguan.localEulerAngles.y, kaiguan.localEulerAngles.z);
            }
        }
        else if (startSlider.value == 0)
        {
            // Open switch: an x angle below 330 snaps to 300, e.g. a blade released at 320 drops
            // to 300, while one at 340 snaps shut to 0 and closes the circuit once mouseState is
            // UpYes.
            if (kaiguan.localEulerAngles.x < 330)
            {
                kaiguan.localEulerAngles = new Vector3(300, kaiguan.localEulerAngles.y, kaiguan.localEulerAngles.z);
            }
            else if (Lab3D.mouseState == MouseState.UpYes)
            {
                kaiguan.localEulerAngles = new Vector3(0, kaiguan.localEulerAngles.y, kaiguan.localEulerAngles.z);
                startSlider.value = 1;
            }
        }

        // While dir is on layer 8 and mouseState is UpNo, the blade aims at dir's first child and
        // dir is pulled back to the tip. The blade counts as closed above 350 or below 5 degrees,
        // so 352 closes the circuit and 20 opens it.
        if (dir.gameObject.layer == 8 && Lab3D.mouseState == MouseState.UpNo)
        {
            kaiguan.LookAt(dir.GetChild(0).position, Vector3.back);
            dir.position = kaiguan.position + kaiguan.forward * kaiguanOffset;
            if (kaiguan.localEulerAngles.x > 350 || kaiguan.localEulerAngles.x < 5)
            {
                startSlider.value = 1;
            }
            else
            {
                startSlider.value = 0;
            }
        }
        else
        {
            // Otherwise dir leaves layer 8 and is reset to the tip, facing the blade, so the next
            // grab starts from the switch.
            dir.gameObject.layer = 0;
            dir.position = kaiguan.position + kaiguan.forward * kaiguanOffset;
            dir.LookAt(kaiguan.position, Vector3.back);
        }

        // A part on layer 8 while mouseState is UpNo is checked against the order dish, ring, rod;
        // a rejected move shows a prompt, takes the part off layer 8 and clears ShowLine.UseObj.
        if (Lab3D.mouseState == MouseState.UpNo)
        {
            if (yuanHuan.gameObject.layer == 8)
            {
                // The right lead follows its clip while the ring is moved.
                rightCp003.position = jiaZiRight.position;
            }
            else if (middleZhuZi.gameObject.layer == 8)
            {
                // The left lead follows its clip; leftCp002 keeps the Start offset from leftCp003,
                // but its local z is pinned to -0.07.
                leftCp003.position = jiaZiLeft.position;
                leftCp002.localPosition = leftCp003.localPosition - leftCp004003Offset;
                leftCp002.localPosition = new Vector3(leftCp002.localPosition.x, leftCp002.localPosition.y, -0.07f);
            }

            // The dish cannot be lifted while the ring or rod sits on it, and the rod prompt takes
            // precedence; otherwise the dish is marked as off.
            if (peiYangMing.gameObject.layer == 8)
            {
                if (yuanHuanOn || middleOn)
                {
                    if (middleOn)
                    {
                        QuChuYuanZhuTiShi();
                    }
                    else
                    {
                        QuChuYuanHuanTiShi();
                    }
                    peiYangMing.gameObject.layer = 0;
                    ShowLine.UseObj = null;
                }
                else
                {
                    peiYangMingOn = false;
                }
            }

            // Without the dish the ring is rejected, and with the rod in place it cannot be
            // lifted. Otherwise it is marked off, and if it is dropped low near the stand (y below
            // 0.11, x below 0.06) it is raised to y 0.15 and released.
            if (yuanHuan.gameObject.layer == 8)
            {
                if (peiYangMingOn)
                {
                    if (middleOn)
                    {
                        QuChuYuanZhuTiShi();
                        yuanHuan.gameObject.layer = 0;
                        ShowLine.UseObj = null;
                    }
                    else
                    {
                        yuanHuanOn = false;
                        if (yuanHuan.position.y < 0.11f && yuanHuan.position.x < 0.06f)
                        {
                            yuanHuan.position = new Vector3(yuanHuan.position.x, 0.15f, yuanHuan.position.z);
                            yuanHuan.gameObject.layer = 0;
                            ShowLine.UseObj = null;
                            rightCp003.position = jiaZiRight.position;
                        }
                    }
                }
                else
                {
                    AnZhuangPeiYangMingTiShi();
                    yuanHuan.gameObject.layer = 0;
                    ShowLine.UseObj = null;
                }
            }

            // The rod needs both the dish and the ring. Dropped at or below y 0.106 with x below
            // 0.06, it is lifted to 0.167 and released, and the left lead is reattached.
            if (middleZhuZi.gameObject.layer == 8)
            {
                if (peiYangMingOn)
                {
                    if (yuanHuanOn)
                    {
                        middleOn = false;
                        if (middleZhuZi.position.y <= 0.106f && middleZhuZi.position.x < 0.06f)
                        {
                            middleZhuZi.position = new Vector3(middleZhuZi.position.x, 0.167f, middleZhuZi.position.z);
                            middleZhuZi.gameObject.layer = 0;
                            ShowLine.UseObj = null;
                            leftCp003.position = jiaZiLeft.position;
                            leftCp002.localPosition = leftCp003.localPosition - leftCp004003Offset;
                            leftCp002.localPosition = new Vector3(leftCp002.localPosition.x, leftCp002.localPosition.y, -0.07f);
                        }
                    }
                    else
                    {
                        AnZhuangYuanHuanTiShi();
                        middleZhuZi.gameObject.layer = 0;
                        ShowLine.UseObj = null;
                    }
                }
                else
                {
                    AnZhuangPeiYangMingTiShi();
                    middleZhuZi.gameObject.layer = 0;
                    ShowLine.UseObj = null;
                }
            }
        }

        // Placed parts are restacked on the magnet every frame at fixed heights above it (dish
        // 0.03, ring 0.0375, rod 0.075), so moving or flipping the magnet carries them along.
        if (peiYangMingOn)
        {
            peiYangMing.position = ciTie.position + Vector3.up * 0.03f;
            if (yuanHuanOn)
            {
                yuanHuan.position = ciTie.position + Vector3.up * 0.0375f;
                rightCp003.position = jiaZiRight.position;
            }
            if (middleOn)
            {
                middleZhuZi.position = ciTie.position + Vector3.up * 0.075f;
                // The left clip's parent is held at zero rotation while the rod is in.
                jiaZiLeft.parent.localEulerAngles = new Vector3(0, 0, 0);
                leftCp003.position = jiaZiLeft.position;
                leftCp002.localPosition = leftCp003.localPosition - leftCp004003Offset;
                leftCp002.localPosition = new Vector3(leftCp002.localPosition.x, leftCp002.localPosition.y, -0.07f);
            }
        }

        // Current arrows and banHu show only with the rod in and the switch closed. Each arrow's x
        // angle is kept on one side of 180 by adding 180, e.g. out-to-in turns 270 into 450, which
        // Unity reads back as 90.
        if (middleOn && startSlider.value == 1)
        {
            showDianLiuTra.gameObject.SetActive(true);
            banHu.gameObject.SetActive(true);
            if (isDianDirOutToIn)
            {
                if (showDianLiuTra.GetChild(0).GetChild(0).localEulerAngles.x > 180)
                {
                    for (int i = 0; i < showDianLiuTra.GetChild(0).childCount; i++)
                    {
                        showDianLiuTra.GetChild(0).GetChild(i).localEulerAngles = new Vector3(showDianLiuTra.GetChild(0).GetChild(i).localEulerAngles.x + 180, showDianLiuTra.GetChild(0).GetChild(i).localEulerAngles.y, showDianLiuTra.GetChild(0).GetChild(i).localEulerAngles.z);
                    }
                }
            }
            else
            {
                if (showDianLiuTra.GetChild(0).GetChild(0).localEulerAngles.x < 180)
                {
                    for (int i = 0; i < showDianLiuTra.GetChild(0).childCount; i++)
                    {
                        showDianLiuTra.GetChild(0).GetChild(i).localEulerAngles = new Vector3(showDianLiuTra.GetChild(0).GetChild(i).localEulerAngles.x + 180, showDianLiuTra.GetChild(0).GetChild(i).localEulerAngles.y, showDianLiuTra.GetChild(0).GetChild(i).localEulerAngles.z);
                    }
                }
            }
        }
        else
        {
            showDianLiuTra.gameObject.SetActive(false);
            banHu.gameObject.SetActive(false);
        }

        // Driven spin needs all three parts on and the switch closed. Speed rises by 0.05 per
        // frame while below 10, so from rest it takes about 200 frames to reach 10 degrees per
        // second. Equal flags turn the rotor toward positive y with banHu at 90; unequal flags
        // turn it negative with banHu at 270.
        if (startSlider.value == 1 && middleOn && peiYangMingOn && yuanHuanOn)
        {
            if (rotationSpeed < 10f)
            {
                rotationSpeed += dragSpeed;
            }
            if (isCiDirUpToDown == isDianDirOutToIn)
            {
                rotation.localEulerAngles = new Vector3(rotation.localEulerAngles.x, rotation.localEulerAngles.y + rotationSpeed * Time.deltaTime, rotation.localEulerAngles.z);
                banHu.localEulerAngles = new Vector3(90, 90, -90);
            }
            else
            {
                rotation.localEulerAngles = new Vector3(rotation.localEulerAngles.x, rotation.localEulerAngles.y - rotationSpeed * Time.deltaTime, rotation.localEulerAngles.z);
                banHu.localEulerAngles = new Vector3(270, 90, -90);
            }
        }
        else if (peiYangMingOn && yuanHuanOn && ((!middleOn && startSlider.value == 1) || (middleOn && startSlider.value == 0)))
        {
            if (rotationSpeed > 0)
            {
                if (isCiDirUpToDown == isDianDirOutToIn)
                {
                    rotation.localEulerAngles = new Vector3(rotation.localEulerAngles.x, rotation.localEulerAngles.y + rotationSpeed * Time.deltaTime, rotation.localEulerAngles.z);
                }
                else
                {
                    rotation.localEulerAngles = new Vector3(rotation.localEulerAngles.x, rotation.localEulerAngles.y - rotationSpeed * Time.deltaTime, rotation.localEulerAngles.z);
                }
                rotationSpeed -= dragSpeed;
            }
        }

        // Each prompt waits for its condition: dish on for step 2, ring and rod on for step 3,
        // switch closed for step 4.
        if (buZhouNum == 1 && peiYangMingOn)
        {
            BuZhouEr();
        }
        else if (buZhouNum == 2 && yuanHuanOn && middleOn)
        {
            BuZhouSan();
        }
        else if (buZhouNum == 3 && startSlider.value == 1)
        {
            BuZhouSi();
        }
    }

    /// <summary>
    /// With the switch open the current flips at once: the battery turns 180 degrees about y and
    /// the lead colours swap between green and red.
    /// </summary>
    public void OnClickChangeAButton()
    {
        if (startSlider.value == 0)
        {
            isDianDirOutToIn = !isDianDirOutToIn;
            if (isDianDirOutToIn)
            {
                dianChi.localEulerAngles = new Vector3(-90, 180, 0);
                Line.GetComponent<MeshRenderer>().material = green;
                jiaZiLeftLine.GetComponent<MeshRenderer>().material = green;
                jiaZiRightLine.GetComponent<MeshRenderer>().material = red;
            }
            else
            {
                dianChi.localEulerAngles = new Vector3(-90, 0, 0);
                Line.GetComponent<MeshRenderer>().material = red;
                jiaZiLeftLine.GetComponent<MeshRenderer>().material = red;
                jiaZiRightLine.GetComponent<MeshRenderer>().material = green;
            }
        }
        else if (startSlider.value == 1)
        {
            // With the switch closed, the switch is opened, the current reversed and the switch closed again.
            StartCoroutine("ChangeDianLiu");
        }
    }

    /// <summary>
    /// Waits 0.05 seconds, then rebuilds each outToIn child's spline mesh; every child must carry a
    /// SplinePathMeshBuilder.
    /// </summary>
    IEnumerator OutToInRefresh()
    {
        yield return new WaitForSeconds(0.05f);
        for (int i = 0; i < outToIn.childCount; i++)
        {
            outToIn.GetChild(i).GetComponent<SplinePathMeshBuilder>().Refresh();
        }
    }

    /// <summary>
    /// Same as OutToInRefresh, for the children of inToOut.
    /// </summary>
    IEnumerator InToOutRefresh()
    {
        yield return new WaitForSeconds(0.05f);
        for (int i = 0; i < inToOut.childCount; i++)
        {
            inToOut.GetChild(i).GetComponent<SplinePathMeshBuilder>().Refresh();
        }
    }

    /// <summary>
    /// Works whatever the switch state. The 180-degree x flip is applied to each field arrow and to
    /// the magnet, and the dish, ring and rod follow through Update's stacking.
    /// </summary>
    public void OnClickChangeBButton()
    {
        isCiDirUpToDown = !isCiDirUpToDown;

        for (int i = 0; i < showCiChangTra.GetChild(0).childCount; i++)
        {
            showCiChangTra.GetChild(0).GetChild(i).localEulerAngles += new Vector3(180, 0, 0);
        }
        ciTie.localEulerAngles = new Vector3(ciTie.localEulerAngles.x + 180, ciTie.localEulerAngles.y, ciTie.localEulerAngles.z);
    }

    /// <summary>
    /// The label names the action of the next click: Pause while showing, Demo while hidden.
    /// </summary>
    public void OnClickShowButton()
    {
        if (isShow)
        {
            showText.text = Lab3D.languagesDic["演示"];
            vrshowText.text = Lab3D.languagesDic["演示"];
        }
        else
        {
            showText.text = Lab3D.languagesDic["暂停"];
            vrshowText.text = Lab3D.languagesDic["暂停"];
        }

        isShow = !isShow;
        showTra.gameObject.SetActive(isShow);
    }

    /// <summary>
    /// Each step method posts a title and a text through TiShiCtrl.BuZhouMess and then sets
    /// buZhouNum to its own index.
    /// </summary>
    public void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["步骤1："], Lab3D.languagesDic["检测光电效应中的\n不同物体的光强。"]);
        buZhouNum = 1;
    }

    public void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["步骤2："], Lab3D.languagesDic["改变光电减速器的材料\n使用光线照射观察验电器\n指针指向变化。"]);
        buZhouNum = 2;
    }

    public void BuZhouSan()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["步骤3："], Lab3D.languagesDic["改变所照射的光强，观\n察验电器的变化，当验电\n器不再产生变化时记录数据"]);
        buZhouNum = 3;
    }

    public void BuZhouSi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["步骤4："], Lab3D.languagesDic["步骤4,将磁铁上下运动，相当于导体静止，当导体切割磁感线时。观察验电器指针。"]);
        buZhouNum = 4;
    }

    /// <summary>
    /// 电池未正确放置的提示
    /// </summary>
    public void CloseDianYuanTiShi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["电池未正确放置，请将正负极连接到正确端口。"], 3f);
    }

    /// <summary>
    /// 安装培养明的提示
    /// </summary>
    public void AnZhuangPeiYangMingTiShi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["培养皿未正确放置，请重新安装。"], 5f);
    }

    /// <summary>
    /// 安装圆环的提示
    /// </summary>
    public void AnZhuangYuanHuanTiShi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["金属圈未正确放置，请重新安装。"], 5f);
    }

    /// <summary>
    /// 取出圆环的提示
    /// </summary>
    public void QuChuYuanHuanTiShi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["请先取出金属圈"], 5f);
    }

    /// <summary>
    /// 取出圆柱的提示
    /// </summary>
    public void QuChuYuanZhuTiShi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["请先取出磁性棒"], 5f);
    }

    /// <summary>
    /// Setting the slider to 0 also zeroes the VR slider through StartSliderChange. The half-second
    /// pauses give Update frames with the switch open, so the rotor coasts before the reversed
    /// current drives it again.
    /// </summary>
    IEnumerator ChangeDianLiu()
    {
        startSlider.value = 0;
        yield return new WaitForSeconds(0.5f);
        isDianDirOutToIn = !isDianDirOutToIn;

        // Battery pose and lead materials match the open-switch branch of OnClickChangeAButton.
        if (isDianDirOutToIn)
        {
            dianChi.localEulerAngles = new Vector3(-90, 180, 0);
            Line.GetComponent<MeshRenderer>().material = green;
            jiaZiLeftLine.GetComponent<MeshRenderer>().material = green;
            jiaZiRightLine.GetComponent<MeshRenderer>().material = red;
        }
        else
        {
            dianChi.localEulerAngles = new Vector3(-90, 0, 0);
            Line.GetComponent<MeshRenderer>().material = red;
            jiaZiLeftLine.GetComponent<MeshRenderer>().material = red;
            jiaZiRightLine.GetComponent<MeshRenderer>().material = green;
        }
        yield return new WaitForSeconds(0.5f);
        startSlider.value = 1;
    }

    public void OnApplicationQuit()
    {
    }
}
