/*
 * Drives a scene in which the `rotation` transform swings around 90 degrees in proportion to a
 * signed `speed`. That speed comes each frame from how fast a tilted `line`, a dragged magnet or
 * the `huadong` part moves, and which source is used depends on whether `one`, `two` or `three` is
 * active. Screen sliders and their vr-prefixed twins copy values to each other, so either UI
 * reaches the same handlers that tilt `line`, move `circle`, open or close the switch and toggle
 * the power light. Update runs in a fixed order: raycaster switching for the camera mode, bringing
 * `yanShiQi` back into place (with an early return while it is held), switch dragging, speed
 * sampling, then deflection and step checks. Start must run before this, because it caches the
 * canvases, wires the listeners, takes the light material and sets the defaults Update reads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public partial class phy_gao_048 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start rather than Awake, so it stays null until this component's Start has run.
    /// </summary>
    public static phy_gao_048 instance;

    /// <summary>
    /// Found by name under each canvas in Start, and both reload the scene through RestartScene.
    /// </summary>
    private Button againButton, vragainButton;
    private Transform canvas, vrcanvas, cameraMain;

    /// <summary>
    /// `line` is tilted by the direction sliders, `rotation` carries the deflection in its local z
    /// angle, and `kaiguan` is the switch lever turned by dragging `dir`.
    /// </summary>
    public Transform canvasTB, line, circleDir, circle, anNiu, dianYuanLight, rotation, kaiguan, kaiguanDiZuo, ciTieC, ciTieI, dir;
    public Transform one, two, three, huadong, table1, table2, table3, changeButton, vrchangeButton;

    /// <summary>
    /// Each slider has a vr-prefixed twin, and every change handler writes its value into the twin
    /// so both UIs show the same state.
    /// </summary>
    public Slider startSlider, vrstartSlider, dianYuanSlider, vrdianYuanSlider, leftRightSlider, vrleftRightSlider, forwardBackSlider, vrforwardBackSlider, upDownSlider, vrupDownSlider;

    public phy_gao_048_FenBu_S fenBu, vrfenBu;
    public TCControler kaiguanTc;
    public Material lightMat;

    /// <summary>
    /// Signed rate shared by all three modes. Update clamps it to ±maxSpeed and turns it into a
    /// deflection of `rotation`; mode three also sets and decays it directly.
    /// </summary>
    public float speed;
    public float lerpSpeed;
    /// <summary>
    /// Current and previous-frame x Euler angle of `line`, differenced in mode one to get speed
    /// when the magnet is not held.
    /// </summary>
    public float angel, oldAngel;
    /// <summary>
    /// Coordinate of the held object in the active mode, resynced on mouse release so the next drag
    /// starts with zero difference.
    /// </summary>
    public float pos, oldPos;
    public float maxSpeed;

    /// <summary>
    /// Distance along kaiguan.forward at which the `dir` drag handle is kept.
    /// </summary>
    public float kaiguanOffset;
    /// <summary>
    /// Deflection in degrees at full scale. With speed 50 and maxSpeed 100 the needle aims at 90 -
    /// 90 * 0.5 = 45 when isNUp is set.
    /// </summary>
    public float pianZhuanMax = 90;
    /// <summary>
    /// Picks the sign of the deflection and is flipped together with a 180 degree turn of the
    /// magnet in OnClickChangeBButton.
    /// </summary>
    public bool isNUp;
    public bool isDianYuanOn;
    /// <summary>
    /// Current prompt step. Update moves it from 1 to 2 and from 4 to 5; steps 3 and 4 are set only
    /// when BuZhouSan and BuZhouSi are called.
    /// </summary>
    public int buZhouNum = 0;
    public Transform jiaZiZheng, jiaZiFu;

    public Transform red1Line, green1Line;
    public SplinePathMeshBuilder zhengScript, fuScript, red1LineScript, green1LineScript;

    /// <summary>
    /// Its pose is captured in Start as targetPos/targetRot, and it is lerped or snapped back to
    /// that pose after being moved.
    /// </summary>
    public Transform yanShiQi;
    /// <summary>
    /// True while yanShiQi is held or gliding back. While it is set, Update returns before the
    /// switch, speed and step logic.
    /// </summary>
    public bool isSelectLookMove;
    public float moveSpeed;
    public Quaternion targetRot;
    public Vector3 targetPos;
    public UnityEngine.UI.GraphicRaycaster firstGraphic;
    public List<Image> images;

    /// <summary>
    /// Update reads dropdowns2 with the index of dropdowns1 and reads fixed indices 0–5 and 0–3, so
    /// the first two lists need at least six entries and the third at least four.
    /// </summary>
    public List<Dropdown> dropdowns1, dropdowns2, dropdowns3;

    public Text restartText, vrrestartText, changeBtnTx, vrchangeBtnTx;
    public Text fenbu1Text, vrfenbu1Text, fenbu2Text, vrfenbu2Text, fenbu3Text, vrfenbu3Text;
    public Text upSdTx, vrupSdTx, leftSdTx, vrleftSdTx, forwordSdTx, vrforwordSdTx;

    public Text biao1TitleTx, biao1L1Tx, biao1L2Tx, biao1L3Tx, biao1L4Tx, biao1L5Tx, biao1L6Tx, biao1L7Tx, biao1R1Tx, biao2TitleTx, biao2L1Tx, biao2L2Tx, biao2L3Tx, biao2L4Tx, biao2L5Tx, biao2L6Tx, biao2L7Tx, biao2R1Tx;
    public Text biao3TitleTx, biao3L1Tx, biao3L2Tx, biao3L3Tx, biao3L4Tx, biao3L5Tx, biao3R1Tx;
    public Text kaiGuanSdTx, vrkaiGuanSdTx;

    /// <summary>
    /// Places the three table panels before any Start runs.
    /// </summary>
    void Awake()
    {
        table1.GetComponent<RectTransform>().anchoredPosition = new Vector2(-105f, 150);
        table2.GetComponent<RectTransform>().anchoredPosition = new Vector2(-105f, 135);
        table3.GetComponent<RectTransform>().anchoredPosition = new Vector2(-105f, 160);
    }

    /// <summary>
    /// Writes localized labels into both the screen and VR text fields. Start calls it first, and
    /// it is public so it can run again.
    /// </summary>
    public void ChangeLanguage()
    {
        upSdTx.text = Lab3D.languagesDic["phy48a1"];
        vrupSdTx.text = Lab3D.languagesDic["phy48a1"];
        forwordSdTx.text = Lab3D.languagesDic["phy48a4"];
        vrforwordSdTx.text = Lab3D.languagesDic["phy48a4"];
        restartText.text = Lab3D.languagesDic["phy48a7"];
        vrrestartText.text = Lab3D.languagesDic["phy48a7"];
        leftSdTx.text = Lab3D.languagesDic["phy48a8"];
        vrleftSdTx.text = Lab3D.languagesDic["phy48a8"];
        kaiGuanSdTx.text = Lab3D.languagesDic["phy48a5"];
        vrkaiGuanSdTx.text = Lab3D.languagesDic["phy48a5"];
        changeBtnTx.text = Lab3D.languagesDic["phy48a10"];
        vrchangeBtnTx.text = Lab3D.languagesDic["phy48a10"];
    }
    #region 初始化函数
    /// <summary>
    /// Order matters: labels are set, yanShiQi's pose is captured before anything moves it,
    /// canvases are found by name, then listeners and defaults are set, and finally step one is
    /// shown and the tables are cleared.
    /// </summary>
    void Start()
    {
        ChangeLanguage();
        targetPos = yanShiQi.position;
        targetRot = yanShiQi.rotation;
        instance = this;
        canvas = GameObject.Find("Canvas").transform;
        vrcanvas = GameObject.Find("MyTreeCanvas").transform;
        againButton = canvas.Find("AgainDelButton").GetComponent<Button>();
        againButton.onClick.AddListener(this.RestartScene);
        vragainButton = vrcanvas.Find("AgainDelButton").GetComponent<Button>();
        vragainButton.onClick.AddListener(this.RestartScene);
        // Tells the shared Lab3D scene data where the camera starts and looks, plus this scene's
        // names.
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.62f, -1.1f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0f, 0.4f, 0f);
        Lab3D.currentSceneName = "phy_gao_048";
        Lab3D.currentSceneTitleName = "libr_technology_electromagnetic_induction";
        Lab3D.currentSceneNotesName = "";
        Lab3D.titleNamePY = "gs_taojuan_pozhe";
        // Each slider and its twin get separate handlers, and those handlers forward values to
        // each other.
        startSlider.onValueChanged.AddListener(this.StartSliderChange);
        vrstartSlider.onValueChanged.AddListener(this.VRStartSliderChange);
        leftRightSlider.onValueChanged.AddListener(this.LeftRightSliderChange);
        vrleftRightSlider.onValueChanged.AddListener(this.VRLeftRightSliderChange);
        forwardBackSlider.onValueChanged.AddListener(this.ForwardBackSliderChange);
        vrforwardBackSlider.onValueChanged.AddListener(this.VRForwardBackSliderChange);
        upDownSlider.onValueChanged.AddListener(this.UpDownSliderChange);
        vrupDownSlider.onValueChanged.AddListener(this.VRUpDownSliderChange);
        dianYuanSlider.onValueChanged.AddListener(this.DianYuanSliderChange);
        vrdianYuanSlider.onValueChanged.AddListener(this.VRDianYuanSliderChange);
        //补正
        kaiguanOffset = 0.08f;
        // Defaults: magnet north up, speeds clamped to ±100, deflection eased at 3 per second,
        // power off, step counter at 0.
        isNUp = true;
        maxSpeed = 100;
        lerpSpeed = 3;
        buZhouNum = 0;
        pianZhuanMax = 90;
        isDianYuanOn = false;
        // anNiu starts hidden, so the press check in Update cannot fire until something shows it
        // again.
        anNiu.gameObject.SetActive(false);

        // Reading .material gives this renderer its own material instance, so emission changes
        // here affect only this light.
        lightMat = dianYuanLight.parent.GetComponent<MeshRenderer>().material;
        // The emission keyword has to be on for the _EmissionColor writes below and in the power
        // handlers to show.
        lightMat.EnableKeyword("_EMISSION");
        lightMat.SetColor("_EmissionColor", new Color(0f, 0.6f, 0f));

        BuZhouYi();
        StartCoroutine(ClearTable123());
    }
    /// <summary>
    /// Waits 0.1 seconds and then ends without further action.
    /// </summary>
    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }

    IEnumerator ClearTable123()
    {
        // Waits until the end of the frame so the table hierarchies exist before they are walked
        // by child index.
        yield return new WaitForEndOfFrame();
        // In each table's third child, rows from index 2 onward have the Text at a fixed child
        // path cleared; the first two rows are left alone.
        for (int i = 2; i < table1.GetChild(2).childCount; i++)
        {
            table1.GetChild(2).GetChild(i).GetChild(2).GetChild(0).GetChild(0).GetComponent<Text>().text = "";
        }
        for (int i = 2; i < table2.GetChild(2).childCount; i++)
        {
            table2.GetChild(2).GetChild(i).GetChild(2).GetChild(0).GetChild(0).GetComponent<Text>().text = "";
        }
        for (int i = 2; i < table3.GetChild(2).childCount; i++)
        {
            table3.GetChild(2).GetChild(i).GetChild(2).GetChild(0).GetChild(0).GetComponent<Text>().text = "";
        }
        table1.localScale = Vector3.one;
    }
    #endregion 初始化

    #region 滑动条赋值
    /// <summary>
    /// Any nonzero VR value maps to 1. Unity's Slider fires onValueChanged only when the value
    /// changes, so the back-and-forth with StartSliderChange stops after one round.
    /// </summary>
    private void VRStartSliderChange(float f)
    {
        if (vrstartSlider.value != 0)
        {
            startSlider.value = 1;
        }
        else
        {
            startSlider.value = 0;
        }
    }
    /// <summary>
    /// In mode three, opening the switch gives speed 80 and closing it gives -80. Update then eases
    /// that kick back to zero, so 80 decays in about 80 / 150 ≈ 0.53 s.
    /// </summary>
    private void StartSliderChange(float f)
    {
        if (startSlider.value == 0)
        {
            if (three.gameObject.activeSelf)
            {
                speed = 80f;
            }
            vrstartSlider.value = 0;
        }
        else
        {
            if (three.gameObject.activeSelf)
            {
                speed = -80f;
            }
            vrstartSlider.value = 1;
        }
    }

    /// <summary>
    /// Tilts line about x with y at 90. For example, f = 0.75 gives 90 + (0.5 - 0.75) * 8 = 88, and
    /// f runs from 94 down to 86 degrees.
    /// </summary>
    private void LeftRightSliderChange(float f)
    {
        vrleftRightSlider.value = f;
        line.eulerAngles = new Vector3(90 + (0.5f - f) * 8, 90, 90);
        // Centres the other sliders so only one axis is active. These writes run the other
        // handlers only for sliders that were not already at 0.5.
        vrforwardBackSlider.value = 0.5f;
        forwardBackSlider.value = 0.5f;
        upDownSlider.value = 0.5f;
        vrupDownSlider.value = 0.5f;

        // Puts the magnet back at its fixed x each time the rod is moved from the sliders.
        ciTieC.position = new Vector3(-0.269f, ciTieC.position.y, ciTieC.position.z);
    }
    /// <summary>
    /// Same tilt as LeftRightSliderChange, started from the VR twin.
    /// </summary>
    private void VRLeftRightSliderChange(float f)
    {
        leftRightSlider.value = f;

        line.eulerAngles = new Vector3(90 + (0.5f - f) * 8, 90, 90);
        vrforwardBackSlider.value = 0.5f;
        forwardBackSlider.value = 0.5f;
        upDownSlider.value = 0.5f;
        vrupDownSlider.value = 0.5f;
        ciTieC.position = new Vector3(-0.269f, ciTieC.position.y, ciTieC.position.z);
    }

    /// <summary>
    /// Same ±4 degree tilt, but with y and z at 0. Update's first deflection clause tests y against
    /// 90 or 270, so this tilt moves the needle in mode one only when another clause of that test
    /// holds.
    /// </summary>
    private void ForwardBackSliderChange(float f)
    {
        vrforwardBackSlider.value = f;

        line.eulerAngles = new Vector3(90 + (0.5f - f) * 8, 0, 0);
        vrleftRightSlider.value = 0.5f;
        leftRightSlider.value = 0.5f;
        upDownSlider.value = 0.5f;
        vrupDownSlider.value = 0.5f;
        ciTieC.position = new Vector3(-0.269f, ciTieC.position.y, ciTieC.position.z);
    }
    private void VRForwardBackSliderChange(float f)
    {
        forwardBackSlider.value = f;

        line.eulerAngles = new Vector3(90 + (0.5f - f) * 8, 0, 0);
        vrleftRightSlider.value = 0.5f;
        leftRightSlider.value = 0.5f;
        upDownSlider.value = 0.5f;
        vrupDownSlider.value = 0.5f;
        ciTieC.position = new Vector3(-0.269f, ciTieC.position.y, ciTieC.position.z);
    }

    /// <summary>
    /// Raises circle from 0.265 at f = 0 to 0.315 at f = 1 and stretches both line children to
    /// match (z scale 0.213 to 0.263). x and y are kept.
    /// </summary>
    private void UpDownSliderChange(float f)
    {
        vrupDownSlider.value = f;

        circle.localPosition = new Vector3(circle.localPosition.x, circle.localPosition.y, 0.265f + 0.05f * f);
        line.GetChild(0).localScale = new Vector3(line.GetChild(0).localScale.x, line.GetChild(0).localScale.y, 0.213f + 0.05f * f);
        line.GetChild(1).localScale = new Vector3(line.GetChild(1).localScale.x, line.GetChild(1).localScale.y, 0.213f + 0.05f * f);

        vrleftRightSlider.value = 0.5f;
        leftRightSlider.value = 0.5f;
        forwardBackSlider.value = 0.5f;
        vrforwardBackSlider.value = 0.5f;
        ciTieC.position = new Vector3(-0.269f, ciTieC.position.y, ciTieC.position.z);
    }
    /// <summary>
    /// The VR twin moves circle to 0.26 + 0.06 * f, which is 0.32 at f = 1, and scales the line
    /// children the same way as the screen handler.
    /// </summary>
    private void VRUpDownSliderChange(float f)
    {
        upDownSlider.value = f;

        circle.localPosition = new Vector3(circle.localPosition.x, circle.localPosition.y, 0.26f + 0.06f * f);
        line.GetChild(0).localScale = new Vector3(line.GetChild(0).localScale.x, line.GetChild(0).localScale.y, 0.213f + 0.05f * f);
        line.GetChild(1).localScale = new Vector3(line.GetChild(1).localScale.x, line.GetChild(1).localScale.y, 0.213f + 0.05f * f);

        vrleftRightSlider.value = 0.5f;
        leftRightSlider.value = 0.5f;
        forwardBackSlider.value = 0.5f;
        vrforwardBackSlider.value = 0.5f;
        ciTieC.position = new Vector3(-0.269f, ciTieC.position.y, ciTieC.position.z);
    }


    /// <summary>
    /// Only exactly 1 counts as on; any other value turns the power off.
    /// </summary>
    private void DianYuanSliderChange(float f)
    {
        if (f == 1)
        {
            isDianYuanOn = true;
        }
        else
        {
            isDianYuanOn = false;
        }

        if (isDianYuanOn)
        {
            // With the switch closed, turning power on kicks speed to -80 and turning it off kicks
            // it to 80; mode three then eases speed back to zero.
            if (startSlider.value == 1)
            {
                speed = -80f;
            }
            // Button tilt, green emission and the light object together show the on state; writing
            // the slider's own value is a no-op.
            anNiu.localEulerAngles = new Vector3(anNiu.localEulerAngles.x, anNiu.localEulerAngles.y, -20);
            lightMat.SetColor("_EmissionColor", new Color(0f, 0.6f, 0f));
            dianYuanLight.gameObject.SetActive(true);
            dianYuanSlider.value = 1;
        }
        else
        {
            if (startSlider.value == 1)
            {
                speed = 80f;
            }
            anNiu.localEulerAngles = new Vector3(anNiu.localEulerAngles.x, anNiu.localEulerAngles.y, 20);
            lightMat.SetColor("_EmissionColor", new Color(0f, 0f, 0f));
            dianYuanLight.gameObject.SetActive(false);
            dianYuanSlider.value = 0;
        }

        // Mirrors to the VR slider, whose handler writes back an equal value, so no further events
        // fire.
        vrdianYuanSlider.value = f;
    }

    /// <summary>
    /// Gives no speed kick itself. The screen-slider writes below fire DianYuanSliderChange when
    /// the value changes, and the kick happens there.
    /// </summary>
    private void VRDianYuanSliderChange(float f)
    {
        if (f == 1)
        {
            isDianYuanOn = true;
        }
        else
        {
            isDianYuanOn = false;
        }

        if (isDianYuanOn)
        {
            anNiu.localEulerAngles = new Vector3(anNiu.localEulerAngles.x, anNiu.localEulerAngles.y, -20);
            lightMat.SetColor("_EmissionColor", new Color(0f, 0.6f, 0f));
            dianYuanLight.gameObject.SetActive(true);
            dianYuanSlider.value = 1;
        }
        else
        {
            anNiu.localEulerAngles = new Vector3(anNiu.localEulerAngles.x, anNiu.localEulerAngles.y, 20);
            lightMat.SetColor("_EmissionColor", new Color(0f, 0f, 0f));
            dianYuanLight.gameObject.SetActive(false);
            dianYuanSlider.value = 0;
        }

        // Leaves the screen slider at the exact VR value after the 0/1 write above.
        dianYuanSlider.value = f;
    }
    #endregion 滑动条赋值

    #region 每帧检测
    /// <summary>
    /// Runs every frame. The block order matters, because the early return after the yanShiQi
    /// handling freezes everything below it.
    /// </summary>
    private void Update()
    {
        // The VR hint is shown only when no object named VRRoot exists; both objects are looked up
        // by name every frame.
        if (GameObject.Find("VRRoot") != null)
        {
            if (vrcanvas.Find("VRHint").gameObject.activeSelf)
            {
                vrcanvas.Find("VRHint").gameObject.SetActive(false);
            }
        }
        else
        {
            if (!vrcanvas.Find("VRHint").gameObject.activeSelf)
            {
                vrcanvas.Find("VRHint").gameObject.SetActive(true);
            }
        }

        // When IsChange is set, pointer hits on the panels go through WorldCanvasRaycast instead
        // of GraphicRaycaster; the swap runs while firstGraphic is still enabled.
        if (CameraMain_S.IsChange)
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
            if (firstGraphic.enabled)
            {
                foreach (var image in images)
                {
                    image.GetComponent<GraphicRaycaster>().enabled = false;
                    image.GetComponent<WorldCanvasRaycast>().enabled = true;
                }
                for (int b = 0; b < dropdowns1.Count; b++)
                {
                    // A dropdown with more than two children is treated as showing its list. That
                    // child and the object named DropdownBlocker under canvasTB are destroyed at
                    // once, so no list stays open across the swap.
                    if (dropdowns1[b].transform.childCount > 2)
                    {
                        DestroyImmediate(dropdowns1[b].transform.GetChild(2).gameObject);
                        DestroyImmediate(canvasTB.Find("DropdownBlocker").gameObject);
                    }
                    if (dropdowns2[b].transform.childCount > 2)
                    {
                        DestroyImmediate(dropdowns2[b].transform.GetChild(2).gameObject);
                        DestroyImmediate(canvasTB.Find("DropdownBlocker").gameObject);
                    }
                }
                for (int c = 0; c < dropdowns3.Count; c++)
                {
                    if (dropdowns3[c].transform.childCount > 2)
                    {
                        DestroyImmediate(dropdowns3[c].transform.GetChild(2).gameObject);
                        DestroyImmediate(canvasTB.Find("DropdownBlocker").gameObject);
                    }
                }
            }

            // While any dropdown in a group has its list open, the caption Text of every dropdown
            // in that group stops being a raycast target; all are re-enabled once none are open.
            if (dropdowns1[0].transform.childCount > 2 || dropdowns1[1].transform.childCount > 2 || dropdowns1[2].transform.childCount > 2
                || dropdowns1[3].transform.childCount > 2 || dropdowns1[4].transform.childCount > 2 || dropdowns1[5].transform.childCount > 2)
            {
                for (int k = 0; k < 6; k++)
                {
                    dropdowns1[k].transform.GetChild(0).GetComponent<Text>().raycastTarget = false;
                }
            }
            else
            {
                for (int k = 0; k < 6; k++)
                {
                    dropdowns1[k].transform.GetChild(0).GetComponent<Text>().raycastTarget = true;
                }
            }

            if (dropdowns2[0].transform.childCount > 2 || dropdowns2[1].transform.childCount > 2 || dropdowns2[2].transform.childCount > 2
                || dropdowns2[3].transform.childCount > 2 || dropdowns2[4].transform.childCount > 2 || dropdowns2[5].transform.childCount > 2)
            {
                for (int k = 0; k < 6; k++)
                {
                    dropdowns2[k].transform.GetChild(0).GetComponent<Text>().raycastTarget = false;
                }
            }
            else
            {
                for (int k = 0; k < 6; k++)
                {
                    dropdowns2[k].transform.GetChild(0).GetComponent<Text>().raycastTarget = true;
                }
            }

            if (dropdowns3[0].transform.childCount > 2 || dropdowns3[1].transform.childCount > 2
                || dropdowns3[2].transform.childCount > 2 || dropdowns3[3].transform.childCount > 2)
            {
                for (int k = 0; k < 4; k++)
                {
                    dropdowns3[k].transform.GetChild(0).GetComponent<Text>().raycastTarget = false;
                }
            }
            else
            {
                for (int k = 0; k < 4; k++)
                {
                    dropdowns3[k].transform.GetChild(0).GetComponent<Text>().raycastTarget = true;
                }
            }
        }
        else if (!CameraMain_S.IsChange)
        {
            // The reverse swap back to GraphicRaycaster also closes open lists and restores every
            // caption as a raycast target.
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
            if (!firstGraphic.enabled)
            {
                foreach (var image in images)
                {
                    image.GetComponent<GraphicRaycaster>().enabled = true;
                    image.GetComponent<WorldCanvasRaycast>().enabled = false;
                }
                for (int d = 0; d < dropdowns1.Count; d++)
                {
                    if (dropdowns1[d].transform.childCount > 2)
                    {
                        DestroyImmediate(dropdowns1[d].transform.GetChild(2).gameObject);
                        DestroyImmediate(canvasTB.Find("DropdownBlocker").gameObject);
                    }
                    if (dropdowns2[d].transform.childCount > 2)
                    {
                        DestroyImmediate(dropdowns2[d].transform.GetChild(2).gameObject);
                        DestroyImmediate(canvasTB.Find("DropdownBlocker").gameObject);
                    }
                }
                for (int f = 0; f < dropdowns3.Count; f++)
                {
                    if (dropdowns3[f].transform.childCount > 2)
                    {
                        DestroyImmediate(dropdowns3[f].transform.GetChild(2).gameObject);
                        DestroyImmediate(canvasTB.Find("DropdownBlocker").gameObject);
                    }
                }
                for (int g = 0; g < dropdowns1.Count; g++)
                {
                    dropdowns1[g].transform.GetChild(0).GetComponent<Text>().raycastTarget = true;
                }
                for (int h = 0; h < dropdowns2.Count; h++)
                {
                    dropdowns2[h].transform.GetChild(0).GetComponent<Text>().raycastTarget = true;
                }
                for (int i = 0; i < dropdowns3.Count; i++)
                {
                    dropdowns3[i].transform.GetChild(0).GetComponent<Text>().raycastTarget = true;
                }
            }
        }

        // In VR the table canvas becomes world-space at a fixed pose and scale 0.0035, and this is
        // reapplied every frame. It uses the camera named VRCamera when that object exists.
        if (CameraMain_S.IsVR)
        {
            canvasTB.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
            if (GameObject.Find("VRCamera") != null)
            {
                canvasTB.GetComponent<Canvas>().worldCamera = GameObject.Find("VRCamera").GetComponent<Camera>();
            }
            canvasTB.position = new Vector3(0f, 0.781f, 0.584f);
            canvasTB.localScale = new Vector3(0.0035f, 0.0035f, 0.0035f);
            foreach (var image in images)
            {
                image.gameObject.layer = LayerMask.NameToLayer("UI");
            }
            // The table canvas uses the same raycaster choice as the panels, following IsChange.
            if (CameraMain_S.IsChange)
            {
                canvasTB.GetComponent<GraphicRaycaster>().enabled = false;
                canvasTB.GetComponent<WorldCanvasRaycast>().enabled = true;
            }
            else if (!CameraMain_S.IsChange)
            {
                canvasTB.GetComponent<GraphicRaycaster>().enabled = true;
                canvasTB.GetComponent<WorldCanvasRaycast>().enabled = false;
            }
        }

        if (CameraMain_S.IsChange)
        {
            // The tag change from Wood to Untagged happens once per switch into this mode, and
            // Lab3D.UpdatePlayerAndPlayerControl is called to pick it up.
            if (yanShiQi.tag == "Wood")
            {
                yanShiQi.tag = "Untagged";
                Lab3D.UpdatePlayerAndPlayerControl();
            }

            if (isSelectLookMove)
            {
                // Once released (mouseState not 1), the object leaves layer 8 and closes moveSpeed
                // * deltaTime of the remaining gap each frame. For example, moveSpeed 5 at 60 fps
                // covers about 8% per frame.
                if (Lab3D.mouseState != 1)
                {
                    yanShiQi.gameObject.layer = 0;
                    yanShiQi.position = Vector3.Lerp(yanShiQi.position, targetPos, moveSpeed * Time.deltaTime);
                    yanShiQi.rotation = Quaternion.Lerp(yanShiQi.rotation, targetRot, moveSpeed * Time.deltaTime);
                    Vector3 offset = yanShiQi.position - targetPos;
                    // It snaps within 1 mm, because lerping alone would never land exactly. The
                    // clips and leads are then shown again, and their spline meshes are rebuilt.
                    if (offset.magnitude < 0.001f)
                    {
                        yanShiQi.position = targetPos;
                        yanShiQi.rotation = targetRot;
                        jiaZiZheng.gameObject.SetActive(true);
                        jiaZiFu.gameObject.SetActive(true);
                        red1Line.gameObject.SetActive(true);
                        green1Line.gameObject.SetActive(true);
                        StartCoroutine(RefreshLine());
                        isSelectLookMove = false;
                    }
                }
            }

            // Layer 8 together with mouseState 1 is how this class detects a held object. Grabbing
            // yanShiQi hides the clips and leads until it settles again.
            if (yanShiQi.gameObject.layer == 8)
            {
                if (Lab3D.mouseState == 1)
                {
                    red1Line.gameObject.SetActive(false);
                    green1Line.gameObject.SetActive(false);
                    jiaZiZheng.gameObject.SetActive(false);
                    jiaZiFu.gameObject.SetActive(false);
                    isSelectLookMove = true;
                }
            }
        }
        else if (!CameraMain_S.IsChange)
        {
            // Leaving the mode restores the Wood tag and snaps yanShiQi straight to its captured
            // pose, with no lerp.
            if (yanShiQi.tag == "Untagged")
            {
                yanShiQi.tag = "Wood";
                Lab3D.UpdatePlayerAndPlayerControl();
                yanShiQi.position = targetPos;
                yanShiQi.rotation = targetRot;
                jiaZiZheng.gameObject.SetActive(true);
                jiaZiFu.gameObject.SetActive(true);
                red1Line.gameObject.SetActive(true);
                green1Line.gameObject.SetActive(true);
                StartCoroutine(RefreshLine());
            }
        }

        // Stops here while yanShiQi is held or moving, so switch, speed, deflection and step logic
        // stay frozen.
        if (isSelectLookMove)
        {
            return;
        }

        #region 按钮逻辑
        // A closed switch forces the lever's x angle to 0.
        if (startSlider.value == 1)
        {
            if (kaiguan.localEulerAngles.x != 0)
            {
                kaiguan.localEulerAngles = new Vector3(0, kaiguan.localEulerAngles.y, kaiguan.localEulerAngles.z);
            }
        }
        else if (startSlider.value == 0)
        {
            // While open, the lever rests at 300 (60 degrees up). If it is released within 30
            // degrees of closed (x ≥ 330), it snaps shut and closes the switch.
            if (kaiguan.localEulerAngles.x < 330)
            {
                kaiguan.localEulerAngles = new Vector3(300, kaiguan.localEulerAngles.y, kaiguan.localEulerAngles.z);
            }
            else if (kaiguan.localEulerAngles.x >= 330)
            {
                if (Lab3D.mouseState == 0)
                {
                    kaiguan.localEulerAngles = new Vector3(0, kaiguan.localEulerAngles.y, kaiguan.localEulerAngles.z);
                    startSlider.value = 1;
                }
            }
        }
        #endregion

        #region 开关转动
        if (dir.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            // While `dir` is held, the lever aims at dir's child and the handle is kept
            // kaiguanOffset ahead of it. An x angle above 350 or below 5 counts as closed.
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
            // When not held, the handle is pulled back onto the lever and faces it, so it follows
            // the lever set by the slider.
            dir.gameObject.layer = 0;
            dir.position = kaiguan.position + kaiguan.forward * kaiguanOffset;
            dir.LookAt(kaiguan.position, Vector3.back);
        }
        #endregion

        // On release, the active mode's object drops off layer 8 and pos/oldPos are resynced, so
        // no jump appears in the next speed sample.
        if (Lab3D.mouseState == 0)
        {
            if (one.gameObject.activeSelf)
            {
                ciTieC.gameObject.layer = 0;
                pos = ciTieC.position.x;
                oldPos = pos;
            }
            else if (two.gameObject.activeSelf && !three.gameObject.activeSelf)
            {
                ciTieI.gameObject.layer = 0;
                pos = ciTieI.position.y;
                oldPos = pos;
            }
            else if (three.gameObject.activeSelf)
            {
                huadong.gameObject.layer = 0;
                pos = huadong.position.x;
                oldPos = pos;
            }
        }

        if (one.gameObject.activeSelf)
        {
            // Not held: speed is the rod's x-angle change per second. For example, 88 to 89
            // degrees in 0.02 s gives 50, negated unless y reads 90.
            if (ciTieC.gameObject.layer != 8)
            {
                angel = line.eulerAngles.x;
                if (line.eulerAngles.y == 90)
                {
                    // Unity reports a pitch past 90 as an equivalent rotation with x below 90 and
                    // y, z shifted by 180. The sign flip here and the 270 check in the deflection
                    // test rely on that readback.
                    speed = (angel - oldAngel) / Time.deltaTime;
                }
                else
                {
                    speed = -(angel - oldAngel) / Time.deltaTime;
                }
                oldAngel = angel;
            }
            else
            {
                // While the magnet is held, the rod sliders are forced back to centre.
                if (forwardBackSlider.value != 0.5f || leftRightSlider.value != 0.5f)
                {
                    forwardBackSlider.value = 0.5f;
                    leftRightSlider.value = 0.5f;
                }
                pos = ciTieC.position.x;
                // Velocity along x scaled by 100. For example, 0.001 m in 0.02 s gives 0.05 m/s,
                // so speed is 5.
                speed = (pos - oldPos) / Time.deltaTime * 100;
                oldPos = pos;
            }
        }
        else if (two.gameObject.activeSelf && !three.gameObject.activeSelf)
        {
            // Dropping the magnet to the floor while holding it releases it, turns it north-up,
            // clears ShowLine.UseObj and lifts it back to y = 0.3.
            if (ciTieI.gameObject.layer == 8 && ciTieI.position.y < 0.01f)
            {
                ciTieI.gameObject.layer = 0;
                ciTieI.eulerAngles = new Vector3(90, 0, 0);
                isNUp = true;
                ShowLine.UseObj = null;
                ciTieI.position = new Vector3(0, 0.3f, 0);
            }
            // Vertical velocity times 100 drives the needle only while the magnet is held above
            // the floor.
            if (ciTieI.gameObject.layer == 8 && ciTieI.position.y > 0.01f)
            {
                pos = ciTieI.position.y;
                speed = (pos - oldPos) / Time.deltaTime * 100;
                oldPos = pos;
            }
            // In mode two, speed is zero whenever the magnet is not held.
            if (ciTieI.gameObject.layer == 0)
            {
                speed = 0;
            }
        }
        else if (three.gameObject.activeSelf)
        {
            // A held slider sets speed from its x velocity times 100; otherwise speed decays at
            // 150 per second.
            if (huadong.gameObject.layer == 8)
            {
                pos = huadong.position.x;
                speed = (pos - oldPos) / Time.deltaTime * 100;
                oldPos = pos;
            }
            else if (startSlider.value == 0 || !isDianYuanOn)
            {
                // Switch open or power off: a positive kick decays to zero, and any negative value
                // is zeroed at once.
                if (speed > 0)
                {
                    speed -= Time.deltaTime * 150;
                }
                else
                {
                    speed = 0;
                }
            }
            else
            {
                // Switch closed with power on: a negative kick rises to zero, and any positive
                // value is zeroed at once.
                if (speed < 0)
                {
                    speed += Time.deltaTime * 150;
                }
                else
                {
                    speed = 0;
                }
            }
        }

        // The needle moves only in these cases: mode one with the switch closed and the rod on the
        // side axis, a held magnet, mode two, or mode three in the listed switch, power and hold
        // states. Otherwise it stays where it is.
        if (((line.eulerAngles.y == 90 || line.eulerAngles.y == 270) && startSlider.value == 1)
            || ((ciTieC.gameObject.layer == 8 || ciTieI.gameObject.layer == 8) && Lab3D.mouseState == 1)
            || (two.gameObject.activeSelf && !three.gameObject.activeSelf)
            || (three.gameObject.activeSelf
                && ((startSlider.value == 1 && (huadong.gameObject.layer == 0 || isDianYuanOn))
                    || (isDianYuanOn && startSlider.value == 0 && huadong.gameObject.layer == 0))))
        {
            // North up: negative speed swings past 90 and positive speed swings below it. For
            // example, speed -50 with max 100 aims at 90 + 90 * 0.5 = 135.
            if (isNUp)
            {
                if (speed < 0)
                {
                    // The clamp writes back into speed itself, so the mode-three decay starts from
                    // at most ±maxSpeed.
                    if (speed < -maxSpeed)
                    {
                        speed = -maxSpeed;
                    }
                    // Eases by lerpSpeed * deltaTime of the gap each frame, about 5% at 60 fps
                    // with lerpSpeed 3.
                    rotation.localEulerAngles = new Vector3(rotation.localEulerAngles.x, rotation.localEulerAngles.y, Mathf.Lerp(rotation.localEulerAngles.z, 90 + pianZhuanMax * (speed / -(maxSpeed)), lerpSpeed * Time.deltaTime));
                }
                else if (speed > 0)
                {
                    if (speed > maxSpeed)
                    {
                        speed = maxSpeed;
                    }
                    rotation.localEulerAngles = new Vector3(rotation.localEulerAngles.x, rotation.localEulerAngles.y, Mathf.Lerp(rotation.localEulerAngles.z, 90 - pianZhuanMax * (speed / (maxSpeed)), lerpSpeed * Time.deltaTime));
                }
                else if (speed == 0)
                {
                    rotation.localEulerAngles = new Vector3(rotation.localEulerAngles.x, rotation.localEulerAngles.y, Mathf.Lerp(rotation.localEulerAngles.z, 90, lerpSpeed * Time.deltaTime));
                }
            }
            else
            {
                // North down mirrors the targets, so the same speed swings the needle to the other
                // side of 90.
                if (speed < 0)
                {
                    if (speed < -maxSpeed)
                    {
                        speed = -maxSpeed;
                    }
                    rotation.localEulerAngles = new Vector3(rotation.localEulerAngles.x, rotation.localEulerAngles.y, Mathf.Lerp(rotation.localEulerAngles.z, 90 - pianZhuanMax * (speed / -(maxSpeed)), lerpSpeed * Time.deltaTime));
                }
                else if (speed > 0)
                {
                    if (speed > maxSpeed)
                    {
                        speed = maxSpeed;
                    }
                    rotation.localEulerAngles = new Vector3(rotation.localEulerAngles.x, rotation.localEulerAngles.y, Mathf.Lerp(rotation.localEulerAngles.z, 90 + pianZhuanMax * (speed / (maxSpeed)), lerpSpeed * Time.deltaTime));
                }
                else if (speed == 0)
                {
                    rotation.localEulerAngles = new Vector3(rotation.localEulerAngles.x, rotation.localEulerAngles.y, Mathf.Lerp(rotation.localEulerAngles.z, 90, lerpSpeed * Time.deltaTime));
                }
            }
        }

        // A press on the held button toggles the power once. Setting mouseState to 0 consumes the
        // press so the toggle does not repeat next frame.
        if (anNiu.gameObject.layer == 8)
        {
            if (Lab3D.mouseState == 1)
            {
                DianYuanButtonOnClick();
                Lab3D.mouseState = 0;
            }
        }

        // Step one moves to step two as soon as the side-tilt slider leaves centre.
        if (buZhouNum == 1)
        {
            if (leftRightSlider.value != 0.5f)
            {
                BuZhouEr();
            }
        }

        // Step four moves to step five once the switch is closed and the power is on.
        if (buZhouNum == 4)
        {
            if (startSlider.value == 1)
            {
                if (isDianYuanOn)
                {
                    BuZhouWu();
                }
            }
        }
    }
    #endregion

    #region  bub
    /// <summary>
    /// 刷新表笔线路
    /// </summary>
    IEnumerator RefreshLine()
    {
        // Waits 0.05 s after the clips and leads are moved before the four spline meshes are
        // rebuilt.
        yield return new WaitForSeconds(0.05f);
        zhengScript.Refresh();
        fuScript.Refresh();
        red1LineScript.Refresh();
        green1LineScript.Refresh();
    }
    #endregion
    #region 重新开始
    /// <summary>
    /// 重新开始
    /// </summary>
    private void RestartScene()
    {
        // Reloading by name rebuilds the whole scene, so Start runs again and every default is
        // restored.
        SceneManager.LoadScene("phy_gao_048");
    }
    #endregion

    #region 步骤显示
    /// <summary>
    /// 步骤一
    /// </summary>
    public void BuZhouYi()
    {
        // Each step method shows a pair of localized prompt texts and sets buZhouNum to its own
        // step number.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["phy48hua1"], Lab3D.languagesDic["phy48hua2"]);
        buZhouNum = 1;
    }
    /// <summary>
    /// 步骤二
    /// </summary>
    public void BuZhouEr()
    {
        // Step two: shows the next prompt pair and sets buZhouNum to 2.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["phy48hua3"], Lab3D.languagesDic["phy48hua4"]);
        buZhouNum = 2;
    }
    /// <summary>
    /// 步骤三
    /// </summary>
    public void BuZhouSan()
    {
        // Step three: sets buZhouNum to 3; Update never calls this.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["phy48hua5"], Lab3D.languagesDic["phy48hua6"]);
        buZhouNum = 3;
    }
    /// <summary>
    /// 步骤四
    /// </summary>
    public void BuZhouSi()
    {
        // Step four: sets buZhouNum to 4, which Update needs before it can move on to step five.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["phy48hua7"], Lab3D.languagesDic["phy48hua8"]);
        buZhouNum = 4;
    }
    /// <summary>
    /// 步骤五
    /// </summary>
    public void BuZhouWu()
    {
        // Step five: the last step; Update makes no further transitions after it.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["phy48hua9"], Lab3D.languagesDic["phy48hua10"]);
        buZhouNum = 5;
    }
    #endregion

    #region 按键逻辑
    public void DianYuanButtonOnClick()
    {
        // Toggles the power state first, so the visuals below follow the new state.
        isDianYuanOn = !isDianYuanOn;

        if (isDianYuanOn)
        {
            anNiu.localEulerAngles = new Vector3(anNiu.localEulerAngles.x, anNiu.localEulerAngles.y, -20);
            lightMat.SetColor("_EmissionColor", new Color(0f, 0.6f, 0f));
            dianYuanLight.gameObject.SetActive(true);
            // Writing the slider fires DianYuanSliderChange when the value changes, which mirrors
            // the VR slider and applies the switch-closed speed kick.
            dianYuanSlider.value = 1;
        }
        else
        {
            anNiu.localEulerAngles = new Vector3(anNiu.localEulerAngles.x, anNiu.localEulerAngles.y, 20);
            lightMat.SetColor("_EmissionColor", new Color(0f, 0f, 0f));
            dianYuanLight.gameObject.SetActive(false);
            dianYuanSlider.value = 0;
        }

        // Drops the button off layer 8 so Update's press check does not fire again.
        anNiu.gameObject.layer = 0;
        ShowLine.IsResUse = true;
    }

    public void OnClickChangeBButton()
    {
        // Flipping isNUp mirrors the deflection, and the active magnet is turned 180 degrees to
        // match.
        isNUp = !isNUp;
        if (one.gameObject.activeSelf)
        {
            ciTieC.localEulerAngles = new Vector3(ciTieC.localEulerAngles.x + 180, ciTieC.localEulerAngles.y, ciTieC.localEulerAngles.z);
        }
        else if (two.gameObject.activeSelf)
        {
            // In mode two, a magnet on the floor is turned about y and one in the air about x.
            // Mode one is checked first, so it wins if both are active.
            if (ciTieI.position.y < 0.01f)
            {
                ciTieI.localEulerAngles = new Vector3(ciTieI.localEulerAngles.x, ciTieI.localEulerAngles.y + 180, ciTieI.localEulerAngles.z);
            }
            else
            {
                ciTieI.localEulerAngles = new Vector3(ciTieI.localEulerAngles.x + 180, ciTieI.localEulerAngles.y, ciTieI.localEulerAngles.z);
            }
        }
    }
    #endregion



    /// <summary>
    /// Unity calls this on quit; it does nothing here.
    /// </summary>
    public void OnApplicationQuit()
    {
    }
}
