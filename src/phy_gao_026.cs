/*
 * Sets up a Unity electric-field lab scene and turns the camera toward a target. On Start it
 * registers the singleton and finds the desktop canvas and the VR scene root. It then applies
 * localized texts, wires the restart buttons and speed sliders to their handlers, and records the
 * scene identity and initial camera placement in the shared Lab3D statics. Next it snapshots the
 * reset poses of the clamp objects and the local positions of their parts, hides the line material
 * and resets the tuning values and flags. BuZhouYiGai runs last, so it sees all of that state
 * already set. ChangeViewPos is a separate coroutine that turns cameraMain toward moveCube frame
 * by frame.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

public partial class phy_gao_026 : MonoBehaviour
{
    /// <summary>
    /// The same relative path is looked up under both the desktop canvas and the VR scene root, so
    /// both hierarchies must hold the restart button at this path.
    /// </summary>
    const string AgainButtonPath = "AGAIN_BUTTON_PATH";

    /// <summary>
    /// Assigned in Start, so it stays null until this component has started; if several instances
    /// start, the last one wins.
    /// </summary>
    public static phy_gao_026 instance;
    Button againButton;
    Button vragainButton;
    Transform canvas;
    Transform vrcanvas;

    /// <summary>
    /// ChangeViewPos reads and rotates this transform.
    /// </summary>
    Transform cameraMain;
    public GameObject I;
    public Transform leftBing;
    public Transform leftBingDir;
    public Transform rightBing;
    public Transform rightBingDir;

    public Transform left;
    public Transform right;
    public Transform rotateCenter;
    public Transform yuanPanForward;
    public Transform yuanPanBack;
    public Transform moveInmage;

    public Transform dianDianJiHe;//点 Cylinder
    public Transform shuangDianDianJiHe;//双点Cylinder
    public Transform pingBanDianJiHe;//平板
    public Transform pingBanYuanHuanDianJiHe;//平板圆环
    public Transform pingBanDianDianJiHe;//平板点
    public Transform buGuiZeDaoTiDianJiHe;//不规则
    public Transform huanXingDaoTiDianJiHe;//环形
    public Transform jueYuanQiuXingDaoTi;//绝缘球形
    public Transform yanShiQi;
    public Transform dianDianJiHeTra;//点
    public Transform shuangDianDianJiHeTra;//双点
    public Transform pingBanDianJiHeTra;//平板
    public Transform pingBanYuanHuanDianJiHeTra;//平板圆环
    public Transform pingBanDianDianJiHeTra;//平板点
    public Transform buGuiZeDaoTiDianJiHeTra;//不规则
    public Transform huanXingDaoTiDianJiHeTra;//环形
    public Transform jueYuanQiuXingDaoTiTra;//绝缘球形
    public Transform yanShiQiTra;
    public Transform suoFang, suoFang2, suoFang3;
    public Transform moveCube;
    public Transform showObj;
    public Transform oldshowObj;
    public Transform canvasTB;

    public Transform jiaZiZheng;
    public Transform zhengCp003;
    public Transform zhengCp004;
    public Transform zhengCp005;
    public Transform zhengCp006;
    public Transform zhengCp007;
    public Transform zhengCp008;

    public Transform jiaZiFu;
    public Transform fuCp003;
    public Transform fuCp004;
    public Transform fuCp005;
    public Transform fuCp006;
    public Transform fuCp007;
    public Transform fuCp008;

    public Transform dotTra;
    public Transform resetDotTra;
    public Transform dontMoveUp;
    public Transform dontMoveDown;
    public Transform refreshTra;

    public Transform jiaZiDi;
    public Transform huanXingDaoTiLineTra;
    public Transform huanXingDaoTiLine;
    public Transform diCp005;
    public Transform diCp004;

    public Transform qiuXingDaoTiA;
    public Transform qiuXingDaoTiB;

    public Transform daoTi;
    public Transform fuLine;

    public Transform shiYiTu;
    public Transform shiYiTuDian;
    public Transform shiYiTuShuangDian;
    public Transform shiYiTuPingban;
    public Transform shiYiTuPingBanDian;
    public Transform shiYiTuBuGuiZe;
    public Transform shiYiTuPingBanJinShuHuan;
    public Transform shiYiTuPingBanJinShuHuan1_4;
    public Transform shiYiTuHuanXing;
    public Transform shiYiTuHuanXing1_4;
    public Transform shiYiTuHuanXingIn;
    public Transform shiYiTuHuanXingOut;
    public Transform shiYiTuShuiDiForward;

    public TCControler jiaZiZhengTc;
    public TCControler jiaZiFuTc;

    /// <summary>
    /// Start overwrites these reset fields with the clamps' world position and rotation as placed
    /// in the scene, so values set in the inspector are not kept.
    /// </summary>
    public Quaternion jiaZiZhengResetRotation;
    public Quaternion jiaZiFuResetRotation;
    public Quaternion jiaZiDiResetRotation;
    public Vector3 jiaZiZhengResetPos, jiaZiFuResetPos, jiaZiDiResetPos;
    /// <summary>
    /// Local, not world, positions of the clamp parts, captured in Start before anything moves
    /// them.
    /// </summary>
    Vector3 zhengCp003LocalPos, zhengCp004LocalPos, zhengCp005LocalPos, zhengCp006LocalPos, fuCp003LocalPos, fuCp004LocalPos, fuCp005LocalPos, fuCp006LocalPos;
    Vector3 diCp004LocalPos, diCp005LocalPos, leftLocalPos, rightLocalPos, tongZhongDianHePos, yiZhongDianHePos;

    public Material piDaiForward;
    public Material piDaiBack;
    public Material lineMater;
    public Material green;
    public Material red;

    public Slider speedSlider;
    public Slider vrspeedSlider;

    public Text changeDianHeText;
    public Text vrchangeDianHeText;

    public Text showLineText;
    public Text vrshowLineText;

    public Text daoTiText;
    public Text vrdaoTiText;

    public Text pouMianTuText;
    public Text vrpouMianTuText;

    /// <summary>
    /// Start reassigns most of these values (for example shakeCount to 2 and dotMoveSpeed to
    /// 0.001), so inspector edits to them have no effect at runtime.
    /// </summary>
    public int buZhouNum = 0;
    public int perINum = 1000;
    public int shakeCount;
    public float dotMoveSpeed;
    public float rotateSpeed = 5f;
    public float paDaiSpeed = 0.05f;
    public float perX = 0.2f;
    public float perY = 0.5f;
    public float shakeOffsetX = 0.03f;
    public float shakeSpeed = 0.3f;

    public bool isYiZhongDianHe;
    public bool isShake;
    public bool shakeRight;
    public bool isShowLine = false;
    public bool isDaoTiOn = true;
    public bool isPouMianTu = false;

    public Text restartText;
    public Text vrrestartText;

    public Text shakeBtnTx;
    public Text vrshakeBtnTx;
    public Text showBtnTx;
    public Text vrshowBtnTx;
    public Text dianHeBtnTx;
    public Text vrdianHeBtnTx;
    public Text poMianBtnTx;
    public Text vrpoMianBtnTx;
    public Text quXiaBtnTx;
    public Text vrquXiaBtnTx;
    public Text sliderTx;
    public Text vrsliderTx;
    public Text biaoDianTx;
    public Text biaoShuanngDianTx;
    public Text biaoPingBanTx;
    public Text biaoJinShuHuanTx;
    public Text biaoDianPingBanTx;
    public Text biaoBuGuiZeTx;
    public Text biaoDianHuanTx;
    public Text biaoYanShiQiTx;
    public TextMesh dianChaTx;
    public TextMesh qiDianJiTx;

    public RectTransform biao;

    /// <summary>
    /// Looks up every label in Lab3D.languagesDic by key and gives each desktop text and its VR
    /// twin the same string. Because it only rewrites the texts, it can be called again to refresh
    /// them.
    /// </summary>
    public void ChangeLanguage()
    {
        sliderTx.text = Lab3D.languagesDic["shiYiTu"];
        vrsliderTx.text = Lab3D.languagesDic["shiYiTu"];
        biaoDianTx.text = Lab3D.languagesDic["dDE"];
        biaoShuanngDianTx.text = Lab3D.languagesDic["shuangDianDanDong"];
        biaoPingBanTx.text = Lab3D.languagesDic["pingbandiandong"];
        biaoJinShuHuanTx.text = Lab3D.languagesDic["pingbanjinshulvu"];
        biaoDianPingBanTx.text = Lab3D.languagesDic["dianheFliter"];
        biaoBuGuiZeTx.text = Lab3D.languagesDic["guiXingBuGuiZe"];
        biaoDianHuanTx.text = Lab3D.languagesDic["huanYuanDian"];
        biaoYanShiQiTx.text = Lab3D.languagesDic["changeDianHuang"];
        restartText.text = Lab3D.languagesDic["cZSZun"];
        vrrestartText.text = Lab3D.languagesDic["cZSZun"];
        quXiaBtnTx.text = Lab3D.languagesDic["shuaXiaoQuXiao"];
        vrquXiaBtnTx.text = Lab3D.languagesDic["shuaXiaoQuXiao"];
        shakeBtnTx.text = Lab3D.languagesDic["zhenDongBiaoZhun"];
        vrshakeBtnTx.text = Lab3D.languagesDic["zhenDongBiaoZhun"];
        showBtnTx.text = Lab3D.languagesDic["xian"];
        vrshowBtnTx.text = Lab3D.languagesDic["xian"];
        dianHeBtnTx.text = Lab3D.languagesDic["dianHe"];
        vrdianHeBtnTx.text = Lab3D.languagesDic["dianHe"];
        poMianBtnTx.text = Lab3D.languagesDic["pouMianTu"];
        vrpoMianBtnTx.text = Lab3D.languagesDic["pouMianTu"];
    }
    void Start()
    {
        instance = this;
        // GameObject.Find returns null when no active object has the name, and reading transform
        // would then throw. The VR root is matched by its instantiated clone name, so it must
        // already exist and be active when Start runs.
        canvas = GameObject.Find("Canvas").transform;
        vrcanvas = GameObject.Find("VRScene(Clone)").transform;
        ChangeLanguage();

        againButton = canvas.Find(AgainButtonPath).GetComponent<Button>();
        vragainButton = vrcanvas.Find(AgainButtonPath).GetComponent<Button>();
        // The desktop and VR sliders go to separate handlers, while both restart buttons share
        // RestartScene.
        speedSlider.onValueChanged.AddListener(SpeedSliderChange);
        vrspeedSlider.onValueChanged.AddListener(VRSpeedSliderChange);
        againButton.onClick.AddListener(RestartScene);
        vragainButton.onClick.AddListener(RestartScene);

        // Publishes the scene name and the localization keys for its notes and title through
        // Lab3D's shared static state.
        Lab3D.currentSceneName = "phy_gao_026";
        Lab3D.currentSceneNotesName = "dDETiTishiHardContent";
        Lab3D.currentSceneTitleName = "dDETiTishiHardTitleContent";
        Lab3D.titleNamePY = "d";

        // Places the initial camera 1.5 units behind and 0.1 units above the point it looks at.
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0f, 0.6f, 0f);
        Lab3D.labScene.initCameraPosition1 = new Vector3(0f, 0.7f, -1.5f);
        // World pose snapshot taken before any interaction, so a later reset can restore the
        // clamps exactly.
        jiaZiZhengResetPos = jiaZiZheng.position;
        jiaZiZhengResetRotation = jiaZiZheng.rotation;
        jiaZiFuResetPos = jiaZiFu.position;
        jiaZiFuResetRotation = jiaZiFu.rotation;
        jiaZiDiResetPos = jiaZiDi.position;
        jiaZiDiResetRotation = jiaZiDi.rotation;

        zhengCp003LocalPos = zhengCp003.localPosition;
        zhengCp004LocalPos = zhengCp004.localPosition;
        zhengCp005LocalPos = zhengCp005.localPosition;
        zhengCp006LocalPos = zhengCp006.localPosition;

        diCp005LocalPos = diCp005.localPosition;
        diCp004LocalPos = diCp004.localPosition;

        fuCp003LocalPos = fuCp003.localPosition;
        fuCp004LocalPos = fuCp004.localPosition;
        fuCp005LocalPos = fuCp005.localPosition;
        fuCp006LocalPos = fuCp006.localPosition;

        leftLocalPos = left.localPosition;
        rightLocalPos = right.localPosition;

        // World positions of the first child under each part's parent. GetChild(0) requires each
        // parent to have at least one child.
        yiZhongDianHePos = fuCp004.parent.GetChild(0).position;
        tongZhongDianHePos = zhengCp004.parent.GetChild(0).position;

        // Keeps the RGB of the material and sets only alpha to 0. This changes the material object
        // itself, so every renderer sharing it becomes transparent.
        lineMater.color = new Color(lineMater.color.r, lineMater.color.g, lineMater.color.b, 0);
        rotateSpeed = 5f;
        paDaiSpeed = 0.05f;
        buZhouNum = 0;
        perINum = 1000;
        shakeOffsetX = 0.03f;
        shakeSpeed = 0.3f;
        shakeCount = 2;
        perX = 0.2f;
        perY = 0.5f;
        dotMoveSpeed = 0.001f;

        shakeRight = false;
        // Start begins with isYiZhongDianHe set, with shaking, line display and the cross-section
        // view off, and with the conductor on.
        isYiZhongDianHe = true;
        isShake = false;
        isShowLine = false;
        isDaoTiOn = true;
        isPouMianTu = false;
        // Called only after every snapshot and flag above is set.
        BuZhouYiGai();
    }
    /// <summary>
    /// Each frame the target direction is recomputed, so a moving camera or cube is followed. The
    /// forward vector is then lerped 5% toward that direction, which closes the gap gradually
    /// rather than snapping. For example, if the camera already faces within 5 degrees of the cube,
    /// the loop never runs and the coroutine ends at once. Larger gaps shrink over many frames
    /// until they fall to 5 degrees.
    /// </summary>
    IEnumerator ChangeViewPos()
    {
        Vector3 targetDir = moveCube.position - cameraMain.position;
        while (Vector3.Angle(targetDir, cameraMain.forward) > 5f)
        {
            targetDir = moveCube.position - cameraMain.position;
            cameraMain.forward = Vector3.Lerp(cameraMain.forward, targetDir, 0.05f);
            // Exits as soon as the threshold is reached, without waiting out one more frame before
            // the loop condition is checked again.
            if (Vector3.Angle(targetDir, cameraMain.forward) <= 5f)
            {
                yield break;
            }
            // Resumes after the frame has rendered, so the camera moves one step per frame.
            yield return new WaitForEndOfFrame();
        }
    }
}
