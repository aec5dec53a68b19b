/*
 * Runs a numbered step procedure for one lab scene as a Unity singleton. Awake registers the
 * instance and finds the phy_gao_092 and DataCtrl092 components; Start then looks up the marker
 * canvas, its panel, the FenBu3D images and the VR move script. The BuZhou methods call static
 * phy_gao_092 steps and set matching flags, and steps three to six chain forward when the right
 * scene objects are already active. FenBuOne, FenBuTwo and FenBuThree reset or preset those flags
 * and then jump to a given step. Update holds the panel size for about a second and, in VR,
 * switches the canvas between the two raycasters.
 */
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;

public class Instance092 : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it points to the last instance that woke; other scripts use it as the
    /// static access point.
    /// </summary>
    public static Instance092 instance;
    public phy_gao_092 _phy_gao_092;
    public DataCtrl092 _DataCtrl092;
    /// <summary>
    /// 当前布置 阶段
    /// </summary>
    public bool Bool_BuZhouTwo;
    /// <summary>
    /// Step flags. Three to Nine return early once their flag is set, and Four to Six also need the
    /// previous step's flag, so each runs at most once until a FenBu method clears it.
    /// </summary>
    public bool Bool_BuZhouThree;
    public bool Bool_BuZhouFour;
    public bool Bool_BuZhouFive;
    public bool Bool_BuZhouSix;
    public bool Bool_BuZhouSeven;
    public bool Bool_BuZhouEight;
    public bool Bool_BuZhouNine;
    /// <summary>
    /// 存储ui刻度尺信息
    /// </summary>
    public float RecordShuangFengSize;
    /// <summary>
    /// Every FenBu method resets both recorders to 0; no other code here writes them.
    /// </summary>
    public float RecordLvSePianIndex;
    /// <summary>
    /// 世界罗盘贴图
    /// </summary>
    private Canvas CanvasTB;
    private GraphicRaycaster CanvasTB_GraphicRaycaster;
    private WorldCanvasRaycast CanvasTB_WorldCanvasRaycast;
    private RectTransform RectPanel;
    /// <summary>
    /// Start sets this to 1 second, and Update counts it down while forcing the panel size.
    /// </summary>
    private float TimeIndex;
    /// <summary>
    /// 过程ctrl
    /// </summary>
    public _FenBu_S FenBu3D;
    public _FenBu_S FenBuVR;
    /// <summary>
    /// 图标
    /// </summary>
    private Image ImageFenBuOne;
    private Image ImageFenBuTwo;

    //脚本
    public phy_gao_DianXueVRMove _DianXueVRMove;
    public bool IsStart;

    private void Awake()
    {
        instance = this;
        // Both lookups need a scene object named "_Instance092"; if it is missing, Find gives null
        // and the GetComponent call throws.
        _phy_gao_092 = GameObject.Find("_Instance092").GetComponent<phy_gao_092>();
        _DataCtrl092 = GameObject.Find("_Instance092").GetComponent<DataCtrl092>();
    }
    void Start()
    {
        CanvasTB = GameObject.Find("MarkCanvasTB").transform.GetComponent<Canvas>();
        CanvasTB_GraphicRaycaster = CanvasTB.GetComponent<GraphicRaycaster>();
        CanvasTB_WorldCanvasRaycast = CanvasTB.GetComponent<WorldCanvasRaycast>();
        RectPanel = GameObject.Find("MarkCanvasTB").transform.Find("PanelMain").GetComponent<RectTransform>();
        TimeIndex = 1f;
        FenBu3D = GameObject.Find("Do").transform.Find("FenBu3D").GetComponent<_FenBu_S>();
        ImageFenBuOne = FenBu3D.transform.Find("ImageFenBuOne").GetComponent<Image>();
        ImageFenBuTwo = FenBu3D.transform.Find("ImageFenBuTwo").GetComponent<Image>();
        _DianXueVRMove = gameObject.GetComponent<phy_gao_DianXueVRMove>();
    }
    private void Update()
    {
        if (TimeIndex > 0)
        {
            // At 60 frames per second, deltaTime is about 0.0167, so the size is reapplied for
            // about 60 frames.
            RectPanel.sizeDelta = new Vector2(280f, 80f);
            TimeIndex -= Time.deltaTime;
        }
        if (!CameraMain_S.IsVR) { return; }
        // While IsChange holds, every frame moves the canvas into world space at a fixed pose and
        // scale 0.0035 and hands input to WorldCanvasRaycast. The else branch only swaps the
        // raycasters back and leaves the render mode as it is.
        if (CameraMain_S.IsChange)
        {
            CanvasTB.renderMode = RenderMode.WorldSpace;
            CanvasTB.transform.position = new Vector3(0f, 0.781f, 0.584f);
            CanvasTB.transform.localScale = new Vector3(0.0035f, 0.0035f, 0.0035f);
            CanvasTB_GraphicRaycaster.enabled = false;
            CanvasTB_WorldCanvasRaycast.enabled = true;
        }
        else
        {
            CanvasTB_GraphicRaycaster.enabled = true;
            CanvasTB_WorldCanvasRaycast.enabled = false;
        }
    }
    public void BuZhouOne()
    {
        // Step one has no flag or guard, so it runs on every call.
        phy_gao_092.BuZhouYi();
    }
    public void BuZhouTwo()
    {
        phy_gao_092.BuZhouEr();
        Bool_BuZhouTwo = true;
        // If Obj_TuTouJing is already active, step three runs at once and can cascade through
        // four, five and six in the same call.
        if (_phy_gao_092.Obj_TuTouJing.activeSelf)
        {
            BuZhouThree();
        }
    }
    public void BuZhouThree()
    {
        if (Bool_BuZhouThree) { return; }
        phy_gao_092.BuZhouSan();
        Bool_BuZhouThree = true;
        // Any one of the three ShuangFeng objects is enough here, while moving from five to six
        // needs all three objects active.
        if (_phy_gao_092.Obj_ShuangFeng20mm.activeSelf || _phy_gao_092.Obj_ShuangFeng25mm.activeSelf || _phy_gao_092.Obj_ShuangFeng30mm.activeSelf)
        {
            BuZhouFour();
        }
    }
    public void BuZhouFour()
    {
        if (!Bool_BuZhouThree || Bool_BuZhouFour) { return; }
        phy_gao_092.BuZhouSi();
        Bool_BuZhouFour = true;
        if (_phy_gao_092.Obj_LvSePianHong.activeSelf || _phy_gao_092.Obj_LvSePianLan.activeSelf || _phy_gao_092.Obj_LvSePianLv.activeSelf)
        {
            BuZhouFive();
        }
    }
    public void BuZhouFive()
    {
        if (!Bool_BuZhouFour || Bool_BuZhouFive) { return; }
        phy_gao_092.BuZhouWu();
        Bool_BuZhouFive = true;
        if (_phy_gao_092.Obj_JiaChangGuan.activeSelf && _phy_gao_092.Obj_CeLiangTou.activeSelf && _phy_gao_092.Obj_GuanChaTong.activeSelf)
        {
            BuZhouSix();
        }
    }
    public void BuZhouSix()
    {
        if (!Bool_BuZhouFive || Bool_BuZhouSix) { return; }
        phy_gao_092.BuZhouLiu();
        Bool_BuZhouSix = true;
    }
    /// <summary>
    /// Step seven checks no earlier step; it only opens the table and fills the spacing field.
    /// </summary>
    public void BuZhouSeven()
    {
        if (Bool_BuZhouSeven) { return; }
        _DataCtrl092.Table.SetActive(true);
        // The checks are not exclusive, so the last active one wins: with 20mm and 30mm both
        // active the text is "30mm". If none is active, the text keeps its previous value.
        if (_phy_gao_092.Obj_ShuangFeng20mm.activeSelf)
        {
            _DataCtrl092.IF_JianJuD.text = "20mm";
        }
        if (_phy_gao_092.Obj_ShuangFeng25mm.activeSelf)
        {
            _DataCtrl092.IF_JianJuD.text = "25mm";
        }
        if (_phy_gao_092.Obj_ShuangFeng30mm.activeSelf)
        {
            _DataCtrl092.IF_JianJuD.text = "30mm";
        }
        phy_gao_092.BuZhouQi();
        Bool_BuZhouSeven = true;
    }
    public void BuZhouEight()
    {
        if (Bool_BuZhouEight) { return; }
        phy_gao_092.BuZhouBa();
        Bool_BuZhouEight = true;
    }
    public void BuZhouNine()
    {
        if (Bool_BuZhouNine) { return; }
        phy_gao_092.BuZhouJiu();
        Bool_BuZhouNine = true;
    }
    //ui按钮
    public void OnMouseClickUI()
    {
        Lab3D.isMouseCtrlButton = true;
    }
    /// <summary>
    /// 复位
    /// </summary>
    public void FenBuOne()
    {
        _phy_gao_092.SliderXuanNiu.gameObject.SetActive(false);
        _phy_gao_092.SliderXuanNiuVR.gameObject.SetActive(false);
        _phy_gao_092.Panel.gameObject.SetActive(false);
        _phy_gao_092.PanelVR.gameObject.SetActive(false);
        _phy_gao_092.SetObjActive(false);
        ImageFenBuTwo.enabled = false;
        // Clearing every flag lets each guarded step run again, and step one then starts the
        // sequence over.
        Bool_BuZhouTwo = false;
        Bool_BuZhouThree = false;
        Bool_BuZhouFour = false;
        Bool_BuZhouFive = false;
        Bool_BuZhouSix = false;
        Bool_BuZhouSeven = false;
        Bool_BuZhouEight = false;
        Bool_BuZhouNine = false;
        BuZhouOne();
        // OpenOffCtrl is called only while DianYuanOnOffIsOpen is true.
        if (_phy_gao_092.DianYuanOnOffIsOpen)
        {
            _phy_gao_092.OpenOffCtrl();
        }
        RecordShuangFengSize = 0f;
        RecordLvSePianIndex = 0f;
    }
    /// <summary>
    /// 接线
    /// </summary>
    public void FenBuTwo()
    {
        _phy_gao_092.SetObjActive(true);
        _phy_gao_092.CreateGanSheTiaoWen();
        _phy_gao_092.SliderXuanNiu.gameObject.SetActive(true);
        // Marks steps two to six done and clears seven to nine so BuZhouEight's guard passes.
        // Eight is then called directly, skipping seven.
        Bool_BuZhouTwo = true;
        Bool_BuZhouThree = true;
        Bool_BuZhouFour = true;
        Bool_BuZhouFive = true;
        Bool_BuZhouSix = true;
        Bool_BuZhouSeven = false;
        Bool_BuZhouEight = false;
        Bool_BuZhouNine = false;
        BuZhouEight();

        RecordShuangFengSize = 0f;
        RecordLvSePianIndex = 0f;
    }
    /// <summary>
    /// 检查 
    /// </summary>
    public void FenBuThree()
    {
        _phy_gao_092.SliderXuanNiu.gameObject.SetActive(false);
        _phy_gao_092.SliderXuanNiuVR.gameObject.SetActive(false);
        _phy_gao_092.Panel.gameObject.SetActive(false);
        _phy_gao_092.PanelVR.gameObject.SetActive(false);
        _phy_gao_092.MeasureSetObjActive(false);
        _DataCtrl092.ChangeSizeAndClearTable(false);
        // This preset stays only if no ShuangFeng object is active; otherwise BuZhouSeven below
        // overwrites it.
        _DataCtrl092.IF_JianJuD.text = "35mm";
        _DataCtrl092.IF_JuLiL.text = "";
        Lab3D.UpdatePlayerAndPlayerControl();
        Bool_BuZhouTwo = true;
        Bool_BuZhouThree = true;
        Bool_BuZhouFour = true;
        Bool_BuZhouFive = true;
        Bool_BuZhouSix = true;
        Bool_BuZhouSeven = false;
        Bool_BuZhouEight = false;
        Bool_BuZhouNine = false;
        // Works because Bool_BuZhouSeven was cleared just above; with the flag left set, the call
        // would return without doing anything.
        BuZhouSeven();
        if (_phy_gao_092.DianYuanOnOffIsOpen)
        {
            _phy_gao_092.OpenOffCtrl();
        }
        RecordShuangFengSize = 0f;
        RecordLvSePianIndex = 0f;
        ImageFenBuTwo.enabled = false;
    }
    public void ResetScene()
    {
        // Reloads the active scene by name, which rebuilds its objects and drops their runtime
        // state, including these flags.
        Scene scene = SceneManager.GetActiveScene(); SceneManager.LoadScene(scene.name);
    }

    public void CheckIsStart() {
        // Disables the VR move script before any reset, whether or not the reset branch below
        // runs.
        IsStart = true;
        _DianXueVRMove.enabled = false;

        // Only element 0's tag decides the reset. resetPosList and resetRotList are read by the
        // same index, so they must be at least as long as moveObjs. Each moveCp[b] is snapped to
        // moveFollow[b] by index.
        if (_DianXueVRMove.moveObjs[0].moveTra.tag == "CheckTag") {
            for (int a = 0; a < _DianXueVRMove.moveObjs.Length; a++) {
                _DianXueVRMove.moveObjs[a].moveTra.tag = "MovedTag";
                _DianXueVRMove.moveObjs[a].moveTra.position = _DianXueVRMove.resetPosList[a];
                _DianXueVRMove.moveObjs[a].moveTra.rotation = _DianXueVRMove.resetRotList[a];
                for (int b = 0; b < _DianXueVRMove.moveObjs[a].moveCp.Length; b++) {
                    _DianXueVRMove.moveObjs[a].moveCp[b].position = _DianXueVRMove.moveObjs[a].moveFollow[b].position;
                }
            }
            // Refreshes the player only when objects were actually reset.
            Lab3D.UpdatePlayerAndPlayerControl();
        }
    }
}
