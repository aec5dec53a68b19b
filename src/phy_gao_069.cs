/*
 * Lets the user drag TieSiHuan, Shape and Zhen with mouse or VR controller, limits where they can
 * go, and animates them back into place. Start binds the objects by scene name or by child index
 * of TI_LA_JI, sets up the Lab3D scene and shows the first step prompt. While the pointer is held,
 * Update rebuilds the TCControler min/max drag bounds from current positions. On the first release
 * frame it snaps Shape, and a drop inside its zone while FlarePS plays sets ShapeMove; lowering
 * TieSiHuan far enough sets TieSiHuanMove. FixedUpdate runs those flags as staged MoveTowards
 * animations, swaps which TieSiHuan children are visible, and clears the flags on arrival.
 * ChangeBtn flips IsChangeXianHuan, which decides the child set shown at the bottom of that
 * animation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 提拉机
/// </summary>
public partial class phy_gao_069 : MonoBehaviour
{
    public GameObject Shape;
    /// <summary>
    /// Snap targets for Shape, both assigned in Start and zero until then. A release outside the
    /// drop zone puts Shape at ShapeOpenPos; stage two of the return animation ends at
    /// ShapeCloesPos.
    /// </summary>
    Vector3 ShapeCloesPos, ShapeOpenPos;
    public TCControler ShapeTC;
    public GameObject Shape002;
    public ParticleSystem FlarePS;
    private GameObject Zhen;
    public TCControler ZhenTC;
    private TCControler TieSiHuanTC;

    /// <summary>
    /// Set by a drop of Shape while FlarePS is playing. FixedUpdate then runs the return animation
    /// and clears this flag together with the three stage flags.
    /// </summary>
    private bool ShapeMove;

    /// <summary>
    /// Return stage markers, in order: ShapeMoveSta after the tilt-and-rise point,
    /// ShapeMoveBeforeMid after reaching ShapeCloesPos, ShapeMoveMid after the raised point at y
    /// 0.2.
    /// </summary>
    private bool ShapeMoveSta;

    private bool ShapeMoveMid;

    private bool ShapeMoveBeforeMid;

    /// <summary>
    /// Set when the dragged TieSiHuan is lowered into range. FixedUpdate moves it down, then back
    /// up with TieSiHuanMoveMid set, and clears both flags.
    /// </summary>
    private bool TieSiHuanMove;

    private bool TieSiHuanMoveMid;

    /// <summary>
    /// Flipped only by ChangeBtn; read when TieSiHuan reaches the bottom, to choose which children
    /// to reveal.
    /// </summary>
    public bool IsChangeXianHuan;//是否是换绳状态

    /// <summary>
    /// Guards BuZhouEr so the step-two prompt appears only on the first completed TieSiHuan cycle.
    /// </summary>
    private bool BuZhouTwo;//第二步动作完成

    public bool BuZhouThree;//第三步动作完成

    public bool BuZhouFour;//第四步动作完成

    public bool WanZhengYeMianShangED;//上半模型捆图切换结束

    public bool WanZhengYeMianXiaED;//下半模型捆图切换结束

    public float Index = 0; 

    public bool AddHot = false;//加热状态

    public bool IsHaveAddHot = false;//已经加热过

    public float HotTime = 0f;//加热倒计时

    public GameObject TieSiHuan;//提拉机

    public GameObject ShangBanHuYeMian; //替换绳子上半部夜面

    public GameObject ShangBanHuXian;  //替换绳子上半部线

    public GameObject XiaBanHuYeMian;  //替换绳子下半部夜面

    public GameObject XiaBanHuXian;    //替换绳子下半部线

    public GameObject WanZhengYeMianL;    //捆图夜面模型以左边为准

    public GameObject WanZhengYeMianR;   //捆图夜面模型以右边为准

    public GameObject DaiKongYeMian;//待控夜面

    public GameObject ZhangJinXianHuan; //张紧限幻

    public GameObject SongChiXian; //松弛线

    public GameObject SongChiXianHuan; //松弛线幻

    public GameObject XiaChuiXian;  //下垂线

    public GameObject SongChiXianHuanYeMian; //松弛线幻夜面

    public GameObject TuoYuanKongYeMian;  //脱圆控夜面

    public Text ChangeBtnText;

    public Text ChangeBtnTextVR;

    /// <summary>
    /// True after a frame that ran through the held-pointer part of Update. It lets the release
    /// handling run once, on the next frame where Lab3D.mouseState is 0.
    /// </summary>
    private bool IsFirstFrameUp = false;

    private bool IsFirstFrameDown = false;

    public phy_gao_DianXueVRMove _DianXueVRMove;

    /// <summary>
    /// Set inside CheckIsStart, so that method runs only once.
    /// </summary>
    public bool IsStart=false;

    public Text restartText;

    public Text vrrestartText;
   

    /// <summary>
    /// Fills the restart and change button labels from Lab3D.languagesDic. Start calls it last,
    /// after the Text fields have been found. The change button gets the same key that ChangeBtn
    /// uses when leaving change mode.
    /// </summary>
    public void ChangeLanguage()
    {
        restartText.text = Lab3D.languagesDic["34820027"];
        vrrestartText.text= Lab3D.languagesDic["34820027"];
        ChangeBtnText.text = Lab3D.languagesDic["34820009"];
        ChangeBtnTextVR.text = Lab3D.languagesDic["34820009"];
    }
    
    /// <summary>
    /// Replaces any Inspector assignments by finding objects by name.
    /// </summary>
    void Start()
    {
        ChangeBtnText = GameObject.Find("MaskCanvas").transform.Find("ChangeButton/Text").GetComponent<Text>();
        ChangeBtnTextVR = GameObject.Find("VRPanel/VRCanvas").transform.Find("ChangeButton/Text").GetComponent<Text>();

        Shape = GameObject.Find("Shape");
        TieSiHuan = GameObject.Find("TI_LA_JI");
        // The children of TI_LA_JI are bound by index 0 to 12, so reordering them in the hierarchy
        // rebinds every one of these fields.
        ShangBanHuYeMian = TieSiHuan.transform.GetChild(0).gameObject;
        ShangBanHuXian = TieSiHuan.transform.GetChild(1).gameObject;
        XiaBanHuYeMian = TieSiHuan.transform.GetChild(2).gameObject;
        XiaBanHuXian = TieSiHuan.transform.GetChild(3).gameObject;

        WanZhengYeMianL = TieSiHuan.transform.GetChild(4).gameObject;
        WanZhengYeMianR = TieSiHuan.transform.GetChild(5).gameObject;
        DaiKongYeMian = TieSiHuan.transform.GetChild(6).gameObject;

        ZhangJinXianHuan = TieSiHuan.transform.GetChild(7).gameObject;

        SongChiXian = TieSiHuan.transform.GetChild(8).gameObject;

        SongChiXianHuan = TieSiHuan.transform.GetChild(9).gameObject;
        XiaChuiXian = TieSiHuan.transform.GetChild(10).gameObject;

        SongChiXianHuanYeMian = TieSiHuan.transform.GetChild(11).gameObject;

        TuoYuanKongYeMian= TieSiHuan.transform.GetChild(12).gameObject;

        FlarePS = GameObject.Find("PS_TX").transform.Find("PS_HY_ZP").GetComponent<ParticleSystem>();
        Zhen = GameObject.Find("Zhen");
        ZhenTC = GameObject.Find("Zhen").GetComponent<TCControler>();
        TieSiHuanTC = GameObject.Find("TI_LA_JI").GetComponent<TCControler>();
        ShapeTC = Shape.GetComponent<TCControler>();
        // Stage four of the return animation uses the same point as ShapeCloesPos, but as a
        // separate literal, so changing it here alone splits the two.
        ShapeCloesPos = new Vector3(-0.4187f,0.15f,0f);
        ShapeOpenPos = new Vector3(-0.26f, 0.0364f, 0);
        Shape002 = GameObject.Find("PS_TX").transform.Find("Shape_0052").gameObject;
        _DianXueVRMove = GetComponent<phy_gao_DianXueVRMove>();
        /************ !!! 启示的重要代码 !!! 必须加载 ************/
        Lab3D.labScene.backGroundColor1 = new Color(0.3137255f, 0.3137255f, 0.3137255f, 1);
        //开始视角
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0.12f, 0.65f, -1.17f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.12f, 0.45f, 0f);
        //启用vr
        Lab3D.labScene.iniTCamrea(GameObject.Find("CenterEyeAnchor").GetComponent<Camera>(), 1);

        /************ !!! 自定义设置 !!! ************/
        //场景名称
        Lab3D.currentSceneName = "phy_gao_069";
        Lab3D.titleNamePY = "34820008";
        Lab3D.currentSceneTitleName = "34820023";
        Lab3D.currentSceneNotesName = "34820024";

        // The prompt and the labels index Lab3D.languagesDic, so the dictionary must hold these
        // keys before Start runs.
        TiShiBuZhouYi();
        //切换语言
        ChangeLanguage();
    }

    /// <summary>
    /// 切换视角
    /// </summary>
    /// <returns></returns>
    private IEnumerator ChangeViewPos()
    {
        // Waits 0.1 seconds and ends; it moves no view itself.
        yield return new WaitForSeconds(0.1f);
    }

    /// <summary>
    /// Only state 1 of Lab3D.mouseState reaches the drag limits. State 0 handles a release once.
    /// Any other state returns without touching IsFirstFrameUp.
    /// </summary>
    void Update()
    {
        // Shape on layer 8 marks the first grab, which triggers CheckIsStart.
        if (Shape.layer == 8 && !IsStart)
        {
            CheckIsStart();
        }

        //鼠标松开后执行拖拽限制
        if (Lab3D.mouseState == 0 && IsFirstFrameUp)
        {
            IsFirstFrameUp = false;
            if (!ShapeMove)
            {
                // Drop zone: x from -0.466 to -0.368 and y at most 0.25, so x -0.40, y 0.22
                // counts. Both Shape002 colliders are switched off in the zone whether or not the
                // flare plays.
                if (Shape.transform.position.x >= -0.466f && Shape.transform.position.x <= -0.368f && Shape.transform.position.y <= 0.25f)
                {
                    Shape002.GetComponent<SphereCollider>().enabled = false;
                    Shape002.transform.GetComponent<CapsuleCollider>().enabled = false;
                    // Only a drop while FlarePS plays starts the FixedUpdate return. Its first
                    // stage unwinds from this 310 degree tilt and this start point.
                    if (FlarePS.isPlaying)
                    {
                        ShapeMove = true;
                        Shape.layer = LayerMask.NameToLayer("Default");
                        Shape.transform.localEulerAngles = new Vector3(0, 0, 310);
                        Shape.transform.position = new Vector3(-0.38f, 0.2f, 0);
                        Shape.GetComponent<TCControler>().localPosition = new Vector3(-0.38f, 0.2f, 0);
                        Shape.GetComponent<CapsuleCollider>().enabled = false;
                    }
                    else
                    {
                        // Without the flare, Shape is just parked at ShapeCloesPos. Each snap also
                        // writes TCControler.localPosition, keeping the two in step.
                        Shape.transform.position = ShapeCloesPos;
                        Shape.GetComponent<TCControler>().localPosition = ShapeCloesPos;
                    }
                    FlarePS.Stop();
                    FlarePS.Clear();
                }
                else
                {
                    // Outside the zone, Shape goes to ShapeOpenPos and Shape002's sphere collider
                    // is turned back on.
                    Shape.transform.position = ShapeOpenPos;
                    Shape.GetComponent<TCControler>().localPosition = ShapeOpenPos;
                    Shape002.GetComponent<SphereCollider>().enabled = true;
                }
                // Moving Shape off layer 8 also stops the start check from seeing a grab.
                Shape.layer = LayerMask.NameToLayer("Default");
            }
        }

        //vr拖拽限制
        if (Lab3D.mouseState != 1)
        {
            return;
        }

        // The VRMoveSign layer marks TieSiHuan as currently dragged.
        if (TieSiHuan.layer == LayerMask.NameToLayer("VRMoveSign"))
        {
            if (TieSiHuan.transform.localPosition.x <= 0.14f && TieSiHuan.transform.localPosition.x >= -0.14f)
            {
                // Lowering it to local y 0.068 or less, within local x ±0.14, hands it to
                // FixedUpdate. Dragging is switched off through the layer, the collider and
                // ShowLine.UseObj.
                if (TieSiHuan.transform.localPosition.y <= 0.068f)
                {
                    TieSiHuanMove = true;
                    TieSiHuan.layer = LayerMask.NameToLayer("Default");
                    TieSiHuan.GetComponent<BoxCollider>().enabled = false;
                    ShowLine.UseObj = null;
                }
                else if (!TuoYuanKongYeMian.activeSelf)
                {
                    SongChiXianHuan.transform.localEulerAngles = new Vector3(0, 270, 345);
                }

                //松弛线幻方向朝下
                if (SongChiXianHuan.activeSelf && !TuoYuanKongYeMian.activeSelf
                    && TieSiHuan.transform.localPosition.y <= 0.093f
                    && TieSiHuan.transform.localPosition.y - 0.065f >= 0
                    && SongChiXianHuan.transform.localEulerAngles.y < 360)
                {
                    // Maps height to rotation. The ratio (y - 0.065)/0.028 runs from 0 to 1 across
                    // y 0.065 to 0.093, so acos gives 90 to 0 degrees and the y angle runs from
                    // 360 to 270. At y 0.079 the ratio is 0.5, acos is 60, and the angle is 330.
                    SongChiXianHuan.transform.localEulerAngles = new Vector3(0, 270 + Mathf.Acos((TieSiHuan.transform.localPosition.y - 0.065f) / 0.028f) * Mathf.Rad2Deg, 345);
                }
            }

            //吸火试棒
            if (Zhen.transform.position.y <= TieSiHuan.transform.position.y + 0.175f && Zhen.transform.position.x >= TieSiHuan.transform.position.x - 0.01f)
            {
                // While Zhen is within 0.175 above TieSiHuan, it is pushed to stay 0.01 left of
                // TieSiHuan, and its z is forced to 0.
                Zhen.transform.position = new Vector3(TieSiHuan.transform.position.x - 0.01f, Zhen.transform.position.y, 0);
            }

            //夹的拖拽范围
            if (TieSiHuan.transform.position.y > 0.11f)
            {
                // The bounds are rebuilt every frame. Above world y 0.11 the left limit is -0.33;
                // at or below it the limit is -0.14, so a low TieSiHuan cannot slide left past
                // -0.14. Each override below refreshes again, and the last one applied stands.
                TieSiHuanTC.min = new Vector3(-0.33f, 0.11f, TieSiHuanTC.min.z);
                TieSiHuanTC.max = new Vector3(1f, TieSiHuanTC.max.y, TieSiHuanTC.min.z);
            }
            else
            {
                TieSiHuanTC.min = new Vector3(-0.14f, 0.11f, TieSiHuanTC.min.z);
                TieSiHuanTC.max = new Vector3(1f, TieSiHuanTC.max.y, TieSiHuanTC.min.z);
            }
            TieSiHuanTC.Refresh();
            // The floor drops to 0.028 only for x from -0.14 to -0.1075, because the last check
            // restores 0.11 left of -0.14. At x -0.12 and y 0.2, the bounds end as min (-0.33,
            // 0.028) with max x -0.1075.
            if (TieSiHuan.transform.position.x < -0.1075f)
            {
                TieSiHuanTC.min = new Vector3(-0.33f, 0.028f, TieSiHuanTC.min.z);
                TieSiHuanTC.max = new Vector3(-0.1075f, TieSiHuanTC.max.y, TieSiHuanTC.min.z);
                TieSiHuanTC.Refresh();
            }
            // Right of x 0.15, the left limit becomes 0.15 and the floor 0.028, so while dragged
            // there TieSiHuan stays on the right side.
            if (TieSiHuan.transform.position.x > 0.15f)            ///吸火不超出右边范围
            {
                TieSiHuanTC.min = new Vector3(0.15f, 0.028f, TieSiHuanTC.min.z);
                TieSiHuanTC.Refresh();
            }
            if (TieSiHuan.transform.position.x < -0.14f)
            {
                TieSiHuanTC.min = new Vector3(TieSiHuanTC.min.x, 0.11f, TieSiHuanTC.min.z);
                TieSiHuanTC.Refresh();
            }
        }

        if (Zhen.layer == LayerMask.NameToLayer("VRMoveSign"))
        {
            //试棒靠近张紧线幻
            if (Zhen.transform.position.y < TieSiHuan.transform.position.y + 0.2
                && Zhen.transform.position.y > TieSiHuan.transform.position.y - 0.15f
                && SongChiXianHuanYeMian.activeSelf
                && Zhen.transform.position.x > ZhangJinXianHuan.transform.position.x - 0.02f
                && Zhen.transform.position.x < ZhangJinXianHuan.transform.position.x + 0.02)
            {
                // Within 0.02 of ZhangJinXianHuan in x, and inside the height band, Zhen snaps to
                // the anchor x or to 0.004 left of it. Its bounds are narrowed to that 0.004 band.
                if (Zhen.transform.position.x < ZhangJinXianHuan.transform.position.x)
                {
                    Zhen.transform.position = new Vector3(ZhangJinXianHuan.transform.position.x - 0.004f, Zhen.transform.position.y, Zhen.transform.position.z);
                }
                else
                {
                    Zhen.transform.position = new Vector3(ZhangJinXianHuan.transform.position.x, Zhen.transform.position.y, Zhen.transform.position.z);
                }
                ZhenTC.min = new Vector3(ZhangJinXianHuan.transform.position.x - 0.004f, ZhenTC.min.y, 0f);
                if (SongChiXianHuanYeMian.activeSelf)
                {
                    ZhenTC.max = new Vector3(ZhangJinXianHuan.transform.position.x, ZhenTC.max.y, 0);
                }
                ZhenTC.Refresh();
            }

            // Far above or below TieSiHuan, the wide default bounds return. This runs after the
            // snap, so between y - 0.15 and y - 0.05 it replaces the narrow band in the same
            // frame.
            if (Zhen.transform.position.y > TieSiHuan.transform.position.y + 0.2 || Zhen.transform.position.y < TieSiHuan.transform.position.y - 0.05f)
            {
                ZhenTC.min = new Vector3(-1.4f, 0.1733f, 0);
                ZhenTC.max = new Vector3(1f, 2f, 0);
                ZhenTC.Refresh();
            }
            else if (Zhen.transform.position.y < TieSiHuan.transform.localPosition.y + 0.175f)
            {
                // These checks use TieSiHuan.localPosition, while the band tests above use world
                // position.
                if (Zhen.transform.position.x < TieSiHuan.transform.localPosition.x - 0.01f)
                {
                    ZhenTC.max = new Vector3(TieSiHuan.transform.localPosition.x - 0.01f, ZhenTC.max.y, 0);
                    ZhenTC.Refresh();
                }
                // While ShangBanHuYeMian is shown, a Zhen in (x+0.007, x+0.07] is confined to
                // x+0.02 through x+0.07.
                if (ShangBanHuYeMian.activeSelf
                    && Zhen.transform.position.x <= TieSiHuan.transform.localPosition.x + 0.07f
                    && Zhen.transform.position.x > TieSiHuan.transform.localPosition.x + 0.007f)
                {
                    ZhenTC.min = new Vector3(TieSiHuan.transform.localPosition.x + 0.02f, ZhenTC.min.y,0);
                    ZhenTC.max = new Vector3(TieSiHuan.transform.localPosition.x + 0.07f, ZhenTC.max.y, 0);
                    ZhenTC.Refresh();
                }
                // When both half models are active and Zhen sits 0.06 to 0.07 past TieSiHuan, this
                // range is the one kept, because it is set last.
                if (XiaBanHuYeMian.activeSelf && Zhen.transform.position.x >= TieSiHuan.transform.localPosition.x + 0.06)
                {
                    ZhenTC.min = new Vector3(TieSiHuan.transform.localPosition.x + 0.055f, ZhenTC.min.y, 0f);
                    ZhenTC.max = new Vector3(TieSiHuan.transform.localPosition.x + 0.1f, ZhenTC.max.y, 0);
                    ZhenTC.Refresh();
                }
            }
        }

        // Reached only with mouseState 1, so the next release frame gets handled.
        IsFirstFrameUp = true;
	}


    /// <summary>
    /// Advances each animation by one MoveTowards step of 0.002 per fixed step. Arrival is tested
    /// with Vector3 ==, which holds because MoveTowards lands exactly on the target.
    /// </summary>
    public void FixedUpdate()
    {
        //夹的移动
        if (TieSiHuanMove)
        {
            if (TieSiHuanMoveMid)
            {
                // Phase two rises to y 0.15. On arrival, dragging returns through the BoxCollider
                // and the step-two prompt is shown once.
                TieSiHuan.transform.position = Vector3.MoveTowards(TieSiHuan.transform.position, new Vector3(-0.12f, 0.15f, -0.027f), 0.002f);
                if (TieSiHuan.transform.position == new Vector3(-0.12f, 0.15f, -0.027f))
                {
                    TieSiHuanMove = false;
                    TieSiHuanMoveMid = false;
                    TieSiHuan.GetComponent<BoxCollider>().enabled = true;
                    if (!BuZhouTwo)
                    {
                        BuZhouEr();
                        BuZhouTwo = true;
                    }
                }
            }
            else
            {
                // Phase one lowers to y 0.028; a drop of 0.04 takes 20 fixed steps.
                TieSiHuan.transform.position = Vector3.MoveTowards(TieSiHuan.transform.position, new Vector3(-0.12f, 0.028f, -0.027f), 0.002f);
                if (TieSiHuan.transform.position == new Vector3(-0.12f, 0.028f, -0.027f))
                {
                    ///换绳
                    if (IsChangeXianHuan)
                    {
                        // IsChangeXianHuan picks which child set is revealed at the bottom.
                        WanZhengYeMianR.SetActive(false);
                        WanZhengYeMianL.SetActive(false);
                        XiaChuiXian.SetActive(false);
                        ShangBanHuXian.SetActive(false);
                        ShangBanHuYeMian.SetActive(false);
                        XiaBanHuXian.SetActive(false);
                        XiaBanHuYeMian.SetActive(false);
                        DaiKongYeMian.SetActive(false);
                        ZhangJinXianHuan.SetActive(false);
                        SongChiXianHuan.SetActive(true);
                        TuoYuanKongYeMian.SetActive(true);
                        SongChiXianHuanYeMian.SetActive(true);
                    }
                    else
                    {
                        TuoYuanKongYeMian.SetActive(false);
                        SongChiXianHuanYeMian.SetActive(false);
                        XiaChuiXian.SetActive(false);
                        ShangBanHuXian.SetActive(false);
                        ShangBanHuYeMian.SetActive(false);
                        XiaBanHuXian.SetActive(false);
                        XiaBanHuYeMian.SetActive(false);
                        WanZhengYeMianR.SetActive(true);
                        WanZhengYeMianL.SetActive(true);
                        SongChiXian.SetActive(true);
                    }
                    TieSiHuanMoveMid = true;
                    // TuoYuanKongYeMian is active only after the change-mode branch, so the y
                    // angle becomes 0 there and 270 otherwise.
                    if (TuoYuanKongYeMian.activeSelf)
                    {
                        SongChiXianHuan.transform.localEulerAngles = new Vector3(0, 0, 345);
                    }
                    else
                    {
                        SongChiXianHuan.transform.localEulerAngles = new Vector3(0, 270, 345);
                    }
                }
            }
        }

        //钨棒重置位置
        if (ShapeMove)
        {
            // The return has four stages: tilt and rise to (-0.4187, 0.19), drop to ShapeCloesPos,
            // lift to y 0.2, then drop to ShapeCloesPos again and clear all flags.
            if (ShapeMoveSta)
            {
                if (ShapeMoveBeforeMid)
                {
                    if (ShapeMoveMid)
                    {
                        Shape.transform.position = Vector3.MoveTowards(Shape.transform.position, new Vector3(-0.4187f, 0.15f, 0f), 0.002f);
                        // During the final descent, the SongChiXianHuan y angle is held at 0 while
                        // TieSiHuan local y exceeds 0.055.
                        if (TieSiHuan.transform.localPosition.y > 0.055)
                        {
                            SongChiXianHuan.transform.localEulerAngles = new Vector3(0, 0, 345);
                        }
                        if (Shape.transform.position == new Vector3(-0.4187f, 0.15f, 0f))
                        {
                            ShapeMoveMid = false;
                            ShapeMoveBeforeMid = false;
                            ShapeMoveSta = false;
                            ShapeMove = false;
                            Shape.GetComponent<CapsuleCollider>().enabled = true;
                        }
                    }
                    else
                    {
                        Shape.transform.position = Vector3.MoveTowards(Shape.transform.position, new Vector3(-0.4187f, 0.2f, 0f), 0.002f);
                        if (Shape.transform.position == new Vector3(-0.4187f, 0.2f, 0f))
                        {
                            ShapeMoveMid = true;
                        }
                    }
                }
                else
                {
                    // Stage two drops 0.04 in 20 steps. The controller value is computed from the
                    // already moved position, so it sits one step ahead until both reach the
                    // target.
                    Shape.transform.position = Vector3.MoveTowards(Shape.transform.position, ShapeCloesPos, 0.002f);
                    Shape.GetComponent<TCControler>().localPosition = Vector3.MoveTowards(Shape.transform.position, ShapeCloesPos, 0.002f);
                    if (Shape.transform.position == ShapeCloesPos)
                    {
                        ShapeMoveBeforeMid = true;
                        Shape.transform.localEulerAngles = Vector3.zero;
                    }
                }
            }
            else
            {
                // Stage one covers about 0.04 from the drop point (-0.38, 0.2), which is 20 steps.
                // The 50 degrees from 310 to 360 at 2.5 per step also take 20 steps, so the tilt
                // and the move end together.
                Shape.transform.position = Vector3.MoveTowards(Shape.transform.position, new Vector3(-0.4187f, 0.19f, 0f), 0.002f);
                Shape.GetComponent<TCControler>().localPosition = Vector3.MoveTowards(Shape.transform.position, new Vector3(-0.4187f, 0.19f, 0f), 0.002f);
                Shape.transform.localEulerAngles = Vector3.MoveTowards(Shape.transform.localEulerAngles, new Vector3(0f, 0f, 360f), 2.5f);
                if (Shape.transform.position == new Vector3(-0.4187f, 0.19f, 0f))
                {
                    ShapeMoveSta = true;
                    Shape.transform.localEulerAngles = Vector3.zero;
                }
            }
        }
    }

    /// <summary>
    /// Hides every TieSiHuan child except SongChiXianHuan and XiaChuiXian, then flips
    /// IsChangeXianHuan and shows one of those two; the button text follows the new mode. The full
    /// child set for the mode is shown only when the next lowering in FixedUpdate reaches the
    /// bottom.
    /// </summary>
    public void ChangeBtn()
    {
        ShangBanHuYeMian.SetActive(false);
        ShangBanHuXian.SetActive(false);
        XiaBanHuYeMian.SetActive(false);
        XiaBanHuXian.SetActive(false);
        WanZhengYeMianL.SetActive(false);
        WanZhengYeMianR.SetActive(false);
        DaiKongYeMian.SetActive(false);
        ZhangJinXianHuan.SetActive(false);
        SongChiXian.SetActive(false);
        SongChiXianHuanYeMian.SetActive(false);
        TuoYuanKongYeMian.SetActive(false);
        if (IsChangeXianHuan)
        {
            SongChiXianHuan.SetActive(false);
            // Leaving change mode resets the rotation that Update and FixedUpdate give
            // SongChiXianHuan.
            SongChiXianHuan.transform.localEulerAngles = new Vector3(0, 270, 345);
            XiaChuiXian.SetActive(true);
            IsChangeXianHuan = false;
            ChangeBtnText.text = Lab3D.languagesDic["34820009"];
            ChangeBtnTextVR.text = Lab3D.languagesDic["34820009"];
        }
        else
        {
            XiaChuiXian.SetActive(false);
            SongChiXianHuan.SetActive(true);
            IsChangeXianHuan = true;
            ChangeBtnText.text = Lab3D.languagesDic["34820018"];
            ChangeBtnTextVR.text = Lab3D.languagesDic["34820018"];
        }

    }
    /// <summary>
    /// Disables _DianXueVRMove. If its first moved object is still tagged point, every object is
    /// retagged Grabble and restored to its stored pose. resetPosList and resetRotList are read by
    /// the same index, and moveObjs must not be empty.
    /// </summary>
    public void CheckIsStart()
    {
        IsStart = true;
        _DianXueVRMove.enabled = false;
        if (_DianXueVRMove.moveObjs[0].moveTra.tag == "point")
        {
            for (int i = 0; i < _DianXueVRMove.moveObjs.Length; i++)
            {
                _DianXueVRMove.moveObjs[i].moveTra.tag = "Grabble";
                _DianXueVRMove.moveObjs[i].moveTra.position = _DianXueVRMove.resetPosList[i];
                _DianXueVRMove.moveObjs[i].moveTra.rotation = _DianXueVRMove.resetRotList[i];
                for (int j = 0; j < _DianXueVRMove.moveObjs[i].moveCp.Length; j++)
                {
                    // Each moveCp is placed on the position of the moveFollow with the same index.
                    _DianXueVRMove.moveObjs[i].moveCp[j].position = _DianXueVRMove.moveObjs[i].moveFollow[j].position;
                }
            }
            Lab3D.UpdatePlayerAndPlayerControl();
        }
    }

    private static void TiShiBuZhouYi()
    {
        // Step prompt helpers pass a title key and a content key to BuZhouMess. BuZhouEr, called
        // from FixedUpdate, uses named keys rather than numeric ones.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["34820025"], Lab3D.languagesDic["34820026"]);
    }
    private static void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["BUZHOU_ER_TITLE"], Lab3D.languagesDic["BUZHOU_ER_CONTENT"]);
    }
    public static void BuZhouSan()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["34820027"], Lab3D.languagesDic["34820028"]);
    }
    public static void BuZhouSi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["34820029"], Lab3D.languagesDic["34820030"]);
    }
    public static void TiShiQuXiaDengMao()
    {
        // The tip helpers pass one text and a number to TiShiMess: 3 for these, 2 for
        // TiShiJiaReWanCheng.
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["34820031"], 3f);
    }
    public static void TiShiZaiCiJiaRe()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["34820032"], 3f);
    }
    public static void TiShiJiaRe()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["34820033"], 3f);
    }
    public static void TiShiJiaReWanCheng()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["34820034"], 2f);
    }
}
