/*
 * Drives a 3D model under Obj_LXCWQ from two sliders, a desktop one and a VR one, and from two
 * drag handles, Cube and CubeJingLun. Each frame, Update polls Lab3D.mouseState and the layers of
 * the handles and of SuoJinZhuangZhi. A handle on layer 8 starts a drag, and MoveOne turns that
 * drag into steps of the VR slider. A click on SuoJinZhuangZhi toggles IsLock, which freezes both
 * sliders and can open Iron_Dia. A release snaps the handles back and clears the per-press flags.
 * SliderValueChange and SliderValueChangeVR apply the slider delta to MoveObj, ObjCanvas and any
 * active MetalObjCL or CardObjCL, then copy the value into the other slider, and two guard flags
 * make the other handler return early until the mouse is released. The static TiShi and BuZhou
 * helpers look up strings in Lab3D.languagesDic and hand them to TiShiCtrl.instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class phy_gao_047 : MonoBehaviour
{

    Ray ray;
    RaycastHit hit;

    /// <summary>
    /// Update sets this true on the first frame a handle reaches layer 8 while IsLock is false, and
    /// sets it false on every frame where Lab3D.mouseState is 0. While it is true, Update calls
    /// MoveOne each frame.
    /// </summary>
    public bool CanMoveOne;

    /// <summary>
    /// A click on SuoJinZhuangZhi in Update toggles this. While it is true, both sliders are
    /// non-interactable, and pressing either handle shows a message instead of starting a drag.
    /// </summary>
    public bool IsLock;
    /// <summary>
    /// ClickJingLun and ClickGunTong record which handle the current press started on, CubeJingLun
    /// or Cube. Both are cleared on the first frame after release. ClickJingLun also lets MoveOne
    /// turn JingLun at the slider ends, and it stops the slider handlers from warning on a falling
    /// value.
    /// </summary>
    public bool ClickJingLun;
    public bool ClickGunTong;

    /// <summary>
    /// Update sets this while Cube is being dragged and the active slider is at or below the limit
    /// for the present object. While it is set, each rising drag step in MoveOne shows a warning.
    /// On release it is cleared only if CanMoveOne was still true.
    /// </summary>
    public bool WarnMess;
    /// <summary>
    /// Becomes true the first time JingLun is turned while the VR slider sits at its minimum, and
    /// nothing here resets it. Until then, a click on SuoJinZhuangZhi with the desktop slider at
    /// minValue shows a message and leaves IsLock unchanged.
    /// </summary>
    public bool IsMoveWTXN;

    /// <summary>
    /// Slider value last applied to the model. The slider handlers move MoveObj by the difference
    /// from this value. Start sets it to the desktop slider's value, so the first change moves the
    /// model only by its offset from the starting position.
    /// </summary>
    public float DownValue;
    /// <summary>
    /// World position of the dragged handle on the previous frame. MoveOne subtracts its y from the
    /// current y to get the per-frame drag delta.
    /// </summary>
    public Vector3 DownPosition;

    /// <summary>
    /// When MoveObj's local x reaches this value, within 1e-7, Update shows CanShu_LXCWQ and calls
    /// BuZhouEr.
    /// </summary>
    public float MoveMostLeft;
    public float MoveMostRight;

    public GameObject Obj_LXCWQ;

    public GameObject HuoDongTaoGuan;
    public GameObject HuoDongZhenZuo;
    public GameObject SuoJinZhuangZhi;

    public GameObject JingLun;
    public GameObject MoveObj;
    public GameObject ObjCanvas;

    public GameObject SphereLeft;
    public GameObject SphereRight;

    Camera _Camera;

    public Slider Slider_LXCWQ;
    public Slider Slider_LXCWQVR;

    public AudioSource Audio_s;

    public GameObject Cube;
    public GameObject CubeJingLun;
    /// <summary>
    /// Anchor transforms found in Start. The handles snap back to these on every frame without a
    /// press and on every scale switch.
    /// </summary>
    Transform CubePos;
    Transform CubeJingLunPos;
    /// <summary>
    /// 0 when no handle is pressed, 1 for Cube and 2 for CubeJingLun. MoveOne uses it to choose
    /// which handle's y movement to read.
    /// </summary>
    float ClickCube;

    GALRATIXMoveCtrl _GALRATIXMoveCtrl;

    bool IsFirstFrameUp;
    bool IsFirstFrameDown;

    /// <summary>
    /// Lets only the first frame of a press act on a layer-8 object. Whichever layer check fires
    /// first clears it, which blocks the later checks in that frame. It is set back to true on
    /// every frame where Lab3D.mouseState is 0.
    /// </summary>
    public bool IsFitstJudgeLayer;

    /// <summary>
    /// Each handler sets its own flag just before it writes the other slider's value. While one
    /// flag is set, the other handler returns at its first line. Update clears both flags on every
    /// frame without a press, so during a press only the slider that changed first drives the
    /// model.
    /// </summary>
    bool BooSliderValueChange;
    bool BooSliderVRValueChange;

    public Text textText;

    public Text restart;
    public Text vrrestart;

    public Text fenbu1Text;
    public Text vrfenbu1Text;

    public Text fenbu2Text;
    public Text vrfenbu2Text;

    public Text kaiGuanSliderText;
    public Text vrkaiGuanSliderText;

    public Text biao1Title;
    public Text biao1LiangChengTx;
    public Text biao1JingDuTx;
    public Text biao1BtnTx;

    public Text biao2TitleTx;
    public Text biao2L1Tx;
    public Text biao2L2Tx;
    public Text biao2L3Tx;
    public Text biao2L4Tx;
    public Text biao2L5Tx;
    public Text biao2BtnTx;

    public Transform fenBu;
    public Transform vrfenBu;

    /// <summary>
    /// Fills every label here from Lab3D.languagesDic. Each desktop label and its VR copy get the
    /// same key, and both close buttons share GAO_Close.
    /// </summary>
    public void ChangeLanguage()
    {
        restart.text = Lab3D.languagesDic["Main_Restart"];
        vrrestart.text = Lab3D.languagesDic["Main_Restart"];

        kaiGuanSliderText.text = Lab3D.languagesDic["GAO_StorageST_Slider1"];
        vrkaiGuanSliderText.text = Lab3D.languagesDic["GAO_StorageST_Slider1"];

        biao1Title.text = Lab3D.languagesDic["GAO_StorageST_Biao1"];
        biao1LiangChengTx.text = Lab3D.languagesDic["GAO_StorageST_LiangCheng"];
        biao1JingDuTx.text = Lab3D.languagesDic["GAO_StorageST_JingDu"];
        biao1BtnTx.text = Lab3D.languagesDic["GAO_Close"];

        biao2TitleTx.text = Lab3D.languagesDic["GAO_StorageST_Biao2"];
        biao2L1Tx.text = Lab3D.languagesDic["GAO_StorageST_Biao2_L1"];
        biao2L2Tx.text = Lab3D.languagesDic["GAO_StorageST_Biao2_L2"];
        biao2L3Tx.text = Lab3D.languagesDic["GAO_StorageST_Biao2_L3"];
        biao2L4Tx.text = Lab3D.languagesDic["GAO_StorageST_Biao2_L4"];
        biao2L5Tx.text = Lab3D.languagesDic["GAO_StorageST_Biao2_L5"];
        biao2BtnTx.text = Lab3D.languagesDic["GAO_Close"];
    }

    /// <summary>
    /// Sets up the Lab3D camera and the scene identifiers. It then finds the model's parts by
    /// hierarchy path under Obj_LXCWQ, replacing whatever was assigned in the Inspector. If a child
    /// is renamed, transform.Find returns null and the .gameObject access after it throws.
    /// </summary>
    void Start()
    {
        ChangeLanguage();
        // These values are written into Lab3D.labScene before iniTCamrea is called with cameraL
        // and index 1.
        Lab3D.labScene.initCameraPosition1 = new Vector3(0.06f, 0.17f, -0.38f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0.06f, 0.17f, 0);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(80f / 255f, 80f / 255f, 80f / 255f, 1);
        Lab3D.labScene.iniTCamrea(GameObject.Find("GALRATIX/cameraL").GetComponent<Camera>(), 1);

        Lab3D.currentSceneName = "phy_gao_047";

        Lab3D.currentSceneTitleName = "GAO_StorageST_Title";
        Lab3D.currentSceneNotesName = "GAO_StorageST_Notes";
        Lab3D.titleNamePY = "GAO_StorageST_PY";

        BuZhouYi();

        // MoveObj must be found first, because HuoDongTaoGuan, HuoDongZhenZuo, SphereRight and
        // JingLun are searched under it.
        MoveObj = Obj_LXCWQ.transform.Find("MoveObj").gameObject;
        HuoDongTaoGuan = MoveObj.transform.Find("HuoDongTaoGuan/waiCe/HuoDongTaoGuan").gameObject;
        HuoDongZhenZuo = MoveObj.transform.Find("HuoDongZhenZuo").gameObject;
        SphereRight = MoveObj.transform.Find("Sphere_R").gameObject;
        SphereLeft = Obj_LXCWQ.transform.Find("Sphere_L").gameObject;
        JingLun = MoveObj.transform.Find("HuoDongTaoGuan/waiCe/JingLun").gameObject;
        SuoJinZhuangZhi = Obj_LXCWQ.transform.Find("xinMoN").gameObject;
        ObjCanvas = Obj_LXCWQ.transform.Find("Canvas").gameObject;

        _Camera = Obj_LXCWQ.transform.Find("height").GetComponent<Camera>();

        Slider_LXCWQ = GameObject.Find("UIBuJu/Slider_xiandingyiwei").GetComponent<Slider>();
        Slider_LXCWQVR = GameObject.Find("UIBuJu_View/Slider_xiandingyiwei").GetComponent<Slider>();

        Audio_s = GameObject.Find("GALRATIX/cameraL").GetComponent<AudioSource>();

        DownValue = Slider_LXCWQ.value;

        // CubeJingLun is found by an absolute scene path. Its anchor, like Cube's, is a child
        // inside the moving model, so the anchors travel with MoveObj.
        CubeJingLun = GameObject.Find("/phy_node/wuTi_L");
        CubePos = HuoDongTaoGuan.transform.Find("wuTi_R");
        CubeJingLunPos = JingLun.transform.Find("wuTi_L");
    }

    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }

    void OnDestroy()
    {
    }

    /// <summary>
    /// Order each frame: drag step, panel check, warning flag, scale switch, press checks on
    /// layer-8 objects, first-release handling, then the per-frame release reset.
    /// </summary>
    void Update()
    {
        // Shows Cube's local scale to four decimals every frame, for example "(0.0500, 0.0300,
        // 0.0500)" at scale 1.
        textText.text = Cube.transform.localScale.ToString("F4");

        if (CanMoveOne)
        {
            MoveOne();
        }

        // MoveObj's x rises as the slider value falls (see SliderValueChange), so this fires once
        // x is at or above MoveMostLeft. The activeSelf test lets BuZhouEr run only while the
        // panel is hidden.
        if (MoveObj.transform.localPosition.x >= MoveMostLeft - 0.0000001f)
        {
            if (!Instance047.instance._dataCtrl.CanShu_LXCWQ.activeSelf)
            {
                Instance047.instance._dataCtrl.CanShu_LXCWQ.SetActive(true);
                Instance047.instance._dataCtrl.CanShu_LXCWQ.GetComponent<RectTransform>().anchoredPosition = new Vector2(-79.5f, 192);
                BuZhouEr();
            }
        }

        // While Cube is dragged, this reads the VR slider when CameraMain_S.IsChange is set and
        // the desktop slider otherwise. With no object active, WarnMess is set at or below 102100.
        // With MetalObjCL active, the limit is MoveValue. With CardObjCL active, WarnMess is set
        // at any value.
        if (ClickGunTong)
        {
            if (CameraMain_S.IsChange)
            {
                if (!Instance047.instance._ceLiangObjCtrl.CardObjCL.activeSelf && !Instance047.instance._ceLiangObjCtrl.MetalObjCL.activeSelf && Slider_LXCWQVR.value <= 102100)
                {
                    if (WarnMess == false)
                    {
                        WarnMess = true;
                    }
                }

                if (Instance047.instance._ceLiangObjCtrl.CardObjCL.activeSelf || (Instance047.instance._ceLiangObjCtrl.MetalObjCL.activeSelf && Slider_LXCWQVR.value <= Instance047.instance._ceLiangObjCtrl.MoveValue))
                {
                    if (WarnMess == false)
                    {
                        WarnMess = true;
                    }
                }
            }
            else
            {
                if (!Instance047.instance._ceLiangObjCtrl.CardObjCL.activeSelf && !Instance047.instance._ceLiangObjCtrl.MetalObjCL.activeSelf && Slider_LXCWQ.value <= 102100)
                {
                    if (WarnMess == false)
                    {
                        WarnMess = true;
                    }
                }

                if (Instance047.instance._ceLiangObjCtrl.CardObjCL.activeSelf || (Instance047.instance._ceLiangObjCtrl.MetalObjCL.activeSelf && Slider_LXCWQ.value <= Instance047.instance._ceLiangObjCtrl.MoveValue))
                {
                    if (WarnMess == false)
                    {
                        WarnMess = true;
                    }
                }
            }
        }

        // The scale for the current mode is applied once per switch, because the localScale
        // comparison fails only on the first frame after CameraMain_S.IsChange flips. Each size in
        // this branch is double its counterpart below. For example, Cube goes from 0.05×0.03×0.05
        // to 0.1×0.06×0.1, and the orthographic size goes from 0.015 to 0.03.
        if (CameraMain_S.IsChange)
        {
            if (Obj_LXCWQ.transform.localScale != new Vector3(2, 2, 2))
            {
                Obj_LXCWQ.transform.localScale = new Vector3(2, 2, 2);
                _Camera.orthographicSize = 0.03f;
                Obj_LXCWQ.transform.GetComponent<TCControler>().min = new Vector3(-1, 0.06f, 0);
                Obj_LXCWQ.transform.GetComponent<TCControler>().max = new Vector3(1, 1, 0);
                Obj_LXCWQ.transform.GetComponent<TCControler>().Refresh();
                Cube.transform.localScale = new Vector3(0.1f, 0.06f, 0.1f);
                CubeJingLun.transform.localScale = new Vector3(0.06f, 0.1f, 0.1f);
                // Changing Obj_LXCWQ's scale moves the anchors in world space, so both handles are
                // placed on them again.
                Cube.transform.position = CubePos.position;
                CubeJingLun.transform.position = CubeJingLunPos.position;
                // MetalObj's x and z scale from their current values, so each switch into this
                // branch doubles them and each switch back halves them (for example, x 0.4 → 0.8 →
                // 0.4). Its y is set outright to 0.1 in both branches.
                Instance047.instance._ceLiangObjCtrl.MetalObj.transform.localScale = new Vector3(Instance047.instance._ceLiangObjCtrl.MetalObj.transform.localScale.x * 2, 0.1f, Instance047.instance._ceLiangObjCtrl.MetalObj.transform.localScale.z * 2);
                Instance047.instance._ceLiangObjCtrl.CardObj.transform.localScale *= 2;
            }
        }
        else
        {
            if (Obj_LXCWQ.transform.localScale != new Vector3(1, 1, 1))
            {
                Obj_LXCWQ.transform.localScale = new Vector3(1, 1, 1);
                _Camera.orthographicSize = 0.015f;
                Obj_LXCWQ.transform.GetComponent<TCControler>().min = new Vector3(-1, 0.03f, 0);
                Obj_LXCWQ.transform.GetComponent<TCControler>().max = new Vector3(1, 1, 0);
                Obj_LXCWQ.transform.GetComponent<TCControler>().Refresh();
                Cube.transform.localScale = new Vector3(0.05f, 0.03f, 0.05f);
                CubeJingLun.transform.localScale = new Vector3(0.03f, 0.05f, 0.05f);
                Cube.transform.position = CubePos.position;
                CubeJingLun.transform.position = CubeJingLunPos.position;
                Instance047.instance._ceLiangObjCtrl.MetalObj.transform.localScale = new Vector3(Instance047.instance._ceLiangObjCtrl.MetalObj.transform.localScale.x / 2, 0.1f, Instance047.instance._ceLiangObjCtrl.MetalObj.transform.localScale.z / 2);
                Instance047.instance._ceLiangObjCtrl.CardObj.transform.localScale /= 2;
            }
        }

        // On the first frame of a press that finds Cube on layer 8, a locked model only shows a
        // message. An unlocked one sets CanMoveOne, and MoveOne runs from the next frame.
        // DownPosition starts at the anchor, so the first delta is measured from where the handle
        // rested.
        if (Cube.layer == 8 && IsFitstJudgeLayer)
        {
            IsFitstJudgeLayer = false;

            if (IsLock)
            {
                TiShiZhiDongXuanNiuSuoJinZhuangTai();
            }
            else
            {
                CanMoveOne = true;
            }

            DownPosition = CubePos.transform.position;
            ClickGunTong = true;
            ClickCube = 1;
        }

        // Same as the Cube check, for CubeJingLun with ClickCube 2. If the Cube check already
        // fired this frame, IsFitstJudgeLayer is false and this one is skipped, so only one handle
        // starts a drag per press.
        if (CubeJingLun.layer == 8 && IsFitstJudgeLayer)
        {
            IsFitstJudgeLayer = false;

            if (IsLock)
            {
                TiShiZhiDongXuanNiuSuoJinZhuangTai();
            }
            else
            {
                CanMoveOne = true;
            }

            DownPosition = CubeJingLunPos.transform.position;
            ClickJingLun = true;
            ClickCube = 2;
        }

        // Lock toggle, taken only on the first frame of a press while SuoJinZhuangZhi is on layer
        // 8.
        if (SuoJinZhuangZhi.layer == 8 && IsFitstJudgeLayer && Lab3D.mouseState == 1)
        {
            IsFitstJudgeLayer = false;
            // Moving SuoJinZhuangZhi off layer 8 at once, together with clearing
            // IsFitstJudgeLayer, keeps one click from toggling IsLock more than once.
            SuoJinZhuangZhi.layer = 0;

            // Before JingLun has been turned at the minimum, a click with the desktop slider at
            // minValue only shows a message and returns. The message depends on whether an object
            // is present. IsLock is unchanged and Lab3D.isMouseCtrlButton is not set.
            if (!IsMoveWTXN && Slider_LXCWQ.value == Slider_LXCWQ.minValue)
            {
                if (!Instance047.instance._ceLiangObjCtrl.MetalObjCL.activeSelf && !Instance047.instance._ceLiangObjCtrl.CardObjCL.activeSelf)
                {
                    TiShiLuoGanYuCeZhanJieChu();
                }

                if (Instance047.instance._ceLiangObjCtrl.MetalObjCL.activeSelf || Instance047.instance._ceLiangObjCtrl.CardObjCL.activeSelf)
                {
                    TiShiShiYongWeiTiaoXuanNiuJiaJin();
                    print(1);
                }
                return;
            }

            // While IsMoveWTXN is false, with an object present and the slider above minValue but
            // less than 51050 over it, the click is refused with a message. With no object
            // present, it falls through to the toggle.
            if (!IsMoveWTXN && Slider_LXCWQ.value > Slider_LXCWQ.minValue && Slider_LXCWQ.value < Slider_LXCWQ.minValue + 51050)
            {
                if (Instance047.instance._ceLiangObjCtrl.MetalObjCL.activeSelf || Instance047.instance._ceLiangObjCtrl.CardObjCL.activeSelf)
                {
                    TiShiLuoGanMeiJiaJin();
                    return;
                }
            }

            // Unlocking turns the parent of SuoJinZhuangZhi to z 330 and makes both sliders
            // interactable again. Locking turns it to z 360 and freezes both sliders.
            if (IsLock)
            {
                SuoJinZhuangZhi.transform.parent.localEulerAngles = new Vector3(0, 0, 330);
                Slider_LXCWQ.interactable = true;
                Slider_LXCWQVR.interactable = true;
                TiShiZhiDongXuanNiuDaKai();
                IsLock = false;
            }
            else
            {
                SuoJinZhuangZhi.transform.parent.localEulerAngles = new Vector3(0, 0, 360);
                Slider_LXCWQ.interactable = false;
                Slider_LXCWQVR.interactable = false;
                TiShiZhiDongXuanNiuYiSuoJin();

                // Iron_Dia opens only when locking at exactly minValue, Iron_Dia is hidden and
                // minValue is non-zero. If MetalObjCL and CardObjCL are both active, the Biao3
                // title wins because it is written second. MeasureIndex goes up once per opening.
                if (Slider_LXCWQ.value == Slider_LXCWQ.minValue && !Instance047.instance._dataCtrl.Iron_Dia.activeSelf && Slider_LXCWQ.minValue != 0)
                {
                    Instance047.instance._dataCtrl.Iron_Dia.SetActive(true);
                    Instance047.instance._dataCtrl.AutoBtn.gameObject.SetActive(true);
                    Instance047.instance._dataCtrl.Iron_Dia.GetComponent<RectTransform>().anchoredPosition = new Vector2(-111, 160);

                    if (Instance047.instance._ceLiangObjCtrl.MetalObjCL.activeSelf)
                    {
                        Instance047.instance._dataCtrl.GridName.text = Lab3D.languagesDic["GAO_StorageST_Biao2"];
                    }

                    if (Instance047.instance._ceLiangObjCtrl.CardObjCL.activeSelf)
                    {
                        Instance047.instance._dataCtrl.GridName.text = Lab3D.languagesDic["GAO_StorageST_Biao3"];
                    }

                    Instance047.instance._dataCtrl.CanShu_LXCWQ.SetActive(false);
                    Instance047.instance.MeasureIndex++;
                }

                IsLock = true;
            }

            // Set after every accepted toggle, locking or unlocking.
            Lab3D.isMouseCtrlButton = true;
        }

        // Runs once, on the first frame after a release; IsFirstFrameUp is re-armed on every frame
        // with mouseState 1. This block must come before the next one, which clears CanMoveOne.
        // Here CanMoveOne still holds its press value, so WarnMess is cleared and the sound
        // stopped only if a drag was under way.
        if (Lab3D.mouseState == 0 && IsFirstFrameUp)
        {
            IsFirstFrameUp = false;
            ClickJingLun = false;
            ClickGunTong = false;

            if (CanMoveOne)
            {
                WarnMess = false;
                if (Audio_s.isPlaying)
                {
                    Audio_s.Stop();
                }
            }

            ClickCube = 0;
        }

        // Runs on every frame without a press. It re-arms the one-shot checks and clears both
        // slider guards. It also snaps both handles to their anchors with rotation (90,0,0) and
        // puts them and SuoJinZhuangZhi back on layer 0.
        if (Lab3D.mouseState == 0)
        {
            CanMoveOne = false;

            if (IsFirstFrameDown == false)
            {
                IsFirstFrameDown = true;
            }

            if (IsFitstJudgeLayer == false)
            {
                IsFitstJudgeLayer = true;
            }

            BooSliderValueChange = false;
            BooSliderVRValueChange = false;

            Cube.transform.position = CubePos.position;
            Cube.transform.localEulerAngles = new Vector3(90, 0, 0);
            CubeJingLun.transform.position = CubeJingLunPos.position;
            CubeJingLun.transform.localEulerAngles = new Vector3(90, 0, 0);

            if (SuoJinZhuangZhi.layer == 8)
            {
                SuoJinZhuangZhi.layer = 0;
            }

            Cube.layer = 0;
            CubeJingLun.layer = 0;
        }

        if (Lab3D.mouseState == 1)
        {
            IsFirstFrameUp = true;
        }

        // While either handle is on layer 8, MetalObjCL and CardObjCL are held on layer 0.
        if (Cube.layer == 8 || CubeJingLun.layer == 8)
        {
            Instance047.instance._ceLiangObjCtrl.CardObjCL.layer = 0;
            Instance047.instance._ceLiangObjCtrl.MetalObjCL.layer = 0;
        }
    }

    /// <summary>
    /// Turns the dragged handle's vertical motion since the previous frame into a VR slider step. A
    /// rise of 0.001 world units gives (int)(0.001 × 100000) = 100 and lowers the value by 100; a
    /// fall raises it by the same rule. The cast drops fractions, so a move under 0.00001 units
    /// changes nothing. DownPosition still advances, so that remainder is not carried to the next
    /// frame.
    /// </summary>
    void MoveOne()
    {
        float _value = 0;

        // On a drag while Instance047.instance.IsStart is false, this calls CheckIsStart, untags
        // Obj_LXCWQ, switches its TCControler to tcType 1 and refreshes it, then calls
        // Lab3D.UpdatePlayerAndPlayerControl.
        if (!Instance047.instance.IsStart)
        {
            Instance047.instance.CheckIsStart();
            Obj_LXCWQ.tag = "Untagged";
            Obj_LXCWQ.GetComponent<TCControler>().tcType = 1;
            Obj_LXCWQ.GetComponent<TCControler>().Refresh();
            Lab3D.UpdatePlayerAndPlayerControl();
        }

        if (ClickCube == 1)
        {
            _value = Cube.transform.position.y - DownPosition.y;
            DownPosition = Cube.transform.position;
        }

        if (ClickCube == 2)
        {
            _value = CubeJingLun.transform.position.y - DownPosition.y;
            DownPosition = CubeJingLun.transform.position;
        }

        if (_value > 0)
        {
            Slider_LXCWQVR.value -= (int)(_value * 100000);

            // Unity's Slider clamps value to its range, so further rises leave it at the minimum.
            // On each such frame with JingLun pressed, JingLun turns −1 degree about z, the sound
            // starts 0.6 s in if it is idle, and IsMoveWTXN is set.
            if (Slider_LXCWQVR.value == Slider_LXCWQVR.minValue && ClickJingLun)
            {
                JingLun.transform.localEulerAngles -= new Vector3(0, 0, 1);

                if (!Audio_s.isPlaying)
                {
                    Audio_s.time = 0.6f;
                    Audio_s.Play();
                }

                if (IsMoveWTXN == false)
                {
                    IsMoveWTXN = true;
                }
            }

            // With WarnMess set, every rising step calls TiShiShiYongWeiTiaoXuanNiu.
            if (WarnMess)
            {
                if (!Instance047.instance._ceLiangObjCtrl.CardObjCL.activeSelf || !Instance047.instance._ceLiangObjCtrl.MetalObjCL.activeSelf)
                {
                    TiShiShiYongWeiTiaoXuanNiu();
                }

                if (Instance047.instance._ceLiangObjCtrl.CardObjCL.activeSelf || Instance047.instance._ceLiangObjCtrl.MetalObjCL.activeSelf)
                {
                    TiShiShiYongWeiTiaoXuanNiu();
                }
            }
        }

        if (_value < 0)
        {
            Slider_LXCWQVR.value -= (int)(_value * 100000);

            // The other end is tested by exact equality with 2552459. On each frame the VR slider
            // holds that value while JingLun is dragged down, JingLun turns +1 degree and the
            // sound starts if idle. IsMoveWTXN is not changed here.
            if (Slider_LXCWQVR.value == 2552459 && ClickJingLun)
            {
                JingLun.transform.localEulerAngles += new Vector3(0, 0, 1);

                if (!Audio_s.isPlaying)
                {
                    Audio_s.time = 0.6f;
                    Audio_s.Play();
                }
            }
        }
    }

    /// <summary>
    /// Applies the desktop slider's change since DownValue to the model, then copies the value into
    /// the VR slider. For example, a rise of 1000 turns MoveObj by 1000 × 0.007052023 ≈ 7.05
    /// degrees about z and shifts MoveObj and ObjCanvas by 1000 / 100000000 = 0.00001 toward −x. A
    /// fall does the opposite.
    /// </summary>
    public void SliderValueChange()
    {
        // Returns while SliderValueChangeVR already owns this press, so a value copied back from
        // it is not applied a second time.
        if (BooSliderVRValueChange)
        {
            return;
        }

        // This runs before the ClzOrRight check, so active objects go to the Default layer even
        // when the change is skipped.
        if (Instance047.instance._ceLiangObjCtrl.MetalObjCL.activeSelf)
        {
            Instance047.instance._ceLiangObjCtrl.MetalObjCL.layer = LayerMask.NameToLayer("Default");
        }

        if (Instance047.instance._ceLiangObjCtrl.CardObjCL.activeSelf)
        {
            Instance047.instance._ceLiangObjCtrl.CardObjCL.layer = LayerMask.NameToLayer("Default");
        }

        // ClzOrRight makes the handler skip exactly one change: it is cleared and nothing moves.
        // DownValue is not updated, so the next delta includes the skipped step. For example, a
        // skipped move from 1000 to 1500 followed by a move to 1600 shifts the model by 600. The
        // guard flag and the VR slider are left untouched on that call.
        if (Instance047.instance._dataCtrl.ClzOrRight)
        {
            Instance047.instance._dataCtrl.ClzOrRight = false;
            return;
        }

        float _value = Slider_LXCWQ.value - DownValue;

        if (_value > 0)
        {
            MoveObj.transform.localEulerAngles += new Vector3(0, 0, _value * 0.007052023f);
            MoveObj.transform.localPosition -= new Vector3(_value / 100000000, 0, 0);
            ObjCanvas.transform.localPosition -= new Vector3(_value / 100000000, 0, 0);

            // At or below MoveValue, MetalObjCL is placed at x = 0.04625 − value / 102100000 +
            // half its x scale. For example, value 1021000 with x scale 0.02 gives 0.04625 − 0.01
            // + 0.01 = 0.04625. Its TCControler min.x and max.x are both pinned to that x, y is
            // fixed at 0.01805, and only z stays free within ±0.0469.
            if (Instance047.instance._ceLiangObjCtrl.MetalObjCL.activeSelf && Slider_LXCWQ.value <= Instance047.instance._ceLiangObjCtrl.MoveValue)
            {
                Instance047.instance._ceLiangObjCtrl.MetalObjCL.transform.localPosition = new Vector3(0.04625f - Slider_LXCWQ.value / 102100000f + Instance047.instance._ceLiangObjCtrl.MetalObjCL.transform.localScale.x / 2, 0.01805f, Instance047.instance._ceLiangObjCtrl.MetalObjCL.transform.localPosition.z);
                Instance047.instance._ceLiangObjCtrl.MetalObjCL.transform.GetComponent<TCControler>().min = new Vector3(Instance047.instance._ceLiangObjCtrl.MetalObjCL.transform.localPosition.x, 0.01805f, -0.0469f);
                Instance047.instance._ceLiangObjCtrl.MetalObjCL.transform.GetComponent<TCControler>().max = new Vector3(Instance047.instance._ceLiangObjCtrl.MetalObjCL.transform.localPosition.x, 0.01805f, 0.0469f);
                Instance047.instance._ceLiangObjCtrl.MetalObjCL.transform.GetComponent<TCControler>().Refresh();
            }

            // CardObjCL uses the same x formula but keeps its own y and z. Its bounds in this
            // rising branch (y 0.01–0.0294, z −0.0168–0.017) differ from those in the falling
            // branch.
            if (Instance047.instance._ceLiangObjCtrl.CardObjCL.activeSelf && Slider_LXCWQ.value <= Instance047.instance._ceLiangObjCtrl.MoveValue)
            {
                Instance047.instance._ceLiangObjCtrl.CardObjCL.transform.localPosition = new Vector3(0.04625f - Slider_LXCWQ.value / 102100000f + Instance047.instance._ceLiangObjCtrl.CardObjCL.transform.localScale.x / 2, Instance047.instance._ceLiangObjCtrl.CardObjCL.transform.localPosition.y, Instance047.instance._ceLiangObjCtrl.CardObjCL.transform.localPosition.z);
                Instance047.instance._ceLiangObjCtrl.CardObjCL.transform.GetComponent<TCControler>().min = new Vector3(Instance047.instance._ceLiangObjCtrl.CardObjCL.transform.localPosition.x, 0.01f, -0.0168f);
                Instance047.instance._ceLiangObjCtrl.CardObjCL.transform.GetComponent<TCControler>().max = new Vector3(Instance047.instance._ceLiangObjCtrl.CardObjCL.transform.localPosition.x, 0.0294f, 0.017f);
                Instance047.instance._ceLiangObjCtrl.CardObjCL.transform.GetComponent<TCControler>().Refresh();
            }

            DownValue = Slider_LXCWQ.value;
        }

        if (_value < 0)
        {
            // Falling warnings are skipped when the press came from JingLun. The limit is 102100
            // with no object present and 102100 + MoveValue with one present.
            if (!Instance047.instance._ceLiangObjCtrl.MetalObjCL.activeSelf && !Instance047.instance._ceLiangObjCtrl.CardObjCL.activeSelf && !ClickJingLun && Slider_LXCWQ.value < 102100)
            {
                TiShiShiYongWeiTiaoXuanNiu();
            }

            if ((Instance047.instance._ceLiangObjCtrl.MetalObjCL.activeSelf || Instance047.instance._ceLiangObjCtrl.CardObjCL.activeSelf) && !ClickJingLun && Slider_LXCWQ.value < 102100 + Instance047.instance._ceLiangObjCtrl.MoveValue)
            {
                TiShiShiYongWeiTiaoXuanNiu();
            }

            // _value is negative here, so the same expressions turn MoveObj the other way and
            // shift it toward +x.
            MoveObj.transform.localEulerAngles += new Vector3(0, 0, _value * 0.007052023f);
            MoveObj.transform.localPosition -= new Vector3(_value / 100000000, 0, 0);
            ObjCanvas.transform.localPosition -= new Vector3(_value / 100000000, 0, 0);

            if (Instance047.instance._ceLiangObjCtrl.MetalObjCL.activeSelf && Slider_LXCWQ.value <= Instance047.instance._ceLiangObjCtrl.MoveValue)
            {
                Instance047.instance._ceLiangObjCtrl.MetalObjCL.transform.localPosition = new Vector3(0.04625f - Slider_LXCWQ.value / 102100000f + Instance047.instance._ceLiangObjCtrl.MetalObjCL.transform.localScale.x / 2, 0.01805f, Instance047.instance._ceLiangObjCtrl.MetalObjCL.transform.localPosition.z);
                Instance047.instance._ceLiangObjCtrl.MetalObjCL.transform.GetComponent<TCControler>().min = new Vector3(Instance047.instance._ceLiangObjCtrl.MetalObjCL.transform.localPosition.x, 0.01805f, -0.0469f);
                Instance047.instance._ceLiangObjCtrl.MetalObjCL.transform.GetComponent<TCControler>().max = new Vector3(Instance047.instance._ceLiangObjCtrl.MetalObjCL.transform.localPosition.x, 0.01805f, 0.0469f);
                Instance047.instance._ceLiangObjCtrl.MetalObjCL.transform.GetComponent<TCControler>().Refresh();
            }

            if (Instance047.instance._ceLiangObjCtrl.CardObjCL.activeSelf && Slider_LXCWQ.value <= Instance047.instance._ceLiangObjCtrl.MoveValue)
            {
                Instance047.instance._ceLiangObjCtrl.CardObjCL.transform.localPosition = new Vector3(0.04625f - Slider_LXCWQ.value / 102100000f + Instance047.instance._ceLiangObjCtrl.CardObjCL.transform.localScale.x / 2, Instance047.instance._ceLiangObjCtrl.CardObjCL.transform.localPosition.y, Instance047.instance._ceLiangObjCtrl.CardObjCL.transform.localPosition.z);
                Instance047.instance._ceLiangObjCtrl.CardObjCL.transform.GetComponent<TCControler>().min = new Vector3(Instance047.instance._ceLiangObjCtrl.CardObjCL.transform.localPosition.x, 0.0134f, -0.0068f);
                Instance047.instance._ceLiangObjCtrl.CardObjCL.transform.GetComponent<TCControler>().max = new Vector3(Instance047.instance._ceLiangObjCtrl.CardObjCL.transform.localPosition.x, 0.022f, 0.007f);
                Instance047.instance._ceLiangObjCtrl.CardObjCL.transform.GetComponent<TCControler>().Refresh();
            }
        }

        // Recorded for both signs, so the next call measures from here. A zero delta only
        // refreshes DownValue, sets the guard and re-syncs the VR slider.
        DownValue = Slider_LXCWQ.value;
        BooSliderValueChange = true;
        // The guard is already set before this write, so if the write invokes SliderValueChangeVR,
        // that call returns at its first check.
        Slider_LXCWQVR.value = Slider_LXCWQ.value;
    }

    /// <summary>
    /// Same steps as SliderValueChange, with the two sliders and the two guard flags swapped.
    /// MoveOne writes Slider_LXCWQVR, so drags reach the model through this handler when it is
    /// bound to that slider's change event.
    /// </summary>
    public void SliderValueChangeVR()
    {
        // Returns once SliderValueChange owns this press.
        if (BooSliderValueChange)
        {
            return;
        }

        if (Instance047.instance._ceLiangObjCtrl.MetalObjCL.activeSelf)
        {
            Instance047.instance._ceLiangObjCtrl.MetalObjCL.layer = LayerMask.NameToLayer("Default");
        }

        if (Instance047.instance._ceLiangObjCtrl.CardObjCL.activeSelf)
        {
            Instance047.instance._ceLiangObjCtrl.CardObjCL.layer = LayerMask.NameToLayer("Default");
        }

        if (Instance047.instance._dataCtrl.ClzOrRight)
        {
            Instance047.instance._dataCtrl.ClzOrRight = false;
            return;
        }

        float _value = Slider_LXCWQVR.value - DownValue;

        if (_value > 0)
        {
            MoveObj.transform.localEulerAngles += new Vector3(0, 0, _value * 0.007052023f);
            MoveObj.transform.localPosition -= new Vector3(_value / 100000000, 0, 0);
            ObjCanvas.transform.localPosition -= new Vector3(_value / 100000000, 0, 0);

            if (Instance047.instance._ceLiangObjCtrl.MetalObjCL.activeSelf && Slider_LXCWQVR.value <= Instance047.instance._ceLiangObjCtrl.MoveValue)
            {
                Instance047.instance._ceLiangObjCtrl.MetalObjCL.transform.localPosition = new Vector3(0.04625f - Slider_LXCWQVR.value / 102100000f + Instance047.instance._ceLiangObjCtrl.MetalObjCL.transform.localScale.x / 2, 0.01805f, Instance047.instance._ceLiangObjCtrl.MetalObjCL.transform.localPosition.z);
                Instance047.instance._ceLiangObjCtrl.MetalObjCL.transform.GetComponent<TCControler>().min = new Vector3(Instance047.instance._ceLiangObjCtrl.MetalObjCL.transform.localPosition.x, 0.01805f, -0.0469f);
                Instance047.instance._ceLiangObjCtrl.MetalObjCL.transform.GetComponent<TCControler>().max = new Vector3(Instance047.instance._ceLiangObjCtrl.MetalObjCL.transform.localPosition.x, 0.01805f, 0.0469f);
                Instance047.instance._ceLiangObjCtrl.MetalObjCL.transform.GetComponent<TCControler>().Refresh();
            }

            if (Instance047.instance._ceLiangObjCtrl.CardObjCL.activeSelf && Slider_LXCWQVR.value <= Instance047.instance._ceLiangObjCtrl.MoveValue)
            {
                Instance047.instance._ceLiangObjCtrl.CardObjCL.transform.localPosition = new Vector3(0.04625f - Slider_LXCWQVR.value / 102100000f + Instance047.instance._ceLiangObjCtrl.CardObjCL.transform.localScale.x / 2, Instance047.instance._ceLiangObjCtrl.CardObjCL.transform.localPosition.y, Instance047.instance._ceLiangObjCtrl.CardObjCL.transform.localPosition.z);
                Instance047.instance._ceLiangObjCtrl.CardObjCL.transform.GetComponent<TCControler>().min = new Vector3(Instance047.instance._ceLiangObjCtrl.CardObjCL.transform.localPosition.x, 0.01f, -0.0168f);
                Instance047.instance._ceLiangObjCtrl.CardObjCL.transform.GetComponent<TCControler>().max = new Vector3(Instance047.instance._ceLiangObjCtrl.CardObjCL.transform.localPosition.x, 0.0294f, 0.017f);
                Instance047.instance._ceLiangObjCtrl.CardObjCL.transform.GetComponent<TCControler>().Refresh();
            }

            DownValue = Slider_LXCWQVR.value;
        }

        if (_value < 0)
        {
            if (!Instance047.instance._ceLiangObjCtrl.MetalObjCL.activeSelf && !Instance047.instance._ceLiangObjCtrl.CardObjCL.activeSelf && !ClickJingLun && Slider_LXCWQVR.value < 102100)
            {
                TiShiShiYongWeiTiaoXuanNiu();
            }

            if ((Instance047.instance._ceLiangObjCtrl.MetalObjCL.activeSelf || Instance047.instance._ceLiangObjCtrl.CardObjCL.activeSelf) && !ClickJingLun && Slider_LXCWQVR.value < 102100 + Instance047.instance._ceLiangObjCtrl.MoveValue)
            {
                TiShiShiYongWeiTiaoXuanNiu();
            }

            MoveObj.transform.localEulerAngles += new Vector3(0, 0, _value * 0.007052023f);
            MoveObj.transform.localPosition -= new Vector3(_value / 100000000, 0, 0);
            ObjCanvas.transform.localPosition -= new Vector3(_value / 100000000, 0, 0);

            if (Instance047.instance._ceLiangObjCtrl.MetalObjCL.activeSelf && Slider_LXCWQVR.value <= Instance047.instance._ceLiangObjCtrl.MoveValue)
            {
                Instance047.instance._ceLiangObjCtrl.MetalObjCL.transform.localPosition = new Vector3(0.04625f - Slider_LXCWQVR.value / 102100000f + Instance047.instance._ceLiangObjCtrl.MetalObjCL.transform.localScale.x / 2, 0.01805f, Instance047.instance._ceLiangObjCtrl.MetalObjCL.transform.localPosition.z);
                Instance047.instance._ceLiangObjCtrl.MetalObjCL.transform.GetComponent<TCControler>().min = new Vector3(Instance047.instance._ceLiangObjCtrl.MetalObjCL.transform.localPosition.x, 0.01805f, -0.0469f);
                Instance047.instance._ceLiangObjCtrl.MetalObjCL.transform.GetComponent<TCControler>().max = new Vector3(Instance047.instance._ceLiangObjCtrl.MetalObjCL.transform.localPosition.x, 0.01805f, 0.0469f);
                Instance047.instance._ceLiangObjCtrl.MetalObjCL.transform.GetComponent<TCControler>().Refresh();
            }

            if (Instance047.instance._ceLiangObjCtrl.CardObjCL.activeSelf && Slider_LXCWQVR.value <= Instance047.instance._ceLiangObjCtrl.MoveValue)
            {
                Instance047.instance._ceLiangObjCtrl.CardObjCL.transform.localPosition = new Vector3(0.04625f - Slider_LXCWQVR.value / 102100000f + Instance047.instance._ceLiangObjCtrl.CardObjCL.transform.localScale.x / 2, Instance047.instance._ceLiangObjCtrl.CardObjCL.transform.localPosition.y, Instance047.instance._ceLiangObjCtrl.CardObjCL.transform.localPosition.z);
                Instance047.instance._ceLiangObjCtrl.CardObjCL.transform.GetComponent<TCControler>().min = new Vector3(Instance047.instance._ceLiangObjCtrl.CardObjCL.transform.localPosition.x, 0.0134f, -0.0068f);
                Instance047.instance._ceLiangObjCtrl.CardObjCL.transform.GetComponent<TCControler>().max = new Vector3(Instance047.instance._ceLiangObjCtrl.CardObjCL.transform.localPosition.x, 0.022f, 0.007f);
                Instance047.instance._ceLiangObjCtrl.CardObjCL.transform.GetComponent<TCControler>().Refresh();
            }
        }

        DownValue = Slider_LXCWQVR.value;
        BooSliderVRValueChange = true;
        // Keeps the desktop slider equal to the VR one; the lock checks in Update read only
        // Slider_LXCWQ's value and minValue.
        Slider_LXCWQ.value = Slider_LXCWQVR.value;
    }

    /// <summary>
    /// BuZhouYi, BuZhouEr, BuZhouSan and BuZhouSi each read one title key and one notes key and
    /// pass both to TiShiCtrl.instance.BuZhouMess. Start calls BuZhouYi, and Update calls BuZhouEr
    /// when MoveObj reaches MoveMostLeft.
    /// </summary>
    public static void BuZhouYi()
    {
        string _titleName1 = Lab3D.languagesDic["GAO_StorageST_1Title"];
        string _notesName1 = Lab3D.languagesDic["GAO_StorageST_Notes1"];
        TiShiCtrl.instance.BuZhouMess(_titleName1, _notesName1);
    }

    public static void BuZhouEr()
    {
        string _titleName2 = Lab3D.languagesDic["GAO_StorageST_2Title"];
        string _notesName2 = Lab3D.languagesDic["GAO_StorageST_Notes2"];
        TiShiCtrl.instance.BuZhouMess(_titleName2, _notesName2);
    }

    public static void BuZhouSan()
    {
        string _titleName3 = Lab3D.languagesDic["GAO_StorageST_3Title"];
        string _notesName3 = Lab3D.languagesDic["GAO_StorageST_Notes3"];
        TiShiCtrl.instance.BuZhouMess(_titleName3, _notesName3);
    }
    public static void BuZhouSi()
    {
        string _titleName4 = Lab3D.languagesDic["GAO_StorageST_4Title"];
        string _notesName4 = Lab3D.languagesDic["GAO_StorageST_Notes4"];
        TiShiCtrl.instance.BuZhouMess(_titleName4, _notesName4);
    }

    /// <summary>
    /// The only helper here that goes through JingGaoMess. MoveOne and both slider handlers call
    /// it.
    /// </summary>
    static void TiShiShiYongWeiTiaoXuanNiu()
    {
        TiShiCtrl.instance.JingGaoMess(Lab3D.languagesDic["GAO_Message_Notice"], 5);
    }

    /// <summary>
    /// Each remaining helper looks up one key and forwards it to TiShiCtrl.instance.TiShiMess with
    /// a fixed integer second argument. The private ones are all called from the press and lock
    /// checks in Update.
    /// </summary>
    static void TiShiLuoGanYuCeZhanJieChu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["GAO_Message_Warn"], 4);
    }

    static void TiShiShiYongWeiTiaoXuanNiuJiaJin()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["GAO_Message_Notice1"], 3);
    }

    static void TiShiLuoGanMeiJiaJin()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["GAO_Message_Notice2"], 3);
    }

    static void TiShiZhiDongXuanNiuYiSuoJin()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["GAO_Message_Notice3"], 3);
    }

    static void TiShiZhiDongXuanNiuSuoJinZhuangTai()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["GAO_Message_Notice4"], 3);
    }

    static void TiShiZhiDongXuanNiuDaKai()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["GAO_Message_Notice5"], 3);
    }

    /// <summary>
    /// The public helpers are static, so callers need no instance of this component, only
    /// TiShiCtrl.instance and Lab3D.languagesDic.
    /// </summary>
    public static void TiShiCannotMoveJinShuSi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["GAO_Message_Notice6"], 3);
    }
    public static void TiShiCannotMoveMuKuai()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["GAO_Message_Notice7"], 3);
    }

    public static void TiShiOpenLuoXuanCeWeiQi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["Inp_DianCi_TS_1"], 5);
    }

    public static void TiShiCanShuZhengQue()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["Inp_DianCi_TS_51"], 5);
    }

    public static void TiShiGuDingKeDuShuRuYouWu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["GAO_Message_Warn1"], 5);
    }

    public static void TiShiGuDingKeDuChaoChuFanWei()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["GAO_Message_Warn2"], 3);
    }

    public static void TiShiQingGuDuYiWei()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["GAO_Message_Warn3"], 5);
    }

    public static void TiShiShuRuYouWuChongXinShuRu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["GAO_Message_Warn4"], 3);
    }

    public static void TiShiXiaoShuWeiBuZhengQue()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["Inp_DianCi_TS_6"], 5);
    }

    public static void TiShiCeLiangZhiYouWu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["Inp_DianCi_TS_3"], 3);
    }

    public static void TiShiXianTianXieKeDongKeDu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["GAO_Message_Warn5"], 5);
    }
    public static void TiShiTianXieGuDingKeDu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["GAO_Message_Warn6"], 3);
    }

    public static void TiShiGuDuYouWu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["GAO_Message_Warn7"], 3);
    }

    /// <summary>
    /// Passes 3600 as the second argument, where the other TiShiMess helpers pass 3 to 7.
    /// </summary>
    public static void TiShiCeLiangZhiGongShi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["GAO_Message_Warn8"], 3600);
    }

    public static void TiShiCeLiangJinShuZiZhiJing()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["GAO_Message_Warn9"], 3);
    }

    public static void TiShiYiDongJingShuSiQiuPingJunZhi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["VR_WANGSHANWEI_UI_Biao2_L4_TS1"], 5);
    }

    public static void TiShiYiDongKaPianQiuPingJunZhi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["VR_WANGSHANWEI_UI_Biao2_L4_TS2"], 5);
    }

    public static void TiShiCeLiangMuKuaiHouDu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["VR_WANGSHANWEI_UI_Biao2_L4_TS3"], 3);
    }

    public static void TiShiJiaZhuBeiCeWuHouGuDingXuanNiu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["VR_WANGSHANWEI_UI_Biao2_L4_TS4"], 7);
    }

    public static void TiShiJinShuSiZhiJingCeLiangWanBi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["VR_WANGSHANWEI_UI_Biao2_L4_TS5"], 5);
    }

    public static void TiShiKaPianHouDuCeLiangWanBi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["VR_WANGSHANWEI_UI_Biao2_L4_TS6"], 5);
    }

    public static void TiShiLiangChengYouWu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["VR_WANGSHANWEI_UI_Biao2_L4_TS7"], 5);
    }

    public static void TiShiJingDuYouWu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["VR_WANGSHANWEI_UI_Biao2_L4_TS8"], 5);
    }

    /// <summary>
    /// Reloads phy_gao_047 by name, so every field here goes back to its Inspector value and Start
    /// runs again.
    /// </summary>
    public void Reset()
    {
        SceneManager.LoadScene("phy_gao_047");
    }

    public void OnApplicationQuit()
    {

    }

}
