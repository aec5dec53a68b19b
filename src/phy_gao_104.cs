/*
 * Runs one interactive lab scene as a singleton MonoBehaviour built around a single signed number,
 * value. In State.JingDian, value is recomputed every frame from how close go_Bang is to go_Sphere
 * or go_Cube and from the charge in bang.value_FuDian. In State.GuangDian, value drifts by
 * curSpeed per second while the power and isLight_Zi are both on, and BangJieChu shares charge
 * between the rod and value. Each Update syncs the PC or VR camera, eases rotate_JingDianQi toward
 * value, recomputes value, and keeps the lamp's LineRenderer facing the camera. PC and VR controls
 * are written in pairs, with isChanging_UI raised so that the slider handlers ignore these
 * code-driven writes.
 */
using UnityEngine.UI;
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class phy_gao_104 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, not Awake, so scripts that read it earlier in the same frame do not yet
    /// see this object.
    /// </summary>
    public static phy_gao_104 instance;

    #region 变量
    Button againButton;//重开按钮
    Button vragainButton;//重开按钮

    Transform canvas;
    Transform vrcanvas;
    Transform cameraPC;
    Transform cameraVR;
    Transform cameraMain;
    bool isVR;
    [Header("GameObject")]
    public Transform go_Deng;
    public Transform go_Zheng;
    public Transform go_Fu;
    public Transform go_Sphere;
    public Transform go_Cube;
    public Transform rotate_JingDianQi;
    public Transform go_AnNiu;
    [Header("Bang橡胶棒")]
    public Transform go_Bang;
    public phy_gao_104_Bang bang;
    public Transform[] points;

    #region 数值
    [Header("State")]
    public State state;
    public Step step;
    /// <summary>
    /// isOn_DianYuan mirrors the power slider. doesOn_DianYuan records that power was switched on
    /// under the right conditions and gates the move from step2 to step3 in UI_ChangeLight.
    /// isLight_Zi selects which of the two lamp looks is active.
    /// </summary>
    bool isOn_DianYuan;
    bool doesOn_DianYuan;
    bool isLight_Zi;

    #endregion

    #region LR
    /// <summary>
    /// Set only by SetQiangDu as 0.5 + 0.5 * slider, so a slider range of 0..1 gives 0.5..1; it
    /// scales the lamp material colour.
    /// </summary>
    float curQiangDu;
    public float minSpeed;
    public float maxSpeed;
    /// <summary>
    /// Linear blend of minSpeed and maxSpeed by the strength slider; in GuangDian it is added to
    /// value once per second of frame time.
    /// </summary>
    public float curSpeed;
    public float maxDistance;
    public float minDistance;
    #endregion

    #region 计算值
    /// <summary>
    /// Clamped to -50..2 whenever BangJieChu or GuangDian updates it. In JingDian it is never
    /// negative, because it is built from distances and an absolute charge ratio.
    /// </summary>
    public float value;
    #endregion

    #endregion

    [Header("Light紫外灯发光")]
    public Transform go_DengGuan;
    Material material_DengGuan;
    public LineRenderer lr_DengGuan;
    public Transform pos_Up;
    public Transform pos_Down;
    public Light[] lights;
    public Color color_ZiWai;


    #region UI
    [Header("UI")]
    public Slider slider_DianYuan;
    public Slider slider_DianYuanVR;
    public Slider slider_QiangDu;
    public Slider slider_QiangDuVR;
    public Transform button_ChangeLight;
    public Transform button_ChangeLightVR;
    public Transform button_ShowHide;
    public Transform button_ShowHideVR;
    public GameObject button_Cross;
    public GameObject button_CrossVR;
    public Transform tr_MessageVR;
    /// <summary>
    /// True only while the code itself writes slider values, so the UI_* slider handlers return
    /// early instead of re-entering SetDianYuanValue or SetQiangDu.
    /// </summary>
    bool isChanging_UI;
    #endregion

    [Header("Show_Hide")]
    public Transform[] go_ShowHide;
    bool isShow;

    /// <summary>
    /// Eased copy of value used only for the displayed rotation.
    /// </summary>
    float curValue;
    float distance;
    float deg_LR;

    #region 提示信息
    string s_TiShi;
    #endregion

    #region 多语言
    public Text restartText;
    public Text  vrrestartText;
    public Text switchTx;
    public Text  vrswitchTx;
    public Text sdTx;
    public Text sdStrongTx;
    public Text sdWeakTx;
    public Text vrsdTx;
    public Text vrsdStrongTx;
    public Text vrsdWeakTx;

    public TextMesh znTx;
    public TextMesh jingDianjiTx;
    public TextMesh furTx;

    #endregion

    #region 多语言
    public void ChangeLanguage()
    {
        //“重新开始”  “Restart”
        restartText.text= Lab3D.languagesDic["23_23_3"];
        vrrestartText.text= Lab3D.languagesDic["23_23_3"];
        //“左右开关”  “Switch”
        switchTx.text=Lab3D.languagesDic["23_23_6"];
        vrswitchTx.text=Lab3D.languagesDic["23_23_6"];
        //“闪电”  “Current”
        sdTx.text=Lab3D.languagesDic["104_6"];
        vrsdTx.text=Lab3D.languagesDic["104_6"];
        //”（强）“ “(Strong)”
        sdStrongTx.text=Lab3D.languagesDic["104_7"];
        vrsdStrongTx.text=Lab3D.languagesDic["104_7"];
        //“（弱）” “(Weak)”
        sdWeakTx.text=Lab3D.languagesDic["104_8"];
        vrsdWeakTx.text=Lab3D.languagesDic["104_8"];
    }
    #endregion


    void Start()
    {
        ChangeLanguage();

        instance = this;

        #region 获取物体
        // GameObject.Find only returns active objects, so both canvases and their "UIhome"
        // children must be active when Start runs, or the chained calls throw.
        canvas = GameObject.Find(Lab3D.canvasName).transform;
        vrcanvas = GameObject.Find(Lab3D.vrCanvas).transform;
        againButton = canvas.Find("UIhome").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);

        vragainButton=vrcanvas.Find("UIhome").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);
        #endregion

        //调节仪器，使实验台位置居中(229)
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0.06f, 0.57f, -1);
        //调节仪器，使实验台位置居中(229)
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.06f, 0.4f, 0);
        Lab3D.currentSceneName = "phy_gao_104";
        Lab3D.currentSceneTitleName = "104_20";
        Lab3D.currentSceneNotesName = "notes_placeholder";
        Lab3D.titleNamePY = "104_4";

        // Resting position of the switch button; SetDianYuanValue moves it to y 0.094 when the
        // power is on and back to 0.1 when it is off.
        go_AnNiu.localPosition = new Vector3(0, 0.1f, 0.06408f);

        #region 数值
        state = State.JingDian;
        value = 0;
        ShowChild(go_Zheng, 0);
        ShowChild(go_Fu, 0);
        isOn_DianYuan = false;
        doesOn_DianYuan = false;
        isLight_Zi = false;
        curQiangDu = 0;
        #endregion

        #region Light
        // Renderer.material returns a per-renderer material instance, so the colour changes below
        // affect only this tube.
        material_DengGuan = go_DengGuan.GetComponent<MeshRenderer>().material;
        // The _EMISSION keyword is enabled so that the Standard shader's emission can take effect
        // on this material.
        material_DengGuan.EnableKeyword("_EMISSION");//自发光
        material_DengGuan.SetColor("_Color", new Color(0.2f, 0.2f, 0.2f));
        ((go_DengGuan.GetChild(0))).gameObject.SetActive(false);
        go_Deng.GetChild(0).localScale = new Vector3(0.3f, 0.2f, 0.3f);
        lr_DengGuan.material.color = Color.white;
        #endregion

        #region 指引翻译
        ((go_Deng.GetChild(2)).GetComponent<TextMesh>()).text = Lab3D.ChangeGeShi(Lab3D.languagesDic["104_17"]);
        #endregion

        if (lights.Length != 0)
        {
            for (int i = 0; i < lights.Length; i++)
            {
                lights[i].gameObject.SetActive(false);
            }
        }

        #region 显示隐藏
        isShow = true;

        if (go_ShowHide.Length != 0)
        {

            for (int i = 0; i < go_ShowHide.Length; i++)
            {
                go_ShowHide[i].gameObject.SetActive(true);
            }

        }
        #endregion

        #region 滑动条/Button
        // Guards the four slider writes below so that their change callbacks do nothing.
        isChanging_UI = true;
        slider_DianYuan.value = 0;
        slider_DianYuanVR.value = 0;
        slider_QiangDu.value = 0;
        slider_QiangDuVR.value = 0;

        button_ChangeLight.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["104_15"];
        button_ChangeLightVR.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["104_15"];

        button_ShowHide.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["104_16"];
        button_ShowHideVR.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["104_16"];
        isChanging_UI = false;
        #endregion

        // With the slider at 0: curSpeed = minSpeed, curQiangDu = 0.5, line width 0.05 and light
        // intensity 2. The material is left as it is because the power is still off.
        SetQiangDu(0);
        StartStep1();

        curValue = 0;
        distance = 0;
        deg_LR = 0;

        // Starting line points; Update_PointsFollow overwrites them every frame once cameraMain is
        // set.
        points_LineRenderer = new Vector3[]{
                new Vector3(0.42f, 0.01f, 0.005f),
                new Vector3(0.42f, 0.285f, 0.005f)};

        #region 提示信息翻译
        s_TiShi = Lab3D.languagesDic["104_18"];
        #endregion

        // cameraVR and cameraPC are private, unserialized and still unset here. VR mode therefore
        // takes ShowLine.VR_Head when it exists, and PC mode looks up the object named
        // Lab3D.camera.
        isVR = CameraMain_S.IsChange;
        if (isVR)
        {
            if (cameraVR != null)
            {
                cameraMain = cameraVR;
            }
            else if (ShowLine.VR_Head != null)
            {
                cameraVR = ShowLine.VR_Head.transform;
                cameraMain = cameraVR;
            }
        }
        else if (cameraPC != null)
        {
            cameraMain = cameraPC;
        }
        else
        {
            cameraMain = GameObject.Find(Lab3D.camera).transform;
        }
    }
    
    #region 点跟随镜头
    Vector3[] points_LineRenderer = new Vector3[2];
    /// <summary>
    /// Takes the horizontal direction from go_Deng to the camera (y zeroed, normalized) and shifts
    /// both line ends 0.005 along it. For example, a camera straight along +z gives points (0.42,
    /// 0.01, 0.005) and (0.42, 0.285, 0.005). If the camera sits directly above, the direction is
    /// zero and there is no shift.
    /// </summary>
    void Update_PointsFollow()
    {
        if (cameraMain != null)
        {
            var forward = cameraMain.position - go_Deng.position;
            forward.y = 0;
            forward = forward.normalized;

            points_LineRenderer[0] = new Vector3(0.42f, 0.01f, 0) + forward * 0.005f;
            points_LineRenderer[1] = new Vector3(0.42f, 0.285f, 0) + forward * 0.005f;
            lr_DengGuan.SetPositions(points_LineRenderer);
        }
    }
    #endregion

    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }

    /// <summary>
    /// Order matters: the mode switch first settles cameraMain, and the rotation then eases toward
    /// last frame's value before Update_CalculateValue replaces it, so the dial lags by one frame.
    /// </summary>
    void Update()
    {
        if (CameraMain_S.IsChange)
        {
            if (!isVR)
            {
                isVR = true;
                // May set cameraMain to null while cameraVR is still unset; the next block fills
                // both once ShowLine.VR_Head exists.
                cameraMain = cameraVR;
            }

            if (cameraVR == null && ShowLine.VR_Head != null)
            {
                cameraVR = ShowLine.VR_Head.transform;
                cameraMain = cameraVR;
            }

            // Raycasting on the world-space VR canvas is enabled only while VR mode is active and
            // disabled again in PC mode.
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            if (isVR)
            {
                isVR = false;
                if (cameraPC == null)
                {
                    cameraPC = GameObject.Find(Lab3D.camera).transform;
                }
                cameraMain = cameraPC;
            }

            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }

        Update_RotateValue();

        Update_CalculateValue();

        Update_PointsFollow();
    }

    /// <summary>
    /// Moves curValue 20% of the remaining gap each frame, so the speed depends on frame rate, and
    /// stops within 0.01. With value 30 the angle goes 6, 10.8, 14.6 and so on. Mathf.Abs makes a
    /// value of -20 show as 20 degrees.
    /// </summary>
    void Update_RotateValue()
    {
        if (Mathf.Abs(curValue - value) > 0.01f)
        {
            curValue = Mathf.Lerp(curValue, value, 0.2f);
            rotate_JingDianQi.localEulerAngles = new Vector3(0, 0, Mathf.Abs(curValue));
        }
    }

    /// <summary>
    /// JingDian acts only on a negative rod charge: value1 = |value_FuDian| / maxValue. If the rod
    /// is within 0.1 of the sphere, value = (0.1 - d) * 300 * value1; with d = 0.04 and value1 =
    /// 0.5, that gives 9. Otherwise a Manhattan distance in x and y (z ignored) to the cube below
    /// 0.15 gives (0.15 - s) * 300 * value1. Only the rotation uses this; the go_Zheng and go_Fu
    /// children are not updated here.
    /// </summary>
    void Update_CalculateValue()
    {
        //计算
        if (state == State.JingDian)
        {
            if (bang.value_FuDian < 0)
            {
                distance = (go_Bang.position - go_Sphere.position).magnitude;
                float value1 = Mathf.Abs(bang.value_FuDian) / bang.maxValue;
                if (distance <= 0.1f)
                {
                    value = (0.1f - distance) * 300 * value1;
                }
                else
                {
                    float value2 = Mathf.Abs(go_Bang.position.x - go_Cube.position.x) + Mathf.Abs(go_Bang.position.y - go_Cube.position.y);
                    if (value2 < 0.15f)
                    {
                        value = (0.15f - value2) * 300 * value1;
                    }
                    else
                    {
                        value = 0;
                    }
                }
            }
            else
            {
                value = 0;
            }

        }
        else if (state == State.GuangDian)
        {
            // Example: value -40 with curSpeed 5 reaches -35 after one second, and the clamp stops
            // it at 2.
            if (isOn_DianYuan && isLight_Zi)
            {
                SetValue(Mathf.Clamp(value + curSpeed * Time.deltaTime, -50, 2));
            }
        }
    }
    #region 按钮

    /// <summary>
    /// 橡胶棒接触Button事件
    /// </summary>
    public void BangJieChu()
    {
        // The first touch in JingDian switches to GuangDian and zeroes value before charging. It
        // advances step1 to step2 or step3 to step4; in step1 it also sets doesOn_DianYuan when
        // the power is on and isLight_Zi is off.
        if (state == State.JingDian)
        {
            state = State.GuangDian;
            value = 0;

            if (step == Step.step1)
            {
                if (!isLight_Zi && isOn_DianYuan)
                {
                    doesOn_DianYuan = true;
                }
                StartStep2();
            }
            else if (step == Step.step3)
            {
                StartStep4();
            }
        }

        // Splits the combined charge in half, clamped, and returns the remainder to the rod, so
        // value plus rod charge is conserved. With value 0 and rod -20 the result is value -10 and
        // rod -10. With a total of -120, value clamps to -50 and the rod keeps -70.
        float tmp_value = value + bang.value_FuDian;
        value = Mathf.Clamp(tmp_value * 0.5f, -50, 2);
        SetValue(value);
        bang.value_FuDian = tmp_value - value;

        // A remaining rod charge of 15 or less in magnitude is handed to bang.QingChuDianHe.
        if (Mathf.Abs(bang.value_FuDian) <= 15)
        {
            bang.QingChuDianHe();
        }
    }

    /// <summary>
    /// The parameter shadows the field, so this.value is written explicitly. Each child stands for
    /// up to 10 units: 2 shows one go_Zheng child, -30 shows three go_Fu children and -31 shows
    /// four.
    /// </summary>
    void SetValue(float value)
    {
        int num_Zheng;
        int num_Fu;

        this.value = value;

        if (value == 0)
        {
            ShowChild(go_Zheng, 0);
            ShowChild(go_Fu, 0);
        }
        else if (value > 0)
        {
            ShowChild(go_Fu, 0);
            num_Zheng = Mathf.CeilToInt(value / 10);
            ShowChild(go_Zheng, num_Zheng);
        }
        else if (value < 0)
        {
            ShowChild(go_Zheng, 0);
            num_Fu = Mathf.CeilToInt(-value / 10);
            ShowChild(go_Fu, num_Fu);
        }
    }

    /// <summary>
    /// Zeroes the charge display and returns to JingDian, unless the power and isLight_Zi are both
    /// on, in which case GuangDian is kept.
    /// </summary>
    public void UI_QingChuDianHe()
    {
        SetValue(0);
        state = State.JingDian;
        if (isOn_DianYuan && isLight_Zi)
        {
            state = State.GuangDian;
        }
    }

    /// <summary>
    /// 电源UI
    /// </summary>
    public void UI_DianYuan()
    {
        if (isChanging_UI)
        {
            return;
        }
        else
        {
            if (slider_DianYuan.value == 1)
            {
                SetDianYuanValue(true);
            }
            else if (slider_DianYuan.value == 0)
            {
                SetDianYuanValue(false);
            }
        }      
    }
    public void UIVR_DianYuan()
    {
        if (isChanging_UI)
        {
            return;
        }
        else
        {
            if (slider_DianYuanVR.value == 1)
            {
                SetDianYuanValue(true);
            }
            else if (slider_DianYuanVR.value == 0)
            {
                SetDianYuanValue(false);
            }
        }
    }
    /// <summary>
    /// The parameter named state shadows the field, so the mode is set through this.state.
    /// Switching on with isLight_Zi enters GuangDian and shows the prompt and cross buttons.
    /// Switching on without it sets doesOn_DianYuan only when value is already -40 or lower.
    /// </summary>
    void SetDianYuanValue(bool state)
    {
        if (state)
        {
            isOn_DianYuan = true;

            if (isLight_Zi)
            {
                this.state = State.GuangDian;
                TiShiDaKaiZiWaiDeng();
                button_Cross.SetActive(true);
                button_CrossVR.SetActive(true);
                tr_MessageVR.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 30);
            }
            else if (value <= -40)
            {
                doesOn_DianYuan = true;
            }

            isChanging_UI = true;
            slider_DianYuan.value = 1;
            slider_DianYuanVR.value = 1;
            isChanging_UI = false;

            // Lamp colour uses curQiangDu: blue 0..1 with isLight_Zi, otherwise grey at 0.6 *
            // curQiangDu (0.45 when curQiangDu is 0.75).
            if (isLight_Zi)
            {
                material_DengGuan.SetColor("_Color", new Color(0f, 0f, 1 * curQiangDu));

                if (lights.Length != 0)
                {
                    //打开紫外灯光
                    for (int i = 0; i < lights.Length; i++)
                    {
                        lights[i].color = color_ZiWai;
                        lights[i].gameObject.SetActive(true);
                    }
                }
            }
            else
            {
                material_DengGuan.SetColor("_Color", new Color(0.6f * curQiangDu, 0.6f * curQiangDu, 0.6f * curQiangDu));

                if (lights.Length != 0)
                {
                    for (int i = 0; i < lights.Length; i++)
                    {
                        lights[i].color = Color.white;
                        lights[i].gameObject.SetActive(true);
                    }
                }
            }

            ((go_DengGuan.GetChild(0))).gameObject.SetActive(true);
            go_AnNiu.localPosition = new Vector3(0, 0.094f, 0.06408f);
        }
        else
        {
            // Power off dims the tube to grey 0.1, hides its child and lights, and raises the
            // button, but keeps state and value unchanged.
            isOn_DianYuan = false;
            isChanging_UI = true;
            slider_DianYuan.value = 0;
            slider_DianYuanVR.value = 0;
            isChanging_UI = false;

            material_DengGuan.SetColor("_Color", new Color(0.1f, 0.1f, 0.1f));
            ((go_DengGuan.GetChild(0))).gameObject.SetActive(false);
            if (lights.Length != 0)
            {

                //关闭紫外灯光
                for (int i = 0; i < lights.Length; i++)
                {
                    lights[i].gameObject.SetActive(false);
                }
            }
            go_AnNiu.localPosition = new Vector3(0, 0.1f, 0.06408f);
        }
    }

    public void UI_QiangDuVR()
    {
        if (isChanging_UI)
        {
            return;
        }
        else
        {
            SetQiangDu(slider_QiangDuVR.value);
        }
    }
    public void UI_QiangDu()
    {
        if (isChanging_UI)
        {
            return;
        }
        else
        {
            SetQiangDu(slider_QiangDu.value);
        }
    }
    /// <summary>
    /// Applies a slider value of 0..1 to every related output. At 0.5: curSpeed is halfway between
    /// minSpeed and maxSpeed, curQiangDu 0.75, line width 0.06 and light intensity 3. The tube
    /// colour is refreshed only while the power is on, and both sliders are rewritten so PC and VR
    /// agree.
    /// </summary>
    void SetQiangDu(float value)
    {
        curSpeed = minSpeed + (maxSpeed - minSpeed) * value;

        curQiangDu = 0.5f + 0.5f * value;

        if (isOn_DianYuan)
        {
            if (isLight_Zi)
            {
                material_DengGuan.SetColor("_Color", new Color(0f, 0f, 1 * curQiangDu));
            }
            else
            {
                material_DengGuan.SetColor("_Color", new Color(0.6f * curQiangDu, 0.6f * curQiangDu, 0.6f * curQiangDu));
            }
        }

        float a = 0.05f + 0.02f * value;
        lr_DengGuan.SetWidth(a, a);

        if (lights.Length != 0)
        {
            for (int i = 0; i < lights.Length; i++)
            {
                lights[i].intensity = 2 + 2 * value;
            }
        }

        isChanging_UI = true;
        slider_QiangDu.value = value;
        slider_QiangDuVR.value = value;
        isChanging_UI = false;
    }

    /// <summary>
    /// 更改指示物UI
    /// </summary>
    public void UI_ChangeLight()
    {
        if (isLight_Zi)
        {
            isLight_Zi = false;
            go_Deng.GetChild(0).localScale = new Vector3(0.3f, 0.2f, 0.3f);
            lr_DengGuan.material.color = Color.white;
            go_Deng.GetChild(2).GetComponent<TextMesh>().text=Lab3D.ChangeGeShi(Lab3D.languagesDic["104_17"]);

            button_ChangeLight.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["104_15"];
            button_ChangeLightVR.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["104_15"];
        }
        else
        {
            isLight_Zi = true;
            go_Deng.GetChild(0).localScale = new Vector3(0.2f, 0.2f, 0.2f);
            lr_DengGuan.material.color = new Color(0.5411765f, 0.2784314f, 1f, 1f);
            go_Deng.GetChild(2).GetComponent<TextMesh>().text=Lab3D.ChangeGeShi(Lab3D.languagesDic["104_11"]);

            // This must run before doesOn_DianYuan is cleared below, or step3 could never be
            // reached.
            if (step == Step.step2 && doesOn_DianYuan)
            {
                StartStep3();
            }

            button_ChangeLight.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["104_15"];
            button_ChangeLightVR.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["104_15"];
        }
        //初始化
        SetValue(0);
        bang.ResetState();
        SetDianYuanValue(false);
        doesOn_DianYuan = false;
        TiShiCtrl.instance.TiShiSetFalse();
        state = State.JingDian;
    }

    /// <summary>
    /// 显示隐藏物体
    /// </summary>
    public void UI_ShowHide()
    {
        if (isShow)
        {
            isShow = false;
            button_ShowHide.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["104_16"];
            button_ShowHideVR.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["104_16"];

            if (go_ShowHide.Length != 0)
            {
                for (int i = 0; i < go_ShowHide.Length; i++)
                {
                    go_ShowHide[i].gameObject.SetActive(false);
                }
            }
        }
        else
        {
            isShow = true;
            button_ShowHide.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["104_16"];
            button_ShowHideVR.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["104_16"];

            if (go_ShowHide.Length != 0)
            {
                for (int i = 0; i < go_ShowHide.Length; i++)
                {
                    go_ShowHide[i].gameObject.SetActive(true);
                }
            }
        }
    }
    #endregion

    #region 相机视角控制

    /// <summary>
    /// A null tc is ignored. Only bounds that differ by 0.001 or more are written, and tc.Refresh
    /// is called only if at least one changed.
    /// </summary>
    void SetTC(TCControler tc, float xMin, float yMin, float xMax, float yMax)
    {
        if (tc == null)
        {
            return;
        }

        bool changed = false;

        if (Mathf.Abs(tc.max.x - xMax) >= 0.001f)
        {
            changed = true;
            tc.max.x = xMax;
        }

        if (Mathf.Abs(tc.max.y - yMax) >= 0.001f)
        {
            tc.max.y = yMax;
            changed = true;
        }

        if (Mathf.Abs(tc.min.x - xMin) >= 0.001f)
        {
            tc.min.x = xMin;
            changed = true;
        }

        if (Mathf.Abs(tc.min.y - yMin) >= 0.001f)
        {
            tc.min.y = yMin;
            changed = true;
        }

        if (changed)
        {
            tc.Refresh();
        }
    }
    #endregion

    #region 显示隐藏
    /// <summary>
    /// tr must have at least five children. Counts below 0 or above 5 leave the children as they
    /// were, so a charge beyond ±50 keeps the previous display.
    /// </summary>
    void ShowChild(Transform tr, int count)
    {
        if (count < 0)
        {
            return;
        }
        if (count > 5)
        {
            return;
        }

        for (int i = 0; i < 5; i++)
        {
            if (i < count)
            {
                tr.GetChild(i).gameObject.SetActive(true);
            }
            else
            {
                tr.GetChild(i).gameObject.SetActive(false);
            }
        }
    }
    #endregion

    #region 开始步骤(做信息的输出)
    /// <summary>
    /// 开始-第一步
    /// </summary>
    void StartStep1()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["104_21"],Lab3D.languagesDic["104_22"]);
        step = Step.step1;
    }
    /// <summary>
    /// 开始-第二步
    /// </summary>
    void StartStep2()
    {
        TiShiCtrl.instance.BuZhouMess( Lab3D.languagesDic["104_23"],Lab3D.languagesDic["104_24"]);
        step = Step.step2;
    }
    /// <summary>
    /// 开始-第三步
    /// </summary>
    void StartStep3()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["104_25"],Lab3D.languagesDic["104_26"]);
        step = Step.step3;
    }
    /// <summary>
    /// 开始-第四步
    /// </summary>
    void StartStep4()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["104_27"], Lab3D.languagesDic["104_28"]);
        step = Step.step4;
    }
    /// <summary>
    /// 开始-第五步
    /// </summary>
    void StartStep5()
    {
        TiShiCtrl.instance.BuZhouMess("104_29", "");
        step = Step.step5;
    }
    #endregion

    #region TiShi
    /// <summary>
    /// Shows the localized s_TiShi through TiShiCtrl, passing 120 as the second argument.
    /// </summary>
    void TiShiDaKaiZiWaiDeng()
    {
        TiShiCtrl.instance.TiShiMess(s_TiShi, 120);
    }
    #endregion


    /// <summary>
    /// Reloads the scene by name, so Start runs again on a new instance that replaces the static
    /// reference.
    /// </summary>
    void RestartScene()
    {
        SceneManager.LoadScene("phy_gao_104");
    }

    public void OnApplicationQuit()
    {
    }
    private void OnDestroy()
    {
    }

    #region 枚举
    /// <summary>
    /// JingDian: value follows the rod's distance. GuangDian: value changes through touches and,
    /// while the power and isLight_Zi are on, by curSpeed.
    /// </summary>
    public enum State
    {
        JingDian,
        GuangDian
    }
    public enum Step
    {
        step1,
        step2,
        step3,
        step4,
        step5
    }
    #endregion
}
