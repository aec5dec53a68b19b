/*
 * Drives one physics lab scene: a car on a board whose friction the user sets with a slider, with
 * weights that can ride on the car and a panel that records speed curves. Start sets up the scene
 * globals, the physics step, button and slider listeners, and the rest pose of yanShiQi, then
 * shows the first step prompt. Each frame, Update keeps the desktop and VR views in step, swaps
 * control tags between the car parts and yanShiQi, and slides the record panel open or shut.
 * Button handlers keep their on/off state in their label text and push the result to the shared
 * car instance.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class phy_gao_010 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, not Awake, so other scripts only find it after this Start has run.
    /// </summary>
    public static phy_gao_010 instance;
    //界面按钮
    private Button againButton;
    private Button vragainButton;

    //获取画布
    private Transform canvas;
    private Transform vrcanvas;


    //世界空间画布
    public Transform canvasTB;
    //界面滑动条
    public Slider frictionSlider;
    public Slider vrfrictionSlider;

    public PhysicMaterial phyMaterrial;
    public Material board;
    /// <summary>
    /// Friction value shown on both slider labels, rebuilt from the slider position in
    /// FrictionChange; it starts at 0.25.
    /// </summary>
    public float frictionNum;

    /// <summary>
    /// Progress of the record panel slide, from 0 to 1. It starts at 2 so Update does not animate
    /// the panel before the first DataOnClick.
    /// </summary>
    public float time;

    //获取相机用于面板显示
    public Transform mainCamera;
    public Transform vrCamera;

    //摆盘
    public Transform tanhuang;
    //数据
    public Transform data;

    public Transform buZhouYi;
    public Transform buZhouEr;

    public Transform recordButton;

    public Transform fangda;

    public Transform frition3DText;

    //提示：数据记录数量上限
    public Transform curveMaxNumTiShi;

    //禁止点击
    public Transform tuVRNoClickTop;
    public Transform tuVRNoClickButtom;

    /// <summary>
    /// UGUI中文本
    /// </summary>
    public Transform FrictionSliderText;
    public Transform vrFrictionSliderText;


    public Text startRecordText;
    public Text averageVelocityText;
    public Text vraverageVelocityText;

    public Text showFText;
    public Text vrshowFText;

    public Transform gouma1;
    public Transform gouma2;
    public Transform gouma3;
    public Transform gouma4;

    /// <summary>
    /// Chooses which resting spot the record panel slides to and whether the record button is
    /// shown.
    /// </summary>
    public bool isdataOpen = false;

    public bool isShowF = false;

    public Transform yanShiQi;

    /// <summary>
    /// Set while yanShiQi is held in VR mode; once it is released, Update eases it back to its rest
    /// pose and clears this flag.
    /// </summary>
    public bool isSelectLookMove = false;
    public float moveSpeed = 2f;

    /// <summary>
    /// Rest pose of yanShiQi, captured once in Start. Update snaps or eases the object back to this
    /// pose.
    /// </summary>
    public Quaternion targetRot;
    public Vector3 targetPos, startLocalPosition;

    public RectTransform tuXiang;

    public Text restartText;
    public Text vrrestartText;

    public Text tuTitleText;
    public Text tuClearButtonText;



    #region 场景背景公用空间
    private void Awake()
    {
    }

    public void ChangeLanguage()
    {
        restartText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35642)];
        vrrestartText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35642)];

        averageVelocityText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(42866)];
        vraverageVelocityText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(42866)];

        showFText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(42882)];
        vrshowFText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(42882)];

        FrictionSliderText.GetComponent<Text>().text = string.Format(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(42902)] + "{0:0.00#}", frictionNum);
        vrFrictionSliderText.GetComponent<Text>().text = string.Format(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(42902)] + "{0:0.00#}", frictionNum);

        tuTitleText.text = "实验记录  " + Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35658)];
        tuClearButtonText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35686)];
        startRecordText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(42956)];

        Lab3D.ChangePanelControlButton(vrrestartText);
        Lab3D.ChangePanelControlButton(vraverageVelocityText);
        Lab3D.ChangePanelControlButton(vrshowFText);

    }

    // Use this for initialization
    void Start()
    {
        Lab3D.currentSceneName = "phy_gao_010";
        Lab3D.currentSceneTitleName = "惯性定律";
        Lab3D.currentSceneNotesName = "G0005";
        Lab3D.titleNamePY = "物理实验室：惯性定律";

        // Must be set before ChangeLanguage, because that call formats this value into both slider
        // labels.
        frictionNum = 0.25f;

        //所有文字进行多语言切换
        ChangeLanguage();

         Lab3D.labScene.initCameraPosition1 = new Vector3(0f, 0.4f, -0.9f);
         Lab3D.labScene.initLookAtPosition1 = new Vector3(0f, 0.3f, 0);
         board.color = new Color(1, 1, 1);

        //设置物理引擎运行频率：25Hz
        Time.fixedDeltaTime = 0.04f;

        // Set this late in Start, so code that runs earlier in this method cannot reach the
        // instance.
        instance = this;

        isdataOpen = true;
        isShowF = false;

        time = 2;

        //按钮监听
        canvas = GameObject.Find("Canvas").transform;
        againButton = canvas.Find("restartButton").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);

        vrcanvas = GameObject.Find("vrcanvas").transform;
        vragainButton = vrcanvas.Find("restartButton").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);

        //frictionSlider的值改变监听
        frictionSlider.onValueChanged.AddListener(FrictionChange);
        vrfrictionSlider.onValueChanged.AddListener(FrictionChange);
    

        // Records where yanShiQi first sits so that VR handling can put it back after it is
        // dragged or when control of it is handed over.
        targetRot = yanShiQi.rotation;
        targetPos = yanShiQi.position;

        BuZhouYi();
    }



    /// <summary>
    /// 视角切换
    /// </summary>
    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }

    #endregion

    /// <summary>
    /// 重启场景
    /// </summary>
    void RestartScene()
    {
        SceneManager.LoadScene("phy_gao_010");
    }
   

    #region UpdateCode
    void Update()
    {
        // When mouseState is 0, the car and tanhuang go back to the default layer 0.
        if (Lab3D.mouseState == 0)
        {
            phy_gao_010_Car.instance.gameObject.layer = 0;
            tanhuang.gameObject.layer = 0;
        }

        // In VR mode both no-click overlays are shown, and children 5 to 12 of their parent are
        // hidden, which is eight children.
        if (CameraMain_S.IsChange)
        {
            tuVRNoClickButtom.gameObject.SetActive(true);
            tuVRNoClickTop.gameObject.SetActive(true);

            for (int i = 5; i < 13; i++)
            {
                tuVRNoClickTop.parent.GetChild(i).gameObject.SetActive(false);
            }

            ((WorldCanvasRaycast)vrcanvas.GetComponent(typeof(WorldCanvasRaycast))).enabled = true;
        }
        else
        {
            ((WorldCanvasRaycast)vrcanvas.GetComponent(typeof(WorldCanvasRaycast))).enabled = false;
        }

        // Turns canvasTB into a world-space panel at a fixed spot and scale in front of the board.
        // When the panel is switched to VR, the world-canvas raycaster replaces the
        // GraphicRaycaster, so only one of them handles clicks at a time.
        if (CameraMain_S.IsVR)
        {
            canvasTB.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;

            if (GameObject.Find("VR_Camera") != null)
                canvasTB.GetComponent<Canvas>().worldCamera = GameObject.Find("VR_Camera").GetComponent<Camera>();

            canvasTB.position = new Vector3(0f, 0.781f, 0.584f);
            canvasTB.localScale = new Vector3(0.0035f, 0.0035f, 0.0035f);

            if (CameraMain_S.IsChange)
            {
                ((GraphicRaycaster)canvasTB.GetComponent(typeof(GraphicRaycaster))).enabled = false;
                ((WorldCanvasRaycast)canvasTB.GetComponent(typeof(WorldCanvasRaycast))).enabled = true;
            }
            else
            {
                ((GraphicRaycaster)canvasTB.GetComponent(typeof(GraphicRaycaster))).enabled = true;
                ((WorldCanvasRaycast)canvasTB.GetComponent(typeof(WorldCanvasRaycast))).enabled = false;
            }
        }

        // Turns the magnifier and the 3D friction label toward whichever camera is active.
        // vrCamera is looked up lazily from ShowLine.VR_Head the first time it is needed.
        if (CameraMain_S.IsChange)
        {
            if (vrCamera == null)
                vrCamera = ShowLine.VR_Head.transform;

            fangda.transform.LookAt(vrCamera, vrCamera.transform.up);
            frition3DText.transform.LookAt(vrCamera, vrCamera.transform.right);
        }
        else
        {
            fangda.transform.LookAt(mainCamera, mainCamera.transform.up);
            frition3DText.transform.LookAt(mainCamera, mainCamera.transform.right);
        }

        //记录界面移动
        if (isdataOpen)
        {
            recordButton.gameObject.SetActive(true);

            if (time <= 1)
            {
                time += Time.deltaTime;
                data.localPosition = Vector3.Lerp(startLocalPosition, new Vector3(-255f, 155f, 0f), time);
            }
        }
        else
        {
            recordButton.gameObject.SetActive(false);

            if (time <= 1)
            {
                time += Time.deltaTime;
                data.localPosition = Vector3.Lerp(startLocalPosition, new Vector3(-255f, 293f, 0f), time);
            }
        }

        // While average velocity mode is on, tanhuang and the car are given the non-controllable
        // tag; otherwise they are given the control tag. The tag is checked first so that
        // UpdatePlayerAndPlayerControl runs only once per change, not every frame.
        if (phy_gao_010_Car.instance.isAverageVelocity)
        {
            if (tanhuang.tag == "ControlWheelCar")
            {
                tanhuang.tag = "wuli_jichuang";
                phy_gao_010_Car.instance.transform.tag = "wuli_jichuang";
                Lab3D.UpdatePlayerAndPlayerControl();
            }
        }
        else
        {
            if (tanhuang.tag == "wuli_jichuang")
            {
                tanhuang.tag = "ControlWheelCar";
                phy_gao_010_Car.instance.transform.tag = "ControlWheelCar";
                Lab3D.UpdatePlayerAndPlayerControl();
            }
        }

        // In VR mode, yanShiQi takes the opposite tag to the car: it loses control while average
        // velocity mode is on and is put back at its rest pose when that happens.
        if (CameraMain_S.IsChange)
        {
            if (phy_gao_010_Car.instance.isAverageVelocity)
            {
                if (yanShiQi.tag == "ControlWheelCar")
                {
                    yanShiQi.tag = "wuli_jichuang";
                    Lab3D.UpdatePlayerAndPlayerControl();

                    yanShiQi.position = targetPos;
                    yanShiQi.rotation = targetRot;
                }
            }
            else
            {
                if (yanShiQi.tag == "wuli_jichuang")
                {
                    yanShiQi.tag = "ControlWheelCar";
                    Lab3D.UpdatePlayerAndPlayerControl();
                }
            }

            // Eases yanShiQi back by a fraction of the remaining gap each frame. At moveSpeed 2
            // and 60 fps that fraction is about 0.033. It snaps to the pose once it is within
            // 0.001 units, which stops the lerp from creeping on forever.
            if (isSelectLookMove && Lab3D.mouseState != 1)
            {
                yanShiQi.gameObject.layer = 0;

                //回正位置与角度
                yanShiQi.position = Vector3.Lerp(yanShiQi.position, targetPos, moveSpeed * Time.deltaTime);
                yanShiQi.rotation = Quaternion.Lerp(yanShiQi.rotation, targetRot, moveSpeed * Time.deltaTime);

                Vector3 offset = yanShiQi.position - targetPos;
                if (offset.magnitude < 0.001f)
                {
                    yanShiQi.position = targetPos;
                    yanShiQi.rotation = targetRot;

                    isSelectLookMove = false;
                }
            }

            // yanShiQi on layer 8 while mouseState is 1 marks it as grabbed, which arms the return
            // motion for when it is let go.
            if (yanShiQi.gameObject.layer == 8 && Lab3D.mouseState == 1)
            {
                isSelectLookMove = true;
            }
        }
        else
        {
            // Outside VR mode, yanShiQi always ends up with the non-controllable tag and is put
            // back at its rest pose.
            if (yanShiQi.tag == "ControlWheelCar")
            {
                yanShiQi.tag = "wuli_jichuang";
                Lab3D.UpdatePlayerAndPlayerControl();

                yanShiQi.position = targetPos;
                yanShiQi.rotation = targetRot;
            }
        }
    }
    #endregion

    #region functionUpdateCode


    /// <summary>
    /// Slider position f is mapped linearly to the friction value. For example, f = 0.5 gives 0.25
    /// + 0.23 = 0.48, shown as "0.48", and shades the board grey at 0.85.
    /// </summary>
    public void FrictionChange(float f)
    {
        // The "0.00#" format shows two or three decimals, so 0.25 stays "0.25" and 0.2523 becomes
        // "0.252".
        frictionNum = 0.25f + 0.46f * f;
        FrictionSliderText.GetComponent<Text>().text = string.Format(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(42902)] + "{0:0.00#}", frictionNum);
        vrFrictionSliderText.GetComponent<Text>().text = string.Format(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(42902)] + "{0:0.00#}", frictionNum);

        Lab3D.isMouseCtrlButton = true;
        board.color = new Color(1.0f - 0.3f * f, 1.0f - 0.3f * f, 1.0f - 0.3f * f);

        // Keeps the desktop and VR sliders in step. A Unity Slider fires onValueChanged only when
        // its value actually changes, so the mirrored call runs once and then stops.
        frictionSlider.value = f;
        vrfrictionSlider.value = f;
    }

    /// <summary>
    /// 显示或关闭F图片
    /// </summary>
    public void ShowFButton()
    {
        // The on/off state is read from the desktop label text, and the VR label only copies it.
        // If that label matches neither localized string, the click has no effect.
        if (showFText.text == Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(43110)])
        {
            showFText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(42882)];
            vrshowFText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(42882)];

            isShowF = false;
        }
        else if (showFText.text == Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(42882)])
        {
            showFText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(43110)];
            vrshowFText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(43110)];

            isShowF = true;
        }
    }

    /// <summary>
    /// 显示平均速度或瞬时速度
    /// </summary>
    public void AverageVelocityButton()
    {
        // Switching back from average to instantaneous velocity also stops the car and tanhuang
        // rigidbodies and clears isMove.
        if (averageVelocityText.text == Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(42866)])
        {
            averageVelocityText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(43130)];
            vraverageVelocityText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(43130)];

            phy_gao_010_Car.instance.isAverageVelocity = true;
        }
        else if (averageVelocityText.text == Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(43130)])
        {
            averageVelocityText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(42866)];
            vraverageVelocityText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(42866)];

            phy_gao_010_Car.instance.isAverageVelocity = false;

            phy_gao_010_Car.instance.carRigid.velocity = Vector3.zero;
            phy_gao_010_Car.instance.tanhuangRigid.velocity = Vector3.zero;

            phy_gao_010_Car.instance.isMove = false;
        }

    }

    /// <summary>
    /// 刷新砝码状态
    /// </summary>
    public void UpdateGouMaNum()
    {
        // Recounts from zero on every call, so calling it again never double counts. The result is
        // the number of the four weights that have onTheCar set, from 0 to 4.
        phy_gao_010_GouMa.gouMaNum = 0;

        if (gouma1.GetComponent<phy_gao_010_GouMa>().onTheCar)
        {
            phy_gao_010_GouMa.gouMaNum++;
        }

        if (gouma2.GetComponent<phy_gao_010_GouMa>().onTheCar)
        {
            phy_gao_010_GouMa.gouMaNum++;
        }

        if (gouma3.GetComponent<phy_gao_010_GouMa>().onTheCar)
        {
            phy_gao_010_GouMa.gouMaNum++;
        }

        if (gouma4.GetComponent<phy_gao_010_GouMa>().onTheCar)
        {
            phy_gao_010_GouMa.gouMaNum++;
        }
    }

    /// <summary>
    /// 记录界面开启
    /// </summary>
    public void DataOnClick()
    {
        // Saves the panel's current position as the start of the slide and resets time, so the
        // slide can reverse from wherever it is mid-animation.
        isdataOpen = !isdataOpen;
        startLocalPosition = data.localPosition;

            time = 0;

        return;
    }

    /// <summary>
    /// 开始记录或结束记录
    /// </summary>
    public void DataStartOnClick()
    {
        // The label text decides whether this click starts or stops recording. A start is refused
        // when curveNum is above 8; the limit notice then shows and is hidden again by the
        // coroutine after three seconds.
        if (startRecordText.text == Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(42956)])
        {
            if (phy_gao_010_DataSetting.curveNum > 8)
            {
                curveMaxNumTiShi.gameObject.SetActive(true);
                StartCoroutine("curveMaxNumTiShiClose");
                return;
            }

            startRecordText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(43146)];
            phy_gao_010_DataSetting.instance.panelSetting.labObjCurve.iRecordState = 1;
        }
        else if (startRecordText.text == Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(43146)])
        {
            startRecordText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(42956)];
            phy_gao_010_DataSetting.instance.startTime = 0;

            // Below 8, a curve is made through CreateCurve. At exactly 8, the count is only raised
            // to 9 with no curve made, so the next attempt to start hits the limit check above.
            if (phy_gao_010_DataSetting.curveNum < 8)
            {
                phy_gao_010_DataSetting.instance.CreateCurve();
            }
            else if (phy_gao_010_DataSetting.curveNum == 8)
            {
                phy_gao_010_DataSetting.curveNum++;
            }

            phy_gao_010_DataSetting.instance.panelSetting.ReFreshCurveList();

            // After the curve list is refreshed, the record state is set to 2, the velocity mode
            // goes back to instantaneous, the car is stopped, and the step two prompt is shown.
            phy_gao_010_DataSetting.instance.panelSetting.labObjCurve.iRecordState = 2;

            //结束记录后，恢复瞬时速度
            averageVelocityText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(42866)];
            vraverageVelocityText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(42866)];

            phy_gao_010_Car.instance.isAverageVelocity = false;

            phy_gao_010_Car.instance.carRigid.velocity = Vector3.zero;
            phy_gao_010_Car.instance.tanhuangRigid.velocity = Vector3.zero;

            phy_gao_010_Car.instance.isMove = false;

            BuZhouEr();
        }
    }

    /// <summary>
    /// 提示：数据记录数量上限，三秒后关闭
    /// </summary>
    /// <returns></returns>
    IEnumerator curveMaxNumTiShiClose()
    {
        yield return new WaitForSeconds(3f);
        curveMaxNumTiShi.gameObject.SetActive(false);
    }

    /// <summary>
    /// 换慢啦提示：数据量上限
    /// </summary>
    public static void TiShiHuanManLa()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(43212)], 3);
    }

    /// <summary>
    /// 步骤一提示
    /// </summary>
    static void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(36244)], Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(36254)]);
    }

    /// <summary>
    /// 步骤二提示
    /// </summary>
    public static void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(36268)], Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(36278)]);
    }

    public void OnDestroy()
    {
        // Puts back the 0.02 s physics step (Unity's default), replacing the 0.04 s step set in
        // Start, so that other scenes are not left running at 25 Hz.
        Time.fixedDeltaTime = 0.02f;
    }

    public void OnApplicationQuit()
    {
    }
    #endregion

}
