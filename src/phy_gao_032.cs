/*
 * Runs an interactive measuring bench in which a lever switch, a sliding clip placed on one of
 * several lines and a meter-range toggle are dragged by the user. Each frame, Update reads
 * Lab3D.mouseState and object layers to move these parts. When the switch is closed and the clip
 * rests on a chosen line, Update computes dianzu as dianzulv times length over the area of a
 * circle of diameter zhijing, then drives two needle dials and their readouts from it. ChoseLine
 * supplies each line's zhijing and dianzulv, and UpdateData copies the recorded lists into table
 * input fields. A stepNum state machine at the end of Update advances guidance text, and every
 * hint goes through TiShiCtrl.instance with text looked up in Lab3D.languagesDic.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

    public class phy_gao_032 : MonoBehaviour
{
        /// <summary>
        /// Set in Start to the running component, so other classes can reach this scene's state
        /// through phy_gao_032.instance once Start has run.
        /// </summary>
        public static phy_gao_032 instance;

        private Button againButton;
        private Button vragainButton;
        /// <summary>
        /// Both are made active on every frame while CameraMain_S.IsChange holds; children 5 to 12
        /// of tuVRNoClickTop's parent are hidden on those frames too.
        /// </summary>
        public Transform tuVRNoClickButtom;
        public Transform tuVRNoClickTop;

        private Transform canvas;
        private Transform vrcanvas;
        private Transform cameraMain;
        /// <summary>
        /// In VR, Update switches this canvas to world space and pins its position and scale again
        /// on every frame.
        /// </summary>
        public Transform canvasTB;

        /// <summary>
        /// kaiguan01 is the dragged handle and laGan01 the part rotated to follow it.
        /// tuolaPosition01 is where the handle is pulled back to on every frame in which mouseState
        /// is 0.
        /// </summary>
        public GameObject kaiguan01;
        public GameObject laganPosition01;
        public GameObject laGan01;
        public GameObject tuolaPosition01;

        /// <summary>
        /// Becomes true when the lever is dragged below 10 degrees or snaps to 0 on release.
        /// Together with isRotate it gates the per-frame meter calculation.
        /// </summary>
        public bool isClose01;

        public GameObject zhizhenRotateA;
        public GameObject zhizhenRotateV;

        public GameObject dianliuA;
        public GameObject dianyaV;

        /// <summary>
        /// True only while the clip rests on a selected line left of x 0.52. It is cleared when the
        /// clip is picked up, when it is dropped to the right or when a meter limit is exceeded.
        /// </summary>
        public bool isRotate;


        /// <summary>
        /// Picking this object on layer 8 toggles numA and moves the lead ends between positionA01
        /// and positionA02.
        /// </summary>
        public GameObject exchangA;

        /// <summary>
        /// These become the follow targets of entry 4 of moveObjs in phy_gao_DianXueVRMove:
        /// positionAB after switching to numA 1 and positionAS after switching back to 0.
        /// </summary>
        public GameObject positionAS, positionAB;

        public GameObject hand;
        public Transform positionA01;
        public Transform positionA02;
        /// <summary>
        /// Holds 0 or 1. It selects the meter limit Update uses (0.6 or 3) and the number format
        /// UpdateData writes for electric.
        /// </summary>
        public int numA;

        /// <summary>
        /// Counts range toggles. The first toggle moves hand and shows a hint, the second hides
        /// hand, and later toggles leave hand alone.
        /// </summary>
        public int numHand;

        /// <summary>
        /// Children 4 and 5 of lineLeft and children 0 and 1 of lineRight are the lead points the
        /// range toggle moves along x.
        /// </summary>
        public GameObject lineLeft;
        public GameObject lineRight;

        /// <summary>
        /// Its local x sets moveR each frame through moveR = -2000 * x / 7 + 10. For example, x 0
        /// gives 10 and x 0.035 gives 0.
        /// </summary>
        public GameObject huadong;
        private float moveR;


        /// <summary>
        /// jiazi is the draggable clip. Children 4, 5 and 6 of allPosition are re-placed from it
        /// after every move, so that chain follows the clip.
        /// </summary>
        public GameObject jiazi;
        public GameObject allPosition;
        /// <summary>
        /// Latched true while the clip is dragged, so the release branch runs on the next frame
        /// whose mouseState is 0, then cleared at the end of that branch.
        /// </summary>
        private bool isjiazi;

        /// <summary>
        /// Set when a released clip snapped to one of positions. When no point matched, the clip
        /// keeps its own x.
        /// </summary>
        private bool isxifu;
        /// <summary>
        /// Candidate line heights. A clip released within 0.021 in y of one of them selects that
        /// line.
        /// </summary>
        public List<Transform> linePositions;


        /// <summary>
        /// Index into linePositions of the chosen line, or -1 until the first selection. Its first
        /// value of 0 or more moves stepNum from 0 to 1.
        /// </summary>
        public int index;

        /// <summary>
        /// Clip x stored at the last snap or free drop. In fenbu 1 and 2 every later release puts
        /// the clip back at this x.
        /// </summary>
        private float positionX;

        /// <summary>
        /// While true, the next release re-runs line selection. That selection sets it false before
        /// searching, so it runs once per arming.
        /// </summary>
        private bool choseLine;
        public bool isRemeber;
        /// <summary>
        /// While true, the next release may snap the clip's x to positions and store a new
        /// positionX. While false, the previous positionX is kept.
        /// </summary>
        public bool isDesideLength;

        /// <summary>
        /// Snap points for the clip's x. The last entry gets depth 0.31 and a ±9 degree jaw
        /// opening; the others get depth 0.315.
        /// </summary>
        public List<Transform> positions;
        public float length;
        public float dianya;
        public float dianliu;
        /// <summary>
        /// dianzu, dianzuMax, zhijing, seare and dianzulv feed the meter computation in Update.
        /// zhijing and dianzulv are set only by ChoseLine, so zhijing stays 0 until a line is
        /// picked.
        /// </summary>
        public float dianzu;
        private float dianzuMax;
        private float zhijing;
        public float seare;
        public float dianzulv;
        /// <summary>
        /// Read by line selection, x locking and the step hints. The values 0, 1 and any other
        /// value each choose different rules and messages.
        /// </summary>
        public int fenbu;
        public int change;

        public GameObject buttonNihe;
        public GameObject buttonChange;

        public phy_gao_032_FenBu fenbuPC, fenbuVR;

        /// <summary>
        /// Parallel per-row lists. UpdateData indexes all of them by the rows of impurity, so each
        /// must be at least as long as impurity. A 0 in impurity marks an empty row.
        /// </summary>
        public List<float> electric, voltage, resistance, impurity, areas;





        public GameObject panelBackGround;
        public GameObject panel;

        public GameObject scrollView;
        public GameObject panelButtom;
        public GameObject line6;

        public GameObject content;
        public Text titleText;
        public Text impurityText;
        public Text buttonText;

        public bool updateTable;
        public bool refushTable;
        public Text titleDText;

        public List<bool> isNihe;
        /// <summary>
        /// Row index whose table cell image is pinned to on each frame while image is active.
        /// </summary>
        public int clearNum;

        public GameObject image;
        /// <summary>
        /// When false, FixedUpdate does not start the coroutine that hides image.
        /// </summary>
        public bool canClick;

        public GameObject auxiliaryLine;

        public bool isChange;

        /// <summary>
        /// Current guidance step, 0 to 4, advanced at the end of Update.
        /// </summary>
        public int stepNum;

        /// <summary>
        /// One-shot flags, so StepFour and StepFive each fire TishiEume only once although both run
        /// every frame.
        /// </summary>
        public bool isTishiFour;

        public bool isTishiFive;

        /// <summary>
        /// Read by the step machine to leave step 3.
        /// </summary>
        public bool isShowTuBiao;

        public RectTransform tuXiang, biaoGe;

        public Text restartText;
        public Text vrrestartText;

        public Text biaoTitle;
        public Text biaoLeft1;
        public Text biaoLeft2;
        public Text biaoLeft3;
        public Text biaoLeft4;
        public Text biaoLeft5;
        public Text biaoLeft6;
        public Text biaoRecordBtnTx;
        public Text biaoClearBtnTx;
        public Text biaoDeleteBtnTx;
        public Text biaoAddBtnTx;
        public Text biaoChangeBtnTx;
        public Text tuTitleTx;
        public Text tuFitBtnTx;
        public Text tuChangeBtnTx;
        public Text fenBu1Text;
        public Text vrfenBu1Text;
        public Text fenBu2Text;
        public Text vrfenBu2Text;
        public TextMesh dianZuDingLvTx;
        public TextMesh N2Tx;
        public TextMesh N3Tx;
        public TextMesh N5Tx;
        public TextMesh N6Tx;
        public TextMesh Fe6Tx;
        public TextMesh Cu6Tx;
        public Transform fenBu;
        public Transform vrfenBu;
    

        void Awake()
        {
        }

        /// <summary>
        /// Gives each label its text from Lab3D.languagesDic. fenBu1Text and vrfenBu1Text share one
        /// key, as do the two fenBu2 labels and the two restart labels, so the PC and VR copies
        /// always read the same.
        /// </summary>
        public void ChangeLanguage()
        {
            tuFitBtnTx.text =        Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2)];
            restartText.text =       Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(61)];
            N5Tx.text =              Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(23)];
            biaoLeft4.text =         Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8)];
            Fe6Tx.text =             Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29)];
            Cu6Tx.text =             Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(30)];
            fenBu1Text.text =        Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(10)];
            vrfenBu1Text.text =      Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(10)];
            biaoRecordBtnTx.text =   Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(51)];
            biaoChangeBtnTx.text =   Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(17)];
            biaoTitle.text =         Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(6)];
            vrfenBu2Text.text =      Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(13)];
            biaoLeft6.text =         Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(16)];
            N3Tx.text =              Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(22)];
            dianZuDingLvTx.text =    Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(9)];
            biaoDeleteBtnTx.text =   Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(1)];
            tuTitleTx.text =         Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3)];
            tuChangeBtnTx.text =     Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(14)];
            fenBu2Text.text =        Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(13)];
            N2Tx.text =              Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(20)];
            biaoLeft1.text =         Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(5)];
            vrrestartText.text =     Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(61)];
            biaoLeft5.text =         Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(7)];
            biaoClearBtnTx.text =    Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(53)];
            biaoLeft3.text =         Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15)];
            N6Tx.text =              Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(24)];
            biaoLeft2.text =         Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(4)];
            biaoAddBtnTx.text =      Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(0)];
        }


        void Start()
        {
            ChangeLanguage();
            instance = this;

            // These Finds use Lab3D.currentSceneTitleName and Lab3D.currentSceneCanvasName as they
            // stand on entry. The title name is replaced further down, so moving these lookups
            // below that assignment would search for a different name.
            canvas = GameObject.Find(Lab3D.currentSceneTitleName).transform;
            vrcanvas = GameObject.Find(Lab3D.currentSceneCanvasName).transform;

            // Both canvases hold a restart button under the same child name, and both are wired to
            // RestartScene.
            againButton = canvas.Find(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(40)]).GetComponent<Button>();
            againButton.onClick.AddListener(RestartScene);
            vragainButton = vrcanvas.Find(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(40)]).GetComponent<Button>();
            vragainButton.onClick.AddListener(RestartScene);

            // The starting camera pose and look-at point are stored on Lab3D.labScene.
            Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.92f, -1.47f);
            Lab3D.labScene.initLookAtPosition1 = new Vector3 (0, 0.5f, 0);

            Lab3D.currentSceneName = "phy_gao_032";
            Lab3D.currentSceneTitleName = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(0)];
            Lab3D.currentSceneNotesName = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(0)]; ;
            Lab3D.titleNamePY = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(1)];

            // Resets the bench state. index -1 means no line is chosen, choseLine true lets the
            // first release pick a line, canClick true lets image be dismissed, and both one-shot
            // hint flags are armed.
            moveR = 0;
            isClose01 = false;
            isjiazi = false;
            isxifu = false;
            choseLine = true;
            isDesideLength = false;
            isRemeber = false;
            numA = 0;
            positionX = 0;
            length = 0;
            dianya = 0;
            dianliu = 0;
            dianzu = 0;
            seare = 0;
            dianzulv = 0;
            fenbu = 0;
            updateTable = false;
            refushTable = false;
            clearNum = 0;
            canClick = true;
            index = -1;
            isTishiFour = true;
            isTishiFive = true;
            isShowTuBiao = false;
        }


        IEnumerator ChangeViewPos()
        {
            yield return new WaitForSeconds(0.1f);
        }

        /// <summary>
        /// Reloading the scene by name rebuilds its objects, so the state returns to what Start
        /// sets.
        /// </summary>
        private void RestartScene()
        {
            SceneManager.LoadScene("phy_gao_032");
        }

        /// <summary>
        /// Steps run in a fixed order: display mode, lever, clip drag, clip release, range toggle,
        /// meter, image pin, steps. The meter block reads isClose01, isRotate and index as set
        /// earlier in the same frame, so reordering would delay or skip readings.
        /// </summary>
        private void Update()
        {
            // While CameraMain_S.IsChange holds, world-space raycasting on vrcanvas is on and the
            // blocking panels are shown. Otherwise that raycaster is turned off.
            if (CameraMain_S.IsChange)
            {
                tuVRNoClickButtom.gameObject.SetActive(true);
                tuVRNoClickTop.gameObject.SetActive(true);
                for (int a = 5; a < 13; a++)
                {
                    tuVRNoClickTop.parent.GetChild(a).gameObject.SetActive(false);
                }
                vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
            }
            else
            {
                vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
            }

            // In VR, canvasTB is attached to the camera found by name when one exists. Its
            // raycaster is switched to match CameraMain_S.IsChange: the world raycaster when it
            // holds, the standard GraphicRaycaster otherwise.
            if (CameraMain_S.IsVR)
            {
                canvasTB.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
                if (GameObject.Find(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(70)]) != null)
                {
                    canvasTB.GetComponent<Canvas>().worldCamera = GameObject.Find(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(70)]).GetComponent<Camera>();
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

            // With mouseState 0 the handle is pulled back onto tuolaPosition01 on every frame, so
            // it is never left away from its anchor.
            if (Lab3D.mouseState == 0)
            {
                kaiguan01.transform.position = tuolaPosition01.transform.position;
            }

            // Layer 8 marks the handle as picked. angle is measured between the vector from the
            // pivot to the handle and world right.
            if (kaiguan01.layer == 8)
            {
                float angle = Vector3.Angle(kaiguan01.transform.position - laGan01.transform.position, Vector3.right);
                if (Lab3D.mouseState == 1)
                {
                    // While mouseState is 1, angles strictly between 0 and 60 rotate the lever to
                    // match: 45 rotates it to 45 and leaves it open, and 5 rotates it to 5 and
                    // closes it. Outside that band the lever keeps its last pose.
                    if (angle < 60f && angle > 0f)
                    {
                        laGan01.transform.localEulerAngles = new Vector3(0, 0, angle);
                        if (angle < 10f)
                        {
                            isClose01 = true;
                        }
                        else
                        {
                            isClose01 = false;
                        }
                    }
                }
                else if (Lab3D.mouseState == 0)
                {
                    // On release the lever snaps: above 30 it goes to 60 and opens, otherwise to 0
                    // and closes, so a release at 20 closes it. Resetting the layer to 0 and
                    // clearing ShowLine.UseObj makes this run once per pick.
                    if (angle > 30f)
                    {
                        laGan01.transform.localEulerAngles = new Vector3(0, 0, 60);
                        isClose01 = false;
                    }
                    else
                    {
                        laGan01.transform.localEulerAngles = new Vector3(0, 0, 0);
                        isClose01 = true;
                    }
                    kaiguan01.layer = 0;
                    ShowLine.UseObj = null;
                }
            }

            if (jiazi.layer == 8 && Lab3D.mouseState == 1)
            {
                // While the clip is dragged, child 6 takes the clip position, child 5 sits at
                // 19/20 of its height and child 4 at half of child 5. For example, a clip at y 0.2
                // gives 0.19 and 0.095.
                allPosition.transform.GetChild(6).position = jiazi.transform.position;
                allPosition.transform.GetChild(5).position = new Vector3(allPosition.transform.GetChild(6).position.x, allPosition.transform.GetChild(6).position.y * 19f / 20, allPosition.transform.GetChild(5).position.z);
                allPosition.transform.GetChild(4).position = new Vector3(allPosition.transform.GetChild(5).position.x, allPosition.transform.GetChild(5).position.y / 2, allPosition.transform.GetChild(4).position.z);
                // The jaws go back to ±1 degree, which undoes the ±9 opening used at the last snap
                // point.
                jiazi.transform.GetChild(0).localEulerAngles = new Vector3(1, 0, 90);
                jiazi.transform.GetChild(2).localEulerAngles = new Vector3(-1, 0, 90);
                // Picking up the clip stops the reading through isRotate and hides the guide line
                // until the clip is released.
                isjiazi = true;
                isxifu = false;
                isRotate = false;
                auxiliaryLine.SetActive(false);
                // choseLine is re-armed unless isRemeber is set while fenbu is 0. isDesideLength
                // is false only when isRemeber is set and fenbu is not 0, which keeps the old
                // positionX in fenbu 1 and 2.
                if (!isRemeber || fenbu != 0)
                {
                    choseLine = true;
                }
                if (isRemeber && fenbu != 0)
                {
                    isDesideLength = false;
                }
                else
                {
                    isDesideLength = true;
                }
            }

            if (Lab3D.mouseState == 0 && isjiazi)
            {
                jiazi.layer = 0;
                // A drop left of x 0.52 attaches the clip. A drop to the right takes the else
                // path, which stops the reading and zeroes length.
                if (jiazi.transform.position.x < 0.52f)
                {
                    if (choseLine)
                    {
                        choseLine = false;
                        // The first line within ±0.021 in y wins. For example, a clip at y 0.150
                        // and a line at 0.165 give a distance of 0.015 and select that line.
                        // ChoseLine and index are set before the fenbu checks below.
                        for (int c = 0; c < linePositions.Count; c++)
                        {
                            float distance = linePositions[c].position.y - jiazi.transform.position.y;

                            if (distance >= -0.021f && distance <= 0.021f)
                            {
                                index = c;
                                ChoseLine(index);

                                // fenbu 1 refuses the last two lines and fenbu 2 refuses all but
                                // the last three. With six lines, fenbu 1 allows 0 to 3 and fenbu
                                // 2 allows 3 to 5.
                                if (fenbu == 1 && c >= linePositions.Count - 2)
                                {
                                    TiShiXuanZeNieGeSi();
                                    // A refused clip is parked at x 0.53 and Update returns at
                                    // once. isjiazi stays true, so the next frame re-enters the
                                    // release branch, finds x 0.53 past the limit and takes the
                                    // detach path.
                                    jiazi.transform.position = new Vector3(0.53f, 0.1423f, 0.2831f);
                                    allPosition.transform.GetChild(6).position = jiazi.transform.position;
                                    allPosition.transform.GetChild(5).position = new Vector3(allPosition.transform.GetChild(6).position.x, allPosition.transform.GetChild(6).position.y * 19f / 20, allPosition.transform.GetChild(5).position.z);
                                    allPosition.transform.GetChild(4).position = new Vector3(allPosition.transform.GetChild(5).position.x, allPosition.transform.GetChild(5).position.y / 2, allPosition.transform.GetChild(4).position.z);
                                    isRotate = false;
                                    return;
                                }

                                if (fenbu == 2 && c < linePositions.Count - 3)
                                {
                                    TiShiXiangTongZhiJing();
                                    jiazi.transform.position = new Vector3(0.53f, 0.1423f, 0.2831f);
                                    allPosition.transform.GetChild(6).position = jiazi.transform.position;
                                    allPosition.transform.GetChild(5).position = new Vector3(allPosition.transform.GetChild(6).position.x, allPosition.transform.GetChild(6).position.y * 19f / 20, allPosition.transform.GetChild(5).position.z);
                                    allPosition.transform.GetChild(4).position = new Vector3(allPosition.transform.GetChild(5).position.x, allPosition.transform.GetChild(5).position.y / 2, allPosition.transform.GetChild(4).position.z);
                                    isRotate = false;
                                    return;
                                }

                                break;
                            }
                        }
                    }

                    // The loop has no break, so if two snap points lie within 0.02 of the clip the
                    // later one wins. For example, a clip at x 0.215 snaps to a point at 0.2
                    // because the offset is 0.015.
                    if (isDesideLength && index > -1)
                    {
                        for (int f = 0; f < positions.Count; f++)
                        {
                            float offset = jiazi.transform.position.x - positions[f].position.x;

                            if (offset < 0.02f && offset > -0.02f)
                            {
                                if (f == positions.Count - 1)
                                {
                                    jiazi.transform.GetChild(0).localEulerAngles = new Vector3(9, 0, 90);
                                    jiazi.transform.GetChild(2).localEulerAngles = new Vector3(-9, 0, 90);
                                    jiazi.transform.position = new Vector3(positions[f].position.x, linePositions[index].position.y, 0.31f);
                                }
                                else
                                {
                                    jiazi.transform.position = new Vector3(positions[f].position.x, linePositions[index].position.y, 0.315f);
                                }

                                allPosition.transform.GetChild(6).position = jiazi.transform.position;
                                allPosition.transform.GetChild(5).position = new Vector3(allPosition.transform.GetChild(6).position.x, allPosition.transform.GetChild(6).position.y * 19f / 20, allPosition.transform.GetChild(5).position.z);
                                allPosition.transform.GetChild(4).position = new Vector3(allPosition.transform.GetChild(5).position.x, allPosition.transform.GetChild(5).position.y / 2, allPosition.transform.GetChild(4).position.z);
                                isxifu = true;
                            }
                        }

                        // When no snap point matched, the clip keeps its x and only drops to the
                        // chosen line's height.
                        if (!isxifu)
                        {
                            jiazi.transform.position = new Vector3(jiazi.transform.position.x, linePositions[index].position.y, 0.315f);
                            allPosition.transform.GetChild(6).position = jiazi.transform.position;
                            allPosition.transform.GetChild(5).position = new Vector3(allPosition.transform.GetChild(6).position.x, allPosition.transform.GetChild(6).position.y * 19f / 20, allPosition.transform.GetChild(5).position.z);
                            allPosition.transform.GetChild(4).position = new Vector3(allPosition.transform.GetChild(5).position.x, allPosition.transform.GetChild(5).position.y / 2, allPosition.transform.GetChild(4).position.z);
                        }

                        // The stored x is what later releases in fenbu 1 and 2 return to.
                        isDesideLength = false;
                        positionX = jiazi.transform.position.x;
                    }

                    // In fenbu 1 and 2 the clip is put back at positionX on every release, so
                    // moving it along x has no effect and only the line changes. The exact float
                    // comparison with the last snap point holds because positionX was copied from
                    // that same position.
                    if ((fenbu == 1 || fenbu == 2) && index > -1)
                    {
                        if (positionX == positions[positions.Count - 1].position.x)
                        {
                            jiazi.transform.GetChild(0).localEulerAngles = new Vector3(9, 0, 90);
                            jiazi.transform.GetChild(2).localEulerAngles = new Vector3(-9, 0, 90);
                            jiazi.transform.position = new Vector3(positionX, linePositions[index].position.y, 0.31f);
                        }
                        else
                        {
                            jiazi.transform.position = new Vector3(positionX, linePositions[index].position.y, 0.315f);
                        }

                        allPosition.transform.GetChild(6).position = jiazi.transform.position;
                        allPosition.transform.GetChild(5).position = new Vector3(allPosition.transform.GetChild(6).position.x, allPosition.transform.GetChild(6).position.y * 19f / 20, allPosition.transform.GetChild(5).position.z);
                        allPosition.transform.GetChild(4).position = new Vector3(allPosition.transform.GetChild(5).position.x, allPosition.transform.GetChild(5).position.y / 2, allPosition.transform.GetChild(4).position.z);
                    }

                    // Readings start only once a line is chosen, and the guide line moves to the
                    // clip's x.
                    isRotate = index > -1;
                    auxiliaryLine.SetActive(true);
                    auxiliaryLine.transform.position = new Vector3(jiazi.transform.position.x, auxiliaryLine.transform.position.y, auxiliaryLine.transform.position.z);
                }
                else
                {
                    isRotate = false;
                    length = 0;
                    auxiliaryLine.SetActive(false);
                }

                isjiazi = false;
            }

            if (exchangA.layer == 8 && Lab3D.mouseState == 1)
            {
                // Switching numA from 0 to 1 moves the lead ends to positionA02's x. Child 4 of
                // lineLeft sits 0.06 to its left and child 1 of lineRight 0.02 to its right;
                // switching back uses positionA01 with the same offsets.
                if (numA == 0)
                {
                    lineLeft.transform.GetChild(5).position = new Vector3(positionA02.position.x, lineLeft.transform.GetChild(5).position.y, lineLeft.transform.GetChild(5).position.z);
                    lineLeft.transform.GetChild(4).position = new Vector3(positionA02.position.x - 0.06f, lineLeft.transform.GetChild(4).position.y, lineLeft.transform.GetChild(4).position.z);
                    lineRight.transform.GetChild(0).position = new Vector3(positionA02.position.x, lineRight.transform.GetChild(0).position.y, lineRight.transform.GetChild(0).position.z);
                    lineRight.transform.GetChild(1).position = new Vector3(positionA02.position.x + 0.02f, lineRight.transform.GetChild(1).position.y, lineRight.transform.GetChild(1).position.z);
                    numA = 1;
                    // Both follow slots of entry 4 are retargeted, so that moved object tracks the
                    // point that matches the new numA.
                    transform.GetComponent<phy_gao_DianXueVRMove>().moveObjs[4].moveFollow[0] = positionAB.transform;
                    transform.GetComponent<phy_gao_DianXueVRMove>().moveObjs[4].moveFollow[1] = positionAB.transform;
                }
                else
                {
                    lineLeft.transform.GetChild(5).position = new Vector3(positionA01.position.x, lineLeft.transform.GetChild(5).position.y, lineLeft.transform.GetChild(5).position.z);
                    lineLeft.transform.GetChild(4).position = new Vector3(positionA01.position.x - 0.06f, lineLeft.transform.GetChild(4).position.y, lineLeft.transform.GetChild(4).position.z);
                    lineRight.transform.GetChild(0).position = new Vector3(positionA01.position.x, lineRight.transform.GetChild(0).position.y, lineRight.transform.GetChild(0).position.z);
                    lineRight.transform.GetChild(1).position = new Vector3(positionA01.position.x + 0.02f, lineRight.transform.GetChild(1).position.y, lineRight.transform.GetChild(1).position.z);
                    numA = 0;
                    transform.GetComponent<phy_gao_DianXueVRMove>().moveObjs[4].moveFollow[0] = positionAS.transform;
                    transform.GetComponent<phy_gao_DianXueVRMove>().moveObjs[4].moveFollow[1] = positionAS.transform;
                }

                // numHand counts every toggle. Only counts 1 and 2 act on hand.
                numHand++;
                if (numHand == 1)
                {
                    TiShiQieHuanLiangCheng();
                    hand.transform.position = new Vector3(-0.183f, 0.0653f, -0.1546f);
                }
                if (numHand == 2)
                {
                    hand.SetActive(false);
                }

                // Resetting the layer to 0 makes one pick cause exactly one toggle.
                exchangA.layer = 0;
                hand.layer = 0;
                ShowLine.UseObj = null;
            }

            if (isRotate && isClose01)
            {
                // length is the clip's x plus 0.5, so x 0 gives 0.5.
                length = jiazi.transform.position.x + 0.5f;
                moveR = -2000f * huadong.transform.localPosition.x / 7f + 10f;
                // Trace: zhijing 0.0005 gives seare of about 1.963e-7. With dianzulv 1e-6 and
                // length 0.5, dianzu is about 2.546. With moveR 10, dianzuMax is 12.546, dianliu
                // about 0.239 and dianya about 0.609, which equals dianliu times dianzu.
                seare = Mathf.PI * zhijing / 2f * zhijing / 2f;
                dianzu = dianzulv * length / seare;
                dianzuMax = moveR + dianzu;
                dianliu = 3f / dianzuMax;
                dianya = 3f - dianliu * moveR;

                if (numA == 0)
                {
                    // With numA 0 the limit is 0.6.
                    if (dianliu <= 0.6f)
                    {
                        // Both dials reach 55.6 degrees at full scale: dianliu 0.6 gives 0.6 * 556
                        // / 6 = 55.6, and dianya 3 gives 55.6. The trace above gives about 22.2
                        // and 11.3 degrees.
                        float angleA = dianliu * 556f / 6f;
                        float angleV = dianya * 55.6f / 3f;
                        dianliuA.GetComponent<TextMesh>().text = dianliu.ToString(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(57)]) + Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(121)];
                        dianyaV.GetComponent<TextMesh>().text = dianya.ToString(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(61)]) + Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(165)];
                        zhizhenRotateV.transform.localEulerAngles = new Vector3(zhizhenRotateV.transform.localEulerAngles.x, zhizhenRotateV.transform.localEulerAngles.y, angleV);
                        zhizhenRotateA.transform.localEulerAngles = new Vector3(zhizhenRotateA.transform.localEulerAngles.x, zhizhenRotateA.transform.localEulerAngles.y, angleA);
                    }
                    else
                    {
                        // Past the limit the reading stops, a hint shows and the clip is parked at
                        // x 0.53 on the same line. The next frame then shows the idle readouts.
                        isRotate = false;
                        TiShiChaoChuLiangCheng();
                        jiazi.transform.position = new Vector3(0.53f, linePositions[index].position.y, 0.2831f);
                        allPosition.transform.GetChild(6).position = jiazi.transform.position;
                        allPosition.transform.GetChild(5).position = new Vector3(allPosition.transform.GetChild(6).position.x, allPosition.transform.GetChild(6).position.y * 19f / 20, allPosition.transform.GetChild(5).position.z);
                        allPosition.transform.GetChild(4).position = new Vector3(allPosition.transform.GetChild(5).position.x, allPosition.transform.GetChild(5).position.y / 2, allPosition.transform.GetChild(4).position.z);
                        auxiliaryLine.SetActive(false);
                    }
                }
                else
                {
                    // With numA 1 the limit is 3 and angleA scales as dianliu * 55.6 / 3. Since
                    // dianliu is 3 over dianzuMax, it passes 3 only when dianzuMax drops below 1.
                    if (dianliu <= 3f)
                    {
                        float angleA = dianliu * 55.6f / 3f;
                        float angleV = dianya * 55.6f / 3f;
                        dianliuA.GetComponent<TextMesh>().text = dianliu.ToString(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(61)]) + Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(121)];
                        dianyaV.GetComponent<TextMesh>().text = dianya.ToString(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(61)]) + Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(165)];
                        zhizhenRotateV.transform.localEulerAngles = new Vector3(zhizhenRotateV.transform.localEulerAngles.x, zhizhenRotateV.transform.localEulerAngles.y, angleV);
                        zhizhenRotateA.transform.localEulerAngles = new Vector3(zhizhenRotateA.transform.localEulerAngles.x, zhizhenRotateA.transform.localEulerAngles.y, angleA);
                    }
                    else
                    {
                        isRotate = false;
                        TiShiTiaoJieHuaDongBianZuQi();
                        jiazi.transform.position = new Vector3(0.53f, linePositions[index].position.y, 0.2831f);
                        allPosition.transform.GetChild(6).position = jiazi.transform.position;
                        allPosition.transform.GetChild(5).position = new Vector3(allPosition.transform.GetChild(6).position.x, allPosition.transform.GetChild(6).position.y * 19f / 20, allPosition.transform.GetChild(5).position.z);
                        allPosition.transform.GetChild(4).position = new Vector3(allPosition.transform.GetChild(5).position.x, allPosition.transform.GetChild(5).position.y / 2, allPosition.transform.GetChild(4).position.z);
                        auxiliaryLine.SetActive(false);
                    }
                }
            }
            else
            {
                // With no reading, both displays show their idle text from the dictionary and both
                // needles return to 0.
                dianliuA.GetComponent<TextMesh>().text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(128)];
                dianyaV.GetComponent<TextMesh>().text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(140)];
                zhizhenRotateV.transform.localEulerAngles = new Vector3(zhizhenRotateV.transform.localEulerAngles.x, zhizhenRotateV.transform.localEulerAngles.y, 0f);
                zhizhenRotateA.transform.localEulerAngles = new Vector3(zhizhenRotateA.transform.localEulerAngles.x, zhizhenRotateA.transform.localEulerAngles.y, 0f);
            }

            if (image.activeSelf)
            {
                // image is pinned to child clearNum of the first child of its parent, so it
                // follows that row on every frame.
                image.transform.position = image.transform.parent.GetChild(0).GetChild(clearNum).position;
            }

            // Each step's method runs on every frame and re-sends its guidance message. The
            // transition condition is checked after the message, so the new step's text appears on
            // the next frame.
            switch (stepNum)
            {
                case 0:
                    StepOne();
                    if (index >= 0)
                    {
                        stepNum = 1;
                    }
                    break;
                case 1:
                    StepTwo();
                    if (isClose01 && isRotate && isRemeber)
                    {
                        stepNum = 2;
                    }
                    break;
                case 2:
                    StepThree();
                    // Counts rows with a nonzero impurity. Three recorded rows move the guidance
                    // to step 3.
                    int recorded = 0;
                    for (int n = 0; n < impurity.Count; n++)
                    {
                        if (impurity[n] != 0)
                        {
                            recorded++;
                        }
                    }
                    if (recorded >= 3)
                    {
                        stepNum = 3;
                    }
                    break;
                case 3:
                    StepFour();
                    if (isShowTuBiao)
                    {
                        stepNum = 4;
                    }
                    break;
                // Step 4 has no exit condition, so it stays until the scene reloads.
                case 4:
                    StepFive();
                    break;
            }
        }

        private void FixedUpdate()
        {

            // With mouseState 1 outside a control button while image shows and canClick holds,
            // each fixed step starts another DelateImage. Each one hides image 0.5 seconds after
            // it starts.
            switch (Lab3D.mouseState)
            {
                case 1:

                    if (Lab3D.isMouseCtrlButton == false)
                    {
                        if (image.activeSelf == true)
                        {
                            if (canClick)
                            {
                                StartCoroutine(DelateImage());
                            }
                        }
                    }

                    break;
            }
        }

        IEnumerator DelateImage()
        {
            yield return new WaitForSeconds(0.5f);
            image.SetActive(false);
        }

        public void ChoseLine(int num)
        {



            switch (num)
            {
                case 0:

                    zhijing = 0.0002f;
                    dianzulv = 0.000001f;

                    break;
                case 1:


                    zhijing = 0.0003f;
                    dianzulv = 0.000001f;



                    break;
                case 2:

                    zhijing = 0.0005f;
                    dianzulv = 0.000001f;


                    break;
                case 3:




                    zhijing = 0.0006f;
                    dianzulv = 0.000001f;

                    break;
                case 4:
                    zhijing = 0.0006f;
                    dianzulv = 0.0000001f;

                    break;
                case 5:


                    zhijing = 0.0006f;
                    dianzulv = 0.000000017f;

                    break;
            }
        }

        public void UpdateData()
        {
           

            // Walks the rows of impurity and indexes child i of content, so content needs at least
            // that many rows. Column 4 of each row holds impurity and decides whether the row is
            // filled.
            for (int i = 0; i < impurity.Count; i++)
            {

                if (impurity[i] != 0)
                {
                    // A row whose column 4 field already has text is left alone, so values shown
                    // once are not overwritten on later calls.
                    if (content.transform.GetChild(i).GetChild(4).GetChild(0).GetComponent<InputField>().text == "")
                    {
                        content.transform.GetChild(i).GetChild(1).GetChild(0).GetComponent<InputField>().text = voltage[i].ToString(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(61)]);

                        // Column 2 uses the format chosen by numA, so values recorded under one
                        // scale are written in the format of the scale active at call time.
                        if (numA == 0)
                        {
                            content.transform.GetChild(i).GetChild(2).GetChild(0).GetComponent<InputField>().text = electric[i].ToString(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(57)]);
                        }
                        else
                        {
                            content.transform.GetChild(i).GetChild(2).GetChild(0).GetComponent<InputField>().text = electric[i].ToString(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(61)]);
                        }

                        content.transform.GetChild(i).GetChild(3).GetChild(0).GetComponent<InputField>().text = resistance[i].ToString(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(61)]);
                        content.transform.GetChild(i).GetChild(4).GetChild(0).GetComponent<InputField>().text = impurity[i].ToString(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(61)]);
                        content.transform.GetChild(i).GetChild(5).GetChild(0).GetComponent<InputField>().text = areas[i].ToString(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(57)]);
                    }
                }
                else
                {
                    // Rows with a 0 in impurity have all five fields cleared, which empties any
                    // row whose entry was zeroed.
                    content.transform.GetChild(i).GetChild(1).GetChild(0).GetComponent<InputField>().text = "";
                    content.transform.GetChild(i).GetChild(2).GetChild(0).GetComponent<InputField>().text = "";
                    content.transform.GetChild(i).GetChild(3).GetChild(0).GetComponent<InputField>().text = "";
                    content.transform.GetChild(i).GetChild(4).GetChild(0).GetComponent<InputField>().text = "";
                    content.transform.GetChild(i).GetChild(5).GetChild(0).GetComponent<InputField>().text = "";
                }

            }

            // refushTable is raised after every call, whether or not any row changed.
            refushTable = true;

        

        }


        public void StepOne()
        {
            // The message is chosen by fenbu: 0 and 1 each get their own text and any other value
            // a third. All three use the same heading key.
            if (fenbu == 0)
            {
                TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(112)], Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(98)]);
                return;

            }
            if (fenbu != 1)
            {
                TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(112)], Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(58)]);
                return;

            }

            TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(112)], Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(102)]);

        }

        public void StepTwo()
        {
            // A single message with no branch on fenbu.
            TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(110)], Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(120)]);
        }

        public void StepThree()
        {

            // Same pattern as StepOne: fenbu 0, fenbu 1 and any other value each choose their own
            // text under one heading key.
            if (fenbu == 0)
            {
                TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(111)], Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(80)]);


                return;
            }
            if (fenbu != 1)
            {
                TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(111)], Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(44)]);
                return;

            }

            TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(111)], Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(66)]);

        }

        public void StepFour()
        {
            // The case for any fenbu other than 0 or 1 shares one text, matching how StepOne and
            // StepThree branch.
            switch (fenbu)
            {
                case 0:


                    TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(115)], Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(38)]);

                    break;
                case 1:
                    TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(115)], Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(37)]);
                    break;

                default:
                    TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(115)], Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(36)]);
                    break;

            }

            if (isTishiFour)
            {
                isTishiFour = false;
                TishiEume();
            }
        }

        public void StepFive()
        {

            TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(118)], Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(101)]);

            if (isTishiFive)
            {
                isTishiFive = false;

                TishiEume();
            }
        }


        public void TishiEume()
        {

            // Shows one dictionary text for 5 seconds. Both StepFour and StepFive call it, each
            // once, through their flags.
            TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(12)], 5);
        }

        /// <summary>
        /// Shown by Update when dianliu passes 0.6 under numA 0, for 5 seconds.
        /// </summary>
        private static void TiShiChaoChuLiangCheng()
        {
            TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2019)], 5f);
        }

        /// <summary>
        /// Shown when a clip release in fenbu 2 lands on one of the refused lines.
        /// </summary>
        private static void TiShiXiangTongZhiJing()
        {
            TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(9)], 3f);

        }

        /// <summary>
        /// Shown when a clip release in fenbu 1 lands on one of the last two lines.
        /// </summary>
        private static void TiShiXuanZeNieGeSi()
        {
            TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(21)], 3f);

        }
        /// <summary>
        /// Shown on the first range toggle, for 4 seconds.
        /// </summary>
        private static void TiShiQieHuanLiangCheng()
        {
            TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35)], 4f);

        }

        /// <summary>
        /// Shown by Update when dianliu passes 3 under numA 1, for 5 seconds.
        /// </summary>
        private static void TiShiTiaoJieHuaDongBianZuQi()
        {
            TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(47)], 5f);

        }

        /// <summary>
        /// The public static hints below need no instance. Each passes one dictionary text and a
        /// display time of 3 to 5 seconds to TiShiCtrl.instance.TiShiMess.
        /// </summary>
        public static void TiShiXianCeShuJu()
        {
            TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(73)], 3f);
        }

        public static void TiShiShuJuWeiZhiCuoWu()
        {
            TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(89)], 4f);
        }

        public static void TiShiTianRuZhengQueShuZhi()
        {
            TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(109)], 3f);
        }

        public static void TiShiJieTongDianLu()
        {
            TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(129)], 3f);
        }

        public static void TiShiXiangTongShuJu()
        {
            TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(145)], 3f);
        }

        public static void TiShiXuanZeShanChuShuJu()
        {
            TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(161)], 4f);
        }

        public static void TiShiShuJuWeiKong()
        {
            TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(181)], 4f);
        }

        public static void TiShiSanGeShuJuDian()
        {
            TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(197)], 4f);
        }

        public static void TiShiShuJuDianBuZu()
        {
            TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(215)], 5f);
        }

        public static void TiShiYiDaZuiDaHuaXianShu()
        {
            TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(233)], 4f);
        }


        public void OnApplicationQuit()
        {
        }
    }
