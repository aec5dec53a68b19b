/*
 * Runs a scene with a hand torch, two draggable plates and a wall. Each frame while the switch
 * handle is on, a ray from the torch beam is cast toward the wall. The hits on the plates and wall
 * are kept in a shared list, which RepeatLight uses to stretch beam copies between hits and fade
 * the spot's alpha. Vertical drags on the plates are turned into slider changes. The drag bounds
 * are reset on mouse release. Start must find every object before Update runs, and the BuZhouTwo
 * and BuZhouThree flags make each later step prompt appear at most once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class phy_gao_093 : MonoBehaviour // 薄膜干涉之劈尖
{
    private GameObject ShouDianTong;
    private GameObject OpenOff;
    private GameObject LightObj;
    private GameObject LightSpot;
    private GameObject RightWall;
    private GameObject Spotlight;

    private bool IsOpenOff = false;
    public GameObject PianZhenPian001;
    public GameObject PianZhenPian002;

    private Ray ray; // 创建一条射线
    private Ray rayLight;
    private RaycastHit hit; // 射线碰撞结果
    private RaycastHit[] HitLight;

    /// <summary>
    /// Null until the switch is first seen on, and rebuilt each frame while the light is on; Update
    /// and RepeatLight both read it.
    /// </summary>
    private List<RaycastHit> HitLightTrue;
    /// <summary>
    /// Holds the two beam clones made in Start; RepeatLight places and scales them between
    /// successive hits.
    /// </summary>
    private List<GameObject> LightObjList = new List<GameObject>();
    public bool BuZhouTwo = false;
    private bool BuZhouThree = false;
    private LayerMask Mask; // 声明二个遮罩层，Mask中的量实际上就是Layer的序号

    //后面添加
    private Slider Slider001; // 滑动条001
    private Slider Slider002; // 滑动条002

    private float PianZhenPian001ClickY;
    private float PianZhenPian002ClickY;

    /// <summary>
    /// Set on the first pressed frame the plate is on layer 8, and cleared on release; while set,
    /// Update turns the plate's vertical motion into slider steps.
    /// </summary>
    private bool PianZhenPian001Rotate = false;
    private bool PianZhenPian002Rotate = false;

    public GameObject PianZhenPian1;
    public GameObject PianZhenPian2;
    private TCControler PianZhenPianTCOne;
    private TCControler PianZhenPianTCTwo;

    private float Offest;

    private float Angle;

    /// <summary>
    /// Set on every pressed frame so that the release branch runs once, on the first frame after
    /// the button goes up.
    /// </summary>
    private bool IsFirstFrameUp = false;
    private bool IsFirstFrameDown = false;

    public MeshCollider meshPianZhenPian1;
    public MeshCollider meshPianZhenPian2;
    public GameObject gmeObj;

    public Text restartText;
    public Text vrrestartText;
    public Text yanShiQiTx;

    public void ChangeLanguage()
    {
        restartText.text = Lab3D.languagesDic["RESETBTN"];
        yanShiQiTx.text = Lab3D.languagesDic["PJSigaret1LightBtnTX"];
        vrrestartText.text = Lab3D.languagesDic["RESETBTN"];
    }

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Gendarme.Rules.Smells", "AvoidLongMethodsRule")]
    private void Start()
    {
        // Text labels are filled before anything else, so the language dictionary must already be
        // loaded when the scene starts.
        ChangeLanguage();

        Lab3D.labScene.initCameraPosition1 = new Vector3(0.0623704f, 0.8566175f, -1.546023f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0.05f, 0.5f, 0);
        Lab3D.labScene.backGroundColor1 = new Color(0.3137255f, 0.3137255f, 0.3137255f, 1f);
        Lab3D.labScene.iniTCamrea(GameObject.Find("Player").GetComponent<Camera>(), 1);

        ShouDianTong = GameObject.Find("ShouDianTong");
        Spotlight = ShouDianTong.transform.Find("SpotLightPoint").gameObject;
        RightWall = GameObject.Find("RightWall");
        RightWall.transform.localPosition = new Vector3(1.42f, 0.2f, 0);

        PianZhenPian1.GetComponent<MeshCollider>().enabled = true;
        PianZhenPian2.GetComponent<MeshCollider>().enabled = true;
        PianZhenPianTCOne = PianZhenPian1.GetComponent<TCControler>();
        PianZhenPianTCTwo = PianZhenPian2.GetComponent<TCControler>();

        LightObj = ShouDianTong.transform.Find("LightQiu").gameObject;
        // Two copies of the beam are made, parented to the torch with its local rotation, to draw
        // the segments after the first and second hits.
        for (int i = 0; i < 2; i++)
        {
            GameObject LightObjTemp = Object.Instantiate(LightObj);
            LightObjTemp.transform.parent = ShouDianTong.transform;
            LightObjTemp.transform.localEulerAngles = LightObj.transform.localEulerAngles;
            LightObjList.Add(LightObjTemp);
        }
        OpenOff = ShouDianTong.transform.Find("UpDownHandle").gameObject;
        LightSpot = GameObject.Find("RightWall").transform.Find("WaterWaves").gameObject;


        Slider001 = GameObject.Find("GUICanvas").transform.Find("HuaKuai1JinDu").GetComponent<Slider>();
        Slider002 = GameObject.Find("GUICanvas").transform.Find("HuaKuai2JinDu").GetComponent<Slider>();


        gmeObj.transform.localEulerAngles = new Vector3(0, 0, 0);

        Lab3D.currentSceneName = "phy_gao_093";
        Lab3D.currentSceneTitleName = "薄膜干涉之劈尖";
        Lab3D.currentSceneNotesName = "薄膜干涉之劈尖";

        Lab3D.titleNamePY = "page_nameText_gliffs_phy_09_pj_gao_093";
        // Starts in move mode: the beam ray sees the Default and HandCtrl layers, the same mask
        // PianZhenPianMove restores.
        Mask = 1 << LayerMask.NameToLayer("Default") | 1 << LayerMask.NameToLayer("HandCtrl");
        // The first step prompt is shown at scene start; steps two and three follow from the beam
        // hits.
        BuZhouYi();
    }

    private IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }

    private void Update()
    {
        if (Lab3D.mouseState == 1) // 按下了鼠标左键
        {
            // The handle counts as on when its local x is at most 0.12; on release it is snapped
            // to 0.1 or 0.14, which lie on either side of that limit.
            if (OpenOff.layer == 8)
            {
                if (OpenOff.transform.localPosition.x <= 0.12)
                {
                    IsOpenOff = true;
                    Spotlight.SetActive(true);
                    LightSpot.SetActive(true);
                }
                else
                {
                    IsOpenOff = false;
                    Spotlight.SetActive(false);
                    LightSpot.SetActive(false);
                }
            }

            if (PianZhenPian1.layer == 8)
            {
                if (PianZhenPian001Rotate == false)
                {
                    // Stores the plate's height at the start of the drag, used as the baseline for
                    // the per-frame offset below.
                    PianZhenPian001ClickY = PianZhenPian1.transform.localPosition.y;
                    PianZhenPian001Rotate = true;
                }
            }

            if (PianZhenPian2.layer == 8)
            {
                if (PianZhenPian002Rotate == false)
                {
                    PianZhenPian002ClickY = PianZhenPian2.transform.localPosition.y;
                    PianZhenPian002Rotate = true;
                }
            }

            IsFirstFrameUp = true;

            if (PianZhenPian001.layer == LayerMask.NameToLayer("HandCtrl"))
            {
                // Once the plate has been dragged to a local y of at least 0.011, its TCControler
                // gets a box of ±0.2 in x and -0.007 to 0.1 in y at a fixed z, then Refresh is
                // called.
                if (PianZhenPian001.transform.localPosition.y >= 0.011) // 01拖放达到0.011
                {
                    PianZhenPianTCOne.min = new Vector3(-0.2f, -0.007f, 0.004f);
                    PianZhenPianTCOne.max = new Vector3(0.2f, 0.1f, 0.004f);
                    PianZhenPianTCOne.Refresh();
                }
            }

            if (PianZhenPian002.layer == LayerMask.NameToLayer("HandCtrl"))
            {
                if (PianZhenPian002.transform.localPosition.y >= 0.011)
                {
                    PianZhenPianTCTwo.min = new Vector3(-0.2f, -0.007f, -0.004f);
                    PianZhenPianTCTwo.max = new Vector3(0.2f, 0.1f, -0.004f);
                    PianZhenPianTCTwo.Refresh();
                }
            }
        }

        if (IsOpenOff)  // 如果打开开关
        {

            // The ray starts at the beam and points from the torch toward the wall; Unity
            // normalises the direction, so the distance between them only sets the direction.
            rayLight = new Ray(LightObj.transform.position, RightWall.transform.position - ShouDianTong.transform.position);// 创建发射光线

            HitLight = Physics.RaycastAll(rayLight, 1000, Mask); // Mask指示激光只跟遮罩层碰撞
            // RaycastAll returns hits in no set order, so they are sorted nearest first;
            // RepeatLight relies on this order.
            System.Array.Sort(HitLight, (x, y) => x.distance.CompareTo(y.distance));
            HitLightTrue = new List<RaycastHit>();

            for (int i = 0; i < HitLight.Length; ++i)
            {
                // Only colliders with these two plate names or the wall's name are kept, so other
                // objects on the mask layers do not split the beam.
                if (HitLight[i].collider.name == "WaterWaves136" || HitLight[i].collider.name == "WaterWaves015" || HitLight[i].collider.name == RightWall.name)
                {
                    HitLightTrue.Add(HitLight[i]);
                }
            }

            if (HitLight.Length != 0)
            {
                // The main beam's z scale is the distance to the nearest hit times 3.33; a
                // distance of 0.3 gives 0.999.
                LightObj.transform.localScale = new Vector3(10, 10, Vector3.Distance(LightObj.transform.position, HitLight[0].transform.position) * 3.33f);
                RepeatLight();
            }
        }

        if (PianZhenPian001Rotate == true)
        {
            // The baseline is moved to the current height on every frame, so each frame uses only
            // that frame's motion.
            Offest = PianZhenPian1.transform.localPosition.y - PianZhenPian001ClickY; // 差值等于鼠标移动距离
            // Motion is scaled by 1000 and truncated: rising 0.0047 gives 4.7, cast to 4, so the
            // slider value drops by 4. Moves under 0.001 per frame give 0.
            Slider001.value -= (int)(Offest * 1000);
            PianZhenPian001ClickY = PianZhenPian1.transform.localPosition.y;
            // Step three needs the beam to hit all three targets and the plate to have moved this
            // frame; the null check covers the light never having been on.
            if (BuZhouThree == false && HitLightTrue != null && HitLightTrue.Count == 3 && Offest != 0)
            {
                BuZhouSan();
                BuZhouThree = true;
            }
        }

        if (PianZhenPian002Rotate == true)
        {
            Offest = PianZhenPian2.transform.localPosition.y - PianZhenPian002ClickY; // 差值等于鼠标移动距离
            Slider002.value -= (int)(Offest * 1000);
            PianZhenPian002ClickY = PianZhenPian2.transform.localPosition.y;
            if (BuZhouThree == false && HitLightTrue != null && HitLightTrue.Count == 3 && Offest != 0)
            {
                BuZhouSan();
                BuZhouThree = true;
            }
        }

        if (Lab3D.mouseState == 0)
        {
            if (IsFirstFrameUp == true)
            {
                IsFirstFrameUp = false;
                if (IsOpenOff)
                {
                    // The handle is snapped to a fixed on or off spot, so a partial drag ends at
                    // one of the two states.
                    OpenOff.transform.localPosition = new Vector3(0.1f, 0.001f, 0.08f);
                }
                else
                {
                    OpenOff.transform.localPosition = new Vector3(0.14f, 0.001f, 0.08f);
                }

                PianZhenPian001ClickY = 0;
                PianZhenPian002ClickY = 0;
                PianZhenPian001Rotate = false;
                PianZhenPian002Rotate = false;

                // On release, the TCControler positions and the PianZhenPian1 and PianZhenPian2
                // objects are set to the current PianZhenPian001 and PianZhenPian002 positions.
                PianZhenPianTCOne.localPosition = PianZhenPian001.transform.localPosition;
                PianZhenPianTCTwo.localPosition = PianZhenPian002.transform.localPosition;
                PianZhenPian1.transform.localPosition = PianZhenPian001.transform.localPosition;
                PianZhenPian2.transform.localPosition = PianZhenPian002.transform.localPosition;

                // The bounds then fix x at the current value and allow y from -10 to 10, so the
                // next drag can only move the plate up or down until it passes 0.011 again.
                PianZhenPianTCOne.min = new Vector3(PianZhenPian1.transform.localPosition.x, -10, 0.004f);
                PianZhenPianTCOne.max = new Vector3(PianZhenPian1.transform.localPosition.x, 10, 0.004f);
                PianZhenPianTCOne.Refresh();
                PianZhenPianTCTwo.min = new Vector3(PianZhenPian2.transform.localPosition.x, -10, 0.004f);
                PianZhenPianTCTwo.max = new Vector3(PianZhenPian2.transform.localPosition.x, 10, 0.004f);
                PianZhenPianTCTwo.Refresh();
            }
        }
    }

    // 计算 01 02 的夹角

    private void DoAngle()
    {
        // The angle between the two right axes is folded into 0 to 90. For example, 150 becomes
        // 30, so which way an axis points does not change the result.
        Angle = Vector3.Angle(PianZhenPian001.transform.right, PianZhenPian002.transform.right);
        if (Angle > 90)
        {
            Angle = 180 - Angle;
        }
    }

    private void RepeatLight() // 反复计算发光
    {
        // For n kept hits, n - 1 clones are used. Clone a sits at hit a's x with the main beam's y
        // and z. Its z scale is the x gap to the next hit times 3.33.
        for (int a = 0; a < HitLightTrue.Count - 1; ++a)
        {
            LightObjList[a].transform.position = new Vector3(HitLightTrue[a].transform.position.x, LightObj.transform.position.y, LightObj.transform.position.z);
            LightObjList[a].transform.localScale = new Vector3(10, 10, (HitLightTrue[a + 1].transform.position.x - HitLightTrue[a].transform.position.x) * 3.33f);
        }

        // With one hit, only the wall is reached, and the spot gets alpha 200/255.
        if (HitLightTrue.Count == 1)
        {
            ((MeshRenderer)LightSpot.transform.GetComponent(typeof(MeshRenderer))).material.color = new Color(1, 1, 1, 0.78431374f);
        }

        // With two hits, the first clone and the spot are dimmed to alpha 120/255, and step two is
        // prompted once.
        if (HitLightTrue.Count == 2)
        {
            ((MeshRenderer)LightObjList[0].transform.GetComponent(typeof(MeshRenderer))).material.color = new Color(1, 1, 1, 0.47058824f);
            ((MeshRenderer)LightSpot.transform.GetComponent(typeof(MeshRenderer))).material.color = new Color(1, 1, 1, 0.47058824f);
            if (BuZhouTwo == false)
            {
                BuZhouEr();
                BuZhouTwo = true;
            }
        }

        // With three hits, the second clone is 72/255 and the spot alpha falls as the plate angle
        // grows: (72 - Angle × 0.8) / 255, so 30 degrees gives 48/255.
        if (HitLightTrue.Count == 3)
        {
            ((MeshRenderer)LightObjList[0].transform.GetComponent(typeof(MeshRenderer))).material.color = new Color(1, 1, 1, 0.47058824f);
            ((MeshRenderer)LightObjList[1].transform.GetComponent(typeof(MeshRenderer))).material.color = new Color(1, 1, 1, 0.28235295f);
            DoAngle();
            ((MeshRenderer)LightSpot.transform.GetComponent(typeof(MeshRenderer))).material.color = new Color(1, 1, 1, (72f - Angle * 0.8f) / 255);
            if (BuZhouTwo == false)
            {
                BuZhouEr();
                BuZhouTwo = true;
            }
        }
    }



    public void Slider001ValueChange() // 滑动条001
    {
        // The slider value becomes the plate's x Euler angle, with y and z held at 270 and 90.
        PianZhenPian001.transform.localEulerAngles = new Vector3(Slider001.value, 270, 90);
    }

    public void Slider002ValueChange() // 滑动条002
    {
        PianZhenPian002.transform.localEulerAngles = new Vector3(Slider002.value, 270, 90);
    }

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
    public void PianZhenPianRotation() // 只可转动夹角
    {
        PianZhenPian001.tag = "Floor";
        PianZhenPian002.tag = "Floor";
        // Rotate mode moves the plates and wall to the Water layer and points the beam mask at
        // Water alone, so the beam still hits them; the plates also get the Floor tag.
        Mask = 1 << LayerMask.NameToLayer("Water");
        PianZhenPian001.layer = LayerMask.NameToLayer("Water");
        PianZhenPian002.layer = LayerMask.NameToLayer("Water");
        RightWall.layer = LayerMask.NameToLayer("Water");
        Lab3D.UpdatePlayerAndPlayerControl();
    }

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
    public void PianZhenPianMove() // 只可移动
    {
        PianZhenPian001.tag = "HandsOperate";
        PianZhenPian002.tag = "HandsOperate";
        // Move mode restores the start-up mask and puts the plates and wall back on Default with
        // the HandsOperate tag.
        Mask = 1 << LayerMask.NameToLayer("Default") | 1 << LayerMask.NameToLayer("HandCtrl");
        PianZhenPian001.layer = LayerMask.NameToLayer("Default");
        PianZhenPian002.layer = LayerMask.NameToLayer("Default");
        RightWall.layer = LayerMask.NameToLayer("Default");
        Lab3D.UpdatePlayerAndPlayerControl();
    }

    private static void BuZhouYi()
    {
        // Shows the numbered step title and text from the language dictionary through the shared
        // hint controller; BuZhouEr and BuZhouSan do the same for steps two and three.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["phy_gao_093_Title_1"], Lab3D.languagesDic["phy_gao_093_Content_1"]);
    }
    private static void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["phy_gao_093_Title_2"], Lab3D.languagesDic["phy_gao_093_Content_2"]);
    }
    private static void BuZhouSan()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["phy_gao_093_Title_3"], Lab3D.languagesDic["phy_gao_093_Content_3"]);
    }
}
