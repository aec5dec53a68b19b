/*
 * Runs an interactive scene in which two half-cosine pulses, one shaped on the left and one on the
 * right, travel toward each other along a line between two hand objects while a line renderer
 * shows their sum. Before play, Update lets the user drag six handles; each drag feeds
 * SetLineRender_Left or SetLineRender_Right, which redraws that pulse, moves its handles and
 * updates its size labels. Button_StartPlaying then disables those handles and sets isPlaying.
 * While playing, Update advances the two Wave values by PlayModel, resamples the combined curve,
 * draws per-wave dashed curves and a clickable box where the pulses overlap, and moves the hands
 * and optional balls with the displacement. Clicking the box while paused calls DrawLength to
 * label each displacement and their sum, and play ends once both pulses have passed the far end,
 * which restores editing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public partial class phy_gao_084 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start after ChangeLanguage has run, so anything reading it before this object's
    /// Start sees the previous value or null.
    /// </summary>
    public static phy_gao_084 instance;

    private Button againButton;
    private Button vragainButton;
    private Transform canvas;
    private Transform vrcanvas;
    private Transform cameraMain;

    public enum Step
    {
        step1,
        step2,
        step3,
        step4,
        step5,
    }
    /// <summary>
    /// Only set to step1 in StartStep1; nothing shown here advances it.
    /// </summary>
    public Step step;

    /// <summary>
    /// Mirrors CameraMain_S.IsChange at Start and is then kept in step by Update, so the raycasts
    /// and canvas raycasters below follow whichever mode is current.
    /// </summary>
    bool isVR;
    private Transform camera_PC;
    private Transform camera_VR;

    /// <summary>
    /// Draws the summed displacement of both pulses through the 501 entries of points.
    /// </summary>
    public LineRenderer lr;
    public LineRenderer lr_Set_Left;
    public LineRenderer lr_Set_Right;
    public LineRenderer lr_Down_Left;
    public LineRenderer lr_Down_Right;
    public LineRenderer lr_Xu_Left;
    public LineRenderer lr_Xu_Right;
    public LineRenderer lr_XuXian;
    /// <summary>
    /// startPos and endPos are the hand positions captured once in Start and serve as the fixed
    /// ends of the line; lastPos is the handle position from the previous frame, shared by all six
    /// drag handlers.
    /// </summary>
    Vector3 startPos, endPos, lastPos;
    // inspector arrays; sizes from the code: 501 samples 0.0024 apart over 1.2, 101 for 100 steps, 2 ends
    public Vector3[] points = new Vector3[501], points_LR = new Vector3[101], points_Left = new Vector3[101], points_Right = new Vector3[101], points_Down = new Vector3[2];

    /// <summary>
    /// Units per scaled second that each pulse centre moves in Normal mode; Next and Back use a
    /// tenth of it with time scaling divided out.
    /// </summary>
    public float moveSpeed;
    /// <summary>
    /// Wave is a struct held in a field, so assignments such as wave_Left.length = x change the
    /// field in place; copying it into a local and editing the copy would leave the field
    /// unchanged.
    /// </summary>
    private Wave wave_Left;
    private Wave wave_Right;

    /// <summary>
    /// Used to bound the handle travel in Start: half of minLength and maxLength are the nearest
    /// and farthest a side handle may sit from its pulse centre, and maxHeight is how far the top
    /// handle may move up or down.
    /// </summary>
    public float minLength;
    public float minHeight;
    public float maxLength;
    public float maxHeight;

    /// <summary>
    /// Drag handles for the two editable pulses; their positions are rewritten by
    /// SetLineRender_Left and SetLineRender_Right so each sits on a pulse edge or its peak.
    /// </summary>
    public Transform trigger_Left_Up, trigger_Left_Left, trigger_Left_Right,
                     trigger_Right_Up, trigger_Right_Left, trigger_Right_Right;
    /// <summary>
    /// True from the first frame a handle is held until its release frame, so the first held frame
    /// only records lastPos and later frames redraw.
    /// </summary>
    bool isMoving_Left_Up, isMoving_Left_Left, isMoving_Left_Right,
       isMoving_Right_Up, isMoving_Right_Left, isMoving_Right_Right;
    /// <summary>
    /// Collider resized each playing frame to enclose both pulses while they overlap;
    /// Update_Trigger_Click matches hits on it by name.
    /// </summary>
    public Transform trigger_Box;

    public ShowLine right_ShowLine;
    /// <summary>
    /// Three measuring markers positioned by DrawLength; each has two end pieces at children 0 and
    /// 1 and a label holder at child 2.
    /// </summary>
    public Transform delta0, delta1, delta2;

    public Transform go_Balls;
    public GameObject[] balls;
    /// <summary>
    /// World x of each ball captured when play starts; Update_BallsFollow keeps these x values and
    /// only changes y.
    /// </summary>
    float[] posX_Ball;
    public float minX_Ball;
    public float maxX_Ball;
    /// <summary>
    /// Toggled through SetBall_ShowHide; Update_BallsFollow does nothing while it is false.
    /// </summary>
    public bool isShow_Ball;

    public Transform hand_Right;
    public Transform hand_Left;

    public enum PlayModel
    {
        Normal,
        Stop,
        Next,
        Back,
    }
    /// <summary>
    /// Normal advances the pulses, Stop freezes them, Next and Back step them forward or backward
    /// slowly until UI_PointerUp returns the mode to Stop.
    /// </summary>
    public PlayModel pm;
    /// <summary>
    /// Chooses which group of per-frame updates Update runs; set by Button_StartPlaying and cleared
    /// by Update_CheckWavePos when both pulses have left the line.
    /// </summary>
    private bool isPlaying;

    private GameObject classroom0, classroom1;
    public Transform canvas_World;
    /// <summary>
    /// Set while code writes slider values so that SetTimeScale and SetTimeScaleVR return early if
    /// they are invoked during that write.
    /// </summary>
    private bool isChanging_UI;
    public Slider slider_PlaySpeed;
    public Slider slider_PlaySpeedVR;
    public Button button_Scene;
    public Button button_SceneVR;
    /// <summary>
    /// Tracks whether the two scene objects toggled by UI_ChangeScene are currently shown; starts
    /// true in Start.
    /// </summary>
    private bool isClassroom;
    public Sprite sprite_Play;
    public Sprite sprite_Stop;
    /// <summary>
    /// Popup label under canvas_World, taken as child 3 in Start; shown by UI_PointEnter and hidden
    /// by UI_PointExit.
    /// </summary>
    private Transform image_TiShi;
    public Button button_ShowHide;
    public Button button_ShowHideVR;

    #region Test
    /// <summary>
    /// Shared by every raycast in this class; each caller overwrites ray and hit before reading
    /// them.
    /// </summary>
    Ray ray;
    RaycastHit hit;
    #endregion

    #region 克隆和冻结部分
    public RectTransform yanShiButton;
    public RectTransform restartButton;
    public RectTransform miText;
    public Text restart;
    public Text vrrestart;
    public Text kaiShiYanShiText;
    public Text vrkaiShiYanShiText;
    public Text danWeiText;
    public Text vrdanWeiText;

    #endregion

    /// <summary>
    /// Fills the fixed labels from Lab3D.languagesDic for both the PC and VR copies of each
    /// control, so each key is looked up twice; Start calls it first, before any field is found by
    /// name.
    /// </summary>
    public void ChangeLanguage()
    {
        restart.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(10794)];
        vrrestart.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(10794)];
        kaiShiYanShiText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(165)];
        vrkaiShiYanShiText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(165)];
        ((button_ShowHide.transform.GetChild(0)).GetComponent<Text>().text) = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(463)];
        ((button_ShowHideVR.transform.GetChild(0)).GetComponent<Text>().text) = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(463)];
        ((slider_PlaySpeed).transform.GetChild(0)).GetComponent<Text>().text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(124)];
        ((slider_PlaySpeedVR).transform.GetChild(0)).GetComponent<Text>().text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(124)];
        ((button_Scene).transform.GetChild(0)).GetComponent<Text>().text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(220)];
        ((button_SceneVR).transform.GetChild(0)).GetComponent<Text>().text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(220)];
        danWeiText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(13529)];
        vrdanWeiText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(13529)];
    }
    /// <summary>
    /// Fills points with evenly spaced samples from x -0.6 to 0.6 at y 0.3: spacing is 1.2 / (501 -
    /// 1) = 0.0024, so sample 250 lands at x 0.
    /// </summary>
    [ContextMenu("SetPos")]
    void Editor_SetLine()
    {
        float length = 1.2f / (points.Length - 1);
        Vector3 pos = new Vector3(-0.6f, 0.3f, 0f);
        for (int i = 0; i < points.Length; i++)
        {
            points[i] = pos + new Vector3(i * length, 0f, 0f);
        }
        lr.SetPositions(points);
    }
    /// <summary>
    /// Reads the pulse width as twice the x of child 4 and the peak as the y of child 2, then
    /// samples a half-cosine across that width.
    /// </summary>
    [ContextMenu("SetLeftPos")]
    void Editor_SetLeftLine()
    {
        float length = 2 * lr_Set_Left.transform.GetChild(4).localPosition.x;
        float height = lr_Set_Left.transform.GetChild(2).localPosition.y;
        float eachX = length / 100;
        float y = 0f;
        for (int i = 0; i < points_LR.Length; i++)
        {
            float x = -length * 0.5f + i * eachX;
            // x runs from -length/2 to length/2, so x / length * PI runs from -PI/2 to PI/2 and
            // cos gives 0 at both edges and 1 at the centre; with height 0.1 the point at x =
            // length/4 gets 0.1 * cos(PI/4) ≈ 0.0707.
            y = height * Mathf.Cos(x / length * Mathf.PI);
            points_LR[i] = lr_Set_Left.transform.position + new Vector3(x, y, 0f);
        }
        lr_Set_Left.SetPositions(points_LR);
    }
    /// <summary>
    /// Same sampling as the left editor helper, applied to the right pulse's line renderer and
    /// children.
    /// </summary>
    [ContextMenu("SetRightPos")]
    void Editor_SetRightLine()
    {
        Vector3 pos;
        float length = 2 * lr_Set_Right.transform.GetChild(4).localPosition.x;
        float height = lr_Set_Right.transform.GetChild(2).localPosition.y;
        float eachX = length / 100;
        for (int i = 0; i < points_LR.Length; i++)
        {
            float x = -length * 0.5f + i * eachX;
            float y = height * Mathf.Cos(x / length * Mathf.PI);
            pos = new Vector3(x, y, 0f);
            points_LR[i] = lr_Set_Right.transform.position + pos;
        }
        lr_Set_Right.SetPositions(points_LR);
    }

    // Use this for initialization
    void Start()
    {
        // Labels are filled before the canvases are looked up, so the referenced Text fields must
        // already be assigned in the inspector.
        ChangeLanguage();
        instance = this;

        #region 克隆和冻结地方的加载
        // Both canvases must exist under these exact names and each must have a child named
        // restone with a Button, or the lookups below throw.
        canvas = GameObject.Find("Canvas").transform;
        vrcanvas = GameObject.Find("VR_canvas").transform;
        againButton = canvas.Find("restone").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("restone").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);
        #endregion

        // Static scene settings read elsewhere through Lab3D; the camera starts at z -1.18 looking
        // toward the line near z 0.
        Lab3D.labScene.initCameraPosition1 = new Vector3(0.07f, 0.58f, -1.18f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0.07f, 0.35f, 0f);
        Lab3D.currentSceneName = "phy_gao_084";
        Lab3D.currentSceneTitleName = "";
        Lab3D.currentSceneNotesName = "";
        Lab3D.titleNamePY = "声波探测";

        isVR = CameraMain_S.IsChange;
        cameraMain = GameObject.Find("MainCamera").transform;
        // The hands' starting positions fix the ends of the line for the whole run; later hand
        // movement does not change startPos or endPos.
        startPos = hand_Left.position;
        endPos = hand_Right.position;

        // Both base lines start across x -0.6 to 0.6 at y 0.3 and stay hidden until
        // Update_CheckLineRender shows them during play.
        lr_Down_Left.SetPositions(new Vector3[] { new Vector3(-0.6f, 0.3f, 0f), new Vector3(0.6f, 0.3f, 0f) });
        lr_Down_Right.SetPositions(new Vector3[] { new Vector3(-0.6f, 0.3f, 0f), new Vector3(0.6f, 0.3f, 0f) });
        lr_Down_Left.gameObject.SetActive(false);
        lr_Down_Right.gameObject.SetActive(false);
        lr_Xu_Left.gameObject.SetActive(false);
        lr_Xu_Right.gameObject.SetActive(false);
        lr_XuXian.transform.position = new Vector3(0f, 0f, -0.006f);
        lr_XuXian.gameObject.SetActive(false);

        // Spreads the 501 samples evenly between the hands: with hands at x -0.6 and 0.6 the step
        // is 1.2 / 500 = 0.0024; z is left at the array's default of 0.
        float eachX = (endPos.x - startPos.x) / (points.Length - 1);
        for (int i = 0; i < points.Length; i++)
        {
            points[i].x = startPos.x + i * eachX;
            points[i].y = startPos.y;
        }

        // Both pulses start 0.2 wide and 0.1 high; SetLineRender_Left and SetLineRender_Right
        // store these values back into the Wave fields and position the handles to match.
        wave_Left.height = 0.1f;
        wave_Left.length = 0.2f;
        wave_Right.height = 0.1f;
        wave_Right.length = 0.2f;
        SetLineRender_Left(wave_Left.length, wave_Left.height);
        SetLineRender_Right(wave_Right.length, wave_Right.height);

        // Only the x of these two base-line ends changes later; y stays at the line height.
        points_Down[0] = new Vector3(0f, startPos.y, 0f);
        points_Down[1] = new Vector3(0f, startPos.y, 0f);

        Vector3 pos_Left = lr_Set_Left.transform.position;
        // The top handle moves vertically only, between maxHeight below and maxHeight above the
        // pulse centre, which bounds the height SetLineRender_Left can receive to that range.
        SetTC(trigger_Left_Up.GetComponent<TCControler>(), pos_Left.x, pos_Left.y - maxHeight, pos_Left.x, pos_Left.y + maxHeight);
        // The left side handle can range from maxLength/2 to minLength/2 left of centre, and
        // Update_Left_Left doubles that distance, so the width stays between minLength and
        // maxLength; for example maxLength 0.4 and minLength 0.1 allow widths 0.1 to 0.4.
        SetTC(trigger_Left_Left.GetComponent<TCControler>(), pos_Left.x - maxLength * 0.5f, pos_Left.y, pos_Left.x - minLength * 0.5f, pos_Left.y);
        SetTC(trigger_Left_Right.GetComponent<TCControler>(), pos_Left.x + minLength * 0.5f, pos_Left.y, pos_Left.x + maxLength * 0.5f, pos_Left.y);

        Vector3 pos_Right = lr_Set_Right.transform.position;
        SetTC(trigger_Right_Up.GetComponent<TCControler>(), pos_Right.x, pos_Right.y - maxHeight, pos_Right.x, pos_Right.y + maxHeight);
        SetTC(trigger_Right_Left.GetComponent<TCControler>(), pos_Right.x - maxLength * 0.5f, pos_Right.y, pos_Right.x - minLength * 0.5f, pos_Right.y);
        SetTC(trigger_Right_Right.GetComponent<TCControler>(), pos_Right.x + minLength * 0.5f, pos_Right.y, pos_Right.x + maxLength * 0.5f, pos_Right.y);

        // Clears any highlight left on the handles before the first frame.
        Trigger_HideAll();
        trigger_Box.gameObject.SetActive(false);

        // Balls are laid out evenly from minX_Ball over the distance to maxX_Ball; spacing divides
        // by balls.Length - 1, so the layout relies on at least two balls. With -0.5 to 0.5 and
        // five balls the step is 0.25, giving -0.5, -0.25, 0, 0.25, 0.5.
        posX_Ball = new float[balls.Length];
        float minMaxLabel = balls.Length - 1;
        float eachBallX = Mathf.Abs(maxX_Ball - minX_Ball) / minMaxLabel;
        Vector3 pos = new Vector3(0f, 0.3f, 0f);

        for (int i = 0; i < balls.Length; i++)
        {
            pos.x = minX_Ball + i * eachBallX;
            balls[i].transform.localPosition = pos;
            balls[i].GetComponent<TCControler>().localPosition = pos;
            // Each ball may only slide along y 0.3 between minX_Ball and maxX_Ball; its
            // TCControler is also given the same starting local position as its transform.
            SetTC(balls[i].GetComponent<TCControler>(), minX_Ball, 0.3f, maxX_Ball, 0.3f);
        }
        // Balls start hidden and their button label is set to the hidden-state text.
        SetBall_ShowHide(false);

        // Guards the slider writes below so SetTimeScale and SetTimeScaleVR, if triggered by the
        // value change, return early instead of recomputing time scale.
        isChanging_UI = true;
        slider_PlaySpeed.value = 1f;
        slider_PlaySpeedVR.value = 1f;
        ((slider_PlaySpeed).transform.GetChild(0)).GetComponent<Text>().text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(124)];
        ((slider_PlaySpeedVR).transform.GetChild(0)).GetComponent<Text>().text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(124)];
        // A slider value of 1 maps to time scale 1 through value * 0.8 + 0.2, so the slider and
        // Time.timeScale agree at start.
        Time.timeScale = 1f;
        isClassroom = true;
        ((button_Scene).transform.GetChild(0)).GetComponent<Text>().text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(220)];
        ((button_SceneVR).transform.GetChild(0)).GetComponent<Text>().text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(220)];
        isChanging_UI = false;

        // Child 3 of canvas_World is the popup label and child 0 holds the play/pause Image whose
        // sprite the UI methods swap.
        image_TiShi = canvas_World.GetChild(3);
        image_TiShi.gameObject.SetActive(false);
        ((canvas_World).gameObject).SetActive(false);
        ((canvas_World.GetChild(0)).GetComponent<Image>()).sprite = sprite_Stop;

        // In VR the world canvas takes input through WorldCanvasRaycast instead of
        // GraphicRaycaster, and cameraMain becomes the VR head so Update_WorldCanvas turns the
        // canvas toward the headset.
        if (isVR)
        {
            ((canvas_World).GetComponent<GraphicRaycaster>()).enabled = false;
            ((canvas_World).GetComponent<WorldCanvasRaycast>()).enabled = true;
            ((vrcanvas).GetComponent<WorldCanvasRaycast>()).enabled = true;
            if (camera_VR == null)
            {
                camera_VR = ShowLine.VR_Head.transform;
            }
            cameraMain = camera_VR;
        }
        else
        {
            ((canvas_World).GetComponent<GraphicRaycaster>()).enabled = true;
            ((canvas_World).GetComponent<WorldCanvasRaycast>()).enabled = false;
        }

        // Shows the first instruction message once setup is complete.
        StartStep1();
    }

    /// <summary>
    /// Waits 0.1 seconds and ends without further work; no shown code starts it.
    /// </summary>
    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }

    // Update is called once per frame
    void Update()
    {
        // Switches between PC and VR at runtime only when CameraMain_S.IsVR is true and IsChange
        // differs from isVR; each switch swaps the world canvas raycaster and the camera the
        // canvas faces, and caches the camera lookup on first use.
        if (CameraMain_S.IsVR)
        {
            if (CameraMain_S.IsChange)
            {
                if (!isVR)
                {
                    isVR = true;
                    ((vrcanvas).GetComponent<WorldCanvasRaycast>()).enabled = true;
                    if (camera_VR == null)
                    {
                        camera_VR = ShowLine.VR_Head.transform;
                    }
                    cameraMain = camera_VR;
                    ((canvas_World).GetComponent<GraphicRaycaster>()).enabled = false;
                    ((canvas_World).GetComponent<WorldCanvasRaycast>()).enabled = true;
                }
            }
            else if (isVR)
            {
                // Going back to PC re-finds MainCamera only if it was not cached, then restores
                // GraphicRaycaster on the world canvas.
                isVR = false;
                ((vrcanvas).GetComponent<WorldCanvasRaycast>()).enabled = false;
                if (camera_PC == null)
                {
                    camera_PC = GameObject.Find("MainCamera").transform;
                }
                cameraMain = camera_PC;
                ((canvas_World).GetComponent<GraphicRaycaster>()).enabled = true;
                ((canvas_World).GetComponent<WorldCanvasRaycast>()).enabled = false;
            }
        }

        // Handles stay editable only while not playing; during play the per-frame work is wave
        // motion, redraw, hands, canvas facing, measurement clicks and ball motion, in that order,
        // so the redraw and ball positions use this frame's pulse positions.
        if (isPlaying)
        {
            Update_CheckWavePos();
            Update_CheckLineRender();
            Update_HandFollowing();
            Update_WorldCanvas();
            Update_Trigger_Click();
            Update_BallsFollow();
        }
        else
        {
            // Highlight runs before the drag handlers; each handler only acts on a handle whose
            // layer is 8 while the button state is 1.
            Update_Trigger_ShowHide();
            Update_Left_Up();
            Update_Left_Left();
            Update_Left_Right();
            Update_Right_Up();
            Update_Right_Left();
            Update_Right_Right();
        }
    }

    /// <summary>
    /// Highlights the handle under the VR controller's pointed object or under the mouse; the PC
    /// path casts from Camera.main up to 10 units and clears all highlights when nothing is hit.
    /// </summary>
    void Update_Trigger_ShowHide()
    {
        if (isVR)
        {
            if (ShowLine.ObjInHandforRay != null)
            {
                Check_IsTrigger(ShowLine.ObjInHandforRay);
            }
            else
            {
                Trigger_HideAll();
            }

            return;
        }

        // Uses Camera.main rather than cameraMain, so the PC highlight depends on a camera tagged
        // MainCamera.
        ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(ray, out hit, 10f))
        {
            Check_IsTrigger(hit.transform.gameObject);
            return;
        }
        Trigger_HideAll();
    }

    /// <summary>
    /// Clears all highlights first so at most one handle shows its child 0 highlight, then matches
    /// the hit object by exact name; renaming a handle object stops it from highlighting.
    /// </summary>
    void Check_IsTrigger(GameObject go)
    {
        Trigger_HideAll();
        if (go.name == "trigger_Left_Up")
        {
            trigger_Left_Up.GetChild(0).gameObject.SetActive(true);
        }
        else if (go.name == "trigger_Left_Left")
        {
            trigger_Left_Left.GetChild(0).gameObject.SetActive(true);
        }
        else if (go.name == "trigger_Left_Right")
        {
            trigger_Left_Right.GetChild(0).gameObject.SetActive(true);
        }
        else if (go.name == "trigger_Right_Up")
        {
            trigger_Right_Up.GetChild(0).gameObject.SetActive(true);
        }
        else if (go.name == "trigger_Right_Left")
        {
            trigger_Right_Left.GetChild(0).gameObject.SetActive(true);
        }
        else if (go.name == "trigger_Right_Right")
        {
            trigger_Right_Right.GetChild(0).gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Only handles active in the hierarchy are touched, so inactive handles keep whatever
    /// highlight state they had.
    /// </summary>
    void Trigger_HideAll()
    {
        if (trigger_Left_Up.gameObject.activeInHierarchy)
        {
            trigger_Left_Up.GetChild(0).gameObject.SetActive(false);
        }
        if (trigger_Left_Left.gameObject.activeInHierarchy)
        {
            trigger_Left_Left.GetChild(0).gameObject.SetActive(false);
        }
        if (trigger_Left_Right.gameObject.activeInHierarchy)
        {
            trigger_Left_Right.GetChild(0).gameObject.SetActive(false);
        }

        if (trigger_Right_Up.gameObject.activeInHierarchy)
        {
            trigger_Right_Up.GetChild(0).gameObject.SetActive(false);
        }
        if (trigger_Right_Left.gameObject.activeInHierarchy)
        {
            trigger_Right_Left.GetChild(0).gameObject.SetActive(false);
        }
        if (trigger_Right_Right.gameObject.activeInHierarchy)
        {
            trigger_Right_Right.GetChild(0).gameObject.SetActive(false);
        }
    }

    #region Left

    /// <summary>
    /// Dragging the top handle changes only the height: the new height is the handle's y above the
    /// pulse centre, and the width is kept from wave_Left.length.
    /// </summary>
    void Update_Left_Up()
    {
        if (Lab3D.mouseState == 1 && trigger_Left_Up.gameObject.layer == 8)
        {
            // A redraw happens only after the handle moved at least 0.001 units since the last
            // redraw (squared length 0.000001), which avoids resampling on frames with no
            // movement.
            if (isMoving_Left_Up)
            {
                Vector3 dir = trigger_Left_Up.position - lastPos;
                if (dir.sqrMagnitude >= 0.000001f)
                {
                    float height = trigger_Left_Up.position.y - lr_Set_Left.transform.position.y;
                    SetLineRender_Left(wave_Left.length, height);
                    lastPos = trigger_Left_Up.position;
                }
            }
            else
            {
                // First held frame: only records where the handle starts, so the next frame
                // measures movement from here.
                isMoving_Left_Up = true;
                lastPos = trigger_Left_Up.position;
            }
        }
        else if (isMoving_Left_Up)
        {
            // On release the handle's layer returns to 0 and ShowLine.UseObj is cleared, which
            // also stops this handler from acting until the layer is set to 8 again.
            isMoving_Left_Up = false;
            trigger_Left_Up.gameObject.layer = 0;
            ShowLine.UseObj = null;
        }
    }

    /// <summary>
    /// Dragging the left side handle changes only the width: its distance left of the pulse centre
    /// is half the width.
    /// </summary>
    void Update_Left_Left()
    {
        if (Lab3D.mouseState == 1 && trigger_Left_Left.gameObject.layer == 8)
        {
            if (isMoving_Left_Left)
            {
                Vector3 dir = trigger_Left_Left.position - lastPos;
                if (dir.sqrMagnitude >= 0.000001f)
                {
                    // Centre minus handle x gives the half-width; for a centre at 0 and the handle
                    // at -0.15 the width passed on is 0.3.
                    float length = -trigger_Left_Left.position.x + lr_Set_Left.transform.position.x;
                    SetLineRender_Left(length * 2f, wave_Left.height);
                    lastPos = trigger_Left_Left.position;
                }
            }
            else
            {
                isMoving_Left_Left = true;
                lastPos = trigger_Left_Left.position;
            }
        }
        else if (isMoving_Left_Left)
        {
            isMoving_Left_Left = false;
            trigger_Left_Left.gameObject.layer = 0;
            ShowLine.UseObj = null;
        }
    }

    /// <summary>
    /// Dragging the right side handle changes only the width, measured as the handle's distance
    /// right of the pulse centre, doubled.
    /// </summary>
    void Update_Left_Right()
    {
        if (Lab3D.mouseState == 1 && trigger_Left_Right.gameObject.layer == 8)
        {
            if (isMoving_Left_Right)
            {
                Vector3 dir = trigger_Left_Right.position - lastPos;
                if (dir.sqrMagnitude >= 0.000001f)
                {
                    float length = trigger_Left_Right.position.x - lr_Set_Left.transform.position.x;
                    SetLineRender_Left(length * 2f, wave_Left.height);
                    lastPos = trigger_Left_Right.position;
                }
            }
            else
            {
                isMoving_Left_Right = true;
                lastPos = trigger_Left_Right.position;
            }
        }
        else if (isMoving_Left_Right)
        {
            isMoving_Left_Right = false;
            trigger_Left_Right.gameObject.layer = 0;
            ShowLine.UseObj = null;
        }
    }

    /// <summary>
    /// Rebuilds the left pulse from a width and peak height, stores both into wave_Left, and moves
    /// all three left handles to the pulse's edges and peak, so dragging one handle carries the
    /// other two along.
    /// </summary>
    void SetLineRender_Left(float length, float height)
    {
        // Width is stored before sampling and height after, so wave_Left matches the drawn pulse
        // by the end of the call.
        wave_Left.length = length;
        // 101 samples give 100 steps; a width of 0.2 gives a step of 0.002.
        float eachX = length / (points_LR.Length - 1);
        float disX;
        float disY = 0f;
        for (int j = 0; j < points_LR.Length; j++)
        {
            disX = -length * 0.5f + j * eachX;
            // Same half-cosine used by Wave.Calculate_OffsetY, so the edited shape matches what
            // travels during play; a negative height draws a trough.
            disY = height * Mathf.Cos(disX / length * Mathf.PI);
            points_LR[j] = lr_Set_Left.transform.position + new Vector3(disX, disY, 0f);
        }
        lr_Set_Left.SetPositions(points_LR);
        // Handles sit at centre ± width/2 and at the peak, which is what the drag handlers
        // subtract from to recover width and height.
        trigger_Left_Right.position = lr_Set_Left.transform.position + new Vector3(length * 0.5f, 0f, 0f);
        trigger_Left_Left.position = lr_Set_Left.transform.position + new Vector3(-length * 0.5f, 0f, 0f);
        trigger_Left_Up.position = lr_Set_Left.transform.position + new Vector3(0f, height, 0f);
        wave_Left.height = height;

        // Refreshes the width and height markers and their text after the shape changes.
        SetLineRender_LR_JianTou(lr_Set_Left, length, height);
    }
    #endregion
    #region Right


    /// <summary>
    /// Mirror of Update_Left_Up for the right pulse; it also shares lastPos with the left handlers.
    /// </summary>
    void Update_Right_Up()
    {
        if (Lab3D.mouseState == 1 && trigger_Right_Up.gameObject.layer == 8)
        {
            if (isMoving_Right_Up)
            {
                Vector3 dir = trigger_Right_Up.position - lastPos;
                if (dir.sqrMagnitude >= 0.000001f)
                {
                    float height = trigger_Right_Up.position.y - lr_Set_Right.transform.position.y;
                    SetLineRender_Right(wave_Right.length, height);
                    lastPos = trigger_Right_Up.position;
                }
            }
            else
            {
                isMoving_Right_Up = true;
                lastPos = trigger_Right_Up.position;
            }
        }
        else if (isMoving_Right_Up)
        {
            isMoving_Right_Up = false;
            trigger_Right_Up.gameObject.layer = 0;
            ShowLine.UseObj = null;
        }
    }

    /// <summary>
    /// Mirror of Update_Left_Left for the right pulse: half-width is the right centre minus the
    /// handle x.
    /// </summary>
    void Update_Right_Left()
    {
        if (Lab3D.mouseState == 1 && trigger_Right_Left.gameObject.layer == 8)
        {
            if (isMoving_Right_Left)
            {
                Vector3 dir = trigger_Right_Left.position - lastPos;
                if (dir.sqrMagnitude >= 0.000001f)
                {
                    // For a right centre at 0.3 and the handle at 0.2 the width passed on is (0.3
                    // - 0.2) * 2 = 0.2.
                    float length = -trigger_Right_Left.position.x + lr_Set_Right.transform.position.x;
                    SetLineRender_Right(length * 2f, wave_Right.height);
                    lastPos = trigger_Right_Left.position;
                }
            }
            else
            {
                isMoving_Right_Left = true;
                lastPos = trigger_Right_Left.position;
            }
        }
        else if (isMoving_Right_Left)
        {
            isMoving_Right_Left = false;
            trigger_Right_Left.gameObject.layer = 0;
            ShowLine.UseObj = null;
        }
    }

    /// <summary>
    /// Mirror of Update_Left_Right for the right pulse.
    /// </summary>
    void Update_Right_Right()
    {
        if (Lab3D.mouseState == 1 && trigger_Right_Right.gameObject.layer == 8)
        {
            if (isMoving_Right_Right)
            {
                Vector3 dir = trigger_Right_Right.position - lastPos;
                if (dir.sqrMagnitude >= 0.000001f)
                {
                    float length = trigger_Right_Right.position.x - lr_Set_Right.transform.position.x;
                    SetLineRender_Right(length * 2f, wave_Right.height);
                    lastPos = trigger_Right_Right.position;
                }
            }
            else
            {
                isMoving_Right_Right = true;
                lastPos = trigger_Right_Right.position;
            }
        }
        else if (isMoving_Right_Right)
        {
            isMoving_Right_Right = false;
            trigger_Right_Right.gameObject.layer = 0;
            ShowLine.UseObj = null;
        }
    }

    /// <summary>
    /// Same rebuild as SetLineRender_Left using lr_Set_Right, wave_Right and the right-side
    /// handles.
    /// </summary>
    void SetLineRender_Right(float length, float height)
    {
        wave_Right.length = length;
        float eachX = length / (points_LR.Length - 1);
        float disX;
        float disY = 0f;
        for (int j = 0; j < points_LR.Length; j++)
        {
            disX = -length * 0.5f + j * eachX;
            disY = height * Mathf.Cos(disX / length * Mathf.PI);
            points_LR[j] = lr_Set_Right.transform.position + new Vector3(disX, disY, 0f);
        }
        lr_Set_Right.SetPositions(points_LR);
        trigger_Right_Right.position = lr_Set_Right.transform.position + new Vector3(length * 0.5f, 0f, 0f);
        trigger_Right_Left.position = lr_Set_Right.transform.position + new Vector3(-length * 0.5f, 0f, 0f);
        trigger_Right_Up.position = lr_Set_Right.transform.position + new Vector3(0f, height, 0f);
        wave_Right.height = height;

        SetLineRender_LR_JianTou(lr_Set_Right, length, height);
    }

    /// <summary>
    /// Lays out the width marker (child 0) and height marker (child 1) under a pulse's line
    /// renderer and writes their text as the raw value followed by m; placement depends on the sign
    /// and size of height and on width.
    /// </summary>
    void SetLineRender_LR_JianTou(LineRenderer lr, float length, float height)
    {
        // Width marker: its two ends are placed at -length and +length in its local space, and the
        // label holder (child 2) moves below the line for peaks and above it for troughs.
        Transform jianTou_H = lr.transform.GetChild(0);
        Vector3 vec_H = Vector3.zero;
        if (height >= 0f)
        {
            jianTou_H.GetChild(0).localPosition = new Vector3(-length, 0f, 0f);
            jianTou_H.GetChild(1).localPosition = new Vector3(length, 0f, 0f);
            // Narrow pulses push the label further from the line: under 0.13 wide it sits 0.125
            // away instead of 0.05.
            if (length >= 0.13f)
            {
                vec_H.y = -0.05f;
            }
            else
            {
                vec_H.y = -0.125f;
            }
        }
        else
        {
            jianTou_H.GetChild(0).localPosition = new Vector3(-length, 0.1f, 0f);
            jianTou_H.GetChild(1).localPosition = new Vector3(length, 0.1f, 0f);
            if (length >= 0.13f)
            {
                vec_H.y = 0.05f;
            }
            else
            {
                vec_H.y = 0.125f;
            }
        }
        jianTou_H.GetChild(2).localPosition = vec_H;
        ((jianTou_H.GetChild(2).GetChild(0)).GetComponent<TextMesh>()).text = string.Format("{0}m", length);

        // Height marker: chosen by height band, at or above 0.1, above 0.05, at or above 0, at or
        // above -0.05, above -0.1, and at or below -0.1; each band sets the end-piece rotation,
        // which end sits at x = height * 2, and the label offset.
        Transform jianTou_S = lr.transform.GetChild(1);
        Vector3 vec_S = Vector3.zero;
        // For example height 0.08 falls in the second band: both end pieces keep rotation (0, 0,
        // -90), child 1 goes to (0.16, -length) and the label sits 0.17 below -length.
        if (height >= 0.1f)
        {
            jianTou_S.GetChild(0).GetChild(1).localEulerAngles = new Vector3(0f, 0f, -90f);
            jianTou_S.GetChild(1).GetChild(1).localEulerAngles = new Vector3(0f, 0f, -90f);
            jianTou_S.GetChild(0).localPosition = new Vector3(0f, -length, 0f);
            jianTou_S.GetChild(1).localPosition = new Vector3(height * 2, -length, 0f);
            vec_S.y = -length - 0.05f;
        }
        else if (height > 0.05f)
        {
            jianTou_S.GetChild(0).GetChild(1).localEulerAngles = new Vector3(0f, 0f, -90f);
            jianTou_S.GetChild(1).GetChild(1).localEulerAngles = new Vector3(0f, 0f, -90f);
            jianTou_S.GetChild(0).localPosition = new Vector3(0f, -length, 0f);
            jianTou_S.GetChild(1).localPosition = new Vector3(height * 2, -length, 0f);
            vec_S.y = -length - 0.17f;
        }
        else if (height >= 0f)
        {
            // Between -0.05 and 0.05 the end pieces are turned 180 degrees about y, a different
            // orientation for the short spans.
            jianTou_S.GetChild(0).GetChild(1).localEulerAngles = new Vector3(0f, 180f, -90f);
            jianTou_S.GetChild(1).GetChild(1).localEulerAngles = new Vector3(0f, 180f, -90f);
            jianTou_S.GetChild(0).localPosition = new Vector3(0f, -length, 0f);
            jianTou_S.GetChild(1).localPosition = new Vector3(height * 2, -length, 0f);
            vec_S.y = -length - 0.17f;
        }
        else if (height >= -0.05f)
        {
            jianTou_S.GetChild(0).GetChild(1).localEulerAngles = new Vector3(0f, 180f, -90f);
            jianTou_S.GetChild(1).GetChild(1).localEulerAngles = new Vector3(0f, 180f, -90f);
            // For troughs the roles of the two ends swap, so child 0 takes the x = height * 2
            // position instead of child 1.
            jianTou_S.GetChild(0).localPosition = new Vector3(height * 2, -length, 0f);
            jianTou_S.GetChild(1).localPosition = new Vector3(0f, -length, 0f);
            vec_S.y = -length - 0.17f;
        }
        else if (height > -0.1f)
        {
            jianTou_S.GetChild(0).GetChild(1).localEulerAngles = new Vector3(0f, 0f, -90f);
            jianTou_S.GetChild(1).GetChild(1).localEulerAngles = new Vector3(0f, 0f, -90f);
            jianTou_S.GetChild(0).localPosition = new Vector3(height * 2, -length, 0f);
            jianTou_S.GetChild(1).localPosition = new Vector3(0f, -length, 0f);
            vec_S.y = -length - 0.17f;
        }
        else if (height <= -0.1f)
        {
            jianTou_S.GetChild(0).GetChild(1).localEulerAngles = new Vector3(0f, 0f, -90f);
            jianTou_S.GetChild(1).GetChild(1).localEulerAngles = new Vector3(0f, 0f, -90f);
            jianTou_S.GetChild(0).localPosition = new Vector3(height * 2, -length, 0f);
            jianTou_S.GetChild(1).localPosition = new Vector3(0f, -length, 0f);
            // Only the two outer bands at 0.1 or beyond in size use the closer 0.05 label offset;
            // the middle bands use 0.17.
            vec_S.y = -length - 0.05f;
        }

        // The label's x follows the height itself, so it sits halfway between the two ends placed
        // at 0 and height * 2.
        vec_S.x = height;
        jianTou_S.GetChild(2).localPosition = vec_S;
        ((jianTou_S.GetChild(2).GetChild(0)).GetComponent<TextMesh>()).text = string.Format("{0}m", height);
    }
    #endregion


    #region Ball
    /// <summary>
    /// While the button state is 1, casts up to 100 units from the VR controller or the mouse,
    /// draws the ray in the Scene view and logs the name of any collider hit.
    /// </summary>
    void Update_Ball()
    {
        if (Lab3D.mouseState != 1)
        {
            return;
        }

        if (isVR)
        {
            ray = new Ray(ShowLine.VRcontroller_pos, ShowLine.VRcontroller_dir);
            Debug.DrawRay(ray.origin, ray.direction, Color.blue);
            if (Physics.Raycast(ray, out hit, 100f))
            {
                Debug.Log(hit.collider.gameObject.name);
            }
        }
        else
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            Debug.DrawRay(ray.origin, ray.direction, Color.blue);
            if (Physics.Raycast(ray, out hit, 100f))
            {
                Debug.Log(hit.collider.gameObject.name);
            }
        }
    }

    /// <summary>
    /// Ends play once the left pulse's trailing edge has passed the right end and the right pulse's
    /// trailing edge has passed the left end; otherwise moves both centres by the current mode.
    /// </summary>
    void Update_CheckWavePos()
    {
        // With endPos.x 0.6 and width 0.2, the left centre must exceed 0.7; both conditions must
        // hold in the same frame, so the faster-finishing pulse waits off the line.
        if (wave_Left.posX > endPos.x + wave_Left.length * 0.5f && wave_Right.posX < startPos.x - wave_Right.length * 0.5f)
        {
            isPlaying = false;
            ((canvas_World).gameObject).SetActive(false);
            ((canvas_World.GetChild(0)).GetComponent<Image>()).sprite = sprite_Stop;
            pm = PlayModel.Normal;
            ((trigger_Left_Up).GetComponent<Collider>()).enabled = true;
            ((trigger_Left_Left).GetComponent<Collider>()).enabled = true;
            ((trigger_Left_Right).GetComponent<Collider>()).enabled = true;
            ((trigger_Right_Up).GetComponent<Collider>()).enabled = true;
            ((trigger_Right_Left).GetComponent<Collider>()).enabled = true;
            ((trigger_Right_Right).GetComponent<Collider>()).enabled = true;

            // Balls keep their x but return to y 0.3, get the KeJia tag back and their x-only drag
            // range again, reversing what Button_StartPlaying changed.
            Vector3 ballOriPos = Vector3.zero;
            for (int i = 0; i < balls.Length; i++)
            {
                ballOriPos = balls[i].transform.localPosition;
                ballOriPos.y = 0.3f;
                balls[i].transform.localPosition = ballOriPos;
                balls[i].GetComponent<TCControler>().localPosition = ballOriPos;
                balls[i].tag = "KeJia";
                SetTC(balls[i].GetComponent<TCControler>(), minX_Ball, 0.3f, maxX_Ball, 0.3f);
                balls[i].GetComponent<Collider>().enabled = true;
            }
            // Called at both the start and end of play, after colliders and tags have changed.
            Lab3D.UpdatePlayerAndPlayerControl();
            return;
        }

        // Time.deltaTime is already scaled by Time.timeScale, so Normal motion slows with the
        // speed slider.
        float moveX = moveSpeed * Time.deltaTime;
        switch (pm)
        {
            case PlayModel.Normal:
                wave_Left.posX += moveX;
                wave_Right.posX -= moveX;
                break;
            case PlayModel.Stop:
                break;
            case PlayModel.Next:
                // Dividing by Time.timeScale cancels the slider's effect, so stepping runs at a
                // tenth of the unscaled speed whatever the slider says; with moveSpeed 0.5 and a
                // real frame of 0.02 s that is 0.001 per frame. In this class Time.timeScale is
                // only set to 1 or a value from 0.2 to 1.
                wave_Left.posX += moveX / Time.timeScale * 0.1f;
                wave_Right.posX -= moveX / Time.timeScale * 0.1f;
                break;
            case PlayModel.Back:
                wave_Left.posX -= moveX / Time.timeScale * 0.1f;
                wave_Right.posX += moveX / Time.timeScale * 0.1f;
                break;
        }
    }

    /// <summary>
    /// Rebuilds the combined curve each playing frame and then draws one of two layouts: while the
    /// pulses overlap (and the overlap is narrower than maxLength) the dashed per-wave curves, the
    /// measurement box and one base line under both pulses; otherwise one base line under each
    /// pulse.
    /// </summary>
    void Update_CheckLineRender()
    {
        float leftY = 0f;
        float rightY = 0f;
        // Sentinels: leftMinX stays -10 until the first overlapping sample, and leftMaxX stays 10
        // until a second one, so a single overlapping sample counts as no overlap.
        float leftMinX = -10f;
        float leftMaxX = 10f;
        float leftMaxY = startPos.y;
        float leftMinY = startPos.y;
        Vector3 positionBox;
        Vector3 scale;

        // Superposition: each sample's height is the line height plus both pulses' offsets at that
        // x.
        for (int i = 0; i < points.Length; i++)
        {
            leftY = wave_Left.Calculate_OffsetY(points[i].x);
            rightY = wave_Right.Calculate_OffsetY(points[i].x);
            points[i].y = startPos.y + leftY + rightY;
            // Calculate_OffsetY returns exactly 0 outside a pulse's half-width, so samples where
            // either pulse is absent are skipped and only the overlapping span sets the bounds.
            if (leftY == 0f || rightY == 0f)
            {
                continue;
            }

            if (leftMinX == -10f)
            {
                leftMinX = points[i].x;
            }
            else
            {
                leftMaxX = points[i].x;
            }
        }
        // The combined curve is pushed before the overlap branch so it updates in both layouts.
        lr.SetPositions(points);

        // leftMaxX ends as the last overlapping sample's x because each later hit overwrites it.
        if (leftMinX != -10f && leftMaxX != 10f && Mathf.Abs(leftMaxX - leftMinX) < maxLength)
        {
            // Resamples the overlap span at 101 points for each pulse alone; points_Right reuses
            // the same x values so both dashed curves line up.
            float eachX = (leftMaxX - leftMinX) / (points_Left.Length - 1);
            for (int i = 0; i < points_Left.Length; i++)
            {
                points_Left[i].x = leftMinX + i * eachX;
                points_Left[i].y = startPos.y + wave_Left.Calculate_OffsetY(points_Left[i].x);
                points_Right[i].x = points_Left[i].x;
                points_Right[i].y = startPos.y + wave_Right.Calculate_OffsetY(points_Right[i].x);

                // Each pair's y values add to line height + left + right, the combined height, so
                // leftMaxY and leftMinY track the combined curve's extremes, starting from the
                // line height itself.
                if (points_Left[i].y + points_Right[i].y - startPos.y >= leftMaxY)
                {
                    leftMaxY = points_Left[i].y + points_Right[i].y - startPos.y;
                }
                if (points_Left[i].y + points_Right[i].y - startPos.y < leftMinY)
                {
                    leftMinY = points_Left[i].y + points_Right[i].y - startPos.y;
                }
            }

            if (!lr_Xu_Left.gameObject.activeInHierarchy)
            {
                lr_Xu_Left.gameObject.SetActive(true);
            }
            lr_Xu_Left.SetPositions(points_Left);
            // Texture tiling is 50 times the curve length, measured as two chords through the
            // middle sample, so dashes stay roughly the same size as the span changes; a 0.1
            // length gives 5 repeats.
            lr_Xu_Left.material.mainTextureScale = new Vector2((Vector3.Distance(points_Left[0], points_Left[points_Left.Length / 2]) + Vector3.Distance(points_Left[points_Left.Length / 2], points_Left[points_Left.Length - 1])) * 50f, 0f);

            if (!lr_Xu_Right.gameObject.activeInHierarchy)
            {
                lr_Xu_Right.gameObject.SetActive(true);
            }
            lr_Xu_Right.SetPositions(points_Right);
            lr_Xu_Right.material.mainTextureScale = new Vector2((Vector3.Distance(points_Right[0], points_Right[points_Right.Length / 2]) + Vector3.Distance(points_Right[points_Right.Length / 2], points_Right[points_Right.Length - 1])) * 50f, 0f);

            if (!trigger_Box.gameObject.activeInHierarchy)
            {
                ((trigger_Box).gameObject).SetActive(true);
            }

            // The box spans from the leftmost to the rightmost edge of the two pulses, clamped to
            // the line's ends.
            float rightMinX = Mathf.Min(wave_Left.posX - wave_Left.length * 0.5f, wave_Right.posX - wave_Right.length * 0.5f);
            rightMinX = Mathf.Clamp(rightMinX, startPos.x, endPos.x);
            float rightMaxX = Mathf.Max(wave_Left.posX + wave_Left.length * 0.5f, wave_Right.posX + wave_Right.length * 0.5f);
            rightMaxX = Mathf.Clamp(rightMaxX, startPos.x, endPos.x);

            // Both pulses' peak levels are folded in, so the box covers each pulse's full height,
            // not just the combined curve.
            leftMaxY = Mathf.Max(new float[] { leftMaxY, wave_Left.height + startPos.y, wave_Right.height + startPos.y });
            leftMinY = Mathf.Min(new float[] { leftMinY, wave_Left.height + startPos.y, wave_Right.height + startPos.y });

            // The box is centred on that span; its z stays 0.
            positionBox = Vector3.zero;
            positionBox.x = (rightMinX + rightMaxX) * 0.5f;
            positionBox.y = (leftMaxY + leftMinY) * 0.5f;
            trigger_Box.position = positionBox;

            scale = new Vector3(1f, 1f, 0.01f);
            scale.x = rightMaxX - rightMinX;
            // The extra 0.01 keeps the box from having zero height when all extremes meet the
            // line; depth stays 0.01.
            scale.y = leftMaxY - leftMinY + 0.01f;
            trigger_Box.localScale = scale;

            if (!lr_Down_Left.gameObject.activeInHierarchy)
            {
                lr_Down_Left.gameObject.SetActive(true);
            }
            // While overlapping only the single base line under the whole span is shown.
            if (lr_Down_Right.gameObject.activeInHierarchy)
            {
                lr_Down_Right.gameObject.SetActive(false);
            }
            // The base line under the box spans the same x range; tiling is 50 per unit of width.
            points_Down[0].x = Mathf.Clamp(rightMinX, startPos.x, endPos.x);
            points_Down[1].x = Mathf.Clamp(rightMaxX, startPos.x, endPos.x);
            lr_Down_Left.SetPositions(points_Down);
            lr_Down_Left.material.mainTextureScale = new Vector2((points_Down[1].x - points_Down[0].x) * 50f, 0f);
        }
        else
        {
            // Outside the overlap layout the dashed curves and the box are hidden, so
            // Update_Trigger_Click has nothing to hit.
            if (lr_Xu_Left.gameObject.activeInHierarchy)
            {
                lr_Xu_Left.gameObject.SetActive(false);
            }
            if (lr_Xu_Right.gameObject.activeInHierarchy)
            {
                lr_Xu_Right.gameObject.SetActive(false);
            }
            if (trigger_Box.gameObject.activeInHierarchy)
            {
                ((trigger_Box).gameObject).SetActive(false);
            }

            if (!lr_Down_Left.gameObject.activeInHierarchy)
            {
                lr_Down_Left.gameObject.SetActive(true);
            }
            // Each base line sits under one pulse, clamped to the line; for a left centre at
            // startPos.x and width 0.2 it covers startPos.x to startPos.x + 0.1, giving tiling 5.
            points_Down[0].x = Mathf.Clamp(wave_Left.posX - wave_Left.length * 0.5f, startPos.x, endPos.x);
            points_Down[1].x = Mathf.Clamp(wave_Left.posX + wave_Left.length * 0.5f, startPos.x, endPos.x);
            lr_Down_Left.SetPositions(points_Down);
            lr_Down_Left.material.mainTextureScale = new Vector2((points_Down[1].x - points_Down[0].x) * 50f, 0f);

            if (!lr_Down_Right.gameObject.activeInHierarchy)
            {
                lr_Down_Right.gameObject.SetActive(true);
            }
            // The same points_Down array is refilled for the right pulse after the left line has
            // been set from it.
            points_Down[0].x = Mathf.Clamp(wave_Right.posX - wave_Right.length * 0.5f, startPos.x, endPos.x);
            points_Down[1].x = Mathf.Clamp(wave_Right.posX + wave_Right.length * 0.5f, startPos.x, endPos.x);
            lr_Down_Right.SetPositions(points_Down);
            lr_Down_Right.material.mainTextureScale = new Vector2((points_Down[1].x - points_Down[0].x) * 50f, 0f);
        }
    }

    /// <summary>
    /// Each hand snaps to the curve's end sample while that side's pulse centre is within maxLength
    /// of it, so the hands ride the displacement at the ends; farther away they keep their last
    /// position.
    /// </summary>
    void Update_HandFollowing()
    {
        if (Mathf.Abs(hand_Left.position.x - wave_Left.posX) < maxLength)
        {
            hand_Left.position = points[0];
        }
        if (Mathf.Abs(hand_Right.position.x - wave_Right.posX) < maxLength)
        {
            hand_Right.position = points[points.Length - 1];
        }
    }

    /// <summary>
    /// Points the world canvas along the line from the camera through the canvas: the target is the
    /// canvas position mirrored away from the camera, so with the canvas at (0,1,0) and the camera
    /// at (0,1,-2) it looks at (0,1,2).
    /// </summary>
    void Update_WorldCanvas()
    {
        Vector3 pos = canvas_World.position * 2f - cameraMain.position;
        canvas_World.LookAt(pos);
    }

    /// <summary>
    /// Toggles between Normal and Stop, swapping the button sprite and popup text; in Next or Back
    /// mode only the dashed vertical line is hidden.
    /// </summary>
    public void UI_ClickPlay()
    {
        if (pm == PlayModel.Normal)
        {
            ((canvas_World.GetChild(0)).GetComponent<Image>()).sprite = sprite_Play;
            pm = PlayModel.Stop;
            ((image_TiShi.GetChild(0)).GetComponent<Text>()).text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(57)];
        }
        else if (pm == PlayModel.Stop)
        {
            ((canvas_World.GetChild(0)).GetComponent<Image>()).sprite = sprite_Stop;
            pm = PlayModel.Normal;
            ((image_TiShi.GetChild(0)).GetComponent<Text>()).text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(221)];
        }
        // Hides the dashed vertical line left by DrawLength, since the pulses move on from the
        // measured point.
        lr_XuXian.gameObject.SetActive(false);
    }

    /// <summary>
    /// Starts stepping forward only from Stop; UI_PointerUp sets Stop again.
    /// </summary>
    public void UI_ClickNext()
    {
        if (pm == PlayModel.Stop)
        {
            pm = PlayModel.Next;
            ((canvas_World.GetChild(0)).GetComponent<Image>()).sprite = sprite_Play;
        }
        lr_XuXian.gameObject.SetActive(false);
    }

    public void UI_ClickBack()
    {
        if (pm == PlayModel.Stop)
        {
            pm = PlayModel.Back;
            ((canvas_World.GetChild(0)).GetComponent<Image>()).sprite = sprite_Play;
        }
        lr_XuXian.gameObject.SetActive(false);
    }

    /// <summary>
    /// Ends any stepping by forcing Stop regardless of the current mode, and clears
    /// ShowLine.UseObj.
    /// </summary>
    public void UI_PointerUp()
    {
        pm = PlayModel.Stop;
        ((canvas_World.GetChild(0)).GetComponent<Image>()).sprite = sprite_Play;
        ShowLine.UseObj = null;
    }

    /// <summary>
    /// Shows the popup label for button i: 0 uses the text matching the play button's current
    /// sprite, 1 and 2 use fixed texts; the label is offset 66 units right or left for those two.
    /// </summary>
    public void UI_PointEnter(int i)
    {
        (image_TiShi).gameObject.SetActive(true);

        switch (i)
        {
            case 0:
                if (((canvas_World.GetChild(0)).GetComponent<Image>()).sprite == sprite_Play)
                {
                    ((image_TiShi.GetChild(0)).GetComponent<Text>()).text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(57)];
                }
                else if (((canvas_World.GetChild(0)).GetComponent<Image>()).sprite == sprite_Stop)
                {
                    ((image_TiShi.GetChild(0)).GetComponent<Text>()).text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(221)];
                }
                // Sprites other than sprite_Play and sprite_Stop leave the previous text in place;
                // only the position changes.
                image_TiShi.localPosition = new Vector3(0f, -50f, 0f);
                break;
            case 1:
                ((image_TiShi.GetChild(0)).GetComponent<Text>()).text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(155)];
                image_TiShi.localPosition = new Vector3(66f, -50f, 0f);
                break;
            case 2:
                ((image_TiShi.GetChild(0)).GetComponent<Text>()).text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(45756)];
                image_TiShi.localPosition = new Vector3(-66f, -50f, 0f);
                break;
        }
    }

    public void UI_PointExit()
    {
        (image_TiShi).gameObject.SetActive(false);
    }

    /// <summary>
    /// Measurement clicks are taken only while the button state is 1 and the pulses are paused in
    /// Stop mode.
    /// </summary>
    void Update_Trigger_Click()
    {
        if (Lab3D.mouseState != 1)
        {
            return;
        }
        // Next and Back also count as not paused, so clicks during stepping are ignored.
        if (pm != PlayModel.Stop)
        {
            return;
        }

        if (isVR)
        {
            ray = new Ray(ShowLine.VRcontroller_pos, ShowLine.VRcontroller_dir);
            // The VR ray ignores the layers named ClimbTrigger and ClimbTrigger_Down and has
            // effectively unlimited range.
            LayerMask mask1 = (LayerMask)(1 << LayerMask.NameToLayer("ClimbTrigger"));
            LayerMask mask2 = (LayerMask)(1 << LayerMask.NameToLayer("ClimbTrigger_Down"));
            LayerMask mask = ~(mask1 | mask2);
            // A hit counts only when the hit object's name equals the box's name; the x of the hit
            // point becomes the measured position.
            if (Physics.Raycast(ray, out hit, 1e+30f, mask))
            {
                if (((hit.transform).gameObject).name == (trigger_Box.gameObject).name)
                {
                    DrawLength(hit.point.x);
                }
            }
        }
        else
        {
            // The PC ray goes through cameraMain's Camera via a viewport point and reaches 10
            // units, so cameraMain must carry a Camera component here.
            Vector3 viewPos = cameraMain.GetComponent<Camera>().ScreenToViewportPoint(Input.mousePosition);
            ray = cameraMain.GetComponent<Camera>().ViewportPointToRay(viewPos);
            if (Physics.Raycast(ray, out hit, 10f))
            {
                if (((hit.transform).gameObject).name == (trigger_Box.gameObject).name)
                {
                    DrawLength(hit.point.x);
                }
            }
        }
    }

    /// <summary>
    /// Measures both pulses at posX: draws a dashed vertical line from the lowest to the highest of
    /// 0, each offset and their sum, and lays out up to three labelled markers depending on whether
    /// one offset is zero, both share a sign, or the signs differ.
    /// </summary>
    void DrawLength(float posX)
    {
        // Sets Lab3D.isMouseCtrlButton on every measurement.
        Lab3D.isMouseCtrlButton = true;
        float leftHeight = wave_Left.Calculate_OffsetY(posX);
        float rightHeight = wave_Right.Calculate_OffsetY(posX);
        float sumHeight = leftHeight + rightHeight;
        // These locals hide the minHeight and maxHeight fields inside this method, so the editing
        // bounds are not used here. With offsets 0.06 and 0.04 the range is 0 to 0.1.
        float minHeight = Mathf.Min(new float[] { 0f, leftHeight, rightHeight, sumHeight });
        float maxHeight = Mathf.Max(new float[] { 0f, leftHeight, rightHeight, sumHeight });
        float offsetY = 0;
        Vector3 euler;

        if (!lr_XuXian.gameObject.activeInHierarchy)
        {
            lr_XuXian.gameObject.SetActive(true);
        }
        lr_XuXian.transform.position = new Vector3(posX, 0f, -0.006f);
        // Line heights are relative to the line's rest height startPos.y; the 0.1 span above would
        // tile at 5.
        lr_XuXian.SetPositions(new Vector3[] { new Vector3(posX, minHeight + startPos.y, 0f), new Vector3(posX, maxHeight + startPos.y, 0f) });
        lr_XuXian.material.mainTextureScale = new Vector2((maxHeight - minHeight) * 50f, 0f);

        if (!delta1.gameObject.activeInHierarchy)
        {
            delta1.gameObject.SetActive(true);
        }
        if (!delta2.gameObject.activeInHierarchy)
        {
            delta2.gameObject.SetActive(true);
        }

        // lowHeight is the smaller signed offset and highHeight the larger; which of them sits
        // nearer zero depends on the sign case below.
        float lowHeight = Mathf.Min(leftHeight, rightHeight);
        float highHeight = Mathf.Max(leftHeight, rightHeight);

        // A zero product means at most one pulse covers posX, so only delta0 is shown with that
        // pulse's offset; if both are zero it shows 0m.
        if (leftHeight * rightHeight == 0f)
        {
            delta1.gameObject.SetActive(false);
            delta2.gameObject.SetActive(false);

            // In every case child 0 of a marker is placed at the lower end and child 1 at the
            // upper end.
            if (leftHeight != 0f)
            {
                offsetY = leftHeight;
            }
            else
            {
                offsetY = rightHeight;
            }

            if (offsetY > 0f)
            {
                delta0.GetChild(0).localPosition = new Vector3(0f, startPos.y, 0f);
                delta0.GetChild(1).localPosition = new Vector3(0f, startPos.y + offsetY, 0f);
            }
            else
            {
                delta0.GetChild(0).localPosition = new Vector3(0f, startPos.y + offsetY, 0f);
                delta0.GetChild(1).localPosition = new Vector3(0f, startPos.y, 0f);
            }
            // Spans of 0.03 or less get their end pieces turned 180 degrees about y, the same
            // threshold used by each marker below.
            euler = Mathf.Abs(offsetY) > 0.03f ? new Vector3(0f, 0f, -90f) : new Vector3(0f, 180f, -90f);
            delta0.GetChild(0).GetChild(1).localEulerAngles = euler;
            delta0.GetChild(1).GetChild(1).localEulerAngles = euler;
            delta0.GetChild(2).localPosition = new Vector3(0.042f, startPos.y + offsetY * 0.5f, 0f);
            ((delta0.GetChild(2)).GetChild(0)).GetComponent<TextMesh>().text = string.Format("{0}m", offsetY);
        }
        else if (leftHeight * rightHeight > 0f)
        {
            // Same signs: delta0 shows the offset nearer zero, delta1 the farther one and delta2
            // the sum. For 0.06 and 0.04, delta0 spans 0 to 0.04, delta1 0 to 0.06 at x -0.025,
            // delta2 0 to 0.1 at x 0.055.
            if (leftHeight > 0f)
            {
                delta0.GetChild(0).localPosition = new Vector3(0f, startPos.y, 0f);
                delta0.GetChild(1).localPosition = new Vector3(0f, startPos.y + lowHeight, 0f);
                euler = Mathf.Abs(lowHeight) > 0.03f ? new Vector3(0f, 0f, -90f) : new Vector3(0f, 180f, -90f);
                delta0.GetChild(0).GetChild(1).localEulerAngles = euler;
                delta0.GetChild(1).GetChild(1).localEulerAngles = euler;
                delta0.GetChild(2).localPosition = new Vector3(0.042f, startPos.y + lowHeight * 0.5f, 0f);
                ((delta0.GetChild(2)).GetChild(0)).GetComponent<TextMesh>().text = string.Format("{0}m", lowHeight);

                delta1.GetChild(0).localPosition = new Vector3(-0.025f, startPos.y, 0f);
                delta1.GetChild(1).localPosition = new Vector3(-0.025f, startPos.y + highHeight, 0f);
                euler = Mathf.Abs(highHeight) > 0.03f ? new Vector3(0f, 0f, -90f) : new Vector3(0f, 180f, -90f);
                delta1.GetChild(0).GetChild(1).localEulerAngles = euler;
                delta1.GetChild(1).GetChild(1).localEulerAngles = euler;
                delta1.GetChild(2).localPosition = new Vector3(-0.042f, startPos.y + highHeight * 0.5f, 0f);
                ((delta1.GetChild(2)).GetChild(0)).GetComponent<TextMesh>().text = string.Format("{0}m", highHeight);

                delta2.GetChild(0).localPosition = new Vector3(0.055f, startPos.y, 0f);
                delta2.GetChild(1).localPosition = new Vector3(0.055f, startPos.y + sumHeight, 0f);
                euler = Mathf.Abs(highHeight) > 0.03f ? new Vector3(0f, 0f, -90f) : new Vector3(0f, 180f, -90f);
            }
            else
            {
                // For two troughs highHeight is the one nearer zero, so delta0 takes it and delta1
                // takes the deeper lowHeight, keeping the same role split as for two peaks.
                delta0.GetChild(0).localPosition = new Vector3(0f, startPos.y + highHeight, 0f);
                delta0.GetChild(1).localPosition = new Vector3(0f, startPos.y, 0f);
                euler = Mathf.Abs(highHeight) > 0.03f ? new Vector3(0f, 0f, -90f) : new Vector3(0f, 180f, -90f);
                delta0.GetChild(0).GetChild(1).localEulerAngles = euler;
                delta0.GetChild(1).GetChild(1).localEulerAngles = euler;
                delta0.GetChild(2).localPosition = new Vector3(0.042f, startPos.y + highHeight * 0.5f, 0f);
                ((delta0.GetChild(2)).GetChild(0)).GetComponent<TextMesh>().text = string.Format("{0}m", highHeight);

                delta1.GetChild(0).localPosition = new Vector3(-0.025f, startPos.y + lowHeight, 0f);
                delta1.GetChild(1).localPosition = new Vector3(-0.025f, startPos.y, 0f);
                euler = Mathf.Abs(lowHeight) > 0.03f ? new Vector3(0f, 0f, -90f) : new Vector3(0f, 180f, -90f);
                delta1.GetChild(0).GetChild(1).localEulerAngles = euler;
                delta1.GetChild(1).GetChild(1).localEulerAngles = euler;
                delta1.GetChild(2).localPosition = new Vector3(-0.042f, startPos.y + lowHeight * 0.5f, 0f);
                ((delta1.GetChild(2)).GetChild(0)).GetComponent<TextMesh>().text = string.Format("{0}m", lowHeight);

                delta2.GetChild(0).localPosition = new Vector3(0.055f, startPos.y + sumHeight, 0f);
                delta2.GetChild(1).localPosition = new Vector3(0.055f, startPos.y, 0f);
                euler = Mathf.Abs(sumHeight) > 0.03f ? new Vector3(0f, 0f, -90f) : new Vector3(0f, 180f, -90f);
            }
            // delta2's end pieces use whichever rotation the branch above computed last.
            delta2.GetChild(0).GetChild(1).localEulerAngles = euler;
            delta2.GetChild(1).GetChild(1).localEulerAngles = euler;
            delta2.GetChild(2).localPosition = new Vector3(0.098f, startPos.y + sumHeight * 0.5f, 0f);
            ((delta2.GetChild(2)).GetChild(0)).GetComponent<TextMesh>().text = string.Format("{0}m", sumHeight);
        }
        else
        {
            // Opposite signs: delta0 shows the sum, delta1 the negative offset and delta2 the
            // positive one. For 0.08 and -0.03, delta0 spans 0 to 0.05, delta1 -0.03 to 0 and
            // delta2 0 to 0.08.
            if (sumHeight >= 0f)
            {
                delta0.GetChild(0).localPosition = new Vector3(0f, startPos.y, 0f);
                delta0.GetChild(1).localPosition = new Vector3(0f, startPos.y + lowHeight + highHeight, 0f);
            }
            else
            {
                delta0.GetChild(0).localPosition = new Vector3(0f, startPos.y + lowHeight + highHeight, 0f);
                delta0.GetChild(1).localPosition = new Vector3(0f, startPos.y, 0f);
            }
            euler = Mathf.Abs(lowHeight + highHeight) > 0.03f ? new Vector3(0f, 0f, -90f) : new Vector3(0f, 180f, -90f);
            delta0.GetChild(0).GetChild(1).localEulerAngles = euler;
            delta0.GetChild(1).GetChild(1).localEulerAngles = euler;
            delta0.GetChild(2).localPosition = new Vector3(0.042f, startPos.y + (lowHeight + highHeight) * 0.5f, 0f);
            ((delta0.GetChild(2)).GetChild(0)).GetComponent<TextMesh>().text = string.Format("{0}m", lowHeight + highHeight);

            // lowHeight is negative in this case, so delta1 always runs downward from the line.
            delta1.GetChild(0).localPosition = new Vector3(-0.025f, startPos.y + lowHeight, 0f);
            delta1.GetChild(1).localPosition = new Vector3(-0.025f, startPos.y, 0f);
            euler = Mathf.Abs(lowHeight) > 0.03f ? new Vector3(0f, 0f, -90f) : new Vector3(0f, 180f, -90f);
            delta1.GetChild(0).GetChild(1).localEulerAngles = euler;
            delta1.GetChild(1).GetChild(1).localEulerAngles = euler;
            delta1.GetChild(2).localPosition = new Vector3(-0.042f, startPos.y + lowHeight * 0.5f, 0f);
            ((delta1.GetChild(2)).GetChild(0)).GetComponent<TextMesh>().text = string.Format("{0}m", lowHeight);

            delta2.GetChild(0).localPosition = new Vector3(0.055f, startPos.y, 0f);
            delta2.GetChild(1).localPosition = new Vector3(0.055f, startPos.y + highHeight, 0f);
            euler = Mathf.Abs(highHeight) > 0.03f ? new Vector3(0f, 0f, -90f) : new Vector3(0f, 180f, -90f);
            delta2.GetChild(0).GetChild(1).localEulerAngles = euler;
            delta2.GetChild(1).GetChild(1).localEulerAngles = euler;
            delta2.GetChild(2).localPosition = new Vector3(0.098f, startPos.y + highHeight * 0.5f, 0f);
            ((delta2.GetChild(2)).GetChild(0)).GetComponent<TextMesh>().text = string.Format("{0}m", highHeight);
        }
    }
    #endregion

    #region Ball
    /// <summary>
    /// Moves each visible ball to its captured x and the combined height there, so the balls ride
    /// the summed displacement.
    /// </summary>
    void Update_BallsFollow()
    {
        if (!isShow_Ball)
        {
            return;
        }

        Vector3 ballOriPos = Vector3.zero;
        for (int i = 0; i < balls.Length; i++)
        {
            // The captured world x is written into localPosition with z left at 0.
            ballOriPos.x = posX_Ball[i];
            ballOriPos.y = startPos.y + wave_Left.Calculate_OffsetY(ballOriPos.x) + wave_Right.Calculate_OffsetY(ballOriPos.x);
            balls[i].transform.localPosition = ballOriPos;
        }
    }
    #endregion

    /// <summary>
    /// Maps the PC slider's value to a time scale by value * 0.8 + 0.2, so 0 gives 0.2, 0.5 gives
    /// 0.6 and 1 gives 1.
    /// </summary>
    public void SetTimeScale()
    {
        if (isChanging_UI)
        {
            return;
        }
        // Skipped while isChanging_UI is set so the slider writes in SetTimeScaleValue do not
        // re-enter here.
        SetTimeScaleValue(slider_PlaySpeed.value * 0.8f + 0.2f);
    }

    public void SetTimeScaleVR()
    {
        if (isChanging_UI)
        {
            return;
        }
        SetTimeScaleValue(slider_PlaySpeedVR.value * 0.8f + 0.2f);
    }

    /// <summary>
    /// Clamps to 0.2 to 1, applies it globally through Time.timeScale, then writes both sliders
    /// back with the inverse mapping so the PC and VR sliders always show the same value.
    /// </summary>
    void SetTimeScaleValue(float value)
    {
        value = Mathf.Clamp(value, 0.2f, 1f);
        Time.timeScale = value;
        // Raised around the slider writes so both SetTimeScale entry points return early if the
        // value change invokes them.
        isChanging_UI = true;
        // Inverse of value * 0.8 + 0.2: a scale of 0.6 sets both sliders to 0.5.
        slider_PlaySpeed.value = (value - 0.2f) / 0.8f;
        slider_PlaySpeedVR.value = (value - 0.2f) / 0.8f;

        ((slider_PlaySpeed).transform.GetChild(0)).GetComponent<Text>().text = string.Format(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(511)] + "{0}", value);
        ((slider_PlaySpeedVR).transform.GetChild(0)).GetComponent<Text>().text = string.Format(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(511)] + "{0}", value);
        isChanging_UI = false;
    }

    /// <summary>
    /// Resumes from Stop if already playing; otherwise starts a run by placing each pulse just
    /// outside its starting end, showing the play controls and freezing the handles and balls.
    /// </summary>
    public void Button_StartPlaying()
    {
        if (isPlaying)
        {
            // Next and Back are left unchanged here; only Stop switches back to Normal.
            if (pm == PlayModel.Stop)
            {
                pm = PlayModel.Normal;
                ((canvas_World.GetChild(0)).GetComponent<Image>()).sprite = sprite_Stop;
            }
            lr_XuXian.gameObject.SetActive(false);
            return;
        }

        isPlaying = true;
        // Each pulse starts with its leading edge at the line end: with startPos.x -0.6 and width
        // 0.2 the left centre is -0.7, and the right centre likewise starts half a width past
        // endPos.x.
        wave_Left.posX = startPos.x - wave_Left.length * 0.5f;
        wave_Right.posX = endPos.x + wave_Right.length * 0.5f;
        ((canvas_World).gameObject).SetActive(true);
        ((canvas_World.GetChild(0)).GetComponent<Image>()).sprite = sprite_Stop;

        (trigger_Left_Up).GetComponent<Collider>().enabled = false;
        (trigger_Left_Left).GetComponent<Collider>().enabled = false;
        (trigger_Left_Right).GetComponent<Collider>().enabled = false;
        (trigger_Right_Up).GetComponent<Collider>().enabled = false;
        (trigger_Right_Left).GetComponent<Collider>().enabled = false;
        (trigger_Right_Right).GetComponent<Collider>().enabled = false;

        // Ball colliders are turned off and the tag removed for the run; Update_CheckWavePos
        // restores both when play ends.
        for (int i = 0; i < balls.Length; i++)
        {
            balls[i].GetComponent<Collider>().enabled = false;
            balls[i].tag = "Untagged";
            // These x values are what Update_BallsFollow keeps for the whole run, so dragging
            // balls during play has no effect on their x.
            posX_Ball[i] = balls[i].transform.position.x;
        }

        // Called after colliders and tags have changed for the run.
        Lab3D.UpdatePlayerAndPlayerControl();
    }

    /// <summary>
    /// Flips ball visibility from its current state.
    /// </summary>
    public void UI_SetBall_ShowHide()
    {
        SetBall_ShowHide(!isShow_Ball);
    }

    /// <summary>
    /// Shows or hides the ball group and sets both buttons to the matching label;
    /// Lab3D.UpdatePlayerAndPlayerControl runs only when showing.
    /// </summary>
    void SetBall_ShowHide(bool state)
    {
        if (state)
        {
            isShow_Ball = true;
            go_Balls.gameObject.SetActive(true);
            ((button_ShowHide).transform.GetChild(0)).GetComponent<Text>().text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(467)];
            ((button_ShowHideVR).transform.GetChild(0)).GetComponent<Text>().text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(467)];
            Lab3D.UpdatePlayerAndPlayerControl();
        }
        else
        {
            isShow_Ball = false;
            go_Balls.gameObject.SetActive(false);
            ((button_ShowHide).transform.GetChild(0)).GetComponent<Text>().text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(463)];
            ((button_ShowHideVR).transform.GetChild(0)).GetComponent<Text>().text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(463)];
        }
    }

    /// <summary>
    /// Toggles the two scene objects found by name; they are cached on the first hide because
    /// GameObject.Find only returns active objects, so they could not be found again once hidden.
    /// </summary>
    public void UI_ChangeScene()
    {
        if (isClassroom)
        {
            isClassroom = false;
            // Each lookup runs only when its cache is empty; the objects must exist and be active
            // under these names for the first hide.
            if (classroom0 == null)
            {
                classroom0 = GameObject.Find("courtyard");
            }
            classroom0.SetActive(false);

            if (classroom1 == null)
            {
                classroom1 = GameObject.Find("classroom 1");
            }
            classroom1.SetActive(false);

            ((button_Scene).transform.GetChild(0)).GetComponent<Text>().text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(466)];
            ((button_SceneVR).transform.GetChild(0)).GetComponent<Text>().text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(466)];
        }
        else
        {
            isClassroom = true;
            // On show, only objects cached by an earlier hide are reactivated; the label text is
            // switched back either way.
            if (classroom0 != null)
            {
                classroom0.SetActive(true);
            }
            if (classroom1 != null)
            {
                classroom1.SetActive(true);
            }

            ((button_Scene).transform.GetChild(0)).GetComponent<Text>().text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(220)];
            ((button_SceneVR).transform.GetChild(0)).GetComponent<Text>().text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(220)];
        }
    }
    #region TC
    /// <summary>
    /// Writes each bound of a TCControler only when it differs by 0.001 or more, then calls Refresh
    /// once if anything changed; a null controller is ignored.
    /// </summary>
    void SetTC(TCControler tc, float xMin, float yMin, float xMax, float yMax)
    {
        if (tc == null)
        {
            return;
        }
        // Collects changes so several bound updates cost a single Refresh, and calls with
        // unchanged bounds cost none.
        bool needUpdate = false;
        if (Mathf.Abs(tc.min.x - xMin) >= 0.001f)
        {
            tc.min.x = xMin;
            needUpdate = true;
        }
        if (Mathf.Abs(tc.min.y - yMin) >= 0.001f)
        {
            tc.min.y = yMin;
            needUpdate = true;
        }
        if (Mathf.Abs(tc.max.x - xMax) >= 0.001f)
        {
            tc.max.x = xMax;
            needUpdate = true;
        }
        if (Mathf.Abs(tc.max.y - yMax) >= 0.001f)
        {
            tc.max.y = yMax;
            needUpdate = true;
        }
        // The 0.001 tolerance means moves smaller than that leave the bounds as they are.
        if (needUpdate)
        {
            tc.Refresh();
        }
    }
    #endregion 

    #region Teach
    /// <summary>
    /// Sends the first instruction pair through TiShiCtrl.instance, which must exist before Start
    /// runs here, and marks step1.
    /// </summary>
    void StartStep1()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(56827)], Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(56837)]);
        step = Step.step1;
    }
    #endregion

    public void OnApplicationQuit()
    {
    }
    /// <summary>
    /// Reloads this scene by its name, which must match the name in the build settings.
    /// </summary>
    void RestartScene()
    {
        SceneManager.LoadScene("phy_gao_084");
    }
    /// <summary>
    /// Time.timeScale is global in Unity, so resetting it here keeps a slowed speed from carrying
    /// into the next scene, including the reload from RestartScene.
    /// </summary>
    void OnDestroy()
    {
        Time.timeScale = 1f;
    }

    /// <summary>
    /// Describes one travelling pulse: width, peak height (negative for a trough) and the x of its
    /// centre; the two instances are moved by Update_CheckWavePos and sampled by the curve, ball
    /// and measurement code.
    /// </summary>
    private struct Wave
    {
        public float length;
        public float height;
        public float posX;
        /// <summary>
        /// Returns the pulse's vertical offset at x: zero beyond half a width from the centre,
        /// otherwise a half-cosine that equals height at the centre and falls to zero at the edges.
        /// </summary>
        public float Calculate_OffsetY(float x)
        {
            float temp;
            // Distances exactly at the half-width still take the cosine branch, which yields about
            // zero there, so the curve meets the line smoothly at the edges.
            if (Mathf.Abs(x - posX) > length * 0.5f)
            {
                temp = 0f;
            }
            else
            {
                // With width 0.2, height 0.1 and centre 0, x = 0.05 gives 0.1 * cos(0.25 * PI) ≈
                // 0.0707, and x = 0 gives 0.1.
                temp = height * Mathf.Cos((x - posX) / length * Mathf.PI);
            }
            return temp;
        }
    }
}
