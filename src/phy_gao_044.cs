/*
 * Runs a Unity physics lab in which a power supply, a lever switch, a knob and a draggable magnet
 * decide whether a line of electron markers appears and how far it bends. Each frame, Update reads
 * the paired PC and VR sliders and the drag state of objects. An object counts as being dragged
 * while its layer is 8 and Lab3D.mouseState is 1. From the magnet's position Update computes a
 * field value cichangB, and from the knob angle it computes a vertical offset moveY; whenever
 * refush is set, it moves the markers and rebuilds the spline mesh. Update also advances a
 * four-step hint sequence and returns the yanShiQi view to a stored pose. Start must run first,
 * because it records each marker's original position, which the bending step reads by the same
 * index as dianzis.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class phy_gao_044 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so it refers to the most recently started instance, including after a
    /// scene reload.
    /// </summary>
    public static phy_gao_044 instance;
    #region 界面
    private Button againButton;
    private Button vragainButton;
    private Transform canvas;
    private Transform vrcanvas;
    private Transform cameraMain;
    /// <summary>
    /// //电源开关
    /// </summary>
    public Slider dianyuanKaiguan01;
    public GameObject dianyuanKaiguan02;
    public Slider vrdianyuankaiguan;
    /// <summary>
    /// True only while both the PC and the VR power sliders read 1.
    /// </summary>
    public bool isDianyuan;
    public Slider slider;   //旋钮滑竿
    public Slider vrSlider; //旋钮VR上的滑竿
    public GameObject xuanxiuT;
    public GameObject xuanniu;
    public GameObject xuanniuPosition;
    public GameObject qudianbang;
    private float dianya = 0f;  //电压
    /// <summary>
    /// Knob angle in degrees, from 0 down to -180; both the slider path and the drag path write it.
    /// </summary>
    private float angleCurrent = 0f;    //角度
    #endregion
    #region 灯
    public Material lightMat;
    public GameObject lightH;
    #endregion

    #region 开关
    /// <summary>
    /// 拉杠
    /// </summary>
    public GameObject kaiguan01;
    public GameObject kaiguan02;
    public GameObject vrKaiguan;
    /// <summary>
    /// True while the lever is closed; the lever and the power together gate the electron line and
    /// the current object.
    /// </summary>
    public bool isKaiguan;
    public GameObject laganPosition;
    public GameObject laGan;
    public GameObject tuolaPosition;
    #endregion
    #region 磁铁
    public GameObject citie;
    public Transform citiePosition;
    /// <summary>
    /// Field strength derived from the magnet's position each frame, from 0 to 10.
    /// </summary>
    public float cichangB;
    public GameObject dianziLine;

    /// <summary>
    /// Vertical bend scale for the markers; moveX and moveZ are only reset.
    /// </summary>
    public float moveY;
    public float moveX;
    public float moveZ;
    #endregion

    #region 点子
    public GameObject dianliu;
    /// <summary>
    /// The markers along the electron path, in path order; dianzisX/Y/Z hold their starting
    /// coordinates at the same indices.
    /// </summary>
    public List<GameObject> dianzis;
    public List<float> dianzisY;
    public List<float> dianzisX;
    public List<float> dianzisZ;
    /// <summary>
    /// num counts markers past the y cutoff; numP is the index of the first marker the magnet
    /// influences.
    /// </summary>
    private int num = 0;
    private int numP = 0;
    #endregion


    #region 逻辑
    /// <summary>
    /// Set whenever the knob or magnet moves under a field; the marker rebuild clears it.
    /// </summary>
    public bool refush;  //一个开关刷新
    /// <summary>
    /// Stays true for 0.1 s after the circuit closes, and during that time the spline is rebuilt
    /// every frame.
    /// </summary>
    public bool refushFirst;  //第一个开关刷新
    /// <summary>
    /// Hint step from 0 to 3; it only moves forward within a scene load.
    /// </summary>
    public int buzhouNum = 0;   //步骤控制
    public int num01 = 0;
    public int num02 = 0;
    /// <summary>
    /// True while the magnet sits inside the field region with a nonzero cichangB.
    /// </summary>
    public bool iscishiMove = false;
    /// <summary>
    /// When true, moveY is negated and the rotated y cutoff is used when counting markers.
    /// </summary>
    public bool isRotate = false;
    bool isMoveStart = false;

    public GameObject daoxian01;
    public GameObject daoxian02;
    public GameObject jiaZi01;
    public GameObject jiaZi02;
    #endregion

    #region 视角移动
    public Transform yanShiQi;
    public bool isSelectLookMove;
    public float moveSpeed;
    /// <summary>
    /// Rest pose of yanShiQi, captured in Start and used to return the view.
    /// </summary>
    public Quaternion targetRot = new Quaternion(0, 0, 0, 1);
    public Vector3 targetPos, xuanNiuOldPos, ciTieOldPos;
    #endregion
    #region 文本变量
    public Text restartText;
    public Text vrrestartText;
    public Text kaiGuanSliderText;  //滑竿
    public Text vrkaiGuanSliderText;
    public Text dianYaSliderTx;
    public Text vrdianYaSlderTx;
    public Text hideBtnTx;
    public Text vrhideBtnTx;
    public Text changeBtnTx;
    public Text vrchangeBtnTx;
    #endregion

    #region 语言切换

    //多国语言修改
    public void ChangeLanguage()//切换语言
    {
        // Each PC label and its VR twin read the same language key, so both canvases always show
        // the same text.
        restartText.text = Lab3D.languagesDic["restart"];
        vrrestartText.text = Lab3D.languagesDic["restart"];
        kaiGuanSliderText.text = Lab3D.languagesDic["switch"];
        vrkaiGuanSliderText.text = Lab3D.languagesDic["switch"];
        dianYaSliderTx.text = Lab3D.languagesDic["voltage"];
        vrdianYaSlderTx.text = Lab3D.languagesDic["voltage"];
        hideBtnTx.text = Lab3D.languagesDic["hideview"];
        vrhideBtnTx.text = Lab3D.languagesDic["hideview"];
        changeBtnTx.text = Lab3D.languagesDic["changeview"];
        vrchangeBtnTx.text = Lab3D.languagesDic["changeview"];
    }
    #endregion
    #region 方法
    /// <summary>
    /// Resets all state, registers the restart buttons, captures the view pose and switches the
    /// light off. Update's bending step depends on the marker snapshot taken here.
    /// </summary>
    void Start()
    {
        ChangeLanguage();
        // Captured before any other code moves yanShiQi, so this is the initial pose.
        targetPos = yanShiQi.position;
        targetRot = yanShiQi.rotation;
        instance = this;
        //一些UI的初始化
        canvas = GameObject.Find("Canvas").transform;
        vrcanvas = GameObject.Find("WorldSpaceCanvas").transform;
        againButton = canvas.Find("restartBtn").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("restartBtn").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);
        // Sets Lab3D's initial camera and look-at positions and the scene name, title and notes
        // keys for this scene.
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.45f, -1f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.32f, 0);
        Lab3D.currentSceneName = "phy_gao_044";
        Lab3D.currentSceneTitleName = "us_title_041";
        Lab3D.currentSceneNotesName = "SCENE_NOTES_NAME";
        Lab3D.titleNamePY = "phy_gao_044";
        dianya = 0;
        angleCurrent = 0;
        isDianyuan = false;
        isKaiguan = false;
        cichangB = 0;
        num = 0;
        numP = 0;
        refush = true;         //刷新开关
        refushFirst = true;
        iscishiMove = false;
        isRotate = false;
        isMoveStart = true;
        moveY = 0;
        moveX = 0;
        moveZ = 0;
        // Appends each marker's start position. Later, dianzisX[i], dianzisY[i] and dianzisZ[i]
        // are read as the home position of dianzis[i].
        for (int i = 0; i < dianzis.Count; i++)
        {
            dianzisY.Add(dianzis[i].transform.position.y);
            dianzisX.Add(dianzis[i].transform.position.x);
            dianzisZ.Add(dianzis[i].transform.position.z);
        }
        // Emission is kept on but the colour is black, so the lamp looks dark until power comes
        // on.
        lightMat.EnableKeyword("_EMISSION");
        lightMat.SetColor("_Color", new Color(0, 0, 0));
        lightH.SetActive(false);
        dianyuanKaiguan01.value = 0;
        vrdianyuankaiguan.value = 0;
        slider.value = 0;
        vrSlider.value = 0;
        // Puts the knob's drag handle on the knob itself, so the first drag starts from the knob's
        // position.
        xuanxiuT.transform.position = xuanniu.transform.position;
    }

    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }

    /// <summary>
    /// Reloads this scene by name, so Start runs again and every field returns to its initial
    /// value.
    /// </summary>
    void RestartScene()
    {
        SceneManager.LoadScene("phy_gao_044");
    }

    void Update()
    {
        // The world-space canvas accepts raycasts only while CameraMain_S.IsChange is true.
        if (!CameraMain_S.IsChange)
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }
        else
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        // Whenever the mouse is released, the lever handle snaps back to its anchor.
        if (Lab3D.mouseState == 0)
        {
            kaiguan02.transform.position = tuolaPosition.transform.position;
        }
        //拉杠
        if (kaiguan02.layer != 8)
        {
            // Runs when the handle is not being dragged: a slider value of 1 on either control
            // closes the lever at 0°, anything else opens it at 60°.
            if (kaiguan01.GetComponent<Slider>().value == 1 || vrKaiguan.GetComponent<Slider>().value == 1)
            {
                laGan.transform.localEulerAngles = new Vector3(0, 0, 0);
                isKaiguan = true;
            }
            else
            {
                laGan.transform.localEulerAngles = new Vector3(0, 0, 60);
                isKaiguan = false;
            }
        }
        else
        {
            // Measures the angle between the handle offset and world right. While dragging, an
            // angle between 0 and 60 moves the lever, and under 10 counts as closed; for example,
            // 25° moves the lever but leaves it open. On release, more than 30 snaps the lever
            // open and 30 or less snaps it closed, and the layer reset hands control back to the
            // slider branch.
            float laganAngle = Vector3.Angle(kaiguan02.transform.position - laGan.transform.position, Vector3.right);
            if (Lab3D.mouseState == 1)
            {
                if (laganAngle < 60 && laganAngle > 0)
                {
                    laGan.transform.localEulerAngles = new Vector3(0, 0, laganAngle);
                    if (laganAngle < 10)
                    {
                        kaiguan01.GetComponent<Slider>().value = 1;
                        vrKaiguan.GetComponent<Slider>().value = 1;
                        isKaiguan = true;
                    }
                    else
                    {
                        kaiguan01.GetComponent<Slider>().value = 0;
                        vrKaiguan.GetComponent<Slider>().value = 0;
                        isKaiguan = false;
                    }
                }
            }
            else if (Lab3D.mouseState == 0)
            {
                if (laganAngle > 30)
                {
                    laGan.transform.localEulerAngles = new Vector3(0, 0, 60);
                    kaiguan01.GetComponent<Slider>().value = 0;
                    vrKaiguan.GetComponent<Slider>().value = 0;
                    isKaiguan = false;
                }
                else
                {
                    laGan.transform.localEulerAngles = new Vector3(0, 0, 0);
                    kaiguan01.GetComponent<Slider>().value = 1;
                    vrKaiguan.GetComponent<Slider>().value = 1;
                    isKaiguan = true;
                }
                kaiguan02.layer = 0;
            }
        }
        //电源开关
        if (dianyuanKaiguan01.value == 1 && vrdianyuankaiguan.value == 1)
        {
            // Power turns on only when both sliders read 1 and off only when both read 0; if the
            // two disagree, the previous state is kept. The qudianbang object is hidden while
            // power is on.
            dianyuanKaiguan02.transform.localEulerAngles = new Vector3(0, -700, 0);
            dianyuanKaiguan02.transform.localPosition = new Vector3(-0.0018f, 0, -0.0038f);
            lightMat.EnableKeyword("_EMISSION");//打开电源
            lightMat.SetColor("_Color", new Color(1, 0, 0));
            lightH.SetActive(true);
            isDianyuan = true;
            qudianbang.SetActive(false);
        }
        else if (dianyuanKaiguan01.value == 0 && vrdianyuankaiguan.value == 0)
        {
            dianyuanKaiguan02.transform.localEulerAngles = new Vector3(0, -740, 0);
            dianyuanKaiguan02.transform.localPosition = new Vector3(0.0018f, 0, -0.0038f);
            lightMat.EnableKeyword("_EMISSION");
            lightMat.SetColor("_Color", new Color(0, 0, 0));
            lightH.SetActive(false);
            isDianyuan = false;
            qudianbang.SetActive(true);
        }
        // Clicking the switch model toggles both sliders. Setting mouseState to 0 and the layer to
        // 0 consumes the click, so it toggles only once.
        if (dianyuanKaiguan02.layer == 8 && Lab3D.mouseState == 1)
        {
            if (isDianyuan)
            {
                dianyuanKaiguan01.value = 0;
                vrdianyuankaiguan.value = 0;
            }
            else
            {
                dianyuanKaiguan01.value = 1;
                vrdianyuankaiguan.value = 1;
            }
            dianyuanKaiguan02.layer = 0;
            Lab3D.mouseState = 0;
            ShowLine.IsResUse = true;
        }
        //旋钮
        if (Lab3D.mouseState == 1)
        {
            // Maps slider value to angle; for example, 0.5 gives -90°.
            angleCurrent = -180 * slider.GetComponent<Slider>().value;
            xuanniu.transform.localEulerAngles = new Vector3(0, angleCurrent, 0);
        }
        if (Lab3D.mouseState == 0)
        {
            // On release, the handle returns to the knob and stops being draggable.
            xuanxiuT.transform.position = xuanniu.transform.position;
            xuanxiuT.layer = 0;
        }
        if (xuanxiuT.layer == 8 && Lab3D.mouseState == 1)
        {
            // The angle is only updated while the handle is above the knob. It is the negated
            // angle from world left, so a handle straight above gives -90°.
            if (xuanxiuT.transform.position.y - xuanniu.transform.position.y > 0)
            {
                angleCurrent = -Vector3.Angle(xuanxiuT.transform.position - xuanniu.transform.position, Vector3.left);
                xuanniu.transform.localEulerAngles = new Vector3(0, angleCurrent, 0);
                if (xuanNiuOldPos != xuanxiuT.transform.position && iscishiMove)
                {
                    xuanNiuOldPos = xuanxiuT.transform.position;
                    refush = true;
                }
            }
            //磁铁滑竿滑动
            slider.value = -0.0055555557f * angleCurrent;
            vrSlider.value = -0.0055555557f * angleCurrent;
        }
        if (angleCurrent != 0 && iscishiMove)
        {
            // Computes offset = (angle/60000 + 0.0056) * B/10. With angle -90 and B 10 this gives
            // (-0.0015 + 0.0056) * 1 = 0.0041; at -180 it gives 0.0026. At angle 0 the else branch
            // sets moveY to 0.
            float offset = (1.6666667e-05f * angleCurrent + 0.0056f) * cichangB / 10f;
            if (isRotate)
            {
                moveY = -offset;
            }
            else
            {
                moveY = offset;
            }
        }
        else
        {
            moveY = 0;
        }
        //磁铁
        if (citie.layer == 8 && Lab3D.mouseState == 1)
        {
            // Fixes the magnet's orientation once at the start of each drag.
            if (isMoveStart)
            {
                citie.transform.eulerAngles = new Vector3(0, 90, 90);
                isMoveStart = false;
            }
            // Any change in magnet position requests a marker rebuild.
            if (ciTieOldPos != citie.transform.position)
            {
                refush = true;
                ciTieOldPos = citie.transform.position;
            }
            // Chooses the min vector on the magnet's TCControler from the magnet's current region
            // and calls Refresh so the new value applies.
            if (citie.transform.position.x >= 0.62f)
            {
                if (citie.transform.position.y < 0.23f)
                {
                    citie.transform.GetComponent<TCControler>().min = new Vector3(0.62f, 0.086f, 0);
                    citie.transform.GetComponent<TCControler>().Refresh();
                }
                else
                {
                    citie.transform.GetComponent<TCControler>().min = new Vector3(0.32f, 0.086f, 0);
                    citie.transform.GetComponent<TCControler>().Refresh();
                }
            }
            else
            {
                citie.transform.GetComponent<TCControler>().min = new Vector3(0.32f, 0.23f, 0);
                citie.transform.GetComponent<TCControler>().Refresh();
            }
        }
        if (citie.layer == 8 && Lab3D.mouseState == 0)
        {
            // When the magnet is released beyond x 0.6, it returns to its resting pose at (0.75,
            // 0.07, 0), clears isRotate, re-arms the start-of-drag rotation and resets the hand
            // rotation.
            if (citie.transform.position.x > 0.6f)
            {
                citie.transform.eulerAngles = new Vector3(0, 0, 0);
                citie.transform.position = new Vector3(0.75f, 0.07f, 0);
                isRotate = false;
                isMoveStart = true;
                transform.GetComponent<phy_gao_044_Button>().hand.transform.eulerAngles = new Vector3(0, -90, -90);
            }
            citie.layer = 0;
        }
        //磁场
        if (citie.transform.position.x > 0.26f && citie.transform.position.x <= 0.49f)
        {
            // Inside the band x in (0.26, 0.49], the field is 10 at y ≤ 0.28, 0 above 0.32, and
            // linear in between: -250y + 80. So y = 0.30 gives 5, and the two ends meet at 10 and
            // 0.
            if (citie.transform.position.y <= 0.28f)
            {
                cichangB = 10;
            }
            else if (citie.transform.position.y > 0.32f)
            {
                cichangB = 0;
                iscishiMove = false;
            }
            else
            {
                cichangB = -250f * citie.transform.position.y + 80f;
            }
            // A nonzero field inside the band enables magnet deflection; outside the band, the
            // else branch clears both values.
            if (cichangB != 0)
            {
                iscishiMove = true;
            }
        }
        else
        {
            cichangB = 0;
            iscishiMove = false;
        }
        //电子路径
        if (isDianyuan && isKaiguan)
        {
            // While refushFirst is true, every frame shows the line, rebuilds the spline and
            // starts another DelateTime, until the first of those clears the flag.
            if (refushFirst)
            {
                dianziLine.SetActive(true);
                dianziLine.transform.GetChild(0).GetComponent<SplinePathMeshBuilder>().Refresh();
                StartCoroutine(DelateTime());
            }
        }
        else
        {
            // Opening the circuit re-arms refushFirst for the next time it closes.
            dianziLine.SetActive(false);
            refushFirst = true;
        }
        if (dianziLine.activeSelf && refush)
        {
            // numP becomes the first marker whose x exceeds the magnet's x minus 0.05. If no
            // marker does, numP keeps its previous value.
            num = 0;
            for (int i = 0; i < dianzis.Count; i++)
            {
                if (citie.transform.position.x - dianzis[i].transform.position.x < 0.05f)
                {
                    numP = i;
                    break;
                }
            }
            // Markers before numP return to their start positions, so an earlier bend never stays
            // on them.
            for (int i = 0; i < numP; i++)
            {
                dianzis[i].transform.position = new Vector3(dianzisX[i], dianzisY[i], dianzisZ[i]);
            }
            for (int i = numP; i < dianzis.Count; i++)
            {
                // The bend grows with the square of the distance from numP. For example, with
                // moveY 0.0041, the marker three past numP moves 0.0041 * 9 / 15 ≈ 0.00246.
                dianzis[i].transform.position = new Vector3(dianzisX[i], dianzisY[i] + moveY * (i - numP) * (i - numP) / 15f, dianzisZ[i]);
            }
            // Counts the markers from index 1 that lie past the y cutoff for the current
            // direction. Because counting starts at 1, num is at most Count-1, so dianzis[num]
            // stays in range.
            for (int i = 1; i < dianzis.Count; i++)
            {
                if (dianzis[i].transform.position.y < 0.2177f && !isRotate)
                {
                    num++;
                }
                if (dianzis[i].transform.position.y > 0.1685f && isRotate)
                {
                    num++;
                }
            }
            // Collapses every marker from num onward onto dianzis[num], which cuts the path short
            // where it would leave the cutoff.
            for (int i = num; i < dianzis.Count; i++)
            {
                dianzis[i].transform.position = dianzis[num].transform.position;
            }
            // Rebuilds the mesh from the new marker positions; clearing refush skips the work
            // until something moves again.
            dianziLine.transform.GetChild(0).GetComponent<SplinePathMeshBuilder>().Refresh();
            refush = false;
        }
        if (isDianyuan && isKaiguan)
        {
            dianliu.SetActive(true);
        }
        else
        {
            dianliu.SetActive(false);
        }
        //步骤
        if (buzhouNum == 0)
        {
            // Each step's hint is re-sent every frame. The ifs are not chained, so a transition
            // also runs the next step's hint in the same frame. Step 0 advances once the circuit
            // is closed, step 1 once num01 is 1 (it also clears num02), and step 2 once num02 is
            // 1.
            BuZhouYi();
            if (isDianyuan && isKaiguan)
            {
                buzhouNum = 1;
            }
        }
        if (buzhouNum == 1)
        {
            BuZhouEr();
            if (num01 == 1)
            {
                buzhouNum = 2;
                num02 = 0;
            }
        }
        if (buzhouNum == 2)
        {
            BuZhouSan();
            if (num02 == 1)
            {
                buzhouNum = 3;
            }
        }
        if (buzhouNum == 3)
        {
            BuZhouSi();
        }
        //视角跳转
        if (!CameraMain_S.IsChange)
        {
            // When CameraMain_S.IsChange is false, a yanShiQi tagged MovePlane is untagged, the
            // player control is refreshed, yanShiQi returns to its rest pose and the wires are
            // shown.
            if (yanShiQi.tag == "MovePlane")
            {
                yanShiQi.tag = "Untagged";
                Lab3D.UpdatePlayerAndPlayerControl();
                yanShiQi.position = targetPos;
                yanShiQi.rotation = targetRot;
                OnShowLine();
            }
        }
        else
        {
            // Power or lever on does the same reset; with both off, yanShiQi is tagged MovePlane
            // again and the player control is refreshed.
            if (isDianyuan || isKaiguan)
            {
                if (yanShiQi.tag == "MovePlane")
                {
                    yanShiQi.tag = "Untagged";
                    Lab3D.UpdatePlayerAndPlayerControl();
                    yanShiQi.position = targetPos;
                    yanShiQi.rotation = targetRot;
                    OnShowLine();
                }
            }
            else if (yanShiQi.tag == "Untagged")
            {
                yanShiQi.tag = "MovePlane";
                Lab3D.UpdatePlayerAndPlayerControl();
            }
            // Eases yanShiQi toward the rest pose by a fraction of moveSpeed * deltaTime each
            // frame. Within 0.001 it snaps into place, stops moving and shows the wires again.
            if (isSelectLookMove && Lab3D.mouseState != 1)
            {
                yanShiQi.gameObject.layer = 0;
                yanShiQi.position = Vector3.Lerp(yanShiQi.position, targetPos, moveSpeed * Time.deltaTime);
                yanShiQi.rotation = Quaternion.Lerp(yanShiQi.rotation, targetRot, moveSpeed * Time.deltaTime);
                Vector3 distance = yanShiQi.position - targetPos;
                if (distance.magnitude < 0.001f)
                {
                    yanShiQi.position = targetPos;
                    yanShiQi.rotation = targetRot;
                    isSelectLookMove = false;
                    OnShowLine();
                }
            }
            // Dragging yanShiQi starts the return move and hides the wires until it arrives.
            if (yanShiQi.gameObject.layer == 8 && Lab3D.mouseState == 1)
            {
                isSelectLookMove = true;
                OnHideLine();
            }
        }
    }
    private void LateUpdate()
    {
    }
    /// <summary>
    /// 隐藏电线
    /// </summary>
    public void OnHideLine()
    {
        // jiaZi01's active state serves as the flag for all four wire objects.
        if (jiaZi01.activeSelf)
        {
            jiaZi01.SetActive(false);
            daoxian01.SetActive(false);
            daoxian02.SetActive(false);
            jiaZi02.SetActive(false);
        }
    }
    /// <summary>
    /// 显示电线
    /// </summary>
    public void OnShowLine()
    {
        // Returning early here prevents a second DelayShowLine from starting while the wires are
        // already shown.
        if (jiaZi01.activeSelf)
        {
            return;
        }
        jiaZi01.SetActive(true);
        jiaZi02.SetActive(true);
        daoxian01.SetActive(true);
        daoxian02.SetActive(true);
        StartCoroutine(DelayShowLine());
    }
    /// <summary>
    /// 延时显示电线动画
    /// </summary>
    /// <returns></returns>
    IEnumerator DelayShowLine()
    {
        // Waits 0.05 s after activation before rebuilding both wire meshes.
        yield return new WaitForSeconds(0.05f);
        daoxian01.GetComponent<SplinePathMeshBuilder>().Refresh();
        daoxian02.GetComponent<SplinePathMeshBuilder>().Refresh();
    }

    void BuZhouYi()
    {
        // Sends the two localized strings for step 0 to TiShiCtrl; the other step methods follow
        // the same pattern with their own keys.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["step_4_1"], Lab3D.languagesDic["step_4_2"]);
    }
    void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["step_3_4_1"], Lab3D.languagesDic["step_3_4_2"]);
    }
    void BuZhouSan()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["step_3_2_1"], Lab3D.languagesDic["step_3_2_2"]);
    }
    void BuZhouSi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["error"], Lab3D.languagesDic["error2"]);
    }
    public static void TiShiTianJiaCiChang()
    {
        // Shows the "right" message through TiShiCtrl for 3 seconds.
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["right"], 3.0f);
    }
    IEnumerator DelateTime()
    {
        // Ends the per-frame spline rebuild that starts when the circuit closes.
        yield return new WaitForSeconds(0.1f);
        refushFirst = false;

    }
    #endregion
    public void OnApplicationQuit()
    {

    }
    /// <summary>
    /// VR和PC滑竿值改变
    /// </summary>>
    /// <param name="sliders"></param>
    public void OnChangeValue(Slider sliders)
    {
        // Compares by reference and copies the value to the paired PC or VR slider. Knob changes
        // request a marker rebuild only while the magnet is deflecting.
        if (sliders == vrdianyuankaiguan)
        {
            dianyuanKaiguan01.value = vrdianyuankaiguan.value;
        }
        if (sliders == dianyuanKaiguan01)
        {

            vrdianyuankaiguan.value = dianyuanKaiguan01.value;
        }
        if (sliders == slider)
        {
            vrSlider.value = slider.value;
        }
        if (sliders == slider && iscishiMove)
        {
            refush = true;
        }
        if (sliders == vrSlider)
        {
            slider.value = vrSlider.value;
        }
        if (sliders == vrSlider && iscishiMove)
        {
            refush = true;
        }
    }

}
