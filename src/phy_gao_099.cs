/*
 * Runs a lab scene in which a compressed spring pushes two masses apart and two light gates time
 * them, with desktop and VR controls kept in step. Start wires each desktop slider and its VR twin
 * to listeners that copy values into each other, while Update does the per-frame work: light
 * switch clicks, spring-force integration while isStart is true, coasting after separation, gate
 * timing on a digit display, loading weights and placing instruments. The start button toggles
 * isStart, and while it is true slider and weight edits are refused with a prompt. The record
 * button writes the latest velocities and derived sums into a table reached by child index under
 * panelBody, so that table's child order must stay fixed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

/// <summary>
/// Phy gao 099 弹簧弹开两个质量块的实验场景.
/// </summary>
public partial class phy_gao_099 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so it is null before the first Start and is replaced by the new object
    /// when the scene is reloaded.
    /// </summary>
    public static phy_gao_099 instance;

    //UI
    private Button againButton;
    private Button vragainButton;

    /// <summary>
    /// Shown only while CameraMain_S.IsChange is true; when it is false Update also hides the
    /// siblings at indices 5 to 12 under the parent of biaoVRNoClickTop.
    /// </summary>
    public Transform biaoVRNoClickButtom;
    public Transform biaoVRNoClickTop;

    private Transform canvas;
    private Transform vrcanvas;
    private Transform cameraMain;
    private Transform canvasTB;

    //UI
    public Slider m1Slider;
    public Slider vrm1Slider;

    public Slider m2Slider;
    public Slider vrm2Slider;

    public Slider tanHuangSlider;
    public Slider vrtanHuangSlider;

    public Text m1Text;
    public Text vrm1Text;

    public Text m2Text;
    public Text vrm2Text;

    public Text startText;
    public Text vrstartText;

    /// <summary>
    /// Toggled in Update when its layer is 8 during mouseState 1; whether its local z angle is
    /// above 180 decides which way it flips.
    /// </summary>
    public Transform kaiguan;//灯的开关

    public Transform left;//质量块1
    public Transform right;//质量块2
    public Transform tanHuangMove;//弹簧移动部分
    public Transform tanHuang;//弹簧
    /// <summary>
    /// Spring local position, captured in Start before the spring is ever reparented, so stopping
    /// can reattach it to left at the same offset.
    /// </summary>
    Vector3 tanHuangLocalPos;
    public Transform panelBody;//表格

    public Transform leftJiGuang;//激光的相对质量块1
    public Transform rightJiGuang;//激光的相对质量块2
    public Transform leftZhiLiang;//质量块1上的质量
    public Transform rightZhiLiang;//质量块2上的质量

    public Transform leftTiePian;
    public Transform rightTiePian;

    public Transform leftTiePian1;
    public Transform leftTiePian2;
    public Transform leftTiePian3;
    public Transform leftTiePian4;
    public Transform rightTiePian1;
    public Transform rightTiePian2;
    public Transform rightTiePian3;
    public Transform rightTiePian4;

    public TextMesh leftText;
    public TextMesh leftMNum;

    public TextMesh rightText;
    public TextMesh rightMNum;

    public TextMesh t1Text;
    public TextMesh t2Text;

    public Material leftMat;
    public Material rightMat;

    public Animator anim;
    /// <summary>
    /// 小车开始运动
    /// </summary>
    public bool isStart = false;
    /// <summary>
    /// Start sets this true; OnClickStartButton toggles isStart only while it is true and otherwise
    /// shows a prompt.
    /// </summary>
    public bool isKaiGuan = false;//开灯
    /// <summary>
    /// 光电门1光电门是否被遮挡记录
    /// </summary>
    public bool recordLeft;
    /// <summary>
    /// 光电门2光电门是否被遮挡记录
    /// </summary>
    public bool recordRight;

    /// <summary>
    /// These two offsets form a band relative to right.position.x; while tanHuangMove is inside it
    /// the animator float "start" is 0, outside it the float scales with the distance from right.x
    /// minus rightOffsetRight.
    /// </summary>
    public float rightOffsetRight;
    public float rightOffsetLeft;
    public float leftTiePianNum;
    public float rightTiePianNum;
    /// <summary>
    /// Integrated each frame of the spring phase; for left it goes negative because the force
    /// pushes that block toward -x.
    /// </summary>
    public float v1Late;//质量块1的速度
    public float v2Late;//质量块2的速度
    /// <summary>
    /// Both are copied from v1Late and v2Late on every frame after separation, then used as the
    /// constant coasting speeds and as divisors for gate times; both are zeroed when a run starts.
    /// </summary>
    public float v1min;//质量块1分离时的速度
    public float v2max;//质量块2分离时的速度
    public float K;//弹簧系数
    /// <summary>
    /// Compression, 0.2 minus the gap between right and left; a gap of 0.18 gives x = 0.02.
    /// </summary>
    public float x;//位移
    public float a1;//质量块1的加速度
    public float a2;//质量块2的加速度
    public float f;//弹簧弹力
    /// <summary>
    /// Plate width: gate times divide it by speed, and recording requires each block to be past its
    /// beam by this distance.
    /// </summary>
    public float zheGuangPian;//遮光片宽度
    public float colorRange;
    /// <summary>
    /// Coasting blocks are pinned at plus or minus this x; Start sets it to 0.705, replacing any
    /// inspector value.
    /// </summary>
    public float maxOffsetX;
    public int buZhouNum = 0;
    /// <summary>
    /// Gain for the animator float while no run is active.
    /// </summary>
    public float tanHuangSpeed = 800;

    //数字计时器等
    [Header("GameObject_数字计时器")]
    public GameObject go_Num_JiShi;
    public Transform point1;
    public Transform point2;
    public Transform point3;
    /// <summary>
    /// Ten rows by seven columns: the row is the digit passed to ShowNumber and column i says
    /// whether child i of a digit object is active. Filled in Start.
    /// </summary>
    public bool[,] record_Numbers;

    public Transform guangDianMenLeftCp;
    public Transform guangDianMenRightCp;
    public Transform jiShiQiLeftCp;
    public Transform jiShiQiMidCp;
    public Transform jiShiQiRightCp;
    public Transform qiYuanCp;
    public Transform guangDianMenLeftFollow;
    public Transform guangDianMenRightFollow;
    public Transform jiShiQiLeftFollow;
    public Transform jiShiQiMidFollow;
    public Transform jiShiQiRightFollow;
    public Transform qiYuanFollow;
    public Transform yanShiQi;
    public Transform jiShiQi;
    /// <summary>
    /// Set when either instrument is clicked in IsChange mode; cleared once both instruments reach
    /// their targets.
    /// </summary>
    public bool isSelectLookMove;
    //仪器后排到面前来
    public float moveSpeed;
    /// <summary>
    /// Captured from the instruments' starting positions in Start, with identity rotation;
    /// instruments are moved or lerped back to these.
    /// </summary>
    public Vector3 targetPosYSQ, targetPosJSQ;
    public Quaternion targetRot;

    //表格
    public RectTransform biaoGe;
    public Text restartText;
    public Text vrrestartText;

    public Text songJinSdTx;
    public Text songSd;
    public Text jinSd;

    public Text vrsongJinSdTx;
    public Text vrsongSd;
    public Text vrjinSd;

    public Text biaoRecordTx;
    public Text biaoClearTx;
    public Text biaoTitle;

    public Text biaoBeforeTx;
    public Text biaoLateTx;
    public TextMesh leftGuangDian;
    public TextMesh rightGuangDian;
    public TextMesh leftPeiZhong;
    public TextMesh righPeiZhong;

    //遮光片
    public TextMesh zheGuangPianTx;

    private void Awake()
    {
    }

    /// <summary>
    /// Fills the fixed labels from Lab3D.languagesDic. Start calls it first, so the labels are set
    /// before any other setup runs.
    /// </summary>
    public void ChangeLanguage()
    {
        restartText.text = Lab3D.languagesDic["restart"];
        vrrestartText.text = Lab3D.languagesDic["restart"];

        songSd.text = Lab3D.languagesDic["zsd"];
        songJinSdTx.text = Lab3D.languagesDic["zsdjsd"];

        biaoLateTx.text = Lab3D.languagesDic["hsd"];

        startText.text = Lab3D.languagesDic["start"];
        vrstartText.text = Lab3D.languagesDic["start"];

        biaoRecordTx.text = Lab3D.languagesDic["record"];
        biaoClearTx.text = Lab3D.languagesDic["clear"];
        jinSd.text = Lab3D.languagesDic["jsd"];

        vrsongJinSdTx.text = Lab3D.languagesDic["zsdjsd"];
        vrsongSd.text = Lab3D.languagesDic["zsd"];
        vrjinSd.text = Lab3D.languagesDic["jsd"];

        biaoTitle.text = Lab3D.languagesDic["datalisttitle"];
        biaoBeforeTx.text = Lab3D.languagesDic["tqsd"];
    }

    // Use this for initialization
    void Start()
    {
        ChangeLanguage();
        targetPosYSQ = yanShiQi.position;
        targetPosJSQ = jiShiQi.position;
        targetRot = Quaternion.identity;
        // Set only after ChangeLanguage runs; code that reads instance during ChangeLanguage would
        // still see the older value.
        instance = this;
        canvas = GameObject.Find("CANVAS_NAME").transform;
        vrcanvas = GameObject.Find("VR_CANVAS_NAME").transform;
        canvasTB = GameObject.Find("CANVAS_TB_NAME").transform;
        // Both end-panel buttons reload the scene through RestartScene.
        againButton = canvas.Find("UI/EndPanel/Button").GetComponent<Button>();
        againButton.onClick.AddListener(RestartScene);
        vragainButton = vrcanvas.Find("UI/EndPanel/Button").GetComponent<Button>();
        vragainButton.onClick.AddListener(RestartScene);

        // Registers the camera defaults and scene identifiers on the shared Lab3D state.
        Lab3D.labScene.initCameraPosition1 = new Vector3(0f, 0.85f, -1.3f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0f, 0.5f, 0f);
        Lab3D.currentSceneName = "phy_gao_099";
        Lab3D.currentSceneTitleName = "titleNamePhy_gao_099";
        Lab3D.currentSceneNotesName = "phy_gao_099_notes";
        Lab3D.titleNamePY = "titleNamePhy_gao_099_PYP";

        // Each listener writes f into its twin slider. Unity's Slider raises onValueChanged only
        // when the value really changes, so the copy back carries the same value and the exchange
        // stops after one round.
        m1Slider.onValueChanged.AddListener(M1SliderChange);
        vrm1Slider.onValueChanged.AddListener(VRM1SliderChange);
        m2Slider.onValueChanged.AddListener(M2SliderChange);
        vrm2Slider.onValueChanged.AddListener(VRM2SliderChange);
        tanHuangSlider.onValueChanged.AddListener(TanHuangSliderChange);
        vrtanHuangSlider.onValueChanged.AddListener(VRTanHuangSliderChange);

        isStart = false;
        recordLeft = false;
        recordRight = false;
        isKaiGuan = true;//开灯
        // Both block materials are reset to white at the start of the scene.
        leftMat.color = new Color(1f, 1f, 1f);
        rightMat.color = new Color(1f, 1f, 1f);

        leftTiePianNum = 0;
        rightTiePianNum = 0;
        maxOffsetX = 0.705f;

        // This must happen before OnClickStartButton reparents the spring; stopping a run restores
        // this offset.
        tanHuangLocalPos = tanHuang.localPosition;

        // Shows the step-one prompt and sets buZhouNum to 1.
        BuZhouYi();

        // The table must exist before SetNumber is first called, because ShowNumber indexes it.
        record_Numbers = new bool[,] {
            { true,true,true, false, true, true, true },
            { false, false, true, false, false, true, false  },
            { true, false, true, true, true, false,true },
            { true, false, true, true, false, true, true },
            { false, true, true, true, false, true, false},
            { true, true, false, true, false, true, true},
            { true, true, false, true, true, true, true },
            { true, false, true, false, false, true, false},
            { true, true, true, true, true, true, true },
            { true, true, true, true, false, true, true },
        };
        // 0 formats as "0.000", so all four digits show 0 and point1 is lit.
        SetNumber(0);
    }


    /// <summary>
    /// Waits 0.1 s and then ends, with no other effect.
    /// </summary>
    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }

    /// <summary>
    /// Puts a value on the four digit children of go_Num_JiShi, choosing one of four formats by
    /// magnitude so that four digits are always filled and one of point1 to point3 marks the
    /// decimal place.
    /// </summary>
    private void SetNumber(float value)
    {
        char[] sArray;
        int times;
        if (value > 999.9f)//4位数以上
        {
            // Above 999.9 the value is truncated to an integer and no point is shown; 1234.7 shows
            // 1234, and for five or more integer digits only the first four appear.
            times = (int)value;
            sArray = times.ToString().ToCharArray();
            ShowNumber(0, int.Parse(sArray[0].ToString()));
            ShowNumber(1, int.Parse(sArray[1].ToString()));
            ShowNumber(2, int.Parse(sArray[2].ToString()));
            ShowNumber(3, int.Parse(sArray[3].ToString()));
            point1.gameObject.SetActive(false);
            point2.gameObject.SetActive(false);
            point3.gameObject.SetActive(false);
        }
        else if (value > 99.99f)
        {
            // For 99.99 to 999.9 the string is formatted with one decimal and the point at index
            // 3 is skipped, so 123.4 becomes "123.4" and shows 1234 with point3 lit.
            sArray = value.ToString("f1").ToCharArray();
            ShowNumber(0, int.Parse(sArray[0].ToString()));
            ShowNumber(1, int.Parse(sArray[1].ToString()));
            ShowNumber(2, int.Parse(sArray[2].ToString()));
            ShowNumber(3, int.Parse(sArray[4].ToString()));
            point1.gameObject.SetActive(false);
            point2.gameObject.SetActive(false);
            point3.gameObject.SetActive(true);
        }
        else if (value > 9.999f)
        {
            // For 9.999 to 99.99 two decimals are kept and point2 is lit between the second and
            // third digits.
            sArray = value.ToString("f2").ToCharArray();
            // For example 12.34 formats as "12.34"; indices 0, 1, 3 and 4 skip the point at index
            // 2.
            ShowNumber(0, int.Parse(sArray[0].ToString()));
            ShowNumber(1, int.Parse(sArray[1].ToString()));
            ShowNumber(2, int.Parse(sArray[3].ToString()));
            ShowNumber(3, int.Parse(sArray[4].ToString()));
            point1.gameObject.SetActive(false);
            point2.gameObject.SetActive(true);
            point3.gameObject.SetActive(false);
        }
        else
        {
            // Below 10 three decimals are kept; 0.0234 formats as "0.023", indices 0, 2, 3 and 4
            // give 0, 0, 2, 3, and point1 sits after the first digit.
            sArray = value.ToString("f3").ToCharArray();
            ShowNumber(0, int.Parse(sArray[0].ToString()));
            ShowNumber(1, int.Parse(sArray[2].ToString()));
            ShowNumber(2, int.Parse(sArray[3].ToString()));
            ShowNumber(3, int.Parse(sArray[4].ToString()));
            point1.gameObject.SetActive(true);
            point2.gameObject.SetActive(false);
            point3.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// count picks digit child 0 to 3 and number picks a row of record_Numbers; children 0 to 6 of
    /// that digit are switched to match the row. SetActive is called only when a child's state
    /// differs. number must be 0 to 9, and each digit object needs at least seven children.
    /// </summary>
    private void ShowNumber(int count, int number)
    {
        Transform tar = go_Num_JiShi.transform.GetChild(count);
        GameObject go;
        for (int i = 0; i <= 6; i++)
        {
            go = tar.GetChild(i).gameObject;
            if (record_Numbers[number, i])
            {
                if (!go.activeSelf)
                {
                    go.SetActive(true);
                }
            }
            else
            {
                if (go.activeSelf)
                {
                    go.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// 开始实验
    /// </summary>
    public void OnClickStartButton()
    {
        if (isKaiGuan)
        {
            // The same button both starts and stops, so isStart flips on each press that gets past
            // the switch check.
            isStart = !isStart;
            if (isStart)
            {
                startText.text = Lab3D.languagesDic["STOP_TEXT_KEY"];
                vrstartText.text = Lab3D.languagesDic["STOP_TEXT_KEY"];
                // Clearing runs before the mass row is refilled; it leaves row 3 alone, so the
                // masses stay in place.
                OnClickBiaoClearButton();

                // Row 3, columns 1 and 3 get m1 and columns 2 and 4 get m2.
                for (int a = 1; a < 5; a++)
                {
                    if (a % 2 == 1)
                    {
                        panelBody.GetChild(3).GetChild(a).GetChild(0).GetChild(1).GetComponent<Text>().text = m1Slider.value + "";
                    }
                    else
                    {
                        panelBody.GetChild(3).GetChild(a).GetChild(0).GetChild(1).GetComponent<Text>().text = m2Slider.value + "";
                    }
                }

                // Zeroing the velocities makes the spring phase in Update start both blocks from
                // rest.
                v1Late = 0;
                v1min = 0;
                v2Late = 0;
                v2max = 0;
            }
            else
            {
                startText.text = Lab3D.languagesDic["start"];
                vrstartText.text = Lab3D.languagesDic["start"];
                // Restarts the animator state at normalized time 0.9.
                anim.Play("ANIM_STATE_NAME", 0, 0.9f);
                tanHuang.gameObject.SetActive(true);

                // At plus and minus 0.099 the gap is 0.198, which is exactly Update's threshold,
                // so the spring phase stays off until the slider compresses the spring again.
                left.position = new Vector3(-0.099f, left.position.y, left.position.z);
                right.position = new Vector3(0.099f, left.position.y, left.position.z);
                // Reattaches the spring to left, which Update detached at separation.
                tanHuang.parent = left;
                tanHuang.localPosition = tanHuangLocalPos;
                // If this changes the slider value, TanHuangSliderChange runs with isStart false
                // and moves right to x = maxValue and left to -maxValue, replacing the positions
                // set above.
                tanHuangSlider.value = tanHuangSlider.minValue;
                vrtanHuangSlider.value = vrtanHuangSlider.minValue;

                leftText.text = string.Format("zjdsj");
                rightText.text = string.Format("zjdsj");
                t1Text.text = string.Format("zjdsj");
                t2Text.text = string.Format("zjdsj");
                t1Text.gameObject.SetActive(false);
                t2Text.gameObject.SetActive(false);

                // Clearing these lets both gates report their full transit time again on the next
                // run.
                recordLeft = false;
                recordRight = false;
                SetNumber(0);
            }
        }
        else
        {
            TiShiKaiGuan();
        }
    }

    /// <summary>
    /// Fills the table only when left is more than one plate width left of its beam and right is
    /// more than one width right of its beam; otherwise nothing changes.
    /// </summary>
    public void OnClickBiaoRecordButton()
    {
        //两个质量块都通过光电门后才记录
        if (left.position.x < leftJiGuang.position.x - zheGuangPian && right.position.x > rightJiGuang.position.x + zheGuangPian)
        {
            int a;
            for (a = 1; a < 5; a++)
            {
                if (a % 2 == 1)
                {
                    panelBody.GetChild(3).GetChild(a).GetChild(0).GetChild(1).GetComponent<Text>().text = m1Slider.value + "";
                }
                else
                {
                    panelBody.GetChild(3).GetChild(a).GetChild(0).GetChild(1).GetComponent<Text>().text = m2Slider.value + "";
                }
            }

            // Row 5: columns 1 and 2 get a fixed placeholder, and columns 3 and 4 get v1Late and
            // v2Late.
            int b;
            for (b = 1; b < 5; b++)
            {
                if (b < 3)
                {
                    panelBody.GetChild(5).GetChild(b).GetChild(0).GetChild(1).GetComponent<Text>().text = "#.##";
                }
                else if (b == 3)
                {
                    panelBody.GetChild(5).GetChild(b).GetChild(0).GetChild(1).GetComponent<Text>().text = v1Late + "";
                }
                else
                {
                    panelBody.GetChild(5).GetChild(b).GetChild(0).GetChild(1).GetComponent<Text>().text = v2Late + "";
                }
            }

            // Row 7, column 2 is m1·v1 + m2·v2. With m1 0.2, v1 -0.5, m2 0.1 and v2 1.0 it gives
            // -0.1 + 0.1 = 0.
            int t;
            for (t = 1; t < 3; t++)
            {
                if (t == 1)
                {
                    panelBody.GetChild(7).GetChild(t).GetChild(0).GetChild(1).GetComponent<Text>().text = "/";
                }
                else
                {
                    panelBody.GetChild(7).GetChild(t).GetChild(0).GetChild(1).GetComponent<Text>().text = m1Slider.value * v1Late + m2Slider.value * v2Late + "";
                }
            }

            // Row 9, column 2 is m1·v1² + m2·v2², with no factor of one half; the same numbers
            // give 0.05 + 0.1 = 0.15.
            for (t = 1; t < 3; t++)
            {
                if (t == 1)
                {
                    panelBody.GetChild(9).GetChild(t).GetChild(0).GetChild(1).GetComponent<Text>().text = "/";
                }
                else
                {
                    panelBody.GetChild(9).GetChild(t).GetChild(0).GetChild(1).GetComponent<Text>().text = m1Slider.value * v1Late * v1Late + m2Slider.value * v2Late * v2Late + "";
                }
            }

            // Row 11, column 2 is v1/m1 + v2/m2; the same numbers give -2.5 + 10 = 7.5.
            for (t = 1; t < 3; t++)
            {
                if (t == 1)
                {
                    panelBody.GetChild(11).GetChild(t).GetChild(0).GetChild(1).GetComponent<Text>().text = "/";
                }
                else
                {
                    panelBody.GetChild(11).GetChild(t).GetChild(0).GetChild(1).GetComponent<Text>().text = v1Late / m1Slider.value + v2Late / m2Slider.value + "";
                }
            }
        }
    }

    /// <summary>
    /// Empties columns 1 to 4 of row 5 and columns 1 and 2 of rows 7, 9 and 11. The mass row is
    /// left untouched.
    /// </summary>
    public void OnClickBiaoClearButton()
    {
        int a = 1;
        while (a < 5)
        {
            panelBody.GetChild(5).GetChild(a).GetChild(0).GetChild(1).GetComponent<Text>().text = "";
            a++;
        }
        int b = 1;
        while (b < 3)
        {
            panelBody.GetChild(7).GetChild(b).GetChild(0).GetChild(1).GetComponent<Text>().text = "";
            panelBody.GetChild(9).GetChild(b).GetChild(0).GetChild(1).GetComponent<Text>().text = "";
            panelBody.GetChild(11).GetChild(b).GetChild(0).GetChild(1).GetComponent<Text>().text = "";
            b++;
        }
    }

    /// <summary>
    /// Activates the first leftTiePianNum children of leftZhiLiang and hides the rest, then sets m1
    /// to 0.1 + 0.05·n; n = 3 gives 0.25. The slider clamps the value to its range, and a change
    /// fires M1SliderChange.
    /// </summary>
    public void UpdataLeftTiePian()
    {
        int a = 0;
        while (a < leftZhiLiang.childCount)
        {
            if (a < leftTiePianNum)
            {
                leftZhiLiang.GetChild(a).gameObject.SetActive(true);
            }
            else
            {
                leftZhiLiang.GetChild(a).gameObject.SetActive(false);
            }
            a++;
        }
        m1Slider.value = 0.1f + 0.05f * leftTiePianNum;
    }

    /// <summary>
    /// Mirrors UpdataLeftTiePian for the right block, with m2 = 0.1 + 0.05·rightTiePianNum.
    /// </summary>
    public void UpdataRightTiePian()
    {
        int a = 0;
        while (a < rightZhiLiang.childCount)
        {
            if (a < rightTiePianNum)
            {
                rightZhiLiang.GetChild(a).gameObject.SetActive(true);
            }
            else
            {
                rightZhiLiang.GetChild(a).gameObject.SetActive(false);
            }
            a++;
        }
        m2Slider.value = 0.1f + 0.05f * rightTiePianNum;
    }

    #region Slider控件改变方法
    //质量块1的质量 Slider控件
    void M1SliderChange(float f)
    {
        // During a run the drag is undone from the VR twin, which still holds the old value, and
        // the stop prompt is shown.
        if (isStart)
        {
            m1Slider.value = vrm1Slider.value;
            TiShiStop();
            return;
        }

        m1Text.text = string.Format("m1ych1", f);
        leftMNum.text = string.Format("m1yxch2", f);

        int a;
        for (a = 1; a < 5; a++)
        {
            if (a % 2 == 1)
            {
                // Refreshes the whole mass row from both desktop sliders, so the cells reflect
                // m1Slider even though the change arrived as f.
                panelBody.GetChild(3).GetChild(a).GetChild(0).GetChild(1).GetComponent<Text>().text = m1Slider.value + "";
            }
            else
            {
                panelBody.GetChild(3).GetChild(a).GetChild(0).GetChild(1).GetComponent<Text>().text = m2Slider.value + "";
            }
        }
        // Pushing f to the twin runs VRM1SliderChange, which writes the same f back to m1Slider,
        // and that raises no further event.
        vrm1Slider.value = f;
    }
    void VRM1SliderChange(float f)
    {
        // Mirror of M1SliderChange for the VR slider: it is undone from the desktop slider during
        // a run, and otherwise ends by copying f to m1Slider.
        if (isStart)
        {
            vrm1Slider.value = m1Slider.value;
            TiShiStop();
            return;
        }

        vrm1Text.text = string.Format("m1ych1", f);
        leftMNum.text = string.Format("m1yxch2", f);

        int a;
        for (a = 1; a < 5; a++)
        {
            if (a % 2 == 1)
            {
                panelBody.GetChild(3).GetChild(a).GetChild(0).GetChild(1).GetComponent<Text>().text = m1Slider.value + "";
            }
            else
            {
                panelBody.GetChild(3).GetChild(a).GetChild(0).GetChild(1).GetComponent<Text>().text = m2Slider.value + "";
            }
        }
        m1Slider.value = f;
    }

    //质量块2的质量 Slider控件
    void M2SliderChange(float f)
    {
        // Same pattern as M1SliderChange for the second mass and its VR twin.
        if (isStart)
        {
            m2Slider.value = vrm2Slider.value;
            TiShiStop();
            return;
        }

        m2Text.text = string.Format("m2ych", f);
        rightMNum.text = string.Format("m1yxch2", f);

        int a;
        for (a = 1; a < 5; a++)
        {
            if (a % 2 == 1)
            {
                panelBody.GetChild(3).GetChild(a).GetChild(0).GetChild(1).GetComponent<Text>().text = m1Slider.value + "";
            }
            else
            {
                panelBody.GetChild(3).GetChild(a).GetChild(0).GetChild(1).GetComponent<Text>().text = m2Slider.value + "";
            }
        }
        vrm2Slider.value = f;
    }
    void VRM2SliderChange(float f)
    {
        if (isStart)
        {
            vrm2Slider.value = m2Slider.value;
            TiShiStop();
            return;
        }

        vrm2Text.text = string.Format("m2ych", f);
        rightMNum.text = string.Format("m1yxch2", f);

        int a;
        for (a = 1; a < 5; a++)
        {
            if (a % 2 == 1)
            {
                panelBody.GetChild(3).GetChild(a).GetChild(0).GetChild(1).GetComponent<Text>().text = m1Slider.value + "";
            }
            else
            {
                panelBody.GetChild(3).GetChild(a).GetChild(0).GetChild(1).GetComponent<Text>().text = m2Slider.value + "";
            }
        }
        m2Slider.value = f;
    }

    /// <summary>
    /// Maps the slider value onto the block positions in reverse and keeps them symmetric about x =
    /// 0. For a range of 0.08 to 0.1, f = 0.08 puts right at 0.1 and the gap at 0.2 with no
    /// compression, while f = 0.1 puts right at 0.08 and the gap at 0.16, a compression of 0.04.
    /// </summary>
    void TanHuangSliderChange(float f)
    {
        if (isStart)
        {
            tanHuangSlider.value = vrtanHuangSlider.value;
            TiShiStop();
            return;
        }

        right.position = new Vector3(tanHuangSlider.minValue + tanHuangSlider.maxValue - f, right.position.y, right.position.z);
        left.position = new Vector3(-right.position.x, left.position.y, left.position.z);
        vrtanHuangSlider.value = f;
    }
    /// <summary>
    /// VR twin of TanHuangSliderChange, using the VR slider's own range and then copying f to the
    /// desktop slider.
    /// </summary>
    void VRTanHuangSliderChange(float f)
    {
        if (isStart)
        {
            vrtanHuangSlider.value = tanHuangSlider.value;
            TiShiStop();
            return;
        }

        right.position = new Vector3(vrtanHuangSlider.minValue + vrtanHuangSlider.maxValue - f, right.position.y, right.position.z);
        left.position = new Vector3(-right.position.x, left.position.y, left.position.z);
        tanHuangSlider.value = f;
    }
    #endregion

    // Update is called once per frame
    void Update()
    {
        //表格的VR点击区域
        if (CameraMain_S.IsChange)
        {
            // In IsChange mode the table's VR blocking panels and the VR canvas world raycaster
            // are on; otherwise they are off and siblings 5 to 12 are hidden.
            biaoVRNoClickButtom.gameObject.SetActive(true);
            biaoVRNoClickTop.gameObject.SetActive(true);
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        else
        {
            biaoVRNoClickButtom.gameObject.SetActive(false);
            biaoVRNoClickTop.gameObject.SetActive(false);
            for (int a = 5; a < 13; a++)
            {
                biaoVRNoClickTop.parent.GetChild(a).gameObject.SetActive(false);
            }
            vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
        }

        if (CameraMain_S.IsVR)
        {
            // In VR the table canvas is placed in world space at a fixed pose. Its camera is set
            // only when an object named CameraMain is found.
            canvasTB.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
            if (GameObject.Find("CameraMain") != null)
            {
                canvasTB.GetComponent<Canvas>().worldCamera = GameObject.Find("CameraMain").GetComponent<Camera>();
            }
            canvasTB.position = new Vector3(0, 0.781f, 0.584f);
            canvasTB.localScale = new Vector3(0.0035f, 0.0035f, 0.0035f);
            // Only one raycaster is enabled on the table canvas at a time, chosen by IsChange.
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

        //灯的开关
        if (!isStart && kaiguan.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            // Above 180 the switch rotates +30°, the blocks go to y 0.2 and the light is on;
            // otherwise it rotates -30°, the blocks go to y 0.198 and the light is off.
            if (kaiguan.localEulerAngles.z > 180)
            {
                kaiguan.localEulerAngles += new Vector3(0f, 0f, 30f);
                left.position = new Vector3(left.position.x, 0.2f, left.position.z);
                right.position = new Vector3(right.position.x, 0.2f, right.position.z);
                isKaiGuan = true;
            }
            else
            {
                kaiguan.localEulerAngles -= new Vector3(0f, 0f, 30f);
                left.position = new Vector3(left.position.x, 0.198f, left.position.z);
                right.position = new Vector3(right.position.x, 0.198f, right.position.z);
                isKaiGuan = false;
            }
            // Resetting the layer to 0 makes one press toggle the switch once, not on every frame
            // the mouse is held.
            ShowLine.UseObj = null;
            kaiguan.gameObject.layer = 0;
        }

        #region 记录和计算
        if (isStart)
        {
            // The spring acts only while the gap is under 0.198; the reset positions give exactly
            // 0.198, so no force is applied there.
            if (right.position.x - left.position.x < 0.198f)
            {
                //弹簧弹开两个质量块
                x = 0.2f - (right.position.x - left.position.x);
                // Hooke force from the compression: with K = 20 and a gap of 0.18, x = 0.02 and f
                // = 0.4; with m1 = 0.2, a1 = 2, so v1Late drops by 2·dt each frame.
                f = K * x;
                a1 = f / m1Slider.value;
                // Velocity is updated first, and the position then advances by the new velocity
                // times dt plus a 0.5·a·dt² term.
                v1Late += -a1 * Time.deltaTime;
                left.position = new Vector3(left.position.x + (v1Late * Time.deltaTime + 0.5f * a1 * Time.deltaTime * Time.deltaTime), left.position.y, left.position.z);
                a2 = f / m2Slider.value;
                // The right block gets the same force with the opposite sign, so v2Late grows
                // positive.
                v2Late += a2 * Time.deltaTime;
                right.position = new Vector3(right.position.x + (v2Late * Time.deltaTime + 0.5f * a2 * Time.deltaTime * Time.deltaTime), right.position.y, right.position.z);

                // Drives the spring animation from where tanHuangMove lies relative to the right
                // block, and holds it still inside the offset band.
                if (tanHuangMove.position.x > right.position.x - rightOffsetRight)
                {
                    anim.SetFloat("start", -800f * (tanHuangMove.position.x - (right.position.x - rightOffsetRight)));
                }
                else if (tanHuangMove.position.x < right.position.x - rightOffsetLeft)
                {
                    anim.SetFloat("start", 800f * (right.position.x - rightOffsetRight - tanHuangMove.position.x));
                }
                else
                {
                    anim.SetFloat("start", 0);
                }
            }
            else
            {
                //弹簧脱离后匀速运动
                tanHuang.gameObject.SetActive(false);
                anim.SetFloat("start", 0);
                // After separation the spring is hidden and detached. The velocities are copied
                // each frame into v1min and v2max, which stay constant because v1Late and v2Late
                // no longer change.
                tanHuang.parent = null;
                v1min = v1Late;
                v2max = v2Late;

                // Blocks coast at constant speed until they reach plus or minus maxOffsetX, then
                // stay pinned there.
                if (left.position.x > -maxOffsetX)
                {
                    left.position = new Vector3(left.position.x + v1min * Time.deltaTime, left.position.y, left.position.z);
                }
                else
                {
                    left.position = new Vector3(-maxOffsetX, left.position.y, left.position.z);
                }

                if (right.position.x < maxOffsetX)
                {
                    right.position = new Vector3(right.position.x + v2max * Time.deltaTime, right.position.y, right.position.z);
                }
                else
                {
                    right.position = new Vector3(maxOffsetX, right.position.y, right.position.z);
                }
            }
        }
        else
        {
            //滑动方向移动
            if (tanHuangMove.position.x > right.position.x - rightOffsetRight)
            {
                // While idle the animator float is tanHuangSpeed times the offset of tanHuangMove
                // from right.x minus rightOffsetRight, and 0 inside the band.
                anim.SetFloat("start", tanHuangSpeed * (right.position.x - rightOffsetRight - tanHuangMove.position.x));
            }
            else if (tanHuangMove.position.x < right.position.x - rightOffsetLeft)
            {
                anim.SetFloat("start", tanHuangSpeed * (-(tanHuangMove.position.x - (right.position.x - rightOffsetRight))));
            }
            else
            {
                anim.SetFloat("start", 0);
            }

            // Compression and accelerations are still computed while idle, with a1 negative, so
            // these fields show the preloaded state before release.
            x = 0.2f - (right.position.x - left.position.x);
            f = K * x;
            a1 = -f / m1Slider.value;
            a2 = f / m2Slider.value;
        }

        //先判断左侧遮光板
        if (left.position.x - zheGuangPian * 0.5f < leftJiGuang.position.x)
        {
            // The plate's leading edge is left.x - w/2 and d is the beam x minus that edge. While
            // d is below w the plate is in the beam and the running time -d/v1min is shown; it is
            // positive because v1min is negative. With w = 0.01, v1min = -0.5 and d = 0.004 that
            // is 0.008.
            if (leftJiGuang.position.x - (left.position.x - zheGuangPian * 0.5f) < zheGuangPian)
            {
                //遮光板还在光电门中穿过
                t1Text.gameObject.SetActive(true);
                leftText.text = string.Format("sdwzs", -(leftJiGuang.position.x - (left.position.x - zheGuangPian * 0.5f)) / v1min);
                t1Text.text = string.Format("T1_TEXT_FORMAT", -(leftJiGuang.position.x - (left.position.x - zheGuangPian * 0.5f)) / v1min);
                SetNumber(-(leftJiGuang.position.x - (left.position.x - zheGuangPian * 0.5f)) / v1min);
            }
            else if (!recordLeft)
            {
                // Once d reaches w the full transit time -w/v1min is shown, 0.02 in the example,
                // which displays as 0.020 with point1. recordLeft stops this from being repeated.
                t1Text.gameObject.SetActive(true);
                leftText.text = string.Format("SPEED_TEXT_FORMAT", -zheGuangPian / v1min, v1min);
                t1Text.text = string.Format("T1_TEXT_FORMAT", -zheGuangPian / v1min);
                SetNumber(-zheGuangPian / v1min);
                recordLeft = true;
            }
        }

        //再判断右侧遮光板
        if (right.position.x + zheGuangPian * 0.5f > rightJiGuang.position.x)
        {
            // Same logic for the right gate with a positive v2max. It runs after the left check,
            // so if both plates are in beams in the same frame the shared display shows the right
            // time.
            if (right.position.x + zheGuangPian * 0.5f - rightJiGuang.position.x < zheGuangPian)
            {
                t2Text.gameObject.SetActive(true);
                rightText.text = string.Format("sdwzs", (right.position.x + zheGuangPian * 0.5f - rightJiGuang.position.x) / v2max);
                t2Text.text = string.Format("T2_TEXT_FORMAT", (right.position.x + zheGuangPian * 0.5f - rightJiGuang.position.x) / v2max);
                SetNumber((right.position.x + zheGuangPian * 0.5f - rightJiGuang.position.x) / v2max);
            }
            else if (!recordRight)
            {
                t2Text.gameObject.SetActive(true);
                rightText.text = string.Format("SPEED_TEXT_FORMAT", zheGuangPian / v2max, v2max);
                t2Text.text = string.Format("T2_TEXT_FORMAT", zheGuangPian / v2max);
                SetNumber(zheGuangPian / v2max);
                recordRight = true;
            }
        }
        #endregion

        if (Lab3D.mouseState == 1)
        {
            if (isStart)
            {
                //实验进行中不能操作
                if (leftTiePian1.gameObject.layer != 0 || leftTiePian2.gameObject.layer != 0 || leftTiePian3.gameObject.layer != 0 || leftTiePian4.gameObject.layer != 0
                    || rightTiePian1.gameObject.layer != 0 || rightTiePian2.gameObject.layer != 0 || rightTiePian3.gameObject.layer != 0 || rightTiePian4.gameObject.layer != 0
                    || leftZhiLiang.gameObject.layer != 0 || rightZhiLiang.gameObject.layer != 0)
                {
                    // During a run, any weight or mass object whose layer is not 0 during a press
                    // only brings up the stop prompt.
                    TiShiStop();
                }
            }
            else
            {
                // Picking a loose weight adds it to the block. The activeSelf check and the layer
                // reset stop one weight from being counted twice.
                if (leftTiePian1.gameObject.layer == 8 && leftTiePian1.gameObject.activeSelf)
                {
                    leftTiePianNum++;
                    leftTiePian1.gameObject.SetActive(false);
                    leftTiePian1.gameObject.layer = 0;
                    UpdataLeftTiePian();
                    ShowLine.UseObj = null;
                }
                if (leftTiePian2.gameObject.layer == 8 && leftTiePian2.gameObject.activeSelf)
                {
                    leftTiePianNum++;
                    leftTiePian2.gameObject.SetActive(false);
                    leftTiePian2.gameObject.layer = 0;
                    UpdataLeftTiePian();
                    ShowLine.UseObj = null;
                }
                if (leftTiePian3.gameObject.layer == 8 && leftTiePian3.gameObject.activeSelf)
                {
                    leftTiePianNum++;
                    leftTiePian3.gameObject.SetActive(false);
                    leftTiePian3.gameObject.layer = 0;
                    UpdataLeftTiePian();
                    ShowLine.UseObj = null;
                }
                if (leftTiePian4.gameObject.layer == 8 && leftTiePian4.gameObject.activeSelf)
                {
                    leftTiePianNum++;
                    leftTiePian4.gameObject.SetActive(false);
                    leftTiePian4.gameObject.layer = 0;
                    UpdataLeftTiePian();
                    ShowLine.UseObj = null;
                }
                if (rightTiePian1.gameObject.layer == 8 && rightTiePian1.gameObject.activeSelf)
                {
                    rightTiePianNum++;
                    rightTiePian1.gameObject.SetActive(false);
                    rightTiePian1.gameObject.layer = 0;
                    UpdataRightTiePian();
                    ShowLine.UseObj = null;
                }
                if (rightTiePian2.gameObject.layer == 8 && rightTiePian2.gameObject.activeSelf)
                {
                    rightTiePianNum++;
                    rightTiePian2.gameObject.SetActive(false);
                    rightTiePian2.gameObject.layer = 0;
                    UpdataRightTiePian();
                    ShowLine.UseObj = null;
                }
                if (rightTiePian3.gameObject.layer == 8 && rightTiePian3.gameObject.activeSelf)
                {
                    rightTiePianNum++;
                    rightTiePian3.gameObject.SetActive(false);
                    rightTiePian3.gameObject.layer = 0;
                    UpdataRightTiePian();
                    ShowLine.UseObj = null;
                }
                if (rightTiePian4.gameObject.layer == 8 && rightTiePian4.gameObject.activeSelf)
                {
                    rightTiePianNum++;
                    rightTiePian4.gameObject.SetActive(false);
                    rightTiePian4.gameObject.layer = 0;
                    UpdataRightTiePian();
                    ShowLine.UseObj = null;
                }

                //从质量块上取下配重，放回原处
                if (leftTiePianNum > 0 && leftZhiLiang.gameObject.layer == 8)
                {
                    // Clicking the loaded mass removes one weight and reactivates the first
                    // inactive child of leftTiePian; the break returns exactly one.
                    leftTiePianNum--;
                    UpdataLeftTiePian();
                    ShowLine.UseObj = null;
                    leftZhiLiang.gameObject.layer = 0;
                    for (int b = 0; b < leftTiePian.childCount; b++)
                    {
                        if (!leftTiePian.GetChild(b).gameObject.activeSelf)
                        {
                            leftTiePian.GetChild(b).gameObject.SetActive(true);
                            break;
                        }
                    }
                }
                if (rightTiePianNum > 0 && rightZhiLiang.gameObject.layer == 8)
                {
                    // Same removal for the right block, returning one piece under rightTiePian.
                    rightTiePianNum--;
                    UpdataRightTiePian();
                    ShowLine.UseObj = null;
                    rightZhiLiang.gameObject.layer = 0;
                    for (int c = 0; c < rightTiePian.childCount; c++)
                    {
                        if (!rightTiePian.GetChild(c).gameObject.activeSelf)
                        {
                            rightTiePian.GetChild(c).gameObject.SetActive(true);
                            break;
                        }
                    }
                }
            }
        }

        if (Lab3D.mouseState == 0)
        {
            // Releasing the mouse resets every weight and mass layer to 0, so a layer left at 8
            // cannot count as a click on a later press.
            leftTiePian1.gameObject.layer = 0;
            leftTiePian2.gameObject.layer = 0;
            leftTiePian3.gameObject.layer = 0;
            leftTiePian4.gameObject.layer = 0;
            rightTiePian1.gameObject.layer = 0;
            rightTiePian2.gameObject.layer = 0;
            rightTiePian3.gameObject.layer = 0;
            rightTiePian4.gameObject.layer = 0;
            leftZhiLiang.gameObject.layer = 0;
            rightZhiLiang.gameObject.layer = 0;
        }

        if (isStart && tanHuangSlider.value != tanHuangSlider.minValue)
        {
            // Runs every frame while a run is active and the spring slider is off its minimum,
            // which reshows the step-two prompt and sets buZhouNum to 2.
            BuZhouEr();
        }

        if (CameraMain_S.IsChange)
        {
            if (isStart)
            {
                // In IsChange mode, starting a run tags both instruments "select" once and snaps
                // them to their targets; stopping clears the tags once.
                if (yanShiQi.tag == "Untagged")
                {
                    yanShiQi.tag = "select";
                    jiShiQi.tag = "select";
                    Lab3D.UpdatePlayerAndPlayerControl();
                    yanShiQi.position = targetPosYSQ;
                    yanShiQi.rotation = targetRot;
                    jiShiQi.position = targetPosJSQ;
                    jiShiQi.rotation = targetRot;
                }
            }
            else
            {
                if (yanShiQi.tag == "select")
                {
                    yanShiQi.tag = "Untagged";
                    jiShiQi.tag = "Untagged";
                    Lab3D.UpdatePlayerAndPlayerControl();
                }
            }

            //仪器后排到面前来
            if (isSelectLookMove && Lab3D.mouseState != 1)
            {
                // Lerps both instruments toward their targets at moveSpeed·dt per frame, but not
                // while the mouse is held down.
                yanShiQi.position = Vector3.Lerp(yanShiQi.position, targetPosYSQ, moveSpeed * Time.deltaTime);
                yanShiQi.rotation = Quaternion.Lerp(yanShiQi.rotation, targetRot, moveSpeed * Time.deltaTime);
                jiShiQi.position = Vector3.Lerp(jiShiQi.position, targetPosJSQ, moveSpeed * Time.deltaTime);
                jiShiQi.rotation = Quaternion.Lerp(jiShiQi.rotation, targetRot, moveSpeed * Time.deltaTime);

                // They snap exactly and the move flag clears only when both are within 0.001 of
                // their targets.
                Vector3 v = yanShiQi.position - targetPosYSQ;
                if (v.magnitude < 0.001f)
                {
                    v = jiShiQi.position - targetPosJSQ;
                    if (v.magnitude < 0.001f)
                    {
                        yanShiQi.position = targetPosYSQ;
                        yanShiQi.rotation = targetRot;
                        jiShiQi.position = targetPosJSQ;
                        jiShiQi.rotation = targetRot;
                        isSelectLookMove = false;
                    }
                }
            }

            if ((yanShiQi.gameObject.layer == 8 || jiShiQi.gameObject.layer == 8) && Lab3D.mouseState == 1)
            {
                isSelectLookMove = true;
            }

            // Each copy object is moved onto its follow object on every frame in IsChange mode.
            guangDianMenLeftCp.position = guangDianMenLeftFollow.position;
            guangDianMenRightCp.position = guangDianMenRightFollow.position;
            jiShiQiLeftCp.position = jiShiQiLeftFollow.position;
            jiShiQiRightCp.position = jiShiQiRightFollow.position;
            jiShiQiMidCp.position = jiShiQiMidFollow.position;
            qiYuanCp.position = qiYuanFollow.position;
        }
        else if (yanShiQi.tag == "Untagged")
        {
            // Outside IsChange mode this branch runs only while the tag is Untagged, so tagging,
            // snapping and copying positions happen once.
            yanShiQi.tag = "select";
            jiShiQi.tag = "select";
            Lab3D.UpdatePlayerAndPlayerControl();
            yanShiQi.position = targetPosYSQ;
            yanShiQi.rotation = targetRot;
            jiShiQi.position = targetPosJSQ;
            jiShiQi.rotation = targetRot;

            guangDianMenLeftCp.position = guangDianMenLeftFollow.position;
            guangDianMenRightCp.position = guangDianMenRightFollow.position;
            jiShiQiLeftCp.position = jiShiQiLeftFollow.position;
            jiShiQiRightCp.position = jiShiQiRightFollow.position;
            jiShiQiMidCp.position = jiShiQiMidFollow.position;
            qiYuanCp.position = qiYuanFollow.position;
        }
    }

    /// <summary>
    /// Reloading the scene rebuilds all state from scratch, including a new instance.
    /// </summary>
    void RestartScene()
    {
        SceneManager.LoadScene("phy_gao_099");
    }


    /// <summary>
    /// Shows the step-one prompt and records step 1 in buZhouNum.
    /// </summary>
    public void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["bzyn1"], Lab3D.languagesDic["bzys1"]);
        buZhouNum = 1;
    }
    /// <summary>
    /// Shows the step-two prompt and records step 2 in buZhouNum.
    /// </summary>
    public void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["bzyn2"], Lab3D.languagesDic["bzys2"]);
        buZhouNum = 2;
    }

    /// <summary>
    /// Prompt shown when an edit is refused during a run, passing 4 as the duration argument.
    /// </summary>
    public void TiShiStop()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["rstgj"],4f);
    }

    /// <summary>
    /// Prompt shown when start is pressed while isKaiGuan is false.
    /// </summary>
    public void TiShiKaiGuan()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["qdkksy"],4f);
    }

    public void OnApplicationQuit()
    {
    }
}
