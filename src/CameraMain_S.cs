/*
 * Sets up the main camera object when it wakes: it registers the first instance as a shared
 * singleton, loads language text for the active scene, stops the camera from rendering to a
 * headset eye, removes a canvas found by name and unpauses audio. Only the object with one exact
 * name goes further: it records the screen size, resets Lab3D's debug text and flags, sets ambient
 * and reflection lighting, and adds a _WELMETIAMgr_S component. The other fields hold camera,
 * canvas, touch and frame-rate state that Awake does not touch. The user32 imports give access to
 * Windows window handling.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.SceneManagement;

public partial class CameraMain_S : MonoBehaviour
{
    private float screenWidth;
    private float screenHeight;
    private float cameraDistance3;
    private float speed_SP;
    private float step_SP;
    private float speed_FY;
    private float step_FY;
    private float speed_SF;

    private float speed_ALP;
    private float step_ALP;
    private float speed_AUP;
    private float step_AUP;
    private float speed_AFP;
    private float step_AFP;
    private float speedLeftArrow;
    private float speedUpArrow;
    private float speedFrontArrow;

    private float fFrameRate;
    private bool isMengTaiQi;
    public bool isMengTaiQiing;
    private float fMTQStartTime;

    private GameObject LightForSelected;
    private GameObject TCControlPlane;
    private GameObject gmeCanvasHomeTongBu;
    private GameObject gmeCanvas;
    private GameObject gme_CanvasMain;
    private GameObject gme_CanvasNotes;
    private GameObject gmeCanvasNotesTop;
    private GameObject gmeCanvasNotesSub1;
    public GameObject gmePanelQiJianXiang;
    private GameObject gmeScrollbarQJX;
    private GameObject gmePanelQJXButtons;
    private GameObject gmeObjCreating;
    private GameObject gmeTextDebug;
    private GameObject gmeCameraMain;
    private GameObject gmeTextDevelopState;

    private Camera cameraMain;
    private GameObject gmeTcpClient;
    private GameObject gmeSellaViaHomeServer;

    private GameObject L_Cam;
    private GameObject R_Cam;
    private GameObject L_Mouse;
    private GameObject R_Mouse;
    private GameObject RendCame;
    private Camera L_E;   
    private Camera R_E;
    private Boolean MyModel;
    /// <summary>
    /// These display-mode flags, like IsChange and instance, are static, so every instance shares
    /// them and they keep their values across scene loads.
    /// </summary>
    public static Boolean Is3D;             //立体显示
    public static Boolean IsVR;
    public static Boolean IsReady;          //平面显示
    private int i = 1;
    private GameObject ShowText;
    private GameObject UI_End;
    private GameObject UI_3D;
    private GameObject UI_Dis;
    private GameObject UI_Cam;
    private GameObject UI_View;
    private GameObject UI_Show;
    private GameObject Mouse3D;
    private GameObject Cl_CavMainCamer;
    private GameObject Cl_UICamera;
    private GameObject L_UI;
    private GameObject R_UI;
    private GameObject EnveManger;
    public static Boolean IsChange;          //切换
    public static CameraMain_S instance;
    private float d1;           //距离
    private float s1;           //比例
    private GameObject gmeCanvas_VR;
    public GameObject hitObjByMouse;
    private GameObject gmeLabRoom = null;
    private GameObject gmeOutSide = null;
    private GameObject gmePlaneBlackboard = null;
    private GameObject PlaneBackUI;
    float relativeX;
    float relativeY;
    float scrollCurrentValueQJX;

    bool isFirstMouseDown;
    bool isFirstMove;
    public bool isFirstUpdate;
    bool isPanelBottomLocked;
    bool isPanelBottomShowed;
    bool isGloabCreating;
    bool isRaycastObject;
    bool isTmpUseGravity;
    bool isTmpKinematic;

    float tmpMouseX;
    float tmpMouseY;
    float tmpOldMouseX;
    float tmpOldMouseY;

    int iTouchCount_Old;                                //多点触摸的点数
    float fTouchDistanceAll_Old;                        //手指运动之前上次触摸距离
    float fTouchDistanceAll_Oldest;                     //手指运动之前上上次触摸距离
    float fTouchDistanceALL_Now;                        //手指运动之后当前触摸距离
    Vector2 vctFingersPosition_Old;                     //前一次点的平均位置
    Vector2 vctFingersPosition_Now;                     //当前的平均位置
    Vector2 lastTouchPos1;                              //多触摸的前一个点记录
    Vector2 lastTouchPos2;                              //多触摸的前一个点记录

    GameObject selectedRootGameObject;
    Vector3 hitoffset, RayCastPointToPosition, RayCastPoint, oldPositionUsedByMove, LefeLow;

    GameObject gme_CanvasVR;
    GameObject gme_CanvasTB;

    Vector2 canvasScale;
    int iMaxCount;  //计数器，用于防止获取后置状态栏高度时得到0的问题
    string labName;
    GameObject gmeVRYTJ;
    Transform panelCommonButtons;

    private bool isFirstTouchCount_2;
    private bool isFirstTouchCount_1;

    public Rect screenPosition;

    private int initAntiAliasing_OS_WINDOWS;
    private int initAntiAliasing_OS_ANDROID;
    private int initAntiAliasing_WEBGL;

    /// <summary>
    /// These user32 entry points exist only on Windows; the binding is resolved when a method is
    /// first called, so on other platforms that first call throws.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
    private static extern IntPtr SetWindowLong(IntPtr hwnd, int _nIndex, int dwNewLong);
    [DllImport("user32.dll", EntryPoint = "SetWindowPos")]
    private static extern bool SetWindowPos(IntPtr hWnd, int hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);
    [DllImport("user32.dll", EntryPoint = "GetForegroundWindow")]
    private static extern IntPtr GetForegroundWindow();
    [DllImport("user32.dll", EntryPoint = "MoveWindow", CharSet = CharSet.Auto)]
    public static extern int MoveWindow(IntPtr hWnd, int x, int y, int nWidth, int nHeight, bool BRePaint);
    [DllImport("user32.dll", EntryPoint = "GetWindowRect")]
    private static extern bool GetWindowRect(IntPtr hWnd, ref RECT lpRect);

    float updateInterval;        // 刷新时间   
    float updateCount_Frame;

    double lastInterval;
    int frames;
    float fps;

    List<float> list_fps;

    bool isCheck_Frame;
    int curState_Frame;
    int curCount_Frame;
    static ChangeFrame te;
    static ChangeQuality tg;
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Awake()
    {
        // Only the first instance becomes the singleton. Later instances leave it unchanged, but
        // they still run the rest of Awake up to the name check.
        if (instance == null)
            instance = this;
        UnityEngine.SceneManagement.Scene vCurScene = SceneManager.GetActiveScene();
        // This runs before the name check, so every instance triggers a language load for the
        // active scene's name.
        Lab3D.LoadLanguages(vCurScene.name);

        gmeCameraMain = this.gameObject;
        cameraMain = gmeCameraMain.GetComponent<Camera>();
        // With None, this camera does not render to a headset eye and draws only to the ordinary
        // display.
        cameraMain.stereoTargetEye = StereoTargetEyeMask.None;

        // The lookup matches the exact name. When no object has that name, Find returns null and
        // nothing is destroyed.
        gme_CanvasMain = GameObject.Find($"vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(4850)");
        if (gme_CanvasMain != null)
        {
            // DestroyImmediate removes the canvas at once rather than at the end of the frame, so
            // a later Find in this frame no longer sees it. The field is then set to null so no
            // stale reference remains.
            DestroyImmediate(gme_CanvasMain);
            gme_CanvasMain = null;
        }

        // Clears a global audio pause, which would otherwise keep every AudioSource silent.
        AudioListener.pause = false;

        // The steps below run only on the object with this exact name. Other objects keep the
        // singleton assignment and canvas removal above, but skip the screen, Lab3D and lighting
        // setup.
        if (this.gameObject.name != $"vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(474)")
        {
            return;
        }

        // The screen size is read only once, so a later change of resolution or window size does
        // not update these fields.
        screenWidth = Screen.width;
        screenHeight = Screen.height;

        // Clears the shared debug string and sets the isDog flags and isUnlocked to false, so a
        // reloaded scene starts from these defaults.
        Lab3D.strDebug = ("");
        Lab3D.isDogFound = false;
        Lab3D.isDogOpened = false;
        Lab3D.isDogCommon = false;
        Lab3D.isUnlocked = false;

        // Removes the skybox and sets a fixed ambient colour of about 0.59 per channel (a light
        // grey) at half intensity, with full reflection intensity and two reflection bounces.
        RenderSettings.skybox = null;
        RenderSettings.ambientIntensity = 0.5f;
        RenderSettings.ambientLight = new Color(0.5921569f, 0.5882353f, 0.5882353f);
        RenderSettings.reflectionIntensity = 1;
        RenderSettings.reflectionBounces = 2;

        // The component is added only when absent, so this object holds at most one
        // _WELMETIAMgr_S.
        if (!gameObject.GetComponent<_WELMETIAMgr_S>())
        {
            gameObject.AddComponent<_WELMETIAMgr_S>();
        }
    }
}
