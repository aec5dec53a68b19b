/*
 * Runs one interactive scene: a switch slider pair turns a lamp and its emissive material on or
 * off, three draggable surface objects (min, middle, max) can be mounted on a holder with
 * coroutine animations, and while the switch is on an overlay shows the mounted surface together
 * with earlier ones. Update is the hub; each frame it syncs the switch visuals, chooses lights and
 * overlay, handles clicks on the surfaces, advances the prompts, and keeps yanShiQi in place. The
 * flags ismin, ismiddle and ismax, plus oldNum and the minNum/middleNum/maxNum markers, are shared
 * by the click handlers, OnDrop/OnMove, and the two overlay builders IsChange and NoChange. When
 * CameraMain_S.IsChange is true the vr-prefixed objects and cameraVr are used; otherwise the
 * PC-side objects are used.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public partial class phy_gao_094 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so it refers to the most recently started instance.
    /// </summary>
    public static phy_gao_094 instance;
    private Button againButton;
    private Button vragainButton;
    private Transform canvas;
    private Transform vrcanvas;
    private Transform cameraMain;
    /// <summary>
    /// Shown only while the switch is on.
    /// </summary>
    public GameObject sportLight;//点受力面
    public GameObject roomLight;//房屋灯光
    public GameObject showmin;//展示面光源
    public GameObject showmiddle;//展示移动面光源
    public GameObject showmax;//展示静止面光源

    public GameObject vrShowmin;//展示面光源
    public GameObject vrShowmiddle;//展示移动面光源
    public GameObject vrShowmax;//展示静止面光源

    /// <summary>
    /// openButton and vrOpenButton are kept equal by OnChangeValue and by the click toggle in
    /// Update; Update treats the switch as on if either reads 1.
    /// </summary>
    public Slider openButton;//开关
    public Slider vrOpenButton;//VR开关

    public GameObject openPhysics;//开关动画组
    /// <summary>
    /// Update rewrites its emission colour every frame: black while off, green while on.
    /// </summary>
    public Material lightMat;//材质
    public GameObject lightG;//显示特效
    private Transform cameraVr;//vr摄像机
    public GameObject gameObject01;//操作面板
    public GameObject min; //静止面
    public GameObject middle; //静止面
    public GameObject max; //静止面
    public GameObject move; //移动面
    public GameObject gemObjects; //宝石
    public GameObject anniu;
    /// <summary>
    /// Set true the first time IsChange sees the camera inside its box and reset only in Start, so
    /// after that every pass through IsChange's outer branch asks RefushLine to rebuild the gem
    /// splines.
    /// </summary>
    private bool refushLine;
    public Transform zeroPosition; //初始点
    public Transform firstPosition; //支撑点（正常状态）
    public Transform secondPosition; //移动点（可动面状态）
    public Transform minDownPosition;//静置面放下位置
    public Transform middleDownPosition;//可动面放下位置
    public Transform maxDownPosition;//静置面放下位置
    public GameObject text;
    /// <summary>
    /// Recomputed every frame in Update from the two slider values; nothing else needs to set it.
    /// </summary>
    private bool isOpen = false; //关上
    /// <summary>
    /// Gates the overlay branch in Update; Start sets it true and OnDrop clears it.
    /// </summary>
    public bool isfull = false; //最大状态	
    /// <summary>
    /// After any drop the dropped surface's flag is set and the other two are cleared, so at most
    /// one of ismin, ismiddle and ismax is true. Start sets ismin, so min counts as mounted at the
    /// beginning.
    /// </summary>
    public bool ismin = false; //最小状态	
    public bool ismiddle = false; //中间状态	
    public bool ismax = false; //最大状态	
    private bool vrSee = false; //vr的视角
    private bool pcSee = false; //pc的视角
    private bool isTishi = false;
    /// <summary>
    /// 0 keeps showing the BuZhouYi prompt each frame until the switch is on and the view flag for
    /// the current mode (vrSee or pcSee) is set; 1 shows BuZhouEr every frame.
    /// </summary>
    private int buzhouNum = 0; //检测玩家已配置参数
    /// <summary>
    /// Set to 1 just before OnMove is started for that surface and reset to 0 by OnMove once the
    /// surface has been lowered to its down position.
    /// </summary>
    private int minDownNum = 0; //放下的静置面状态
    private int middleDownNum = 0; //放下的可动面状态
    private int maxDownNum = 0; //放下的静置面状态
    /// <summary>
    /// Identifies the surface mounted before the current one: 1 = min, 2 = middle, 3 = max. It
    /// stays 0 if the swap happened before the overlay ever ran. IsChange and NoChange place that
    /// surface at the old position.
    /// </summary>
    private int oldNum = 0; //放置的静置面状态
    private int oldoldNum = 0; //放置的静置面状态
    public GameObject canvasPC;
    public GameObject canvasVR;
    /// <summary>
    /// Targets for the PC overlay: the current surface goes to currentPosition, the oldNum surface
    /// goes to oldPosition, and the remaining one goes to oldoldPosition.
    /// </summary>
    public Transform currentPosition;
    public Transform oldPosition;
    public Transform oldoldPosition;
    public Transform vrCurrentPosition;
    public Transform vrOldPosition;
    public Transform vrOldOldPosition;
    /// <summary>
    /// Reference point for IsChange: the camera's offset from it is tested against a box.
    /// </summary>
    public Transform vrSeePosition;//检测用途
    /// <summary>
    /// Becomes true the first time the overlay branch runs and is reset only in Start; it decides
    /// whether a swap records oldNum.
    /// </summary>
    private bool firstRefush = false; //第一次拖动
    private bool showAll = false; //展示
    /// <summary>
    /// Set to 1 once min has been mounted while the overlay was active, and reset only in Start. It
    /// is the condition for showing min in the third slot.
    /// </summary>
    private int minNum = 0;//显示静止
    private int middleNum = 0;//中间状态
    private int maxNum = 0;//最大状态

    /// <summary>
    /// Cycle counter for OnShowMin: 0 = nothing shown, 1 = colour shown, 2 = background shown.
    /// </summary>
    private int colorsMinNum = 0;//头上的颜色变化
    public GameObject colorsMin;//静置面的颜色展示
    public GameObject colorsMinNext;//静置面的颜色背景

    private int colorsMiddleNum = 0;//头上的颜色变化
    public GameObject colorsMiddle;//可动面的颜色展示
    public GameObject colorsMiddleNext;//可动面的颜色背景

    private int colorsMaxNum = 0;//头上的颜色变化
    public GameObject colorsMax;//静置面的颜色展示
    public GameObject colorsMaxNext;//静置面的颜色背景

    private int vrcolorsMinNum = 0;//头上的颜色变化
    public GameObject vrcolorsMin;//静置面的颜色展示
    public GameObject vrcolorsMinNext;//静置面的颜色背景

    private int vrcolorsMiddleNum = 0;//头上的颜色变化
    public GameObject vrcolorsMiddle;//可动面的颜色展示
    public GameObject vrcolorsMiddleNext;//可动面的颜色背景

    private int vrcolorsMaxNum = 0;//头上的颜色变化
    public GameObject vrcolorsMax;//静置面的颜色展示
    public GameObject vrcolorsMaxNext;//静置面的颜色背景

    public GameObject daoxian01;
    public GameObject daoxian02;
    public Transform yanShiQi;//演示器
    /// <summary>
    /// Set when yanShiQi is clicked in the vr mode; while it is true, Update eases yanShiQi back to
    /// targetPos and targetRot.
    /// </summary>
    public bool isSelectLookMove = false;    //查看时是否移动
    /// <summary>
    /// Lerp factor per second. At 0.5 and 60 fps each frame covers about 0.8% of the remaining gap,
    /// so the approach slows as it nears the target until the 0.001 snap.
    /// </summary>
    public float moveSpeed = 0.5f;           
    /// <summary>
    /// Captured from yanShiQi in Start and used as the home pose it is snapped or eased back to.
    /// </summary>
    public Vector3 targetPos;
    public Quaternion targetRot;
    public Text restart;
    public Text vrrestart;
    public Text kaiGuanText;
    public Text vrkaiGuanText;
    public TextMesh muJingText;
    /// <summary>
    /// Looks up the three captions by key in Lab3D.languagesDic and writes them into the restart
    /// texts and muJingText.
    /// </summary>
    public void ChangeLanguage()
    {
        vrrestart.text = Lab3D.languagesDic["EXPLORE_EXPERIMENT"];
        restart.text = Lab3D.languagesDic["EXPLORE_EXPERIMENT"];
        muJingText.text = Lab3D.languagesDic["BeiZhao_2"];
    }

    /// <summary>
    /// Resets all scene flags, wires both restart buttons, and records yanShiQi's starting pose
    /// before anything can move it.
    /// </summary>
    void Start()
    {
        ChangeLanguage();
        instance = this;
        Lab3D.titleNamePY = "BeiZhao_4";//设置题目，需要翻译
        // GameObject.Find only returns active objects, so PC_CANVAS and WorldCanvas must be active
        // when the scene starts, each with a child named Button.
        canvas = GameObject.Find("PC_CANVAS").transform;
        vrcanvas = GameObject.Find("WorldCanvas").transform;
        againButton = canvas.Find("Button").GetComponent<Button>();

        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("Button").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);
        // Initial look-at point and camera position handed to Lab3D.labScene.
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.35f, 0);
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.45f, -1);

        minNum = 0;
        middleNum = 0;
        maxNum = 0;

        colorsMinNum = 0;
        colorsMiddleNum = 0;
        colorsMaxNum = 0;

        vrcolorsMinNum = 0;
        vrcolorsMiddleNum = 0;
        vrcolorsMaxNum = 0;


        targetRot = yanShiQi.rotation;
        Lab3D.currentSceneName = "phy_gao_094";
        Lab3D.currentSceneTitleName = "BeiZhao_16"; //当前场景全称
        Lab3D.currentSceneNotesName = "BeiZhao_1"; //当前场景基本理论
        targetPos = yanShiQi.position;
        isOpen = false;
        // The scene starts with min mounted and the overlay allowed, so turning the switch on
        // shows min at once.
        isfull = true;
        ismin = true;
        ismiddle = false;
        ismax = false;
        vrSee = false;
        pcSee = false;
        // Lets BuZhouEr show its one-time hint.
        isTishi = true;
        buzhouNum = 0;
        minDownNum = 0;
        middleDownNum = 0;
        maxDownNum = 0;
        oldNum = 0;
        oldoldNum = 0;
        firstRefush = false;
        showAll = false;
        refushLine = false;
    }

    private IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }
    //重载场景
    private void RestartScene()
    {
        // Reloading the scene creates a new instance, which resets every field here, and its Start
        // reassigns the static instance.
        SceneManager.LoadScene("phy_gao_094");
    }

    /// <summary>
    /// Order of work each frame: the switch click, the switch visuals, lights and overlay, surface
    /// clicks, the prompts, and finally yanShiQi handling.
    /// </summary>
    void Update()
    {
        //转换视角方式
        if (CameraMain_S.IsChange)
        {
            // Both world canvases accept raycasts only in the vr mode. cameraVr is cached from
            // ShowLine.VR_Head the first time this branch runs and is then reused.
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
            canvasVR.GetComponent<WorldCanvasRaycast>().enabled = true;
            if (cameraVr == null)
            {
                cameraVr = ShowLine.VR_Head.transform;
            }
        }
        else
        {
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
            canvasVR.GetComponent<WorldCanvasRaycast>().enabled = false;
        }


        //操作面下放
        if (openPhysics.layer == 8)
        {
            // A click on the switch object (layer 8 with Lab3D.mouseState 1) flips both sliders.
            // Resetting the layer to 0 and clearing ShowLine.UseObj makes the toggle happen once
            // per selection.
            if (Lab3D.mouseState == 1)
            {
                if (openButton.value == 1)
                {
                    // An x of -450 degrees is the same as 270; only the z tilt of +10 or -10 tells
                    // the off and on poses apart.
                    openPhysics.transform.eulerAngles = new Vector3(0, -450, 10);
                    lightMat.EnableKeyword("EMISSION_KEYWORD");
                    lightMat.SetColor("EMISSION_COLOR", new Color(0, 0, 0));
                    lightG.SetActive(false);
                    isOpen = false;
                    // Both sliders are written so the slider check just below sees the new state
                    // in this same frame.
                    openButton.value = 0;
                    vrOpenButton.value = 0;
                }
                else
                {
                    openPhysics.transform.eulerAngles = new Vector3(0, -450, -10);
                    lightMat.EnableKeyword("EMISSION_KEYWORD");
                    lightMat.SetColor("EMISSION_COLOR", new Color(0, 1, 0));
                    lightG.SetActive(true);
                    isOpen = true;
                    openButton.value = 1;
                    vrOpenButton.value = 1;
                }
                openPhysics.layer = 0;
                ShowLine.UseObj = null;
            }
        }

        //开关状态
        if (openButton.value == 1 || vrOpenButton.value == 1)
        {
            openPhysics.transform.eulerAngles = new Vector3(0, -450, -10);
            lightMat.EnableKeyword("EMISSION_KEYWORD");
            lightMat.SetColor("EMISSION_COLOR", new Color(0, 1, 0));
            lightG.SetActive(true);
            isOpen = true;
        }
        else
        {
            openPhysics.transform.eulerAngles = new Vector3(0, -450, 10);
            lightMat.EnableKeyword("EMISSION_KEYWORD");
            lightMat.SetColor("EMISSION_COLOR", new Color(0, 0, 0));
            lightG.SetActive(false);
            isOpen = false;
        }

        // The overlay view only runs while isfull is true. OnDrop clears isfull and StopMove (the
        // move animation's end) sets it again, so meanwhile only the lights-only branches below run.
        if (isOpen && isfull)
        {
            sportLight.SetActive(true);
            // Records which surfaces have been mounted while the overlay was active. For example,
            // if middle is mounted and the switch is on, middleNum becomes 1 and middle can later
            // appear in the third slot.
            if (ismin && minNum == 0)
            {
                minNum = 1;
            }
            if (ismiddle && middleNum == 0)
            {
                middleNum = 1;
            }
            if (ismax && maxNum == 0)
            {
                maxNum = 1;
            }
            firstRefush = true;
            if (CameraMain_S.IsChange)
            {
                // The vr overlay depends on cameraVr, which was cached earlier in this same frame
                // under the same condition.
                IsChange();
            }
            else
            {
                NoChange();
            }
        }
        else if (isOpen)
        {
            // Switch on while isfull is false: the room light stays off, and the overlay objects
            // are hidden until the swap finishes.
            roomLight.SetActive(false);
            sportLight.SetActive(true);
            showmin.SetActive(false);
            showmiddle.SetActive(false);
            showmax.SetActive(false);
        }
        else
        {
            roomLight.SetActive(true);
            sportLight.SetActive(false);
            showmin.SetActive(false);
            showmiddle.SetActive(false);
            showmax.SetActive(false);
        }



        //射线检测
        //如果拖动的是自己
        if (min.layer == 8)
        {
            if (Lab3D.mouseState == 1)
            {
                if (ismin)
                {
                    TiShiTiHuanShuangFeng();
                }
                else
                {
                    ismin = true;
                    // Sets MOVE_PARAM on the move object's Animator to 1 at the start of every
                    // swap.
                    move.GetComponent<Animator>().SetFloat("MOVE_PARAM", 1);
                    StartCoroutine(OnDrop(min));
                    text.SetActive(false);
                    // Hides the label and replaces its text with a key string.
                    text.GetComponent<TextMesh>().text = "TEXT_MIN_DOWN";
                    if (ismiddle)
                    {
                        middleDownNum = 1;
                        StartCoroutine(OnMove(middle));
                        ismiddle = false;
                        // Worked case: middle mounted, overlay already shown, min clicked.
                        // middleDownNum becomes 1, OnMove(middle) runs, and oldNum becomes 2, so
                        // later min sits at the current position and middle at the old one.
                        oldNum = firstRefush ? 2 : 0;
                    }
                    if (ismax)
                    {
                        maxDownNum = 1;
                        StartCoroutine(OnMove(max));
                        ismax = false;
                        oldNum = firstRefush ? 3 : 0;
                    }
                }
                // Clearing the layer and ShowLine.UseObj ensures one click is handled only once.
                min.layer = 0;
                ShowLine.UseObj = null;
            }
        }


        // Same flow for middle: drop it, then move off whichever of min or max was mounted.
        if (middle.layer == 8)
        {
            if (Lab3D.mouseState == 1)
            {
                if (ismiddle)
                {
                    TiShiTiHuanShuangFeng();
                }
                else
                {
                    ismiddle = true;
                    move.GetComponent<Animator>().SetFloat("MOVE_PARAM", 1);
                    StartCoroutine(OnDrop(middle));
                    text.SetActive(false);
                    text.GetComponent<TextMesh>().text = "TEXT_MIDDLE_DOWN";
                    if (ismin)
                    {
                        minDownNum = 1;
                        StartCoroutine(OnMove(min));
                        ismin = false;
                        oldNum = firstRefush ? 1 : 0;
                    }
                    if (ismax)
                    {
                        maxDownNum = 1;
                        StartCoroutine(OnMove(max));
                        ismax = false;
                        oldNum = firstRefush ? 3 : 0;
                    }
                }
                middle.layer = 0;
                ShowLine.UseObj = null;
            }
        }


        // Same flow for max: drop it, then move off whichever of min or middle was mounted.
        if (max.layer == 8)
        {
            if (Lab3D.mouseState == 1)
            {
                if (ismax)
                {
                    TiShiTiHuanShuangFeng();
                }
                else
                {
                    ismax = true;
                    move.GetComponent<Animator>().SetFloat("MOVE_PARAM", 1);
                    StartCoroutine(OnDrop(max));
                    text.SetActive(false);
                    text.GetComponent<TextMesh>().text = "TEXT_MAX_DOWN";
                    if (ismin)
                    {
                        minDownNum = 1;
                        StartCoroutine(OnMove(min));
                        ismin = false;
                        oldNum = firstRefush ? 1 : 0;
                    }
                    if (ismiddle)
                    {
                        middleDownNum = 1;
                        StartCoroutine(OnMove(middle));
                        ismiddle = false;
                        oldNum = firstRefush ? 2 : 0;
                    }
                }
                max.layer = 0;
                ShowLine.UseObj = null;
            }
        }


        //步骤
        if (buzhouNum == 0)
        {
            BuZhouYi();
            if (isOpen)
            {
                if (CameraMain_S.IsChange)
                {
                    if (vrSee)
                    {
                        buzhouNum = 1;
                    }
                }
                else if (pcSee)
                {
                    buzhouNum = 1;
                }
            }
        }
        else if (buzhouNum == 1)
        {
            BuZhouEr();
        }


        // In the vr mode, yanShiQi is locked while the switch is on: the tag becomes TAG_ACTIVE,
        // its collider is turned off, and it is snapped to its home pose. When the switch is
        // turned off it returns to TAG_IDLE with its collider on, so it can be picked up.
        if (CameraMain_S.IsChange)
        {
            if (isOpen)
            {
                if (yanShiQi.tag == "TAG_IDLE")
                {
                    yanShiQi.tag = "TAG_ACTIVE";
                    yanShiQi.GetComponent<BoxCollider>().enabled = false;
                    Lab3D.UpdatePlayerAndPlayerControl();
                    yanShiQi.position = targetPos;
                    yanShiQi.rotation = targetRot;
                    OnShowLine();
                }
            }
            else if (yanShiQi.tag == "TAG_ACTIVE")
            {
                yanShiQi.tag = "TAG_IDLE";
                yanShiQi.GetComponent<BoxCollider>().enabled = true;
                Lab3D.UpdatePlayerAndPlayerControl();
            }

            // The ease back home runs only while Lab3D.mouseState is not 1. Once it ends, the
            // lines are shown again.
            if (isSelectLookMove)
            {
                if (Lab3D.mouseState != 1)
                {
                    // Clearing the layer here stops the click check below from restarting the
                    // return each frame.
                    yanShiQi.gameObject.layer = 0;
                    yanShiQi.position = Vector3.Lerp(yanShiQi.position, targetPos, moveSpeed * Time.deltaTime);
                    yanShiQi.rotation = Quaternion.Lerp(yanShiQi.rotation, targetRot, moveSpeed * Time.deltaTime);
                    Vector3 offset = yanShiQi.position - targetPos;
                    // The return ends when the position is within 0.001 of targetPos; the rotation
                    // is snapped along with it.
                    if (offset.magnitude < 0.001f)
                    {
                        yanShiQi.position = targetPos;
                        yanShiQi.rotation = targetRot;
                        isSelectLookMove = false;
                        OnShowLine();
                    }
                }
            }

            // Clicking yanShiQi starts the return and hides the lines until it arrives.
            if (yanShiQi.gameObject.layer == 8)
            {
                if (Lab3D.mouseState == 1)
                {
                    isSelectLookMove = true;
                    OnHideLine();
                }
            }
        }
        else
        {
            // Outside the vr mode, yanShiQi is put into the locked home state the first time this
            // branch runs, whatever the switch state.
            if (yanShiQi.tag == "TAG_IDLE")
            {
                yanShiQi.tag = "TAG_ACTIVE";
                yanShiQi.GetComponent<BoxCollider>().enabled = false;
                Lab3D.UpdatePlayerAndPlayerControl();
                yanShiQi.position = targetPos;
                yanShiQi.rotation = targetRot;
                OnShowLine();
            }
        }
    }

    //隐藏所有线
    public void OnHideLine()
    {
        if (daoxian01.activeSelf)
        {
            daoxian01.SetActive(false);
            daoxian02.SetActive(false);
            min.SetActive(false);
            middle.SetActive(false);
            max.SetActive(false);
            text.SetActive(false);
        }
    }

    //显示所有线
    public void OnShowLine()
    {
        if (!daoxian01.activeSelf)
        {
            daoxian01.SetActive(true);
            daoxian02.SetActive(true);
            min.SetActive(true);
            middle.SetActive(true);
            max.SetActive(true);
            text.SetActive(true);
            StartCoroutine(DelayShowLine());
        }
    }

    /// <summary>
    /// Waits 0.05 seconds after the lines are reactivated, then calls Refresh on both
    /// SplinePathMeshBuilder components.
    /// </summary>
    private IEnumerator DelayShowLine()
    {
        yield return new WaitForSeconds(0.05f);
        daoxian01.GetComponent<SplinePathMeshBuilder>().Refresh();
        daoxian02.GetComponent<SplinePathMeshBuilder>().Refresh();
    }


    /// <summary>
    /// Builds the vr overlay. The camera's offset from vrSeePosition decides between two cases:
    /// inside the box, the scene objects are hidden and the vr surfaces are shown; outside it, the
    /// scene is restored.
    /// </summary>
    public void IsChange()
    {
        showmin.SetActive(false);
        showmiddle.SetActive(false);
        showmax.SetActive(false);

        //摄像机与检测点的相对位置
        float x = cameraVr.transform.position.x - vrSeePosition.transform.position.x;
        float y = cameraVr.transform.position.y - vrSeePosition.transform.position.y;
        float z = cameraVr.transform.position.z - vrSeePosition.transform.position.z;
        // Holding Space prints the x and y offsets.
        if (Input.GetKey(KeyCode.Space))
        {
            print(x);
            print(y);
        }

        // Box test on the offset. For example, an offset of (0.1, 0.3, 0.2) is inside; an x of 0.5
        // is outside.
        if (x > -0.35f && x < 0.45f && y > -0.05f && y < 0.6f && z > -0.15f && z < 0.45f)
        {
            gameObject01.SetActive(false);//前面的物体
            min.SetActive(false);
            middle.SetActive(false);
            max.SetActive(false);
            move.SetActive(false);
            text.SetActive(false);
            gemObjects.SetActive(false);//中心的宝石
            anniu.SetActive(false);
            refushLine = true;
            vrSee = true;

            // Layout rule, the same for all three cases: the mounted surface goes to
            // vrCurrentPosition, the oldNum surface goes to vrOldPosition, and the remaining
            // surface goes to vrOldOldPosition only if its Num marker is 1. Example: ismin, oldNum
            // 3, middleNum 1 gives max at the old slot and middle at the old-old slot.
            if (ismin)
            {
                vrShowmin.SetActive(true);
                vrShowmin.transform.position = vrCurrentPosition.position;
                // oldNum 0 means no earlier surface was recorded, so only the mounted one is
                // shown.
                if (oldNum == 0)
                {
                    vrShowmiddle.SetActive(false);
                    vrShowmax.SetActive(false);
                }
                else if (oldNum == 2)
                {
                    vrShowmiddle.SetActive(true);
                    vrShowmiddle.transform.position = vrOldPosition.position;
                    if (maxNum == 1)
                    {
                        vrShowmax.SetActive(true);
                        vrShowmax.transform.position = vrOldOldPosition.position;
                    }
                    else
                    {
                        vrShowmax.SetActive(false);
                    }
                }
                else if (oldNum == 3)
                {
                    vrShowmax.SetActive(true);
                    vrShowmax.transform.position = vrOldPosition.position;
                    if (middleNum == 1)
                    {
                        vrShowmiddle.SetActive(true);
                        vrShowmiddle.transform.position = vrOldOldPosition.position;
                    }
                    else
                    {
                        vrShowmiddle.SetActive(false);
                    }
                }
            }

            // Middle is mounted: min or max may fill the old slot, depending on oldNum.
            if (ismiddle)
            {
                vrShowmiddle.SetActive(true);
                vrShowmiddle.transform.position = vrCurrentPosition.position;
                if (oldNum == 0)
                {
                    vrShowmin.SetActive(false);
                    vrShowmax.SetActive(false);
                }
                else if (oldNum == 1)
                {
                    vrShowmin.SetActive(true);
                    vrShowmin.transform.position = vrOldPosition.position;
                    if (maxNum == 1)
                    {
                        vrShowmax.SetActive(true);
                        vrShowmax.transform.position = vrOldOldPosition.position;
                    }
                    else
                    {
                        vrShowmax.SetActive(false);
                    }
                }
                else if (oldNum == 3)
                {
                    vrShowmax.SetActive(true);
                    vrShowmax.transform.position = vrOldPosition.position;
                    if (minNum == 1)
                    {
                        vrShowmin.SetActive(true);
                        vrShowmin.transform.position = vrOldOldPosition.position;
                    }
                    else
                    {
                        vrShowmin.SetActive(false);
                    }
                }
            }

            // Max is mounted: min or middle may fill the old slot, depending on oldNum.
            if (ismax)
            {
                vrShowmax.SetActive(true);
                vrShowmax.transform.position = vrCurrentPosition.position;
                if (oldNum == 0)
                {
                    vrShowmiddle.SetActive(false);
                    vrShowmin.SetActive(false);
                }
                else if (oldNum == 2)
                {
                    vrShowmiddle.SetActive(true);
                    vrShowmiddle.transform.position = vrOldPosition.position;
                    if (minNum == 1)
                    {
                        vrShowmin.SetActive(true);
                        vrShowmin.transform.position = vrOldOldPosition.position;
                    }
                    else
                    {
                        vrShowmin.SetActive(false);
                    }
                }
                else if (oldNum == 1)
                {
                    vrShowmin.SetActive(true);
                    vrShowmin.transform.position = vrOldPosition.position;
                    if (middleNum == 1)
                    {
                        vrShowmiddle.SetActive(true);
                        vrShowmiddle.transform.position = vrOldOldPosition.position;
                    }
                    else
                    {
                        vrShowmiddle.SetActive(false);
                    }
                }
            }
        }
        else
        {
            // Outside the box everything hidden above is restored, and the vr surfaces are hidden.
            gameObject01.SetActive(true);//前面的物体
            min.SetActive(true);
            middle.SetActive(true);
            max.SetActive(true);
            move.SetActive(true);
            text.SetActive(true);//文字说明存在
            gemObjects.SetActive(true);//中心的宝石
            anniu.SetActive(true);//开按钮动画
            // Passes refushLine's current value; once it is true, this starts a RefushLine
            // coroutine on every frame this branch runs.
            StartCoroutine(RefushLine(refushLine));
            vrShowmin.SetActive(false);
            vrShowmiddle.SetActive(false);
            vrShowmax.SetActive(false);
        }
    }

    /// <summary>
    /// Builds the PC overlay with the same slot rule as IsChange, using currentPosition,
    /// oldPosition and oldoldPosition.
    /// </summary>
    public void NoChange()
    {
        roomLight.SetActive(false);
        // Setting pcSee lets the step counter in Update advance while the switch is on.
        pcSee = true;

        if (ismin)
        {
            showmin.SetActive(true);
            // Child 0 is switched on only for the mounted surface's overlay object and off for the
            // older ones, which marks which one is current.
            showmin.transform.GetChild(0).gameObject.SetActive(true);
            showmin.transform.position = currentPosition.position;
            if (oldNum == 0)
            {
                showmiddle.SetActive(false);
                showmax.SetActive(false);
            }
            else if (oldNum == 2)
            {
                showmiddle.SetActive(true);
                showmiddle.transform.position = oldPosition.position;
                showmiddle.transform.GetChild(0).gameObject.SetActive(false);
                if (maxNum == 1)
                {
                    showmax.SetActive(true);
                    showmax.transform.position = oldoldPosition.position;
                    showmax.transform.GetChild(0).gameObject.SetActive(false);
                }
                else
                {
                    showmax.SetActive(false);
                }
            }
            else if (oldNum == 3)
            {
                showmax.SetActive(true);
                showmax.transform.position = oldPosition.position;
                showmax.transform.GetChild(0).gameObject.SetActive(false);
                if (middleNum == 1)
                {
                    showmiddle.SetActive(true);
                    showmiddle.transform.position = oldoldPosition.position;
                    showmiddle.transform.GetChild(0).gameObject.SetActive(false);
                }
                else
                {
                    showmiddle.SetActive(false);
                }
            }
        }

        // Middle is mounted: the oldNum surface goes to oldPosition and the remaining one to
        // oldoldPosition if its marker is 1.
        if (ismiddle)
        {
            showmiddle.SetActive(true);
            showmiddle.transform.GetChild(0).gameObject.SetActive(true);
            showmiddle.transform.position = currentPosition.position;
            if (oldNum == 0)
            {
                showmin.SetActive(false);
                showmax.SetActive(false);
            }
            else if (oldNum == 1)
            {
                showmin.SetActive(true);
                showmin.transform.position = oldPosition.position;
                showmin.transform.GetChild(0).gameObject.SetActive(false);
                if (maxNum == 1)
                {
                    showmax.SetActive(true);
                    showmax.transform.position = oldoldPosition.position;
                    showmax.transform.GetChild(0).gameObject.SetActive(false);
                }
                else
                {
                    showmax.SetActive(false);
                }
            }
            else if (oldNum == 3)
            {
                showmax.SetActive(true);
                showmax.transform.position = oldPosition.position;
                showmax.transform.GetChild(0).gameObject.SetActive(false);
                if (minNum == 1)
                {
                    showmin.SetActive(true);
                    showmin.transform.position = oldoldPosition.position;
                    showmin.transform.GetChild(0).gameObject.SetActive(false);
                }
                else
                {
                    showmin.SetActive(false);
                }
            }
        }

        // Max is mounted: same rule, with min or middle filling the old slots.
        if (ismax)
        {
            showmax.SetActive(true);
            showmax.transform.GetChild(0).gameObject.SetActive(true);
            showmax.transform.position = currentPosition.position;
            if (oldNum == 0)
            {
                showmiddle.SetActive(false);
                showmin.SetActive(false);
            }
            else if (oldNum == 1)
            {
                showmin.SetActive(true);
                showmin.transform.position = oldPosition.position;
                showmin.transform.GetChild(0).gameObject.SetActive(false);
                if (middleNum == 1)
                {
                    showmiddle.SetActive(true);
                    showmiddle.transform.position = oldoldPosition.position;
                    showmiddle.transform.GetChild(0).gameObject.SetActive(false);
                }
                else
                {
                    showmiddle.SetActive(false);
                }
            }
            else if (oldNum == 2)
            {
                showmiddle.SetActive(true);
                showmiddle.transform.position = oldPosition.position;
                showmiddle.transform.GetChild(0).gameObject.SetActive(false);
                if (minNum == 1)
                {
                    showmin.SetActive(true);
                    showmin.transform.position = oldoldPosition.position;
                    showmin.transform.GetChild(0).gameObject.SetActive(false);
                }
                else
                {
                    showmin.SetActive(false);
                }
            }
        }
    }

    //展示方块的动画
    private IEnumerator OnDrop(GameObject ob)
    {
        ob.GetComponent<BoxCollider>().enabled = false;
        ob.transform.GetChild(2).gameObject.SetActive(false);
        isfull = false;
        // Waits the same 0.35 seconds as OnMove, so the incoming and outgoing surfaces start
        // together.
        yield return new WaitForSeconds(0.35f);

        // MoveTowards never overshoots, so each loop ends exactly at its target coordinate. If the
        // object already starts at or past that coordinate, the loop is skipped and the snap below
        // places it.
        ob.transform.position = Vector3.MoveTowards(ob.transform.position, secondPosition.position, 0.5f * Time.deltaTime);
        while (ob.transform.position.y < secondPosition.position.y)
        {
            yield return new WaitForEndOfFrame();
            ob.transform.position = Vector3.MoveTowards(ob.transform.position, secondPosition.position, 0.5f * Time.deltaTime);
        }
        ob.transform.position = secondPosition.position;
        // The fixed pose is applied once the first leg ends.
        ob.transform.eulerAngles = new Vector3(-90, -180, 0);

        ob.transform.position = Vector3.MoveTowards(ob.transform.position, firstPosition.position, 0.4f * Time.deltaTime);
        while (ob.transform.position.z < firstPosition.position.z)
        {
            yield return new WaitForEndOfFrame();
            ob.transform.position = Vector3.MoveTowards(ob.transform.position, firstPosition.position, 0.4f * Time.deltaTime);
        }
        ob.transform.position = firstPosition.position;

        // The last leg runs at 0.05 units per second; for example, a 0.02 gap in x takes 0.4
        // seconds.
        ob.transform.position = Vector3.MoveTowards(ob.transform.position, zeroPosition.position, 0.05f * Time.deltaTime);
        while (ob.transform.position.x < zeroPosition.position.x)
        {
            yield return new WaitForEndOfFrame();
            ob.transform.position = Vector3.MoveTowards(ob.transform.position, zeroPosition.position, 0.05f * Time.deltaTime);
        }
        ob.transform.position = zeroPosition.position;
        // Hides child 1, which OnMove shows on a surface being moved away.
        ob.transform.GetChild(1).gameObject.SetActive(false);
    }

    /// <summary>
    /// Moves the previously mounted surface off the holder using per-frame steps, so its speed
    /// depends on frame rate. It then lowers any surface whose Down flag is set.
    /// </summary>
    private IEnumerator OnMove(GameObject ob)
    {
        yield return new WaitForSeconds(0.35f);
        ob.transform.GetChild(1).gameObject.SetActive(true);
        // The x leg uses absolute world values, not the object's current x.
        float moveX = -0.2312f;
        float moveZ = 0f;

        // Trace: x goes -0.2342, -0.2372, -0.2402; the loop stops once x drops below -0.24, so
        // this leg takes three frames.
        moveX -= 0.003f;
        ob.transform.position = new Vector3(moveX, ob.transform.position.y, ob.transform.position.z);
        while (moveX >= -0.24)
        {
            yield return new WaitForEndOfFrame();
            moveX -= 0.003f;
            ob.transform.position = new Vector3(moveX, ob.transform.position.y, ob.transform.position.z);
        }

        // z steps down by 0.0025 per frame from 0 until it reaches about -0.2, taking about 80
        // frames.
        moveZ -= 0.0025f;
        ob.transform.position = new Vector3(ob.transform.position.x, ob.transform.position.y, moveZ);
        while (moveZ > -0.2f)
        {
            yield return new WaitForEndOfFrame();
            moveZ -= 0.0025f;
            ob.transform.position = new Vector3(ob.transform.position.x, ob.transform.position.y, moveZ);
        }
        ob.transform.eulerAngles = new Vector3(0, 90, 90);

        // Each lowering phase works on its own surface field and flag, not on ob. Because Update
        // starts OnMove only for the single surface it clears, exactly one phase runs.
        if (minDownNum == 1)
        {
            min.transform.position = Vector3.MoveTowards(min.transform.position, minDownPosition.position, 0.5f * Time.deltaTime);
            while (min.transform.position.y > minDownPosition.position.y)
            {
                yield return new WaitForEndOfFrame();
                min.transform.position = Vector3.MoveTowards(min.transform.position, minDownPosition.position, 0.5f * Time.deltaTime);
            }
            min.transform.position = minDownPosition.position;
            minDownNum = 0;
            // Re-enables child 2, which OnDrop turned off while the surface was mounted.
            min.transform.GetChild(2).gameObject.SetActive(true);
        }

        if (middleDownNum == 1)
        {
            middle.transform.position = Vector3.MoveTowards(middle.transform.position, middleDownPosition.position, 0.5f * Time.deltaTime);
            while (middle.transform.position.y > middleDownPosition.position.y)
            {
                yield return new WaitForEndOfFrame();
                middle.transform.position = Vector3.MoveTowards(middle.transform.position, middleDownPosition.position, 0.5f * Time.deltaTime);
            }
            middle.transform.position = middleDownPosition.position;
            middleDownNum = 0;
            middle.transform.GetChild(2).gameObject.SetActive(true);
        }

        if (maxDownNum == 1)
        {
            max.transform.position = Vector3.MoveTowards(max.transform.position, maxDownPosition.position, 0.5f * Time.deltaTime);
            while (max.transform.position.y > maxDownPosition.position.y)
            {
                yield return new WaitForEndOfFrame();
                max.transform.position = Vector3.MoveTowards(max.transform.position, maxDownPosition.position, 0.5f * Time.deltaTime);
            }
            max.transform.position = maxDownPosition.position;
            maxDownNum = 0;
            max.transform.GetChild(2).gameObject.SetActive(true);
        }
    }

    private IEnumerator StepDelay()
    {
        yield return new WaitForSeconds(3f);
        pcSee = true;
    }


    /// <summary>
    /// Waits until the end of the frame, then, only when refush is true, calls Refresh on the
    /// splines at child indices 0, 2 and 4 under gemObjects' first child. Those children must
    /// exist.
    /// </summary>
    IEnumerator RefushLine(bool refush)
    {
        yield return new WaitForEndOfFrame();
        if (refush)
        {
            gemObjects.transform.GetChild(0).GetChild(0).GetComponent<SplinePathMeshBuilder>().Refresh();
            gemObjects.transform.GetChild(0).GetChild(2).GetComponent<SplinePathMeshBuilder>().Refresh();
            gemObjects.transform.GetChild(0).GetChild(4).GetComponent<SplinePathMeshBuilder>().Refresh();
        }
    }


    //点击显示静置面1
    public void OnShowMin()
    {
        if (colorsMinNum == 0)
        {
            colorsMin.SetActive(true);
            colorsMinNum = 1;
        }
        else if (colorsMinNum == 1)
        {
            colorsMin.SetActive(false);
            colorsMinNext.SetActive(true);
            colorsMinNum = 2;
        }
        else
        {
            colorsMinNext.SetActive(false);
            colorsMinNum = 0;
        }
    }

    //点击显示静置面1
    public void OnVrShowMin()
    {
        if (vrcolorsMinNum == 0)
        {
            vrcolorsMin.SetActive(true);
            vrcolorsMinNum = 1;
        }
        else if (vrcolorsMinNum == 1)
        {
            vrcolorsMin.SetActive(false);
            vrcolorsMinNext.SetActive(true);
            vrcolorsMinNum = 2;
        }
        else
        {
            vrcolorsMinNext.SetActive(false);
            vrcolorsMinNum = 0;
        }
    }


    /// <summary>
    /// Three-step cycle for middle's colour and background objects.
    /// </summary>
    public void OnShowMiddle()
    {
        if (colorsMiddleNum == 0)
        {
            colorsMiddle.SetActive(true);
            colorsMiddleNum = 1;
        }
        else if (colorsMiddleNum == 1)
        {
            colorsMiddle.SetActive(false);
            colorsMiddleNext.SetActive(true);
            colorsMiddleNum = 2;
        }
        else
        {
            colorsMiddleNext.SetActive(false);
            colorsMiddleNum = 0;
        }
    }

    /// <summary>
    /// vr counterpart of OnShowMiddle with an independent counter.
    /// </summary>
    public void OnVrShowMiddle()
    {
        if (vrcolorsMiddleNum == 0)
        {
            vrcolorsMiddle.SetActive(true);
            vrcolorsMiddleNum = 1;
        }
        else if (vrcolorsMiddleNum == 1)
        {
            vrcolorsMiddle.SetActive(false);
            vrcolorsMiddleNext.SetActive(true);
            vrcolorsMiddleNum = 2;
        }
        else
        {
            vrcolorsMiddleNext.SetActive(false);
            vrcolorsMiddleNum = 0;
        }
    }

    /// <summary>
    /// Three-step cycle for max's colour and background objects.
    /// </summary>
    public void OnShowMax()
    {
        if (colorsMaxNum == 0)
        {
            colorsMax.SetActive(true);
            colorsMaxNum = 1;
        }
        else if (colorsMaxNum == 1)
        {
            colorsMax.SetActive(false);
            colorsMaxNext.SetActive(true);
            colorsMaxNum = 2;
        }
        else
        {
            colorsMaxNext.SetActive(false);
            colorsMaxNum = 0;
        }
    }

    /// <summary>
    /// vr counterpart of OnShowMax with an independent counter.
    /// </summary>
    public void OnVrShowMax()
    {
        if (vrcolorsMaxNum == 0)
        {
            vrcolorsMax.SetActive(true);
            vrcolorsMaxNum = 1;
        }
        else if (vrcolorsMaxNum == 1)
        {
            vrcolorsMax.SetActive(false);
            vrcolorsMaxNext.SetActive(true);
            vrcolorsMaxNum = 2;
        }
        else
        {
            vrcolorsMaxNext.SetActive(false);
            vrcolorsMaxNum = 0;
        }
    }

    //调节打开
    public void OnChangeValue(Slider slider)
    {
        if (slider == vrOpenButton)
        {
            openButton.value = vrOpenButton.value;
        }
        else if (slider == openButton)
        {
            vrOpenButton.value = openButton.value;
        }
    }

    //步骤一
    public void BuZhouYi()
    {
        if (CameraMain_S.IsChange)
        {
            TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["STEPS"], Lab3D.languagesDic["BeiZhao_32"]);
        }
        else
        {
            TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["STEPS"], Lab3D.languagesDic["BeiZhao_33"]);
        }
    }

    /// <summary>
    /// Called every frame while at step 1. isTishi limits the extra hint to the first call.
    /// </summary>
    public void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["STEP_TWO_TITLE"], Lab3D.languagesDic["STEP_TWO_TEXT"]);
        if (isTishi)
        {
            TiShiDianJiTuYang();
            isTishi = false;
        }
    }


    /// <summary>
    /// Shown when the surface already mounted is clicked again; 3 is passed as the second argument.
    /// </summary>
    private static void TiShiTiHuanShuangFeng()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["BeiZhao_45"], 3);
    }

    /// <summary>
    /// One-time hint from BuZhouEr; 5 is passed as the second argument.
    /// </summary>
    private static void TiShiDianJiTuYang()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["BeiZhao_46"], 5);
    }


    //应用退出  
    public void OnApplicationQuit()
    {
    }
}
