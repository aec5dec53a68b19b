/*
 * Drives an interactive optics scene in which a stepped rotary switch turns a light on and off,
 * and a slider or a draggable handle sets the Z position of MoveObj. The Z band that MoveObj falls
 * in picks a value d, which then spaces, scales and fades a row of light spots on a screen. Update
 * reads Lab3D.mouseState and treats layer 8 on an object as a pick of it. It raises flags such as
 * IsMoveZ, IsMoveZByZ and IsFreshing that keep per-frame work running until release. Every Z
 * change ends in MoveDecided, which shows or hides the pattern, while Return_d_Value and
 * FreshListLightPos recompute the layout. Step hints go through TiShiCtrl, and the step progress
 * flags are kept on Instance091.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class phy_gao_091 : MonoBehaviour
{

    GameObject GuangXueYanShiYi;

    GameObject SwicthObj;


    GameObject Light001;

    GameObject ChildCylinder;

    GameObject GuangXian002;

    GameObject GuangXian002Shadow;

    GameObject Light002;

    public GameObject ListLightSpotObj;


    /// <summary>
    /// Direction of the next switch step: true steps the switch up and brightens, false steps it
    /// down. IsOpen is set on every up step and cleared only when the switch reaches its low end;
    /// MoveDecided shows the pattern only while it is set.
    /// </summary>
    bool IsAddOrDel;
    bool IsOpen;

    bool IsMoveZ;
    bool IsMoveZByZ;
    /// <summary>
    /// Last sampled drag position: the mouse screen position, or the handle's local position when
    /// CameraMain_S.IsChange is set. MoveZ overwrites it every frame, so each delta covers one
    /// frame only.
    /// </summary>
    Vector3 DownPosZ;
    public GameObject MoveObj;
    /// <summary>
    /// Slider value at the previous SliderZ_OnValueChange call, so each call rotates
    /// ShuangFengPos_Z by only the change since then.
    /// </summary>
    float DownSliderValueZ;
    public Slider Slider_Z;
    GameObject MoveObj_Z;
    GameObject ShuangFengPos_Z;
    Ray ray;
    RaycastHit hit;

    GameObject ShuangFengKuang;

    public GameObject GuangPing;

    float BetweenDis;
    /// <summary>
    /// Holds 0.1, 0.2 or 0.25 for the three Z bands and 1 outside them. The == tests in
    /// FreshListLightPos work because Return_d_Value assigns exactly these float literals.
    /// </summary>
    public float d;
    bool IsFreshing;

    /// <summary>
    /// Parallel lists: entry i on the left pairs with entry i on the right and with the Record*
    /// entries of the same index. The right list must be at least as long as the left list, because
    /// it is indexed in the same loop.
    /// </summary>
    public List<Transform> ListLeftLight;
    public List<Transform> ListRightLight;

    //渐变颜色计算
    List<Vector3> RecordLeft=new List<Vector3>();
    /// <summary>
    /// Snapshots taken in Start, so scale and fade are computed from the original values each time
    /// and do not compound frame after frame.
    /// </summary>
    List<Vector3> RecordRight=new List<Vector3>();
    List<Material> RecordLeftMats=new List<Material>();
    List<Material> RecordRightMats=new List<Material>();
    List<float> RecordLeftMats_a=new List<float>();
    List<float> RecordRightMats_a=new List<float>();
    public Image r_rawImage;

    public Image r_rawImageVR;

    GameObject WallImageLeft;
    GameObject WallImageLeftVR;

    GameObject LightSpotMid;

    /// <summary>
    /// ChangeN multiplies the scale factor n, Change multiplies the Y scale, and ChangeDis
    /// multiplies the spot spacing; each starts at 1.
    /// </summary>
    float ChangeN = 1f;
    Text ShuangFengPosText;
    float Change = 1f;
    float ChangeDis = 1f;
    /// <summary>
    /// Bitmask with only the "Ray" layer set, so the light raycast in MoveDecided ignores every
    /// other layer.
    /// </summary>
    LayerMask mask;
    /// <summary>
    /// Set while mouseState is 1, so the release block in Update runs once per release rather than
    /// every idle frame.
    /// </summary>
    bool IsFirstFrameUp;
    public GameObject gmeMain;
    public Text restartText;
    public Text vrrestartText;
    public Text lightBtnTx;
    public Text vrlightBtnTx;
    public void ChangeLanguage()
    {
        restartText.text = Lab3D.languagesDic["RestartBtn"];
        vrrestartText.text = Lab3D.languagesDic["RestartBtn"];
        lightBtnTx.text = Lab3D.languagesDic["Btn_shadow"];
        vrlightBtnTx.text = Lab3D.languagesDic["Btn_shadow"];
    }
    void Start()
    {
        ChangeLanguage();

        GuangXueYanShiYi = GameObject.Find("GuangXueYanShiYi");
        gmeMain.transform.localEulerAngles = Vector3.zero;
        // The scene root is zeroed and the apparatus is turned 180 degrees about Y before the
        // camera is placed.
        GuangXueYanShiYi.transform.localEulerAngles = new Vector3(0f, 180f, 0f);

        Lab3D.labScene.initCameraPosition1 = new Vector3(0.05f, 0.44f, -1.1f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0.05f, 0.3f, 0);
        Lab3D.labScene.backGroundColor1 = new Color(0.3137255f, 0.3137255f, 0.3137255f, 1f);
        Lab3D.labScene.iniTCamrea(GameObject.Find("CameraMain").GetComponent<Camera>(), 1);

        Lab3D.currentSceneName = "phy_gao_091";
        Lab3D.currentSceneTitleName = "";
        Lab3D.currentSceneNotesName = "phy_gao_091";
        Lab3D.titleNamePY = "phy_gao_091";

        BuZhouYi();

        SwicthObj = GuangXueYanShiYi.transform.Find("SwicthObj").gameObject;
        Light001 = GuangXueYanShiYi.transform.Find("Light001").gameObject;
        Light002 = GuangXueYanShiYi.transform.Find("Light002").gameObject;
        ChildCylinder = GuangXueYanShiYi.transform.Find("ChildCylinder").gameObject;
        GuangXian002 = GuangXueYanShiYi.transform.Find("GuangXian002").gameObject;
        GuangXian002Shadow = GuangXian002.transform.GetChild(0).gameObject;
        ListLightSpotObj = GameObject.Find("LightSpot_MidMiddle").transform.Find("LightSpotWithGao").gameObject;
        GuangPing = GameObject.Find("LightSpot_MidMiddle").transform.Find("LightSpot_Glass").gameObject;
        ShuangFengKuang = GuangXueYanShiYi.transform.Find("ShuangFengKuang").gameObject;
        MoveObj = GuangXueYanShiYi.transform.Find("MoveObj").gameObject;
        LightSpotMid = GameObject.Find("LightSpot_MidMiddle").transform.Find("LightSpot_GlassMid").gameObject;

        r_rawImage = GameObject.Find("Canvas").transform.Find("WallImageLeft").GetComponent<Image>();
        r_rawImageVR = GameObject.Find("CanvasVR").transform.Find("WallImageLeft").GetComponent<Image>();

        Slider_Z = GameObject.Find("Canvas").transform.Find("Slider_Z").GetComponent<Slider>();
        WallImageLeft = GameObject.Find("Canvas").transform.Find("WallImageLeft").gameObject;
        WallImageLeftVR = GameObject.Find("CanvasVR").transform.Find("WallImageLeft").gameObject;

        MoveObj_Z = GuangXueYanShiYi.transform.Find("MoveObj_Z").gameObject;
        ShuangFengPos_Z = GuangXueYanShiYi.transform.Find("ShuangFengPos_Z").gameObject;
        ShuangFengPosText=GuangXueYanShiYi.transform.Find("ShuangFengPosText").GetComponent<Text>();

        // Renderer.material gives each renderer its own material instance, and FreshListLightPos
        // later writes color into that same instance. The alpha must therefore be copied into a
        // separate list here, before any fade changes it.
        foreach (Transform child in ListLeftLight)
        {
            RecordLeft.Add(child.transform.localScale);
            RecordLeftMats.Add(child.GetComponent<MeshRenderer>().material);
            RecordLeftMats_a.Add(child.GetComponent<MeshRenderer>().material.color.a);
        }

        foreach (Transform child in ListRightLight)
        {
            RecordRight.Add(child.transform.localScale);
            RecordRightMats.Add(child.GetComponent<MeshRenderer>().material);
            RecordRightMats_a.Add(child.GetComponent<MeshRenderer>().material.color.a);
        }

        mask = 1 << LayerMask.NameToLayer("Ray");
    }
    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }

    private void Update()
    {
        // While the handle is dragged, MoveZ shifts the slider by the mouse or handle movement,
        // and MoveDecided then re-checks the band.
        if (IsMoveZByZ)
        {
            MoveZ();
            MoveDecided();
        }
        if (IsMoveZ)
        {
            // Inverse of the mapping in SliderZ_OnValueChange: z = 0.003 gives (0.003 + 0.021) ×
            // 100000 = 2400.
            Slider_Z.value = (MoveObj.transform.localPosition.z + 0.021f) * 100000;
            MoveDecided();
        }
        // While the screen is held, d is re-read and the spots are laid out again every frame, so
        // they follow the screen's distance.
        if (IsFreshing)
        {
            Return_d_Value();
            FreshListLightPos();
        }
        if (Lab3D.mouseState == 1)
        {
            // The layer is reset to 0 at once, so one pick gives exactly one 28-degree step of the
            // switch.
            if (SwicthObj.layer == 8)
            {
                SwicthObj.layer = 0;
                ShowLine.UseObj = null;
                if (!Instance091.instance.IsStart)
                {
                    Instance091.instance.CheckIsStart();
                }
                if (IsAddOrDel)
                {
                    IsOpen = true;
                    MoveDecided();
                    Light001.SetActive(false);
                    Light002.SetActive(true);
                    GuangXian002.SetActive(true);
                    if (!ChildCylinder.activeSelf)
                    {
                        ChildCylinder.SetActive(true);
                    }
                    foreach (Transform child in GuangXian002.transform)
                    {
                        child.transform.localScale += new Vector3(0.01f, 0, 0);
                    }
                    foreach (Transform child in ChildCylinder.transform)
                    {
                        child.transform.localScale += new Vector3(0.005f, 0, 0);
                    }
                    SwicthObj.transform.localEulerAngles += new Vector3(0, 0, 28f);
                    // Euler angles read back in 0–360. Starting from 201 degrees, three up steps
                    // reach 285, which passes 283 and reverses the direction.
                    if (SwicthObj.transform.localEulerAngles.z >= 283f)
                    {
                        IsAddOrDel = !IsAddOrDel;
                    }
                }
                else
                {
                    // A down step undoes one up step: minus 28 degrees, and beam widths shrink by
                    // the same X amounts they grew.
                    SwicthObj.transform.localEulerAngles -= new Vector3(0, 0, 28f);
                    foreach (Transform child in GuangXian002.transform)
                    {
                        child.transform.localScale -= new Vector3(0.01f, 0, 0);
                    }
                    foreach (Transform child in ChildCylinder.transform)
                    {
                        child.transform.localScale -= new Vector3(0.005f, 0, 0);
                    }
                    // Reaching 201 degrees or below switches the light fully off and hides the
                    // spot pattern and both wall images.
                    if (SwicthObj.transform.localEulerAngles.z <= 201f)
                    {
                        IsAddOrDel = !IsAddOrDel;
                        IsOpen = false;

                        Light001.SetActive(true);
                        Light002.SetActive(false);
                        ChildCylinder.SetActive(false);
                        GuangXian002.SetActive(false);
                        ListLightSpotObj.SetActive(false);
                        r_rawImage.gameObject.SetActive(false);
                        r_rawImageVR.gameObject.SetActive(false);
                    }
                }
            }
            // Picking the screen only matters with the light on. The step-three hint shows once,
            // and only after step two has been reached.
            if (GuangPing.layer == 8 && IsOpen)
            {
                IsFreshing = true;
                if (Instance091.instance.BuZhouTwo && !Instance091.instance.BuZhouThree)
                {
                    BuZhouSan();
                    Instance091.instance.BuZhouThree = true;
                }
            }
            // Unlike the switch and the handle, MoveObj keeps its layer here; IsMoveZ makes the
            // slider follow MoveObj each frame until release.
            if (MoveObj.layer == 8)
            {
                IsMoveZ = true;
            }
            if (MoveObj_Z.layer == 8)
            {
                IsMoveZByZ = true;
                // The drag starts from the current mouse or handle position, so the first MoveZ
                // frame yields no jump.
                DownPosZ = CameraMain_S.IsChange ? MoveObj_Z.transform.localPosition : Input.mousePosition;
                MoveObj_Z.layer = 0;
                ShowLine.UseObj = null;
            }
        }
        // First idle frame after a press: all drags stop.
        if (Lab3D.mouseState == 0 && IsFirstFrameUp)
        {
            IsFirstFrameUp = false;
            IsMoveZ = false;
            IsMoveZByZ = false;
            IsFreshing = false;
            // The handle snaps back to fixed X and Y values but keeps its Z.
            MoveObj_Z.transform.localPosition = new Vector3(-0.1865463f, 0.1065737f, MoveObj_Z.transform.localPosition.z);
        }
        if (Lab3D.mouseState == 1 && !IsFirstFrameUp)
        {
            IsFirstFrameUp = true;
        }
    }

    /// <summary>
    /// Moves the slider by the vertical movement since the last frame, in the opposite direction.
    /// The (int) cast truncates toward zero, so a rise of 2.7 lowers the slider by 2.
    /// </summary>
    void MoveZ()
    {
        float y;

        if (CameraMain_S.IsChange)
        {
            y = MoveObj_Z.transform.localPosition.y - DownPosZ.y;
            DownPosZ = MoveObj_Z.transform.localPosition;
        }
        else
        {
            y = Input.mousePosition.y - DownPosZ.y;
            DownPosZ = Input.mousePosition;
        }

        Slider_Z.value -= (int)y;
    }

    /// <summary>
    /// Maps the slider to MoveObj's Z as value / 100000 − 0.021, so 2400 gives 0.003. The position
    /// is written directly in the IsChange view and through TCControler otherwise. ShuangFengPos_Z
    /// turns by the change in value, so going from 2400 to 2410 rotates it 10 degrees. MoveDecided
    /// then re-checks the band.
    /// </summary>
    public void SliderZ_OnValueChange()
    {
        float changeValue = Slider_Z.value - DownSliderValueZ;

        if (CameraMain_S.IsChange)
        {
            MoveObj.transform.localPosition = new Vector3(0, 0, Slider_Z.value / 100000 - 0.021f);
        }
        else
        {
            MoveObj.transform.GetComponent<TCControler>().localPosition = new Vector3(0, 0, Slider_Z.value / 100000 - 0.021f);
        }
        ShuangFengPos_Z.transform.localEulerAngles += new Vector3(0, 0, changeValue);
        DownSliderValueZ = Slider_Z.value;
        MoveDecided();
    }

    /// <summary>
    /// Spot spacing grows with the X distance from the slit frame to the screen and shrinks as d
    /// grows. For example, a distance of 0.5 with d = 0.1 gives 0.5 × 0.65 / 0.1 / 2.5 = 1.3.
    /// </summary>
    public float ReturnDis()
    {
        BetweenDis = GuangPing.transform.position.x - ShuangFengKuang.transform.position.x;
        return (BetweenDis * 0.65f / d / 2.5f) * ChangeDis;
    }

    /// <summary>
    /// Places spot i at +spacing × (i + 1) on the left and − spacing × (i + 1) on the right. It
    /// also rescales the spots for the current d and fades them with the screen's X. d = 1 means
    /// outside every band, so d is re-read once before the layout.
    /// </summary>
    public void FreshListLightPos()
    {
        if (d == 1f)
        {
            Return_d_Value();
            ReturnDis();
        }
        for (int i = 0; i < ListLeftLight.Count; i++)
        {
            ListLeftLight[i].localPosition = new Vector3(0, ReturnDis() * (i + 1), 0);
            ListRightLight[i].localPosition = new Vector3(0, -ReturnDis() * (i + 1), 0);

            // The factor n is ChangeN × 2.5 for d = 0.1, × 1.25 for 0.2 and × 1 for 0.25; d = 1
            // leaves scales as they are. ReturnScaleMethord is linear in n, so putting Change
            // inside or outside the call gives the same value.
            if (d == 0.1f)
            {
                LightSpotMid.transform.localScale = new Vector3(LightSpotMid.transform.localScale.x, ReturnScaleMethord(1f, ChangeN * 2.5f) * Change, ReturnScaleMethord(1f, ChangeN * 2.5f));
                ListLeftLight[i].localScale = new Vector3(ListLeftLight[i].localScale.x, ReturnScaleMethord(RecordLeft[i].y, ChangeN * 2.5f * Change), ReturnScaleMethord(RecordLeft[i].z, ChangeN * 2.5f));
                ListRightLight[i].localScale = new Vector3(ListRightLight[i].localScale.x, ReturnScaleMethord(RecordRight[i].y, ChangeN * 2.5f * Change), ReturnScaleMethord(RecordRight[i].z, ChangeN * 2.5f));
            }
            else if (d == 0.2f)
            {
                LightSpotMid.transform.localScale = new Vector3(LightSpotMid.transform.localScale.x, ReturnScaleMethord(1f, ChangeN * 1.25f) * Change, ReturnScaleMethord(1f, ChangeN * 1.25f));
                ListLeftLight[i].localScale = new Vector3(ListLeftLight[i].localScale.x, ReturnScaleMethord(RecordLeft[i].y, ChangeN * 1.25f) * Change, ReturnScaleMethord(RecordLeft[i].z, ChangeN * 1.25f));
                ListRightLight[i].localScale = new Vector3(ListRightLight[i].localScale.x, ReturnScaleMethord(RecordRight[i].y, ChangeN * 1.25f) * Change, ReturnScaleMethord(RecordRight[i].z, ChangeN * 1.25f));
            }
            else if (d == 0.25f)
            {
                LightSpotMid.transform.localScale = new Vector3(LightSpotMid.transform.localScale.x, ReturnScaleMethord(1f, ChangeN) * Change, ReturnScaleMethord(1f, ChangeN));
                ListLeftLight[i].localScale = new Vector3(ListLeftLight[i].localScale.x, ReturnScaleMethord(RecordLeft[i].y, ChangeN) * Change, ReturnScaleMethord(RecordLeft[i].z, ChangeN));
                ListRightLight[i].localScale = new Vector3(ListRightLight[i].localScale.x, ReturnScaleMethord(RecordRight[i].y, ChangeN) * Change, ReturnScaleMethord(RecordRight[i].z, ChangeN));
            }

            // Alpha falls by 200/255 per unit of screen X beyond 0.42. X = 0.47 gives (255 − 10) /
            // 255 ≈ 0.96 for the middle spot. The side spots start from their recorded alpha
            // instead of 1.
            LightSpotMid.GetComponent<MeshRenderer>().material.color = new Color(LightSpotMid.GetComponent<MeshRenderer>().material.color.r, LightSpotMid.GetComponent<MeshRenderer>().material.color.g, LightSpotMid.GetComponent<MeshRenderer>().material.color.b, (255 - (GuangPing.transform.position.x - 0.42f) * 200) / 255);
            ListLeftLight[i].GetComponent<MeshRenderer>().material.color = new Color(RecordLeftMats[i].color.r, RecordLeftMats[i].color.g, RecordLeftMats[i].color.b, (RecordLeftMats_a[i] * 255 - (GuangPing.transform.position.x - 0.42f) * 200) / 255);
            ListRightLight[i].GetComponent<MeshRenderer>().material.color = new Color(RecordRightMats[i].color.r, RecordRightMats[i].color.g, RecordRightMats[i].color.b, (RecordRightMats_a[i] * 255 - (GuangPing.transform.position.x - 0.42f) * 200) / 255);
        }
    }

    /// <summary>
    /// Linear in the screen's local X. At X = −1.0 the result is (0.8136 / 0.81357) × n × Scale,
    /// which is about n × Scale. The result stays positive only while X is below −0.1864.
    /// </summary>
    float ReturnScaleMethord(float Scale, float n)
    {
        return (-0.1864f - GuangPing.transform.localPosition.x) * n * Scale / 0.81357f;
    }
    /// <summary>
    /// Each band is 0.002 wide. In slider units they are 2300–2500 for d = 0.1, 1300–1500 for d =
    /// 0.2 and 300–500 for d = 0.25.
    /// </summary>
    public void Return_d_Value()
    {
        if (MoveObj.transform.localPosition.z <= 0.004f && MoveObj.transform.localPosition.z >= 0.002f)
        {
            d = 0.1f;
        }
        else if (MoveObj.transform.localPosition.z >= -0.008f && MoveObj.transform.localPosition.z <= -0.006f)
        {
            d = 0.2f;
        }
        else if (MoveObj.transform.localPosition.z >= -0.018f && MoveObj.transform.localPosition.z <= -0.016f)
        {
            d = 0.25f;
        }
        else
        {
            d = 1f;
        }
    }

    /// <summary>
    /// 计算Z轴方向
    /// </summary>
   void MoveDecided()
    {
        // Same three bands as in Return_d_Value, so being in a band here always means d is not 1.
        bool inSlitRange =
            (MoveObj.transform.localPosition.z >= 0.002f && MoveObj.transform.localPosition.z <= 0.004f) ||
            (MoveObj.transform.localPosition.z >= -0.008f && MoveObj.transform.localPosition.z <= -0.006f) ||
            (MoveObj.transform.localPosition.z >= -0.018f && MoveObj.transform.localPosition.z <= -0.016f);

        if (inSlitRange && IsOpen)
        {
            // Setup runs only on entering a band. While the spot object stays active, later calls
            // skip it and do not re-read d.
            if (!ListLightSpotObj.activeSelf)
            {
                ListLightSpotObj.SetActive(true);
                Return_d_Value();
                FreshListLightPos();
                // Only d = 0.1 and d = 0.2 refresh the light-spot controller; d = 0.25 does not.
                if (d == 0.1f)
                {
                    Instance091.instance._LightSpotCtrl.freshD_One();
                }
                if (d == 0.2f)
                {
                    Instance091.instance._LightSpotCtrl.freshD_Two();
                }
                Instance091.instance._LightSpotCtrl.GuangPingIsMoving = true;
                for (int j = 0; j < Instance091.instance._phy_gao_091.ListLeftLight.Count; j++)
                {
                    Instance091.instance._phy_gao_091.ListLeftLight[j].gameObject.SetActive(true);
                    Instance091.instance._phy_gao_091.ListRightLight[j].gameObject.SetActive(true);
                }
            }
            if (!r_rawImage.gameObject.activeSelf)
            {
                r_rawImage.gameObject.SetActive(true);
                r_rawImageVR.gameObject.SetActive(true);
            }

            // The ray runs from the beam object along its forward axis for up to 100 units, on the
            // "Ray" layer only. The spot moves to the hit object's own position, not to the hit
            // point.
            Ray ray = new Ray(GuangXian002.transform.position, GuangXian002.transform.forward);
            RaycastHit lightHit;
            if (Physics.Raycast(ray.origin, ray.direction, out lightHit, 100, mask))
            {
                ListLightSpotObj.transform.position = lightHit.transform.position;
                print(lightHit.transform.name);
                print(lightHit.collider.gameObject.layer);
            }

            // The step-two hint shows once, on the first time the light reaches a band.
            if (!Instance091.instance.BuZhouTwo)
            {
                BuZhouEr();
                Instance091.instance.BuZhouTwo = true;
            }

            // The position label follows the same three bands, showing a localized prefix plus a
            // band suffix.
            if (MoveObj.transform.localPosition.z >= 0.002f && MoveObj.transform.localPosition.z <= 0.004f)
            {
                ShuangFengPosText.text = Lab3D.languagesDic["ShuangFengPos"] + "ShuangFengPos_5";
                ShuangFengPosText.gameObject.SetActive(true);
            }
            else if (MoveObj.transform.localPosition.z >= -0.008f && MoveObj.transform.localPosition.z <= -0.006f)
            {
                ShuangFengPosText.text = Lab3D.languagesDic["ShuangFengPos"] + "ShuangFengPos_3";
                ShuangFengPosText.gameObject.SetActive(true);
            }
            else if (MoveObj.transform.localPosition.z >= -0.018f && MoveObj.transform.localPosition.z <= -0.016f)
            {
                ShuangFengPosText.text = Lab3D.languagesDic["ShuangFengPos"] + "ShuangFengPos_1";
                ShuangFengPosText.gameObject.SetActive(true);
            }
        }
        else
        {
            // Leaving a band with the pattern shown hides every spot and arc image, desktop and
            // VR, and resets the arc controller's z and i counters to 0.
            if (ListLightSpotObj.activeSelf)
            {
                ListLightSpotObj.SetActive(false);
                r_rawImage.gameObject.SetActive(false);
                r_rawImageVR.gameObject.SetActive(false);

                foreach (var child in Instance091.instance._ArcEffectCtrl.ListDownImage)
                {
                    child.SetActive(false);
                }
                foreach (var child in Instance091.instance._ArcEffectCtrl.ListLeftList)
                {
                    child.SetActive(false);
                }
                foreach (var child in Instance091.instance._ArcEffectCtrl.ListUpImage)
                {
                    child.SetActive(false);
                }
                foreach (var child in Instance091.instance._ArcEffectCtrl.ListDownImageVR)
                {
                    child.SetActive(false);
                }
                foreach (var child in Instance091.instance._ArcEffectCtrl.ListLeftListVR)
                {
                    child.SetActive(false);
                }
                foreach (var child in Instance091.instance._ArcEffectCtrl.ListUpImageVR)
                {
                    child.SetActive(false);
                }
                Instance091.instance._ArcEffectCtrl.z = 0;
                Instance091.instance._ArcEffectCtrl.i = 0;

                WallImageLeft.SetActive(false);
                WallImageLeftVR.SetActive(false);
            }
            // The label is hidden on every call made outside a band or with the light off.
            ShuangFengPosText.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Each hint step sends a pair of localized strings to TiShiCtrl: step one from Start, step two
    /// from MoveDecided and step three from the screen pick.
    /// </summary>
    static void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["Mess_27_sceneinfo"], Lab3D.languagesDic["Mess_28_sceneinfo"]);
    }
    static void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["Mess_29_sceneinfo"], Lab3D.languagesDic["Mess_30_sceneinfo"]);
    }
    static void BuZhouSan()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["Mess_31_sceneinfo"], Lab3D.languagesDic["Mess_32_sceneinfo"]);
    }
}
