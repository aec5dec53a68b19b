/*
 * Runs an interactive Unity lab scene with desktop and VR copies of a power switch and a speed
 * slider that are kept in step, plus a draggable knob. Every frame, Update reads those controls
 * and spins a set of wheels. It also drives an Animator "speed" float on the demonstrator and on
 * the parents of four spring objects, and shows the derived frequency. Each side's springs move
 * back and forth between two heights of a hook object, using a flag per side and a pair of bounds
 * that widen or narrow as the slider moves. When the switch goes off, the speeds and bounds ramp
 * back to their Start values. Start has to run first, because it caches the canvases, wires the
 * redo buttons and sets the rest bounds.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class phy_gao_080 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so it stays null (the static default) until this component has started.
    /// </summary>
    public static phy_gao_080 instance;
    private Button againButton;//重做按钮
    private Button vragainButton;//vr重做按钮
    /// <summary>
    /// Shown, along with tuVRNoClickTop, only while CameraMain_S.IsChange is true. Their parent's
    /// children 5 to 12 are toggled the opposite way.
    /// </summary>
    public Transform tuVRNoClickButtom;
    public Transform tuVRNoClickTop;
    private Transform canvas;
    private Transform vrcanvas;
    private Transform cameraMain;
    public Transform canvasTB;
    public Transform panelBody;
    public GameObject anniuKaiguan;

    /// <summary>
    /// Used as a 0/1 power switch. Update lights the lamp and sets isOpen from this slider and from
    /// vrKaiguan, which OnChangeValue and the click handler keep equal to it.
    /// </summary>
    public Slider kaiguan;//虚拟开关
    public Slider vrKaiguan;//虚拟开关
    /// <summary>
    /// Update sets its _ObjectColor to black when the power is off and to green when it is on.
    /// </summary>
    public Material lightMat;
    public GameObject lightG;
    /// <summary>
    /// True only when both switch sliders read exactly 1. It gates all wheel and spring motion and
    /// the move to step two.
    /// </summary>
    public bool isOpen = false;

    public GameObject yanshiqi;//演示器

    /// <summary>
    /// The two motor wheels turn at the full speed rate. smalllun and biglun02 turn at half that
    /// rate, and biglun01 at a quarter.
    /// </summary>
    public GameObject dianjilun01;//电机轮
    public GameObject dianjilun02;//电机轮
    public GameObject smalllun;
    public GameObject biglun01;
    public GameObject biglun02;

    /// <summary>
    /// Each spring is animated through the Animator on its parent, not on itself.
    /// </summary>
    public GameObject tanhuangZuoShang;
    public GameObject tanhuangZuoXia;

    /// <summary>
    /// The upper left spring is moved to this marker's position on every powered frame and at the
    /// end of the ramp-down.
    /// </summary>
    public Transform zuoPostion;
    public Transform leftDownPosition;
    public GameObject tanhuangYouShang;
    public GameObject tanhuangYouXia;
    public Transform youPosition;//右
    public Transform rightDownPosition;

    /// <summary>
    /// The world y of goumaLeft and goumaRight is compared with the turnaround heights to decide
    /// when each side's Animator speed flips sign.
    /// </summary>
    public GameObject goumaLeft;
    public GameObject goumaRight;

    public GameObject pidai01;//皮带
    public GameObject pidai02;
    /// <summary>
    /// Rotation rate in degrees per second, taken from the knob: 16000 at slider 0 and 32000 at
    /// slider 1.
    /// </summary>
    public float speed;
    /// <summary>
    /// Accumulated angles in degrees. angle grows at speed, angle01 at half of it and angle02 at a
    /// quarter.
    /// </summary>
    private float angle;
    private float angle01;
    private float angle02;

    public GameObject xuanniu;//旋钮
    public GameObject xuanniu_tuola;//旋钮拖拉
    public Slider sliderNum;//虚拟滑块
    public Slider vrSliderNum;//vr虚拟滑块

    /// <summary>
    /// Current knob angle in degrees. Dividing it by 360 gives the slider value, so 180 degrees
    /// gives 0.5.
    /// </summary>
    public float anglexuanniu;//旋钮角度
    /// <summary>
    /// Knob angle when the drag started. A drag adds its offset to this value.
    /// </summary>
    public float anglexuanniuLater;//旋钮上一次的角度
    /// <summary>
    /// True while a side is driven with positive Animator speed, waiting to pass its far bound.
    /// False while reversed, waiting to get back past the near bound. ischange01 is the left side,
    /// ischange02 the right.
    /// </summary>
    private bool ischange01;//是否改变
    private bool ischange02;

    /// <summary>
    /// Displayed frequency, sliderNum*2+1, so 1.0 to 3.0 while powered. After power off it falls by
    /// 0.05 per frame.
    /// </summary>
    public float gunlunSpeed;//滚轮速度
    /// <summary>
    /// Each *Speed field is a target. Its *Current partner moves toward the target in fixed steps
    /// per frame, so the spring animation speeds up and slows down gradually.
    /// </summary>
    public float zuoSpeed;//左速度
    public float zuoSpeedCurrent;//左速度
    public float youSpeed;//右速度
    public float youSpeedCurrent;//右速度
    private float middleNum;//中间值
    /// <summary>
    /// Turnaround heights for goumaLeft (…Z) and goumaRight (…Y). Each pair starts equal, at 0.365
    /// and 0.3778. Max and Min move in opposite directions by the same step, so the window widens
    /// or narrows about a fixed centre.
    /// </summary>
    private float distanceYMaxZ;
    private float distanceYMinZ;
    private float distanceYMaxY;
    private float distanceYMinY;
    public GameObject dianjif;
    public GameObject dianjifVr;

    /// <summary>
    /// Set while the power is off. On the first powered frame it re-arms both direction flags and
    /// is then cleared.
    /// </summary>
    private bool isStart;
    /// <summary>
    /// Step counter: 0 shows the step-one prompt and 1 shows step two. It becomes 1 on the first
    /// frame isOpen is true and only a scene reload resets it.
    /// </summary>
    private int buzhouNum;
    public GameObject daoxian01;
    public GameObject daoxian02;
    public Transform yanShiQi;
    /// <summary>
    /// Set when the demonstrator is clicked in IsChange mode. Cleared once the lerp brings it
    /// within 0.001 of targetPos.
    /// </summary>
    public bool isSelectLookMove;
    public float moveSpeed;
    /// <summary>
    /// The demonstrator's pose captured in Start. It is restored by snapping or by lerping in
    /// Update.
    /// </summary>
    public Vector3 targetPos;
    public Quaternion targetRot;

    public Text restart;
    public Text vrrestart;
    public Text xueShengDianYuanText;
    public Text vrxueShengDianYuanText;
    public Text tiaoSuXuanNiuText;
    public Text vrtiaoSuXuanNiuText;
    public Text pinLvJiLu;
    public Text vrpinLvJiLu;
    public Text dianJiQuDongPinLv;
    public Text vrdianJiQuDongPinLv;
    public Text aGuYouPinLv;
    public Text vraGuYouPinLv;
    public Text bGuYouPinLv;
    public Text vrbGuYouPinLv;
    /// <summary>
    /// Fills the desktop and VR copies of each label from the same Lab3D.languagesDic key. The A
    /// and B roller labels put a fixed prefix before the looked-up text.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]

    public void ChangeLanguage()
    {
        vrdianJiQuDongPinLv.text = Lab3D.languagesDic["电机驱动频率"];
        dianJiQuDongPinLv.text = Lab3D.languagesDic["电机驱动频率"];
        pinLvJiLu.text = Lab3D.languagesDic["频率记录"];
        vrpinLvJiLu.text = Lab3D.languagesDic["频率记录"];
        tiaoSuXuanNiuText.text = Lab3D.languagesDic["调速旋钮"];
        vrtiaoSuXuanNiuText.text = Lab3D.languagesDic["调速旋钮"];
        aGuYouPinLv.text = "A滚轮频率：" + Lab3D.languagesDic["（这个干啥的）"];
        vraGuYouPinLv.text = "A滚轮频率：" +   Lab3D.languagesDic["（这个干啥的）"];
        bGuYouPinLv.text = "B滚轮频率：" + Lab3D.languagesDic["（这个干啥的）"];
        vrbGuYouPinLv.text = "B滚轮频率：" + Lab3D.languagesDic["（这个干啥的）"];
        xueShengDianYuanText.text = Lab3D.languagesDic["学生电源"];
        vrxueShengDianYuanText.text = Lab3D.languagesDic["学生电源"];
        restart.text = Lab3D.languagesDic["重做"];
        vrrestart.text = Lab3D.languagesDic["重做"];
    }
    /// <summary>
    /// Sets up the scene: labels, the saved demonstrator pose, the canvas lookups, the redo
    /// buttons, the Lab3D scene identity, and the rest values for every speed, angle, flag and
    /// bound.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]

    void Start()
    {
        // Runs before the canvas lookups because it only writes to Text fields set in the
        // inspector.
        ChangeLanguage();
        targetPos = yanShiQi.position;
        targetRot = yanShiQi.rotation;
        instance = this;

        // Relies on the paths CameraMain/Canvas and CameraMain/CanvasVR and on a
        // tuDaoHang/buttomLeft/btn button under each. If any of them is absent, the following
        // lines throw a NullReferenceException.
        canvas = GameObject.Find("CameraMain/Canvas").transform;
        vrcanvas = GameObject.Find("CameraMain/CanvasVR").transform;

        againButton = canvas.Find("tuDaoHang/buttomLeft/btn").GetComponent<Button>();
        // Both the desktop and the VR redo buttons reload the scene through RestartScene.
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("tuDaoHang/buttomLeft/btn").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);

        // The camera start pose is only set when a Lab3D.labScene exists.
        if (Lab3D.labScene != null)
        {
            Lab3D.labScene.initCameraPosition1 = new Vector3(0, 1.2f, -1.35f);
            Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.7f, 0);
        }

        // The scene name matches the one RestartScene loads.
        Lab3D.currentSceneName = "phy_gao_080";
        Lab3D.currentSceneTitleName = "法隐-陨石不锈钢标定音速";
        Lab3D.currentSceneNotesName = "引言";
        Lab3D.titleNamePY = "Fa Yan -- Meteorite Stainless Steel Calibration Sonic Velocity";

        speed = 0;
        angle = 0;
        angle01 = 0;
        angle02 = 0;

        anglexuanniu = 0;
        anglexuanniuLater = 0;
        lightG.SetActive(false);
        ischange01 = true;
        ischange02 = true;

        gunlunSpeed = 0;
        zuoSpeed = 0;
        zuoSpeedCurrent = 0;
        youSpeed = 0;
        youSpeedCurrent = 0;
        middleNum = 0;

        // Both bounds of each side start at the same height. The band logic then pulls them apart
        // by 0.001 per frame toward the targets the slider sets.
        distanceYMaxZ = 0.365f;
        distanceYMinZ = 0.365f;
        distanceYMaxY = 0.3778f;
        distanceYMinY = 0.3778f;
        // Ensures the first powered frame re-arms both direction flags.
        isStart = true;
        buzhouNum = 0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }

    /// <summary>
    /// Reloads this scene by name, which rebuilds every object and runs Start again. All switch,
    /// knob and step state returns to its initial values.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void RestartScene()
    {
        SceneManager.LoadScene("phy_gao_080");
    }
    /// <summary>
    /// Runs once per frame in this order: UI mode, switch click, lamp, knob, wheel and spring
    /// motion or ramp-down, frequency text, step prompts, and demonstrator pose. The motion block
    /// reads sliderNum after the knob block has updated it in the same frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]

    void Update()
    {
        // In IsChange mode the no-click panels show and siblings 5 to 12 hide; otherwise the
        // reverse. The parent needs at least 13 children, or GetChild throws.
        if (CameraMain_S.IsChange)
        {
            tuVRNoClickButtom.gameObject.SetActive(true);
            tuVRNoClickTop.gameObject.SetActive(true);
            for (int i = 5; i < 13; i++)
            {
                tuVRNoClickTop.parent.GetChild(i).gameObject.SetActive(false);
            }
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            tuVRNoClickButtom.gameObject.SetActive(false);
            tuVRNoClickTop.gameObject.SetActive(false);
            for (int i = 5; i < 13; i++)
            {
                tuVRNoClickTop.parent.GetChild(i).gameObject.SetActive(true);
            }
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }

        // In VR the table canvas becomes world space at a fixed spot, scale 0.0035. It uses
        // VRCamera when that object exists. All of this is applied again every frame.
        if (CameraMain_S.IsVR)
        {
            canvasTB.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
            if (GameObject.Find("VRCamera") != null)
            {
                canvasTB.GetComponent<Canvas>().worldCamera = GameObject.Find("VRCamera").GetComponent<Camera>();
            }
            canvasTB.position = new Vector3(0, 0.781f, 0.584f);
            canvasTB.localScale = new Vector3(0.0035f, 0.0035f, 0.0035f);
            // Exactly one of the two raycasters is enabled: WorldCanvasRaycast in IsChange mode,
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

        //点击开关按钮
        if (anniuKaiguan.layer == 8 && Lab3D.mouseState == 1)
        {
            // Layer 8 together with mouseState 1 counts as a click on the switch. It flips both
            // sliders between 0 and 1 and tilts the button to z -10 for on or +10 for off.
            if (kaiguan.value == 0)
            {
                anniuKaiguan.transform.eulerAngles = new Vector3(0, -450f, -10f);
                kaiguan.value = 1;
                vrKaiguan.value = 1;
            }
            else
            {
                anniuKaiguan.transform.eulerAngles = new Vector3(0, -450f, 10f);
                kaiguan.value = 0;
                vrKaiguan.value = 0;
            }
            // Putting the layer back to 0 makes one click toggle once, not on every frame the
            // button is held.
            anniuKaiguan.layer = 0;
            ShowLine.UseObj = null;
        }

        // If either slider is 0, the lamp goes dark and the button shows off. For example, kaiguan
        // 1 with vrKaiguan 0 shows off, and the isOpen check below also gives false.
        if (kaiguan.value == 0 || vrKaiguan.value == 0)
        {
            anniuKaiguan.transform.eulerAngles = new Vector3(0, -450f, 10f);
            lightMat.EnableKeyword("_EMISSION");
            lightMat.SetColor("_ObjectColor", new Color(0f, 0f, 0f));
            lightG.SetActive(false);
        }
        else if (kaiguan.value == 1 || vrKaiguan.value == 1)
        {
            anniuKaiguan.transform.eulerAngles = new Vector3(0, -450f, -10f);
            lightMat.EnableKeyword("_EMISSION");
            lightMat.SetColor("_ObjectColor", new Color(0f, 1f, 0f));
            lightG.SetActive(true);
        }

        if (kaiguan.value == 1 && vrKaiguan.value == 1)
        {
            isOpen = true;
        }
        else
        {
            isOpen = false;
        }

        //拖动旋钮
        if (xuanniu_tuola.layer == 8 && Lab3D.mouseState == 1)
        {
            // Dragging adds 360 degrees per unit of handle x past 0.2127712 to the starting angle.
            // For example, a start of 90 with the handle 0.1 past that x gives 126 degrees, slider
            // 0.35 and speed 21600. The angle stops updating once it reaches 360, and moving left
            // only works while the starting angle is above 0.
            if (xuanniu_tuola.transform.position.x >= 0.2127712f)
            {
                if (anglexuanniu < 360)
                {
                    anglexuanniu = 360 * (xuanniu_tuola.transform.position.x - 0.2127712f) + anglexuanniuLater;
                }
            }
            else if (anglexuanniu >= 0 && anglexuanniuLater > 0)
            {
                anglexuanniu = 360 * (xuanniu_tuola.transform.position.x - 0.2127712f) + anglexuanniuLater;
            }
            // The knob turns about the second Euler axis, with x fixed at -90.
            xuanniu.transform.eulerAngles = new Vector3(-90, anglexuanniu);
            float sliderValue = anglexuanniu / 360;
            sliderNum.value = sliderValue;
            vrSliderNum.value = sliderValue;
            speed = ((anglexuanniu / 360) * 16000) + 16000;
        }
        else
        {
            // When not dragging, the handle snaps back onto the knob and the knob follows
            // sliderNum, so moving the UI slider also turns the knob. The resulting angle becomes
            // the base for the next drag.
            xuanniu_tuola.transform.position = xuanniu.transform.position;
            xuanniu_tuola.layer = 0;
            float angleValue = 360 * sliderNum.value;
            xuanniu.transform.eulerAngles = new Vector3(-90, angleValue);
            anglexuanniuLater = angleValue;
            speed = ((anglexuanniuLater / 360) * 16000) + 16000;
        }

        if (isOpen)
        {
            // The angles grow by rate times deltaTime. At speed 16000 and 60 fps, angle gains
            // about 267 degrees per frame. They keep growing without wrap, which Euler assignment
            // tolerates.
            angle += speed * Time.deltaTime;
            angle01 += (speed / 2) * Time.deltaTime;
            angle02 += (speed / 4) * Time.deltaTime;
            dianjilun01.transform.localEulerAngles = new Vector3(angle, 0, 0);
            dianjilun02.transform.localEulerAngles = new Vector3(angle, 0, 0);
            smalllun.transform.localEulerAngles = new Vector3(angle01, 0, 0);
            biglun01.transform.localEulerAngles = new Vector3(angle02, 0, 0);
            biglun02.transform.localEulerAngles = new Vector3(angle01, 0, 0);

            if (isStart)
            {
                ischange01 = true;
                ischange02 = true;
                isStart = false;
            }
            // The upper springs are pinned to their marker transforms before the Animators are
            // adjusted.
            tanhuangZuoShang.transform.position = zuoPostion.position;
            tanhuangYouShang.transform.position = youPosition.position;
            // For example, slider 0.5 gives 2.0, which is shown as 2.0Hz.
            gunlunSpeed = sliderNum.value * 2f + 1f;
            yanshiqi.GetComponent<Animator>().SetFloat("speed", gunlunSpeed);

            //左侧
            if ((sliderNum.value >= 0f && sliderNum.value <= 0.4f) || sliderNum.value > 0.8f)
            {
                // Slider values outside 0.4 to 0.8 use a fixed target of 0.3 and fixed heights of
                // 0.34 and 0.39. From 0 the speed climbs 0.005 per frame and takes about 60
                // frames. A higher value left over from a middle band snaps straight to 0.3. At
                // exactly 0.4 this branch wins.
                zuoSpeed = 0.3f;
                if (zuoSpeedCurrent < zuoSpeed)
                {
                    zuoSpeedCurrent += 0.005f;
                }
                else
                {
                    zuoSpeedCurrent = zuoSpeed;
                }

                // Hysteresis: above 0.34 and armed, the Animators run forward. Past 0.39 they are
                // reversed and disarmed. They are re-armed forward once goumaLeft is back at or
                // below 0.34, so the hook swings between the two heights.
                if (goumaLeft.transform.position.y > 0.34f && ischange01)
                {
                    tanhuangZuoShang.transform.parent.GetComponent<Animator>().SetFloat("speed", zuoSpeedCurrent);
                    tanhuangZuoXia.transform.parent.GetComponent<Animator>().SetFloat("speed", zuoSpeedCurrent);
                    if (goumaLeft.transform.position.y > 0.39f)
                    {
                        ischange01 = false;
                        tanhuangZuoShang.transform.parent.GetComponent<Animator>().SetFloat("speed", -zuoSpeedCurrent);
                        tanhuangZuoXia.transform.parent.GetComponent<Animator>().SetFloat("speed", -zuoSpeedCurrent);
                    }
                }
                if (goumaLeft.transform.position.y <= 0.34f && !ischange01)
                {
                    ischange01 = true;
                    tanhuangZuoShang.transform.parent.GetComponent<Animator>().SetFloat("speed", zuoSpeedCurrent);
                    tanhuangZuoXia.transform.parent.GetComponent<Animator>().SetFloat("speed", zuoSpeedCurrent);
                }
            }
            else if (sliderNum.value >= 0.4f && sliderNum.value <= 0.6f)
            {
                // Speed rises across the band: slider 0.4 gives 0.3, 0.5 gives 1.15 and 0.6 gives
                // 2.0. The current value moves 0.005 per frame, so it settles within one step of
                // the target rather than on it exactly.
                zuoSpeed = sliderNum.value * 8.5f - 3.1f;
                if (zuoSpeedCurrent < zuoSpeed)
                {
                    zuoSpeedCurrent += 0.005f;
                }
                else if (zuoSpeedCurrent > zuoSpeed)
                {
                    zuoSpeedCurrent -= 0.005f;
                }
                else
                {
                    zuoSpeedCurrent = zuoSpeed;
                }

                // The bounds creep 0.001 per frame toward 0.5*slider+0.19. At slider 0.5 the
                // target is 0.44, so from 0.365 it takes 75 frames, while Min falls to 0.29. The
                // else branch runs only on exact float equality.
                if (distanceYMaxZ < 0.5f * sliderNum.value + 0.19f)
                {
                    distanceYMaxZ += 0.001f;
                    distanceYMinZ -= 0.001f;
                }
                else if (distanceYMaxZ > 0.5f * sliderNum.value + 0.19f)
                {
                    distanceYMaxZ -= 0.001f;
                    distanceYMinZ += 0.001f;
                }
                else
                {
                    distanceYMaxZ = 0.1f * sliderNum.value + 0.19f;
                    distanceYMinZ = -0.65f * sliderNum.value + 0.6f;
                }

                // Same hysteresis as the fixed band, but it uses the moving bounds, so the swing
                // grows as the window widens.
                if (goumaLeft.transform.position.y > distanceYMinZ && ischange01)
                {
                    tanhuangZuoShang.transform.parent.GetComponent<Animator>().SetFloat("speed", zuoSpeedCurrent);
                    tanhuangZuoXia.transform.parent.GetComponent<Animator>().SetFloat("speed", zuoSpeedCurrent);
                    if (goumaLeft.transform.position.y > distanceYMaxZ)
                    {
                        ischange01 = false;
                        tanhuangZuoShang.transform.parent.GetComponent<Animator>().SetFloat("speed", -zuoSpeedCurrent);
                        tanhuangZuoXia.transform.parent.GetComponent<Animator>().SetFloat("speed", -zuoSpeedCurrent);
                    }
                }
                if (goumaLeft.transform.position.y <= distanceYMinZ && !ischange01)
                {
                    ischange01 = true;
                    tanhuangZuoShang.transform.parent.GetComponent<Animator>().SetFloat("speed", zuoSpeedCurrent);
                    tanhuangZuoXia.transform.parent.GetComponent<Animator>().SetFloat("speed", zuoSpeedCurrent);
                }
            }
            else if (sliderNum.value > 0.6f && sliderNum.value <= 0.8f)
            {
                // Mirror of the rising band: slider 0.6 gives 2.0, 0.7 gives 1.15 and 0.8 gives
                // 0.3. The left speed therefore peaks at slider 0.6.
                zuoSpeed = -8.5f * sliderNum.value + 7.1f;
                if (zuoSpeedCurrent < zuoSpeed)
                {
                    zuoSpeedCurrent += 0.005f;
                }
                else if (zuoSpeedCurrent > zuoSpeed)
                {
                    zuoSpeedCurrent -= 0.005f;
                }
                else
                {
                    zuoSpeedCurrent = zuoSpeed;
                }

                // The target -0.5*slider+0.79 gives 0.49 at 0.6, which is the same value the
                // rising band reaches there, and 0.39 at 0.8.
                if (distanceYMaxZ < -0.5f * sliderNum.value + 0.79f)
                {
                    distanceYMaxZ += 0.001f;
                    distanceYMinZ -= 0.001f;
                }
                else if (distanceYMaxZ > -0.5f * sliderNum.value + 0.79f)
                {
                    distanceYMaxZ -= 0.001f;
                    distanceYMinZ += 0.001f;
                }
                else
                {
                    distanceYMaxZ = -0.5f * sliderNum.value + 0.79f;
                    distanceYMinZ = 0.65f * sliderNum.value - 0.18f;
                }

                if (goumaLeft.transform.position.y > distanceYMinZ && ischange01)
                {
                    tanhuangZuoShang.transform.parent.GetComponent<Animator>().SetFloat("speed", zuoSpeedCurrent);
                    tanhuangZuoXia.transform.parent.GetComponent<Animator>().SetFloat("speed", zuoSpeedCurrent);
                    if (goumaLeft.transform.position.y > distanceYMaxZ)
                    {
                        ischange01 = false;
                        tanhuangZuoShang.transform.parent.GetComponent<Animator>().SetFloat("speed", -zuoSpeedCurrent);
                        tanhuangZuoXia.transform.parent.GetComponent<Animator>().SetFloat("speed", -zuoSpeedCurrent);
                    }
                }
                if (goumaLeft.transform.position.y <= distanceYMinZ && !ischange01)
                {
                    ischange01 = true;
                    tanhuangZuoShang.transform.parent.GetComponent<Animator>().SetFloat("speed", zuoSpeedCurrent);
                    tanhuangZuoXia.transform.parent.GetComponent<Animator>().SetFloat("speed", zuoSpeedCurrent);
                }
            }

            //右侧
            if ((sliderNum.value >= 0f && sliderNum.value <= 0.1f) || sliderNum.value > 0.5f)
            {
                // The right side uses other bands: outside 0.1 to 0.5 it has a fixed target of
                // 0.3. Its hook runs the other way, driven forward while below 0.41 and flipped
                // below 0.35.
                youSpeed = 0.3f;
                if (youSpeedCurrent < youSpeed)
                {
                    youSpeedCurrent += 0.005f;
                }
                else
                {
                    youSpeedCurrent = youSpeed;
                }

                // Inverted hysteresis: armed and below 0.41 runs forward, below 0.35 reverses and
                // disarms, and back at or above 0.41 re-arms.
                if (goumaRight.transform.position.y < 0.41f && ischange02)
                {
                    tanhuangYouShang.transform.parent.GetComponent<Animator>().SetFloat("speed", youSpeedCurrent);
                    tanhuangYouXia.transform.parent.GetComponent<Animator>().SetFloat("speed", youSpeedCurrent);
                    if (goumaRight.transform.position.y < 0.35f)
                    {
                        ischange02 = false;
                        tanhuangYouShang.transform.parent.GetComponent<Animator>().SetFloat("speed", -youSpeedCurrent);
                        tanhuangYouXia.transform.parent.GetComponent<Animator>().SetFloat("speed", -youSpeedCurrent);
                    }
                }
                if (goumaRight.transform.position.y >= 0.41f && !ischange02)
                {
                    ischange02 = true;
                    tanhuangYouShang.transform.parent.GetComponent<Animator>().SetFloat("speed", youSpeedCurrent);
                    tanhuangYouXia.transform.parent.GetComponent<Animator>().SetFloat("speed", youSpeedCurrent);
                }
            }
            else if (sliderNum.value > 0.1f && sliderNum.value <= 0.3f)
            {
                // Rising band: slider 0.1 gives 0.3, 0.2 gives 0.95 and 0.3 gives 1.6.
                youSpeed = 6.5f * sliderNum.value - 0.35f;
                if (youSpeedCurrent < youSpeed)
                {
                    youSpeedCurrent += 0.005f;
                }
                else if (youSpeedCurrent > youSpeed)
                {
                    youSpeedCurrent -= 0.005f;
                }
                else
                {
                    youSpeedCurrent = youSpeed;
                }

                // The window target 0.5*slider+0.36 reaches 0.51 at slider 0.3. For this side Max
                // is the re-arm height and Min is the flip height.
                if (distanceYMaxY < 0.5f * sliderNum.value + 0.36f)
                {
                    distanceYMaxY += 0.001f;
                    distanceYMinY -= 0.001f;
                }
                else if (distanceYMaxY > 0.5f * sliderNum.value + 0.36f)
                {
                    distanceYMaxY -= 0.001f;
                    distanceYMinY += 0.001f;
                }
                else
                {
                    distanceYMaxY = 0.5f * sliderNum.value + 0.36f;
                    distanceYMinY = -0.8f * sliderNum.value + 0.43f;
                }

                if (goumaRight.transform.position.y < distanceYMaxY && ischange02)
                {
                    tanhuangYouShang.transform.parent.GetComponent<Animator>().SetFloat("speed", youSpeedCurrent);
                    tanhuangYouXia.transform.parent.GetComponent<Animator>().SetFloat("speed", youSpeedCurrent);
                    if (goumaRight.transform.position.y < distanceYMinY)
                    {
                        ischange02 = false;
                        tanhuangYouShang.transform.parent.GetComponent<Animator>().SetFloat("speed", -youSpeedCurrent);
                        tanhuangYouXia.transform.parent.GetComponent<Animator>().SetFloat("speed", -youSpeedCurrent);
                    }
                }
                if (goumaRight.transform.position.y >= distanceYMaxY && !ischange02)
                {
                    ischange02 = true;
                    tanhuangYouShang.transform.parent.GetComponent<Animator>().SetFloat("speed", youSpeedCurrent);
                    tanhuangYouXia.transform.parent.GetComponent<Animator>().SetFloat("speed", youSpeedCurrent);
                }
            }
            else if (sliderNum.value > 0.3f && sliderNum.value <= 0.5f)
            {
                // Falling band: slider 0.3 gives 1.6 and 0.5 gives 0.3, so the right speed peaks
                // at slider 0.3 while the left peaks at 0.6.
                youSpeed = -6.5f * sliderNum.value + 3.55f;
                if (youSpeedCurrent < youSpeed)
                {
                    youSpeedCurrent += 0.005f;
                }
                else if (youSpeedCurrent > youSpeed)
                {
                    youSpeedCurrent -= 0.005f;
                }
                else
                {
                    youSpeedCurrent = youSpeed;
                }

                // The target -0.5*slider+0.66 gives 0.51 at slider 0.3 and 0.41 at 0.5.
                if (distanceYMaxY < -0.5f * sliderNum.value + 0.66f)
                {
                    distanceYMaxY += 0.001f;
                    distanceYMinY -= 0.001f;
                }
                else if (distanceYMaxY > -0.5f * sliderNum.value + 0.66f)
                {
                    distanceYMaxY -= 0.001f;
                    distanceYMinY += 0.001f;
                }
                else
                {
                    distanceYMaxY = -0.5f * sliderNum.value + 0.66f;
                    distanceYMinY = 0.8f * sliderNum.value - 0.05f;
                }

                if (goumaRight.transform.position.y < distanceYMaxY && ischange02)
                {
                    tanhuangYouShang.transform.parent.GetComponent<Animator>().SetFloat("speed", youSpeedCurrent);
                    tanhuangYouXia.transform.parent.GetComponent<Animator>().SetFloat("speed", youSpeedCurrent);
                    if (goumaRight.transform.position.y < distanceYMinY)
                    {
                        ischange02 = false;
                        tanhuangYouShang.transform.parent.GetComponent<Animator>().SetFloat("speed", -youSpeedCurrent);
                        tanhuangYouXia.transform.parent.GetComponent<Animator>().SetFloat("speed", -youSpeedCurrent);
                    }
                }
                if (goumaRight.transform.position.y >= distanceYMaxY && !ischange02)
                {
                    ischange02 = true;
                    tanhuangYouShang.transform.parent.GetComponent<Animator>().SetFloat("speed", youSpeedCurrent);
                    tanhuangYouXia.transform.parent.GetComponent<Animator>().SetFloat("speed", youSpeedCurrent);
                }
            }
        }
        else
        {
            // Power is off: the flags are re-armed for the next power-on, and everything winds
            // down until both targets reach zero.
            isStart = true;
            bool rightReachedTop = false;
            // Ramp-down runs only while either target is non-zero; each side zeroes its own target
            // once its current speed has reached 0.
            if (zuoSpeed != 0 || youSpeed != 0)
            {
                // The frequency falls 0.05 per frame, so from 3.0 it takes about 60 frames. Once
                // it is no longer positive, the demonstrator Animator restarts "tanhuang" at time
                // 0 and is switched off and on.
                if (gunlunSpeed > 0)
                {
                    gunlunSpeed -= 0.05f;
                }
                else
                {
                    gunlunSpeed = 0;
                    yanshiqi.GetComponent<Animator>().Play("tanhuang", 0, 0);
                    yanshiqi.GetComponent<Animator>().enabled = false;
                    yanshiqi.GetComponent<Animator>().enabled = true;
                }
                yanshiqi.GetComponent<Animator>().SetFloat("speed", gunlunSpeed);

                // The left speed decays at 0.003 per frame, slower than its 0.005 rise. Its bounds
                // drift 0.0003 per frame into the narrow window from 0.344 to 0.348.
                if (zuoSpeedCurrent > 0)
                {
                    zuoSpeedCurrent -= 0.003f;
                    if (distanceYMaxZ > 0.348f)
                    {
                        distanceYMaxZ -= 0.0003f;
                    }
                    else
                    {
                        distanceYMaxZ = 0.348f;
                    }
                    if (distanceYMinZ < 0.344f)
                    {
                        distanceYMinZ += 0.0003f;
                    }
                    else
                    {
                        distanceYMinZ = 0.344f;
                    }
                }
                else
                {
                    // When the left speed reaches 0, both left Animators restart "tanhuang" on
                    // layer 0 at time 0 and are toggled off and on. The side is then re-armed.
                    zuoSpeedCurrent = 0;
                    zuoSpeed = 0;
                    tanhuangZuoShang.transform.parent.GetComponent<Animator>().Play("tanhuang", 0, 0);
                    tanhuangZuoXia.transform.parent.GetComponent<Animator>().Play("tanhuang", 0, 0);
                    tanhuangZuoShang.transform.parent.GetComponent<Animator>().enabled = false;
                    tanhuangZuoXia.transform.parent.GetComponent<Animator>().enabled = false;
                    tanhuangZuoShang.transform.parent.GetComponent<Animator>().enabled = true;
                    tanhuangZuoXia.transform.parent.GetComponent<Animator>().enabled = true;
                    ischange01 = true;
                }

                // The left side keeps oscillating through the ramp-down inside its shrinking
                // window.
                if (goumaLeft.transform.position.y > distanceYMinZ && ischange01)
                {
                    tanhuangZuoShang.transform.parent.GetComponent<Animator>().SetFloat("speed", zuoSpeedCurrent);
                    tanhuangZuoXia.transform.parent.GetComponent<Animator>().SetFloat("speed", zuoSpeedCurrent);
                    if (goumaLeft.transform.position.y > distanceYMaxZ)
                    {
                        ischange01 = false;
                        tanhuangZuoShang.transform.parent.GetComponent<Animator>().SetFloat("speed", -zuoSpeedCurrent);
                        tanhuangZuoXia.transform.parent.GetComponent<Animator>().SetFloat("speed", -zuoSpeedCurrent);
                    }
                }
                if (goumaLeft.transform.position.y <= distanceYMinZ && !ischange01)
                {
                    ischange01 = true;
                    tanhuangZuoShang.transform.parent.GetComponent<Animator>().SetFloat("speed", zuoSpeedCurrent);
                    tanhuangZuoXia.transform.parent.GetComponent<Animator>().SetFloat("speed", zuoSpeedCurrent);
                }

                // The right speed decays at 0.0025 per frame, with its bounds moving toward 0.379
                // and 0.381.
                if (youSpeedCurrent > 0)
                {
                    youSpeedCurrent -= 0.0025f;
                    if (distanceYMaxY > 0.381f)
                    {
                        distanceYMaxY -= 0.0003f;
                    }
                    else
                    {
                        distanceYMaxY = 0.381f;
                    }
                    if (distanceYMinY < 0.379f)
                    {
                        distanceYMinY += 0.0003f;
                    }
                    else
                    {
                        distanceYMinY = 0.379f;
                    }
                }
                else
                {
                    youSpeedCurrent = 0;
                    youSpeed = 0;
                    tanhuangYouShang.transform.parent.GetComponent<Animator>().Play("tanhuang", 0, 0);
                    tanhuangYouXia.transform.parent.GetComponent<Animator>().Play("tanhuang", 0, 0);
                    tanhuangYouShang.transform.parent.GetComponent<Animator>().enabled = false;
                    tanhuangYouXia.transform.parent.GetComponent<Animator>().enabled = false;
                    tanhuangYouShang.transform.parent.GetComponent<Animator>().enabled = true;
                    tanhuangYouXia.transform.parent.GetComponent<Animator>().enabled = true;
                }

                if (goumaRight.transform.position.y < distanceYMaxY && ischange02)
                {
                    tanhuangYouShang.transform.parent.GetComponent<Animator>().SetFloat("speed", youSpeedCurrent);
                    tanhuangYouXia.transform.parent.GetComponent<Animator>().SetFloat("speed", youSpeedCurrent);
                    if (goumaRight.transform.position.y < distanceYMinY)
                    {
                        ischange02 = false;
                        tanhuangYouShang.transform.parent.GetComponent<Animator>().SetFloat("speed", -youSpeedCurrent);
                        tanhuangYouXia.transform.parent.GetComponent<Animator>().SetFloat("speed", -youSpeedCurrent);
                    }
                }
                if (goumaRight.transform.position.y >= distanceYMaxY && !ischange02)
                {
                    ischange02 = true;
                    tanhuangYouShang.transform.parent.GetComponent<Animator>().SetFloat("speed", youSpeedCurrent);
                    tanhuangYouXia.transform.parent.GetComponent<Animator>().SetFloat("speed", youSpeedCurrent);
                    // Marks the frame on which the right hook re-armed at its top. That frame
                    // skips the final reset and the repinning below.
                    rightReachedTop = true;
                }
            }

            if (!rightReachedTop)
            {
                // Once both targets are zero, every Animator speed is set to 0 and the bounds
                // return to their Start values, so the next power-on starts from rest.
                if (zuoSpeed == 0 && youSpeed == 0)
                {
                    yanshiqi.GetComponent<Animator>().SetFloat("speed", 0);
                    tanhuangYouShang.transform.parent.GetComponent<Animator>().SetFloat("speed", 0);
                    tanhuangYouXia.transform.parent.GetComponent<Animator>().SetFloat("speed", 0);
                    tanhuangZuoShang.transform.parent.GetComponent<Animator>().SetFloat("speed", 0);
                    tanhuangZuoXia.transform.parent.GetComponent<Animator>().SetFloat("speed", 0);
                    zuoSpeed = 0;
                    zuoSpeedCurrent = 0;
                    youSpeed = 0;
                    youSpeedCurrent = 0;
                    distanceYMaxZ = 0.365f;
                    distanceYMinZ = 0.365f;
                    distanceYMaxY = 0.3778f;
                    distanceYMinY = 0.3778f;
                }
                tanhuangZuoShang.transform.position = zuoPostion.position;
                tanhuangYouShang.transform.position = youPosition.position;
            }
        }

        // One decimal place, so a frequency of 2 shows as 2.0Hz. Both objects need a Text
        // component.
        dianjif.GetComponent<Text>().text = gunlunSpeed.ToString("0.0") + "Hz";
        dianjifVr.GetComponent<Text>().text = gunlunSpeed.ToString("0.0") + "Hz";

        // Step one is shown each frame until the power is on. On that frame buzhouNum becomes 1,
        // and the next if shows step two in the same frame.
        if (buzhouNum == 0)
        {
            BuZhouYi();
            if (isOpen)
            {
                buzhouNum = 1;
            }
        }
        if (buzhouNum == 1)
        {
            BuZhouEr();
        }

        // In IsChange mode, power on tags the demonstrator "Untagged", restores its pose and
        // disables its collider so it cannot be grabbed. Power off re-tags it "mianFrom" and
        // re-enables the collider. Each tag change is followed by
        // Lab3D.UpdatePlayerAndPlayerControl.
        if (CameraMain_S.IsChange)
        {
            if (isOpen)
            {
                if (yanShiQi.tag == "mianFrom")
                {
                    yanShiQi.tag = "Untagged";
                    Lab3D.UpdatePlayerAndPlayerControl();
                    yanShiQi.position = targetPos;
                    yanShiQi.rotation = targetRot;
                    OnShowLine();
                    yanShiQi.GetComponent<BoxCollider>().enabled = false;
                }
            }
            else if (yanShiQi.tag == "Untagged")
            {
                yanShiQi.tag = "mianFrom";
                Lab3D.UpdatePlayerAndPlayerControl();
                yanShiQi.GetComponent<BoxCollider>().enabled = true;
            }

            // The return lerp runs only while the mouse state is not 1. Each frame it covers
            // moveSpeed*deltaTime of the remaining gap, about 8% at moveSpeed 5 and 60 fps. Within
            // 0.001 it snaps to the target and shows the wires.
            if (isSelectLookMove && Lab3D.mouseState != 1)
            {
                yanShiQi.gameObject.layer = 0;
                yanShiQi.position = Vector3.Lerp(yanShiQi.position, targetPos, moveSpeed * Time.deltaTime);
                yanShiQi.rotation = Quaternion.Lerp(yanShiQi.rotation, targetRot, moveSpeed * Time.deltaTime);
                var distance = yanShiQi.position - targetPos;
                if (distance.magnitude < 0.001f)
                {
                    yanShiQi.position = targetPos;
                    yanShiQi.rotation = targetRot;
                    isSelectLookMove = false;
                    OnShowLine();
                }
            }

            // Clicking the demonstrator starts the return lerp and hides the wires while it moves.
            if (yanShiQi.gameObject.layer == 8 && Lab3D.mouseState == 1)
            {
                isSelectLookMove = true;
                OnHideLine();
            }
        }
        else if (yanShiQi.tag == "mianFrom")
        {
            // Outside IsChange mode, a demonstrator still tagged "mianFrom" is untagged and
            // snapped back at once.
            yanShiQi.tag = "Untagged";
            Lab3D.UpdatePlayerAndPlayerControl();
            yanShiQi.position = targetPos;
            yanShiQi.rotation = targetRot;
            OnShowLine();
        }
    }

    /// <summary>
    /// Hides both wires. Only daoxian01's state is checked, so the two are assumed to be active
    /// together.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnHideLine()
    {
        if (daoxian01.activeSelf)
        {
            daoxian01.SetActive(false);
            daoxian02.SetActive(false);
        }
    }

    /// <summary>
    /// Activates both wires and schedules a mesh refresh. The guard stops a second refresh
    /// coroutine from starting while the wires are already shown.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnShowLine()
    {
        if (!daoxian01.activeSelf)
        {
            daoxian01.SetActive(true);
            daoxian02.SetActive(true);
            StartCoroutine(DelayShowLine());
        }
        
    }

    /// <summary>
    /// After 0.05 seconds, rebuilds the meshes of both wires. Each wire needs a
    /// SplinePathMeshBuilder component.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    IEnumerator DelayShowLine()
    {
        yield return new WaitForSeconds(0.05f);
        daoxian01.GetComponent<SplinePathMeshBuilder>().Refresh();
        daoxian02.GetComponent<SplinePathMeshBuilder>().Refresh();

    }
    /// <summary>
    /// Shows the localized title and text for step one through TiShiCtrl.instance. Update calls it
    /// every frame while the step counter is 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["第一步"], Lab3D.languagesDic["按下电机驱动按钮打开电机"]);
    }
    /// <summary>
    /// Shows step two the same way, every frame once the step counter is 1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["第二步"], Lab3D.languagesDic["移动圆柱记录频率"]);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnApplicationQuit()
    {
    }

    /// <summary>
    /// 同步普通与VR的UI数值
    /// </summary>
    /// <param name="slider"></param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnChangeValue(Slider slider)
    {
        // Copies the value from whichever slider was passed to its partner. A slider that matches
        // none of the four fields changes nothing.
        if (slider == sliderNum)
        {
            vrSliderNum.value = sliderNum.value;
        }
        else if (slider == kaiguan)
        {
            vrKaiguan.value = kaiguan.value;
        }

        if (slider == vrSliderNum)
        {
            sliderNum.value = vrSliderNum.value;
        }
        else if (slider == vrKaiguan)
        {
            kaiguan.value = vrKaiguan.value;
        }
       
    }

    /// <summary>
    /// Sets the local z to 0 for panelBody's direct children and for the children of its first two
    /// children. panelBody needs at least two children.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]

    public void SetZZero()
    {
        for (int i = 0; i < panelBody.childCount; i++)
        {
            panelBody.GetChild(i).transform.localPosition = new Vector3(panelBody.GetChild(i).transform.localPosition.x, panelBody.GetChild(i).transform.localPosition.y, 0);
        }

        for (int i = 0; i < panelBody.GetChild(1).childCount; i++)
        {
            panelBody.GetChild(1).GetChild(i).transform.localPosition = new Vector3(panelBody.GetChild(1).GetChild(i).transform.localPosition.x, panelBody.GetChild(1).GetChild(i).transform.localPosition.y, 0);
        }

        for (int i = 0; i < panelBody.GetChild(0).childCount; i++)
        {
            panelBody.GetChild(0).GetChild(i).transform.localPosition = new Vector3(panelBody.GetChild(0).GetChild(i).transform.localPosition.x, panelBody.GetChild(0).GetChild(i).transform.localPosition.y, 0);
        }

        // Calls itself again while the last child of child 0 still reads a non-zero local z.
        if (panelBody.GetChild(0).GetChild(panelBody.GetChild(0).childCount - 1).transform.localPosition.z != 0)
        {
            SetZZero();
        }
    }
}
