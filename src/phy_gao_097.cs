/*
 * Runs one lab scene's interaction loop. Each frame, Update reads the shared Lab3D mouse state and
 * two mirrored switch sliders, turns the switch model and light on or off, and snaps a dragged
 * lever handle to one of four angles. It also swings a pointer whose amplitude decays while the
 * isZuni flag is set, and advances a three-step hint sequence shown through TiShiCtrl. Start must
 * run before Update: it sets the static instance, finds both canvases, wires the restart buttons
 * and resets all state. RestartScene resets everything by reloading the scene.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using EncryptedStrings = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il;

public class phy_gao_097 : MonoBehaviour {

    /// <summary>
    /// Assigned in Start rather than Awake, so scripts reading it earlier in the same frame do not
    /// yet see this object.
    /// </summary>
    public static phy_gao_097 instance;
    private Button againButton;
    private Button vragainButton;
    public Transform tuVRNoClickButtom;
    public Transform tuVRNoClickTop;
    Transform canvas;
    Transform vrcanvas;
    Transform cameraMain;
    public Transform canvasTB;
    public Transform panelBody;//面板上可修改方向的对象的父物体
    public GameObject zhizhen;
    public GameObject kaiguan;
    public GameObject lagan;
    public GameObject laganPosition;
    public GameObject tuolaPosition;
    public Slider kaiguanD1;
    public GameObject kaiguanD2;
    public GameObject gme;
    public Slider vrkaiguanD;
    public Material lightMat;
    public GameObject lightG;
    /// <summary>
    /// Mirrors the sliders each frame: true only while the off branch in Update is not taken.
    /// </summary>
    bool isOpen = false;
    /// <summary>
    /// Set when the lever sits near 0 degrees; together with isOpen it loads the pointer amplitude.
    /// </summary>
    bool isChongdian = false;
    public bool isZuni = false;
    /// <summary>
    /// Pointer swing amplitude in degrees: set to 30 when charged and switched on, then shrinks
    /// each frame while isZuni holds.
    /// </summary>
    public float A ;
    /// <summary>
    /// Seconds since isZuni became true; zeroed on every frame it is false, so each swing starts at
    /// phase 0.
    /// </summary>
    public float t = 0;
    public float rotate;
    public float timeT = 0;
    public bool isStart = false;
    public bool isDestroy = false;
    public GameObject recordButton;
    public GameObject stopButton;
    public bool isRefush = false;

    /// <summary>
    /// Hint step index 0, 1 or 2; it only moves forward, and only a scene reload returns it to 0.
    /// </summary>
    int buzhouNum = 0;
    public RectTransform tuXiang;

    public Text restartText;
    public Text vrrestartText;
    public Text kaiGuanSliderText;
    public Text vrkaiGuanSliderText;

    public Text tuTitle;
    public Text tuRecordBtnTx;
    public Text tuStopBtnTx;
    public Text tuDeleteBtnTx;
    public TextMesh dianRongTx;
    public TextMesh xianQuanTx;

    void Awake() {
        
    }

    /// <summary>
    /// The screen and VR copies of the restart and slider labels use the same key, so both views
    /// show identical text.
    /// </summary>
    public void ChangeLanguage() {
        restartText.text = Lab3D.languagesDic[EncryptedStrings.KX0HrYNeb(35642)];
        vrrestartText.text = Lab3D.languagesDic[EncryptedStrings.KX0HrYNeb(35642)];

        tuTitle.text = Lab3D.languagesDic[EncryptedStrings.KX0HrYNeb(42248)];
        tuRecordBtnTx.text = Lab3D.languagesDic[EncryptedStrings.KX0HrYNeb(77194)];
        tuStopBtnTx.text = Lab3D.languagesDic[EncryptedStrings.KX0HrYNeb(77412)];
        tuDeleteBtnTx.text = Lab3D.languagesDic[EncryptedStrings.KX0HrYNeb(42260)];
        kaiGuanSliderText.text = Lab3D.languagesDic[EncryptedStrings.KX0HrYNeb(62364)];
        vrkaiGuanSliderText.text = Lab3D.languagesDic[EncryptedStrings.KX0HrYNeb(62364)];
        dianRongTx.text = Lab3D.languagesDic[EncryptedStrings.KX0HrYNeb(90684)];
        xianQuanTx.text = Lab3D.languagesDic[EncryptedStrings.KX0HrYNeb(64338)];
    }

    void Start () {
        instance = this;
        // Per-scene camera framing handed to the shared Lab3D scene object.
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.3f, 0);
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.45f, -1f);

        // Missing canvases make GameObject.Find return null, and the .transform access then
        // throws.
        canvas = GameObject.Find(EncryptedStrings.KX0HrYNeb(498)).transform; 
        vrcanvas = GameObject.Find(EncryptedStrings.KX0HrYNeb(4228)).transform;
        againButton = canvas.Find(EncryptedStrings.KX0HrYNeb(35754)).GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find(EncryptedStrings.KX0HrYNeb(35754)).GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);
        Lab3D.currentSceneName = "phy_gao_097";
        Lab3D.currentSceneTitleName = EncryptedStrings.KX0HrYNeb(90696);
        Lab3D.currentSceneNotesName = EncryptedStrings.KX0HrYNeb(90718);
        ChangeLanguage();
        Lab3D.titleNamePY = EncryptedStrings.KX0HrYNeb(90804);
        // Resets state so the first Update starts at step 0, with the switch off and the record
        // button showing.
        t = 0;
        stopButton.SetActive(false);
        lightG.SetActive(false);
        isStart = false;//是否开始杠杆运动
        isDestroy = false;
        isChongdian = false;
        isZuni = false;
        A = 0;
        isOpen = false;
        recordButton.SetActive(true);
        timeT = 0;
        buzhouNum = 0;
        isRefush = false;
    }


    IEnumerator ChangeViewPos() {
        yield return new WaitForSeconds(0.1f);
    }

    void RestartScene() {
        SceneManager.LoadScene("phy_gao_097");
    }

    void Update() {
        // In IsChange mode the blockers are shown, children 5 through 12 of their parent are
        // hidden, and the VR canvas takes world-space ray input.
        if (CameraMain_S.IsChange) {
            tuVRNoClickButtom.gameObject.SetActive(true);
            tuVRNoClickTop.gameObject.SetActive(true);
            for (int i = 5; i < 13; i++) {
                tuVRNoClickTop.parent.GetChild(i).gameObject.SetActive(false);
            }
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else if (!CameraMain_S.IsChange) {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }
        // In VR the table canvas is moved into world space every frame at a fixed pose. IsChange
        // chooses between world-ray and standard graphic raycasting.
        if (CameraMain_S.IsVR) {
            canvasTB.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
            if (GameObject.Find("RightHandAnchor") != null) {
                canvasTB.GetComponent<Canvas>().worldCamera = GameObject.Find("RightHandAnchor").GetComponent<Camera>();
            }
            canvasTB.position = new Vector3(0, 0.781f, 0.584f);
            canvasTB.localScale = new Vector3(0.0035f, 0.0035f, 0.0035f);
            if (CameraMain_S.IsChange) {
                canvasTB.GetComponent<GraphicRaycaster>().enabled = false;
                canvasTB.GetComponent<WorldCanvasRaycast>().enabled = true;
            }
            else if (!CameraMain_S.IsChange) {
                canvasTB.GetComponent<GraphicRaycaster>().enabled = true;
                canvasTB.GetComponent<WorldCanvasRaycast>().enabled = false;
            }
        }
        // Layer 8 plus mouseState 1 counts as a click on the switch. Clearing both afterwards
        // makes one click toggle only once.
        if (kaiguanD2.layer == 8 && Lab3D.mouseState == 1) {
            if (kaiguanD1.value == 0) {
                gme.transform.eulerAngles = new Vector3(0, -450, -10);
                kaiguanD1.value = 1;
                vrkaiguanD.value = 1;
                isOpen = true;
            }
            else {
                gme.transform.eulerAngles = new Vector3(0, -450, 10);
                kaiguanD1.value = 0;
                vrkaiguanD.value = 0;
                isOpen = false;
            }
            kaiguanD2.layer = 0;
            Lab3D.mouseState = 0;
        }
        // Because of the OR, a 0 on either slider reads as off. For example, kaiguanD1 = 1 with
        // vrkaiguanD = 0 takes this branch.
        if (kaiguanD1.value == 0 || vrkaiguanD.value == 0) {
            gme.transform.eulerAngles = new Vector3(0, -450, 10);
            // The light material's emission colour is black when off and green when on.
            lightMat.EnableKeyword(EncryptedStrings.KX0HrYNeb(35936));
            lightMat.SetColor(EncryptedStrings.KX0HrYNeb(35958), new Color(0, 0, 0));
            lightG.SetActive(false);
            isOpen = false;
        }
        else if (kaiguanD1.value == 1 || vrkaiguanD.value == 1) {
            gme.transform.eulerAngles = new Vector3(0, -450, -10);
            lightMat.EnableKeyword(EncryptedStrings.KX0HrYNeb(35936));
            lightMat.SetColor(EncryptedStrings.KX0HrYNeb(35958), new Color(0, 1, 0));
            lightG.SetActive(true);
            isOpen = true;
        }
        // When nothing is held, the handle returns to its rest anchor before the angle is
        // measured.
        if (Lab3D.mouseState == 0) {
            kaiguan.transform.position = tuolaPosition.transform.position;
        }
        // Unsigned angle from 0 to 180 between the lever-to-handle direction and world left. A
        // handle straight left of the lever gives 0; one straight right gives 180.
        float angle = Vector3.Angle(kaiguan.transform.position - lagan.transform.position, Vector3.left);
        // While dragging, the lever follows the handle: below 10 degrees sets charging, above 170
        // sets isZuni, and anything between clears both.
        if (Lab3D.mouseState == 1 && kaiguan.layer == 8) {
            lagan.transform.localEulerAngles = new Vector3(0, 0, angle);
            if (angle < 10) {
                isChongdian = true;
            }
            else if (angle > 170) {
                isZuni = true;
            }
            else {
                isZuni = false;
                isChongdian = false;
            }
        }
        else if (Lab3D.mouseState == 0) {
            if (angle > 30 && angle < 90) {
                lagan.transform.localEulerAngles = new Vector3(0, 0, 60);
                isChongdian = false;
            }
            else if (angle <= 30) {
                lagan.transform.localEulerAngles = new Vector3(0, 0, 0);
                isChongdian = true;
            }
            else if (angle >= 90 && angle < 150) {
                lagan.transform.localEulerAngles = new Vector3(0, 0, 120);
                isZuni = false;
            }
            else {
                lagan.transform.localEulerAngles = new Vector3(0, 0, 180);
                isZuni = true;
            }
            kaiguan.layer = 0;
        }
        // A stays at 30 after this condition lapses, so a later isZuni swing still uses it.
        if (isChongdian && isOpen) {
            A = 30;
        }
        // Without isZuni the pointer holds its rest angle, and the swing clock resets.
        if (!isZuni) {
            zhizhen.transform.localEulerAngles = new Vector3(-(360 - 317.7763f), 0, 0);
            t = 0;
            isRefush = false;
        }
        else {
            t += Time.deltaTime;
            // 6πt gives 3 cycles per second. At t = 1/12 s, sin(π/2) = 1, so rotate equals A.
            rotate = A * Mathf.Sin((Mathf.PI * 2 * 3) * t);
            zhizhen.transform.localEulerAngles = new Vector3(-(360 - 317.7763f), 0, rotate);
            if (A > 0) {
                // Decay is per frame, so its speed depends on frame rate. From 30: 30 - 0.15 -
                // 0.05 = 29.8. Near zero A can dip below 0 for one frame (0.03 becomes about
                // -0.02) before the else branch clamps it.
                A -= (float)(0.005 * A + 0.05f);
            }
            else {
                A = 0;
            }
        }
        // The current step's hint is pushed every frame. Step 0 advances once the switch is on and
        // the lever is charged; step 1 advances once isZuni is set.
        if (buzhouNum == 0) {
            BuZhouYi();
            if (isOpen && isChongdian) {
                buzhouNum = 1;
            }
        }
        if (buzhouNum == 1) {
            BuZhouEr();
            if (isZuni) {
                buzhouNum = 2;
            }
        }
        if (buzhouNum == 2) {
            BuZhouSan();
        }
        SetZZero();
        // isDestroy is a one-shot request that zeroes the recording timer and then clears itself.
        if (isDestroy) {
            timeT = 0;
            isDestroy = false;
        }
        // While isStart holds, timeT accumulates, and the stop button replaces the record button.
        if (isStart) {
            if (!isZuni) {
                rotate = 0;
            }
            timeT += Time.deltaTime;
            stopButton.SetActive(true);
            recordButton.SetActive(false);
        }
        else {
            stopButton.SetActive(false);
            recordButton.SetActive(true);
        }
    }

    /// <summary>
    /// Copies the changed slider's value into its twin so both hold the same value, which the
    /// off/on test in Update reads.
    /// </summary>
    public void OnChangeValue(Slider slider) {
        if (slider == kaiguanD1) {
            vrkaiguanD.value = kaiguanD1.value;
        }
        else if (slider == vrkaiguanD) {
            kaiguanD1.value = vrkaiguanD.value;
        }
    }

    /// <summary>
    /// Each step method passes a title/body pair from languagesDic to TiShiCtrl, with one key pair
    /// per step.
    /// </summary>
    void BuZhouYi() {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[EncryptedStrings.KX0HrYNeb(36244)], Lab3D.languagesDic[EncryptedStrings.KX0HrYNeb(36254)]);
    }

    void BuZhouEr() {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[EncryptedStrings.KX0HrYNeb(36268)], Lab3D.languagesDic[EncryptedStrings.KX0HrYNeb(36278)]);
    }

    void BuZhouSan() {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[EncryptedStrings.KX0HrYNeb(36292)], Lab3D.languagesDic[EncryptedStrings.KX0HrYNeb(36302)]);
    }

    public void OnApplicationQuit() {
       
    }

    /// <summary>
    /// Forces local z to 0 on panelBody's children and on the children of its first two children.
    /// If the last child of the first child already has z = 0, the whole panel is treated as flat
    /// and skipped. panelBody needs at least two children, and its first child at least one, or
    /// GetChild throws.
    /// </summary>
    public void SetZZero()
    {
        if (panelBody.GetChild(0).GetChild(panelBody.GetChild(0).childCount-1).transform.localPosition.z == 0)
            return;
        for (int a = 0; a < panelBody.childCount; a++)
        {
            panelBody.GetChild(a).transform.localPosition = new Vector3(panelBody.GetChild(a).transform.localPosition.x, panelBody.GetChild(a).transform.localPosition.y, 0);
        }
        for (int b = 0; b < panelBody.GetChild(0).childCount; b++) {
            panelBody.GetChild(0).GetChild(b).transform.localPosition = new Vector3(panelBody.GetChild(0).GetChild(b).transform.localPosition.x,
                                                                                    panelBody.GetChild(0).GetChild(b).transform.localPosition.y, 0);
        }
        for (int c = 0; c < panelBody.GetChild(1).childCount; c++) {
            panelBody.GetChild(1).GetChild(c).transform.localPosition = new Vector3(panelBody.GetChild(1).GetChild(c).transform.localPosition.x,
                                                                                    panelBody.GetChild(1).GetChild(c).transform.localPosition.y, 0);
        }
    }
}
