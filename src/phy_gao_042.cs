/*
 * Drives an interactive galvanometer scene in Unity. A magnet (ciTie) is either dragged by the
 * user or moved automatically in play mode, and a pointer pivot deflects according to the magnet's
 * vertical speed. A zeroing sequence must finish before play works, and a disassembly mode flies
 * seven parts out to target transforms and back. Start records the part poses, sets defaults and
 * posts step one. Update then runs every frame as a state machine over shared flags (hadTiaoLing,
 * isPlay, isPause, isChaiXie, isAnZhuanging, isChaiXieing) that the public button handlers flip.
 * Hints and step prompts go through TiShiCtrl.instance, and the strings this class sets come from
 * Lab3D.languagesDic.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class phy_gao_042 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so it refers to this component only after its Start has run; a scene
    /// reload replaces it with the new instance.
    /// </summary>
    public static phy_gao_042 instance;
    /// <summary>
    /// Found by path under the 2D and 3D canvases in Start and wired to RestartScene; these two
    /// fields are private and not set from the Inspector.
    /// </summary>
    Button againButton;
    Button vragainButton;

    /// <summary>
    /// Filled by GameObject.Find in Start, so the scene must contain objects named UI_2D, UI_3D and
    /// World_Interact_UI.
    /// </summary>
    Transform canvas;
    Transform vrcanvas;
    Transform cameraMain;
    Transform canvasTB;

    /// <summary>
    /// The magnet moved by drag or by play mode; Update reads its world y each frame to derive
    /// speed.
    /// </summary>
    public Transform ciTie;
    /// <summary>
    /// rotation, rotation0 and rotation1 are pivots whose local z angle is driven, with 90 degrees
    /// as the zero position. Zeroing eases and then snaps all three to 90. After that, only
    /// rotation is deflected by speed.
    /// </summary>
    public Transform rotation;
    public Transform rotation0;
    public Transform rotation1;
    // 电表放置的地方
    public Transform dianBiaoTra;
    /// <summary>
    /// Hidden together with dianBiaoTra and the three rotation pivots while disassembled, and shown
    /// again when reassembly finishes.
    /// </summary>
    public Transform tanhuangTra;
    // 拆卸的地方
    public Transform chaiXieTra;
    // 拆卸的零件
    public Transform chaiXieCiTie;
    /// <summary>
    /// The seven chaiXie part Transforms here are unparented when disassembly starts and reparented
    /// under chaiXieTra before reassembly. Their starting poses are saved in the reset fields.
    /// </summary>
    public Transform chaiXieJiXue;
    public Transform chaiXieRuanTie;
    public Transform chaiXieXianQuan;
    public Transform chaiXieZhiZhen;
    public Transform chaiXieDaoXian;
    public Transform chaiXieTanHuang;
    /// <summary>
    /// Shown when zeroing is requested and hidden in the same frame zeroing completes.
    /// </summary>
    public Transform luosidao;
    /// <summary>
    /// Snapped back to resetForward when released inside a box near the origin. Whether it still
    /// sits at resetForward decides if the hint shows at step two.
    /// </summary>
    public Transform forward;
    public Transform forward2;
    /// <summary>
    /// The x difference between moveDir and moveTra, with rongChaZhi as a dead zone, picks the sign
    /// of the animator's Speed parameter.
    /// </summary>
    public Transform moveDir;
    public Transform moveTra;
    /// <summary>
    /// Play, pause and stop each exist as a 2D and a VR copy, and the click handlers toggle both
    /// copies so they stay in step. Child 0 of each button is its hover highlight.
    /// </summary>
    public Transform playButton;
    public Transform vrplayButton;
    public Transform pauseButton;
    public Transform vrpauseButton;
    public Transform stopButton;
    public Transform vrstopButton;
    /// <summary>
    /// Shown only while play mode is running, from the play click until stop.
    /// </summary>
    public Transform shiyitu;
    /// <summary>
    /// Arrow indicators shown during play while speed is nonzero. rotaionJianTou and banHu are
    /// flipped between z 0 and 180, and forwardJianTou between y 90 and 270, to match the sign of
    /// speed.
    /// </summary>
    public Transform leftJianTou;
    public Transform rightJianTou;
    public Transform forwardJianTou;
    public Transform rotaionJianTou;
    public Transform banHu;
    /// <summary>
    /// Part labels, of which the Update handlers show at most one at a time: the part on layer 8,
    /// or the part held by ShowLine.ObjInHandforRay in VR.
    /// </summary>
    public Transform chaiXieCiTieText;
    public Transform chaiXieJiXueText;
    public Transform chaiXieRuanTieText;
    public Transform chaiXieXianQuanText;
    public Transform chaiXieZhiZhenText;
    public Transform chaiXieDaoXianText;
    public Transform chaiXieTanHuangText;
    /// <summary>
    /// Receives the float parameter "Speed" as -moveSpeed, moveSpeed or 0 every frame.
    /// </summary>
    public Animator anim;
    public Text chaiXieText;
    public Text vrchaiXieText;

    public float posY;//每帧自动获取回零线的位置
    public float oldPosY;//上一帧自动获取回零线的位置
    /// <summary>
    /// Positive when the magnet moves down and negative when it moves up. It is clamped to
    /// ±maxSpeed before it drives the pointer.
    /// </summary>
    public float speed;//当前回零线的移动速度
    public float maxSpeed;//回零线的最大移动速度
    /// <summary>
    /// Multiplied by Time.deltaTime to form the Lerp fraction for the pointer angle. At 10 and 60
    /// fps, about 0.17 of the remaining gap closes each frame.
    /// </summary>
    public float lerpSpeed;
    /// <summary>
    /// When |speed| equals maxSpeed, the pointer target is 90 ± this value. Start sets 120, so the
    /// target range is -30 to 210 degrees.
    /// </summary>
    public float pianZhuanMax;//单次操作指针最大偏转角度

    /// <summary>
    /// Half-width of the dead zone between the moveDir and moveTra x positions in which the
    /// animator Speed is 0. Start sets it to 0.005.
    /// </summary>
    public float rongChaZhi;
    public float moveSpeed; // 线圈运动速度
    public float tiaoLingLerpSpeed; // 调零速度

    /// <summary>
    /// Not set in Start, so it comes from the Inspector. At zero the parts would never move, and
    /// isAnZhuanging or isChaiXieing would never clear.
    /// </summary>
    public float chaiXieSpeed; // 拆卸的零件的速度
    /// <summary>
    /// ciTieMoveSpeed scales Time.time inside PingPong in play mode, which sets how fast the magnet
    /// oscillates. ciTieMovePlaySpeed scales the speed derived from that motion.
    /// </summary>
    public float ciTieMoveSpeed; // 永磁体的移动速度
    public float ciTieMoveZhiZhenSpeed; // 磁铁带动指针的偏转速度
    public float ciTieMovePlaySpeed; // 磁铁移动时候的速度

    /// <summary>
    /// isTiaoLing turns on 0.2 s after the zero button and is set false only in Start. That keeps
    /// OnClickTiaoLingButton from starting zeroing twice. hadTiaoLing gates pointer deflection,
    /// play mode and step two.
    /// </summary>
    public bool isTiaoLing;
    public bool hadTiaoLing = false;
    public bool isGetOff; // 是否下班
    public bool isPlay;
    public bool isPause;
    public bool isStop;
    /// <summary>
    /// isChaiXie flips on each accepted disassembly click. isChaiXieing and isAnZhuanging are true
    /// only while parts are in flight, and the click handler ignores clicks during either.
    /// </summary>
    public bool isChaiXie;
    public bool isAnZhuanging;
    public bool isChaiXieing;

    /// <summary>
    /// Exploded-view targets for the seven parts; only their world positions are used, not their
    /// rotations.
    /// </summary>
    public Transform chaiXieCiTieTra;
    public Transform chaiXieJiXueTra;
    public Transform chaiXieRuanTieTra;
    public Transform chaiXieXianQuanTra;
    public Transform chaiXieZhiZhenTra;
    public Transform chaiXieDaoXianTra;
    public Transform chaiXieTanHuangTra;

    /// <summary>
    /// World positions captured in Start before any part moves; reassembly eases each part back to
    /// these.
    /// </summary>
    public Vector3 resetCiTiePos, resetJiXuePos, resetRuanTiePos, resetXianQuanPos, resetZhiZhenPos, resetDaoXianPos, resetTanHuangPos, resetForward, ciTieUpPos, ciTieDownPos;
    /// <summary>
    /// Local rotations captured in Start. OnClickTiaoLingButton overwrites the soft iron, coil and
    /// pointer entries with the zeroed pose, so reassembly restores that pose instead.
    /// </summary>
    public Quaternion resetCiTieLocalRotation;
    public Quaternion resetJiXueLocalRotation;
    public Quaternion resetRuanTieLocalRotation;
    public Quaternion resetXianQuanLocalRotation;
    public Quaternion resetZhiZhenLocalRotation;
    public Quaternion resetDaoXianLocalRotation;
    public Quaternion resetTanHuangLocalRotation;
    /// <summary>
    /// Current guidance step. BuZhouYi sets it to 1 from Start, and Update advances it to 2 once
    /// zeroing has finished.
    /// </summary>
    public int buZhouNum = 0;
    RaycastHit hit;

    /// <summary>
    /// Button captions paired as 2D and VR copies; ChangeLanguage fills both from the same
    /// dictionary key.
    /// </summary>
    public Text restart;
    public Text vrrestart;
    public Text tiaoLingText;
    public Text vrtiaoLingText;
    public Text chaiTx;
    public Text vrchaiTx;
    public Text yanShiDongHuaText;
    public Text vryanShiDongHuaText;
    public Text playText;
    public Text vrplayText;
    public Text pauseText;
    public Text vrpauseText;
    public Text stopText;
    public Text vrstopText;

    /// <summary>
    /// Labels on the 3D parts. Each has a matching scale Transform whose Y is stretched to the text
    /// length.
    /// </summary>
    public TextMesh ciTieText;
    public TextMesh jiXueText;
    public TextMesh ruanTieText;
    public TextMesh luoXuanTanHuangText;
    public TextMesh zhiZhenText;
    public TextMesh xianQuanText;
    public TextMesh daoXianText;
    public Transform ciTieScale;
    public Transform jiXueScale;
    public Transform ruanTieScale;
    public Transform luoXuanTanHuangScale;
    public Transform zhiZhenScale;
    public Transform xianQuanScale;
    public Transform daoXianScale;

    /// <summary>
    /// Copies localized strings into both UI copies and the 3D part labels, then resizes each
    /// label's backing object to fit its new text. It must run before the scale Transforms are
    /// shown with stale sizes, and Start calls it first for that reason.
    /// </summary>
    public void ChangeLanguage()
    {
        restart.text = Lab3D.languagesDic["restart"];
        vrrestart.text = Lab3D.languagesDic["restart"];
        tiaoLingText.text = Lab3D.languagesDic["reset"];
        vrtiaoLingText.text = Lab3D.languagesDic["reset"];
        chaiTx.text = Lab3D.languagesDic["disassembly"];
        vrchaiTx.text = Lab3D.languagesDic["disassembly"];
        yanShiDongHuaText.text = Lab3D.languagesDic["demonstration"];
        vryanShiDongHuaText.text = Lab3D.languagesDic["demonstration"];
        playText.text = Lab3D.languagesDic["play"];
        vrplayText.text = Lab3D.languagesDic["play"];
        pauseText.text = Lab3D.languagesDic["pause"];
        vrpauseText.text = Lab3D.languagesDic["pause"];
        stopText.text = Lab3D.languagesDic["stop"];
        vrstopText.text = Lab3D.languagesDic["stop"];
        ciTieText.text = Lab3D.languagesDic["permanentmagnet"];
        jiXueText.text = Lab3D.languagesDic["gearset"];
        ruanTieText.text = Lab3D.languagesDic["softiron"];
        luoXuanTanHuangText.text = Lab3D.languagesDic["horseshoemagnet"];
        zhiZhenText.text = Lab3D.languagesDic["pointer"];
        xianQuanText.text = Lab3D.languagesDic["windingset"];
        daoXianText.text = Lab3D.languagesDic["coil"];

        // The Y scale of each backing object is text length times f. A 5-character label gets 1.0
        // with f 0.2, or 0.5 when Lab3D.languageStr is non-empty and f drops to 0.1.
        float f = 0.2f;
        if (Lab3D.languageStr != "")
        {
            f = 0.1f;
        }
        ciTieScale.localScale = new Vector3(1, ciTieText.text.Length * f, 1);
        jiXueScale.localScale = new Vector3(1, jiXueText.text.Length * f, 1);
        ruanTieScale.localScale = new Vector3(1, ruanTieText.text.Length * f, 1);
        luoXuanTanHuangScale.localScale = new Vector3(1, luoXuanTanHuangText.text.Length * f, 1);
        zhiZhenScale.localScale = new Vector3(1, zhiZhenText.text.Length * f, 1);
        xianQuanScale.localScale = new Vector3(1, xianQuanText.text.Length * f, 1);
        daoXianScale.localScale = new Vector3(1, daoXianText.text.Length * f, 1);
    }

    /// <summary>
    /// Order matters here. The reset poses must be read before any part moves. BuZhouYi must run
    /// last so that buZhouNum is already 1 when Update first checks for step two.
    /// </summary>
    void Start()
    {
        // Touches only serialized fields, so it does not depend on the lookups below.
        ChangeLanguage();
        instance = this;
        canvas = GameObject.Find("UI_2D").transform;
        vrcanvas = GameObject.Find("UI_3D").transform;
        canvasTB = GameObject.Find("World_Interact_UI").transform;
        // The world-interaction canvas starts hidden.
        canvasTB.gameObject.SetActive(false);

        // Both restart buttons are found by the same child path under each canvas, and both reload
        // the scene.
        againButton = canvas.Find("UI/begin/ButtonZanTingResume").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("UI/begin/ButtonZanTingResume").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);

        // Camera start pose and scene identifiers are written into the shared Lab3D state.
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.6f, -1);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.45f, 0);
        Lab3D.currentSceneName = "phy_gao_042";
        Lab3D.currentSceneTitleName = "GalvanometerWork";
        Lab3D.currentSceneNotesName = "Themoverand";
        Lab3D.titleNamePY = "GalvanometerWork";

        // Starting state: not zeroed, not playing, stopped and assembled.
        isTiaoLing = false;
        hadTiaoLing = false;
        isGetOff = false;
        isPlay = false;
        isPause = false;
        isStop = true;
        isChaiXie = false;
        isAnZhuanging = false;

        resetCiTiePos = chaiXieCiTie.position;
        resetJiXuePos = chaiXieJiXue.position;
        resetRuanTiePos = chaiXieRuanTie.position;
        resetXianQuanPos = chaiXieXianQuan.position;
        resetZhiZhenPos = chaiXieZhiZhen.position;
        resetDaoXianPos = chaiXieDaoXian.position;
        resetTanHuangPos = chaiXieTanHuang.position;
        resetForward = forward.position;

        resetCiTieLocalRotation = chaiXieCiTie.localRotation;
        resetDaoXianLocalRotation = chaiXieDaoXian.localRotation;
        resetRuanTieLocalRotation = chaiXieRuanTie.localRotation;
        resetJiXueLocalRotation = chaiXieJiXue.localRotation;
        resetXianQuanLocalRotation = chaiXieXianQuan.localRotation;
        resetZhiZhenLocalRotation = chaiXieZhiZhen.localRotation;
        resetTanHuangLocalRotation = chaiXieTanHuang.localRotation;

        // Motion constants are assigned here, so Inspector values for these fields are overwritten
        // at start.
        ciTieUpPos = new Vector3(0.35f, 0.25f, 0);
        ciTieDownPos = new Vector3(0.35f, 0.115f, 0);
        moveSpeed = 2f;
        tiaoLingLerpSpeed = 2;
        rongChaZhi = 0.005f;
        maxSpeed = 5;
        lerpSpeed = 10;
        pianZhuanMax = 120;

        BuZhouYi();
    }

    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }

    /// <summary>
    /// Runs in a fixed order every frame. First the world-canvas raycast toggle, then magnet speed
    /// and pointer deflection (only when zeroed and assembled), then the zeroing animation and
    /// animator speed. After those come the drag labels, the install and disassembly motion, the
    /// forward reset, the VR labels and finally the step-two check.
    /// </summary>
    void Update()
    {
        // The world-space canvas accepts raycasts only while CameraMain_S.IsChange is true.
        if (CameraMain_S.IsChange)
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }

        // The pointer responds only after zeroing and outside disassembly; otherwise a grab on the
        // magnet is released further down with a hint.
        if (hadTiaoLing && !isChaiXie)
        {
            //驱动永磁体
            if (isPlay)
            {
                // If the magnet has fallen below y 0.01, it is put back upright at (0.35, 0.25, 0)
                // before play motion continues.
                if (ciTie.position.y < 0.01f)
                {
                    ciTie.eulerAngles = new Vector3(-90, -90, -90);
                    ciTie.position = new Vector3(0.35f, 0.25f, 0);
                }
                if (!isPause)
                {
                    // PingPong returns 0 to 0.18, so a swings between 0.09 and 0.27. Only the band
                    // from 0.11 to 0.25 moves the magnet, so it rests at each end for part of
                    // every cycle. Because Time.time keeps running, resuming after a pause
                    // continues from the current point in the cycle.
                    float a = 0.09f + Mathf.PingPong(Time.time * ciTieMoveSpeed, 0.18f);
                    if (a <= 0.25f && a >= 0.11f)
                    {
                        ciTie.position = new Vector3(ciTie.position.x, a, ciTie.position.z);
                        posY = ciTie.position.y;
                        // Falling y (posY below oldPosY) gives positive speed. The magnitude peaks
                        // at a = 0.18. With ciTieMovePlaySpeed 10, a = 0.18 gives 0.7 and a = 0.15
                        // gives (0.07 - 0.03) * 10 = 0.4. The speed reaches 0 at both band edges.
                        if (-(posY - oldPosY) > 0)
                        {
                            speed = (0.07f - Mathf.Abs(0.18f - a)) * ciTieMovePlaySpeed;
                        }
                        else
                        {
                            speed = -(0.07f - Mathf.Abs(0.18f - a)) * ciTieMovePlaySpeed;
                        }
                        oldPosY = posY;
                    }
                    else
                    {
                        // Outside the band the magnet holds still and speed is 0. oldPosY is
                        // pinned to the edge it left, 0.25 or 0.11, so the first frame back inside
                        // compares against that edge.
                        speed = 0;
                        if (a > 0.25f)
                        {
                            oldPosY = 0.25f;
                        }
                        else if (a < 0.115f)
                        {
                            oldPosY = 0.11f;
                        }
                    }
                }
            }
            else
            {
                // When not playing, speed follows the user's drag, but only while the magnet is on
                // layer 8 and Lab3D.mouseState is 1.
                if (ciTie.gameObject.layer == 8 && Lab3D.mouseState == 1)
                {
                    // Dropped below y 0.01: the magnet gets its upright start pose back, returns
                    // to layer 0, and ShowLine.UseObj is cleared, releasing it.
                    if (ciTie.position.y < 0.01f)
                    {
                        ciTie.eulerAngles = new Vector3(-90, -90, -90);
                        ciTie.position = new Vector3(0.35f, 0.25f, 0);
                        ciTie.gameObject.layer = 0;
                        ShowLine.UseObj = null;
                    }
                    else
                    {
                        posY = ciTie.position.y;
                        // Drag speed is the negated vertical velocity. Falling 0.01 in a 0.02 s
                        // frame gives speed 0.5, and rising gives a negative value.
                        speed = -(posY - oldPosY) / Time.deltaTime;
                        oldPosY = posY;
                    }
                }
                else
                {
                    // With no drag, speed is 0 and both samples track the current y, so the next
                    // drag starts without a jump.
                    speed = 0;
                    posY = ciTie.position.y;
                    oldPosY = ciTie.position.y;
                }
            }

            // 指针的移动
            if (speed < 0)
            {
                // For negative speed (magnet rising) in play mode, the arrows and banHu are shown
                // and turned to the rising orientation. Each angle is written only when it differs
                // from the target.
                if (isPlay)
                {
                    leftJianTou.gameObject.SetActive(true);
                    rightJianTou.gameObject.SetActive(true);
                    forwardJianTou.gameObject.SetActive(true);
                    banHu.gameObject.SetActive(true);
                    if (rotaionJianTou.localEulerAngles.z != 180)
                    {
                        rotaionJianTou.localEulerAngles = new Vector3(0, 0, 180);
                    }
                    if (banHu.localEulerAngles.z != 180)
                    {
                        banHu.localEulerAngles = new Vector3(banHu.localEulerAngles.x, banHu.localEulerAngles.y, 180);
                    }
                    if (forwardJianTou.localEulerAngles.y != 270)
                    {
                        forwardJianTou.localEulerAngles = new Vector3(forwardJianTou.localEulerAngles.x, 270, forwardJianTou.localEulerAngles.z);
                    }
                }
                // The clamp keeps the target within 90 + pianZhuanMax. With maxSpeed 5 and
                // pianZhuanMax 120, speed -2.5 targets 90 + 120 * 0.5 = 150, and anything below -5
                // targets 210.
                if (speed < -maxSpeed)
                {
                    speed = -maxSpeed;
                }
                // The pointer is skipped only when playing and paused, so it holds its last angle
                // while paused.
                if (!isPlay || !isPause)
                {
                    rotation.localEulerAngles = new Vector3(rotation.localEulerAngles.x, rotation.localEulerAngles.y, Mathf.Lerp(rotation.localEulerAngles.z, (90 + pianZhuanMax * (speed / -maxSpeed)), lerpSpeed * Time.deltaTime));
                }
            }
            else if (speed > 0)
            {
                // Mirrors the rising branch for a falling magnet. The arrows turn to z 0 and
                // forwardJianTou to y 90, and speed 2.5 targets 90 - 60 = 30.
                if (isPlay)
                {
                    leftJianTou.gameObject.SetActive(true);
                    rightJianTou.gameObject.SetActive(true);
                    forwardJianTou.gameObject.SetActive(true);
                    banHu.gameObject.SetActive(true);
                    if (rotaionJianTou.localEulerAngles.z != 0)
                    {
                        rotaionJianTou.localEulerAngles = new Vector3(0, 0, 0);
                    }
                    if (banHu.localEulerAngles.z != 0)
                    {
                        banHu.localEulerAngles = new Vector3(banHu.localEulerAngles.x, banHu.localEulerAngles.y, 0);
                    }
                    if (forwardJianTou.localEulerAngles.y != 90)
                    {
                        forwardJianTou.localEulerAngles = new Vector3(forwardJianTou.localEulerAngles.x, 90, forwardJianTou.localEulerAngles.z);
                    }
                }
                if (speed > maxSpeed)
                {
                    speed = maxSpeed;
                }
                if (!isPlay || !isPause)
                {
                    rotation.localEulerAngles = new Vector3(rotation.localEulerAngles.x, rotation.localEulerAngles.y, Mathf.Lerp(rotation.localEulerAngles.z, (90 - pianZhuanMax * (speed / maxSpeed)), lerpSpeed * Time.deltaTime));
                }
            }
            else
            {
                // Zero speed hides the arrows and banHu and eases the pointer back to 90. This
                // also runs while paused once speed is 0.
                leftJianTou.gameObject.SetActive(false);
                rightJianTou.gameObject.SetActive(false);
                forwardJianTou.gameObject.SetActive(false);
                banHu.gameObject.SetActive(false);
                rotation.localEulerAngles = new Vector3(rotation.localEulerAngles.x, rotation.localEulerAngles.y, Mathf.Lerp(rotation.localEulerAngles.z, 90, lerpSpeed * Time.deltaTime));
            }
        }
        else if (ciTie.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            // A grab on the magnet while the pointer isn't live is dropped at once. The hint asks
            // for zeroing first or, if disassembled, for reassembly.
            ciTie.gameObject.layer = 0;
            ShowLine.UseObj = null;
            if (!hadTiaoLing)
            {
                TiaoLingTiShi();
            }
            else if (isChaiXie)
            {
                AnZhuangTiShi();
            }
        }

        // 调零
        if (isTiaoLing && !hadTiaoLing)
        {
            // The three pivots ease toward z 90 together until rotation1 is no more than 90.05,
            // then all three snap to exactly 90, luosidao hides and hadTiaoLing turns on. Only
            // rotation1 is tested, so the snap happens when it arrives whatever the other two
            // read. If rotation1 already starts at or below 90.05, the snap happens on the first
            // frame.
            if (rotation1.localEulerAngles.z > 90.05f)
            {
                rotation.localEulerAngles = new Vector3(rotation.localEulerAngles.x, rotation.localEulerAngles.y, Mathf.Lerp(rotation.localEulerAngles.z, 90, Time.deltaTime * tiaoLingLerpSpeed));
                rotation0.localEulerAngles = new Vector3(rotation0.localEulerAngles.x, rotation0.localEulerAngles.y, Mathf.Lerp(rotation0.localEulerAngles.z, 90, Time.deltaTime * tiaoLingLerpSpeed));
                rotation1.localEulerAngles = new Vector3(rotation1.localEulerAngles.x, rotation1.localEulerAngles.y, Mathf.Lerp(rotation1.localEulerAngles.z, 90, Time.deltaTime * tiaoLingLerpSpeed));
            }
            else
            {
                rotation.localEulerAngles = new Vector3(rotation.localEulerAngles.x, rotation.localEulerAngles.y, 90);
                rotation0.localEulerAngles = new Vector3(rotation0.localEulerAngles.x, rotation0.localEulerAngles.y, 90);
                rotation1.localEulerAngles = new Vector3(rotation1.localEulerAngles.x, rotation1.localEulerAngles.y, 90);
                luosidao.gameObject.SetActive(false);
                hadTiaoLing = true;
            }
        }

        // If moveDir is more than rongChaZhi to the right of moveTra, Speed is -moveSpeed. More
        // than rongChaZhi to the left gives +moveSpeed. Within ±0.005, Speed is 0.
        if (moveDir.position.x > moveTra.position.x + rongChaZhi)
        {
            anim.SetFloat("Speed", -moveSpeed);
        }
        else if (moveDir.position.x < moveTra.position.x - rongChaZhi)
        {
            anim.SetFloat("Speed", moveSpeed);
        }
        else
        {
            anim.SetFloat("Speed", 0.0f);
        }

        // mouseState 0 returns the magnet and every part to layer 0 and hides all part labels.
        if (Lab3D.mouseState == 0)
        {
            ciTie.gameObject.layer = 0;
            chaiXieCiTie.gameObject.layer = 0;
            chaiXieJiXue.gameObject.layer = 0;
            chaiXieXianQuan.gameObject.layer = 0;
            chaiXieRuanTie.gameObject.layer = 0;
            chaiXieZhiZhen.gameObject.layer = 0;
            chaiXieDaoXian.gameObject.layer = 0;
            chaiXieTanHuang.gameObject.layer = 0;
            chaiXieCiTieText.gameObject.SetActive(false);
            chaiXieJiXueText.gameObject.SetActive(false);
            chaiXieRuanTieText.gameObject.SetActive(false);
            chaiXieXianQuanText.gameObject.SetActive(false);
            chaiXieZhiZhenText.gameObject.SetActive(false);
            chaiXieDaoXianText.gameObject.SetActive(false);
            chaiXieTanHuangText.gameObject.SetActive(false);
        }
        else if (Lab3D.mouseState == 1)
        {
            // With mouseState 1, the first part found on layer 8 gets its label and the others are
            // hidden. The check order is CiTie, JiXue, RuanTie, XianQuan, ZhiZhen, DaoXian,
            // TanHuang. If none is on layer 8, the labels are left as they were.
            if (chaiXieCiTie.gameObject.layer == 8)
            {
                chaiXieJiXueText.gameObject.SetActive(false);
                chaiXieRuanTieText.gameObject.SetActive(false);
                chaiXieXianQuanText.gameObject.SetActive(false);
                chaiXieZhiZhenText.gameObject.SetActive(false);
                chaiXieDaoXianText.gameObject.SetActive(false);
                chaiXieTanHuangText.gameObject.SetActive(false);
                chaiXieCiTieText.gameObject.SetActive(true);
            }
            else if (chaiXieJiXue.gameObject.layer == 8)
            {
                chaiXieCiTieText.gameObject.SetActive(false);
                chaiXieRuanTieText.gameObject.SetActive(false);
                chaiXieXianQuanText.gameObject.SetActive(false);
                chaiXieZhiZhenText.gameObject.SetActive(false);
                chaiXieDaoXianText.gameObject.SetActive(false);
                chaiXieTanHuangText.gameObject.SetActive(false);
                chaiXieJiXueText.gameObject.SetActive(true);
            }
            else if (chaiXieRuanTie.gameObject.layer == 8)
            {
                chaiXieCiTieText.gameObject.SetActive(false);
                chaiXieJiXueText.gameObject.SetActive(false);
                chaiXieXianQuanText.gameObject.SetActive(false);
                chaiXieZhiZhenText.gameObject.SetActive(false);
                chaiXieDaoXianText.gameObject.SetActive(false);
                chaiXieTanHuangText.gameObject.SetActive(false);
                chaiXieRuanTieText.gameObject.SetActive(true);
            }
            else if (chaiXieXianQuan.gameObject.layer == 8)
            {
                chaiXieCiTieText.gameObject.SetActive(false);
                chaiXieJiXueText.gameObject.SetActive(false);
                chaiXieRuanTieText.gameObject.SetActive(false);
                chaiXieZhiZhenText.gameObject.SetActive(false);
                chaiXieDaoXianText.gameObject.SetActive(false);
                chaiXieTanHuangText.gameObject.SetActive(false);
                chaiXieXianQuanText.gameObject.SetActive(true);
            }
            else if (chaiXieZhiZhen.gameObject.layer == 8)
            {
                chaiXieCiTieText.gameObject.SetActive(false);
                chaiXieJiXueText.gameObject.SetActive(false);
                chaiXieRuanTieText.gameObject.SetActive(false);
                chaiXieXianQuanText.gameObject.SetActive(false);
                chaiXieDaoXianText.gameObject.SetActive(false);
                chaiXieTanHuangText.gameObject.SetActive(false);
                chaiXieZhiZhenText.gameObject.SetActive(true);
            }
            else if (chaiXieDaoXian.gameObject.layer == 8)
            {
                chaiXieCiTieText.gameObject.SetActive(false);
                chaiXieJiXueText.gameObject.SetActive(false);
                chaiXieRuanTieText.gameObject.SetActive(false);
                chaiXieXianQuanText.gameObject.SetActive(false);
                chaiXieZhiZhenText.gameObject.SetActive(false);
                chaiXieTanHuangText.gameObject.SetActive(false);
                chaiXieDaoXianText.gameObject.SetActive(true);
            }
            else if (chaiXieTanHuang.gameObject.layer == 8)
            {
                chaiXieCiTieText.gameObject.SetActive(false);
                chaiXieJiXueText.gameObject.SetActive(false);
                chaiXieRuanTieText.gameObject.SetActive(false);
                chaiXieXianQuanText.gameObject.SetActive(false);
                chaiXieZhiZhenText.gameObject.SetActive(false);
                chaiXieDaoXianText.gameObject.SetActive(false);
                chaiXieTanHuangText.gameObject.SetActive(true);
            }
        }

        // 安装零件
        if (isAnZhuanging)
        {
            // Reassembly eases every part toward its saved world position and local rotation by
            // Time.deltaTime * chaiXieSpeed per frame. Completion is judged on positions only, all
            // seven within 0.0001. Then the exploded container hides and the assembled meter is
            // shown again.
            chaiXieCiTie.position = Vector3.Lerp(chaiXieCiTie.position, resetCiTiePos, Time.deltaTime * chaiXieSpeed);
            chaiXieJiXue.position = Vector3.Lerp(chaiXieJiXue.position, resetJiXuePos, Time.deltaTime * chaiXieSpeed);
            chaiXieRuanTie.position = Vector3.Lerp(chaiXieRuanTie.position, resetRuanTiePos, Time.deltaTime * chaiXieSpeed);
            chaiXieXianQuan.position = Vector3.Lerp(chaiXieXianQuan.position, resetXianQuanPos, Time.deltaTime * chaiXieSpeed);
            chaiXieZhiZhen.position = Vector3.Lerp(chaiXieZhiZhen.position, resetZhiZhenPos, Time.deltaTime * chaiXieSpeed);
            chaiXieDaoXian.position = Vector3.Lerp(chaiXieDaoXian.position, resetDaoXianPos, Time.deltaTime * chaiXieSpeed);
            chaiXieTanHuang.position = Vector3.Lerp(chaiXieTanHuang.position, resetTanHuangPos, Time.deltaTime * chaiXieSpeed);

            chaiXieCiTie.localRotation = Quaternion.Lerp(chaiXieCiTie.localRotation, resetCiTieLocalRotation, Time.deltaTime * chaiXieSpeed);
            chaiXieJiXue.localRotation = Quaternion.Lerp(chaiXieJiXue.localRotation, resetJiXueLocalRotation, Time.deltaTime * chaiXieSpeed);
            chaiXieRuanTie.localRotation = Quaternion.Lerp(chaiXieRuanTie.localRotation, resetRuanTieLocalRotation, Time.deltaTime * chaiXieSpeed);
            chaiXieXianQuan.localRotation = Quaternion.Lerp(chaiXieXianQuan.localRotation, resetXianQuanLocalRotation, Time.deltaTime * chaiXieSpeed);
            chaiXieZhiZhen.localRotation = Quaternion.Lerp(chaiXieZhiZhen.localRotation, resetZhiZhenLocalRotation, Time.deltaTime * chaiXieSpeed);
            chaiXieDaoXian.localRotation = Quaternion.Lerp(chaiXieDaoXian.localRotation, resetDaoXianLocalRotation, Time.deltaTime * chaiXieSpeed);
            chaiXieTanHuang.localRotation = Quaternion.Lerp(chaiXieTanHuang.localRotation, resetTanHuangLocalRotation, Time.deltaTime * chaiXieSpeed);

            if ((chaiXieCiTie.position - resetCiTiePos).magnitude < 0.0001f
                && (chaiXieZhiZhen.position - resetZhiZhenPos).magnitude < 0.0001f
                && (chaiXieRuanTie.position - resetRuanTiePos).magnitude < 0.0001f
                && (chaiXieJiXue.position - resetJiXuePos).magnitude < 0.0001f
                && (chaiXieXianQuan.position - resetXianQuanPos).magnitude < 0.0001f
                && (chaiXieDaoXian.position - resetDaoXianPos).magnitude < 0.0001f
                && (chaiXieTanHuang.position - resetTanHuangPos).magnitude < 0.0001f)
            {
                isAnZhuanging = false;
                // chaiXieTra holds the reparented parts at this point, so hiding it hides them
                // too.
                chaiXieTra.gameObject.SetActive(false);
                rotation.gameObject.SetActive(true);
                rotation0.gameObject.SetActive(true);
                rotation1.gameObject.SetActive(true);
                dianBiaoTra.gameObject.SetActive(true);
                tanhuangTra.gameObject.SetActive(true);
            }
        }
        // 拆卸零件
        if (isChaiXieing)
        {
            // Disassembly eases positions only toward the target transforms and leaves rotations
            // as they are. The flag clears when all seven parts are within 0.0001, which lets the
            // disassembly button work again.
            chaiXieCiTie.position = Vector3.Lerp(chaiXieCiTie.position, chaiXieCiTieTra.position, Time.deltaTime * chaiXieSpeed);
            chaiXieJiXue.position = Vector3.Lerp(chaiXieJiXue.position, chaiXieJiXueTra.position, Time.deltaTime * chaiXieSpeed);
            chaiXieRuanTie.position = Vector3.Lerp(chaiXieRuanTie.position, chaiXieRuanTieTra.position, Time.deltaTime * chaiXieSpeed);
            chaiXieXianQuan.position = Vector3.Lerp(chaiXieXianQuan.position, chaiXieXianQuanTra.position, Time.deltaTime * chaiXieSpeed);
            chaiXieZhiZhen.position = Vector3.Lerp(chaiXieZhiZhen.position, chaiXieZhiZhenTra.position, Time.deltaTime * chaiXieSpeed);
            chaiXieDaoXian.position = Vector3.Lerp(chaiXieDaoXian.position, chaiXieDaoXianTra.position, Time.deltaTime * chaiXieSpeed);
            chaiXieTanHuang.position = Vector3.Lerp(chaiXieTanHuang.position, chaiXieTanHuangTra.position, Time.deltaTime * chaiXieSpeed);

            if ((chaiXieCiTie.position - chaiXieCiTieTra.position).magnitude < 0.0001f
                && (chaiXieZhiZhen.position - chaiXieZhiZhenTra.position).magnitude < 0.0001f
                && (chaiXieRuanTie.position - chaiXieRuanTieTra.position).magnitude < 0.0001f
                && (chaiXieJiXue.position - chaiXieJiXueTra.position).magnitude < 0.0001f
                && (chaiXieXianQuan.position - chaiXieXianQuanTra.position).magnitude < 0.0001f
                && (chaiXieDaoXian.position - chaiXieDaoXianTra.position).magnitude < 0.0001f
                && (chaiXieTanHuang.position - chaiXieTanHuangTra.position).magnitude < 0.0001f)
            {
                isChaiXieing = false;
            }
        }

        // If forward is released inside the box x in (-0.3, 0.3), y below 0.35 while assembled, it
        // snaps back to its saved position facing y 180.
        if (Lab3D.mouseState == 0 && !isChaiXie
            && forward.position.x > -0.3f && forward.position.x < 0.3f && forward.position.y < 0.35f)
        {
            forward.position = resetForward;
            forward.localEulerAngles = new Vector3(0, 180, 0);
        }

        // In VR while disassembled, the shown label follows the GameObject name of
        // ShowLine.ObjInHandforRay. A name outside these seven leaves the labels unchanged, and
        // null hides them all.
        if (isChaiXie && CameraMain_S.IsChange)
        {
            if (ShowLine.ObjInHandforRay != null)
            {
                if (ShowLine.ObjInHandforRay.name == "CiTie")
                {
                    chaiXieCiTieText.gameObject.SetActive(true);
                    chaiXieJiXueText.gameObject.SetActive(false);
                    chaiXieRuanTieText.gameObject.SetActive(false);
                    chaiXieXianQuanText.gameObject.SetActive(false);
                    chaiXieZhiZhenText.gameObject.SetActive(false);
                    chaiXieDaoXianText.gameObject.SetActive(false);
                    chaiXieTanHuangText.gameObject.SetActive(false);
                }
                else if (ShowLine.ObjInHandforRay.name == "XianQuan")
                {
                    chaiXieCiTieText.gameObject.SetActive(false);
                    chaiXieJiXueText.gameObject.SetActive(false);
                    chaiXieRuanTieText.gameObject.SetActive(false);
                    chaiXieXianQuanText.gameObject.SetActive(true);
                    chaiXieZhiZhenText.gameObject.SetActive(false);
                    chaiXieDaoXianText.gameObject.SetActive(false);
                    chaiXieTanHuangText.gameObject.SetActive(false);
                }
                else if (ShowLine.ObjInHandforRay.name == "RuanTie")
                {
                    chaiXieCiTieText.gameObject.SetActive(false);
                    chaiXieJiXueText.gameObject.SetActive(false);
                    chaiXieRuanTieText.gameObject.SetActive(true);
                    chaiXieXianQuanText.gameObject.SetActive(false);
                    chaiXieZhiZhenText.gameObject.SetActive(false);
                    chaiXieDaoXianText.gameObject.SetActive(false);
                    chaiXieTanHuangText.gameObject.SetActive(false);
                }
                else if (ShowLine.ObjInHandforRay.name == "ZhiZhen")
                {
                    chaiXieCiTieText.gameObject.SetActive(false);
                    chaiXieJiXueText.gameObject.SetActive(false);
                    chaiXieRuanTieText.gameObject.SetActive(false);
                    chaiXieXianQuanText.gameObject.SetActive(false);
                    chaiXieZhiZhenText.gameObject.SetActive(true);
                    chaiXieDaoXianText.gameObject.SetActive(false);
                    chaiXieTanHuangText.gameObject.SetActive(false);
                }
                else if (ShowLine.ObjInHandforRay.name == "LuoXuanTanHuang")
                {
                    chaiXieCiTieText.gameObject.SetActive(false);
                    chaiXieJiXueText.gameObject.SetActive(false);
                    chaiXieRuanTieText.gameObject.SetActive(false);
                    chaiXieXianQuanText.gameObject.SetActive(false);
                    chaiXieZhiZhenText.gameObject.SetActive(false);
                    chaiXieDaoXianText.gameObject.SetActive(false);
                    chaiXieTanHuangText.gameObject.SetActive(true);
                }
                else if (ShowLine.ObjInHandforRay.name == "JiXue")
                {
                    chaiXieCiTieText.gameObject.SetActive(false);
                    chaiXieJiXueText.gameObject.SetActive(true);
                    chaiXieRuanTieText.gameObject.SetActive(false);
                    chaiXieXianQuanText.gameObject.SetActive(false);
                    chaiXieZhiZhenText.gameObject.SetActive(false);
                    chaiXieDaoXianText.gameObject.SetActive(false);
                    chaiXieTanHuangText.gameObject.SetActive(false);
                }
                else if (ShowLine.ObjInHandforRay.name == "DaoXianKuang")
                {
                    chaiXieCiTieText.gameObject.SetActive(false);
                    chaiXieJiXueText.gameObject.SetActive(false);
                    chaiXieRuanTieText.gameObject.SetActive(false);
                    chaiXieXianQuanText.gameObject.SetActive(false);
                    chaiXieZhiZhenText.gameObject.SetActive(false);
                    chaiXieDaoXianText.gameObject.SetActive(true);
                    chaiXieTanHuangText.gameObject.SetActive(false);
                }
            }
            else
            {
                chaiXieCiTieText.gameObject.SetActive(false);
                chaiXieJiXueText.gameObject.SetActive(false);
                chaiXieRuanTieText.gameObject.SetActive(false);
                chaiXieXianQuanText.gameObject.SetActive(false);
                chaiXieZhiZhenText.gameObject.SetActive(false);
                chaiXieDaoXianText.gameObject.SetActive(false);
                chaiXieTanHuangText.gameObject.SetActive(false);
            }
        }

        // This runs once: BuZhouEr sets buZhouNum to 2, so the condition fails on later frames.
        // The hint appears only if forward is still at its saved position in that frame.
        if (hadTiaoLing && buZhouNum == 1)
        {
            if (forward.position == resetForward)
            {
                QianDangBanTiShi();
            }
            BuZhouEr();
        }
    }

    /// <summary>
    /// In disassembly this only shows the reassembly hint. Otherwise the first call forces soft
    /// iron, coil and pointer into the zeroed local rotations, saves them as reset rotations, shows
    /// luosidao and starts SetIsTiaoLing. Because isTiaoLing then stays true, later calls do
    /// nothing.
    /// </summary>
    public void OnClickTiaoLingButton()
    {
        // 如果当前是拆卸操作
        if (isChaiXie)
        {
            AnZhuangTiShi();
        }
        else
        {
            // 不是调零操作的话就开始进行调零操作
            if (!isTiaoLing)
            {
                chaiXieZhiZhen.localEulerAngles = new Vector3(0, 0, 90);
                chaiXieRuanTie.localEulerAngles = new Vector3(-90, -90, -90);
                chaiXieXianQuan.localEulerAngles = new Vector3(-90, -90, -90);
                // Saved after the forced rotation, so a later reassembly restores the zeroed pose
                // rather than the one captured in Start.
                resetRuanTieLocalRotation = chaiXieRuanTie.localRotation;
                resetXianQuanLocalRotation = chaiXieXianQuan.localRotation;
                resetZhiZhenLocalRotation = chaiXieZhiZhen.localRotation;
                luosidao.gameObject.SetActive(true);
                StartCoroutine(SetIsTiaoLing());
            }
        }
    }
    /// <summary>
    /// 获取下班
    /// </summary>
    public void OnClickGetOffButton()
    {
    }
    /// <summary>
    /// 开始运动
    /// </summary>
    public void OnClickPlayButton()
    {
        // Play needs the meter assembled and zeroing finished; otherwise the matching hint is
        // shown and no state changes.
        if (!isChaiXie)
        {
            if (hadTiaoLing)
            {
                isPlay = true;
                // The magnet is tagged "Untagged" during play and tagged "TG" again by stop.
                ciTie.tag = "Untagged";
                shiyitu.gameObject.SetActive(true);
                isPause = false;
                isStop = false;
                banHu.gameObject.SetActive(true);
                forwardJianTou.gameObject.SetActive(true);
                playButton.gameObject.SetActive(false);
                vrplayButton.gameObject.SetActive(false);
                pauseButton.gameObject.SetActive(true);
                vrpauseButton.gameObject.SetActive(true);
                Lab3D.UpdatePlayerAndPlayerControl();
            }

            else
            {
                TiaoLingTiShi();
            }
        }
        else
        {
            AnZhuangTiShi();
        }
    }
    /// <summary>
    /// 暂停运动
    /// </summary>
    public void OnClickPauseButton()
    {
        // Pause leaves isPlay true and sets isPause. Update then stops moving the magnet and holds
        // the pointer while speed keeps its last value. Play clears isPause to resume.
        playButton.gameObject.SetActive(true);
        vrplayButton.gameObject.SetActive(true);
        vrpauseButton.gameObject.SetActive(false);
        pauseButton.gameObject.SetActive(false);

        isPlay = true;
        isPause = true;
        isStop = false;
    }
    /// <summary>
    /// 停止运动
    /// </summary>
    public void OnClickStopButton()
    {
        // Returns to drag mode: isPlay and isPause clear, the magnet is tagged "TG" again and the
        // play buttons show. The left, right and rotation arrows are left to Update, which hides
        // them on the first frame with zero speed.
        forwardJianTou.gameObject.SetActive(false);
        playButton.gameObject.SetActive(true);
        pauseButton.gameObject.SetActive(false);
        vrplayButton.gameObject.SetActive(true);
        vrpauseButton.gameObject.SetActive(false);
        shiyitu.gameObject.SetActive(false);

        ciTie.tag = "TG";
        isStop = true;
        banHu.gameObject.SetActive(false);

        isPause = false;
        isPlay = false;
        Lab3D.UpdatePlayerAndPlayerControl();
    }
    /// <summary>
    /// 拆卸结构，开始动画
    /// </summary>
    public void OnClickChaiXieButton()
    {
        // Clicks are ignored while zeroing is running and while parts are in flight. During play
        // the click shows the stop hint instead. Each accepted click flips isChaiXie and starts
        // either the fly-out or the fly-back that Update animates.
        if (isTiaoLing && !hadTiaoLing)
        {
            return;
        }
        if (isPlay)
        {
            StopTiShi();
            return;
        }
        if (isAnZhuanging || isChaiXieing)
        {
            return;
        }

        isChaiXie = !isChaiXie;
        if (isChaiXie)
        {
            rotation.gameObject.SetActive(false);
            rotation0.gameObject.SetActive(false);
            rotation1.gameObject.SetActive(false);
            dianBiaoTra.gameObject.SetActive(false);
            tanhuangTra.gameObject.SetActive(false);

            // Setting parent keeps each part's world position, so the lerp toward the targets
            // starts from where the part is currently shown.
            chaiXieCiTie.parent = null;
            chaiXieDaoXian.parent = null;
            chaiXieJiXue.parent = null;
            chaiXieRuanTie.parent = null;
            chaiXieTanHuang.parent = null;
            chaiXieXianQuan.parent = null;
            chaiXieZhiZhen.parent = null;

            // Shown after the parts are detached, and hidden again only when reassembly completes.
            chaiXieTra.gameObject.SetActive(true);
            Lab3D.UpdatePlayerAndPlayerControl();

            chaiXieText.text = Lab3D.languagesDic["disassembly"];
            vrchaiXieText.text = Lab3D.languagesDic["disassembly"];
            isChaiXieing = true;
        }
        else
        {
            // Reparented before the fly-back so that hiding chaiXieTra at completion takes the
            // parts with it. The flight targets world positions, so the new parent doesn't change
            // where they land.
            chaiXieCiTie.parent = chaiXieTra;
            chaiXieDaoXian.parent = chaiXieTra;
            chaiXieJiXue.parent = chaiXieTra;
            chaiXieRuanTie.parent = chaiXieTra;
            chaiXieTanHuang.parent = chaiXieTra;
            chaiXieXianQuan.parent = chaiXieTra;
            chaiXieZhiZhen.parent = chaiXieTra;

            chaiXieText.text = Lab3D.languagesDic["disassembly"];
            vrchaiXieText.text = Lab3D.languagesDic["disassembly"];

            isAnZhuanging = true;
        }
    }
    /// <summary>
    /// 进入PlayButton执行
    /// </summary>
    public void PlayButtonPointerEnter()
    {
        // Shows this button's child 0 highlight and clears the other two highlights on the same
        // canvas, so these handlers leave at most one highlight visible. The VR handlers below do
        // the same with the vr buttons.
        playButton.GetChild(0).gameObject.SetActive(true);
        pauseButton.GetChild(0).gameObject.SetActive(false);
        stopButton.GetChild(0).gameObject.SetActive(false);
    }
    /// <summary>
    /// PlayButton执行
    /// </summary>
    public void PlayButtonPointerExit()
    {
        // The exit handlers hide only their own highlight.
        playButton.GetChild(0).gameObject.SetActive(false);
    }
    /// <summary>
    /// VRPlayButton执行
    /// </summary>
    public void VRPlayButtonPointerEnter()
    {
        vrplayButton.GetChild(0).gameObject.SetActive(true);
        vrpauseButton.GetChild(0).gameObject.SetActive(false);
        vrstopButton.GetChild(0).gameObject.SetActive(false);
    }
    /// <summary>
    /// PlayButton执行
    /// </summary>
    public void VRPlayButtonPointerExit()
    {
        vrplayButton.GetChild(0).gameObject.SetActive(false);
    }
    /// <summary>
    /// 进入PauseButton执行
    /// </summary>
    public void PauseButtonPointerEnter()
    {
        pauseButton.GetChild(0).gameObject.SetActive(true);
        playButton.GetChild(0).gameObject.SetActive(false);
        stopButton.GetChild(0).gameObject.SetActive(false);
    }
    /// <summary>
    /// PauseButton执行
    /// </summary>
    public void PauseButtonPointerExit()
    {
        pauseButton.GetChild(0).gameObject.SetActive(false);
    }
    /// <summary>
    /// VRPauseButton执行
    /// </summary>
    public void VRPauseButtonPointerEnter()
    {
        vrpauseButton.GetChild(0).gameObject.SetActive(true);
        vrplayButton.GetChild(0).gameObject.SetActive(false);
        vrstopButton.GetChild(0).gameObject.SetActive(false);
    }
    /// <summary>
    /// VRPauseButton执行
    /// </summary>
    public void VRPauseButtonPointerExit()
    {
        vrpauseButton.GetChild(0).gameObject.SetActive(false);
    }
    /// <summary>
    /// 进入StopButton执行
    /// </summary>
    public void StopButtonPointerEnter()
    {
        playButton.GetChild(0).gameObject.SetActive(false);
        pauseButton.GetChild(0).gameObject.SetActive(false);
        stopButton.GetChild(0).gameObject.SetActive(true);
    }
    /// <summary>
    /// StopButton执行
    /// </summary>
    public void StopButtonPointerExit()
    {
        stopButton.GetChild(0).gameObject.SetActive(false);
    }
    /// <summary>
    /// VRStopButton执行
    /// </summary>
    public void VRStopButtonPointerEnter()
    {
        vrplayButton.GetChild(0).gameObject.SetActive(false);
        vrpauseButton.GetChild(0).gameObject.SetActive(false);
        vrstopButton.GetChild(0).gameObject.SetActive(true);
    }
    /// <summary>
    /// VRStopButton执行
    /// </summary>
    public void VRStopButtonPointerExit()
    {
        vrstopButton.GetChild(0).gameObject.SetActive(false);
    }
    /// <summary>
    /// 调零提示1
    /// </summary>
    public void TiaoLingTiShi()
    {
        // Each hint helper passes a localized string and the value 3 to
        // TiShiCtrl.instance.TiShiMess; the key must exist in Lab3D.languagesDic.
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["hint 1"], 3);
    }
    /// <summary>
    /// 铁磁围绕转轴转动
    /// </summary>
    public void QianDangBanTiShi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["hint 2"], 3);
    }
    /// <summary>
    /// 安装
    /// </summary>
    public void AnZhuangTiShi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["hint 3"], 3);
    }
    /// <summary>
    /// 停止提示
    /// </summary>
    public void StopTiShi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["stop hint"], 3);
    }
    /// <summary>
    /// 拆卸提示
    /// </summary>
    public void ChaiXieTiShi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["hint 5"], 3);
    }
    /// <summary>
    /// 第一步
    /// </summary>
    public void BuZhouYi()
    {
        // Each step helper posts a title and a description through BuZhouMess and records its step
        // number in buZhouNum. Start calls step one and Update calls step two.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["First step"], Lab3D.languagesDic["Install moving coil pin"]);
        buZhouNum = 1;
    }
    /// <summary>
    /// 第二步
    /// </summary>
    public void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["Second step"], Lab3D.languagesDic["Install the horseshoestone"]);
        buZhouNum = 2;
    }
    /// <summary>
    /// 第三步
    /// </summary>
    public void BuZhouSan()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["Third step"], Lab3D.languagesDic["Install the moving coil"]);
        buZhouNum = 3;
    }
    /// <summary>
    /// 第四步
    /// </summary>
    public void BuZhouSi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["Fourth-step"], Lab3D.languagesDic["Install the pointer"]);
        buZhouNum = 4;
    }

    /// <summary>
    /// Reloading the scene by name runs Start again on a fresh instance, so all flags and saved
    /// poses start over.
    /// </summary>
    void RestartScene()
    {
        SceneManager.LoadScene("phy_gao_042");
    }

    /// <summary>
    /// After a 0.2 s wait it sets isTiaoLing, which starts the zeroing animation in Update on the
    /// next frame. hadTiaoLing is false at that point, so the animation condition holds.
    /// </summary>
    IEnumerator SetIsTiaoLing()
    {
        yield return new WaitForSeconds(0.2f);
        // 调零状态开始
        isTiaoLing = true;
        hadTiaoLing = false;
    }
}
