/*
 * Fills and plots the measurement tables of an experiment scene. DataCollection turns the clicked
 * points held by the Instance021 singleton into distance, speed and two derived columns. The
 * table-two methods record one end speed per row from a selected point. Start must run first,
 * because it resolves every InputField and layout object under the root object it finds by name.
 * Whenever data changes, the curve in panelSetting is rebuilt from scratch: DataNum and
 * goodDataNum are reset, OnButtonClearClick runs, rows are appended, then OnButtonRefreshClick
 * runs. MethordIsChange and the active states of WVBtn and WV2Btn choose the columns that feed the
 * curve, and IsNiHeBtnDown decides whether DrawLine follows each rebuild.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DataCtrl021 : MonoBehaviour
{
    //输入框的 声明
    public GameObject Content;
    public string UnTagvPQ8TBlN9nW;
    //1== 距离
    private InputField JuLi_0;
    private InputField JuLi_1;
    private InputField JuLi_2;
    private InputField JuLi_3;
    private InputField JuLi_4;
    private InputField JuLi_5;
    private InputField JuLi_6;
    /// <summary>
    /// Distance fields for points 1 onward, in column order. AddBtn appends one per added column,
    /// so the list length tracks the number of columns.
    /// </summary>
    public List<InputField> List_JuLi;


    //1== 速度
    private InputField SuDu_1;
    private InputField SuDu_2;
    private InputField SuDu_3;
    private InputField SuDu_4;
    private InputField SuDu_5;
    private InputField SuDu_6;
    /// <summary>
    /// Speed column, parallel to List_JuLi by index; the last entry holds "/" because the last
    /// point has no following neighbour for a speed.
    /// </summary>
    public List<InputField> List_SuDu;


    //1== 动能
    private InputField DongNeng_1;
    private InputField DongNeng_2;
    private InputField DongNeng_3;
    private InputField DongNeng_4;
    private InputField DongNeng_5;
    private InputField DongNeng_6;
    /// <summary>
    /// Column filled with GoMaMass × 9.8 × the distance at the same index; it supplies the Y value
    /// of every curve built from the recorded table.
    /// </summary>
    public List<InputField> List_DongNeng;


    //1== 势能
    private InputField ShiNeng_0;
    private InputField ShiNeng_1;
    private InputField ShiNeng_2;
    private InputField ShiNeng_3;
    private InputField ShiNeng_4;
    private InputField ShiNeng_5;
    private InputField ShiNeng_6;
    /// <summary>
    /// Column filled with the square of the speed at the same index; it supplies the X values while
    /// WV2Btn is inactive.
    /// </summary>
    public List<InputField> List_ShiNeng;

    private int DataCollectionIndex = 0;

    /// <summary>
    /// Layout objects of the recorded table: Start finds them under Table, and OnDrag stretches
    /// them to Table's width.
    /// </summary>
    public GameObject Table;
    public GameObject PanelMain;
    public GameObject ScrollView;
    public GameObject _PanelTitle;
    public GameObject Mid;
    public GameObject Scrollbar_Horizontal;
    public GameObject Panel;
    public GameObject Viewport;
    public GameObject Image;
    public Scrollbar Scrollbar_Horizontal_Scrollbar;
    //索引值
    public int Index = 1;
    //记录文本索引值
    public int RecordAddText;
    /// <summary>
    /// X offset added when AddBtn places a column; nothing in this class assigns it, so it keeps
    /// its default of 0.
    /// </summary>
    private float UI_PosX;
    /// <summary>
    /// True once DataCollection has filled the table and false after ClearBtn. The view switches
    /// read the recorded rows only while it is true, and AddBtn marks a new column with "/" only
    /// while it is false.
    /// </summary>
    public bool IsRecordData=false;

    //记录最后一个点的距离输入框
    private InputField JuLi_Last;
    private InputField SuDu_Last, DongNeng_Last, ShiNeng_Last;
    /// <summary>
    /// The _PanelShow_S on Table; AddBtn raises its fMaxWidth by the same 31 units that a column
    /// adds to Content.
    /// </summary>
    private _PanelShow_S Table__PanelShow_S;

    /// <summary>
    /// Number of curve points appended in the current rebuild. It is also the index of the entry
    /// just added, so it must be reset to 0 together with OnButtonClearClick.
    /// </summary>
    public int DataNum;

    /// <summary>
    /// Second child of the root object (GetChild(1)), not looked up by name, so reordering the
    /// root's children changes what this refers to.
    /// </summary>
    public Transform TableBiaoGe;
    /// <summary>
    /// VInDataCtrl turns WV2Btn on and WVBtn off, and V2InDataCtrl does the reverse.
    /// WV2Btn.activeSelf then tells DrawLine and the rebuilds whether X comes from the speed
    /// columns or from the squared-speed columns.
    /// </summary>
    public Button WVBtn, WV2Btn;
    private Text TableOneTitleText;

    /// <summary>
    /// Owner of the single curve, curves[0], that every rebuild here writes into.
    /// </summary>
    public phy_gao_021_PanelCurveObject_S panelSetting;

    //第一个表格
    public GameObject TBOne;
    /// <summary>
    /// Distance, time interval and resulting end speed of the single measurement in table one.
    /// JiSuanEndSpeed and TableOneBtnAutoRecord fill them, and the two TableOne clear methods blank
    /// them.
    /// </summary>
    private InputField IF_JianJu, IF_ShiJianJianJu, IF_MoSuDu;
    //第二个表格
    public GameObject TBTwo;
    private GameObject TBTwoPanel;
    private GameObject TBTwoImageMoSuDu2;

    //速度
    private InputField IF_Speed_One, IF_Speed_Two, IF_Speed_Three, IF_Speed_Four, IF_Speed_Five;
    /// <summary>
    /// The five speed rows of table two, indexed by ListSpeedIndex. A row's 1-based position is
    /// used as the curve Y value and is compared with SpringNum.
    /// </summary>
    public List<InputField> ListSpeed;
    //速度2
    private InputField IF_Speed2_One, IF_Speed2_Two, IF_Speed2_Three, IF_Speed2_Four, IF_Speed2_Five;
    /// <summary>
    /// Squared-speed rows parallel to ListSpeed. It is created by its initializer because Unity
    /// does not serialize a private field, so the field would otherwise stay null when Start adds
    /// to it.
    /// </summary>
    private List<InputField> ListSpeed2 = new List<InputField>();

    //记录最后一键采点触发的数组序号
    public int ListSpeedIndex = -1;

    //是否点击了逆合按钮
    public bool IsNiHeBtnDown;
    /// <summary>
    /// Template column cloned by AddBtn. It is found by name in the whole scene, and
    /// GameObject.Find skips inactive objects, so the template must be active when Start runs.
    /// </summary>
    public GameObject CopyIndexThree;

    /// <summary>
    /// Resolves all references once by walking down from the root object found by name. If a child
    /// is missing, Find returns null and the GetComponent that follows throws, so the names here
    /// must match the scene hierarchy.
    /// </summary>
    void Start()
    {
        Content = GameObject.Find("Hua GGSYSGJ").transform.Find("PLACEHOLDER_CONTENT_PATH").gameObject;

        //距离
        JuLi_0 = Content.transform.Find("JuLi_0").GetComponent<InputField>();
        JuLi_1 = Content.transform.Find("JuLi_1").GetComponent<InputField>();
        JuLi_2 = Content.transform.Find("JuLi_2").GetComponent<InputField>();
        JuLi_3 = Content.transform.Find("JuLi_3").GetComponent<InputField>();
        JuLi_4 = Content.transform.Find("JuLi_4").GetComponent<InputField>();
        JuLi_5 = Content.transform.Find("JuLi_5").GetComponent<InputField>();
        JuLi_6 = Content.transform.Find("JuLi_6").GetComponent<InputField>();
        // Only fields 1 to 6 go into the list, so list index k is field k+1. Start appends rather
        // than replaces, so any entries already set in the Inspector would come first and shift
        // every index.
        List_JuLi.Add(JuLi_1);
        List_JuLi.Add(JuLi_2);
        List_JuLi.Add(JuLi_3);
        List_JuLi.Add(JuLi_4);
        List_JuLi.Add(JuLi_5);
        List_JuLi.Add(JuLi_6);

        //速度
        SuDu_1 = Content.transform.Find("SuDu_1").GetComponent<InputField>();
        SuDu_2 = Content.transform.Find("SuDu_2").GetComponent<InputField>();
        SuDu_3 = Content.transform.Find("SuDu_3").GetComponent<InputField>();
        SuDu_4 = Content.transform.Find("SuDu_4").GetComponent<InputField>();
        SuDu_5 = Content.transform.Find("SuDu_5").GetComponent<InputField>();
        SuDu_6 = Content.transform.Find("SuDu_6").GetComponent<InputField>();
        List_SuDu.Add(SuDu_1);
        List_SuDu.Add(SuDu_2);
        List_SuDu.Add(SuDu_3);
        List_SuDu.Add(SuDu_4);
        List_SuDu.Add(SuDu_5);
        List_SuDu.Add(SuDu_6);

        //动能
        DongNeng_1 = Content.transform.Find("DongNeng_1").GetComponent<InputField>();
        DongNeng_2 = Content.transform.Find("DongNeng_2").GetComponent<InputField>();
        DongNeng_3 = Content.transform.Find("DongNeng_3").GetComponent<InputField>();
        DongNeng_4 = Content.transform.Find("DongNeng_4").GetComponent<InputField>();
        DongNeng_5 = Content.transform.Find("DongNeng_5").GetComponent<InputField>();
        DongNeng_6 = Content.transform.Find("DongNeng_6").GetComponent<InputField>();
        List_DongNeng.Add(DongNeng_1);
        List_DongNeng.Add(DongNeng_2);
        List_DongNeng.Add(DongNeng_3);
        List_DongNeng.Add(DongNeng_4);
        List_DongNeng.Add(DongNeng_5);
        List_DongNeng.Add(DongNeng_6);

        //势能
        ShiNeng_0 = Content.transform.Find("ShiNeng_0").GetComponent<InputField>();
        ShiNeng_1 = Content.transform.Find("ShiNeng_1").GetComponent<InputField>();
        ShiNeng_2 = Content.transform.Find("ShiNeng_2").GetComponent<InputField>();
        ShiNeng_3 = Content.transform.Find("ShiNeng_3").GetComponent<InputField>();
        ShiNeng_4 = Content.transform.Find("ShiNeng_4").GetComponent<InputField>();
        ShiNeng_5 = Content.transform.Find("ShiNeng_5").GetComponent<InputField>();
        ShiNeng_6 = Content.transform.Find("ShiNeng_6").GetComponent<InputField>();
        List_ShiNeng.Add(ShiNeng_1);
        List_ShiNeng.Add(ShiNeng_2);
        List_ShiNeng.Add(ShiNeng_3);
        List_ShiNeng.Add(ShiNeng_4);
        List_ShiNeng.Add(ShiNeng_5);
        List_ShiNeng.Add(ShiNeng_6);

        //第一个表格
        TBOne = GameObject.Find("Hua GGSYSGJ").transform.Find("DataCtrl/Panel/TBOne").gameObject;
        IF_JianJu = GameObject.Find("Hua GGSYSGJ").transform.Find("DataCtrl/Panel/TBOne/IF_JianJu").GetComponent<InputField>();
        IF_ShiJianJianJu = GameObject.Find("Hua GGSYSGJ").transform.Find("DataCtrl/Panel/TBOne/IF_ShiJianJianJu").GetComponent<InputField>();
        IF_MoSuDu = GameObject.Find("Hua GGSYSGJ").transform.Find("DataCtrl/Panel/TBOne/IF_MoSuDu").GetComponent<InputField>();

        //第二个表格
        TBTwo = GameObject.Find("Hua GGSYSGJ").transform.Find("DataCtrl/Panel/TBTwo").gameObject;
        TBTwoPanel = TBTwo.transform.Find("Panel").gameObject;
        TBTwoImageMoSuDu2 = TBTwo.transform.Find("PLACEHOLDER_MOSUDU2_IMAGE").gameObject;

        //速度
        IF_Speed_One = TBTwo.transform.Find("IF_Speed_One").GetComponent<InputField>();
        // Rows are added in order One to Five, which fixes the row number (index + 1) used as Y in
        // the curve.
        ListSpeed.Add(IF_Speed_One);
        IF_Speed_Two = TBTwo.transform.Find("IF_Speed_Two").GetComponent<InputField>();
        ListSpeed.Add(IF_Speed_Two);
        IF_Speed_Three = TBTwo.transform.Find("IF_Speed_Three").GetComponent<InputField>();
        ListSpeed.Add(IF_Speed_Three);
        IF_Speed_Four = TBTwo.transform.Find("IF_Speed_Four").GetComponent<InputField>();
        ListSpeed.Add(IF_Speed_Four);
        IF_Speed_Five = TBTwo.transform.Find("IF_Speed_Five").GetComponent<InputField>();
        ListSpeed.Add(IF_Speed_Five);
        //速度2
        IF_Speed2_One = TBTwo.transform.Find("IF_Speed2_One").GetComponent<InputField>();
        ListSpeed2.Add(IF_Speed2_One);
        IF_Speed2_Two = TBTwo.transform.Find("IF_Speed2_Two").GetComponent<InputField>();
        ListSpeed2.Add(IF_Speed2_Two);
        IF_Speed2_Three = TBTwo.transform.Find("IF_Speed2_Three").GetComponent<InputField>();
        ListSpeed2.Add(IF_Speed2_Three);
        IF_Speed2_Four = TBTwo.transform.Find("IF_Speed2_Four").GetComponent<InputField>();
        ListSpeed2.Add(IF_Speed2_Four);
        IF_Speed2_Five = TBTwo.transform.Find("IF_Speed2_Five").GetComponent<InputField>();
        ListSpeed2.Add(IF_Speed2_Five);

        Table = GameObject.Find("Hua GGSYSGJ").transform.Find("PLACEHOLDER_TABLE_PATH").gameObject;
        PanelMain = Table.transform.Find("PanelMain").gameObject;
        ScrollView = PanelMain.transform.Find("ScrollView").gameObject;
        Viewport = ScrollView.transform.Find("Viewport").gameObject;
        Scrollbar_Horizontal = ScrollView.transform.Find("Scrollbar_Horizontal").gameObject;
        _PanelTitle = Table.transform.Find("_PanelTitle").gameObject;
        Mid = Table.transform.Find("Mid").gameObject;
        Panel = PanelMain.transform.Find("Panel").gameObject;
        Image = Table.transform.Find("Image").gameObject;
        Scrollbar_Horizontal_Scrollbar = ScrollView.transform.Find("Scrollbar_Horizontal").GetComponent<Scrollbar>();

        Table__PanelShow_S = Table.GetComponent<_PanelShow_S>();

        TableBiaoGe = GameObject.Find("Hua GGSYSGJ").transform.GetChild(1);
        WVBtn = TableBiaoGe.transform.Find("PLACEHOLDER_WV_BUTTON").GetComponent<Button>();
        WV2Btn = TableBiaoGe.transform.Find("PLACEHOLDER_WV2_BUTTON").GetComponent<Button>();
        TableOneTitleText = TableBiaoGe.transform.Find("Text").GetComponent<Text>();

        CopyIndexThree = GameObject.Find("PLACEHOLDER_INDEX_TEMPLATE");
        // Gives the viewport a fixed size of 123 by 64 at start; OnDrag later resizes the
        // ScrollView but never the viewport itself.
        Viewport.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(123, 64);
    }

    /// <summary>
    /// 采集数据
    /// </summary>
    public void DataCollection(bool boo)
    {
        // Fewer than four clicked points leave too few inner points to compute anything. In that
        // case boo chooses between only showing a hint and wiping both the table and the curve.
        // Four points give two inner points, each with a neighbour on both sides for a
        // central-difference speed.
        if (Instance021.instance._phy_gao_021.ClickPointList.Count < 4)
        {
            if (boo)
            {
                phy_gao_021.TiShiXianZaiBuNengCaiJiShuJu();
                return;
            }
            DataNum = 0;
            panelSetting.OnButtonClearClick();
            ClearBtn();
            return;
        }

        // The step-four hint is shown only on the first successful collection, guarded by the flag
        // on the shared instance.
        if (!Instance021.instance._phy_gao_021.BuZhouFour)
        {
            phy_gao_021.BuZhouSiHengLi();
            Instance021.instance._phy_gao_021.BuZhouFour = true;
        }

        // Starting from a cleared table means the empty-text checks below find blank fields and
        // recompute them from the current points.
        ClearBtn();
        // A distance is the x offset from the zero point divided by 5, shown with three decimals;
        // for example, x 2.0 and zero 0.5 give (2.0 − 0.5) / 5 = 0.300.
        JuLi_0.text = (Instance021.instance._phy_gao_021.ClickPointList[0].transform.position.x / 5 - Instance021.instance._phy_gao_021.PointZeroPos.position.x / 5).ToString("F3");

        // The last clicked point goes to List_JuLi[Count − 2], because list index k holds point
        // k+1. With five points that is List_JuLi[3], the JuLi_4 field.
        JuLi_Last = List_JuLi[Instance021.instance._phy_gao_021.ClickPointList.Count - 2].GetComponent<InputField>();
        if (JuLi_Last.text == "")
        {
            JuLi_Last.text = (Instance021.instance._phy_gao_021.ClickPointList[Instance021.instance._phy_gao_021.ClickPointList.Count - 1].transform.position.x / 5 - Instance021.instance._phy_gao_021.PointZeroPos.position.x / 5).ToString("F3");
        }

        //上一个塞入数据的地方判断
        if (RecordAddText != Instance021.instance._phy_gao_021.ClickPointList.Count - 2)
        {
            // RecordAddText remembers which column was last marked, so the last point's column is
            // marked with "/" only when the point count changes. That column gets no speed because
            // it has no following point for a central difference.
            RecordAddText = Instance021.instance._phy_gao_021.ClickPointList.Count - 2;
            AddText(List_SuDu[Instance021.instance._phy_gao_021.ClickPointList.Count - 2].transform.parent.gameObject);
        }

        //填写距离
        for (int i = 0; i < Instance021.instance._phy_gao_021.ClickPointList.Count - 2; i++)
        {
            // Fills the distances of the inner points. For example, five points fill
            // List_JuLi[0..2], which together with JuLi_0 and List_JuLi[3] covers points 0 to 4.
            if (List_JuLi[i].text == "")
            {
                List_JuLi[i].text = (Instance021.instance._phy_gao_021.ClickPointList[i + 1].transform.position.x / 5 - Instance021.instance._phy_gao_021.PointZeroPos.position.x / 5).ToString("F3");
            }
        }

        //填写速度、动能、势能
        for (int i = 0; i < Instance021.instance._phy_gao_021.ClickPointList.Count - 2; i++)
        {
            if (List_SuDu[i].text == "")
            {
                // The speed uses the neighbours on both sides (see JiSuanSpeed); List_SuDu[i]
                // belongs to point i+1.
                List_SuDu[i].text = JiSuanSpeed(i).ToString("F3");
            }
            if (List_DongNeng[i].text == "")
            {
                // Computed as GoMaMass × 9.8 × this point's distance; for example, mass 0.2 and
                // distance 0.150 give 0.294. The distance is parsed back from its three-decimal
                // text, so the rounded value is used, and parsing follows the current culture like
                // the ToString that wrote it.
                List_DongNeng[i].text = (Instance021.instance._phy_gao_021.GoMaMass * 9.8f * float.Parse(List_JuLi[i].text)).ToString("F3");
            }
            if (List_ShiNeng[i].text == "")
            {
                // Squares the speed after its three-decimal rounding; for example, 1.200 gives
                // 1.440.
                List_ShiNeng[i].text = Mathf.Pow(float.Parse(List_SuDu[i].text), 2).ToString("F3");
            }
        }

        // Marks the table as recorded so that VInDataCtrl and V2InDataCtrl rebuild the curve from
        // these rows.
        IsRecordData = true;
        RefreshPanelSettingForDataChange();
        // The fit line is redrawn with the new points only after NiHeBtn has turned it on.
        if (IsNiHeBtnDown)
        {
            //画曲线
            panelSetting.DrawLine(WV2Btn.gameObject.activeSelf);
        }
        //记录当前表格的量程
        RecordMostSpeedChangeTableRange();
        Instance021.instance.RecordLastIndex = Instance021.instance._phy_gao_021.ClickPointList.Count;
    }

    /// <summary>
    /// 数据清空
    /// </summary>
    public void ClearBtn()
    {
        // Blanks every distance, speed and derived field, then puts "/" back into the last speed,
        // DongNeng and ShiNeng entries, since the last column never gets a computed value. The
        // SuDu, DongNeng and ShiNeng loops stop one short of the end because those last entries
        // are overwritten right after.
        JuLi_0.text = "";
        List_JuLi[List_JuLi.Count - 1].text = "";
        for (int i = 0; i < List_JuLi.Count - 1; i++)
        {
            List_JuLi[i].text = "";
        }
        for (int i = 0; i < List_SuDu.Count - 1; i++)
        {
            List_SuDu[i].text = "";
        }
        for (int i = 0; i < List_DongNeng.Count - 1; i++)
        {
            List_DongNeng[i].text = "";
        }
        for (int i = 0; i < List_ShiNeng.Count - 1; i++)
        {
            List_ShiNeng[i].text = "";
        }

        //第一项索引
        DataCollectionIndex = 0;
        // With this false, the view switches skip the recorded rows and AddBtn marks new columns
        // with "/".
        IsRecordData = false;

        List_SuDu[List_SuDu.Count - 1].GetComponent<InputField>().text = "/";
        // All three use List_SuDu.Count as the index. This matches only while the four lists have
        // equal lengths, which Start and AddBtn keep by adding to each list together.
        List_DongNeng[List_SuDu.Count - 1].GetComponent<InputField>().text = "/";
        List_ShiNeng[List_SuDu.Count - 1].GetComponent<InputField>().text = "/";

        // DataCollection compares this value with the point count − 2 and calls AddText again only
        // when the two differ.
        RecordAddText = Index - 2;
        //曲线信息清除。
        panelSetting.OnButtonClearClick();
        // Reads back the number shown in the first child of the last column's parent, so that Text
        // must hold a parseable number or float.Parse throws.
        Instance021.instance.RecordLastIndex = float.Parse(List_DongNeng[List_DongNeng.Count - 1].transform.parent.GetChild(0).GetComponent<Text>().text);
    }

    /// <summary>
    /// 添加一列数据
    /// </summary>
    public void AddBtn()
    {
        // Index becomes the number written on the new column. Each column is 31 units wide, so the
        // scroll limit and the Content width both grow by 31 before the clone is placed.
        Index++;
        Table__PanelShow_S.fMaxWidth += 31;
        Content.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(Content.transform.GetComponent<RectTransform>().rect.width + 31, Content.transform.GetComponent<RectTransform>().rect.height);

        //用自定义物体复制
        GameObject obj = Instantiate(CopyIndexThree);
        obj.transform.name = "IndexThree";
        obj.transform.Find("Image/Index").GetComponent<Text>().text = Index.ToString();

        // Assigning parent keeps the world transform, so scale and rotation are reset to identity
        // just after, and z is forced to 0 after the anchored placement.
        obj.transform.parent = Content.transform;

        obj.transform.localScale = Vector3.one;
        obj.transform.localEulerAngles = Vector3.zero;
        // Columns step right by 31 per Index; with UI_PosX at 0, Index 7 lands at x 62, y 32.
        obj.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(UI_PosX + 31 * (Index - 5), 32);
        obj.transform.localPosition = new Vector3(obj.transform.localPosition.x, obj.transform.localPosition.y, 0);

        // AddText runs before the new fields are added to the lists, so its List_SuDu.Count − 1
        // still refers to the previous last column, whose trailing entries it blanks.
        if (!IsRecordData)
        {
            AddText(obj);
        }

        List_JuLi.Add(obj.transform.Find("JuLi").GetComponent<InputField>());
        List_SuDu.Add(obj.transform.Find("SuDu").GetComponent<InputField>());
        List_DongNeng.Add(obj.transform.Find("DongNeng").GetComponent<InputField>());
        List_ShiNeng.Add(obj.transform.Find("ShiNeng").GetComponent<InputField>());
        // The new ShiNeng field follows the current view. V2InDataCtrl shows the ShiNeng fields
        // and activates WVBtn, while VInDataCtrl hides them and deactivates WVBtn.
        obj.transform.Find("ShiNeng").gameObject.SetActive(WVBtn.gameObject.activeSelf);
    }

    /// <summary>
    /// 界面宽度变化时，调整表格各部分的尺寸。
    /// </summary>
    public void OnDrag()
    {
        // Stretches each part of the table to Table's current width; the scroll view is 114
        // narrower and the scrollbar twice as wide.
        PanelMain.GetComponent<RectTransform>().sizeDelta = new Vector2(Table.GetComponent<RectTransform>().rect.width, PanelMain.GetComponent<RectTransform>().rect.height);
        Panel.GetComponent<RectTransform>().sizeDelta = new Vector2(Table.GetComponent<RectTransform>().rect.width, Panel.GetComponent<RectTransform>().rect.height);
        ScrollView.GetComponent<RectTransform>().sizeDelta = new Vector2(Table.GetComponent<RectTransform>().rect.width-114, ScrollView.GetComponent<RectTransform>().rect.height);
        _PanelTitle.GetComponent<RectTransform>().sizeDelta = new Vector2(Table.GetComponent<RectTransform>().rect.width, _PanelTitle.GetComponent<RectTransform>().rect.height);
        Mid.GetComponent<RectTransform>().sizeDelta = new Vector2(Table.GetComponent<RectTransform>().rect.width, Mid.GetComponent<RectTransform>().rect.height);
        //水平的滚动视图 滚动条宽
        Scrollbar_Horizontal.GetComponent<RectTransform>().sizeDelta = new Vector2(Table.GetComponent<RectTransform>().rect.width * 2, Scrollbar_Horizontal.GetComponent<RectTransform>().rect.height);
        Image.GetComponent<RectTransform>().sizeDelta = new Vector2(Table.GetComponent<RectTransform>().rect.width, Image.GetComponent<RectTransform>().rect.height);

        // After the content has been scrolled, it is pulled back once Table is wide enough. The
        // columns are taken to need 215 + 31 × (Index − 4) units, so Index 6 needs 277, and with
        // Table 300 wide the content is placed at x 300 − 277 = 23.
        if (Content.transform.GetComponent<RectTransform>().anchoredPosition.x != 0 && Scrollbar_Horizontal_Scrollbar.value != 0)
        {
            if (PanelMain.GetComponent<RectTransform>().rect.width >= 215 + 31 * (Index - 4) + Content.transform.GetComponent<RectTransform>().anchoredPosition.x)
            {
                //滚动视图没有被拉长的时候，复位坐标。
                Content.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(Table.GetComponent<RectTransform>().rect.width - (215 + 31 * (Index - 4)), 0);
            }
        }
    }

    /// <summary>
    /// 新列填 "/"，并清空上一列的最后一项
    /// </summary>
    private void AddText(GameObject obj)
    {
        // Fills the children at positions 2, 3 and 4 of obj with "/", then blanks the last SuDu,
        // DongNeng and ShiNeng entries. All three indices come from List_SuDu.Count, so the four
        // lists must stay equal in length.
        obj.transform.GetChild(2).GetComponent<InputField>().text = "/";
        obj.transform.GetChild(3).GetComponent<InputField>().text = "/";
        obj.transform.GetChild(4).GetComponent<InputField>().text = "/";

        List_SuDu[List_SuDu.Count - 1].transform.GetComponent<InputField>().text = "";
        List_DongNeng[List_SuDu.Count - 1].transform.GetComponent<InputField>().text = "";
        List_ShiNeng[List_SuDu.Count - 1].transform.GetComponent<InputField>().text = "";
    }

    /// <summary>
    /// 新列填 "/"，并清空上一列的最后一项
    /// </summary>
    /// <param name="obj"></param>
    public void RecordText(GameObject obj)
    {
        // Same steps as AddText, but callable from outside the class.
        obj.transform.GetChild(2).GetComponent<InputField>().text = "/";
        obj.transform.GetChild(3).GetComponent<InputField>().text = "/";
        obj.transform.GetChild(4).GetComponent<InputField>().text = "/";

        List_SuDu[List_SuDu.Count - 1].transform.GetComponent<InputField>().text = "";
        List_DongNeng[List_SuDu.Count - 1].transform.GetComponent<InputField>().text = "";
        List_ShiNeng[List_SuDu.Count - 1].transform.GetComponent<InputField>().text = "";
    }

    /// <summary>
    /// //JiSuanSpeed计算速度
    /// </summary>
    public float JiSuanSpeed(int Index)
    {
        //首项判断
        if (Index == 0 && List_JuLi[Index + 1].text != "" && JuLi_0.text != "")
        {
            // For the first inner point, the left neighbour is JuLi_0, which sits outside the
            // list. The divisor 0.04 × SelectPointJianGe is two gaps of 0.02 per index step each.
            // For example, JuLi_0 0.100, List_JuLi[1] 0.180 and spacing 2 give 0.080 / 0.08 =
            // 1.000.
            return (float.Parse(List_JuLi[Index + 1].text) - float.Parse(JuLi_0.text)) / (0.04f * Instance021.instance._phy_gao_021.SelectPointJianGe);
        }

        // Returns 0 when either neighbour is blank, so a blank distance yields a speed of 0
        // instead of a parse error.
        if (List_JuLi[Index + 1].text == "" || List_JuLi[Index - 1].text == "")
        {
            //当前数值无法查询
            return 0;
        }

        // Central difference for point Index+1: list entries Index−1 and Index+1 hold points Index
        // and Index+2.
        return (float.Parse(List_JuLi[Index + 1].text) - float.Parse(List_JuLi[Index - 1].text)) / (0.04f * Instance021.instance._phy_gao_021.SelectPointJianGe);
    }

    /// <summary>
    /// Toggles the chart container. When the container becomes visible with the fit turned on, the
    /// fit line is redrawn for the current view.
    /// </summary>
    public void TableDoMove()
    {
        TableBiaoGe.gameObject.SetActive(!TableBiaoGe.gameObject.activeSelf);
        if (IsNiHeBtnDown && TableBiaoGe.gameObject.activeSelf)
        {
            panelSetting.DrawLine(WV2Btn.gameObject.activeSelf);
        }
    }

    /// <summary>
    /// Switches to the plot with speed on the X axis. It collapses the extra row of whichever table
    /// is in use, rebuilds curves[0] from that table, and turns WVBtn off and WV2Btn on.
    /// </summary>
    public void VInDataCtrl()
    {
        // The height test (138 for Table, 78 for TBTwo) identifies the expanded layout, so
        // repeated calls shrink the table only once; V2InDataCtrl adds the same 15 back.
        if ((Instance021.instance._phy_gao_021.MethordIsChange && Table.GetComponent<RectTransform>().rect.height == 138) || (!Instance021.instance._phy_gao_021.MethordIsChange && TBTwo.GetComponent<RectTransform>().rect.height == 78))
        {
            if (Instance021.instance._phy_gao_021.MethordIsChange)
            {
                Table.GetComponent<RectTransform>().sizeDelta -= new Vector2(0, 15);
                Panel.GetComponent<RectTransform>().sizeDelta -= new Vector2(0, 15);
                ScrollView.GetComponent<RectTransform>().sizeDelta -= new Vector2(0, 15);
                // Moves the table up by 7.5, half of the 15 removed; V2InDataCtrl moves it back by
                // the same amount.
                Table.GetComponent<RectTransform>().anchoredPosition += new Vector2(0, 7.5f);
                Panel.transform.Find("TableTwo").gameObject.SetActive(false);
                ShiNeng_0.gameObject.SetActive(false);
                for (int i = 0; i < List_ShiNeng.Count; i++)
                {
                    List_ShiNeng[i].gameObject.SetActive(false);
                }
            }
            else
            {
                TBTwo.GetComponent<RectTransform>().sizeDelta -= new Vector2(0, 15);
                TBTwoPanel.GetComponent<RectTransform>().sizeDelta -= new Vector2(0, 15);
                TBTwo.GetComponent<RectTransform>().anchoredPosition += new Vector2(0, 7.5f);
                TBTwoImageMoSuDu2.SetActive(false);
            }
        }

        // The curve is cleared and the counters reset before rebuilding, since DataNum indexes the
        // entry just added and assumes curveDatas starts empty.
        DataNum = 0;
        Instance021.instance.goodDataNum = 0;
        panelSetting.OnButtonClearClick();

        if (Instance021.instance._phy_gao_021.MethordIsChange)
        {
            if (IsRecordData)
            {
                // Walks the computed rows from the last one (Count − 3) down to 0, so curve points
                // are stored in reverse column order; rows showing "/" are skipped.
                for (int i = Instance021.instance._phy_gao_021.ClickPointList.Count - 3; i >= 0; i--)
                {
                    if (List_SuDu[i].text != "/")
                    {
                        // Each point pairs the row's speed (X) with its DongNeng value (Y);
                        // goodDataNum counts the points with a positive speed.
                        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
                        panelSetting.labObjCurve.curves[0].curveDatas[DataNum].fDataX = float.Parse(List_SuDu[i].text);
                        panelSetting.labObjCurve.curves[0].curveDatas[DataNum].fDataY = float.Parse(List_DongNeng[i].text);
                        DataNum++;
                        if (float.Parse(List_SuDu[i].text) > 0)
                        {
                            Instance021.instance.goodDataNum++;
                        }
                    }
                }
            }
        }
        else
        {
            // Without MethordIsChange, the five table-two rows are used: X is the row's speed and
            // Y its 1-based row number, so row index 2 gives Y 3. A row is used only if its
            // squared speed is filled in.
            for (int i = 0; i < ListSpeed.Count; i++)
            {
                if (ListSpeed2[i].text != "")
                {
                    panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
                    panelSetting.labObjCurve.curves[0].curveDatas[DataNum].fDataX = float.Parse(ListSpeed[i].text);
                    panelSetting.labObjCurve.curves[0].curveDatas[DataNum].fDataY = i + 1;
                    DataNum++;
                    if (float.Parse(ListSpeed2[i].text) > 0)
                    {
                        Instance021.instance.goodDataNum++;
                    }
                }
            }
        }

        panelSetting.labObjCurve.curves[0].strShowName = (Lab3D.languagesDic["rateOfProgress"]) + "→";
        panelSetting.textX2.SetActive(false);
        WVBtn.gameObject.SetActive(false);
        WV2Btn.gameObject.SetActive(true);
        TableOneTitleText.text = Lab3D.languagesDic["PLACEHOLDER_TITLE_KEY_1"];

        // The chart is refreshed only when at least one point has a positive value. The step hint
        // follows only after step four has been reached.
        if (Instance021.instance.goodDataNum != 0)
        {
            panelSetting.OnButtonRefreshClick();
        }
        if (Instance021.instance._phy_gao_021.BuZhouFour)
        {
            phy_gao_021.BuZhouWuHengLi();
        }
    }

    /// <summary>
    /// Mirror of VInDataCtrl for the squared-speed plot. It grows the table by 15, shows the
    /// ShiNeng row or the second image, rebuilds curves[0] with squared speeds as X, and turns
    /// WVBtn on and WV2Btn off. Each call adds 15 again, so it belongs after a collapse.
    /// </summary>
    public void V2InDataCtrl()
    {
        if (Instance021.instance._phy_gao_021.MethordIsChange)
        {
            Table.GetComponent<RectTransform>().sizeDelta += new Vector2(0, 15);
            Panel.GetComponent<RectTransform>().sizeDelta += new Vector2(0, 15);
            ScrollView.GetComponent<RectTransform>().sizeDelta += new Vector2(0, 15);
            Table.GetComponent<RectTransform>().anchoredPosition -= new Vector2(0, 7.5f);
            Panel.transform.Find("TableTwo").gameObject.SetActive(true);
            ShiNeng_0.gameObject.SetActive(true);
            for (int i = 0; i < List_ShiNeng.Count; i++)
            {
                List_ShiNeng[i].gameObject.SetActive(true);
            }
        }
        else
        {
            TBTwo.GetComponent<RectTransform>().sizeDelta += new Vector2(0, 15);
            TBTwoPanel.GetComponent<RectTransform>().sizeDelta += new Vector2(0, 15);
            TBTwo.GetComponent<RectTransform>().anchoredPosition -= new Vector2(0, 7.5f);
            TBTwoImageMoSuDu2.SetActive(true);
        }

        DataNum = 0;
        Instance021.instance.goodDataNum = 0;
        panelSetting.OnButtonClearClick();

        if (Instance021.instance._phy_gao_021.MethordIsChange)
        {
            if (IsRecordData)
            {
                for (int i = Instance021.instance._phy_gao_021.ClickPointList.Count - 3; i >= 0; i--)
                {
                    // X is the row's ShiNeng (the squared speed) and Y its DongNeng; rows showing
                    // "/" are skipped.
                    if (List_ShiNeng[i].text != "/")
                    {
                        panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
                        panelSetting.labObjCurve.curves[0].curveDatas[DataNum].fDataX = float.Parse(List_ShiNeng[i].text);
                        panelSetting.labObjCurve.curves[0].curveDatas[DataNum].fDataY = float.Parse(List_DongNeng[i].text);
                        DataNum++;
                        if (float.Parse(List_ShiNeng[i].text) > 0)
                        {
                            Instance021.instance.goodDataNum++;
                        }
                    }
                }
            }
        }
        else
        {
            // X comes from the squared-speed row and Y is the row number, which is what
            // JiSuanEndSpeed matches against SpringNum.
            for (int i = 0; i < ListSpeed.Count; i++)
            {
                if (ListSpeed2[i].text != "")
                {
                    panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
                    panelSetting.labObjCurve.curves[0].curveDatas[DataNum].fDataX = float.Parse(ListSpeed2[i].text);
                    panelSetting.labObjCurve.curves[0].curveDatas[DataNum].fDataY = i + 1;
                    DataNum++;
                    if (float.Parse(ListSpeed2[i].text) > 0)
                    {
                        Instance021.instance.goodDataNum++;
                    }
                }
            }
        }

        panelSetting.labObjCurve.curves[0].strShowName = (Lab3D.languagesDic["rateOfProgress"]) + "→";
        // textX2 is visible only in this view; VInDataCtrl hides it.
        panelSetting.textX2.SetActive(true);
        WVBtn.gameObject.SetActive(true);
        WV2Btn.gameObject.SetActive(false);
        TableOneTitleText.text = Lab3D.languagesDic["PLACEHOLDER_TITLE_KEY_2"];

        if (Instance021.instance.goodDataNum != 0)
        {
            panelSetting.OnButtonRefreshClick();
        }
        if (Instance021.instance._phy_gao_021.BuZhouFour)
        {
            phy_gao_021.BuZhouWuHengLi();
        }
    }

    /// <summary>
    /// 逆合按钮被打开时，重新画线。
    /// </summary>
    public void NiHeBtn()//点击逆合按钮
    {
        // Only a child of gmePanelBody whose name starts with the checked prefix and whose Toggle
        // is on triggers any work. The name is tested first, so GetComponent<Toggle> is called
        // only on children with a matching name. The first such child ends the method in every
        // branch.
        foreach (Transform tmp in panelSetting.gmePanelBody.transform)
        {
            if (!tmp.gameObject.name.StartsWith("逆合") || !tmp.gameObject.GetComponent<Toggle>().isOn)
            {
                continue;
            }

            // Two points or fewer are too few for a fit. A hint is shown when at least one point
            // exists, and the plain chart is still refreshed if any point is positive.
            if (panelSetting.labObjCurve.curves[0].curveDatas.Count <= 2)
            {
                if (panelSetting.labObjCurve.curves[0].curveDatas.Count != 0)
                {
                    phy_gao_021.TiShiShuJuTaiShao();
                }
                if (Instance021.instance.goodDataNum != 0)
                {
                    panelSetting.OnButtonRefreshClick();
                }
                return;
            }

            if (Instance021.instance.goodDataNum == 0)
            {
                return;
            }

            // IsNiHeBtnDown stays true afterwards, so DataCollection, TableDoMove and the
            // table-two methods redraw the line after their rebuilds.
            IsNiHeBtnDown = true;
            panelSetting.DrawLine(WV2Btn.gameObject.activeSelf);
            // Step six is shown only once step five has been marked, which JiSuanEndSpeed and
            // TableOneBtnAutoRecord do.
            if (Instance021.instance._phy_gao_021.BuZhouFiveX)
            {
                phy_gao_021.BuZhouLiuBianLi();
            }
            return;
        }
    }

    /// <summary>
    /// 根据间距和时间间距计算末速度，并填入表格与图表
    /// </summary>
    public void JiSuanEndSpeed()
    {
        // Runs only when both inputs are filled and a row of table two is selected (ListSpeedIndex
        // is not −1).
        if (IF_JianJu.text != "" && IF_ShiJianJianJu.text != "" && ListSpeedIndex != -1)
        {
            // A PaperTape x scale of exactly 5 gates both the automatic filling and the writing
            // into table two; at any other scale only IF_MoSuDu is updated.
            if (Instance021.instance._phy_gao_021.PaperTape.transform.localScale.x == 5)
            {
                if (float.Parse(IF_ShiJianJianJu.text) == 0)
                {
                    // A zero time is replaced by 0.02 per index step between the first clicked
                    // point and the zero point; for example, PointIndex 15 and PointZeroIndex 5
                    // give 0.2.
                    IF_ShiJianJianJu.text = (0.02f * (Instance021.instance._phy_gao_021.ClickPointList[0].GetComponent<PointIndexCtrl021>().PointIndex - Instance021.instance._phy_gao_021.PointZeroIndex)).ToString("PLACEHOLDER_TIME_FORMAT");
                }
                if (float.Parse(IF_JianJu.text) == 0)
                {
                    // A zero distance is replaced by the first clicked point's x offset from the
                    // zero point divided by 5, as in DataCollection.
                    IF_JianJu.text = (Instance021.instance._phy_gao_021.ClickPointList[0].transform.position.x / 5 - Instance021.instance._phy_gao_021.PointZeroPos.position.x / 5).ToString("F3");
                }
            }

            // The end speed is distance over time rounded to a whole number by F0; for example,
            // 0.540 / 0.2 = 2.7 is shown as "3".
            IF_MoSuDu.text = (float.Parse(IF_JianJu.text) / float.Parse(IF_ShiJianJianJu.text)).ToString("F0");

            if (Instance021.instance._phy_gao_021.PaperTape.transform.localScale.x == 5)
            {
                // The selected row gets the rounded speed text, and ListSpeed2 gets the square of
                // that rounded value, so 2.7 becomes "3" and then "9".
                ListSpeed[ListSpeedIndex].text = IF_MoSuDu.text;//输入到表格
                //填充速度2
                ListSpeed2[ListSpeedIndex].text = Mathf.Pow(float.Parse(IF_MoSuDu.text), 2).ToString("F0");
                // The step-five hint is shown and flagged only once.
                if (!Instance021.instance._phy_gao_021.BuZhouFiveX)
                {
                    phy_gao_021.BuZhouWuBianLi();
                    Instance021.instance._phy_gao_021.BuZhouFiveX = true;
                }
            }
        }

        // Every existing curve point whose Y equals SpringNum is updated in place. Y holds the
        // 1-based row number in the table-two rebuilds, so SpringNum selects a row by that number.
        if (panelSetting.labObjCurve.curves[0].curveDatas.Count > 0 && Instance021.instance._phy_gao_021.PaperTape.transform.localScale.x == 5)
        {
            for (int i = 0; i < panelSetting.labObjCurve.curves[0].curveDatas.Count; i++)
            {
                if (panelSetting.labObjCurve.curves[0].curveDatas[i].fDataY != Instance021.instance._phy_gao_021.SpringNum)
                {
                    continue;
                }

                // In the speed view, X takes the end speed; otherwise X takes its square rounded
                // to a whole number, matching what the table shows.
                if (WV2Btn.gameObject.activeSelf)
                {
                    panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX = float.Parse(IF_MoSuDu.text);
                }
                else
                {
                    panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX = float.Parse(Mathf.Pow(float.Parse(IF_MoSuDu.text), 2).ToString("F0"));
                }
                // Refresh and redraw run inside the loop, once for each matching point.
                panelSetting.OnButtonRefreshClick();
                if (IsNiHeBtnDown)
                {
                    panelSetting.DrawLine(WV2Btn.gameObject.activeSelf);
                }
            }
        }
    }



    /// <summary>
    /// Blanks the three table-one fields and deselects the row. With ListSpeedIndex at −1,
    /// JiSuanEndSpeed skips its first block and TableOneBtnAutoRecord returns at once.
    /// </summary>
    public void TableOneClear()
    {
        IF_JianJu.text = "";

        IF_ShiJianJianJu.text = "";

        IF_MoSuDu.text = "";

        ListSpeedIndex = -1;
    }

    /// <summary>
    /// 按下按钮后，数据清空
    /// </summary>
    public void TableOneClearForBtn()
    {
        // Unlike TableOneClear, this keeps ListSpeedIndex and also blanks the selected row of
        // table two.
        IF_JianJu.text = "";
        IF_MoSuDu.text = "";
        IF_ShiJianJianJu.text = "";
        if (ListSpeedIndex >= 0)
        {
            ListSpeed[ListSpeedIndex].text = "";
            ListSpeed2[ListSpeedIndex].text = "";
        }

        //移除第一个弹簧位置的数据，并重新统计有效数据
        for (int i = 0; i < panelSetting.labObjCurve.curves[0].curveDatas.Count; i++)
        {
            // Removes the first curve point whose Y equals SpringNum. The break right after
            // RemoveAt means the shifted indices are never read.
            if (panelSetting.labObjCurve.curves[0].curveDatas[i].fDataY != Instance021.instance._phy_gao_021.SpringNum)
            {
                continue;
            }

            panelSetting.labObjCurve.curves[0].curveDatas.RemoveAt(i);
            // goodDataNum is recounted from the tables instead of being decremented. A recorded
            // row counts when it is not "/" and both its speed and DongNeng are positive; a
            // table-two row counts when its speed is filled in and positive.
            Instance021.instance.goodDataNum = 0;
            if (Instance021.instance._phy_gao_021.MethordIsChange)
            {
                if (IsRecordData)
                {
                    for (int j = Instance021.instance._phy_gao_021.ClickPointList.Count - 3; j >= 0; j--)
                    {
                        if (List_ShiNeng[j].text != "/" && float.Parse(List_SuDu[j].text) > 0 && float.Parse(List_DongNeng[j].text) > 0)
                        {
                            Instance021.instance.goodDataNum++;
                        }
                    }
                }
            }
            else
            {
                for (int j = 0; j < ListSpeed.Count; j++)
                {
                    if (ListSpeed[j].text != "" && float.Parse(ListSpeed[j].text) > 0)
                    {
                        Instance021.instance.goodDataNum++;
                    }
                }
            }
            break;
        }

        // Two points or fewer cannot carry a fit, so IsNiHeBtnDown is cleared and later rebuilds
        // stop drawing the line. goodDataNum is recounted again if a remaining point still has Y
        // equal to SpringNum.
        if (panelSetting.labObjCurve.curves[0].curveDatas.Count <= 2)
        {
            IsNiHeBtnDown = false;
            for (int i = 0; i < panelSetting.labObjCurve.curves[0].curveDatas.Count; i++)
            {
                if (panelSetting.labObjCurve.curves[0].curveDatas[i].fDataY != Instance021.instance._phy_gao_021.SpringNum)
                {
                    continue;
                }

                Instance021.instance.goodDataNum = 0;
                if (Instance021.instance._phy_gao_021.MethordIsChange)
                {
                    if (IsRecordData)
                    {
                        for (int j = Instance021.instance._phy_gao_021.ClickPointList.Count - 3; j >= 0; j--)
                        {
                            if (List_ShiNeng[j].text != "/" && float.Parse(List_SuDu[j].text) > 0 && float.Parse(List_DongNeng[j].text) > 0)
                            {
                                Instance021.instance.goodDataNum++;
                            }
                        }
                    }
                }
                else
                {
                    for (int j = 0; j < ListSpeed.Count; j++)
                    {
                        if (ListSpeed[j].text != "" && float.Parse(ListSpeed[j].text) > 0)
                        {
                            Instance021.instance.goodDataNum++;
                        }
                    }
                }
                break;
            }
        }

        // The chart is refreshed in every case, even when nothing was removed.
        panelSetting.OnButtonRefreshClick();
    }

    /// <summary>
    /// Blanks both columns of all five rows but leaves the curve and goodDataNum unchanged.
    /// </summary>
    public void TableTwoClear()
    {
        for (int i = 0; i < ListSpeed.Count; i++)
        {
            ListSpeed[i].text = "";
            ListSpeed2[i].text = "";
        }
    }

    /// <summary>
    /// 自动记录：根据选中的点计算间距、时间间距和速度，并更新图表。
    /// </summary>
    public void TableOneBtnAutoRecord()
    {
        // Needs a selected row and, through SelectPointEnd, a finished point selection; otherwise
        // nothing changes.
        if (ListSpeedIndex == -1)
        {
            return;
        }
        if (!Instance021.instance._phy_gao_021.SelectPointEnd)
        {
            return;
        }

        // Unlike JiSuanEndSpeed, this makes both distance and time positive with Mathf.Abs, so a
        // first point lying before the zero point still gives a positive speed.
        IF_JianJu.text = Mathf.Abs(Instance021.instance._phy_gao_021.ClickPointList[0].transform.position.x / 5 - Instance021.instance._phy_gao_021.PointZeroPos.position.x / 5).ToString("F3");
        IF_ShiJianJianJu.text = Mathf.Abs(0.02f * (Instance021.instance._phy_gao_021.ClickPointList[0].GetComponent<PointIndexCtrl021>().PointIndex - Instance021.instance._phy_gao_021.PointZeroIndex)).ToString("PLACEHOLDER_TIME_FORMAT");
        // With a zero time the division is skipped and IF_MoSuDu keeps its previous text, which is
        // then written into the row.
        if (float.Parse(IF_ShiJianJianJu.text) != 0)
        {
            IF_MoSuDu.text = (float.Parse(IF_JianJu.text) / float.Parse(IF_ShiJianJianJu.text)).ToString("F0");
        }

        ListSpeed[ListSpeedIndex].text = IF_MoSuDu.text;
        ListSpeed2[ListSpeedIndex].text = Mathf.Pow(float.Parse(IF_MoSuDu.text), 2).ToString("F0");

        // The whole curve is rebuilt from all five rows; in both views goodDataNum counts rows
        // whose plain speed is positive.
        DataNum = 0;
        Instance021.instance.goodDataNum = 0;
        panelSetting.OnButtonClearClick();

        if (WV2Btn.gameObject.activeSelf)
        {
            // In the speed view X is each filled row's speed, otherwise its squared speed; Y is
            // the 1-based row number either way.
            for (int i = 0; i < ListSpeed.Count; i++)
            {
                if (ListSpeed[i].text != "")
                {
                    panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
                    panelSetting.labObjCurve.curves[0].curveDatas[DataNum].fDataX = float.Parse(ListSpeed[i].text);
                    panelSetting.labObjCurve.curves[0].curveDatas[DataNum].fDataY = i + 1;
                    DataNum++;
                    if (float.Parse(ListSpeed[i].text) > 0)
                    {
                        Instance021.instance.goodDataNum++;
                    }
                }
            }
        }
        else
        {
            for (int i = 0; i < ListSpeed.Count; i++)
            {
                if (ListSpeed2[i].text != "")
                {
                    panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
                    panelSetting.labObjCurve.curves[0].curveDatas[DataNum].fDataX = float.Parse(ListSpeed2[i].text);
                    panelSetting.labObjCurve.curves[0].curveDatas[DataNum].fDataY = i + 1;
                    DataNum++;
                    if (float.Parse(ListSpeed[i].text) > 0)
                    {
                        Instance021.instance.goodDataNum++;
                    }
                }
            }
        }

        panelSetting.OnButtonRefreshClick();

        if (!Instance021.instance._phy_gao_021.BuZhouFiveX)
        {
            phy_gao_021.BuZhouWuBianLi();
            Instance021.instance._phy_gao_021.BuZhouFiveX = true;
        }

        // Reads the flag and the button through the instance stored on Instance021, not through
        // this object's own fields.
        if (Instance021.instance._DataCtrl021.IsNiHeBtnDown)
        {
            panelSetting.DrawLine(Instance021.instance._DataCtrl021.WV2Btn.gameObject.activeSelf);
        }
    }

    /// <summary>
    /// 从表格的最新数据刷新图表
    /// </summary>
    public void RefreshPanelSettingForDataChange()
    {
        // Rebuilds curves[0] from the recorded table, walking rows from Count − 3 down to 0; five
        // points, for example, read rows 2, 1 and 0. X is the speed in the speed view or ShiNeng
        // otherwise, Y is DongNeng, and goodDataNum counts rows with a positive DongNeng.
        DataNum = 0;
        Instance021.instance.goodDataNum = 0;
        panelSetting.OnButtonClearClick();

        if (WV2Btn.gameObject.activeSelf)
        {
            for (int i = Instance021.instance._phy_gao_021.ClickPointList.Count - 3; i >= 0; i--)
            {
                if (List_SuDu[i].text != "")
                {
                    panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
                    panelSetting.labObjCurve.curves[0].curveDatas[DataNum].fDataX = float.Parse(List_SuDu[i].text);
                    panelSetting.labObjCurve.curves[0].curveDatas[DataNum].fDataY = float.Parse(List_DongNeng[i].text);
                    DataNum++;
                    if (float.Parse(List_DongNeng[i].text) > 0)
                    {
                        Instance021.instance.goodDataNum++;
                    }
                }
            }
        }
        else
        {
            for (int i = Instance021.instance._phy_gao_021.ClickPointList.Count - 3; i >= 0; i--)
            {
                if (List_ShiNeng[i].text != "")
                {
                    panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
                    panelSetting.labObjCurve.curves[0].curveDatas[DataNum].fDataX = float.Parse(List_ShiNeng[i].text);
                    panelSetting.labObjCurve.curves[0].curveDatas[DataNum].fDataY = float.Parse(List_DongNeng[i].text);
                    DataNum++;
                    if (float.Parse(List_DongNeng[i].text) > 0)
                    {
                        Instance021.instance.goodDataNum++;
                    }
                }
            }
        }

        panelSetting.OnButtonRefreshClick();
    }

    /// <summary>
    /// Only hides the chart panel; the tables and the curve data stay as they are.
    /// </summary>
    public void ButtonClose()
    {
        panelSetting.gameObject.SetActive(false);
    }

    /// <summary>
    /// 根据最后一组数据调整图表的量程
    /// </summary>
    public void RecordMostSpeedChangeTableRange()
    {
        // The Unity object test is true while the field at Count − 3 exists; that is the last row
        // with a computed speed, since the last point's column shows "/".
        if (List_SuDu[Instance021.instance._phy_gao_021.ClickPointList.Count - 3])
        {
            // The speed is multiplied by 100, and the X scale is the smallest multiple of 5 whose
            // ninefold covers that value, divided by 100. For example, speed 1.230 gives 123: 5
            // and 10 fail (45, 90), 15 gives 135, so fScaleX becomes 0.15. At or below 5, fScaleX
            // is left unchanged.
            float SiJian1 = float.Parse(List_SuDu[Instance021.instance._phy_gao_021.ClickPointList.Count - 3].text) * 100;

            //速度X
            float speedScale = 5;
            while (speedScale < SiJian1)
            {
                if ((9 * speedScale) >= SiJian1)
                {
                    panelSetting.labObjCurve.fScaleX = speedScale / 100;
                    break;
                }
                speedScale += 5;
            }
        }

        if (List_DongNeng[Instance021.instance._phy_gao_021.ClickPointList.Count - 3])
        {
            // Same search for DongNeng with steps of 1 and a factor of 7. For example, 0.294 gives
            // 29.4: 4 fails (28) and 5 gives 35, so fScaleY becomes 0.05.
            float JianJu1 = float.Parse(List_DongNeng[Instance021.instance._phy_gao_021.ClickPointList.Count - 3].text) * 100;

            //动能Y
            float JianJuScale = 1;
            while (JianJuScale < JianJu1)
            {
                if ((7 * JianJuScale) >= JianJu1)
                {
                    panelSetting.labObjCurve.fScaleY = JianJuScale / 100;
                    break;
                }
                JianJuScale += 1;
            }
        }

        // The refresh runs after both scales are set, so the chart is drawn with them.
        panelSetting.OnButtonRefreshClick();
    }
}
