/*
 * Keeps a table of experiment readings as InputField cells and fills it from the scene state held
 * by the Instance018 singleton, with each number written to two decimals. Start collects six lists
 * of cells, one list for each measured quantity, and finds the table's layout objects, so it must
 * run before any other method. In every list, index k is the cell for record slot k+1.
 * DataCollection writes cells at slots taken from RecordIndex, and ClearBtn blanks every cell and
 * sets the counters back. AddBtn spawns a new column and appends one cell to each list, so the
 * indices stay aligned, while OnDrag resizes the table frame and limits how far the content can
 * scroll.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DataCtrl018 : MonoBehaviour
{
    public GameObject Content;//滚动框.
    InputField TableOne_1;
    InputField TableOne_2;
    InputField TableOne_3;
    InputField TableOne_4;
    InputField TableOne_5;
    InputField TableOne_6;
    /// <summary>
    /// For slots 1 to 6, Start adds the children Count1 to Count6 of S1_Content; each column made
    /// by AddBtn then adds its own Count1 cell. The other five lists follow the same scheme with
    /// their own SN_Content and CountN.
    /// </summary>
    public List<InputField> List_TableOne;

    InputField TableTwo_1;
    InputField TableTwo_2;
    InputField TableTwo_3;
    InputField TableTwo_4;
    InputField TableTwo_5;
    InputField TableTwo_6;

    public List<InputField> List_TableTwo;

    InputField TableThree_1;
    InputField TableThree_2;
    InputField TableThree_3;
    InputField TableThree_4;
    InputField TableThree_5;
    InputField TableThree_6;

    public List<InputField> List_TableThree;

    InputField TableFour_1;
    InputField TableFour_2;
    InputField TableFour_3;
    InputField TableFour_4;
    InputField TableFour_5;
    InputField TableFour_6;

    public List<InputField> List_TableFour;

    InputField TableFive_1;
    InputField TableFive_2;
    InputField TableFive_3;
    InputField TableFive_4;
    InputField TableFive_5;
    InputField TableFive_6;

    public List<InputField> List_TableFive;
    InputField TableSix_1;
    InputField TableSix_2;
    InputField TableSix_3;
    InputField TableSix_4;
    InputField TableSix_5;
    InputField TableSix_6;
    public List<InputField> List_TableSix;

    public GameObject Table;
    public GameObject PanelMain;
    public GameObject ScrollView;
    public GameObject _PanelTitle;
    /// <summary>
    /// Private and found in Start; OnDrag gives it the same sizeDelta as the title panel.
    /// </summary>
    GameObject ImageMid;
    public GameObject Mid;
    public GameObject Scrollbar_Horizontal;
    public GameObject Panel;
    public GameObject Viewport;

    public Scrollbar Scrollbar_Horizontal_Scrollbar;//滚动条组件.   

    public int Index;//表头个数.

    public int RecordDataIndex;//当前表格记录数据个数.

    /// <summary>
    /// Nothing in this class assigns it, so it stays 0 and AddBtn places column k at x = 31 * (k -
    /// 6).
    /// </summary>
    float UI_PosX;//UI初始位置.

    /// <summary>
    /// A 1-based record slot. ClearBtn sets it to 1, and DataCollection writes slot RecordIndex - 1
    /// and, on the later path, the slot before it (RecordIndex - 2).
    /// </summary>
    public int RecordIndex;

    /// <summary>
    /// Picks the DataCollection path: false after ClearBtn until the first successful record, then
    /// true.
    /// </summary>
    public bool IsRecordData;

    /// <summary>
    /// AddBtn widens its fMaxWidth by 31 for each added column.
    /// </summary>
    _PanelShow_S Table__PanelShow_S;

    void Start()
    {
        // Transform.Find returns null when a path is missing, so every hard-coded path here must
        // match the scene or the GetComponent call that follows throws.
        Content = GameObject.Find("Canvas").transform.Find("CanvasMain/Content").gameObject;

        TableOne_1 = Content.transform.Find("S1_Content/Count1").GetComponent<InputField>();
        TableOne_2 = Content.transform.Find("S1_Content/Count2").GetComponent<InputField>();
        TableOne_3 = Content.transform.Find("S1_Content/Count3").GetComponent<InputField>();

        TableOne_4 = Content.transform.Find("S1_Content/Count4").GetComponent<InputField>();
        TableOne_5 = Content.transform.Find("S1_Content/Count5").GetComponent<InputField>();
        TableOne_6 = Content.transform.Find("S1_Content/Count6").GetComponent<InputField>();
        TableTwo_1 = Content.transform.Find("S2_Content/Count1").GetComponent<InputField>();

        TableTwo_2 = Content.transform.Find("S2_Content/Count2").GetComponent<InputField>();
        TableTwo_3 = Content.transform.Find("S2_Content/Count3").GetComponent<InputField>();
        TableTwo_4 = Content.transform.Find("S2_Content/Count4").GetComponent<InputField>();
        TableTwo_5 = Content.transform.Find("S2_Content/Count5").GetComponent<InputField>();
        TableTwo_6 = Content.transform.Find("S2_Content/Count6").GetComponent<InputField>();

        TableThree_1 = Content.transform.Find("S3_Content/Count1").GetComponent<InputField>();
        TableThree_2 = Content.transform.Find("S3_Content/Count2").GetComponent<InputField>();

        TableThree_3 = Content.transform.Find("S3_Content/Count3").GetComponent<InputField>();

        TableThree_4 = Content.transform.Find("S3_Content/Count4").GetComponent<InputField>();
        TableThree_5 = Content.transform.Find("S3_Content/Count5").GetComponent<InputField>();
        TableThree_6 = Content.transform.Find("S3_Content/Count6").GetComponent<InputField>();

        TableFour_1 = Content.transform.Find("S4_Content/Count1").GetComponent<InputField>();
        TableFour_2 = Content.transform.Find("S4_Content/Count2").GetComponent<InputField>();
        TableFour_3 = Content.transform.Find("S4_Content/Count3").GetComponent<InputField>();
        TableFour_4 = Content.transform.Find("S4_Content/Count4").GetComponent<InputField>();
        TableFour_5 = Content.transform.Find("S4_Content/Count5").GetComponent<InputField>();
        TableFour_6 = Content.transform.Find("S4_Content/Count6").GetComponent<InputField>();

        TableFive_1 = Content.transform.Find("S5_Content/Count1").GetComponent<InputField>();
        TableFive_2 = Content.transform.Find("S5_Content/Count2").GetComponent<InputField>();
        TableFive_3 = Content.transform.Find("S5_Content/Count3").GetComponent<InputField>();

        TableFive_4 = Content.transform.Find("S5_Content/Count4").GetComponent<InputField>();
        TableFive_5 = Content.transform.Find("S5_Content/Count5").GetComponent<InputField>();
        TableFive_6 = Content.transform.Find("S5_Content/Count6").GetComponent<InputField>();

        TableSix_1 = Content.transform.Find("S6_Content/Count1").GetComponent<InputField>();
        TableSix_2 = Content.transform.Find("S6_Content/Count2").GetComponent<InputField>();
        TableSix_3 = Content.transform.Find("S6_Content/Count3").GetComponent<InputField>();
        TableSix_4 = Content.transform.Find("S6_Content/Count4").GetComponent<InputField>();
        TableSix_5 = Content.transform.Find("S6_Content/Count5").GetComponent<InputField>();
        TableSix_6 = Content.transform.Find("S6_Content/Count6").GetComponent<InputField>();


        //重力加速度g
        List_TableOne.Add(TableOne_1);
        List_TableOne.Add(TableOne_2);
        List_TableOne.Add(TableOne_3);

        List_TableOne.Add(TableOne_4);
        List_TableOne.Add(TableOne_5);
        List_TableOne.Add(TableOne_6);

        //角速度ω
        List_TableTwo.Add(TableTwo_1);

        List_TableTwo.Add(TableTwo_2);
        List_TableTwo.Add(TableTwo_3);

        List_TableTwo.Add(TableTwo_4);
        List_TableTwo.Add(TableTwo_5);
        List_TableTwo.Add(TableTwo_6);

        //小球每转半圈计时t
        List_TableThree.Add(TableThree_1);
        List_TableThree.Add(TableThree_2);
        List_TableThree.Add(TableThree_3);

        List_TableThree.Add(TableThree_4);
        List_TableThree.Add(TableThree_5);
        List_TableThree.Add(TableThree_6);

        //小球每转一圈记录数
        List_TableFour.Add(TableFour_1);
        List_TableFour.Add(TableFour_2);
        List_TableFour.Add(TableFour_3);
        List_TableFour.Add(TableFour_4);
        List_TableFour.Add(TableFour_5);
        List_TableFour.Add(TableFour_6);

        //项点偏离转轴角度θ
        List_TableFive.Add(TableFive_1);
        List_TableFive.Add(TableFive_2);
        List_TableFive.Add(TableFive_3);

        List_TableFive.Add(TableFive_4);
        List_TableFive.Add(TableFive_5);
        List_TableFive.Add(TableFive_6);

        //T^2
        List_TableSix.Add(TableSix_1);
        List_TableSix.Add(TableSix_2);
        List_TableSix.Add(TableSix_3);
        List_TableSix.Add(TableSix_4);
        List_TableSix.Add(TableSix_5);
        List_TableSix.Add(TableSix_6);

        Table = GameObject.Find("Canvas").transform.Find("Table").gameObject;
        PanelMain = Table.transform.Find("PanelMain").gameObject;
        ScrollView = PanelMain.transform.Find("ScrollView").gameObject;
        Viewport = ScrollView.transform.Find("Viewport").gameObject;
        Scrollbar_Horizontal = ScrollView.transform.Find("Scrollbar Horizontal").gameObject;
        _PanelTitle = Table.transform.Find("PanelTitle").gameObject;
        ImageMid = Table.transform.Find("ImageMid").gameObject;
        Mid = Table.transform.Find("Mid").gameObject;
        Panel = PanelMain.transform.Find("Panel").gameObject;
        Scrollbar_Horizontal_Scrollbar = ScrollView.transform.Find("Scrollbar Horizontal").GetComponent<Scrollbar>();

        Table__PanelShow_S = Table.GetComponent<_PanelShow_S>();

        // Sets the viewport's starting size; nothing in this class changes it afterwards.
        Viewport.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(123, 64);
    }
    //数据采集.
    public void DataCollection()
    {
        // No reading is taken while the sphere is still rotating or moving.
        if (Instance018.instances._phy_gao_018.JinShuSphereRotate)
        {
            return;
        }
        if (Instance018.instances._phy_gao_018.JinShuSphereMove)
        {
            return;
        }
        // A sphere that is not back at zero local rotation triggers the prompt from
        // TiShiBuWeiZhengShuQuan and records nothing.
        if (Instance018.instances._phy_gao_018.JinShuSphere.transform.localEulerAngles != Vector3.zero)
        {
            phy_gao_018.TiShiBuWeiZhengShuQuan();
            return;
        }
        // A sphere within 0.01 of x = 0 gives no radius worth recording, so the call stops here.
        if (Mathf.Abs(Instance018.instances._phy_gao_018.JinShuSphere.transform.position.x) <= .01)
        {
            return;
        }

        // Slot RecordIndex - 1 always gets these three values: the upper sphere's height less
        // 0.01, and the absolute x distance of the sphere from the origin.
        List_TableOne[RecordIndex - 1].text = (Instance018.instances._phy_gao_018.UpSphere.transform.position.y - 0.01f).ToString("0.00");
        List_TableTwo[RecordIndex - 1].text = Mathf.Abs(Instance018.instances._phy_gao_018.JinShuSphere.transform.position.x).ToString("0.00");
        // The absolute value of 0.49 * tan(θ), with θ in degrees. For example, θ = 45 gives tan =
        // 1, which is written as "0.49".
        List_TableFive[RecordIndex - 1].text = Mathf.Abs(.49f * Mathf.Tan(Instance018.instances._phy_gao_018.θ * Mathf.Deg2Rad)).ToString("0.00");

        if (RecordIndex == 0)
        {
            return;
        }

        // After the first record, the time, count and derived value go to the previous slot
        // (RecordIndex - 2). This path returns without advancing RecordIndex, so later calls keep
        // refreshing the same pair of slots until ClearBtn runs.
        if (IsRecordData)
        {
            if (!Instance018.instances._phy_gao_018.Text_i.activeSelf)
            {
                return;
            }
            // Proceeds only once the first-record path has reset this value to 0 and Text_i is
            // showing.
            if (Instance018.instances.RecordImageRoundH != 0f)
            {
                return;
            }
            List_TableThree[RecordIndex - 2].text = Instance018.instances._phy_gao_018.time_text.text;
            List_TableFour[RecordIndex - 2].text = Instance018.instances._phy_gao_018.Index.ToString();
            // The value is 0.05 * (6.28 / (T - 0.02))^2 * |x|. For example, T = 2.02 gives 6.28 /
            // 2 = 3.14, which squares to 9.8596; times 0.05 that is 0.49298, and with |x| = 0.5
            // the result is 0.2465, written as "0.25".
            List_TableSix[RecordIndex - 2].text = (.05f * Mathf.Pow(6.28f / (Instance018.instances._phy_gao_018.T - .02f), 2f) * Mathf.Abs(Instance018.instances._phy_gao_018.JinShuSphere.transform.position.x)).ToString("0.00");
            return;
        }

        // On the first-record path, nothing is stored or advanced while the timer's minute hand is
        // still at zero rotation.
        if (Instance018.instances._TimeCtrl.MinHand.transform.localEulerAngles == Vector3.zero)
        {
            return;
        }

        // ClearBtn stores |x| here, so a sphere that was off-centre at clear time also fills the
        // time, count and derived cells of the first slot.
        if (Instance018.instances.RecordImageRoundH != 0f)
        {
            List_TableThree[RecordIndex - 1].text = Instance018.instances._phy_gao_018.time_text.text;
            List_TableFour[RecordIndex - 1].text = Instance018.instances._phy_gao_018.Index.ToString();
            List_TableSix[RecordIndex - 1].text = (.05f * Mathf.Pow(6.28f / (Instance018.instances._phy_gao_018.T - .02f), 2f) * Mathf.Abs(Instance018.instances._phy_gao_018.JinShuSphere.transform.position.x)).ToString("0.00");
        }

        // Zeroing RecordImageRoundH opens the check in the IsRecordData branch, which needs it to
        // be 0, for the calls that follow.
        Instance018.instances.RecordImageRoundH = 0f;
        Instance018.instances.RecordImageRoundTime = 0f;
        Instance018.instances.RecordImageRoundAngle = 0f;
        Instance018.instances.RecordImageRoundT = 0f;
        Instance018.instances.RecordImageRoundTime = 0f;
        // From now on every call takes the IsRecordData branch.
        IsRecordData = true;
        // The counters are advanced through the singleton's DataCtrl018 reference, not through
        // this instance's own fields.
        Instance018.instances._DataCtrl018.RecordDataIndex++;
        Instance018.instances._DataCtrl018.RecordIndex++;

        // BuZhouSix makes BuZhouWu run only on the first record ever taken, not again after a
        // clear.
        if (!Instance018.instances.BuZhouSix)
        {
            phy_gao_018.BuZhouWu();
            Instance018.instances.BuZhouSix = true;
        }
    }
    //清除数据.
    public void ClearBtn()
    {
        // Sends the next DataCollection down the first-record path again.
        IsRecordData = false;

        // These loops use each list's Count, so they also blank the cells of columns added by
        // AddBtn.
        for (int i = 0; i < List_TableOne.Count; i++)
        {
            List_TableOne[i].text = "";
        }
        for (int i = 0; i < List_TableTwo.Count; i++)
        {
            List_TableTwo[i].text = "";
        }
        for (int i = 0; i < List_TableThree.Count; i++)
        {
            List_TableThree[i].text = "";
        }
        for (int i = 0; i < List_TableFour.Count; i++)
        {
            List_TableFour[i].text = "";
        }
        for (int i = 0; i < List_TableFive.Count; i++)
        {
            List_TableFive[i].text = "";
        }
        for (int i = 0; i < List_TableSix.Count; i++)
        {
            List_TableSix[i].text = "";
        }
        RecordDataIndex = 0;

        // Slot numbering restarts at 1, so the next record writes index 0 of each list.
        RecordIndex = 1;

        // Stores the sphere's current radius as a non-zero marker, unless the sphere sits at x =
        // 0, so the first-record path also fills the time, count and derived cells.
        Instance018.instances.RecordImageRoundH = Mathf.Abs(Instance018.instances._phy_gao_018.JinShuSphere.transform.position.x);
    }
    //添加列.
    public void AddBtn()
    {
        // Index counts the header columns; the new column's label and position are taken from it.
        Index = Index + 1;

        // Every added column is 31 units wide, the same step used for the Content width and for
        // the column position below.
        Table__PanelShow_S.fMaxWidth = Table__PanelShow_S.fMaxWidth + 31;

        // Keeps the table's current width and fixes its height at 170.
        Table.GetComponent<RectTransform>().sizeDelta = new Vector2(Table.transform.GetComponent<RectTransform>().rect.width, 170);

        Content.GetComponent<RectTransform>().sizeDelta = new Vector2
            (Content.transform.GetComponent<RectTransform>().rect.width + 31, Content.transform.GetComponent<RectTransform>().rect.height);

        GameObject _InstantiateLeft = Instantiate(Resources.Load("S1_Panel") as GameObject);
        _InstantiateLeft.transform.name = "Count";
        _InstantiateLeft.transform.Find("Text").GetComponent<Text>().text = Index.ToString();
        // Setting transform.parent keeps the world position, so the scale, rotation, position and
        // z depth are set again below.
        _InstantiateLeft.transform.parent = Content.transform;
        _InstantiateLeft.transform.localScale = Vector3.one;
        _InstantiateLeft.transform.localEulerAngles = Vector3.zero;
        // If Index was 6 before this call, it is now 7, and the column goes at x = UI_PosX + 31
        // with y = -8.
        _InstantiateLeft.GetComponent<RectTransform>().anchoredPosition = new Vector2(UI_PosX + 31 * (Index - 6), -8);
        // Resets z to 0, which may have been left non-zero after the world-position reparenting,
        // so the column lies in the plane of its parent.
        _InstantiateLeft.transform.localPosition = new Vector3(_InstantiateLeft.transform.localPosition.x, _InstantiateLeft.transform.localPosition.y, 0);

        // Adds one cell to every list, with Count1 to Count6 going to lists one to six, so a given
        // index is the same slot in all six lists.
        List_TableOne.Add(_InstantiateLeft.transform.Find("Count1").GetComponent<InputField>());
        List_TableTwo.Add(_InstantiateLeft.transform.Find("Count2").GetComponent<InputField>());
        List_TableThree.Add(_InstantiateLeft.transform.Find("Count3").GetComponent<InputField>());
        List_TableFour.Add(_InstantiateLeft.transform.Find("Count4").GetComponent<InputField>());
        List_TableFive.Add(_InstantiateLeft.transform.Find("Count5").GetComponent<InputField>());
        List_TableSix.Add(_InstantiateLeft.transform.Find("Count6").GetComponent<InputField>());
    }

    public void OnDrag()//当滚动条滚动时,总框大小,子框大小一起变化.
    {
        // Matches the frame panels to the table's current width; the scroll view is 92 narrower,
        // and the scrollbar is set to twice the width.
        PanelMain.GetComponent<RectTransform>().sizeDelta = new Vector2
            (Table.GetComponent<RectTransform>().rect.width, PanelMain.GetComponent<RectTransform>().rect.height);

        Panel.GetComponent<RectTransform>().sizeDelta = new Vector2
            (Table.GetComponent<RectTransform>().rect.width, Panel.GetComponent<RectTransform>().rect.height);

        ScrollView.GetComponent<RectTransform>().sizeDelta = new Vector2
            (Table.GetComponent<RectTransform>().rect.width - 92, ScrollView.GetComponent<RectTransform>().rect.height);

        _PanelTitle.GetComponent<RectTransform>().sizeDelta = new Vector2
            (Table.GetComponent<RectTransform>().rect.width, _PanelTitle.GetComponent<RectTransform>().rect.height);

        Mid.GetComponent<RectTransform>().sizeDelta = new Vector2
            (Table.GetComponent<RectTransform>().rect.width, Mid.GetComponent<RectTransform>().rect.height);

        Scrollbar_Horizontal.GetComponent<RectTransform>().sizeDelta = new Vector2
            (Table.GetComponent<RectTransform>().rect.width * 2, Scrollbar_Horizontal.GetComponent<RectTransform>().rect.height);

        ImageMid.GetComponent<RectTransform>().sizeDelta = _PanelTitle.GetComponent<RectTransform>().sizeDelta;

        // Clamps the scroll only when the content is already offset and the scrollbar is away from
        // 0.
        if (Content.transform.GetComponent<RectTransform>().anchoredPosition.x != 0 && Scrollbar_Horizontal_Scrollbar.value != 0)
        {
            // The content width is estimated as 215 + 31 * (Index - 4). For example, with Index =
            // 8 that is 339; with a width of 300 and a content x of -50, 300 >= 289 holds, so x is
            // set to 300 - 339 = -39, which stops the content being dragged past its right edge.
            if (PanelMain.GetComponent<RectTransform>().rect.width >= (215 + 31 * (Index - 4)) + Content.transform.GetComponent<RectTransform>().anchoredPosition.x)
            {
                Content.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(Table.GetComponent<RectTransform>().rect.width - (215 + 31 * (Index - 4)), 0);
            }
        }
    }
}
