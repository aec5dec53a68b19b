/*
 * Runs an interactive scene in which the user drags a cotton piece and then a piston into a glass
 * tube, and presses the piston to start an Animator sequence; Particle_Start blackens the cotton
 * and plays the fire effect. Update polls Lab3D.mouseState every frame and hands off to three drag
 * or press handlers. Those handlers share flags (isPutMianHua, isPutHuoSai, isFire, isReseting),
 * so the piston seats only once the cotton sits low in the tube, and pressing works only after
 * that. While something is dragged, SetTC narrows the bounds on its TCControler. Start changes
 * global physics and time settings, and OnDestroy puts them back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using FlashEntity = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il;


public partial class phy_gao_073 : MonoBehaviour
{
    //单例
    public static phy_gao_073 instance;
    //开始按钮
    private Button againButton;
    private Button vragainButton;

    //VR模式摇杆进入和离开时更换位置
    public Transform tuVRNoClickButtom;
    public Transform tuVRNoClickTop;
    public Transform biaoVRNoClickButtom;
    public Transform biaoVRNoClickTop;

    private Transform canvas;//画布
    private Transform vrcanvas;//tuVR模式下的画布

    private Transform cameraMain;//相机
    public Step step = Step.step1;//步骤

    public Transform go_MianHua;
    public Transform go_BoLiTong;
    public Transform go_HuoSai;
    Vector3 startPos_HuoSai;

    public Transform trigger_BoLiTongUp;
    public Transform Trigger_Hand;//触发检测手移动

    /// <summary>
    /// Each drag flag is set on the first frame with the button down and the object on layer 8. It
    /// is cleared on the first frame either condition fails, which is where the drop is handled.
    /// </summary>
    private bool isMovingMianHua = false;//是否在拖动酒精棉
    private bool isMovingHuoSai = false;//是否在拖动活塞
    private bool isMovingHand = false;//是否在按压活塞

    /// <summary>
    /// Its isMianHuaEnter and isHuoSaiEnter flags are read on release to decide whether a drop
    /// landed in the tube. Start and ResetScene clear them.
    /// </summary>
    public phy_gao_073_Trigger_Tong script_TongUp;//触发检测脚本

    private Material mat_MianHua;//棉花材质

    public Light light_Out;//改变光源
    public float ridus_Light;
    public Vector3 centerPos;
    private Transform camera_PC;
    private Transform camera_VR;

    public bool isAnimationOn = false;//动画播放中
    public ParticleSystem fire;//火焰

    /// <summary>
    /// Guard set around every code write to the slider values, so that any call to SetTimeScale or
    /// SetTimeScaleVR during those writes returns at once instead of rescaling time.
    /// </summary>
    private bool isChangingUI = false;
    public Slider slider_PlaySpeed;
    public Slider slider_PlaySpeedVR;//播放速度进度条

    /// <summary>
    /// Progress flags checked in order: cotton placed, then piston placed, then fired. isReseting
    /// blocks presses and ResetScene for 0.8 seconds after a fire.
    /// </summary>
    private bool isPutMianHua = false;
    private bool isPutHuoSai = false;
    private bool isFire = false;
    private bool isReseting = false;

    private bool isVR = false;//是否是VR状态

    public Transform yanShiQi;//演示器
    public bool isSelectLookMove = false;//选择演示器
    public float moveSpeed = 1f;//移动速度
    public Vector3 targetPos;
    public Quaternion targetRot;//目标角度

    /// <summary>
    /// 重新演示
    /// </summary>
    public Text restartText;
    public Text vrrestartText;
    /// <summary>
    /// 下一步
    /// </summary>
    public Text yaXiaBtnTx;
    public Text vryaXiaBtnTx;
    /// <summary>
    /// 重置
    /// </summary>
    public Text resetBtnTx;
    public Text vrresetBtnTx;

    public enum Step
    {
        step1,
        step2,
        step3,
        step4,
        step5,
    }

    #region Start
    /// <summary>
    /// Fills the PC and VR copies of each label from the same Lab3D.languagesDic entry, so both
    /// canvases always show matching text.
    /// </summary>
    public void ChangeLanguage()
    {
        System.Func<int, string> key = FlashEntity.GetString;
        vrrestartText.text = Lab3D.languagesDic[key(35642)];
        restartText.text = Lab3D.languagesDic[key(35642)];
        slider_PlaySpeed.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic[key(39968)];
        slider_PlaySpeedVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic[key(39968)];
        yaXiaBtnTx.text = Lab3D.languagesDic[key(76552)];
        vryaXiaBtnTx.text = Lab3D.languagesDic[key(76552)];
        resetBtnTx.text = Lab3D.languagesDic[key(76568)];
        vrresetBtnTx.text = Lab3D.languagesDic[key(76568)];

    }
    // Use this for initialization
    void Start()
    {
        System.Func<int, string> key = FlashEntity.GetString;
        ChangeLanguage();
        // Records the demonstrator's starting pose before anything else moves.
        targetPos = yanShiQi.position;
        targetRot = yanShiQi.rotation;
        instance = this;                                           //获取当前脚本（单例使用）

        canvas = GameObject.Find(key(498)).transform;
        vrcanvas = GameObject.Find(key(4228)).transform;
        againButton = canvas.Find(key(35754)).GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find(key(35754)).GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);

        // Sets the start camera pose on the shared Lab3D.labScene before the player refresh that
        // comes later in Start.
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.7f, -1.21f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.5f, 0);
        Lab3D.currentSceneName = "phy_gao_073";
        Lab3D.currentSceneTitleName = key(76580);
        Lab3D.currentSceneNotesName = key(76612);
        Lab3D.titleNamePY = key(76698);

        go_MianHua.position = new Vector3(-0.3f, 0, 0);
        go_MianHua.GetComponent<Rigidbody>().useGravity = false;
        isPutMianHua = false;
        isMovingMianHua = false;
        // Caches the material instance, so the later color changes (black on fire, white on reset)
        // affect only this cotton.
        mat_MianHua = go_MianHua.GetChild(0).GetComponent<MeshRenderer>().material;

        go_HuoSai.position = new Vector3(0.3f, 0.04f, 0);
        go_HuoSai.eulerAngles = new Vector3(0, 0, -90);
        startPos_HuoSai = go_HuoSai.position;
        // The piston starts lying on its side with its second grandchild hidden; both change only
        // once it is seated in the tube.
        go_HuoSai.GetChild(0).GetChild(1).gameObject.SetActive(false);
        Trigger_Hand.GetComponent<Collider>().enabled = false;
        isPutHuoSai = false;
        isMovingHuoSai = false;
        isMovingHand = false;

        script_TongUp.isHuoSaiEnter = false;
        script_TongUp.isMianHuaEnter = false;
        fire.gameObject.SetActive(false);

        // Slider values are written under the isChangingUI guard, so the speed handlers do not run
        // during setup.
        isChangingUI = true;
        slider_PlaySpeed.value = 1;
        slider_PlaySpeedVR.value = 1;
        slider_PlaySpeed.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic[key(39968)];
        slider_PlaySpeedVR.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic[key(39968)];
        isChangingUI = false;
        // A small fixed step gives finer physics for the cotton falling into the narrow tube. This
        // is a global setting, and OnDestroy restores it to 0.02.
        Time.fixedDeltaTime = 0.001f;

        cameraMain = GameObject.Find(key(474)).transform;
        // Run once before StartStep1, so cameraMain already points at the right camera if VR is
        // active at load.
        CheckCamera();

        StartStep1();
        go_MianHua.tag = key(166);
        go_HuoSai.tag = key(166);
        Lab3D.UpdatePlayerAndPlayerControl();

        isAnimationOn = false;
        isFire = false;
        mat_MianHua.color = Color.white;
    }
    //演示者相机移动过去
    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }
    #endregion

    #region Update
    private void Update()
    {
        // Raycasting on the VR world canvas is on only while CameraMain_S.IsChange holds, and it
        // is re-evaluated every frame.
        if (CameraMain_S.IsChange)
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        else
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;

        Update_CheckMianHua();//判断酒精棉移动
        Update_CheckHuoSai();//判断活塞移动
        Update_CheckPush_HuoSai();//判断按压活塞
        Update_CheckLight();//光照随摄像机变化
    }

    #region 拖动酒精棉

    /// <summary>
    /// 拖动酒精棉
    /// </summary>
    private void Update_CheckMianHua()
    {
        // On the first qualifying frame only the flag is set. The bounds are adjusted from the
        // second frame on.
        if (Lab3D.mouseState == 1 && go_MianHua.gameObject.layer == 8)//鼠标按下
        {
            if (isMovingMianHua)//正在移动酒精棉
            {
                CheckTC_MianHua();
            }
            else//开始移动酒精棉
            {
                isMovingMianHua = true;
            }
            return;
        }

        if (isMovingMianHua)//如果正在移动
        {
            isMovingMianHua = false;
            go_MianHua.gameObject.layer = 0;
            // Dropping anything clears ShowLine.UseObj. The cotton's layer is reset to 0, so it
            // needs to return to layer 8 before another drag can start.
            ShowLine.UseObj = null;

            if (script_TongUp.isMianHuaEnter)//放入玻璃筒
            {
                go_MianHua.gameObject.tag = FlashEntity.GetString(36152);
                Lab3D.UpdatePlayerAndPlayerControl();

                // Snaps the cotton onto the tube axis (x = z = 0) but keeps its height, so it then
                // falls straight down.
                Vector3 pos = new Vector3(0, 0, 0);
                pos.y = go_MianHua.position.y;
                go_MianHua.position = pos;//直线移动

                go_MianHua.GetComponent<Rigidbody>().useGravity = true;
                // Lowers global gravity to -0.5 so the cotton sinks slowly under the small fixed
                // step. OnDestroy resets it to -9.81.
                UnityEngine.Physics.gravity = new Vector3(0, -0.5f, 0);
                isPutMianHua = true;
            }
        }
    }

    /// <summary>
    /// 调整TC
    /// </summary>
    private void CheckTC_MianHua()
    {
        // Picks bounds by region. Above y 0.28 the x range is -0.5 to 0.0055. Below that, at x =
        // -0.2 the range is -0.5 to -0.06. At x = -0.03 the range is -0.0055 to 0.0055, with y
        // 0.025 to 0.5, which keeps the cotton in the tube's column. Positions outside these
        // ranges leave the bounds unchanged.
        float x = go_MianHua.position.x;
        if (go_MianHua.position.y >= 0.28f)
            SetTC(go_MianHua.GetComponent<TCControler>(), -0.5f, 0, 0.0055f, 0.5f);
        else if (x >= -0.5f && x < -0.059f)
            SetTC(go_MianHua.GetComponent<TCControler>(), -0.5f, 0, -0.06f, 0.5f);
        else if (x >= -0.059f && x <= 0.0055f)
            SetTC(go_MianHua.GetComponent<TCControler>(), -0.0055f, 0.025f, 0.0055f, 0.5f);
    }
    #endregion

    #region 拖动活塞
    /// <summary>
    /// 拖动活塞
    /// </summary>
    private void Update_CheckHuoSai()
    {
        // Once the piston is seated it can no longer be dragged.
        if (isPutHuoSai)
            return;

        if (Lab3D.mouseState == 1 && go_HuoSai.gameObject.layer == 8)//鼠标按下
        {
            if (isMovingHuoSai)//正在移动
            {
                CheckTC_HuoSai();
            }
            else//开始移动
            {
                isMovingHuoSai = true;
            }
            return;
        }

        if (isMovingHuoSai)//如果正在移动
        {
            isMovingHuoSai = false;
            go_HuoSai.gameObject.layer = 0;
            ShowLine.UseObj = null;

            if (script_TongUp.isHuoSaiEnter)//如果碰到
            {
                // Seating requires the cotton to have fallen below y 0.04. Otherwise the piston
                // goes back to startPos_HuoSai and a hint is shown.
                if (isPutMianHua && go_MianHua.position.y < 0.04f)//如果已经放入棉花
                {
                    isPutHuoSai = true;
                    go_HuoSai.tag = FlashEntity.GetString(36152);
                    Lab3D.UpdatePlayerAndPlayerControl();

                    // Disables the piston's collider and enables the hand trigger instead, so
                    // further clicks go to the press handler.
                    go_HuoSai.GetComponent<Collider>().enabled = false;
                    go_HuoSai.position = new Vector3(0, 0.29f, 0);
                    go_HuoSai.eulerAngles = Vector3.zero;
                    go_HuoSai.GetChild(0).GetChild(1).gameObject.SetActive(true);
                    Trigger_Hand.GetComponent<Collider>().enabled = true;
                    // Stops gravity on the cotton now that the piston sits above it.
                    go_MianHua.GetComponent<Rigidbody>().useGravity = false;
                    StartStep2();
                }
                else
                {
                    go_HuoSai.position = startPos_HuoSai;
                    TiShiMianHua();
                }
            }
        }
    }

    private void CheckTC_HuoSai()
    {
        // If the piston is right of x 0.115, its y range depends on height: at y 0.3 the min x
        // stays 0.115, and above 0.32 the min x drops to 0.032. Between x 0.032 and 0.115, min y
        // rises to 0.32, so it can only pass above the tube's rim.
        float x = go_HuoSai.position.x;
        if (x >= 0.115f && x <= 0.5f)
        {
            if (go_HuoSai.position.y <= 0.32f)
                SetTC(go_HuoSai.GetComponent<TCControler>(), 0.115f, 0.04f, 1, 0.5f);
            else
                SetTC(go_HuoSai.GetComponent<TCControler>(), 0.032f, 0.04f, 1, 0.5f);
        }
        else if (x >= 0.032f && x < 0.115f)
        {
            SetTC(go_HuoSai.GetComponent<TCControler>(), 0.032f, 0.32f, 1, 0.5f);
        }
    }

    #endregion

    #region 按压活塞
    /// <summary>
    /// 按压活塞
    /// </summary>
    private void Update_CheckPush_HuoSai()
    {
        if (Lab3D.mouseState == 1 && Trigger_Hand.gameObject.layer == 8)//鼠标按下
        {
            // The press fires once per button press. The hand trigger's collider is then disabled,
            // so it can't be clicked again until ResetScene.
            if (!isMovingHand)//开始按压
            {
                isMovingHand = true;
                PushHuoSai();
                Trigger_Hand.GetComponent<Collider>().enabled = false;
            }
            return;
        }

        if (isMovingHand)//如果正在按压
        {
            isMovingHand = false;
            Trigger_Hand.gameObject.layer = 0;
            ShowLine.UseObj = null;
        }
    }
    #endregion

    #region 光照相关

    /// <summary>
    /// 光照检测
    /// </summary>
    private void Update_CheckLight()
    {
        CheckCamera();

        CheckLightPos();
    }

    /// <summary>
    /// 检查相机
    /// </summary>
    private void CheckCamera()
    {
        // Does nothing unless VR mode is available. isVR records the last applied mode, so
        // cameraMain is swapped only on a change, and each camera transform is looked up once and
        // cached.
        if (!CameraMain_S.IsVR)
            return;

        if (CameraMain_S.IsChange)
        {
            if (!isVR)
            {
                isVR = true;
                if (camera_VR == null)
                    camera_VR = ShowLine.VR_Head.transform;
                cameraMain = camera_VR;
            }
        }
        else if (isVR)
        {
            isVR = false;
            if (camera_PC == null)
                camera_PC = GameObject.Find(FlashEntity.GetString(474)).transform;
            cameraMain = camera_PC;
        }
    }

    private void CheckLightPos()
    {
        // The light follows the camera only while isAnimationOn is true.
        if (!isAnimationOn)
            return;

        Vector3 vec;
        // Scales the camera offset so its horizontal length equals ridus_Light, then clamps the
        // height. Example: with the camera at (0, 0.7, -1.21), centerPos at zero and radius 0.5,
        // the flat length is 1.21 and the result is (0, 0.289, -0.5). The height clamps to 0.13.
        vec = cameraMain.position - centerPos;
        Vector3 flat = vec;
        flat.y = 0;
        vec = vec / flat.magnitude * ridus_Light;
        vec.y = Mathf.Clamp(vec.y, 0.02f, 0.13f);
        light_Out.transform.position = vec;
    }

    #endregion

    #region 粒子相关
    /// <summary>
    /// Blackens the cotton and starts the fire particles. Nothing in this class calls it directly.
    /// </summary>
    private void Particle_Start()
    {
        mat_MianHua.color = Color.black;
        fire.gameObject.SetActive(true);
        fire.Play();
    }

    //防止播放
    private void Particle_Stop()
    {
        // Disables the Animator. ResetScene re-enables it.
        GetComponent<Animator>().enabled = false;
    }
    #endregion

    #region 调整实验速度

    public void SetTimeScale()
    {
        if (isChangingUI)
            return;
        // Maps slider 0..1 to speed 0.2..1. For example, 0.5 gives 0.5 × 0.8 + 0.2 = 0.6.
        SetTimeScaleValue(slider_PlaySpeed.value * 0.8f + 0.2f);
    }

    public void SetTimeScaleVR()
    {
        if (isChangingUI)
            return;
        SetTimeScaleValue(slider_PlaySpeedVR.value * 0.8f + 0.2f);
    }

    void SetTimeScaleValue(float value)
    {
        // Clamps the value, writes the formatted label and the inverse-mapped value to both
        // sliders so PC and VR stay in sync, then applies Time.timeScale. A value of 0.6 maps back
        // to (0.6 - 0.2) / 0.8 = 0.5.
        value = Mathf.Clamp(value, 0.2f, 1);
        isChangingUI = true;
        slider_PlaySpeed.transform.GetChild(0).GetComponent<Text>().text = string.Format(Lab3D.languagesDic[FlashEntity.GetString(40480)] + FlashEntity.GetString(40492), value);
        slider_PlaySpeedVR.transform.GetChild(0).GetComponent<Text>().text = string.Format(Lab3D.languagesDic[FlashEntity.GetString(40480)] + FlashEntity.GetString(40492), value);
        slider_PlaySpeed.value = (value - 0.2f) / 0.8f;
        slider_PlaySpeedVR.value = (value - 0.2f) / 0.8f;
        Time.timeScale = value;
        isChangingUI = false;

    }

    #endregion
    #endregion


    public void PushHuoSai()//按压活塞
    {
        // Order of checks: not during the cooldown, and the piston must be seated (otherwise a
        // step hint is shown). Then the cotton must be within 0.01 of (0, 0.02, 0), and the fire
        // must not already have been triggered.
        if (isReseting)
            return;
        if (!isPutHuoSai)
        {
            TiShiBuZhouYi();
            return;
        }
        if (UnityEngine.Vector3.Distance(go_MianHua.position, new Vector3(0, 0.02f, 0)) >= 0.01f)
            return;
        if (!isFire)
        {
            GetComponent<Animator>().SetTrigger(FlashEntity.GetString(76728));
            isFire = true;
            // Starts the 0.8-second cooldown that RefreshData clears. Until then, ResetScene and
            // further presses are ignored.
            isReseting = true;
            StartCoroutine(RefreshData());
        }
    }

    #region 重新演示   和  重置
    /// <summary>
    /// 重新演示
    /// </summary>
    public void ResetScene()
    {
        // Refused during the cooldown or while an animation is on, so a reset cannot cut into the
        // firing sequence.
        if (isReseting)
            return;
        if (isAnimationOn)
            return;

        go_MianHua.tag = FlashEntity.GetString(166);
        go_HuoSai.tag = FlashEntity.GetString(166);

        Lab3D.UpdatePlayerAndPlayerControl();

        // Re-enables the Animator that Particle_Stop may have disabled, so the next press can
        // trigger it again.
        GetComponent<Animator>().enabled = true;

        isPutMianHua = false;
        isPutHuoSai = false;
        isFire = false;
        isAnimationOn = false;

        script_TongUp.isMianHuaEnter = false;
        script_TongUp.isHuoSaiEnter = false;

        // Restores both objects to their Start positions through their TCControler, and widens
        // their bounds back to the ranges they have before any drag.
        go_MianHua.GetComponent<TCControler>().localPosition = new Vector3(-0.3f, 0, 0);
        go_MianHua.GetComponent<BoxCollider>().enabled = true;
        go_MianHua.GetComponent<Rigidbody>().useGravity = false;
        SetTC(go_MianHua.GetComponent<TCControler>(), -0.5f, 0, 1, 0.5f);

        mat_MianHua.color = Color.white;

        go_HuoSai.GetComponent<TCControler>().localPosition = new Vector3(0.3f, 0.04f, 0);
        go_HuoSai.eulerAngles = new Vector3(0, 0, -90);
        go_HuoSai.GetComponent<BoxCollider>().enabled = true;
        SetTC(go_HuoSai.GetComponent<TCControler>(), 0.115f, 0.04f, 1, 0.5f);
        go_HuoSai.GetChild(0).GetChild(1).gameObject.SetActive(false);

        // The hand trigger goes back to disabled until the piston is seated again.
        Trigger_Hand.GetComponent<BoxCollider>().enabled = false;

        fire.gameObject.SetActive(false);
    }

    /// <summary>
    /// Runs after each successful press. The only effect is to end the cooldown after 0.8 seconds
    /// of scaled time, so a slower speed lengthens it.
    /// </summary>
    IEnumerator RefreshData()//按压活塞后，刷新
    {
        yield return new WaitForSeconds(0.8f);
        isReseting = false;
    }

    #endregion

    #region 碰撞体碰撞缩放问题
    /// <summary>
    /// Copies each bound only when it differs by at least 0.001, and calls Refresh only if
    /// something changed. This matters because the CheckTC methods call it every frame while
    /// dragging. A null controller is ignored.
    /// </summary>
    void SetTC(TCControler tc, float xMin, float yMin, float xMax, float yMax)
    {
        bool iscd = false;//是否修改
        if (tc == null)
            return;

        if (Mathf.Abs(tc.min.x - xMin) >= 0.001f)
        {
            iscd = true;
            tc.min.x = xMin;
        }
        if (Mathf.Abs(tc.min.y - yMin) >= 0.001f)
        {
            iscd = true;
            tc.min.y = yMin;
        }
        if (Mathf.Abs(tc.max.x - xMax) >= 0.001f)
        {
            iscd = true;
            tc.max.x = xMax;
        }
        if (Mathf.Abs(tc.max.y - yMax) >= 0.001f)
        {
            iscd = true;
            tc.max.y = yMax;
        }
        if (iscd)
            tc.Refresh();
    }
    #endregion

    #region 步骤运行
    void StartStep1()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[FlashEntity.GetString(36244)], Lab3D.languagesDic[FlashEntity.GetString(36254)]);
        step = Step.step1;
    }

    void StartStep2()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[FlashEntity.GetString(36268)], Lab3D.languagesDic[FlashEntity.GetString(36278)]);
        step = Step.step2;
    }

    void StartStep3()
    {
        // Steps 3 to 5 pass their message without a languagesDic lookup and with an empty second
        // text.
        TiShiCtrl.instance.BuZhouMess(FlashEntity.GetString(34682), "");
        step = Step.step3;
    }

    void StartStep4()
    {
        TiShiCtrl.instance.BuZhouMess(FlashEntity.GetString(74192), "");
        step = Step.step4;
    }

    void StartStep5()
    {
        TiShiCtrl.instance.BuZhouMess(FlashEntity.GetString(73608), "");
        step = Step.step5;
    }
    #endregion

    #region 提示相关
    static void TiShiMianHua()
    {
        // The hint stays up for three times the current time scale. For example, 0.6 gives 1.8.
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[FlashEntity.GetString(76742)], Time.timeScale * 3);
    }

    static void TiShiBuZhouYi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[FlashEntity.GetString(76754)], Time.timeScale * 3);

    }
    #endregion

    #region 重新加载场景
    void RestartScene()
    {
        // Resets time to normal speed before reloading, so the new scene does not inherit a slowed
        // Time.timeScale.
        Time.timeScale = 1;
        SceneManager.LoadScene("phy_gao_073");
    }
    #endregion

    #region 退出应用
    public void OnApplicationQuit()
    {
    }

    #endregion

    private void OnDestroy()
    {
        // Puts back the global fixed step, gravity and time scale that this scene changed, since
        // Unity keeps these across scene loads.
        Time.fixedDeltaTime = 0.02f;
        UnityEngine.Physics.gravity = new Vector3(0, -9.81f, 0);
        Time.timeScale = 1;

    }
}
