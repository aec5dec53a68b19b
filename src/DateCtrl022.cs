/*
 * Fills and maintains a scrollable table of input cells, four rows per column (JuLi, SuDu,
 * DongNeng, ShiNeng), from the click points held by Instance022.instance._phy_gao_022. Start looks
 * up every cell and layout object by name and groups the cells into four parallel lists in which
 * index k always means column k. DataCollection turns the x positions of the click points into
 * JuLi values. It then derives SuDu from neighbouring JuLi values, DongNeng from SuDu and ShiNeng
 * from JuLi. AddBtn appends a column prefab and extends all four lists, ClearBtn and DeletBtn
 * blank cells, and OnDrag resizes the layout to the table's width. The four lists must stay the
 * same length, because several methods index one list with another list's count.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class DateCtrl022 : MonoBehaviour
{
    /// <summary>
    /// Container that holds every column; AddBtn parents each new column here and widens it by 31
    /// per column.
    /// </summary>
    public GameObject Content;

    public InputField JuLi_1;

    public InputField JuLi_2;

    public InputField JuLi_3;

    public InputField JuLi_4;

    public InputField JuLi_5;

    public InputField JuLi_6;

    /// <summary>
    /// Cell k holds the JuLi value of click point k+1, because point 0 goes to JuLi_0 outside the
    /// list. Start appends the six fixed cells and AddBtn appends one per new column.
    /// </summary>
    public System.Collections.Generic.List<InputField> List_JuLi;

    public InputField SuDu_1;

    public InputField SuDu_2;

    public InputField SuDu_3;

    public InputField SuDu_4;

    public InputField SuDu_5;

    public InputField SuDu_6;

    /// <summary>
    /// Parallel to List_JuLi: the same index refers to the same column.
    /// </summary>
    public System.Collections.Generic.List<InputField> List_SuDu;

    public InputField DongNeng_1;

    public InputField DongNeng_2;

    public InputField DongNeng_3;

    public InputField DongNeng_4;

    public InputField DongNeng_5;

    public InputField DongNeng_6;

    public System.Collections.Generic.List<InputField> List_DongNeng;

    public InputField ShiNeng_1;

    public InputField ShiNeng_2;

    public InputField ShiNeng_3;

    public InputField ShiNeng_4;

    public InputField ShiNeng_5;

    public InputField ShiNeng_6;

    public System.Collections.Generic.List<InputField> List_ShiNeng;

    private int DataCollectionIndex;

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

    /// <summary>
    /// Column number: AddBtn increments it, writes it into the new column's label, and uses it for
    /// the column's x position. OnDrag also uses it for the content span.
    /// </summary>
    public int Index;

    /// <summary>
    /// Column index last passed to RecordText by DataCollection; ClearBtn and AddBtn reset it to
    /// Index - 2.
    /// </summary>
    public int RecordAddText;

    /// <summary>
    /// Base x for new columns; AddBtn adds 31 for each column past Index 5.
    /// </summary>
    private float UI_PosX;

    /// <summary>
    /// Set true when DataCollection finishes and false by ClearBtn; while it is false, AddBtn calls
    /// AddText for each new column.
    /// </summary>
    public bool IsRecordData;

    /// <summary>
    /// Kept out of List_JuLi so the list starts at click point 1; JiSuanSpeed uses it as the left
    /// neighbour of index 0.
    /// </summary>
    private InputField JuLi_0;

    private InputField JuLi_Last;

    private InputField SuDu_Last;

    private InputField DongNeng_Last;

    private InputField ShiNeng_Last;

    /// <summary>
    /// AddBtn raises its fMaxWidth by 31 for each added column.
    /// </summary>
    private _PanelShow_S Table__PanelShow_S;

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Start()
    {
        // Content and Table are both found under the same root object; GameObject.Find only
        // returns active objects, so that root must be active when Start runs.
        this.Content = GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33958)).transform.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(46632)).gameObject;
        this.JuLi_0 = this.Content.transform.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(50242)).GetComponent<InputField>();
        this.JuLi_1 = this.Content.transform.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(46736)).GetComponent<InputField>();
        this.JuLi_2 = this.Content.transform.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(46770)).GetComponent<InputField>();
        this.JuLi_3 = this.Content.transform.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(46804)).GetComponent<InputField>();
        this.JuLi_4 = this.Content.transform.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(46842)).GetComponent<InputField>();
        this.JuLi_5 = this.Content.transform.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(46878)).GetComponent<InputField>();
        this.JuLi_6 = this.Content.transform.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(46914)).GetComponent<InputField>();
        // Cells are appended in column order 1 to 6, which DataCollection's index arithmetic
        // relies on; the lists are appended to here, not created.
        this.List_JuLi.Add(this.JuLi_1);
        this.List_JuLi.Add(this.JuLi_2);
        this.List_JuLi.Add(this.JuLi_3);
        this.List_JuLi.Add(this.JuLi_4);
        this.List_JuLi.Add(this.JuLi_5);
        this.List_JuLi.Add(this.JuLi_6);
        this.SuDu_1 = this.Content.transform.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(46948)).GetComponent<InputField>();
        this.SuDu_2 = this.Content.transform.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(46982)).GetComponent<InputField>();
        this.SuDu_3 = this.Content.transform.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(47016)).GetComponent<InputField>();
        this.SuDu_4 = this.Content.transform.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(47054)).GetComponent<InputField>();
        this.SuDu_5 = this.Content.transform.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(47090)).GetComponent<InputField>();
        this.SuDu_6 = this.Content.transform.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(47126)).GetComponent<InputField>();
        this.List_SuDu.Add(this.SuDu_1);
        this.List_SuDu.Add(this.SuDu_2);
        this.List_SuDu.Add(this.SuDu_3);
        this.List_SuDu.Add(this.SuDu_4);
        this.List_SuDu.Add(this.SuDu_5);
        this.List_SuDu.Add(this.SuDu_6);
        this.DongNeng_1 = this.Content.transform.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(47160)).GetComponent<InputField>();
        this.DongNeng_2 = this.Content.transform.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(47202)).GetComponent<InputField>();
        this.DongNeng_3 = this.Content.transform.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(47244)).GetComponent<InputField>();
        this.DongNeng_4 = this.Content.transform.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(47290)).GetComponent<InputField>();
        this.DongNeng_5 = this.Content.transform.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(47334)).GetComponent<InputField>();
        this.DongNeng_6 = this.Content.transform.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(47378)).GetComponent<InputField>();
        this.List_DongNeng.Add(this.DongNeng_1);
        this.List_DongNeng.Add(this.DongNeng_2);
        this.List_DongNeng.Add(this.DongNeng_3);
        this.List_DongNeng.Add(this.DongNeng_4);
        this.List_DongNeng.Add(this.DongNeng_5);
        this.List_DongNeng.Add(this.DongNeng_6);
        this.ShiNeng_1 = this.Content.transform.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(47420)).GetComponent<InputField>();
        this.ShiNeng_2 = this.Content.transform.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(47460)).GetComponent<InputField>();
        this.ShiNeng_3 = this.Content.transform.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(47500)).GetComponent<InputField>();
        this.ShiNeng_4 = this.Content.transform.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(47544)).GetComponent<InputField>();
        this.ShiNeng_5 = this.Content.transform.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(47586)).GetComponent<InputField>();
        this.ShiNeng_6 = this.Content.transform.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(47628)).GetComponent<InputField>();
        this.List_ShiNeng.Add(this.ShiNeng_1);
        this.List_ShiNeng.Add(this.ShiNeng_2);
        this.List_ShiNeng.Add(this.ShiNeng_3);
        this.List_ShiNeng.Add(this.ShiNeng_4);
        this.List_ShiNeng.Add(this.ShiNeng_5);
        this.List_ShiNeng.Add(this.ShiNeng_6);
        this.Table = GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33958)).transform.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11228)).gameObject;
        this.PanelMain = this.Table.transform.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(48152)).gameObject;
        this.ScrollView = this.PanelMain.transform.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(48174)).gameObject;
        this.Viewport = this.ScrollView.transform.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(48212)).gameObject;
        this.Scrollbar_Horizontal = this.ScrollView.transform.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(48232)).gameObject;
        this._PanelTitle = this.Table.transform.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(12476)).gameObject;
        this.Mid = this.Table.transform.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(48290)).gameObject;
        this.Panel = this.PanelMain.transform.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(48300)).gameObject;
        this.Image = this.Table.transform.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(48276)).gameObject;
        // Same child as Scrollbar_Horizontal; its Scrollbar component is kept for OnDrag's value
        // check.
        this.Scrollbar_Horizontal_Scrollbar = this.ScrollView.transform.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(48232)).GetComponent<Scrollbar>();
        this.Table__PanelShow_S = this.Table.GetComponent<_PanelShow_S>();
        // The viewport starts at a fixed 123 by 64; OnDrag resizes the other panels but not this
        // one.
        this.Viewport.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(123f, 64f);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Update()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DataCollection()
    {
        // Collection is refused until the step-four flag is set; the static prompt is shown
        // instead.
        if (Instance022.instance.BuZhouFour == false)
        {
            phy_gao_022.TiShiBuNengCaiJi();
            return;
        }
        // Clearing comes first so each run rebuilds the table from the current points; since it
        // happens before the count check, a call with fewer than four points leaves the table
        // blank.
        this.ClearBtn();
        // Four points give JuLi_0 plus at least three list cells, so every speed index in the
        // later loop has a filled right neighbour.
        if (Instance022.instance._phy_gao_022.ClickPointList.Count < 4)
        {
            return;
        }
        // JuLi value is (x - zero x) / 5, e.g. x 12.5 and zero 2.5 give 2.0.
        this.JuLi_0.text = ((Instance022.instance._phy_gao_022.ClickPointList[0].transform.position.x / 5f) - (Instance022.instance._phy_gao_022.PointZeroPos.position.x / 5f)).ToString(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(51140));
        // Count - 2 maps the last click point to its cell, e.g. 5 points put point 4 into
        // List_JuLi[3]; the lists need at least count - 1 cells.
        this.JuLi_Last = this.List_JuLi[Instance022.instance._phy_gao_022.ClickPointList.Count - 2].GetComponent<InputField>();
        if (this.JuLi_Last.text == "")
        {
            this.JuLi_Last.text = ((Instance022.instance._phy_gao_022.ClickPointList[Instance022.instance._phy_gao_022.ClickPointList.Count - 1].transform.position.x / 5f) - (Instance022.instance._phy_gao_022.PointZeroPos.position.x / 5f)).ToString(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(51140));
        }
        // When the point count differs from the last one recorded, RecordText writes the fixed
        // text into that column's children and blanks the last column's SuDu, DongNeng and ShiNeng
        // cells. The compare limits this to once per change in count.
        if (this.RecordAddText != Instance022.instance._phy_gao_022.ClickPointList.Count - 2)
        {
            this.RecordAddText = Instance022.instance._phy_gao_022.ClickPointList.Count - 2;
            this.RecordText(this.List_SuDu[Instance022.instance._phy_gao_022.ClickPointList.Count - 2].transform.parent.gameObject);
        }
        // Fills cells 0 to count - 3 from points 1 to count - 2; together with the cell filled
        // above, every point after point 0 has a cell.
        for (int k = 0; k < Instance022.instance._phy_gao_022.ClickPointList.Count - 2; k++)
        {
            if (this.List_JuLi[k].text == "")
            {
                this.List_JuLi[k].text = ((Instance022.instance._phy_gao_022.ClickPointList[k + 1].transform.position.x / 5f) - (Instance022.instance._phy_gao_022.PointZeroPos.position.x / 5f)).ToString(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(51140));
            }
        }
        // Must run after the JuLi loop, because JiSuanSpeed reads cells l - 1 and l + 1. Only
        // count - 2 cells get a speed, so the last JuLi cell, which has no right neighbour, gets
        // none.
        for (int l = 0; l < Instance022.instance._phy_gao_022.ClickPointList.Count - 2; l++)
        {
            if (this.List_SuDu[l].text == "")
            {
                this.List_SuDu[l].text = this.JiSuanSpeed(l).ToString(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(51140));
                // Drops the last two characters of the formatted speed; DongNeng then parses this
                // shortened text.
                this.List_SuDu[l].text = this.List_SuDu[l].text.Substring(0, this.List_SuDu[l].text.Length - 2);
            }
            if (this.List_DongNeng[l].text == "")
            {
                // DongNeng is 0.5 * SuDu * SuDu, e.g. SuDu 2 gives 2, before its own last two
                // characters are dropped.
                this.List_DongNeng[l].text = (0.5f * float.Parse(this.List_SuDu[l].text) * float.Parse(this.List_SuDu[l].text)).ToString(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(51140));
                this.List_DongNeng[l].text = this.List_DongNeng[l].text.Substring(0, this.List_DongNeng[l].text.Length - 2);
            }
            if (this.List_ShiNeng[l].text == "")
            {
                // ShiNeng is 9.8 times the JuLi of the same column, e.g. JuLi 0.5 gives 4.9, then
                // shortened the same way.
                this.List_ShiNeng[l].text = (9.8f * float.Parse(this.List_JuLi[l].text)).ToString(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(51140));
                this.List_ShiNeng[l].text = this.List_ShiNeng[l].text.Substring(0, this.List_ShiNeng[l].text.Length - 2);
            }
        }
        this.IsRecordData = true;
        // The step-five prompt runs only once until ClearBtn resets the flag.
        if (Instance022.instance.BuZhouFive == false)
        {
            phy_gao_022.BuZhouWu();
            Instance022.instance.BuZhouFive = true;
        }
        // Overwrites the value ClearBtn stored here with the point count.
        Instance022.instance.RecordLastIndex = Instance022.instance._phy_gao_022.ClickPointList.Count;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ClearBtn()
    {
        // Blanks JuLi_0 and every JuLi cell: the last cell here and the others in the loop.
        this.JuLi_0.text = "";
        this.List_JuLi[this.List_JuLi.Count - 1].text = "";
        for (int i = 0; i < this.List_JuLi.Count - 1; i++)
        {
            this.List_JuLi[i].text = "";
        }
        // These loops stop before the last cell of each list; those cells get the fixed text below
        // instead of being blanked.
        for (int j = 0; j < this.List_SuDu.Count - 1; j++)
        {
            this.List_SuDu[j].text = "";
        }
        for (int k = 0; k < this.List_DongNeng.Count - 1; k++)
        {
            this.List_DongNeng[k].text = "";
        }
        for (int l = 0; l < this.List_ShiNeng.Count - 1; l++)
        {
            this.List_ShiNeng[l].text = "";
        }
        this.DataCollectionIndex = 0;
        this.IsRecordData = false;
        // DongNeng and ShiNeng are indexed with List_SuDu.Count - 1, which relies on all lists
        // having equal length.
        this.List_SuDu[this.List_SuDu.Count - 1].GetComponent<InputField>().text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(7240);
        this.List_DongNeng[this.List_SuDu.Count - 1].GetComponent<InputField>().text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(7240);
        this.List_ShiNeng[this.List_SuDu.Count - 1].GetComponent<InputField>().text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(7240);
        // With this value DataCollection skips RecordText when the point count equals Index, e.g.
        // Index 8 and 8 points.
        this.RecordAddText = this.Index - 2;
        // Takes the number shown in the first child's Text of the last column's object;
        // float.Parse throws if that text is not a number.
        Instance022.instance.RecordLastIndex = float.Parse(this.List_DongNeng[this.List_DongNeng.Count - 1].transform.parent.GetChild(0).GetComponent<Text>().text);
        // Reset so DataCollection shows the step-five prompt again.
        Instance022.instance.BuZhouFive = false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AddBtn()
    {
        // Incremented first so the label and position below use the new number.
        this.Index++;
        this.Table__PanelShow_S.fMaxWidth += 31f;
        RectTransform tableRect = this.Table.GetComponent<RectTransform>();
        Rect rect = this.Table.transform.GetComponent<RectTransform>().rect;
        // The table height is fixed at 139 and its width is kept.
        tableRect.sizeDelta = new Vector2(rect.width, 139f);
        RectTransform contentRect = this.Content.transform.GetComponent<RectTransform>();
        rect = this.Content.transform.GetComponent<RectTransform>().rect;
        // The width is read before sizeDelta changes, so the content grows by exactly 31, e.g. 400
        // becomes 431.
        float width = rect.width + 31f;
        rect = this.Content.transform.GetComponent<RectTransform>().rect;
        contentRect.sizeDelta = new Vector2(width, rect.height);
        // The prefab is loaded from Resources on each call; the cast gives null if the asset is
        // not a GameObject.
        GameObject column = Object.Instantiate<GameObject>(Resources.Load(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(53758)) as GameObject);
        column.transform.name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(48366);
        column.transform.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(626)).GetComponent<Text>().text = this.Index.ToString();
        // Setting transform.parent keeps the world position, so scale, anchored position and z are
        // reset afterwards.
        column.transform.parent = this.Content.transform;
        column.transform.localScale = Vector3.one;
        // x is UI_PosX + 31 * (Index - 5), e.g. Index 7 gives UI_PosX + 62; y is 32.
        column.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(this.UI_PosX + 31 * (this.Index - 5), 32f);
        column.transform.localPosition = new Vector3(column.transform.localPosition.x, column.transform.localPosition.y, 0f);
        // AddText runs before the new cells join the lists, so its blanking hits the previous last
        // column while the new column gets the fixed text.
        if (!this.IsRecordData)
        {
            this.AddText(column);
        }
        // The four cells are appended in the same order to every list, so one index names this
        // column in all of them.
        this.List_JuLi.Add(column.transform.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(48388)).GetComponent<InputField>());
        this.List_SuDu.Add(column.transform.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(48404)).GetComponent<InputField>());
        this.List_DongNeng.Add(column.transform.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(48420)).GetComponent<InputField>());
        this.List_ShiNeng.Add(column.transform.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(48444)).GetComponent<InputField>());
        // Until step five is reached, RecordAddText follows the newest column.
        if (!Instance022.instance.BuZhouFive)
        {
            this.RecordAddText = this.Index - 2;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DeletBtn()
    {
        // -1 means no column is selected, so only the prompt is shown.
        if (Instance022.instance.RecordDeletIndex == -1)
        {
            phy_gao_022.TiShiXuanZhongQingChuShuJu();
        }
        else
        {
            // Blanks all four cells of the selected column; the index must be within the lists.
            this.List_JuLi[Instance022.instance.RecordDeletIndex].text = "";
            this.List_SuDu[Instance022.instance.RecordDeletIndex].text = "";
            this.List_DongNeng[Instance022.instance.RecordDeletIndex].text = "";
            this.List_ShiNeng[Instance022.instance.RecordDeletIndex].text = "";
        }
        // Reset in both branches, so each delete needs a new selection.
        Instance022.instance.RecordDeletIndex = -1;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnDrag()
    {
        // Stretches the panels to the table's width and keeps their heights; ScrollView is 114
        // narrower and the horizontal scrollbar twice as wide.
        this.PanelMain.GetComponent<RectTransform>().sizeDelta = new Vector2(this.Table.GetComponent<RectTransform>().rect.width, this.PanelMain.GetComponent<RectTransform>().rect.height);
        this.Panel.GetComponent<RectTransform>().sizeDelta = new Vector2(this.Table.GetComponent<RectTransform>().rect.width, this.Panel.GetComponent<RectTransform>().rect.height);
        this.ScrollView.GetComponent<RectTransform>().sizeDelta = new Vector2(this.Table.GetComponent<RectTransform>().rect.width - 114f, this.ScrollView.GetComponent<RectTransform>().rect.height);
        this._PanelTitle.GetComponent<RectTransform>().sizeDelta = new Vector2(this.Table.GetComponent<RectTransform>().rect.width, this._PanelTitle.GetComponent<RectTransform>().rect.height);
        this.Mid.GetComponent<RectTransform>().sizeDelta = new Vector2(this.Table.GetComponent<RectTransform>().rect.width, this.Mid.GetComponent<RectTransform>().rect.height);
        this.Scrollbar_Horizontal.GetComponent<RectTransform>().sizeDelta = new Vector2(this.Table.GetComponent<RectTransform>().rect.width * 2f, this.Scrollbar_Horizontal.GetComponent<RectTransform>().rect.height);
        this.Image.GetComponent<RectTransform>().sizeDelta = new Vector2(this.Table.GetComponent<RectTransform>().rect.width, this.Image.GetComponent<RectTransform>().rect.height);
        // The position correction applies only when the content has been scrolled and the
        // scrollbar is not at 0.
        if (this.Content.transform.GetComponent<RectTransform>().anchoredPosition.x != 0f && this.Scrollbar_Horizontal_Scrollbar.value != 0f)
        {
            // The span is 215 + 31 * (Index - 4), e.g. Index 8 gives 339. If PanelMain is at least
            // 339 plus the content x, and the table is 400 wide, the content x becomes 61.
            if (this.PanelMain.GetComponent<RectTransform>().rect.width >= 215 + 31 * (this.Index - 4) + this.Content.transform.GetComponent<RectTransform>().anchoredPosition.x)
            {
                this.Content.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(this.Table.GetComponent<RectTransform>().rect.width - (215 + 31 * (this.Index - 4)), 0f);
            }
        }
    }

    /// <summary>
    /// Returns SuDu for list index Index, i.e. click point Index + 1, as (JuLi[Index + 1] -
    /// JuLi[Index - 1]) / (0.04 * SelectPointJianGe), with JuLi_0 as the left neighbour of index 0.
    /// E.g. 0.30 and 0.10 with SelectPointJianGe 5 give 0.2 / 0.2 = 1.0. The parameter hides the
    /// Index field.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public float JiSuanSpeed(int Index)
    {
        float result;
        if (Index == 0 && this.List_JuLi[Index + 1].text != "" && this.JuLi_0.text != "")
        {
            result = (float.Parse(this.List_JuLi[Index + 1].text) - float.Parse(this.JuLi_0.text)) / (0.04f * Instance022.instance._phy_gao_022.SelectPointJianGe);
        }
        else
        {
            // A blank neighbour, e.g. one cleared by DeletBtn, yields 0 instead of a parse.
            if (this.List_JuLi[Index + 1].text == "" || this.List_JuLi[Index - 1].text == "")
            {
                result = 0f;
            }
            else
            {
                result = (float.Parse(this.List_JuLi[Index + 1].text) - float.Parse(this.List_JuLi[Index - 1].text)) / (0.04f * Instance022.instance._phy_gao_022.SelectPointJianGe);
            }
        }
        return result;
    }

    /// <summary>
    /// Writes the fixed text into children 2, 3 and 4 of the given column, chosen by position, not
    /// name. It then blanks the SuDu, DongNeng and ShiNeng cells of whichever column is currently
    /// last in the lists.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void AddText(GameObject obj)
    {
        obj.transform.GetChild(2).GetComponent<InputField>().text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(7240);
        obj.transform.GetChild(3).GetComponent<InputField>().text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(7240);
        obj.transform.GetChild(4).GetComponent<InputField>().text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(7240);
        this.List_SuDu[this.List_SuDu.Count - 1].transform.GetComponent<InputField>().text = "";
        this.List_DongNeng[this.List_SuDu.Count - 1].transform.GetComponent<InputField>().text = "";
        this.List_ShiNeng[this.List_SuDu.Count - 1].transform.GetComponent<InputField>().text = "";
    }

    /// <summary>
    /// Same effect as AddText but public; DataCollection passes it a column found as the parent of
    /// a SuDu cell.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RecordText(GameObject obj)
    {
        obj.transform.GetChild(2).GetComponent<InputField>().text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(7240);
        obj.transform.GetChild(3).GetComponent<InputField>().text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(7240);
        obj.transform.GetChild(4).GetComponent<InputField>().text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(7240);
        this.List_SuDu[this.List_SuDu.Count - 1].transform.GetComponent<InputField>().text = "";
        this.List_DongNeng[this.List_SuDu.Count - 1].transform.GetComponent<InputField>().text = "";
        this.List_ShiNeng[this.List_SuDu.Count - 1].transform.GetComponent<InputField>().text = "";
    }
}
