/*
 * Drives an interactive Unity scene in which two movable rods, leftCiTie and rightCiTie, sit
 * beside a box whose dot objects are jittered by start clicks, and whose line materials and
 * diagram panels (shiYiTu) switch according to which rods are seated at boxTra.position plus a
 * fixed offset. Start caches the UI, zeroes all four line material alphas, collects one
 * phy_gao_038_Dot per dot child and enters step 1. Update then runs every frame: it reveals box
 * children over time, animates the shake, snaps rods, and chooses highlights and panels. UI
 * handlers flip shared flags such as ischange and isShowLine, which Update and UpdateRefreshLine
 * read on the next frame. Dot positions are saved in ResetList so that ResetDot can restore them
 * by child index.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Valve.VR;

public partial class phy_gao_038_old : MonoBehaviour
{
    /// <summary>
    /// Static handle assigned in Start; if several instances run Start, the last one wins.
    /// </summary>
    public static phy_gao_038_old instance;

    private Button againButton, vragainButton;
    private Transform canvas, vrcanvas, cameraMain;
    public Transform shiYiTu;

    /// <summary>
    /// Box root: child 0 holds the four panels that are revealed between 3.5 and 5 seconds and
    /// chosen as refreshTra, and child 1 is the part that shakes and that seated rods follow.
    /// </summary>
    public Transform boxTra;
    public Transform dotTra;
    /// <summary>
    /// A rod counts as seated when its position equals boxTra.position plus leftCiTieOffset or
    /// rightCiTieOffset.
    /// </summary>
    public Transform leftCiTie;
    public Transform rightCiTie;
    /// <summary>
    /// Shown whenever the matching rod is away from its rest point and hidden while it sits there.
    /// </summary>
    public Transform leftGaoLiang;
    public Transform rightGaoLiang;

    /// <summary>
    /// Remembers which box panel the lines were last set for, so UpdateRefreshLine restarts
    /// RefreshLine and clears the materials only when the rod configuration changes.
    /// </summary>
    public Transform refreshTra;

    public Transform hand;

    public Slider rotationSlider, vrrotationSlider;

    public Text showLineText, vrshowLineText, startText, vrstartText;

    /// <summary>
    /// Alpha acts as visibility for these materials: 0 hides and 1 shows, and UpdateRefreshLine
    /// raises at most one of them for a given configuration.
    /// </summary>
    public Material lineMaterLeft, lineMaterRight, lineMaterYi, lineMaterTong;
    public Color highLight;
    /// <summary>
    /// isStart permits knocks, isShake runs the shake, shakeRight gives its direction, ischange
    /// selects the alternate panels and rod yaw, isShowLine allows lines to show, and canCollision
    /// blocks knocks while colliders are being toggled.
    /// </summary>
    public bool triggerenter,
        canCollision,
        isStart,
        isShake,
        shakeRight,
        ischange,
        isShowLine;

    /// <summary>
    /// time counts unscaled seconds since Start and drives the timed reveal; shakeSpeed is in units
    /// per second, so one 0.06 stroke from centre takes 0.2 seconds.
    /// </summary>
    public float dotMoveSpeed, shakeOffsetX, shakeSpeed, time, canCollisionTime;

    /// <summary>
    /// buZhouNum is the current guide step, 1 then 2; knockCount caps start clicks at 10 until
    /// something resets it.
    /// </summary>
    public int shakeCount, buZhouNum, knockCount, handUpCount;

    public HighlightingSystem.Highlighter highlighterLeft, highlighterRight;
    public Material touMing;

    /// <summary>
    /// Index i must match dot child i, because every loop indexes dotScript and the dotTra children
    /// with the same counter.
    /// </summary>
    public List<phy_gao_038_Dot> dotScript;
    /// <summary>
    /// World positions of the dot children, by child index, that ResetDot restores; Update fills
    /// the list once after 3 seconds, and ResetI rebuilds it.
    /// </summary>
    public List<Vector3> ResetList = new List<Vector3>();
    /// <summary>
    /// The rod offsets are ±0.23 on x from the box; handDown lies 0.02 below the hand's position at
    /// Start.
    /// </summary>
    Vector3 leftCiTieOffset, rightCiTieOffset, handUp, handDown;
    
    void Start()
    {
        instance = this;

        canvas = GameObject.Find("MyCanvas").transform;

        vrcanvas = GameObject.Find("WorldCanvas_VR").transform;

        againButton = canvas.Find("CenterBeginAndEnd/Container/NextHomeBtn").GetComponent<Button>();

        againButton.onClick.AddListener(RestartScene);

        vragainButton = vrcanvas.Find("CenterBeginAndEnd/Container/NextHomeBtn").GetComponent<Button>();

        vragainButton.onClick.AddListener(RestartScene);

        shakeSpeed = 0.3f;

        // All four line alphas start at 0, so no line shows until UpdateRefreshLine raises one.
        lineMaterLeft.color = new Color(
            lineMaterLeft.color.r,
            lineMaterLeft.color.g,
            lineMaterLeft.color.b,
            0
        );
        lineMaterRight.color = new Color(
            lineMaterRight.color.r,
            lineMaterRight.color.g,
            lineMaterRight.color.b,
            0
        );
        lineMaterYi.color = new Color(
            lineMaterYi.color.r,
            lineMaterYi.color.g,
            lineMaterYi.color.b,
            0
        );
        lineMaterTong.color = new Color(
            lineMaterTong.color.r,
            lineMaterTong.color.g,
            lineMaterTong.color.b,
            0
        );
        
        shakeCount = 0;

        knockCount = 0;

        ischange = false;

        buZhouNum = 0;

        isStart = false;

        isShake = false;

        shakeRight = true;

        time = 0;

        handUpCount = 0;

        dotMoveSpeed = 0.001f;

        shakeOffsetX = 0.06f;

        // Undoes the zero time scale that RestartScene sets before the reload.
        Time.timeScale = 1;

        // Sets buZhouNum to 1, which Update requires before it can advance to step 2.
        BuZhouYi();

        leftCiTieOffset = new Vector3(-0.23f, 0, 0);

        rightCiTieOffset = new Vector3(0.23f, 0, 0);

        isShowLine = false;

        handUp = hand.position;
        handDown = handUp + Vector3.down * 0.02f;

        canCollision = false;

        // Camera start and look-at points and scene names, handed to the shared Lab3D state for
        // this scene.
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.68f, -1.15f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.43f, 0);
        Lab3D.currentSceneName = "phy_gao_038_old";
        Lab3D.currentSceneTitleName = "SceneTitle";
        Lab3D.currentSceneNotesName = "SceneNotes";
        Lab3D.titleNamePY = "SceneTitlePY";

        // Builds dotScript in child order so that dotScript[i] belongs to dotTra child i.
        for (int i = 0; i < dotTra.childCount; i++)
        {
            dotScript.Add(dotTra.GetChild(i).GetComponent<phy_gao_038_Dot>());
        }
    }

    /// <summary>
    /// Freezes time before reloading this scene; the new instance's Start sets the time scale back
    /// to 1.
    /// </summary>
    void RestartScene()
    {
        Time.timeScale = 0;
        SceneManager.LoadScene("phy_gao_038_old");
    }

    void Update()
    {
        // Once an object named ExperimentExit exists, the scene objects are destroyed and the
        // frame ends early, so none of the code below touches them; on later frames the null
        // checks skip the objects already destroyed.
        if (GameObject.Find("ExperimentExit") != null)
        {
            if (boxTra != null)
            {
                DestroyImmediate(boxTra.gameObject);
            }

            if (leftGaoLiang != null)
            {
                DestroyImmediate(leftGaoLiang.gameObject);
            }

            if (rightGaoLiang != null)
            {
                DestroyImmediate(rightGaoLiang.gameObject);
            }

            if (leftCiTie != null)
            {
                DestroyImmediate(leftCiTie.gameObject);
            }

            if (rightCiTie != null)
            {
                DestroyImmediate(rightCiTie.gameObject);
            }

            if (shiYiTu != null)
            {
                DestroyImmediate(shiYiTu.gameObject);
            }

            return;
        }

        // Unscaled time keeps the reveal and the shake running even while Time.timeScale is 0.
        time += Time.unscaledDeltaTime;

        // Nested thresholds reveal box child 0's children one at a time: children 0, 1, 2 and 3
        // appear at 3.5, 4, 4.5 and 5 seconds, and the activeSelf checks make each one switch on
        // only once.
        if (time > 3f)
        {
            // Dot positions are captured only once, after 3 seconds, as the targets for ResetDot.
            if (ResetList.Count == 0)
            {
                for (int i = 0; i < dotTra.childCount; i++)
                {
                    ResetList.Add(dotTra.GetChild(i).position);
                }
            }

            if (time > 3.5f)
            {
                if (!boxTra.GetChild(0).GetChild(0).gameObject.activeSelf)
                {
                    boxTra.GetChild(0).GetChild(0).gameObject.SetActive(true);
                }

                if (time > 4f)
                {
                    if (!boxTra.GetChild(0).GetChild(1).gameObject.activeSelf)
                    {
                        boxTra.GetChild(0).GetChild(1).gameObject.SetActive(true);
                    }

                    if (time > 4.5f)
                    {
                        if (!boxTra.GetChild(0).GetChild(2).gameObject.activeSelf)
                        {
                            boxTra.GetChild(0).GetChild(2).gameObject.SetActive(true);
                        }

                        if (time > 5f)
                        {
                            if (!boxTra.GetChild(0).GetChild(3).gameObject.activeSelf)
                            {
                                boxTra.GetChild(0).GetChild(3).gameObject.SetActive(true);
                            }
                        }
                    }
                }
            }
        }

        // In IsChange mode the time scale is forced to 1 each frame, the VR canvas raycaster is
        // enabled and touMing is made 30 percent opaque; otherwise the raycaster is off and
        // touMing is fully transparent.
        if (CameraMain_S.IsChange)
        {
            Time.timeScale = 1;

            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;

            touMing.color = new Color(
                touMing.color.r,
                touMing.color.g,
                touMing.color.b,
                0.3f
            );
        }
        else
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;

            touMing.color = new Color(
                touMing.color.r,
                touMing.color.g,
                touMing.color.b,
                0
            );
        }

        // Child 1 moves to +shakeOffsetX, which uses up one shakeCount, then to -shakeOffsetX,
        // then right again. When a right phase begins with shakeCount at 0, it returns to x 0
        // instead. With shakeCount 2 the path is +0.06, -0.06, +0.06, -0.06, then 0.
        if (isShake)
        {
            if (shakeRight)
            {
                if (shakeCount > 0)
                {
                    boxTra.GetChild(1).position = Vector3.MoveTowards(
                        boxTra.GetChild(1).position,
                        new Vector3(shakeOffsetX, boxTra.GetChild(1).position.y, boxTra.GetChild(1).position.z),
                        shakeSpeed * Time.unscaledDeltaTime);

                    // Coming within 0.001 of the target counts as arriving, which flips the
                    // direction.
                    if (boxTra.GetChild(1).position.x > shakeOffsetX - 0.001f)
                    {
                        shakeRight = false;
                        shakeCount--;
                    }
                }
                else
                {
                    boxTra.GetChild(1).position = Vector3.MoveTowards(
                        boxTra.GetChild(1).position,
                        new Vector3(0, boxTra.GetChild(1).position.y, boxTra.GetChild(1).position.z),
                        shakeSpeed * Time.unscaledDeltaTime);

                    // This end test reads child 1, so the shake stops only once child 1 is back at
                    // 0. Ending the shake resets isStart and puts the dots back
                    // at their saved positions.
                    if (Mathf.Abs(boxTra.GetChild(1).position.x) < 0.001f)
                    {
                        isShake = false;
                        isStart = false;
                        ResetDot();
                    }
                }
            }
            else
            {
                boxTra.GetChild(1).position = Vector3.MoveTowards(
                    boxTra.GetChild(1).position,
                    new Vector3(-shakeOffsetX, boxTra.GetChild(1).position.y, boxTra.GetChild(1).position.z),
                    shakeSpeed * Time.unscaledDeltaTime);

                if (boxTra.GetChild(1).position.x < -shakeOffsetX + 0.001f)
                {
                    shakeRight = true;
                }
            }

            // A rod follows the shaking child only while it sits near the box, with x within 0.15
            // of centre and y below 0.02; a rod pulled away stays where it is.
            if (leftCiTie.position.x > -0.15f && leftCiTie.position.y < 0.02f)
            {
                leftCiTie.position = boxTra.GetChild(1).position + leftCiTieOffset;
            }

            if (rightCiTie.position.x < 0.15f && rightCiTie.position.y < 0.02f)
            {
                rightCiTie.position = boxTra.GetChild(1).position + rightCiTieOffset;
            }
        }

        // Runs only once after a start, because BuZhouEr sets buZhouNum to 2 and this test then
        // fails on later frames.
        if (isStart
            && buZhouNum == 1
            && leftCiTie.position.x > -0.2f
            && rightCiTie.position.x < 0.2f)
        {
            BuZhouEr();
        }

        // Compared with a fixed world point rather than boxTra.position plus the offset; Unity's
        // Vector3 != treats points closer than about 1e-5 as equal. In IsChange mode the highlight
        // is switched off while leftGaoLiang still shows.
        if (leftCiTie.position != new Vector3(-0.23f, 0.004f, 0))
        {
            if (CameraMain_S.IsChange)
            {
                highlighterLeft.ConstantOff(0.25f);
            }
            else
            {
                highlighterLeft.ConstantOn(highLight, 0.25f);
            }

            leftGaoLiang.gameObject.SetActive(true);
        }
        else
        {
            leftGaoLiang.gameObject.SetActive(false);
        }

        if (rightCiTie.position != new Vector3(0.23f, 0.004f, 0))
        {
            if (CameraMain_S.IsChange)
            {
                highlighterRight.ConstantOff(0.25f);
            }
            else
            {
                highlighterRight.ConstantOn(highLight, 0.25f);
            }

            rightGaoLiang.gameObject.SetActive(true);
        }
        else
        {
            rightGaoLiang.gameObject.SetActive(false);
        }

        // With mouseState 0, both rods go back to layer 0 and snap. A left rod released at x -0.25
        // reseats at boxTra.position plus (-0.23, 0, 0). One at -0.35 is parked at (-0.7, 0, 0)
        // with no parent, and it stays parked on later frames. The right rod mirrors this at +0.3
        // and (0.7, 0, 0).
        if (Lab3D.mouseState == 0)
        {
            leftCiTie.gameObject.layer = 0;

            rightCiTie.gameObject.layer = 0;

            if (leftCiTie.position.x > -0.3f)
            {
                leftCiTie.position = boxTra.position + leftCiTieOffset;
                highlighterLeft.ConstantOff(0.25f);
                leftGaoLiang.gameObject.SetActive(false);
            }
            else
            {
                leftCiTie.position = new Vector3(-0.7f, 0, 0);
                leftCiTie.parent = null;
                leftGaoLiang.gameObject.SetActive(true);
            }

            if (rightCiTie.position.x < 0.3f)
            {
                rightCiTie.position = boxTra.position + rightCiTieOffset;
                highlighterRight.ConstantOff(0.25f);
                rightGaoLiang.gameObject.SetActive(false);
            }
            else
            {
                rightCiTie.position = new Vector3(0.7f, 0, 0);
                rightCiTie.parent = null;
                rightGaoLiang.gameObject.SetActive(true);
            }
        }

        // Runs after the snapping above, so the seat tests inside it see the rods' settled
        // positions for this frame.
        UpdateRefreshLine();

        // Calls OnClickStartButton on every frame that the trigger holds the object named
        // phy_gao_038; the knockCount cap limits this to ten knocks, for example over ten
        // consecutive frames.
        if (ShowLine.IsTriggerEnter)
        {
            if (ShowLine.ObjInHandforTrigger.name == "phy_gao_038")
            {
                OnClickStartButton();
            }
        }

        // The four branches cover every seated combination and pick one diagram child. With none
        // seated, the collider is off and all children hide. Left only shows child 1 with
        // ischange, or child 0 without it. Right only shows child 0. With both seated, child 3
        // shows with ischange, or child 2 without it.
        if (leftCiTie.position != boxTra.position + leftCiTieOffset
            && rightCiTie.position != boxTra.position + rightCiTieOffset)
        {
            shiYiTu.GetComponent<BoxCollider>().enabled = false;

            shiYiTu.GetChild(0).gameObject.SetActive(false);

            shiYiTu.GetChild(1).gameObject.SetActive(false);

            shiYiTu.GetChild(2).gameObject.SetActive(false);

            shiYiTu.GetChild(3).gameObject.SetActive(false);
        }
        else if (leftCiTie.position == boxTra.position + leftCiTieOffset
            && rightCiTie.position != boxTra.position + rightCiTieOffset)
        {
            shiYiTu.GetComponent<BoxCollider>().enabled = true;

            if (ischange)
            {
                shiYiTu.GetChild(0).gameObject.SetActive(false);

                shiYiTu.GetChild(1).gameObject.SetActive(true);

                shiYiTu.GetChild(2).gameObject.SetActive(false);

                shiYiTu.GetChild(3).gameObject.SetActive(false);
            }
            else
            {
                shiYiTu.GetChild(0).gameObject.SetActive(true);

                shiYiTu.GetChild(1).gameObject.SetActive(false);

                shiYiTu.GetChild(2).gameObject.SetActive(false);

                shiYiTu.GetChild(3).gameObject.SetActive(false);
            }
        }
        else if (leftCiTie.position != boxTra.position + leftCiTieOffset
            && rightCiTie.position == boxTra.position + rightCiTieOffset)
        {
            shiYiTu.GetComponent<BoxCollider>().enabled = true;

            shiYiTu.GetChild(0).gameObject.SetActive(true);

            shiYiTu.GetChild(1).gameObject.SetActive(false);

            shiYiTu.GetChild(2).gameObject.SetActive(false);

            shiYiTu.GetChild(3).gameObject.SetActive(false);
        }
        else if (leftCiTie.position == boxTra.position + leftCiTieOffset
            && rightCiTie.position == boxTra.position + rightCiTieOffset)
        {
            shiYiTu.GetComponent<BoxCollider>().enabled = true;

            if (ischange)
            {
                shiYiTu.GetChild(0).gameObject.SetActive(false);

                shiYiTu.GetChild(1).gameObject.SetActive(false);

                shiYiTu.GetChild(2).gameObject.SetActive(false);

                shiYiTu.GetChild(3).gameObject.SetActive(true);
            }
            else
            {
                shiYiTu.GetChild(0).gameObject.SetActive(false);

                shiYiTu.GetChild(1).gameObject.SetActive(false);

                shiYiTu.GetChild(2).gameObject.SetActive(true);

                shiYiTu.GetChild(3).gameObject.SetActive(false);
            }
        }

        // With mouseState 1, a box on layer 8 goes back to layer 0 and ShowLine.UseObj is cleared.
        if (Lab3D.mouseState == 1)
        {
            if (boxTra.gameObject.layer == 8)
            {
                boxTra.gameObject.layer = 0;

                ShowLine.UseObj = null;
            }
        }
    }

    /// <summary>
    /// Picks one of box child 0's children as refreshTra from the seated rods, matching the shiYiTu
    /// choice in Update. A new choice starts RefreshLine and zeroes all four alphas, and then the
    /// matching material is raised to 1 if isShowLine is set. Because refreshTra remembers the last
    /// choice, the reset runs once per change rather than every frame.
    /// </summary>
    private void UpdateRefreshLine()
    {
        // Lines are left alone while the box shakes or when mouseState is not 0.
        if (isShake)
        {
            return;
        }

        if (Lab3D.mouseState != 0)
        {
            return;
        }

        if (leftCiTie.position == boxTra.position + leftCiTieOffset
            && rightCiTie.position == boxTra.position + rightCiTieOffset)
        {
            // Both seated: child 3 with lineMaterTong when ischange is set, child 2 with
            // lineMaterYi otherwise.
            if (ischange)
            {
                if (refreshTra != boxTra.GetChild(0).GetChild(3).transform)
                {
                    refreshTra = boxTra.GetChild(0).GetChild(3).transform;
                    // RefreshLine unlocks every dot and clears knockCount after 0.01 seconds.
                    StartCoroutine("RefreshLine");

                    lineMaterLeft.color = new Color(
                        lineMaterLeft.color.r,
                        lineMaterLeft.color.g,
                        lineMaterLeft.color.b,
                        0
                    );
                    lineMaterRight.color = new Color(
                        lineMaterRight.color.r,
                        lineMaterRight.color.g,
                        lineMaterRight.color.b,
                        0
                    );
                    lineMaterYi.color = new Color(
                        lineMaterYi.color.r,
                        lineMaterYi.color.g,
                        lineMaterYi.color.b,
                        0
                    );
                    lineMaterTong.color = new Color(
                        lineMaterTong.color.r,
                        lineMaterTong.color.g,
                        lineMaterTong.color.b,
                        0
                    );
                }

                // Raising the alpha only when it is 0 avoids rewriting the material every frame;
                // while isShowLine is false the line stays hidden.
                if (lineMaterTong.color.a == 0 && isShowLine)
                {
                    lineMaterTong.color = new Color(
                        lineMaterTong.color.r,
                        lineMaterTong.color.g,
                        lineMaterTong.color.b,
                        1
                    );
                }
            }
            else
            {
                if (refreshTra != boxTra.GetChild(0).GetChild(2).transform)
                {
                    refreshTra = boxTra.GetChild(0).GetChild(2).transform;
                    StartCoroutine("RefreshLine");

                    lineMaterLeft.color = new Color(
                        lineMaterLeft.color.r,
                        lineMaterLeft.color.g,
                        lineMaterLeft.color.b,
                        0
                    );
                    lineMaterRight.color = new Color(
                        lineMaterRight.color.r,
                        lineMaterRight.color.g,
                        lineMaterRight.color.b,
                        0
                    );
                    lineMaterYi.color = new Color(
                        lineMaterYi.color.r,
                        lineMaterYi.color.g,
                        lineMaterYi.color.b,
                        0
                    );
                    lineMaterTong.color = new Color(
                        lineMaterTong.color.r,
                        lineMaterTong.color.g,
                        lineMaterTong.color.b,
                        0
                    );
                }

                if (lineMaterYi.color.a == 0 && isShowLine)
                {
                    lineMaterYi.color = new Color(
                        lineMaterYi.color.r,
                        lineMaterYi.color.g,
                        lineMaterYi.color.b,
                        1
                    );
                }
            }
        }
        else if (leftCiTie.position == boxTra.position + leftCiTieOffset
            && rightCiTie.position != boxTra.position + rightCiTieOffset)
        {
            if (ischange)
            {
                // With only the left rod seated, every child of child 0's child 3 turns 180
                // degrees about z to match ischange. Only the first child is tested, so all of
                // them must share one angle. localEulerAngles reads back between 0 and 360, so 90
                // plus 180 gives 270 when ischange turns on, and 270 plus 180 reads back as 90
                // when it turns off.
                if (boxTra
                        .GetChild(0)
                        .GetChild(0)
                        .GetChild(3)
                        .GetChild(0)
                        .localEulerAngles.z < 180)
                {
                    foreach (Transform r in boxTra.GetChild(0).GetChild(0).GetChild(3))
                    {
                        r.localEulerAngles = new Vector3(
                            r.localEulerAngles.x,
                            r.localEulerAngles.y,
                            r.localEulerAngles.z + 180
                        );
                    }
                }
            }
            else
            {
                if (boxTra
                        .GetChild(0)
                        .GetChild(0)
                        .GetChild(3)
                        .GetChild(0)
                        .localEulerAngles.z > 180)
                {
                    foreach (Transform r in boxTra.GetChild(0).GetChild(0).GetChild(3))
                    {
                        r.localEulerAngles = new Vector3(
                            r.localEulerAngles.x,
                            r.localEulerAngles.y,
                            r.localEulerAngles.z + 180
                        );
                    }
                }
            }

            // Left only: child 0 with lineMaterLeft.
            if (refreshTra != boxTra.GetChild(0).GetChild(0).transform)
            {
                refreshTra = boxTra.GetChild(0).GetChild(0).transform;
                StartCoroutine("RefreshLine");

                lineMaterLeft.color = new Color(
                    lineMaterLeft.color.r,
                    lineMaterLeft.color.g,
                    lineMaterLeft.color.b,
                    0
                );
                lineMaterRight.color = new Color(
                    lineMaterRight.color.r,
                    lineMaterRight.color.g,
                    lineMaterRight.color.b,
                    0
                );
                lineMaterYi.color = new Color(
                    lineMaterYi.color.r,
                    lineMaterYi.color.g,
                    lineMaterYi.color.b,
                    0
                );
                lineMaterTong.color = new Color(
                    lineMaterTong.color.r,
                    lineMaterTong.color.g,
                    lineMaterTong.color.b,
                    0
                );
            }

            if (lineMaterLeft.color.a == 0 && isShowLine)
            {
                lineMaterLeft.color = new Color(
                    lineMaterLeft.color.r,
                    lineMaterLeft.color.g,
                    lineMaterLeft.color.b,
                    1
                );
            }
        }
        else if (leftCiTie.position != boxTra.position + leftCiTieOffset
            && rightCiTie.position == boxTra.position + rightCiTieOffset)
        {
            // Right only: child 1 with lineMaterRight.
            if (refreshTra != boxTra.GetChild(0).GetChild(1).transform)
            {
                refreshTra = boxTra.GetChild(0).GetChild(1).transform;
                StartCoroutine("RefreshLine");

                lineMaterLeft.color = new Color(
                    lineMaterLeft.color.r,
                    lineMaterLeft.color.g,
                    lineMaterLeft.color.b,
                    0
                );
                lineMaterRight.color = new Color(
                    lineMaterRight.color.r,
                    lineMaterRight.color.g,
                    lineMaterRight.color.b,
                    0
                );
                lineMaterYi.color = new Color(
                    lineMaterYi.color.r,
                    lineMaterYi.color.g,
                    lineMaterYi.color.b,
                    0
                );
                lineMaterTong.color = new Color(
                    lineMaterTong.color.r,
                    lineMaterTong.color.g,
                    lineMaterTong.color.b,
                    0
                );
            }

            if (lineMaterRight.color.a == 0 && isShowLine)
            {
                lineMaterRight.color = new Color(
                    lineMaterRight.color.r,
                    lineMaterRight.color.g,
                    lineMaterRight.color.b,
                    1
                );
            }
        }
        else if (leftCiTie.position != boxTra.position + leftCiTieOffset
            && rightCiTie.position != boxTra.position + rightCiTieOffset)
        {
            // With neither rod seated nothing shows, and refreshTra keeps its value; reseating
            // into the same configuration then raises the line again without restarting
            // RefreshLine.
            if (isShowLine)
            {
                lineMaterLeft.color = new Color(
                    lineMaterLeft.color.r,
                    lineMaterLeft.color.g,
                    lineMaterLeft.color.b,
                    0
                );
                lineMaterRight.color = new Color(
                    lineMaterRight.color.r,
                    lineMaterRight.color.g,
                    lineMaterRight.color.b,
                    0
                );
                lineMaterYi.color = new Color(
                    lineMaterYi.color.r,
                    lineMaterYi.color.g,
                    lineMaterYi.color.b,
                    0
                );
                lineMaterTong.color = new Color(
                    lineMaterTong.color.r,
                    lineMaterTong.color.g,
                    lineMaterTong.color.b,
                    0
                );
            }
        }
    }

    // 重置点  传入列表
    public void ResetI()
    {
        // Scatters each dot to a random local point within x ±0.037 and y ±0.0115, the same
        // rectangle OnClickStartButton uses to hide strays, then records the new world positions
        // as reset targets.
        for (int i = 0; i < dotTra.childCount; i++)
        {
            dotTra
                .GetChild(i)
                .localPosition = new Vector3(
                    Random.Range(-0.037f, 0.037f),
                    Random.Range(-0.0115f, 0.0115f),
                    0
                );
        }
        ResetList.Clear();
        for (int j = 0; j < dotTra.childCount; j++)
        {
            ResetList.Add(dotTra.GetChild(j).position);
        }
    }

    // 点击开始实验
    public void OnClickStartButton()
    {
        // Either rod being seated sets isStart, and it stays true until a shake ends or Start runs
        // again, so the start is remembered after the rods move away.
        if (leftCiTie.position == boxTra.position + leftCiTieOffset
            || rightCiTie.position == boxTra.position + rightCiTieOffset)
        {
            isStart = true;
        }

        if (!isStart)
        {
            return;
        }

        // Knocks are refused while SetCanCollision holds canCollision and after ten knocks.
        if (canCollision)
        {
            return;
        }

        if (knockCount >= 10)
        {
            return;
        }

        // StartCoroutine runs Konck up to its first yield immediately, so unlocked dots get
        // Konck's jitter and then this loop's, each up to 0.001 per axis. A dot at x 0.0365 moved
        // +0.0008 twice ends at 0.0381 and is hidden.
        StartCoroutine("Konck");

        for (int i = 0; i < dotTra.childCount; i++)
        {
            if (!dotScript[i].isLock)
            {
                dotTra.GetChild(i).localPosition += new Vector3(Random.Range(-0.001f, 0.001f), Random.Range(-0.001f, 0.001f), 0);
            }

            // Any dot outside the scatter rectangle, locked or not, is deactivated.
            if (dotTra.GetChild(i).localPosition.x > 0.037f
                || dotTra.GetChild(i).localPosition.x < -0.037f
                || dotTra.GetChild(i).localPosition.y > 0.0115f
                || dotTra.GetChild(i).localPosition.y < -0.0115f)
            {
                dotTra.GetChild(i).gameObject.SetActive(false);
            }
        }

        knockCount++;
    }

    /// <summary>
    /// Flips ischange and sets the left rod's world yaw to 270 when it is on and 90 when it is off;
    /// Update and UpdateRefreshLine pick the matching panels on the next frame.
    /// </summary>
    public void OnClickChangeButton()
    {
        ischange = !ischange;
        if (ischange == true)
        {
            leftCiTie.eulerAngles = new Vector3(leftCiTie.eulerAngles.x, 270, leftCiTie.eulerAngles.z);
            return;
        }
        leftCiTie.eulerAngles = new Vector3(leftCiTie.eulerAngles.x, 90, leftCiTie.eulerAngles.z);
    }

    /// <summary>
    /// Hiding zeroes all four alphas at once, while showing leaves the raising of the matching line
    /// to UpdateRefreshLine on a later frame.
    /// </summary>
    public void OnClickShowLineButton()
    {
        isShowLine = !isShowLine;

        if (isShowLine)
        {
            showLineText.text = "ShowLine";
            vrshowLineText.text = "ShowLine";
        }
        else
        {
            showLineText.text = "HideLine";
            vrshowLineText.text = "HideLine";
            lineMaterLeft.color = new Color(
                lineMaterLeft.color.r,
                lineMaterLeft.color.g,
                lineMaterLeft.color.b,
                0
            );
            lineMaterRight.color = new Color(
                lineMaterRight.color.r,
                lineMaterRight.color.g,
                lineMaterRight.color.b,
                0
            );
            lineMaterYi.color = new Color(
                lineMaterYi.color.r,
                lineMaterYi.color.g,
                lineMaterYi.color.b,
                0
            );
            lineMaterTong.color = new Color(
                lineMaterTong.color.r,
                lineMaterTong.color.g,
                lineMaterTong.color.b,
                0
            );
        }
    }

    /// <summary>
    /// Hides all lines, restores the dots to ResetList, and allows ten more knocks.
    /// </summary>
    public void OnClickShakeButton()
    {
        lineMaterLeft.color = new Color(
            lineMaterLeft.color.r,
            lineMaterLeft.color.g,
            lineMaterLeft.color.b,
            0
        );
        lineMaterRight.color = new Color(
            lineMaterRight.color.r,
            lineMaterRight.color.g,
            lineMaterRight.color.b,
            0
        );
        lineMaterYi.color = new Color(
            lineMaterYi.color.r,
            lineMaterYi.color.g,
            lineMaterYi.color.b,
            0
        );
        lineMaterTong.color = new Color(
            lineMaterTong.color.r,
            lineMaterTong.color.g,
            lineMaterTong.color.b,
            0
        );

        ResetDot();

        knockCount = 0;
    }

    /// <summary>
    /// Puts each dot back at ResetList[i], unlocks it and enables its sphere collider. ResetList
    /// needs at least one entry per dot child, which holds once Update's 3-second capture or ResetI
    /// has run.
    /// </summary>
    private void ResetDot()
    {
        for (int i = 0; i < dotTra.childCount; i++)
        {
            dotTra.GetChild(i).position = ResetList[i];
            dotScript[i].isLock = false;
            (dotScript[i].sphereCollider).enabled = true;
        }
    }

    /// <summary>
    /// Unlocks every dot and allows ten more knocks; RefreshLine calls this after a configuration
    /// change.
    /// </summary>
    public void ResetDotLock()
    {
        for (int i = 0; i < dotTra.childCount; i++)
        {
            if (dotScript[i].isLock)
            {
                dotScript[i].isLock = false;
            }
        }

        knockCount = 0;
    }

    /// <summary>
    /// Sets canCollision and enables the sphere colliders of unlocked dots in batches of 1000, with
    /// 0.1 seconds between batches. It then clears canCollision and disables all colliders in the
    /// same batches. canCollision stays set for 0.5 seconds and the whole run takes 0.9 seconds.
    /// The fixed indices need at least 4000 entries in dotScript, and dots from 4000 up to the
    /// child count form the last batch.
    /// </summary>
    private IEnumerator SetCanCollision()
    {
        canCollision = true;

        for (int i = 0; i < 1000; i++)
        {
            if (dotScript[i].isLock)
            {
                continue;
            }

            (dotScript[i].sphereCollider).enabled = true;
        }

        yield return new WaitForSeconds(0.1f);

        for (int i = 1000; i < 2000; i++)
        {
            if (dotScript[i].isLock)
            {
                continue;
            }

            (dotScript[i].sphereCollider).enabled = true;
        }

        yield return new WaitForSeconds(0.1f);

        for (int i = 2000; i < 3000; i++)
        {
            if (dotScript[i].isLock)
            {
                continue;
            }

            (dotScript[i].sphereCollider).enabled = true;
        }

        yield return new WaitForSeconds(0.1f);

        for (int i = 3000; i < 4000; i++)
        {
            if (dotScript[i].isLock)
            {
                continue;
            }

            (dotScript[i].sphereCollider).enabled = true;
        }

        yield return new WaitForSeconds(0.1f);

        for (int i = 4000; i < dotTra.childCount; i++)
        {
            if (dotScript[i].isLock)
            {
                continue;
            }

            (dotScript[i].sphereCollider).enabled = true;
        }

        yield return new WaitForSeconds(0.1f);

        canCollision = false;

        for (int i = 0; i < 1000; i++)
        {
            (dotScript[i].sphereCollider).enabled = false;
        }

        yield return new WaitForSeconds(0.1f);

        for (int i = 1000; i < 2000; i++)
        {
            (dotScript[i].sphereCollider).enabled = false;
        }

        yield return new WaitForSeconds(0.1f);

        for (int i = 2000; i < 3000; i++)
        {
            (dotScript[i].sphereCollider).enabled = false;
        }

        yield return new WaitForSeconds(0.1f);

        for (int i = 3000; i < 4000; i++)
        {
            (dotScript[i].sphereCollider).enabled = false;
        }

        yield return new WaitForSeconds(0.1f);

        for (int i = 4000; i < dotTra.childCount; i++)
        {
            (dotScript[i].sphereCollider).enabled = false;
        }
    }

    /// <summary>
    /// Adds one random offset of up to 0.001 per axis to each unlocked dot; the wait afterwards
    /// only delays the end of the coroutine by 0.02 seconds.
    /// </summary>
    private IEnumerator Konck()
    {
        for (int i = 0; i < dotTra.childCount; i++)
        {
            if (dotScript[i].isLock)
            {
                continue;
            }

            dotTra.GetChild(i).localPosition += new Vector3(Random.Range(-0.001f, 0.001f), Random.Range(-0.001f, 0.001f), 0);
        }

        yield return new WaitForSeconds(0.02f);
    }

    /// <summary>
    /// The short wait runs ResetDotLock on a later frame than the configuration change that started
    /// it.
    /// </summary>
    private IEnumerator RefreshLine()
    {
        yield return new WaitForSeconds(0.01f);

        ResetDotLock();
    }

    /// <summary>
    /// After 0.5 seconds, tags the left rod BuZhou1 and calls Lab3D.UpdatePlayerAndPlayerControl,
    /// but only when the tag differs, so repeated runs update once.
    /// </summary>
    IEnumerator RefreshLeftPlayer()
    {
        yield return new WaitForSeconds(0.5f);

        if (leftCiTie.gameObject.tag != "BuZhou1")
        {
            leftCiTie.gameObject.tag = "BuZhou1";
            Lab3D.UpdatePlayerAndPlayerControl();
        }
    }

    /// <summary>
    /// Same steps as RefreshLeftPlayer.
    /// </summary>
    IEnumerator RefreshLeftPlayerController()
    {
        yield return new WaitForSeconds(0.5f);

        if (leftCiTie.gameObject.tag != "BuZhou1")
        {
            leftCiTie.gameObject.tag = "BuZhou1";

            Lab3D.UpdatePlayerAndPlayerControl();
        }
    }

    /// <summary>
    /// Same steps for the right rod.
    /// </summary>
    IEnumerator RefreshRightPlayer()
    {
        yield return new WaitForSeconds(0.5f);

        if (rightCiTie.gameObject.tag != "BuZhou1")
        {
            rightCiTie.gameObject.tag = "BuZhou1";

            Lab3D.UpdatePlayerAndPlayerControl();
        }
    }

    /// <summary>
    /// Same steps as RefreshRightPlayer.
    /// </summary>
    IEnumerator RefreshRightPlayerController()
    {
        yield return new WaitForSeconds(0.5f);

        if (rightCiTie.gameObject.tag != "BuZhou1")
        {
            rightCiTie.gameObject.tag = "BuZhou1";

            Lab3D.UpdatePlayerAndPlayerControl();
        }
    }

    /// <summary>
    /// Clears the timer and restores the normal time scale when this object goes away, including
    /// during the reload in RestartScene.
    /// </summary>
    public void OnDestroy()
    {
        time = 0;
        Time.timeScale = 1;
    }

    /// <summary>
    /// Shows the step 1 prompt through TiShiCtrl.instance and sets buZhouNum to 1, the value Update
    /// checks before it calls BuZhouEr.
    /// </summary>
    public void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess("Grasp the left magnetic rod and move it closer or farther away", "You can press ‘A’ on the controller to hide the magnetic rods");

        buZhouNum = 1;
    }

    /// <summary>
    /// Reached from Update once a start has happened and both rods are within 0.2 of centre;
    /// setting buZhouNum to 2 keeps it from repeating.
    /// </summary>
    public void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess("Grasp the right magnetic rod and move it away", "Follow the guide and continue the experiment");

        buZhouNum = 2;
    }

    public void OnApplicationQuit()
    {
    }
}
