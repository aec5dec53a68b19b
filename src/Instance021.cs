/*
 * Acts as a scene-wide singleton that collects sibling components and scene objects in Awake and,
 * each frame, switches the canvas and control panels according to CameraMain_S.IsChange.
 * MethordOne and MethordTwo each return shared state on _phy_gao_021, _DataCtrl021 and the static
 * phy_gao_021_GouMa2g tray list to a starting point. The two differ mainly in which objects they
 * show, the curve scale they apply and the MethordIsChange flag they leave behind.
 * ShowBothPointDisCtrl places two markers and a label between two points. ReturnGraphK averages
 * y/x² over the first curve's data, and CheckIsStart marks the start and returns the
 * _DianXueVRMove objects to their reset poses.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class Instance021 : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and used by other scripts to reach this component. A second instance's Awake
    /// would overwrite it.
    /// </summary>
    public static Instance021 instance;

    public phy_gao_021 _phy_gao_021;
    public DataCtrl021 _DataCtrl021;
    public phy_gao_021_Data _phy_gao_021_Data;
    GameObject Lab_lajitong_ban001;
    public phy_gao_DianXueVRMove _DianXueVRMove;
    /// <summary>
    /// In this class it is only ever set to true, by CheckIsStart.
    /// </summary>
    public bool IsStart;

    private Canvas CanvasTB;
    private GraphicRaycaster CanvasTB_GraphicRaycaster;
    private WorldCanvasRaycast CanvasTB_WorldCanvasRaycast;

    public GameObject Spring001;
    public GameObject Spring002;
    public GameObject Spring003;
    public GameObject Spring004;
    public GameObject Spring005;
    /// <summary>
    /// Awake appends Spring001 to Spring005 in order, so any entries already set in the Inspector
    /// stay ahead of them. MethordOne and MethordTwo index ListSpringMoveObj with the same i, so
    /// that list must be at least as long as this one.
    /// </summary>
    public List<GameObject> ListSpring;

    public GameObject SpringMoveObj001;
    public GameObject SpringMoveObj002;
    public GameObject SpringMoveObj003;
    public GameObject SpringMoveObj004;
    public GameObject SpringMoveObj005;
    public List<GameObject> ListSpringMoveObj;

    public float goodDataNum;
    public int SpringIndex;
    public List<Transform> ListCiTieEndPos;

    public List<GameObject> ListCiTieInGouMa;

    GameObject Cylinder001;
    GameObject Cylinder003;
    public GameObject Cylineder004;

    public GameObject CiTieParent;
    public bool IsDragCiTie;

    /// <summary>
    /// Each element must carry a GouMaMoveCtrl021, because both mode methods fetch it without a
    /// null check.
    /// </summary>
    public List<GameObject> ListGouMa;

    /// <summary>
    /// Left, Middle and X1 are moved only along x by ShowBothPointDisCtrl; their y and z keep
    /// whatever the scene gives them.
    /// </summary>
    public GameObject Left;
    public GameObject Middle;
    public GameObject X1;

    /// <summary>
    /// ShowBothPointObjActive shows either t or tt depending on _phy_gao_021.ShowText. tt must also
    /// hold the two TextMesh children that Awake looks up.
    /// </summary>
    public GameObject t;
    public GameObject tt;
    TextMesh Text3DSmall;
    TextMesh Text3DBig;

    public List<float> ListGraphK;

    /// <summary>
    /// Both mode methods reset this to 0.
    /// </summary>
    public float RecordCarMass;

    public _FenBu_S FenBu_S;
    public _FenBu_S FenBu_SVR;

    public float RecordLastIndex;

    /// <summary>
    /// Update treats PanelControl[0] as the state of the whole list, so the list must not be empty.
    /// </summary>
    public List<GameObject> PanelControl;

    public GameObject text2g;

    // Use this for initialization
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Awake()
    {
        // Assigned before any lookup, so the singleton is already set even if a later Find comes
        // back empty and the dereference throws.
        instance = this;

        _phy_gao_021 = GetComponent<phy_gao_021>();
        _DataCtrl021 = GetComponent<DataCtrl021>();
        _phy_gao_021_Data = GetComponent<phy_gao_021_Data>();
        _DianXueVRMove = GetComponent<phy_gao_DianXueVRMove>();

        // GameObject.Find only returns active objects. If the canvas is missing or inactive, the
        // .transform call throws and the rest of Awake does not run.
        CanvasTB = UnityEngine.GameObject.Find("BaDuJD5AOrex").transform.GetComponent<Canvas>();
        CanvasTB_GraphicRaycaster = CanvasTB.GetComponent<GraphicRaycaster>();
        CanvasTB_WorldCanvasRaycast = CanvasTB.GetComponent<WorldCanvasRaycast>();

        ListSpring.Add(Spring001);
        ListSpring.Add(Spring002);
        ListSpring.Add(Spring003);
        ListSpring.Add(Spring004);
        ListSpring.Add(Spring005);
        ListSpringMoveObj.Add(SpringMoveObj001);
        ListSpringMoveObj.Add(SpringMoveObj002);
        ListSpringMoveObj.Add(SpringMoveObj003);
        ListSpringMoveObj.Add(SpringMoveObj004);
        ListSpringMoveObj.Add(SpringMoveObj005);

        // Transform.Find searches only beneath the named parent object, so these children must
        // keep those exact names under those parents.
        Cylinder001 = UnityEngine.GameObject.Find("DLCbHNlTDlcJlOTGh1q").transform.Find("lnDwwwJT6Ka2K").gameObject;
        Cylinder003 = UnityEngine.GameObject.Find("DLCbHNlTDlcJlOTGh1q").transform.Find("lnDII7AJa").gameObject;
        Cylineder004 = UnityEngine.GameObject.Find("DLCbHNlTDlcJlOTMq6Z").transform.Find("oC5ea3QnzCR91").gameObject;
        FenBu_S = UnityEngine.GameObject.Find("AR2GsS3eKPDyRwJ1Q4dU").transform.Find("ivC8ECu7GHe").GetComponent<_FenBu_S>();
        FenBu_SVR = UnityEngine.GameObject.Find("b2Q5EnmfQMpl2SWfWO").transform.Find("ivC8ECu7GHe").GetComponent<_FenBu_S>();

        // tt is dereferenced here, so it has to be assigned in the Inspector before Awake runs.
        Text3DSmall = tt.transform.Find("VDQ2XyBsX5IEQf3rImK3fNGDbz7WYv2Jnz").GetComponent<TextMesh>();
        Text3DBig = tt.transform.Find("VEQaXsB4SmRiwv").GetComponent<TextMesh>();
    }

    // Update is called once per frame
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Update()
    {
        // While IsChange is true, the canvas is put into world space at a fixed position and scale
        // on every frame, and world raycasting replaces graphic raycasting. The else branch only
        // swaps the raycasters back and does not restore the render mode, position or scale.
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

        // Runs a Find by name every frame: while that object exists, FenBu_SVR is hidden,
        // otherwise it is shown. The activeSelf checks skip redundant SetActive calls.
        if (UnityEngine.GameObject.Find("Cfr1VKfeolm") != null)
        {
            if (FenBu_SVR.gameObject.activeSelf)
            {
                FenBu_SVR.gameObject.SetActive(false);
            }
        }
        else if (!FenBu_SVR.gameObject.activeSelf)
        {
            FenBu_SVR.gameObject.SetActive(true);
        }

        // Panels are visible exactly when IsChange is false. Only the first panel's state is
        // tested, so panels toggled individually elsewhere may not be brought back in line.
        if (CameraMain_S.IsChange)
        {
            if (PanelControl[0].activeSelf)
            {
                for (int x = 0; x < PanelControl.Count; x++)
                {
                    PanelControl[x].SetActive(false);
                }
            }
        }
        else if (!PanelControl[0].activeSelf)
        {
            for (int i = 0; i < PanelControl.Count; i++)
            {
                PanelControl[i].SetActive(true);
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void MethordOne()
    {
        TiShiCtrl.instance._Message.gameObject.SetActive(false);
        TiShiCtrl.instance.VR_Message.gameObject.SetActive(false);
        Cylinder001.SetActive(true);
        Cylinder003.SetActive(true);
        _phy_gao_021.CarTextObj.SetActive(true);

        // In this mode every ListCiTieKuai block is hidden. MethordTwo instead shows them,
        // detaches them and resets them.
        for (int i = 0; i < _phy_gao_021.ListCiTieKuai.Count; i++)
        {
            _phy_gao_021.ListCiTieKuai[i].SetActive(false);
        }

        _DataCtrl021.Table.SetActive(false);
        _DataCtrl021.TBOne.SetActive(true);
        _DataCtrl021.TBTwo.SetActive(true);
        _DataCtrl021.TableBiaoGe.gameObject.SetActive(false);
        _DataCtrl021.IsNiHeBtnDown = false;
        _phy_gao_021.SpringNum = 0;
        _phy_gao_021.RefreshDaDian();

        // For each spring, hides it and its sixth child (GetChild(5)), stops LineMove, and
        // reactivates and resets its paired move object.
        for (int i = 0; i < ListSpring.Count; i++)
        {
            ListSpring[i].SetActive(false);
            ListSpring[i].transform.GetChild(5).gameObject.SetActive(false);
            ListSpring[i].GetComponent<SpringMoveCtrl>().LineMove = false;
            ListSpringMoveObj[i].SetActive(true);
            ListSpringMoveObj[i].GetComponent<SpringMoveObjCtrl>().ResetSpring();
        }
        // Started by name, so the coroutine method must keep the exact name RefershSpring. Its
        // mesh refresh runs 0.02 s later, after this reset has finished.
        StartCoroutine("RefershSpring");

        for (int i = 0; i < ListGouMa.Count; i++)
        {
            ListGouMa[i].GetComponent<GouMaMoveCtrl021>().RefreshGouMa();
            ListGouMa[i].GetComponent<GouMaMoveCtrl021>().GouMaInTheCar = false;
        }

        // Curve settings for this mode are X scale 0.2, Y scale 1 and centre −85; MethordTwo uses
        // 0.1, 0.01 and −80. OnButtonRefreshClick applies the new values.
        _phy_gao_021_Data.panelSetting.labObjCurve.fScaleX = 0.2f;
        _phy_gao_021_Data.panelSetting.labObjCurve.fScaleY = 1f;
        _phy_gao_021_Data.panelSetting.centerX = -85f;
        _phy_gao_021_Data.panelSetting.OnButtonRefreshClick();

        Rect rect = _DataCtrl021.TBTwo.GetComponent<RectTransform>().rect;
        // VInDataCtrl is called only when TBTwo's rect height is exactly 78 or Table's is exactly
        // 138. The same test appears in MethordTwo.
        if (rect.height == 78f || _DataCtrl021.Table.GetComponent<RectTransform>().rect.height == 138f)
        {
            _DataCtrl021.VInDataCtrl();
        }
        _phy_gao_021.MethordIsChange = false;

        // OpenOnOff runs only when the slider sits exactly at 1, so a slider already at 0 is left
        // alone.
        if (_phy_gao_021.OpenSlider.value == 1f)
        {
            _phy_gao_021.OpenOnOff();
        }
        _phy_gao_021.ResetCarBalance();
        _DataCtrl021.TableOneClear();
        _DataCtrl021.TableTwoClear();

        // Destroy only schedules each object for removal at the end of the frame, so the list
        // keeps its length during the loop. It is cleared right after.
        for (int i = 0; i < _phy_gao_021.PointList.Count; i++)
        {
            Destroy(_phy_gao_021.PointList[i]);
        }
        _phy_gao_021.PointList.Clear();
        for (int i = 0; i < _phy_gao_021.ClickPointList.Count; i++)
        {
            Destroy(_phy_gao_021.ClickPointList[i]);
        }
        _phy_gao_021.ClickPointList.Clear();
        _phy_gao_021.RefreshBuZhouBool();

        _phy_gao_021.GoMa_20Obj.SetActive(false);
        _phy_gao_021.CS_LineDown.SetActive(false);
        _phy_gao_021.CS_LineMid.SetActive(false);
        _phy_gao_021.CS_LineUp.SetActive(false);
        _phy_gao_021.CP003.transform.position = _phy_gao_021.CP0033.transform.position;
        RecordCarMass = 0f;
        Lab3D.UpdatePlayerAndPlayerControl();

        instance._phy_gao_021.TheCarMove = false;
        instance._phy_gao_021.isClickHand = false;
        TiShiCtrl.instance._Message.gameObject.SetActive(false);
        TiShiCtrl.instance.VR_Message.gameObject.SetActive(false);
        text2g.gameObject.SetActive(false);

        instance._phy_gao_021.gouMa20.gameObject.SetActive(false);
        instance._phy_gao_021.gouma21.gameObject.SetActive(false);
        instance._phy_gao_021.gouma22.gameObject.SetActive(false);
        instance._phy_gao_021.gouma23.gameObject.SetActive(false);
        instance._phy_gao_021.gouma24.gameObject.SetActive(false);
        instance._phy_gao_021.gouma25.gameObject.SetActive(false);

        // Empties the static tray from the top down. gouMaNum is decremented first so it indexes
        // the last element, which is then detached, moved to its resetPos and removed before
        // ChangeGouMaPos runs. For example, gouMaNum 3 handles indices 2, 1 and 0 and lowers
        // GoMaMass by 0.006. This assumes gouMaInTuoPan holds at least gouMaNum entries.
        while (phy_gao_021_GouMa2g.gouMaNum > 0)
        {
            phy_gao_021_GouMa2g.gouMaNum--;
            phy_gao_021_GouMa2g.gouMaInTuoPan[phy_gao_021_GouMa2g.gouMaNum].parent = null;
            phy_gao_021_GouMa2g.gouMaInTuoPan[phy_gao_021_GouMa2g.gouMaNum].position = phy_gao_021_GouMa2g.gouMaInTuoPan[phy_gao_021_GouMa2g.gouMaNum].GetComponent<phy_gao_021_GouMa2g>().resetPos;
            phy_gao_021_GouMa2g.gouMaInTuoPan.RemoveAt(phy_gao_021_GouMa2g.gouMaNum);
            phy_gao_021_GouMa2g.ChangeGouMaPos();
            _phy_gao_021.GoMaMass -= 0.002f;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void MethordTwo()
    {
        TiShiCtrl.instance._Message.gameObject.SetActive(false);
        TiShiCtrl.instance.VR_Message.gameObject.SetActive(false);
        // Mirrors MethordOne with the opposite visibility. It hides the cylinders and shows Table
        // in place of TBOne/TBTwo. It also shows the ListCiTieKuai blocks, gouMa20–25 and text2g,
        // and hides the spring move objects.
        Cylinder001.SetActive(false);
        Cylinder003.SetActive(false);
        _phy_gao_021.CarTextObj.SetActive(true);

        _DataCtrl021.Table.SetActive(true);
        _DataCtrl021.TBOne.SetActive(false);
        _DataCtrl021.TBTwo.SetActive(false);
        _DataCtrl021.TableBiaoGe.gameObject.SetActive(false);
        _DataCtrl021.IsNiHeBtnDown = false;
        _phy_gao_021.RefreshDaDian();

        for (int i = 0; i < _phy_gao_021.ListCiTieKuai.Count; i++)
        {
            _phy_gao_021.ListCiTieKuai[i].SetActive(true);
            // The block is detached first and ResetCiTie runs next. The tag is set only if the
            // block is still unparented afterwards, and the tag chosen depends on
            // CameraMain_S.IsChange.
            _phy_gao_021.ListCiTieKuai[i].transform.SetParent(null);
            _phy_gao_021.ListCiTieKuai[i].GetComponent<CiTieMove>().ResetCiTie();
            if (_phy_gao_021.ListCiTieKuai[i].transform.parent == null)
            {
                _phy_gao_021.ListCiTieKuai[i].tag = CameraMain_S.IsChange ? "yhBuQsDm" : "HjYby37U";
            }
        }

        for (int i = 0; i < ListGouMa.Count; i++)
        {
            ListGouMa[i].GetComponent<GouMaMoveCtrl021>().RefreshGouMa();
            ListGouMa[i].GetComponent<GouMaMoveCtrl021>().GouMaInTheCar = false;
        }

        for (int i = 0; i < ListSpring.Count; i++)
        {
            ListSpring[i].SetActive(false);
            ListSpring[i].transform.GetChild(5).gameObject.SetActive(false);
            ListSpring[i].GetComponent<SpringMoveCtrl>().LineMove = false;
            ListSpringMoveObj[i].SetActive(false);
        }

        _phy_gao_021_Data.panelSetting.labObjCurve.fScaleX = 0.1f;
        _phy_gao_021_Data.panelSetting.labObjCurve.fScaleY = 0.01f;
        _phy_gao_021_Data.panelSetting.centerX = -80f;
        _phy_gao_021_Data.panelSetting.OnButtonRefreshClick();

        Rect rect = _DataCtrl021.TBTwo.GetComponent<RectTransform>().rect;
        if (rect.height == 78f || _DataCtrl021.Table.GetComponent<RectTransform>().rect.height == 138f)
        {
            _DataCtrl021.VInDataCtrl();
        }
        // Left true here and false in MethordOne, so other code reading MethordIsChange can tell
        // which mode was set up last.
        _phy_gao_021.MethordIsChange = true;
        _phy_gao_021.SpringNum = 0;

        if (_phy_gao_021.OpenSlider.value == 1f)
        {
            _phy_gao_021.OpenOnOff();
        }
        _phy_gao_021.ResetCarBalance();
        _phy_gao_021.RefreshBuZhouBool();

        _phy_gao_021.GoMa_20Obj.SetActive(true);
        _phy_gao_021.CS_LineDown.SetActive(false);
        _phy_gao_021.CS_LineMid.SetActive(false);
        _phy_gao_021.CS_LineUp.SetActive(false);

        _DataCtrl021.TableOneClear();
        _DataCtrl021.TableTwoClear();

        for (int i = 0; i < _phy_gao_021.PointList.Count; i++)
        {
            Destroy(_phy_gao_021.PointList[i]);
        }
        _phy_gao_021.PointList.Clear();
        for (int i = 0; i < _phy_gao_021.ClickPointList.Count; i++)
        {
            Destroy(_phy_gao_021.ClickPointList[i]);
        }
        _phy_gao_021.ClickPointList.Clear();

        _phy_gao_021.CP003.transform.position = _phy_gao_021.CP0033.transform.position;
        RecordCarMass = 0f;

        instance._phy_gao_021.TheCarMove = false;
        instance._phy_gao_021.isClickHand = false;
        TiShiCtrl.instance._Message.gameObject.SetActive(false);
        TiShiCtrl.instance.VR_Message.gameObject.SetActive(false);
        text2g.gameObject.SetActive(true);

        instance._phy_gao_021.gouMa20.gameObject.SetActive(true);
        instance._phy_gao_021.gouma21.gameObject.SetActive(true);
        instance._phy_gao_021.gouma22.gameObject.SetActive(true);
        instance._phy_gao_021.gouma23.gameObject.SetActive(true);
        instance._phy_gao_021.gouma24.gameObject.SetActive(true);
        instance._phy_gao_021.gouma25.gameObject.SetActive(true);

        while (phy_gao_021_GouMa2g.gouMaNum > 0)
        {
            phy_gao_021_GouMa2g.gouMaNum--;
            phy_gao_021_GouMa2g.gouMaInTuoPan[phy_gao_021_GouMa2g.gouMaNum].parent = null;
            phy_gao_021_GouMa2g.gouMaInTuoPan[phy_gao_021_GouMa2g.gouMaNum].position = phy_gao_021_GouMa2g.gouMaInTuoPan[phy_gao_021_GouMa2g.gouMaNum].GetComponent<phy_gao_021_GouMa2g>().resetPos;
            phy_gao_021_GouMa2g.gouMaInTuoPan.RemoveAt(phy_gao_021_GouMa2g.gouMaNum);
            phy_gao_021_GouMa2g.ChangeGouMaPos();
            _phy_gao_021.GoMaMass -= 0.002f;
        }
        // In this mode Lab3D is updated after the tray is emptied, whereas MethordOne updates it
        // before.
        Lab3D.UpdatePlayerAndPlayerControl();
    }

    /// <summary>
    /// 两个标记点中间的距离
    /// </summary> 
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ShowBothPointDisCtrl(Transform TransPoint1, Transform TransPoint2, float dis)
    {
        // Orders the points so TransPoint1 has the smaller x. Abs is applied to dis only when a
        // swap happens, so a negative dis passed with already ordered points keeps its sign.
        if (TransPoint1.position.x > TransPoint2.position.x)
        {
            Transform b = TransPoint1;
            TransPoint1 = TransPoint2;
            TransPoint2 = b;
            dis = Mathf.Abs(dis);
        }
        // X1 goes to the midpoint in x: points at 0.1 and 0.3 put it at 0.2.
        X1.transform.position = new Vector3(TransPoint1.position.x / 2f + TransPoint2.position.x / 2f, X1.transform.position.y, X1.transform.position.z);
        Left.transform.position = new Vector3(TransPoint1.position.x, Left.transform.position.y, Left.transform.position.z);
        Middle.transform.position = new Vector3(TransPoint2.position.x, Middle.transform.position.y, Middle.transform.position.z);

        // Both labels get identical text, with dis formatted by the given format string.
        Text3DSmall.text = "uhwlg6WWYzRW7" + dis.ToString("pD1qu7CU") + "iTX10hVh";
        Text3DBig.text = "uhwlg6WWYzRW7" + dis.ToString("pD1qu7CU") + "iTX10hVh";

        // For gaps up to 0.13 the small label's font size scales with the gap: a gap of 0.1 gives
        // (int)25 = 25, and 0.13 gives (int)32.5 = 32. A gap of 0 gives size 0. Larger gaps use
        // 40, and the big label's size is never changed here.
        if (TransPoint2.position.x - TransPoint1.position.x <= 0.13f)
        {
            Text3DSmall.fontSize = (int)(250f * (TransPoint2.position.x - TransPoint1.position.x));
        }
        else
        {
            Text3DSmall.fontSize = 40;
        }
        ShowBothPointObjActive(true);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ShowBothPointObjActive(bool boo)
    {
        Left.SetActive(boo);
        Middle.SetActive(boo);
        // Showing turns on only one of t or tt, and the other keeps its current state. Hiding
        // turns off both.
        if (boo)
        {
            if (_phy_gao_021.ShowText)
            {
                tt.SetActive(true);
            }
            else
            {
                t.SetActive(true);
            }
        }
        else
        {
            t.SetActive(false);
            tt.SetActive(false);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public float ReturnGraphK()
    {
        // Returns the mean of fDataY / fDataX² over every point of curves[0]. For points (1, 2)
        // and (2, 8) the terms are 2 and 2, giving 2. With no points the division is 0/0, which
        // gives NaN for floats. A point with fDataX 0 makes its term infinite or NaN.
        float GraphK = 0f;
        for (int i = 0; i < _DataCtrl021.panelSetting.labObjCurve.curves[0].curveDatas.Count; i++)
        {
            GraphK += _DataCtrl021.panelSetting.labObjCurve.curves[0].curveDatas[i].fDataY / Mathf.Pow(_DataCtrl021.panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX, 2f);
        }
        return GraphK / _DataCtrl021.panelSetting.labObjCurve.curves[0].curveDatas.Count;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    IEnumerator RefershSpring()
    {
        // WaitForSeconds uses scaled time, so a timeScale of 0 postpones the refresh. Every spring
        // must have a child with that exact name carrying a SplinePathMeshBuilder.
        yield return new WaitForSeconds(0.02f);
        for (int i = 0; i < ListSpring.Count; i++)
        {
            ListSpring[i].transform.Find("huAphDvSo5p").GetComponent<SplinePathMeshBuilder>().Refresh();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void CheckIsStart()
    {
        IsStart = true;
        // The mover is disabled whether or not the reset below runs. Only the first moveObj's tag
        // is tested to decide whether all of them are reset.
        _DianXueVRMove.enabled = false;
        if (_DianXueVRMove.moveObjs[0].moveTra.tag == "PzSmA")
        {
            // Each object gets back its tag, plus the position and rotation at the same index in
            // resetPosList and resetRotList. Those lists must be at least as long as moveObjs.
            // Each moveCp[j] then snaps to its paired moveFollow[j].
            for (int i = 0; i < _DianXueVRMove.moveObjs.Length; i++)
            {
                _DianXueVRMove.moveObjs[i].moveTra.tag = "HjYby37U";
                _DianXueVRMove.moveObjs[i].moveTra.position = _DianXueVRMove.resetPosList[i];
                _DianXueVRMove.moveObjs[i].moveTra.rotation = _DianXueVRMove.resetRotList[i];
                for (int j = 0; j < _DianXueVRMove.moveObjs[i].moveCp.Length; j++)
                {
                    _DianXueVRMove.moveObjs[i].moveCp[j].position = _DianXueVRMove.moveObjs[i].moveFollow[j].position;
                }
            }
            Lab3D.UpdatePlayerAndPlayerControl();
        }
    }
}
