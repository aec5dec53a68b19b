/*
 * Sets up a Unity lab scene as a singleton MonoBehaviour: most fields are Inspector-assigned scene
 * objects, materials, lists and UI texts, while a few private ones are filled in at startup. Start
 * locates the mouse and VR canvases by name, wires both restart buttons, writes camera framing and
 * scene identifiers into Lab3D's static state, resets a few values and disables two colliders. It
 * then calls ChangeLanguage, which copies localized strings from Lab3D.languagesDic into the
 * labels. Restarting reloads the whole scene by name, so every field returns to its Inspector or
 * Start value.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.Rendering;
using System.Collections.Generic;

public partial class phy_gao_003 : MonoBehaviour
{
    /// <summary>
    /// Assigned only in Start, so it stays null until this object's first frame; each reload
    /// replaces it with the new scene's object.
    /// </summary>
    public static phy_gao_003 instance;

    //手柄模式还原/重新开始按钮
    private Button againButton;

    /// <summary>
    /// Looked up under VRCanvas and bound to the same handler as againButton, so both restart
    /// buttons behave identically.
    /// </summary>
    private Button vragainButton;

    //[鼠标]Canvas
    private Transform canvas;

    //[VR]Canvas
    private Transform vrcanvas;

    //VR不可点击的面板
    public Transform tuVRNoClickButtom;

    public Transform tuVRNoClickTop;

    //Canvas
    public Transform canvasTB;

    //摄像机
    public GameObject camera;

    //测量方式
    public int celiang;

    //点
    public GameObject point;

    public List<GameObject> points;


    //一大堆的UI
    public GameObject dadianjishiqi;

    public GameObject paper;
    public GameObject lahuan;
    public GameObject horizontal;
    public GameObject vertical;

    public GameObject StopcarPosition;

    //小车
    public GameObject car;

    public float carValue;

    public float fama;

    public List<GameObject> famaNums;
    public GameObject gouma;
    public GameObject cishiMovePosition;
    public float goumaValue;
    public float cishiValue;

    public List<GameObject> cishiNums;
    /// <summary>
    /// Any Inspector value is overwritten in Start with -0.0098.
    /// </summary>
    public float speed;
    public GameObject gangchi;
    public GameObject kaiguan;
    public GameObject kaiguan1;
    public GameObject kaiguan2;
    public GameObject vrkaiguan;
    public GameObject moveCar;
    public GameObject carMove;
    public GameObject carkaiguan;


    //点亮开关的材质
    public Material lightMat;

    //钩码动画的细节（绳子的收缩拉伸）
    public GameObject detalX;

    //用来模拟钩码被拉动的手
    public GameObject shou;

    //砝码放置位置
    public Transform famaPosition01;
    public Transform famaPosition02;
    public Transform famaPosition03;
    public Transform famaPosition04;
    public Transform famaPosition05;
    public Transform famaPosition06;

    //砝码当前放置位置
    public Transform famaCurrentPosition01;
    public Transform famaCurrentPosition02;
    public Transform famaCurrentPosition03;
    public Transform famaCurrentPosition04;
    public Transform famaCurrentPosition05;
    public Transform famaCurrentPosition06;

    public GameObject fama01;
    public GameObject fama02;
    public GameObject fama03;
    public GameObject fama04;
    public GameObject fama05;
    public GameObject fama06;

    private int num01;
    private int num02;
    private int num03;
    private int num04;
    private int num05;
    private int num06;

    public GameObject cishi01;
    public GameObject cishi02;
    public GameObject cishi03;
    public GameObject cishi04;
    public GameObject cishi05;

    public List<Transform> cishiPositions;

    public List<Transform> cishiCurrentPositions;
    //字牌所到位置
    private int cnump01;
    private int cnump02;
    private int cnump03;
    private int cnump04;
    private int cnump05;
    //字牌自身XYZ加了几个
    private int cnum01;
    private int cnum02;
    private int cnum03;
    private int cnum04;
    private int cnum05;

    //字牌是否移动中
    private bool cmove01;
    private bool cmove02;
    private bool cmove03;
    private bool cmove04;
    private bool cmove05;

    public List<GameObject> chosePoints;

    public List<int> putNums;


    private bool isOpen; //用于记录开关状态


    public bool isMove;
    public bool isCreatPoint;
    public bool isNext;
    public bool isdepend;
    public Material red;

    public Material green;

    public Material black;

    public Material duckRed;

    public List<float> timesTable;

    public List<float> distancesTable;

    public List<GameObject> celiangPoints;

    public List<int> celiangNums;

    public List<float> celiangDistances;

    public List<float> celiangTimes;

    public List<float> celiangSpeed;

    public int numDistance;

    public int celiangNum;

    public int celiangN;

    public bool isMiddle;
    public bool isMakePoint;

    public bool isDistance;

    public bool isRefresh;

    public bool isShowDistance;

    private int numUpdate;

    //生成测量数据集所用
    private int isSammer;
    private int distanceNum;

    //摄像机
    private int cameraNum;
    private int cameraNum1;

    public GameObject dianhuohuajishiqi;

    public GameObject lixueguidao;

    private int countNum;

    //制图目标
    public GameObject qudian;
    public GameObject lineAndGouma;
    public GameObject chaZuoAndLine;

    public GameObject weightText;

    private float weight;


    /// <summary>
    /// Holds an integer from 0 to 9 picked once in Start; it is not re-rolled until the scene
    /// reloads.
    /// </summary>
    private int a;

    public List<int> drawPointsCount;

    private int firstCount;


    private bool isShowTiShi;

    public int numClear;


    public GameObject image;

    public bool canclick;

    public bool isClearCurrent;

    public bool isNextClear;

    public List<int> numClears;

    public bool isNihe;

    public bool isCanClear;

    //小车通过开关前后移动
    private bool isMoving_carKaiGuan;

    public Transform gouMa20;
    public Transform gouMa20Follow;

    public GameObject gouma21;
    public GameObject gouma22;
    public GameObject gouma23;
    public GameObject gouma24;
    public GameObject gouma25;

    public GameObject text2g;

    public GameObject gouma20MoXin;

    public Transform blackLineCp;
    public Transform blackLineFollow;

    /// <summary>
    /// Its world position and rotation at Start are copied into targetPos and targetRot.
    /// </summary>
    public Transform yanShiQi;
    public bool isSelectLookMove;
    public float moveSpeed = 0.5f; // 移动速度

    public Quaternion targetRot; // 目标角度
    /// <summary>
    /// Captured from yanShiQi at Start, together with targetRot.
    /// </summary>
    public Vector3 targetPos;

    public Text restartText;
    public Text vrrestartText;
    public Text kaiGuanSliderText;
    public Text vrkaiGuanSliderText;
    public Text releaseButtonText;
    public Text vrreleaseButtonText;
    public Text chongDaButtonText;
    public Text vrChongDaButtonText;
    public Text quDianButtonText;
    public Text vrquDianButtonText;
    public Text hideButtonText;
    public Text vrhideButtonText;


    public Text biao1TitalText;
    public Text biao2TitalText;
    public Text biao1RecordButtonText;
    public Text biao1DeleteButtonText;
    public Text biao1VTButtonText;
    public Text biao1Left1Text;

    public Text biao2Left1Text;
    public Text biao2Left2Text;
    public Text biao2VTButtonText;
    
    
    public Text tuTitalText;
    public Text tuNieHeButtonText;

  /// <summary>
  /// Fills each mouse and VR label from Lab3D.languagesDic by key, and each VR label uses the same
  /// key as its mouse twin so both canvases match. It must run after languagesDic holds every key
  /// listed here. Calling it again refreshes all labels in place.
  /// </summary>
  public void ChangeLanguage()
  {
    vrChongDaButtonText.text = Lab3D.languagesDic["AppAddNewPointZT"];
    biao1VTButtonText.text = Lab3D.languagesDic["TableTableSaveVT"];
    restartText.text = Lab3D.languagesDic["RestartText"];
    releaseButtonText.text = Lab3D.languagesDic["ShiFang"];
    kaiGuanSliderText.text = Lab3D.languagesDic["KaiGuanSlider"];
    biao1RecordButtonText.text = Lab3D.languagesDic["TableTableData"];
    quDianButtonText.text = Lab3D.languagesDic["ButtonDrawInLine"];
    vrrestartText.text = Lab3D.languagesDic["RestartText"];
    tuTitalText.text = Lab3D.languagesDic["DrawDrawSpace"];
    vrkaiGuanSliderText.text = Lab3D.languagesDic["KaiGuanSlider"];
    hideButtonText.text = Lab3D.languagesDic["TableTableHide"];
    biao2Left1Text.text = Lab3D.languagesDic["TableDong"];
    chongDaButtonText.text = Lab3D.languagesDic["AppAddNewPointZT"];
    biao2TitalText.text = Lab3D.languagesDic["TableHuaInLine1"];
    biao2VTButtonText.text = Lab3D.languagesDic["DrawGOWithZTVT"];
    biao1TitalText.text = Lab3D.languagesDic["TableHuaInLine"];
    biao2Left2Text.text = Lab3D.languagesDic["DrawRedInLine"];
    tuNieHeButtonText.text = Lab3D.languagesDic["JianSuLianJie"];
    biao1DeleteButtonText.text = Lab3D.languagesDic["TableTableDelete"];
    biao1Left1Text.text = Lab3D.languagesDic["TableDong"];
    vrreleaseButtonText.text = Lab3D.languagesDic["ShiFang"];
    vrhideButtonText.text = Lab3D.languagesDic["TableTableHide"];
    vrquDianButtonText.text = Lab3D.languagesDic["ButtonDrawInLine"];
  }
    // Start is called before the first frame update
    void Start()
    {
    // GameObject.Find returns only active objects. If Canvas or VRCanvas is missing or inactive,
    // reading .transform throws and the rest of Start is skipped.
    canvas = GameObject.Find("Canvas").transform;
        vrcanvas = GameObject.Find("VRCanvas").transform;
    // Transform.Find looks in the canvas's own hierarchy by name, so each canvas needs its own
    // child called AgainButton.
    againButton = canvas.Find("AgainButton").GetComponent<Button>();
    vragainButton = vrcanvas.Find("AgainButton").GetComponent<Button>();

        // Clicking starts enabled on every load, because a reload re-runs Start.
        canclick = true;

    // Camera framing: the look-at point (0.8, 0.35, 0) lies one unit ahead of the camera (0.8,
    // 0.5, -1) along +z and 0.15 lower, so the view tilts slightly downward.
    Lab3D.labScene.initLookAtPosition1 = new Vector3(0.8f, 0.35f, 0f);
    Lab3D.labScene.initCameraPosition1 = new Vector3(0.8f, 0.5f, -1f);

    // Saved as a target pose for later movement; it is read from the object's state at startup,
    // not from any later motion.
    targetPos = yanShiQi.position;
    targetRot = yanShiQi.rotation;

    // The name stored here matches the one RestartScene passes to LoadScene.
    Lab3D.currentSceneName = "phy_gao_003";
    Lab3D.currentSceneTitleName = "直线运动的路程和时间";
    // Listeners are added, not replaced. A reload creates fresh buttons, so they do not pile up
    // across restarts.
    againButton.onClick.AddListener(RestartScene);
    vragainButton.onClick.AddListener(RestartScene);


    Lab3D.currentSceneNotesName = "第二章匀变速直线运动的研究";
    Lab3D.titleNamePY = "如y果s对实t是一g种s很c有t意y的n运u动tc的a形1式ns";

    // Set before the speed and collider changes but after the lookups above, so a failed lookup
    // leaves instance unset.
    instance = this;
    speed = -0.0098f;
    // Only the BoxCollider is turned off, so the object ignores raycasts and collisions through
    // that collider. If it has no BoxCollider, GetComponent returns null and this line throws.
    paper.GetComponent<BoxCollider>().enabled = false;

    gangchi.GetComponent<BoxCollider>().enabled = false;

    // The int overload of Random.Range excludes its upper bound, so the result is 0 to 9.
    a = Random.Range(0, 10);//抽取数据时的随机数

    // Runs last, so labels are localized only after all the other setup above has succeeded.
    ChangeLanguage();
    }

    void RestartScene()
    {
        // The default Single mode unloads the current scene and rebuilds it from scratch. The
        // scene must be in the build settings under this exact name.
        SceneManager.LoadScene("phy_gao_003");
    }
}
