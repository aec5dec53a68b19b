/*
 * Runs a lab scene in which a draggable sound source plays a tone whose pitch follows a
 * Doppler-style ratio between the camera (the listener) and the source. Start wires the PC and VR
 * buttons and sliders, seeds the previous positions and shows the first instruction step. Each
 * fixed step, FixedUpdate derives both velocities from the change in position, turns them into a
 * pitch and can advance the instruction step. Update swaps between the desktop and VR camera and
 * canvas setups, and snaps the source back when it is released. The button handlers toggle
 * circular motion, recording and clearing of the plotted curves; recording time accumulates in
 * Update while the curve's record state is 1.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class phy_gao_086 : MonoBehaviour {
    // 获得一个单例
    public static phy_gao_086 instance;

    private Button againButton;
    private Button vragainButton;
    [HideInInspector]
    public Transform tuVRNoClickButtom, tuVRNoClickTop;
    private Transform canvas, vrcanvas,
        cameraMain, canvasTB;
    /// <summary>
    /// v is the speed of sound used in the pitch formula (340). v0 and vs are the listener and
    /// source speeds along the line between them. f is the resulting pitch multiplier, and
    /// moveSpeed scales both measured velocities.
    /// </summary>
    public float v, v0, vs, f, moveSpeed, rotationSpeed;
    /// <summary>
    /// The two old positions hold last fixed step's positions, so FixedUpdate can difference them
    /// into cameraV and sourceV.
    /// </summary>
    Vector3 fengMingQiResetPos, oldCameraPos, oldSourcePos, cameraV, sourceV;
    [Space]
    public Slider startSlider, vrstartSlider;
    [Space]
    public Transform fengMingQi, rotation, circleFengMingQiTra, fengMingQiText, panelBody;
    [Space]
    public Text recordButtonText;
    [HideInInspector]
    public Button circleButton, vrcircleButton;
    public AudioSource audio;
    [Space]
    public float startTime, fmin, fixedf;
    [HideInInspector]
    public int buZhouNum;
    public bool isCircle;
    [Space]
    public RectTransform tuXiang;
    public Text restartText, vrrestartText, circleBtnTx, vrcircleBtnTx, switchBtnTx, vrswitchBtnTx, tuTitleTx, tuClearBtnTx;
    public TextMesh fengMinQiTx;

    private void Awake() {
    }

    // 切换语言
    public void ChangeLanguage() {
        restartText.text = vrrestartText.text = Lab3D.languagesDic["重置"];
        circleBtnTx.text = vrcircleBtnTx.text = Lab3D.languagesDic["圆环"];
        switchBtnTx.text = vrswitchBtnTx.text = Lab3D.languagesDic["切换"];
        recordButtonText.text = Lab3D.languagesDic["录制"];
        tuTitleTx.text = Lab3D.languagesDic["图像"];
        tuClearBtnTx.text = Lab3D.languagesDic["清除"];
        fengMinQiTx.text = Lab3D.languagesDic["风鸣器"];
    }

    // Use this for initialization
    void Start() {
        // 切换语言
        ChangeLanguage();
        // Set only here, after ChangeLanguage, so other scripts can reach this component through
        // instance once Start has run.
        instance = this;

        canvas = GameObject.Find("Canvas").transform;
        vrcanvas = GameObject.Find("Canvas (VR)").transform;
        canvasTB = GameObject.Find("Canvas (World)").transform;

        againButton = canvas.Find("TuXiang/LeftButtom/AgainButton").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("TuXiang/LeftButtom/AgainButton").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);

        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.7f, -1.4f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.5f, 0.0f);

        Lab3D.currentSceneName = "phy_gao_086";
        Lab3D.currentSceneTitleName = "研究频率特点";
        Lab3D.currentSceneNotesName = "摇动风哨右端头，调节另一端的曲面镜，观察打击力度传感器。定性研究波形一和波形二的频率特点。";
        Lab3D.titleNamePY = Lab3D.negativeStanceDic["研究频率特点"];

        startSlider.onValueChanged.AddListener(StartSliderChange);
        vrstartSlider.onValueChanged.AddListener(VRStartSliderChange);

        v = 340f;
        v0 = 0.0f;
        vs = 0.0f;
        f = 0f;

        cameraMain = GameObject.Find("CineMachine-Cameras/CineMachine-Camera_0/MainCamera").transform;

        // Seeding the previous positions with the current ones makes the first computed velocities
        // zero instead of a jump from the origin.
        oldCameraPos = cameraMain.position;
        oldSourcePos = fengMingQi.position;
        fengMingQiResetPos = fengMingQi.position;

        BuZhouYi();

        rotationSpeed = 5f;

        isCircle = false;
    }

    private IEnumerator ChangeViewPos() {
        yield return new WaitForSeconds(0.1f);
    }


    // vr
    private void VRStartSliderChange(float f) {
        // Any nonzero value counts as on, and the mirror slider is forced to exactly 1 because
        // FixedUpdate only sounds when both equal 1. Setting the other slider fires its handler,
        // which sets this one to the value it already has, so the echo stops there.
        if (vrstartSlider.value != 0) {
            startSlider.value = 1;
            f = 1;
            audio.Play();
        } else {
            startSlider.value = 0;
            audio.Stop();
        }
    }

    // pc
    private void StartSliderChange(float f) {
        // Same mirroring as the VR handler: turning one slider on or off turns the other to 1 or 0
        // and starts or stops the audio.
        if (startSlider.value != 0) {
            vrstartSlider.value = 1;
            f = 1;
            audio.Play();
        } else {
            vrstartSlider.value = 0;
            audio.Stop();
        }
    }

    private void Update() {
        if (CameraMain_S.IsChange) {
            tuVRNoClickButtom.gameObject.SetActive(true);
            tuVRNoClickTop.gameObject.SetActive(true);
            // Hides the eight siblings at indices 5 to 12 under the parent of tuVRNoClickTop while
            // the VR view is active.
            for(int i = 5; i < 13; i++) {
                tuVRNoClickTop.parent.GetChild(i).gameObject.SetActive(false);
            }
            // Switching the listener transform here also changes whose motion FixedUpdate measures
            // as v0.
            cameraMain = ShowLine.VR_Head.transform;
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        } else {
            cameraMain = GameObject.Find("CineMachine-Cameras/CineMachine-Camera_0/MainCamera").transform;
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }

        if (CameraMain_S.IsVR) {
            canvasTB.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
            if (GameObject.Find("GlassesUICamera") != null) {
                canvasTB.GetComponent<Canvas>().worldCamera = GameObject.Find("GlassesUICamera").GetComponent<Camera>();
            }
            canvasTB.position = new Vector3(0, 0.781f, 0.584f);
            canvasTB.localScale = new Vector3(0.0035f, 0.0035f, 0.0035f);
            // Only one raycaster is enabled at a time: the world-canvas raycaster in the changed
            // view, the normal GraphicRaycaster otherwise.
            if (CameraMain_S.IsChange) {
                canvasTB.GetComponent<GraphicRaycaster>().enabled = false;
                canvasTB.GetComponent<WorldCanvasRaycast>().enabled = true;
            } else {
                canvasTB.GetComponent<GraphicRaycaster>().enabled = true;
                canvasTB.GetComponent<WorldCanvasRaycast>().enabled = false;
            }
        }

        // About 1/90 s, i.e. 90 fixed steps per second; OnDestroy restores the 0.02 s default.
        Time.fixedDeltaTime = 0.01111111f;

        // Outside circle mode the source is pinned to its start pose whenever mouseState is 0, so
        // a drag only lasts while the mouse state is nonzero.
        if (Lab3D.mouseState == 0 && !isCircle) {
            // 风鸣器回到初始位置
            fengMingQi.position = fengMingQiResetPos;
            fengMingQi.rotation = Quaternion.identity;
        }

        if (phy_gao_086_DataSetting.instance.panelSetting.labObjCurve.iRecordState == 1) {
            startTime += Time.deltaTime;
        }
    }

    void FixedUpdate() {
        // At 5 degrees per fixed step and 90 steps per second, the ring turns about 450 degrees
        // per second.
        if (isCircle && fengMingQi.parent == circleFengMingQiTra) {
            // 转动风鸣器
            rotation.Rotate(Vector3.up, rotationSpeed, Space.Self);
        }

        // Inside FixedUpdate, Time.deltaTime is the fixed step, so a move of 0.01 between steps
        // gives 0.9 per second times moveSpeed. The dot product keeps only the part along the
        // direction from camera to source, positive when the camera approaches.
        cameraV = (cameraMain.position - oldCameraPos) / Time.deltaTime * moveSpeed;
        oldCameraPos = cameraMain.position;
        v0 = Vector3.Dot(cameraV, (fengMingQi.position - cameraMain.position).normalized);

        sourceV = (fengMingQi.position - oldSourcePos) / Time.deltaTime * moveSpeed;
        oldSourcePos = fengMingQi.position;
        // vs uses the same direction, so a source moving toward the camera gives a negative vs and
        // raises the ratio.
        vs = Vector3.Dot(sourceV, (fengMingQi.position - cameraMain.position).normalized);

        // 仪器开关
        if (startSlider.value == 1 && vrstartSlider.value == 1) {
            if (!CameraMain_S.IsChange) {
                // Example: camera still (v0 = 0) and source approaching at 34 (vs = -34) gives 340
                // / 306, about 1.11, so the tone rises.
                f = (v + v0) / (v + vs);
            } else {
                // In the changed view the deviation from 1 is inverted and doubled: a ratio of 1.1
                // becomes 1 + 2 * (-0.1) = 0.8.
                f = 1 + 2 * (1 - (v + v0) / (v + vs));
            }
        } else {
            f = 0;
        }
        audio.pitch = f;

        // BuZhouEr sets buZhouNum to 2, so this prompt change happens once per scene load, on the
        // first fixed step after the source leaves its reset position during a drag.
        if (buZhouNum == 1 && startSlider.value == 1 && Lab3D.mouseState == 1) {
            if (fengMingQi.position != fengMingQiResetPos) {
                BuZhouEr();
            }
        }
    }

    public void LateUpdate() {
    }

    public void OnClickYuanHuanButton() {
        isCircle = !isCircle;
        // Entering circle mode parents the source to the ring anchor with a zero local pose, and
        // Update then stops pinning it, because the reset there requires isCircle to be false.
        if (isCircle) {
            ColorBlock c = circleButton.colors;
            ColorBlock d = vrcircleButton.colors;
            c.normalColor = new Color(0.5882353f, 0.5882353f, 0.5882353f);
            d.normalColor = new Color(0.5882353f, 0.5882353f, 0.5882353f);
            c.highlightedColor = new Color(0.5882353f, 0.5882353f, 0.5882353f);
            d.highlightedColor = new Color(0.5882353f, 0.5882353f, 0.5882353f);
            circleButton.colors = c;
            vrcircleButton.colors = d;
            rotation.gameObject.SetActive(true);
            fengMingQiText.gameObject.SetActive(false);
            Lab3D.UpdatePlayerAndPlayerControl();
            fengMingQi.parent = circleFengMingQiTra;
            fengMingQi.localPosition = Vector3.zero;
            fengMingQi.localRotation = Quaternion.identity;

        } else {
            ColorBlock a = circleButton.colors;
            ColorBlock b = vrcircleButton.colors;
            a.normalColor = new Color(0.3019608f, 0.3019608f, 0.3019608f);
            b.normalColor = new Color(0.3019608f, 0.3019608f, 0.3019608f);
            a.highlightedColor = new Color(0.4f, 0.4f, 0.4f);
            b.highlightedColor = new Color(0.4f, 0.4f, 0.4f);
            circleButton.colors = a;
            vrcircleButton.colors = b;
            rotation.gameObject.SetActive(false);
            fengMingQiText.gameObject.SetActive(true);
            // Leaving circle mode detaches the source, puts it back at its start pose, and
            // restarts or stops the audio to match startSlider.
            fengMingQi.parent = null;
            fengMingQi.position = fengMingQiResetPos;
            fengMingQi.rotation = Quaternion.identity;
            if (startSlider.value == 1) {
                audio.Play();
            } else {
                audio.Stop();
            }
        }
    }

    public void OnClickRecordButton() {
        // The state is read from the button label, so the label must equal the localized record or
        // pause string; any other text leaves the state unchanged. State 1 means recording and 2
        // means paused.
        if (recordButtonText.text == Lab3D.languagesDic["录制"]) {
            phy_gao_086_DataSetting.instance.panelSetting.labObjCurve.iRecordState = 1;
            recordButtonText.text = Lab3D.languagesDic["暂停"];

        } else if (recordButtonText.text == Lab3D.languagesDic["暂停"]) {
            phy_gao_086_DataSetting.instance.panelSetting.labObjCurve.iRecordState = 2;
            recordButtonText.text = Lab3D.languagesDic["录制"];
        }
    }

    // 清空面板
    public void ClearButtonOnClick() {
        // Pauses recording, resets the elapsed time and label, and then rebuilds the curve set
        // from an empty list before refreshing the panel.
        phy_gao_086_DataSetting.instance.panelSetting.labObjCurve.iRecordState = 2;

        startTime = 0;

        recordButtonText.text = Lab3D.languagesDic["录制"];

        phy_gao_086_DataSetting.instance.panelSetting.labObjCurve.curves.Clear();
        phy_gao_086_DataSetting.instance.CreateCurves();
        phy_gao_086_DataSetting.instance.panelSetting.OnButtonRefreshClick();

        SetZZero();
    }

    public void SetZZero() {
        // 将下面的异形曲线设置成Z = 0
        if (panelBody.GetChild(0).GetChild(panelBody.GetChild(0).childCount - 1).transform.localPosition.z != 0) {
            for (int i = 0; i < panelBody.childCount; i++) {
                panelBody.GetChild(i).transform.localPosition = new Vector3(panelBody.GetChild(i).transform.localPosition.x,
                    panelBody.GetChild(i).transform.localPosition.y, 0);
            }

            for (int j = 0; j < panelBody.GetChild(0).childCount; j++) {
                panelBody.GetChild(0).GetChild(j).transform.localPosition = new Vector3(panelBody.GetChild(0).GetChild(j).transform.localPosition.x,
                    panelBody.GetChild(0).GetChild(j).transform.localPosition.y, 0);
            }

            // Only the children of panelBody's first two children have their z zeroed. Deeper
            // levels and the children of any later ones are left as they are.
            for (int m = 0; m < panelBody.GetChild(1).childCount; m++) {
                panelBody.GetChild(1).GetChild(m).transform.localPosition = new Vector3(panelBody.GetChild(1).GetChild(m).transform.localPosition.x,
                    panelBody.GetChild(1).GetChild(m).transform.localPosition.y, 0);
            }
        }
    }

    public void BuZhouYi() {
        // First step: shows the drag prompt and arms the check in FixedUpdate.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["请拖动风鸣器一端到风哨的另一端逐渐靠近的过程"], Lab3D.languagesDic["鸣叫声频率发生变化"]);
        buZhouNum = 1;
    }
    public void BuZhouEr() {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["请松开风鸣器"], Lab3D.languagesDic["鸣叫声恢复平静"]);
        buZhouNum = 2;
    }

    private void RestartScene() {
        // Reloading the scene by name resets all fields through a fresh Start.
        SceneManager.LoadScene("phy_gao_086");
    }
    public void OnDestroy() {
        Time.fixedDeltaTime = 0.02f;
    }

    public void OnApplicationQuit() {

    }
}
