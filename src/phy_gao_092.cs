/*
 * Simulates assembling an optics bench in Unity. The user drags part icons onto the bench, and
 * each drop is checked against the part's target position and the parts it needs. Once every part
 * is in place, the two tall parts are locked level with the light and the power is on, a fringe
 * pattern is drawn. Its spacing and width depend on which ShuangFeng part and which colour filter
 * are active. ImageBeginDrag creates a dragged copy in FollowMoveObj, and Update moves that copy
 * along the desk collider and places it on the first frame after release; Update also animates the
 * screw (LuoSi) fitting motion and turns the measuring knob. YiQiIsWell gates CreateGanSheTiaoWen,
 * while step progress and table data live in Instance092.instance and prompts go through
 * TiShiCtrl. Every visible change is written to both the desktop and the VR canvas, sliders and
 * image lists so the two stay alike.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public partial class phy_gao_092 : MonoBehaviour
{

    /// <summary>
    /// Root of the bench; Start finds every part below it by child name, so renaming a child in the
    /// scene makes Start throw.
    /// </summary>
    GameObject Obj_ShuangFengGanSheShiYanQi;//双峰干涉仪实验仪

    GameObject Obj_DengPao;//灯泡
    GameObject Obj_ZheGuangTong;//折光筒
    /// <summary>
    /// These public part fields are overwritten in Start by name lookups, so values set in the
    /// inspector do not survive.
    /// </summary>
    public GameObject Obj_TuTouJing;//凸透镜
    public GameObject Obj_JiaChangGuan;//长夹
    public GameObject Obj_DanFeng;//单缝
    public GameObject Obj_DanFengGuan;//单缝管
    public GameObject Obj_ShuangFeng30mm;//双缝
    public GameObject Obj_ShuangFeng25mm;//双缝
    public GameObject Obj_ShuangFeng20mm;//双缝
    public GameObject Obj_LvSePianHong;//滤光片
    public GameObject Obj_LvSePianLv;//滤光片
    public GameObject Obj_LvSePianLan;//滤光片
    public GameObject Obj_GuanChaTong;//观测筒
    public GameObject Obj_CeLiangTou;//测量头
    /// <summary>
    /// Both ZhiJia objects are parented under ZheGuangTong once it is placed or the bench is shown,
    /// and put back under its parent with fixed local positions when the bench is hidden.
    /// </summary>
    GameObject Obj_ZhiJiaOne;//入瞳指示器
    GameObject Obj_ZhiJiaTwo;//出瞳指示器
    GameObject Obj_DengPaoXuXian;//灯泡虚线
    /// <summary>
    /// Objects ending in X are drop-target outlines: ImageBeginDrag shows the matching one and the
    /// release branch of Update hides it whatever the drop result.
    /// </summary>
    GameObject Obj_ZheGuangTongX;//折光筒蒙版
    GameObject Obj_TuTouJingX;//凸透镜蒙版
    GameObject Obj_TuTouJingNewText;//凸透镜标签
    GameObject Obj_ShuangFengX;//双缝蒙版标签
    GameObject Obj_DanFengGuanX;//单缝管蒙版标签
    GameObject Obj_LvSePianX;//滤光片蒙版标签
    GameObject Obj_CeLiangTouX;//测量头蒙版标签
    GameObject Obj_GuanChaTongX;//观测筒蒙版标签
    GameObject Obj_DanFengX;//单缝蒙版标签
    GameObject Obj_JiaChangGuanX;//长夹蒙版标签
    GameObject Obj_RuleX;//标尺蒙版标签
    /// <summary>
    /// Child of ZheGuangTong; its name "ZheGuangTongXX" is also the icon name that the drag and
    /// drop switches use for this part.
    /// </summary>
    GameObject Obj_ZheGuangTongXX;//折光筒蒙版

    Ray ray;//射线
    RaycastHit hit;//射线点击的碰撞

    /// <summary>
    /// Built in Start from the Default and UI layers; click rays only hit colliders on these two
    /// layers.
    /// </summary>
    LayerMask HitMask; // let the ray hit the objs in which layer,射线可以碰到物体的层
    /// <summary>
    /// True from drag start to the first release frame; while set, Update moves the dragged object
    /// to the desk hit point every frame.
    /// </summary>
    bool IsClickImage;//在调整图片状态中

    //长夹跟随移动
    GameObject Obj_DeskTop;
    /// <summary>
    /// Copy made by ImageBeginDrag; its name is set to the icon name so the release switch can pick
    /// the case, and it is destroyed on release.
    /// </summary>
    public GameObject FollowMoveObj;//跟随移动的物体

    GameObject Cylinder_DengPao;

    /// <summary>
    /// Screw currently being animated; LuoSiMoveCtrl replaces it on every fitting.
    /// </summary>
    GameObject LuoSiFollowObj;//跟随移动罗丝中的名字

    //罗丝的移动控制
    bool LuoSiIsMove;//罗丝的第二段是否能被移动

    /// <summary>
    /// False during the fast first stage toward LuoSiMoveEndPos, true during the slow, rotating
    /// second stage toward LuoSiMoveLastEndPos.
    /// </summary>
    bool LuoSiIsMoveMid;//罗丝的移动中间态

    GameObject LuoSi_ShuangFeng30;//用于停顿的罗丝
    GameObject LuoSi_ShuangFeng25;//用于停顿的罗丝
    GameObject LuoSi_ShuangFeng20;//用于停顿的罗丝
    GameObject LuoSi_DanFengGuan;//用于停顿的罗丝
    GameObject LuoSi_CeLiangTou;//用于停顿的罗丝
    GameObject LuoSi_GuanChaTong;//用于停顿的罗丝
    GameObject LuoSi_JiaChangGuan;//用于停顿的罗丝

    /// <summary>
    /// Small screws that become visible when their large screw finishes the first stage and then
    /// sink 0.003 units to XiaoLuoSiMoveEndPos.
    /// </summary>
    GameObject XiaoLuoSi_JiaChangGuan;//用于上下移动的罗丝
    GameObject XiaoLuoSi_GuanChaTong;//用于上下移动的罗丝

    /// <summary>
    /// Set when the real DanFengGuan, not a copy, is being dragged; the release branch uses it to
    /// snap the tube back or leave it where it was dropped.
    /// </summary>
    bool IsDragedDanFengGuan;//单缝管被拖拽过

    //画布
    public GameObject CanvasShow;
    public GameObject CanvasShowVR;
    public GameObject CanvasShowInMBL;
    GameObject TiaoWenPerfab;//条纹预设体
    GameObject TiaoWenPerfabVR;//条纹预设体
    /// <summary>
    /// Parent of the desktop fringe images; CreateMBL clones the parent of ListImage[0] to build
    /// the ground-glass view.
    /// </summary>
    GameObject TiaoWenPerfabParent;//条纹的父物体，为了去整个双峰间距
    //调节旋钮
    GameObject MainCamera;//主相机

    /// <summary>
    /// Desktop fringe images, indexed in parallel with ListImageVR; CreateGanSheTiaoWen reads
    /// ListImageVR[i] for every i of ListImage, so the VR list must be at least as long.
    /// </summary>
    public List<GameObject> ListImage;
    public List<GameObject> ListImageVR;

    GameObject Obj_KaZuo;//卡座
    GameObject Obj_TiaoJieXuanNiu;//调节旋钮
    GameObject XuanNiuMoveCube;//旋钮移动方块

    GameObject MoveCeLiangTou;//移动的测量头

    /// <summary>
    /// Last knob slider value seen by either slider handler; the change since then sets how far the
    /// knob model turns.
    /// </summary>
    float DownSliderValue;//滑块的初始值，用于计算滑块移动

    public Slider SliderXuanNiu;//滑动条
    public Slider SliderXuanNiuVR;//滑动条
    public Image Panel;
    public Image PanelVR;

    /// <summary>
    /// Vertical travel of the knob drag cube in one frame, turned into slider steps in Update.
    /// </summary>
    float OffestPos = 0;//两个值的偏移量
    /// <summary>
    /// DownPosition is the knob cube position at the last frame or click; the LuoSi end positions
    /// are the first-stage stop and the resting place of the animated screw, and
    /// XiaoLuoSiMoveEndPos is the small screw's resting place.
    /// </summary>
    Vector3 DownPosition, LuoSiMoveEndPos, LuoSiMoveLastEndPos, XiaoLuoSiMoveEndPos;
    /// <summary>
    /// Slider change since DownSliderValue; each unit turns the knob model 10 degrees.
    /// </summary>
    float OffestValue = 0;

    /// <summary>
    /// Power state flipped only by OpenOffCtrl; YiQiIsWell also requires it before the pattern can
    /// be shown.
    /// </summary>
    public bool DianYuanOnOffIsOpen;//电源开关是否打开
    Light LightDengPao;//点亮灯泡

    GameObject DianYuanAnNiu;
    GameObject DianYuanZhiShiDeng;
    GameObject ZhiShiDengLight;


    /// <summary>
    /// Shows 1 when power is on and 0 when off, written together with its VR twin.
    /// </summary>
    public Slider OpenSlider;

    public Slider OpenSliderVR;

    //杠杆尺和游标尺是在一起的，所以要考虑刻画
    public GameObject gangzhichi1M;
    GameObject Obj_MaoBoLi;//毛玻璃
    GameObject Obj_MaoBoLiX;//毛玻璃蒙版
    GameObject Obj_ShuangFengCylinder;//双缝仪树干

    public TCControler RuleTC;//刻画杠杆尺

    //红绿蓝光的波长
    float BoChangRed = 700f;
    float BoChangGreen = 550f;
    float BoChangBlue = 450f;

    GameObject ControllerRight;//右手射线

    public Scrollbar ScrollbarTable;//左边框的滚动条
    public Image imageScrollbarHorizontal;//滚动条的操作杆
    /// <summary>
    /// Set by the table scrollbar callback during a press so that Update leaves its handle able to
    /// receive raycasts until release.
    /// </summary>
    bool IsScrollbarTableOnValueChange = false;

    //示教整体控制
    bool IsFirstFrameUp = false;
    /// <summary>
    /// Set on every released frame and cleared by the VR click block, so a VR press is handled once
    /// rather than every frame it is held.
    /// </summary>
    bool IsFirstFrameDown = false;
    /// <summary>
    /// Set by whichever knob slider handler runs first in a press; the other handler then returns
    /// early, so a mirrored write does not turn the knob twice. Both flags clear on release.
    /// </summary>
    bool IsSliderValueChange = false;
    bool IsSliderVrValueChange = false;

    //中英切换
    public Text restart;
    public Text vrrestart;
    public Text xueShengDianYuanText;
    public Text vrxueShengDianYuanText;
    public Text biaoGeBiaoTiText;
    public Text biaoGeShuangFengJianJuText;
    public Text biaoGeFengDaoPingText;
    public Text biaoGeGuangYuanText;
    public Text biaoGeRedText;
    public Text biaoGeLvText;
    public Text biaoGeLanText;
    public Text biaoGeJiLuText;
    public Text biaoGeQingKongText;

    public Text fenBu1;
    public Text vrfenBu1;
    public Text fenBu2;
    public Text vrfenBu2;
    public Text topCeLiangTou;
    public Text topZheGuangTong;
    public Text topTuTouJing;
    public Text topJiaChangGuan;
    public Text topDanFengGuan;
    public Text topGuanChaTong;
    public Text topDanFeng;
    public Text topShuangFeng3;
    public Text topShuangFeng25;
    public Text topShuangFeng2;
    public Text topRed;
    public Text topGreen;
    public Text topBlue;
    public Text topRule;

    public Text kongZhiTx;
    public Text vrkongZhiTx;

    public Transform fenBu;
    public Transform vrfenBu;

    public TextMesh jiaoJuTx;//交距



    /// <summary>
    /// Rewrites labels from Lab3D.languagesDic; the table headers append fixed unit text after the
    /// looked-up title.
    /// </summary>
    public void ChangeLanguage()
    {
        restart.text = Lab3D.languagesDic["phy_gao_035"];
        xueShengDianYuanText.text = Lab3D.languagesDic["phy_gao_062"];
        biaoGeBiaoTiText.text = Lab3D.languagesDic["phy_gao_042"];
        biaoGeShuangFengJianJuText.text = Lab3D.languagesDic["phy_gao_086"] + "（mm）";
        biaoGeFengDaoPingText.text = Lab3D.languagesDic["phy_gao_116"] + "（条"+"/" + "20mm）";
        biaoGeGuangYuanText.text = Lab3D.languagesDic["phy_gao_148"];
        biaoGeRedText.text = Lab3D.languagesDic["phy_gao_160"];
        biaoGeLvText.text = Lab3D.languagesDic["phy_gao_172"];
        biaoGeLanText.text = Lab3D.languagesDic["phy_gao_184"];
        biaoGeJiLuText.text = Lab3D.languagesDic["phy_gao_010"];
        biaoGeQingKongText.text = Lab3D.languagesDic["phy_gao_034"];
        vrrestart.text = Lab3D.languagesDic["phy_gao_035"];
        vrxueShengDianYuanText.text = Lab3D.languagesDic["phy_gao_062"];
    }

    // Use this for initialization
    void Start()
    {
        ChangeLanguage();
        // Camera start position, look-at point and background must be set before iniTCamrea uses
        // them for the main camera.
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0.13f, 0.29f, -0.85f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.13f, 0.25f, 0f);
        Lab3D.labScene.backGroundColor1 = new Color(0.3137255f, 0.3137255f, 0.3137255f, 1f);
        Lab3D.labScene.iniTCamrea(GameObject.Find("Main Camera").GetComponent<Camera>(), 1);

        // Scene identity values read elsewhere through the Lab3D statics.
        Lab3D.currentSceneName = "phy_gao_092";
        Lab3D.currentSceneTitleName = "Magnetic Transducer";
        Lab3D.currentSceneNotesName = "JurisGAO_05";
        Lab3D.titleNamePY = "ShuangFengGanShe";

        // Reference lookups below depend on exact names in the scene hierarchy; Transform.Find
        // returns null for a missing child and the following .gameObject then throws.
        Obj_ShuangFengGanSheShiYanQi = GameObject.Find("ShuangFengGanSheShiYanQi");
        Obj_DengPao = Obj_ShuangFengGanSheShiYanQi.transform.Find("DengPao").gameObject;
        Obj_ZheGuangTong = Obj_ShuangFengGanSheShiYanQi.transform.Find("ZheGuangTong").gameObject;
        Obj_TuTouJing = Obj_ShuangFengGanSheShiYanQi.transform.Find("TuTouJing").gameObject;
        Obj_JiaChangGuan = Obj_ShuangFengGanSheShiYanQi.transform.Find("JiaChangGuan").gameObject;
        Obj_DanFeng = Obj_ShuangFengGanSheShiYanQi.transform.Find("danfeng").gameObject;
        Obj_DanFengGuan = Obj_ShuangFengGanSheShiYanQi.transform.Find("DanFengGuan").gameObject;
        Obj_ShuangFeng30mm = Obj_ShuangFengGanSheShiYanQi.transform.Find("ShuangFeng30mm").gameObject;
        Obj_ShuangFeng25mm = Obj_ShuangFengGanSheShiYanQi.transform.Find("ShuangFeng25mm").gameObject;
        Obj_ShuangFeng20mm = Obj_ShuangFengGanSheShiYanQi.transform.Find("ShuangFeng20mm").gameObject;
        Obj_LvSePianHong = Obj_ShuangFengGanSheShiYanQi.transform.Find("LvSePianHong").gameObject;
        Obj_LvSePianLv = Obj_ShuangFengGanSheShiYanQi.transform.Find("LvSePianLv").gameObject;
        Obj_LvSePianLan = Obj_ShuangFengGanSheShiYanQi.transform.Find("LvSePianLan").gameObject;
        Obj_GuanChaTong = Obj_ShuangFengGanSheShiYanQi.transform.Find("GuanChaTong").gameObject;
        Obj_CeLiangTou = Obj_ShuangFengGanSheShiYanQi.transform.Find("CeLiangTou").gameObject;
        Obj_ZheGuangTongX = Obj_ShuangFengGanSheShiYanQi.transform.Find("ZheGuangTongX").gameObject;
        Obj_ZhiJiaOne = Obj_ShuangFengGanSheShiYanQi.transform.Find("ZhiJiaOne").gameObject;
        Obj_ZhiJiaTwo = Obj_ShuangFengGanSheShiYanQi.transform.Find("ZhiJiaTwo").gameObject;
        Obj_DengPaoXuXian = Obj_DengPao.transform.Find("Cylinder").gameObject;
        Obj_TuTouJingX = Obj_ShuangFengGanSheShiYanQi.transform.Find("TuTouJingX").gameObject;
        Obj_ShuangFengX = Obj_ShuangFengGanSheShiYanQi.transform.Find("ShuangFengX").gameObject;
        Obj_DanFengGuanX = Obj_ShuangFengGanSheShiYanQi.transform.Find("DanFengGuanX").gameObject;
        Obj_LvSePianX = Obj_ShuangFengGanSheShiYanQi.transform.Find("LvSePianX").gameObject;
        Obj_CeLiangTouX = Obj_ShuangFengGanSheShiYanQi.transform.Find("CeLiangTouX").gameObject;
        Obj_GuanChaTongX = Obj_ShuangFengGanSheShiYanQi.transform.Find("GuanChaTongX").gameObject;
        Obj_DanFengX = Obj_ShuangFengGanSheShiYanQi.transform.Find("DanFengX").gameObject;
        Obj_JiaChangGuanX = Obj_ShuangFengGanSheShiYanQi.transform.Find("JiaChangGuanX").gameObject;
        Obj_ZheGuangTongXX = Obj_ZheGuangTong.transform.Find("ZheGuangTongXX").gameObject;
        Obj_TuTouJingNewText = Obj_TuTouJing.transform.Find("NewText").gameObject;

        // Path lookup through two levels to the scale mark that serves as the drop target for the
        // rule.
        Obj_RuleX = Obj_ShuangFengGanSheShiYanQi.transform.Find("Scale1/Plane2/phy_zhi_zhi_mei_miao_gan_kedu(Clone)").gameObject;
        LuoSiFollowObj = GameObject.Find("LuoSiFollowObj");

        LuoSi_ShuangFeng30 = Obj_ShuangFeng30mm.transform.Find("LuoSi").gameObject;
        LuoSi_ShuangFeng25 = Obj_ShuangFeng25mm.transform.Find("LuoSi").gameObject;
        LuoSi_ShuangFeng20 = Obj_ShuangFeng20mm.transform.Find("LuoSi").gameObject;
        LuoSi_DanFengGuan = Obj_DanFengGuan.transform.Find("LuoSi_DanFengGuan").gameObject;
        // For the measuring head the fitted part is the black moving part, which LuoSiMoveCtrl
        // animates like a screw.
        LuoSi_CeLiangTou = Obj_CeLiangTou.transform.Find("MoveCeLiangTou_Black").gameObject;//测量头罗丝
        LuoSi_GuanChaTong = Obj_GuanChaTong.transform.Find("LuoSi_GuanChaTong").gameObject;
        LuoSi_JiaChangGuan = Obj_JiaChangGuan.transform.Find("LuoSi_JiaChangGuan").gameObject;

        XiaoLuoSi_JiaChangGuan = Obj_JiaChangGuan.transform.Find("XiaoLuoSi_JiaChangGuan").gameObject;
        XiaoLuoSi_GuanChaTong = Obj_GuanChaTong.transform.Find("XiaoLuoSi_GuanChaTong").gameObject;
        Cylinder_DengPao = Obj_DengPao.transform.Find("Cylinder").gameObject;

        // "Canvas" holds the desktop UI and "Canvas (1)" the VR UI; each desktop element found
        // below has a VR twin under the same child name.
        CanvasShow = GameObject.Find("Canvas").transform.Find("CanvasShow").gameObject;
        CanvasShowVR = GameObject.Find("Canvas (1)").transform.Find("CanvasShow").gameObject;
        CanvasShowInMBL = Obj_CeLiangTou.transform.Find("CanvasShowInMBL").gameObject;
        TiaoWenPerfabParent = GameObject.Find("Canvas").transform.Find("TiaoWenParent").gameObject;
        TiaoWenPerfab = TiaoWenPerfabParent.transform.Find("WanXiangJiJieMian01 (1)").gameObject;
        TiaoWenPerfabVR = GameObject.Find("Canvas (1)").transform.Find("WanXiangJiJieMian01 (1)").gameObject;
        MainCamera = GameObject.Find("Main Camera");

        Obj_KaZuo = Obj_CeLiangTou.transform.Find("KaZuo").gameObject;
        Obj_TiaoJieXuanNiu = Obj_KaZuo.transform.Find("TiaoJieXuanNiu").gameObject;
        XuanNiuMoveCube = GameObject.Find("XuanNiuMoveCube").gameObject;//调节旋钮
        SliderXuanNiu = GameObject.Find("Canvas").transform.Find("SliderXuanNiu").GetComponent<Slider>();
        SliderXuanNiuVR = GameObject.Find("Canvas (1)").transform.Find("SliderXuanNiu").GetComponent<Slider>();
        Panel = GameObject.Find("Canvas").transform.Find("Panel").GetComponent<Image>();
        PanelVR = GameObject.Find("Canvas (1)").transform.Find("Panel").GetComponent<Image>();
        MoveCeLiangTou = Obj_CeLiangTou.transform.Find("MoveCeLiangTou_Cylinder_Black").gameObject;//测量头
        // Baseline for the first knob change, so the knob model turns only by later differences.
        DownSliderValue = SliderXuanNiu.value;

        DianYuanAnNiu = GameObject.Find("DianYuan/Plane_XieShiDeng").transform.Find("Plane_AnNiu").gameObject;
        DianYuanZhiShiDeng = GameObject.Find("DianYuan/Plane_XieShiDeng").transform.Find("Plane").gameObject;
        // The emission keyword is enabled once here so that the _EmissionColor writes in
        // OpenOffCtrl light up the indicator.
        DianYuanZhiShiDeng.GetComponent<MeshRenderer>().material.EnableKeyword("_EMISSION");
        ZhiShiDengLight = DianYuanZhiShiDeng.transform.GetChild(0).gameObject;
        LightDengPao = Obj_DengPao.GetComponent<Light>();

        HitMask = 1 << LayerMask.NameToLayer("Default") | 1 << LayerMask.NameToLayer("UI");
        OpenSlider = GameObject.Find("Canvas").transform.Find("OpenSlider").GetComponent<Slider>();
        OpenSliderVR = GameObject.Find("Canvas (1)").transform.Find("OpenSlider").GetComponent<Slider>();

        gangzhichi1M = Obj_ShuangFengGanSheShiYanQi.transform.Find("gangzhichi1M").gameObject;
        RuleTC = gangzhichi1M.GetComponent<TCControler>();
        Obj_MaoBoLi = Obj_CeLiangTouX.transform.Find("MaoBoLi").gameObject;
        Obj_MaoBoLiX = Obj_CeLiangTouX.transform.Find("MaoBoLiX").gameObject;
        Obj_ShuangFengCylinder = Obj_ShuangFeng25mm.transform.Find("Cylinder").gameObject;
        Obj_DeskTop = GameObject.Find("DeskTop");

        // Reference setup must finish before step one starts, since the step code can call back
        // into this class.
        Instance092.instance.BuZhouOne();
    }
    /// <summary>
    /// Waits 0.1 seconds and does nothing more.
    /// </summary>
    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }

    /// <summary>
    /// Runs each frame in this order: drag follow, click handling for mouse and VR, drop on
    /// release, screw animation, knob drag, then re-arming the once-per-press flags; the flags for
    /// the next press are set only at the end.
    /// </summary>
    void Update()
    {
        //拖拽中的物体跟随射线移动
        if (IsClickImage)
        {
            // When CameraMain_S.IsChange is set, the ray comes from the right controller, fetched
            // lazily from ShowLine; otherwise it comes from the mouse.
            if (CameraMain_S.IsChange)
            {
                if (ControllerRight == null)
                {
                    ControllerRight = ShowLine.VRcontroller_obj;
                }
                ray = new Ray(ControllerRight.transform.position, ControllerRight.transform.forward);
            }
            else
            {
                ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            }
            // Only the DeskTop layer is hit here, and Obj_DeskTop is switched on for the length of
            // a drag, so the dragged object slides over the desk surface.
            Physics.Raycast(ray, out hit, Mathf.Infinity, 1 << LayerMask.NameToLayer("DeskTop"));
            // A dragged tube moves the real object, while other drags move the copy.
            if (IsDragedDanFengGuan)
            {
                Obj_DanFengGuan.transform.position = hit.point;
            }
            else
            {
                FollowMoveObj.transform.position = hit.point;//跟随鼠标移动
            }
        }

        //鼠标点击
        if (Input.GetMouseButtonDown(0))
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            // Mouse clicks test the HitMask layers up to 100 units away; several branches below
            // can act on one click since they are separate ifs.
            if (Physics.Raycast(ray, out hit, 100, HitMask))
            {
                //拖动单缝管
                if ((hit.collider.name == "DanFengGuan") && (!IsClickImage) && (Instance092.instance.Bool_BuZhouSeven))
                {
                    IsClickImage = true;
                    IsDragedDanFengGuan = true;
                    Lab3D.isMouseCtrlButton = true;
                    CanvasShow.SetActive(false);
                    CanvasShowVR.SetActive(false);
                    CanvasShowInMBL.SetActive(false);
                    Obj_DeskTop.SetActive(true);
                }
                // Records the knob cube position at press time so the first knob-drag frame
                // measures travel from here.
                if (hit.collider.name == "XuanNiuMoveCube")
                {
                    DownPosition = hit.collider.transform.position;
                }
                if (hit.collider.name == DianYuanAnNiu.name)
                {
                    OpenOffCtrl();
                }
                // Clicking ZheGuangTong during a screw animation ends it at once by jumping every
                // moving screw to its final position.
                if ((hit.collider.name == Obj_ZheGuangTong.name) && LuoSiIsMove)
                {
                    LuoSiFollowObj.transform.position = LuoSiMoveLastEndPos;//做容错处理
                    if (XiaoLuoSi_JiaChangGuan.activeSelf)
                    {
                        XiaoLuoSi_JiaChangGuan.transform.position = XiaoLuoSiMoveEndPos;
                    }
                    if (XiaoLuoSi_GuanChaTong.activeSelf)
                    {
                        XiaoLuoSi_GuanChaTong.transform.position = XiaoLuoSiMoveEndPos;
                    }
                    LuoSiIsMove = false;
                    LuoSiIsMoveMid = false;
                }
            }
        }

        //VR手柄点击
        if (CameraMain_S.IsChange && CameraMain_S.IsVR && (Lab3D.mouseState == 1) && IsFirstFrameDown)
        {
            IsFirstFrameDown = false;
            if (ControllerRight == null)
            {
                ControllerRight = ShowLine.VRcontroller_obj;
            }
            ray = new Ray(ControllerRight.transform.position, ControllerRight.transform.forward);
            if (Physics.Raycast(ray, out hit, 100, HitMask))
            {
                //拖动单缝管
                if ((hit.collider.name == "DanFengGuan") && (!IsClickImage) && (Instance092.instance.Bool_BuZhouSeven))
                {
                    IsClickImage = true;
                    IsDragedDanFengGuan = true;
                    Lab3D.isMouseCtrlButton = true;
                    CanvasShow.SetActive(false);
                    CanvasShowVR.SetActive(false);
                    CanvasShowInMBL.SetActive(false);
                    Obj_DeskTop.SetActive(true);
                }
                if (hit.collider.name == "XuanNiuMoveCube")
                {
                    DownPosition = hit.collider.transform.position;
                }
                if (hit.collider.name == DianYuanAnNiu.name)
                {
                    OpenOffCtrl();
                }
                if ((hit.collider.name == Obj_ZheGuangTong.name) && LuoSiIsMove)
                {
                    LuoSiFollowObj.transform.position = LuoSiMoveLastEndPos;//做容错处理
                    if (XiaoLuoSi_JiaChangGuan.activeSelf)
                    {
                        XiaoLuoSi_JiaChangGuan.transform.position = XiaoLuoSiMoveEndPos;
                    }
                    if (XiaoLuoSi_GuanChaTong.activeSelf)
                    {
                        XiaoLuoSi_GuanChaTong.transform.position = XiaoLuoSiMoveEndPos;
                    }
                    LuoSiIsMove = false;
                    LuoSiIsMoveMid = false;
                }
            }
        }

        //折光筒或凸透镜处于拖动层时显示灯泡光柱
        if ((Obj_ZheGuangTong.layer == LayerMask.NameToLayer("UI")) || (Obj_TuTouJing.layer == LayerMask.NameToLayer("UI")))
        {
            if (!Cylinder_DengPao.activeSelf)
            {
                Cylinder_DengPao.SetActive(true);
            }
        }

        //鼠标抬起，放置拖拽的物体
        if ((Lab3D.mouseState == 0) && IsFirstFrameUp)
        {
            IsFirstFrameUp = false;
            // Copies are placed through this switch, while the real tube is handled further down.
            if (IsClickImage && !IsDragedDanFengGuan)
            {
                switch (FollowMoveObj.name)
                {
                    case "ZheGuangTongXX"://折光筒
                        // A drop counts only within 0.1 units of the hidden part's own position; a
                        // drop farther away only hides the outline.
                        if (Vector3.Distance(FollowMoveObj.transform.position, Obj_ZheGuangTong.transform.position) <= 0.1)
                        {
                            Obj_ZheGuangTong.SetActive(true);
                            // Untagged marks the part as placed but not yet level; the check after
                            // this switch locks it when its height matches the light column.
                            Obj_ZheGuangTong.tag = "Untagged";
                            // Stores the current local position in the part's TCControler before
                            // the player control refresh.
                            Obj_ZheGuangTong.GetComponent<TCControler>().localPosition = Obj_ZheGuangTong.transform.localPosition;
                            Lab3D.UpdatePlayerAndPlayerControl();
                            Obj_ZhiJiaOne.transform.SetParent(Obj_ZheGuangTong.transform);
                            Obj_ZhiJiaTwo.transform.SetParent(Obj_ZheGuangTong.transform);
                            // Step three needs both tall parts, so whichever one is placed second
                            // advances to it; with only ZheGuangTong placed the step is two.
                            if (Obj_TuTouJing.activeSelf)
                            {
                                Instance092.instance.BuZhouThree();
                            }
                            else
                            {
                                Instance092.instance.BuZhouTwo();
                            }
                        }
                        Obj_ZheGuangTongX.SetActive(false);//折光筒蒙版
                        break;
                    case "MoveCeLiangTou_Cylinder_Black"://测量头
                        if (Vector3.Distance(FollowMoveObj.transform.position, Obj_CeLiangTou.transform.position) <= 0.1)
                        {
                            // The measuring head needs JiaChangGuan already fitted; otherwise only
                            // a prompt is shown and the head stays hidden.
                            if (Obj_JiaChangGuan.activeSelf)
                            {
                                Obj_CeLiangTou.SetActive(true);
                                // MoveState 1 starts the part 0.03 below its seat and screws it
                                // upward into place.
                                LuoSiMoveCtrl(LuoSi_CeLiangTou, 1);
                                SliderXuanNiu.gameObject.SetActive(true);
                                SliderXuanNiuVR.gameObject.SetActive(true);
                                Panel.gameObject.SetActive(true);
                                PanelVR.gameObject.SetActive(true);
                            }
                            else
                            {
                                TiShiAnZhuangJiaChangGuan();
                            }
                        }
                        Obj_CeLiangTouX.SetActive(false);//测量头蒙版
                        break;
                    // Placing any ShuangFeng part sets step four and screws it in from above
                    // (MoveState 0); a visible data table is cleared because readings for the
                    // earlier slit no longer apply.
                    case "ShuangFeng25mm"://双缝
                        if (Vector3.Distance(FollowMoveObj.transform.position, Obj_ShuangFeng25mm.transform.position) <= 0.1)
                        {
                            Obj_ShuangFeng25mm.SetActive(true);
                            Instance092.instance.BuZhouFour();
                            LuoSiMoveCtrl(LuoSi_ShuangFeng25, 0);
                        }
                        Obj_ShuangFengX.SetActive(false);
                        if (Instance092.instance._DataCtrl092.Table.activeSelf)
                        {
                            Instance092.instance._DataCtrl092.ChangeSizeAndClearTable(true);
                        }
                        break;
                    // The lens label hidden at drag start is shown again on a successful drop.
                    case "TuTouJing"://凸透镜
                        if (Vector3.Distance(FollowMoveObj.transform.position, Obj_TuTouJing.transform.position) <= 0.1)
                        {
                            Obj_TuTouJing.SetActive(true);
                            Obj_TuTouJingNewText.SetActive(true);
                            Obj_TuTouJing.GetComponent<TCControler>().localPosition = Obj_TuTouJing.transform.localPosition;
                            Obj_TuTouJing.tag = "Untagged";
                            Lab3D.UpdatePlayerAndPlayerControl();
                            if (Obj_ZheGuangTong.activeSelf)
                            {
                                Instance092.instance.BuZhouThree();
                            }
                        }
                        Obj_TuTouJingX.SetActive(false);//凸透镜蒙版
                        break;
                    // A filter needs DanFeng already fitted; a successful drop moves to step five
                    // and zeroes the two recorded indexes of the data controller.
                    case "LvSeFengXP_Hong"://红色滤光片
                        if (Vector3.Distance(FollowMoveObj.transform.position, Obj_LvSePianHong.transform.position) <= 0.1)
                        {
                            if (Obj_DanFeng.activeSelf)
                            {
                                Obj_LvSePianHong.SetActive(true);
                                Instance092.instance.BuZhouFive();
                                Instance092.instance._DataCtrl092.RecordIndexOne = 0f;
                                Instance092.instance._DataCtrl092.RecordIndexTwo = 0f;
                            }
                            else
                            {
                                TiShiAnZhuangDanFeng();
                            }
                            // Reparenting happens even when the drop fails for lack of a single
                            // slit, leaving the inactive red filter under the tube. The green and
                            // blue branches instead reparent only when the drop succeeds.
                            Obj_LvSePianHong.transform.SetParent(Obj_DanFengGuan.transform);
                            if (YiQiIsWell())
                            {
                                CreateGanSheTiaoWen();
                            }
                        }
                        Obj_LvSePianX.SetActive(false);
                        break;
                    // MoveState 2 offsets and screws along z rather than y.
                    case "JiaChangGuan"://长夹
                        if (Vector3.Distance(FollowMoveObj.transform.position, Obj_JiaChangGuan.transform.position) <= 0.1)
                        {
                            Obj_JiaChangGuan.SetActive(true);
                            LuoSiMoveCtrl(LuoSi_JiaChangGuan, 2);
                        }
                        Obj_JiaChangGuanX.SetActive(false);
                        break;
                    case "ShuangFeng20mm"://双缝
                        if (Vector3.Distance(FollowMoveObj.transform.position, Obj_ShuangFeng20mm.transform.position) <= 0.1)
                        {
                            Obj_ShuangFeng20mm.SetActive(true);
                            Instance092.instance.BuZhouFour();
                            LuoSiMoveCtrl(LuoSi_ShuangFeng20, 0);
                        }
                        Obj_ShuangFengX.SetActive(false);
                        if (Instance092.instance._DataCtrl092.Table.activeSelf)
                        {
                            Instance092.instance._DataCtrl092.ChangeSizeAndClearTable(true);
                        }
                        break;
                    // DanFeng needs DanFengGuan already present and advances no step.
                    case "DanFeng"://单缝
                        if (Vector3.Distance(FollowMoveObj.transform.position, Obj_DanFeng.transform.position) <= 0.1)
                        {
                            if (Obj_DanFengGuan.activeSelf)
                            {
                                Obj_DanFeng.SetActive(true);
                            }
                            else
                            {
                                TiShiAnZhuangDanFengTong();
                            }
                        }
                        Obj_DanFengX.SetActive(false);
                        break;
                    // Unlike the red branch, the green and blue branches run the setup check only
                    // after a successful drop.
                    case "LvSeFengXP_Lv"://绿色滤光片
                        if (Vector3.Distance(FollowMoveObj.transform.position, Obj_LvSePianLv.transform.position) <= 0.1)
                        {
                            if (Obj_DanFeng.activeSelf)
                            {
                                Obj_LvSePianLv.SetActive(true);
                                Instance092.instance.BuZhouFive();
                                Instance092.instance._DataCtrl092.RecordIndexOne = 0f;
                                Instance092.instance._DataCtrl092.RecordIndexTwo = 0f;
                                Obj_LvSePianLv.transform.SetParent(Obj_DanFengGuan.transform);
                                if (YiQiIsWell())
                                {
                                    CreateGanSheTiaoWen();
                                }
                            }
                            else
                            {
                                TiShiAnZhuangDanFeng();
                            }
                        }
                        Obj_LvSePianX.SetActive(false);
                        break;
                    case "LvSeFengXP_Lan"://蓝色滤光片
                        if (Vector3.Distance(FollowMoveObj.transform.position, Obj_LvSePianLan.transform.position) <= 0.1)
                        {
                            if (Obj_DanFeng.activeSelf)
                            {
                                Obj_LvSePianLan.SetActive(true);
                                Instance092.instance.BuZhouFive();
                                Instance092.instance._DataCtrl092.RecordIndexOne = 0f;
                                Instance092.instance._DataCtrl092.RecordIndexTwo = 0f;
                                Obj_LvSePianLan.transform.SetParent(Obj_DanFengGuan.transform);
                                if (YiQiIsWell())
                                {
                                    CreateGanSheTiaoWen();
                                }
                            }
                            else
                            {
                                TiShiAnZhuangDanFeng();
                            }
                        }
                        Obj_LvSePianX.SetActive(false);
                        break;
                    case "ShuangFeng30mm"://双缝
                        if (Vector3.Distance(FollowMoveObj.transform.position, Obj_ShuangFeng30mm.transform.position) <= 0.1)
                        {
                            Obj_ShuangFeng30mm.SetActive(true);
                            Instance092.instance.BuZhouFour();
                            LuoSiMoveCtrl(LuoSi_ShuangFeng30, 0);
                        }
                        Obj_ShuangFengX.SetActive(false);
                        if (Instance092.instance._DataCtrl092.Table.activeSelf)
                        {
                            Instance092.instance._DataCtrl092.ChangeSizeAndClearTable(true);
                        }
                        break;
                    // The viewing tube needs the measuring head and advances to step six; the
                    // setup check still runs when the prerequisite is missing.
                    case "GuanChaTong"://观测筒
                        if (Vector3.Distance(FollowMoveObj.transform.position, Obj_GuanChaTong.transform.position) <= 0.1)
                        {
                            if (Obj_CeLiangTou.activeSelf)
                            {
                                Obj_GuanChaTong.SetActive(true);
                                LuoSiMoveCtrl(LuoSi_GuanChaTong, 1);
                                Instance092.instance.BuZhouSix();
                            }
                            else
                            {
                                TiShiAnZhuangCeLiangTou();
                            }
                            if (YiQiIsWell())
                            {
                                CreateGanSheTiaoWen();
                            }
                        }
                        Obj_GuanChaTongX.SetActive(false);//观测筒蒙版
                        break;
                    // The rule's target is the scale mark outline, not the rule's own position.
                    case "gangzhichi1M"://杠杆尺
                        if (Vector3.Distance(FollowMoveObj.transform.position, Obj_RuleX.transform.position) <= 0.1)
                        {
                            gangzhichi1M.SetActive(true);
                        }
                        Obj_RuleX.SetActive(false);//标尺蒙版
                        break;
                    case "DanFengGuan"://单缝管
                        if (Vector3.Distance(FollowMoveObj.transform.position, Obj_DanFengGuan.transform.position) <= 0.1)
                        {
                            // The tube can be fitted only over a ShuangFeng part that is already
                            // present.
                            if (Obj_ShuangFeng20mm.activeSelf || Obj_ShuangFeng25mm.activeSelf || Obj_ShuangFeng30mm.activeSelf)
                            {
                                Obj_DanFengGuan.SetActive(true);
                                LuoSiMoveCtrl(LuoSi_DanFengGuan, 1);
                            }
                            else
                            {
                                TiShiAnZhuangShuangFeng();
                            }
                            if (YiQiIsWell())
                            {
                                CreateGanSheTiaoWen();
                            }
                        }
                        Obj_DanFengGuanX.SetActive(false);
                        break;
                    default:
                        break;
                }
            }

            //折光筒与光线在一水平线上时固定
            if (Obj_ZheGuangTong.tag == "Untagged")
            {
                // Locks when within 0.006 of the light column height. The exact local y of -0.0257
                // written here is what YiQiIsWell compares with ==, so the two constants must
                // match.
                if (Mathf.Abs(Obj_DengPaoXuXian.transform.position.y - Obj_ZheGuangTong.transform.position.y) <= 0.006)
                {
                    Obj_ZheGuangTong.layer = LayerMask.NameToLayer("Default");
                    Obj_ZheGuangTong.tag = "GuDing";
                    Obj_ZheGuangTong.transform.localPosition = new Vector3(Obj_ZheGuangTong.transform.localPosition.x, -0.0257f, Obj_ZheGuangTong.transform.localPosition.z);
                    Lab3D.UpdatePlayerAndPlayerControl();
                    if (YiQiIsWell())
                    {
                        CreateGanSheTiaoWen();
                    }
                }
                if (!Cylinder_DengPao.activeSelf)
                {
                    Cylinder_DengPao.SetActive(true);
                }
            }

            //凸透镜与光线在一水平线上时固定
            if ((Obj_TuTouJing.tag == "Untagged") && (Mathf.Abs(Obj_DengPaoXuXian.transform.position.y - (Obj_TuTouJing.transform.position.y + 0.0355f)) <= 0.006))
            {
                Obj_TuTouJing.layer = LayerMask.NameToLayer("Default");
                Obj_TuTouJing.tag = "GuDing";
                Obj_TuTouJing.transform.localPosition = new Vector3(Obj_TuTouJing.transform.localPosition.x, 0.2155f, Obj_TuTouJing.transform.localPosition.z);
                Lab3D.UpdatePlayerAndPlayerControl();
                if (YiQiIsWell())
                {
                    CreateGanSheTiaoWen();
                }
            }

            //单缝管靠近原位则归位
            if (IsDragedDanFengGuan)
            {
                if (Vector3.Distance(Obj_DanFengGuanX.transform.position, Obj_DanFengGuan.transform.position) <= 0.1)
                {
                    Obj_DanFengGuan.transform.position = Obj_DanFengGuanX.transform.position;
                    if (YiQiIsWell())
                    {
                        CreateGanSheTiaoWen();
                    }
                    // Putting the tube back after a slit swap from step eight on (RecordShuangFengSize
                    // ≠ 0) moves to step nine, and the swap record is cleared so this happens once
                    // per swap.
                    if (Instance092.instance.Bool_BuZhouSeven && Instance092.instance.Bool_BuZhouEight && (Instance092.instance.RecordShuangFengSize != 0f))
                    {
                        Instance092.instance.BuZhouNine();
                        Instance092.instance.RecordShuangFengSize = 0f;
                    }
                }
                IsDragedDanFengGuan = false;
            }

            // YiQiIsWell runs again here and can show its level prompt or call BuZhouSeven again
            // even after an earlier branch already called it.
            if (!YiQiIsWell())
            {
                CanvasShow.SetActive(false);
                CanvasShowVR.SetActive(false);
                CanvasShowInMBL.SetActive(false);
            }
            IsClickImage = false;
            Obj_DeskTop.SetActive(false);
            Destroy(FollowMoveObj);
            // Layers return to Default so the next click ray and the light-column test treat the
            // tall parts as still.
            Obj_ZheGuangTong.layer = LayerMask.NameToLayer("Default");
            Obj_TuTouJing.layer = LayerMask.NameToLayer("Default");
            Cylinder_DengPao.SetActive(false);
            // The knob drag cube is put back on the knob so the next knob drag starts from the
            // knob itself.
            XuanNiuMoveCube.transform.position = Obj_TiaoJieXuanNiu.transform.position;
            // A rule within 0.015 units of ShuangFeng25mm along x snaps to the same x.
            if (Mathf.Abs(Obj_ShuangFeng25mm.transform.position.x - gangzhichi1M.transform.position.x) <= 0.015)
            {
                gangzhichi1M.transform.position = new Vector3(Obj_ShuangFeng25mm.transform.position.x, gangzhichi1M.transform.position.y, gangzhichi1M.transform.position.z);
            }
        }

        //罗丝的移动控制
        if (LuoSiIsMove)
        {
            if (!LuoSiIsMoveMid)
            {
                LuoSiFollowObj.transform.position = Vector3.MoveTowards(LuoSiFollowObj.transform.position, LuoSiMoveEndPos, 0.0005f);
            }
            else
            {
                LuoSiFollowObj.transform.position = Vector3.MoveTowards(LuoSiFollowObj.transform.position, LuoSiMoveLastEndPos, 5e-05f);
                LuoSiFollowObj.transform.localEulerAngles -= new Vector3(0, 0, 2);
                if (XiaoLuoSi_JiaChangGuan.activeSelf && (LuoSiFollowObj.name == "LuoSi_JiaChangGuan"))
                {
                    XiaoLuoSi_JiaChangGuan.transform.position = Vector3.MoveTowards(XiaoLuoSi_JiaChangGuan.transform.position, XiaoLuoSiMoveEndPos, 3e-05f);
                }
                if (XiaoLuoSi_GuanChaTong.activeSelf && (LuoSiFollowObj.name == "LuoSi_GuanChaTong"))
                {
                    XiaoLuoSi_GuanChaTong.transform.position = Vector3.MoveTowards(XiaoLuoSi_GuanChaTong.transform.position, XiaoLuoSiMoveEndPos, 3e-05f);
                }
            }
            //第一段移动结束，进入中间态
            if (LuoSiFollowObj.transform.position == LuoSiMoveEndPos)
            {
                LuoSiIsMoveMid = true;
                if (LuoSiFollowObj.name == "LuoSi_JiaChangGuan")
                {
                    XiaoLuoSiMoveEndPos = XiaoLuoSi_JiaChangGuan.transform.position;
                    XiaoLuoSi_JiaChangGuan.transform.position += new Vector3(0, 0.003f, 0);
                    XiaoLuoSi_JiaChangGuan.SetActive(true);
                }
                if (LuoSiFollowObj.name == "LuoSi_GuanChaTong")
                {
                    XiaoLuoSiMoveEndPos = XiaoLuoSi_GuanChaTong.transform.position;
                    XiaoLuoSi_GuanChaTong.transform.position += new Vector3(0, 0.003f, 0);
                    XiaoLuoSi_GuanChaTong.SetActive(true);
                }
            }
            // Vector3 == in Unity is an approximate comparison, and MoveTowards lands exactly on
            // its target, so this ends the animation on the arrival frame.
            if (LuoSiFollowObj.transform.position == LuoSiMoveLastEndPos)
            {
                LuoSiIsMove = false;
                LuoSiIsMoveMid = false;
            }
        }

        //旋钮的拖动
        if ((Lab3D.mouseState == 1) && (XuanNiuMoveCube.layer == LayerMask.NameToLayer("UI")))
        {
            OffestPos = XuanNiuMoveCube.transform.position.y - DownPosition.y;
            SliderXuanNiu.value += (int)(OffestPos * 10000f) / 10;
            DownPosition = XuanNiuMoveCube.transform.position;
        }

        // On release the click flag is re-armed, the slider guards clear and the scrollbar handle
        // takes raycasts again.
        if (Lab3D.mouseState == 0)
        {
            IsFirstFrameDown = true;
            IsScrollbarTableOnValueChange = false;
            IsSliderValueChange = false;
            IsSliderVrValueChange = false;
            if (!imageScrollbarHorizontal.raycastTarget)
            {
                imageScrollbarHorizontal.raycastTarget = true;
            }
        }

        // During a press that did not start on the table scrollbar its handle stops catching
        // raycasts, so a drag across the table does not grab it.
        if (Lab3D.mouseState == 1)
        {
            IsFirstFrameUp = true;
            if (!IsScrollbarTableOnValueChange && imageScrollbarHorizontal.raycastTarget)
            {
                imageScrollbarHorizontal.raycastTarget = false;
            }
        }
    }

    /// <summary>
    /// 一倍速暗格图
    /// </summary>
    public void CreateGanSheTiaoWen()
    {
        // With the power off, OpenOffCtrl turns it on and, if YiQiIsWell passes, builds the
        // pattern itself before this call goes on to build it again.
        if (!DianYuanOnOffIsOpen)
        {
            OpenOffCtrl();
        }
        CanvasShow.SetActive(true);//打开画布
        CanvasShowVR.SetActive(true);//打开VR画布
        CanvasShowInMBL.SetActive(true);
        //销毁子物体
        foreach (Transform child in CanvasShowInMBL.transform)
        {
            Destroy(child.gameObject);
        }
        // Fringe step in local units. Example with ShuangFeng25mm and red: 2828*700 = 1,979,600,
        // divided by 20,000,000 gives about 0.099. Zero when no slit and filter pair matches, and
        // then all fringes stack at the centre.
        float jilu = (ReturnJianJu() / 20000000);
        //修改图片放大倍数，和双峰间距大小对应起来
        float beishu = ReturnScaleX() / 20000;
        TiaoWenPerfab.transform.localScale = new Vector3(beishu, 1, 1);
        TiaoWenPerfabVR.transform.localScale = new Vector3(beishu, 1, 1);

        //红色滤光片
        if (Obj_LvSePianHong.activeSelf)
        {
            TiaoWenPerfab.GetComponent<Image>().color = new Color(0.2745098f, 0.0f, 0.0f, 1);
            TiaoWenPerfabVR.GetComponent<Image>().color = new Color(0.2745098f, 0.0f, 0.0f, 1);
            for (int i = 0; i < ListImage.Count; i++)
            {
                ListImage[i].GetComponent<Image>().color = new Color(0.2745098f, 0.0f, 0.0f, 1);
                ListImageVR[i].GetComponent<Image>().color = new Color(0.2745098f, 0.0f, 0.0f, 1);
            }
        }
        //绿色滤光片
        if (Obj_LvSePianLv.activeSelf)
        {
            TiaoWenPerfab.GetComponent<Image>().color = new Color(0f, 0.2745098f, 0f, 1);
            TiaoWenPerfabVR.GetComponent<Image>().color = new Color(0f, 0.2745098f, 0f, 1);
            for (int i = 0; i < ListImage.Count; i++)
            {
                ListImage[i].GetComponent<Image>().color = new Color(0f, 0.2745098f, 0f, 1);
                ListImageVR[i].GetComponent<Image>().color = new Color(0f, 0.2745098f, 0f, 1);
            }
        }
        //蓝色滤光片
        if (Obj_LvSePianLan.activeSelf)
        {
            TiaoWenPerfab.GetComponent<Image>().color = new Color(0f, 0.2745098f, 0.509803951f, 1);
            TiaoWenPerfabVR.GetComponent<Image>().color = new Color(0f, 0.2745098f, 0.509803951f, 1);
            for (int i = 0; i < ListImage.Count; i++)
            {
                ListImage[i].GetComponent<Image>().color = new Color(0f, 0.2745098f, 0.509803951f, 1);
                ListImageVR[i].GetComponent<Image>().color = new Color(0f, 0.2745098f, 0.509803951f, 1);
            }
        }

        //条纹的大小和位置
        for (int i = 0; i < ListImage.Count; i++)
        {
            ListImage[i].transform.localScale = new Vector3(beishu, 1, 1);
            ListImageVR[i].transform.localScale = new Vector3(beishu, 1, 1);
            if (i <= 9)
            {
                ListImage[i].transform.localPosition = new Vector3(jilu * (i + 1), 0f, 0f);
                ListImageVR[i].transform.localPosition = new Vector3(jilu * (i + 1), 0f, 0f);
            }
            else
            {
                ListImage[i].transform.localPosition = new Vector3(-jilu * (i - 9), 0f, 0f);
                ListImageVR[i].transform.localPosition = new Vector3(-jilu * (i - 9), 0f, 0f);
            }
        }

        // Deferred to the end of the frame so the clone copies the rescaled and recoloured fringes
        // after the old clones are gone.
        StartCoroutine(WaitCreateMBL());
    }

    /// <summary>
    /// Yields once to the end of the frame, then builds the ground-glass copy.
    /// </summary>
    IEnumerator WaitCreateMBL()
    {
        yield return new WaitForEndOfFrame();
        CreateMBL();
    }
    /// <summary>
    /// 创建毛玻璃
    /// </summary>
    void CreateMBL()
    {
        // Clones the whole fringe parent, so the copy carries the current scale, colour and
        // positions; it is placed on the Default layer under CanvasShowInMBL at 1.1 times size.
        GameObject go = Instantiate(ListImage[0].transform.parent.gameObject);

        go.layer = LayerMask.NameToLayer("Default");
        go.transform.SetParent(CanvasShowInMBL.transform);
        go.transform.localScale = new Vector3(1.1f, 1.1f, 1f);
        go.transform.localPosition = Vector3.zero;
        go.transform.localEulerAngles = Vector3.zero;
        go.SetActive(true);
    }

    /// <summary>
    /// 仪器整体显示控制
    /// </summary>
    /// <param name="BoolActive"></param>
    public void SetObjActive(bool BoolActive)
    {
        // Marks ZheGuangTong as locked before the player control refresh, in both branches.
        Obj_ZheGuangTong.tag = "GuDing";
        Lab3D.UpdatePlayerAndPlayerControl();
        // Applies one visibility to the parts of the default assembly; JiaChangGuan stays shown
        // and every outline and the rule are hidden.
        Obj_CeLiangTou.SetActive(BoolActive);
        Obj_DanFeng.SetActive(BoolActive);
        Obj_DanFengGuan.SetActive(BoolActive);
        Obj_GuanChaTong.SetActive(BoolActive);
        Obj_JiaChangGuan.SetActive(BoolActive);
        Obj_LvSePianHong.SetActive(BoolActive);
        Obj_ShuangFeng25mm.SetActive(BoolActive);
        Obj_ShuangFeng30mm.SetActive(BoolActive);
        Obj_TuTouJing.SetActive(BoolActive);
        Obj_ZheGuangTong.SetActive(BoolActive);
        Obj_ZheGuangTongXX.SetActive(true);
        //蒙版全部隐藏
        Obj_CeLiangTouX.SetActive(false);
        Obj_DanFengX.SetActive(false);
        Obj_DanFengGuanX.SetActive(false);
        Obj_GuanChaTongX.SetActive(false);
        Obj_JiaChangGuanX.SetActive(false);
        Obj_LvSePianX.SetActive(false);
        Obj_ShuangFengX.SetActive(false);
        Obj_TuTouJingX.SetActive(false);
        Obj_ZheGuangTongX.SetActive(false);
        gangzhichi1M.SetActive(false);
        // True shows the default assembly at the locked heights (-0.0257 and 0.2155) with only
        // red, 25 and the table hidden. False puts ZheGuangTong and the lens back at their
        // unlocked start heights, returns both ZhiJia to the parent hierarchy, and hides the
        // pattern canvases.
        if (BoolActive)
        {
            Obj_ZhiJiaOne.transform.SetParent(Obj_ZheGuangTong.transform);
            Obj_ZhiJiaTwo.transform.SetParent(Obj_ZheGuangTong.transform);
            Obj_ZheGuangTong.transform.localPosition = new Vector3(0.005f, -0.0257f, 0.015f);
            Obj_ZheGuangTongX.transform.localPosition = new Vector3(0.005f, -0.0257f, 0.015f);
            Obj_TuTouJing.transform.localPosition = new Vector3(0.3359f, 0.2155f, 0f);
            Obj_TuTouJingX.transform.localPosition = new Vector3(0.3359f, 0.2155f, 0f);
            Obj_LvSePianLan.SetActive(!BoolActive);
            Obj_LvSePianLv.SetActive(!BoolActive);
            Obj_ShuangFeng20mm.SetActive(!BoolActive);
            Instance092.instance._DataCtrl092.Table.SetActive(false);
        }
        else
        {
            Obj_ZhiJiaOne.transform.SetParent(Obj_ZheGuangTong.transform.parent);//回到最初的层级
            Obj_ZhiJiaOne.transform.localPosition = new Vector3(0.25f, -0.05f, 0.015f);
            Obj_ZhiJiaTwo.transform.SetParent(Obj_ZheGuangTong.transform.parent);
            Obj_ZhiJiaTwo.transform.localPosition = new Vector3(-0.171f, -0.05f, 0.015f);
            Obj_ZheGuangTong.transform.localPosition = new Vector3(0.00528f, -0.004668f, 0.015f);
            Obj_ZheGuangTongX.transform.localPosition = new Vector3(0.00528f, -0.004668f, 0.015f);
            Obj_TuTouJing.transform.localPosition = new Vector3(0.3359f, 0.232f, 0f);
            Obj_TuTouJingX.transform.localPosition = new Vector3(0.3359f, 0.232f, 0f);
            CanvasShow.SetActive(false);
            CanvasShowVR.SetActive(false);
            Obj_TuTouJingNewText.SetActive(false);
            Obj_LvSePianLan.SetActive(BoolActive);
            Obj_LvSePianLv.SetActive(BoolActive);
            Obj_ShuangFeng20mm.SetActive(BoolActive);
        }
        // The tube is put on its seat in either case, which the ShuangFeng and filter checks in
        // ImageBeginDrag rely on.
        Obj_DanFengGuan.transform.position = Obj_DanFengGuanX.transform.position;
        //旋钮定位
        SliderXuanNiu.value = 65f;
        Obj_ShuangFengCylinder.SetActive(false);
        MoveCeLiangTou.transform.localPosition = new Vector3(0, 0.0154f * SliderXuanNiu.value / 100 - 0.01f, 0);
        Obj_MaoBoLi.SetActive(true);
        Obj_MaoBoLiX.SetActive(false);
    }

    /// <summary>
    /// 开 关
    /// </summary>
    public void OpenOffCtrl()
    {
        // Either the power switch or a drag start triggers the start check if the experiment has
        // not started.
        if (!Instance092.instance.IsStart)
        {
            Instance092.instance.CheckIsStart();
        }
        // Turning on lights the indicator green, turns the switch model to -20 degrees and enables
        // the bulb light; the pattern is shown only if YiQiIsWell passes. Turning off reverses
        // these and always hides the pattern canvases.
        if (!DianYuanOnOffIsOpen)
        {
            DianYuanZhiShiDeng.GetComponent<Renderer>().material.SetColor("_EmissionColor", new Color(0, 1f, 0f));
            ZhiShiDengLight.SetActive(true);
            DianYuanAnNiu.transform.localEulerAngles = new Vector3(0, 90, -20);
            LightDengPao.enabled = true;
            //按键示数变化
            OpenSlider.value = 1f;
            OpenSliderVR.value = 1f;
            DianYuanOnOffIsOpen = true;
            if (YiQiIsWell())
            {
                CreateGanSheTiaoWen();
                CanvasShow.SetActive(true);
                CanvasShowVR.SetActive(true);
                CanvasShowInMBL.SetActive(true);
            }
        }
        else
        {
            DianYuanZhiShiDeng.GetComponent<Renderer>().material.SetColor("_EmissionColor", new Color(0, 0f, 0f));
            ZhiShiDengLight.SetActive(false);
            DianYuanAnNiu.transform.localEulerAngles = new Vector3(0, 90, 20);
            LightDengPao.enabled = false;
            OpenSlider.value = 0f;
            OpenSliderVR.value = 0f;
            DianYuanOnOffIsOpen = false;
            CanvasShow.SetActive(false);
            CanvasShowVR.SetActive(false);
            CanvasShowInMBL.SetActive(false);
        }
    }

    /// <summary>
    /// 杠杆尺的刻画
    /// </summary>
    public void MeasureSetObjActive(bool BoolActive)
    {
        // Switches between the bench view and the rule-measuring view. It is called with false
        // when a rule drag starts, which hides the working parts and shows their outlines and the
        // table. With true it shows them, then rebuilds the pattern.
        Obj_CeLiangTou.SetActive(BoolActive);
        Obj_DanFeng.SetActive(BoolActive);
        Obj_DanFengGuan.SetActive(BoolActive);
        Obj_GuanChaTong.SetActive(BoolActive);
        Obj_JiaChangGuan.SetActive(BoolActive);
        Obj_TuTouJing.SetActive(BoolActive);
        Obj_ZheGuangTongXX.SetActive(BoolActive);
        // ShuangFeng25mm and ZheGuangTong stay visible in both views, and the other two ShuangFeng
        // parts are left as they were.
        Obj_ShuangFeng25mm.SetActive(true);
        Obj_ZheGuangTong.SetActive(true);
        gangzhichi1M.SetActive(false);

        //按记录的滤光片显示
        if ((Instance092.instance.RecordLvSePianIndex == 0) || (Instance092.instance.RecordLvSePianIndex == 1))
        {
            Obj_LvSePianHong.SetActive(BoolActive);
        }
        else if (Instance092.instance.RecordLvSePianIndex == 2)
        {
            Obj_LvSePianLv.SetActive(BoolActive);
        }
        else if (Instance092.instance.RecordLvSePianIndex == 3)
        {
            Obj_LvSePianLan.SetActive(BoolActive);
        }
        // In the hidden view every filter is turned off, while the red one is already covered by
        // the branch above.
        if (!BoolActive)
        {
            Obj_LvSePianLan.SetActive(BoolActive);
            Obj_LvSePianLv.SetActive(BoolActive);
            Instance092.instance._DataCtrl092.Table.SetActive(true);
        }

        Obj_CeLiangTouX.SetActive(!BoolActive);
        Obj_DanFengX.SetActive(!BoolActive);
        Obj_DanFengGuanX.SetActive(!BoolActive);
        Obj_GuanChaTongX.SetActive(!BoolActive);
        Obj_JiaChangGuanX.SetActive(!BoolActive);
        Obj_LvSePianX.SetActive(!BoolActive);
        Obj_ShuangFengX.SetActive(!BoolActive);
        Obj_TuTouJingX.SetActive(!BoolActive);
        Obj_ZheGuangTongX.SetActive(!BoolActive);

        // Both tall parts are forced to their locked positions and tags in both views, so
        // YiQiIsWell's exact height checks pass afterwards.
        Obj_ZhiJiaOne.transform.SetParent(Obj_ZheGuangTong.transform);
        Obj_ZhiJiaTwo.transform.SetParent(Obj_ZheGuangTong.transform);
        Obj_ZheGuangTong.transform.localPosition = new Vector3(0.005f, -0.0257f, 0.015f);
        Obj_ZheGuangTongX.transform.localPosition = new Vector3(0.005f, -0.0257f, 0.015f);
        Obj_TuTouJing.transform.localPosition = new Vector3(0.3359f, 0.2155f, 0f);
        Obj_TuTouJingX.transform.localPosition = new Vector3(0.3359f, 0.2155f, 0f);
        Obj_ZheGuangTong.tag = "GuDing";
        Obj_TuTouJing.tag = "GuDing";
        //重置视线导引
        Lab3D.UpdatePlayerAndPlayerControl();

        Obj_MaoBoLi.SetActive(BoolActive);
        Obj_MaoBoLiX.SetActive(!BoolActive);
        Obj_ShuangFengCylinder.SetActive(!BoolActive);
        SliderXuanNiu.gameObject.SetActive(BoolActive);
        SliderXuanNiuVR.gameObject.SetActive(BoolActive);
        Panel.gameObject.SetActive(BoolActive);
        PanelVR.gameObject.SetActive(BoolActive);

        if (BoolActive)
        {
            CreateGanSheTiaoWen();
        }
    }
    /// <summary>
    /// Fringe-step factor: the first active slit in the order 20, 25, 30 picks the multiplier and
    /// the first active filter in the order red, green, blue picks the wavelength. With an active
    /// slit but no filter the check falls through to the next slit, and with no pair it returns 0.
    /// Example: 30mm with blue gives 2356.6665*450 ≈ 1,060,500.
    /// </summary>
    private float ReturnJianJu()
    {
        if (Obj_ShuangFeng20mm.activeSelf)
        {
            if (Obj_LvSePianHong.activeSelf)
            {
                return (3535 * BoChangRed);
            }
            else if (Obj_LvSePianLv.activeSelf)
            {
                return (3535 * BoChangGreen);
            }
            else if (Obj_LvSePianLan.activeSelf)
            {
                return (3535 * BoChangBlue);
            }
        }
        if (Obj_ShuangFeng25mm.activeSelf)
        {
            if (Obj_LvSePianHong.activeSelf)
            {
                return (2828 * BoChangRed);
            }
            else if (Obj_LvSePianLv.activeSelf)
            {
                return (2828 * BoChangGreen);
            }
            else if (Obj_LvSePianLan.activeSelf)
            {
                return (2828 * BoChangBlue);
            }
        }
        if (Obj_ShuangFeng30mm.activeSelf)
        {
            if (Obj_LvSePianHong.activeSelf)
            {
                return (2356.6665f * BoChangRed);
            }
            else if (Obj_LvSePianLv.activeSelf)
            {
                return (2356.6665f * BoChangGreen);
            }
            else if (Obj_LvSePianLan.activeSelf)
            {
                return (2356.6665f * BoChangBlue);
            }
        }
        return 0;
    }
    /// <summary>
    /// Fringe-width factor chosen with the same order and fallthrough as ReturnJianJu: wavelength
    /// divided by 0.2, 0.25 or 0.3. Example: 20mm with green gives 550/0.2 = 2750, and no matching
    /// pair gives 0.
    /// </summary>
    private float ReturnScaleX()
    {
        if (Obj_ShuangFeng20mm.activeSelf)
        {
            if (Obj_LvSePianHong.activeSelf)
            {
                return (BoChangRed / 0.2f);
            }
            else if (Obj_LvSePianLv.activeSelf)
            {
                return (BoChangGreen / 0.2f);
            }
            else if (Obj_LvSePianLan.activeSelf)
            {
                return (BoChangBlue / 0.2f);
            }
        }
        if (Obj_ShuangFeng25mm.activeSelf)
        {
            if (Obj_LvSePianHong.activeSelf)
            {
                return (BoChangRed / 0.25f);
            }
            else if (Obj_LvSePianLv.activeSelf)
            {
                return (BoChangGreen / 0.25f);
            }
            else if (Obj_LvSePianLan.activeSelf)
            {
                return (BoChangBlue / 0.25f);
            }
        }
        if (Obj_ShuangFeng30mm.activeSelf)
        {
            if (Obj_LvSePianHong.activeSelf)
            {
                return (BoChangRed / 0.3f);
            }
            else if (Obj_LvSePianLv.activeSelf)
            {
                return (BoChangGreen / 0.3f);
            }
            else if (Obj_LvSePianLan.activeSelf)
            {
                return (BoChangBlue / 0.3f);
            }
        }

        return 0;
    }

    //点击Image
    public void ImageBeginDrag(GameObject CopyObj)
    {
        // Called with the scene object an icon stands for; the copy's name must equal
        // CopyObj.name, since the release switch matches on it.
        if (!Instance092.instance.IsStart)
        {
            Instance092.instance.CheckIsStart();
        }
        //VR中已有拖拽的物体
        if (CameraMain_S.IsChange && (Lab3D.mouseState == 1) && (FollowMoveObj != null))
        {
            return;
        }

        //杠杆尺
        if (CopyObj.name == gangzhichi1M.name)
        {
            if (gangzhichi1M.activeSelf)
            {
                return;
            }
            if (!Instance092.instance.Bool_BuZhouSeven || Instance092.instance.Bool_BuZhouEight)
            {
                return;
            }
            FollowMoveObj = Instantiate(CopyObj);
            FollowMoveObj.name = CopyObj.name;
            FollowMoveObj.SetActive(true);
            MeasureSetObjActive(false);
            FollowMoveObj.transform.localEulerAngles = new Vector3(90, 180, 0);
            Obj_RuleX.SetActive(true);
            IsClickImage = true;
            Obj_DeskTop.SetActive(true);
            return;
        }

        // Between step seven and step eight only the rule (above) and the tube (in Update) can be
        // moved.
        if (Instance092.instance.Bool_BuZhouSeven && !Instance092.instance.Bool_BuZhouEight)
        {
            return;
        }
        //双缝需要先取下单缝管
        if (CopyObj.name.Contains("ShuangFeng") && Obj_DanFengGuan.activeSelf && (Obj_DanFengGuan.transform.position == Obj_DanFengGuanX.transform.position))
        {
            TiShiQuXiaDanFengTong();
            return;
        }
        //滤光片需要单缝管在原位
        if (CopyObj.name.StartsWith("LvSeFengXP") && Obj_DanFengGuan.activeSelf && (Obj_DanFengGuan.transform.position != Obj_DanFengGuanX.transform.position))
        {
            TiShiAnZhuangLvSePian();
            return;
        }

        // Each case returns if the part is already shown, and otherwise shows its outline as a
        // drop target.
        switch (CopyObj.name)
        {
            case "ZheGuangTongXX"://折光筒
                if (Obj_ZheGuangTong.activeSelf)
                {
                    return;
                }
                Obj_ZheGuangTongX.SetActive(true);
                break;
            case "MoveCeLiangTou_Cylinder_Black"://测量头
                if (Obj_CeLiangTou.activeSelf)
                {
                    return;
                }
                Obj_CeLiangTouX.SetActive(true);
                break;
            case "ShuangFeng25mm"://双缝
                if (Obj_ShuangFeng25mm.activeSelf)
                {
                    return;
                }
                // Picking a different ShuangFeng part hides the one fitted; from step seven on,
                // the new size is recorded so that reseating the tube leads to step nine.
                if (Obj_ShuangFeng20mm.activeSelf || Obj_ShuangFeng30mm.activeSelf)
                {
                    Obj_ShuangFeng20mm.SetActive(false);
                    Obj_ShuangFeng30mm.SetActive(false);
                    if (Instance092.instance.Bool_BuZhouSeven)
                    {
                        Instance092.instance.RecordShuangFengSize = 0.25f;
                    }
                }
                Obj_ShuangFengX.SetActive(true);
                break;
            case "TuTouJing"://凸透镜
                if (Obj_TuTouJing.activeSelf)
                {
                    return;
                }
                Obj_TuTouJingX.SetActive(true);
                break;
            case "LvSeFengXP_Hong"://红色滤光片
                if (Obj_LvSePianHong.activeSelf)
                {
                    return;
                }
                Obj_LvSePianX.SetActive(true);
                break;
            case "JiaChangGuan"://长夹
                if (Obj_JiaChangGuan.activeSelf)
                {
                    return;
                }
                Obj_JiaChangGuanX.SetActive(true);
                break;
            case "ShuangFeng20mm"://双缝
                if (Obj_ShuangFeng20mm.activeSelf)
                {
                    return;
                }
                if (Obj_ShuangFeng25mm.activeSelf || Obj_ShuangFeng30mm.activeSelf)
                {
                    Obj_ShuangFeng25mm.SetActive(false);
                    Obj_ShuangFeng30mm.SetActive(false);
                    if (Instance092.instance.Bool_BuZhouSeven)
                    {
                        Instance092.instance.RecordShuangFengSize = 0.2f;
                    }
                }
                Obj_ShuangFengX.SetActive(true);
                break;
            case "DanFeng"://单缝
                if (Obj_DanFeng.activeSelf)
                {
                    return;
                }
                Obj_DanFengX.SetActive(true);
                break;
            case "LvSeFengXP_Lv"://绿色滤光片
                if (Obj_LvSePianLv.activeSelf)
                {
                    return;
                }
                Obj_LvSePianX.SetActive(true);
                break;
            case "LvSeFengXP_Lan"://蓝色滤光片
                if (Obj_LvSePianLan.activeSelf)
                {
                    return;
                }
                Obj_LvSePianX.SetActive(true);
                break;
            case "ShuangFeng30mm"://双缝
                if (Obj_ShuangFeng30mm.activeSelf)
                {
                    return;
                }
                if (Obj_ShuangFeng20mm.activeSelf || Obj_ShuangFeng25mm.activeSelf)
                {
                    Obj_ShuangFeng20mm.SetActive(false);
                    Obj_ShuangFeng25mm.SetActive(false);
                    if (Instance092.instance.Bool_BuZhouSeven)
                    {
                        Instance092.instance.RecordShuangFengSize = 0.3f;
                    }
                }
                Obj_ShuangFengX.SetActive(true);
                break;
            case "GuanChaTong"://观测筒
                if (Obj_GuanChaTong.activeSelf)
                {
                    return;
                }
                Obj_GuanChaTongX.SetActive(true);
                break;
            case "DanFengGuan"://单缝管
                if (Obj_DanFengGuan.activeSelf)
                {
                    return;
                }
                Obj_DanFengGuanX.SetActive(true);
                break;
            default:
                break;
        }

        // Filter copies come from the bench filter objects, not the icon, and the choice is
        // recorded as 1, 2 or 3; all filters and pattern canvases then hide until a new filter is
        // dropped.
        if (CopyObj.name.StartsWith("LvSeFengXP"))
        {
            if (CopyObj.name == "LvSeFengXP_Hong")
            {
                FollowMoveObj = Instantiate(Obj_LvSePianHong);
                Instance092.instance.RecordLvSePianIndex = 1f;
            }
            if (CopyObj.name == "LvSeFengXP_Lv")
            {
                FollowMoveObj = Instantiate(Obj_LvSePianLv);
                Instance092.instance.RecordLvSePianIndex = 2f;
            }
            if (CopyObj.name == "LvSeFengXP_Lan")
            {
                FollowMoveObj = Instantiate(Obj_LvSePianLan);
                Instance092.instance.RecordLvSePianIndex = 3f;
            }
            //更换滤光片
            Obj_LvSePianHong.SetActive(false);
            Obj_LvSePianLan.SetActive(false);
            Obj_LvSePianLv.SetActive(false);
            CanvasShow.SetActive(false);
            CanvasShowVR.SetActive(false);
            CanvasShowInMBL.SetActive(false);
        }
        else
        {
            FollowMoveObj = Instantiate(CopyObj);
            if (CopyObj.name == "TuTouJing")
            {
                Obj_TuTouJingNewText.SetActive(false);
            }
        }
        FollowMoveObj.SetActive(true);
        FollowMoveObj.name = CopyObj.name;

        //拖拽物体的朝向
        if ((FollowMoveObj.name == "MoveCeLiangTou_Cylinder_Black") || (FollowMoveObj.name == "JiaChangGuan"))
        {
            FollowMoveObj.transform.localEulerAngles = new Vector3(270, 180, 0);
        }
        else if ((FollowMoveObj.name).StartsWith("LvSeFengXP") || (FollowMoveObj.name == "DanFeng") || (FollowMoveObj.name).Contains("ShuangFeng"))
        {
            FollowMoveObj.transform.localEulerAngles = new Vector3(90, 180, 0);
        }
        else
        {
            FollowMoveObj.transform.localEulerAngles = new Vector3(0, 180, 0);
        }
        IsClickImage = true;
        Obj_DeskTop.SetActive(true);
    }

    public void ImagePointerDown()
    {
        Lab3D.isMouseCtrlButton = true;
    }

    public void LuoSiMoveCtrl(GameObject LuoSi, float MoveState)
    {
        //上一个罗丝仍在移动，直接归位
        if (LuoSiIsMove)
        {
            LuoSiFollowObj.transform.position = LuoSiMoveLastEndPos;
            if (XiaoLuoSi_JiaChangGuan.activeSelf)
            {
                XiaoLuoSi_JiaChangGuan.transform.position = XiaoLuoSiMoveEndPos;
            }
            if (XiaoLuoSi_GuanChaTong.activeSelf)
            {
                XiaoLuoSi_GuanChaTong.transform.position = XiaoLuoSiMoveEndPos;
            }
            LuoSiIsMove = false;
            LuoSiIsMoveMid = false;
        }
        LuoSi.SetActive(true);

        // MoveState 0 lifts the screw 0.03, stops first 0.024 lower and finishes 0.03 lower (back
        // at the start); 1 mirrors this from below, and any other value does the same along z.
        // Example for 1 with the seat at y=0.5: it starts at 0.47, stops at 0.494 and ends at 0.5.
        if (MoveState == 0)
        {
            LuoSi.transform.position += new Vector3(0, 0.03f, 0);
            LuoSiMoveEndPos = LuoSi.transform.position - new Vector3(0, 0.024f, 0);
            LuoSiMoveLastEndPos = LuoSi.transform.position - new Vector3(0, 0.03f, 0);
        }
        else if (MoveState == 1)
        {
            LuoSi.transform.position -= new Vector3(0, 0.03f, 0);
            LuoSiMoveEndPos = LuoSi.transform.position + new Vector3(0, 0.024f, 0);
            LuoSiMoveLastEndPos = LuoSi.transform.position + new Vector3(0, 0.03f, 0);
        }
        else
        {
            LuoSi.transform.position -= new Vector3(0, 0f, 0.03f);
            LuoSiMoveEndPos = LuoSi.transform.position + new Vector3(0, 0f, 0.024f);
            LuoSiMoveLastEndPos = LuoSi.transform.position + new Vector3(0, 0f, 0.03f);
        }
        LuoSiFollowObj = LuoSi;
        LuoSiIsMove = true;
    }
    /// <summary>
    /// 旋转调节旋钮
    /// </summary>
    public void XuanXiuSliderValueChange()
    {
        // Turns the knob model 10 degrees per slider unit changed and sets the moving part's local
        // y to 0.0154*value/100 - 0.01 (value 0 gives -0.01, value 100 gives 0.0054), then copies
        // the value to the VR slider.
        if (IsSliderVrValueChange)
        {
            return;
        }
        IsSliderValueChange = true;
        OffestValue = SliderXuanNiu.value - DownSliderValue;
        Obj_TiaoJieXuanNiu.transform.localEulerAngles += new Vector3(0, OffestValue * 10, 0);//拖动旋钮旋转移动
        MoveCeLiangTou.transform.localPosition = new Vector3(0, 0.0154f * SliderXuanNiu.value / 100 - 0.01f, 0);
        DownSliderValue = SliderXuanNiu.value;
        SliderXuanNiuVR.value = SliderXuanNiu.value;
    }

    /// <summary>
    /// VR twin of the handler above with the roles of the two sliders swapped; the shared
    /// DownSliderValue keeps one baseline for both.
    /// </summary>
    public void XuanXiuVRSliderValueChange()
    {
        if (IsSliderValueChange)
        {
            return;
        }
        IsSliderVrValueChange = true;
        OffestValue = SliderXuanNiuVR.value - DownSliderValue;
        Obj_TiaoJieXuanNiu.transform.localEulerAngles += new Vector3(0, OffestValue * 10, 0);//拖动旋钮旋转移动
        MoveCeLiangTou.transform.localPosition = new Vector3(0, 0.0154f * SliderXuanNiuVR.value / 100 - 0.01f, 0);
        DownSliderValue = SliderXuanNiuVR.value;
        SliderXuanNiu.value = SliderXuanNiuVR.value;
    }


    /// <summary>
    /// Steps whichever slider belongs to the active view by one; the slider's change handler then
    /// turns the knob and mirrors the value.
    /// </summary>
    public void XuanXiuSliderValueAdd()
    {
        if (CameraMain_S.IsChange)
        {
            SliderXuanNiuVR.value += 1;
        }
        else
        {
            SliderXuanNiu.value += 1;
        }
    }
    public void XuanXiuSliderValueDele()
    {
        if (CameraMain_S.IsChange)
        {
            SliderXuanNiuVR.value -= 1;
        }
        else
        {
            SliderXuanNiu.value -= 1;
        }
    }

    /// <summary>
    /// 仪器状态监测 检测仪器摆放正确
    /// </summary>
    public bool YiQiIsWell()
    {
        // Checks every required part, a filter, a ShuangFeng part, the seated tube and the power,
        // then the exact locked heights of both tall parts. On success it also calls BuZhouSeven,
        // so each caller that gets true advances the step. If only the heights differ, it shows
        // the level prompt and returns false.
        if (Obj_CeLiangTou.activeSelf && Obj_DanFeng.activeSelf && Obj_DanFengGuan.activeSelf
            && Obj_GuanChaTong.activeSelf && Obj_JiaChangGuan.activeSelf && Obj_TuTouJing.activeSelf && Obj_ZheGuangTong.activeSelf)
        {
            //滤光片
            if (Obj_LvSePianHong.activeSelf || Obj_LvSePianLan.activeSelf || Obj_LvSePianLv.activeSelf)
            {
                //双缝
                if (Obj_ShuangFeng20mm.activeSelf || Obj_ShuangFeng25mm.activeSelf || Obj_ShuangFeng30mm.activeSelf)
                {
                    if ((Obj_DanFengGuan.transform.position == Obj_DanFengGuanX.transform.position) && DianYuanOnOffIsOpen)
                    {
                        if ((Obj_ZheGuangTong.transform.localPosition.y == -0.0257f) && (Obj_TuTouJing.transform.localPosition.y == 0.2155f))
                        {
                            Instance092.instance.BuZhouSeven();
                            return true;
                        }
                        TiShiBuZaiYiShuiPingXian();
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Registered as the scrollbar change callback; Update reads the flag and clears it on release.
    /// </summary>
    public void ScrollbarTableOnValueChange()
    {
        IsScrollbarTableOnValueChange = true;
    }

    /// <summary>
    /// Step messages: each passes a title key and a content key for its step to
    /// TiShiCtrl.BuZhouMess.
    /// </summary>
    public static void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["BuZhouYi_Title"], Lab3D.languagesDic["BuZhouYi_Content"]);
    }
    public static void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["BuZhouEr_Title"], Lab3D.languagesDic["BuZhouEr_Content"]);
    }
    public static void BuZhouSan()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["BuZhouSan_Title"], Lab3D.languagesDic["BuZhouSan_Content"]);
    }
    public static void BuZhouSi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["BuZhouSi_Title"], Lab3D.languagesDic["BuZhouSi_Content"]);
    }
    public static void BuZhouWu()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["BuZhouWu_Title"], Lab3D.languagesDic["BuZhouWu_Content"]);
    }
    public static void BuZhouLiu()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["BuZhouLiu_Title"], Lab3D.languagesDic["BuZhouLiu_Content"]);
    }
    public static void BuZhouQi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["BuZhouQi_Title"], Lab3D.languagesDic["BuZhouQi_Content"]);
    }
    public static void BuZhouBa()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["BuZhouBa_Title"], Lab3D.languagesDic["BuZhouBa_Content"]);
    }
    public static void BuZhouJiu()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["BuZhouJiu_Title"], Lab3D.languagesDic["BuZhouJiu_Content"]);
    }

    /// <summary>
    /// Short prompts: each passes one language key and the number 4f or 5f to TiShiCtrl.TiShiMess
    /// when a drop or drag breaks the fitting order.
    /// </summary>
    static void TiShiAnZhuangDanFengTong()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["TiShiAnZhuangDanFengTong"], 4f);
    }
    static void TiShiAnZhuangCeLiangTou()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["TiShiAnZhuangCeLiangTou"], 4f);
    }
    static void TiShiAnZhuangJiaChangGuan()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["TiShiAnZhuangJiaChangGuan"], 4f);
    }
    static void TiShiAnZhuangShuangFeng()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["TiShiAnZhuangShuangFeng"], 4f);
    }
    static void TiShiAnZhuangDanFeng()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["TiShiAnZhuangDanFeng"], 4f);
    }
    static void TiShiAnZhuangLvSePian()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["TiShiAnZhuangLvSePian"], 5f);
    }
    static void TiShiQuXiaDanFengTong()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["TiShiQuXiaDanFengTong"], 4f);
    }
    static void TiShiBuZaiYiShuiPingXian()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["TiShiBuZaiYiShuiPingXian"], 5f);
    }
    public static void TiShiGangChiTuoDongHeShiWeiZhi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["TiShiGangChiTuoDongHeShiWeiZhi"], 5f);
    }
}
