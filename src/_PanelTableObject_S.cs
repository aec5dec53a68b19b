/*
 * Builds and maintains an on-screen data table for a LabObjectTable record set, in one of two
 * layouts chosen by strType: "ZaoZhiJi_D4" lays each record out as a horizontal row inside
 * gmeScrollView, while "单轴实验" lays each record out as a vertical strip inside gmeScrollView_H.
 * Awake creates the LabObjectTable and registers it in Lab3D.labObjs. Start rebuilds headers and
 * record lines from prefabs under Resources. Update clamps scrolling and redraws the grid lines
 * each frame. Adding, deleting and toggling records change the columns' recordDatas lists and the
 * matching line objects together, so the child order under the content objects must stay equal to
 * the record index.
 */
using HighlightingSystem;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class _PanelTableObject_S : MonoBehaviour
{
    //////////////
    //参数设置
    //////////////
    //1
    public Text textTitle;
    /// <summary>
    /// Objects of the "ZaoZhiJi_D4" layout, down to textTitleXuHao. gmeTableContent receives one
    /// line object per record and gmePanelTableTopGroup one header cell per column. gmePanelVLines
    /// holds the vertical grid lines cloned from gmePanelVLineSource, and DealTopBottomLine sizes
    /// and moves gmePanelTopLine and gmePanelBottomLine.
    /// </summary>
    public GameObject gmeScrollView;
    public GameObject gmeViewPort;
    public GameObject gmeTableContent;
    public GameObject gmePanelTableTop;
    public GameObject gmePanelTableXuHao;
    public GameObject gmePanelTableTopGroup;
    public GameObject gmePanelTopLine;
    public GameObject gmePanelBottomLine;
    public GameObject gmePanelVLines;
    public GameObject gmePanelVLineSource;
    public Text textTitleXuHao;
    //2
    public GameObject gmeScrollView_H;
    /// <summary>
    /// Counterparts for the "单轴实验" layout. gmeTableContent_H holds one vertical strip per record,
    /// and gmePanelTableTop_H is kept at x −80 and follows the content vertically. The three
    /// gmePanelBottomLine_H objects are the vertical borders placed by DealTopBottomLine.
    /// </summary>
    public GameObject gmeViewPort_H;
    public GameObject gmeTableContent_H;
    public GameObject gmePanelTableTop_H;
    public GameObject gmePanelTableXuHao_H;
    public GameObject gmePanelTableTopGroup_H;
    public GameObject gmePanelBottomLine_H;
    public GameObject gmePanelBottomLine_H1;
    public GameObject gmePanelBottomLine_H2;
    public GameObject gmePanelVLines_H;
    public GameObject gmePanelVLineSource_H;
    public Text textTitleXuHao_H;
    /// <summary>
    /// Model shared by reference with every line object, every data cell and the settings panel. It
    /// is created in Awake, and everything Start draws comes from its strType, columns, colours and
    /// isDrawLine.
    /// </summary>
    public LabObjectTable labObjTable;
    /// <summary>
    /// True only while Start runs. ChangeToggle returns at once while it is set, so assigning
    /// Toggle.isOn during a rebuild (which raises the toggle's onValueChanged in Unity UI) cannot
    /// write back into the records.
    /// </summary>
    bool isStarting;

    /// <summary>
    /// 初始化
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Awake()
    {
        //新建对象
        labObjTable = new LabObjectTable();
        // The model keeps the panel's object and its RectTransform size; Update refreshes fWidth
        // and fHeight every frame afterwards.
        labObjTable.gmeObj = gameObject;
        labObjTable.fWidth = gameObject.GetComponent<RectTransform>().rect.width;
        labObjTable.fHeight = gameObject.GetComponent<RectTransform>().rect.height;
        // Registered here and removed in OnDestroy, so Lab3D.labObjs holds this model only while
        // the panel exists. Awake sets no strType or columns, so whatever configures labObjTable
        // has to do it before Start runs for the right layout to be built.
        Lab3D.labObjs.Add(labObjTable);
        // Every table panel gets the same name "_Table_", so the name alone does not tell two
        // tables apart.
        gameObject.name = "_Table_";
    }

    /// <summary>
    /// 在第1帧之前执行
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Start()
    {
        // Resets the panel to a fixed spot on each call, including the rebuild triggered by
        // DeleteAllLine, so a panel the user moved jumps back to (−98, 133).
        gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(-98, 133);
        // Cleared again at the end of Start; between the two, ChangeToggle ignores calls.
        isStarting = true;
        // Only "ZaoZhiJi_D4" shows the row layout. Every other strType, not only "单轴实验", shows the
        // _H scroll view, though content is built below only for those two types.
        if (labObjTable.strType == "ZaoZhiJi_D4")
        {
            gmeScrollView.SetActive(true);
            gmeScrollView_H.SetActive(false);
        }
        else
        {
            gmeScrollView.SetActive(false);
            gmeScrollView_H.SetActive(true);
        }

        //清空
        for (int i = gmePanelTableTopGroup.transform.childCount - 1; i >= 0; i--)
        {
            // Children are removed from last to first so the remaining indices don't shift.
            // DestroyImmediate detaches them at once, whereas Destroy would leave them counted
            // until the end of the frame and break the childCount-based sizing further down.
            DestroyImmediate(gmePanelTableTopGroup.transform.GetChild(i).gameObject);
        }
        for (int i = gmeTableContent.transform.childCount - 1; i >= 0; i--)
        {
            DestroyImmediate(gmeTableContent.transform.GetChild(i).gameObject);
        }
        for (int i = gmePanelTableTopGroup_H.transform.childCount - 1; i >= 0; i--)
        {
            DestroyImmediate(gmePanelTableTopGroup_H.transform.GetChild(i).gameObject);
        }
        for (int i = gmeTableContent_H.transform.childCount - 1; i >= 0; i--)
        {
            DestroyImmediate(gmeTableContent_H.transform.GetChild(i).gameObject);
        }

        if (labObjTable.strType == "ZaoZhiJi_D4")
        {
            // The panel and viewport backgrounds take the smallest alpha among ColTitleBG,
            // ColXuHaoBG and every column's ColBG. For example, alphas 0.9, 0.8, 0.6 and 1 give
            // 0.6, so the frame is never more opaque than the most transparent cell.
            float fAlpha = labObjTable.ColTitleBG.a;
            if (fAlpha > labObjTable.ColXuHaoBG.a) fAlpha = labObjTable.ColXuHaoBG.a;
            for (int i = 0; i < labObjTable.columns.Count; i++)
            {
                if (fAlpha > labObjTable.columns[i].ColBG.a) fAlpha = labObjTable.columns[i].ColBG.a;
            }
            // Only alpha is replaced; the panel keeps its own RGB.
            Color colPanel = GetComponent<Image>().color;
            GetComponent<Image>().color = new Color(colPanel.r, colPanel.g, colPanel.b, fAlpha);
            // The number-column header shares the title background and font colours with the
            // column headers built below.
            gmePanelTableXuHao.GetComponent<Image>().color = labObjTable.ColTitleBG;
            textTitleXuHao.color = labObjTable.ColTitleFont;

            //创建列表标题
            for (int i = 0; i < labObjTable.columns.Count; i++)
            {
                // One header cell per column, named by column index. In this layout the header
                // text is only strShowDW, while the 单轴实验 layout puts strShowName in front of it.
                GameObject gmeNewObj = Instantiate(Resources.Load("labUI/_PanelTableObject/_PanelTableTop"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                gmeNewObj.name = "_PanelTableTop_Col_" + i;
                gmeNewObj.transform.SetParent(gmePanelTableTopGroup.transform);
                gmeNewObj.transform.localScale = new Vector3(1, 1, 1);
                gmeNewObj.GetComponent<Image>().color = labObjTable.ColTitleBG;
                Lab3D.GetChildGameObjectByName(gmeNewObj, "Text").GetComponent<Text>().color = labObjTable.ColTitleFont;
                Lab3D.GetChildGameObjectByName(gmeNewObj, "Text").GetComponent<Text>().text = labObjTable.columns[i].strShowDW;
                Lab3D.GetChildGameObjectByName(gmeNewObj, "Text").GetComponent<Text>().color = labObjTable.ColTitleFont;
            }
            Color colViewPort = gmeViewPort.GetComponent<Image>().color;
            gmeViewPort.GetComponent<Image>().color = new Color(colViewPort.r, colViewPort.g, colViewPort.b, fAlpha);

            //列表数据
            if (labObjTable.columns.Count > 0)
            {
                // Column 0's recordDatas count is taken as the row count, and every column is
                // indexed with the same i below. All columns are therefore expected to hold the
                // same number of records, which OnButtonRecordClick and DeleteSelectedLine keep by
                // adding and removing in every column.
                for (int i = 0; i < labObjTable.columns[0].recordDatas.Count; i++)
                {
                    GameObject gmeNewObj = Instantiate(Resources.Load("labUI/_PanelTableObject/_PanelTableObjectLine_S"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                    gmeNewObj.name = "_PanelTableObjectLine_S_" + i;
                    gmeNewObj.transform.SetParent(gmeTableContent.transform);
                    gmeNewObj.transform.localScale = new Vector3(1, 1, 1);
                    // The line object gets this panel, its row index and the shared model; index
                    // must match the record's position in recordDatas.
                    gmeNewObj.GetComponent<PanelTableObjectLine_S>().gmeContent = gameObject;
                    gmeNewObj.GetComponent<PanelTableObjectLine_S>().index = i;
                    gmeNewObj.GetComponent<PanelTableObjectLine_S>().labObjTable = labObjTable;

                    // PanelXuHao1 is transparent when isDrawLine is off. Otherwise it takes the
                    // grid-line colour used everywhere in this class: ColTitleFont with RGB scaled
                    // by 0.8 and alpha unchanged, e.g. (1, 1, 1, 1) becomes (0.8, 0.8, 0.8, 1).
                    if (labObjTable.isDrawLine == false)
                    {
                        Lab3D.GetChildGameObjectByName(gmeNewObj, "PanelXuHao1").GetComponent<Image>().color = new Color(0, 0, 0, 0);
                    }
                    else
                    {
                        Lab3D.GetChildGameObjectByName(gmeNewObj, "PanelXuHao1").GetComponent<Image>().color = new Color(labObjTable.ColTitleFont.r * 0.8f, labObjTable.ColTitleFont.g * 0.8f, labObjTable.ColTitleFont.b * 0.8f, labObjTable.ColTitleFont.a);
                    }
                    // The toggle mirrors column 0's isOn. The shown row number is 1-based (i + 1),
                    // while index and the record position stay 0-based.
                    Lab3D.GetChildGameObjectByName(gmeNewObj, "toggleUse").GetComponent<Toggle>().isOn = labObjTable.columns[0].recordDatas[i].isOn;
                    Lab3D.GetChildGameObjectByName(gmeNewObj, "Text").GetComponent<Text>().text = (i + 1).ToString();
                    Lab3D.GetChildGameObjectByName(gmeNewObj, "Text").GetComponent<Text>().color = labObjTable.ColXuHaoFont;
                    Lab3D.GetChildGameObjectByName(gmeNewObj, "PanelXuHao").GetComponent<Image>().color = labObjTable.ColXuHaoBG;

                    for (int j = 0; j < labObjTable.columns.Count; j++)
                    {
                        // Each column j gets a background and a text cell at x = 55 + 65·j, so the
                        // first 55 units hold the row number. With three columns they sit at 55,
                        // 120 and 185, and the row is 250 wide; the text sits 0.5 higher than its
                        // background (−10 against −10.5).
                        GameObject gmeNewBG = Instantiate(Resources.Load("labUI/_PanelTableObject/_PanelTableLine_BG"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                        gmeNewBG.name = "_PanelTableLine_BG" + j;
                        gmeNewBG.transform.SetParent(gmeNewObj.transform);
                        gmeNewBG.transform.localScale = new Vector3(1, 1, 1);
                        gmeNewBG.GetComponent<RectTransform>().anchoredPosition = new Vector2(55 + j * 65, -10.5f);
                        gmeNewBG.GetComponent<Image>().color = labObjTable.columns[j].ColBG;

                        GameObject gmeNewObj1 = Instantiate(Resources.Load("labUI/_PanelTableObject/_PanelTableLine_TextData"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                        // The name "Text" + j is what the recolouring loop below and ChangeToggle
                        // parse to find the column, so it must keep this form.
                        gmeNewObj1.name = "Text" + j;
                        gmeNewObj1.transform.SetParent(gmeNewObj.transform);
                        gmeNewObj1.transform.localScale = new Vector3(1, 1, 1);
                        gmeNewObj1.GetComponent<RectTransform>().anchoredPosition = new Vector2(55 + j * 65, -10);
                        // Rebuilt cells use fData's default ToString, while cells added by
                        // OnButtonRecordClick use "0.00", so 1.5 shows as 1.50 when recorded and
                        // as 1.5 after a rebuild.
                        gmeNewObj1.GetComponent<UnityEngine.UI.Text>().text = labObjTable.columns[j].recordDatas[i].fData.ToString();
                        gmeNewObj1.GetComponent<PanelTableLine_TextData_S>().gmeTableLine = gmeNewObj;
                        gmeNewObj1.GetComponent<PanelTableLine_TextData_S>().iRow = i;
                        gmeNewObj1.GetComponent<PanelTableLine_TextData_S>().iCol = j;
                        gmeNewObj1.GetComponent<PanelTableLine_TextData_S>().labObjTable = labObjTable;
                        gmeNewObj1.GetComponent<UnityEngine.UI.Text>().color = labObjTable.columns[j].ColFont;
                    }

                    // Recolours every Text child of the finished row. A record with isOn false
                    // greys all of them to (0.5, 0.5, 0.5); otherwise the child named exactly
                    // "Text" (the row number) gets ColXuHaoFont, and each "Text" + j cell gets its
                    // column's ColFont.
                    for (int k = 0; k < gmeNewObj.transform.childCount; k++)
                    {
                        GameObject gmeData = gmeNewObj.transform.GetChild(k).gameObject;
                        if (gmeData.GetComponent<Text>() != null)
                        {
                            if (!labObjTable.columns[0].recordDatas[i].isOn)
                            {
                                //灰掉
                                gmeData.GetComponent<Text>().color = new Color(0.5f, 0.5f, 0.5f);
                            }
                            else if (gmeData.name == "Text")
                            {
                                gmeData.GetComponent<Text>().color = labObjTable.ColXuHaoFont;
                            }
                            else if (gmeData.name.StartsWith("Text"))
                            {
                                // Takes the characters after the last 't'. For "Text12",
                                // LastIndexOf gives 3, so the substring starts at 4 with length 6
                                // − 3 − 1 = 2 and yields "12"; int.Parse throws if that suffix is
                                // not a number.
                                string strCol = gmeData.name.Substring(gmeData.name.LastIndexOf("t") + 1, gmeData.name.Length - gmeData.name.LastIndexOf("t") - 1);
                                gmeData.GetComponent<Text>().color = labObjTable.columns[int.Parse(strCol)].ColFont;
                            }
                        }
                    }
                }
            }
            // Content has one row per child: width 55 + 65 × columns and height rows × 19.5, e.g.
            // three columns and four rows give 250 × 78. The GridLayoutGroup cell is one full row,
            // and resetting anchoredPosition scrolls back to the start.
            gmeTableContent.GetComponent<RectTransform>().sizeDelta = new Vector2((55 + 65 * labObjTable.columns.Count), gmeTableContent.transform.childCount * 19.5f);
            gmeTableContent.GetComponent<GridLayoutGroup>().cellSize = new Vector2((55 + 65 * labObjTable.columns.Count), 19.5f);
            gmeTableContent.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
            // Lines are drawn after sizing because both methods read the content rect and child
            // count set just above.
            DealTopBottomLine();
            DealPanelVLine();
        }
        else if (labObjTable.strType == "单轴实验")
        {
            // Same smallest-alpha rule as the row layout, applied to the _H panel and viewport.
            float fAlpha = labObjTable.ColTitleBG.a;
            if (fAlpha > labObjTable.ColXuHaoBG.a) fAlpha = labObjTable.ColXuHaoBG.a;
            for (int i = 0; i < labObjTable.columns.Count; i++)
            {
                if (fAlpha > labObjTable.columns[i].ColBG.a) fAlpha = labObjTable.columns[i].ColBG.a;
            }
            Color colPanel = GetComponent<Image>().color;
            GetComponent<Image>().color = new Color(colPanel.r, colPanel.g, colPanel.b, fAlpha);
            gmePanelTableXuHao_H.GetComponent<Image>().color = labObjTable.ColTitleBG;
            textTitleXuHao_H.color = labObjTable.ColTitleFont;

            //参列表
            //创建列表标题
            for (int i = 0; i < labObjTable.columns.Count; i++)
            {
                // Header cells use the _H prefab and show strShowName followed directly by
                // strShowDW.
                GameObject gmeNewObj = Instantiate(Resources.Load("labUI/_PanelTableObject/_PanelTableTop_H"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                gmeNewObj.name = "_PanelTableTop_Col_" + i;
                gmeNewObj.transform.SetParent(gmePanelTableTopGroup_H.transform);
                gmeNewObj.transform.localScale = new Vector3(1, 1, 1);
                gmeNewObj.GetComponent<Image>().color = labObjTable.ColTitleBG;
                Lab3D.GetChildGameObjectByName(gmeNewObj, "Text").GetComponent<Text>().text = labObjTable.columns[i].strShowName + labObjTable.columns[i].strShowDW;
                Lab3D.GetChildGameObjectByName(gmeNewObj, "Text").GetComponent<Text>().color = labObjTable.ColTitleFont;
            }
            Color colViewPort = gmeViewPort_H.GetComponent<Image>().color;
            gmeViewPort_H.GetComponent<Image>().color = new Color(colViewPort.r, colViewPort.g, colViewPort.b, fAlpha);

            //列表数据
            if (labObjTable.columns.Count > 0)
            {
                for (int i = 0; i < labObjTable.columns[0].recordDatas.Count; i++)
                {
                    GameObject gmeNewObj = Instantiate(Resources.Load("labUI/_PanelTableObject/_PanelTableObjectLine_H"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                    // Strips of this layout are named without the _S part; the code here never
                    // looks them up by name.
                    gmeNewObj.name = "_PanelTableObjectLine_" + i;
                    gmeNewObj.transform.SetParent(gmeTableContent_H.transform);
                    gmeNewObj.transform.localScale = new Vector3(1, 1, 1);
                    gmeNewObj.GetComponent<PanelTableObjectLine_S>().gmeContent = gameObject;
                    gmeNewObj.GetComponent<PanelTableObjectLine_S>().index = i;
                    gmeNewObj.GetComponent<PanelTableObjectLine_S>().labObjTable = labObjTable;

                    //底部线
                    if (labObjTable.isDrawLine == false)
                    {
                        Lab3D.GetChildGameObjectByName(gmeNewObj, "PanelXuHao1").GetComponent<Image>().color = new Color(0, 0, 0, 0);
                    }
                    else
                    {
                        Lab3D.GetChildGameObjectByName(gmeNewObj, "PanelXuHao1").GetComponent<Image>().color = new Color(labObjTable.ColTitleFont.r * 0.8f, labObjTable.ColTitleFont.g * 0.8f, labObjTable.ColTitleFont.b * 0.8f, labObjTable.ColTitleFont.a);
                    }
                    Lab3D.GetChildGameObjectByName(gmeNewObj, "toggleUse").GetComponent<Toggle>().isOn = labObjTable.columns[0].recordDatas[i].isOn;
                    Lab3D.GetChildGameObjectByName(gmeNewObj, "Text").GetComponent<Text>().text = (i + 1).ToString();
                    Lab3D.GetChildGameObjectByName(gmeNewObj, "Text").GetComponent<Text>().color = labObjTable.ColXuHaoFont;
                    Lab3D.GetChildGameObjectByName(gmeNewObj, "PanelXuHao").GetComponent<Image>().color = labObjTable.ColXuHaoBG;

                    for (int j = 0; j < labObjTable.columns.Count; j++)
                    {
                        GameObject gmeNewBG = Instantiate(Resources.Load("labUI/_PanelTableObject/_PanelTableLine_BG"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                        gmeNewBG.name = "_PanelTableLine_BG" + j;
                        gmeNewBG.transform.SetParent(gmeNewObj.transform);
                        gmeNewBG.transform.localScale = new Vector3(1, 1, 1);
                        // Here column j stacks downward: the background sits at y = −19.5·(j + 1)
                        // − 10.5 and the text 0.5 higher. Column 0 is at −30 and column 1 at
                        // −49.5, leaving the first 19.5-unit band at the top of the strip for the
                        // prefab's own children.
                        gmeNewBG.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -19.5f * (j + 1) - 10.5f);
                        gmeNewBG.GetComponent<Image>().color = labObjTable.columns[j].ColBG;

                        GameObject gmeNewObj1 = Instantiate(Resources.Load("labUI/_PanelTableObject/_PanelTableLine_TextData"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                        gmeNewObj1.name = "Text" + j;
                        gmeNewObj1.transform.SetParent(gmeNewObj.transform);
                        gmeNewObj1.transform.localScale = new Vector3(1, 1, 1);
                        gmeNewObj1.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -19.5f * (j + 1) - 10f);
                        gmeNewObj1.GetComponent<UnityEngine.UI.Text>().text = labObjTable.columns[j].recordDatas[i].fData.ToString();
                        gmeNewObj1.GetComponent<PanelTableLine_TextData_S>().gmeTableLine = gmeNewObj;
                        gmeNewObj1.GetComponent<PanelTableLine_TextData_S>().iRow = i;
                        gmeNewObj1.GetComponent<PanelTableLine_TextData_S>().iCol = j;
                        gmeNewObj1.GetComponent<PanelTableLine_TextData_S>().labObjTable = labObjTable;
                        gmeNewObj1.GetComponent<UnityEngine.UI.Text>().color = labObjTable.columns[j].ColFont;
                    }

                    for (int k = 0; k < gmeNewObj.transform.childCount; k++)
                    {
                        GameObject gmeData = gmeNewObj.transform.GetChild(k).gameObject;
                        if (gmeData.GetComponent<Text>() != null)
                        {
                            if (!labObjTable.columns[0].recordDatas[i].isOn)
                            {
                                //灰掉
                                gmeData.GetComponent<Text>().color = new Color(0.5f, 0.5f, 0.5f);
                            }
                            else if (gmeData.name == "Text")
                            {
                                gmeData.GetComponent<Text>().color = labObjTable.ColXuHaoFont;
                            }
                            else if (gmeData.name.StartsWith("Text"))
                            {
                                string strCol = gmeData.name.Substring(gmeData.name.LastIndexOf("t") + 1, gmeData.name.Length - gmeData.name.LastIndexOf("t") - 1);
                                gmeData.GetComponent<Text>().color = labObjTable.columns[int.Parse(strCol)].ColFont;
                            }
                        }
                    }
                }
            }
            // Content grows sideways: width is strips × 65 and height is (columns + 1) × 19.5, the
            // extra band being the one above the first value. Three columns and five records give
            // 325 × 78, and each grid cell is one 65 × 78 strip.
            gmeTableContent_H.GetComponent<RectTransform>().sizeDelta = new Vector2(gmeTableContent_H.transform.childCount * 65f, (labObjTable.columns.Count + 1) * 19.5f);
            gmeTableContent_H.GetComponent<GridLayoutGroup>().cellSize = new Vector2(65f, (labObjTable.columns.Count + 1) * 19.5f);
            gmeTableContent_H.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
            DealTopBottomLine();
            DealPanelVLine();
        }
        // From here ChangeToggle applies toggle changes again.
        isStarting = false;
    }

    /// <summary>
    /// 更新
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Update()
    {
        // Copies the panel's anchored position into the model first, and its world position,
        // rotation and size at the end, so the model mirrors the panel every frame.
        labObjTable.anchoredPosition = gameObject.GetComponent<RectTransform>().anchoredPosition;

        //回弹
        if (labObjTable.strType == "ZaoZhiJi_D4")
        {
            // Horizontal snap-back: if the content's right edge (width + x) falls inside the view,
            // x is set to viewWidth − contentWidth. For example, view 300, content 500 and x −250
            // give 250 < 300, so x becomes −200; content narrower than the view is pinned at x 0
            // instead.
            if ((gmeTableContent.GetComponent<RectTransform>().rect.width + gmeTableContent.GetComponent<RectTransform>().anchoredPosition.x) < gmeScrollView.GetComponent<RectTransform>().rect.width)
            {
                gmeTableContent.GetComponent<RectTransform>().anchoredPosition = new Vector2((gmeScrollView.GetComponent<RectTransform>().rect.width - gmeTableContent.GetComponent<RectTransform>().rect.width), gmeTableContent.GetComponent<RectTransform>().anchoredPosition.y);
                if (gmeTableContent.GetComponent<RectTransform>().rect.width < gmeScrollView.GetComponent<RectTransform>().rect.width)
                {
                    gmeTableContent.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, gmeTableContent.GetComponent<RectTransform>().anchoredPosition.y);
                }
            }
            // Vertical counterpart, with y growing as the content scrolls up: when height − y is
            // below the view height, y becomes height − viewHeight, or 0 if the content is shorter
            // than the view.
            if ((gmeTableContent.GetComponent<RectTransform>().rect.height - gmeTableContent.GetComponent<RectTransform>().anchoredPosition.y) < gmeScrollView.GetComponent<RectTransform>().rect.height)
            {
                gmeTableContent.GetComponent<RectTransform>().anchoredPosition = new Vector2(gmeTableContent.GetComponent<RectTransform>().anchoredPosition.x, (gmeTableContent.GetComponent<RectTransform>().rect.height - gmeScrollView.GetComponent<RectTransform>().rect.height));
                if (gmeTableContent.GetComponent<RectTransform>().rect.height < gmeScrollView.GetComponent<RectTransform>().rect.height)
                {
                    gmeTableContent.GetComponent<RectTransform>().anchoredPosition = new Vector2(gmeTableContent.GetComponent<RectTransform>().anchoredPosition.x, 0);
                }
            }
            // The header row follows the content horizontally only and keeps its own y.
            gmePanelTableTop.GetComponent<RectTransform>().anchoredPosition = new Vector2(gmeTableContent.GetComponent<RectTransform>().anchoredPosition.x, gmePanelTableTop.GetComponent<RectTransform>().anchoredPosition.y);
        }
        else if (labObjTable.strType == "单轴实验")
        {
            if ((gmeTableContent_H.GetComponent<RectTransform>().rect.width + gmeTableContent_H.GetComponent<RectTransform>().anchoredPosition.x) < gmeScrollView_H.GetComponent<RectTransform>().rect.width)
            {
                gmeTableContent_H.GetComponent<RectTransform>().anchoredPosition = new Vector2((gmeScrollView_H.GetComponent<RectTransform>().rect.width - gmeTableContent_H.GetComponent<RectTransform>().rect.width), gmeTableContent_H.GetComponent<RectTransform>().anchoredPosition.y);
                if (gmeTableContent_H.GetComponent<RectTransform>().rect.width < gmeScrollView_H.GetComponent<RectTransform>().rect.width)
                {
                    gmeTableContent_H.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, gmeTableContent_H.GetComponent<RectTransform>().anchoredPosition.y);
                }
            }
            if ((gmeTableContent_H.GetComponent<RectTransform>().rect.height - gmeTableContent_H.GetComponent<RectTransform>().anchoredPosition.y) < gmeScrollView_H.GetComponent<RectTransform>().rect.height)
            {
                gmeTableContent_H.GetComponent<RectTransform>().anchoredPosition = new Vector2(gmeTableContent_H.GetComponent<RectTransform>().anchoredPosition.x, (gmeTableContent_H.GetComponent<RectTransform>().rect.height - gmeScrollView_H.GetComponent<RectTransform>().rect.height));
                if (gmeTableContent_H.GetComponent<RectTransform>().rect.height < gmeScrollView_H.GetComponent<RectTransform>().rect.height)
                {
                    gmeTableContent_H.GetComponent<RectTransform>().anchoredPosition = new Vector2(gmeTableContent_H.GetComponent<RectTransform>().anchoredPosition.x, 0);
                }
            }
            // In this layout the header stays at x −80 and follows the content vertically.
            gmePanelTableTop_H.GetComponent<RectTransform>().anchoredPosition = new Vector2(-80, gmeTableContent_H.GetComponent<RectTransform>().anchoredPosition.y);
        }

        // Both line methods run every frame, so DealPanelVLine destroys and re-creates all
        // vertical line objects on each Update, and their positions track the current scroll
        // offset.
        DealPanelVLine();
        DealTopBottomLine();
        labObjTable.position0 = transform.position;
        labObjTable.eulerAngles0 = transform.eulerAngles;
        labObjTable.fWidth = gameObject.GetComponent<RectTransform>().rect.width;
        labObjTable.fHeight = gameObject.GetComponent<RectTransform>().rect.height;
    }


    //////////////
    //表格操作
    //////////////
    public void SelectNull()
    {
        // Clears the selection flag on every line of gmeTableContent and paints each line the
        // fixed unselected colour (36, 36, 36) with alpha 128 out of 255; lines under
        // gmeTableContent_H are not touched.
        for (int i = 0; i < gmeTableContent.transform.childCount; i++)
        {
            gmeTableContent.transform.GetChild(i).gameObject.GetComponent<PanelTableObjectLine_S>().isSelected = false;
            gmeTableContent.transform.GetChild(i).gameObject.GetComponent<Image>().color = new Color(36 / 255f, 36 / 255f, 36 / 255f, 128 / 255f);
        }
    }

    public void DeleteSelectedLine()
    {
        // The child index i is used as the record index in every column, which matches because
        // lines are added in record order. DestroyImmediate makes childCount drop at once, so the
        // renumbering loop below sees only the remaining lines.
        for (int i = 0; i < gmeTableContent.transform.childCount; i++)
        {
            if (gmeTableContent.transform.GetChild(i).gameObject.GetComponent<PanelTableObjectLine_S>().isSelected)
            {
                DestroyImmediate(gmeTableContent.transform.GetChild(i).gameObject);
                for (int j = 0; j < labObjTable.columns.Count; j++)
                {
                    labObjTable.columns[j].recordDatas.RemoveAt(i);
                }
                // Only the first selected line is removed per call.
                break;
            }
        }
        //renew
        for (int i = 0; i < gmeTableContent.transform.childCount; i++)
        {
            Lab3D.GetChildGameObjectByName(gmeTableContent.transform.GetChild(i).gameObject, "Text").GetComponent<Text>().text = (i + 1).ToString();
            Lab3D.GetChildGameObjectByName(gmeTableContent.transform.GetChild(i).gameObject, "Text").GetComponent<Text>().color = labObjTable.ColXuHaoFont;
            gmeTableContent.transform.GetChild(i).GetComponent<PanelTableObjectLine_S>().index = i;
        }
        // Height shrinks by 19.5 per removed line; the width uses the same formula as Start.
        gmeTableContent.GetComponent<RectTransform>().sizeDelta = new Vector2((55 + 65 * labObjTable.columns.Count), gmeTableContent.transform.childCount * 19.5f);
        DealTopBottomLine();
        DealPanelVLine();
    }

    public void DeleteAllLine()
    {
        //参数表
        for (int j = 0; j < labObjTable.columns.Count; j++)
        {
            // Empties every column's record list first, so the Start call at the end rebuilds the
            // headers and draws no lines.
            labObjTable.columns[j].recordDatas.Clear();
        }
        for (int i = gmeTableContent.transform.childCount - 1; i >= 0; i--)
        {
            DestroyImmediate(gmeTableContent.transform.GetChild(i).gameObject);
        }
        //参列表
        for (int i = gmeTableContent_H.transform.childCount - 1; i >= 0; i--)
        {
            DestroyImmediate(gmeTableContent_H.transform.GetChild(i).gameObject);
        }
        // Start is reused as the rebuild step. It also clears both header groups, resets the panel
        // position to (−98, 133) and scrolls the content back to the start.
        Start();
    }

    public void ChangeToggle(int index, bool isOn)
    {
        // Skipped during Start, which already colours rows from the records.
        if (isStarting)
        {
            return;
        }
        // Writes isOn into record index of every column, keeping the flag equal across columns;
        // index must be a valid record position or the list indexer throws.
        for (int j = 0; j < labObjTable.columns.Count; j++)
        {
            labObjTable.columns[j].recordDatas[index].isOn = isOn;
        }
        GameObject gmeData;

        // Recolours the line object at child position index with the same rules Start uses: grey
        // (0.5, 0.5, 0.5) when off, ColXuHaoFont for the "Text" number and the column's ColFont
        // for each "Text" + j cell.
        if (labObjTable.strType == "ZaoZhiJi_D4")
        {
            for (int j = 0; j < gmeTableContent.transform.GetChild(index).gameObject.transform.childCount; j++)
            {
                gmeData = gmeTableContent.transform.GetChild(index).gameObject.transform.GetChild(j).gameObject;
                if (gmeData.GetComponent<Text>() != null)
                {
                    if (isOn == false)
                    {
                        gmeData.GetComponent<Text>().color = new Color(0.5f, 0.5f, 0.5f);
                    }
                    else if (gmeData.name == "Text")
                    {
                        gmeData.GetComponent<Text>().color = labObjTable.ColXuHaoFont;
                    }
                    else if (gmeData.name.StartsWith("Text"))
                    {
                        string strCol = gmeData.name.Substring(gmeData.name.LastIndexOf("t") + 1, gmeData.name.Length - gmeData.name.LastIndexOf("t") - 1);
                        gmeData.GetComponent<Text>().color = labObjTable.columns[int.Parse(strCol)].ColFont;
                    }
                }
            }
        }
        else if (labObjTable.strType == "单轴实验")
        {
            for (int j = 0; j < gmeTableContent_H.transform.GetChild(index).gameObject.transform.childCount; j++)
            {
                gmeData = gmeTableContent_H.transform.GetChild(index).gameObject.transform.GetChild(j).gameObject;
                if (gmeData.GetComponent<Text>() != null)
                {
                    if (isOn == false)
                    {
                        gmeData.GetComponent<Text>().color = new Color(0.5f, 0.5f, 0.5f);
                    }
                    else if (gmeData.name == "Text")
                    {
                        gmeData.GetComponent<Text>().color = labObjTable.ColXuHaoFont;
                    }
                    else if (gmeData.name.StartsWith("Text"))
                    {
                        string strCol = gmeData.name.Substring(gmeData.name.LastIndexOf("t") + 1, gmeData.name.Length - gmeData.name.LastIndexOf("t") - 1);
                        gmeData.GetComponent<Text>().color = labObjTable.columns[int.Parse(strCol)].ColFont;
                    }
                }
            }
        }
    }

    public void OnButtonSettingClick()
    {
        GameObject gmeTemp;
        // Opens at most one settings panel: a new one is created only when Canvas has no child
        // whose name starts with "_PanelTableSetting_", the name given right below.
        if (Lab3D.GetChildGameObjectStartsWith(UnityEngine.GameObject.Find("Canvas"), "_PanelTableSetting_") == null)
        {
            gmeTemp = UnityEngine.GameObject.Find("Canvas");
            GameObject gmeNewObj = Instantiate(Resources.Load("labUI/_PanelTableObject/_PanelTableSetting"), Vector3.zero, Quaternion.identity) as GameObject;
            gmeNewObj.name = "_PanelTableSetting_";
            gmeNewObj.transform.SetParent(gmeTemp.transform);
            // Scale is PanelFormScaleBase / PanelFormScale on all three axes, e.g. 1 / 1.25 = 0.8,
            // so a larger PanelFormScale gives a smaller settings panel.
            gmeNewObj.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
            // Placed at the centre of the screen in pixel coordinates, assigned as the world
            // position.
            gmeNewObj.transform.position = new Vector3(Screen.width / 2, Screen.height / 2, 0);
            // The settings panel receives the shared model and this panel object.
            gmeNewObj.GetComponent<_PanelTableObjectSetting_S>().labObjTable = labObjTable;
            gmeNewObj.GetComponent<_PanelTableObjectSetting_S>().gmePanelTableObject = gameObject;
        }
    }


    public void OnButtonRecordClick()
    {
        int i, j;
        int iRowCount = 0;
        float fColData;

        LabObjectTable.Column.RecordData tempRecordData;
        GameObject gmeTableLine;

        //添加1行到内存
        for (i = 0; i < labObjTable.columns.Count; i++)
        {
            // Each column takes its value from the LabProgram variable named by strBLName. An
            // unknown name (NameToIndex returns −1) and a strValue that float.TryParse rejects
            // both store 0, so a record is always added to every column.
            tempRecordData = new LabObjectTable.Column.RecordData();
            int columnIndex = LabProgram.NameToIndex(labObjTable.columns[i].strBLName);

            if (columnIndex == -1)
            {
                tempRecordData.fData = 0;
            }
            else if (float.TryParse(LabProgram.BLs[columnIndex].strValue, out fColData))
            {
                tempRecordData.fData = fColData;
            }
            else
            {
                tempRecordData.fData = 0;
            }
            // New records start switched on, matching the toggle set to true below.
            tempRecordData.isOn = true;
            labObjTable.columns[i].recordDatas.Add(tempRecordData);
            // iRowCount is column 0's count after the add, so the new record sits at iRowCount − 1
            // and is labelled iRowCount; with two existing records it gets index 2 and shows "3".
            if (i == 0)
            {
                iRowCount = labObjTable.columns[0].recordDatas.Count;
            }
        }

        //添加1行到列表
        if (labObjTable.strType == "ZaoZhiJi_D4")
        {
            // Builds the new line the same way Start does, except that cells format fData with
            // "0.00" and no greying pass runs, since the record is on.
            gmeTableLine = Instantiate(Resources.Load("labUI/_PanelTableObject/_PanelTableObjectLine_S"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            gmeTableLine.name = "_PanelTableObjectLine_S_" + (labObjTable.columns[0].recordDatas.Count - 1);
            gmeTableLine.transform.SetParent(gmeTableContent.transform);
            gmeTableLine.transform.localScale = new Vector3(1, 1, 1);
            gmeTableLine.GetComponent<PanelTableObjectLine_S>().gmeContent = gameObject;
            gmeTableLine.GetComponent<PanelTableObjectLine_S>().index = labObjTable.columns[0].recordDatas.Count - 1;
            gmeTableLine.GetComponent<PanelTableObjectLine_S>().labObjTable = labObjTable;

            if (labObjTable.isDrawLine == false)
            {
                Lab3D.GetChildGameObjectByName(gmeTableLine, "PanelXuHao1").GetComponent<Image>().color = new Color(0, 0, 0, 0);
            }
            else
            {
                Lab3D.GetChildGameObjectByName(gmeTableLine, "PanelXuHao1").GetComponent<Image>().color = new Color(labObjTable.ColTitleFont.r * 0.8f, labObjTable.ColTitleFont.g * 0.8f, labObjTable.ColTitleFont.b * 0.8f, labObjTable.ColTitleFont.a);
            }
            Lab3D.GetChildGameObjectByName(gmeTableLine, "toggleUse").GetComponent<Toggle>().isOn = true;

            //行号
            Lab3D.GetChildGameObjectByName(gmeTableLine, "Text").GetComponent<Text>().text = iRowCount.ToString();
            Lab3D.GetChildGameObjectByName(gmeTableLine, "Text").GetComponent<Text>().color = labObjTable.ColXuHaoFont;
            Lab3D.GetChildGameObjectByName(gmeTableLine, "PanelXuHao").GetComponent<Image>().color = labObjTable.ColXuHaoBG;

            for (j = 0; j < labObjTable.columns.Count; j++)
            {
                GameObject gmeNewBG = Instantiate(Resources.Load("labUI/_PanelTableObject/_PanelTableLine_BG"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                gmeNewBG.name = "_PanelTableLine_BG" + j;
                gmeNewBG.transform.SetParent(gmeTableLine.transform);
                gmeNewBG.transform.localScale = new Vector3(1, 1, 1);
                gmeNewBG.GetComponent<RectTransform>().anchoredPosition = new Vector2(55 + j * 65, -10.5f);
                gmeNewBG.GetComponent<Image>().color = labObjTable.columns[j].ColBG;

                GameObject gmeNewObj1 = Instantiate(Resources.Load("labUI/_PanelTableObject/_PanelTableLine_TextData"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                gmeNewObj1.name = "Text" + j;
                gmeNewObj1.transform.SetParent(gmeTableLine.transform);
                gmeNewObj1.transform.localScale = new Vector3(1, 1, 1);
                gmeNewObj1.GetComponent<RectTransform>().anchoredPosition = new Vector2(55 + j * 65, -10);
                gmeNewObj1.GetComponent<UnityEngine.UI.Text>().text = labObjTable.columns[j].recordDatas[iRowCount - 1].fData.ToString("0.00");
                gmeNewObj1.GetComponent<PanelTableLine_TextData_S>().gmeTableLine = gmeTableLine;
                gmeNewObj1.GetComponent<PanelTableLine_TextData_S>().iRow = iRowCount - 1;
                gmeNewObj1.GetComponent<PanelTableLine_TextData_S>().iCol = j;
                gmeNewObj1.GetComponent<PanelTableLine_TextData_S>().labObjTable = labObjTable;
                gmeNewObj1.GetComponent<UnityEngine.UI.Text>().color = labObjTable.columns[j].ColFont;
            }

            // Only the content height is updated here; the GridLayoutGroup cell size set by Start
            // already fits a row.
            gmeTableContent.GetComponent<RectTransform>().sizeDelta = new Vector2((55 + 65 * labObjTable.columns.Count), gmeTableContent.transform.childCount * 19.5f);
        }
        else if (labObjTable.strType == "单轴实验")
        {
            gmeTableLine = Instantiate(Resources.Load("labUI/_PanelTableObject/_PanelTableObjectLine_H"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            gmeTableLine.name = "_PanelTableObjectLine_" + (labObjTable.columns[0].recordDatas.Count - 1);
            gmeTableLine.transform.SetParent(gmeTableContent_H.transform);
            gmeTableLine.transform.localScale = new Vector3(1, 1, 1);
            gmeTableLine.GetComponent<PanelTableObjectLine_S>().gmeContent = gameObject;
            gmeTableLine.GetComponent<PanelTableObjectLine_S>().index = labObjTable.columns[0].recordDatas.Count - 1;
            gmeTableLine.GetComponent<PanelTableObjectLine_S>().labObjTable = labObjTable;

            if (labObjTable.isDrawLine == false)
            {
                Lab3D.GetChildGameObjectByName(gmeTableLine, "PanelXuHao1").GetComponent<Image>().color = new Color(0, 0, 0, 0);
            }
            else
            {
                Lab3D.GetChildGameObjectByName(gmeTableLine, "PanelXuHao1").GetComponent<Image>().color = new Color(labObjTable.ColTitleFont.r * 0.8f, labObjTable.ColTitleFont.g * 0.8f, labObjTable.ColTitleFont.b * 0.8f, labObjTable.ColTitleFont.a);
            }
            Lab3D.GetChildGameObjectByName(gmeTableLine, "toggleUse").GetComponent<Toggle>().isOn = true;

            //行号
            Lab3D.GetChildGameObjectByName(gmeTableLine, "Text").GetComponent<Text>().text = iRowCount.ToString();
            Lab3D.GetChildGameObjectByName(gmeTableLine, "Text").GetComponent<Text>().color = labObjTable.ColXuHaoFont;
            Lab3D.GetChildGameObjectByName(gmeTableLine, "PanelXuHao").GetComponent<Image>().color = labObjTable.ColXuHaoBG;

            for (j = 0; j < labObjTable.columns.Count; j++)
            {
                GameObject gmeNewBG = Instantiate(Resources.Load("labUI/_PanelTableObject/_PanelTableLine_BG"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                gmeNewBG.name = "_PanelTableLine_BG" + j;
                gmeNewBG.transform.SetParent(gmeTableLine.transform);
                gmeNewBG.transform.localScale = new Vector3(1, 1, 1);
                gmeNewBG.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -19.5f * (j + 1) - 10.5f);
                gmeNewBG.GetComponent<Image>().color = labObjTable.columns[j].ColBG;

                GameObject gmeNewObj1 = Instantiate(Resources.Load("labUI/_PanelTableObject/_PanelTableLine_TextData"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                gmeNewObj1.name = "Text" + j;
                gmeNewObj1.transform.SetParent(gmeTableLine.transform);
                gmeNewObj1.transform.localScale = new Vector3(1, 1, 1);
                gmeNewObj1.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -19.5f * (j + 1) - 10f);
                gmeNewObj1.GetComponent<UnityEngine.UI.Text>().text = labObjTable.columns[j].recordDatas[iRowCount - 1].fData.ToString("0.00");
                gmeNewObj1.GetComponent<PanelTableLine_TextData_S>().gmeTableLine = gmeTableLine;
                gmeNewObj1.GetComponent<PanelTableLine_TextData_S>().iRow = iRowCount - 1;
                gmeNewObj1.GetComponent<PanelTableLine_TextData_S>().iCol = j;
                gmeNewObj1.GetComponent<PanelTableLine_TextData_S>().labObjTable = labObjTable;
                gmeNewObj1.GetComponent<UnityEngine.UI.Text>().color = labObjTable.columns[j].ColFont;
            }

            // Width grows by 65 per record, and the cell size is reset too, since it depends on
            // the column count.
            gmeTableContent_H.GetComponent<RectTransform>().sizeDelta = new Vector2(gmeTableContent_H.transform.childCount * 65f, (labObjTable.columns.Count + 1) * 19.5f);
            gmeTableContent_H.GetComponent<GridLayoutGroup>().cellSize = new Vector2(65f, (labObjTable.columns.Count + 1) * 19.5f);
        }
        // Lines are redrawn after sizing so they match the new content size.
        DealTopBottomLine();
        DealPanelVLine();
    }

    //处理顶部和底部线
    void DealTopBottomLine()
    {
        // Places the frame lines for the active layout and parks the other layout's lines. The row
        // layout moves the three _H lines to (−100, 0); the 单轴实验 layout moves the top and bottom
        // lines to (0, 100).
        if (labObjTable.strType == "ZaoZhiJi_D4")
        {
            if (labObjTable.isDrawLine)
            {
                gmePanelBottomLine.GetComponent<RectTransform>().sizeDelta = new Vector2(gmeTableContent.GetComponent<RectTransform>().rect.width, 1);
                // The bottom line goes under the last row, at −(y + height) of the content, but no
                // lower than the viewport's bottom. For example, y 40 and height 78 give −118,
                // which a viewport 100 high clamps to −100.
                float fBottomY = -(gmeTableContent.GetComponent<RectTransform>().anchoredPosition.y + gmeTableContent.GetComponent<RectTransform>().rect.height);
                if (fBottomY < -gmeViewPort.GetComponent<RectTransform>().rect.height)
                {
                    fBottomY = -gmeViewPort.GetComponent<RectTransform>().rect.height;
                }
                gmePanelBottomLine.GetComponent<RectTransform>().anchoredPosition = new Vector2(gmeTableContent.GetComponent<RectTransform>().anchoredPosition.x, fBottomY);
                gmePanelBottomLine.GetComponent<Image>().color = new Color(labObjTable.ColTitleFont.r * 0.8f, labObjTable.ColTitleFont.g * 0.8f, labObjTable.ColTitleFont.b * 0.8f, labObjTable.ColTitleFont.a);

                gmePanelTopLine.GetComponent<RectTransform>().sizeDelta = new Vector2(gmeTableContent.GetComponent<RectTransform>().rect.width, 1);
                // The top line stays at y 30 and follows only horizontal scrolling.
                gmePanelTopLine.GetComponent<RectTransform>().anchoredPosition = new Vector2(gmeTableContent.GetComponent<RectTransform>().anchoredPosition.x, 30);
                gmePanelTopLine.GetComponent<Image>().color = new Color(labObjTable.ColTitleFont.r * 0.8f, labObjTable.ColTitleFont.g * 0.8f, labObjTable.ColTitleFont.b * 0.8f, labObjTable.ColTitleFont.a);
            }
            else
            {
                //隐藏
                gmePanelBottomLine.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 100);
                gmePanelTopLine.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 100);
            }
            gmePanelBottomLine_H.GetComponent<RectTransform>().anchoredPosition = new Vector2(-100, 0);
            gmePanelBottomLine_H1.GetComponent<RectTransform>().anchoredPosition = new Vector2(-100, 0);
            gmePanelBottomLine_H2.GetComponent<RectTransform>().anchoredPosition = new Vector2(-100, 0);
        }
        else if (labObjTable.strType == "单轴实验")
        {
            if (labObjTable.isDrawLine)
            {
                // The three vertical borders share one height, content y + content height. They
                // sit at x 0, at −79.5 and at the content's right edge x + width.
                gmePanelBottomLine_H.GetComponent<RectTransform>().sizeDelta = new Vector2(1, gmeTableContent_H.GetComponent<RectTransform>().anchoredPosition.y + gmeTableContent_H.GetComponent<RectTransform>().rect.height);
                gmePanelBottomLine_H.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
                gmePanelBottomLine_H.GetComponent<Image>().color = new Color(labObjTable.ColTitleFont.r * 0.8f, labObjTable.ColTitleFont.g * 0.8f, labObjTable.ColTitleFont.b * 0.8f, labObjTable.ColTitleFont.a);

                gmePanelBottomLine_H1.GetComponent<RectTransform>().sizeDelta = new Vector2(1, gmeTableContent_H.GetComponent<RectTransform>().anchoredPosition.y + gmeTableContent_H.GetComponent<RectTransform>().rect.height);
                gmePanelBottomLine_H1.GetComponent<RectTransform>().anchoredPosition = new Vector2(-79.5f, 0);
                gmePanelBottomLine_H1.GetComponent<Image>().color = new Color(labObjTable.ColTitleFont.r * 0.8f, labObjTable.ColTitleFont.g * 0.8f, labObjTable.ColTitleFont.b * 0.8f, labObjTable.ColTitleFont.a);

                gmePanelBottomLine_H2.GetComponent<RectTransform>().sizeDelta = new Vector2(1, gmeTableContent_H.GetComponent<RectTransform>().anchoredPosition.y + gmeTableContent_H.GetComponent<RectTransform>().rect.height);
                gmePanelBottomLine_H2.GetComponent<RectTransform>().anchoredPosition = new Vector2(gmeTableContent_H.GetComponent<RectTransform>().anchoredPosition.x + gmeTableContent_H.GetComponent<RectTransform>().rect.width, 0);
                gmePanelBottomLine_H2.GetComponent<Image>().color = new Color(labObjTable.ColTitleFont.r * 0.8f, labObjTable.ColTitleFont.g * 0.8f, labObjTable.ColTitleFont.b * 0.8f, labObjTable.ColTitleFont.a);
            }
            else
            {
                gmePanelBottomLine_H.GetComponent<RectTransform>().anchoredPosition = new Vector2(-100, 0);
                gmePanelBottomLine_H1.GetComponent<RectTransform>().anchoredPosition = new Vector2(-100, 0);
                gmePanelBottomLine_H2.GetComponent<RectTransform>().anchoredPosition = new Vector2(-100, 0);
            }
            gmePanelBottomLine.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 100);
            gmePanelTopLine.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 100);
        }
    }


    /// <summary>
    /// 画纵线
    /// </summary>
    void DealPanelVLine()
    {
        int i, j;
        float fTotalHeight, fTotalWidth, fLineWidth;
        GameObject gmeNewObj;

        // Every call first destroys all earlier lines in both containers, so lines never pile up
        // even though Update calls this each frame. When isDrawLine is off, the method returns
        // right after this and leaves no lines.
        for (i = gmePanelVLines.transform.childCount - 1; i >= 0; i--)
        {
            //清空
            DestroyImmediate(gmePanelVLines.transform.GetChild(i).gameObject);
        }
        for (j = gmePanelVLines_H.transform.childCount - 1; j >= 0; j--)
        {
            //清空
            DestroyImmediate(gmePanelVLines_H.transform.GetChild(j).gameObject);
        }

        if (labObjTable.strType == "ZaoZhiJi_D4")
        {
            if (!labObjTable.isDrawLine)
            {
                return;
            }
            // Line length covers the 30-unit header plus 19.5 per row, capped at 30 plus the
            // scroll view height; four rows give 108, while 20 rows (390) in a view 200 high give
            // 230.
            fTotalHeight = 30 + gmeTableContent.transform.childCount * 19.5f;
            fLineWidth = 0.8f;
            if ((fTotalHeight - 30) > gmeScrollView.GetComponent<RectTransform>().rect.height)
            {
                fTotalHeight = 30 + gmeScrollView.GetComponent<RectTransform>().rect.height;
            }
            // Draws columns + 2 lines: one at x 0, then one at 55 + 65·(i − 1) for i ≥ 1, each
            // shifted by the content's x. With two columns they land at 0, 55, 120 and 185, the
            // last being the right edge 55 + 65 × 2.
            for (i = 0; i < labObjTable.columns.Count + 2; i++)
            {
                // Clones keep the source's rotation, so the length set in sizeDelta's y follows
                // that orientation.
                gmeNewObj = Instantiate(gmePanelVLineSource, Vector3.zero, gmePanelVLineSource.transform.rotation);
                gmeNewObj.transform.SetParent(gmePanelVLines.transform);
                gmeNewObj.transform.localScale = new Vector3(1, 1, 1);
                gmeNewObj.GetComponent<Image>().color = new Color(labObjTable.ColTitleFont.r * 0.8f, labObjTable.ColTitleFont.g * 0.8f, labObjTable.ColTitleFont.b * 0.8f, labObjTable.ColTitleFont.a);
                gmeNewObj.GetComponent<RectTransform>().sizeDelta = new Vector2(fLineWidth, fTotalHeight);
                gmeNewObj.GetComponent<RectTransform>().anchoredPosition = new Vector2((i == 0 ? 0 : 55 + 65 * (i - 1)) + gmeTableContent.GetComponent<RectTransform>().anchoredPosition.x, 30);
            }
        }
        else if (labObjTable.strType == "单轴实验")
        {
            if (!labObjTable.isDrawLine)
            {
                return;
            }
            // Length is 80 plus 65 per record, capped at 80 plus the width of gmeScrollView. For
            // example, four records give 340.
            fTotalWidth = 80 + gmeTableContent_H.transform.childCount * 65f;
            fLineWidth = 0.8f;
            if ((fTotalWidth - 80) > gmeScrollView.GetComponent<RectTransform>().rect.width)
            {
                fTotalWidth = 80 + gmeScrollView.GetComponent<RectTransform>().rect.width;
            }
            // Draws columns + 2 lines, all starting at x −80 and stepping down 19.5 per index from
            // the content's y, so they scroll vertically with the strips.
            for (j = 0; j < labObjTable.columns.Count + 2; j++)
            {
                // Cloned from gmePanelVLineSource_H with its rotation, so the 0.8 × length size
                // lies along that source's orientation.
                gmeNewObj = Instantiate(gmePanelVLineSource_H, Vector3.zero, gmePanelVLineSource_H.transform.rotation);
                gmeNewObj.transform.SetParent(gmePanelVLines_H.transform);
                gmeNewObj.transform.localScale = new Vector3(1, 1, 1);
                gmeNewObj.GetComponent<Image>().color = new Color(labObjTable.ColTitleFont.r * 0.8f, labObjTable.ColTitleFont.g * 0.8f, labObjTable.ColTitleFont.b * 0.8f, labObjTable.ColTitleFont.a);
                gmeNewObj.GetComponent<RectTransform>().sizeDelta = new Vector2(fLineWidth, fTotalWidth);
                gmeNewObj.GetComponent<RectTransform>().anchoredPosition = new Vector2(-80, -19.5f * j + gmeTableContent_H.GetComponent<RectTransform>().anchoredPosition.y);
            }
        }
    }

    public void OnButtonCopyClick()
    {
        int i, j;
        TextEditor textEditor = new TextEditor();
        // Builds tab-separated text: a header of "序号" and each column's strShowName, then one line
        // per record with its 1-based number and every column's fData formatted by
        // Lab3D.strNumberRule.
        textEditor.text = "";
        // With no columns the text stays empty, and an empty string is copied.
        if (labObjTable.columns.Count > 0)
        {
            textEditor.text += "序号\t";
            for (j = 0; j < labObjTable.columns.Count; j++)
            {
                // Tabs separate fields rather than end them, so the last column gets none.
                if (j == labObjTable.columns.Count - 1)
                {
                    textEditor.text += labObjTable.columns[j].strShowName;
                }
                else
                {
                    textEditor.text += labObjTable.columns[j].strShowName + "\t";
                }
            }
            textEditor.text += "\r\n";
            for (i = 0; i < labObjTable.columns[0].recordDatas.Count; i++)
            {
                textEditor.text += (i + 1) + "\t";
                for (j = 0; j < labObjTable.columns.Count; j++)
                {
                    if (j == labObjTable.columns.Count - 1)
                    {
                        textEditor.text += labObjTable.columns[j].recordDatas[i].fData.ToString(Lab3D.strNumberRule);
                    }
                    else
                    {
                        textEditor.text += labObjTable.columns[j].recordDatas[i].fData.ToString(Lab3D.strNumberRule) + "\t";
                    }
                }
                // CRLF goes between records only, so the text has no trailing line break; two
                // records under columns A and B give "序号\tA\tB\r\n1\t…\t…\r\n2\t…\t…".
                if (i != labObjTable.columns[0].recordDatas.Count - 1)
                {
                    textEditor.text += "\r\n";
                }
            }
        }
        // OnFocus selects the whole text, and Copy then puts that selection on the system
        // clipboard.
        textEditor.OnFocus();
        textEditor.Copy();
    }

    private void OnDestroy()
    {
        // Pairs with the Add in Awake, so the destroyed panel's model leaves Lab3D.labObjs.
        Lab3D.labObjs.Remove(labObjTable);
    }
}
