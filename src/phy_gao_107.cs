/*
 * Runs an interactive lab scene with two balls and three attach points (rightCiTieTra, upCiTieTra,
 * downCiTieTra), each moved by dragging its paired ...Dir handle. Update handles several things in
 * turn: handle dragging, keeping attached balls glued to their points, the bubble animation that
 * unlocks release, snapping loose balls onto nearby points, and moving a falling ball to zeroZero
 * with a horizontal speed taken from the height of upCiTieTra. FixedUpdate shapes the speed on the
 * guide, spawns virtualBall copies under flashTra and writes the three LineRenderer paths.
 * ReleaseButtonOnClick starts a drop and ResetButtonOnClick puts the balls back on the points
 * stored in recordPosUp and recordPosDown. The flags isClickBalance, isShowBalanceTiShi, isDrop
 * and isResetPos, together with BuZhouNum, fix the order: the balance animation must finish before
 * any release is accepted.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
using vJiGl01UUJfXfNWas3;

public partial class phy_gao_107 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start rather than Awake, so code that reads it before this component's Start
    /// runs does not get this instance.
    /// </summary>
    public static phy_gao_107 instance;
    private Button againButton;
    private Button vragainButton;

    private Transform canvas;
    private Transform vrcanvas;

    /// <summary>
    /// Each attach point is a pair: the ...Tra transform that balls attach to and a ...Dir handle
    /// moved by the pointer. Update copies handle movement into the Tra transform while the handle
    /// is held, and snaps the handle back otherwise.
    /// </summary>
    public Transform rightCiTieTra;
    public Transform rightCiTieDir;
    public Transform rightLine;
    public Transform rightScale;

    public Transform upCiTieTra;
    public Transform upCiTieDir;
    public Transform upWhiteLine;
    public Transform downCiTieTra;
    public Transform downCiTieDir;
    public Transform downWhiteLine;
    public Transform bubble;

    public Transform ballUp;
    public Transform ballDown;
    /// <summary>
    /// Either ball can attach to any of the three points; which point each one uses is read from
    /// its phy_gao_107_Ball.xiFuTra, not from these names.
    /// </summary>
    public Rigidbody ballUpRigid;
    public Rigidbody ballDownRigid;
    /// <summary>
    /// Crossing zeroZero's x moves a falling ball here, and all three trajectory lines are measured
    /// from this point.
    /// </summary>
    public Transform zeroZero;
    public Transform redButton;
    /// <summary>
    /// These remember the point each ball last sat on; ResetButtonOnClick restores from them and
    /// the line code chooses lines from them. Start overwrites any inspector value.
    /// </summary>
    public Transform recordPosUp;
    public Transform recordPosDown;
    public Transform PanelControl;
    public Transform flashTra;
    public Transform upGuiDao;
    public Text flashText;
    public Text vrflashText;
    public GameObject virtualBall;
    public Transform lineUp;
    public Transform lineDown;
    public Transform lineRight;
    public LineRenderer lineUpRenderer;
    public LineRenderer lineDownRenderer;
    public LineRenderer lineRightRenderer;
    public Transform buZhouTraVR;
    public Transform tiShiTraVR;

    /// <summary>
    /// Snap radius; Start sets it to 0.04, overriding the inspector value.
    /// </summary>
    public float xiFuOffset;
    /// <summary>
    /// The two ...ToBall vectors are fixed offsets from a point to an attached ball's centre; the
    /// three ...XiFuPos values are snap targets and must be recomputed whenever their point moves.
    /// </summary>
    Vector3 upCiTieFirstPos, downCiTieFirstPos, RightCiTieToBall, LeftCiTieToBall, oldDropPosition, RightXiFuPos, UpXiFuPos, DownXiFuPos;
    public Slider playVelocity;
    public Slider vrplayVelocity;

    public Transform leftFront;
    public Transform RightFront;
    public Transform RightBack;
    private Transform mainCamera;
    public AudioSource audioSource;
    /// <summary>
    /// Advanced from 1 to 5 as each prompt is shown; Update and ReleaseButtonOnClick compare it to
    /// decide when the next prompt is due.
    /// </summary>
    private int BuZhouNum;

    /// <summary>
    /// Deepest drop below zeroZero reached in this drop, in thousandths of a unit, capped at 320;
    /// it sets how many trajectory points follow the ball.
    /// </summary>
    public int lineNum;

    /// <summary>
    /// isGoBack marks the bubble's return leg; isShowBalanceTiShi is set once the bubble settles
    /// and unlocks release; isDrop is set by release and cleared by reset or by grabbing a ball;
    /// isResetPos marks that the ball was already moved to zeroZero in this drop.
    /// </summary>
    public bool isGoBack;
    public bool isShowBalanceTiShi;
    public bool isClickBalance;
    public bool isDrop;
    public bool isResetPos;
    public bool isShowFlash;
    public Text restartText;
    public Text vrrestartText;
    public Text balanceTx;
    public Text vrbalanceTx;
    public Text releaseTx;
    public Text vrreleaseTx;
    public Text resetTx;
    public Text vrresetTx;


    void Awake()
    {
    }


    /// <summary>
    /// Each label is looked up in Lab3D.languagesDic under a key from DyyVDbaRvM1YfIq9il.KX0HrYNeb;
    /// each desktop label and its vr twin use the same key.
    /// </summary>
    public void ChangeLanguage()
    {
        restartText.text = Lab3D.languagesDic[DyyVDbaRvM1YfIq9il.KX0HrYNeb(35642)];
        vrrestartText.text = Lab3D.languagesDic[DyyVDbaRvM1YfIq9il.KX0HrYNeb(35642)];
        flashText.text = Lab3D.languagesDic[DyyVDbaRvM1YfIq9il.KX0HrYNeb(41030)];
        vrflashText.text = Lab3D.languagesDic[DyyVDbaRvM1YfIq9il.KX0HrYNeb(41030)];
        // The slider caption is child index 3 of each slider; PlayVelocityChange later writes a
        // formatted value into the same child.
        playVelocity.transform.GetChild(3).GetComponent<Text>().text =
            Lab3D.languagesDic[DyyVDbaRvM1YfIq9il.KX0HrYNeb(39968)];
        vrplayVelocity.transform.GetChild(3).GetComponent<Text>().text =
            Lab3D.languagesDic[DyyVDbaRvM1YfIq9il.KX0HrYNeb(39968)];
        balanceTx.text = Lab3D.languagesDic[DyyVDbaRvM1YfIq9il.KX0HrYNeb(46122)];
        vrbalanceTx.text = Lab3D.languagesDic[DyyVDbaRvM1YfIq9il.KX0HrYNeb(46122)];
        releaseTx.text = Lab3D.languagesDic[DyyVDbaRvM1YfIq9il.KX0HrYNeb(41014)];
        vrreleaseTx.text = Lab3D.languagesDic[DyyVDbaRvM1YfIq9il.KX0HrYNeb(41014)];
        resetTx.text = Lab3D.languagesDic[DyyVDbaRvM1YfIq9il.KX0HrYNeb(93372)];
        vrresetTx.text = Lab3D.languagesDic[DyyVDbaRvM1YfIq9il.KX0HrYNeb(93372)];
    }

    void Start()
    {
        // Runs before instance and the canvases are assigned, which works because it only touches
        // serialized references.
        ChangeLanguage();
        instance = this;
        // GameObject.Find matches only active objects, so both canvases must be active when Start
        // runs.
        canvas = GameObject.Find(DyyVDbaRvM1YfIq9il.KX0HrYNeb(498)).transform;
        vrcanvas = GameObject.Find(DyyVDbaRvM1YfIq9il.KX0HrYNeb(4228))
            .transform;
        againButton = canvas.Find(DyyVDbaRvM1YfIq9il.KX0HrYNeb(35754))
            .GetComponent<Button>();
        // The desktop and vr restart buttons share one handler.
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find(DyyVDbaRvM1YfIq9il.KX0HrYNeb(35754))
            .GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);
        Lab3D.labScene.initCameraPosition1 = new Vector3(0.03f, 0.62f, -1.1f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0.03f, 0.41f, 0f);
        Lab3D.currentSceneName = "phy_gao_107";
        Lab3D.currentSceneTitleName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(93388);
        Lab3D.currentSceneNotesName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(93412);
        Lab3D.titleNamePY = DyyVDbaRvM1YfIq9il.KX0HrYNeb(93498);
        // Both sliders share one handler, which keeps them equal.
        playVelocity.onValueChanged.AddListener(PlayVelocityChange);
        vrplayVelocity.onValueChanged.AddListener(PlayVelocityChange);
        // These starting positions are the base of the drag projection in Update.
        upCiTieFirstPos = upCiTieTra.position;
        downCiTieFirstPos = downCiTieTra.position;
        isClickBalance = false;
        isGoBack = false;
        isShowBalanceTiShi = false;
        isDrop = false;
        isResetPos = false;
        isShowFlash = false;
        xiFuOffset = 0.04f;
        RightCiTieToBall = new Vector3(0f, -0.0261f, 0f);
        LeftCiTieToBall = new Vector3(0.0344738f, -0.0167622f, 0f);
        oldDropPosition = Vector3.zero;
        // Snap targets are computed from the starting points; Update refreshes them whenever a
        // point is dragged.
        RightXiFuPos = rightCiTieTra.position + RightCiTieToBall;
        UpXiFuPos = upCiTieTra.position + LeftCiTieToBall;
        DownXiFuPos = downCiTieTra.position + LeftCiTieToBall;
        // The records start on two different points, so a ResetButtonOnClick before any release
        // takes its else branch.
        recordPosUp = upCiTieTra;
        recordPosDown = downCiTieTra;
        BuZhouNum = 0;
        lineNum = 0;
        // These Physics settings are global and stay in effect after the scene unloads;
        // RestartScene lowers defaultContactOffset before reloading, and this line sets it back.
        Physics.bounceThreshold = 0.0001f;
        Physics.sleepThreshold = 0.005f;
        Physics.defaultContactOffset = 0.01f;
        Physics.defaultSolverIterations = 3;
        audioSource = this.GetComponent<AudioSource>();
        // BuZhouYi sets BuZhouNum to 1, which the prompt progression at the end of Update waits
        // on.
        BuZhouYi();
    }

    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }

    void Update()
    {
        // The handle counts as held only while it is on layer 8 and Lab3D.mouseState is 1.
        if (rightCiTieDir.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            // The scale follows the handle's x distance from rightLine times 10; for example, 0.05
            // apart gives a y scale of 0.5.
            rightScale.localScale = new Vector3(rightScale.localScale.x,
                (rightCiTieDir.position.x - rightLine.position.x) * 10f, rightScale.localScale.z);
            // RightXiFuPos is refreshed so that snapping uses the moved point.
            rightCiTieTra.position = rightCiTieDir.position;
            RightXiFuPos = rightCiTieTra.position + RightCiTieToBall;
            // Called on every dragged frame, it re-attaches both balls at their recorded points
            // and clears isDrop, so moving a point cancels a drop in progress.
            ResetButtonOnClick();
        }
        else
        {
            // When not held, the handle is pulled back onto its point and its layer cleared, so a
            // later mouseState of 1 alone does not resume the drag.
            rightCiTieDir.position = rightCiTieTra.position;
            rightCiTieDir.gameObject.layer = 0;
        }

        if (upCiTieDir.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            // Only the length of the handle's offset is used, so the point moves along
            // upCiTieDir.right by that distance whichever way the handle is pulled; a handle 0.03
            // from upCiTieFirstPos puts the point 0.03 along right. downCiTieTra gets the same
            // displacement, so both points move together.
            upCiTieTra.position = upCiTieFirstPos +
                                  upCiTieDir.right.normalized * (upCiTieDir.position - upCiTieFirstPos).magnitude;
            float upLength = (upCiTieDir.position - upWhiteLine.position).magnitude;
            // Both white lines get half the handle-to-line distance as their y scale; for example,
            // 0.2 gives 0.1.
            upWhiteLine.localScale = new Vector3(upWhiteLine.localScale.x, upLength / 2f, upWhiteLine.localScale.z);
            downCiTieTra.position = downCiTieFirstPos +
                                    upCiTieDir.right.normalized * (upCiTieDir.position - upCiTieFirstPos).magnitude;
            downWhiteLine.localScale =
                new Vector3(downWhiteLine.localScale.x, upLength / 2f, downWhiteLine.localScale.z);
            UpXiFuPos = upCiTieTra.position + LeftCiTieToBall;
            DownXiFuPos = downCiTieTra.position + LeftCiTieToBall;
            ResetButtonOnClick();
        }
        else
        {
            upCiTieDir.position = upCiTieTra.position;
            upCiTieDir.gameObject.layer = 0;
        }

        if (downCiTieDir.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            // Mirrors the upCiTieDir block with the roles swapped: dragging the lower handle also
            // moves the upper point by the same amount.
            downCiTieTra.position = downCiTieFirstPos +
                                    downCiTieDir.right.normalized *
                                    (downCiTieDir.position - downCiTieFirstPos).magnitude;
            float downLength = (downCiTieDir.position - downWhiteLine.position).magnitude;
            downWhiteLine.localScale =
                new Vector3(downWhiteLine.localScale.x, downLength / 2f, downWhiteLine.localScale.z);
            upCiTieTra.position = upCiTieFirstPos +
                                  downCiTieDir.right.normalized * (downCiTieDir.position - downCiTieFirstPos).magnitude;
            upWhiteLine.localScale = new Vector3(upWhiteLine.localScale.x, downLength / 2f, upWhiteLine.localScale.z);
            UpXiFuPos = upCiTieTra.position + LeftCiTieToBall;
            DownXiFuPos = downCiTieTra.position + LeftCiTieToBall;
            ResetButtonOnClick();
        }
        else
        {
            downCiTieDir.position = downCiTieTra.position;
            downCiTieDir.gameObject.layer = 0;
        }

        // An attached ball is re-placed at its point plus the matching offset every frame, so it
        // follows a dragged point; the right point uses RightCiTieToBall and the other two use
        // LeftCiTieToBall.
        if (ballUp.GetComponent<phy_gao_107_Ball>().isXiFu)
        {
            if (ballUp.GetComponent<phy_gao_107_Ball>().xiFuTra == upCiTieTra)
            {
                ballUp.position = upCiTieTra.position + LeftCiTieToBall;
            }
            else if (ballUp.GetComponent<phy_gao_107_Ball>().xiFuTra == downCiTieTra)
            {
                ballUp.position = downCiTieTra.position + LeftCiTieToBall;
            }
            else if (ballUp.GetComponent<phy_gao_107_Ball>().xiFuTra == rightCiTieTra)
            {
                ballUp.position = rightCiTieTra.position + RightCiTieToBall;
            }
        }

        if (ballDown.GetComponent<phy_gao_107_Ball>().isXiFu)
        {
            if (ballDown.GetComponent<phy_gao_107_Ball>().xiFuTra == upCiTieTra)
            {
                ballDown.position = upCiTieTra.position + LeftCiTieToBall;
            }
            else if (ballDown.GetComponent<phy_gao_107_Ball>().xiFuTra == downCiTieTra)
            {
                ballDown.position = downCiTieTra.position + LeftCiTieToBall;
            }
            else if (ballDown.GetComponent<phy_gao_107_Ball>().xiFuTra == rightCiTieTra)
            {
                ballDown.position = rightCiTieTra.position + RightCiTieToBall;
            }
        }

        if (isClickBalance)
        {
            if (!isGoBack)
            {
                // The bubble advances 0.005 units per second (0.01 × 0.5), and its local y is
                // forced to 0; from x = -0.005 it reaches the turning threshold after about 2 s.
                bubble.localPosition = new Vector3(bubble.localPosition.x + 0.01f * Time.deltaTime * 0.5f, 0f,
                    bubble.localPosition.z);
                if (bubble.localPosition.x < 0f)
                {
                    // leftFront shows while the bubble is left of 0 and is swapped for RightFront
                    // once it passes 0.
                    leftFront.gameObject.SetActive(true);
                }
                else if (bubble.localPosition.x > 0f)
                {
                    leftFront.gameObject.SetActive(false);
                    RightFront.gameObject.SetActive(true);
                }

                // At 0.005 the bubble turns back.
                if (bubble.localPosition.x > 0.005f)
                {
                    isGoBack = true;
                }
            }
            else if (bubble.localPosition.x > 0f)
            {
                // The return leg uses the same rate, and RightBack replaces RightFront while x is
                // still positive.
                bubble.localPosition = new Vector3(bubble.localPosition.x - 0.01f * Time.deltaTime * 0.5f, 0f,
                    bubble.localPosition.z);
                if (bubble.localPosition.x > 0f)
                {
                    RightFront.gameObject.SetActive(false);
                    RightBack.gameObject.SetActive(true);
                }
            }
            else
            {
                // Once x is 0 or below, the bubble is set to exactly 0, removing the last frame's
                // undershoot.
                if (bubble.localPosition != new Vector3(0f, 0f, bubble.localPosition.z))
                {
                    bubble.localPosition = new Vector3(0f, 0f, bubble.localPosition.z);
                }

                // The prompt, the hiding and the flag happen once; setting isShowBalanceTiShi is
                // what unlocks the red button, ReleaseButtonOnClick and step 2.
                if (!isShowBalanceTiShi)
                {
                    TiShiYiTiaoPing();
                    RightBack.gameObject.SetActive(false);
                    isShowBalanceTiShi = true;
                }
            }
        }

        // The fixed step is forced back to 0.02 on every frame, whatever else changed it.
        Time.fixedDeltaTime = 0.02f;

        if (isShowBalanceTiShi)
        {
            // A press sinks the button to y 0.045 and releases once, because the layer is cleared
            // at once; the button rises back to 0.05 when the mouse state returns to 0.
            if (redButton.gameObject.layer == 8 && Lab3D.mouseState == 1)
            {
                redButton.gameObject.layer = 0;
                ShowLine.UseObj = null;
                redButton.position = new Vector3(redButton.position.x, 0.045f, redButton.position.z);
                ReleaseButtonOnClick();
            }
            else if (Lab3D.mouseState == 0)
            {
                redButton.position = new Vector3(redButton.position.x, 0.05f, redButton.position.z);
            }
        }
        else if (redButton.gameObject.layer == 8)
        {
            // Pressing before the balance has finished only shows the prompt; clearing the layer
            // makes it fire once per press.
            NoBalanceTiShi();
            redButton.gameObject.layer = 0;
            ShowLine.UseObj = null;
        }

        if (!isDrop)
        {
            // Snapping waits until the mouse is up, so a ball still in hand is not grabbed.
            // Targets are tried in the order right, up, down, and the first one within xiFuOffset
            // wins. A target is skipped when the other ball already holds it, so snapping never
            // puts both balls on one point.
            if (!ballUp.GetComponent<phy_gao_107_Ball>().isXiFu && Lab3D.mouseState == 0)
            {
                if ((ballUp.position - RightXiFuPos).magnitude < xiFuOffset &&
                    ballDown.GetComponent<phy_gao_107_Ball>().xiFuTra != rightCiTieTra)
                {
                    // A snap zeroes the velocity, turns off gravity, records the point and clears
                    // the grab state.
                    ballUp.position = RightXiFuPos;
                    ballUp.GetComponent<phy_gao_107_Ball>().isXiFu = true;
                    ballUp.GetComponent<phy_gao_107_Ball>().xiFuTra = rightCiTieTra;
                    ballUpRigid.useGravity = false;
                    ballUpRigid.velocity = Vector3.zero;
                    recordPosUp = rightCiTieTra;
                    ballUp.gameObject.layer = 0;
                    ShowLine.UseObj = null;
                }
                else if ((ballUp.position - UpXiFuPos).magnitude < xiFuOffset &&
                         ballDown.GetComponent<phy_gao_107_Ball>().xiFuTra != upCiTieTra)
                {
                    ballUp.position = UpXiFuPos;
                    ballUp.GetComponent<phy_gao_107_Ball>().isXiFu = true;
                    ballUp.GetComponent<phy_gao_107_Ball>().xiFuTra = upCiTieTra;
                    ballUpRigid.useGravity = false;
                    ballUpRigid.velocity = Vector3.zero;
                    recordPosUp = upCiTieTra;
                    ballUp.gameObject.layer = 0;
                    ShowLine.UseObj = null;
                }
                else if ((ballUp.position - DownXiFuPos).magnitude < xiFuOffset &&
                         ballDown.GetComponent<phy_gao_107_Ball>().xiFuTra != downCiTieTra)
                {
                    ballUp.position = DownXiFuPos;
                    ballUp.GetComponent<phy_gao_107_Ball>().isXiFu = true;
                    ballUp.GetComponent<phy_gao_107_Ball>().xiFuTra = downCiTieTra;
                    ballUpRigid.useGravity = false;
                    ballUpRigid.velocity = Vector3.zero;
                    recordPosUp = downCiTieTra;
                    ballUp.gameObject.layer = 0;
                    ShowLine.UseObj = null;
                }
            }

            // Same rules for ballDown; it runs after ballUp in the same frame, so a point ballUp
            // has just taken already blocks ballDown.
            if (!ballDown.GetComponent<phy_gao_107_Ball>().isXiFu && Lab3D.mouseState == 0)
            {
                if ((ballDown.position - RightXiFuPos).magnitude < xiFuOffset &&
                    ballUp.GetComponent<phy_gao_107_Ball>().xiFuTra != rightCiTieTra)
                {
                    ballDown.position = RightXiFuPos;
                    ballDown.GetComponent<phy_gao_107_Ball>().isXiFu = true;
                    ballDown.GetComponent<phy_gao_107_Ball>().xiFuTra = rightCiTieTra;
                    ballDownRigid.useGravity = false;
                    ballDownRigid.velocity = Vector3.zero;
                    recordPosDown = rightCiTieTra;
                    ballDown.gameObject.layer = 0;
                    ShowLine.UseObj = null;
                }
                else if ((ballDown.position - UpXiFuPos).magnitude < xiFuOffset &&
                         ballUp.GetComponent<phy_gao_107_Ball>().xiFuTra != upCiTieTra)
                {
                    ballDown.position = UpXiFuPos;
                    ballDown.GetComponent<phy_gao_107_Ball>().isXiFu = true;
                    ballDown.GetComponent<phy_gao_107_Ball>().xiFuTra = upCiTieTra;
                    ballDownRigid.useGravity = false;
                    ballDownRigid.velocity = Vector3.zero;
                    recordPosDown = upCiTieTra;
                    ballDown.gameObject.layer = 0;
                    ShowLine.UseObj = null;
                }
                else if ((ballDown.position - DownXiFuPos).magnitude < xiFuOffset &&
                         ballUp.GetComponent<phy_gao_107_Ball>().xiFuTra != downCiTieTra)
                {
                    ballDown.position = DownXiFuPos;
                    ballDown.GetComponent<phy_gao_107_Ball>().isXiFu = true;
                    ballDown.GetComponent<phy_gao_107_Ball>().xiFuTra = downCiTieTra;
                    ballDownRigid.useGravity = false;
                    ballDownRigid.velocity = Vector3.zero;
                    recordPosDown = downCiTieTra;
                    ballDown.gameObject.layer = 0;
                    ShowLine.UseObj = null;
                }
            }

            if (isShowBalanceTiShi)
            {
                // After the balance, any loose ball is held still with a small collider radius
                // until release sets 0.015.
                if (ballUp.GetComponent<phy_gao_107_Ball>().xiFuTra == null)
                {
                    ballUpRigid.useGravity = false;
                    ballUpRigid.velocity = Vector3.zero;
                    ballUp.GetComponent<SphereCollider>().radius = 0.008f;
                }

                if (ballDown.GetComponent<phy_gao_107_Ball>().xiFuTra == null)
                {
                    ballDownRigid.useGravity = false;
                    ballDownRigid.velocity = Vector3.zero;
                    ballDown.GetComponent<SphereCollider>().radius = 0.008f;
                }
            }
        }
        else if (isShowBalanceTiShi)
        {
            // Floor clamp: a ball below 0.065 is lifted to 0.06511216, the same height used for
            // the lower ball and the lines.
            if (ballUp.position.y < 0.065f)
            {
                ballUp.position = new Vector3(ballUp.position.x, 0.06511216f, ballUp.position.z);
            }

            if (ballDown.position.y < 0.065f)
            {
                ballDown.position = new Vector3(ballDown.position.x, 0.06511216f, ballDown.position.z);
            }

            // Neither ball is on the right point, so they sit on up and down; the ball from up
            // crossing zeroZero's x moves both balls.
            if (ballUp.GetComponent<phy_gao_107_Ball>().xiFuTra != rightCiTieTra &&
                ballDown.GetComponent<phy_gao_107_Ball>().xiFuTra != rightCiTieTra)
            {
                if (ballUp.GetComponent<phy_gao_107_Ball>().xiFuTra == upCiTieTra)
                {
                    // isResetPos makes this happen once per drop; ReleaseButtonOnClick clears it.
                    if (ballUp.position.x > zeroZero.position.x && !isResetPos)
                    {
                        isResetPos = true;
                        ballUp.position = zeroZero.position;
                        // The speed is 0.3 + 10 × (upCiTieTra.y − 0.4117775); for example, y =
                        // 0.4317775 gives 0.5, and the starting height 0.4117775 gives 0.3. The
                        // other ball is put on the floor under zeroZero with the same x speed, so
                        // both start together.
                        ballUpRigid.velocity = new Vector3(0.3f + 10f * (upCiTieTra.position.y - 0.4117775f), 0f, 0f);
                        ballDown.position = new Vector3(zeroZero.position.x, 0.06511216f, zeroZero.position.z);
                        ballDownRigid.velocity = new Vector3(ballUpRigid.velocity.x, 0f, 0f);
                    }
                }
                else if (ballDown.GetComponent<phy_gao_107_Ball>().xiFuTra == upCiTieTra)
                {
                    if (ballDown.position.x > zeroZero.position.x && !isResetPos)
                    {
                        isResetPos = true;
                        ballDown.position = zeroZero.position;
                        ballDownRigid.velocity =
                            new Vector3(0.3f + 10f * (upCiTieTra.position.y - 0.4117775f), 0f, 0f);
                        ballUp.position = new Vector3(zeroZero.position.x, 0.06511216f, zeroZero.position.z);
                        ballUpRigid.velocity = new Vector3(ballDownRigid.velocity.x, 0f, 0f);
                    }
                }
            }
            else if (ballUp.GetComponent<phy_gao_107_Ball>().xiFuTra == downCiTieTra)
            {
                // One ball is on the right point and the other on down: that ball re-enters on the
                // floor under zeroZero, and its speed still comes from upCiTieTra's height.
                if (ballUp.position.x > zeroZero.position.x && !isResetPos)
                {
                    isResetPos = true;
                    ballUp.position = new Vector3(zeroZero.position.x, 0.06511216f, zeroZero.position.z);
                    ballUpRigid.velocity = new Vector3(0.3f + 10f * (upCiTieTra.position.y - 0.4117775f), 0f, 0f);
                }
            }
            else if (ballDown.GetComponent<phy_gao_107_Ball>().xiFuTra == downCiTieTra)
            {
                if (ballDown.position.x > zeroZero.position.x && !isResetPos)
                {
                    isResetPos = true;
                    ballDown.position = new Vector3(zeroZero.position.x, 0.06511216f, zeroZero.position.z);
                    ballDownRigid.velocity = new Vector3(0.3f + 10f * (upCiTieTra.position.y - 0.4117775f), 0f, 0f);
                }
            }
            else if (ballUp.GetComponent<phy_gao_107_Ball>().xiFuTra == upCiTieTra)
            {
                if (ballUp.position.x > zeroZero.position.x && !isResetPos)
                {
                    isResetPos = true;
                    // Ball from up paired with one on the right point: the right-side ball is
                    // dropped at this moment, by turning on gravity and clearing isXiFu, so both
                    // start together.
                    ballUp.position = zeroZero.position;
                    ballUpRigid.velocity = new Vector3(0.3f + 10f * (upCiTieTra.position.y - 0.4117775f), 0f, 0f);
                    ballDownRigid.useGravity = true;
                    ballDownRigid.velocity = new Vector3(0f, 0f, 0f);
                    ballDown.GetComponent<phy_gao_107_Ball>().isXiFu = false;
                }
            }
            else if (ballDown.GetComponent<phy_gao_107_Ball>().xiFuTra == upCiTieTra)
            {
                if (ballDown.position.x > zeroZero.position.x && !isResetPos)
                {
                    isResetPos = true;
                    ballDown.position = zeroZero.position;
                    ballDownRigid.velocity = new Vector3(0.3f + 10f * (upCiTieTra.position.y - 0.4117775f), 0f, 0f);
                    ballUpRigid.useGravity = true;
                    ballUpRigid.velocity = new Vector3(0f, 0f, 0f);
                    ballUp.GetComponent<phy_gao_107_Ball>().isXiFu = false;
                }
            }

            // Motion is kept in the plane z = -0.0406, with z velocity zeroed.
            ballUpRigid.velocity = new Vector3(ballUpRigid.velocity.x, ballUpRigid.velocity.y, 0f);
            ballUp.position = new Vector3(ballUp.position.x, ballUp.position.y, -0.0406f);
            ballDownRigid.velocity = new Vector3(ballDownRigid.velocity.x, ballDownRigid.velocity.y, 0f);
            ballDown.position = new Vector3(ballDown.position.x, ballDown.position.y, -0.0406f);
            if (isResetPos)
            {
                // The guide collider is switched off after the move; ReleaseButtonOnClick turns it
                // back on.
                upGuiDao.GetComponent<MeshCollider>().enabled = false;
            }
        }

        if (ballUp.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            // Grabbing a ball clears both balls' xiFuTra, cancels the drop and freezes both
            // bodies; recordPosUp and recordPosDown are left alone, so a reset still knows the
            // previous points.
            ballUp.GetComponent<phy_gao_107_Ball>().isXiFu = false;
            ballUp.GetComponent<phy_gao_107_Ball>().xiFuTra = null;
            ballDown.GetComponent<phy_gao_107_Ball>().xiFuTra = null;
            isDrop = false;
            ballUpRigid.velocity = Vector3.zero;
            ballUpRigid.useGravity = false;
            ballDownRigid.velocity = Vector3.zero;
            ballDownRigid.useGravity = false;
        }
        else
        {
            ballUp.gameObject.layer = 0;
        }

        if (ballDown.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            ballDown.GetComponent<phy_gao_107_Ball>().isXiFu = false;
            ballUp.GetComponent<phy_gao_107_Ball>().xiFuTra = null;
            ballDown.GetComponent<phy_gao_107_Ball>().xiFuTra = null;
            isDrop = false;
            ballUpRigid.velocity = Vector3.zero;
            ballUpRigid.useGravity = false;
            ballDownRigid.velocity = Vector3.zero;
            ballDownRigid.useGravity = false;
        }
        else
        {
            ballDown.gameObject.layer = 0;
        }

        // Prompt progression: step 1 moves to 2 once the balance is done, and 2 moves to 3 on a
        // drop; 3 moves to 4 in ReleaseButtonOnClick.
        if (isShowBalanceTiShi && BuZhouNum == 1)
        {
            BuZhouEr();
        }
        else if (isDrop && BuZhouNum == 2)
        {
            BuZhouSan();
            ResetTiShi();
        }
        else if (BuZhouNum == 4 && isDrop &&
                 ballUp.GetComponent<phy_gao_107_Ball>().xiFuTra != downCiTieTra &&
                 ballDown.GetComponent<phy_gao_107_Ball>().xiFuTra != downCiTieTra)
        {
            // Step 5 needs a drop in which neither ball is on the down point.
            BuZhouWu();
        }

        // The slider's time scale applies only while a moved ball is still above 0.0652, just over
        // the 0.06511216 floor, during a drop; otherwise time runs at 1.
        if (isResetPos && (ballUp.position.y > 0.0652f || ballDown.position.y > 0.0652f) && isDrop)
        {
            Time.timeScale = playVelocity.value;
        }
        else
        {
            Time.timeScale = 1f;
        }

        if (ballDown.gameObject.layer == 0)
        {
            // A ball not on layer 8 is unparented every frame.
            ballDown.parent = null;
        }

        if (ballUp.gameObject.layer == 0)
        {
            ballUp.parent = null;
        }
    }

    void LateUpdate()
    {
    }

    void FixedUpdate()
    {
        // Before the move to zeroZero, the speed is set to sqrt(2 × 9.81 × h), with h the snap
        // height minus the current height, keeping the direction; h = 0.05 gives about 0.99. A
        // ball at rest normalizes to zero and stays at zero until gravity moves it.
        if (isDrop && !isResetPos)
        {
            if (ballUp.position.x < zeroZero.position.x)
            {
                if (ballUp.GetComponent<phy_gao_107_Ball>().xiFuTra == upCiTieTra)
                {
                    ballUpRigid.velocity = ballUpRigid.velocity.normalized *
                                           Mathf.Sqrt(2 * 9.81f * (UpXiFuPos.y - ballUp.position.y));
                }
                else if (ballUp.GetComponent<phy_gao_107_Ball>().xiFuTra == downCiTieTra)
                {
                    ballUpRigid.velocity = ballUpRigid.velocity.normalized *
                                           Mathf.Sqrt(2 * 9.81f * (DownXiFuPos.y - ballUp.position.y));
                }
            }

            if (ballDown.position.x < zeroZero.position.x)
            {
                if (ballDown.GetComponent<phy_gao_107_Ball>().xiFuTra == upCiTieTra)
                {
                    ballDownRigid.velocity = ballDownRigid.velocity.normalized *
                                             Mathf.Sqrt(2 * 9.81f * (UpXiFuPos.y - ballDown.position.y));
                }
                else if (ballDown.GetComponent<phy_gao_107_Ball>().xiFuTra == downCiTieTra)
                {
                    ballDownRigid.velocity = ballDownRigid.velocity.normalized *
                                             Mathf.Sqrt(2 * 9.81f * (DownXiFuPos.y - ballDown.position.y));
                }
            }
        }

        // Copies are spawned only after the move, with both canJump flags set and either ball
        // moving right faster than 0.1.
        if (isDrop && isResetPos && ballDown.GetComponent<phy_gao_107_Ball>().canJump &&
            ballUp.GetComponent<phy_gao_107_Ball>().canJump &&
            (ballDownRigid.velocity.x > 0.1f || ballUpRigid.velocity.x > 0.1f))
        {
            Vector3 ballDistance = ballUp.position - ballDown.position;
            // Both balls must also be more than 0.01 apart, one must be above 0.087, and both must
            // be left of x 0.225.
            if (ballDistance.magnitude > 0.01f &&
                (ballUp.position.y > 0.087f || ballDown.position.y > 0.087f) &&
                ballUp.position.x < 0.225f && ballDown.position.x < 0.225f)
            {
                if (ballUpRigid.useGravity)
                {
                    // One copy per gravity-driven ball, placed each fixed step under flashTra, so
                    // ShowFlashButtonOnClick toggles them together and ReleaseButtonOnClick
                    // deletes them.
                    GameObject tempBall = Instantiate(virtualBall);
                    tempBall.gameObject.SetActive(true);
                    tempBall.transform.SetParent(flashTra);
                    tempBall.transform.position = ballUp.position;
                    // A downward speed between -0.1962 and 0 is replaced by -0.0981, and the z
                    // speed is zeroed.
                    if (ballUpRigid.velocity.y >= -0.1962f && ballUpRigid.velocity.y < 0f)
                    {
                        ballUpRigid.velocity = new Vector3(ballUpRigid.velocity.x, -0.0981f, 0f);
                    }
                }

                if (ballDownRigid.useGravity)
                {
                    GameObject tempBall = Instantiate(virtualBall);
                    tempBall.gameObject.SetActive(true);
                    tempBall.transform.SetParent(flashTra);
                    tempBall.transform.position = ballDown.position;
                    if (ballDownRigid.velocity.y >= -0.1962f && ballDownRigid.velocity.y < 0f)
                    {
                        ballDownRigid.velocity = new Vector3(ballDownRigid.velocity.x, -0.0981f, 0f);
                    }
                }
            }
        }

        if (isDrop && isResetPos)
        {
            if (recordPosUp == upCiTieTra || recordPosDown == upCiTieTra)
            {
                if (isShowFlash)
                {
                    lineUp.gameObject.SetActive(true);
                }
                else
                {
                    lineUp.gameObject.SetActive(false);
                }

                // Same formula as the speed given at the move, so the drawn path matches the
                // launch speed.
                float speedX = 0.3f + 10f * (upCiTieTra.position.y - 0.4117775f);
                if (recordPosUp == upCiTieTra)
                {
                    // lineNum only grows in a drop; a ball 0.05 below zeroZero gives 50.
                    // ReleaseButtonOnClick resets it to 0.
                    if ((int) ((zeroZero.position.y - ballUp.position.y) * 1000f) > lineNum)
                    {
                        lineNum = (int) ((zeroZero.position.y - ballUp.position.y) * 1000f);
                    }
                }
                else if (recordPosDown == upCiTieTra)
                {
                    if ((int) ((zeroZero.position.y - ballDown.position.y) * 1000f) > lineNum)
                    {
                        lineNum = (int) ((zeroZero.position.y - ballDown.position.y) * 1000f);
                    }
                }

                if (lineNum > 320)
                {
                    lineNum = 320;
                }

                // The renderer needs at least 320 positions. Point c sits 0.001c below zeroZero
                // and speedX × sqrt(2 × 0.001c / 9.81) to the right, the fall time times the
                // speed; c = 100 with speedX 0.5 gives about 0.0714. Points past lineNum repeat
                // point lineNum, so the line stops at the ball's depth.
                for (int c = 0; c < 320; c++)
                {
                    if (c > lineNum)
                    {
                        lineUpRenderer.SetPosition(c,
                            zeroZero.position + new Vector3(
                                Mathf.Sqrt((0.002f) * lineNum / 9.81f) * speedX,
                                -0.001f * lineNum,
                                0f));
                    }
                    else
                    {
                        lineUpRenderer.SetPosition(c,
                            zeroZero.position + new Vector3(
                                Mathf.Sqrt((0.002f) * c / 9.81f) * speedX,
                                -0.001f * c,
                                0f));
                    }
                }
            }

            if (recordPosUp == downCiTieTra || recordPosDown == downCiTieTra)
            {
                if (isShowFlash)
                {
                    lineDown.gameObject.SetActive(true);
                }
                else
                {
                    lineDown.gameObject.SetActive(false);
                }

                // The lower path is a floor-height segment from under zeroZero to the ball; its
                // end moves only while the ball's x speed is positive, so it stays at the ball's
                // furthest point.
                lineDownRenderer.SetPosition(0, new Vector3(zeroZero.position.x,
                    0.06511216f, zeroZero.position.z));
                if (recordPosUp == downCiTieTra && ballUpRigid.velocity.x > 0f)
                {
                    lineDownRenderer.SetPosition(1, new Vector3(ballUp.position.x,
                        0.06511216f, zeroZero.position.z));
                }
                else if (recordPosDown == downCiTieTra && ballDownRigid.velocity.x > 0f)
                {
                    lineDownRenderer.SetPosition(1, new Vector3(ballDown.position.x,
                        0.06511216f, zeroZero.position.z));
                }
            }

            if (recordPosUp == rightCiTieTra || recordPosDown == rightCiTieTra)
            {
                if (isShowFlash)
                {
                    lineRight.gameObject.SetActive(true);
                }
                else
                {
                    lineRight.gameObject.SetActive(false);
                }

                // The right path is a vertical segment at the right point's x, from zeroZero's
                // height down to the ball's current height.
                lineRightRenderer.SetPosition(0, new Vector3(rightCiTieTra.position.x,
                    zeroZero.position.y, zeroZero.position.z));
                if (recordPosUp == rightCiTieTra)
                {
                    lineRightRenderer.SetPosition(1, new Vector3(rightCiTieTra.position.x,
                        ballUp.position.y, zeroZero.position.z));
                }
                else
                {
                    lineRightRenderer.SetPosition(1, new Vector3(rightCiTieTra.position.x,
                        ballDown.position.y, zeroZero.position.z));
                }
            }
        }

        if (Lab3D.mouseState == 0)
        {
            // ShowLine.UseObj is cleared on every fixed step in which the mouse state is 0.
            ShowLine.UseObj = null;
        }
    }

    #region//按钮响应

    public void BalanceButtonOnClick()
    {
        // This only starts the bubble animation; after it finishes the flag stays true, so the
        // settled branch keeps the bubble at 0.
        isClickBalance = true;
    }

    public void ReleaseButtonOnClick()
    {
        // Checks in order: the balance must be done, then both balls must be attached; each
        // failure shows its own prompt and does nothing else.
        if (!isShowBalanceTiShi)
        {
            NoBalanceTiShi();
        }
        else if (!ballUp.GetComponent<phy_gao_107_Ball>().isXiFu ||
                 !ballDown.GetComponent<phy_gao_107_Ball>().isXiFu)
        {
            TiShiFangShangCiTie();
        }
        else
        {
            upGuiDao.GetComponent<MeshCollider>().enabled = true;
            // With neither ball on the right point, both balls fall. Otherwise only the ball on
            // down, or failing that the ball on up, is released, and the right-side ball stays
            // until Update releases it.
            if (ballUp.GetComponent<phy_gao_107_Ball>().xiFuTra != rightCiTieTra &&
                ballDown.GetComponent<phy_gao_107_Ball>().xiFuTra != rightCiTieTra)
            {
                ballUp.GetComponent<phy_gao_107_Ball>().isXiFu = false;
                ballDown.GetComponent<phy_gao_107_Ball>().isXiFu = false;
                ballUpRigid.useGravity = true;
                ballDownRigid.useGravity = true;
            }
            else if (ballUp.GetComponent<phy_gao_107_Ball>().xiFuTra == downCiTieTra)
            {
                ballUp.GetComponent<phy_gao_107_Ball>().isXiFu = false;
                ballUpRigid.useGravity = true;
            }
            else if (ballDown.GetComponent<phy_gao_107_Ball>().xiFuTra == downCiTieTra)
            {
                ballDown.GetComponent<phy_gao_107_Ball>().isXiFu = false;
                ballDownRigid.useGravity = true;
            }
            else if (ballUp.GetComponent<phy_gao_107_Ball>().xiFuTra == upCiTieTra)
            {
                ballUp.GetComponent<phy_gao_107_Ball>().isXiFu = false;
                ballUpRigid.useGravity = true;
            }
            else if (ballDown.GetComponent<phy_gao_107_Ball>().xiFuTra == upCiTieTra)
            {
                ballDown.GetComponent<phy_gao_107_Ball>().isXiFu = false;
                ballDownRigid.useGravity = true;
            }

            // The records are copied from xiFuTra, including a ball left on the right point, for
            // later resets and line choice.
            recordPosUp = ballUp.GetComponent<phy_gao_107_Ball>().xiFuTra;
            recordPosDown = ballDown.GetComponent<phy_gao_107_Ball>().xiFuTra;
            ballUp.GetComponent<phy_gao_107_Ball>().canJump = true;
            ballDown.GetComponent<phy_gao_107_Ball>().canJump = true;
            isResetPos = false;
            isDrop = true;
            ballUpRigid.velocity = Vector3.zero;
            ballDownRigid.velocity = Vector3.zero;
            // The collider radius goes back to 0.015 from the 0.008 used while waiting.
            ballUp.GetComponent<SphereCollider>().radius = 0.015f;
            ballDown.GetComponent<SphereCollider>().radius = 0.015f;
            lineNum = 0;
            // Step 4 needs step 3, an upCiTieTra moved since the last release, and neither ball on
            // the right point. The release that led to step 3 ran at step 2 and stored its
            // position here, so the next release only counts if the point was moved.
            if (BuZhouNum == 3 && oldDropPosition != upCiTieTra.position &&
                ballUp.GetComponent<phy_gao_107_Ball>().xiFuTra != rightCiTieTra &&
                ballDown.GetComponent<phy_gao_107_Ball>().xiFuTra != rightCiTieTra)
            {
                BuZhouSi();
            }

            oldDropPosition = upCiTieTra.position;
            // Children are destroyed from the last index down, because DestroyImmediate removes
            // each one at once and shifts later indices.
            for (int i = flashTra.childCount - 1; i >= 0; i--)
            {
                DestroyImmediate(flashTra.GetChild(i).gameObject);
            }

            lineUp.gameObject.SetActive(false);
            lineDown.gameObject.SetActive(false);
            lineRight.gameObject.SetActive(false);
        }
    }

    public void ResetButtonOnClick()
    {
        // Equal records: both balls are split between up and right, or between up and down when
        // the shared point is down.
        if (recordPosUp == recordPosDown)
        {
            if (recordPosUp == rightCiTieTra || recordPosUp == upCiTieTra)
            {
                ballUp.GetComponent<phy_gao_107_Ball>().xiFuTra = upCiTieTra;
                recordPosUp = upCiTieTra;
                ballUp.position = UpXiFuPos;
                ballDown.GetComponent<phy_gao_107_Ball>().xiFuTra = rightCiTieTra;
                recordPosDown = rightCiTieTra;
                ballDown.position = RightXiFuPos;
            }
            else if (recordPosUp == downCiTieTra)
            {
                ballUp.GetComponent<phy_gao_107_Ball>().xiFuTra = upCiTieTra;
                recordPosUp = upCiTieTra;
                ballUp.position = UpXiFuPos;
                ballDown.GetComponent<phy_gao_107_Ball>().xiFuTra = downCiTieTra;
                recordPosDown = downCiTieTra;
                ballDown.position = DownXiFuPos;
            }

            ballUp.GetComponent<phy_gao_107_Ball>().isXiFu = true;
            ballUpRigid.velocity = Vector3.zero;
            ballUpRigid.useGravity = false;
            ballDown.GetComponent<phy_gao_107_Ball>().isXiFu = true;
        }
        else
        {
            // Different records: each ball goes back to its own recorded point and its snap
            // target.
            ballUp.GetComponent<phy_gao_107_Ball>().xiFuTra = recordPosUp;
            ballUp.GetComponent<phy_gao_107_Ball>().isXiFu = true;
            if (ballUp.GetComponent<phy_gao_107_Ball>().xiFuTra == rightCiTieTra)
            {
                ballUp.position = RightXiFuPos;
            }
            else if (ballUp.GetComponent<phy_gao_107_Ball>().xiFuTra == upCiTieTra)
            {
                ballUp.position = UpXiFuPos;
            }
            else if (ballUp.GetComponent<phy_gao_107_Ball>().xiFuTra == downCiTieTra)
            {
                ballUp.position = DownXiFuPos;
            }

            ballUpRigid.velocity = Vector3.zero;
            ballUpRigid.useGravity = false;
            ballDown.GetComponent<phy_gao_107_Ball>().xiFuTra = recordPosDown;
            ballDown.GetComponent<phy_gao_107_Ball>().isXiFu = true;
            if (ballDown.GetComponent<phy_gao_107_Ball>().xiFuTra == rightCiTieTra)
            {
                ballDown.position = RightXiFuPos;
            }
            else if (ballDown.GetComponent<phy_gao_107_Ball>().xiFuTra == upCiTieTra)
            {
                ballDown.position = UpXiFuPos;
            }
            else if (ballUp.GetComponent<phy_gao_107_Ball>().xiFuTra == downCiTieTra)
            {
                ballDown.position = DownXiFuPos;
            }
        }

        // Both branches end with ballDown frozen and the drop cancelled.
        ballDownRigid.velocity = Vector3.zero;
        ballDownRigid.useGravity = false;
        isDrop = false;
    }

    public void ShowFlashButtonOnClick()
    {
        // The toggle switches the label between two language keys, shows or hides the flash
        // copies, and shows only the lines for the points in use.
        isShowFlash = !isShowFlash;
        if (isShowFlash)
        {
            flashText.text = Lab3D.languagesDic[DyyVDbaRvM1YfIq9il.KX0HrYNeb(41190)];
            vrflashText.text = Lab3D.languagesDic[DyyVDbaRvM1YfIq9il.KX0HrYNeb(41190)];
            flashTra.gameObject.SetActive(true);
            if (recordPosUp == upCiTieTra || recordPosDown == upCiTieTra)
            {
                lineUp.gameObject.SetActive(true);
            }

            if (recordPosUp == downCiTieTra || recordPosDown == downCiTieTra)
            {
                lineDown.gameObject.SetActive(true);
            }

            if (recordPosUp == rightCiTieTra || recordPosDown == rightCiTieTra)
            {
                lineRight.gameObject.SetActive(true);
            }
        }
        else
        {
            flashText.text = Lab3D.languagesDic[DyyVDbaRvM1YfIq9il.KX0HrYNeb(41030)];
            vrflashText.text = Lab3D.languagesDic[DyyVDbaRvM1YfIq9il.KX0HrYNeb(41030)];
            flashTra.gameObject.SetActive(false);
            lineUp.gameObject.SetActive(false);
            lineDown.gameObject.SetActive(false);
            lineRight.gameObject.SetActive(false);
        }
    }

    public void PlayVelocityChange(float f)
    {
        // The Slider.value setter raises onValueChanged only when the value changes, so mirroring
        // gives at most one extra call and no loop.
        vrplayVelocity.value = f;
        playVelocity.value = f;
        // The caption is a localized prefix plus a format string from
        // DyyVDbaRvM1YfIq9il.KX0HrYNeb, filled with f.
        playVelocity.transform.GetChild(3).GetComponent<Text>().text = String.Format(Lab3D.languagesDic[DyyVDbaRvM1YfIq9il.KX0HrYNeb(40480)] + DyyVDbaRvM1YfIq9il.KX0HrYNeb(40492), f);
        vrplayVelocity.transform.GetChild(3).GetComponent<Text>().text = String.Format(Lab3D.languagesDic[DyyVDbaRvM1YfIq9il.KX0HrYNeb(40480)] + DyyVDbaRvM1YfIq9il.KX0HrYNeb(40492), f);
    }

    private void RestartScene()
    {
        // Set before the reload; Start sets defaultContactOffset back to 0.01.
        Physics.defaultContactOffset = 0.0001f;
        SceneManager.LoadScene("phy_gao_107");
    }

    /// <summary>
    /// After 0.05 s of scaled time, both balls are marked attached unless a drop has begun.
    /// </summary>
    IEnumerator SetXiFu()
    {
        yield return new WaitForSeconds(0.05f);
        if (!isDrop)
        {
            ballUp.GetComponent<phy_gao_107_Ball>().isXiFu = true;
            ballDown.GetComponent<phy_gao_107_Ball>().isXiFu = true;
        }
    }

    /// <summary>
    /// Time settings are restored so that the slider's time scale does not carry into the next
    /// scene.
    /// </summary>
    public void OnDestroy()
    {
        Time.fixedDeltaTime = 0.02f;
        Time.timeScale = 1f;
    }

    #endregion

    #region//TipShow

    /// <summary>
    /// Each BuZhou method shows a pair of localized texts through TiShiCtrl.instance.BuZhouMess and
    /// then sets BuZhouNum; calling one out of order shifts the progression in Update.
    /// </summary>
    public void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[DyyVDbaRvM1YfIq9il.KX0HrYNeb(36244)], Lab3D.languagesDic[DyyVDbaRvM1YfIq9il.KX0HrYNeb(36254)]);
        BuZhouNum = 1;
    }


    /// <summary>
    /// Sets BuZhouNum to 2, which lets the next drop trigger BuZhouSan.
    /// </summary>
    public void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[DyyVDbaRvM1YfIq9il.KX0HrYNeb(36268)], Lab3D.languagesDic[DyyVDbaRvM1YfIq9il.KX0HrYNeb(36278)]);
        BuZhouNum = 2;
    }

    /// <summary>
    /// Sets BuZhouNum to 3, after which ReleaseButtonOnClick can trigger BuZhouSi.
    /// </summary>
    public void BuZhouSan()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[DyyVDbaRvM1YfIq9il.KX0HrYNeb(36292)], Lab3D.languagesDic[DyyVDbaRvM1YfIq9il.KX0HrYNeb(36302)]);
        BuZhouNum = 3;
    }

    /// <summary>
    /// Sets BuZhouNum to 4; Update then waits for a drop with no ball on the down point.
    /// </summary>
    public void BuZhouSi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[DyyVDbaRvM1YfIq9il.KX0HrYNeb(36316)], Lab3D.languagesDic[DyyVDbaRvM1YfIq9il.KX0HrYNeb(36326)]);
        BuZhouNum = 4;
    }

    /// <summary>
    /// Sets BuZhouNum to 5, which none of the progression checks match, so no further step follows.
    /// </summary>
    public void BuZhouWu()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[DyyVDbaRvM1YfIq9il.KX0HrYNeb(36340)], Lab3D.languagesDic[DyyVDbaRvM1YfIq9il.KX0HrYNeb(36350)]);
        BuZhouNum = 5;
    }

    /// <summary>
    /// Shown once, when the bubble settles; the second argument to TiShiMess differs between these
    /// tips (3, 3, 5, 7).
    /// </summary>
    static void TiShiYiTiaoPing()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[DyyVDbaRvM1YfIq9il.KX0HrYNeb(35548)], 3f);
    }

    /// <summary>
    /// Shown when the red button or release is used before the balance is done.
    /// </summary>
    public void NoBalanceTiShi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[DyyVDbaRvM1YfIq9il.KX0HrYNeb(35562)], 3f);
    }

    /// <summary>
    /// Shown when release is attempted while a ball is not attached.
    /// </summary>
    static void TiShiFangShangCiTie()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[DyyVDbaRvM1YfIq9il.KX0HrYNeb(35576)], 5f);
    }

    /// <summary>
    /// Shown together with BuZhouSan on the first drop.
    /// </summary>
    public void ResetTiShi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[DyyVDbaRvM1YfIq9il.KX0HrYNeb(35592)], 7f);
    }

    #endregion
}
