/*
 * Runs an interactive Unity scene in which pointer input drags Handle, toggles a power button,
 * steps DianYaValue up or down, and sends CT_Left, CT_Mid and CT_Right along a two-leg path
 * between two rows of positions. Update takes input from two sources, a mouse raycast and
 * ShowLine.NormalTr. FixedUpdate then calls IsDianLuOpen, which checks the switch flags, the
 * RecordJXZ values and the CT positions. When that check passes, WorkOutDaoXianMoveAngle and
 * Return_I_Value set the targets anglePH and anglePH2, and two damped-spring integrators ease the
 * Wire object's z rotation and gmeZhiZhenRot toward them. The prompts BuZhouYi to BuZhouSi each
 * appear once, gated by flags on Instance037.instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public partial class phy_gao_037 : MonoBehaviour
{
    /// <summary>
    /// Reused for each mouse click in Update rather than allocated per click; hit is only read
    /// after a successful Physics.Raycast.
    /// </summary>
    Ray ray;
    RaycastHit hit;
    GameObject LaGan;
    /// <summary>
    /// While dragged, its up axis is turned to point away from HandleLook, and its local z angle is
    /// the only state that decides DaoZhaOnOffIsOpen.
    /// </summary>
    GameObject Handle;
    /// <summary>
    /// Followed by Handle while the mouse is held; on release it is moved back to
    /// HandleLookAwakePos so the next drag starts from the rest point.
    /// </summary>
    GameObject HandleLook;
    GameObject HandleLookAwakePos;
    GameObject XueShengDianYuan;
    GameObject DianYuanAnNiu;
    GameObject DianYuanZhiShiDeng;
    GameObject ZhiShiDengLight;
    GameObject DianYaXuanNiu;
    /// <summary>
    /// Start assigns gmeDaoXian and DaoXianObj the same Wire object: gmeDaoXian is the one rotated,
    /// while DaoXianObj supplies the position that gmeDaoXianLookAt and F are moved to.
    /// </summary>
    public GameObject gmeDaoXian;
    public GameObject DaoXianObj;
    /// <summary>
    /// Its layer picks the FixedUpdate branch: on layer 0 the Wire object swings under the spring
    /// integrator, and on any other layer it is turned to face this object and the spring position
    /// is taken from the result.
    /// </summary>
    GameObject gmeDaoXianLookAt;
    TCControler DaoXianLookObjTC;
    GameObject DaoXianLookObjPos;
    public GameObject DaoXianUp;
    public GameObject HuaPian;
    public GameObject CT_Mid;
    public GameObject CT_Right;
    public GameObject CT_Left;

    /// <summary>
    /// Raised or lowered by 2 per knob click and used as the numerator in Return_I_Value, so it
    /// scales anglePH2 and the displayed reading linearly.
    /// </summary>
    public float DianYaValue;
    /// <summary>
    /// Overwritten in Return_I_Value only when both RecordJXZ values are nonzero; otherwise the
    /// last value, or the inspector value, stays in the divisor.
    /// </summary>
    public float DaoXianDianZuValue;
    /// <summary>
    /// Passed as the B argument on every call to WorkOutDaoXianMoveAngle from this class.
    /// </summary>
    public float CiChangB;
    /// <summary>
    /// A count from 0 to 3 of CT objects standing in their slots between the two contact points; it
    /// multiplies the product in WorkOutDaoXianMoveAngle, so 0 gives a zero result.
    /// </summary>
    public float CylinderL;
    /// <summary>
    /// Zero means not set: IsDianLuOpen needs both RecordJXZ values nonzero, and the sign of their
    /// difference sets the direction checks in WorkOutCylinderL, PPP and the orientation of
    /// DircetionI and F_f.
    /// </summary>
    public float RecordJXZOne;
    public float RecordJXZTwo;

    /// <summary>
    /// Set to 0.1 in Start, so the divisor inside the arcsine in WorkOutDaoXianMoveAngle is 0.98.
    /// </summary>
    float DaoXianMass;
    /// <summary>
    /// Target angle in degrees written by WorkOutDaoXianMoveAngle and copied into anglePH; it is
    /// reset to 0 in several places when the isDianLuOpen conditions fail or the switch is opened.
    /// </summary>
    public float Angle;

    float DownPos = 0;
    bool IsHandleLookDrop;
    /// <summary>
    /// True when Handle's local z is at most 99 during a drag, or when the handle snaps to 90 on
    /// release; IsDianLuOpen needs it.
    /// </summary>
    bool DaoZhaOnOffIsOpen;
    /// <summary>
    /// Flipped only by OpenOffCtrl, together with the indicator colour and both slider values.
    /// </summary>
    bool DianYuanOnOffIsOpen;
    public bool IsAllowDianliuAdd = false;
    public float RecordDaoXianAngleZ;
    /// <summary>
    /// IsChangeDianYa is set by a knob click and IsChangDianZu by dragging HuaPian, both only while
    /// isDianLuOpen is true. Step three needs both of them plus BuZhouTwo, so its message waits
    /// until both adjustments have been made.
    /// </summary>
    bool IsChangeDianYa;
    bool IsChangDianZu;
    /// <summary>
    /// Flipped by ChangeTheDirection. It inverts the sign chosen in WorkOutDaoXianMoveAngle, the
    /// F_f facing in IsDianLuOpen and JianTouBtnCtrl, and the rotation targets picked when a CT
    /// object is clicked.
    /// </summary>
    bool CiChangDirectionIsChange = false;
    /// <summary>
    /// Cached at the start of each FixedUpdate from IsDianLuOpen, so Update and JianTouBtnCtrl read
    /// the result of the last fixed step instead of rerunning the checks.
    /// </summary>
    bool isDianLuOpen;

    public Slider OpenSlider;
    public Slider OpenSliderVR;
    public Image Background;
    public Image BackgroundVR;
    public Image Fill;
    public Image FillVR;
    Text TuShiBtnText;
    Text TuShiBtnTextVR;
    /// <summary>
    /// Read by IsDianLuOpen before it activates F, F_f and DircetionI; JianTouBtnCtrl is the only
    /// method here that changes it.
    /// </summary>
    public bool IsAllowTuShiOpen = false;
    GameObject F;
    GameObject F_f;
    public GameObject DircetionI;
    GameObject Fn3DTextLeft;
    GameObject Fn3DTextRight;

    /// <summary>
    /// For each CT object, the Move flag stays true for the whole animation, and the End flag turns
    /// true once vecMidPos is reached, switching FixedUpdate to the second leg toward the end
    /// position.
    /// </summary>
    bool booCiTieMoveLeft = false;
    bool booCiTieMoveEndLeft = false;
    bool booCiTieMoveMid = false;
    bool booCiTieMoveEndMid = false;
    bool booCiTieMoveRight = false;
    bool booCiTieMoveEndRight = false;
    GameObject vecMidPos;
    public GameObject gmeTieJiaTai;
    /// <summary>
    /// State of two spring integrators. angleF is the acceleration term, angleV the velocity,
    /// angleS the current angle and anglePH the target; the variables ending in 2 drive
    /// gmeZhiZhenRot in the same way.
    /// </summary>
    float angleF = 0;
    float angleV = 0;
    float angleS = 0;
    float anglePH = 0;
    float angleF2 = 0;
    float angleV2 = 0;
    float angleS2 = 0;
    float anglePH2 = 0;
    /// <summary>
    /// Edge flags refreshed at the end of Update. They make the ShowLine press handling and the
    /// release handling each run once per press or release, not on every frame the state lasts.
    /// </summary>
    bool booIsFirstFrameDown = false;
    bool booIsFirstFrameUp = false;
    /// <summary>
    /// Chosen at click time and consumed by FixedUpdate. The end positions are world positions,
    /// because FixedUpdate moves transform.position toward them.
    /// </summary>
    Vector3 targetAngelLeft, targetAngelMid, targetAngelRight, vecEndPosLeft, vecEndPosMid, vecEndPosRight;
    public GameObject gmeZhiZhenRot;
    public TextMesh text3D_DianLiu;
    /// <summary>
    /// Multiplier in the displayed reading only: Return_I_Value shows abs(anglePH2 * num / 56 *
    /// 1.2), so with num = 56 the text is 1.2 times anglePH2.
    /// </summary>
    public int num = 0;
    public Text restartText;
    public Text vrrestartText;
    public Text kaiGuanSliderText;
    public Text vrkaiGuanSliderText;
    public Text changeBtnTx;
    public Text vrchangeBtnTx;
    public TextMesh leftTx;
    public TextMesh shouLiTx;

    /// <summary>
    /// Must run after Start has found TuShiBtnText and TuShiBtnTextVR, since it writes through
    /// them. It sets the TuShi captions to the "open" key, and JianTouBtnCtrl reads that caption as
    /// its state, so the next press takes its "allow" branch.
    /// </summary>
    public void ChangeLanguage()
    {
        TuShiBtnText.text = Lab3D.languagesDic["打开图示光效"];
        TuShiBtnTextVR.text = Lab3D.languagesDic["打开图示光效"];
        restartText.text = Lab3D.languagesDic["重播"];
        vrrestartText.text = Lab3D.languagesDic["重播"];
        kaiGuanSliderText.text = Lab3D.languagesDic["打开/结束"];
        vrkaiGuanSliderText.text = Lab3D.languagesDic["打开/结束"];
        changeBtnTx.text = Lab3D.languagesDic["转换电流方向"];
        vrchangeBtnTx.text = Lab3D.languagesDic["转换电流方向"];
        leftTx.text = Lab3D.languagesDic["左侧面板"];
        shouLiTx.text = Lab3D.languagesDic["手柄"];
    }

    /// <summary>
    /// Lab3D.labScene camera values are set before iniTCamrea is called with the main camera, so
    /// that call sees them. BuZhouYi goes first because it uses only TiShiCtrl, while every scene
    /// lookup after it must succeed or later dereferences throw.
    /// </summary>
    void Start()
    {
        Lab3D.labScene.initCameraPosition1 = new Vector3(0.1f, 1f, -1.6f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0.09f, 0.5f, 0);
        Lab3D.labScene.backGroundColor1 = new Color(0.3137255f, 0.3137255f, 0.3137255f, 1);
        Lab3D.labScene.iniTCamrea(GameObject.Find("Main Camera").GetComponent<Camera>(), 1);
        Lab3D.currentSceneName = "phy_gao_037";
        Lab3D.currentSceneTitleName = "导线受到安培力实验";
        Lab3D.currentSceneNotesName = "本场景的目的在于观察导线移动时受力的大小和方向。";
        Lab3D.titleNamePY = "";
        DaoXianMass = 0.1f;
        BuZhouYi();

        LaGan = GameObject.Find("LaGan");
        Handle = LaGan.transform.Find("Handle").gameObject;
        HandleLook = GameObject.Find("HandleLookAtObj");
        HandleLookAwakePos = LaGan.transform.Find("HandleLook Awake Pos").gameObject;
        XueShengDianYuan = GameObject.Find("XueShengDianYuan");
        DianYuanAnNiu = XueShengDianYuan.transform.Find("").gameObject;
        DianYaXuanNiu = XueShengDianYuan.transform.Find("DianYaAnNiuXuan").gameObject;
        DianYuanZhiShiDeng = XueShengDianYuan.transform.Find("DianYaAnNiuZhiShiDeng").gameObject;
        // The emission keyword has to be on for the later SetColor on "_EmissionColor" in
        // OpenOffCtrl to change how the indicator looks under Unity's standard shaders.
        DianYuanZhiShiDeng.GetComponent<MeshRenderer>().material.EnableKeyword(
            "_EMISSION");
        // Takes the first child of the indicator, which OpenOffCtrl switches on and off together
        // with the emission colour.
        ZhiShiDengLight = DianYuanZhiShiDeng.transform.GetChild(0).gameObject;
        gmeDaoXian = GameObject.Find("Wire");
        DaoXianObj = GameObject.Find("Wire");
        DaoXianLookObjPos = GameObject.Find("gmeDaoXianHoldPos");
        DaoXianUp = GameObject.Find("DaoXianUp");
        HuaPian = GameObject.Find("HuaPianObj").transform.Find("HuaPian").gameObject;
        CT_Left = GameObject.Find("CTLeft");
        CT_Mid = GameObject.Find("CTMid");
        CT_Right = GameObject.Find("CTRight");
        vecMidPos = GameObject.Find("vecMidPos");
        OpenSlider = GameObject.Find("Canvas-BeiJing").transform.Find("Slider1-DaDongJieShu").GetComponent<Slider>();
        OpenSliderVR = GameObject.Find("Canvas-3D-VR").transform.Find("Slider1-DaDongJieShu").GetComponent<Slider>();
        Background = GameObject.Find("Canvas-BeiJing").transform.Find("BackGround").GetComponent<Image>();
        BackgroundVR = GameObject.Find("Canvas-3D-VR").transform.Find("BackGround").GetComponent<Image>();
        Fill = GameObject.Find("Canvas-BeiJing").transform.Find("Fill").GetComponent<Image>();
        FillVR = GameObject.Find("Canvas-3D-VR").transform.Find("Fill").GetComponent<Image>();
        TuShiBtnText = GameObject.Find("Canvas-BeiJing").transform.Find("Text1-TuShi").GetComponent<Text>();
        TuShiBtnTextVR = GameObject.Find("Canvas-3D-VR").transform.Find("Text1-TuShi").GetComponent<Text>();
        F = GameObject.Find("F");
        // Found by its child name under the object found as F.
        F_f = GameObject.Find("F").transform.Find("F-->_F").gameObject;
        DircetionI = DaoXianObj.transform.Find("DircetionI").gameObject;
        Fn3DTextLeft = F.transform.Find("Fn3DTextLeft").gameObject;
        Fn3DTextRight = F.transform.Find("Fn3DTextRight").gameObject;
        gmeDaoXianLookAt = GameObject.Find("DaoXianLookAtObj");
        // Called last because it needs the text references looked up above.
        ChangeLanguage();
    }

    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }

    /// <summary>
    /// The steps run in this order: handle drag, release handling, mouse-click raycast, the
    /// ShowLine press, then the HuaPian check. The edge flags are updated last, so the checks above
    /// see the flags as they stood at the end of the previous frame.
    /// </summary>
    private void Update()
    {
        if (Lab3D.mouseState == 1 && HandleLook.layer == LayerMask.NameToLayer(""))
        {
            // Setting transform.up to Handle minus HandleLook turns the handle so its up axis
            // points from the look target toward the handle's pivot.
            Handle.transform.up = Handle.transform.position - HandleLook.transform.position;
            // localEulerAngles.z is reported between 0 and 360, so these two checks keep the
            // handle in [90, 150]; an aim reading 200 becomes 150, and one reading 10 becomes 90.
            if (Handle.transform.localEulerAngles.z > 150)
            {
                Handle.transform.localEulerAngles = new Vector3(
                    0, 0, 150);
            }
            if (Handle.transform.localEulerAngles.z < 90)
            {
                Handle.transform.localEulerAngles = new Vector3(
                    0, 0, 90);
            }
            IsHandleLookDrop = true;
            // 99 splits the range: at z = 95 the flag turns true, at z = 120 it is false and the
            // target angle drops to 0 unless the other conditions still hold.
            if (Handle.transform.localEulerAngles.z > 99)
            {
                DaoZhaOnOffIsOpen = false;
                if (!isDianLuOpen)
                {
                    Angle = 0;
                    anglePH = Angle;
                }
            }
            else
            {
                DaoZhaOnOffIsOpen = true;
            }
        }

        // Runs once on the first frame after the mouse is released, because booIsFirstFrameUp is
        // cleared here and only set again while the mouse is held.
        if (Lab3D.mouseState == 0 && booIsFirstFrameUp)
        {
            booIsFirstFrameUp = false;
            if (IsHandleLookDrop)
            {
                // Snaps to whichever end is nearer the midpoint 120: a release at 130 goes to 150
                // and opens the switch, and a release at 110 goes to 90 and closes it.
                if (Handle.transform.localEulerAngles.z > 120)
                {
                    Handle.transform.localEulerAngles = new Vector3(
                        0, 0, 150);
                    DaoZhaOnOffIsOpen = false;
                    // Targets are zeroed only if the Wire object is not already at rest, so the
                    // spring is told to swing back when it has something to undo.
                    if (gmeDaoXian.transform.localEulerAngles.z != 0)
                    {
                        Angle = 0;
                        anglePH = Angle;
                        anglePH2 = Angle;
                    }
                }
                else
                {
                    Handle.transform.localEulerAngles = new Vector3(
                        0, 0, 90);
                    DaoZhaOnOffIsOpen = true;
                }
                IsHandleLookDrop = false;
            }
            // Returning gmeDaoXianLookAt to layer 0 hands the Wire object back to the spring
            // branch of FixedUpdate. Moving it onto the Wire object means a later drag starts from
            // the current position instead of jumping.
            HandleLook.transform.position = HandleLookAwakePos.transform.position;
            HuaPian.layer = LayerMask.NameToLayer("Default");
            gmeDaoXianLookAt.layer = 0;
            gmeDaoXianLookAt.transform.position = DaoXianObj.transform.position;
        }

        // Mouse path. Matching is by collider name, so any collider that shares a name with one of
        // these objects triggers the same branch.
        if (Input.GetMouseButtonDown(0))
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.collider.name == DianYuanAnNiu.name)
                {
                    OpenOffCtrl();
                }
                if (hit.collider.name == "")
                {
                    // The 25-degree turn is allowed only while z is at most 10 or at least 200.
                    // Starting from 0 it gives seven clicks (0, 335, 310, 285, 260, 235, 210),
                    // adding 14 to DianYaValue, before 185 fails the check.
                    if (DianYaXuanNiu.transform.localEulerAngles.z >= 200 || DianYaXuanNiu.transform.localEulerAngles.z <= 10)
                    {
                        DianYaXuanNiu.transform.localEulerAngles -= new Vector3(
                            0, 0, 25);
                        DianYaValue += 2.0f;
                        if (isDianLuOpen)
                        {
                            IsChangeDianYa = true;
                            // Step three is shown only once: it needs step two done, step three
                            // not yet done, and HuaPian already adjusted while the circuit
                            // conditions held.
                            if (!Instance037.instance.BuZhouThree && Instance037.instance.BuZhouTwo && IsChangDianZu)
                            {
                                BuZhouSan();
                                Instance037.instance.BuZhouThree = true;
                            }
                        }
                    }
                }
                if (hit.collider.name == "")
                {
                    if (DianYaXuanNiu.transform.localEulerAngles.z >= 10)
                    {
                        // Mirror of the branch above: it turns the knob back by 25 degrees and
                        // takes 2 off DianYaValue while z is at least 10.
                        DianYaXuanNiu.transform.localEulerAngles += new Vector3(
                            0, 0, 25);
                        DianYaValue -= 2f;
                        if (isDianLuOpen)
                        {
                            IsChangeDianYa = true;
                            if (!Instance037.instance.BuZhouThree && Instance037.instance.BuZhouTwo && IsChangDianZu)
                            {
                                BuZhouSan();
                                Instance037.instance.BuZhouThree = true;
                            }
                        }
                    }
                }
                if (hit.collider.name == "Fn3D")
                {
                    hit.collider.tag = "UNTagged";
                    Lab3D.UpdatePlayerAndPlayerControl();
                }
                if (hit.collider.name == CT_Left.name)
                {
                    booCiTieMoveLeft = true;
                    // Mathf.Approximately is used because the local z is a float read back from
                    // the transform; -0.3 marks the resting row, so the object is sent to the
                    // upper slot and parented under gmeTieJiaTai, otherwise back to the row and
                    // unparented.
                    if (Mathf.Approximately(CT_Left.transform.localPosition.z, -0.3f))
                    {
                        vecEndPosLeft = new Vector3(-0.2f, 0.31f, 0.12f);
                        // The rotation target depends on both the destination and
                        // CiChangDirectionIsChange, matching the orientations ChangeTheDirection
                        // assigns for each location.
                        if (CiChangDirectionIsChange)
                        {
                            targetAngelLeft = new Vector3(0, 0, 180);
                        }
                        else
                        {
                            targetAngelLeft = new Vector3(0, 180, 0);
                        }
                        // SetParent keeps the world position by default, so reparenting here does
                        // not move the object before FixedUpdate animates it.
                        CT_Left.transform.SetParent(gmeTieJiaTai.transform);
                    }
                    else
                    {
                        vecEndPosLeft = new Vector3(-0.2f, 0.0735f, -0.3f);
                        if (CiChangDirectionIsChange)
                        {
                            targetAngelLeft = new Vector3(0, 90, 180);
                        }
                        else
                        {
                            targetAngelLeft = new Vector3(0, 270, 0);
                        }
                        CT_Left.transform.SetParent(null);
                    }
                    // When the circuit conditions failed on the last fixed step, these are hidden
                    // right away instead of waiting for the next IsDianLuOpen call.
                    if (!isDianLuOpen)
                    {
                        F.SetActive(false);
                        Fn3DTextLeft.SetActive(false);
                        Fn3DTextRight.SetActive(false);
                    }
                    // Step four follows step three on the first CT click after it, and never
                    // repeats, because the flag is set right after.
                    if (!Instance037.instance.BuZhouFour && Instance037.instance.BuZhouThree)
                    {
                        BuZhouSi();
                        Instance037.instance.BuZhouFour = true;
                    }
                }
                if (hit.collider.name == CT_Mid.name)
                {
                    booCiTieMoveMid = true;
                    if (Mathf.Approximately(CT_Mid.transform.localPosition.z, -0.3f))
                    {
                        vecEndPosMid = new Vector3(-0.2f, 0.31f, 0);
                        if (CiChangDirectionIsChange)
                        {
                            targetAngelMid = new Vector3(0, 0, 180);
                        }
                        else
                        {
                            targetAngelMid = new Vector3(0, 180, 0);
                        }
                        CT_Mid.transform.SetParent(gmeTieJiaTai.transform);
                    }
                    else
                    {
                        vecEndPosMid = new Vector3(-0.3f, 0.0735f, -0.3f);
                        if (CiChangDirectionIsChange)
                        {
                            targetAngelMid = new Vector3(0, 90, 180);
                        }
                        else
                        {
                            targetAngelMid = new Vector3(0, 270, 0);
                        }
                        CT_Mid.transform.SetParent(null);
                    }
                    if (!isDianLuOpen)
                    {
                        F.SetActive(false);
                        Fn3DTextLeft.SetActive(false);
                        Fn3DTextRight.SetActive(false);
                    }
                    if (!Instance037.instance.BuZhouFour && Instance037.instance.BuZhouThree)
                    {
                        BuZhouSi();
                        Instance037.instance.BuZhouFour = true;
                    }
                }
                if (hit.collider.name == CT_Right.name)
                {
                    booCiTieMoveRight = true;
                    if (Mathf.Approximately(CT_Right.transform.localPosition.z, -0.3f))
                    {
                        vecEndPosRight = new Vector3(-0.2f, 0.31f, -0.12f);
                        if (CiChangDirectionIsChange)
                        {
                            targetAngelRight = new Vector3(0, 0, 180);
                        }
                        else
                        {
                            targetAngelRight = new Vector3(0, 180, 0);
                        }
                        CT_Right.transform.SetParent(gmeTieJiaTai.transform);
                    }
                    else
                    {
                        vecEndPosRight = new Vector3(-0.4f, 0.0735f, -0.3f);
                        if (CiChangDirectionIsChange)
                        {
                            targetAngelRight = new Vector3(0, 90, 180);
                        }
                        else
                        {
                            targetAngelRight = new Vector3(0, 270, 0);
                        }
                        CT_Right.transform.SetParent(null);
                    }
                    if (!isDianLuOpen)
                    {
                        F.SetActive(false);
                    }
                    if (!Instance037.instance.BuZhouFour && Instance037.instance.BuZhouThree)
                    {
                        BuZhouSi();
                        Instance037.instance.BuZhouFour = true;
                    }
                }
            }
        }

        // Second input path, taken on the first held frame that has a ShowLine target;
        // booIsFirstFrameDown is cleared so a long press acts once. Unlike the mouse path, a CT
        // click here does not reparent the object and recomputes the target angle at once.
        if (Lab3D.mouseState == 1 && booIsFirstFrameDown && ShowLine.NormalTr != null)
        {
            booIsFirstFrameDown = false;
            if (ShowLine.NormalTr.name == DianYuanAnNiu.name)
            {
                OpenOffCtrl();
            }
            if (ShowLine.NormalTr.name == "")
            {
                if (DianYaXuanNiu.transform.localEulerAngles.z >= 200 || DianYaXuanNiu.transform.localEulerAngles.z <= 10)
                {
                    DianYaXuanNiu.transform.localEulerAngles -= new Vector3(0, 0, 25);
                    DianYaValue += 2.0f;
                    if (isDianLuOpen)
                    {
                        IsChangeDianYa = true;
                        if (!Instance037.instance.BuZhouThree && Instance037.instance.BuZhouTwo && IsChangDianZu)
                        {
                            BuZhouSan();
                            Instance037.instance.BuZhouThree = true;
                        }
                    }
                }
            }
            if (ShowLine.NormalTr.name == "")
            {
                if (DianYaXuanNiu.transform.localEulerAngles.z >= 10)
                {
                    DianYaXuanNiu.transform.localEulerAngles += new Vector3(
                        0, 0, 25);
                    DianYaValue -= 2f;
                    if (isDianLuOpen)
                    {
                        IsChangeDianYa = true;
                        if (!Instance037.instance.BuZhouThree && Instance037.instance.BuZhouTwo && IsChangDianZu)
                        {
                            BuZhouSan();
                            Instance037.instance.BuZhouThree = true;
                        }
                    }
                }
            }
            if (ShowLine.NormalTr.name == "Fn3D")
            {
                ShowLine.NormalTr.tag = "UNTagged";
                Lab3D.UpdatePlayerAndPlayerControl();
            }
            if (ShowLine.NormalTr.name == CT_Left.name)
            {
                // On the first CT click before the scene has started, CheckIsStart runs and all
                // three CT objects are detached, as in OpenOffCtrl.
                if (!Instance037.instance.IsStart)
                {
                    Instance037.instance.CheckIsStart();
                    CT_Left.transform.SetParent(null);
                    CT_Right.transform.SetParent(null);
                    CT_Mid.transform.SetParent(null);
                }
                booCiTieMoveLeft = true;
                if (Mathf.Approximately(CT_Left.transform.localPosition.z, -0.3f))
                {
                    vecEndPosLeft = new Vector3(-0.2f, 0.31f, 0.12f);
                    if (CiChangDirectionIsChange)
                    {
                        targetAngelLeft = new Vector3(0, 0, 180);
                    }
                    else
                    {
                        targetAngelLeft = new Vector3(0, 180, 0);
                    }
                }
                else
                {
                    vecEndPosLeft = new Vector3(-0.2f, 0.0735f, -0.3f);
                    if (CiChangDirectionIsChange)
                    {
                        targetAngelLeft = new Vector3(0, 90, 180);
                    }
                    else
                    {
                        targetAngelLeft = new Vector3(0, 270, 0);
                    }
                }
                if (isDianLuOpen)
                {
                    // Recomputed from the positions before the move starts; the final value comes
                    // when FixedUpdate finishes the move and recomputes it.
                    WorkOutDaoXianMoveAngle(CiChangB, Return_I_Value());
                }
                else
                {
                    Angle = 0;
                    anglePH = Angle;
                    anglePH2 = Angle;
                    F.SetActive(false);
                    Fn3DTextLeft.SetActive(false);
                    Fn3DTextRight.SetActive(false);
                }
                if (!Instance037.instance.BuZhouFour && Instance037.instance.BuZhouThree)
                {
                    BuZhouSi();
                    Instance037.instance.BuZhouFour = true;
                }
            }
            if (ShowLine.NormalTr.name == CT_Mid.name)
            {
                if (!Instance037.instance.IsStart)
                {
                    Instance037.instance.CheckIsStart();
                    CT_Left.transform.SetParent(null);
                    CT_Right.transform.SetParent(null);
                    CT_Mid.transform.SetParent(null);
                }
                booCiTieMoveMid = true;
                if (Mathf.Approximately(CT_Mid.transform.localPosition.z, -0.3f))
                {
                    vecEndPosMid = new Vector3(-0.2f, 0.31f, 0);
                    if (CiChangDirectionIsChange)
                    {
                        targetAngelMid = new Vector3(0, 0, 180);
                    }
                    else
                    {
                        targetAngelMid = new Vector3(0, 180, 0);
                    }
                }
                else
                {
                    vecEndPosMid = new Vector3(-0.3f, 0.0735f, -0.3f);
                    if (CiChangDirectionIsChange)
                    {
                        targetAngelMid = new Vector3(0, 90, 180);
                    }
                    else
                    {
                        targetAngelMid = new Vector3(0, 270, 0);
                    }
                }
                if (isDianLuOpen)
                {
                    WorkOutDaoXianMoveAngle(CiChangB, Return_I_Value());
                }
                else
                {
                    Angle = 0;
                    anglePH = Angle;
                    anglePH2 = Angle;
                    F.SetActive(false);
                    Fn3DTextLeft.SetActive(false);
                    Fn3DTextRight.SetActive(false);
                }
                if (!Instance037.instance.BuZhouFour && Instance037.instance.BuZhouThree)
                {
                    BuZhouSi();
                    Instance037.instance.BuZhouFour = true;
                }
            }
            if (ShowLine.NormalTr.name == CT_Right.name)
            {
                if (!Instance037.instance.IsStart)
                {
                    Instance037.instance.CheckIsStart();
                    CT_Left.transform.SetParent(null);
                    CT_Right.transform.SetParent(null);
                    CT_Mid.transform.SetParent(null);
                }
                booCiTieMoveRight = true;
                if (Mathf.Approximately(CT_Right.transform.localPosition.z, -0.3f))
                {
                    vecEndPosRight = new Vector3(-0.2f, 0.31f, -0.12f);
                    if (CiChangDirectionIsChange)
                    {
                        targetAngelRight = new Vector3(0, 0, 180);
                    }
                    else
                    {
                        targetAngelRight = new Vector3(0, 180, 0);
                    }
                }
                else
                {
                    vecEndPosRight = new Vector3(-0.4f, 0.0735f, -0.3f);
                    if (CiChangDirectionIsChange)
                    {
                        targetAngelRight = new Vector3(0, 90, 180);
                    }
                    else
                    {
                        targetAngelRight = new Vector3(0, 270, 0);
                    }
                }
                if (isDianLuOpen)
                {
                    WorkOutDaoXianMoveAngle(CiChangB, Return_I_Value());
                }
                else
                {
                    Angle = 0;
                    anglePH = Angle;
                    F.SetActive(false);
                }
                if (!Instance037.instance.BuZhouFour && Instance037.instance.BuZhouThree)
                {
                    BuZhouSi();
                    Instance037.instance.BuZhouFour = true;
                }
            }
        }

        // While HuaPian is on this layer the angle is recomputed every frame, so dragging it
        // changes the divisor in Return_I_Value and the swing target continuously. Release puts
        // HuaPian back on Default.
        if (HuaPian.layer == LayerMask.NameToLayer(""))
        {
            if (isDianLuOpen)
            {
                WorkOutDaoXianMoveAngle(CiChangB, Return_I_Value());
            }
            if (Lab3D.mouseState == 1 && isDianLuOpen)
            {
                IsChangDianZu = true;
                if (!Instance037.instance.BuZhouThree && Instance037.instance.BuZhouTwo && IsChangeDianYa)
                {
                    BuZhouSan();
                    Instance037.instance.BuZhouThree = true;
                }
            }
        }

        // While the mouse is up the press flag is rearmed and any ShowLine target is dropped, so
        // the next ShowLine press starts fresh.
        if (Lab3D.mouseState == 0)
        {
            booIsFirstFrameDown = true;
            if (ShowLine.NormalTr != null)
            {
                ShowLine.NormalTr = null;
            }
        }
        // Armed while the mouse is held, so the release block near the top of Update fires on the
        // first frame after release.
        if (Lab3D.mouseState == 1 && !booIsFirstFrameUp)
        {
            booIsFirstFrameUp = true;
        }
    }

    /// <summary>
    /// isDianLuOpen is refreshed first so the rest of this step and the next Update frames use the
    /// same result.
    /// </summary>
    void FixedUpdate()
    {
        isDianLuOpen = IsDianLuOpen();
        if (isDianLuOpen)
        {
            WorkOutDaoXianMoveAngle(CiChangB, Return_I_Value());
            F.transform.position = DaoXianObj.transform.position;
        }
        else
        {
            Angle = 0;
            anglePH = Angle;
        }

        // Each fixed step turns the Euler angles by up to 5 degrees per component and moves the
        // object by up to 0.03 units, first to vecMidPos and then to the end position; a 0.3-unit
        // leg takes 10 steps.
        if (booCiTieMoveLeft)
        {
            CT_Left.transform.localEulerAngles = Vector3.MoveTowards(CT_Left.transform.localEulerAngles, targetAngelLeft, 5f);
            if (booCiTieMoveEndLeft)
            {
                CT_Left.transform.position = Vector3.MoveTowards(CT_Left.transform.position, vecEndPosLeft, 0.03f);
                // The exact comparison works because Vector3.MoveTowards returns the target itself
                // once the remaining distance is within the step.
                if (CT_Left.transform.position == vecEndPosLeft)
                {
                    booCiTieMoveLeft = false;
                    booCiTieMoveEndLeft = false;
                    CT_Left.transform.position = vecEndPosLeft;
                    // Recomputed only after arrival, because WorkOutCylinderL counts objects by
                    // their exact slot positions, which are reached only at the end of the move.
                    WorkOutDaoXianMoveAngle(CiChangB, Return_I_Value());
                    // The rotation may still be short of its target when the move ends, since it
                    // is stepped independently; it is snapped so the orientation matches the
                    // destination.
                    if (CT_Left.transform.localEulerAngles != targetAngelLeft)
                    {
                        CT_Left.transform.localEulerAngles = targetAngelLeft;
                    }
                }
            }
            else
            {
                CT_Left.transform.position = Vector3.MoveTowards(CT_Left.transform.position, vecMidPos.transform.position, 0.03f);
                if (CT_Left.transform.position == vecMidPos.transform.position)
                {
                    booCiTieMoveEndLeft = true;
                }
            }
        }

        if (booCiTieMoveMid)
        {
            CT_Mid.transform.localEulerAngles = Vector3.MoveTowards(CT_Mid.transform.localEulerAngles, targetAngelMid, 5f);
            if (booCiTieMoveEndMid)
            {
                CT_Mid.transform.position = Vector3.MoveTowards(CT_Mid.transform.position, vecEndPosMid, 0.03f);
                if (CT_Mid.transform.position == vecEndPosMid)
                {
                    booCiTieMoveMid = false;
                    booCiTieMoveEndMid = false;
                    CT_Mid.transform.position = vecEndPosMid;
                    WorkOutDaoXianMoveAngle(CiChangB, Return_I_Value());
                    if (CT_Mid.transform.localEulerAngles != targetAngelMid)
                    {
                        CT_Mid.transform.localEulerAngles = targetAngelMid;
                    }
                }
            }
            else
            {
                CT_Mid.transform.position = Vector3.MoveTowards(CT_Mid.transform.position, vecMidPos.transform.position, 0.03f);
                if (CT_Mid.transform.position == vecMidPos.transform.position)
                {
                    booCiTieMoveEndMid = true;
                }
            }
        }

        if (booCiTieMoveRight)
        {
            CT_Right.transform.localEulerAngles = Vector3.MoveTowards(CT_Right.transform.localEulerAngles, targetAngelRight, 5f);
            if (booCiTieMoveEndRight)
            {
                CT_Right.transform.position = Vector3.MoveTowards(CT_Right.transform.position, vecEndPosRight, 0.03f);
                if (CT_Right.transform.position == vecEndPosRight)
                {
                    booCiTieMoveRight = false;
                    booCiTieMoveEndRight = false;
                    CT_Right.transform.position = vecEndPosRight;
                    WorkOutDaoXianMoveAngle(CiChangB, Return_I_Value());
                    if (CT_Right.transform.localEulerAngles != targetAngelRight)
                    {
                        CT_Right.transform.localEulerAngles = targetAngelRight;
                    }
                }
            }
            else
            {
                CT_Right.transform.position = Vector3.MoveTowards(CT_Right.transform.position, vecMidPos.transform.position, 0.03f);
                if (CT_Right.transform.position == vecMidPos.transform.position)
                {
                    booCiTieMoveEndRight = true;
                }
            }
        }

        // Damped spring toward anglePH, scaled by fixedDeltaTime * 100. From rest with anglePH = 5
        // and a 0.02 step: angleF = 0.05 + 2.5 = 2.55, angleV = 1.02, angleS = 0.408. At rest it
        // settles where anglePH * 0.01 + (anglePH - angleS) / 2 = 0, so angleS = 1.02 * anglePH.
        if (gmeDaoXianLookAt.layer == 0)
        {
            angleF = anglePH * 0.01f + (anglePH - angleS) / 2 - angleV / 5;
            angleV += angleF / 5 * Time.fixedDeltaTime * 100;
            angleS += angleV / 5 * Time.fixedDeltaTime * 100;
            // Only the positive side is capped here; with the negated z below, this limits that
            // swing direction to 7.8 degrees.
            if (angleS >= 7.8)
            {
                angleS = 7.8f;
            }
            gmeDaoXian.transform.localEulerAngles = new Vector3(
                gmeDaoXian.transform.localEulerAngles.x, gmeDaoXian.transform.localEulerAngles.y, -angleS);
            gmeDaoXianLookAt.transform.position = DaoXianObj.transform.position;
        }
        else
        {
            // While gmeDaoXianLookAt is off layer 0, the Wire object is turned to face away from
            // it, and its z is kept in the arc from 352.2 through 0 to 20 degrees.
            gmeDaoXian.transform.up = gmeDaoXian.transform.position - gmeDaoXianLookAt.transform.position;
            if (gmeDaoXian.transform.localEulerAngles.z >= 180 && gmeDaoXian.transform.localEulerAngles.z <= 352.2)
            {
                gmeDaoXian.transform.localEulerAngles = new Vector3(
                    gmeDaoXian.transform.localEulerAngles.x, gmeDaoXian.transform.localEulerAngles.y, 352.2f);
            }
            if (gmeDaoXian.transform.localEulerAngles.z < 180 && gmeDaoXian.transform.localEulerAngles.z >= 20)
            {
                gmeDaoXian.transform.localEulerAngles = new Vector3(
                    gmeDaoXian.transform.localEulerAngles.x, gmeDaoXian.transform.localEulerAngles.y, 20);
            }
            // Maps the clamped z back into the spring's signed angle: z = 355 gives -355 + 360 =
            // 5, and z = 10 gives -10. The spring then resumes from this value when the layer
            // returns to 0.
            angleS = -gmeDaoXian.transform.localEulerAngles.z;
            if (angleS <= -180)
            {
                angleS += 360;
            }
        }

        // Same integrator as above with velocity damping angleV2 / 1.2 instead of / 5 and no cap.
        // The pointer's z is 32 times angleS2, so angleS2 = 0.5 shows as 16 degrees.
        angleF2 = anglePH2 * 0.01f + (anglePH2 - angleS2) / 2 - angleV2 / 1.2f;
        angleV2 += angleF2 / 5 * Time.fixedDeltaTime * 100;
        angleS2 += angleV2 / 5 * Time.fixedDeltaTime * 100;
        // With a nonzero target the absolute value is used, so gmeZhiZhenRot turns the same way
        // for either sign of anglePH2; at zero the signed value lets it swing back through rest.
        if (anglePH2 == 0)
        {
            gmeZhiZhenRot.transform.localEulerAngles = new Vector3(
                gmeZhiZhenRot.transform.localEulerAngles.x, gmeZhiZhenRot.transform.localEulerAngles.y, angleS2 * 32);
        }
        else
        {
            gmeZhiZhenRot.transform.localEulerAngles = new Vector3(
                gmeZhiZhenRot.transform.localEulerAngles.x, gmeZhiZhenRot.transform.localEulerAngles.y, Mathf.Abs(angleS2) * 32);
        }

        // Dropping the target to 0 sends the second spring, and the pointer, back toward rest.
        if (!isDianLuOpen)
        {
            anglePH2 = 0;
        }
        // Overwrites the text written by Return_I_Value whenever the target angle ended up 0 in
        // this step.
        if (Angle == 0)
        {
            text3D_DianLiu.text = 0.ToString("0.00") + "Amp";
        }
    }

    /// <summary>
    /// The divisor is (HuaPian local x + 0.027) / 0.003 plus DaoXianDianZuValue. For x = 0.003 the
    /// first part is 10; with RecordJXZ values 1 and 3 it adds 20; DianYaValue 6 then gives 6 / 30
    /// = 0.2. The result is also stored as the pointer target.
    /// </summary>
    public float Return_I_Value()
    {
        if (RecordJXZOne != 0 && RecordJXZTwo != 0)
        {
            // The order of the two values does not matter, since the absolute difference is taken;
            // 1 and 3 give 20 either way.
            DaoXianDianZuValue = Mathf.Abs(RecordJXZOne - RecordJXZTwo) * 10;
        }
        // If HuaPian's x is -0.027 and DaoXianDianZuValue is 0, the divisor is 0 and float
        // division gives infinity or NaN instead of throwing.
        anglePH2 = DianYaValue / ((HuaPian.transform.localPosition.x + 0.027f) / 0.003f + DaoXianDianZuValue);
        // Only the text uses this scaled value; the returned value is anglePH2 unscaled.
        float tr3 = Mathf.Abs(anglePH2 * num / 56f * 1.2f);
        text3D_DianLiu.text = tr3.ToString("0.00") + "Amp";
        return anglePH2;
    }

    /// <summary>
    /// The product B * I * CylinderL * -0.25 is passed through an arcsine and turned into degrees.
    /// With B = 1, I = 0.2 and CylinderL = 2 the product is -0.1 and the angle about -5.86 degrees;
    /// the sign then depends on the RecordJXZ order and CiChangDirectionIsChange.
    /// </summary>
    public void WorkOutDaoXianMoveAngle(float B, float I)
    {
        // CylinderL must be fresh before the product is formed, so it is recounted on every call.
        WorkOutCylinderL();
        float F_Ampere = B * I * CylinderL * -0.25f;
        float cha = RecordJXZTwo - RecordJXZOne;
        // When RecordJXZTwo is larger and the direction is unchanged, or smaller and the direction
        // is changed, the arcsine result is kept as is.
        if ((cha > 0 && !CiChangDirectionIsChange) || (cha < 0 && CiChangDirectionIsChange))
        {
            // Mathf.Rad2Deg converts radians to degrees. Mathf.Asin returns NaN when
            // |F / (m * 9.8)| exceeds 1.
            Angle = Mathf.Asin(F_Ampere / (DaoXianMass * 9.8f)) * Mathf.Rad2Deg;
        }
        else if (cha != 0)
        {
            // The opposite orientation negates the result and caps it at 7.8. When both values are
            // equal, neither branch runs and the previous Angle is copied to anglePH.
            Angle = -Mathf.Asin(F_Ampere / (DaoXianMass * 9.8f)) * Mathf.Rad2Deg;
            if (Angle >= 7.8)
            {
                Angle = 7.8f;
            }
        }
        anglePH = Angle;
    }

    /// <summary>
    /// Counts the CT objects at world x -0.2 that stand on their own upper-row slot (z 0.12, 0 or
    /// -0.12) and lie strictly between the two contact points' z positions. Which point must be
    /// smaller follows the sign of RecordJXZTwo minus RecordJXZOne, and equal values leave the
    /// count at 0.
    /// </summary>
    public void WorkOutCylinderL()
    {
        StartCoroutine("");
        CylinderL = 0;
        float posOne = Instance037.instance._JieXianZhuColliderCtrl.OneObjCP000.position.z;
        float posTwo = Instance037.instance._JieXianZhuColliderCtrl.TwoObjCP000.position.z;
        if (RecordJXZTwo - RecordJXZOne > 0)
        {
            if (Mathf.Approximately(CT_Left.transform.position.x, -0.2f) && Mathf.Approximately(CT_Left.transform.position.z, 0.12f)
                && CT_Left.transform.position.z < posTwo && CT_Left.transform.position.z > posOne)
            {
                CylinderL++;
            }
            if (Mathf.Approximately(CT_Mid.transform.position.x, -0.2f) && Mathf.Approximately(CT_Mid.transform.position.z, 0)
                && CT_Mid.transform.position.z < posTwo && CT_Mid.transform.position.z > posOne)
            {
                CylinderL++;
            }
            if (Mathf.Approximately(CT_Right.transform.position.x, -0.2f) && Mathf.Approximately(CT_Right.transform.position.z, -0.12f)
                && CT_Right.transform.position.z < posTwo && CT_Right.transform.position.z > posOne)
            {
                CylinderL++;
            }
        }
        if (RecordJXZTwo - RecordJXZOne < 0)
        {
            if (Mathf.Approximately(CT_Left.transform.position.x, -0.2f) && Mathf.Approximately(CT_Left.transform.position.z, 0.12f)
                && CT_Left.transform.position.z > posTwo && CT_Left.transform.position.z < posOne)
            {
                CylinderL++;
            }
            if (Mathf.Approximately(CT_Mid.transform.position.x, -0.2f) && Mathf.Approximately(CT_Mid.transform.position.z, 0)
                && CT_Mid.transform.position.z > posTwo && CT_Mid.transform.position.z < posOne)
            {
                CylinderL++;
            }
            if (Mathf.Approximately(CT_Right.transform.position.x, -0.2f) && Mathf.Approximately(CT_Right.transform.position.z, -0.12f)
                && CT_Right.transform.position.z > posTwo && CT_Right.transform.position.z < posOne)
            {
                CylinderL++;
            }
        }
    }

    /// <summary>
    /// On first use it starts the scene and detaches all three CT objects, then toggles the power
    /// state along with the indicator emission, its light child, the button rotation and both
    /// sliders.
    /// </summary>
    public void OpenOffCtrl()
    {
        if (!Instance037.instance.IsStart)
        {
            Instance037.instance.CheckIsStart();
            CT_Left.transform.SetParent(null);
            CT_Right.transform.SetParent(null);
            CT_Mid.transform.SetParent(null);
        }
        if (!DianYuanOnOffIsOpen)
        {
            DianYuanZhiShiDeng.GetComponent<Renderer>().material.SetColor(
                "_EmissionColor", new Color(0, 1, 0));
            ZhiShiDengLight.SetActive(true);
            DianYuanAnNiu.transform.localEulerAngles = new Vector3(0, 90, -20);
            OpenSlider.value = 1;
            OpenSliderVR.value = 1;
            DianYuanOnOffIsOpen = true;
        }
        else
        {
            DianYuanZhiShiDeng.GetComponent<Renderer>().material.SetColor(
                "_EmissionColor", new Color(0, 0, 0));
            ZhiShiDengLight.SetActive(false);
            DianYuanAnNiu.transform.localEulerAngles = new Vector3(0, 90, 20);
            // Targets are zeroed only if the Wire object is away from rest. The spring in
            // FixedUpdate then eases it back, and isDianLuOpen turns false on the next fixed step.
            if (gmeDaoXian.transform.localEulerAngles.z != 0)
            {
                Angle = 0;
                anglePH = Angle;
                anglePH2 = Angle;
            }
            OpenSlider.value = 0;
            OpenSliderVR.value = 0;
            DianYuanOnOffIsOpen = false;
        }
    }

    /// <summary>
    /// Called every fixed step. All six conditions must hold: both switch flags, both RecordJXZ
    /// values set, CylinderL nonzero and PPP. It is not a pure check: it can show step two once,
    /// shows the direction objects when allowed, and orients them.
    /// </summary>
    public bool IsDianLuOpen()
    {
        WorkOutCylinderL();
        if (DaoZhaOnOffIsOpen && DianYuanOnOffIsOpen && RecordJXZOne != 0 && RecordJXZTwo != 0 && CylinderL != 0 && PPP())
        {
            if (!Instance037.instance.BuZhouTwo)
            {
                Instance037.instance.BuZhouTwo = true;
                BuZhouEr();
            }
            if (IsAllowTuShiOpen)
            {
                F.SetActive(true);
                F_f.SetActive(true);
                DircetionI.SetActive(true);
            }
            // DircetionI faces y 0 when RecordJXZOne is the smaller value and y 180 otherwise;
            // this turns it even while it is hidden.
            if (RecordJXZOne - RecordJXZTwo < 0)
            {
                DircetionI.transform.localEulerAngles = Vector3.zero;
            }
            else
            {
                DircetionI.transform.localEulerAngles = new Vector3(0,
                    180, 0);
            }
            float cha = RecordJXZOne - RecordJXZTwo;
            // Inside this branch cha is never 0, since a zero difference leaves CylinderL at 0 and
            // fails the check above, so one of the two facings is applied.
            if ((cha < 0 && !CiChangDirectionIsChange) || (cha > 0 && CiChangDirectionIsChange))
            {
                F_f.transform.localEulerAngles = Vector3.zero;
                Fn3DTextLeft.SetActive(true);
                Fn3DTextRight.SetActive(false);
            }
            else if (cha != 0)
            {
                F_f.transform.localEulerAngles = new Vector3(0, 180, 0);
                Fn3DTextLeft.SetActive(false);
                Fn3DTextRight.SetActive(true);
            }
            return true;
        }
        // When any condition fails, all five objects are hidden each fixed step, which overrides
        // anything JianTouBtnCtrl turned on.
        F.SetActive(false);
        F_f.SetActive(false);
        Fn3DTextLeft.SetActive(false);
        Fn3DTextRight.SetActive(false);
        DircetionI.SetActive(false);
        return false;
    }

    /// <summary>
    /// Ignored while any CT object is moving, because the rotation targets chosen at click time use
    /// the old direction flag and would fight the new orientation.
    /// </summary>
    public void ChangeTheDirection()
    {
        if (booCiTieMoveLeft || booCiTieMoveMid || booCiTieMoveRight)
        {
            return;
        }
        if (!CiChangDirectionIsChange)
        {
            // Objects still on the resting row (local z -0.3) get the y 90 or 270 orientation, and
            // objects on the upper row get y 0 or 180, matching the targets set when they are
            // clicked.
            if (Mathf.Approximately(CT_Left.transform.localPosition.z, -0.3f))
            {
                CT_Left.transform.localEulerAngles = new Vector3(0, 90, 180);
            }
            else
            {
                CT_Left.transform.localEulerAngles = new Vector3(0, 0, 180);
            }
            if (Mathf.Approximately(CT_Mid.transform.localPosition.z, -0.3f))
            {
                CT_Mid.transform.localEulerAngles = new Vector3(0, 90, 180);
            }
            else
            {
                CT_Mid.transform.localEulerAngles = new Vector3(0, 0, 180);
            }
            if (Mathf.Approximately(CT_Right.transform.localPosition.z, -0.3f))
            {
                CT_Right.transform.localEulerAngles = new Vector3(0, 90, 180);
            }
            else
            {
                CT_Right.transform.localEulerAngles = new Vector3(0, 0, 180);
            }
        }
        else
        {
            if (Mathf.Approximately(CT_Left.transform.localPosition.z, -0.3f))
            {
                CT_Left.transform.localEulerAngles = new Vector3(0, 270, 0);
            }
            else
            {
                CT_Left.transform.localEulerAngles = new Vector3(0, 180, 0);
            }
            if (Mathf.Approximately(CT_Mid.transform.localPosition.z, -0.3f))
            {
                CT_Mid.transform.localEulerAngles = new Vector3(0, 270, 0);
            }
            else
            {
                CT_Mid.transform.localEulerAngles = new Vector3(0, 180, 0);
            }
            if (Mathf.Approximately(CT_Right.transform.localPosition.z, -0.3f))
            {
                CT_Right.transform.localEulerAngles = new Vector3(0, 270, 0);
            }
            else
            {
                CT_Right.transform.localEulerAngles = new Vector3(0, 180, 0);
            }
        }
        // The flag is flipped after the rotations, so each branch above reads the state being
        // left, not the one being entered.
        CiChangDirectionIsChange = !CiChangDirectionIsChange;
    }

    /// <summary>
    /// The button caption doubles as its state. While it shows the "close" text, pressing hides the
    /// arrows and switches the caption; otherwise the arrows are allowed again.
    /// </summary>
    public void JianTouBtnCtrl()
    {
        if (TuShiBtnText.text == Lab3D.languagesDic["关闭图示光效"])
        {
            IsAllowTuShiOpen = false;
            TuShiBtnText.text = Lab3D.languagesDic["打开图示光效"];
            TuShiBtnTextVR.text = Lab3D.languagesDic["打开图示光效"];
            F.SetActive(false);
            F_f.SetActive(false);
            DircetionI.SetActive(false);
            Fn3DTextLeft.SetActive(false);
            Fn3DTextRight.SetActive(false);
            return;
        }

        IsAllowTuShiOpen = true;
        TuShiBtnText.text = Lab3D.languagesDic["关闭图示光效"];
        TuShiBtnTextVR.text = Lab3D.languagesDic["关闭图示光效"];
        // The objects are shown only if the last fixed step passed IsDianLuOpen; otherwise the
        // next passing step shows them because IsAllowTuShiOpen is now true.
        if (isDianLuOpen)
        {
            F.SetActive(true);
            F_f.SetActive(true);
            DircetionI.SetActive(true);
        }
        // Orientation is set even when nothing is shown, so the arrows face the right way as soon
        // as they appear.
        if (RecordJXZOne - RecordJXZTwo < 0)
        {
            DircetionI.transform.localEulerAngles = Vector3.zero;
        }
        else
        {
            DircetionI.transform.localEulerAngles = new Vector3(0, 180, 0);
        }
        float cha = RecordJXZOne - RecordJXZTwo;
        // Same facing rule as in IsDianLuOpen; equal RecordJXZ values leave F_f and both texts as
        // they were.
        if ((cha < 0 && !CiChangDirectionIsChange) || (cha > 0 && CiChangDirectionIsChange))
        {
            F_f.transform.localEulerAngles = Vector3.zero;
            Fn3DTextLeft.SetActive(true);
            Fn3DTextRight.SetActive(false);
        }
        else if (cha != 0)
        {
            F_f.transform.localEulerAngles = new Vector3(0, 180, 0);
            Fn3DTextLeft.SetActive(false);
            Fn3DTextRight.SetActive(true);
        }
    }

    /// <summary>
    /// Same range test as WorkOutCylinderL but without the slot check on z, returning on the first
    /// match; any object that WorkOutCylinderL counts also passes here.
    /// </summary>
    bool PPP()
    {
        float posOne = Instance037.instance._JieXianZhuColliderCtrl.OneObjCP000.position.z;
        float posTwo = Instance037.instance._JieXianZhuColliderCtrl.TwoObjCP000.position.z;
        // Which contact point must lie below the object follows the sign of RecordJXZTwo minus
        // RecordJXZOne; equal values fall through to false.
        if (RecordJXZTwo - RecordJXZOne > 0)
        {
            if (Mathf.Approximately(CT_Left.transform.position.x, -0.2f)
                && CT_Left.transform.position.z < posTwo && CT_Left.transform.position.z > posOne)
            {
                return true;
            }
            if (Mathf.Approximately(CT_Mid.transform.position.x, -0.2f)
                && CT_Mid.transform.position.z < posTwo && CT_Mid.transform.position.z > posOne)
            {
                return true;
            }
            if (Mathf.Approximately(CT_Right.transform.position.x, -0.2f)
                && CT_Right.transform.position.z < posTwo && CT_Right.transform.position.z > posOne)
            {
                return true;
            }
        }
        if (RecordJXZTwo - RecordJXZOne < 0)
        {
            if (Mathf.Approximately(CT_Left.transform.position.x, -0.2f)
                && CT_Left.transform.position.z > posTwo && CT_Left.transform.position.z < posOne)
            {
                return true;
            }
            if (Mathf.Approximately(CT_Mid.transform.position.x, -0.2f)
                && CT_Mid.transform.position.z > posTwo && CT_Mid.transform.position.z < posOne)
            {
                return true;
            }
            if (Mathf.Approximately(CT_Right.transform.position.x, -0.2f)
                && CT_Right.transform.position.z > posTwo && CT_Right.transform.position.z < posOne)
            {
                return true;
            }
        }
        return false;
    }

    IEnumerator Later()
    {
        yield return new WaitForSeconds(0.01f);
    }

    /// <summary>
    /// Each prompt passes a localized title and body to TiShiCtrl.instance.BuZhouMess. This first
    /// one is shown from Start; the later ones are guarded by Instance037 flags.
    /// </summary>
    static void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["导线受电磁场力（图）"], Lab3D.languagesDic["受力大小取决于磁感应强度B\n与导线电流I\n长度l的乘积\nF=ILB\n通有电流的导线垂直于磁场方向时，其受力最大，谁富F=\nILB。"]);
    }

    /// <summary>
    /// Shown the first time IsDianLuOpen passes, guarded by Instance037.instance.BuZhouTwo.
    /// </summary>
    static void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["磁电式仪表的原理（图）"], Lab3D.languagesDic["导线始终处于蹄形磁铁间\n不同的位置上，所受到的电磁场\n力的大小是不变的。但由于导线\n是被固定在一个几乎能360度转\n动的圆柱形软铁上。由导线产生\n的作用力会产生一个力矩——\n磁力矩，使圆柱形软铁转动抽动\n扇形部分，扇形部分联带指针转动指示电流大小。"]);
    }

    /// <summary>
    /// Shown once, after both the knob and HuaPian have been changed while the circuit conditions
    /// held.
    /// </summary>
    static void BuZhouSan()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["展示所有电流方向"], Lab3D.languagesDic["电流方向进入里面的图例表示为“×”；电\n流方向从里面出来的图例表示为“·”。"]);
    }

    /// <summary>
    /// Shown on the first CT click after step three.
    /// </summary>
    static void BuZhouSi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["运动说明"], Lab3D.languagesDic["将开关打开运动的特点：一半时间内，组成千\n瓦表动圈的导线，处于向左运动的状\n态，动圈上的指针指向零刻度；一半时间内\n，组成表的动圈的导线，处于向右运动，动\n圈上的指针的读数不是零刻度。从以上的\n实验现象可得出结论：导体受到安培力作\n用的方向与磁场方向有关，磁场方向改变，\n则导体受力方向改变。"]);
    }
}
