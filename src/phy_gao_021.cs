/*
 * Declares the Inspector-assigned scene objects, sliders, labels and numeric settings of a Unity
 * component. It also caches one scene object by name when the component wakes, and rewrites a set
 * of desktop and VR labels with localized strings. Awake runs once, when Unity activates the
 * object. ChangeLanguage can run any time after its Text references are set. Each call repeats the
 * same lookups, so calling it again after the language table changes refreshes every label it
 * touches.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using System.Runtime.CompilerServices;
using UnityEngine.UI;
using initLanguageOnly = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il;


public partial class phy_gao_021 : MonoBehaviour
{
	/// <summary>
	/// Public GameObject fields are serialized by Unity and shown in the Inspector, so these
	/// references are wired up in the scene rather than created in code.
	/// </summary>
	public GameObject GuiDao;
	public GameObject chaZuo;
	/// <summary>
	/// Private GameObject fields are not serialized, so each stays null until code assigns it;
	/// RuleObj is the one set in Awake.
	/// </summary>
	private GameObject Roll;
	private GameObject Left;
    private GameObject LeftDir;
	public GameObject hand;
	public GameObject Car;
	private GameObject CS;
	private GameObject RuleObj;
	private GameObject MainCamera;
	public GameObject CP003;
	public GameObject CP0033;
    public GameObject CurvySplineBlackLine;
    public CurvySpline NewSpline;
    /// <summary>
    /// Five Vector3 fields are declared together; each is serialized on its own and holds (0,0,0)
    /// until set in the Inspector.
    /// </summary>
    public Vector3 handResetPostion, handDestPostion, handMoveStartPostion, carResetLocalPos, PaperTapeLocal;
	public Rigidbody CarRigid;

	/// <summary>
	/// Unserialized private numbers start at 0 and flags at false every time the component is
	/// created.
	/// </summary>
	private float carSpeed;
	private float carMoveTime;
	private float carASpeed;
	private bool CanShowTiShi;
	public bool isBalance;
	public bool isClickHand;
	private bool isFirst;
	/// <summary>
	/// Ray and RaycastHit are value types, so these fields hold default values rather than null
	/// before any cast fills them.
	/// </summary>
	private Ray ray;
	private RaycastHit hit;

    #region//脉冲记时器
    private GameObject DaDianJiShiQi;
    private GameObject OnOff_Object015InTieJiaTai;
    private GameObject Light_Sphere001InTieJiaTai;
    private bool OnOffIsOpen;
    #endregion

    #region//UI滑动条
    /// <summary>
    /// Each slider and image has a twin with a VR suffix, so both copies need matching Inspector
    /// references.
    /// </summary>
    public Slider OpenSlider;
    public Slider OpenSliderVR;
    public Image Background;
    public Image BackgroundVR;
    public Image Fill;
    public Image FillVR;
    #endregion
    #region//切线
    public GameObject CS_LineUp;
	public GameObject CS_LineMid;
	public GameObject CS_LineDown;
    #endregion
    #region//勾码
    public GameObject GoMa_20;
    public GameObject GoMa_20Obj;
    #endregion

    #region//具体物体的rigidbody的IsKinematic属性开关
    public bool TheCarMove;

    private bool TheCarKnock;
    private bool AllowKnockPoint;
    #endregion
    #region//物体质量
    public float GoMaMass;
    public float TheCarMass;
    public float AddCarMass;
    public bool ShowText;
    private Text ShowBtnText;
    private Text ShowBtnTextVR;
    #endregion
    #region//选点纸带所用
    public Transform PointZeroPos;//点零位置
	public float SelectPointJianGe; //选点间隔
    public float PointZeroIndex;//第零个点零序位置

    private float FixedPerTime;

    private float RandomIndex;
    private GameObject Point;
    public GameObject PaperTape;
    private float PointIndex;
    /// <summary>
    /// Unity serializes public List fields and gives them an empty list for a component in a scene,
    /// so these are not null when scene code first runs.
    /// </summary>
    public List<GameObject> PointList;
    public List<GameObject> ClickPointList;
    private bool BuZhouThree;
    public bool BuZhouFour;
    public bool BuZhouTwoX;
    public bool BuZhouThreeX;
    public bool BuZhouFourX;
    public bool BuZhouFiveX;

    public bool IsSelectedPointZero;
    public GameObject LineUpCP000;
    private GameObject CP0000;
    public GameObject LineDownCP001;
    #endregion
    public List<GameObject> ListCiTieKuai;

    private Text TheCarMassText;
    private Text MidTextTheCarMass;
    public phy_gao_021_PanelCurveObject_S _PanelCurveObject;
    public bool MethordIsChange;
    public bool SelectPointEnd;
    private float SpringForce;
    public int SpringNum;
    private float TotalSpringForce;
    private float DeletForcePerframe;
    /// <summary>
    /// Like the lists above, this float list is serialized and starts empty unless values are
    /// entered in the Inspector.
    /// </summary>
    public List<float> ListTheCarLastSpeed;
    private bool IsAddAnchoredPosition;

    public GameObject AddAngle;
    public GameObject DeleAngle;
    private bool isChanging;

    #region CarT
    public GameObject CarTextObj;
    public GameObject ReleaseCarObj;
    public bool ReleaseCarObjDown;
    #endregion

    public GameObject ImageMaskObj;
    public GameObject ImageMaskObj1;
    private bool IsFirstFrameUp;
    private bool IsFirstFrameDown;

    public RectTransform biaoGe1;
    public RectTransform tuXiang;
    public Transform gouMa20;
    public Transform gouMa20Follow;

    #region prefab
    public GameObject gouma21;
    public GameObject gouma22;
    public GameObject gouma23;
    public GameObject gouma24;
    public GameObject gouma25;
    #endregion

    #region 语言变更
    public TextMesh guiDaoText;
    public Text restartText;
    public Text vrrestartText;
    public Text releaseBtnTx;
    public Text vrreleaseBtnTx;
    public Text daDianBtnTx;
    public Text vrdaDianBtnTx;
    public Text kaiGuanSdTx;
    public Text vrkaiGuanSdTx;
    public Text biao1TitleTx;
    public Text biao1Left1Tx;
    public Text biao1Left2Tx;
    public Text biao1Left3Tx;
    public Text biao1RecordBtnTx;
    public Text biao1ClearBtnTx;
    public Text biao2TitleTx;
    public Text biao2Left1Tx;
    public Text biao2Left2Tx;
    public Text biao2Left3Tx;
    public Text biao2BtnTx;
    public Text biao3TitleTx;
    public Text biao3Left1Tx;
    public Text biao3Left2Tx;
    public Text biao3Left3Tx;
    public Text biao3Left4Tx1;
    public Text biao3Left4Tx2;
    public Text biao3Left5Tx;
    public Text biao3Left6Tx;
    public Text biao3RecordBtnTx;
    public Text biao3ClearBtnTx;
    public Text biao3AddBtnTx;
    public Text biao3ShowBtnTx;
    public Text tuTitleTx;
    public Text tuFitBtnTx;
    public Text fenbu1Text;
    public Text vrfenbu1Text;
    public Text fenbu2Text;
    public Text vrfenbu2Text;
    #endregion

    /// <summary>
    /// NoInlining keeps the JIT from inlining Awake; Unity calls Awake once per instance, before
    /// Start.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void Awake()
	{
		// GameObject.Find searches only active objects and returns null when none matches. If
		// several objects share this name, which one is returned is not specified. The result is
		// cached so later code skips the scene search.
		RuleObj = GameObject.Find("刻度尺");
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ChangeLanguage()
    {
        // Each assignment does two lookups. It takes a key from initLanguageOnly.Language at a
        // fixed index, then reads that key from Lab3D.languagesDic and puts the result in the
        // label. For example, biao1TitleTx gets the entry whose key is Language[43880].
        biao1TitleTx.text = Lab3D.languagesDic[initLanguageOnly.Language[43880]];
        biao1Left1Tx.text = Lab3D.languagesDic[initLanguageOnly.Language[51360]];
        biao1Left2Tx.text = Lab3D.languagesDic[initLanguageOnly.Language[51372]];
        biao1Left3Tx.text = Lab3D.languagesDic[initLanguageOnly.Language[51384]];
        // The record and clear buttons here reuse indices 35674 and 35686, as the biao3 record and
        // clear buttons below do, so both tables show the same wording.
        biao1RecordBtnTx.text = Lab3D.languagesDic[initLanguageOnly.Language[35674]];
        biao1ClearBtnTx.text = Lab3D.languagesDic[initLanguageOnly.Language[35686]];
        biao2TitleTx.text = Lab3D.languagesDic[initLanguageOnly.Language[43904]];
        biao2Left1Tx.text = Lab3D.languagesDic[initLanguageOnly.Language[51396]];
        biao2Left2Tx.text = Lab3D.languagesDic[initLanguageOnly.Language[43980]];
        biao2Left3Tx.text = Lab3D.languagesDic[initLanguageOnly.Language[43992]];
        // biao2BtnTx and biao3ShowBtnTx both read index 51408 and so always show the same text.
        biao2BtnTx.text = Lab3D.languagesDic[initLanguageOnly.Language[51408]];
        biao3TitleTx.text = Lab3D.languagesDic[initLanguageOnly.Language[43928]];
        biao3Left1Tx.text = Lab3D.languagesDic[initLanguageOnly.Language[51428]];
        biao3Left2Tx.text = Lab3D.languagesDic[initLanguageOnly.Language[44020]];
        biao3Left3Tx.text = Lab3D.languagesDic[initLanguageOnly.Language[51440]];
        biao3Left5Tx.text = Lab3D.languagesDic[initLanguageOnly.Language[51452]];
        biao3Left6Tx.text = Lab3D.languagesDic[initLanguageOnly.Language[51464]];
        biao3RecordBtnTx.text = Lab3D.languagesDic[initLanguageOnly.Language[35674]];
        biao3ClearBtnTx.text = Lab3D.languagesDic[initLanguageOnly.Language[35686]];
        biao3AddBtnTx.text = Lab3D.languagesDic[initLanguageOnly.Language[48622]];
        biao3ShowBtnTx.text = Lab3D.languagesDic[initLanguageOnly.Language[51408]];
        tuTitleTx.text = Lab3D.languagesDic[initLanguageOnly.Language[42248]];
        tuFitBtnTx.text = Lab3D.languagesDic[initLanguageOnly.Language[38738]];
        fenbu1Text.text = Lab3D.languagesDic[initLanguageOnly.Language[36924]];
        // Each desktop label and its VR twin read the same index, keeping both views in step after
        // a language change.
        vrfenbu1Text.text = Lab3D.languagesDic[initLanguageOnly.Language[36924]];
        fenbu2Text.text = Lab3D.languagesDic[initLanguageOnly.Language[36934]];
        vrfenbu2Text.text = Lab3D.languagesDic[initLanguageOnly.Language[36934]];
        restartText.text = Lab3D.languagesDic[initLanguageOnly.Language[35642]];
        vrrestartText.text = Lab3D.languagesDic[initLanguageOnly.Language[35642]];
        releaseBtnTx.text = Lab3D.languagesDic[initLanguageOnly.Language[38576]];
        vrreleaseBtnTx.text = Lab3D.languagesDic[initLanguageOnly.Language[38576]];
        daDianBtnTx.text = Lab3D.languagesDic[initLanguageOnly.Language[38592]];
        vrdaDianBtnTx.text = Lab3D.languagesDic[initLanguageOnly.Language[38592]];
        kaiGuanSdTx.text = Lab3D.languagesDic[initLanguageOnly.Language[43830]];
        vrkaiGuanSdTx.text = Lab3D.languagesDic[initLanguageOnly.Language[43830]];
        // ShowBtnText and ShowBtnTextVR are private and not serialized, so they must be assigned
        // by code before this method runs, or these last two assignments throw
        // NullReferenceException.
        ShowBtnText.text = Lab3D.languagesDic[initLanguageOnly.Language[38624]];
        ShowBtnTextVR.text = Lab3D.languagesDic[initLanguageOnly.Language[38624]];
    }
}
