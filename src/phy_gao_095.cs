/*
 * Drives one lab scene in Unity: Start caches scene objects by name and path and shows the first
 * step tip, Update reads Lab3D.mouseState to react when the lid (Shape) or the container TieSiHuan
 * is held or released, and FixedUpdate runs the stepped animations those reactions start. Shared
 * bool flags link the two: releasing the lid on its closed spot while a flame plays sets
 * ShapeMove, lowering TieSiHuan into its middle zone sets TieSiHuanMove, and AddSalt sets
 * BoolAddSalt. Each is then advanced a fixed distance per physics step until its target is
 * reached. AddSaltTime ties the salt stage to the cubes: while it equals 2, the arrival of
 * TieSiHuan activates the ListGameObject cubes, otherwise the black cubes. Start must run before
 * Update, since every per-frame path reads the objects it looks up.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Valve.VR;
using UnityEngine.UI;
using DG.Tweening;

public partial class phy_gao_095 : MonoBehaviour
{
    public GameObject Shape;
    /// <summary>
    /// Lid targets set in Start: on release the lid snaps to ShapeOpenPos unless it was dropped
    /// near ShapeCloesPos. ShapeCloesPos is also where the lid animation comes to rest and the
    /// position at which AddSalt refuses to add salt.
    /// </summary>
    Vector3 ShapeOpenPos, ShapeCloesPos;
    public TCControler ShapeTC;
    public GameObject Shape002;

    public ParticleSystem FlarePS;

    public GameObject TieSiHuan;
    public TCControler TieSiHuanTC;

    private float offestX;

    public GameObject CanvasCamera;

    /// <summary>
    /// Phase flags of the lid animation in FixedUpdate, tested in the order ShapeMoveSta,
    /// ShapeMoveBeforeMid, ShapeMoveMid. ShapeMove gates the whole run, and all four are cleared
    /// together when the last phase ends.
    /// </summary>
    private bool ShapeMove = false;
    private bool ShapeMoveSta = false;
    private bool ShapeMoveMid = false;
    private bool ShapeMoveBeforeMid = false;

    /// <summary>
    /// TieSiHuanMove runs the two-leg automatic move of TieSiHuan in FixedUpdate; TieSiHuanMoveMid
    /// marks that the first, downward target was reached.
    /// </summary>
    private bool TieSiHuanMove = false;
    private bool TieSiHuanMoveMid = false;

    /// <summary>
    /// Set once the second step tip has been shown, so BuZhouEr runs a single time even if a later
    /// salt run ends with the flame still playing.
    /// </summary>
    public bool BuZhouTwo = false;

    private GameObject SaltObj;//盛盐的瓶子
    public ParticleSystem AddSaltFirePS;//加盐的火焰发射器
    private bool BoolAddSalt = false;//是否加盐

    public Transform AddSaltAwakePos;//加盐时唤醒盐时的位置
    public Transform AddSaltEndPos;//加盐结束时的位置
    public Transform AddSaltToPos;//加盐时，盐的终点

    /// <summary>
    /// Countdown for the salt stage. AddSalt only starts when it equals exactly 2, and the arrival
    /// of TieSiHuan picks the ListGameObject cubes only at 2. Once the countdown ends it is set to
    /// 0, so neither test passes again.
    /// </summary>
    public float AddSaltTime = 0;

    private GameObject SaltPerfab;//盐预制体
    private GameObject ListCubeObj;//立方体方块

    public Transform SaltPerfabPos;//生成预制体位置1
    public Transform SaltPerfabPos2;//生成预制体位置2
    /// <summary>
    /// Interval timer for salt particle batches. Starting at 0 means the first fixed step of a salt
    /// run spawns a batch at once, and after that one batch every 0.1 seconds.
    /// </summary>
    private float CreateSaltPerfabTime = 0;

    /// <summary>
    /// ListGameObject with ListCreateCubeCtrl, and ListCubePerfabBlack with ListCubeMoveCtrl, are
    /// parallel lists filled by index in Awake. The component lists must start empty, or index i no
    /// longer pairs a cube with its own controller.
    /// </summary>
    public List<GameObject> ListGameObject;
    public List<CreateCubeCtrl> ListCreateCubeCtrl;
    public List<GameObject> ListCubePerfabBlack;
    public List<CubeMoveCtrl> ListCubeMoveCtrl;

    /// <summary>
    /// Copied from ListGameObject.Count when TieSiHuan finishes its automatic move.
    /// </summary>
    public float ListGameObjectCount;

    /// <summary>
    /// Running layout values for Awake: PosY is the base height of the ListGameObject stack, and
    /// BlackPerPosY grows by 0.0005 per black cube so that their gaps widen.
    /// </summary>
    private float PosY = 0;
    private float BlackPerPosY = 0;
    private float BlackPosPerfabY;

    private float BlackScalePerfabY;
    private float BlackPerScaleY;

    public GameObject CameraT;
    public GameObject SphereFlareUp;
    public GameObject SphereFlareDown;

    /// <summary>
    /// 开始位置
    /// </summary>
    public GameObject gmeShuiCao;

    /// <summary>
    /// 中间容器
    /// </summary>
    public GameObject gmeGme;

    /// <summary>
    /// Set on every frame the mouse is held and cleared on the first frame it is up, so the release
    /// handling in Update runs once per release.
    /// </summary>
    private bool IsFirstFrameUp = false;

    public phy_gao_DianXueVRMove _DianXueVRMove;
    /// <summary>
    /// Becomes true through CheckIsStart the first time the lid or TieSiHuan is handled. Until then
    /// the release handling in Update returns early.
    /// </summary>
    public bool IsStart;

    public Text restartText;
    public Text vrrestartText;

    public Text saBtnTx;

    public Text vrsaBtnTx;

    /// <summary>
    /// Runs before Start, so the cube layout and the controller lists exist before Update or the
    /// arrival of TieSiHuan uses them.
    /// </summary>
    [System.Runtime.CompilerServices
       .MethodImpl(System.Runtime.CompilerServices
                         .MethodImplOptions.NoInlining)]
    private void Awake()
    {
        // Stacks the cubes by index with y = PosY + (0.01 + 0.0004i)i. With PosY 0, cube 2 sits at
        // (0.01 + 0.0008) × 2 = 0.0216, and each cube is 0.0002 thicker than the one before.
        for (int i = 0; i < ListGameObject.Count; i++)
        {
            ListGameObject[i].transform.localPosition =
                new Vector3(-0.8f, PosY + (0.01f + i * 0.0004f) * i, 0f);
            ListGameObject[i].transform.localScale =
                new Vector3(0.6f, 0.001f + 0.0002f * i, 0.0001f);
            ListCreateCubeCtrl.Add(ListGameObject[i].GetComponent<CreateCubeCtrl
                >());
        }

        // Black cube y positions accumulate with a growing step: the step starts at 0 and rises by
        // 0.0005 each pass, giving y = 0, 0, 0.0005 and 0.0015 for the first four cubes.
        for (int i = 0; i < ListCubePerfabBlack.Count; i++)
        {
            ListCubePerfabBlack[i].transform.localPosition =
                new Vector3(-0.365f, BlackPosPerfabY, 0);
            BlackPosPerfabY += BlackPerPosY;
            BlackPerPosY += 0.0005f;
            ListCubePerfabBlack[i].transform.localScale =
                new Vector3(0.0001f, BlackScalePerfabY, 0.021f);
            BlackScalePerfabY += BlackPerScaleY;

            ListCubeMoveCtrl.Add(ListCubePerfabBlack[i].GetComponent<CubeMoveCtrl
                >());

            // The layout just applied is recorded as each CubeMoveCtrl's start pose, and speed
            // rises with index: cube 3 gets 0.000025 + 3 × 0.000002 = 0.000031.
            ListCubeMoveCtrl[i].MoveStartPos =
                ListCubePerfabBlack[i].transform.localPosition;
            ListCubeMoveCtrl[i].MoveStartScale =
                ListCubeMoveCtrl[i].transform.localScale;
            ListCubeMoveCtrl[i].MoveSpeed = (0.000025f + (i * 0.000002f));
        }
    }

    /// <summary>
    /// Fills the reset and add-salt labels, both flat and VR, from Lab3D.languagesDic. Start calls
    /// it first, and calling it again after the dictionary changes refreshes all four texts.
    /// </summary>
    [System.Runtime.CompilerServices
       .MethodImpl(System.Runtime.CompilerServices
                         .MethodImplOptions.NoInlining)]
    public void ChangeLanguage()
    {
        restartText.text =
            Lab3D.languagesDic
                [
                    "reset"];
        vrrestartText.text =
            Lab3D.languagesDic
                [
                    "reset"];

        saBtnTx.text =
            Lab3D.languagesDic
                [
                    "AddSaltvr"];
        vrsaBtnTx.text =
            Lab3D.languagesDic
                [
                    "AddSaltvr"];
    }

    [System.Runtime.CompilerServices
       .MethodImpl(System.Runtime.CompilerServices
                         .MethodImplOptions.NoInlining)]
    // Start is called before the first frame update
    private void Start()
    {
        ChangeLanguage();

        // Puts gmeGme, the parent of spawned salt particles, at zero rotation and places
        // gmeShuiCao at a fixed world point and rotation.
        gmeGme.transform.localEulerAngles = Vector3.zero;

        gmeShuiCao.transform.position = new Vector3(0.403f, 0f, 0f);
        gmeShuiCao.transform.localEulerAngles = new Vector3(-90f, 0f, 0f);

        // Camera slot 1 of Lab3D.labScene gets its start position, look-at point and background
        // before iniTCamrea is called with the Main Camera and slot 1.
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0.03276f, 0.33f, -0.75f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.03276f, 0.26f, 0f);
        Lab3D.labScene.backGroundColor1 =
            new Color(0.3137255f, 0.3137255f, 0.3137255f, 1f);

        Lab3D.labScene.iniTCamrea(GameObject.Find("Main Camera")
                                      .GetComponent<Camera>(), 1);

        Lab3D.currentSceneName = "phy_gao_095";
        Lab3D.currentSceneTitleName = "SceneTitle";
        Lab3D.currentSceneNotesName = "phy_gao_095"; //标记当前场景Notes
        Lab3D.titleNamePY = "0-9-5";

        ShapeOpenPos = new Vector3(-0.22f, 0.0446f, 0f);
        ShapeCloesPos = new Vector3(-0.421f, 0.185f, 0f);

        // Scene references are found by name and path here and replace any inspector values. If an
        // object is renamed, Find returns null and the property access chained after it throws.
        Shape = GameObject.Find("Shape");
        ShapeTC = Shape.GetComponent<TCControler>();
        Shape002 = GameObject.Find("Gao_Model_Premises")
            .transform.Find("Gao_Shape02")
            .gameObject;

        FlarePS = GameObject.Find("Gao_Model_Premises")
            .transform.Find("火苗/HuoYan")
            .GetComponent<ParticleSystem>();

        TieSiHuan = GameObject.Find("Gao_Model_Premises/容器");
        TieSiHuanTC = GameObject.Find("Gao_Model_Premises/容器")
                                  .GetComponent<TCControler>();

        CanvasCamera = TieSiHuan.transform.Find("Canvas_TieSiHuan/Camera")
                                 .gameObject;

        ListCubeObj = GameObject.Find("Gao_Model_Premises/moved");

        SaltObj = GameObject.Find("Gao_Model_Premises/容器/盐")
            .transform.Find("盐瓶模型/盐模型/盐1")
            .gameObject;

        AddSaltFirePS = GameObject.Find("Gao_Model_Premises")
                                      .transform.Find(
                                           "火苗/HuoYan2/ga_huoyan_bengsha_fire_01")
                                      .GetComponent<ParticleSystem>();

        SaltPerfab = GameObject.Find("Gao_Model_Premises/盐瓶模型/ParicalObject");

        CameraT = TieSiHuan.transform.Find("CameraT").gameObject;

        SphereFlareDown = GameObject
                          .Find("Gao_Model_Premises")
                          .transform.Find("摄像机混合架子/Sphere_Faz_Down/Sphere_fazi_down")
                          .gameObject;
        SphereFlareUp =
            GameObject.Find("Gao_Model_Premises")
                .transform.Find("摄像机混合架子/Sphere_FaZi_UP/Sphere_fazi_up")
                .gameObject;

        _DianXueVRMove = GetComponent<phy_gao_DianXueVRMove>();

        // Shows the first step tip once every reference is cached.
        BuZhouYi();
    }

    [System.Runtime.CompilerServices
       .MethodImpl(System.Runtime.CompilerServices
                         .MethodImplOptions.NoInlining)]
    private IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }

    [System.Runtime.CompilerServices
       .MethodImpl(System.Runtime.CompilerServices
                         .MethodImplOptions.NoInlining)]
    // Update is called once per frame
    private void Update()
    {
        #region 帧数锁定

        // Fixed steps move objects a set distance per call, so the step rate sets their speed. At
        // 0.02 seconds, a 0.002 step means 0.1 units per second.
        if (CameraMain_S.IsChange && Time.fixedDeltaTime != 0.02f)
        {
            Time.fixedDeltaTime = 0.02f;
        }

        #endregion

        // While TieSiHuan is held on the Select layer with a y rotation of at most 180 degrees,
        // the cube group follows it at a fixed offset. The black cubes also widen in z as it moves
        // left: z = 0.021 + (0.14 − x) × 0.05, so x = −0.06 gives 0.031 and x = 0.25 gives 0.0155.
        if (TieSiHuan.layer == LayerMask.NameToLayer("Select") &&
            TieSiHuan.transform.localEulerAngles.y <= 180f)
        {
            ListCubeObj.transform.localPosition = new Vector3(
                TieSiHuan.transform.localPosition.x + 0.18f,
                TieSiHuan.transform.localPosition.y - 0.2476f, 0f);

            for (int i = 0; i < ListCubePerfabBlack.Count; i++)
            {
                ListCubePerfabBlack[i].transform.localScale = new Vector3(
                                                                  0.0001f,
                                                                  ListCubePerfabBlack[
                                                                        i]
                                                                     .transform
                                                                     .localScale.y,
                                                                  0.021f + (0.14f -
                                                                            TieSiHuan
                                                                               .transform
                                                                               .localPosition
                                                                               .x) *
                                                                  0.05f);
            }
        }

        #region 第一次放下瓶子后

        // First frame after a release. The flag is cleared first so the block cannot repeat until
        // the mouse is pressed again.
        if (Lab3D.mouseState == 0 && IsFirstFrameUp)
        {
            IsFirstFrameUp = false;

            if (!IsStart)
            {
                // Returns from all of Update, which also skips the lid layer check at the end of
                // the method.
                return;
            }

            if (!ShapeMove)
            {
                Vector3 shapePos = Shape.transform.localPosition;

                // A drop within x −0.45..−0.35 and at or below y 0.27 counts as placing the lid on
                // its closed spot; anywhere else the lid goes back to ShapeOpenPos.
                if (shapePos.x >= -0.45f && shapePos.x <= -0.35f &&
                    shapePos.y <= 0.27f)
                {
                    Shape002.GetComponent<SphereCollider>().enabled = false;
                    Shape002.GetComponent<CapsuleCollider>().enabled = false;

                    // With either flame playing, the lid plays its settle animation from a tilted
                    // start of 310 degrees. Both the stored and the transform position are set,
                    // because FixedUpdate steps from the transform and then writes ShapeTC back to
                    // it. Without a flame the lid snaps straight to ShapeCloesPos.
                    if (FlarePS.isPlaying || AddSaltFirePS.isPlaying)
                    {
                        ShapeMove = true;

                        Shape.layer = LayerMask.NameToLayer("Default");
                        Shape.transform.localEulerAngles = new Vector3(0, 0, 310);
                        Shape.transform.localPosition = new Vector3(-0.35f, 0.28f, 0f);
                        ShapeTC.localPosition = new Vector3(-0.35f, 0.28f, 0f);
                        Shape.GetComponent<CapsuleCollider>().enabled = false;

                        // The check reads only the first black cube, and if it is active the
                        // renderers of every cube are hidden.
                        if (ListCubeMoveCtrl[0].gameObject.activeSelf)
                        {
                            for (int i = 0; i < ListCubeMoveCtrl.Count; i++)
                            {
                                ListCubeMoveCtrl[i].CurrRenderer.enabled = false;
                                ListCubeMoveCtrl[i].ChildRenderer.enabled = false;
                            }
                        }
                    }
                    else
                    {
                        Shape.transform.localPosition = ShapeCloesPos;
                        ShapeTC.localPosition = ShapeCloesPos;
                    }

                    // Both flames are stopped and cleared whenever the lid lands on the closed
                    // spot, whether or not it animates.
                    FlarePS.Stop();
                    FlarePS.Clear();
                    AddSaltFirePS.Stop();
                    AddSaltFirePS.Clear();
                }
                else
                {
                    Shape.transform.localPosition = ShapeOpenPos;
                    ShapeTC.localPosition = ShapeOpenPos;
                    Shape002.GetComponent<SphereCollider>().enabled = true;
                }

                // Both branches end with the lid on Default, so the layer 8 test at the end of
                // Update no longer matches it.
                Shape.layer = LayerMask.NameToLayer("Default");
            }
        }

        #endregion

        // While the mouse is held, the drag bounds of TieSiHuan are reset each frame from where it
        // is. IsFirstFrameUp is armed for the next release even when nothing is held.
        if (Lab3D.mouseState == 1)
        {
            if (TieSiHuan.layer == LayerMask.NameToLayer("Select"))
            {
                if (!IsStart)
                {
                    CheckIsStart();
                }

                // Above y 0.14 the container may move across x −0.18..1. Lower down the bounds
                // depend on x: left of 0.25 it gets max x 0.25, right of 0.55 only min x 0.554,
                // and between them the corridor 0.264..0.543. Refresh is called after each change.
                if (TieSiHuan.transform.localPosition.y > 0.14f)
                {
                    TieSiHuanTC.min = new Vector3(-0.18f, 0f, TieSiHuanTC.min.z);
                    TieSiHuanTC.max = new Vector3(1f, TieSiHuanTC.max.y,
                                                  TieSiHuanTC.min.z);
                    TieSiHuanTC.Refresh();
                }
                else if (TieSiHuan.transform.localPosition.x <= 0.25)
                {
                    TieSiHuanTC.min = new Vector3(-0.18f, 0f, TieSiHuanTC.min.z);
                    TieSiHuanTC.max = new Vector3(0.25f, 1f, TieSiHuanTC.min.z);
                    TieSiHuanTC.Refresh();
                }
                else if (TieSiHuan.transform.localPosition.x > 0.55)
                {
                    TieSiHuanTC.min = new Vector3(0.554f, 0f, TieSiHuanTC.min.z);
                    TieSiHuanTC.Refresh();
                }
                else
                {
                    TieSiHuanTC.min = new Vector3(0.264f, 0f, TieSiHuanTC.min.z);
                    TieSiHuanTC.max = new Vector3(0.543f, 1f, TieSiHuanTC.min.z);
                    TieSiHuanTC.Refresh();

                    // Lowering the container to y ≤ 0.105 inside the corridor starts the automatic
                    // move. It leaves the Select layer, its collider stays off until the move
                    // ends, the line target is cleared, and every cube controller is woken.
                    if (TieSiHuan.transform.localPosition.y <= 0.105)
                    {
                        CanvasCamera.SetActive(false);

                        TieSiHuanMove = true;

                        TieSiHuan.layer = LayerMask.NameToLayer("Default");
                        TieSiHuan.GetComponent<BoxCollider>().enabled = false;

                        ShowLine.UseObj = null;

                        for (int i = 0; i < ListCreateCubeCtrl.Count; i++)
                        {
                            ListCreateCubeCtrl[i].AwakeState();
                        }

                        for (int i = 0; i < ListCubeMoveCtrl.Count; i++)
                        {
                            ListCubeMoveCtrl[i].AwakeState();
                        }
                    }
                }
            }

            IsFirstFrameUp = true;
        }

        // Layer 8 on the lid also triggers CheckIsStart, which covers a start made by handling the
        // lid rather than TieSiHuan.
        if (Shape.layer == 8 && !IsStart)
        {
            CheckIsStart();
        }
    }

    /// <summary>
    /// Every animation here moves a fixed amount per call and ends on equality with its target.
    /// Vector3.MoveTowards returns the target itself once within one step, so these tests do come
    /// true.
    /// </summary>
    [System.Runtime.CompilerServices
       .MethodImpl(System.Runtime.CompilerServices
                         .MethodImplOptions.NoInlining)]
    public void FixedUpdate()
    {
        #region 添加盐状态

        // Time.deltaTime read inside FixedUpdate gives the fixed step, so the countdown follows
        // physics steps.
        if (BoolAddSalt)
        {
            AddSaltTime -= Time.deltaTime;

            if (AddSaltTime > 0)
            {
                // The salt object moves 0.005 per fixed step toward AddSaltToPos. On reaching it,
                // the next target is AddSaltAwakePos if the reached point is at y ≥ 0.43,
                // otherwise AddSaltEndPos. The field itself is reassigned, so the new target is
                // kept for later runs.
                SaltObj.transform.localPosition =
                    Vector3.MoveTowards(SaltObj.transform
                                               .localPosition,
                                        AddSaltToPos
                                            .localPosition,
                                        0.005f);

                if (SaltObj.transform.localPosition ==
                    AddSaltToPos.localPosition)
                {
                    if (SaltObj.transform.localPosition.y >= 0.43)
                    {
                        AddSaltToPos = AddSaltAwakePos;
                    }
                    else
                    {
                        AddSaltToPos = AddSaltEndPos;
                    }
                }
            }
            else
            {
                // Countdown over: the salt hides. If the first flame is still burning, it is
                // swapped for AddSaltFirePS, TieSiHuan is tagged RingTag and player control is
                // refreshed; the second step tip appears only the first time.
                BoolAddSalt = false;

                SaltObj.SetActive(false);

                if (FlarePS.isPlaying)
                {
                    FlarePS.Stop();

                    AddSaltFirePS.Play();

                    TieSiHuan.tag = "RingTag";

                    Lab3D.UpdatePlayerAndPlayerControl();

                    if (!BuZhouTwo)
                    {
                        BuZhouEr();

                        BuZhouTwo = true;
                    }
                }

                // Zero blocks AddSalt and sends the next arrival of TieSiHuan to the black cubes.
                AddSaltTime = 0;
            }

            // Runs on every step of a salt run, including the step on which the countdown ends, so
            // one last batch can spawn after the salt hides.
            CreateSaltPerfabTime -= Time.deltaTime;

            if (CreateSaltPerfabTime <= 0)
            {
                CreateSaltPerfab();

                CreateSaltPerfabTime = 0.1f;
            }
        }

        #endregion

        // Each leg steps TieSiHuanTC.localPosition 0.002 from the transform's position, but
        // arrival is tested on the transform, so a leg ends only when the transform itself is at
        // the target. The upward leg from y 0.0092 to 0.15 takes 0.1408 / 0.002 ≈ 71 steps, about
        // 1.4 seconds at 0.02.
        if (TieSiHuanMove)
        {
            if (!IsStart)
            {
                CheckIsStart();
            }

            if (!TieSiHuanMoveMid)
            {
                TieSiHuanTC.localPosition = Vector3.MoveTowards(
                                                TieSiHuan.transform.localPosition,
                                                new Vector3(0.3972f, 0.0092f, 0f),
                                                0.002f);

                if (TieSiHuan.transform.localPosition ==
                    new Vector3(0.3972f, 0.0092f, 0f))
                {
                    TieSiHuanMoveMid = true;
                }
            }
            else
            {
                TieSiHuanTC.localPosition = Vector3.MoveTowards(
                                                TieSiHuan.transform.localPosition,
                                                new Vector3(0.3972f, 0.15f, 0f),
                                                0.002f);

                if (TieSiHuan.transform.localPosition ==
                    new Vector3(0.3972f, 0.15f, 0f))
                {
                    // At the top the container is teleported to (0.14, 0.16) with the left-zone
                    // bounds, so the zone logic in Update starts over from the left.
                    TieSiHuanMove = false;
                    TieSiHuanMoveMid = false;

                    TieSiHuan.GetComponent<BoxCollider>()
                        .enabled
                        = true;

                    TieSiHuan.transform.localPosition = new Vector3(0.14f, 0.16f, 0f);
                    TieSiHuanTC.localPosition = new Vector3(0.14f, 0.16f, 0f);

                    TieSiHuanTC.min = new Vector3(-0.18f, 0f, 0f);
                    TieSiHuanTC.max = new Vector3(0.25f, 1f, 0f);

                    TieSiHuanTC.Refresh();

                    // Exactly 2 means no salt has been added yet: the ListGameObject cubes appear
                    // and may move. Otherwise the black cubes are shown and woken again.
                    if (AddSaltTime == 2)
                    {
                        for (int i = 0; i < ListCreateCubeCtrl.Count; i++)
                        {
                            ListCreateCubeCtrl[i].IsCanMove = true;
                            ListGameObject[i].SetActive(true);
                        }
                    }
                    else
                    {
                        for (int i = 0; i < ListCubePerfabBlack.Count; i++)
                        {
                            ListCubePerfabBlack[i].SetActive(true);
                            ListCubeMoveCtrl[i].AwakeState();
                        }
                    }

                    // Uses the same offset as the follow in Update, so the cube group lines up
                    // with the container's new spot.
                    ListCubeObj.transform.localPosition = new Vector3(
                        TieSiHuan.transform.localPosition.x + 0.18f,
                        TieSiHuan.transform.localPosition.y - 0.2476f, 0f);

                    ListGameObjectCount = ListGameObject.Count;

                    // AddSalt only proceeds while CanvasCamera is inactive, so turning it on here
                    // blocks adding salt for as long as it stays on.
                    CanvasCamera.SetActive(true);
                }
            }
        }

        #region 盐挂饰动画

        // Four legs at 0.002 per step: up to y 0.24 while the rotation turns from 310 toward 360
        // at 1 degree per step, then down to ShapeCloesPos, up to 0.23, and down again to the
        // closed spot. The first leg from (−0.35, 0.28) covers about 0.081, roughly 41 steps,
        // before the 50 steps the turn needs, so the rotation is snapped to zero on arrival.
        if (ShapeMove)
        {
            if (!ShapeMoveSta)
            {
                ShapeTC.localPosition = Vector3.MoveTowards(
                                            Shape.transform.localPosition,
                                            new Vector3(-0.421f, 0.24f, 0f),
                                            0.002f);
                Shape.transform.localEulerAngles = Vector3.MoveTowards(
                                                       Shape.transform.localEulerAngles,
                                                       new Vector3(0f, 0f, 360f),
                                                       1f);

                if (Shape.transform.localPosition ==
                    new Vector3(-0.421f, 0.24f, 0f))
                {
                    ShapeMoveSta = true;

                    Shape.transform.localEulerAngles = Vector3.zero;
                }
            }
            else if (!ShapeMoveBeforeMid)
            {
                ShapeTC.localPosition = Vector3.MoveTowards(
                                            Shape.transform.localPosition,
                                            ShapeCloesPos,
                                            0.002f);

                if (Shape.transform.localPosition == ShapeCloesPos)
                {
                    ShapeMoveBeforeMid = true;

                    Shape.transform.localEulerAngles = Vector3.zero;
                }
            }
            else if (!ShapeMoveMid)
            {
                ShapeTC.localPosition = Vector3.MoveTowards(
                                            Shape.transform.localPosition,
                                            new Vector3(-0.421f, 0.23f, 0f),
                                            0.002f);

                if (Shape.transform.localPosition ==
                    new Vector3(-0.421f, 0.23f, 0f))
                {
                    ShapeMoveMid = true;
                }
            }
            else
            {
                ShapeTC.localPosition = Vector3.MoveTowards(
                                            Shape.transform.localPosition,
                                            new Vector3(-0.421f,
                                                        0.185f, 0f),
                                            0.002f);

                if (Shape.transform.localPosition ==
                    new Vector3(-0.421f, 0.185f, 0f))
                {
                    ShapeMoveMid = false;

                    ShapeMoveBeforeMid = false;

                    ShapeMoveSta = false;

                    // Clearing all four flags ends the animation, and the capsule collider that
                    // was turned off at release is enabled again.
                    ShapeMove = false;

                    Shape.GetComponent<CapsuleCollider>().enabled = true;
                }
            }

            // The lid is not tagged TC, so its TCControler does not write the stored position back: it follows here.
            Shape.transform.localPosition = ShapeTC.localPosition;
        }

        #endregion
    }

    [System.Runtime.CompilerServices
       .MethodImpl(System.Runtime.CompilerServices
                         .MethodImplOptions.NoInlining)]
    public void AddSalt()
    {
        // Exact position match: the lid sits at ShapeCloesPos after the snap or after the full
        // animation, and in that case a tip is shown instead of adding salt.
        if (Shape.transform.localPosition == ShapeCloesPos)
        {
            TiShiXianKaiDengGai();
            return;
        }

        // Needs AddSaltTime at exactly 2 and CanvasCamera off. The first batch of particles spawns
        // now, and FixedUpdate continues the run from BoolAddSalt.
        if (AddSaltTime == 2 && !CanvasCamera.activeSelf)
        {
            SaltObj.SetActive(true);

            BoolAddSalt = true;
            CreateSaltPerfab();
        }
    }

    [System.Runtime.CompilerServices
       .MethodImpl(System.Runtime.CompilerServices
                         .MethodImplOptions.NoInlining)]
    public void CreateSaltPerfab()
    {
        // Random.Range with ints excludes the upper bound, so each call spawns 3 or 4 particles.
        int Count = UnityEngine.Random.Range(3, 5);

        for (int i = 0; i < Count; i++)
        {
            // SaltPerfabPos2 is moved onto SaltPerfabPos in world space. Its local coordinates,
            // jittered by up to ±0.01 in x and ±0.005 in y, then become the particle's local
            // position under gmeGme, with z set to 0.
            SaltPerfabPos2.transform.position = SaltPerfabPos.transform.position;

            GameObject PerfabObj = Instantiate(SaltPerfab);
            PerfabObj.AddComponent<SaltPerfabCtrl>();

            PerfabObj.transform.SetParent(gmeGme.transform);

            float offsetX = UnityEngine.Random.Range(
                          SaltPerfabPos2.localPosition.x - 0.01f,
                          SaltPerfabPos2.localPosition.x + 0.01f);

            float offsetY = UnityEngine.Random.Range(
                          SaltPerfabPos2.localPosition.y - 0.005f,
                          SaltPerfabPos2.localPosition.y + 0.005f);

            PerfabObj.transform.localPosition = new Vector3(offsetX, offsetY, 0);
        }
    }

    /// <summary>
    /// Marks the scene started and turns off the _DianXueVRMove component. If the first move object
    /// is tagged Finish, every move object is untagged and restored from the stored lists, and each
    /// moveCp is matched to its moveFollow, before player control is refreshed. The Finish test
    /// reads only element 0, and every caller in this class checks IsStart first.
    /// </summary>
    [System.Runtime.CompilerServices
       .MethodImpl(System.Runtime.CompilerServices
                         .MethodImplOptions.NoInlining)]
    public void CheckIsStart()
    {
        IsStart = true;

        _DianXueVRMove.enabled = false;

        if (_DianXueVRMove.moveObjs[0].moveTra.tag == "Finish")
        {
            for (int i = 0; i < _DianXueVRMove.moveObjs.Length; i++)
            {
                _DianXueVRMove.moveObjs[i].moveTra.tag = "Untagged";

                // resetPosList and resetRotList are indexed like moveObjs, so their lengths must
                // match it. Position is restored in local space, but rotation in world space.
                _DianXueVRMove.moveObjs[i].moveTra.localPosition =
                    _DianXueVRMove.resetPosList[i];
                _DianXueVRMove.moveObjs[i].moveTra.rotation =
                    _DianXueVRMove.resetRotList[i];

                for (int j = 0; j < _DianXueVRMove.moveObjs[i].moveCp.Length; j++)
                {
                    _DianXueVRMove.moveObjs[i].moveCp[j].localPosition =
                        _DianXueVRMove.moveObjs[i].moveFollow[j].localPosition;
                }
            }

            Lab3D.UpdatePlayerAndPlayerControl();
        }

        // gmeShuiCao moves under the lid's parent; SetParent keeps its world pose by default.
        gmeShuiCao.transform.SetParent(Shape.transform.parent);
    }

    /// <summary>
    /// First step tip, shown at the end of Start.
    /// </summary>
    [System.Runtime.CompilerServices
       .MethodImpl(System.Runtime.CompilerServices
                         .MethodImplOptions.NoInlining)]
    private static void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(
            Lab3D.languagesDic
                [
                    "speedTip"],
            Lab3D.languagesDic
                [
                    "speedTip2"]);
    }

    /// <summary>
    /// Second step tip, shown from FixedUpdate the first time a salt run ends with the first flame
    /// burning.
    /// </summary>
    [System.Runtime.CompilerServices
       .MethodImpl(System.Runtime.CompilerServices
                         .MethodImplOptions.NoInlining)]
    public static void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(
            Lab3D.languagesDic
                [
                    "massTip"],
            Lab3D.languagesDic
                [
                    "massTip2"]);
    }

    /// <summary>
    /// Shown by AddSalt when a closed lid prevents adding salt.
    /// </summary>
    [System.Runtime.CompilerServices
       .MethodImpl(System.Runtime.CompilerServices
                         .MethodImplOptions.NoInlining)]
    public static void TiShiXianKaiDengGai()
    {
        TiShiCtrl.instance.TiShiMess(
            Lab3D.languagesDic
                [
                    "TiShiAddSalt"],
            3f);
    }
}
