/*
 * Drives a charging lab scene and is updated once per frame. It reads the charge held by the
 * scripts on qiuti, qudianqi, xiaoqiu and qidianji, and shows or hides the matching stage objects.
 * It keeps the gaps between qidianji, daqiu and tiejiatai along x at or above fixed minimums, and
 * slides tiejiatai until xiaoqiu lines up with a marker object. It also switches canvases and
 * raycasters between the normal view and the VR view. An eight-step BuZhou state machine shows the
 * prompt for the current step each frame and moves on when that step's condition is met. Text
 * comes from Lab3D.languagesDic, and ChangeLanguage can be called again later to refresh it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class phy_gao_025 : MonoBehaviour
{
    /// <summary>
    /// Set in Start. Other scripts use it to reach this component, so it points at the most
    /// recently started copy.
    /// </summary>
    public static phy_gao_025 instance;

    private Button againButton;
    private Button vragainButton;
    private Transform canvas;
    private Transform vrcanvas;

    /// <summary>
    /// Current step of the state machine. Start sets it to One, and Update only ever moves it
    /// forward, as far as Eight.
    /// </summary>
    public BuZhou buzhou;
    /*-------Fz-------*/
    //滑动条
    public Slider m_slider;
    /// <summary>
    /// Mirrored with m_slider by OnChangeValue, so the normal and VR sliders always show the same
    /// value.
    /// </summary>
    public Slider vr_slider;

    //开关
    public GameObject showDianliang;
    public GameObject closeDianliang;

    //对象体
    //负载
    public Transform qidianji;
    public Transform qudianqi;
    public Transform xiaoqiu;
    public Transform daqiu;
    public Transform qiuti;
    public Transform tiejiatai;

    //速度t
    public float speedT;
    //正负极
    public Transform left;
    /// <summary>
    /// Update snaps left and right back onto leftPosition and rightPosition every frame, so
    /// dragging or physics cannot move them for more than one frame.
    /// </summary>
    public Transform right;
    //电极原始点
    public Transform leftPosition;
    public Transform rightPosition;
    //小球的相对位置
    public Transform capy_xiaoqiu;
    //两个距离
    private float distanceQD;
    /// <summary>
    /// Recomputed each Update as qidianji.x − daqiu.x and daqiu.x − tiejiatai.x. The clamps then
    /// overwrite them with the minimum values 0.2289 and 0.1966, and steps Three and Six compare
    /// distanceDT against dis.
    /// </summary>
    private float distanceDT;
    //辅助接收步骤的变量
    private float helpbuzhou;
    /// <summary>
    /// Latched to true in step Five once every charge it checks has read zero at the same time.
    /// Nothing in this class sets it back to false.
    /// </summary>
    private bool qingling = false;
    public bool isTrue = false;

    /*---------正极-----------*/
    //gameObject

    //带电球走近正极
    public GameObject jieduanDaqiu;
    /// <summary>
    /// Only one of the positive or negative sign objects is active at a time, chosen by the sign of
    /// the qiuti charge.
    /// </summary>
    public GameObject jieduanDaqiuzheng;
    public GameObject jieduanDaqiufu;
    //正极(点击仪表)
    public GameObject jieduanyi;
    public GameObject jieduaner;
    public GameObject jieduansan;
    public GameObject jieduansi;
    public GameObject jieduanwu;
    public GameObject jieduanliu;
    public GameObject jieduanqi;
    public GameObject jieduanba;
    public GameObject jieduanjiu;
    public GameObject jieduanshi;
    //正极(不点击仪表)
    public GameObject jieduanyifu;
    public GameObject jieduanerfu;
    public GameObject jieduansanfu;
    public GameObject jieduansifu;
    public GameObject jieduanwufu;
    public GameObject jieduanliufu;
    public GameObject jieduanqifu;
    public GameObject jieduanbafu;
    public GameObject jieduanjiufu;
    public GameObject jieduanshifu;
    //调节电极器显示的电量
    private float current_dianliangD;
    /*-------取电器--------*/
    //gameObject
    //滑动取电器靠近正极
    public GameObject jieduanQudianqi;
    public GameObject qudianqiZheng;
    public GameObject jieduanyiQ;
    public GameObject jieduanerQ;
    public GameObject jieduansanQ;
    public GameObject jieduansiQ;
    public GameObject jieduanwuQ;
    //取电器靠近负极
    public GameObject qudianqiFu;
    public GameObject jieduanyiFuQ;
    public GameObject jieduanerFuQ;
    public GameObject jieduansanFuQ;
    public GameObject jieduansiFuQ;
    public GameObject jieduanwuFuQ;
    //调节电极器显示的电量
    private float current_dianliangQ;
    /*-------起电机-------*/
    //gameObject
    //靠近右边
    public GameObject jieduanQidianjiRight;

    public GameObject jieduanQidianjiLeft;


    public GameObject qidianjiZheng;
    public GameObject qidianjiFu;
    
    //靠近正极
    public GameObject zhengfuhao;

    /*------小球-----------*/
    //靠近正极
    public GameObject jieduanXiaoqiu;

    public GameObject xiaoqiuZheng;

    public GameObject jieduanyiX;
    public GameObject jieduanerX;
    public GameObject jieduansanX;

    //靠近负极
    public GameObject xiaoqiuFu;
    public GameObject jieduanyiFuX;
    public GameObject jieduanerFuX;
    public GameObject jieduansanFuX;
    //调节电极器显示的电量
    private float current_dianliangX;

    /*---改变视角之后的物体---*/
    public Transform cameraMain;
    public Transform canvasTB;//仪表

    private int isVR = 0;
    private int isNormal = 0;
    //辅助接收步骤的变量
    public int num02 = 0;//切换到小球移动接收是方法至
    /// <summary>
    /// Guard that makes step Three capture dis only on its first frame. num06 does the same for
    /// step Six.
    /// </summary>
    public int num03 = 0;//是否走过去
    public int num04 = 0;//切换到第四步
    public int num05 = 0;//是否走过去
    public int num06 = 0;
    /// <summary>
    /// Same latch as num02, but used only while in step Seven.
    /// </summary>
    public int num07 = 0;//说明叐第七歩
    public int num08 = 0;

    /*-------stopTiejiatai----*/
    private float dis;
    /// <summary>
    /// Set to true when the tiejiatai alignment move is started.
    /// </summary>
    public bool isMoveT = false;//是否开始移动
    public bool canFalsePopMenu = false;

    /// <summary>
    /// Parent of the table rows. Awake and later walk its children from index 2 onward, and in each
    /// of those the grandchildren from index 1 onward, down to a Text two levels deeper.
    /// </summary>
    private GameObject gmeCanvasTB;
    public RectTransform biaoGe;

    /// <summary>
    /// Its enabled state decides whether Update swaps the raycasters on images. The swap happens
    /// only when firstGraphic's state does not yet match the current view.
    /// </summary>
    public GraphicRaycaster firstGraphic;//修改之前为了让第一次射线不射到canvas之后的射线

    /// <summary>
    /// Each entry must carry both a GraphicRaycaster and a WorldCanvasRaycast, because Update
    /// toggles both components on every image.
    /// </summary>
    public List<Image> images = new List<Image>();//存取需要UI射线的物体


    #region 语言改变

    public Text restartText;
    public Text vrrestartText;
    public Text hideBtnTx;
    public Text vrhideBtnTx;

    public Text sliderTx;
    public Text vrsliderTx;

    public Text biaoTitle;
    public Text biaoLeft1;
    public Text biaoLeft2;
    public Text biaoLeft3;
    public Text biaoTop1;
    public Text biaoTop11;
    public Text biaoTop12;
    public Text biaoTop2;
    public Text biaoTop21;
    public Text biaoTop22;
    public Text biaoTop3;
    public Text biaoTop31;
    public Text biaoTop32;
    public Text showBtnTx;//按钮
    public Text vrshowBtnTx;

    public TextMesh dianChaTx,qiDianJiTx,quDianQiTx,jueYuanTx;
    #endregion

    public RectTransform biao;
    /// <summary>
    /// Hides every table cell Text before the first frame. The later coroutine turns them back on
    /// with empty text. The nested GetChild path has to exist for each row and cell, or
    /// GetComponent returns null and the assignment throws.
    /// </summary>
    private void Awake()
    {
        gmeCanvasTB = canvasTB.GetChild(0).GetChild(1).gameObject;

        for (int i = 2; i < gmeCanvasTB.transform.childCount; ++i)
        {
            for (int j = 1; j < gmeCanvasTB.transform.GetChild(i).childCount; j++)
            {
                gmeCanvasTB.transform.GetChild(i).GetChild(j).GetChild(0).GetChild(0).GetComponent<Text>().enabled = false;
            }
        }
    }

    /// <summary>
    /// Fills each label, normal and VR, with text looked up in Lab3D.languagesDic. Any missing key
    /// throws KeyNotFoundException. The three sub-column labels under each top header reuse the
    /// same two keys as the dropdown options, so the table headers and the dropdown choices read
    /// the same.
    /// </summary>
    public void ChangeLanguage()
    {
        restartText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35642)];
        vrrestartText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35642)];
        hideBtnTx.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(54588)];
        vrhideBtnTx.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(54588)];
        showBtnTx.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(54718)];
        vrshowBtnTx.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(54718)];

        sliderTx.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(54562)];
        vrsliderTx.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(54562)];

        biaoTitle.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(55262)];
        biaoLeft1.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(55272)];
        biaoLeft2.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(55282)];
        biaoLeft3.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(55292)];
        biaoTop1.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(55302)];
        biaoTop11.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(55312)];
        biaoTop12.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(55322)];
        biaoTop2.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(55332)];
        biaoTop21.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(55312)];
        biaoTop22.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(55322)];
        biaoTop3.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(55342)];
        biaoTop31.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(55312)];
        biaoTop32.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(55322)];

        // Every Dropdown under canvasTB needs at least two options, because indices 0 and 1 are
        // replaced directly and are not added.
        Dropdown[] dropdown = canvasTB.GetComponentsInChildren<Dropdown>();
        foreach (var item in dropdown)
        {
            item.options[0] = new Dropdown.OptionData(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(55312)]);
            item.options[1] = new Dropdown.OptionData(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(55322)]);
        }
    }

    /// <summary>
    /// Order matters here. instance and the canvas lookups must come before ChangeLanguage and
    /// before the first Update, which uses canvas and vrcanvas. The coroutine is started last so
    /// the table cells are cleared after the first frame.
    /// </summary>
    void Start()
    {
        Lab3D.currentSceneNotesName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(55386);
        // Assigned before anything else in the scene can reach this script through the static
        // instance.
        instance = this;
        canvas = GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(498)).transform;
        againButton = canvas.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35754)).GetComponent<Button>();
        // The normal and VR restart buttons share one handler, so both reload the scene.
        againButton.onClick.AddListener(RestartScene);
        vrcanvas = GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(4228)).transform;
        vragainButton = vrcanvas.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35754)).GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);
        canFalsePopMenu = false;
        ChangeLanguage();

        //场景名
        Lab3D.currentSceneName = "phy_gao_025";
        Lab3D.currentSceneTitleName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(55352);
        // Initial camera target and position read by Lab3D.labScene. The camera sits 1 unit back
        // and 0.1 unit above the point it looks at.
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0f, 0.2f, 0f);
        Lab3D.labScene.initCameraPosition1 = new Vector3(0f, 0.3f, -1.0f);
        buzhou = BuZhou.One;

        Lab3D.titleNamePY = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(55472);
        // The cell clearing runs in a coroutine so it happens after the end of the first frame and
        // not during Start.
        StartCoroutine(later());
    }

    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }

    /// <summary>
    /// Runs once, at the end of the first frame. It re-enables each table cell Text that Awake
    /// disabled and sets its text to empty, so the cells start blank.
    /// </summary>
    IEnumerator later()
    {
        yield return new WaitForEndOfFrame();

        for (int i = 2; i < gmeCanvasTB.transform.childCount; ++i)
        {
            for (int j = 1; j < gmeCanvasTB.transform.GetChild(i).childCount; j++)
            {
                gmeCanvasTB.transform.GetChild(i).GetChild(j).GetChild(0).GetChild(0).GetComponent<Text>().enabled = true;
                gmeCanvasTB.transform.GetChild(i).GetChild(j).GetChild(0).GetChild(0).GetComponent<Text>().text = "";
            }
        }
    }
    /// <summary>
    /// Reloads the whole scene by name, which resets every field here, including buzhou, the
    /// latches and qingling, to their starting values.
    /// </summary>
    private void RestartScene()
    {
        SceneManager.LoadScene("phy_gao_025");
    }
    /// <summary>
    /// Runs in this order each frame: raycaster and canvas switching, charge displays, gap
    /// clamping, the marker check, the step machine, the tiejiatai move, electrode snapping, and
    /// finally the Rigidbody kinematic flags. Later parts read positions that earlier parts may
    /// have changed within the same frame.
    /// </summary>
    void Update()
    {
        // Fetched once per frame and shared by the marker check, the step conditions, the
        // tiejiatai move and the kinematic rules.
        phy_gao_025_Xiaoqiu xiaoqiuCtrl = xiaoqiu.GetComponent<phy_gao_025_Xiaoqiu>();

        //切换视角后的射线
        if (CameraMain_S.IsChange)
        {
            // In the changed view, cameraMain follows the VR head and the VR canvas takes
            // world-space raycasts. The else branch restores the main camera, found by name each
            // frame, and turns the VR raycaster off.
            cameraMain = ShowLine.VR_Head.transform;
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
            canvas.GetChild(2).gameObject.SetActive(false);
            // Each Image switches from GraphicRaycaster to WorldCanvasRaycast. This runs only
            // while firstGraphic is still enabled.
            if (firstGraphic.enabled)
            {
                foreach (Image i in images)
                {
                    i.GetComponent<GraphicRaycaster>().enabled = false;
                    i.GetComponent<WorldCanvasRaycast>().enabled = true;
                }
            }
        }
        else
        {
            vrcanvas.GetChild(1).gameObject.SetActive(false);
            cameraMain = GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(474)).transform;
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
            if (!firstGraphic.enabled)
            {
                foreach (Image i in images)
                {
                    i.GetComponent<GraphicRaycaster>().enabled = true;
                    i.GetComponent<WorldCanvasRaycast>().enabled = false;
                }
            }
        }

        //vr下的Canvas
        if (CameraMain_S.IsVR)
        {
            // When Lab3D is in VR, the table canvas becomes a world-space panel at a fixed spot in
            // front of the scene. It is scaled to 0.0035, and its camera is found by name only if
            // that object exists.
            canvasTB.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
            if (GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(20070)) != null)
            {
                canvasTB.GetComponent<Canvas>().worldCamera = GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(20070)).GetComponent<Camera>();
            }
            canvasTB.position = new Vector3(0f, 0.781f, 0.584f);
            canvasTB.localScale = new Vector3(0.0035f, 0.0035f, 0.0035f);
            foreach (Image i in images)
            {
                i.gameObject.layer = LayerMask.NameToLayer(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(19694));
            }
            // Only one of the two raycasters on canvasTB is on at a time, chosen by whether the
            // view has been changed.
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

        //带电球的电量
        current_dianliangD = qiuti.GetComponent<phy_gao_025_Qiuti>().current_daidian;
        if (current_dianliangD > 0f)
        {
            jieduanDaqiuzheng.SetActive(true);
            jieduanDaqiufu.SetActive(false);
            // With a step of 10 and ten stages, this row covers magnitudes up to 100. A charge of
            // 23 lights the first three stage objects.
            ShowStages(current_dianliangD, 10f, jieduanyi, jieduaner, jieduansan, jieduansi, jieduanwu, jieduanliu, jieduanqi, jieduanba, jieduanjiu, jieduanshi);
        }
        else if (current_dianliangD == 0f)
        {
            HideStages(jieduanyi, jieduaner, jieduansan, jieduansi, jieduanwu, jieduanliu, jieduanqi, jieduanba, jieduanjiu, jieduanshi,
                jieduanyifu, jieduanerfu, jieduansanfu, jieduansifu, jieduanwufu, jieduanliufu, jieduanqifu, jieduanbafu, jieduanjiufu, jieduanshifu);
        }
        else if (current_dianliangD < 0f)
        {
            jieduanDaqiufu.SetActive(true);
            jieduanDaqiuzheng.SetActive(false);
            ShowStages(current_dianliangD, 10f, jieduanyifu, jieduanerfu, jieduansanfu, jieduansifu, jieduanwufu, jieduanliufu, jieduanqifu, jieduanbafu, jieduanjiufu, jieduanshifu);
        }

        //取电器的电量
        current_dianliangQ = qudianqi.GetComponent<phy_gao_025_Qudianqi>().current_daidian;
        if (current_dianliangQ > 0f)
        {
            qudianqiZheng.SetActive(true);
            qudianqiFu.SetActive(false);
            ShowStages(current_dianliangQ, 10f, jieduanyiQ, jieduanerQ, jieduansanQ, jieduansiQ, jieduanwuQ);
        }
        else if (current_dianliangQ == 0f)
        {
            HideStages(jieduanyiQ, jieduanerQ, jieduansanQ, jieduansiQ, jieduanwuQ,
                jieduanyiFuQ, jieduanerFuQ, jieduansanFuQ, jieduansiFuQ, jieduanwuFuQ);
        }
        else if (current_dianliangQ < 0f)
        {
            qudianqiFu.SetActive(true);
            qudianqiZheng.SetActive(false);
            ShowStages(current_dianliangQ, 10f, jieduanyiFuQ, jieduanerFuQ, jieduansanFuQ, jieduansiFuQ, jieduanwuFuQ);
        }

        //起电机的电量
        if (qidianji.gameObject.GetComponent<phy_gao_025_Qidianji>().left_dianrong_dianliang != 0f)
        {
            qidianjiZheng.SetActive(true);
            qidianjiFu.SetActive(true);
        }
        else
        {
            qidianjiZheng.SetActive(false);
            qidianjiFu.SetActive(false);
        }

        //小球的电量
        current_dianliangX = xiaoqiu.gameObject.GetComponent<phy_gao_025_Xiaoqiu>().current_daidian;
        if (current_dianliangX > 0f)
        {
            xiaoqiuZheng.SetActive(true);
            xiaoqiuFu.SetActive(false);
            ShowStages(current_dianliangX, 10f, jieduanyiX, jieduanerX, jieduansanX);
        }
        else if (current_dianliangX < 0f)
        {
            xiaoqiuFu.SetActive(true);
            xiaoqiuZheng.SetActive(false);
            ShowStages(current_dianliangX, 10f, jieduanyiFuX, jieduanerFuX, jieduansanFuX);
        }
        else
        {
            HideStages(jieduanyiX, jieduanerX, jieduansanX, jieduanyiFuX, jieduanerFuX, jieduansanFuX);
        }

        //现象与小球间的距离
        distanceQD = qidianji.transform.position.x - daqiu.transform.position.x;
        distanceDT = daqiu.transform.position.x - tiejiatai.transform.position.x;
        if (Input.GetKey(KeyCode.Space))
        {
            print(distanceDT);
        }

        //起电机与带电球保持最小距离
        if (distanceQD <= 0.2289f && qidianji.GetComponent<phy_gao_025_Qidianji>().right_dir.gameObject.layer != 8)
        {
            distanceQD = 0.2289f;
            if (daqiu.gameObject.layer == 8 || qudianqi.gameObject.layer == 8)
            {
                qidianji.transform.position = new Vector3(daqiu.transform.position.x + distanceQD, qidianji.transform.position.y, qidianji.transform.position.z);
            }
            else if (qidianji.gameObject.layer == 8)
            {
                // If qidianji is the one on layer 8, daqiu is pushed left. tiejiatai is then
                // pushed too if that leaves less than 0.1966 to it, which places it 0.4255 left of
                // qidianji.
                daqiu.transform.position = new Vector3(qidianji.transform.position.x - distanceQD, daqiu.transform.position.y, daqiu.transform.position.z);
                if (distanceDT <= 0.1966f)
                {
                    distanceDT = 0.1966f;
                    tiejiatai.transform.position = new Vector3(qidianji.transform.position.x - distanceDT - distanceQD, tiejiatai.transform.position.y, tiejiatai.transform.position.z);
                }
            }
        }

        //带电球与铁架台保持最小距离
        if (distanceDT <= 0.1966f)
        {
            distanceDT = 0.1966f;
            if (daqiu.gameObject.layer == 8 || qudianqi.gameObject.layer == 8)
            {
                tiejiatai.transform.position = new Vector3(daqiu.transform.position.x - distanceDT, tiejiatai.transform.position.y, tiejiatai.transform.position.z);
            }
            else if (tiejiatai.gameObject.layer == 8)
            {
                daqiu.transform.position = new Vector3(tiejiatai.transform.position.x + distanceDT, daqiu.transform.position.y, daqiu.transform.position.z);
                if (distanceQD <= 0.2289f)
                {
                    distanceQD = 0.2289f;
                    qidianji.transform.position = new Vector3(tiejiatai.transform.position.x + distanceQD + distanceDT, qidianji.transform.position.y, qidianji.transform.position.z);
                }
            }
        }

        //小球回到原标记位置
        if (buzhou != BuZhou.Seven && xiaoqiuCtrl.isFlag)
        {
            float offsetX = xiaoqiu.transform.position.x - GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(55506)).transform.position.x;
            if (offsetX >= -0.0007f && offsetX <= 0.0007f && num02 == 1)
            {
                // If max_angleBang is not zero, the prompt is shown and the latch stays at 1, so
                // it repeats while xiaoqiu sits at the marker. Otherwise the latch resets, and the
                // stand move is armed with speed 0 and isMoveT set to true.
                if (xiaoqiuCtrl.max_angleBang != 0f)
                {
                    TiShiYiKaiQuDianQi();
                    num02 = 1;
                }
                else
                {
                    TiShiYuanBiaoJiWeiZhi();
                    StartCoroutine(StopTiejiatai());
                    num02 = 0;
                    speedT = 0f;
                    isMoveT = true;
                }
            }
            else if ((offsetX < -0.0001f || offsetX > 0.0001f) && num02 == 0)
            {
                num02 = 1;
            }
        }

        #region 步骤
        // Every frame, the current step's prompt is sent again and then its exit condition is
        // tested. A step can advance at most once per frame, and Eight has no exit.
        switch (buzhou)
        {
            case BuZhou.One:
                BuZhouYi();
                // Step One ends once the qiuti charge reaches 20 or more.
                if (qiuti.GetComponent<phy_gao_025_Qiuti>().current_daidian >= 20f)
                {
                    buzhou = BuZhou.Two;
                }
                break;
            case BuZhou.Two:
                BuZhouEr();
                // Step Two ends when either of xiaoqiu's two states reports Finsh while qudianqi
                // holds a non-zero charge.
                if ((xiaoqiuCtrl.qudianbangState == QuDianBangState.Finsh || xiaoqiuCtrl.gandianState == GanDianState.Finsh)
                    && qudianqi.GetComponent<phy_gao_025_Qudianqi>().current_daidian != 0f)
                {
                    buzhou = BuZhou.Three;
                }
                break;
            case BuZhou.Three:
                BuZhouSan();
                if (num03 == 0)
                {
                    // dis stores the daqiu to tiejiatai gap on entry. The step ends the first
                    // frame that the gap differs from it while daqiu is on layer 8.
                    dis = daqiu.transform.position.x - tiejiatai.transform.position.x;
                    num03 = 1;
                }
                if (distanceDT != dis && daqiu.gameObject.layer == 8)
                {
                    buzhou = BuZhou.Four;
                }
                break;
            case BuZhou.Four:
                BuZhouSi();
                // Step Four ends once the SupportLine on xiaoqiu holds two or more line objects.
                if (xiaoqiu.GetComponent<phy_gao_025_SupportLine>().line_objs.Count >= 2)
                {
                    buzhou = BuZhou.Five;
                }
                break;
            case BuZhou.Five:
                BuZhouWu();
                // Step Five first requires all three charges to read exactly zero at the same
                // time, which latches qingling. After that it needs qiuti and xiaoqiu to both be
                // non-zero again. Charging before the all-zero moment does not count.
                if (qiuti.GetComponent<phy_gao_025_Qiuti>().current_daidian == 0f
                    && xiaoqiuCtrl.current_daidian == 0f
                    && qudianqi.GetComponent<phy_gao_025_Qudianqi>().current_daidian == 0f)
                {
                    qingling = true;
                }
                if (qiuti.GetComponent<phy_gao_025_Qiuti>().current_daidian != 0f
                    && xiaoqiuCtrl.current_daidian != 0f
                    && qingling)
                {
                    buzhou = BuZhou.Six;
                }
                break;
            case BuZhou.Six:
                BuZhouLiu();
                if (num06 == 0)
                {
                    dis = daqiu.transform.position.x - tiejiatai.transform.position.x;
                    num06 = 1;
                }
                if (distanceDT != dis && daqiu.gameObject.layer == 8)
                {
                    buzhou = BuZhou.Seven;
                }
                break;
            case BuZhou.Seven:
                BuZhouQi();
                // Same latch logic as the general marker check, using num07. When max_angleBang is
                // zero at the marker, it arms the tiejiatai move and moves on to step Eight.
                if (xiaoqiuCtrl.isFlag)
                {
                    float offsetX = xiaoqiu.transform.position.x - GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(55506)).transform.position.x;
                    if (offsetX >= -0.0007f && offsetX <= 0.0007f && num07 == 1)
                    {
                        if (xiaoqiuCtrl.max_angleBang != 0f)
                        {
                            TiShiYiKaiQuDianQi();
                            num07 = 1;
                        }
                        else
                        {
                            TiShiYiKaiQuDianQi();
                            num07 = 0;
                            speedT = 0f;
                            isMoveT = true;
                            StartCoroutine(StopTiejiatai());
                            buzhou = BuZhou.Eight;
                        }
                    }
                    else if ((offsetX < -0.0001f || offsetX > 0.0001f) && num07 == 0)
                    {
                        num07 = 1;
                    }
                }
                break;
            case BuZhou.Eight:
                BuZhouBa();
                break;
        }
        #endregion

        //铁架台移动
        if (CameraMain_S.IsChange && xiaoqiuCtrl.isFlag && xiaoqiuCtrl.max_angleBang == 0f)
        {
            float offsetX = xiaoqiu.transform.position.x - GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(55506)).transform.position.x;
            if (speedT != 0f)
            {
                TiShiZhengZaiYiDong();
                // The BoxCollider on tiejiatai is off while it is moving and on again once the
                // speed is zero.
                tiejiatai.GetComponent<BoxCollider>().enabled = false;
            }
            else
            {
                tiejiatai.GetComponent<BoxCollider>().enabled = true;
            }
            tiejiatai.Translate(speedT * Time.deltaTime, 0f, 0f);
            if (Lab3D.mouseState == 0)
            {
                // The stand steps at 0.01 per second against the sign of the offset. An offset of
                // 0.002 gives a speed of −0.01. Inside ±0.0007 the speed is set to zero and
                // tiejiatai goes to layer 0, which keeps the gap clamps from treating it as the
                // layer 8 object.
                if (offsetX > 0.0007f)
                {
                    speedT = -0.01f;
                }
                else if (offsetX < -0.0007f)
                {
                    speedT = 0.01f;
                }
                else
                {
                    speedT = 0f;
                    tiejiatai.gameObject.layer = 0;
                }
            }
        }

        //电极回到原始点
        left.position = leftPosition.position;
        right.position = rightPosition.position;

        // daqiu becomes kinematic only while mouseState is 1 and either qudianqi is on layer 8, or
        // qidianji is on layer 8 while xiaoqiu is flagged or drawing lines. In every other case it
        // goes back to non-kinematic.
        bool holdDaqiu = false;
        if (Lab3D.mouseState == 1)
        {
            if (qudianqi.gameObject.layer == 8)
            {
                holdDaqiu = true;
            }
            else if (qidianji.gameObject.layer == 8 && (xiaoqiuCtrl.isFlag || xiaoqiu.GetComponent<phy_gao_025_SupportLine>().isDraw))
            {
                holdDaqiu = true;
            }
        }
        daqiu.GetComponent<Rigidbody>().isKinematic = holdDaqiu;
        // qidianji is kinematic exactly while qudianqi is on layer 8.
        qidianji.GetComponent<Rigidbody>().isKinematic = qudianqi.gameObject.layer == 8;
    }

    //按电量显示对应数量的阶段
    private static void ShowStages(float dianliang, float step, params GameObject[] stages)
    {
        for (int level = 1; level <= stages.Length; level++)
        {
            if (Mathf.Abs(dianliang) <= level * step)
            {
                for (int i = 0; i < stages.Length; i++)
                {
                    stages[i].SetActive(i < level);
                }
                return;
            }
        }
    }

    /// <summary>
    /// Turns off every object passed in. Update calls it with both the positive and negative rows
    /// when a charge is exactly zero.
    /// </summary>
    private static void HideStages(params GameObject[] stages)
    {
        foreach (GameObject stage in stages)
        {
            stage.SetActive(false);
        }
    }

    #region 设方法,让小球、直尺的方法不跳转
    /// <summary>
    /// Clears the linear velocity of daqiu, qidianji, qudianqi and xiaoqiu on every physics step,
    /// so they stay only where scripts or dragging put them. It clears the spin of right on every
    /// step, and the spin of left only while mouseState is 1.
    /// </summary>
    private void FixedUpdate()
    {

        daqiu.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 0f);

        right.GetComponent<Rigidbody>().angularVelocity = new Vector3(0f, 0f, 0f);

        qidianji.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 0f);

        qudianqi.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 0f);

        xiaoqiu.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 0f);

        if (Lab3D.mouseState == 0)
        {
            xiaoqiu.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 0f);
        }

        if (Lab3D.mouseState == 1)
        {
            left.GetComponent<Rigidbody>().angularVelocity = new Vector3(0f, 0f, 0f);
        }
    }
    #endregion



    #region 鼠标左键按下方法
    /// <summary>
    /// After 0.05 seconds, it clears canFalsePopMenu and hides child 1 of the object found with the
    /// same key Start uses to find vrcanvas.
    /// </summary>
    IEnumerator SetFalsePopMenu()
    {
        yield return new WaitForSeconds(0.05f);
        canFalsePopMenu = false;
        GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(4228)).transform.GetChild(1).gameObject.SetActive(false);
    }
    #endregion
    #region 点击闪电
    //点击显示电荷电量
    public void OnShowDianliangButtonClick()
    {
        // The inverse of OnCloseDianliangButtonClick. It shows every charge display group and the
        // sign object, and swaps the show and hide buttons on both the normal and VR canvases.
        jieduanDaqiu.SetActive(true);
        jieduanQudianqi.SetActive(true);
        jieduanQidianjiRight.SetActive(true);
        jieduanQidianjiLeft.SetActive(true);
        jieduanXiaoqiu.SetActive(true);
        showDianliang.SetActive(false);
        closeDianliang.SetActive(true);
        zhengfuhao.SetActive(true);
        vrshowBtnTx.transform.parent.gameObject.SetActive(false);
        vrhideBtnTx.transform.parent.gameObject.SetActive(true);
    }
    //隐藏电荷电量
    public void OnCloseDianliangButtonClick()
    {
        jieduanDaqiu.SetActive(false);
        jieduanQudianqi.SetActive(false);
        jieduanQidianjiRight.SetActive(false);
        jieduanQidianjiLeft.SetActive(false);
        jieduanXiaoqiu.SetActive(false);
        closeDianliang.SetActive(false);
        showDianliang.SetActive(true);
        zhengfuhao.SetActive(false);
        vrshowBtnTx.transform.parent.gameObject.SetActive(true);
        vrhideBtnTx.transform.parent.gameObject.SetActive(false);
    }
    #endregion

    #region 滑块
    //当滑动条改变时
    public void OnChangeValue(Slider slider)
    {
        if (slider == m_slider)
        {
            vr_slider.value = m_slider.value;
        }
        if (slider == vr_slider)
        {
            m_slider.value = vr_slider.value;
        }
    }
    #endregion
    /*---------stopTiejiatai-------*/
    IEnumerator StopTiejiatai()
    {
        tiejiatai.gameObject.layer = 0;
        yield return new WaitForSeconds(3f);
    }
    #region 步骤提示消息
    /// <summary>
    /// Each BuZhou method sends a title key and a body key from Lab3D.languagesDic to
    /// TiShiCtrl.instance.BuZhouMess. Update calls the method for the current step every frame.
    /// </summary>
    public void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(36244)], Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(36254)]);
    }
    public void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(36268)], Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(36278)]);
    }
    public void BuZhouSan()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(36292)], Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(36302)]);
    }
    public void BuZhouSi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(36316)], Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(36326)]);
    }
    public void BuZhouWu()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(36340)], Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(36350)]);
    }
    public void BuZhouLiu()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(36364)], Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(36374)]);
    }
    public void BuZhouQi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(36388)], Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(36398)]);
    }

    public void BuZhouBa()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(46334)], Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(46344)]);
    }
    #endregion

    #region 消息提示事务
    /// <summary>
    /// These helpers show one looked-up message through TiShiCtrl.instance.TiShiMess for a fixed
    /// number of seconds. The 0.1-second ones are meant to be called every frame, as
    /// TiShiZhengZaiYiDong is while tiejiatai moves, so the message lasts only as long as its
    /// condition holds.
    /// </summary>
    public static void TiShiDaQiuDianLiang()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(55552)], 3f);
    }
    public static void JingGaoWuYiYi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(55568)], 3f);
    }
    //正在移动
    private static void TiShiZhengZaiYiDong()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(55582)], 0.1f);
    }
    /// <summary>
    /// Shown for 4 seconds. Both marker checks call it when xiaoqiu reaches the marker while
    /// max_angleBang is non-zero, and step Seven calls it again when the stand move starts.
    /// </summary>
    public static void TiShiYiKaiQuDianQi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(55598)], 4f);
    }
    public static void TiShiYuanBiaoJiWeiZhi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(55616)], 3f);
    }
    public static void TiShiZhengZaiChongDian()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(54752)], 0.1f);
    }
    public static void TiShiYiJiaoHuan()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(54738)], 0.1f);
    }
    public static void TiShiZuiDaDianHe()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(54768)], 0.1f);
    }
    #endregion

    public void OnApplicationQuit()
    {
    }
}
