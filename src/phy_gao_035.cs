/*
 * Simulates a multimeter lab bench in Unity. The bench has a range dial, an ohm zero knob, two
 * test clips that snap onto binding posts, a knife switch, a bulb, a diode and a five-decade
 * resistance box. Each frame, Update reads the drag state from Lab3D.mouseState and the layer-8
 * marker on scene handles, and turns it into dial and knob clicks, clip positions and switch
 * state. From these and the sub-experiment index fenbu it works out the meter current gI and the
 * readout text. UpdateData has to run after every change of xuanNiuGear, because the needle model
 * divides gI by the full-scale current that UpdateData stores. Step prompts move from BuZhouYi to
 * BuZhouEr once both clips sit on posts and the dial is on a range that suits the current fenbu.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using UnityEngine.UI;

using UnityEngine.SceneManagement;



/// <summary>
/// Scene controller for the bench. Start wires the UI and publishes the object through instance,
/// Update runs the simulation and input handling, and FixedUpdate only does hover highlighting.
/// </summary>
public class phy_gao_035 : MonoBehaviour
{

    /// <summary>
    /// Assigned in Start. Because it is static, it keeps pointing at the most recently started
    /// instance, even across scene reloads.
    /// </summary>
    public static phy_gao_035 instance;



    Button againButton;

    Button vragainButton;

    Transform canvas;

    Transform vrcanvas;



    Transform cameraMain;

    

    /// <summary>
    /// Each value is the dial's local y rotation in degrees, which UpdateData applies. In
    /// declaration order the values are 20 degrees apart, with DA100 at 20 following DA10 at 360. A
    /// forward click therefore turns the dial 20 degrees, and the 18 positions make one full turn.
    /// </summary>
    public enum XuanNiuGear

    {

        OFF = 40,

        Rx1K = 60,

        Rx100 = 80,

        Rx10 = 100,

        Rx1 = 120,

        AV2_5 = 140,

        AV10 = 160,

        AV50 = 180,

        AV250 = 200,

        AV500 = 220,

        DV500 = 240,

        DV250 = 260,

        DV50 = 280,

        DV10 = 300,

        DV2_5 = 320,

        DA1 = 340,

        DA10 = 360,

        DA100 = 20

    }

    /// <summary>
    /// The selected range. Update reads it every frame. In this class only OnMouseDownDeviceHotArea
    /// changes it, and that method then calls UpdateData so r, u and fIMaxg match.
    /// </summary>
    public XuanNiuGear xuanNiuGear;



    public GameObject gmeXuanNiuOuMuTiaoLing;

    public GameObject zhi_zhen;

    public GameObject xuan_niu;

    public GameObject turnLeft;

    public GameObject turnRight;

    public GameObject turnLeftOMTL;

    public GameObject turnRightOMTL;

    public GameObject text;



    /// <summary>
    /// Internal resistance for the current range, set by UpdateData. It is 15 times the multiplier
    /// on Rx ranges, r_V on voltage ranges, r_A on current ranges and 1e8 when OFF.
    /// </summary>
    float r;

    /// <summary>
    /// Internal source voltage, which is nonzero only on ohm ranges. There it is negative, and
    /// fIMaxg shares that sign, so gI / fIMaxg comes out positive.
    /// </summary>
    float u;

    float r_A;

    float r_V;

    /// <summary>
    /// Full-scale current for the needle. Update divides gI by it, so UpdateData keeps it nonzero
    /// on every range, with 1 when OFF. On all four ohm ranges it is -1e-4; for example, -1.5 /
    /// 15000.
    /// </summary>
    float fIMaxg;

    /// <summary>
    /// Zero-adjust factor that multiplies the ohm-range current: 1 + 0.003 per offset click. The
    /// zero-knob handlers keep it between 0.937 and 1.063. Only the ohm-range formulas in Update
    /// read it.
    /// </summary>
    float fTiaoLing;



    /// <summary>
    /// Zero-adjust offsets for the Rx1K, Rx100, Rx10 and Rx1 ranges, in knob clicks. The zero
    /// knob shifts all four together, so each range starts out of zero by a different amount.
    /// </summary>
    int zeroOffsetRx1K;

    int zeroOffsetRx100;

    int zeroOffsetRx10;

    int zeroOffsetRx1;



    public bool isRotate;



    float over_i;

    float offset;

    /// <summary>
    /// Needle angle in degrees, driven by the spring model in Update and clamped to -60..60. With
    /// no current the needle aims at 51.4; at full scale it aims at -51.4.
    /// </summary>
    float angle_current;

    float angle_stable;

    /// <summary>
    /// Signed needle speed, kept between frames so the needle overshoots and then settles rather
    /// than jumping.
    /// </summary>
    float fSpeed;



    /// <summary>
    /// BuZhouEr marks the active sub-experiment as finished by setting UpOrDown to 2 on this
    /// object.
    /// </summary>
    public phy_gao_035_FenBu fenbuPC;

    public phy_gao_035_FenBu fenbuVR;

    /// <summary>
    /// Sub-experiment index, 0 to 3. It chooses the formula for gI, the z depth clips snap to,
    /// which lead meshes are used and which step prompts are shown.
    /// </summary>
    public int fenbu;



    public GameObject lightP;

    /// <summary>
    /// The first two children are switched on and off together as the diode's glow. Only fenbu 3
    /// with clip 1 on post 1 turns them on.
    /// </summary>
    public GameObject lightDiedo;

    /// <summary>
    /// Drag handle of the knife switch. While nothing is held, Update pins it to tuolaPosition01;
    /// while it is held, its angle around laGan01 sets the lever.
    /// </summary>
    public GameObject kaiguan01;

    public GameObject laganPosition01;

    public GameObject laGan01;

    public GameObject tuolaPosition01;

    /// <summary>
    /// Switch state. Besides the lever, Update forces it false when the probes sit on an ohm range,
    /// and also on a current range in fenbu 0.
    /// </summary>
    public bool isClose01;



    public GameObject jiazi01;

    public GameObject jiazi02;

    public GameObject dianbiao_Daoxian;

    /// <summary>
    /// Lead ends, filled in Start. Child 0 follows its clip exactly; child 1 follows it in x and y
    /// but keeps its own z.
    /// </summary>
    public Transform dianbiao_DaoxianChild01;

    public Transform dianbiao_DaoxianChild02;

    /// <summary>
    /// True while the two clips are shown shorted together for ohm zeroing. DetermineGme sets it.
    /// Update clears it as soon as either clip is picked up again, and at the same time swaps the
    /// lead meshes back.
    /// </summary>
    bool isChange01;

    bool isChange02;



    /// <summary>
    /// Binding-post pairs, two entries per sub-experiment. ChosePosition copies a pair into
    /// position01 and position02, and DetermineGme snaps clips to those.
    /// </summary>
    public List<Transform> positions;

    public Transform position01;

    public Transform position02;

    /// <summary>
    /// The clip being dragged: 1 or 2, or 0 when none. Update sets it while the mouse is held and
    /// clears it after handling the release.
    /// </summary>
    public int jiaziNum;

    /// <summary>
    /// The post the first clip sits on: 1 for position01, 2 for position02, and 0 while unattached
    /// or being dragged.
    /// </summary>
    public int jiazi01Num;

    public int jiazi02Num;



    /// <summary>
    /// Meter current for this frame. Update recomputes it from range, hookup and fenbu, and the
    /// needle chases 51.4 - gI / fIMaxg * 102.8 degrees.
    /// </summary>
    float gI;

    /// <summary>
    /// Resistance under test in ohms. DecideOhmBoxRotate rebuilds it from the decade wheels, and
    /// fenbu 3 replaces it with dianzuEZ or dianzuEF depending on clip order.
    /// </summary>
    public float dianzu;

    public float dianzuB;

    public float dianzuD;

    public float dianzuEZ;

    float dianzuEF;

    /// <summary>
    /// Resistance read back from the current as u / gI - r, shown on the text readout on ohm
    /// ranges.
    /// </summary>
    float dianzuCurrent;

    /// <summary>
    /// Probe state: 0 when a clip is off the posts, 1 when both share one post, 2 when they sit on
    /// different posts.
    /// </summary>
    int probeHookup;

    float voltage;

    /// <summary>
    /// Step counter. 0 keeps Update showing the first step prompt; any other value makes it show
    /// the second one and skip the first-step checks.
    /// </summary>
    public int buzhouNum;



    /// <summary>
    /// FixedUpdate assigns these two materials as sharedMaterial, so each knob button's renderer
    /// just points at one of them.
    /// </summary>
    public Material black;

    public Material yellow;



    public GameObject turnLeftX0;

    public GameObject turnRightX0;

    public GameObject X0;

    /// <summary>
    /// Digit of each decade wheel, 0 to 9, wrapping at both ends. X0 is the tenths wheel and X1000
    /// the thousands wheel in the dianzu sum.
    /// </summary>
    public int numX0;

    public GameObject turnLeftX1;

    public GameObject turnRightX1;

    public GameObject X1;

    public int numX1;

    public GameObject turnLeftX10;

    public GameObject turnRightX10;

    public GameObject X10;

    public int numX10;

    public GameObject turnLeftX100;

    public GameObject turnRightX100;

    public GameObject X100;

    public int numX100;

    public GameObject turnLeftX1000;

    public GameObject turnRightX1000;

    public GameObject X1000;

    public int numX1000;



    public Text restartText;

    public Text vrrestartText;

    public Text fenbu1Text;

    public Text vrfenbu1Text;

    public Text fenbu2Text;

    public Text vrfenbu2Text;

    public Text fenbu3Text;

    public Text vrfenbu3Text;

    public Text fenbu4Text;

    public Text vrfenbu4Text;



    public Transform fenBu;

    public Transform vrfenBu;



	void Start () {

        // Scene name and titles are published to Lab3D first, so shared UI reading them sees this
        // experiment.
        Lab3D.currentSceneName = "phy_gao_035";

        Lab3D.titleNamePY = "实验目的";

        Lab3D.currentSceneTitleName = "实验 多用电表的原理和使用";

        Lab3D.currentSceneNotesName = "实验 多用电表的原理和使用_NZ";



        // Both lookups go by name. Canvas and VRCanvases must therefore be active and keep these
        // names, each with a child called Button. Both restart buttons reload the scene.
        canvas = GameObject.Find("Canvas").transform;

        againButton = canvas.Find("Button").GetComponent<Button>();

        againButton.onClick.AddListener(RestartScene);



        vrcanvas = GameObject.Find("VRCanvases").transform;

        vragainButton = vrcanvas.Find("Button").GetComponent<Button>();

        vragainButton.onClick.AddListener(RestartScene);

        // Published only after both buttons are wired, and before ChangeLanguage fills the labels.
        instance = this;

        ChangeLanguage();



        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.6f, -1.1f);

        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.4f, 0);



        // The default post pair is the one for fenbu 0, the same as ChosePosition(0).
        position01 = positions[0];

        position02 = positions[1];

        // No clip is dragged or attached, and no short is shown, at the start of the scene.
        jiaziNum = 0;

        jiazi01Num = 0;

        jiazi02Num = 0;

        isChange01 = false;

        isChange02 = false;

        probeHookup = 0;

        dianzu = dianzuB;

        buzhouNum = 0;



        // With these values, the first switch to Rx1K gives fTiaoLing 1 + 0.003 * 10 = 1.03, and
        // Rx1 gives 1 - 0.03 = 0.97. Each range has to be zeroed by the knob before it reads
        // correctly.
        zeroOffsetRx1K = 10;

        zeroOffsetRx100 = 3;

        zeroOffsetRx10 = -3;

        zeroOffsetRx1 = -10;



        dianzuB = 8f;

        // Battery of the bulb circuit: above the DV2.5 range and at most 100 mA through the 58 ohms
        // of the current step, so DV10 and DA100 are the ranges the steps ask for. The voltmeter's
        // resistance cancels out of the needle (voltage / range), but must not be zero.
        voltage = 3f;

        // Shared by all voltage ranges. Full-scale current on DV10 is 10 / 10000 = 1e-3.
        r_V = 10000f;

        // The starting range (OFF) gets its full-scale current before the first needle update.
        UpdateData();

        // The readout stays hidden until the probes are placed across something on a measuring
        // range.
        text.SetActive(false);



        // Children 1 and 3 of the lead object hold the movable ends for clip 1 and clip 2. The
        // even children 0 to 14 are the lead meshes that get swapped.
        dianbiao_DaoxianChild01 = dianbiao_Daoxian.transform.GetChild(1);

        dianbiao_DaoxianChild02 = dianbiao_Daoxian.transform.GetChild(3);

    }



    /// <summary>
    /// Fills each desktop label and its VR twin from the same Lab3D.languagesDic key, so both
    /// canvases read alike. Every key used here must exist in the dictionary.
    /// </summary>
    public void ChangeLanguage()

    {

        restartText.text = Lab3D.languagesDic["重新开始"];

        vrrestartText.text = Lab3D.languagesDic["重新开始"];

        fenbu1Text.text = Lab3D.languagesDic["VR手柄状态1"];

        vrfenbu1Text.text = Lab3D.languagesDic["VR手柄状态1"];

    
        fenbu2Text.text = Lab3D.languagesDic["VR手柄状态2"];
        vrfenbu2Text.text = Lab3D.languagesDic["VR手柄状态2"];

        fenbu3Text.text = Lab3D.languagesDic["VR手柄状态3"];

        vrfenbu3Text.text = Lab3D.languagesDic["VR手柄状态3"];

        fenbu4Text.text = Lab3D.languagesDic["VR手柄状态4"];

        vrfenbu4Text.text = Lab3D.languagesDic["VR手柄状态4"];

    }

    IEnumerator ChangeViewPos()
	{
		yield return new WaitForSeconds(0.1f);
	}



    /// <summary>
    /// Reloads this scene by name, so all fields go back through Start and every measurement state
    /// starts over.
    /// </summary>
    void RestartScene()

    {

        SceneManager.LoadScene("phy_gao_035");

    }



	void Update () {

        // The VR canvas accepts raycast input only while CameraMain_S.IsChange is set.
        if (CameraMain_S.IsChange)

        {

            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;

        }

        else

        {

            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;

        }



        //开关拉杆

        if (Lab3D.mouseState == 0)

        {

            // While nothing is held, the switch handle is pinned back to its anchor. On a release
            // frame the angle below is therefore measured from there.
            kaiguan01.transform.position = tuolaPosition01.transform.position;

        }



        // Layer 8 marks an object as grabbed. Each handler in this class that consumes a grab sets
        // the layer back to 0 and clears ShowLine.UseObj.
        if (kaiguan01.layer == 8)

        {

            // Vector3.Angle gives 0 to 180 degrees between the handle-to-pivot vector and world
            // right.
            float angle = Vector3.Angle(kaiguan01.transform.position - laGan01.transform.position, Vector3.right);



            if (Lab3D.mouseState == 1)

            {

                // While dragging, only angles strictly between 0 and 60 move the lever. Anything
                // under 10 degrees counts as closed; for example, 8 closes the switch and 25
                // leaves it open.
                if (angle < 60f && angle > 0f)

                {

                    laGan01.transform.localEulerAngles = new Vector3(0f, 0f, angle);



                    if (angle < 10f)

                    {

                        isClose01 = true;

                    }

                    else

                    {

                        isClose01 = false;

                    }

                }

            }

            else if (Lab3D.mouseState == 0)

            {

                // On release the lever snaps: above 30 degrees it opens fully to 60, otherwise it
                // closes at 0.
                if (angle > 30f)

                {

                    laGan01.transform.localEulerAngles = new Vector3(0f, 0f, 60f);

                    isClose01 = false;

                }

                else

                {

                    laGan01.transform.localEulerAngles = new Vector3(0f, 0f, 0f);

                    isClose01 = true;

                }



                // Releasing consumes the grab so this block does not run again until the handle is
                // picked up.
                kaiguan01.layer = 0;

                ShowLine.UseObj = null;

            }

        }



        //灯泡

        if (isClose01 && fenbu == 0)

        {

            // In fenbu 0 the bulb lights whenever the switch is closed, whatever the meter is
            // doing.
            lightP.SetActive(true);

        }

        else if (isClose01 && fenbu == 1)

        {

            // In fenbu 1 the meter sits in series with the bulb. The bulb lights only with clip 1
            // on post 1, clip 2 on post 2 and a DC current range selected; on any other range the
            // open meter breaks the circuit.
            if ((jiazi01Num == 1) && (jiazi02Num == 2) && (xuanNiuGear == XuanNiuGear.DA1 || xuanNiuGear == XuanNiuGear.DA10 || xuanNiuGear == XuanNiuGear.DA100))

            {

                lightP.SetActive(true);

            }

            else

            {

                lightP.SetActive(false);

            }

        }

        else

        {

            lightP.SetActive(false);

        }



        //表笔夹子

        if (jiazi01.layer == 8 && Lab3D.mouseState == 1)

        {

            // Dragging clip 1 detaches it (jiazi01Num 0) and carries the lead end along with it
            // each frame.
            jiaziNum = 1;



            dianbiao_DaoxianChild01.GetChild(0).position = jiazi01.transform.position;

            dianbiao_DaoxianChild01.GetChild(1).position = new Vector3(jiazi01.transform.position.x, jiazi01.transform.position.y, dianbiao_DaoxianChild01.GetChild(1).position.z);



            // Both clips get a 180 degree yaw in fenbu 2 and none in the other sub-experiments.
            if (fenbu == 2)

            {

                jiazi01.transform.localEulerAngles = new Vector3(0, 180, 0);

                jiazi02.transform.localEulerAngles = new Vector3(0, 180, 0);

            }

            else

            {

                jiazi01.transform.localEulerAngles = new Vector3(0, 0, 0);

                jiazi02.transform.localEulerAngles = new Vector3(0, 0, 0);

            }



            // Children 0 and 2 of the held clip are turned -180 degrees about y.
            jiazi01.transform.GetChild(0).localEulerAngles = new Vector3(0, -180, 0);

            jiazi01.transform.GetChild(2).localEulerAngles = new Vector3(0, -180, 0);

            jiazi01Num = 0;

        }



        if (jiazi02.layer == 8 && Lab3D.mouseState == 1)

        {

            // Same handling for clip 2, which detaches it and carries its own lead end.
            jiaziNum = 2;



            dianbiao_DaoxianChild02.GetChild(0).position = jiazi02.transform.position;

            dianbiao_DaoxianChild02.GetChild(1).position = new Vector3(jiazi02.transform.position.x, jiazi02.transform.position.y, dianbiao_DaoxianChild02.GetChild(1).position.z);



            if (fenbu == 2)

            {

                jiazi01.transform.localEulerAngles = new Vector3(0, 180, 0);

                jiazi02.transform.localEulerAngles = new Vector3(0, 180, 0);

            }

            else

            {

                jiazi01.transform.localEulerAngles = new Vector3(0, 0, 0);

                jiazi02.transform.localEulerAngles = new Vector3(0, 0, 0);

            }



            jiazi02.transform.GetChild(0).localEulerAngles = new Vector3(0, -180, 0);

            jiazi02.transform.GetChild(2).localEulerAngles = new Vector3(0, -180, 0);

            jiazi02Num = 0;

        }



        // Picking up either clip while the short is shown undoes it. The normal lead meshes
        // (children 8 and 10 in fenbu 2, 0 and 2 otherwise) are shown and rebuilt, and the shorted
        // ones are hidden.
        if ((jiazi01.layer == 8 || jiazi02.layer == 8) && isChange01 && Lab3D.mouseState == 1)

        {

            if (fenbu == 2)

            {

                dianbiao_Daoxian.transform.GetChild(8).gameObject.SetActive(true);

                dianbiao_Daoxian.transform.GetChild(10).gameObject.SetActive(true);

                dianbiao_Daoxian.transform.GetChild(8).GetComponent<SplinePathMeshBuilder>().Refresh();

                dianbiao_Daoxian.transform.GetChild(10).GetComponent<SplinePathMeshBuilder>().Refresh();

                dianbiao_Daoxian.transform.GetChild(12).gameObject.SetActive(false);

                dianbiao_Daoxian.transform.GetChild(14).gameObject.SetActive(false);

            }

            else

            {

                dianbiao_Daoxian.transform.GetChild(0).gameObject.SetActive(true);

                dianbiao_Daoxian.transform.GetChild(2).gameObject.SetActive(true);

                dianbiao_Daoxian.transform.GetChild(0).GetComponent<SplinePathMeshBuilder>().Refresh();

                dianbiao_Daoxian.transform.GetChild(2).GetComponent<SplinePathMeshBuilder>().Refresh();

                dianbiao_Daoxian.transform.GetChild(4).gameObject.SetActive(false);

                dianbiao_Daoxian.transform.GetChild(6).gameObject.SetActive(false);

            }



            isChange01 = false;

        }



        // On release the dragged clip snaps to a post or stays where it was dropped. Both lead
        // ends are then updated, because DetermineGme may have moved both clips when it detects a
        // short.
        if (Lab3D.mouseState == 0 && jiaziNum != 0)

        {

            DeterminePosition(jiaziNum);



            dianbiao_DaoxianChild01.GetChild(0).position = jiazi01.transform.position;

            dianbiao_DaoxianChild01.GetChild(1).position = new Vector3(jiazi01.transform.position.x, jiazi01.transform.position.y, dianbiao_DaoxianChild01.GetChild(1).position.z);

            dianbiao_DaoxianChild02.GetChild(0).position = jiazi02.transform.position;

            dianbiao_DaoxianChild02.GetChild(1).position = new Vector3(jiazi02.transform.position.x, jiazi02.transform.position.y, dianbiao_DaoxianChild02.GetChild(1).position.z);



            jiaziNum = 0;

        }



        //选钮与欧姆调零旋钮

        if (turnLeft.layer == 8 && Lab3D.mouseState == 1)

        {

            // One grab of a dial button equals one click. Resetting the layer stops the click from
            // repeating every frame while the mouse stays down.
            OnMouseDownDeviceHotArea("xuaniu_jishuNi");

            turnLeft.layer = 0;

            ShowLine.UseObj = null;

        }



        if (turnRight.layer == 8 && Lab3D.mouseState == 1)

        {

            OnMouseDownDeviceHotArea("xuaniu_jishu");

            turnRight.layer = 0;

            ShowLine.UseObj = null;

        }



        // The zero-knob buttons work the same way: each grab moves fTiaoLing by one 0.003 step.
        if (turnLeftOMTL.layer == 8 && Lab3D.mouseState == 1)

        {

            OnMouseDownDeviceHotArea("OHMox100_jishuNi");

            turnLeftOMTL.layer = 0;

            ShowLine.UseObj = null;

        }



        if (turnRightOMTL.layer == 8 && Lab3D.mouseState == 1)

        {

            OnMouseDownDeviceHotArea("OHMox100_jishu");

            turnRightOMTL.layer = 0;

            ShowLine.UseObj = null;

        }



        //表笔连接状态

        if (jiazi01Num > 0 && jiazi02Num > 0)

        {

            // Both clips on the same post count as shorted probes (1). Different posts mean the
            // meter is connected across or into the circuit (2).
            if (jiazi01Num == jiazi02Num)

            {

                probeHookup = 1;

            }

            else

            {

                probeHookup = 2;

            }

        }

        else

        {

            probeHookup = 0;

        }



        switch (probeHookup)

        {

            case 0:

            case 1:

                // With a clip loose or the probes shorted, no readout is shown, and only the ohm
                // ranges move the needle.
                text.SetActive(false);



                if (xuanNiuGear == XuanNiuGear.Rx1 || xuanNiuGear == XuanNiuGear.Rx10 || xuanNiuGear == XuanNiuGear.Rx100 || xuanNiuGear == XuanNiuGear.Rx1K)

                {

                    // On ohm ranges the needle swings only for shorted probes, meaning either the
                    // forced short from DetermineGme or both clips on one post. On Rx100 with
                    // fTiaoLing 1, gI = -0.15 / 1500 equals fIMaxg, so the needle aims at -51.4,
                    // the zero-ohm end.
                    if (isChange01 || ((jiazi01Num != 0) && (jiazi01Num == jiazi02Num)))

                    {

                        gI = u / r * fTiaoLing;

                    }

                    else

                    {

                        gI = 0;

                    }

                }

                else

                {

                    gI = 0;

                }



                // The diode glow is cleared whenever the probes are not across a part.
                if (lightDiedo.transform.GetChild(0).gameObject.activeSelf)

                {

                    lightDiedo.transform.GetChild(0).gameObject.SetActive(false);

                    lightDiedo.transform.GetChild(1).gameObject.SetActive(false);

                }

                break;

            case 2:

                // Resistance measurement with the probes on two different posts.
                if (xuanNiuGear == XuanNiuGear.Rx1 || xuanNiuGear == XuanNiuGear.Rx10 || xuanNiuGear == XuanNiuGear.Rx100 || xuanNiuGear == XuanNiuGear.Rx1K)

                {

                    text.SetActive(true);

                    lightP.SetActive(false);



                    // Measuring resistance with the circuit powered is refused. The switch is
                    // forced open with the lever at 60 degrees, and gI takes the zero-ohm value
                    // for this frame. The next frame then follows the open-switch branch.
                    if (isClose01)

                    {

                        TiShiKaiGuanYiDuanKai();

                        laGan01.transform.localEulerAngles = new Vector3(0f, 0f, 60f);

                        isClose01 = false;

                        gI = u / r * fTiaoLing;

                        text.GetComponent<TextMesh>().text = "开关已断开";

                    }

                    else

                    {

                        if (fenbu == 0)

                        {

                            // In fenbu 0 this prompt repeats every frame while Rx10, Rx100 or Rx1K
                            // is in use with its offset at 0. Rx1 is not checked here.
                            if ((xuanNiuGear == XuanNiuGear.Rx10 && zeroOffsetRx10 == 0) || (xuanNiuGear == XuanNiuGear.Rx100 && zeroOffsetRx100 == 0) || (xuanNiuGear == XuanNiuGear.Rx1K && zeroOffsetRx1K == 0))

                            {

                                TiShiLiangShengPianDa();

                            }



                            // Series ohmmeter. With fTiaoLing 1 and dianzu equal to r, the current
                            // is half of fIMaxg. For example, Rx100 with 1500 ohms gives -0.15 /
                            // 3000 = -5e-5, and the needle aims at 51.4 - 0.5 * 102.8 = 0,
                            // mid-scale.
                            gI = u / (r + dianzu) * fTiaoLing;

                        }

                        else if (fenbu == 2)

                        {

                            // On Rx1, a box value above 1000 ohms raises a prompt every frame. The
                            // value is still measured.
                            if (xuanNiuGear == XuanNiuGear.Rx1 && dianzu > 1000f)

                            {

                                TiShiChaoChuLiangCheng();

                            }



                            gI = u / (r + dianzu) * fTiaoLing;

                        }

                        else if (fenbu == 3)

                        {

                            // fenbu 3 measures the diode. With clip 1 on post 1 it uses dianzuEZ,
                            // and with the clips reversed it uses dianzuEF.
                            if (jiazi01Num == 1)

                            {

                                dianzu = dianzuEZ;

                            }

                            else

                            {

                                dianzu = dianzuEF;

                            }



                            gI = u / (r + dianzu) * fTiaoLing;

                        }

                        else if (fenbu == 1)

                        {

                            // fenbu 1 ignores dianzu and reads as zero ohms.
                            gI = u / r * fTiaoLing;



                            if (lightDiedo.transform.GetChild(0).gameObject.activeSelf)

                            {

                                lightDiedo.transform.GetChild(0).gameObject.SetActive(false);

                                lightDiedo.transform.GetChild(1).gameObject.SetActive(false);

                            }

                        }



                        // Inverts the series formula without fTiaoLing. It returns dianzu exactly
                        // only when fTiaoLing is 1. With 1.03 on Rx100 and 1500 ohms, it gives
                        // 3000 / 1.03 - 1500, about 1412.62.
                        dianzuCurrent = (u / gI) - r;



                        // Reversed clips in fenbu 3 show a fixed message instead of a value, and
                        // the diode stays dark.
                        if (fenbu == 3 && jiazi01Num == 2)

                        {

                            text.GetComponent<TextMesh>().text = "表笔短路";

                            lightDiedo.transform.GetChild(0).gameObject.SetActive(false);

                            lightDiedo.transform.GetChild(1).gameObject.SetActive(false);

                        }

                        else

                        {

                            // Any result below -0.001 prints as the infinity sign. Otherwise the
                            // value is printed with two decimals and the ohm sign, for example
                            // 1500.00Ω.
                            if (dianzuCurrent < -0.001f)

                            {

                                text.GetComponent<TextMesh>().text = "∞";

                            }

                            else

                            {

                                text.GetComponent<TextMesh>().text = dianzuCurrent.ToString("F2") + "Ω";

                            }



                            // The diode glows only with the forward clip order in fenbu 3.
                            if (fenbu == 3 && jiazi01Num == 1)

                            {

                                lightDiedo.transform.GetChild(0).gameObject.SetActive(true);

                                lightDiedo.transform.GetChild(1).gameObject.SetActive(true);

                            }

                        }

                    }

                }

                else if (xuanNiuGear == XuanNiuGear.DA1 || xuanNiuGear == XuanNiuGear.DA10 || xuanNiuGear == XuanNiuGear.DA100)

                {

                    // Current measurement with the probes on two different posts.
                    text.SetActive(true);



                    if (isClose01)

                    {

                        // A current range with the switch closed in fenbu 0 forces the switch open
                        // and zeroes the reading. Because isClose01 is then false, the prompt
                        // fires only once.
                        if (fenbu == 0)

                        {

                            TiShiBuNengCeLiangDianLiu();

                            laGan01.transform.localEulerAngles = new Vector3(0f, 0f, 60f);

                            isClose01 = false;

                            gI = 0;

                            text.GetComponent<TextMesh>().text = "0mA";

                            lightP.SetActive(false);

                        }

                        else if (jiazi01Num == 1)

                        {

                            // Correct clip order. In fenbu 1, DA1 and DA10 raise a prompt every
                            // frame, but the reading is still computed.
                            if (fenbu == 1 && (xuanNiuGear == XuanNiuGear.DA1 || xuanNiuGear == XuanNiuGear.DA10))

                            {

                                TiShiChaoChuLiangCheng();

                            }



                            // The needle includes the meter resistance r, while the text uses
                            // voltage / dianzu alone. With voltage 3 and dianzu 60, the text
                            // prints 50.00mA.
                            gI = voltage / (dianzu + r);

                            text.GetComponent<TextMesh>().text = (voltage / dianzu * 1000f).ToString("F2") + "mA";

                        }

                        else

                        {

                            // Reversed clips read zero and repeat the warning every frame.
                            TiShiJieRuZhengQueDianLu();

                            gI = 0;

                            text.GetComponent<TextMesh>().text = "0mA";

                        }

                    }

                    else

                    {

                        // With the switch open there is no current. In fenbu 1 the diode glow is
                        // also cleared.
                        if (fenbu == 1)

                        {

                            lightDiedo.transform.GetChild(0).gameObject.SetActive(false);

                            lightDiedo.transform.GetChild(1).gameObject.SetActive(false);

                        }



                        gI = 0;

                        text.GetComponent<TextMesh>().text = "0mA";

                    }

                }

                else if (xuanNiuGear == XuanNiuGear.DV2_5 || xuanNiuGear == XuanNiuGear.DV10 || xuanNiuGear == XuanNiuGear.DV50 || xuanNiuGear == XuanNiuGear.DV250 || xuanNiuGear == XuanNiuGear.DV500)

                {

                    text.SetActive(true);



                    if (isClose01)

                    {

                        // Correct clip order. DV2_5 raises one prompt, and DV50, DV250 and DV500
                        // raise another, each every frame. DV10 raises none.
                        if (jiazi01Num == 1)

                        {

                            if (xuanNiuGear == XuanNiuGear.DV2_5)

                            {

                                TiShiChaoChuLiangCheng();

                            }

                            else if (xuanNiuGear == XuanNiuGear.DV50 || xuanNiuGear == XuanNiuGear.DV250 || xuanNiuGear == XuanNiuGear.DV500)

                            {

                                TiShiLiangShengPianDa();

                            }



                            // gI = voltage / r_V, so the needle shows voltage as a share of the
                            // range. On DV10, 3e-4 over 1e-3 is 0.3, which aims the needle at 51.4
                            // - 30.84 = 20.56 degrees while the text prints 3.00V.
                            gI = voltage / r;

                            text.GetComponent<TextMesh>().text = voltage.ToString("F2") + "V";

                        }

                        else

                        {

                            TiShiJieRuZhengQueDianLu();

                            gI = 0;

                            text.GetComponent<TextMesh>().text = "0V";

                        }

                    }

                    else

                    {

                        // With the switch open the voltage reads zero.
                        gI = 0;

                        text.GetComponent<TextMesh>().text = "0V";

                    }



                    // The diode glow is always cleared on voltage ranges.
                    if (lightDiedo.transform.GetChild(0).gameObject.activeSelf)

                    {

                        lightDiedo.transform.GetChild(0).gameObject.SetActive(false);

                        lightDiedo.transform.GetChild(1).gameObject.SetActive(false);

                    }

                }

                break;

        }



        // No branch above computes a reading for AC ranges or OFF. This block zeroes gI and hides
        // the readout for them, overriding anything set in the probe switch above.
        if (xuanNiuGear == XuanNiuGear.AV2_5 || xuanNiuGear == XuanNiuGear.AV10 || xuanNiuGear == XuanNiuGear.AV50 || xuanNiuGear == XuanNiuGear.AV250 || xuanNiuGear == XuanNiuGear.AV500 || xuanNiuGear == XuanNiuGear.OFF)

        {

            gI = 0;

            text.SetActive(false);



            if (lightDiedo.transform.GetChild(0).gameObject.activeSelf)

            {

                lightDiedo.transform.GetChild(0).gameObject.SetActive(false);

                lightDiedo.transform.GetChild(1).gameObject.SetActive(false);

            }

        }



        //指针摆动

        float deflection = 51.4f - gI / fIMaxg * 51.4f * 2f - angle_current;

        // deflection is the gap between the target angle 51.4 - gI / fIMaxg * 102.8 and the
        // current needle angle. Zero current targets 51.4, and gI equal to fIMaxg targets -51.4.
        float damping = fSpeed * 1f;

        float acceleration;

        // damping equals fSpeed, so both signed branches reduce to acceleration = deflection -
        // fSpeed: a spring with viscous damping.
        if (fSpeed > 0f)

        {

            acceleration = deflection - Mathf.Abs(damping);

        }

        else if (fSpeed < 0f)

        {

            acceleration = deflection + Mathf.Abs(damping);

        }

        else

        {

            acceleration = deflection;

        }



        float lastSpeed = fSpeed;

        // Speed and angle are advanced with a time scale of 13. The angle uses the average of the
        // old and new speed, which is the trapezoid rule.
        fSpeed += acceleration * Time.deltaTime * 13f;

        angle_current += (lastSpeed + fSpeed) * 0.5f * Time.deltaTime * 13f;



        // The clamp keeps overshoot inside plus or minus 60 degrees. fSpeed is not reset here; the
        // damping term then brings it back down.
        if (angle_current > 60f)

        {

            angle_current = 60f;

        }

        if (angle_current < -60f)

        {

            angle_current = -60f;

        }



        Quaternion rotation = zhi_zhen.transform.localRotation;

        zhi_zhen.transform.localRotation = Quaternion.Euler(rotation.x, rotation.y, angle_current);



        //电阻箱旋钮

        if (fenbu == 2)

        {

            // The resistance-box wheels respond only in fenbu 2. Every left button steps its wheel
            // down and every right button steps it up. The strings passed are the names
            // DecideOhmBoxRotate matches; for example, turnLeftX0 sends xuanNiuBtn1.
            if (Lab3D.mouseState == 1 && turnLeftX0.layer == 8)

            {

                DecideOhmBoxRotate("xuanNiuBtn1");

                turnLeftX0.layer = 0;

                ShowLine.UseObj = null;

            }

            if (Lab3D.mouseState == 1 && turnRightX0.layer == 8)

            {

                DecideOhmBoxRotate("xuanNiuBtn0");

                turnRightX0.layer = 0;

                ShowLine.UseObj = null;

            }

            if (Lab3D.mouseState == 1 && turnLeftX1.layer == 8)

            {

                DecideOhmBoxRotate("xuanNiuBtn6");

                turnLeftX1.layer = 0;

                ShowLine.UseObj = null;

            }

            if (Lab3D.mouseState == 1 && turnRightX1.layer == 8)

            {

                DecideOhmBoxRotate("xuanNiuBtn7");

                turnRightX1.layer = 0;

                ShowLine.UseObj = null;

            }

            if (Lab3D.mouseState == 1 && turnLeftX10.layer == 8)

            {

                DecideOhmBoxRotate("xuanNiuBtn4");

                turnLeftX10.layer = 0;

                ShowLine.UseObj = null;

            }

            if (Lab3D.mouseState == 1 && turnRightX10.layer == 8)

            {

                DecideOhmBoxRotate("xuanNiuBtn3");

                turnRightX10.layer = 0;

                ShowLine.UseObj = null;

            }

            if (Lab3D.mouseState == 1 && turnLeftX100.layer == 8)

            {

                DecideOhmBoxRotate("xuanNiuBtn8");

                turnLeftX100.layer = 0;

                ShowLine.UseObj = null;

            }

            if (Lab3D.mouseState == 1 && turnRightX100.layer == 8)

            {

                DecideOhmBoxRotate("xuanNiuBtn2");

                turnRightX100.layer = 0;

                ShowLine.UseObj = null;

            }

            if (Lab3D.mouseState == 1 && turnLeftX1000.layer == 8)

            {

                DecideOhmBoxRotate("xuanNiuBtn5");

                turnLeftX1000.layer = 0;

                ShowLine.UseObj = null;

            }

            if (Lab3D.mouseState == 1 && turnRightX1000.layer == 8)

            {

                DecideOhmBoxRotate("xuanNiuBtn9");

                turnRightX1000.layer = 0;

                ShowLine.UseObj = null;

            }

        }



        // Once the first step is met, every later frame shows the second-step prompt and returns
        // here, skipping the checks below.
        if (buzhouNum != 0)

        {

            BuZhouEr();

            return;

        }



        // The first-step prompt is refreshed every frame until a matching setup is reached.
        BuZhouYi();



        // The range checks below need both clips sitting on posts.
        if (jiazi01Num == 0 || jiazi02Num == 0)

        {

            return;

        }



        // The matching setups are: a DC voltage range in fenbu 0, a DC current range in fenbu 1,
        // or an ohm range in fenbu 2 or 3. Any of them advances buzhouNum to 1.
        if (fenbu == 0)

        {

            if (xuanNiuGear == XuanNiuGear.DV2_5 || xuanNiuGear == XuanNiuGear.DV10 || xuanNiuGear == XuanNiuGear.DV50 || xuanNiuGear == XuanNiuGear.DV250 || xuanNiuGear == XuanNiuGear.DV500)

            {

                buzhouNum = 1;

            }

        }



        if (fenbu == 1)

        {

            if (xuanNiuGear == XuanNiuGear.DA1 || xuanNiuGear == XuanNiuGear.DA10 || xuanNiuGear == XuanNiuGear.DA100)

            {

                buzhouNum = 1;

            }

        }



        if (fenbu == 2 || fenbu == 3)

        {

            if (xuanNiuGear == XuanNiuGear.Rx1 || xuanNiuGear == XuanNiuGear.Rx10 || xuanNiuGear == XuanNiuGear.Rx100 || xuanNiuGear == XuanNiuGear.Rx1K)

            {

                buzhouNum = 1;

            }

        }

    }



    /// <summary>
    /// Hover highlighting. All fourteen knob buttons are reset to black every tick. Then the object
    /// under the VR ray, or under the mouse cursor in desktop mode, has its first child painted
    /// yellow if its name starts with dianzu.
    /// </summary>
    void FixedUpdate()

    {

        GameObject[] turnButtons = { turnLeft, turnRight, turnLeftOMTL, turnRightOMTL, turnLeftX0, turnRightX0, turnLeftX1, turnRightX1, turnLeftX10, turnRightX10, turnLeftX100, turnRightX100, turnLeftX1000, turnRightX1000 };



        if (CameraMain_S.IsChange)

        {

            foreach (GameObject turnButton in turnButtons)

            {

                turnButton.transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial = black;

            }



            if ((ShowLine.ObjInHandforRay != null) && ShowLine.ObjInHandforRay.name.StartsWith("dianzu"))

            {

                ShowLine.ObjInHandforRay.transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial = yellow;

            }

        }

        else

        {

            RaycastHit hit;



            // Desktop mode casts from the mouse position through Camera.main. A hit on anything
            // not named dianzu, or no hit at all, leaves every button black.
            if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))

            {

                GameObject hitObject;

                hitObject = hit.collider.gameObject;



                foreach (GameObject turnButton in turnButtons)

                {

                    turnButton.transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial = black;

                }



                if (hitObject.name.StartsWith("dianzu"))

                {

                    hitObject.transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial = yellow;

                }

            }

            else

            {

                foreach (GameObject turnButton in turnButtons)

                {

                    turnButton.transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial = black;

                }

            }

        }

    }



    /// <summary>
    /// Routes the release to the dragged clip: 1 selects jiazi01, and any other value selects
    /// jiazi02.
    /// </summary>
    public void DeterminePosition(int num)

    {

        if (num == 1)

        {

            DetermineGme(jiazi01);

        }

        else

        {

            DetermineGme(jiazi02);

        }

    }



    /// <summary>
    /// Snaps a released clip onto a post and detects probe shorting. It ends the grab, compares the
    /// clip's x distance to each post, places the clip on the post it is near, and records the post
    /// number. On an ohm range it then checks whether the clips touch each other or share one post,
    /// and if so sets isChange01.
    /// </summary>
    public void DetermineGme(GameObject gme)

    {

        // Setting layer 0 ends the grab, so Update stops moving this clip.
        ShowLine.IsResUse = true;

        gme.layer = 0;



        float distance01 = Mathf.Abs(gme.transform.position.x - position01.position.x);

        float distance02 = Mathf.Abs(gme.transform.position.x - position02.position.x);



        // Only the x distance counts, within 0.03. On a match the clip takes the post's x and y,
        // with a z of -0.25 in fenbu 2 and 0.105 otherwise.
        if (distance01 < 0.03f)

        {

            if (fenbu == 2)

            {

                gme.transform.position = new Vector3(position01.position.x, position01.position.y, -0.25f);

            }

            else

            {

                gme.transform.position = new Vector3(position01.position.x, position01.position.y, 0.105f);

            }



            // The post number goes to the clip named by jiaziNum, which Update keeps matched to
            // gme.
            if (jiaziNum == 1)

            {

                jiazi01Num = 1;

            }

            else

            {

                jiazi02Num = 1;

            }

        }



        // This post is tested after position01, so a clip within 0.03 of both posts ends up on
        // post 2.
        if (distance02 < 0.03f)

        {

            if (fenbu == 2)

            {

                gme.transform.position = new Vector3(position02.position.x, position02.position.y, -0.25f);

            }

            else

            {

                gme.transform.position = new Vector3(position02.position.x, position02.position.y, 0.105f);

            }



            if (jiaziNum == 1)

            {

                jiazi01Num = 2;

            }

            else

            {

                jiazi02Num = 2;

            }

        }



        // The short checks below apply only on ohm ranges.
        bool isOhmGear = (xuanNiuGear == XuanNiuGear.Rx1) || (xuanNiuGear == XuanNiuGear.Rx10) || (xuanNiuGear == XuanNiuGear.Rx100) || (xuanNiuGear == XuanNiuGear.Rx1K);



        //两表笔短接进行欧姆调零

        if ((jiazi01Num == 0) && (jiazi02Num == 0) && isOhmGear && (Vector3.Distance(jiazi01.transform.position, jiazi02.transform.position) < 0.035f))

        {

            // Both clips off the posts and within 0.035 of each other count as touched together.
            // They are moved to fixed shorted poses, and the shorted lead meshes (children 12 and
            // 14 in fenbu 2, 4 and 6 otherwise) replace the normal ones until the next pick-up.
            TiShiOuMuTiaoLing();

            isChange01 = true;



            if (fenbu == 2)

            {

                dianbiao_Daoxian.transform.GetChild(8).gameObject.SetActive(false);

                dianbiao_Daoxian.transform.GetChild(10).gameObject.SetActive(false);

                dianbiao_Daoxian.transform.GetChild(12).gameObject.SetActive(true);

                dianbiao_Daoxian.transform.GetChild(14).gameObject.SetActive(true);



                jiazi01.transform.localEulerAngles = new Vector3(0, 130, 0);

                jiazi02.transform.localEulerAngles = new Vector3(0, 230, 90);

                jiazi01.transform.position = new Vector3(0.0733f, 0.097f, -0.247f);

                jiazi02.transform.position = new Vector3(-0.076f, 0.1f, -0.247f);



                dianbiao_Daoxian.transform.GetChild(12).GetComponent<SplinePathMeshBuilder>().Refresh();

                dianbiao_Daoxian.transform.GetChild(14).GetComponent<SplinePathMeshBuilder>().Refresh();

            }

            else

            {

                dianbiao_Daoxian.transform.GetChild(0).gameObject.SetActive(false);

                dianbiao_Daoxian.transform.GetChild(2).gameObject.SetActive(false);

                dianbiao_Daoxian.transform.GetChild(4).gameObject.SetActive(true);

                dianbiao_Daoxian.transform.GetChild(6).gameObject.SetActive(true);



                jiazi01.transform.localEulerAngles = new Vector3(0, 50, 0);

                jiazi02.transform.localEulerAngles = new Vector3(0, -50, 90);

                jiazi01.transform.position = new Vector3(0.1223f, 0.03f, 0.1093f);

                jiazi02.transform.position = new Vector3(-0.028f, 0.028f, 0.11f);



                dianbiao_Daoxian.transform.GetChild(4).GetComponent<SplinePathMeshBuilder>().Refresh();

                dianbiao_Daoxian.transform.GetChild(6).GetComponent<SplinePathMeshBuilder>().Refresh();

            }

        }



        // Both clips on one post also count as shorted on an ohm range, and nothing is moved.
        if ((jiazi01Num == jiazi02Num) && (jiazi01Num != 0) && isOhmGear)

        {

            isChange01 = true;

            TiShiOuMuTiaoLing();

        }

    }



    /// <summary>
    /// Selects the post pair for a sub-experiment: num n uses positions[2n] and positions[2n + 1]
    /// for n from 0 to 3. Supporting all four needs eight list entries. Any other value keeps the
    /// current pair.
    /// </summary>
    public void ChosePosition(int num)

    {

        switch (num)

        {

            case 0:

                position01 = positions[0];

                position02 = positions[1];

                break;

            case 1:

                position01 = positions[2];

                position02 = positions[3];

                break;

            case 2:

                position01 = positions[4];

                position02 = positions[5];

                break;

            case 3:

                position01 = positions[6];

                position02 = positions[7];

                break;

            default:

                break;

        }

    }



    /// <summary>
    /// Loads u, r and fIMaxg for xuanNiuGear, then turns the dial model to the enum value in
    /// degrees. Every enum member has a case, so none of the three values is left over from the
    /// previous range.
    /// </summary>
    public void UpdateData()

    {

        switch (xuanNiuGear)

        {

            case XuanNiuGear.OFF:

                u = 0;

                // OFF uses a huge r and fIMaxg 1, so Update's division stays finite and gI 0
                // leaves the needle at rest at 51.4.
                r = 1e8f;

                fIMaxg = 1;

                break;

            case XuanNiuGear.Rx1K:

                // On ohm ranges, r is 15 times the multiplier and u scales with it, so fIMaxg is
                // -1e-4 on each range. r is also the mid-scale reading; for example, 15000 ohms
                // centres the needle on Rx1K.
                u = -1.5f;

                r = 15000;

                fIMaxg = u / r;

                break;

            case XuanNiuGear.Rx100:

                u = -0.15f;

                r = 1500;

                fIMaxg = u / r;

                break;

            case XuanNiuGear.Rx10:

                u = -0.015f;

                r = 150;

                fIMaxg = u / r;

                break;

            case XuanNiuGear.Rx1:

                u = -0.0015f;

                r = 15;

                fIMaxg = u / r;

                break;

            // AC and DC voltage ranges share the same values. Full-scale current is the range
            // voltage over r_V; for example, 2.5 / 10000 = 2.5e-4.
            case XuanNiuGear.AV2_5:

            case XuanNiuGear.DV2_5:

                u = 0;

                r = r_V;

                fIMaxg = 2.5f / r_V;

                break;

            case XuanNiuGear.AV10:

            case XuanNiuGear.DV10:

                u = 0;

                r = r_V;

                fIMaxg = 10 / r_V;

                break;

            case XuanNiuGear.AV50:

            case XuanNiuGear.DV50:

                u = 0;

                r = r_V;

                fIMaxg = 50 / r_V;

                break;

            case XuanNiuGear.AV250:

            case XuanNiuGear.DV250:

                u = 0;

                r = r_V;

                fIMaxg = 250 / r_V;

                break;

            case XuanNiuGear.AV500:

            case XuanNiuGear.DV500:

                u = 0;

                r = r_V;

                fIMaxg = 500 / r_V;

                break;

            // Current ranges have full scale 1 mA, 10 mA and 100 mA, with r_A as the meter
            // resistance.
            case XuanNiuGear.DA1:

                u = 0;

                r = r_A;

                fIMaxg = 0.001f;

                break;

            case XuanNiuGear.DA10:

                u = 0;

                r = r_A;

                fIMaxg = 0.01f;

                break;

            case XuanNiuGear.DA100:

                u = 0;

                r = r_A;

                fIMaxg = 0.1f;

                break;

        }



        // The cast to int turns the enum value straight into the dial angle.
        xuan_niu.transform.localEulerAngles = new Vector3(0, (int)xuanNiuGear, 0);

    }



    /// <summary>
    /// Applies one click from a dial or zero-knob button, identified by the hot-area string, then
    /// reloads the range values through UpdateData. An unknown name changes nothing except
    /// rerunning UpdateData.
    /// </summary>
    void OnMouseDownDeviceHotArea(string name)

    {



        if (name == "xuaniu_jishu")

        {

            // Forward clicks walk the enum in declaration order and wrap from DA100 back to OFF,
            // turning the dial 20 degrees per click. The click sound plays for dial clicks only.
            GetComponent<AudioSource>().Play();



            if (xuanNiuGear == XuanNiuGear.OFF)

            {

                xuanNiuGear = XuanNiuGear.Rx1K;//OHM

                // Entering any ohm range rebuilds fTiaoLing from that range's own offset and shows
                // TiShiEYuJiaDuanJie's prompt. For example, Rx100 with offset 3 gives 1.009.
                fTiaoLing = 1f;

                fTiaoLing += 0.003f * zeroOffsetRx1K;

                TiShiEYuJiaDuanJie();

            }

            else if (xuanNiuGear == XuanNiuGear.Rx1K)

            {

                xuanNiuGear = XuanNiuGear.Rx100;

                fTiaoLing = 1f;

                fTiaoLing += 0.003f * zeroOffsetRx100;

                TiShiEYuJiaDuanJie();

            }

            else if (xuanNiuGear == XuanNiuGear.Rx100)

            {

                xuanNiuGear = XuanNiuGear.Rx10;

                fTiaoLing = 1f;

                fTiaoLing += 0.003f * zeroOffsetRx10;

                TiShiEYuJiaDuanJie();

            }

            else if (xuanNiuGear == XuanNiuGear.Rx10)

            {

                xuanNiuGear = XuanNiuGear.Rx1;

                fTiaoLing = 1f;

                fTiaoLing += 0.003f * zeroOffsetRx1;

                TiShiEYuJiaDuanJie();

            }

            else if (xuanNiuGear == XuanNiuGear.Rx1)

            {

                xuanNiuGear = XuanNiuGear.AV2_5;

            }

            else if (xuanNiuGear == XuanNiuGear.AV2_5)

            {

                xuanNiuGear = XuanNiuGear.AV10;

            }

            else if (xuanNiuGear == XuanNiuGear.AV10)

            {

                xuanNiuGear = XuanNiuGear.AV50;

            }

            else if (xuanNiuGear == XuanNiuGear.AV50)

            {

                xuanNiuGear = XuanNiuGear.AV250;

            }

            else if (xuanNiuGear == XuanNiuGear.AV250)

            {

                xuanNiuGear = XuanNiuGear.AV500;

            }

            else if (xuanNiuGear == XuanNiuGear.AV500)

            {

                xuanNiuGear = XuanNiuGear.DV500;

            }

            else if (xuanNiuGear == XuanNiuGear.DV500)

            {

                xuanNiuGear = XuanNiuGear.DV250;

            }

            else if (xuanNiuGear == XuanNiuGear.DV250)

            {

                xuanNiuGear = XuanNiuGear.DV50;

            }

            else if (xuanNiuGear == XuanNiuGear.DV50)

            {

                xuanNiuGear = XuanNiuGear.DV10;

            }

            else if (xuanNiuGear == XuanNiuGear.DV10)

            {

                xuanNiuGear = XuanNiuGear.DV2_5;

            }

            else if (xuanNiuGear == XuanNiuGear.DV2_5)

            {

                xuanNiuGear = XuanNiuGear.DA1;

            }

            else if (xuanNiuGear == XuanNiuGear.DA1)

            {

                xuanNiuGear = XuanNiuGear.DA10;

            }

            else if (xuanNiuGear == XuanNiuGear.DA10)

            {

                xuanNiuGear = XuanNiuGear.DA100;

            }

            else if (xuanNiuGear == XuanNiuGear.DA100)

            {

                xuanNiuGear = XuanNiuGear.OFF;//OFF

            }

        }

        else if (name == "xuaniu_jishuNi")

        {

            // Backward clicks run the same cycle in reverse: from OFF to DA100, down through the
            // ranges to Rx1K, then back to OFF.
            GetComponent<AudioSource>().Play();



            if (xuanNiuGear == XuanNiuGear.OFF)

            {

                xuanNiuGear = XuanNiuGear.DA100;//OFF

            }

            else if (xuanNiuGear == XuanNiuGear.DA100)

            {

                xuanNiuGear = XuanNiuGear.DA10;

            }

            else if (xuanNiuGear == XuanNiuGear.DA10)

            {

                xuanNiuGear = XuanNiuGear.DA1;

            }

            else if (xuanNiuGear == XuanNiuGear.DA1)

            {

                xuanNiuGear = XuanNiuGear.DV2_5;

            }

            else if (xuanNiuGear == XuanNiuGear.DV2_5)

            {

                xuanNiuGear = XuanNiuGear.DV10;

            }

            else if (xuanNiuGear == XuanNiuGear.DV10)

            {

                xuanNiuGear = XuanNiuGear.DV50;

            }

            else if (xuanNiuGear == XuanNiuGear.DV50)

            {

                xuanNiuGear = XuanNiuGear.DV250;

            }

            else if (xuanNiuGear == XuanNiuGear.DV250)

            {

                xuanNiuGear = XuanNiuGear.DV500;

            }

            else if (xuanNiuGear == XuanNiuGear.DV500)

            {

                xuanNiuGear = XuanNiuGear.AV500;

            }

            else if (xuanNiuGear == XuanNiuGear.AV500)

            {

                xuanNiuGear = XuanNiuGear.AV250;

            }

            else if (xuanNiuGear == XuanNiuGear.AV250)

            {

                xuanNiuGear = XuanNiuGear.AV50; 

            }

            else if (xuanNiuGear == XuanNiuGear.AV50)

            {

                xuanNiuGear = XuanNiuGear.AV10;

            }

            else if (xuanNiuGear == XuanNiuGear.AV10)

            {

                xuanNiuGear = XuanNiuGear.AV2_5;

            }

            else if (xuanNiuGear == XuanNiuGear.AV2_5)

            {

                xuanNiuGear = XuanNiuGear.Rx1;

                fTiaoLing = 1f;

                fTiaoLing += 0.003f * zeroOffsetRx1;

                TiShiEYuJiaDuanJie();

            }

            else if (xuanNiuGear == XuanNiuGear.Rx1)

            {

                xuanNiuGear = XuanNiuGear.Rx10;

                fTiaoLing = 1f;

                fTiaoLing += 0.003f * zeroOffsetRx10;

                TiShiEYuJiaDuanJie();

            }

            else if (xuanNiuGear == XuanNiuGear.Rx10)

            {

                xuanNiuGear = XuanNiuGear.Rx100;

                fTiaoLing = 1f;

                fTiaoLing += 0.003f * zeroOffsetRx100;

                TiShiEYuJiaDuanJie();

            }

            else if (xuanNiuGear == XuanNiuGear.Rx100)

            {

                xuanNiuGear = XuanNiuGear.Rx1K;

                fTiaoLing = 1f;

                fTiaoLing += 0.003f * zeroOffsetRx1K;

                TiShiEYuJiaDuanJie();

            }

            else if (xuanNiuGear == XuanNiuGear.Rx1K)

            {

                xuanNiuGear = XuanNiuGear.OFF;//OFF

            }

        }

        else if (name == "OHMox100_jishuNi")

        {

            // Zero knob down lowers fTiaoLing by 0.003, with a floor of 0.937, which is 21 clicks
            // below 1. Only a click that is not clamped shifts all four range offsets and turns
            // the knob model 5 degrees, so the offsets and fTiaoLing move together. On non-ohm
            // ranges the offsets still shift and take effect when an ohm range is next entered.
            fTiaoLing -= 0.003f;



            if (fTiaoLing < 0.937f)

            {

                fTiaoLing = 0.937f;

            }

            else

            {

                zeroOffsetRx1K--;

                zeroOffsetRx100--;

                zeroOffsetRx10--;

                zeroOffsetRx1--;

                gmeXuanNiuOuMuTiaoLing.transform.localEulerAngles = new Vector3(339.2137f, -180, gmeXuanNiuOuMuTiaoLing.transform.localEulerAngles.z - 5);

            }

        }

        else if (name == "OHMox100_jishu")

        {

            // Zero knob up mirrors this, with a ceiling of 1.063. For example, on Rx1K with offset
            // 10 (fTiaoLing 1.03), the eleventh click up reaches 1.063, and one more click is
            // clamped without shifting the offsets.
            fTiaoLing += 0.003f;



            if (fTiaoLing > 1.063f)

            {

                fTiaoLing = 1.063f;

            }

            else

            {

                zeroOffsetRx1K++;

                zeroOffsetRx100++;

                zeroOffsetRx10++;

                zeroOffsetRx1++;

                gmeXuanNiuOuMuTiaoLing.transform.localEulerAngles = new Vector3(339.2137f, -180, gmeXuanNiuOuMuTiaoLing.transform.localEulerAngles.z + 5);

            }

        }



        UpdateData();

    }



    /// <summary>
    /// Turns one decade wheel by 36 degrees, a tenth of a turn, and keeps its digit in 0..9 with
    /// wraparound: 9 up goes to 0, and 0 down goes to 9. The sound plays and dianzu is rebuilt even
    /// for a name that matches no case.
    /// </summary>
    public void DecideOhmBoxRotate(string name)

    {

        switch (name)

        {

            case "xuanNiuBtn1":

                if (numX0 == 0)

                {

                    X0.transform.localEulerAngles = new Vector3(0, 0, X0.transform.localEulerAngles.z - 36);



                    numX0 = 9;

                }

                else

                {

                    X0.transform.localEulerAngles = new Vector3(0, 0, X0.transform.localEulerAngles.z - 36);



                    numX0 -= 1;

                }

                break;

            case "xuanNiuBtn0":

                if (numX0 == 9)

                {

                    X0.transform.localEulerAngles = new Vector3(0, 0, X0.transform.localEulerAngles.z + 36);



                    numX0 = 0;

                }

                else

                {

                    X0.transform.localEulerAngles = new Vector3(0, 0, X0.transform.localEulerAngles.z + 36);



                    numX0 += 1;

                }

                break;

            case "xuanNiuBtn6":

                if (numX1 == 0)

                {

                    X1.transform.localEulerAngles = new Vector3(0, 0, X1.transform.localEulerAngles.z - 36);



                    numX1 = 9;

                }

                else

                {

                    X1.transform.localEulerAngles = new Vector3(0, 0, X1.transform.localEulerAngles.z - 36);



                    numX1--;

                }

                break;

            case "xuanNiuBtn7":

                if (numX1 == 9)

                {

                    X1.transform.localEulerAngles = new Vector3(0, 0, X1.transform.localEulerAngles.z + 36);



                    numX1 = 0;

                }

                else

                {

                    X1.transform.localEulerAngles = new Vector3(0, 0, X1.transform.localEulerAngles.z + 36);



                    numX1++;

                }

                break;

            case "xuanNiuBtn4":

                if (numX10 == 0)

                {

                    X10.transform.localEulerAngles = new Vector3(0, 0, X10.transform.localEulerAngles.z - 36);

                    numX10 = 9;

                }

                else

                {

                    X10.transform.localEulerAngles = new Vector3(0, 0, X10.transform.localEulerAngles.z - 36);

                    numX10--;

                }

                break;

            case "xuanNiuBtn3":

                if (numX10 == 9)

                {

                    X10.transform.localEulerAngles = new Vector3(0, 0, X10.transform.localEulerAngles.z + 36);

                    numX10 = 0;

                }

                else

                {

                    X10.transform.localEulerAngles = new Vector3(0, 0, X10.transform.localEulerAngles.z + 36);

                    numX10++;

                }

                break;

            case "xuanNiuBtn8":

                if (numX100 == 0)

                {

                    X100.transform.localEulerAngles = new Vector3(0, 0, X100.transform.localEulerAngles.z - 36);



                    numX100 = 9;

                }

                else

                {

                    X100.transform.localEulerAngles = new Vector3(0, 0, X100.transform.localEulerAngles.z - 36);



                    numX100 -= 1;

                }

                break;

            case "xuanNiuBtn2":

                if (numX100 == 9)

                {

                    X100.transform.localEulerAngles = new Vector3(0, 0, X100.transform.localEulerAngles.z + 36);



                    numX100 = 0;

                }

                else

                {

                    X100.transform.localEulerAngles = new Vector3(0, 0, X100.transform.localEulerAngles.z + 36);



                    numX100 += 1;

                }

                break;

            case "xuanNiuBtn5":

                if (numX1000 == 0)

                {

                    X1000.transform.localEulerAngles = new Vector3(0, 0, X1000.transform.localEulerAngles.z - 36);

                    numX1000 = 9;

                }

                else

                {

                    X1000.transform.localEulerAngles = new Vector3(0, 0, X1000.transform.localEulerAngles.z - 36);

                    numX1000 -= 1;

                }

                break;

            case "xuanNiuBtn9":

                if (numX1000 == 9)

                {

                    X1000.transform.localEulerAngles = new Vector3(0, 0, X1000.transform.localEulerAngles.z + 36);

                    numX1000 = 0;

                }

                else

                {

                    X1000.transform.localEulerAngles = new Vector3(0, 0, X1000.transform.localEulerAngles.z + 36);

                    numX1000 += 1;

                }

                break;

            default:

                break;

        }



        this.GetComponent<AudioSource>().Play();



        // For example, the thousands wheel at 1 and the hundreds wheel at 5, with the rest at 0,
        // give 1500 ohms. The largest value is 9999.9.
        dianzu = 1000f * numX1000 + 100f * numX100 + 10f * numX10 + numX1 + 0.1f * numX0;

    }



    /// <summary>
    /// Shows the first-step prompt for the current fenbu. It uses the content entry numbered 1 for
    /// fenbu 0, 2 for fenbu 2, 3 for fenbu 1 and 4 for any other value.
    /// </summary>
    public void BuZhouYi()

    {

        switch (fenbu)

        {

            case 0:

                TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["提示1"], Lab3D.languagesDic["内容1"]);



                break;

            case 2:

                TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["提示1"], Lab3D.languagesDic["内容2"]);



                return;

            case 1:

                TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["提示1"], Lab3D.languagesDic["内容3"]);



                return;

            default:

                TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["提示1"], Lab3D.languagesDic["内容4"]);



                return;

        }

    }



    /// <summary>
    /// Shows the second-step prompt and marks the sub-experiment done on fenbuPC once its goal
    /// holds. fenbu 0 needs DV10 and fenbu 1 needs DA100, both with the switch closed and clip 1 on
    /// post 1, clip 2 on post 2. fenbu 2 needs a nonzero box value, and fenbu 3 needs Rx1K. Since
    /// Update calls this every frame, the flag is set again on each frame the goal holds.
    /// </summary>
    public void BuZhouEr()

    {

        switch (fenbu)

        {

            case 0:

                TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["提示2"], Lab3D.languagesDic["内容5"]);



                if ((xuanNiuGear == XuanNiuGear.DV10) && isClose01 && (jiazi01Num == 1) && (jiazi02Num == 2))

                {

                    fenbuPC.UpOrDown = 2;

                }



                break;

            case 1:

                TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["提示2"], Lab3D.languagesDic["内容15"]);



                if ((xuanNiuGear == XuanNiuGear.DA100) && isClose01 && (jiazi01Num == 1) && (jiazi02Num == 2))

                {

                    fenbuPC.UpOrDown = 2;

                }



                break;

            case 2:

                TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["提示2"], Lab3D.languagesDic["内容7"]);



                if (dianzu != 0)

                {

                    fenbuPC.UpOrDown = 2;

                }



                break;

            case 3:

                TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["提示2"], Lab3D.languagesDic["内容17"]);



                if (xuanNiuGear == XuanNiuGear.Rx1K)

                {

                    fenbuPC.UpOrDown = 2;

                }

                break;
        }



    }



    /// <summary>
    /// These helpers pass a localized string to TiShiCtrl.instance together with a number. The
    /// prompts with 0.1 are the ones Update can raise every frame while a condition lasts. Those
    /// with 3 or 4 come from one-off events such as a dial click, a detected short or the switch
    /// being forced open.
    /// </summary>
    static void TiShiChaoChuLiangCheng()

    {

        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["超出量程"], 0.1f);

    }



    static void TiShiLiangShengPianDa()

    {

        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["量程偏大"], 0.1f);

    }



    static void TiShiBuNengCeLiangDianLiu()

    {

        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["不能测量电流_电阻量程"], 4f);

    }



    static void TiShiOuMuTiaoLing()

    {

        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["欧姆调零"], 3f);

    }



    static void TiShiEYuJiaDuanJie()

    {

        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["二与甲段节"], 4f);

    }



    /// <summary>
    /// This prompt and TiShiKaiGuanYiDuanKai go through JingGaoMess, while the others use
    /// TiShiMess.
    /// </summary>
    static void TiShiJieRuZhengQueDianLu()

    {

        TiShiCtrl.instance.JingGaoMess(Lab3D.languagesDic["接入电路错误"], 0.1f);

    }



    static void TiShiKaiGuanYiDuanKai()

    {

        TiShiCtrl.instance.JingGaoMess(Lab3D.languagesDic["开关已断开"], 3f);

    }



    public void OnApplicationQuit()

    {

    }

}
