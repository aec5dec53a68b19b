/*
 * Runs a lab scene in which the ball, held at a fixed offset from ciTieTra, rolls down and is
 * launched sideways from zeroZero, leaving marker clones under flashTra and, on request, a
 * computed trajectory line. Start records the offset and reset positions, then shows step 1.
 * Update runs a lineRoll/bubble animation that ends with both zeroed, handles presses and drags on
 * the start button, ciTieDir, dangBan and the ball, and moves BuZhou from 1 to 9 through a chain
 * where at most one transition fires per frame. FixedUpdate forces the ball's speed from its
 * height drop until launch, then adds one marker per physics step. The button handlers,
 * phy_gao_017_Ball, phy_gao_017_VirtualBall and Lab3D share state through public flags, the static
 * instance and the static gaoliangNum counter.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections;

public partial class phy_gao_017 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start after ChangeLanguage has run, so it stays null until this object's Start
    /// has begun.
    /// </summary>
    public static phy_gao_017 instance;
    /// <summary>
    /// Both restart buttons are found by path under MyCanvas and VRCanvas in Start, and both call
    /// RestartScene.
    /// </summary>
    Button againButton, vragainButton;
    /// <summary>
    /// cameraMain is looked up again every frame in Update, and the sign of its z decides whether
    /// marker meshes are drawn.
    /// </summary>
    Transform canvas, vrcanvas, cameraMain;
    public Transform LeftBackButtomDir, RightBackButtomDir, LeftForwardButtomDir, RightForwardButtomDir, LeftBackButtom,
        startButton, bubble, lineRoll, ball, whiteLine;
    public Rigidbody ballRigid;
    public Transform dangBan, ciTieTra, ciTieDir, flashTra, zeroZero, huaCao;
    public Text ShowFlashText, vrShowFlashText;
    public Transform DotTra, VirtualCiTie;
    public GameObject virtualBall;
    public Transform PanelControl, InfoPanel, VRInfoPanel;
    public Slider playVelocity, vrplayVelocity;
    public Transform leftFront, RightFront, RightBack;
    public LineRenderer line;
    /// <summary>
    /// startDrop marks a drop under way. isBalance starts the lineRoll/bubble animation, and
    /// isShowBalanceTiShi is set when that animation ends and unlocks the start press. isFixBallPos
    /// is set at launch from zeroZero. isChangeCiTiePos and isClickShowLineButton each stay true
    /// for one second so the step chain in Update can see them.
    /// </summary>
    public bool startDrop, isBalance, isShowFlash, isShowLine, isFixBallPos, isShowBalanceTiShi, canUpdateBuZhouQi, isChangeCiTiePos, isClickShowLineButton, isGoBack,
        isXiFu, isRemove;
    /// <summary>
    /// Captured in Start; pressing dangBan restores this rotation.
    /// </summary>
    Quaternion dangBanResetQuaternion;
    /// <summary>
    /// Distance within which a released ball snaps onto ballResetPos; Start sets it to 0.02.
    /// </summary>
    public float ballXiFuOffset;
    public float dropTime;
    /// <summary>
    /// ballResetPos is ciTieTra's position plus offsetBallToCiTie. ciTieFirstPos is the origin of
    /// every ciTieDir drag. ciTieDropPos is where ciTieTra sat at the last drop, so comparing it
    /// with the current position shows whether the existing dots are stale.
    /// </summary>
    public Vector3 ballResetPos, offsetBallToCiTie, ciTieDropPos, ciTieFirstPos, LeftBackButtomDirOldPos, RightBackButtomDirOldPos, LeftForwardButtomDirOldPos, RightForwardButtomDirOldPos;
    /// <summary>
    /// Starts at 1 in Start; only the BuZhou methods change it, each to its own fixed value.
    /// </summary>
    public int BuZhou;
    /// <summary>
    /// Copy of the static phy_gao_017_VirtualBall.gaoliangNum, refreshed once per frame in Update.
    /// </summary>
    public int gaoliangNum;
    public Text restartText, vrrestartText, tiaoPingText, vrtiaoPingText, releaseText, vrreleaseText, guijiText, vrguijiText, infoTextX, infoTextY, infoText,
        vrinfoTextX, vrinfoTextY, vrinfoText;
    void Awake()
    {
    }
    /// <summary>
    /// Fills the desktop and VR labels from Lab3D.languagesDic, then hands the VR panel texts to
    /// Lab3D.ChangePanelControlButton. Start calls it first, so it relies only on
    /// inspector-assigned Text fields and nothing Start looks up.
    /// </summary>
    public void ChangeLanguage()
    {
        restartText.text = Lab3D.languagesDic["restart"];
        vrrestartText.text = Lab3D.languagesDic["restart"];
        ShowFlashText.text = Lab3D.languagesDic["showFlash"];
        vrShowFlashText.text = Lab3D.languagesDic["showFlash"];
        tiaoPingText.text = Lab3D.languagesDic["adjust"];
        vrtiaoPingText.text = Lab3D.languagesDic["adjust"];
        releaseText.text = Lab3D.languagesDic["releaseBall"];
        vrreleaseText.text = Lab3D.languagesDic["releaseBall"];
        guijiText.text = Lab3D.languagesDic["indicationBoard"];
        vrguijiText.text = Lab3D.languagesDic["indicationBoard"];
        // Child 3 of each slider holds its label; PlayVelocityChange later rewrites the same label
        // with the value appended.
        playVelocity.transform.GetChild(3).GetComponent<Text>().text = Lab3D.languagesDic["playVelocity"];
        vrplayVelocity.transform.GetChild(3).GetComponent<Text>().text = Lab3D.languagesDic["playVelocity"];
        infoTextX.text = Lab3D.languagesDic["infoText2"];
        vrinfoTextX.text = Lab3D.languagesDic["infoText2"];
        infoTextY.text = Lab3D.languagesDic["infoText3"];
        vrinfoTextY.text = Lab3D.languagesDic["infoText3"];
        infoText.text = Lab3D.languagesDic["infoText1"];
        vrinfoText.text = Lab3D.languagesDic["infoText1"];
        Lab3D.ChangePanelControlButton(vrShowFlashText);
        Lab3D.ChangePanelControlButton(vrrestartText);
        Lab3D.ChangePanelControlButton(vrtiaoPingText);
        Lab3D.ChangePanelControlButton(vrreleaseText);
        Lab3D.ChangePanelControlButton(vrguijiText);
    }
    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }
    /// <summary>
    /// Finds the restart buttons by path, registers the scene with Lab3D, resets the flags, records
    /// the reference positions used by the ciTieTra drag and the ball snap, shows step 1, and sets
    /// global physics values.
    /// </summary>
    void Start()
    {
        ChangeLanguage();
        instance = this;
        canvas = GameObject.Find("MyCanvas").transform;
        vrcanvas = GameObject.Find("VRCanvas").transform;
        againButton = canvas.Find("TiaoZhengPannel/AgainButton_Image").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("TiaoZhengPannel/AgainButton_Image").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.6f, -1.1f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.4f, 0);
        Lab3D.currentSceneName = "phy_gao_017";
        Lab3D.currentSceneTitleName = "模拟高尔顿板";
        Lab3D.currentSceneNotesName = "phy_gao_017Notes";
        Lab3D.titleNamePY = "mni gao er deng ban";
        playVelocity.onValueChanged.AddListener(PlayVelocityChange);
        vrplayVelocity.onValueChanged.AddListener(PlayVelocityChange);
        phy_gao_017_VirtualBall.gaoliangNum = 0;
        startDrop = false;
        isBalance = false;
        isShowFlash = false;
        isShowLine = false;
        isFixBallPos = false;
        isShowBalanceTiShi = false;
        canUpdateBuZhouQi = false;
        isGoBack = false;
        isChangeCiTiePos = false;
        isRemove = false;
        // Measured once here. Every later ball placement and every ballResetPos is
        // ciTieTra.position plus this vector, so the ball keeps the same place relative to
        // ciTieTra wherever ciTieTra is dragged.
        offsetBallToCiTie = ball.position - ciTieTra.position;
        ciTieFirstPos = ciTieTra.position;
        // Equal to the start position, so the first drop is not treated as a changed ciTieTra
        // position.
        ciTieDropPos = ciTieTra.position;
        dangBanResetQuaternion = dangBan.rotation;
        ballResetPos = ciTieTra.position + offsetBallToCiTie;
        ballXiFuOffset = 0.02f;
        dropTime = 0.0f;
        LeftBackButtomDirOldPos = LeftBackButtomDir.position;
        RightBackButtomDirOldPos = RightBackButtomDir.position;
        LeftForwardButtomDirOldPos = LeftForwardButtomDir.position;
        RightForwardButtomDirOldPos = RightForwardButtomDir.position;
        BuZhou = 0;
        BuZhouYi();
        // These Physics values are global and persist into later scenes. RestartScene lowers the
        // contact offset before reloading, and the reloaded Start sets it back to 0.01.
        Physics.bounceThreshold = 0.0001f;
        Physics.sleepThreshold = 0.005f;
        Physics.defaultContactOffset = 0.01f;
        Physics.defaultSolverIterations = 3;
    }
    /// <summary>
    /// Reloads this scene; Start runs again on the new objects, so the flags and BuZhou return to
    /// their initial values.
    /// </summary>
    void RestartScene()
    {
        Physics.defaultContactOffset = 0.0001f;
        UnityEngine.SceneManagement.SceneManager.LoadScene("phy_gao_017");
    }
    /// <summary>
    /// Each frame this picks the camera, shows or hides marker meshes, runs the animation and grab
    /// handling, advances at most one step, and then sets the time scale.
    /// </summary>
    void Update()
    {
        // The VR head is used while CameraMain_S.IsChange is set; otherwise the object named
        // CameraMain is found by name every frame.
        if (CameraMain_S.IsChange)
        {
            cameraMain = ShowLine.VR_Head.transform;
        }
        else
        {
            if (!CameraMain_S.IsChange)
            {
                cameraMain = GameObject.Find("CameraMain").transform;
            }
        }
        // Marker meshes are hidden while the camera is at positive z and shown otherwise. Only
        // mesh objects that are active are touched, so any turned off elsewhere stay off.
        if (cameraMain.position.z > 0)
        {
            for (int a = flashTra.childCount - 1; a >= 0; a--)
            {
                if (flashTra.GetChild(a).GetChild(0).GetChild(0).gameObject.activeSelf)
                {
                    flashTra.GetChild(a).GetChild(0).GetChild(0).GetComponent<MeshRenderer>().enabled = false;
                }
            }
            for (int b = DotTra.childCount - 1; b >= 0; b--)
            {
                if (DotTra.GetChild(b).GetChild(1).GetChild(0).gameObject.activeSelf)
                {
                    DotTra.GetChild(b).GetChild(1).GetChild(0).GetComponent<MeshRenderer>().enabled = false;
                }
            }
        }
        else
        {
            for (int c = flashTra.childCount - 1; c >= 0; c--)
            {
                if (flashTra.GetChild(c).GetChild(0).GetChild(0).gameObject.activeSelf)
                {
                    flashTra.GetChild(c).GetChild(0).GetChild(0).GetComponent<MeshRenderer>().enabled = true;
                }
            }
            for (int d = DotTra.childCount - 1; d >= 0; d--)
            {
                if (DotTra.GetChild(d).GetChild(1).GetChild(0).gameObject.activeSelf)
                {
                    DotTra.GetChild(d).GetChild(1).GetChild(0).GetComponent<MeshRenderer>().enabled = true;
                }
            }
        }
        gaoliangNum = phy_gao_017_VirtualBall.gaoliangNum;
        // Rewritten every frame, so each FixedUpdate, and so each marker spacing, covers 0.02 s of
        // scaled time.
        Time.fixedDeltaTime = 0.02f;
        if (isBalance)
        {
            // Phase one turns lineRoll's z down at 0.5 degrees per second and slides bubble right
            // at 0.005 per second. Euler angles read back in the 0 to 360 range, so z wraps from 0
            // to just under 360. At 0.02 s per frame it reaches about 359.49 on the 51st frame,
            // enters the 359 to 359.5 window, and isGoBack flips.
            if (!isGoBack)
            {
                lineRoll.localEulerAngles = new Vector3(lineRoll.localEulerAngles.x, lineRoll.localEulerAngles.y, lineRoll.localEulerAngles.z - Time.deltaTime * 0.5f);
                bubble.localPosition = new Vector3(bubble.localPosition.x + 0.01f * Time.deltaTime * 0.5f, 0, bubble.localPosition.z);
                if (bubble.localPosition.x < 0)
                {
                    leftFront.gameObject.SetActive(true);
                }
                else if (bubble.localPosition.x > 0)
                {
                    leftFront.gameObject.SetActive(false);
                    RightFront.gameObject.SetActive(true);
                }
                if (lineRoll.localEulerAngles.z < 359.5f && lineRoll.localEulerAngles.z > 359)
                {
                    isGoBack = true;
                }
            }
            else if (lineRoll.localEulerAngles.z > 359)
            {
                // Phase two turns z back up while it is above 359. Once z passes 360 it wraps to a
                // small value, this test fails, and the else branch zeroes lineRoll and bubble.
                lineRoll.localEulerAngles = new Vector3(lineRoll.localEulerAngles.x, lineRoll.localEulerAngles.y, lineRoll.localEulerAngles.z + Time.deltaTime * 0.5f);
                bubble.localPosition = new Vector3(bubble.localPosition.x - 0.01f * Time.deltaTime * 0.5f, 0, bubble.localPosition.z);
                if (bubble.localPosition.x > 0)
                {
                    RightFront.gameObject.SetActive(false);
                    RightBack.gameObject.SetActive(true);
                }
            }
            else
            {
                lineRoll.localEulerAngles = Vector3.zero;
                bubble.localPosition = new Vector3(0, 0, bubble.localPosition.z);
                // The message and the RightBack hide happen once; isShowBalanceTiShi then unlocks
                // the start-button path below.
                if (!isShowBalanceTiShi)
                {
                    TiShiYiShuiPing();
                    RightBack.gameObject.SetActive(false);
                    isShowBalanceTiShi = true;
                }
            }
            // While the ball is on layer 8 its velocity is held at zero. Away from ballResetPos
            // its collider shrinks to 0.008, and the start path restores 0.015.
            if (ball.gameObject.layer == 8)
            {
                ballRigid.velocity = Vector3.zero;
                if (ball.position != ballResetPos)
                {
                    ball.GetComponent<SphereCollider>().radius = 0.008f;
                }
            }
            if (isShowBalanceTiShi)
            {
                // A press on the start button from layer 8 dips the button to 0.047, and a drop
                // begins only if the ball sits at ballResetPos. Clearing the layer and
                // ShowLine.UseObj afterwards makes one press fire once.
                if (startButton.gameObject.layer == 8 && Lab3D.mouseState == 1)
                {
                    startButton.localPosition = new Vector3(startButton.localPosition.x, 0.047f, startButton.localPosition.z);
                    if (ball.position == ballResetPos)
                    {
                        // ciTieTra has moved since the last drop, so the old dots no longer match.
                        // They are destroyed, the line is hidden, the count is zeroed,
                        // VirtualCiTie moves to the new spot, and isChangeCiTiePos is raised for
                        // one second for the step chain.
                        if (ciTieDropPos != ciTieTra.position)
                        {
                            isChangeCiTiePos = true;
                            StartCoroutine(SetIsChangeCiTiePosFalse());
                            VirtualCiTie.position = ciTieTra.position;
                            ciTieDropPos = ciTieTra.position;
                            // Runs from the last child down, because DestroyImmediate removes each
                            // child at once and shifts the later indices.
                            for (int f = DotTra.childCount - 1; f >= 0; f--)
                            {
                                UnityEngine.Object.DestroyImmediate(DotTra.GetChild(f).gameObject);
                            }
                            line.gameObject.SetActive(false);
                            phy_gao_017_VirtualBall.gaoliangNum = 0;
                        }
                        ball.GetComponent<SphereCollider>().radius = 0.015f;
                        startDrop = true;
                        isXiFu = false;
                        isFixBallPos = false;
                        phy_gao_017_Ball.instance.isJianSu = false;
                        ballRigid.useGravity = true;
                        // Old markers are destroyed immediately rather than at frame end, so
                        // UpdateGaoLiangNum just below counts only what remains.
                        for (int g = flashTra.childCount - 1; g >= 0; g--)
                        {
                            UnityEngine.Object.DestroyImmediate(flashTra.GetChild(g).gameObject);
                        }
                        Lab3D.UpdatePlayerAndPlayerControl();
                        UpdateGaoLiangNum();
                    }
                    startButton.gameObject.layer = 0;
                    ShowLine.UseObj = null;
                }
                else if (Lab3D.mouseState == 0)
                {
                    startButton.gameObject.layer = 0;
                    startButton.localPosition = new Vector3(startButton.localPosition.x, 0.052f, startButton.localPosition.z);
                }
            }
            // ciTieTra is placed on the ray from ciTieFirstPos along its own right axis, at the
            // handle's distance from ciTieFirstPos, so only distance counts, not direction. For
            // example, a handle 0.05 from ciTieFirstPos in any direction puts ciTieTra 0.05 along
            // right.
            if (ciTieDir.gameObject.layer == 8 && Lab3D.mouseState == 1)
            {
                // Taken before this frame's move, so during a drag ballResetPos lags one frame;
                // the else branch recomputes it once the drag ends.
                ballResetPos = ciTieTra.position + offsetBallToCiTie;
                ciTieTra.position = ciTieFirstPos + ciTieTra.right.normalized * (ciTieDir.position - ciTieFirstPos).magnitude;
                float lineLength = (ciTieTra.position - whiteLine.position).magnitude;
                // The y scale is half the whiteLine-to-ciTieTra distance, so a distance of 0.1
                // gives 0.05.
                whiteLine.localScale = new Vector3(whiteLine.localScale.x, lineLength / 2, whiteLine.localScale.z);
                // Before a drop, the ball rides along with ciTieTra at the fixed offset.
                if (!startDrop)
                {
                    ball.position = ciTieTra.position + offsetBallToCiTie;
                    ballRigid.velocity = Vector3.zero;
                }
            }
            else
            {
                // When not dragged, the handle snaps back onto ciTieTra, so the next drag starts
                // from ciTieTra's real position.
                ciTieDir.position = ciTieTra.position;
                ballResetPos = ciTieTra.position + offsetBallToCiTie;
            }
            // Pressing dangBan puts the ball back on ciTieTra, restores dangBan's starting
            // rotation and clears phy_gao_017_Ball's hadDot. Otherwise dangBan's velocity is
            // zeroed every frame.
            if (dangBan.gameObject.layer == 8 && Lab3D.mouseState == 1)
            {
                ball.position = ciTieTra.position + offsetBallToCiTie;
                ballRigid.velocity = Vector3.zero;
                dangBan.rotation = dangBanResetQuaternion;
                phy_gao_017_Ball.instance.hadDot = false;
            }
            else
            {
                dangBan.GetComponent<Rigidbody>().velocity = Vector3.zero;
            }
            // Releasing the ball within ballXiFuOffset of ballResetPos snaps it there exactly,
            // which the start checks need because they compare ball.position with ballResetPos. A
            // release 0.015 away snaps; one 0.025 away does not.
            if (ball.gameObject.layer == 8 && Lab3D.mouseState == 0)
            {
                if ((ball.position - ballResetPos).magnitude < ballXiFuOffset)
                {
                    ball.position = ballResetPos;
                    phy_gao_017_Ball.instance.hadDot = false;
                }
            }
            if (huaCao.gameObject.layer == 8 && (Lab3D.mouseState == 0 || Lab3D.mouseState == 3))
            {
                huaCao.gameObject.layer = 0;
            }
            // Shows a message when ciTieTra is dragged away from the position the existing dots
            // were made with.
            if (DotTra.childCount > 0 && ciTieTra.position != ciTieDropPos && ciTieDir.gameObject.layer == 8 && Lab3D.mouseState == 1)
            {
                TiShiCiTieWeiZhiGaiBian();//磁铁位置改变
            }
            if (Lab3D.mouseState == 0 || Lab3D.mouseState == 3)
            {
                ciTieDir.gameObject.layer = 0;
            }
            // VirtualCiTie marks that position and is visible only while dots exist.
            if (DotTra.childCount > 0)
            {
                VirtualCiTie.gameObject.SetActive(true);
            }
            else
            {
                VirtualCiTie.gameObject.SetActive(false);
            }
            // Releasing ciTieTra within 0.02 of VirtualCiTie snaps ciTieTra and the ball back onto
            // it, so the old dots match again. The inequality stops the snap and the message from
            // repeating once the two coincide.
            if (VirtualCiTie.gameObject.activeSelf)
            {
                var offset = ciTieTra.position - VirtualCiTie.position;
                if (offset.magnitude < 0.02f && Lab3D.mouseState == 0 && ciTieTra.position != VirtualCiTie.position)
                {
                    ciTieTra.position = VirtualCiTie.position;
                    ball.position = ciTieTra.position + offsetBallToCiTie;
                    ballRigid.velocity = Vector3.zero;
                    TiShiXiaoQiuWeiZhiGaiBian();
                }
            }
        }
        else if (!isShowBalanceTiShi)
        {
            // Before the animation has finished, a start press only shows a message, the button
            // and ball are kept off layer 8, and ciTieTra can still be dragged by the same rule as
            // above.
            if (startButton.gameObject.layer == 8 && Lab3D.mouseState == 1)
            {
                TiShiXianTiaoPing();
                ShowLine.UseObj = null;
            }
            startButton.localPosition = new Vector3(startButton.localPosition.x, 0.052f, startButton.localPosition.z);
            startButton.gameObject.layer = 0;
            ball.gameObject.layer = 0;
            if (ciTieDir.gameObject.layer == 8 && Lab3D.mouseState == 1)
            {
                ballResetPos = ciTieTra.position + offsetBallToCiTie;
                ciTieTra.position = ciTieFirstPos + ciTieTra.right.normalized * (ciTieDir.position - ciTieFirstPos).magnitude;
                float lineLength = (ciTieTra.position - whiteLine.position).magnitude;
                whiteLine.localScale = new Vector3(whiteLine.localScale.x, lineLength / 2, whiteLine.localScale.z);
                if (!startDrop)
                {
                    ball.position = ciTieTra.position + offsetBallToCiTie;
                    ballRigid.velocity = Vector3.zero;
                }
            }
            else
            {
                ciTieDir.position = ciTieTra.position;
                ballResetPos = ciTieTra.position + offsetBallToCiTie;
            }
        }
        // These checks run in order and at most one fires per frame; every branch except the
        // canUpdateBuZhouQi one also requires a specific BuZhou.
        if (lineRoll.localEulerAngles == Vector3.zero && BuZhou == 1)
        {
            BuZhouEr();
        }
        else if (startDrop && BuZhou == 2)
        {
            BuZhouSan();
        }
        else if (DotTra.childCount > 4 && BuZhou == 3)
        {
            BuZhouSi();
        }
        else if (line.gameObject.activeSelf && BuZhou == 4)
        {
            BuZhouWu();
        }
        else if (phy_gao_017_VirtualBall.gaoliangNum > 0 && BuZhou == 5)
        {
            BuZhouLiu();
        }
        else if (isChangeCiTiePos && startDrop && BuZhou == 6)
        {
            // While isChangeCiTiePos is true this step-6 branch wins and keeps setting the flag.
            // The next branch runs only after the one-second coroutine clears isChangeCiTiePos,
            // and only once a new highlight exists, since the ciTieTra move zeroed gaoliangNum.
            canUpdateBuZhouQi = true;
        }
        else if (canUpdateBuZhouQi && phy_gao_017_VirtualBall.gaoliangNum > 0)
        {
            BuZhouQi();
            TiShiPinShanFa();//频闪法
            canUpdateBuZhouQi = false;
        }
        else if (isShowFlash && BuZhou == 6)
        {
            BuZhouQi();
            TiShiPinShanFa();//频闪法
        }
        else if (isShowFlash && startDrop && BuZhou == 7)
        {
            BuZhouBa();
        }
        else if (line.gameObject.activeSelf && isClickShowLineButton && BuZhou == 8)
        {
            // isClickShowLineButton is true for only one second after the line is drawn, so step 9
            // needs a line press while step 8 is current.
            BuZhouJiu();
        }
        // The slider speed applies only after launch from zeroZero, while the ball is dropping and
        // above 0.0525; at all other times the scene runs at normal speed.
        if (isFixBallPos && ball.position.y > 0.0525f && startDrop)
        {
            Time.timeScale = playVelocity.value;
        }
        else
        {
            Time.timeScale = 1;
        }
        // huaCao can't stay on layer 8 while a drop runs.
        if (startDrop && huaCao.gameObject.layer == 8)
        {
            huaCao.gameObject.layer = 0;
        }
    }

    void FixedUpdate()
    {
        if (startDrop && !isFixBallPos)
        {
            // Speed is set to sqrt(2 * 9.81 * drop below ballResetPos), keeping the direction the
            // physics gives but forcing the magnitude. For example, 0.05 below gives sqrt(0.981),
            // about 0.99. A zero velocity normalizes to zero, so gravity has to start the motion.
            ballRigid.velocity = ballRigid.velocity.normalized * Mathf.Sqrt(19.62f * (ballResetPos.y - ball.position.y));
        }
        // The ball counts as reaching the launch point once its x reaches the template
        // virtualBall's x.
        if (startDrop && ball.position.x >= virtualBall.transform.position.x)
        {
            if (ball.position.y > (zeroZero.position.y - 0.3f))
            {
                // Runs once per drop. The ball jumps to zeroZero with a horizontal speed of 0.3
                // plus 10 times ciTieTra's height above 0.4117775; for example, 0.01 above gives
                // 0.4. The template is then hidden, so each clone is made inactive and must be
                // activated.
                if (!isFixBallPos)
                {
                    ball.position = zeroZero.position;
                    ballRigid.velocity = new Vector3(0.3f + 10 * (ciTieTra.position.y - 0.4117775f), 0, 0);
                    virtualBall.gameObject.SetActive(false);
                    isFixBallPos = true;
                }
                // Between zeroZero's height and 0.005 above huaCao, each step places a clone at
                // the ball's height. Its x is where a horizontal launch at the ball's current x
                // speed would be, with tt = sqrt(2h/9.81) as the time to fall h. For example, h =
                // 0.05 gives tt of about 0.101 s, and at 0.4 the clone sits 0.040 past zeroZero.
                if (ball.position.y > (huaCao.position.y + 0.005f) && zeroZero.position.y >= ball.position.y)
                {
                    var tt = Mathf.Sqrt(2 * (zeroZero.position.y - ball.position.y) / 9.81f);
                    GameObject go = Instantiate(virtualBall);
                    go.gameObject.SetActive(true);
                    // With markers hidden, new clones get no collider and child 3 off, the same
                    // state ShowFlashButtonOnClick sets when hiding.
                    if (!isShowFlash)
                    {
                        go.GetComponent<BoxCollider>().enabled = false;
                        go.transform.GetChild(3).gameObject.SetActive(false);
                    }
                    go.transform.position = new Vector3(zeroZero.position.x + ballRigid.velocity.x * tt, ball.position.y, ball.position.z);
                    go.transform.SetParent(flashTra);
                    Lab3D.UpdatePlayerAndPlayerControl();
                }
            }
        }
    }

    /// <summary>
    /// Start press from a button. It first requires the animation to be finished, and at step 7 it
    /// moves the ball back to ballResetPos. A drop begins only when none is running and the ball is
    /// at ballResetPos.
    /// </summary>
    public void StartButtonOnClick()
    {
        if (!isBalance || !isShowBalanceTiShi)
        {
            TiShiXianTiaoPing();
            return;
        }
        if (BuZhou == 7)
        {
            ball.position = ballResetPos;
        }
        if (!startDrop && ball.position == ballResetPos)
        {
            if (ciTieDropPos != ciTieTra.position)
            {
                isChangeCiTiePos = true;
                StartCoroutine(SetIsChangeCiTiePosFalse());
                VirtualCiTie.position = ciTieTra.position;
                ciTieDropPos = ciTieTra.position;
                for (int a = DotTra.childCount - 1; a >= 0; a--)
                {
                    UnityEngine.Object.DestroyImmediate(DotTra.GetChild(a).gameObject);
                }
                line.gameObject.SetActive(false);
                phy_gao_017_VirtualBall.gaoliangNum = 0;
            }
            ball.GetComponent<SphereCollider>().radius = 0.015f;
            startDrop = true;
            isXiFu = false;
            isFixBallPos = false;
            phy_gao_017_Ball.instance.isJianSu = false;
            ciTieDropPos = ciTieTra.position;
            ballRigid.useGravity = true;
            for (int b = flashTra.childCount - 1; b >= 0; b--)
            {
                UnityEngine.Object.DestroyImmediate(flashTra.GetChild(b).gameObject);
            }
            Lab3D.UpdatePlayerAndPlayerControl();
        }
        // Recounted whether or not a drop started.
        UpdateGaoLiangNum();
    }
    public void BalacneButtonOnClick()
    {
        isBalance = true;
    }
    #region 显示闪电
    /// <summary>
    /// Showing enables each clone's collider and child 3. Hiding disables them, also hides children
    /// 0 to 2 of highlighted clones, and swaps both labels.
    /// </summary>
    public void ShowFlashButtonOnClick()
    {
        isShowFlash = !isShowFlash;
        if (isShowFlash)
        {
            for (int a = 0; a < flashTra.childCount; a++)
            {
                flashTra.GetChild(a).GetComponent<BoxCollider>().enabled = true;
                flashTra.GetChild(a).GetChild(3).gameObject.SetActive(true);
            }
            Lab3D.UpdatePlayerAndPlayerControl();
            ShowFlashText.text = Lab3D.languagesDic["closeFlash"];
            vrShowFlashText.text = Lab3D.languagesDic["closeFlash"];
        }
        else
        {
            for (int b = 0; b < flashTra.childCount; b++)
            {
                flashTra.GetChild(b).GetComponent<BoxCollider>().enabled = false;
                if (flashTra.GetChild(b).GetComponent<phy_gao_017_VirtualBall>().isgaoliang)
                {
                    flashTra.GetChild(b).GetChild(0).gameObject.SetActive(false);
                    flashTra.GetChild(b).GetChild(1).gameObject.SetActive(false);
                    flashTra.GetChild(b).GetChild(2).gameObject.SetActive(false);
                }
                flashTra.GetChild(b).GetChild(3).gameObject.SetActive(false);
            }
            ShowFlashText.text = Lab3D.languagesDic["showFlash"];
            vrShowFlashText.text = Lab3D.languagesDic["showFlash"];
        }
    }
    #endregion
    #region 显示路径
    /// <summary>
    /// Needs more than four dots, or, with markers shown, more than four marker clones. Otherwise
    /// one of two messages is shown and nothing is drawn.
    /// </summary>
    public void ShowLineButtonOnClick()
    {
        if (DotTra.childCount <= 4)
        {
            if (!isShowFlash)
            {
                TiShiJiXuCaiDian();
                return;
            }
            if (flashTra.childCount <= 4)
            {
                TiShiJiangDiGaoDu();
                return;
            }
        }

        line.transform.gameObject.SetActive(true);
        // Same launch-speed formula as FixedUpdate, taken from ciTieTra's current height.
        float w = 0.3f + 10 * (ciTieTra.position.y - 0.4117775f);
        // Point a lies 0.001*a below zeroZero and w*sqrt(2*0.001*a/9.81) across it; for example, a
        // = 100 with w = 0.3 gives 0.1 down and about 0.043 across. Indices 0 to 299 are written,
        // so the LineRenderer needs at least 300 positions.
        for (int a = 0; a < 300; a++)
        {
            line.SetPosition(a, zeroZero.position + new Vector3(Mathf.Sqrt(0.002f * a / 9.81f) * w, -0.001f * a, 0.0127f));
        }

        // Held true for one second so the step chain can move from 8 to 9.
        isClickShowLineButton = true;
        StartCoroutine(SetIsClickShowLineButtonfalse());
    }
    #endregion
    /// <summary>
    /// Recounts highlighted marker clones and dots from zero into the static counter. Every
    /// flashTra child must carry phy_gao_017_VirtualBall and every DotTra child
    /// phy_gao_017_BlackDot.
    /// </summary>
    public void UpdateGaoLiangNum()
    {
        phy_gao_017_VirtualBall.gaoliangNum = 0;
        for (int a = 0; a < flashTra.childCount; a++)
        {
            if (flashTra.GetChild(a).GetComponent<phy_gao_017_VirtualBall>().isgaoliang)
            {
                phy_gao_017_VirtualBall.gaoliangNum++;
            }
        }
        for (int b = 0; b < DotTra.childCount; b++)
        {
            if (DotTra.GetChild(b).GetComponent<phy_gao_017_BlackDot>().isgaoliang)
            {
                phy_gao_017_VirtualBall.gaoliangNum++;
            }
        }
    }
    /// <summary>
    /// Keeps both sliders and both labels in step. Setting the other slider's value calls this
    /// listener again, but a slider calls back only when its value changes, so the echo ends after
    /// one round. The label shows one decimal, so 2 reads 2.0.
    /// </summary>
    public void PlayVelocityChange(float f)
    {
        vrplayVelocity.value = f;
        playVelocity.value = f;
        playVelocity.transform.GetChild(3).GetComponent<Text>().text =
            string.Format(Lab3D.languagesDic["playVelocity"] + ":{0:F1}", f);
        vrplayVelocity.transform.GetChild(3).GetComponent<Text>().text =
            string.Format(Lab3D.languagesDic["playVelocity"] + ":{0:F1}", f);
    }
    #region Buzhou
    /// <summary>
    /// Each BuZhou method shows its step message through TiShiCtrl and sets BuZhou to its own
    /// number; Start calls this first one and Update's chain calls the rest.
    /// </summary>
    public void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["step"] + "1", Lab3D.languagesDic["step1"]);
        BuZhou = 1;
    }
    public void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["step"] + "2", Lab3D.languagesDic["step2"]);
        BuZhou = 2;
    }
    public void BuZhouSan()
    {
        BuZhou = 3;
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["step"] + "3", Lab3D.languagesDic["step3"]);
    }
    public void BuZhouSi()
    {
        BuZhou = 4;
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["step"] + "4", Lab3D.languagesDic["step4"]);
    }
    public void BuZhouWu()
    {
        BuZhou = 5;
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["step"] + "5", Lab3D.languagesDic["step5"]);
    }
    public void BuZhouLiu()
    {
        BuZhou = 6;
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["step"] + "6", Lab3D.languagesDic["step6"]);
    }
    public void BuZhouQi()
    {
        BuZhou = 7;
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["step"] + "7", Lab3D.languagesDic["step7"]);
    }
    public void BuZhouBa()
    {
        BuZhou = 8;
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["step"] + "8", Lab3D.languagesDic["step8"]);
    }
    public void BuZhouJiu()
    {
        BuZhou = 9;
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["step"] + "9", Lab3D.languagesDic["step9"]);
    }
    #endregion
    #region 一些提示
    /// <summary>
    /// Each TiShi method shows one message from Lab3D.languagesDic through TiShiCtrl, with a
    /// different second argument per message.
    /// </summary>
    static void TiShiYiShuiPing()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["tishiYiShuiPing"], 3);
    }
    static void TiShiCiTieWeiZhiGaiBian()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["tishiCiTieWeiZhiGaiBian"], 7f);
    }
    static void TiShiXianTiaoPing()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["tishiXianTiaoPing"], 3f);
    }
    static void TiShiXiaoQiuWeiZhiGaiBian()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["tishiXiaoQiuWeiZhiGaiBian"], 7);
    }
    static void TiShiPinShanFa()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["tishiPinShanFa"], 6);
    }
    static void TiShiJiangDiGaoDu()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["tishiJiangDiGaoDu"], 8);
    }
    static void TiShiJiXuCaiDian()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["tishiJiXuCaiDian"], 6);
    }
    #endregion
    /// <summary>
    /// Puts the physics step back to 0.02 when this object is destroyed, the same value Update
    /// writes every frame.
    /// </summary>
    public void OnDestroy()
    {
        Time.fixedDeltaTime = 0.02f;
    }
    /// <summary>
    /// Clears isChangeCiTiePos one second after a drop with a moved ciTieTra. WaitForSeconds counts
    /// scaled time, so a slider speed below 1 stretches this window in real time.
    /// </summary>
    IEnumerator SetIsChangeCiTiePosFalse()
    {
        yield return new WaitForSeconds(1);
        isChangeCiTiePos = false;
    }
    /// <summary>
    /// Clears isClickShowLineButton one second after the line is drawn.
    /// </summary>
    IEnumerator SetIsClickShowLineButtonfalse()
    {
        yield return new WaitForSeconds(1);
        isClickShowLineButton = false;
    }
    public void OnApplicationQuit()
    {

    }
}
