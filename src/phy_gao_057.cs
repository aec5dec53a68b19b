/*
 * Runs an interactive circuit scene in which a lead, a switch and a breaker are each set by
 * dragging in the scene or by paired flat and VR sliders, and a button flips between two supply
 * modes. Update polls each part's drag state every frame, eases the switch and breaker rotations
 * toward their target angles, and eases the bulb light toward a target intensity. ChangeDianYuan,
 * ChangeKaiGuanDeg, ChangeDuanLuDeg and SwitchDianYuan each end by calling CheckState. CheckState
 * picks the bulb's brightness and easing rate from doesDianYuan, doesTongDian, doesDuanLu and
 * isZhiLiu, and advances a five-step prompt sequence when the required combination is reached. The
 * isChanging flag blocks lead clicks, switch drags and the slider setters while Invoke-timed
 * sequences run. The isChangingUI flag stops slider callbacks from reacting while code moves the
 * sliders.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class phy_gao_057 : MonoBehaviour
{
    /// <summary>
    /// Start sets this to the running instance, and reloading the scene through RestartScene
    /// replaces it with the new one.
    /// </summary>
    public static phy_gao_057 instance;

    /// <summary>
    /// 恢复默认按钮
    /// </summary>
    private Button againButton;
    /// <summary>
    /// Restart button on the world canvas; Start binds it to RestartScene just like the flat canvas
    /// button.
    /// </summary>
    private Button vragainButton;

    /// <summary>
    /// 弹出的退出按钮容器,True and False
    /// </summary>
    public Transform tuVRNoClickButtom;
    public Transform tuVRNoClickTop;
    public Transform biaoVRNoClickButtom;
    public Transform biaoVRNoClickTop;
    /// <summary>
    /// 画布(平面)
    /// </summary>
    private Transform canvas;
    /// <summary>
    /// 画布(VR)
    /// </summary>
    private Transform vrcanvas;
    /// <summary>
    /// 摄像机
    /// </summary>
    private Transform cameraMain;

    /// <summary>
    /// 当前步骤
    /// </summary>
    public Step step;

    /// <summary>
    /// 导线
    /// </summary>
    public Transform xueShengDianYuan;
    /// <summary>
    /// 导线的按钮点
    /// </summary>
    public Transform trigger_DianYuan;
    /// <summary>
    /// 导线是否吸附
    /// </summary>
    public bool doesDianYuan;
    /// <summary>
    /// 是否触碰到导线
    /// </summary>
    private bool isTouchingDianYuan;
    /// <summary>
    /// 导线滑动条
    /// </summary>
    public Slider dianYuanSlider;
    /// <summary>
    /// 导线滑动条VR
    /// </summary>
    public Slider dianYuanVRSlider;
    /// <summary>
    /// 灯光开关
    /// </summary>
    public Transform lightKaiGuan;
    /// <summary>
    /// 灯光开关的材质
    /// </summary>
    private Material lightMaterial;

    /// <summary>
    /// 按钮旋转
    /// </summary>
    public Transform rotateKaiGuan;
    /// <summary>
    /// 按钮移动
    /// </summary>
    public Transform moveKaiGuan;
    /// <summary>
    /// 按钮显示点
    /// </summary>
    private Transform lookPos;
    /// <summary>
    /// 开关是否吸附
    /// </summary>
    public bool doesTongDian;
    /// <summary>
    /// 是否在移动开关
    /// </summary>
    private bool isMovingKaiGuan;
    /// <summary>
    /// 开关安装位置
    /// </summary>
    public float rightDeg;
    /// <summary>
    /// 开关滑动条
    /// </summary>
    public Slider kaiGuanSlider;
    /// <summary>
    /// 开关滑动条VR
    /// </summary>
    public Slider kaiGuanSliderVR;
    /// <summary>
    /// 开关的目标角度(实际角度)
    /// </summary>
    private float tarDeg1;

    /// <summary>
    /// 断路器(旋转)
    /// </summary>
    public Transform rotateDuanLu;
    /// <summary>
    /// 断路器(移动)
    /// </summary>
    public Transform moveDuanLu;
    /// <summary>
    /// 断路器显示点
    /// </summary>
    private Transform lookPos2;
    /// <summary>
    /// 断路器是否吸附
    /// </summary>
    public bool doesDuanLu;
    /// <summary>
    /// 是否在移动断路器
    /// </summary>
    private bool isMovingDuan;
    /// <summary>
    /// 断路器滑动条
    /// </summary>
    public Slider dianGanSlider;
    /// <summary>
    /// 断路器滑动条VR
    /// </summary>
    public Slider dianGanSliderVR;
    /// <summary>
    /// 断路器的目标角度
    /// </summary>
    private float tarDeg2;

    /// <summary>
    /// 当前电
    /// </summary>
    public bool isZhiLiu;
    /// <summary>
    /// 切换交直流
    /// </summary>
    public Button switchButton;
    /// <summary>
    /// 切换交直流VR
    /// </summary>
    public Button switchButtonVR;
    /// <summary>
    /// 直流线1上的点
    /// </summary>
    public Transform[] line1Points;
    /// <summary>
    /// 交流线2上的点
    /// </summary>
    public Transform[] line2Points;

    /// <summary>
    /// 灯泡
    /// </summary>
    public Transform dengPao;
    /// <summary>
    /// 灯泡的光
    /// </summary>
    private Light lightDengPao;
    /// <summary>
    /// 灯泡目标亮度
    /// </summary>
    private float tarIntensity;
    /// <summary>
    /// 直流灯泡亮度
    /// </summary>
    public float intensityZhiLiu;
    /// <summary>
    /// 交流灯泡亮度
    /// </summary>
    public float intensityJiaoLiu;

    /// <summary>
    /// 灯泡亮度插值
    /// </summary>
    private float lerpLight;
    /// <summary>
    /// 灯泡亮度关闭插值
    /// </summary>
    public float lerpLightSlow;
    /// <summary>
    /// 灯泡亮度打开插值
    /// </summary>
    public float lerpLightQuick;

    /// <summary>
    /// 是否在更改界面
    /// </summary>
    private bool isChangingUI;
    /// <summary>
    /// 插值参数
    /// </summary>
    public float lerpValue;
    /// <summary>
    /// 是否在改变步骤
    /// </summary>
    private bool isChanging;
    /// <summary>
    /// VR移动脚本
    /// </summary>
    public phy_gao_DianXueVRMove vrMove;

    /// <summary>
    /// 交直流的替换对象
    /// </summary>
    public Transform zhiLiuLeft, zhiLiuRight, jiaoLiuLeft, jiaoLiuRight;
    /// <summary>
    /// 再来一次(文本)
    /// </summary>
    public Text restartText, vrrestartText;
    /// <summary>
    /// 开关的释放(文本)
    /// </summary>
    public Text kaiGuanSdTx, vrkaiGuanSdTx;
    /// <summary>
    /// 开关(文本)
    /// </summary>
    public TextMesh kaiGuanATx;
    /// <summary>
    /// 导线(文本)
    /// </summary>
    public TextMesh kaiGuanBTx;
    /// <summary>
    /// 灯泡(文本)
    /// </summary>
    public TextMesh dengPaoTx;
    /// <summary>
    /// 断路器(文本)
    /// </summary>
    public TextMesh dianGanTx;

    /// <summary>
    /// 改变多语言
    /// </summary>
    public void ChangeLanguage()
    {
        // Each label is set in flat and VR pairs from Lab3D.languagesDic, so both canvases show
        // the same language. Start calls this public method first.
        restartText.text = Lab3D.languagesDic["重置场景"];
        vrrestartText.text = Lab3D.languagesDic["重置场景"];
        switchButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["common_011"];
        switchButtonVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["common_011"];
        kaiGuanSdTx.text = Lab3D.languagesDic["phy_gao_057_14"];
        vrkaiGuanSdTx.text = Lab3D.languagesDic["phy_gao_057_14"];
    }

    /// <summary>
    /// 初始化
    /// </summary>
    void Start()
    {
        // ChangeLanguage uses only inspector-assigned references, so it can run before the canvas
        // lookups below.
        ChangeLanguage();
        instance = this;
        // Both canvases are found by object name. The scene therefore needs objects named Canvas
        // and WorldCanvas, each with a Top/setButton/restartButton child path.
        canvas = GameObject.Find("Canvas").transform;
        vrcanvas = GameObject.Find("WorldCanvas").transform;
        againButton = canvas.Find("Top/setButton/restartButton").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("Top/setButton/restartButton").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);
        // Initial camera and look-at positions go to Lab3D.labScene, followed by the scene name
        // and the language keys for the title and notes.
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.518f, -1.062f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.35f, 0);
        Lab3D.currentSceneName = "phy_gao_057";
        Lab3D.currentSceneTitleName = "left_title";
        Lab3D.currentSceneNotesName = "phy_gao_057_07";
        Lab3D.titleNamePY = "phy_gao_057";
        // Step is set to step1 before the parts are initialised. The CheckState calls made by the
        // initial angle setters return before the step switch because doesDianYuan is false.
        StartStep1();
        //导线
        doesDianYuan = false;
        isTouchingDianYuan = false;
        // Reading .material gives this renderer its own material instance. Enabling _EMISSION lets
        // this dim colour, and the green or black set later in ChangeDianYuan, take effect.
        lightMaterial = lightKaiGuan.GetComponent<MeshRenderer>().material;
        lightMaterial.EnableKeyword("_EMISSION");
        lightMaterial.SetColor("_EmissionColor", new Color(0.1f, 0.1f, 0.1f));
        lightKaiGuan.GetChild(0).gameObject.SetActive(false);
        // isChangingUI is raised while code moves the sliders. SetDianYuan and SetDianYuanVR then
        // return at once if they fire for this change.
        isChangingUI = true;
        dianYuanSlider.value = 0;
        dianYuanVRSlider.value = 0;
        isChangingUI = false;

        lookPos = rotateKaiGuan.GetChild(0);
        doesTongDian = false;
        isMovingKaiGuan = false;
        // The switch starts at 60°. ChangeKaiGuanDeg overwrites the false just stored in
        // doesTongDian: with rightDeg below 60 the switch starts open, otherwise 60 falls in the
        // closed range.
        tarDeg1 = 60;
        ChangeKaiGuanDeg(60);
        SetKaiGuanTrigger(60);

        // The breaker is initialised the same way at 60°, with doesDuanLu decided by rightDeg
        // inside ChangeDuanLuDeg.
        lookPos2 = rotateDuanLu.GetChild(0);
        doesDuanLu = false;
        isMovingDuan = false;
        tarDeg2 = 60;
        ChangeDuanLuDeg(60);
        SetDuanLuTrigger(60);

        // The second child of dengPao holds the Light. Both children stay inactive until
        // CheckState finds the lead and the switch both engaged.
        lightDengPao = dengPao.GetChild(1).GetComponent<Light>();
        dengPao.GetChild(0).gameObject.SetActive(false);
        dengPao.GetChild(1).gameObject.SetActive(false);
        lightDengPao.intensity = 0;
        tarIntensity = 0;
        lerpLight = lerpLightQuick;
        // isZhiLiu starts true, which matches the common_011 label placed on both switch buttons.
        isZhiLiu = true;
        switchButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["common_011"];
        switchButtonVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["common_011"];
        isChanging = false;
    }

    /// <summary>
    /// 改变视角
    /// </summary>
    /// <returns></returns>
    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }

    void Update()
    {
        // The world-canvas raycaster is enabled only while CameraMain_S.IsChange is true, so
        // world-canvas UI receives raycasts only in that mode.
        if (CameraMain_S.IsChange)
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }
        // Per-frame order: lead clicks, switch drag and easing, breaker drag and easing, and then
        // the light easing toward the target that CheckState set.
        CheckDianYuan();
        CheckKaiGuan();
        CheckDuanLu();
        CheckLightIntensity();
    }


    /// <summary>
    /// 检查步骤状态
    /// </summary>
    void CheckState()
    {
        // The bulb is lit only when doesDianYuan and doesTongDian are both true. doesDuanLu and
        // isZhiLiu only choose the brightness and the easing rate.
        if (doesDianYuan && doesTongDian)
        {
            dengPao.GetChild(0).gameObject.SetActive(true);
            dengPao.GetChild(1).gameObject.SetActive(true);
            // With isZhiLiu, a true doesDuanLu targets intensityZhiLiu at the quick rate, and a
            // false one targets one unit less at lerpLightSlow. For example, intensityZhiLiu 3
            // gives a target of 3 or 2.
            if (isZhiLiu)
            {
                if (doesDuanLu)
                {
                    lerpLight = lerpLightQuick;
                    tarIntensity = intensityZhiLiu;
                }
                else
                {
                    lerpLight = lerpLightSlow;
                    tarIntensity = intensityZhiLiu - 1;
                }
            }
            else
            {
                // Otherwise, a true doesDuanLu still targets intensityZhiLiu and a false one
                // targets intensityJiaoLiu, both at the quick rate.
                if (doesDuanLu)
                {
                    tarIntensity = intensityZhiLiu;
                }
                else
                {
                    tarIntensity = intensityJiaoLiu;
                }
                lerpLight = lerpLightQuick;
            }
        }
        else
        {
            // Deactivating the children hides the light at once, while the intensity still eases
            // to 0 behind it.
            dengPao.GetChild(0).gameObject.SetActive(false);
            dengPao.GetChild(1).gameObject.SetActive(false);
            tarIntensity = 0;
            lerpLight = lerpLightQuick;
        }
        // Steps advance only while the circuit is lit. At most one step is taken per call.
        if (!doesDianYuan || !doesTongDian)
        {
            return;
        }
        // step1→step2 needs isZhiLiu with doesDuanLu false. step2→step3 needs isZhiLiu with
        // doesDuanLu true. step3→step4 needs isZhiLiu false with doesDuanLu false. step4→step5
        // needs isZhiLiu false with doesDuanLu true. step5 has no exit.
        switch (step)
        {
            case Step.step1:
                if (isZhiLiu && !doesDuanLu)
                {
                    StartStep2();
                }
                break;
            case Step.step2:
                if (isZhiLiu && doesDuanLu)
                {
                    StartStep3();
                }
                break;
            case Step.step3:
                if (!isZhiLiu && !doesDuanLu)
                {
                    StartStep4();
                }
                break;
            case Step.step4:
                if (!isZhiLiu && doesDuanLu)
                {
                    StartStep5();
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 检查导线状态
    /// </summary>
    void CheckDianYuan()
    {
        // Lead clicks are ignored while a timed sequence holds isChanging.
        if (isChanging)
        {
            return;
        }
        if (Lab3D.mouseState == 1 && trigger_DianYuan.gameObject.layer == 8)
        {
            // isTouchingDianYuan latches on the first frame of a press, so holding the press
            // toggles the lead only once. The next toggle needs a release and a new press.
            if (isTouchingDianYuan)
            {
                return;
            }
            isTouchingDianYuan = true;
            if (doesDianYuan)
            {
                ChangeDianYuan(false);
                return;
            }
            ChangeDianYuan(true);
            return;
        }
        // On release, the latch clears, the trigger's layer drops back to 0 and ShowLine.UseObj is
        // cleared. A new toggle needs the trigger on layer 8 again.
        if (!isTouchingDianYuan)
        {
            return;
        }
        isTouchingDianYuan = false;
        trigger_DianYuan.gameObject.layer = 0;
        ShowLine.UseObj = null;
    }

    /// <summary>
    /// 第二种方法设定导线
    /// </summary>
    public void SetDianYuan()
    {
        if (isChanging)
        {
            return;
        }
        if (isChangingUI)
        {
            return;
        }
        // Slider values are compared exactly with 1 and 0, so a value in between does nothing. The
        // doesDianYuan checks skip calls that would not change the state.
        if (dianYuanSlider.value == 1)
        {
            if (doesDianYuan)
            {
                return;
            }
            ChangeDianYuan(true);
            return;
        }
        if (dianYuanSlider.value == 0)
        {
            if (doesDianYuan)
            {
                ChangeDianYuan(false);
            }
        }
    }
    /// <summary>
    /// 第二种方法设定导线
    /// </summary>
    public void SetDianYuanVR()
    {
        if (isChanging)
        {
            return;
        }
        if (isChangingUI)
        {
            return;
        }
        // Unlike SetDianYuan, this version calls ChangeDianYuan whenever the slider sits at 1 or
        // 0, even when doesDianYuan already matches, so the side effects run again.
        if (dianYuanVRSlider.value == 1)
        {
            ChangeDianYuan(true);
            return;
        }
        if (dianYuanVRSlider.value == 0)
        {
            ChangeDianYuan(false);
        }
    }

    /// <summary>
    /// 改变导线状态
    /// </summary>
    /// <param name="state"></param>
    void ChangeDianYuan(bool state)
    {
        if (state)
        {
            // Connecting while the switch is closed first drives the switch to 60° and sets
            // isChanging. After 0.5 s, DaKaiDianYuan clears the flag and calls this method again,
            // which skips this branch once doesTongDian is false.
            if (doesTongDian)
            {
                isChanging = true;
                ChangeKaiGuanDeg(60f);
                SetKaiGuanTrigger(60);
                Invoke("DaKaiDianYuan", 0.5f);
            }
            // The connected and disconnected states differ in xueShengDianYuan's local z rotation
            // (-20 versus 20), in both slider values, in lightKaiGuan's first child and in the
            // emission colour.
            doesDianYuan = true;
            xueShengDianYuan.localEulerAngles = new Vector3(0, -270, -20);
            isChangingUI = true;
            dianYuanSlider.value = 1;
            dianYuanVRSlider.value = 1;
            isChangingUI = false;
            lightKaiGuan.GetChild(0).gameObject.SetActive(true);
            lightMaterial.SetColor("_EmissionColor", new Color(0, 0.6f, 0));
        }
        else
        {
            doesDianYuan = false;
            xueShengDianYuan.localEulerAngles = new Vector3(0, -270, 20);
            isChangingUI = true;
            dianYuanSlider.value = 0;
            dianYuanVRSlider.value = 0;
            isChangingUI = false;
            lightKaiGuan.GetChild(0).gameObject.SetActive(false);
            lightMaterial.SetColor("_EmissionColor", new Color(0, 0, 0));
        }
        // CheckState sees the new doesDianYuan and resets the bulb target.
        CheckState();
    }

    /// <summary>
    /// 开关闭合
    /// </summary>
    void BiHeKaiGuan()
    {
        // Clearing isChanging ends the lock set in SwitchDianYuan. The switch then goes to 0° with
        // its handle at the matching fixed spot.
        isChanging = false;
        ChangeKaiGuanDeg(0);
        SetKaiGuanTrigger(0);
    }

    /// <summary>
    /// 开关检查状态
    /// </summary>
    public void CheckKaiGuan()
    {
        // Drag handling is skipped while isChanging is set. The easing at the end still runs, so
        // targets set by code keep animating.
        if (!isChanging)
        {
            // The first frame of a press only starts the drag. Later frames measure the angle
            // between world right and the pivot-to-handle vector and apply it as the target.
            if (Lab3D.mouseState == 1 && moveKaiGuan.gameObject.layer == 8)
            {
                if (isMovingKaiGuan)
                {
                    // Vector3.Angle returns 0 to 180, so the target is never negative, and
                    // ChangeKaiGuanDeg clamps anything above 60 down to 60.
                    tarDeg1 = Vector3.Angle(Vector3.right, moveKaiGuan.position - rotateKaiGuan.position);
                    ChangeKaiGuanDeg(tarDeg1);
                }
                else
                {
                    isMovingKaiGuan = true;
                }
            }
            else
            {
                if (isMovingKaiGuan)
                {
                    isMovingKaiGuan = false;
                    moveKaiGuan.gameObject.layer = 0;
                    ShowLine.UseObj = null;
                    // On release the angle snaps: 30 or less goes to 0°, anything more goes to
                    // 60°, and the handle moves to the matching fixed spot. For example, a release
                    // at 45° snaps to 60°.
                    tarDeg1 = Vector3.Angle(Vector3.right, moveKaiGuan.position - rotateKaiGuan.position);
                    if (tarDeg1 <= 30)
                    {
                        ChangeKaiGuanDeg(0);
                        SetKaiGuanTrigger(0);
                    }
                    else if (tarDeg1 >= 30)
                    {
                        ChangeKaiGuanDeg(60f);
                        SetKaiGuanTrigger(60);
                    }
                }
            }
        }
        // Each frame the rotation covers the fraction lerpValue of the remaining gap and stops
        // within 0.1°. With lerpValue 0.2, going from 60 toward 0 gives 48, then 38.4, then 30.72.
        // The step is per frame, not per second.
        float lastDeg = rotateKaiGuan.localEulerAngles.z;
        if (Mathf.Abs(tarDeg1 - lastDeg) < 0.1f)
        {
            return;
        }
        rotateKaiGuan.localEulerAngles = new Vector3(0, 0, Mathf.Lerp(lastDeg, tarDeg1, lerpValue));
    }

    /// <summary>
    /// 第二种方法设定开关
    /// </summary>
    public void SetKaiGuan()
    {
        if (isChanging)
        {
            return;
        }
        // Returning when both sliders agree makes this a no-op once ChangeKaiGuanDeg has set them
        // equal. It acts only when this slider has moved away from the VR one.
        if (kaiGuanSlider.value == kaiGuanSliderVR.value)
        {
            return;
        }
        //向右滑
        if (kaiGuanSlider.value == 0)
        {
            if (doesTongDian)
            {
                doesTongDian = false;
                ChangeKaiGuanDeg(60);
                SetKaiGuanTrigger(60);
            }
            return;
        }
        //向左滑
        if (kaiGuanSlider.value == 1)
        {
            if (!doesTongDian)
            {
                doesTongDian = true;
                ChangeKaiGuanDeg(0);
                SetKaiGuanTrigger(0);
            }
        }
    }
    /// <summary>
    /// 第二种方法设定开关
    /// </summary>
    public void SetKaiGuanVR()
    {
        if (isChanging)
        {
            return;
        }
        // Mirror of SetKaiGuan, driven by the VR slider and guarded the same way.
        if (kaiGuanSliderVR.value == kaiGuanSlider.value)
        {
            return;
        }
        if (kaiGuanSliderVR.value == 0)
        {
            if (doesTongDian)
            {
                doesTongDian = false;
                ChangeKaiGuanDeg(60);
                SetKaiGuanTrigger(60);
            }
            return;
        }
        if (kaiGuanSliderVR.value == 1)
        {
            if (!doesTongDian)
            {
                doesTongDian = true;
                ChangeKaiGuanDeg(0);
                SetKaiGuanTrigger(0);
            }
        }
    }
    /// <summary>
    /// 改变开关的角度
    /// </summary>
    /// <param name="deg"></param>
    void ChangeKaiGuanDeg(float deg)
    {
        // An angle from 0 to rightDeg counts as closed and a larger one as open; exactly rightDeg
        // takes the first branch. The target is clamped to 0..60 and both sliders mirror the
        // state. For example, with rightDeg 30, an angle of 20 closes, and 75 opens with a target
        // of 60.
        if (deg >= 0 && deg <= rightDeg)
        {
            doesTongDian = true;
            tarDeg1 = Mathf.Clamp(deg, 0, 60);
            kaiGuanSlider.value = 1;
            kaiGuanSliderVR.value = 1;
        }
        else if (deg >= rightDeg)
        {
            doesTongDian = false;
            tarDeg1 = Mathf.Clamp(deg, 0, 60);
            kaiGuanSlider.value = 0;
            kaiGuanSliderVR.value = 0;
        }
        CheckState();
    }

    /// <summary>
    /// 改变开关点的触发器
    /// </summary>
    /// <param name="value"></param>
    void SetKaiGuanTrigger(int value)
    {
        // Puts the drag handle at one of two fixed world positions and rotations. Any value other
        // than 0 or 60 leaves it where it is.
        if (value == 0)
        {
            moveKaiGuan.position = new Vector3(0.042f, 0.031f, -0.186f);
            moveKaiGuan.eulerAngles = new Vector3(0, 0, 0);
        }
        else if (value == 60)
        {
            moveKaiGuan.position = new Vector3(0.002f, 0.1f, -0.186f);
            moveKaiGuan.eulerAngles = new Vector3(0, 0, 60);
        }
    }

    /// <summary>
    /// 检查断路器
    /// </summary>
    void CheckDuanLu()
    {
        // Uses the same drag, snap-at-30 and easing scheme as CheckKaiGuan, except that this
        // method does not check isChanging.
        if (Lab3D.mouseState == 1 && moveDuanLu.gameObject.layer == 8)
        {
            if (isMovingDuan)
            {
                tarDeg2 = Vector3.Angle(Vector3.right, moveDuanLu.position - rotateDuanLu.position);
                ChangeDuanLuDeg(tarDeg2);
            }
            else
            {
                isMovingDuan = true;
            }
        }
        else
        {
            if (isMovingDuan)
            {
                isMovingDuan = false;
                moveDuanLu.gameObject.layer = 0;
                ShowLine.UseObj = null;
                tarDeg2 = Vector3.Angle(Vector3.right, moveDuanLu.position - rotateDuanLu.position);
                if (tarDeg2 <= 30)
                {
                    ChangeDuanLuDeg(0);
                    SetDuanLuTrigger(0);
                }
                else if (tarDeg2 >= 30)
                {
                    ChangeDuanLuDeg(60f);
                    SetDuanLuTrigger(60);
                }
            }
        }
        float lastDeg = rotateDuanLu.localEulerAngles.z;
        if (Mathf.Abs(tarDeg2 - lastDeg) < 0.1f)
        {
            return;
        }
        // Eases rotateDuanLu toward tarDeg2 by the fraction lerpValue per frame, stopping within
        // 0.1°.
        rotateDuanLu.localEulerAngles = new Vector3(0, 0, Mathf.Lerp(lastDeg, tarDeg2, lerpValue));
    }

    /// <summary>
    /// 第二种方法设定断路器
    /// </summary>
    public void SetDianGan()
    {
        if (isChanging)
        {
            return;
        }
        // Same agreement guard and 0/1 handling as SetKaiGuan, applied to doesDuanLu.
        if (dianGanSlider.value == dianGanSliderVR.value)
        {
            return;
        }
        //向右滑
        if (dianGanSlider.value == 0)
        {
            if (doesDuanLu)
            {
                doesDuanLu = false;
                ChangeDuanLuDeg(60);
                SetDuanLuTrigger(60);
            }
            return;
        }
        //向左滑
        if (dianGanSlider.value == 1)
        {
            if (!doesDuanLu)
            {
                doesDuanLu = true;
                ChangeDuanLuDeg(0);
                SetDuanLuTrigger(0);
            }
        }
    }
    /// <summary>
    /// 第二种方法设定断路器
    /// </summary>
    public void SetDianGanVR()
    {
        if (isChanging)
        {
            return;
        }
        // Mirror of SetDianGan, driven by the VR slider.
        if (dianGanSliderVR.value == dianGanSlider.value)
        {
            return;
        }
        if (dianGanSliderVR.value == 0)
        {
            if (doesDuanLu)
            {
                doesDuanLu = false;
                ChangeDuanLuDeg(60);
                SetDuanLuTrigger(60);
            }
            return;
        }
        if (dianGanSliderVR.value == 1)
        {
            if (!doesDuanLu)
            {
                doesDuanLu = true;
                ChangeDuanLuDeg(0);
                SetDuanLuTrigger(0);
            }
        }
    }

    /// <summary>
    /// 改变断路器角度
    /// </summary>
    /// <param name="deg"></param>
    void ChangeDuanLuDeg(float deg)
    {
        // Same thresholds as ChangeKaiGuanDeg, except that the open branch needs an angle strictly
        // above rightDeg. Equality already takes the first branch, so the outcome is the same.
        if (deg >= 0 && deg <= rightDeg)
        {
            doesDuanLu = true;
            tarDeg2 = Mathf.Clamp(deg, 0, 60);
            dianGanSlider.value = 1;
            dianGanSliderVR.value = 1;
        }
        else if (deg > rightDeg)
        {
            doesDuanLu = false;
            tarDeg2 = Mathf.Clamp(deg, 0, 60);
            dianGanSlider.value = 0;
            dianGanSliderVR.value = 0;
        }
        CheckState();
    }

    /// <summary>
    /// 改变断路器触发器
    /// </summary>
    /// <param name="value"></param>
    void SetDuanLuTrigger(int value)
    {
        // Fixed handle positions for the breaker at 0° and 60°. Any other value leaves the handle
        // untouched.
        if (value == 0)
        {
            moveDuanLu.position = new Vector3(-0.355f, 0.031f, 0.231f);
            moveDuanLu.eulerAngles = new Vector3(0, 0, 0);
        }
        else if (value == 60)
        {
            moveDuanLu.position = new Vector3(-0.385f, 0.1f, 0.231f);
            moveDuanLu.eulerAngles = new Vector3(0, 0, 60);
        }
    }

    /// <summary>
    /// 改变灯泡的光亮
    /// </summary>
    void CheckLightIntensity()
    {
        float lastIntensity = lightDengPao.intensity;
        // Each frame the intensity covers the fraction lerpLight of the remaining gap and stops
        // within 0.01. For example, going from 0 toward 3 with lerpLight 0.5 gives 1.5, then 2.25,
        // then 2.625.
        if (Mathf.Abs(tarIntensity - lastIntensity) < 0.01f)
        {
            return;
        }
        lightDengPao.intensity = Mathf.Lerp(lastIntensity, tarIntensity, lerpLight);
    }

    /// <summary>
    /// 切换交直流
    /// </summary>
    public void SwitchDianYuan()
    {
        // While isChanging is set, nothing here runs except the final CheckState.
        if (!isChanging)
        {
            //改变导线
            if (doesDianYuan)
            {
                // A connected lead is dropped before the mode flips, and the switch is opened too
                // if it was closed. DaKaiDianYuan then reconnects after 0.5 s, while the switch is
                // open, and BiHeKaiGuan closes it again after 0.55 s and clears isChanging.
                isChanging = true;
                ChangeDianYuan(false);
                if (doesTongDian)
                {
                    ChangeKaiGuanDeg(60);
                    SetKaiGuanTrigger(60);
                    Invoke("DaKaiDianYuan", 0.5f);
                    Invoke("BiHeKaiGuan", 0.55f);
                }
                else
                {
                    // With the switch already open, only BiHeKaiGuan is scheduled. The switch
                    // closes after 0.5 s, but the lead stays disconnected.
                    Invoke("BiHeKaiGuan", 0.5f);
                }
            }
            // Each flip shifts every point of both line arrays by 0.105 along world x (plus when
            // isZhiLiu turns false, minus when it turns true). Alternating flips return the points
            // to their start, so a point at x 0.2 goes to 0.305 and back.
            if (isZhiLiu)
            {
                //交流
                isZhiLiu = false;
                //改变按钮位置
                for (int i = 0; i < line1Points.Length; i++)
                {
                    Vector3 t_pos = line1Points[i].position;
                    t_pos.x += 0.105f;
                    line1Points[i].position = t_pos;
                }
                for (int i = 0; i < line2Points.Length; i++)
                {
                    Vector3 t_pos = line2Points[i].position;
                    t_pos.x += 0.105f;
                    line2Points[i].position = t_pos;
                }
                //改变文字显示
                switchButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["common_051"];
                switchButtonVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["common_051"];
                // Element 2 of vrMove.moveObjs is repointed at the follow objects for the new
                // mode. moveObjs needs at least three entries and moveFollow at least two.
                vrMove.moveObjs[2].moveFollow[0] = jiaoLiuLeft;
                vrMove.moveObjs[2].moveFollow[1] = jiaoLiuRight;
            }
            else
            {
                //直流
                isZhiLiu = true;
                //改变按钮位置
                for (int i = 0; i < line1Points.Length; i++)
                {
                    Vector3 t_pos = line1Points[i].position;
                    t_pos.x -= 0.105f;
                    line1Points[i].position = t_pos;
                }
                for (int i = 0; i < line2Points.Length; i++)
                {
                    Vector3 t_pos = line2Points[i].position;
                    t_pos.x -= 0.105f;
                    line2Points[i].position = t_pos;
                }
                //改变文本显示
                switchButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["common_011"];
                switchButtonVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["common_011"];
                vrMove.moveObjs[2].moveFollow[0] = zhiLiuLeft;
                vrMove.moveObjs[2].moveFollow[1] = zhiLiuRight;
            }
        }
        // Runs even when the flip was skipped, so the bulb target always reflects the current
        // flags.
        CheckState();
    }

    /// <summary>
    /// 打开导线
    /// </summary>
    void DaKaiDianYuan()
    {
        // Clears the isChanging lock set by ChangeDianYuan or SwitchDianYuan, then reconnects the
        // lead.
        isChanging = false;
        ChangeDianYuan(true);
    }

    /// <summary>
    /// 开启第一步
    /// </summary>
    public void StartStep1()
    {
        // Shows this step's prompt pair through TiShiCtrl.instance and records the step that
        // CheckState tests next.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["phy_gao_057_03"], Lab3D.languagesDic["phy_gao_057_04"]);
        step = Step.step1;
    }
    /// <summary>
    /// 开启第二步
    /// </summary>
    public void StartStep2()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["phy_gao_057_05"], Lab3D.languagesDic["phy_gao_057_06"]);
        step = Step.step2;
    }
    /// <summary>
    /// 开启第三步
    /// </summary>
    public void StartStep3()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["phy_gao_057_07"], Lab3D.languagesDic["phy_gao_057_08"]);
        step = Step.step3;
    }
    /// <summary>
    /// 开启第四步
    /// </summary>
    public void StartStep4()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["phy_gao_057_09"], Lab3D.languagesDic["phy_gao_057_10"]);
        step = Step.step4;
    }
    /// <summary>
    /// 开启第五步
    /// </summary>
    public void StartStep5()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["phy_gao_057_11"], Lab3D.languagesDic["phy_gao_057_12"]);
        step = Step.step5;
    }

    /// <summary>
    /// 重新开始
    /// </summary>
    void RestartScene()
    {
        // Reloads the scene by name, so Start runs again on a fresh instance and every value
        // returns to its default.
        SceneManager.LoadScene("phy_gao_057");
    }


    /// <summary>
    /// 退出程序
    /// </summary>
    public void OnApplicationQuit()
    {
    }

    /// <summary>
    /// 销毁事件
    /// </summary>
    void OnDestroy()
    {
        // Sets the emission colour of the material fetched in Start back to black when this object
        // is destroyed, including on a scene reload.
        lightMaterial.SetColor("_EmissionColor", new Color(0, 0, 0));
    }

    /// <summary>
    /// 当前步骤
    /// </summary>
    public enum Step
    {
        /// <summary>
        /// CheckState moves through these in order, and step5 has no case there.
        /// </summary>
        step1, step2, step3, step4, step5
    }
}
