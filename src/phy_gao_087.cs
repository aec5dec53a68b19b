/*
 * Drives an interactive optics scene with a pointer object aimed through a block whose index value
 * N is set from a slider, and keeps matching desktop and VR panels in step. Start looks up scene
 * objects and UI by exact name, so those names must exist. Update routes clicks on the switch
 * cylinder to JgbCtrl, clamps the pointer's drag bounds, and aims it at a follow sphere. M_btn
 * adds angle samples to the shared curve in Instance087. A slider change or Change_BLZ_ZheSheLV
 * rebuilds that curve and resets the sample index.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Desktop and VR copies of each control are written together, so the two panels show the same
/// state.
/// </summary>
public class phy_gao_087 : MonoBehaviour
{
    public GameObject BoLiMid;
    public GameObject JiGuangBi;
    public GameObject JGB_Model;
    public GameObject GuangXian;
    public GameObject huxingjiantou;
    /// <summary>
    /// Curve panel component; Start replaces any Inspector value with the first child of the VR
    /// mask root.
    /// </summary>
    public phy_gao_087_PanelCurveObject_S _PanelCurveObject;
    Ray ray;
    RaycastHit hit;
    public Slider ZSL_slider;
    public Slider ZSL_sliderVR;
    public Button Btn;
    Text N_text1;
    Text N_text1VR;

    Text N_text2;
    Text N_text2VR;

    Text N_text3;
    Text N_text3VR;
     
    GameObject VrMaskImage;

    /// <summary>
    /// Baselines read once in Start: the slider handlers measure N as an offset from these. Both
    /// are taken from the desktop slider.
    /// </summary>
    float ZSL_Value;
    float ZSL_ValueVR;
    /// <summary>
    /// Index of the next curve sample written by M_btn; Change_BLZ_ZheSheLV resets it to 0.
    /// </summary>
    int DataNum;
    Transform SpherePos;
    Transform SphereLook;
    /// <summary>
    /// Set by CeLiangOver once at least two samples are drawn, and cleared by Change_BLZ_ZheSheLV.
    /// </summary>
    public bool IsAllowDragRefresh = false;

    Slider JGB_Open_Slider;
    Slider JGB_Open_SliderVR;
    Image Fill;
    Image FillVR;

    /// <summary>
    /// True only while JgbCtrl writes the switch sliders. Any call to JgbCtrl made during those
    /// writes returns early, so one toggle cannot chain into another.
    /// </summary>
    bool IsChanging = false;
    public bool JgbIsOpen = false;
    GameObject JgbCylinder;

    /// <summary>
    /// Edge flags built from Lab3D.mouseState in Update. Down is armed by a state-0 frame and
    /// consumed by the next state-1 frame; Up is the reverse.
    /// </summary>
    bool IsFirstFrameUp = false;
    bool IsFirstFrameDown = false;

    /// <summary>
    /// Each slider handler sets its flag before copying its value to the other slider, so the
    /// handler that copy triggers does nothing. Update clears both flags on any mouseState 0 frame.
    /// </summary>
    bool BooSliderValueChange = false;
    bool BooSliderValueChangeVR = false;


    public RectTransform tuXiang;
    public Text restartText;
    public Text vrrestartText;
    public Text kaiGuanSliderText;
    public Text vrkaiGuanSliderText;

    public Text boliSdTx;
    public Text boliSTx;
    public Text boliBTx;
    public Text vrboliSdTx;
    public Text vrboliSTx;
    public Text vrboliBTx;
    public Text randomBtnTx;
    public Text vrrandomBtnTx;

    public Text calcBtnTx;
    public Text vrcalcBtnTx;
    public Text helpBtnTx;
    public Text vrhelpBtnTx;
    public Text tuTitle;
    public Text tuBtnTx;

    void Awake()
    {
    }

    public void ChangeLanguage()//转换语言调用的函数
    {
        // Desktop and VR labels read the same key, so both panels switch language together.
        tuBtnTx.text = Lab3D.languagesDic["ChuangTouTu"];
        restartText.text = Lab3D.languagesDic["ChongShi"];
     
        vrrestartText.text = Lab3D.languagesDic["ChongShi"];
        boliSdTx.text = Lab3D.languagesDic["BoLiShuaiDu"];
        vrboliSdTx.text = Lab3D.languagesDic["BoLiShuaiDu"];
      
        kaiGuanSliderText.text = Lab3D.languagesDic["KaiGuan"];
        vrkaiGuanSliderText.text = Lab3D.languagesDic["KaiGuan"];
        boliBTx.text = Lab3D.languagesDic["BoLiBi"];
        vrboliBTx.text = Lab3D.languagesDic["BoLiBi"];

        randomBtnTx.text = Lab3D.languagesDic["SuiJi"];
        vrrandomBtnTx.text = Lab3D.languagesDic["SuiJi"];
    
        boliSTx.text = Lab3D.languagesDic["BoLiShuiPing"];
        vrboliSTx.text = Lab3D.languagesDic["BoLiShuiPing"];
      
        calcBtnTx.text = Lab3D.languagesDic["DrawObsever"];
        vrcalcBtnTx.text = Lab3D.languagesDic["DrawObsever"];

        helpBtnTx.text = Lab3D.languagesDic["WenTiFanKui"];
        vrhelpBtnTx.text = Lab3D.languagesDic["WenTiFanKui"];

       
        tuTitle.text = Lab3D.languagesDic["TitleInfo"];
    }


    // Use this for initialization
    void Start()
    {
        // Runs before the Find calls below, so the label fields used here must already be set in
        // the Inspector.
        ChangeLanguage();

        Lab3D.labScene.initCameraPosition1 = new Vector3(0.06f, 0.43f, -1.26f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0.06f, 0.32f, 0);
        Lab3D.labScene.backGroundColor1 = new Color(80f / 255f, 80f / 255f, 80f / 255f);
        // The camera start pose and background are written into Lab3D.labScene before iniTCamrea,
        // which receives the main camera and index 1.
        Lab3D.labScene.iniTCamrea(GameObject.Find("Main Camera").GetComponent<Camera>(), 1);
        Lab3D.currentSceneName = "phy_gao_087";
        Lab3D.currentSceneTitleName = "LightPass";
        Lab3D.currentSceneNotesName = "phy_gao_087";
        Lab3D.titleNamePY = "titleNamePY";

        BuZhouYi();

        BoLiMid = GameObject.Find("BoLiMid");
        // Queue 3500 draws the block after objects in the default transparent queue (3000).
        BoLiMid.GetComponent<Renderer>().material.renderQueue = 3500;

        JiGuangBi = GameObject.Find("---- 波粒实验 ----");
        JGB_Model = GameObject.Find("---- 波粒实验 ----").transform.Find("JiGuangBi").gameObject;
        GuangXian = GameObject.Find("---- 波粒实验 ----").transform.Find("广线").gameObject;
        huxingjiantou = GameObject.Find("---- 波粒实验 ----").transform.Find("红线箭头").gameObject;
        SpherePos = JiGuangBi.transform.Find("球体位置");
        SphereLook = GameObject.Find("SphereLook").transform;

        ZSL_slider = GameObject.Find("-------OptDetail------- 488(800 530)").transform.Find("ZheSheLvSlider").GetComponent<Slider>();
        ZSL_sliderVR = GameObject.Find("----Canvas----/OptDetailVR 427(830 450)").transform.Find("ZheSheLvSlider").GetComponent<Slider>();

        N_text1 = GameObject.Find("-------OptDetail------- 488(800 530)").transform.Find("n1").GetComponent<Text>();
        N_text1VR = GameObject.Find("----Canvas----/OptDetailVR 427(830 450)").transform.Find("n1").GetComponent<Text>();
        N_text2 = GameObject.Find("-------OptDetail------- 488(800 530)").transform.Find("n2").GetComponent<Text>();
        N_text2VR = GameObject.Find("----Canvas----/OptDetailVR 427(830 450)").transform.Find("n2").GetComponent<Text>();
        N_text3 = GameObject.Find("-------OptDetail------- 488(800 530)").transform.Find("n3").GetComponent<Text>();
        N_text3VR = GameObject.Find("----Canvas----/OptDetailVR 427(830 450)").transform.Find("n3").GetComponent<Text>();

        _PanelCurveObject = GameObject.Find("-------VR绘图用白蒙版-------").transform.GetChild(0).GetComponent<phy_gao_087_PanelCurveObject_S>();
        VrMaskImage = GameObject.Find("-------VR绘图用白蒙版-------").transform.GetChild(0).Find("VrMaskImage").gameObject;
        Btn = _PanelCurveObject.transform.Find("CalcBtn").GetComponent<Button>();

        // Reading the slider here ties the baseline to whatever value the scene starts with. N
        // only moves when the slider moves away from it.
        ZSL_Value = ZSL_slider.value;
        ZSL_ValueVR = ZSL_slider.value;

        //关于电脑版开关控件的
        JGB_Open_Slider = GameObject.Find("-------OptDetail------- 488(800 530)").transform.Find("IsOpen").GetComponent<Slider>();
        JGB_Open_SliderVR = GameObject.Find("----Canvas----/OptDetailVR 427(830 450)").transform.Find("IsOpen").GetComponent<Slider>();
        Fill = GameObject.Find("-------OptDetail------- 488(800 530)").transform.Find("BG/Background/Fill Area/Fill").GetComponent<Image>();
        FillVR = GameObject.Find("----Canvas----/OptDetailVR 427(830 450)").transform.Find("BG/Background/Fill Area/Fill").GetComponent<Image>();

        JgbCylinder = GameObject.Find("---- 波粒实验 ----").transform.Find("JiGuang/Cylinder").gameObject;
    }



    /// <summary>
    /// Waits 0.1 seconds and then ends with no further effect; nothing in this class starts it.
    /// </summary>
    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }

    // Update is called once per frame
    void Update()
    {
        // Two input paths. When CameraMain_S.IsChange is set, clicks come from ShowLine.NormalTr
        // on the first pressed frame and the VR mask is shown. Otherwise a mouse-button-down
        // raycast from the main camera is used and the mask is hidden.
        if (CameraMain_S.IsChange)
        {
            // IsFirstFrameDown is re-armed further down this method on any mouseState 0 frame, so
            // this fires once per press.
            if (Lab3D.mouseState == 1 && IsFirstFrameDown)
            {
                IsFirstFrameDown = false;
                if (ShowLine.NormalTr != null)
                {
                    if (ShowLine.NormalTr.name == "BoLiMid")
                    {
                        // Clicking the block only sets Lab3D.isMouseCtrlButton; only the cylinder
                        // toggles the switch.
                        Lab3D.isMouseCtrlButton = true;
                    }
                    if (ShowLine.NormalTr.name == JgbCylinder.name)
                    {
                        JgbCtrl();
                    }
                }
            }
            if (!VrMaskImage.activeSelf)
            {
                VrMaskImage.SetActive(true);
            }
        }
        else
        {
            if (Input.GetMouseButtonDown(0))
            {
                ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                if (Physics.Raycast(ray, out hit))
                {
                    // Hits are matched by object name, so any collider with the cylinder's name
                    // also toggles the switch.
                    if (hit.collider.name == JgbCylinder.name)
                    {
                        JgbCtrl();
                    }
                }
            }
            if (VrMaskImage.activeSelf)
            {
                VrMaskImage.SetActive(false);
            }
        }

        // While the pointer is active on layer 8, its TCControler bounds are chosen by its x/z
        // position relative to the square |x|,|z| ≤ 0.26 around the block. Side regions keep it
        // out of that square. For example, x = -0.5, z = 0 caps max x at -0.26. Corner regions get
        // the full range -1.2..1.2 by -0.4..0.4. Y is always pinned at 0.013. A position inside
        // the square matches no branch and leaves the bounds as they were.
        if (JiGuangBi.activeSelf && JiGuangBi.layer == 8)
        {
            if (JiGuangBi.transform.position.x <= -0.26 && JiGuangBi.transform.position.z > -0.26 && JiGuangBi.transform.position.z <= 0.26)
            {
                JiGuangBi.GetComponent<TCControler>().min = new Vector3(-1.2f, 0.013f, -0.4f);
                JiGuangBi.GetComponent<TCControler>().max = new Vector3(-0.26f, 0.013f, 0.4f);
                JiGuangBi.GetComponent<TCControler>().Refresh();
            }
            else if (JiGuangBi.transform.position.x <= -0.26 && JiGuangBi.transform.position.z <= -0.26)
            {
                JiGuangBi.GetComponent<TCControler>().min = new Vector3(-1.2f, 0.013f, -0.4f);
                JiGuangBi.GetComponent<TCControler>().max = new Vector3(1.2f, 0.013f, 0.4f);
                JiGuangBi.GetComponent<TCControler>().Refresh();
            }
            else if (JiGuangBi.transform.position.x <= -0.26 && JiGuangBi.transform.position.z >= 0.26)
            {
                JiGuangBi.GetComponent<TCControler>().min = new Vector3(-1.2f, 0.013f, -0.4f);
                JiGuangBi.GetComponent<TCControler>().max = new Vector3(1.2f, 0.013f, 0.4f);
                JiGuangBi.GetComponent<TCControler>().Refresh();
            }
            else if (JiGuangBi.transform.position.x >= -0.26 && JiGuangBi.transform.position.x <= 0.26 && JiGuangBi.transform.position.z <= -0.26)
            {
                JiGuangBi.GetComponent<TCControler>().min = new Vector3(-1.2f, 0.013f, -0.4f);
                JiGuangBi.GetComponent<TCControler>().max = new Vector3(1.2f, 0.013f, -0.26f);
                JiGuangBi.GetComponent<TCControler>().Refresh();
            }
            else if (JiGuangBi.transform.position.x >= -0.26 && JiGuangBi.transform.position.x <= 0.26 && JiGuangBi.transform.position.z >= 0.26)
            {
                JiGuangBi.GetComponent<TCControler>().min = new Vector3(-1.2f, 0.013f, 0.26f);
                JiGuangBi.GetComponent<TCControler>().max = new Vector3(1.2f, 0.013f, 0.4f);
                JiGuangBi.GetComponent<TCControler>().Refresh();
            }
            else if (JiGuangBi.transform.position.x >= 0.26 && JiGuangBi.transform.position.z > -0.26 && JiGuangBi.transform.position.z <= 0.26)
            {
                JiGuangBi.GetComponent<TCControler>().min = new Vector3(0.26f, 0.013f, -0.4f);
                JiGuangBi.GetComponent<TCControler>().max = new Vector3(1.2f, 0.013f, 0.4f);
                JiGuangBi.GetComponent<TCControler>().Refresh();
            }
            else if (JiGuangBi.transform.position.x >= 0.26 && JiGuangBi.transform.position.z <= -0.26)
            {
                JiGuangBi.GetComponent<TCControler>().min = new Vector3(-1.2f, 0.013f, -0.4f);
                JiGuangBi.GetComponent<TCControler>().max = new Vector3(1.2f, 0.013f, 0.4f);
                JiGuangBi.GetComponent<TCControler>().Refresh();
            }
            else if (JiGuangBi.transform.position.x >= 0.26 && JiGuangBi.transform.position.z >= 0.26)
            {
                JiGuangBi.GetComponent<TCControler>().min = new Vector3(-1.2f, 0.013f, -0.4f);
                JiGuangBi.GetComponent<TCControler>().max = new Vector3(1.2f, 0.013f, 0.4f);
                JiGuangBi.GetComponent<TCControler>().Refresh();
            }
        }

        // On the first released frame after a press, the look target snaps back to the marker
        // under the pointer.
        if (Lab3D.mouseState == 0 && IsFirstFrameUp)
        {
            IsFirstFrameUp = false;
            SphereLook.position = SpherePos.position;
        }

        if (Lab3D.mouseState == 0)
        {
            if (!IsFirstFrameDown)
            {
                IsFirstFrameDown = true;
            }
            BooSliderValueChange = false;
            BooSliderValueChangeVR = false;
        }

        if (Lab3D.mouseState == 1 && !IsFirstFrameUp)
        {
            IsFirstFrameUp = true;
        }

        // While the look target is on layer 8, the pointer turns to face it each frame and the
        // arrow object is hidden.
        if (SphereLook.gameObject.layer == 8)
        {
            JiGuangBi.transform.LookAt(SphereLook.position);
            if (huxingjiantou.activeSelf)
            {
                huxingjiantou.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Does nothing unless the curve panel is active. Otherwise it shows the two angles to two
    /// decimals and the current index on both panels, then records one sample. X is sin of Angle_Z
    /// and Y is sin of Angle_R, both in degrees: Angle_Z = 30 gives X = 0.5.
    /// </summary>
    public void M_btn()//点击绘图按钮
    {
        if (_PanelCurveObject.gameObject.activeSelf)
        {
            N_text1.text = "";
            N_text1VR.text = "";
            N_text2.text = "极光角度(红):" + GuangXian.transform.GetComponent<GuangXianCtrl>().Angle_R.ToString("F2") + "°,线偏极化角(蓝):" + GuangXian.transform.GetComponent<GuangXianCtrl>().Angle_Z.ToString("F2") + "°";
            N_text2VR.text = "极光角度(红):" + GuangXian.transform.GetComponent<GuangXianCtrl>().Angle_R.ToString("F2") + "°,线偏极化角(蓝):" + GuangXian.transform.GetComponent<GuangXianCtrl>().Angle_Z.ToString("F2") + "°";
            N_text3.text = "波立折射率:" + GuangXian.transform.GetComponent<GuangXianCtrl>().ReturnZheSheLv().ToString();
            N_text3VR.text = "波立折射率:" + GuangXian.transform.GetComponent<GuangXianCtrl>().ReturnZheSheLv().ToString();

            // A new entry is appended, but the values go to index DataNum. After
            // Change_BLZ_ZheSheLV this is the placeholder at 0 first.
            Instance087.instance.panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
            Instance087.instance.panelSetting.labObjCurve.curves[0].curveDatas[DataNum].fDataX = Mathf.Sin(GuangXian.transform.GetComponent<GuangXianCtrl>().Angle_Z * Mathf.Deg2Rad);
            Instance087.instance.panelSetting.labObjCurve.curves[0].curveDatas[DataNum].fDataY = Mathf.Sin(GuangXian.transform.GetComponent<GuangXianCtrl>().Angle_R * Mathf.Deg2Rad);
            Instance087.instance.panelSetting.OnButtonRefreshClick();

            DataNum++;

            // Change_BLZ_ZheSheLV leaves one entry, so the second sample after it makes the count
            // 3 and shows the step 3 prompt.
            if (Instance087.instance.panelSetting.labObjCurve.curves[0].curveDatas.Count > 2)
            {
                BuZhouSan();
            }
        }
    }


    /// <summary>
    /// N = 1.5 + (slider − baseline) / 100. For example, a slider 10 above its start value gives N
    /// = 1.6. Changing N clears all recorded samples.
    /// </summary>
    public void SliderValueChange()
    {
        if (!BooSliderValueChangeVR)
        {
            BooSliderValueChange = true;
            float _zsh = ZSL_slider.value - ZSL_Value;
            BoLiMid.GetComponent<ZheSheLv_S>().N = 1.5f + (_zsh / 100);
            Change_BLZ_ZheSheLV();

            ZSL_sliderVR.value = ZSL_slider.value;


        }
    }
    /// <summary>
    /// Mirror of SliderValueChange for the VR slider. It skips while the desktop handler's flag is
    /// set, which stops the two sliders from updating each other in a loop.
    /// </summary>
    public void SliderValueChangeVR()
    {
        if (!BooSliderValueChange)
        {
            BooSliderValueChangeVR = true;
            float _zsh = ZSL_sliderVR.value - ZSL_ValueVR;
            BoLiMid.GetComponent<ZheSheLv_S>().N = 1.5f + (_zsh / 100);
            Change_BLZ_ZheSheLV();

            ZSL_slider.value = ZSL_sliderVR.value;

        }

    }
    public void Change_BLZ_ZheSheLV()
    {
        // Replaces the whole curve list rather than clearing it, then builds a single green line
        // curve with one empty sample. This is the starting state that M_btn and CeLiangOver count
        // from.
        Instance087.instance.panelSetting.labObjCurve.curves = new List<LabObjectCurve.Curve>();
        _PanelCurveObject.OnButtonClearClick();

        Instance087.instance.panelSetting.labObjCurve.curves.Add(new LabObjectCurve.Curve());
        Instance087.instance.panelSetting.labObjCurve.curves[0].strShowName = "波粒";
        Instance087.instance.panelSetting.labObjCurve.curves[0].strNameY = "";
        Instance087.instance.panelSetting.labObjCurve.curves[0].strNameX = "";
        Instance087.instance.panelSetting.labObjCurve.curves[0].colFront = new Color(0, 1, 0);
        Instance087.instance.panelSetting.labObjCurve.curves[0].strDataSourceType = "CSharp";
        Instance087.instance.panelSetting.labObjCurve.curves[0].strDrawType = "线";

        Instance087.instance.panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        _PanelCurveObject.OnButtonRefreshClick();
        N_text3.text = "";
        N_text1VR.text = "";
        N_text2.text = "";
        N_text2VR.text = "";
        N_text3VR.text = "";
        N_text1.text = "";
        DataNum = 0;
        // A new N invalidates earlier samples, so drag refresh stays off until CeLiangOver runs
        // again with enough points.
        IsAllowDragRefresh = false;
    }

    public void OnApplicationQuit()
    {
    }

    public void CeLiangOver()
    {
        // At least two samples are needed before a line is drawn; with fewer, the call does
        // nothing.
        if (Instance087.instance.panelSetting.labObjCurve.curves[0].curveDatas.Count >= 2)
        {
            Instance087.instance.panelSetting.DrawLine();
            IsAllowDragRefresh = true;
        }
    }

    /// <summary>
    /// JGB开关
    /// </summary>
    public void JgbCtrl()
    {
        // The first toggle also starts the experiment through Instance087.CheckIsStart.
        if (!Instance087.instance.IsStart)
        {
            Instance087.instance.CheckIsStart();
        }
        if (IsChanging)
        {
            return;
        }

        // Open state shows the light path, sets both switch sliders to 1, and shows the cylinder
        // flatter (y scale 0.02) in bright red. Closing reverses this to y scale 0.05 in dark red
        // (123/255).
        if (JgbIsOpen)
        {
            // Turning the pointer off hides the light-path object.
            GuangXian.SetActive(false);

            JgbIsOpen = false;
            IsChanging = true;
            JGB_Open_Slider.value = 0;
            JGB_Open_SliderVR.value = 0;
            IsChanging = false;

            JgbCylinder.transform.localScale = new Vector3(0.1f, 0.05f, 0.1f);
            JgbCylinder.GetComponent<MeshRenderer>().material.color = new Color(123f / 255f, 0, 0);
        }
        else
        {
            GuangXian.SetActive(true);

            JgbIsOpen = true;
            IsChanging = true;
            JGB_Open_Slider.value = 1;
            JGB_Open_SliderVR.value = 1;
            IsChanging = false;

            JgbCylinder.transform.localScale = new Vector3(0.1f, 0.02f, 0.1f);
            JgbCylinder.GetComponent<MeshRenderer>().material.color = Color.red;
        }
    }

    /// <summary>
    /// 随机旋转极光笔
    /// </summary>
    public void RotatoJiGuangBi()
    {
        // Only yaw changes, to a random value from 181 to 359 degrees; pitch and roll are set to
        // 0.
        JiGuangBi.transform.localEulerAngles = new Vector3(0, UnityEngine.Random.Range(181f, 359f), 0);
    }

    //提示步骤1
    static void BuZhouYi()
    {
        // Each step helper passes a title key and a message key from Lab3D.languagesDic to
        // TiShiCtrl.instance.BuZhouMess, so prompts follow the current language.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["BuZhouStep1"], Lab3D.languagesDic["BuZhouStep1Mess"]);
    }
    //提示步骤2
    public static void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["BuZhouStep2"], Lab3D.languagesDic["BuZhouStep2Mess"]);
    }
    //提示步骤3
    static void BuZhouSan()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["BuZhouStep3"], Lab3D.languagesDic["BuZhouStep3Mess"]);
    }
}
