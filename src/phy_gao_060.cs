/*
 * Runs a guided lab scene as a per-frame state machine: clicking an object sets it to layer 8
 * while Lab3D.mouseState is 1, and that click is consumed by resetting the layer to 0 and clearing
 * ShowLine.UseObj. Each click handler sets a flag such as isXiqu, isCeliang, isDaoshui, isDiye or
 * isBoli, and later branches of Update animate the apparatus while that flag holds. buzhouNum
 * advances from 0 to 8 as fill levels (scale, scaleL, scaleS), frame counters or collider states
 * reach set values, and each step shows its own guidance text. FixedUpdate plays a texture
 * flip-book on feizifen while isDonghua holds, using the image set picked at random in Start. The
 * scene changes global gravity and fixed timestep, and OnDestroy puts both back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class phy_gao_060 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, not Awake, so it stays null until this component's Start has run.
    /// </summary>
    public static phy_gao_060 instance;
    Button againButton;
    Button vragainButton;

    Transform canvas;
    Transform vrcanvas;
    Transform cameraMain;

    public GameObject shaobei;
    public GameObject shuicao;
    public GameObject shaobeiDaoshui;
    public GameObject shuichao;
    public GameObject feizifen;

    /// <summary>
    /// Only read, as one of the conditions that pins the VR viewer to its home pose.
    /// </summary>
    public bool isShouMove;

    /// <summary>
    /// Water level in the trough, from 0 to 1, written to shuichao's Y scale while pouring.
    /// </summary>
    public float scaleS;

    public bool isDaoshui;
    public GameObject shiyanping;
    public GameObject liangtong;
    public GameObject zhusheqi;
    /// <summary>
    /// Syringe draw progress, from 0 to 0.3; reaching 0.3 ends the draw and moves buzhouNum from 0
    /// to 1.
    /// </summary>
    float scale;
    bool isXiqu;
    public bool isCeliang;

    public GameObject shuidi;
    public Transform shuidiPosition;
    /// <summary>
    /// Gate for spawning one drop: it is cleared right after each spawn, so one more drop needs it
    /// set to true again.
    /// </summary>
    public bool isCreat;

    /// <summary>
    /// Cylinder fill level, read as the measured amount; 0.28 unlocks dripping, and 0.78 ends
    /// measuring and moves the step from 1 to 2.
    /// </summary>
    public float scaleL;

    /// <summary>
    /// Number of drops counted; it is the divisor when the volume per drop is computed.
    /// </summary>
    public int shuidiNum;

    /// <summary>
    /// Syringe fill and plunger X captured when the draw ends, used as baselines that scaleL is
    /// subtracted from while dispensing.
    /// </summary>
    float zhusheqiScale;
    float zhusheqiPosition;

    public List<Texture> photoFeis;
    int countF;
    public List<Texture> photos;
    public List<Texture> photos01;
    public List<Texture> photos02;
    public List<Texture> photos03;
    public List<Texture> photos04;
    /// <summary>
    /// Switches FixedUpdate from the shared first image sequence to the sequence chosen by
    /// changeNum.
    /// </summary>
    bool isChang;
    /// <summary>
    /// One-based frame indices into photos and the photos01..04 lists; both start at 1 in Start.
    /// </summary>
    int count;
    int countN;
    float number;

    /// <summary>
    /// Random choice from 0 to 3 that selects the texture list, the PenMove outline object and the
    /// linesPositions entry used for tracing.
    /// </summary>
    public int changeNum;

    public bool isDonghua;
    public bool isDiye;
    public Transform zhusheqiMovePosition;
    public GameObject boli;
    bool isBoli;
    public GameObject fanggezhi;
    bool isFanggezhi;
    public GameObject jihaobi;
    public bool isPenMove;
    bool isJihaobi;
    public GameObject pencial;
    public bool ispencialMove;

    public GameObject shiyitu;
    public GameObject shiyituVr;

    public GameObject num;
    public GameObject vrNum;
    public GameObject tiji;
    public GameObject vrTiji;
    public GameObject area;
    public GameObject vrArea;
    public GameObject large;
    public GameObject vrLarge;

    /// <summary>
    /// Current guidance step from 0 to 8; the checks near the end of Update move it forward.
    /// </summary>
    public int buzhouNum;

    public Transform yanShiQi;

    public bool isSelectLookMove;
    public float moveSpeed;
    /// <summary>
    /// Home pose of yanShiQi, taken in Start, that the VR viewer is snapped or eased back to.
    /// </summary>
    public Vector3 targetPos;
    public Quaternion targetRot;

    public Text restartText;
    public Text vrrestartText;
    public Text saBtnTx;
    public Text vrsaBtnTx;
    public Text infoTitle;
    public Text vrinfoTitle;
    public Text noDuTx;
    public Text vrnoDuTx;
    public Text diShuTx;
    public Text vrdiShuTx;
    public Text tiJiTx;
    public Text vrtiJiTx;
    public Text mianJiTx;
    public Text vrmianJiTx;
    public Text zhiJingTx;
    public Text vrzhiJingTx;
    public Text tuShuiTx;
    public Text tuYouSuanTx;
    public Text tuShiYiTuTx;
    public Text vrtuShuiTx;
    public Text vrtuYouSuanTx;
    public Text vrtuShiYiTuTx;

    /// <summary>
    /// Fills each desktop label and its VR twin from Lab3D.languagesDic, using the same key for
    /// both, so the two canvases show matching text.
    /// </summary>
    public void ChangeLanguage()
    {
        diShuTx.text = Lab3D.languagesDic["FeijuanCeShiqi2Tx7"];
        vrmianJiTx.text = Lab3D.languagesDic["FeijuanCeShiqi2Tx12"];
        vrsaBtnTx.text = Lab3D.languagesDic["FeijuanCeShiqi2Tx13"];
        noDuTx.text = Lab3D.languagesDic["FeijuanCeShiqi2Tx14"];
        saBtnTx.text = Lab3D.languagesDic["FeijuanCeShiqi2Tx13"];
        restartText.text = Lab3D.languagesDic["FeijuanCeShiqi2Tx6"];
        vrtiJiTx.text = Lab3D.languagesDic["FeijuanCeShiqi2Tx10"];

        zhiJingTx.text = Lab3D.languagesDic["FeijuanCeShiqi2Tx18"];
        vrdiShuTx.text = Lab3D.languagesDic["FeijuanCeShiqi2Tx7"];
        vrzhiJingTx.text = Lab3D.languagesDic["FeijuanCeShiqi2Tx18"];
        infoTitle.text = Lab3D.languagesDic["FeijuanCeShiqi2Tx4"];
        vrinfoTitle.text = Lab3D.languagesDic["FeijuanCeShiqi2Tx4"];
        vrnoDuTx.text = Lab3D.languagesDic["FeijuanCeShiqi2Tx14"];
        vrtuShuiTx.text = Lab3D.languagesDic["FeijuanCeShiqi2Tx23"];
        mianJiTx.text = Lab3D.languagesDic["FeijuanCeShiqi2Tx12"];
        vrrestartText.text = Lab3D.languagesDic["FeijuanCeShiqi2Tx6"];
        tuYouSuanTx.text = Lab3D.languagesDic["FeijuanCeShiqi2Tx20"];
        tiJiTx.text = Lab3D.languagesDic["FeijuanCeShiqi2Tx10"];
        tuShuiTx.text = Lab3D.languagesDic["FeijuanCeShiqi2Tx23"];
        vrtuYouSuanTx.text = Lab3D.languagesDic["FeijuanCeShiqi2Tx20"];
        tuShiYiTuTx.text = Lab3D.languagesDic["FeijuanCeShiqi2Tx8"];
        vrtuShiYiTuTx.text = Lab3D.languagesDic["FeijuanCeShiqi2Tx8"];
    }
    /// <summary>
    /// Puts the scene into its first state: it looks up both canvases, wires the restart buttons,
    /// sets the Lab3D camera and title values, resets every progress flag and counter, and picks
    /// changeNum.
    /// </summary>
    void Start()
    {
        ChangeLanguage();
        targetPos = yanShiQi.position;
        targetRot = yanShiQi.rotation;
        instance = this;
        canvas = GameObject.Find("Canvas").transform;
        vrcanvas = GameObject.Find("VRcanvas").transform;
        // Both canvases have a child with the same name; each button reloads this scene, which
        // runs Start again and resets all state.
        againButton = canvas.Find("再来一列").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("再来一列").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);
        // Only sets the initial camera and look-at points stored on Lab3D.labScene.
        Lab3D.labScene.initCameraPosition1 = new Vector3(0.05f, 0.35f, -1f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0.05f, 0.25f, 0f);
        Lab3D.currentSceneName = "phy_gao_060";
        Lab3D.currentSceneTitleName = "FeijuanCeShiqi2Title";
        Lab3D.currentSceneNotesName = "FeijuanCeShiqi2Notes";
        Lab3D.titleNamePY = "Concise_Language_Description2";
        isDaoshui = false;
        scaleS = 0;
        isShouMove = false;
        scale = 0;
        isXiqu = false;
        scaleL = 0;
        isCeliang = false;
        // Starts true, so the first measuring pass spawns a drop without waiting.
        isCreat = true;
        countF = 1;
        count = 1;
        countN = 1;
        isDonghua = false;
        isDiye = false;
        isBoli = false;
        isFanggezhi = false;
        isPenMove = false;
        ispencialMove = false;
        // These four colliders stay disabled until earlier steps turn them on, which enforces the
        // glass → pen → paper → pencil order.
        boli.GetComponent<BoxCollider>().enabled = false;
        fanggezhi.GetComponent<BoxCollider>().enabled = false;
        jihaobi.GetComponent<BoxCollider>().enabled = false;
        pencial.GetComponent<BoxCollider>().enabled = false;
        buzhouNum = 0;
        isChang = false;
        // Random.Range with float bounds includes both ends, so number lies in [0, 1].
        number = Random.Range(0.0f, 1.0f);

        // Splits [0, 1] into four bands: 0.1 gives changeNum 0, 0.3 gives 1, 0.6 gives 2 and 0.9
        // gives 3; exactly 0.25 falls in band 0.
        if (number >= 0 && number <= 0.25f)
            changeNum = 0;
        else if (number < 0.5f)
            changeNum = 1;
        else if (number < 0.75f)
            changeNum = 2;
        else
            changeNum = 3;
    }

    private IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }
    void RestartScene()
    {
        SceneManager.LoadScene("phy_gao_060");
    }
    void Update()
    {
        // The world-space raycaster on the VR canvas is on only while CameraMain_S.IsChange holds.
        if (CameraMain_S.IsChange)
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        else
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;

        // Beaker click: pouring starts only at step 2, when measuring is done; at any other step a
        // three-second hint is shown instead.
        if (shaobei.layer == 8)//烧杯
        {
            if (Lab3D.mouseState == 1)
            {
                if (buzhouNum == 2)
                    isDaoshui = true;
                else
                    TiShiYiWuShui();
                shaobei.layer = 0;
                ShowLine.UseObj = null;
            }
        }

        // While pouring, the beaker is hidden and its pouring model is shown at the beaker's
        // pouring spot; this repeats every frame until the end check below fires.
        if (isDaoshui)
        {
            shaobei.transform.position = new Vector3(-0.2f, 0.15f, -0.2f);
            shaobei.SetActive(false);
            shaobeiDaoshui.transform.position = shaobei.transform.position;
            shaobeiDaoshui.SetActive(true);
            // Pouring ends once child 3 of the pouring model has its renderer turned off; the
            // plain beaker comes back at its rest spot with child 0 hidden.
            if (!shaobeiDaoshui.transform.GetChild(3).GetComponent<MeshRenderer>().enabled)
            {
                shaobeiDaoshui.SetActive(false);
                shaobei.SetActive(true);
                shaobei.transform.position = new Vector3(-0.4f, 0.06f, -0.2f);
                shaobei.transform.GetChild(0).gameObject.SetActive(false);
                isDaoshui = false;
            }
            // At 0.25 per second the trough fills from 0 to 1 in about four seconds; once full,
            // feizifen's local Z is moved to 0.022 and step 2 can move to 3.
            float riseSpeed = 0.25f;
            if (scaleS < 1)
                scaleS += riseSpeed * Time.deltaTime;
            if (scaleS >= 1)
            {
                scaleS = 1;
                feizifen.transform.localPosition = new Vector3(feizifen.transform.localPosition.x, feizifen.transform.localPosition.y, 0.022f);
            }
            shuichao.transform.localScale = new Vector3(1, scaleS, 1);
        }

        // Syringe click: the branch is chosen by the apparatus state, from an empty syringe (child
        // 1 X scale exactly 0) to an empty cylinder (child 0 Z scale exactly 0) to a measured
        // cylinder; the syringe collider is off during each animation.
        if (zhusheqi.layer == 8)
        {
            if (Lab3D.mouseState == 1)
            {
                // Empty syringe: the bottle's child 0 is turned and moved, and the syringe is
                // tilted over it to draw; if the syringe is not empty but the cylinder is, it is
                // placed over the cylinder to measure.
                if (zhusheqi.transform.GetChild(1).transform.localScale.x == 0)
                {
                    shiyanping.transform.GetChild(0).transform.localEulerAngles = new Vector3(0, 0, 180);
                    shiyanping.transform.GetChild(0).transform.localPosition = new Vector3(-0.1f, -0.078f);
                    zhusheqi.transform.eulerAngles = new Vector3(0, 0, 80);
                    zhusheqi.transform.position = new Vector3(0.46f, 0.16f, -0.2f);
                    zhusheqi.GetComponent<BoxCollider>().enabled = false;
                    isXiqu = true;
                }
                else if (liangtong.transform.GetChild(0).transform.localScale.z == 0)
                {
                    zhusheqi.transform.eulerAngles = new Vector3(0, 0, 80);
                    zhusheqi.transform.position = new Vector3(0.305f, 0.25f, -0.2f);
                    zhusheqi.GetComponent<BoxCollider>().enabled = false;
                    isCeliang = true;
                }

                // This check runs on the same click after the branches above: with at least 0.28
                // measured, dripping starts only if feizifen is active, and otherwise a hint asks
                // for the other operations first.
                if (scaleL >= 0.28f)
                {
                    if (feizifen.activeSelf)
                    {
                        isDiye = true;
                        isCreat = true;
                        zhusheqi.GetComponent<BoxCollider>().enabled = false;
                    }
                    else
                    {
                        TiShiWanChengQiTaCaoZuo();
                    }
                }
                zhusheqi.layer = 0;
                ShowLine.UseObj = null;
            }
        }

        // Drawing raises scale by 0.2 per second, so reaching 0.3 takes about 1.5 seconds, then
        // the syringe is parked and the bottle child reset.
        if (isXiqu)
        {
            float suckSpeed = 0.2f;
            // The ending branch also ends this animation.
            if (scale < 0.3f)
            {
                scale += suckSpeed * Time.deltaTime;
            }
            else
            {
                isXiqu = false;
                zhusheqi.GetComponent<BoxCollider>().enabled = true;
                zhusheqi.transform.position = new Vector3(0.36f, 0.2f, -0.2f);
                shiyanping.transform.GetChild(0).transform.localEulerAngles = new Vector3(0, 0, 0);
                shiyanping.transform.GetChild(0).transform.localPosition = new Vector3(-0.028f, 0.092f);
                // The baselines are read before this frame's writes below, so they hold the values
                // written on the previous frame.
                zhusheqiScale = zhusheqi.transform.GetChild(1).transform.localScale.x;
                zhusheqiPosition = zhusheqi.transform.GetChild(0).transform.localPosition.x;
            }
            // Bottle level p falls as scale rises, and syringe fill q = 5 × scale; at scale 0.3, p
            // = 1.75 − 0.15 = 1.6 and q = 1.5, while the plunger's local X equals scale.
            float p = 1.75f - scale / 2;
            float q = scale * 5;
            zhusheqi.transform.GetChild(0).transform.localPosition = new Vector3(scale, zhusheqi.transform.GetChild(0).transform.localPosition.y, zhusheqi.transform.GetChild(0).transform.localPosition.z);
            zhusheqi.transform.GetChild(1).transform.localScale = new Vector3(q, zhusheqi.transform.GetChild(1).transform.localScale.y, zhusheqi.transform.GetChild(1).transform.localScale.z);
            shiyanping.transform.GetChild(2).transform.localScale = new Vector3(shiyanping.transform.GetChild(2).transform.localScale.x, shiyanping.transform.GetChild(2).transform.localScale.y, p);
        }

        // Measuring fills the cylinder to scaleL and drains the syringe by the same amount,
        // measured from the baselines captured at the end of the draw.
        if (isCeliang)
        {
            liangtong.transform.GetChild(0).gameObject.SetActive(true);
            // Spawns at most one drop per pass, since isCreat is cleared at once.
            if (scaleL < 0.78f && isCreat)
            {
                Instantiate(shuidi).transform.position = shuidiPosition.transform.position;
                isCreat = false;
            }
            // At 0.78 measuring stops for good: spawning is blocked, the syringe becomes clickable
            // again and is moved aside.
            if (scaleL >= 0.78f)
            {
                isCreat = false;
                zhusheqi.GetComponent<BoxCollider>().enabled = true;
                zhusheqi.transform.position = new Vector3(0.36f, 0.3f, -0.2f);
                isCeliang = false;
            }
            liangtong.transform.GetChild(0).transform.localScale = new Vector3(liangtong.transform.GetChild(0).transform.localScale.x, liangtong.transform.GetChild(0).transform.localScale.y, scaleL);
            // Example: with baseline fill 1.5 and plunger X 0.3, scaleL 0.78 gives fill 1.5 − 0.78
            // = 0.72 and plunger 0.3 − 0.78 / 5 = 0.144.
            float s = zhusheqiScale - scaleL;
            zhusheqi.transform.GetChild(1).transform.localScale = new Vector3(s, zhusheqi.transform.GetChild(1).transform.localScale.y, zhusheqi.transform.GetChild(1).transform.localScale.z);
            float t = zhusheqiPosition - scaleL / 5;
            zhusheqi.transform.GetChild(0).transform.localPosition = new Vector3(t, zhusheqi.transform.GetChild(0).transform.localPosition.y, zhusheqi.transform.GetChild(0).transform.localPosition.z);
        }

        // Moves the syringe toward zhusheqiMovePosition at 0.8 units per second; the arrival test
        // uses only the X axis, within 0.001.
        if (isDiye)
        {
            zhusheqi.transform.position = Vector3.MoveTowards(zhusheqi.transform.position, zhusheqiMovePosition.transform.position, 0.8f * Time.deltaTime);
            // isCreat (set true on the click) makes the Diye coroutine start only once per
            // arrival.
            if (zhusheqi.transform.position.x < zhusheqiMovePosition.transform.position.x + 0.001f)
            {
                if (isCreat)
                {
                    StartCoroutine(Diye());
                    isCreat = false;
                }
            }
        }

        // Glass click is accepted only while isDonghua holds; it places the glass, clears
        // isDonghua, which stops FixedUpdate's flip-book, and unlocks the marker pen, which lets
        // step 5 move to 6.
        if (boli.layer == 8)
        {
            if (Lab3D.mouseState == 1)
            {
                if (isDonghua)
                {
                    boli.transform.position = new Vector3(0f, 0.035f, -0.2f);
                    boli.GetComponent<BoxCollider>().enabled = false;
                    isDonghua = false;
                    isBoli = true;
                    jihaobi.GetComponent<BoxCollider>().enabled = true;
                }
                boli.layer = 0;
                ShowLine.UseObj = null;
            }
        }

        // Pen click needs the glass to be placed (isBoli); the pen is posed at the start point
        // from Phy_gao_060_PenMove.instance and marked as moving.
        if (jihaobi.layer == 8)
        {
            if (Lab3D.mouseState == 1)
            {
                if (isBoli)
                {
                    jihaobi.transform.localEulerAngles = new Vector3(80, -90, 0);
                    jihaobi.transform.position = Phy_gao_060_PenMove.instance.position0.position;
                    isPenMove = true;
                    isBoli = false;
                    isJihaobi = true;
                }
                jihaobi.layer = 0;
                ShowLine.UseObj = null;
            }
        }

        // Paper click after the pen: the wet-lab apparatus is hidden, the glass and paper are laid
        // flat, the pencil is unlocked (which lets step 7 move to 8), and the outline matching
        // changeNum is shown.
        if (fanggezhi.layer == 8)//方格纸
        {
            if (Lab3D.mouseState == 1)
            {
                if (isJihaobi)
                {
                    shaobei.SetActive(false);
                    jihaobi.SetActive(false);
                    zhusheqi.SetActive(false);
                    shuicao.SetActive(false);
                    shuichao.SetActive(false);
                    liangtong.SetActive(false);
                    shiyanping.SetActive(false);
                    boli.transform.position = new Vector3(0f, 0.004f, 0f);
                    fanggezhi.transform.position = new Vector3(-0.02f, 0.005f, 0f);
                    fanggezhi.GetComponent<BoxCollider>().enabled = false;
                    pencial.transform.position = new Vector3(0.25f, 0.002f, 0.05f);
                    pencial.GetComponent<BoxCollider>().enabled = true;
                    isBoli = false;
                    isFanggezhi = true;
                    // Any changeNum other than 0, 1 or 2 uses changNum3, matching the four bands
                    // set in Start.
                    if (changeNum == 0)
                        transform.GetComponent<Phy_gao_060_PenMove>().changNum0.transform.GetChild(1).gameObject.SetActive(true);
                    else if (changeNum == 1)
                        transform.GetComponent<Phy_gao_060_PenMove>().changNum1.transform.GetChild(1).gameObject.SetActive(true);
                    else if (changeNum == 2)
                        transform.GetComponent<Phy_gao_060_PenMove>().changNum2.transform.GetChild(1).gameObject.SetActive(true);
                    else
                        transform.GetComponent<Phy_gao_060_PenMove>().changNum3.transform.GetChild(1).gameObject.SetActive(true);
                }
                fanggezhi.layer = 0;
                ShowLine.UseObj = null;
            }
        }

        // Pencil click after the paper: the pencil is placed at the first child of
        // linesPositions[changeNum], so changeNum must be a valid index into that list.
        if (pencial.layer == 8)
        {
            if (Lab3D.mouseState == 1)
            {
                if (isFanggezhi)
                {
                    pencial.transform.localEulerAngles = new Vector3(-20, -90, -90);
                    pencial.transform.position = transform.GetComponent<Phy_gao_060_PenMove>().linesPositions[changeNum].GetChild(0).transform.position;
                    ispencialMove = true;
                    isFanggezhi = false;
                }
                pencial.layer = 0;
                ShowLine.UseObj = null;
            }
        }

        // The drop count is shown while measuring is under way; once 0.78 is reached the volume
        // per drop is shown too.
        if (scaleL < 0.78f && scaleL > 0)
        {
            num.GetComponent<Text>().text = shuidiNum.ToString();
            vrNum.GetComponent<Text>().text = shuidiNum.ToString();
        }
        if (scaleL >= 0.78f)
        {
            num.GetComponent<Text>().text = shuidiNum.ToString();
            vrNum.GetComponent<Text>().text = shuidiNum.ToString();
            // Float division: 50 drops gives 0.02, and 0 drops gives positive infinity instead of
            // an exception.
            float volume = 1f / shuidiNum;
            tiji.GetComponent<Text>().text = volume.ToString("") + "";
            vrTiji.GetComponent<Text>().text = volume.ToString("") + "";
        }

        // The step checks run one after another in the same frame, so a step that is already
        // satisfied can be passed in one frame; each step whose block runs re-sends its guidance
        // text every frame.
        if (buzhouNum == 0)
        {
            BuZhouYi();
            shaobei.GetComponent<BoxCollider>().enabled = false;
            if (scale >= 0.3f)
            {
                buzhouNum = 1;
                // From the end of drawing until measuring is done, gravity is ten times normal
                // (−98.1); it goes back to −9.81 when step 1 ends.
                UnityEngine.Physics.gravity = new UnityEngine.Vector3(0, -98.1f, 0);
            }
        }
        if (buzhouNum == 1)
        {
            BuZhouEr();
            if (scaleL >= 0.78f)
            {
                buzhouNum = 2;
                shaobei.GetComponent<BoxCollider>().enabled = true;
                UnityEngine.Physics.gravity = new UnityEngine.Vector3(0, -9.81f, 0);
            }
        }
        // From step 2 on, each move forward waits for a state change made elsewhere in this class:
        // full trough, active feizifen, countN reaching 24, then the pen, paper and pencil
        // colliders.
        if (buzhouNum == 2)
        {
            BuZhouSan();
            if (scaleS >= 1)
                buzhouNum = 3;
        }
        if (buzhouNum == 3)
        {
            BuZhouSi();
            if (feizifen.activeSelf)
                buzhouNum = 4;
        }
        if (buzhouNum == 4)
        {
            BuZhouWu();
            if (countN >= 24)
                buzhouNum = 5;
        }
        if (buzhouNum == 5)
        {
            BuZhouLiu();
            if (jihaobi.GetComponent<BoxCollider>().enabled)
                buzhouNum = 6;
        }
        if (buzhouNum == 6)
        {
            BuZhouQi();
            if (fanggezhi.GetComponent<BoxCollider>().enabled)
                buzhouNum = 7;
        }
        if (buzhouNum == 7)
        {
            BuZhouBa();
            if (pencial.GetComponent<BoxCollider>().enabled)
                buzhouNum = 8;
        }
        if (buzhouNum == 8)
        {
            BuZhouJiu();
        }

        // In VR mode the Respawn tag on yanShiQi is set while any animation flag holds and removed
        // otherwise; each change calls Lab3D.UpdatePlayerAndPlayerControl once.
        if (CameraMain_S.IsChange)
        {
            if (isDaoshui || isDiye || isBoli || isShouMove)
            {
                // Setting the tag also snaps the viewer to its home pose.
                if (yanShiQi.tag == "")
                {
                    yanShiQi.tag = "Respawn";
                    Lab3D.UpdatePlayerAndPlayerControl();
                    yanShiQi.position = targetPos;
                    yanShiQi.rotation = targetRot;
                }
            }
            else if (yanShiQi.tag == "Respawn")
            {
                yanShiQi.tag = "";
                Lab3D.UpdatePlayerAndPlayerControl();
            }

            // Eases the viewer home only while no click is held; the Lerp factor is moveSpeed ×
            // deltaTime, so each frame covers that fraction of the remaining distance.
            if (isSelectLookMove && Lab3D.mouseState != 1)
            {
                yanShiQi.gameObject.layer = 0;
                yanShiQi.position = Vector3.Lerp(yanShiQi.position, targetPos, moveSpeed * Time.deltaTime);
                yanShiQi.rotation = Quaternion.Lerp(yanShiQi.rotation, targetRot, moveSpeed * Time.deltaTime);
                Vector3 dir;
                dir = yanShiQi.position - targetPos;
                // Snaps to the home pose once within 0.001 and stops, since the easing alone keeps
                // shrinking the gap without closing it.
                if (dir.magnitude < 0.001f)
                {
                    yanShiQi.position = targetPos;
                    yanShiQi.rotation = targetRot;
                    isSelectLookMove = false;
                }
            }

            // Clicking the viewer itself starts the return home on later frames.
            if (yanShiQi.gameObject.layer == 8 && Lab3D.mouseState == 1)
            {
                isSelectLookMove = true;
            }
        }
        else
        {
            // Outside VR mode the Respawn tag is put back and the viewer is returned to its home
            // pose.
            if (yanShiQi.tag == "")
            {
                yanShiQi.tag = "Respawn";
                Lab3D.UpdatePlayerAndPlayerControl();
                yanShiQi.position = targetPos;
                yanShiQi.rotation = targetRot;
            }
        }
    }


    /// <summary>
    /// Plays a fixed-step flip-book on feizifen while isDonghua holds: first photos[0..24], then 24
    /// frames from the list chosen by changeNum; each loop below runs once, with i = count − 1 or
    /// countN − 1.
    /// </summary>
    void FixedUpdate()
    {
        if (!isDonghua)
            return;

        if (!isChang)
        {
            for (int i = count - 1; i < count; i++)
            {
                feizifen.GetComponent<MeshRenderer>().material.mainTexture = photos[i];
            }
        }

        // count goes from 1 to 26: frames 0 to 24 are shown, and when count reaches 26 the first
        // phase ends with no frame shown that tick.
        if (count < 26)
        {
            count++;
            if (count == 26)
            {
                // Fixed ticks slow from the default 0.02 s to 0.03 s for the second phase; this is
                // a global setting.
                UnityEngine.Time.fixedDeltaTime = 0.03f;
                isChang = true;
            }
            return;
        }

        // None of these branches runs if changeNum is outside 0 to 3.
        if (changeNum == 0)
        {
            for (int i = countN - 1; i < countN; i++)
            {
                feizifen.GetComponent<MeshRenderer>().material.mainTexture = photos01[i];
            }
        }
        else if (changeNum == 1)
        {
            for (int i = countN - 1; i < countN; i++)
            {
                feizifen.GetComponent<MeshRenderer>().material.mainTexture = photos02[i];
            }
        }
        else if (changeNum == 2)
        {
            for (int i = countN - 1; i < countN; i++)
            {
                feizifen.GetComponent<MeshRenderer>().material.mainTexture = photos03[i];
            }
        }
        else if (changeNum == 3)
        {
            for (int i = countN - 1; i < countN; i++)
            {
                feizifen.GetComponent<MeshRenderer>().material.mainTexture = photos04[i];
            }
        }

        // countN stops at 24, so after index 23 is shown that last frame repeats each tick until
        // isDonghua is cleared.
        if (countN < 24)
        {
            countN++;
            // Reaching 24 unlocks the glass, shows both diagrams, restores the 0.02 s timestep,
            // and lets step 4 move to 5.
            if (countN == 24)
            {
                boli.GetComponent<BoxCollider>().enabled = true;
                shiyitu.SetActive(true);
                shiyituVr.SetActive(true);
                UnityEngine.Time.fixedDeltaTime = 0.02f;
            }
        }
    }
    /// <summary>
    /// Each BuZhou method passes a pair of language entries for one step to
    /// TiShiCtrl.instance.BuZhouMess.
    /// </summary>
    void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["FeijuanCeShiqi2Mess6"], Lab3D.languagesDic["FeijuanCeShiqi2Mess5"]);
    }
    void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["FeijuanCeShiqi2Mess8"], Lab3D.languagesDic["FeijuanCeShiqi2Mess7"]);
            
    }
    void BuZhouSan()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["FeijuanCeShiqi2Mess12"], Lab3D.languagesDic["FeijuanCeShiqi2Mess11"]);
    }
    void BuZhouSi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["FeijuanCeShiqi2Mess14"], Lab3D.languagesDic["FeijuanCeShiqi2Mess13"]);
    
    }
    void BuZhouWu()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["FeijuanCeShiqi2Mess16"], Lab3D.languagesDic["FeijuanCeShiqi2Mess15"]);
    }
    void BuZhouLiu()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["FeijuanCeShiqi2Mess18"], Lab3D.languagesDic["FeijuanCeShiqi2Mess17"]);
    }
    void BuZhouQi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["FeijuanCeShiqi2Mess20"], Lab3D.languagesDic["FeijuanCeShiqi2Mess19"]);
    }
    void BuZhouBa()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["FeijuanCeShiqi2Mess30"], Lab3D.languagesDic["FeijuanCeShiqi2Mess29"]);
    }
    void BuZhouJiu()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["FeijuanCeShiqi2Mess32"], Lab3D.languagesDic["FeijuanCeShiqi2Mess31"]);
    }
    /// <summary>
    /// One-off hints shown for three seconds through TiShiCtrl.instance.TiShiMess.
    /// </summary>
    static void TiShiWanChengQiTaCaoZuo()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["FeijuanCeShiqi2Mess9"], 3f);
    }
    static void TiShiYiWuShui()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["FeijuanCeShiqi2Mess10"], 3f);
    }
    public static void TiShiXianDaoShui()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["FeijuanCeShiqi2Mess1"], 3f);
    }


    /// <summary>
    /// Waits two seconds after the syringe arrives, then spawns a single drop at shuidiPosition.
    /// </summary>
    IEnumerator Diye()
    {
        yield return new WaitForSeconds(2);
        Instantiate(shuidi).transform.position = shuidiPosition.transform.position;
    }

    /// <summary>
    /// Physics.gravity and Time.fixedDeltaTime are global and persist across scene loads, so both
    /// are put back to the defaults this class uses when the component is destroyed, including on
    /// restart.
    /// </summary>
    public void OnDestroy()
    {
        UnityEngine.Physics.gravity = new UnityEngine.Vector3(0, -9.81f, 0);
        UnityEngine.Time.fixedDeltaTime = 0.02f;
    }

    public void OnApplicationQuit()
    {
    }
}
