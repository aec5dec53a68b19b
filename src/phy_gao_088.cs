/*
 * Runs a Unity refraction lab in which a laser pointer aims at a rotating semicircular glass
 * block, with a desktop UI and a VR UI kept in step. Start finds the scene objects by name, sets
 * the lab scene metadata and camera, shows step one, applies language strings and hooks up the
 * button and slider listeners. Update polls Lab3D.mouseState and object layers to toggle the
 * pointer when its cylinder is pressed, and to aim the pointer while it is dragged. The two
 * refractive-index sliders turn their changes into increments on the ZheSheLv_S N values and copy
 * their value to each other, with flags that stop the copy from being handled twice.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class phy_gao_088 : MonoBehaviour
{
    bool JiGuangBiMove = false;
    /// <summary>
    /// Starts true. LightCtrl flips it, and the bulb, both button labels and the beam object follow
    /// the new value.
    /// </summary>
    bool LightIsOpen = true;
    /// <summary>
    /// SpherePos is the pointer's child "球". On mouse release SphereLook is moved onto it, so the
    /// next drag starts from where the pointer currently aims.
    /// </summary>
    private Transform SpherePos;
    private Transform SphereLook;

    public GameObject JiGuangBi;
    GameObject _Light;              //灯泡
    public GameObject _BanYuanBoliZhuan;//半圆玻璃转
    public GameObject AngleSphere;
    public GameObject huxinjiantou;
    GameObject BtnCylinder;
    Button Light_Btn;
    Button Light_BtnVR;
    Text Light_Btn_Text;
    Text Light_Btn_TextVR;
    Slider ZSL_slider;
    Slider ZSL_sliderVR;
    public Slider JGB_Open_Slider;
    public Slider JGB_Open_SliderVR;
    public Image Fill;
    public Image FillVR;

    /// <summary>
    /// Set true only around JgbCtrl's writes to the two switch sliders. JgbCtrl returns at once
    /// while it is true, so a call made during those writes does nothing.
    /// </summary>
    bool IsChanging = false;
    public bool JgbIsOpen = true;
    GameObject JgbCylinder;
    GameObject GuangXian;
    Text ZSL_text;
    Text ZSL_textVR;
    /// <summary>
    /// Last value seen on each index slider. The handlers subtract it from the new value to get the
    /// increment they add to N.
    /// </summary>
    float ZSL_Value;
    float ZSL_ValueVR;
    /// <summary>
    /// One-shot edge flags: IsFirstFrameDown lets a press toggle the pointer once, and
    /// IsFirstFrameUp lets release handling run once.
    /// </summary>
    bool IsFirstFrameUp;
    bool IsFirstFrameDown;
    /// <summary>
    /// Whichever slider handler runs first sets its flag, which blocks the other handler. Both
    /// flags are cleared only when the mouse is released in Update.
    /// </summary>
    bool BooSliderValueChange = false;
    bool BooSliderValueChangeVR = false;

    public RectTransform biaoGe;

    public Text restart;//重置实验按钮
    public Text vrrestart;//VRUI重置按钮

    public Text jiGuangBiKaiGuanText;
    public Text vrjiGuangBiKaiGuanText;
    public Text biaoGeBiaoTiText;
    public Text ceLiangCiShu;
    public Text lingJieJiao;
    public Text zheSheLv;
    public Text zheSheLvDaoShu;
    public Text biaoGeJiLuText;
    public Text biaoGeQingKongText;
    public Text biaoGeTianJiaText;
    public Text biaoGeShanChutext;
    public Text linJieBtnTx;
    public Text vrlinJieBtnTx;
    #region------------------START--------------------------------
    void Awake()
    {
    }

    public void ChangeLanguage()
    {
        // Needs Start's lookups of the label Text components first. The bulb label is set to the
        // ON text whatever LightIsOpen is.
        Light_Btn_Text.text = Lab3D.languagesDic["ON"];

        restart.text = Lab3D.languagesDic["reset"];
        vrrestart.text = Lab3D.languagesDic["reset"];
        biaoGeShanChutext.text = Lab3D.languagesDic["Delete"];
        biaoGeJiLuText.text = Lab3D.languagesDic["Record"];
        zheSheLv.text = Lab3D.languagesDic["refractive"];
        biaoGeTianJiaText.text = Lab3D.languagesDic["Add"];
        biaoGeQingKongText.text = Lab3D.languagesDic["Empty"];
        jiGuangBiKaiGuanText.text = Lab3D.languagesDic["laser"];
        vrjiGuangBiKaiGuanText.text = Lab3D.languagesDic["laser"];
        biaoGeBiaoTiText.text = Lab3D.languagesDic["form"];
        ceLiangCiShu.text = Lab3D.languagesDic["measurement"];
        lingJieJiao.text = Lab3D.languagesDic["refraction"];
        zheSheLvDaoShu.text = Lab3D.languagesDic["reciprocal"];
        linJieBtnTx.text = Lab3D.languagesDic["INTERFACE"];
        vrlinJieBtnTx.text = Lab3D.languagesDic["INTERFACE"];
        Light_Btn_TextVR.text = Lab3D.languagesDic["ON"];


        // No number is shown here. The slider handlers later append "=" and N with two decimals.
        ZSL_text.text = Lab3D.languagesDic["refractionRate"] + "N";
        ZSL_textVR.text = Lab3D.languagesDic["refractionRate"] + "N";
    }
    //以下是场景固定代码
    void Start()
    {
        // Every reference is found by object name or child path; a name that is missing makes
        // GameObject.Find return null and the chained calls throw. Assigned public fields such as
        // JiGuangBi and Fill are overwritten here.
        _Light = GameObject.Find("灯泡模型");
        JiGuangBi = GameObject.Find("激光笔");
        _BanYuanBoliZhuan = GameObject.Find("半圆玻璃转盘").transform.Find("BanYuanBoiLIZhuan").gameObject;
        SpherePos = JiGuangBi.transform.Find("球");
        SphereLook = GameObject.Find("SphereLook").transform;
        AngleSphere = GameObject.Find("角度球1");
        huxinjiantou = GameObject.Find("激光笔").transform.Find("Jiaodu/6jiaodu").gameObject;
        GuangXian = GameObject.Find("激光笔").transform.Find("GuangXian").gameObject;
        JgbCylinder = GameObject.Find("激光笔").transform.Find("圆柱体").gameObject;

        Fill = GameObject.Find("UI").transform.Find("ON").Find("ImgSlider3BG/Fill Area/Fill").GetComponent<Image>();
        BtnCylinder = GameObject.Find("激光笔").transform.Find("圆柱体").gameObject;
        Light_Btn = GameObject.Find("UI").transform.Find("DengPao/Button").GetComponent<Button>();
        Light_Btn_Text = GameObject.Find("UI").transform.Find("ON").Find("Button").transform.Find("Text").GetComponent<Text>();
        ZSL_slider = GameObject.Find("UI").transform.Find("ON/Slider1").GetComponent<Slider>();
        ZSL_text = GameObject.Find("UI").transform.Find("ON/Sliders/Val").GetComponent<Text>();

        JGB_Open_Slider = GameObject.Find("UI").transform.Find("ON/Slider3").GetComponent<Slider>();

        //VR专属
        Light_BtnVR = GameObject.Find("VRUIView").transform.Find("DengPao/Button").GetComponent<Button>();
        Light_Btn_TextVR = GameObject.Find("VRUIView").transform.Find("ON").Find("Button").transform.Find("Text").GetComponent<Text>();
        ZSL_sliderVR = GameObject.Find("VRUIView").transform.Find("ON/Slider1").GetComponent<Slider>();
        ZSL_textVR = GameObject.Find("VRUIView").transform.Find("ON/Sliders/Val").GetComponent<Text>();

        FillVR = GameObject.Find("VRUIView").transform.Find("ON/ImgSlider3BG/Fill Area/Fill").GetComponent<Image>();
        JGB_Open_SliderVR = GameObject.Find("VRUIView").transform.Find("ON/Slider3").GetComponent<Slider>();

        // Seeds the previous values, so the first slider move yields only its change from the
        // starting position.
        ZSL_Value = ZSL_slider.value;
        ZSL_ValueVR = ZSL_sliderVR.value;

        Lab3D.currentSceneTitleName = "physics_junior_refractToe";
        Lab3D.currentSceneNotesName = "657";
        Lab3D.currentSceneName = "phy_gao_088";
        Lab3D.titleNamePY = "physics_gao_088";

        // Both calls read Lab3D.languagesDic, so it must already be filled when Start runs.
        BuZhouYi();
        ChangeLanguage();

        // 2999 draws the angle sphere just before Unity's transparent queue (3000). The glass
        // block's first four children at 3500 draw after transparent objects at the default queue.
        AngleSphere.GetComponent<Renderer>().material.renderQueue = 2999;
        Light_Btn.onClick.AddListener(LightCtrl);
        Light_BtnVR.onClick.AddListener(LightCtrl);
        // The cylinder is hidden even though JgbIsOpen starts true.
        BtnCylinder.SetActive(false);
        ZSL_slider.onValueChanged.AddListener(delegate { this.SliderValueChange(); });
        ZSL_sliderVR.onValueChanged.AddListener(delegate { this.SliderValueChangeVR(); });
        _BanYuanBoliZhuan.transform.GetChild(3).GetComponent<Renderer>().material.renderQueue = 3500;
        _BanYuanBoliZhuan.transform.GetChild(0).GetComponent<Renderer>().material.renderQueue = 3500;
        _BanYuanBoliZhuan.transform.GetChild(1).GetComponent<Renderer>().material.renderQueue = 3500;
        _BanYuanBoliZhuan.transform.GetChild(2).GetComponent<Renderer>().material.renderQueue = 3500;


        Lab3D.labScene.initCameraPosition1 = new Vector3(0f, 0.35f, -1f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.25f, 0);
        Lab3D.labScene.backGroundColor1 = new Color(80 / 255f, 80 / 255f, 80 / 255f, 1f);
        Lab3D.labScene.iniTCamrea(GameObject.Find("Main Camera").GetComponent<Camera>(), 1);

        huxinjiantou.SetActive(false);
    }
    #endregion

    #region------------------UPDATE-------------------------------
    void Update()
    {
        // Press edge. The toggle happens only if the cylinder is on layer 8 and IsFirstFrameDown
        // is set. The layer is then reset and the flag stays false until mouseState returns to 0,
        // so each press toggles once.
        if (Lab3D.mouseState == 1)
        {
            if (JgbCylinder.layer == 8 && IsFirstFrameDown)
            {
                IsFirstFrameDown = false;
                this.JgbCtrl();
                JgbCylinder.layer = 0;
                ShowLine.IsResUse = true;
            }
        }

        if (Lab3D.mouseState == 0)
        {
            // Runs once per release because IsFirstFrameUp is re-armed only while the mouse is
            // down. It releases the slider lock and re-syncs SphereLook to the pointer's sphere.
            if (IsFirstFrameUp)
            {
                IsFirstFrameUp = false;
                BooSliderValueChange = false;
                BooSliderValueChangeVR = false;
                SphereLook.position = SpherePos.position;
                SphereLook.transform.forward = SpherePos.transform.forward;
            }
        }

        // While SphereLook is on layer 8 the pointer turns toward it every frame, and the angle
        // arrow is hidden.
        if (SphereLook.gameObject.layer == 8)
        {
            JiGuangBi.transform.LookAt(SphereLook.position);
            if (huxinjiantou.activeSelf)
            {
                huxinjiantou.SetActive(false);
            }
        }

        // The flags are re-armed after the checks above. On the first frame of a press the press
        // block has already run, and IsFirstFrameUp becomes true for the coming release.
        if (Lab3D.mouseState == 1)
        {
            if (!IsFirstFrameUp)
            {
                IsFirstFrameUp = true;
            }
        }
        else if (Lab3D.mouseState == 0)
        {
            if (!IsFirstFrameDown)
            {
                IsFirstFrameDown = true;
            }
            // Both layers are cleared on every frame the mouse is up, so layer 8 must be set again
            // for each new press or drag.
            JgbCylinder.layer = 0;
            SphereLook.gameObject.layer = 0;
        }
    }
    #endregion
    #region-------------------ChangeViewPos--------------
    /// <summary>
    /// Only waits 0.1 seconds and does nothing after.
    /// </summary>
    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }
    #endregion
    #region---------灯泡控制------------------------
    public void LightCtrl()
    {
        //开关灯光
        if (_Light == null)
        {
            // The bulb reference is kept between calls because GameObject.Find does not return
            // inactive objects, so once hidden the bulb could not be found again by name.
            _Light = GameObject.Find("灯泡模型");
        }

        if (LightIsOpen)
        {
            _Light.SetActive(false);
            LightIsOpen = false;
            Light_Btn_Text.text = Lab3D.languagesDic["OFF"];
            Light_Btn_TextVR.text = Lab3D.languagesDic["OFF"];
        }
        else
        {
            _Light.SetActive(true);
            LightIsOpen = true;
            Light_Btn_Text.text = Lab3D.languagesDic["ON"];
            Light_Btn_TextVR.text = Lab3D.languagesDic["ON"];
        }

        //开关光线
        if (LightIsOpen)
        {
            // Transform.Find also returns inactive children, so the "jiguang" beam can be switched
            // back on after it was turned off.
            GameObject.Find("射线管").transform.Find("jiguang").gameObject.SetActive(true);
        }
        else
        {
            GameObject.Find("射线管").transform.Find("jiguang").gameObject.SetActive(false);
        }

    }
    #endregion
    #region---------------折射率控制-------------
    /// <summary>
    /// Worked example: moving the slider from 0 to 10 gives a = 10, so N on the block and on its
    /// first child each rise by 0.1. Setting the VR slider then fires SliderValueChangeVR, which
    /// returns because BooSliderValueChange is true, so ZSL_ValueVR is updated by hand here.
    /// </summary>
    public void SliderValueChange()
    {
        if (BooSliderValueChangeVR == false)
        {
            BooSliderValueChange = true;
            float a = ZSL_slider.value - ZSL_Value;
            ZSL_Value = ZSL_slider.value;
            _BanYuanBoliZhuan.GetComponent<ZheSheLv_S>().N += a / 100;
            _BanYuanBoliZhuan.transform.GetChild(0).GetComponent<ZheSheLv_S>().N += a / 100;
            ZSL_sliderVR.value = ZSL_slider.value;
            ZSL_ValueVR = ZSL_sliderVR.value;
            // Both labels show the block's own N, not the child's; the child only receives the
            // same increments.
            ZSL_text.text = Lab3D.languagesDic["refractionRate"] + "N" + "=" + _BanYuanBoliZhuan.GetComponent<ZheSheLv_S>().N.ToString("0.00");
            ZSL_textVR.text = Lab3D.languagesDic["refractionRate"] + "N" + "=" + _BanYuanBoliZhuan.GetComponent<ZheSheLv_S>().N.ToString("0.00");
        }
    }
    public void SliderValueChangeVR()
    {
        if (BooSliderValueChange == false)
        {
            BooSliderValueChangeVR = true;
            // Same delta rule as the desktop slider, but against ZSL_ValueVR, which is also
            // updated when the desktop slider copies its value over.
            float a = ZSL_sliderVR.value - ZSL_ValueVR;
            ZSL_ValueVR = ZSL_sliderVR.value;
            _BanYuanBoliZhuan.GetComponent<ZheSheLv_S>().N += a / 100;
            _BanYuanBoliZhuan.transform.GetChild(0).GetComponent<ZheSheLv_S>().N += a / 100;
            // This fires SliderValueChange, which is skipped because BooSliderValueChangeVR is
            // already true, so ZSL_Value is synced on the next line.
            ZSL_slider.value = ZSL_sliderVR.value;
            ZSL_Value = ZSL_slider.value;
            ZSL_text.text = Lab3D.languagesDic["refractionRate"] + "N" + "=" + _BanYuanBoliZhuan.GetComponent<ZheSheLv_S>().N.ToString("0.00");
            ZSL_textVR.text = Lab3D.languagesDic["refractionRate"] + "N" + "=" + _BanYuanBoliZhuan.GetComponent<ZheSheLv_S>().N.ToString("0.00");
        }
    }
    #endregion

    #region-------------激光笔控制--------------
    public void JgbCtrl()
    {
        // Runs before the IsChanging check, so the experiment start is checked even when the
        // toggle itself is ignored.
        if (!Instance088.instance.IsStart)
        {
            Instance088.instance.CheckIsStart();
        }

        if (IsChanging)
        {
            return;
        }

        if (JgbIsOpen)
        {
            // Turning the pointer off hides the light path.
            GuangXian.SetActive(false);
            JgbIsOpen = false;
            IsChanging = true;
            // Both switch sliders are set to 0 for off and 1 for on while IsChanging is true.
            JGB_Open_Slider.value = 0;
            JGB_Open_SliderVR.value = 0;
            IsChanging = false;
            // Off state: a taller cylinder (y scale 0.05) in dark red. On state: y scale 0.02 in
            // full red.
            JgbCylinder.transform.localScale = new Vector3(0.1f, 0.05f, 0.1f);
            JgbCylinder.GetComponent<MeshRenderer>().material.color = new Color(123 / 255f, 0 / 255f, 0 / 255f);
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
            JgbCylinder.GetComponent<MeshRenderer>().material.color = new Color(1, 0, 0);
        }
    }
    #endregion
    #region---------------------------------------------

    public void OnApplicationQuit()
    {

    }

    #region---------------------BuZhouNum------------------
    public void OnMouseClick()
    {
        // Only sets a flag on Lab3D; nothing here reads it.
        Lab3D.isMouseCtrlButton = true;
    }
    #region 步骤显示


    /// <summary>
    /// Each step helper passes a localized step title and the matching instruction text to
    /// TiShiCtrl.BuZhouMess. Start calls only BuZhouYi.
    /// </summary>
    public static void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["stepone"], Lab3D.languagesDic["instruction1"]);
    }
    static public void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["steptwo"], Lab3D.languagesDic["instruction2"]);
    }
    static public void BuZhouSan()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["stepthree"], Lab3D.languagesDic["instruction3"]);
    }
    static public void BuZhouSi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["stepfour"], Lab3D.languagesDic["instruction4"]);
    }
    static public void BuZhouWu()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["stepfive"], Lab3D.languagesDic["instruction5"]);
    }
    #endregion
    








    #region 提示语
    static public void TiShiXuanZhongQingChuShuJu()
    {
        // Each hint passes a localized message and 3f to TiShiCtrl.TiShiMess.
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["message_deleteData"], 3f);
    }
    static public void TiShiMeiYouBiaoGe()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["message_haveNoForm"], 3f);
    }
    static public void TiShiBuNengCaiJi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["message_cannotCollect"],3f);
    }
    #endregion

    #endregion






    #region---------------------------三中光路 角度变化----------------------------
    public void RotatoPos()
    {
        // localEulerAngles.y is reported in 0 to 360, so values of 180 or more mean the pointer is
        // turned to the negative side. N must be at least 1, or 1/N exceeds 1 and Asin yields NaN.
        if (JiGuangBi.transform.localEulerAngles.y >= 180)
        {
            // Puts the laser just past the critical angle on this side: asin(1/N) in degrees,
            // Mathf.Rad2Deg per radian, plus 0.1. For N = 1.5 that is about -41.81 + 0.1 = -41.71
            // degrees, stored by Unity as about 318.29, so the next call still takes this branch.
            JiGuangBi.transform.localEulerAngles = new Vector3(0, -Mathf.Asin(1 / (_BanYuanBoliZhuan.GetComponent<ZheSheLv_S>().N))
                * Mathf.Rad2Deg + 0.1f, 0);
        }
        else
        {
            // Positive side: asin(1/N) in degrees minus 0.1. For N = 1.5 that is about 41.81 - 0.1
            // = 41.71, the same size as the other branch with the sign mirrored.
            JiGuangBi.transform.localEulerAngles = new Vector3(0, Mathf.Asin(1 / (_BanYuanBoliZhuan.GetComponent<ZheSheLv_S>().N))
                * Mathf.Rad2Deg - 0.1f, 0);
        }
    }
    #endregion
    #endregion------FUNCTION END------
}
