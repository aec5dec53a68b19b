/*
 * Drives one lab scene: a tank level, held in SLPwater's y scale, is filled and then drained
 * through an opening, while a jet line is sized by a raycast. Start caches UI and scene objects,
 * builds two paused DOTween moves and shows the first step prompt. After that, Update polls flags
 * every frame. AddWater arms IsStartDelay, which leads to IsAddWater filling until the level
 * passes 1.92, and drawwater sets DrawOffWater, which lowers the level to near the opening's
 * height. The DaKongQi tween chain ends in AniBackOver, which picks the next prompt from the fill
 * level. JgbCtrl toggles the jet from a click or a ShowLine selection.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public partial class phy_gao_090 : MonoBehaviour
{

    public Transform jgb;  //控制起喷口方向
    Vector3 indirection;
    public GameObject lineperfab; //射线预设 扩大显示范围
    public GameObject LightSpot;//射线击打到地面的光点

    private RaycastHit hit; //射线检测到的信息
    private Ray ray;
    private bool isdakai;//判断是否出水方向控制杆是否已经打开
    /// <summary>
    /// Cross-section scale of the jet line on x and y; only its z scale follows the hit distance.
    /// </summary>
    private float linescale;

    /// <summary>
    /// Set once DaKongQi reaches its spot while the opening is hidden; this class never sets it
    /// back to false.
    /// </summary>
    private bool isDaKong;

    /// <summary>
    /// Auto-kill is turned off and both are paused in Start, so they survive completion and play on
    /// demand: MoveAni moves DaKongQi's x to -0.034 and MoveAniBack to -0.2, each over 0.5 seconds.
    /// </summary>
    private Tweener MoveAni;
    private Tweener MoveAniBack;

    public GameObject DaKongQi;
    public GameObject WaterHole;
    public GameObject SLPwater;
    public GameObject SCwater;
    public GameObject MuSai;

    public bool IsAddWater = false;
    public bool DrawOffWater = false;
    /// <summary>
    /// Step timer shared by filling and draining; both reset it to 0.1, but filling steps once it
    /// reaches 0.09 (about 0.01 s of frame time) and draining only at 0 (0.1 s), at most once per
    /// frame.
    /// </summary>
    private float PerTime = 0f;
    /// <summary>
    /// Countdown from the pour starting to filling starting, set to 0.7 seconds in Start.
    /// </summary>
    private float DelayTime;
    private bool IsStartDelay = false;
    //控制水变化的速度
    private float WaterChangeSpeed;
    /// <summary>
    /// Count of 0.007 drain steps from the current level to 0.15 below the drain's stop level;
    /// spreads the jet's speed loss and is passed to _drawwater.drawwater.
    /// </summary>
    private float NeedTime;
    public DrawWater _drawwater;
    //记录原本的颜色和贴图
    public Material GZcolor;
    public Material GZwater;
    /// <summary>
    /// Jet start colour from Start, restored whenever the jet stops landing on the Cylinder while
    /// draining.
    /// </summary>
    private Color RecordColor;


    /// <summary>
    /// particleSystem carries the jet colour and speed; particlesystem is only shown, played and
    /// stopped alongside it.
    /// </summary>
    public ParticleSystem particlesystem;
    public ParticleSystem particleSystem;
    public GameObject Image;
    public GameObject ImageVR;
    public GameObject Slider;
    public GameObject SliderVR;
    public GameObject ShaoBeiDaoShui;
    public GameObject ShaoBei;
    public GameObject AddWaterPS;
    public Slider JGB_Open_Slider;
    public Slider JGB_Open_SliderVR;
    public Image Fill;
    public Image FillVR;
    /// <summary>
    /// Set only while JgbCtrl writes the slider values.
    /// </summary>
    private bool IsChanging = false;

    public GameObject OpenCylinder;

    public Text restartText;
    public Text vrrestartText;
    public Text kaiGuanSliderText;
    public Text vrkaiGuanSliderText;

    YLscripts ylscripts;

    /// <summary>
    /// Edge latch for Lab3D.mouseState: armed while the state is 0 and used up on the first frame
    /// it is 1, so one press toggles at most once through that path.
    /// </summary>
    private bool IsFirstFrameDown = false;

    // Use this for initialization
    void Start()
    {
        ChangeLanguage();

        // Looked up by hierarchy path, replacing any inspector value; if the path is missing,
        // Start throws here and the rest of setup does not run.
        JGB_Open_Slider = UnityEngine.GameObject.Find("Canvas/ToggleSliderUI/Slider").transform.Find("Handle Slide Area/Handle").GetComponent<UnityEngine.UI.Slider>();
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.1f, 0.4f, 0);
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0.1f, 0.55f, -1.1f);
        WaterChangeSpeed = 0.007f;
        indirection = -jgb.forward;
        linescale = 0.025f;

        Fill = UnityEngine.GameObject.Find("Canvas/ToggleSliderUI/Slider").transform.Find("Fill Area/Fill").GetComponent<UnityEngine.UI.Image>();
        Lab3D.currentSceneTitleName = "非常规试验";//"Unconventional experiment";
        Lab3D.currentSceneNotesName = "";
        Lab3D.titleNamePY = "";

        ylscripts = UnityEngine.GameObject.Find("Cylinder").GetComponent<YLscripts>();

        Lab3D.currentSceneName = "phy_gao_090";

        isDaKong = false;

        IsAddWater = false;

        DelayTime = 0.7f;
        IsStartDelay = false;

        // Both tweens are paused later in this same method, before any frame can run them.
        MoveAniBack = DaKongQi.transform.DOMoveX(-0.2f, 0.5f);
        MoveAni = DaKongQi.transform.DOMoveX(-0.034f, 0.5f);
        JGB_Open_SliderVR = UnityEngine.GameObject.Find("vrCanvas/VR_ToggleSliderUI/Slider").transform.Find("Handle Slide Area/Handle").GetComponent<UnityEngine.UI.Slider>();
        Lab3D.labScene.backGroundColor1 = new Color(0.3137255f, 0.3137255f, 0.3137255f, 1f);
        Lab3D.labScene.iniTCamrea(UnityEngine.GameObject.Find("Main Camera").GetComponent<UnityEngine.Camera>(), 1);
        MoveAniBack.SetAutoKill(false);
        MoveAniBack.Pause();
        PerTime = 0.1f;
        DrawOffWater = false;
        FillVR = UnityEngine.GameObject.Find("vrCanvas/VR_ToggleSliderUI/Slider").transform.Find("Fill Area/Fill").GetComponent<UnityEngine.UI.Image>();
        isdakai = false;
        MoveAni.SetAutoKill(false);
        MoveAni.Pause();
        // Captured channel by channel before any frame can tint the jet.
        RecordColor = new Color(particleSystem.GetComponent<ParticleSystem>().startColor.r, particleSystem.GetComponent<ParticleSystem>().startColor.g, particleSystem.GetComponent<ParticleSystem>().startColor.b, particleSystem.GetComponent<ParticleSystem>().startColor.a);

        BuZhouYi();
    }

    //支持多语言
    public void ChangeLanguage()
    {
        vrrestartText.text = Lab3D.languagesDic["Restart"];
        kaiGuanSliderText.text = Lab3D.languagesDic["开关"];
        restartText.text = Lab3D.languagesDic["Restart"];
        vrkaiGuanSliderText.text = Lab3D.languagesDic["开关"];
    }

    IEnumerator ChangeViewPos()
    {
        // Waits 0.1 seconds and ends with no other effect.
        yield return new WaitForSeconds(0.1f);
    }

    void Update()
    {
        if (isdakai)
        {
            // Rebuilt every frame from the line's position along -jgb.forward, so the jet follows
            // the nozzle.
            ray = new Ray(lineperfab.transform.position, -jgb.forward);
            // Reaches 100 units, and colliders on the Water layer never stop it.
            if (Physics.Raycast(ray.origin, ray.direction, out hit, 100f, ~(1 << LayerMask.NameToLayer("Water"))))
            {
                if (hit.collider.name == "ShaoBei01")
                {
                    // A hit on ShaoBei01 keeps the fixed -20 length instead of ending at the hit
                    // point.
                    lineperfab.transform.localScale = new Vector3(linescale, linescale, -20f);
                }
                else if (hit.collider.gameObject.name == "Cylinder")
                {
                    if (DrawOffWater)
                    {
                        // z scale is minus 2.5 times the hit distance, so 0.4 units gives -1.0.
                        lineperfab.transform.localScale = new Vector3(linescale, linescale, -(Vector3.Distance(lineperfab.transform.position, hit.point) * 2.5f));
                        particleSystem.GetComponent<ParticleSystem>().startColor = GZcolor.color;
                        LightSpot.SetActive(true);
                        _drawwater.waterParent.SetActive(true);
                        // isdrawwater keeps the drawn water from restarting every frame.
                        if (!_drawwater.isdrawwater)
                        {
                            _drawwater.drawwater(NeedTime);
                        }
                        // Image alone is checked, since every branch here toggles the four UI
                        // objects together.
                        if (!Image.activeSelf)
                        {
                            Image.SetActive(true);
                            ImageVR.SetActive(true);
                            Slider.SetActive(true);
                            SliderVR.SetActive(true);
                        }
                    }
                    else
                    {
                        // A Cylinder hit while not draining keeps the full length and clears the
                        // drawn water.
                        lineperfab.transform.localScale = new Vector3(linescale, linescale, -20f);
                        _drawwater.DelWater();
                        if (ImageVR.activeSelf)
                        {
                            Image.SetActive(false);
                            ImageVR.SetActive(false);
                            Slider.SetActive(false);
                            SliderVR.SetActive(false);
                        }
                    }
                }
                else
                {
                    // Any other hit restores the colour and ends the line at the hit point without
                    // a light spot.
                    particleSystem.GetComponent<ParticleSystem>().startColor = RecordColor;
                    lineperfab.transform.localScale = new Vector3(linescale, linescale, -(Vector3.Distance(lineperfab.transform.position, hit.point) * 2.5f));
                    LightSpot.SetActive(false);
                }
            }

            // On a miss the cast leaves hit empty, so the line falls back to -20 and the landing
            // visuals and UI are hidden.
            if (hit.collider == null)
            {
                lineperfab.transform.localScale = new Vector3(linescale, linescale, -20f);
                if (DrawOffWater)
                {
                    particleSystem.GetComponent<ParticleSystem>().startColor = RecordColor;
                    LightSpot.SetActive(false);
                    _drawwater.waterParent.SetActive(false);
                }
                if (Slider.activeSelf)
                {
                    Image.SetActive(false);
                    ImageVR.SetActive(false);
                    Slider.SetActive(false);
                    SliderVR.SetActive(false);
                }
            }
        }

        // Each step adds 0.007 until the level passes 1.92. From 0 this takes 275 steps ending
        // near 1.925, because 274 steps reach 1.918, which still passes the check.
        if (IsAddWater)
        {
            PerTime -= Time.deltaTime;
            if (PerTime <= 0.09f)
            {
                if (WaterHole.activeSelf && SLPwater.transform.localScale.y <= 1.92)
                {
                    // With the opening active, filling is capped at the same level as below.
                    SLPwater.transform.localScale += new Vector3(0, WaterChangeSpeed, 0);
                }
                else if (SLPwater.transform.localScale.y <= 1.92)
                {
                    SLPwater.transform.localScale += new Vector3(0, WaterChangeSpeed, 0);
                    // AddWaterPS shows only while the opening is hidden.
                    if (!AddWaterPS.activeSelf)
                    {
                        AddWaterPS.SetActive(true);
                    }
                }
                else
                {
                    // Once past 1.92, filling stops, the pouring objects are put away and ShaoBei
                    // moves back to (-0.8, 0.14, 0).
                    IsAddWater = false;
                    ShaoBei.SetActive(true);

                    ShaoBei.transform.position = new Vector3(-0.8f, 0.14f, 0);

                    ShaoBei.transform.Find("stdKeai_05").gameObject.SetActive(false);
                    ShaoBeiDaoShui.SetActive(false);
                    AddWaterPS.SetActive(false);

                    // With MuSai still in place, the third prompt shows and its TCControler min
                    // and max become x -0.0455 and -0.0145.
                    if (MuSai.activeSelf)
                    {
                        BuZhouSan();
                        MuSai.transform.GetComponent<TCControler>().min = new Vector3(-0.0455f, MuSai.transform.position.y, 0f);
                        MuSai.transform.GetComponent<TCControler>().max = new Vector3(-0.0145f, MuSai.transform.position.y, 0f);
                        MuSai.transform.GetComponent<TCControler>().Refresh();
                    }
                }
                PerTime = 0.1f;
            }
        }

        if (IsStartDelay)
        {
            DelayTime -= Time.deltaTime;

            if (DelayTime <= 0f)
            {
                // A level of exactly 0 is reset to (0.8, 0, 0.8), giving x and z their size before
                // the first step adds height.
                if (SLPwater.transform.localScale.y == 0)
                {
                    SLPwater.transform.localScale = new Vector3(0.8f, 0f, 0.8f);
                }
                IsAddWater = true;
                IsStartDelay = false;
            }
        }

        // Runs only while MuSai is hidden, which MuSaiCtrl does before it calls drawwater, and
        // never while filling.
        if (DrawOffWater && !IsAddWater && !MuSai.activeSelf)
        {
            PerTime -= Time.deltaTime;
            if (PerTime <= 0f)
            {
                // The stop level is five times the opening's height minus 0.2, so an opening at y
                // 0.5 stops at 1.5.
                if (SLPwater.transform.localScale.y >= (WaterHole.transform.position.y - 0.2f) * 5)
                {
                    // Each step also lengthens SCwater on z by 0.028 and cuts jet speed by 1.6 /
                    // NeedTime, so NeedTime steps would take 1.6 off the starting speed of 2.
                    SLPwater.transform.localScale -= new Vector3(0, WaterChangeSpeed, 0);
                    SCwater.transform.localScale += new Vector3(0, 0, WaterChangeSpeed * 4f);
                    particleSystem.startSpeed -= (4 / NeedTime) * 0.4f;
                }
                else
                {
                    // Below the stop level, the jet, light spot and UI are shut off and jgb is
                    // detached from its parent.
                    Image.SetActive(false);
                    ImageVR.SetActive(false);
                    LightSpot.SetActive(false);
                    DrawOffWater = false;
                    particleSystem.Stop();
                    particleSystem.gameObject.SetActive(false);
                    particlesystem.gameObject.SetActive(false);
                    particlesystem.Stop();
                    jgb.transform.parent = null;
                    Slider.SetActive(false);
                    SliderVR.SetActive(false);
                    print(3);
                }
                PerTime = 0.1f;
            }
        }

        // Once isDaKong is set, this runs every frame: it replays MoveAni, keeps DaKongQi's
        // collider off and reassigns the completion callback.
        if (isDaKong)
        {
            MoveAni.Play();
            DaKongQi.GetComponent<BoxCollider>().enabled = false;
            MoveAni.OnComplete(AniPlayBackwards);
        }
        else if (DaKongQi.GetComponent<DaKongQiCtrl>().RightPos && !WaterHole.activeSelf)
        {
            DaKongQi.transform.position = new Vector3(-0.4f, DaKongQi.transform.position.y, 0);
            isDaKong = true;
            DaKongQi.layer = 0;
        }

        if (Lab3D.mouseState == 1 && IsFirstFrameDown)
        {
            IsFirstFrameDown = false;
            // A ShowLine selection naming JGB_Open toggles the jet and is then cleared, so it is
            // used once.
            if (ShowLine.NormalTr != null && ShowLine.NormalTr.name == "JGB_Open")
            {
                JgbCtrl();
                ShowLine.NormalTr = null;
                ShowLine.IsResUse = true;
            }
        }

        // A direct left click on JGB_Open toggles the jet too.
        if (Input.GetMouseButtonDown(0))
        {
            RaycastHit mouseHit;
            if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out mouseHit, 100))
            {
                if (mouseHit.collider.name == "JGB_Open")
                {
                    JgbCtrl();
                }
            }
        }

        if (Lab3D.mouseState == 0 && !IsFirstFrameDown)
        {
            IsFirstFrameDown = true;
        }
    }

    /// <summary>
    /// 控制出水
    /// </summary>
    public void JgbCtrl()
    {
        if (IsChanging)
        {
            return;
        }

        // Closing the jet sets both sliders to 0, forwards the toggle to ylscripts, and raises
        // OpenCylinder to 0.05 in dark red.
        if (isdakai)
        {
            lineperfab.SetActive(false);
            isdakai = false;
            particleSystem.GetComponent<ParticleSystem>().startColor = RecordColor;
            if (Image.activeSelf)
            {
                Image.SetActive(false);
                ImageVR.SetActive(false);
                Slider.SetActive(false);
                SliderVR.SetActive(false);
            }

            // Any call back into JgbCtrl during these writes returns at the IsChanging check.
            IsChanging = true;
            JGB_Open_Slider.value = 0f;
            JGB_Open_SliderVR.value = 0f;
            IsChanging = false;
            ylscripts.JgbCtrl();

            LightSpot.SetActive(false);
            OpenCylinder.transform.localScale = new Vector3(0.1f, 0.05f, 0.1f);
            OpenCylinder.GetComponent<MeshRenderer>().material.color = new Color(0.48235294f, 0f, 0f, 1f);
        }
        else
        {
            // Opening the jet sets both sliders to 1, shows the light spot again while draining,
            // and flattens OpenCylinder to 0.02 in full red.
            lineperfab.SetActive(true);
            isdakai = true;

            IsChanging = true;
            JGB_Open_Slider.value = 1f;
            JGB_Open_SliderVR.value = 1f;
            IsChanging = false;
            ylscripts.JgbCtrl();

            if (DrawOffWater && !LightSpot.activeSelf)
            {
                LightSpot.SetActive(true);
            }
            OpenCylinder.transform.localScale = new Vector3(0.1f, 0.02f, 0.1f);
            OpenCylinder.GetComponent<MeshRenderer>().material.color = new Color(1, 0, 0, 1f);
        }
    }

    public void AniPlayBackwards()
    {
        // Called when MoveAni completes; MoveAniBack then hands over to AniBackOver.
        MoveAniBack.Play();
        MoveAniBack.OnComplete(AniBackOver);

        MuSai.SetActive(true);
        if (MuSai.activeSelf)
        {
            // WaterHole and MuSai take DaKongQi's current height.
            WaterHole.transform.position = new Vector3(WaterHole.transform.position.x, DaKongQi.transform.position.y, 0);
            MuSai.transform.position = new Vector3(MuSai.transform.position.x, DaKongQi.transform.position.y, 0);

            // min and max share x -0.0145, a width of zero, until filling or AniBackOver sets min
            // to -0.0455.
            MuSai.transform.GetComponent<TCControler>().min = new Vector3(-0.0145f, MuSai.transform.position.y, 0f);
            MuSai.transform.GetComponent<TCControler>().max = new Vector3(-0.0145f, MuSai.transform.position.y, 0f);
            MuSai.transform.GetComponent<TCControler>().Refresh();

            Lab3D.UpdatePlayerAndPlayerControl();
        }

        // Update turns the collider off again each frame while isDaKong stays set.
        DaKongQi.GetComponent<BoxCollider>().enabled = true;
    }


    public void AniBackOver()
    {
        // Filling stops just past 1.92, so a full tank gets the third prompt and the wider MuSai
        // limits; otherwise the second prompt shows.
        if (SLPwater.transform.localScale.y >= 1.92)
        {
            BuZhouSan();
            if (MuSai.activeSelf)
            {
                MuSai.transform.GetComponent<TCControler>().min = new Vector3(-0.0455f, MuSai.transform.position.y, 0f);
                MuSai.transform.GetComponent<TCControler>().max = new Vector3(-0.0145f, MuSai.transform.position.y, 0f);
                MuSai.transform.GetComponent<TCControler>().Refresh();
            }
        }
        else
        {
            BuZhouEr();
        }

        DaKongQi.SetActive(false);
    }

    public void AddWater()
    {
        // Ignored while draining or filling; otherwise shows the pour and starts the delay.
        if (DrawOffWater)
        {
            return;
        }
        if (IsAddWater)
        {
            return;
        }
        else
        {
            ShaoBeiDaoShui.SetActive(true);
            IsStartDelay = true;
        }
    }

    public void drawwater()
    {
        if (DrawOffWater)
        {
            return;
        }
        if (IsAddWater)
        {
            return;
        }

        // For example, a level of 1.925 with the opening at y 0.5 gives (1.925 - 1.35) / 0.007,
        // about 82 steps, of which 61 run before the level drops below 1.5.
        NeedTime = (SLPwater.transform.localScale.y - (WaterHole.transform.position.y - 0.2f - 0.03f) * 5f) / WaterChangeSpeed;
        DrawOffWater = true;

        // SCwater at zero depth gets its starting size before draining grows its z.
        if (SCwater.transform.localScale.z == 0)
        {
            SCwater.transform.localScale = new Vector3(9, 2, 0);
        }
        // The jet speed restarts at 2 whenever draining begins.
        particleSystem.startSpeed = 2f;
        particleSystem.Play();
        particlesystem.gameObject.SetActive(true);
        particlesystem.Play();
    }


    public void MuSaiCtrl()
    {

        // MuSai can only be removed from a tank filled past 1.92: removing it shows the opening
        // and starts draining, and otherwise DaKongQiCtrl warns.
        if (SLPwater.transform.localScale.y >= 1.92)
        {
            MuSai.SetActive(false);
            WaterHole.SetActive(true);
            if (!DrawOffWater)
            {
                drawwater();
            }
        }
        else
        {
            DaKongQi.GetComponent<DaKongQiCtrl>().WarnMess();
        }

    }

    public void OnApplicationQuit()
    {

    }

    /// <summary>
    /// Each step helper passes two Lab3D.languagesDic texts to TiShiCtrl.instance.BuZhouMess;
    /// Start, AniBackOver and the filling branch call them.
    /// </summary>
    private static void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["打开大气阀门"], Lab3D.languagesDic["前往水箱抽取食用油"]);
    }

    private static void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["打开出水阀门"], Lab3D.languagesDic["调节水平高度位于位移传感器的中点"]);
    }
    private static void BuZhouSan()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["选择落锤的质量"], Lab3D.languagesDic["从水平设置处释放落锤进行试验"]);
    }


    /// <summary>
    /// Passes its text and 3f to TiShiCtrl.instance.TiShiMess; this class never calls it.
    /// </summary>
    public static void TiShiBuNengBaMuSai()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["请勿操作落锤组件"], 3f);
    }
}
