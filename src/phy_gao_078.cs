/*
 * Runs a two-pendulum scene: paired flat and VR sliders stay in sync while they set the mass scale
 * and length of ballIn and the angle of both pivots, and each frame Update turns dragged handles
 * into pendulum angle and length, swaps ball materials when a spare ball is dropped onto a
 * pendulum, and shows the computed period once a run has lasted that long. OnClickReleaseButton
 * toggles isStart, which switches both rigidbodies between free swinging and frozen. Update also
 * uses isStart to run the timer and to move buZhouNum from 1 to 3 through the BuZhou methods.
 * Start must run first, since it fills the canvas references and sets buZhouNum to 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public partial class phy_gao_078 : MonoBehaviour
{
    /// <summary>
    /// Set in Start to the running component, so other scripts reach the scene through this static
    /// reference after the scene has loaded.
    /// </summary>
    public static phy_gao_078 instance;
    private Button againButton;
    private Button vragainButton;
    public Transform biaoVRNoClickButtom;
    public Transform biaoVRNoClickTop;
    /// <summary>
    /// Found by name in Start; the flat-screen canvas that holds againButton.
    /// </summary>
    private Transform canvas;
    private Transform vrcanvas;
    private Transform cameraMain;
	/// <summary>
	/// Found in Start; Update moves it into world space and switches its raycasters while
	/// CameraMain_S.IsVR is true.
	/// </summary>
	private Transform canvasTB;

    /// <summary>
    /// The two pendulum balls. Each one's grandparent carries the HingeJoint whose connectedAnchor
    /// the length code rewrites.
    /// </summary>
    public Transform ballIn;
    public Transform ballOut;

    public Transform ballChangeIn;
    public Transform ballChangeOut;

    /// <summary>
    /// Drag handles for the two balls. Update keeps each within 1 unit of its pivot and turns its
    /// distance from the pivot into the pendulum length.
    /// </summary>
    public Transform ballInDir;
    public Transform ballOutDir;

    /// <summary>
    /// Pivot transforms. They are aimed at the drag handles with LookAt, and the angle slider sets
    /// their local y rotation.
    /// </summary>
    public Transform hangUpInChild;
    public Transform hangUpOutChild;

    public Transform table3;

    public Transform TextIn;
    public Transform TextOut;

    public Transform TextChangeIn;
    public Transform TextChangeOut;

    public TextMesh info1;
    public TextMesh info2;

    public Button aButton;
    public Button vraButton;
    public Button lButton;
    public Button vrlButton;
    public Text releaseButtonText;
    public Text vrreleaseButtonText;
    public Text infoPanelText1;
    public Text infoPanelText2;
    public Text infoPanelTextTime1;
    public Text infoPanelTextTime2;

    public Material materRed;
    public Material materGreen;
    public Material materBlue;
    public Slider mSlider;
    public Slider vrmSlider;
    public Slider lSlider;
    public Slider vrlSlider;
    public Slider cSlider;
    public Slider vrcSlider;

    /// <summary>
    /// Current step, 1 to 3. Only BuZhouYi, BuZhouEr and BuZhouSan set it, and Update reads it to
    /// decide when to advance.
    /// </summary>
    public int buZhouNum;
    /// <summary>
    /// Seconds since the last release. It grows only while isStart is true and is reset by a
    /// release or by dragging a handle.
    /// </summary>
    public float startTime;
    public bool isStart;

    /// <summary>
    /// When true, dragging one handle copies its x and y onto the other handle, so both pendulums
    /// share one deflection.
    /// </summary>
    public bool isEqualA;
    /// <summary>
    /// When true, the length taken from a dragged handle is applied to both balls.
    /// </summary>
    public bool isEqualL;

    public Transform yanShiQi1;
    public Transform yanShiQi2;
    /// <summary>
    /// Set while a handle on layer 8 is dragged; Update then eases yanShiQi1 and yanShiQi2 toward
    /// targetPos until they are within 0.001.
    /// </summary>
    public bool isSelectLookMove;
    public float moveSpeed;
    /// <summary>
    /// Captured from yanShiQi1 in Start and used as the rest pose that both yanShiQi1 and yanShiQi2
    /// return to.
    /// </summary>
    public Vector3 targetPos;
    public Quaternion targetRot;

    public Text restartText;
    public Text vrrestartText;
    public Text zhenFuTx;
    public Text vrzhenFuTx;
    public Text baiChangeTx;
    public Text vrbaiChangeTx;
    public TextMesh ball1Tx;
    public TextMesh ball2Tx;

    public RectTransform infoPanel;

    /// <summary>
    /// Refreshes the flat and VR label texts from Lab3D.languagesDic. The release labels get the
    /// idle "releaseButtonText" entry, which matches the text OnClickReleaseButton shows when
    /// stopped.
    /// </summary>
    public void ChangeLanguage()
    {
        vrbaiChangeTx.text = Lab3D.languagesDic["baiChangeTx"];
        vrrestartText.text = Lab3D.languagesDic["restartTxt"];
        vrreleaseButtonText.text = Lab3D.languagesDic["releaseButtonText"];
        zhenFuTx.text = Lab3D.languagesDic["zhenFuTx"];

        baiChangeTx.text = Lab3D.languagesDic["baiChangeTx"];
        restartText.text = Lab3D.languagesDic["restartTxt"];
        releaseButtonText.text = Lab3D.languagesDic["releaseButtonText"];

        vrzhenFuTx.text = Lab3D.languagesDic["zhenFuTx"];
    }

    private void Start()
    {
        // Set before anything else so that code reacting to the later calls can already reach
        // instance.
        instance = this;
        canvas = GameObject.Find("Canvas").transform;
        vrcanvas = GameObject.Find("CanvasVR").transform;
        canvasTB = GameObject.Find("CanvasTop").transform;
        // The two restart buttons are looked up by child name under each canvas, so the scene must
        // contain Canvas and CanvasVR with a child called AgainButton.
        againButton = canvas.Find("AgainButton").GetComponent<Button>();
        vragainButton = vrcanvas.Find("AgainButton").GetComponent<Button>();
        Lab3D.currentSceneTitleName = "研究单摆周期和摆长以及摆球质量的关系";
        Lab3D.titleNamePY = "𞤔𞤢𞥄𞥅𞥀𞤹𞤶𞤫𞤱𞤼 𞤔𞤼𞤢𞥄𞤱𞥂 𞤕𞤢𞥀𞥁𞤢𞤱 𞤊𞤵𞤲𞤲𞤫𞤱 𞤖𞤢𞤲𞤢𞤳𞤭 𞤔𞤭 𞤊𞤢𞤴𞤧𞤢 𞤃𞤢𞥄 𞤌𞤢𞥄𞥅𞥂𞤢𞤪𞤧𞤘𞤫𞥄𞤳𞤧𞤫 𞤃𞤢𞥄 𞤜𞤭 𞤌𞤢𞥄𞥅𞤼𞤭 𞤊𞤢𞤴𞤧𞤢𞤨𞤭 𞤃𞤢𞥄";

        // Both restart buttons reload the scene through RestartScene.
        againButton.onClick.AddListener(RestartScene);
        vragainButton.onClick.AddListener(RestartScene);
        Lab3D.currentSceneName = "phy_gao_078";
        // Called after the canvases and texts exist, because it writes into the label texts.
        ChangeLanguage();
        Lab3D.labScene.initCameraPosition1 = new Vector3(0f, 0.83f, -1.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0f, 0.73f, 0f);


        // Matches the zero that RestartScene sets just before it reloads, so each load starts with
        // this value again.
        Physics.sleepThreshold = 0.005f;
        isStart = false;
        buZhouNum = 0;
        startTime = 0;
        // Shows the first step message and sets buZhouNum to 1, so the step checks in Update begin
        // at the first stage.
        BuZhouYi();
        

        // Each flat slider and its VR twin write each other's value. Unity's Slider does not raise
        // onValueChanged when the value is unchanged, so one round of copying ends the echo.
        mSlider.onValueChanged.AddListener(MSliderChange);
        lSlider.onValueChanged.AddListener(LSliderChange);
        cSlider.onValueChanged.AddListener(CSliderChange);

        vrmSlider.onValueChanged.AddListener(VRMSliderChange);
        vrlSlider.onValueChanged.AddListener(VRLSliderChange);
        vrcSlider.onValueChanged.AddListener(VRCSliderChange);
        isEqualL = false;
        isEqualA = false;
        // The rest pose is taken from yanShiQi1 only, and yanShiQi2 is later snapped to the same
        // pose.
        targetPos = yanShiQi1.position;
        Lab3D.currentSceneNotesName = "phy_gao_078*advance";

        // Both change-ball labels start on the ball1Tx text. Update toggles each label between
        // ball1Tx and ball2Tx and compares the two labels to tell whether the pendulums carry the
        // same ball.
        TextChangeIn.GetChild(0).GetComponent<TextMesh>().text = Lab3D.languagesDic["ball1Tx"];
        TextChangeOut.GetChild(0).GetComponent<TextMesh>().text = Lab3D.languagesDic["ball1Tx"];

        targetRot = yanShiQi1.rotation;

    }

    /// <summary>
    /// Waits 0.1 seconds and then finishes without doing anything further.
    /// </summary>
    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }

    /// <summary>
    /// Mirror of MSliderChange for the VR slider. It applies the same scaling and then pushes the
    /// value to mSlider.
    /// </summary>
    private void VRMSliderChange(float f)
    {
        // Dividing the child's scale by f cancels the ball's own scaling. With f = 2 the ball
        // scale becomes 0.04, the child scale becomes (0.5, L/2, 0.5), and the child keeps the
        // same world size as at f = 1.
        ballIn.GetChild(0).transform.localScale = new Vector3(1, lSlider.value, 1) / f;

        ballIn.localScale = Vector3.one * 0.02f * f;

        mSlider.value = f;
        // Gravity is switched off and velocity zeroed, so a change of setting stops any swing on
        // both balls.
        ballIn.GetComponent<Rigidbody>().useGravity = false;
        ballIn.GetComponent<Rigidbody>().velocity = Vector3.zero;
        ballOut.GetComponent<Rigidbody>().useGravity = false;
        ballOut.GetComponent<Rigidbody>().velocity = Vector3.zero;
    }
    private void MSliderChange(float f)
    {
        // Same compensation as the VR handler: the ball grows by f and its child shrinks by f.
        ballIn.GetChild(0).transform.localScale = new Vector3(1, lSlider.value, 1) / f;

        ballIn.localScale = Vector3.one * 0.02f * f;

        vrmSlider.value = f;
        ballIn.GetComponent<Rigidbody>().useGravity = false;
        ballIn.GetComponent<Rigidbody>().velocity = Vector3.zero;
        ballOut.GetComponent<Rigidbody>().useGravity = false;
        ballOut.GetComponent<Rigidbody>().velocity = Vector3.zero;
    }
    private void LSliderChange(float f)
    {
        // The ball sits at half of f along the pivot's z axis. For example, f = 0.8 puts it at z =
        // 0.4.
        ballIn.localPosition = new Vector3(0, 0, 0.5f * f);
        // ballIn.localScale.x / 0.02 recovers the mass factor set by the mass slider, so the child
        // is scaled to length f while the ball's own scale is cancelled.
        ballIn.GetChild(0).transform.localScale = new Vector3(1, f, 1) / (ballIn.localScale.x /0.02f);

        // The anchor is 25·f divided by the mass slider value. For f = 0.8 and mass 1 that gives y
        // = 20, and for mass 2 it gives y = 10.
        ballIn.parent.parent.GetComponent<HingeJoint>().connectedAnchor = new Vector3(0, 25 * f / mSlider.value, 0);

        vrlSlider.value = f;
        ballIn.GetComponent<Rigidbody>().useGravity = false;
        ballIn.GetComponent<Rigidbody>().velocity = Vector3.zero;
        ballOut.GetComponent<Rigidbody>().useGravity = false;
        ballOut.GetComponent<Rigidbody>().velocity = Vector3.zero;
    }
    private void VRLSliderChange(float f)
    {
        // VR twin of LSliderChange. It repositions the ball, rescales the child and moves the
        // anchor the same way, then syncs lSlider.
        ballIn.localPosition = new Vector3(0, 0, 0.5f * f);
        ballIn.GetChild(0).transform.localScale = new Vector3(1, f, 1) / (ballIn.localScale.x / 0.02f);

        ballIn.parent.parent.GetComponent<HingeJoint>().connectedAnchor = new Vector3(0, 25 * f / mSlider.value, 0);

        lSlider.value = f;
        ballIn.GetComponent<Rigidbody>().useGravity = false;
        ballIn.GetComponent<Rigidbody>().velocity = Vector3.zero;
        ballOut.GetComponent<Rigidbody>().useGravity = false;
        ballOut.GetComponent<Rigidbody>().velocity = Vector3.zero;
    }
    private void VRCSliderChange(float f)
    {
        // Both pivots turn by 30 degrees per slider unit around local y. For example, f = 0.5
        // gives 15 degrees.
        hangUpInChild.localEulerAngles = new Vector3(0, f * 30, 0);
        hangUpOutChild.localEulerAngles = new Vector3(0, f * 30, 0);

        cSlider.value = f;
        ballIn.GetComponent<Rigidbody>().useGravity = false;
        ballIn.GetComponent<Rigidbody>().velocity = Vector3.zero;
        ballOut.GetComponent<Rigidbody>().useGravity = false;
        ballOut.GetComponent<Rigidbody>().velocity = Vector3.zero;
    }
    /// <summary>
    /// Unlike its VR twin, this handler also resets both balls to a -90 degree x rotation. That
    /// reset reaches the VR path too, because the VR handler sets cSlider.value, which calls this
    /// method.
    /// </summary>
    private void CSliderChange(float f)
    {
        hangUpInChild.localEulerAngles = new Vector3(0, f * 30, 0);
        hangUpOutChild.localEulerAngles = new Vector3(0, f * 30, 0);
        vrcSlider.value = f;
        ballIn.localEulerAngles = new Vector3(-90, 0, 0);
        ballOut.localEulerAngles = new Vector3(-90, 0, 0);
        ballIn.GetComponent<Rigidbody>().useGravity = false;
        ballIn.GetComponent<Rigidbody>().velocity = Vector3.zero;
        ballOut.GetComponent<Rigidbody>().useGravity = false;
        ballOut.GetComponent<Rigidbody>().velocity = Vector3.zero;
    }
    private void Update()
    {
        if (isStart)
        {
            // The timer only counts during a run. Stopping a run keeps its value, so the period
            // text below can still appear afterwards.
            startTime += Time.deltaTime;//计时器
        }

        // WorldCanvasRaycast on the VR canvas is enabled exactly while CameraMain_S.IsChange is
        // true.
        if (CameraMain_S.IsChange)
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }

        if (CameraMain_S.IsVR)
        {
            // In VR the top canvas is placed as a small world-space panel at a fixed spot. For
            // picking it uses either GraphicRaycaster or WorldCanvasRaycast, never both, depending
            // on IsChange.
            canvasTB.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
            if (GameObject.Find("CameraOfSelf") != null)
            {
                canvasTB.GetComponent<Canvas>().worldCamera = GameObject.Find("CameraOfSelf").GetComponent<Camera>();
            }
            canvasTB.position = new Vector3(0, 0.781f, 0.584f);
            canvasTB.localScale = new Vector3(0.0035f, 0.0035f, 0.0035f);
            if (CameraMain_S.IsChange)
            {
                canvasTB.GetComponent<GraphicRaycaster>().enabled = false;
                canvasTB.GetComponent<WorldCanvasRaycast>().enabled = true;
            }
            else
            {
                canvasTB.GetComponent<GraphicRaycaster>().enabled = true;
                canvasTB.GetComponent<WorldCanvasRaycast>().enabled = false;
            }
        }

        //限制拖拽点到悬点的距离
        Vector3 dir = ballInDir.position - hangUpInChild.position;
        // A handle dragged beyond 1 unit is pulled back onto the unit sphere around its pivot. A
        // handle 1.5 away ends up at pivot + dir.normalized, exactly 1 away.
        if (dir.magnitude > 1)
        {
            ballInDir.position = hangUpInChild.position + dir.normalized;
        }
        dir = ballOutDir.position - hangUpOutChild.position;
        if (dir.magnitude > 1)
        {
            ballOutDir.position = hangUpOutChild.position + dir.normalized;
        }

        // With mouseState 0 the handles snap back onto their balls and drop to layer 0, and a
        // spare ball within 0.05 of a pendulum ball triggers a swap.
        if (Lab3D.mouseState == 0)
        {
            ballInDir.position = ballIn.position;
            ballOutDir.position = ballOut.position;
            ballInDir.gameObject.layer = 0;
            ballOutDir.gameObject.layer = 0;

            //更换摆球
            if ((ballChangeIn.position - ballIn.position).magnitude < 0.05f)
            {
                // The label text is the only record of which ball is fitted. Swapping exchanges
                // materials between the pendulum ball and the spare ball and flips the label
                // between ball1Tx and ball2Tx.
                if (TextChangeIn.GetChild(0).GetComponent<TextMesh>().text == Lab3D.languagesDic["ball1Tx"])
                {
                    ballIn.GetComponent<MeshRenderer>().material = materGreen;
                    ballChangeIn.GetComponent<MeshRenderer>().material = materRed;
                    TextChangeIn.GetChild(0).GetComponent<TextMesh>().text = Lab3D.languagesDic["ball2Tx"];
                }
                else
                {
                    ballIn.GetComponent<MeshRenderer>().material = materRed;
                    ballChangeIn.GetComponent<MeshRenderer>().material = materGreen;
                    TextChangeIn.GetChild(0).GetComponent<TextMesh>().text = Lab3D.languagesDic["ball1Tx"];
                }
            }
            // The spare ball is put back at its fixed spot every frame in this state. After a swap
            // it therefore leaves the 0.05 radius at once and cannot toggle again on the next
            // frame.
            ballChangeIn.position = new Vector3(0.5f, 0.010f, 0.1f);

            if ((ballChangeOut.position - ballOut.position).magnitude < 0.05f)
            {
                // The outer pair swaps green and blue where the inner pair swaps green and red, so
                // the two spare balls look different.
                if (TextChangeOut.GetChild(0).GetComponent<TextMesh>().text == Lab3D.languagesDic["ball1Tx"])
                {
                    ballOut.GetComponent<MeshRenderer>().material = materGreen;
                    ballChangeOut.GetComponent<MeshRenderer>().material = materBlue;
                    TextChangeOut.GetChild(0).GetComponent<TextMesh>().text = Lab3D.languagesDic["ball2Tx"];
                }
                else
                {
                    ballOut.GetComponent<MeshRenderer>().material = materBlue;
                    ballChangeOut.GetComponent<MeshRenderer>().material = materGreen;
                    TextChangeOut.GetChild(0).GetComponent<TextMesh>().text = Lab3D.languagesDic["ball1Tx"];
                }
            }
            ballChangeOut.position = new Vector3(0.5f, 0.010f, -0.1f);
        }
        else if (Lab3D.mouseState == 1)
        {
            // Only a handle on layer 8 drives its pendulum. Its distance from the pivot is doubled
            // into a length because ApplyLength places the ball at half of that length.
            if (ballInDir.gameObject.layer == 8)
            {
                float length = (ballInDir.position - hangUpInChild.position).magnitude * 2;
                hangUpInChild.LookAt(ballInDir, Vector3.forward);
                FreezeBall(ballIn);
                if (isEqualA)
                {
                    // The other handle takes this handle's x and y but keeps its own z, so both
                    // pivots get the same deflection while staying in their own planes.
                    ballOutDir.position = new Vector3(ballInDir.position.x, ballInDir.position.y, ballOutDir.position.z);
                    hangUpOutChild.LookAt(ballOutDir, Vector3.forward);
                    FreezeBall(ballOut);
                }
                ApplyLength(ballIn, length);
                if (isEqualL)
                {
                    ApplyLength(ballOut, length);
                }
            }
            if (ballOutDir.gameObject.layer == 8)
            {
                float length = (ballOutDir.position - hangUpOutChild.position).magnitude * 2;
                hangUpOutChild.LookAt(ballOutDir, Vector3.forward);
                FreezeBall(ballOut);
                if (isEqualA)
                {
                    ballInDir.position = new Vector3(ballOutDir.position.x, ballOutDir.position.y, ballInDir.position.z);
                    hangUpInChild.LookAt(ballInDir, Vector3.forward);
                    FreezeBall(ballIn);
                }
                ApplyLength(ballOut, length);
                if (isEqualL)
                {
                    ApplyLength(ballIn, length);
                }
            }

            // Before a run, the readouts show each pivot's angle folded into 0 to 180 and the
            // distance from pivot to ball. For example, a y angle of 350 is shown as 10.
            if ((ballInDir.gameObject.layer == 8 || ballOutDir.gameObject.layer == 8) && !isStart)
            {
                float angleIn = hangUpInChild.localEulerAngles.y;
                if (angleIn >= 180)
                {
                    angleIn = 360 - angleIn;
                }
                infoPanelText2.text = Lab3D.languagesDic["ballAzz"] + "\nθ = " + string.Format(Lab3D.languagesDic["rotateAngle"], angleIn) + "\nS = " + (ballIn.position - hangUpInChild.position).magnitude;

                float angleOut = hangUpOutChild.localEulerAngles.y;
                if (angleOut >= 180)
                {
                    angleOut = 360 - angleOut;
                }
                infoPanelText1.text = Lab3D.languagesDic["ballBzz"] + "\nθ = " + string.Format(Lab3D.languagesDic["rotateAngle"], angleOut) + "\nS = " + (ballOut.position - hangUpOutChild.position).magnitude;
            }
        }

        // Dragging a handle clears the timer, so a period is only reported for a run that starts
        // after the last adjustment.
        if ((ballInDir.gameObject.layer == 8 || ballOutDir.gameObject.layer == 8) && Lab3D.mouseState == 1)
        {
            startTime = 0;
        }

        //更新时间显示
        float periodOut = 2 * Mathf.PI * Mathf.Sqrt((ballOut.position - hangUpOutChild.position).magnitude / 9.81f);
        if (startTime >= periodOut && !isStart)
        {
            infoPanelTextTime1.text = string.Format(Lab3D.languagesDic["H_time"], periodOut);
        }
        else
        {
            infoPanelTextTime1.text = "";
        }
        float periodIn = 2 * Mathf.PI * Mathf.Sqrt((ballIn.position - hangUpInChild.position).magnitude / 9.81f);
        if (startTime >= periodIn && !isStart)
        {
            infoPanelTextTime2.text = string.Format(Lab3D.languagesDic["H_time"], periodIn);
        }
        else
        {
            infoPanelTextTime2.text = "";
        }

        if (isStart)
        {
            // The checks run only during a run. The same label means the same ball, and the angles
            // are compared as text with five decimals, so values that differ by a tiny amount
            // still count as equal.
            bool sameBall = TextChangeIn.GetChild(0).GetComponent<TextMesh>().text == TextChangeOut.GetChild(0).GetComponent<TextMesh>().text;
            bool sameAngle = hangUpInChild.localEulerAngles.y.ToString("F5") == hangUpOutChild.localEulerAngles.y.ToString("F5");
            float lengthIn = (ballInDir.position - hangUpInChild.position).magnitude;
            float lengthOut = (ballOutDir.position - hangUpOutChild.position).magnitude;
            // Step 1 advances when both pendulums carry the same ball at the same angle with
            // different handle distances. Step 2 advances when the ball is still the same, the
            // distances still differ and the angles now differ.
            if (buZhouNum == 1 && sameBall && sameAngle && lengthOut != lengthIn)
            {
                BuZhouEr();
            }
            else if (buZhouNum == 2 && sameBall && lengthOut != lengthIn && !sameAngle)
            {
                BuZhouSan();
            }
        }

        // While IsChange is true, a run clears the Selected tag from yanShiQi1 and yanShiQi2 and
        // snaps them to the rest pose, and idling restores the tag.
        // Lab3D.UpdatePlayerAndPlayerControl is called after each tag change.
        if (CameraMain_S.IsChange)
        {
            if (isStart)
            {
                if (yanShiQi1.tag == "Selected")
                {
                    yanShiQi1.tag = "Untagged";
                    yanShiQi2.tag = "Untagged";
                    Lab3D.UpdatePlayerAndPlayerControl();
                    yanShiQi1.position = targetPos;
                    yanShiQi1.rotation = targetRot;
                    yanShiQi2.position = targetPos;
                    yanShiQi2.rotation = targetRot;
                }
            }
            else
            {
                if (yanShiQi1.tag == "Untagged")
                {
                    yanShiQi1.tag = "Selected";
                    yanShiQi2.tag = "Selected";
                    Lab3D.UpdatePlayerAndPlayerControl();
                }
            }

            // Easing uses a Lerp factor of moveSpeed·deltaTime each frame. It stops while
            // mouseState is 1 and ends with an exact snap once both objects are within 0.001 of
            // targetPos.
            if (isSelectLookMove && Lab3D.mouseState != 1)
            {
                yanShiQi1.position = Vector3.Lerp(yanShiQi1.position, targetPos, moveSpeed * Time.deltaTime);
                yanShiQi1.rotation = Quaternion.Lerp(yanShiQi1.rotation, targetRot, moveSpeed * Time.deltaTime);
                yanShiQi2.position = Vector3.Lerp(yanShiQi2.position, targetPos, moveSpeed * Time.deltaTime);
                yanShiQi2.rotation = Quaternion.Lerp(yanShiQi2.rotation, targetRot, moveSpeed * Time.deltaTime);
                if ((yanShiQi1.position - targetPos).magnitude < 0.001f && (yanShiQi2.position - targetPos).magnitude < 0.001f)
                {
                    yanShiQi1.position = targetPos;
                    yanShiQi1.rotation = targetRot;
                    yanShiQi2.position = targetPos;
                    yanShiQi2.rotation = targetRot;
                    isSelectLookMove = false;
                }
            }

            if ((yanShiQi1.gameObject.layer == 8 || yanShiQi2.gameObject.layer == 8) && Lab3D.mouseState == 1)
            {
                isSelectLookMove = true;
            }
        }
        else
        {
            // When IsChange is false, a Selected tag is always cleared and both objects are
            // returned to the rest pose.
            if (yanShiQi1.tag == "Selected")
            {
                yanShiQi1.tag = "Untagged";
                yanShiQi2.tag = "Untagged";
                Lab3D.UpdatePlayerAndPlayerControl();
                yanShiQi1.position = targetPos;
                yanShiQi1.rotation = targetRot;
                yanShiQi2.position = targetPos;
                yanShiQi2.rotation = targetRot;
            }
        }
    }
    /// <summary>
    /// 停止摆球并摆正
    /// </summary>
    private void FreezeBall(Transform ball)
    {
        // Gravity off and velocity zero hold the ball where it is. The -90 degree x rotation
        // restores the orientation the length code assumes.
        ball.GetComponent<Rigidbody>().useGravity = false;
        ball.GetComponent<Rigidbody>().velocity = Vector3.zero;
        ball.localEulerAngles = new Vector3(-90, 0, 0);
    }
    /// <summary>
    /// 设定摆长
    /// </summary>
    private void ApplyLength(Transform ball, float length)
    {
        // The ball goes to half the given length along the pivot's z axis. For example, a length
        // of 0.8 puts it at z = 0.4.
        ball.localPosition = new Vector3(0, 0, 0.5f * length);
        // The hinge anchor is 25 times the length divided by the mass scale, the same formula
        // LSliderChange uses with mSlider.value.
        ball.parent.parent.GetComponent<HingeJoint>().connectedAnchor = new Vector3(0, 25 * length / (ball.localScale.x / 0.02f), 0);
        // The child's y scale equals the length, divided by the mass factor so the ball's own
        // scale does not distort it.
        ball.GetChild(0).transform.localScale = new Vector3(1, length, 1) / (ball.localScale.x / 0.02f);
    }
    /// <summary>
    /// 释放按钮
    /// </summary>
    public void OnClickReleaseButton()
    {
        // One handler both starts and stops a run: the new isStart value picks the branch.
        isStart = !isStart;
        if (isStart)
        {
            startTime = 0;
            ballIn.GetComponent<Rigidbody>().useGravity = true;
            ballOut.GetComponent<Rigidbody>().useGravity = true;

            // Starting clears all constraints and zeroes velocity, so each ball swings from rest
            // under gravity alone.
            ballIn.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            ballOut.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;

            ballIn.GetComponent<Rigidbody>().velocity = Vector3.zero;
            ballOut.GetComponent<Rigidbody>().velocity = Vector3.zero;

            releaseButtonText.text = Lab3D.languagesDic["restartText"];
            vrreleaseButtonText.text = Lab3D.languagesDic["restartText"];
        }
        else
        {
            ballIn.GetComponent<Rigidbody>().useGravity = false;
            ballOut.GetComponent<Rigidbody>().useGravity = false;

            ballIn.GetComponent<Rigidbody>().velocity = Vector3.zero;
            ballOut.GetComponent<Rigidbody>().velocity = Vector3.zero;

            // Stopping freezes both bodies completely and then re-aims each pivot at its handle,
            // so the frozen pose matches the handles.
            ballIn.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            ballOut.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;

            releaseButtonText.text = Lab3D.languagesDic["releaseButtonText"];
            vrreleaseButtonText.text = Lab3D.languagesDic["releaseButtonText"];
            Vector3 dir = ballInDir.position - hangUpInChild.position;
            float to = dir.magnitude * 2;
            hangUpInChild.LookAt(ballInDir, Vector3.forward);
            ballIn.localEulerAngles = new Vector3(-90, 0, 0);
            ballIn.localPosition = new Vector3(0, 0, 0.5f * to);

            dir = ballOutDir.position - hangUpOutChild.position;
            // The outer length is measured before ballOutDir takes ballInDir's x and y. The outer
            // ball therefore keeps its own distance but is aimed along the inner handle's
            // deflection.
            float doto = dir.magnitude * 2;
            ballOutDir.position = new Vector3(ballInDir.position.x, ballInDir.position.y, ballOutDir.position.z);
            hangUpOutChild.LookAt(ballOutDir, Vector3.forward);
            ballOut.localEulerAngles = new Vector3(-90, 0, 0);
            ballOut.localPosition = new Vector3(0, 0, 0.5f * doto);
        }
    }
    /// <summary>
    /// A按钮
    /// </summary>
    public void OnClickAButton()
    {
        // Toggles shared-angle mode. The flat and VR buttons get a lighter gray (150/255) while on
        // and dark grays (77 and 102/255) while off.
        isEqualA = !isEqualA;
        if (isEqualA)
        {
            ColorBlock color = aButton.colors;
            color.normalColor = new Color(150 / 255f, 150 / 255f, 150 / 255f);
            color.highlightedColor = new Color(150 / 255f, 150 / 255f, 150 / 255f);
            aButton.colors = color;

            color = vraButton.colors;
            color.normalColor = new Color(150 / 255f, 150 / 255f, 150 / 255f);
            color.highlightedColor = new Color(150 / 255f, 150 / 255f, 150 / 255f);
            vraButton.colors = color;
        }
        else
        {
            ColorBlock color = aButton.colors;
            color.normalColor = new Color(77 / 255f, 77 / 255f, 77 / 255f);
            color.highlightedColor = new Color(102 / 255f, 102 / 255f, 102 / 255f);
            aButton.colors = color;

            color = vraButton.colors;
            color.normalColor = new Color(77 / 255f, 77 / 255f, 77 / 255f);
            color.highlightedColor = new Color(102 / 255f, 102 / 255f, 102 / 255f);
            vraButton.colors = color;
        }
    }
    /// <summary>
    /// L按钮
    /// </summary>
    public void OnClickLButton()
    {
        // Toggles shared-length mode, with the same on and off colors as the A button.
        isEqualL = !isEqualL;
        if (isEqualL)
        {
            ColorBlock color = lButton.colors;
            color.normalColor = new Color(150 / 255f, 150 / 255f, 150 / 255f);
            color.highlightedColor = new Color(150 / 255f, 150 / 255f, 150 / 255f);
            lButton.colors = color;

            color = vrlButton.colors;
            color.normalColor = new Color(150 / 255f, 150 / 255f, 150 / 255f);
            color.highlightedColor = new Color(150 / 255f, 150 / 255f, 150 / 255f);
            vrlButton.colors = color;
        }
        else
        {
            ColorBlock color = lButton.colors;
            color.normalColor = new Color(77 / 255f, 77 / 255f, 77 / 255f);
            color.highlightedColor = new Color(102 / 255f, 102 / 255f, 102 / 255f);
            lButton.colors = color;

            color = vrlButton.colors;
            color.normalColor = new Color(77 / 255f, 77 / 255f, 77 / 255f);
            color.highlightedColor = new Color(102 / 255f, 102 / 255f, 102 / 255f);
            vrlButton.colors = color;
        }
    }
    /// <summary>
    /// 步骤一
    /// </summary>
    public void BuZhouYi()
    {
        // Relies on TiShiCtrl.instance already existing when Start calls this method.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["buzhou"], Lab3D.languagesDic["buzhou1"]);
        buZhouNum = 1;
    }
    /// <summary>
    /// 步骤二
    /// </summary>
    public void BuZhouEr()
    {
        // Called from Update only when buZhouNum is 1 and the step-1 conditions hold during a run.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["buzhou"], Lab3D.languagesDic["buzhou2"]);
        buZhouNum = 2;
    }
    /// <summary>
    /// 步骤三
    /// </summary>
    public void BuZhouSan()
    {
        // Called from Update only when buZhouNum is 2. Nothing in Update advances past 3.
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["buzhou"], Lab3D.languagesDic["buzhou3"]);
        buZhouNum = 3;
    }
    /// <summary>
    /// 重新加载场景;
    /// </summary>
    private void RestartScene()
    {
        // Setting zero here is undone when Start sets 0.005 again in the reloaded scene.
        Physics.sleepThreshold = 0;
        SceneManager.LoadScene("phy_gao_078");
    }

    public void OnApplicationQuit()
    {
       
    }
}
