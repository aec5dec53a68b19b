/*
 * Runs a Unity scene in which two gears turn, the left and right transforms sit at one of three
 * heights chosen by sliders, and the left and right light objects switch on according to those
 * heights and the small gear's angle. Start localizes the labels, hooks up the restart buttons,
 * links each screen slider to its VR twin and sets the gear speeds. Update then works through a
 * fixed sequence each frame: VR canvas setup, gear rotation and light choice, glass tints,
 * heights, the recording timer, the step prompt, and last the return of zMoveTra to the origin.
 * The record and clear handlers share iRecordState and the curve list with
 * phy_gao_056_DataSetting.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class phy_gao_056 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, not Awake, so any script that reads it before this object's Start runs
    /// gets null.
    /// </summary>
    public static phy_gao_056 instance;
    Button againButton;
    Button vragainButton;
    /// <summary>
    /// These are switched on every frame while CameraMain_S.IsChange is true; nothing in this class
    /// switches them off again.
    /// </summary>
    public Transform tuVRNoClickButtom;
    public Transform tuVRNoClickTop;
    Transform canvas;
    Transform vrcanvas;
    Transform cameraMain;
    /// <summary>
    /// While CameraMain_S.IsVR is true, Update moves this canvas into world space at a fixed pose
    /// every frame; no branch here puts it back.
    /// </summary>
    public Transform canvasTB;
    //灯泡的亮
    public Transform leftLight;
    public Transform rightLight;
    public Transform rotationDa;
    public Transform rotationXiao;
    public Transform panelBody;
    /// <summary>
    /// Moved only along local y, to -0.33, -0.4 or -0.46 for slider values 0, 1 and 2.
    /// </summary>
    public Transform left;
    public Transform right;
    /// <summary>
    /// redGlass follows leftLight and greenGlass follows rightLight; these are shared materials, so
    /// every renderer using them changes color.
    /// </summary>
    public Material redGlass;
    public Material greenGlass;
    /// <summary>
    /// Update compares these values to exactly 0, 1 and 2; the VR copies only mirror them.
    /// </summary>
    public Slider leftMoveSlider;
    public Slider vrleftMoveSlider;
    public Slider rightMoveSlider;
    public Slider vrrightMoveSlider;
    public Text recordButtonText;
    /// <summary>
    /// 大齿轮转速
    /// </summary>
    public float rotationDaSpeed;
    /// <summary>
    /// 小齿轮转速
    /// </summary>
    public float rotationXiaoSpeed;
    /// <summary>
    /// 灯泡亮度增减速度
    /// </summary>
    public float lightSpeed;
    /// <summary>
    /// 开始计时
    /// </summary>
    public float startTime;
    //start/stop
    public Text startButtonText;
    public Text vrstartButtonText;
    /// <summary>
    /// Acts as both switch and speed: at 1 or below the gears stop and both lights go off, above 1
    /// its value multiplies both gear speeds.
    /// </summary>
    public Slider startSlider;
    public Slider vrstartSlider;
    public bool isStart;
    /// <summary>
    /// Holds 1 after BuZhouYi and 2 after BuZhouEr; Update moves it from 1 to 2.
    /// </summary>
    public float buZhouNum;
    //平移
    public Transform zMoveTra;
    /// <summary>
    /// Set while Lab3D.mouseState is 1 and cleared once zMoveTra is within 0.0001 of the origin.
    /// </summary>
    public bool isSelectLookMove;
    /// <summary>
    /// Scales the per-frame Lerp factor for the return of zMoveTra; this class never assigns it.
    /// </summary>
    public float moveSpeed;
    //图像展示
    public RectTransform tuXiang;
    public Text restart;
    public Text vrrestart;
    public Text zhuanDongSuLvText;
    public Text vrzhuanDongSuLvText;
    public Text manText;
    public Text vrmanText;
    public Text kuaiText;
    public Text vrkuaiText;
    public Text zuoCeDianShuaText;
    public Text vrzuoCeDianShuaText;
    public Text zuoCeNeiCeText;
    public Text vrzuoCeNeiCeText;
    public Text zuoCeWaiCeText;
    public Text vrzuoCeWaiCeText;
    public Text youCeDianShuaText;
    public Text vryouCeDianShuaText;
    public Text youCeNeiCeText;
    public Text vryouCeNeiCeText;
    public Text youCeWaiCeText;
    public Text vryouCeWaiCeText;
    public Text jiLuShuJuText;
    public Text shanChuQuXianText;
    public Text tuXiangTitleText;
    void Awake()
    {
    }
    /// <summary>
    /// 更改语言
    /// </summary>
    public void ChangeLanguage()
    {
        // Each screen label and its VR twin get the same entry; recordButtonText is not set here
        // but by the record and clear handlers.
        restart.text = Lab3D.languagesDic["重置"];
        vrrestart.text = Lab3D.languagesDic["重置"];
        zhuanDongSuLvText.text = Lab3D.languagesDic["转动速度"];
        vrzhuanDongSuLvText.text = Lab3D.languagesDic["转动速度"];
        manText.text = Lab3D.languagesDic["慢"];
        vrmanText.text = Lab3D.languagesDic["慢"];
        kuaiText.text = Lab3D.languagesDic["快"];
        vrkuaiText.text = Lab3D.languagesDic["快"];
        zuoCeDianShuaText.text = Lab3D.languagesDic["左侧点刷"];
        vrzuoCeDianShuaText.text = Lab3D.languagesDic["左侧点刷"];
        zuoCeNeiCeText.text = Lab3D.languagesDic["左测内侧"];
        vrzuoCeNeiCeText.text = Lab3D.languagesDic["左测内侧"];
        zuoCeWaiCeText.text = Lab3D.languagesDic["左测外侧"];
        vrzuoCeWaiCeText.text = Lab3D.languagesDic["左测外侧"];
        youCeDianShuaText.text = Lab3D.languagesDic["右侧点刷"];
        vryouCeDianShuaText.text = Lab3D.languagesDic["右侧点刷"];
        youCeNeiCeText.text = Lab3D.languagesDic["右测内侧"];
        vryouCeNeiCeText.text = Lab3D.languagesDic["右测内侧"];
        youCeWaiCeText.text = Lab3D.languagesDic["右测外侧"];
        vryouCeWaiCeText.text = Lab3D.languagesDic["右测外侧"];
        jiLuShuJuText.text = Lab3D.languagesDic["记录数据"];
        shanChuQuXianText.text = Lab3D.languagesDic["删除曲线"];
    }
    /// <summary>
    /// Use this for initialization
    /// </summary>
    void Start()
    {
        // Uses only the Text fields assigned to this component, so it runs before the lookups
        // below without depending on them.
        ChangeLanguage();
        instance = this;
        // Both canvases are found by name; if either is missing, .transform throws and the rest of
        // Start does not run.
        canvas = UnityEngine.GameObject.Find("WorldCanvasText").transform;
        vrcanvas = UnityEngine.GameObject.Find("VRCanvas").transform;
        againButton = canvas.Find("Again").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("Again").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.67f, -1.1f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.45f, 0);
        Lab3D.currentSceneName = "phy_gao_056";//设置此场景的英文名字
        Lab3D.currentSceneTitleName = "高中检验中冲突的可控力学-探图";/// 设置此场景 title 名称
        Lab3D.currentSceneNotesName = "高中检验中冲突的可控力学-探图";
        Lab3D.titleNamePY = "phy_gao_056";
        // Each handler copies its value to the twin slider. Unity's Slider raises onValueChanged
        // only when the value really changes, so the echo back stops after one round instead of
        // looping.
        startSlider.onValueChanged.AddListener(StartSliderChange);
        vrstartSlider.onValueChanged.AddListener(VRStartSliderChange);
        leftMoveSlider.onValueChanged.AddListener(LeftMoveSliderChange);
        vrleftMoveSlider.onValueChanged.AddListener(VRLeftMoveSliderChange);
        rightMoveSlider.onValueChanged.AddListener(RightMoveSliderChange);
        vrrightMoveSlider.onValueChanged.AddListener(VRRightMoveSliderChange);
        // Degrees per second at a multiplier of 1; the small gear turns three times as fast as the
        // large one.
        rotationDaSpeed = 150;
        rotationXiaoSpeed = 450;
        lightSpeed = 1.2f;
        isStart = false;
        // Both sliders are set to 1 so neither relies on the mirror listener; 1 fails the "> 1.0f"
        // test, so the gears start at rest.
        startSlider.value = 1;
        vrstartSlider.value = 1;
        // Shows the first prompt and sets buZhouNum to 1, which Update watches.
        BuZhouYi();
    }
    /// <summary>
    /// Waits 0.1 seconds and then ends with no further work.
    /// </summary>
    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }
    /// <summary>
    /// Every handler below sets Lab3D.isMouseCtrlButton before copying the value to its twin.
    /// </summary>
    void VRStartSliderChange(float f)
    {
        Lab3D.isMouseCtrlButton = true;
        startSlider.value = f;
    }
    void StartSliderChange(float f)
    {
        Lab3D.isMouseCtrlButton = true;
        vrstartSlider.value = f;
    }
    void VRLeftMoveSliderChange(float f)
    {
        Lab3D.isMouseCtrlButton = true;
        leftMoveSlider.value = f;
    }
    void LeftMoveSliderChange(float f)
    {
        Lab3D.isMouseCtrlButton = true;
        vrleftMoveSlider.value = f;
    }
    void VRRightMoveSliderChange(float f)
    {
        Lab3D.isMouseCtrlButton = true;
        rightMoveSlider.value = f;
    }
    void RightMoveSliderChange(float f)
    {
        Lab3D.isMouseCtrlButton = true;
        vrrightMoveSlider.value = f;
    }
    // Update is called once per frame
    void Update()
    {
        if (CameraMain_S.IsChange)
        {
            tuVRNoClickButtom.gameObject.SetActive(true);
            tuVRNoClickTop.gameObject.SetActive(true);
            // Hides children 5 to 12, eight in all, of the parent of tuVRNoClickTop; that parent
            // needs at least 13 children or GetChild throws.
            for (int i = 5; i < 13; i++)
            {
                tuVRNoClickTop.parent.GetChild(i).gameObject.SetActive(false);
            }
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }
        if (CameraMain_S.IsVR)
        {
            canvasTB.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
            if (GameObject.Find("CanvasCamera") != null)
            {
                canvasTB.GetComponent<Canvas>().worldCamera = GameObject.Find("CanvasCamera").GetComponent<Camera>();
            }
            // Position and scale are forced every frame, so moving canvasTB while IsVR holds has
            // no lasting effect.
            canvasTB.position = new Vector3(0, 0.781f, 0.584f);
            canvasTB.localScale = new Vector3(0.0035f, 0.0035f, 0.0035f);
            // Exactly one of the two raycasters is enabled: WorldCanvasRaycast under IsChange,
            // GraphicRaycaster otherwise.
            if (CameraMain_S.IsChange)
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
        //大齿轮转动
        if (startSlider.value > 1.0f)
        {
            // Example: at startSlider 2 and 60 fps (deltaTime about 0.0167) the large gear turns
            // 150 × 0.0167 × 2 = 5 degrees this frame and the small one 15.
            rotationDa.Rotate(Vector3.up, rotationDaSpeed * Time.deltaTime* startSlider.value, Space.Self);
            rotationXiao.Rotate(Vector3.up, rotationXiaoSpeed * Time.deltaTime * startSlider.value, Space.Self);
            // Equal slider values 0/0 and 2/2 give no light and 1/1 keeps the right light on;
            // every other pair lights one side in the first half of the small gear's turn and the
            // other side or nothing in the second half. Only the exact values 0, 1 and 2 match;
            // any other value leaves the lights as the previous frame set them.
            if (leftMoveSlider.value == 0)
            {
                if (rightMoveSlider.value == 0)
                {
                    rightLight.gameObject.SetActive(false);
                    leftLight.gameObject.SetActive(false);
                }
                else if (rightMoveSlider.value == 1)
                {
                    // localEulerAngles.y lies in [0, 360), so this test picks the first half of
                    // each small-gear turn.
                    if (rotationXiao.localEulerAngles.y < 180)
                    {
                        leftLight.gameObject.SetActive(false);
                        rightLight.gameObject.SetActive(true);
                        // Intensity is |8 sin y|: y = 30 gives 4, y = 90 gives the peak of 8, and
                        // y near 0 or 180 gives 0. It reads instance.rotationXiao, which is this
                        // object's own field when instance is this object.
                        rightLight.GetChild(0).GetComponent<Light>().intensity = Mathf.Abs(8 * Mathf.Sin(instance.rotationXiao.localEulerAngles.y * Mathf.Deg2Rad));
                    }
                    else
                    {
                        leftLight.gameObject.SetActive(false);
                        rightLight.gameObject.SetActive(false);
                        rightLight.GetChild(0).GetComponent<Light>().intensity = 0;
                    }
                }
                else if (rightMoveSlider.value == 2)
                {
                    if (rotationXiao.localEulerAngles.y < 180)
                    {
                        leftLight.gameObject.SetActive(false);
                        rightLight.gameObject.SetActive(true);
                        rightLight.GetChild(0).GetComponent<Light>().intensity = Mathf.Abs(8 * Mathf.Sin(instance.rotationXiao.localEulerAngles.y * Mathf.Deg2Rad));
                    }
                    else
                    {
                        leftLight.gameObject.SetActive(true);
                        rightLight.gameObject.SetActive(false);
                        leftLight.GetChild(0).GetComponent<Light>().intensity = Mathf.Abs(8 * Mathf.Sin(instance.rotationXiao.localEulerAngles.y * Mathf.Deg2Rad));
                    }
                }
            }
            else if (leftMoveSlider.value == 1)
            {
                if (rightMoveSlider.value == 0)
                {
                    if (rotationXiao.localEulerAngles.y < 180)
                    {
                        leftLight.gameObject.SetActive(true);
                        rightLight.gameObject.SetActive(false);
                        leftLight.GetChild(0).GetComponent<Light>().intensity = Mathf.Abs(8 * Mathf.Sin(instance.rotationXiao.localEulerAngles.y * Mathf.Deg2Rad));
                    }
                    else
                    {
                        leftLight.gameObject.SetActive(false);
                        rightLight.gameObject.SetActive(false);
                        leftLight.GetChild(0).GetComponent<Light>().intensity = 0;
                    }
                }
                else if (rightMoveSlider.value == 1)
                {
                    // For the pair 1/1 the right light stays on through the whole turn while its
                    // intensity still follows |8 sin y|, falling to 0 at 0 and 180 degrees.
                    rightLight.gameObject.SetActive(true);
                    leftLight.gameObject.SetActive(false);
                    rightLight.GetChild(0).GetComponent<Light>().intensity = Mathf.Abs(8 * Mathf.Sin(instance.rotationXiao.localEulerAngles.y * Mathf.Deg2Rad));
                }
                else if (rightMoveSlider.value == 2)
                {
                    if (rotationXiao.localEulerAngles.y < 180)
                    {
                        leftLight.gameObject.SetActive(false);
                        rightLight.gameObject.SetActive(true);
                        rightLight.GetChild(0).GetComponent<Light>().intensity = Mathf.Abs(8 * Mathf.Sin(instance.rotationXiao.localEulerAngles.y * Mathf.Deg2Rad));
                    }
                    else
                    {
                        leftLight.gameObject.SetActive(false);
                        rightLight.gameObject.SetActive(false);
                        rightLight.GetChild(0).GetComponent<Light>().intensity = 0;
                    }
                }
            }
            else if (leftMoveSlider.value == 2)
            {
                if (rightMoveSlider.value == 0)
                {
                    if (rotationXiao.localEulerAngles.y < 180)
                    {
                        leftLight.gameObject.SetActive(false);
                        rightLight.gameObject.SetActive(true);
                        rightLight.GetChild(0).GetComponent<Light>().intensity = Mathf.Abs(8 * Mathf.Sin(instance.rotationXiao.localEulerAngles.y * Mathf.Deg2Rad));
                    }
                    else
                    {
                        leftLight.gameObject.SetActive(true);
                        rightLight.gameObject.SetActive(false);
                        leftLight.GetChild(0).GetComponent<Light>().intensity = Mathf.Abs(8 * Mathf.Sin(instance.rotationXiao.localEulerAngles.y * Mathf.Deg2Rad));
                    }
                }
                else if (rightMoveSlider.value == 1)
                {
                    if (rotationXiao.localEulerAngles.y < 180)
                    {
                        leftLight.gameObject.SetActive(true);
                        rightLight.gameObject.SetActive(false);
                        leftLight.GetChild(0).GetComponent<Light>().intensity = Mathf.Abs(8 * Mathf.Sin(instance.rotationXiao.localEulerAngles.y * Mathf.Deg2Rad));
                    }
                    else
                    {
                        leftLight.gameObject.SetActive(false);
                        rightLight.gameObject.SetActive(false);
                        leftLight.GetChild(0).GetComponent<Light>().intensity = 0;
                    }
                }
                else if (rightMoveSlider.value == 2)
                {
                    // The pair 2/2 leaves both lights off, just like 0/0.
                    rightLight.gameObject.SetActive(false);
                    leftLight.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            // With startSlider at 1 or below, both lights go off whatever the other sliders show.
            leftLight.gameObject.SetActive(false);
            rightLight.gameObject.SetActive(false);
        }
        // Runs after the light choice, so the glass tint matches the lights in the same frame;
        // alpha stays 0.2 in both states and the off state is grey.
        if (leftLight.gameObject.activeSelf)
        {
            redGlass.color = new Color(1, 0, 0, 0.2f);
        }
        else
        {
            redGlass.color = new Color(0.5882353f, 0.5882353f, 0.5882353f, 0.2f);
        }
        if (rightLight.gameObject.activeSelf)
        {
            greenGlass.color = new Color(0, 1, 0, 0.2f);
        }
        else
        {
            greenGlass.color = new Color(0.5882353f, 0.5882353f, 0.5882353f, 0.2f);
        }
        // Heights are applied every frame, even while the gears are still.
        if (leftMoveSlider.value == 0)
        {
            left.localPosition = new Vector3(left.localPosition.x, -0.33f, left.localPosition.z);
        }
        else if (leftMoveSlider.value == 1)
        {
            left.localPosition = new Vector3(left.localPosition.x, -0.4f, left.localPosition.z);
        }
        else if (leftMoveSlider.value == 2)
        {
            left.localPosition = new Vector3(left.localPosition.x, -0.46f, left.localPosition.z);
        }
        if (rightMoveSlider.value == 0)
        {
            right.localPosition = new Vector3(right.localPosition.x, -0.33f, right.localPosition.z);
        }
        else if (rightMoveSlider.value == 1)
        {
            right.localPosition = new Vector3(right.localPosition.x, -0.4f, right.localPosition.z);
        }
        else if (rightMoveSlider.value == 2)
        {
            right.localPosition = new Vector3(right.localPosition.x, -0.46f, right.localPosition.z);
        }
        // The timer runs only while iRecordState is 1, which RecordButtonOnClick sets; stop and
        // clear set 2, and clear resets startTime to 0.
        if (phy_gao_056_DataSetting.instance.panelSetting.labObjCurve.iRecordState == 1)
        {
            startTime += Time.deltaTime;
        }
        // Because BuZhouEr sets buZhouNum to 2, the second prompt appears only once, on the first
        // frame the gears turn.
        if (buZhouNum == 1 && startSlider.value > 1.0f)
        {
            BuZhouEr();
        }
        if (CameraMain_S.IsChange)
        {
            // The tag serves as a one-shot flag: it changes only on a mode switch, so
            // Lab3D.UpdatePlayerAndPlayerControl and the collider toggle run once per switch, not
            // every frame. Colliders are on in IsChange mode and off outside it.
            if (zMoveTra.tag == "Move")
            {
                zMoveTra.tag = "Untagged";
                Lab3D.UpdatePlayerAndPlayerControl();
                BoxCollider[] c = zMoveTra.GetComponents<BoxCollider>();
                for (int i = 0; i < c.Length; i++)
                {
                    c[i].enabled = true;
                }
            }
        }
        else
        {
            if (zMoveTra.tag == "Untagged")
            {
                zMoveTra.tag = "Move";
                Lab3D.UpdatePlayerAndPlayerControl();
                BoxCollider[] c = zMoveTra.GetComponents<BoxCollider>();
                for (int i = 0; i < c.Length; i++)
                {
                    c[i].enabled = false;
                }
            }
            // Outside IsChange mode Update ends here, so the return of zMoveTra only happens in
            // IsChange mode.
            return;
        }
        // While mouseState is 1 the flag is set and the method returns; the return starts on the
        // first frame mouseState is not 1.
        if (Lab3D.mouseState == 1)
        {
            isSelectLookMove = true;
        }
        if (!isSelectLookMove)
        {
            return;
        }
        if (Lab3D.mouseState == 1)
        {
            return;
        }
        // 移动到鼠标点击位置
        zMoveTra.position = Vector3.Lerp(zMoveTra.position, Vector3.zero, moveSpeed * Time.deltaTime);
        // The Lerp factor is moveSpeed × deltaTime: moveSpeed 5 at 50 fps gives 0.1, so each frame
        // covers 10% of the remaining distance. Lerp clamps the factor to 1, so a large factor
        // arrives in one frame.
        zMoveTra.localRotation = Quaternion.Lerp(zMoveTra.localRotation, Quaternion.identity, moveSpeed * Time.deltaTime);
        Vector3 m_Vector3 = zMoveTra.position - Vector3.zero;
        // Lerp only approaches the target, so a small threshold ends the move; rotation is not
        // checked and is left as the last step made it.
        if (m_Vector3.magnitude < 0.0001f)
        {
            isSelectLookMove = false;
        }
    }
    /// <summary>
    /// The current button text decides the toggle by comparing it with the localized entries; if it
    /// matches neither, the click has no effect.
    /// </summary>
    public void RecordButtonOnClick()
    {
        if (recordButtonText.text == Lab3D.languagesDic["记录数据"])
        {
            phy_gao_056_DataSetting.instance.panelSetting.labObjCurve.iRecordState = 1;
            recordButtonText.text = Lab3D.languagesDic["停止记录"];
        }
        else if (recordButtonText.text == Lab3D.languagesDic["停止记录"])
        {
            phy_gao_056_DataSetting.instance.panelSetting.labObjCurve.iRecordState = 2;
            recordButtonText.text = Lab3D.languagesDic["记录数据"];
        }
    }
    /// <summary>
    /// Stops recording and resets the timer and label, empties the curve list, rebuilds and
    /// refreshes the curves through phy_gao_056_DataSetting, then calls SetZZero.
    /// </summary>
    public void ClearButtonOnClick()
    {
        phy_gao_056_DataSetting.instance.panelSetting.labObjCurve.iRecordState = 2;
        startTime = 0;
        recordButtonText.text = Lab3D.languagesDic["记录数据"];
        phy_gao_056_DataSetting.instance.panelSetting.labObjCurve.curves.Clear();
        phy_gao_056_DataSetting.instance.CreateCurves();
        phy_gao_056_DataSetting.instance.panelSetting.OnButtonRefreshClick();
        SetZZero();
    }
    private void RestartScene()
    {
        // Reloads the scene by name, so every object starts again and Start reassigns instance.
        SceneManager.LoadScene("phy_gao_056");
    }
    public void SetZZero()
    {
        // If the last child of panelBody's first child already has local z 0, the reset counts as
        // done. panelBody needs at least two children, and the first must have children.
        if (panelBody.GetChild(0).GetChild(panelBody.GetChild(0).childCount - 1).transform.localPosition.z == 0)
        {
            return;
        }
        // Sets local z to 0 for panelBody's direct children, then for the children of its first
        // two children only; x and y are kept.
        for (int i = 0; i < panelBody.childCount; i++)
        {
            panelBody.GetChild(i).transform.localPosition = new Vector3(panelBody.GetChild(i).transform.localPosition.x, panelBody.GetChild(i).transform.localPosition.y, 0);
        }
        for (int i = 0; i < panelBody.GetChild(0).childCount; i++)
        {
            panelBody.GetChild(0).GetChild(i).transform.localPosition = new Vector3(panelBody.GetChild(0).GetChild(i).transform.localPosition.x, panelBody.GetChild(0).GetChild(i).transform.localPosition.y, 0);
        }
        for (int i = 0; i < panelBody.GetChild(1).childCount; i++)
        {
            panelBody.GetChild(1).GetChild(i).transform.localPosition = new Vector3(panelBody.GetChild(1).GetChild(i).transform.localPosition.x, panelBody.GetChild(1).GetChild(i).transform.localPosition.y, 0);
        }
    }
    public void BuZhouYi()
    {
        // Shows the first prompt through TiShiCtrl.instance from two localized parts; buZhouNum =
        // 1 arms the check in Update.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["拖动滑竿1，"], Lab3D.languagesDic["观察小灯泡的变化。"]);
        buZhouNum = 1;
    }
    public void BuZhouEr()
    {
        // Sets buZhouNum to 2 so Update's check fails from now on and the prompt is not sent
        // again.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["拖动滑竿2，"], Lab3D.languagesDic["分别查看刷子的运动。"]);
        buZhouNum = 2;
    }
    public void OnApplicationQuit()
    {
    }
}
