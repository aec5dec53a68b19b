/*
 * Runs an interactive scene in which a power switch, a speed knob, a field-strength knob, a
 * direction switch and a rotating bulb are driven either by dragging their trigger objects or by
 * paired desktop and VR sliders, and draws a LineRenderer path with a particle at its end inside a
 * circular bulb. Update polls each drag handler every frame, and each control handler leads into
 * one Set...Value method or SetKaiGuanState. That method clamps the value, writes it to both
 * sliders and to the control's pose, and calls CheckState. CheckState reads the shared fields
 * doesDianYuan, curSpeed, curQiangDu, curFangXiang and curRotDeg to choose a straight line,
 * circle, arc or helix, and to set the guide objects and the two lamps. The setters and the
 * countdown also advance a six-step prompt sequence, so the order in which values are changed
 * decides when prompts appear. Start must run first, since it measures the bulb, allocates the
 * point buffer and seeds every control at zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class phy_gao_045 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so it stays null until then and refers to the new instance after a scene
    /// reload.
    /// </summary>
    public static phy_gao_045 instance;

    Button againButton;
    Button vragainButton;
    public Transform tuVRNoClickButtom;
    public Transform tuVRNoClickTop;
    public Transform biaoVRNoClickButtom;
    public Transform biaoVRNoClickTop;

    Transform canvas;
    Transform vrcanvas;

    Transform cameraMain;

    /// <summary>
    /// Current prompt stage. It only moves forward: CheckYuRe moves step1 to step2, and
    /// SetSpeedValue and SetQiangDuValue move step2 through step6. Each StartStepN sets it again.
    /// </summary>
    public Step step;
    public enum Step
    {
        step1,
        step2,
        step3,
        step4,
        step5,
        step6,
    }
    public bool doesDianYuan;
    /// <summary>
    /// doesYuRe turns true on the first power-on and nothing here turns it back, so the countdown
    /// runs once per scene load; isYuRe is true only while it counts.
    /// </summary>
    public bool doesYuRe;
    public float timeYuRe;
    /// <summary>
    /// Countdown length in seconds; CheckYuRe stops once timeYuRe reaches it, so a value of 0 ends
    /// the countdown on its first frame.
    /// </summary>
    public float maxTimeYuRe;
    public bool isYuRe;
    public bool isLightOn;
    /// <summary>
    /// curSpeed stays in 0..250 and curQiangDu is 0 or 10..240, as SetSpeedValue and
    /// SetQiangDuValue clamp them; the direction drag handler only produces -1, 0 or 1 for
    /// curFangXiang.
    /// </summary>
    public float curSpeed;
    public float curQiangDu;
    public int curFangXiang;
    /// <summary>
    /// Chooses where a press on the direction trigger goes from 0: true leads to 1 and false to -1.
    /// It starts false, and SetKaiGuanState sets it true when power-on zeroes the controls.
    /// </summary>
    bool doesZheng;
    /// <summary>
    /// Rotation of rotateBoLiPao about y in degrees. The drag path keeps it in -60..60, and
    /// CheckPoints treats a magnitude under 2 as flat for the curved paths.
    /// </summary>
    public float curRotDeg;

    public Transform dianYuanKaiGuanTrigger;
    public Transform jiaSuKaiGuanTrigger;
    public Transform qiangDuKaiGuanTrigger;
    public Transform fangXiangKaiGuanTrigger;
    public Transform XuanZhuanDianZiTrigger;

    public Transform dianYuanKaiGuan;
    public Transform jiaSuKaiGuan;
    public Transform qiangDuKaiGuan;
    public Transform fangXiangKaiGuan;
    public Transform rotateBoLiPao;

    bool isTouchingDianYuan;
    bool isTouchingJiaSu;
    bool isTouchingQiangDu;
    bool isTouchingFangXiang;
    bool isTouchingXuanZhuan;

    /// <summary>
    /// Degrees of knob rotation per world unit of drag, set to 3600 in Start, so a 0.01 drag turns
    /// a knob 36 degrees.
    /// </summary>
    float offset2Deg;

    float offsetTotal = 0;
    /// <summary>
    /// lastPos is shared by the jiaSu, qiangDu and XuanZhuan drag handlers; each reseeds it on its
    /// first frame of contact before measuring movement from it. The startPos_ fields hold poses
    /// captured in Start that release handlers or Am_YiQiXiang_Back return objects to.
    /// </summary>
    Vector3 offsetPos, lastPos, startPos_YiQiXiang, startPos_DianYuan, startPos_JiaSu, startPos_QiangDu, startPos_XuanZhuan, startPos_FangXiang, offset_LineFollowPos12;

    public Transform line;
    public Transform[] lights;
    public Transform lightShun;
    public Transform lightNi;
    /// <summary>
    /// Per-renderer material instances taken in Start; SetTwoLights changes their emission colour
    /// and OnDestroy sets it to black.
    /// </summary>
    Material lightShunMat;
    Material lightNiMat;

    // Slider
    bool isChangingUI = false;
    /// <summary>
    /// isChangingUI, declared above, is true only while SetXuanZhuanValue writes the boLiPao
    /// sliders, so SetXuanZhuan and SetXuanZhuanVR return at once if they run during that write.
    /// Each control has a desktop slider and a VR slider that the setters keep equal, and the Set
    /// handlers treat equal paired values as nothing to do.
    /// </summary>
    public Slider dianYuan;
    public Slider dianYuanVR;
    public Slider suDu;
    public Slider suDuVR;
    public Slider qiangDu;
    public Slider qiangDuVR;
    public Slider fangXiang;
    public Slider fangXiangVR;
    public Slider boLiPao;
    public Slider boLiPaoVR;

    // Slider+Button
    public Button guangYuan;
    public Button guangYuanVR;
    public Button button_Show;
    public Button button_ShowVR;
    public Transform timePanel;
    public Transform timePanelVR;
    /// <summary>
    /// Mirrors whether the show_Hide objects are active; SetShow_Hide flips it.
    /// </summary>
    bool isShow = true;
    public Transform[] show_Hide;

    public Transform lineI;
    public Transform lineB;
    public Transform hand;

    public Transform lightTop;
    public Transform lightButtom;
    public Transform startPos;

    /// <summary>
    /// Bulb geometry taken from localPosition values, so lightTop, lightButtom and startPos are
    /// compared as one space: centerLight is the midpoint of lightTop and lightButtom, and
    /// ridusLight is half their y gap. ridusLine and centerLine describe the current curved path
    /// and are rewritten on each redraw.
    /// </summary>
    float ridusLine;
    float ridusLight;
    /// <summary>
    /// Reused buffer of pointNum path vertices, allocated once in Start; pointNum must be at least
    /// 2 because the path builders divide by pointNum - 1.
    /// </summary>
    Vector3[] points;
    Vector3 centerLine, centerLight;
    public int pointNum = 100;
    /// <summary>
    /// k multiplies the path-radius formula in CheckPoints.
    /// </summary>
    public float k = 5f;
    public float vMin = 40f;
    public LineRenderer lr;

    /// <summary>
    /// Multiplies both LineRenderer widths set in SetPoints and SetPoints_LuoXuan.
    /// </summary>
    public float scale_Length;

    /// <summary>
    /// lengthStraight is the horizontal half-chord of the bulb at startPos's height and is the
    /// length of both straight paths; lengthLine is the length of the last path built and sets its
    /// end alpha and width.
    /// </summary>
    float lengthStraight;
    float lengthLine;

    /// <summary>
    /// End-of-path alpha and width derived from lengthLine; the particle at the path's end reuses
    /// them.
    /// </summary>
    float endAlpha;
    float endWidth;
    /// <summary>
    /// Only the red channel of these colours is set in code: 0.5 while the lights are on and 0
    /// while they are off.
    /// </summary>
    public Color startColor;
    public Color endColor;

    public Transform particle;

    public GameObject yiQiXiang;
    /// <summary>
    /// True while yiQiXiang is being dragged; ct_YiQiXiang_Back holds the running return coroutine
    /// so that a new drag can stop it.
    /// </summary>
    bool isMoving_YiQiXiang;

    Quaternion startRot_YiQiXiang;
    public float speed_YiQiXiang_Back;
    /// <summary>
    /// Maps return progress 0..1 to the interpolation factor used for both position and rotation.
    /// </summary>
    public AnimationCurve curve_YiQiXiangBack;

    Coroutine ct_YiQiXiang_Back;

    /// <summary>
    /// LineFollow snaps lineFollowPos1 to lineFollowPos and keeps lineFollowPos2 at the offset it
    /// had from lineFollowPos1 in Start.
    /// </summary>
    public Transform lineFollowPos1;
    public Transform lineFollowPos2;
    public Transform lineFollowPos;
    public LineRenderer lr_Test;

    #region 文本
    public Text restart;
    public Text vrrestart;
    public Text kaiGuanText;
    public Text vrkaiGuanText;
    public Text liZiDianLiuDirText;
    public Text vrliZiDianLiuDirText;
    public Text liZiNiText;
    public Text vrliZiNiText;
    public Text liZiShunText;
    public Text vrliZiShunText;
    public Text duanLuText;
    public Text vrduanLuText;
    public Text xuanZhuanDianZiShuText;
    public Text vrxuanZhuanDianZiShuText;
    public Text dianZiShuNiText;
    public Text vrdianZiShuNiText;
    public Text dianZiShuShun;
    public Text vrdianZiShuShun;
    public Text yureText;
    public Text vryureText;

    public TextMesh liZiDianLiuScene;
    public TextMesh ciChangFangXiangScene;
    #endregion

    /// <summary>
    /// Rewrites the fixed captions on both canvases and on the scene TextMesh objects from
    /// Lab3D.languagesDic, so that dictionary must be filled before Start runs. The slider value
    /// labels are written separately, in Start and by the setters.
    /// </summary>
    public void ChangeLanguage()
    {
        // text
        xuanZhuanDianZiShuText.text = Lab3D.languagesDic["yaogun_02"];
        yureText.text = Lab3D.languagesDic["yaogun_12"];

        vrdianZiShuNiText.text = Lab3D.languagesDic["yaogun_03"];
        vrdianZiShuShun.text = Lab3D.languagesDic["yaogun_04"];
        kaiGuanText.text = Lab3D.languagesDic["yaogun_05"];

        vrxuanZhuanDianZiShuText.text = Lab3D.languagesDic["yaogun_02"];
        vryureText.text = Lab3D.languagesDic["yaogun_12"];

        dianZiShuNiText.text = Lab3D.languagesDic["yaogun_03"];
        liZiShunText.text = Lab3D.languagesDic["yaogun_04"];
        ciChangFangXiangScene.text = Lab3D.ChangeGeShi(Lab3D.languagesDic["yaogun_39"]);

        liZiNiText.text = Lab3D.languagesDic["yaogun_03"];
        dianZiShuShun.text = Lab3D.languagesDic["yaogun_04"];
        vrliZiNiText.text = Lab3D.languagesDic["yaogun_03"];

        restart.text = Lab3D.languagesDic["yaogun_06"];
        liZiDianLiuDirText.text = Lab3D.languagesDic["yaogun_07"];
        vrliZiShunText.text = Lab3D.languagesDic["yaogun_04"];

        duanLuText.text = Lab3D.languagesDic["yaogun_01"];
        vrduanLuText.text = Lab3D.languagesDic["yaogun_01"];

        vrliZiDianLiuDirText.text = Lab3D.languagesDic["yaogun_07"];

        vrkaiGuanText.text = Lab3D.languagesDic["yaogun_05"];

        liZiDianLiuScene.text = Lab3D.languagesDic["yaogun_15"];
        vrrestart.text = Lab3D.languagesDic["yaogun_06"];

    }

    /// <summary>
    /// Order matters here. Captions come first, then canvases and restart buttons found by name,
    /// then every control seeded at zero with its knob pose. The bulb geometry and point buffer
    /// follow, and the first prompt and CheckState come last, because drawing needs the geometry
    /// and the buffer.
    /// </summary>
    void Start()
    {
        #region 文本语言设置
        ChangeLanguage();
        #endregion

        instance = this;

        // Looks up "Canvas" and "VRCanvas" by object name, and a "RestartLastStep" child in each;
        // if any is missing, the following member access fails.
        canvas = GameObject.Find("Canvas").transform;
        vrcanvas = GameObject.Find("VRCanvas").transform;
        againButton = canvas.Find("RestartLastStep").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("RestartLastStep").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);

        // Registers this scene's camera start pose, scene names and title key with Lab3D.
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.89f, -1.46f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.6f, 0);
        Lab3D.currentSceneName = "phy_gao_045";
        Lab3D.currentSceneTitleName = "SceneTitle";
        Lab3D.currentSceneNotesName = "phy_gao_045";
        Lab3D.titleNamePY = "yaogun_40";

        offset2Deg = 3600;

        // Each control is reset to zero on both sliders, and its knob is set to the pose its
        // setter gives for zero: jiaSu -45 degrees, qiangDu -30 degrees. Writing 0 to the power
        // sliders cannot switch power on, since SetDianYuan only powers on for a value of 1.
        doesDianYuan = false;
        dianYuan.value = 0;
        dianYuanVR.value = 0;
        dianYuanKaiGuan.localEulerAngles = new Vector3(15f, 0, 0);
        startPos_DianYuan = dianYuanKaiGuanTrigger.position;
        doesYuRe = false;
        timeYuRe = 0;
        isYuRe = false;

        curSpeed = 0;
        suDu.value = 0;
        suDuVR.value = 0;
        suDu.transform.GetChild(0).GetComponent<Text>().text = string.Format(Lab3D.languagesDic["yaogun_37"] + "{0}", 0);
        suDuVR.transform.GetChild(0).GetComponent<Text>().text = string.Format(Lab3D.languagesDic["yaogun_37"] + "{0}", 0);
        jiaSuKaiGuan.localEulerAngles = new Vector3(0, 0, -45f);
        // Trigger positions are recorded here and restored when a drag ends.
        startPos_JiaSu = jiaSuKaiGuanTrigger.position;

        curQiangDu = 0;
        qiangDu.value = 0;
        qiangDuVR.value = 0;
        qiangDu.transform.GetChild(0).GetComponent<Text>().text = string.Format(Lab3D.languagesDic["yaogun_15"] + "{0}" + "T", 0);
        qiangDuVR.transform.GetChild(0).GetComponent<Text>().text = string.Format(Lab3D.languagesDic["yaogun_15"] + "{0}" + "T", 0);
        qiangDuKaiGuan.localEulerAngles = new Vector3(0f, 0f, -30f);
        startPos_QiangDu = qiangDuKaiGuanTrigger.position;

        curFangXiang = 0;
        fangXiang.value = 0;
        fangXiangVR.value = 0;
        fangXiangKaiGuan.localEulerAngles = Vector3.zero;
        startPos_FangXiang = fangXiangKaiGuanTrigger.position;

        curRotDeg = 0;
        boLiPao.value = 0;
        boLiPaoVR.value = 0;
        rotateBoLiPao.localEulerAngles = Vector3.zero;
        startPos_XuanZhuan = XuanZhuanDianZiTrigger.position;

        // Reading .material gives each lamp its own material instance. Emission starts at dim grey
        // with the lamp's child hidden, the same state SetTwoLights uses for an unlit lamp.
        lightShunMat = lightShun.GetComponent<MeshRenderer>().material;
        lightShunMat.EnableKeyword("_EMISSION");
        lightShunMat.SetColor("_EmissionColor", new Color(0.1f, 0.1f, 0.1f));
        lightShun.GetChild(0).gameObject.SetActive(false);
        lightNiMat = lightNi.GetComponent<MeshRenderer>().material;
        lightNiMat.EnableKeyword("_EMISSION");
        lightNiMat.SetColor("_EmissionColor", new Color(0.1f, 0.1f, 0.1f));
        lightNi.GetChild(0).gameObject.SetActive(false);

        isLightOn = true;
        for (int i = 0; i < lights.Length; i++)
        {
            lights[i].gameObject.SetActive(true);
        }
        guangYuan.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["yaogun_16"];
        guangYuanVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["yaogun_16"];

        line.gameObject.SetActive(false);

        isShow = true;
        for (int i = 0; i < show_Hide.Length; i++)
        {
            show_Hide[i].gameObject.SetActive(true);
        }
        button_Show.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["yaogun_49"];
        button_ShowVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["yaogun_49"];

        // Hides lineI, lineB and hand until power and direction are set.
        SetGuideLine(0);

        #region 取得相关参数
        // Example: lightTop at y 0.2 and lightButtom at y 0 give centerLight y 0.1 and ridusLight
        // 0.1. With startPos at y 0.04, offsetY is 0.06 and lengthStraight is sqrt(0.01 - 0.0036)
        // = 0.08. startPos must lie within ridusLight of the centre height, or the square root
        // gets a negative argument and returns NaN.
        centerLight = (lightTop.localPosition + lightButtom.localPosition) * 0.5f;
        ridusLight = (lightTop.localPosition.y - lightButtom.localPosition.y) * 0.5f;

        points = new Vector3[pointNum];

        float offsetY = centerLight.y - startPos.localPosition.y;
        lengthStraight = Mathf.Sqrt(ridusLight * ridusLight - offsetY * offsetY);

        // A red channel of 0.5 matches the lights being on, as SetLight expects.
        startColor.r = 0.5f;
        endColor.r = 0.5f;
        lr.SetVertexCount(points.Length);
        #endregion

        startPos_YiQiXiang = yiQiXiang.transform.position;
        startRot_YiQiXiang = yiQiXiang.transform.rotation;
        isMoving_YiQiXiang = false;

        // Fixed offset that LineFollow keeps between the two follow points.
        offset_LineFollowPos12 = lineFollowPos2.position - lineFollowPos1.position;

        // The yiQiXiang collider is enabled at start only when CameraMain_S.IsChange is true;
        // Am_YiQiXiang_Back enables it again at the end of each return.
        if (CameraMain_S.IsChange)
        {
            yiQiXiang.GetComponent<Collider>().enabled = true;
        }
        else
        {
            yiQiXiang.GetComponent<Collider>().enabled = false;
        }

        // StartStep1 shows the first prompt; CheckState then draws the initial state, which with
        // power off hides the path and guides and dims both lamps.
        StartStep1();

        CheckState();
    }

    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
        timePanel.parent.gameObject.AddComponent<UIAutoSize>();
    }

    /// <summary>
    /// Each frame first syncs the input mode, then polls every drag handler in a fixed order. The
    /// handlers call the setters directly, so a value changed here is drawn in the same frame.
    /// </summary>
    void Update()
    {
        // 切换到VR视角状态下
        if (CameraMain_S.IsChange)
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
            if (yiQiXiang.tag == Tags.mouseOnTrigger)
            {
                yiQiXiang.tag = Tags.untag;
                Lab3D.UpdatePlayerAndPlayerControl();
            }
        }
        else
        {
            if (yiQiXiang.tag == Tags.untag)
            {
                yiQiXiang.tag = Tags.mouseOnTrigger;
                Lab3D.UpdatePlayerAndPlayerControl();
            }
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }

        CheckDianYuan();
        CheckJiaSu();
        CheckQiangDu();
        CheckFangXiang();
        CheckXuanZhuan();
        CheckYuRe();
        CheckYiQiXiang();
    }

    /// <summary>
    /// Redraws everything that depends on the shared control values, and every setter calls it
    /// after a change. It runs CheckPoints, then CheckGuideLine, then CheckTwoLights, and each
    /// reads doesDianYuan and the cur fields directly.
    /// </summary>
    void CheckState()
    {
        CheckPoints();

        CheckGuideLine();

        CheckTwoLights();
    }

    /// <summary>
    /// Slider callback for the desktop power slider. It returns while both sliders already agree,
    /// which ends the echo after SetKaiGuanState writes both of them. Otherwise only a value of 0
    /// or 1 that differs from doesDianYuan switches power, so repeating the current state does
    /// nothing.
    /// </summary>
    public void SetDianYuan()
    {
        if (dianYuan.value == dianYuanVR.value)
        {
            return;
        }
        if (dianYuan.value == 0 && doesDianYuan)
        {
            SetKaiGuanState(false);
        }
        else if (dianYuan.value == 1 && !doesDianYuan)
        {
            SetKaiGuanState(true);
        }
    }

    /// <summary>
    /// Same as SetDianYuan, with the VR slider as the source.
    /// </summary>
    public void SetDianYuanVR()
    {
        if (dianYuanVR.value == dianYuan.value)
        {
            return;
        }
        if (dianYuanVR.value == 0 && doesDianYuan)
        {
            SetKaiGuanState(false);
        }
        else if (dianYuanVR.value == 1 && !doesDianYuan)
        {
            SetKaiGuanState(true);
        }
    }

    /// <summary>
    /// A press toggles power once. isTouchingDianYuan latches on the first frame with
    /// Lab3D.mouseState 1 and the trigger on layer 8, so holding the press does not toggle again.
    /// On release the latch clears, the trigger goes back to layer 0 and to its start position, and
    /// ShowLine.UseObj is cleared.
    /// </summary>
    void CheckDianYuan()
    {
        if (Lab3D.mouseState == 1 && dianYuanKaiGuanTrigger.gameObject.layer == 8)
        {
            if (!isTouchingDianYuan)
            {
                isTouchingDianYuan = true;
                // 每次按下切换开关状态
                if (doesDianYuan)
                {
                    SetKaiGuanState(false);
                }
                else
                {
                    SetKaiGuanState(true);
                }
            }
        }
        else if (isTouchingDianYuan)
        {
            isTouchingDianYuan = false;
            dianYuanKaiGuanTrigger.gameObject.layer = 0;
            ShowLine.UseObj = null;
            dianYuanKaiGuanTrigger.position = startPos_DianYuan;
        }
    }

    /// <summary>
    /// Turning on first zeroes speed, strength and direction if any is nonzero, shows a prompt, and
    /// sets doesZheng so the next direction press goes to 1. SetQiangDuValue(0) runs before
    /// SetFangXiangValue(0), so strength is already 0 there and the second prompt does not also
    /// appear. The first power-on starts the countdown and shows both timer panels. Turning off
    /// leaves the other values as they are. CheckState runs last, after doesDianYuan is final.
    /// </summary>
    void SetKaiGuanState(bool value)
    {
        if (value)
        {
            if (curSpeed != 0 || curQiangDu != 0 || curFangXiang != 0)
            {
                SetSpeedValue(0);
                SetQiangDuValue(0);
                SetFangXiangValue(0);
                doesZheng = true;
                TiShiQiTaKaiGuanZhiLing();
            }

            if (!doesYuRe)
            {
                doesYuRe = true;
                isYuRe = true;
                timeYuRe = 0;
                timePanel.gameObject.SetActive(true);
                timePanelVR.gameObject.SetActive(true);
            }

            doesDianYuan = true;
            dianYuan.value = 1;
            dianYuanVR.value = 1;
            dianYuanKaiGuan.localEulerAngles = new Vector3(-15f, 0, 0);
        }
        else
        {
            doesDianYuan = false;
            dianYuan.value = 0;
            dianYuanVR.value = 0;
            dianYuanKaiGuan.localEulerAngles = new Vector3(15f, 0, 0);
        }
        CheckState();
        Lab3D.isMouseCtrlButton = true;
    }

    /// <summary>
    /// Slider callback mapping 0..1 to 0..250. It returns while both sliders agree and ignores
    /// values within 0.1 of curSpeed, so the slider writes made by SetSpeedValue do not apply the
    /// same speed again.
    /// </summary>
    public void SetSpeed()
    {
        if (suDu.value == suDuVR.value)
        {
            return;
        }
        else if (Mathf.Abs(curSpeed - suDu.value * 250) > 0.1f)
        {
            SetSpeedValue(suDu.value * 250);
        }
    }

    /// <summary>
    /// VR-slider twin of SetSpeed.
    /// </summary>
    public void SetSpeedVR()
    {
        if (suDuVR.value == suDu.value)
        {
            return;
        }
        else if (Mathf.Abs(curSpeed - suDuVR.value * 250) > 0.1f)
        {
            SetSpeedValue(suDuVR.value * 250);
        }
    }

    /// <summary>
    /// Turns trigger drags into knob rotation and then into a speed. The first frame of contact
    /// only records lastPos. Later frames skip moves whose squared length is under 1E-08 (0.0001
    /// units) without updating lastPos, so slow drags add up until they pass that threshold.
    /// </summary>
    void CheckJiaSu()
    {
        if (Lab3D.mouseState == 1 && jiaSuKaiGuanTrigger.gameObject.layer == 8)
        {
            if (!isTouchingJiaSu)
            {
                isTouchingJiaSu = true;
                lastPos = jiaSuKaiGuanTrigger.position;
                return;
            }

            offsetPos = jiaSuKaiGuanTrigger.position - lastPos;
            if (offsetPos.sqrMagnitude < 1E-08f)
            {
                return;
            }

            // localEulerAngles returns 0..360, so readings above 270 are shifted down: the rest
            // pose of -45 reads as 315 and becomes -45. The int cast drops fractional degrees.
            float jiaSuDegOnZ = (int)jiaSuKaiGuan.localEulerAngles.z;
            if (jiaSuDegOnZ > 270)
            {
                jiaSuDegOnZ -= 360;
            }

            #region 根据拖动方向改变角度
            // Each sector counts the drag components that move the knob along its arc, and the
            // clamp stops it at the sector's bounds. At exactly 0, 90 or 180, the next frame
            // enters a single-axis branch that can carry the knob into the next sector. Example:
            // at -20 degrees, a drag of (-0.002, 0.003) adds 7.2 + 10.8 = 18 and gives -2.
            if (jiaSuDegOnZ >= -45 && jiaSuDegOnZ < 0)
            {
                jiaSuDegOnZ += -offsetPos.x * offset2Deg;
                jiaSuDegOnZ += offsetPos.y * offset2Deg;
                jiaSuDegOnZ = Mathf.Clamp(jiaSuDegOnZ, -45, 0);
            }
            else if (jiaSuDegOnZ == 0)
            {
                jiaSuDegOnZ += offsetPos.y * offset2Deg;
            }
            else if (jiaSuDegOnZ > 0 && jiaSuDegOnZ < 90)
            {
                jiaSuDegOnZ += offsetPos.x * offset2Deg;
                jiaSuDegOnZ += offsetPos.y * offset2Deg;
                jiaSuDegOnZ = Mathf.Clamp(jiaSuDegOnZ, 0, 90);
            }
            else if (jiaSuDegOnZ == 90)
            {
                jiaSuDegOnZ += offsetPos.x * offset2Deg;
            }
            else if (jiaSuDegOnZ > 90 && jiaSuDegOnZ < 180)
            {
                jiaSuDegOnZ += offsetPos.x * offset2Deg;
                jiaSuDegOnZ += -offsetPos.y * offset2Deg;
                jiaSuDegOnZ = Mathf.Clamp(jiaSuDegOnZ, 90, 180);
            }
            else if (jiaSuDegOnZ == 180)
            {
                jiaSuDegOnZ += -offsetPos.y * offset2Deg;
            }
            else if (jiaSuDegOnZ > 180 && jiaSuDegOnZ <= 225)
            {
                jiaSuDegOnZ += -offsetPos.x * offset2Deg;
                jiaSuDegOnZ += -offsetPos.y * offset2Deg;
                jiaSuDegOnZ = Mathf.Clamp(jiaSuDegOnZ, 180, 225);
            }
            #endregion

            // 角度推出来的值
            float value = 0;
            // Piecewise map from angle to speed, the inverse of the map in SetSpeedValue: -45..30
            // and 150..225 each span 75 degrees per 50 units, and the middle sectors span 40
            // degrees per 50. Example: 50 degrees gives 50 + 20 / 40 * 50 = 75, and
            // SetSpeedValue(75) puts the knob back at 50.
            if (jiaSuDegOnZ >= -45 && jiaSuDegOnZ < 30)
            {
                value = 0 + (jiaSuDegOnZ + 45) / 75 * 50;
            }
            else if (jiaSuDegOnZ >= 30 && jiaSuDegOnZ < 70)
            {
                value = 50 + (jiaSuDegOnZ - 30) / 40 * 50;
            }
            else if (jiaSuDegOnZ >= 70 && jiaSuDegOnZ < 110)
            {
                value = 100 + (jiaSuDegOnZ - 70) / 40 * 50;
            }
            else if (jiaSuDegOnZ >= 110 && jiaSuDegOnZ < 150)
            {
                value = 150 + (jiaSuDegOnZ - 110) / 40 * 50;
            }
            else if (jiaSuDegOnZ >= 150 && jiaSuDegOnZ <= 225)
            {
                value = 200 + (jiaSuDegOnZ - 150) / 75 * 50;
            }

            // The knob pose is rewritten from the speed, not from the raw angle, and lastPos moves
            // on only after a move has been applied.
            SetSpeedValue(value);
            lastPos = jiaSuKaiGuanTrigger.position;
        }
        else if (isTouchingJiaSu)
        {
            // 开关归位
            isTouchingJiaSu = false;
            jiaSuKaiGuanTrigger.gameObject.layer = 0;
            ShowLine.UseObj = null;
            jiaSuKaiGuanTrigger.position = startPos_JiaSu;
        }
    }

    /// <summary>
    /// The single place where speed changes. It clamps to 0..250, updates both sliders and both
    /// labels (as whole numbers), sets the knob angle, redraws, and may advance the steps. Example:
    /// 125 gives z = 70 + 25 / 50 * 40 = 90.
    /// </summary>
    void SetSpeedValue(float value)
    {
        value = Mathf.Clamp(value, 0, 250);
        curSpeed = value;

        suDu.value = curSpeed / 250;
        suDuVR.value = curSpeed / 250;
        suDu.transform.GetChild(0).GetComponent<Text>().text = string.Format(Lab3D.languagesDic["yaogun_37"] + "{0}", (int)curSpeed);
        suDuVR.transform.GetChild(0).GetComponent<Text>().text = string.Format(Lab3D.languagesDic["yaogun_37"] + "{0}", (int)curSpeed);

        Vector3 knobAngles = new Vector3(0, 0, 0);

        if (curSpeed >= 0 && curSpeed < 50)
        {
            knobAngles.z = -45 + curSpeed / 50 * 75;
        }
        else if (curSpeed >= 50 && curSpeed < 100)
        {
            knobAngles.z = 30 + (curSpeed - 50) / 50 * 40;
        }
        else if (curSpeed >= 100 && curSpeed < 150)
        {
            knobAngles.z = 70 + (curSpeed - 100) / 50 * 40;
        }
        else if (curSpeed >= 150 && curSpeed < 200)
        {
            knobAngles.z = 110 + (curSpeed - 150) / 50 * 40;
        }
        else if (curSpeed >= 200 && curSpeed <= 250)
        {
            knobAngles.z = 150 + (curSpeed - 200) / 50 * 75;
        }

        jiaSuKaiGuan.localEulerAngles = knobAngles;

        CheckState();

        // step is set at once, so further changes during the two-second delay cannot schedule the
        // prompt again. Invoke finds StartStep3 and StartStep5 by name, so renaming them breaks
        // this. step2 needs speed with no strength; step4 needs speed, direction 1 and strength.
        if (step == Step.step2)
        {
            if (curSpeed > 0 && curQiangDu == 0)
            {
                step = Step.step3;
                Invoke("StartStep3", 2);
            }
        }
        else if (step == Step.step4)
        {
            if (curSpeed > 0 && curFangXiang == 1 && curQiangDu > 0)
            {
                step = Step.step5;
                Invoke("StartStep5", 2);
            }
        }

        // Lab3D.isMouseCtrlButton is set only when the change did not come from an active drag of
        // the trigger.
        if (jiaSuKaiGuanTrigger.gameObject.layer != 8)
        {
            Lab3D.isMouseCtrlButton = true;
        }
    }

    /// <summary>
    /// Slider callback mapping 0..1 to 0..240, with the same echo guard and 0.1 guard as SetSpeed.
    /// </summary>
    public void SetQiangDu()
    {
        // 开关跟随滑动条，非无限滑动
        if (qiangDu.value == qiangDuVR.value)
        {
            return;
        }
        else if (Mathf.Abs(curQiangDu - qiangDu.value * 240f) > 0.1f)
        {
            SetQiangDuValue(qiangDu.value * 240f);
        }
    }
    /// <summary>
    /// VR-slider twin of SetQiangDu.
    /// </summary>
    public void SetQiangDuVR()
    {
        // 开关跟随滑动条，非无限滑动
        if (qiangDuVR.value == qiangDu.value)
        {
            return;
        }
        else if (Mathf.Abs(curQiangDu - qiangDuVR.value * 240f) > 0.1f)
        {
            SetQiangDuValue(qiangDuVR.value * 240f);
        }
    }

    /// <summary>
    /// Works like CheckJiaSu over a knob range of -30..210 degrees, but the strength is simply the
    /// rounded angle plus 30, so -30 gives 0 and 210 gives 240.
    /// </summary>
    void CheckQiangDu()
    {
        if (Lab3D.mouseState == 1 && qiangDuKaiGuanTrigger.gameObject.layer == 8)
        {
            if (!isTouchingQiangDu)
            {
                isTouchingQiangDu = true;
                lastPos = qiangDuKaiGuanTrigger.position;
                return;
            }

            offsetPos = qiangDuKaiGuanTrigger.position - lastPos;
            if (offsetPos.sqrMagnitude < 1E-08f)
            {
                return;
            }

            float QiangDuDeg = (int)qiangDuKaiGuan.localEulerAngles.z;
            if (QiangDuDeg > 270)
            {
                QiangDuDeg -= 360;
            }

            if (QiangDuDeg >= -30 && QiangDuDeg < 0)
            {
                QiangDuDeg += -offsetPos.x * offset2Deg;
                QiangDuDeg += offsetPos.y * offset2Deg;
                QiangDuDeg = Mathf.Clamp(QiangDuDeg, -30, 0);
            }
            else if (QiangDuDeg == 0)
            {
                QiangDuDeg += offsetPos.y * offset2Deg;
            }
            else if (QiangDuDeg > 0 && QiangDuDeg < 90)
            {
                QiangDuDeg += offsetPos.x * offset2Deg;
                QiangDuDeg += offsetPos.y * offset2Deg;
                QiangDuDeg = Mathf.Clamp(QiangDuDeg, 0, 90);
                // 吸附90
                if (Mathf.Abs(QiangDuDeg - 90) < 1)
                {
                    QiangDuDeg = 90;
                }
            }
            else if (QiangDuDeg == 90)
            {
                QiangDuDeg += offsetPos.x * offset2Deg;
            }
            else if (QiangDuDeg > 90 && QiangDuDeg < 180)
            {
                QiangDuDeg += offsetPos.x * offset2Deg;
                QiangDuDeg += -offsetPos.y * offset2Deg;
                QiangDuDeg = Mathf.Clamp(QiangDuDeg, 90, 180);
            }
            else if (QiangDuDeg == 180)
            {
                QiangDuDeg += -offsetPos.y * offset2Deg;
            }
            else if (QiangDuDeg > 180 && QiangDuDeg <= 210)
            {
                QiangDuDeg += -offsetPos.x * offset2Deg;
                QiangDuDeg += -offsetPos.y * offset2Deg;
                QiangDuDeg = Mathf.Clamp(QiangDuDeg, 180, 210);
            }

            // 由角度推出来的值
            int value = Mathf.RoundToInt(QiangDuDeg);
            // Example: a knob at 60 degrees gives 60 + 30 = 90, which the label shows as 0.9 T.
            SetQiangDuValue(value + 30f);
            lastPos = qiangDuKaiGuanTrigger.position;
        }
        else if (isTouchingQiangDu)
        {
            // 开关归位
            isTouchingQiangDu = false;
            qiangDuKaiGuanTrigger.gameObject.layer = 0;
            ShowLine.UseObj = null;
            qiangDuKaiGuanTrigger.position = startPos_QiangDu;
        }
    }
    /// <summary>
    /// Clamps to 0..240 and raises any value in (0, 10] to 10, so the smallest nonzero strength
    /// appears as 0.1 T on the label, which shows curQiangDu / 100. The knob's z angle is -30 plus
    /// the clamped value.
    /// </summary>
    void SetQiangDuValue(float value)
    {
        value = Mathf.Clamp(value, 0, 240);
        curQiangDu = value;
        if (curQiangDu > 0 && curQiangDu <= 10)
        {
            curQiangDu = 10;
        }

        qiangDu.value = curQiangDu / 240f;
        qiangDuVR.value = curQiangDu / 240f;
        qiangDu.transform.GetChild(0).GetComponent<Text>().text = string.Format(Lab3D.languagesDic["yaogun_15"] + "{0}" + "T", curQiangDu / 100f);
        qiangDuVR.transform.GetChild(0).GetComponent<Text>().text = string.Format(Lab3D.languagesDic["yaogun_15"] + "{0}" + "T", curQiangDu / 100f);

        Vector3 knobAngles = Vector3.zero;
        knobAngles.z = -30 + value;

        qiangDuKaiGuan.localEulerAngles = knobAngles;

        CheckState();

        // step3 advances when strength is set while direction is already 1, and step5 when
        // strength is set while direction is -1. SetFangXiangValue zeroes strength, so direction
        // has to be chosen before strength for these checks to pass.
        if (step == Step.step3)
        {
            if (value > 0 && curFangXiang == 1)
            {
                step = Step.step4;
                Invoke("StartStep4", 2);
            }
        }
        else if (step == Step.step5)
        {
            if (value > 0 && curFangXiang == -1)
            {
                step = Step.step6;
                Invoke("StartStep6", 2);
            }
        }

        if (qiangDuKaiGuanTrigger.gameObject.layer != 8)
        {
            Lab3D.isMouseCtrlButton = true;
        }
    }

    /// <summary>
    /// Slider callback. The int cast keeps the whole part of the slider value, and a value equal to
    /// the VR slider or to curFangXiang is ignored.
    /// </summary>
    public void SetFangXiang()
    {
        // 开关跟随滑动条，只有1，-1，0
        if (fangXiang.value == fangXiangVR.value || fangXiang.value == curFangXiang)
        {
            return;
        }
        else
        {
            SetFangXiangValue((int)fangXiang.value);
        }
    }

    public void SetFangXiangVR()
    {
        // 开关跟随滑动条，只有1，-1，0
        if (fangXiangVR.value == fangXiang.value || fangXiangVR.value == curFangXiang)
        {
            return;
        }
        else
        {
            SetFangXiangValue((int)fangXiangVR.value);
        }
    }

    /// <summary>
    /// Makes one direction change per press, in the cycle 1, 0, -1, 0, 1. Leaving 1 clears
    /// doesZheng and leaving -1 sets it, so from 0 the next press goes the other way. Unlike the
    /// other triggers, this one is not moved back to startPos_FangXiang on release.
    /// </summary>
    void CheckFangXiang()
    {
        if (Lab3D.mouseState == 1 && fangXiangKaiGuanTrigger.gameObject.layer == 8)
        {
            if (!isTouchingFangXiang)
            {
                isTouchingFangXiang = true;

                int tempFloat = curFangXiang;

                switch (tempFloat)
                {
                    case 1:
                        SetFangXiangValue(0);
                        doesZheng = false;
                        break;
                    case 0:
                        if (doesZheng)
                        {
                            SetFangXiangValue(1);
                        }
                        else
                        {
                            SetFangXiangValue(-1);
                        }
                        break;
                    case -1:
                        SetFangXiangValue(0);
                        doesZheng = true;
                        break;
                    default:
                        break;
                }
            }
        }
        else if (isTouchingFangXiang)
        {
            isTouchingFangXiang = false;
            fangXiangKaiGuanTrigger.gameObject.layer = 0;
            ShowLine.UseObj = null;
        }
    }

    /// <summary>
    /// Any direction change while strength is above 0 first zeroes strength and shows a prompt. The
    /// knob tilts about x: 20 degrees for -1, 0 for 0, -20 for 1; any other value leaves the tilt
    /// at 0.
    /// </summary>
    void SetFangXiangValue(int value)
    {
        if (curQiangDu > 0)
        {
            SetQiangDuValue(0);
            TiShiDianLiuWeiLing();
        }
        curFangXiang = value;
        fangXiang.value = value;
        fangXiangVR.value = value;

        Vector3 knobAngles = Vector3.zero;
        switch (value)
        {
            case -1:
                knobAngles.x = 20;
                break;
            case 0:
                knobAngles.x = 0;
                break;
            case 1:
                knobAngles.x = -20;
                break;
            default:
                break;
        }
        fangXiangKaiGuan.localEulerAngles = knobAngles;

        CheckState();
        Lab3D.isMouseCtrlButton = true;
    }

    /// <summary>
    /// Slider callback mapping the slider value to degrees at 60 per unit. It returns during
    /// SetXuanZhuanValue's own writes, while the sliders agree, or when the value is within 0.1
    /// degree of curRotDeg.
    /// </summary>
    public void SetXuanZhuan()
    {
        if (isChangingUI)
        {
            return;
        }
        if (boLiPao.value == boLiPaoVR.value)
        {
            return;
        }
        else if (Mathf.Abs(boLiPao.value * 60 - curRotDeg) < 0.1f)
        {
            return;
        }
        else
        {
            SetXuanZhuanValue(boLiPao.value * 60);
        }
    }
    public void SetXuanZhuanVR()
    {
        if (isChangingUI)
        {
            return;
        }
        if (boLiPaoVR.value == boLiPao.value)
        {
            return;
        }
        else if (Mathf.Abs(boLiPaoVR.value * 60 - curRotDeg) < 0.1f)
        {
            return;
        }
        else
        {
            SetXuanZhuanValue(boLiPaoVR.value * 60);
        }
    }

    /// <summary>
    /// A horizontal drag turns the bulb at 400 degrees per unit, and movement toward +x gives
    /// negative angles: 0.05 units gives -20. The angle is clamped to -60..60 before it is applied,
    /// and this handler has no small-move filter.
    /// </summary>
    void CheckXuanZhuan()
    {
        if (Lab3D.mouseState == 1 && XuanZhuanDianZiTrigger.gameObject.layer == 8)
        {
            if (isTouchingXuanZhuan)
            {
                offsetPos = XuanZhuanDianZiTrigger.position - lastPos;
                curRotDeg += -offsetPos.x * 400;
                curRotDeg = Mathf.Clamp(curRotDeg, -60, 60);
                SetXuanZhuanValue(curRotDeg);
                lastPos = XuanZhuanDianZiTrigger.position;
            }
            else
            {
                isTouchingXuanZhuan = true;
                lastPos = XuanZhuanDianZiTrigger.position;
            }
        }
        else if (isTouchingXuanZhuan)
        {
            isTouchingXuanZhuan = false;
            XuanZhuanDianZiTrigger.gameObject.layer = 0;
            ShowLine.UseObj = null;
            XuanZhuanDianZiTrigger.position = startPos_XuanZhuan;
        }
    }

    /// <summary>
    /// Writes both sliders inside the isChangingUI window, rotates rotateBoLiPao about y, and
    /// redraws.
    /// </summary>
    void SetXuanZhuanValue(float value)
    {
        curRotDeg = value;
        isChangingUI = true;
        boLiPao.value = value / 60;
        boLiPaoVR.value = value / 60;
        isChangingUI = false;
        rotateBoLiPao.localEulerAngles = new Vector3(0, curRotDeg, 0);
        CheckState();
        if (XuanZhuanDianZiTrigger.gameObject.layer != 8)
        {
            Lab3D.isMouseCtrlButton = true;
        }
    }

    /// <summary>
    /// While isYuRe is set, advances the countdown each frame and turns child 2 of each timer panel
    /// a full -360 degrees over maxTimeYuRe. At the end it hides both panels, and in step1 it moves
    /// to step2 immediately, without the two-second Invoke the other steps use.
    /// </summary>
    void CheckYuRe()
    {
        if (isYuRe)
        {
            timeYuRe += Time.deltaTime;
            Vector3 tempVector = new Vector3(0f, 0, -360f * timeYuRe / maxTimeYuRe);
            timePanel.GetChild(2).localEulerAngles = tempVector;
            timePanelVR.GetChild(2).localEulerAngles = tempVector;

            if (timeYuRe >= maxTimeYuRe)
            {
                isYuRe = false;
                timePanel.gameObject.SetActive(false);
                timePanelVR.gameObject.SetActive(false);
                timeYuRe = 0;

                if (step == Step.step1)
                {
                    StartStep2();
                }
            }
        }
    }

    /// <summary>
    /// While yiQiXiang is held, the follow points track it each frame, and the first held frame
    /// stops any return animation still running. On release it drops to layer 0 and starts a return
    /// from its current pose.
    /// </summary>
    void CheckYiQiXiang()
    {
        if (Lab3D.mouseState == 1 && yiQiXiang.gameObject.layer == 8)
        {
            if (isMoving_YiQiXiang)
            {
                LineFollow();
            }
            else
            {
                isMoving_YiQiXiang = true;
                if (ct_YiQiXiang_Back != null)
                {
                    StopCoroutine(ct_YiQiXiang_Back);
                    ct_YiQiXiang_Back = null;
                }
            }
        }
        else if (isMoving_YiQiXiang)
        {
            isMoving_YiQiXiang = false;
            yiQiXiang.gameObject.layer = 0;
            ct_YiQiXiang_Back = StartCoroutine(Am_YiQiXiang_Back(yiQiXiang.transform.position, yiQiXiang.transform.rotation));
        }
    }

    /// <summary>
    /// Return time is distance divided by speed_YiQiXiang_Back, clamped to 0.5..10 seconds: 0.3
    /// units at 0.2 per second takes 1.5 s, and a very short distance still takes 0.5 s. The
    /// collider stays off during the return. The loop exits once progress reaches 1 and then sets
    /// the exact start pose, so the final pose does not depend on the curve's last value.
    /// </summary>
    IEnumerator Am_YiQiXiang_Back(Vector3 curStartPos, Quaternion curRot)
    {
        float noClickMoveDistance = Vector3.Distance(curStartPos, startPos_YiQiXiang);

        float timeCurve = noClickMoveDistance / speed_YiQiXiang_Back;
        timeCurve = Mathf.Clamp(timeCurve, 0.5f, 10f);
        float timer = 0;
        float process = 0;

        float lerpCur = 0;
        yiQiXiang.GetComponent<Collider>().enabled = false;
        WaitForEndOfFrame waitEndOfFrame = new WaitForEndOfFrame();
        while (true)
        {
            timer += Time.deltaTime;
            process = timer / timeCurve;
            if (process >= 1)
            {
                break;
            }
            lerpCur = curve_YiQiXiangBack.Evaluate(process);
            yiQiXiang.transform.position = Vector3.Lerp(curStartPos, startPos_YiQiXiang, lerpCur);
            yiQiXiang.transform.rotation = Quaternion.Lerp(curRot, startRot_YiQiXiang, lerpCur);
            LineFollow();

            // Progress is driven by Time.deltaTime; one WaitForEndOfFrame object is reused for
            // every frame.
            yield return waitEndOfFrame;
        }
        yiQiXiang.transform.position = startPos_YiQiXiang;
        yiQiXiang.transform.rotation = startRot_YiQiXiang;
        yiQiXiang.GetComponent<Collider>().enabled = true;
        LineFollow();
    }

    /// <summary>
    /// 引导线跟随到哪去显示
    /// </summary>
    void LineFollow()
    {
        // Called on every frame of a drag and of the return, so the follow points stay with the
        // moving object.
        lineFollowPos1.position = lineFollowPos.position;
        lineFollowPos2.position = lineFollowPos1.position + offset_LineFollowPos12;
    }

    #region 引导线跟随强度，使得成比例
    /// <summary>
    /// Chooses the path shape. With power off or speed 0, the line is hidden and the particle moved
    /// to local (50, 0, 0). With speed, a nonzero direction and a nonzero strength give a curve of
    /// radius k * (curSpeed * 0.5 + 125) / (curQiangDu * 0.01), clamped to 0..10, so more speed
    /// widens it and more strength tightens it; without them the path is straight.
    /// </summary>
    void CheckPoints()
    {
        if (doesDianYuan)
        {
            if (curSpeed > 0)
            {
                if (!line.gameObject.activeInHierarchy)
                {
                    line.gameObject.SetActive(true);
                }

                if (curFangXiang != 0 && curQiangDu != 0)
                {
                    // A tilt under 2 degrees either way counts as flat for curves, while the
                    // straight case below needs curRotDeg to be exactly 0.
                    if (Mathf.Abs(curRotDeg) < 2)
                    {
                        // Example: k 0.005, curSpeed 100 and curQiangDu 200 give 0.005 * 175 / 2 =
                        // 0.4375.
                        ridusLine = k * (curSpeed * 0.5f + 125f) / (curQiangDu * 0.01f);
                        ridusLine = Mathf.Clamp(ridusLine, 0, 10f);

                        // For direction 1, a full circle is drawn only when its top, 2 * ridusLine
                        // above startPos, stays at or below lightTop. Otherwise, and always for
                        // direction -1, the arc is cut at the bulb wall.
                        if (curFangXiang == -1)
                        {
                            SetPoints(0);
                        }
                        else if (startPos.localPosition.y + 2 * ridusLine > lightTop.localPosition.y)
                        {
                            SetPoints(0);
                        }
                        else
                        {
                            SetPoints(1);
                        }
                    }
                    else
                    {
                        ridusLine = k * (curSpeed * 0.5f + 125f) / (curQiangDu * 0.01f);
                        ridusLine = Mathf.Clamp(ridusLine, 0, 10f);
                        SetPoints_LuoXuan(0);
                    }
                }
                else
                {
                    if (curRotDeg == 0)
                    {
                        SetPoints(-1);
                    }
                    else
                    {
                        SetPoints_LuoXuan(-1);
                    }
                }
            }
            else if (curSpeed == 0)
            {
                if (line.gameObject.activeInHierarchy)
                {
                    line.gameObject.SetActive(false);
                    particle.localPosition = new Vector3(50, 0, 0);
                }
            }
        }
        else
        {
            if (line.gameObject.activeInHierarchy)
            {
                line.gameObject.SetActive(false);
                particle.localPosition = new Vector3(50, 0, 0);
            }
        }
    }

    /// <summary>
    /// Fills points, with startPos as the first vertex, for -1 (straight line), 1 (full circle) or
    /// 0 (arc cut at the bulb wall), and sets lengthLine. It then styles the LineRenderer and moves
    /// the particle to the last vertex. Any other value keeps the points and lengthLine of the
    /// previous call.
    /// </summary>
    void SetPoints(int value)
    {
        switch (value)
        {
            #region 直线
            case -1:
                {
                    // Straight path toward -x, split into pointNum - 1 equal steps and ending
                    // lengthStraight from startPos.
                    Vector3 offsetPos = new Vector3(-lengthStraight, 0, 0);
                    offsetPos = offsetPos / (pointNum - 1);

                    points[0] = startPos.localPosition;
                    for (int i = 1; i < pointNum; i++)
                    {
                        points[i] = points[i - 1] + offsetPos;
                    }

                    lengthLine = lengthStraight;
                }
                break;
            #endregion
            #region 完整圆周
            case 1:
                {
                    // The circle's centre is ridusLine above startPos, so angle 270 is the start
                    // point. Angles fall from 270 by 350 degrees in total, leaving a 10-degree gap
                    // before the start; lengthLine is still the full 2 * pi * ridusLine.
                    centerLine = startPos.localPosition + new Vector3(0, ridusLine, 0);
                    float stepDeg = 350f / (pointNum - 1);
                    points[0] = startPos.localPosition;

                    for (int i = 1; i < pointNum; i++)
                    {
                        float rad = (270 - stepDeg * i) * Mathf.Deg2Rad;
                        points[i] = centerLine + ridusLine * new Vector3(Mathf.Cos(rad), Mathf.Sin(rad), 0);
                    }

                    lengthLine = ridusLine * 6.2831855f;
                }
                break;
            #endregion
            #region 圆弧，到灯泡边缘为止
            case 0:
                // Bisects the angle between 90 and 270 for the point where the circle crosses the
                // bulb wall. The top of the circle at 90 lies outside the bulb whenever this case
                // is chosen for direction 1, and the start at 270 lies inside. min stays outside
                // and max inside until they are within 1 degree, about eight halvings from 180.
                // The arc then runs from 270 down to that angle.
                if (curFangXiang == 1)
                {
                    float degXuanZhuanMin = 90;
                    float degXuanZhuanMax = 270;
                    float degXuanZhuanMid = 0;
                    centerLine = startPos.localPosition + new Vector3(0, ridusLine, 0);

                    while (Mathf.Abs(degXuanZhuanMax - degXuanZhuanMin) > 1)
                    {
                        degXuanZhuanMid = (degXuanZhuanMin + degXuanZhuanMax) * 0.5f;
                        Vector3 tempPoint = centerLine + ridusLine * new Vector3(Mathf.Cos(degXuanZhuanMid * Mathf.Deg2Rad), Mathf.Sin(degXuanZhuanMid * Mathf.Deg2Rad), 0);
                        if (Vector3.SqrMagnitude(tempPoint - centerLight) >= ridusLight * ridusLight)
                        {
                            degXuanZhuanMin = degXuanZhuanMid;
                        }
                        else
                        {
                            degXuanZhuanMax = degXuanZhuanMid;
                        }
                    }
                    degXuanZhuanMid = (degXuanZhuanMin + degXuanZhuanMax) * 0.5f;

                    float stepDeg = (270 - degXuanZhuanMid) / (pointNum - 1);
                    points[0] = startPos.localPosition;
                    for (int i = 1; i < pointNum; i++)
                    {
                        float rad = (270 - stepDeg * i) * Mathf.Deg2Rad;
                        points[i] = centerLine + ridusLine * new Vector3(Mathf.Cos(rad), Mathf.Sin(rad), 0);
                    }

                    lengthLine = ridusLine * (270 - degXuanZhuanMid) * Mathf.Deg2Rad;
                }
                else if (curFangXiang == -1)
                {
                    float degXuanZhuanMin = 90;
                    float degXuanZhuanMax = 270;
                    float degXuanZhuanMid = 0;
                    centerLine = startPos.localPosition - new Vector3(0, ridusLine, 0);

                    while (Mathf.Abs(degXuanZhuanMax - degXuanZhuanMin) > 1)
                    {
                        degXuanZhuanMid = (degXuanZhuanMin + degXuanZhuanMax) * 0.5f;
                        Vector3 tempPoint = centerLine + ridusLine * new Vector3(Mathf.Cos(degXuanZhuanMid * Mathf.Deg2Rad), Mathf.Sin(degXuanZhuanMid * Mathf.Deg2Rad), 0);
                        if (Vector3.SqrMagnitude(tempPoint - centerLight) >= ridusLight * ridusLight)
                        {
                            degXuanZhuanMax = degXuanZhuanMid;
                        }
                        else
                        {
                            degXuanZhuanMin = degXuanZhuanMid;
                        }
                    }
                    degXuanZhuanMid = (degXuanZhuanMin + degXuanZhuanMax) * 0.5f;

                    float stepDeg = (degXuanZhuanMid - 90) / (pointNum - 1);
                    points[0] = startPos.localPosition;
                    for (int i = 1; i < pointNum; i++)
                    {
                        float rad = (90 + stepDeg * i) * Mathf.Deg2Rad;
                        points[i] = centerLine + ridusLine * new Vector3(Mathf.Cos(rad), Mathf.Sin(rad), 0);
                    }

                    lengthLine = ridusLine * (degXuanZhuanMid - 90) * Mathf.Deg2Rad;
                }
                break;
            #endregion
            default:
                break;
        }

        // End styling from lengthLine, with no clamp: 0.083 maps to a factor of 0 and 0.63 to 1,
        // alpha falls from 125/255 to 10/255, and end width grows from 0.01 to 0.04. Example:
        // lengthLine 0.3 gives factor 0.397, alpha 79.4/255 and width 0.0219.
        float endAlphaFloat = (lengthLine - 0.083f) / 0.547f;

        endAlpha = (10f + 115f * (1f - endAlphaFloat)) / 255f;
        endColor.a = endAlpha;
        endWidth = 0.01f + 0.03f * endAlphaFloat;

        lr.SetColors(startColor, endColor);
        lr.SetWidth(0.01f * scale_Length, endWidth * scale_Length);
        lr.SetPositions(points);

        // The particle sits on the last vertex, sized at 1.45 times the end width, and takes the
        // end colour with its alpha tripled. endColor.a is overwritten before the next SetColors,
        // so the tripling does not carry over.
        particle.localPosition = points[pointNum - 1];
        particle.GetComponent<ParticleSystem>().startSize = endWidth * 1.45f;
        endColor.a = endAlpha * 3f;
        particle.GetComponent<ParticleSystem>().startColor = endColor;
    }

    /// <summary>
    /// Tilted variants used when curRotDeg is not flat: -1 is a straight line and 0 is a helix
    /// whose turns advance along z. Otherwise this works like SetPoints.
    /// </summary>
    void SetPoints_LuoXuan(int value)
    {
        switch (value)
        {
            #region 斜直线
            case -1:
                {
                    // The straight direction is rotated by curRotDeg within the x-z plane, so the
                    // length stays lengthStraight; at 0 degrees it matches the straight case of
                    // SetPoints.
                    Vector3 offsetPos = new Vector3(-Mathf.Cos(curRotDeg * Mathf.Deg2Rad), 0, Mathf.Sin(curRotDeg * Mathf.Deg2Rad)) * lengthStraight / (pointNum - 1);

                    points[0] = startPos.localPosition;
                    for (int i = 1; i < pointNum; i++)
                    {
                        points[i] = points[i - 1] + offsetPos;
                    }

                    lengthLine = lengthStraight;
                }
                break;
            #endregion
            #region 螺旋线
            case 0:
                {
                    float degXuanZhuanMin = 0;
                    float degXuanZhuanMax = 0;
                    float degXuanZhuanMid = 0;
                    Vector3 tempPoint = Vector3.zero;
                    float tempDis = 0;
                    lengthLine = 0;
                    // 每转过1度沿z方向前进的距离
                    float tanRot = ridusLine * Mathf.Tan(curRotDeg * Mathf.Deg2Rad) / 90;

                    // Example of the z advance: ridusLine 0.1 and curRotDeg 30 give 0.1 * 0.577 /
                    // 90, about 0.00064 per degree or 0.23 per full turn, and negative tilts
                    // advance toward -z. Direction 1 winds down from 270 around a centre above
                    // startPos, and direction -1 winds up from 90 around a centre below it,
                    // matching the flat arcs.
                    if (curFangXiang == 1)
                    {
                        centerLine = startPos.localPosition + new Vector3(0, ridusLine, 0);

                        int turn = 0;
                        // Steps in quarter turns until a sample point leaves the bulb, which
                        // brackets the crossing for the bisection below. The lengthLine < 1.5 test
                        // also stops the search when the helix never leaves the bulb. lengthLine
                        // is reset to 0 before the search, so the loop always runs at least once.
                        while (tempDis < ridusLight * ridusLight && lengthLine < 1.5f)
                        {
                            turn++;
                            degXuanZhuanMid = 270 - turn * 90;
                            tempPoint = centerLine + ridusLine * new Vector3(Mathf.Cos(degXuanZhuanMid * Mathf.Deg2Rad), Mathf.Sin(degXuanZhuanMid * Mathf.Deg2Rad), 0);
                            tempPoint.z = (270 - degXuanZhuanMid) * tanRot;
                            tempDis = Vector3.SqrMagnitude(tempPoint - centerLight);
                            lengthLine = ridusLine * (270 - degXuanZhuanMid) * Mathf.Deg2Rad;
                        }

                        // The last quarter sampled is outside the bulb, or was reached at the 1.5
                        // cap, and the quarter before it is inside, so bisection runs over that
                        // 90-degree window. If the cap ended the search, both ends are inside,
                        // each step moves max toward min, and the path ends at the farthest
                        // sampled angle.
                        degXuanZhuanMin = degXuanZhuanMid;
                        degXuanZhuanMax = degXuanZhuanMid + 90;

                        while (Mathf.Abs(degXuanZhuanMax - degXuanZhuanMin) > 1)
                        {
                            degXuanZhuanMid = (degXuanZhuanMin + degXuanZhuanMax) * 0.5f;
                            tempPoint = centerLine + ridusLine * new Vector3(Mathf.Cos(degXuanZhuanMid * Mathf.Deg2Rad), Mathf.Sin(degXuanZhuanMid * Mathf.Deg2Rad), 0);
                            tempPoint.z = (270 - degXuanZhuanMid) * tanRot;
                            tempDis = Vector3.SqrMagnitude(tempPoint - centerLight);
                            if (tempDis >= ridusLight * ridusLight)
                            {
                                degXuanZhuanMin = degXuanZhuanMid;
                            }
                            else
                            {
                                degXuanZhuanMax = degXuanZhuanMid;
                            }
                        }
                        degXuanZhuanMid = (degXuanZhuanMin + degXuanZhuanMax) * 0.5f;

                        // Each vertex takes the circle's x and y, and a z of the angle turned so
                        // far times tanRot.
                        float stepDeg = (270 - degXuanZhuanMid) / (pointNum - 1f);
                        points[0] = startPos.localPosition;
                        for (int i = 1; i < pointNum; i++)
                        {
                            float rad = (270 - stepDeg * i) * Mathf.Deg2Rad;
                            points[i] = centerLine + ridusLine * new Vector3(Mathf.Cos(rad), Mathf.Sin(rad), 0);
                            points[i].z = stepDeg * i * tanRot;
                        }

                        lengthLine = ridusLine * (270 - degXuanZhuanMid) * Mathf.Deg2Rad;
                    }
                    else if (curFangXiang == -1)
                    {
                        centerLine = startPos.localPosition - new Vector3(0, ridusLine, 0);

                        int turn = 0;
                        while (tempDis < ridusLight * ridusLight && lengthLine < 1.5f)
                        {
                            turn++;
                            degXuanZhuanMid = 90 + turn * 90;
                            tempPoint = centerLine + ridusLine * new Vector3(Mathf.Cos(degXuanZhuanMid * Mathf.Deg2Rad), Mathf.Sin(degXuanZhuanMid * Mathf.Deg2Rad), 0);
                            tempPoint.z = (degXuanZhuanMid - 90) * tanRot;
                            tempDis = Vector3.SqrMagnitude(tempPoint - centerLight);
                            lengthLine = ridusLine * (degXuanZhuanMid - 90) * Mathf.Deg2Rad;
                        }

                        // Window for direction -1: the last quarter sampled is the upper end, so
                        // outside points move max and inside points move min.
                        degXuanZhuanMin = degXuanZhuanMid - 90;
                        degXuanZhuanMax = degXuanZhuanMid;

                        while (Mathf.Abs(degXuanZhuanMax - degXuanZhuanMin) > 1)
                        {
                            degXuanZhuanMid = (degXuanZhuanMin + degXuanZhuanMax) * 0.5f;
                            tempPoint = centerLine + ridusLine * new Vector3(Mathf.Cos(degXuanZhuanMid * Mathf.Deg2Rad), Mathf.Sin(degXuanZhuanMid * Mathf.Deg2Rad), 0);
                            tempPoint.z = (degXuanZhuanMid - 90) * tanRot;
                            tempDis = Vector3.SqrMagnitude(tempPoint - centerLight);
                            if (tempDis >= ridusLight * ridusLight)
                            {
                                degXuanZhuanMax = degXuanZhuanMid;
                            }
                            else
                            {
                                degXuanZhuanMin = degXuanZhuanMid;
                            }
                        }
                        degXuanZhuanMid = (degXuanZhuanMin + degXuanZhuanMax) * 0.5f;

                        float stepDeg = (degXuanZhuanMid - 90) / (pointNum - 1);
                        points[0] = startPos.localPosition;
                        for (int i = 1; i < pointNum; i++)
                        {
                            float rad = (90 + stepDeg * i) * Mathf.Deg2Rad;
                            points[i] = centerLine + ridusLine * new Vector3(Mathf.Cos(rad), Mathf.Sin(rad), 0);
                            points[i].z = stepDeg * i * tanRot;
                        }

                        lengthLine = ridusLine * (degXuanZhuanMid - 90) * Mathf.Deg2Rad;
                    }
                }
                break;
            #endregion
            default:
                break;
        }

        // Styling for both tilted paths uses two ranges. Up to a length of 1, the factor runs from
        // 0 at 0.08 to 1 at 1, alpha goes from 125/255 to 15/255, and width from 0.01 to 0.03.
        // Above 1, the factor is (lengthLine - 1) * 2, alpha goes from 15/255 to 1/255, and width
        // from 0.03 to 0.05 at 1.5, so the two ranges meet at a length of 1. Example: 1.25 gives
        // factor 0.5, alpha 8/255 and width 0.04.
        float endAlphaFloat = 0;
        if (lengthLine <= 1)
        {
            #region 路程很短
            endAlphaFloat = (lengthLine - 0.08f) / 0.92f;

            endAlpha = (125f - 110f * endAlphaFloat) / 255f;
            endColor.a = endAlpha;
            endWidth = 0.01f + 0.02f * endAlphaFloat;
            #endregion
        }
        else
        {
            #region 长路程
            endAlphaFloat = (lengthLine - 1f) * 2f;

            endAlpha = (15f - 14f * endAlphaFloat) / 255f;
            endColor.a = endAlpha;
            endWidth = 0.03f + 0.02f * endAlphaFloat;
            #endregion
        }

        lr.SetColors(startColor, endColor);
        lr.SetWidth(0.01f * scale_Length, endWidth * scale_Length);
        lr.SetPositions(points);

        particle.localPosition = points[pointNum - 1];
        particle.GetComponent<ParticleSystem>().startSize = endWidth * 1.45f;
        endColor.a = endAlpha * 3f;
        particle.GetComponent<ParticleSystem>().startColor = endColor;
    }

    /// <summary>
    /// 设置指引线显示或者消失，以及手的显示箭头的不同
    /// </summary>
    void CheckGuideLine()
    {
        // With power off every guide is hidden; otherwise the current direction picks the pose,
        // and a direction of 0 also hides them.
        if (doesDianYuan)
        {
            SetGuideLine(curFangXiang);
        }
        else
        {
            SetGuideLine(0);
        }
    }

    /// <summary>
    /// A value of 0 hides lineI, lineB and hand and returns. Otherwise lineI appears when strength
    /// is above 0, and its spline mesh is refreshed after a short delay each time it is activated.
    /// lineB shows one to five children of its first child according to strength, and hand appears
    /// when both strength and speed are above 0.
    /// </summary>
    void SetGuideLine(int value)
    {
        if (value == 0)
        {
            if (lineI.gameObject.activeInHierarchy)
            {
                lineI.gameObject.SetActive(false);
            }
            if (lineB.gameObject.activeInHierarchy)
            {
                lineB.gameObject.SetActive(false);
            }
            if (hand.gameObject.activeInHierarchy)
            {
                hand.gameObject.SetActive(false);
            }
            return;
        }

        if (curQiangDu > 0)
        {
            if (!lineI.gameObject.activeInHierarchy)
            {
                lineI.gameObject.SetActive(true);
                StartCoroutine(RefreshLineScript(lineI.GetChild(1).GetChild(0)));
            }
        }
        else if (lineI.gameObject.activeInHierarchy)
        {
            lineI.gameObject.SetActive(false);
        }

        // 磁感线条数
        int i = 0;

        // Strength bands: up to 60 gives 1, up to 120 gives 2, up to 180 gives 3, below 240 gives
        // 4, and exactly 240 gives 5, so 100 shows two. lineB's first child needs at least five
        // children.
        if (curQiangDu > 0 && curQiangDu <= 60)
        {
            i = 1;
        }
        else if (curQiangDu > 60 && curQiangDu <= 120)
        {
            i = 2;
        }
        else if (curQiangDu > 120 && curQiangDu <= 180)
        {
            i = 3;
        }
        else if (curQiangDu > 180 && curQiangDu < 240)
        {
            i = 4;
        }
        else if (curQiangDu == 240)
        {
            i = 5;
        }

        if (i != 0)
        {
            lineB.gameObject.SetActive(true);
        }
        else
        {
            lineB.gameObject.SetActive(false);
        }

        for (int j = 0; j < 5; j++)
        {
            if (j < i)
            {
                lineB.GetChild(0).GetChild(j).gameObject.SetActive(true);
            }
            else
            {
                lineB.GetChild(0).GetChild(j).gameObject.SetActive(false);
            }
        }

        if (curQiangDu > 0 && curSpeed > 0)
        {
            if (!hand.gameObject.activeInHierarchy)
            {
                hand.gameObject.SetActive(true);
            }
        }
        else if (hand.gameObject.activeInHierarchy)
        {
            hand.gameObject.SetActive(false);
        }

        // Directions 1 and -1 set mirrored poses for lineI's first child. For -1, lineB's first
        // child is turned 180 degrees about x and hand is flipped about x.
        switch (value)
        {
            case 1:
                if (lineI.GetChild(0).localPosition.x == 0.073f)
                {
                    return;
                }
                lineI.GetChild(0).localPosition = new Vector3(0.1237f, 0.146f, 0);
                lineI.GetChild(0).localEulerAngles = new Vector3(155f, -90, 90);
                lineB.GetChild(0).localEulerAngles = Vector3.zero;
                hand.localEulerAngles = new Vector3(0, 180f, -90f);
                break;
            case -1:
                if (lineI.GetChild(0).localPosition.x == -0.073f)
                {
                    return;
                }
                lineI.GetChild(0).localPosition = new Vector3(-0.1237f, 0.146f, 0);
                lineI.GetChild(0).localEulerAngles = new Vector3(25, -90, 90);
                lineB.GetChild(0).localEulerAngles = new Vector3(180, 0, 0);
                hand.localEulerAngles = new Vector3(180f, 180f, -90f);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Waits 0.02 seconds, then rebuilds the SplinePathMeshBuilder mesh on the given transform,
    /// which must carry that component.
    /// </summary>
    IEnumerator RefreshLineScript(Transform tr)
    {
        yield return new WaitForSeconds(0.02f);
        tr.GetComponent<SplinePathMeshBuilder>().Refresh();
    }

    #endregion

    #region 电流左右的滑动条
    /// <summary>
    /// 如果有变化：需要恢复方向的颜色，左右灯的颜色
    /// </summary>
    void CheckTwoLights()
    {
        // With power off neither lamp is lit; otherwise the direction picks one.
        if (doesDianYuan)
        {
            SetTwoLights(curFangXiang);
        }
        else
        {
            SetTwoLights(0);
        }
    }

    /// <summary>
    /// Resets both lamps to the unlit grey emission with their child hidden, then lights the lamp
    /// for the direction in red and shows its child: lightNi for -1, lightShun for 1, neither for
    /// 0.
    /// </summary>
    void SetTwoLights(int value)
    {
        lightShunMat.SetColor("_EmissionColor", new Color(0.1f, 0.1f, 0.1f));
        lightShun.GetChild(0).gameObject.SetActive(false);
        lightNiMat.SetColor("_EmissionColor", new Color(0.1f, 0.1f, 0.1f));
        lightNi.GetChild(0).gameObject.SetActive(false);

        switch (value)
        {
            case -1:
                lightNiMat.SetColor("_EmissionColor", new Color(0.6f, 0, 0));
                lightNi.GetChild(0).gameObject.SetActive(true);
                break;
            case 1:
                lightShunMat.SetColor("_EmissionColor", new Color(0.6f, 0, 0));
                lightShun.GetChild(0).gameObject.SetActive(true);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Toggles the lights array and swaps the caption on both buttons. It sets the red channel of
    /// the path colours to 0 when the lights go off and 0.5 when they come on, and CheckState
    /// redraws so a visible path takes the new colours.
    /// </summary>
    public void SetLight()
    {
        int i = 0;
        int j = 0;
        if (isLightOn)
        {
            isLightOn = false;
            for (; i < lights.Length; i++)
            {
                lights[i].gameObject.SetActive(false);
            }
            guangYuan.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["yaogun_17"];
            guangYuanVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["yaogun_17"];
            startColor.r = 0;
            endColor.r = 0;
        }
        else
        {
            isLightOn = true;
            for (; j < lights.Length; j++)
            {
                lights[j].gameObject.SetActive(true);
            }
            guangYuan.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["yaogun_16"];
            guangYuanVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["yaogun_16"];
            startColor.r = 0.5f;
            endColor.r = 0.5f;
        }
        CheckState();
    }

    /// <summary>
    /// Toggles the show_Hide objects and both captions; when showing them again it refreshes
    /// lineI's spline mesh, as SetGuideLine does on activation.
    /// </summary>
    public void SetShow_Hide()
    {
        if (isShow)
        {
            isShow = false;
            for (int i = 0; i < show_Hide.Length; i++)
            {
                show_Hide[i].gameObject.SetActive(false);
            }
            button_Show.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["yaogun_18"];
            button_ShowVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["yaogun_18"];
        }
        else
        {
            isShow = true;
            for (int i = 0; i < show_Hide.Length; i++)
            {
                show_Hide[i].gameObject.SetActive(true);
            }
            button_Show.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["yaogun_49"];
            button_ShowVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["yaogun_49"];
            StartCoroutine(RefreshLineScript(lineI.GetChild(1).GetChild(0)));
        }
    }
    #endregion

    /// <summary>
    /// Each StartStepN shows that step's two prompt strings and sets step. StartStep3 to StartStep6
    /// are called by name through Invoke.
    /// </summary>
    public void StartStep1()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["yaogun_19"], Lab3D.languagesDic["yaogun_20"]);
        step = Step.step1;
    }

    public void StartStep2()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["yaogun_21"], Lab3D.languagesDic["yaogun_22"]);
        step = Step.step2;
    }

    public void StartStep3()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["yaogun_23"], Lab3D.languagesDic["yaogun_24"]);
        step = Step.step3;
    }
    public void StartStep4()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["yaogun_25"], Lab3D.languagesDic["yaogun_26"]);
        step = Step.step4;
    }
    public void StartStep5()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["yaogun_27"], Lab3D.languagesDic["yaogun_28"]);
        step = Step.step5;
    }
    public void StartStep6()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["yaogun_29"], Lab3D.languagesDic["yaogun_30"]);
        step = Step.step6;
    }

    /// <summary>
    /// Prompts passed to TiShiCtrl.TiShiMess with an argument of 3: this one when power-on zeroes
    /// the other controls, and the next one when a direction change zeroes strength.
    /// </summary>
    static void TiShiQiTaKaiGuanZhiLing()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["yaogun_31"], 3);
    }
    static void TiShiDianLiuWeiLing()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["yaogun_32"], 3);
    }

    /// <summary>
    /// Reloads the scene by name, so Start runs again and every value returns to its initial state.
    /// </summary>
    private void RestartScene()
    {
        SceneManager.LoadScene("phy_gao_045");
    }
    public void OnApplicationQuit()
    {
    }

    /// <summary>
    /// Sets the emission of both lamp material instances to black when this object is destroyed.
    /// </summary>
    private void OnDestroy()
    {
        lightShunMat.SetColor("_EmissionColor", new Color(0.0f, 0, 0));
        lightNiMat.SetColor("_EmissionColor", new Color(0.0f, 0, 0));
    }

    #region LineRendererTest
    /// <summary>
    /// Editor context-menu test that draws a circle of radius 0.1 around (10, 0, 0) on lr_Test,
    /// using 501 points 0.72 degrees apart; the first and last points coincide, which closes the
    /// loop.
    /// </summary>
    [ContextMenu("LineRenderer_Testing")]
    public void LineRenderer_Test()
    {
        // 外圆圆心
        Vector3 centerPos = new Vector3(10, 0, 0);
        // 外圆半径
        float radiusWaiYuan = 0.1f;
        // 曲线上的坐标点
        Vector3[] testPoints = new Vector3[501];
        // 外圆角度
        float degWaiYuan = 0;
        float degStep = 360f / (testPoints.Length - 1);
        // 偏移坐标
        Vector3 offsetPos = Vector3.zero;

        for (int i = 0; i < testPoints.Length; i++)
        {
            degWaiYuan = i * degStep * Mathf.Deg2Rad;
            offsetPos.x = radiusWaiYuan * Mathf.Cos(degWaiYuan);
            offsetPos.y = radiusWaiYuan * Mathf.Sin(degWaiYuan);
            testPoints[i] = centerPos + offsetPos;
        }

        lr_Test.SetVertexCount(testPoints.Length);
        lr_Test.SetPositions(testPoints);
    }
    #endregion
}
