/*
 * Edits a table object's settings in a working copy. Start copies the table's columns into colums,
 * fills the name, color and grid-line controls, fills dropDownBL with a blank entry plus one entry
 * per LabProgram.BLs item, and creates one row prefab per column under gmeContent. Row i under
 * gmeContent is kept paired with colums[i]: SelectGme loads a row's column into the edit fields,
 * and the add, delete and modify buttons change the list and the rows together. OK checks the
 * name, writes everything back to labObjTable, rebuilds the table panel and destroys this panel.
 * Cancel only destroys it. While the panel is active, Lab3D.iPlayStation and iEditStation are
 * overridden, and OnDisable puts them back.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class _PanelTableObjectSetting_S : MonoBehaviour
{
    public GameObject gmePanelLayer;
    public InputField inputTableName;
    public Image imageTitleBGColor;
    public Image imageTitleFontColor;
    public Image imageXuHaoBGColor;
    public Image imageXuHaoFontColor;
    public Image imageBGColor;
    public Image imageFontColor;
    public Toggle toggleIsDrawLine;
    public Dropdown dropDownBL;
    public GameObject gmeContent;
    public InputField inputFieldName;
    public InputField inputFieldDW;

    public LabObjectTable labObjTable;
    public GameObject gmePanelTableObject;

    /// <summary>
    /// Working columns edited by the buttons. Until OK they are separate objects from
    /// labObjTable.columns, so Cancel leaves the table unchanged.
    /// </summary>
    public List<LabObjectTable.Column> colums = new List<LabObjectTable.Column>();

    /// <summary>
    /// Record count read from column 0 only. It stays 0 if the table has no columns, and it is used
    /// to size each added column.
    /// </summary>
    public int recordCount;

    /// <summary>
    /// Index of the selected column, or -1 when none is selected. Start sets it to 0 when at least
    /// one column exists.
    /// </summary>
    private int index = -1;
    /// <summary>
    /// True while code sets dropDownBL.value itself. The dropdown's change handler then returns
    /// without overwriting the name and unit fields.
    /// </summary>
    private bool isSelectingGme;
    private bool isModified;
    private int iPlayStation;   // 进入表格设置功能前的iPlayStation

    void Start()
    {
        LabObjectTable.Column col;
        LabObjectTable.Column.RecordData recordData;

        GameObject gmeCol;

        // Saved here so OnDisable can restore the play mode that was active before this panel
        // opened.
        iPlayStation = Lab3D.iPlayStation;
        if (Lab3D.iPlayStation == 1)
        {
            Lab3D.iPlayStation = 2; // 表格设置时修改模型无效（3D世界坐标固定在摄像头位置，不可修改）
        }
        Lab3D.iEditStation = 0;

        gmePanelLayer.SetActive(true);

        inputTableName.text = labObjTable.showName;

        imageTitleBGColor.color = labObjTable.ColTitleBG;
        imageTitleFontColor.color = labObjTable.ColTitleFont;
        imageXuHaoBGColor.color = labObjTable.ColXuHaoBG;
        imageXuHaoFontColor.color = labObjTable.ColXuHaoFont;

        toggleIsDrawLine.isOn = labObjTable.isDrawLine;

        #region 复制表格列数据
        // Each Column and RecordData is newly built and its fields copied, so edits made here do
        // not reach the table's own objects.
        for (int i = 0; i < labObjTable.columns.Count; i++)
        {
            if (i == 0)
            {
                recordCount = labObjTable.columns[i].recordDatas.Count;
            }

            col = new LabObjectTable.Column();
            col.strShowName = labObjTable.columns[i].strShowName;
            col.strShowDW = labObjTable.columns[i].strShowDW;
            col.strBLName = labObjTable.columns[i].strBLName;
            col.ColBG = labObjTable.columns[i].ColBG;
            col.ColFont = labObjTable.columns[i].ColFont;

            for (int j = 0; j < labObjTable.columns[i].recordDatas.Count; j++)
            {
                recordData = new LabObjectTable.Column.RecordData();
                recordData.fData = labObjTable.columns[i].recordDatas[j].fData;
                recordData.strFormat = labObjTable.columns[i].recordDatas[j].strFormat;
                recordData.isOn = labObjTable.columns[i].recordDatas[j].isOn;

                col.recordDatas.Add(recordData);
            }

            colums.Add(col);
        }
        #endregion

        // 清除原有表格设置项
        for (int i = 0; i < gmeContent.transform.childCount; i++)
        {
            // Clears any rows already under the content before new ones are built.
            Destroy(gmeContent.transform.GetChild(i).gameObject);
        }

        Dropdown.OptionData optionData;

        #region 比例尺Dropdown

        // 清空下拉框菜单
        dropDownBL.options.Clear();

        // Option 0 is a blank entry. It stands for no selection, and its text "" is what gets
        // stored as strBLName.
        optionData = new Dropdown.OptionData();
        optionData.text = "";
        dropDownBL.options.Add(optionData);

        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            optionData = new Dropdown.OptionData();
            optionData.text = LabProgram.BLs[i].name;
            dropDownBL.options.Add(optionData);
        }
        #endregion

        #region 克隆每列表格设置项
        //克隆每列表格设置
        for (int i = 0; i < colums.Count; i++)
        {
            // Each column gets a row prefab loaded from Resources, and the row's script is given
            // this panel's gameObject.
            gmeCol = Instantiate(Resources.Load(Lab3D.strLabCorePath + "Prefabs/gmePanelTableObjectSettingLine"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            gmeCol.name = "gmeCol" + i;
            gmeCol.transform.SetParent(gmeContent.transform);
            gmeCol.transform.localScale = new Vector3(1, 1, 1);

            gmeCol.GetComponent<_PanelTableObjectSettingLine_S>().gmePanelTableObjectSetting = this.gameObject;

            Lab3D.GetChildGameObjectByName(gmeCol, "txtName").GetComponent<Text>().text = colums[i].strShowName;

            if (i == 0)
            {
                index = i;
                // Peach marks the selected row, the same color SelectGme uses. Unselected rows are
                // set to light gray there.
                gmeCol.GetComponent<Image>().color = new Color(0.9764706f, 0.78039217f, 0.6117647f);

                //表设置：生成列值
                inputFieldName.text = colums[i].strShowName;
                inputFieldDW.text = colums[i].strShowDW;

                imageBGColor.color = colums[i].ColBG;
                imageFontColor.color = colums[i].ColFont;

                // Guards the value change below so it does not trigger the dropdown's auto-fill of
                // name and unit.
                isSelectingGme = true;
                dropDownBL.value = 0;

                for (int j = 0; j < dropDownBL.options.Count; j++)
                {
                    if (dropDownBL.options[j].text == colums[i].strBLName)
                    {
                        dropDownBL.value = j;
                        break;
                    }
                }
                isSelectingGme = false;
            }
        }
        #endregion

        // 设置编辑面板高度
        gmeContent.GetComponent<RectTransform>().sizeDelta = new Vector2(98, 19.5f * colums.Count);
        // The sizeDelta above gives each row 19.5 units of height, so 4 columns make the content
        // 78 high. The position is then reset to its anchor.
        gmeContent.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
    }

    /// <summary>
    /// Also runs when OK or Cancel destroys this panel, so the saved modes are restored on every
    /// exit.
    /// </summary>
    void OnDisable()
    {
        // 恢复
        Lab3D.iPlayStation = iPlayStation;
        // Edit mode is set to 1 regardless of what it was before Start set it to 0.
        Lab3D.iEditStation = 1;
    }

    void Update()
    {

    }

    /// <summary>
    /// Walks every row: the matching row is highlighted and its column is loaded into the fields,
    /// and all other rows turn gray. If gme is not a child, index is unchanged and every row ends
    /// up gray.
    /// </summary>
    public void SelectGme(GameObject gme)
    {
        isSelectingGme = true;

        #region 选择Text控件

        GameObject gmeItem;
        for (int i = 0; i < gmeContent.transform.childCount; i++)
        {
            gmeItem = gmeContent.transform.GetChild(i).gameObject;
            if (gmeItem == gme)
            {
                index = i;
                gme.GetComponent<Image>().color = new Color(0.9764706f, 0.78039217f, 0.6117647f);

                inputFieldName.text = colums[index].strShowName;
                inputFieldDW.text = colums[index].strShowDW;

                imageBGColor.color = colums[index].ColBG;
                imageFontColor.color = colums[index].ColFont;

                #region 下拉框选择
                // 如果没有找到选项，则赋值空值
                dropDownBL.value = 0;

                // Value 0 is set first, so a strBLName that matches no option shows the blank
                // entry.
                for (int j = 0; j < dropDownBL.options.Count; j++)
                {
                    if (dropDownBL.options[j].text == colums[index].strBLName)
                    {
                        dropDownBL.value = j;
                        break;
                    }
                }
                #endregion
            }
            else
            {
                gmeItem.GetComponent<Image>().color = new Color(0.93333334f, 0.93333334f, 0.93333334f);
            }
        }
        #endregion

        isSelectingGme = false;
    }

    /// <summary>
    /// Adds a column built from the current edit fields, not copied from the selected column. It
    /// then creates its row and selects it.
    /// </summary>
    public void OnButtonAddClick()
    {
        LabObjectTable.Column col;
        LabObjectTable.Column.RecordData recordData;
        GameObject gmeCol;

        isModified = true;

        col = new LabObjectTable.Column();

        col.strShowName = inputFieldName.text;
        col.strShowDW = inputFieldDW.text;
        // When the blank option is chosen, strBLName becomes "".
        col.strBLName = dropDownBL.options[dropDownBL.value].text;

        // A fully transparent pick is stored with alpha 0.01 rather than 0. The swatch image is
        // updated to match.
        if (imageBGColor.color.a < 0.01f)
        {
            imageBGColor.color = new Color(imageBGColor.color.r, imageBGColor.color.g, imageBGColor.color.b, 0.01f);
        }

        if (imageFontColor.color.a < 0.01f)
        {
            imageFontColor.color = new Color(imageFontColor.color.r, imageFontColor.color.g, imageFontColor.color.b, 0.01f);
        }

        col.ColBG = imageBGColor.color;
        col.ColFont = imageFontColor.color;

        #region 设置记录
        // New records start with data 0 and an empty format. Only the isOn flags are carried over.
        for (int j = 0; j < recordCount; j++)
        {
            recordData = new LabObjectTable.Column.RecordData();
            recordData.fData = 0;
            recordData.strFormat = "";

            if (colums.Count > 0)
            {
                // Reads column 0 at the same record index, so column 0 needs at least recordCount
                // records.
                recordData.isOn = colums[0].recordDatas[j].isOn; //警示,此处目前是一致的,只能从列0
            }
            else
            {
                // Reached when every column has been deleted. recordCount still holds the count
                // from Start, so e.g. 5 records are added, all on.
                recordData.isOn = true;
            }

            col.recordDatas.Add(recordData);
        }
        #endregion

        colums.Add(col);

        #region 克隆表设置项
        gmeCol = Instantiate(Resources.Load(Lab3D.strLabCorePath + "Prefabs/gmePanelTableObjectSettingLine"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        // Uses the count after adding, so the third column becomes "gmeCol3" while Start names
        // rows from 0. Row names are not indexes.
        gmeCol.name = "gmeCol" + colums.Count;
        gmeCol.transform.SetParent(gmeContent.transform);
        gmeCol.transform.localScale = new Vector3(1, 1, 1);
        gmeCol.GetComponent<_PanelTableObjectSettingLine_S>().gmePanelTableObjectSetting = this.gameObject;
        #endregion

        Lab3D.GetChildGameObjectByName(gmeCol, "txtName").GetComponent<Text>().text = col.strShowName;

        // 设置编辑面板高度
        gmeContent.GetComponent<RectTransform>().sizeDelta = new Vector2(100, 19.5f * colums.Count);

        // Selecting the new row makes it the last index and reloads the fields from the new
        // column.
        SelectGme(gmeCol);
    }

    /// <summary>
    /// Removes the selected column and its row, then selects the row that now sits at that
    /// position, or the previous one.
    /// </summary>
    public void OnButtonDeleteClick()
    {
        if (index < 0)
        {
            return;
        }

        isModified = true;

        colums.RemoveAt(index);

        // DestroyImmediate removes the child at once, so GetChild(index) below already sees the
        // shifted rows.
        DestroyImmediate(gmeContent.transform.GetChild(index).gameObject);

        if (index >= colums.Count)
        {
            // Example: with 3 columns, deleting index 2 leaves 2 and selects index 1. Deleting the
            // only column leaves index -1, and nothing is selected.
            index = colums.Count - 1;
        }

        if (index >= 0)
        {
            SelectGme(gmeContent.transform.GetChild(index).gameObject);
        }

        // 设置编辑面板高度
        gmeContent.GetComponent<RectTransform>().sizeDelta = new Vector2(98, 19.5f * colums.Count);
    }

    /// <summary>
    /// Overwrites the selected column's name, unit, option and colors, and updates its row label.
    /// Its records are left as they are.
    /// </summary>
    public void OnButtonModifyClick()
    {
        if (index < 0)
        {
            return;
        }

        isModified = true;

        colums[index].strShowName = inputFieldName.text;
        colums[index].strShowDW = inputFieldDW.text;
        colums[index].strBLName = dropDownBL.options[dropDownBL.value].text;

        if (imageBGColor.color.a < 0.01f)
        {
            imageBGColor.color = new Color(imageBGColor.color.r, imageBGColor.color.g, imageBGColor.color.b, 0.01f);
        }

        if (imageFontColor.color.a < 0.01f)
        {
            imageFontColor.color = new Color(imageFontColor.color.r, imageFontColor.color.g, imageFontColor.color.b, 0.01f);
        }

        colums[index].ColBG = imageBGColor.color;
        colums[index].ColFont = imageFontColor.color;

        Lab3D.GetChildGameObjectByName(gmeContent.transform.GetChild(index).gameObject, "txtName").GetComponent<Text>().text = inputFieldName.text;

    }

    public void OnButtonOKClick()
    {
        #region 检查其他对象是否同名
        // Compares the name against every other object in Lab3D.labObjs, not only tables. On a
        // clash it shows a message and returns before anything is written.
        for (int i = 0; i < Lab3D.labObjs.Count; i++)
        {
            if (Lab3D.labObjs[i] == labObjTable)
            {
                continue;
            }
            else if (inputTableName.text == Lab3D.labObjs[i].showName)
            {
                Lab3D.ShowMessageBox("提示", "已有表格重名", 0, inputTableName);
                return;
            }
        }
        #endregion

        labObjTable.showName = inputTableName.text;

        //当为隐藏颜色时 存入数据
        if (imageTitleBGColor.color.a < 0.01f)
        {
            // The same 0.01 alpha floor used for column colors, applied to the four title and
            // index colors.
            imageTitleBGColor.color = new Color(imageTitleBGColor.color.r, imageTitleBGColor.color.g, imageTitleBGColor.color.b, 0.01f);
        }

        if (imageTitleFontColor.color.a < 0.01f)
        {
            imageTitleFontColor.color = new Color(imageTitleFontColor.color.r, imageTitleFontColor.color.g, imageTitleFontColor.color.b, 0.01f);
        }

        if (imageXuHaoBGColor.color.a < 0.01f)
        {
            imageXuHaoBGColor.color = new Color(imageXuHaoBGColor.color.r, imageXuHaoBGColor.color.g, imageXuHaoBGColor.color.b, 0.01f);
        }

        if (imageXuHaoFontColor.color.a < 0.01f)
        {
            imageXuHaoFontColor.color = new Color(imageXuHaoFontColor.color.r, imageXuHaoFontColor.color.g, imageXuHaoFontColor.color.b, 0.01f);
        }

        labObjTable.ColTitleBG = imageTitleBGColor.color;
        labObjTable.ColTitleFont = imageTitleFontColor.color;
        labObjTable.ColXuHaoBG = imageXuHaoBGColor.color;
        labObjTable.ColXuHaoFont = imageXuHaoFontColor.color;

        labObjTable.isDrawLine = toggleIsDrawLine.isOn;

        // The table's list receives the working Column objects themselves, so later edits to
        // colums would reach the table.
        labObjTable.columns.Clear();
        for (int i = 0; i < colums.Count; i++)
        {
            labObjTable.columns.Add(colums[i]);
        }

        // Calls the table panel's Start directly so it rebuilds its display from the updated
        // columns.
        gmePanelTableObject.GetComponent<_PanelTableObject_S>().Start();

        Destroy(gameObject);
    }

    public void OnButtonCancelClick()
    {
        Destroy(gameObject);
    }

    /// <summary>
    /// 点击色块调出调色盘
    /// </summary>
    /// <param name="image">被点击Image</param>
    void SetColor(Image image)
    {
        #region 实例化FrmColor，设为panelColors子控件（激活所有父控件）
        // Opens at most one color dialog: if panelColors already has a child starting with
        // "FrmColor", it returns. The dialog gets the image's color and the image's gameObject as
        // its return target.
        GameObject gmeFrmColor;
        GameObject gmePanelColors;

        gmePanelColors = GameObject.Find("panelColors");

        gmeFrmColor = Lab3D.GetChildGameObjectStartsWith(gmePanelColors, "FrmColor");

        if (gmeFrmColor != null)
        {
            return;
        }

        //取消按键5N检
        Lab3D.lastSelectedGmeObjName = null;

        gmeFrmColor = Instantiate(Resources.Load(Lab3D.strLabCorePath + "Prefabs/FrmColor"), Vector3.zero, Quaternion.identity) as GameObject;
        gmeFrmColor.transform.SetParent(gmePanelColors.transform);

        // Every axis is scaled by PanelFormScaleBase / PanelFormScale. For example, base 1 with
        // scale 2 gives 0.5.
        gmeFrmColor.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
        RectTransform rt = gmeFrmColor.GetComponent<RectTransform>();
        Rect r = gmePanelColors.GetComponent<RectTransform>().rect;
        // Shifts the dialog left by half of panelColors' width.
        rt.anchoredPosition = new Vector2(-r.width / 2, 0);
        #endregion

        //传颜色Image组件
        gmeFrmColor.GetComponent<_ColorSetting_S>().color = image.color;
        gmeFrmColor.GetComponent<_ColorSetting_S>().gmeReturn = image.gameObject;

        if (CameraMain_S.IsVR || CameraMain_S.Is3D)
        {
            // In VR or 3D mode, the local z is reset to 0 so the dialog sits on the panel's plane.
            gmeFrmColor.transform.localPosition = new Vector3(gmeFrmColor.transform.localPosition.x, gmeFrmColor.transform.localPosition.y, 0);
        }
    }

    /// <summary>
    /// 调出bgTitle调色盘
    /// </summary>
    public void OnColorTitleBGDown()
    {
        // Each swatch handler passes its own Image, which is the image whose color the dialog
        // reports back to.
        SetColor(imageTitleBGColor);
    }

    /// <summary>
    /// 调出FrontTitle调色盘
    /// </summary>
    public void OnColorTitleFontDown()
    {
        SetColor(imageTitleFontColor);
    }

    /// <summary>
    /// 调出bgxuHao调色盘
    /// </summary>
    public void OnColorXuHaoBGDown()
    {
        SetColor(imageXuHaoBGColor);
    }

    /// <summary>
    /// 调出xuHaoFont调色盘
    /// </summary>
    public void OnColorXuHaoFontDown()
    {
        SetColor(imageXuHaoFontColor);
    }

    /// <summary>
    /// 调出表格BG调色盘
    /// </summary>
    public void OnColorBGDown()
    {
        SetColor(imageBGColor);
    }

    /// <summary>
    /// 调出表格Font调色盘
    /// </summary>
    public void OnColorFontDown()
    {
        SetColor(imageFontColor);
    }

    /// <summary>
    /// 自动调整显示名和单位
    /// </summary>
    public void OnValueChangeFordropDownBL()
    {
        // Ignores values set by code, so only a user's pick fills in the name and unit.
        if (isSelectingGme)
        {
            return;
        }
        string s = dropDownBL.options[dropDownBL.value].text;               //当前选择的名称
        string strSymbol;                                                   //符号
        string strShowName;                                                 //显示名称

        // The blank entry leaves both fields as they are.
        if (s == "")
        {
            return;
        }

        if (s == "均方根值")
        {
            inputFieldDW.text = "";
            inputFieldName.text = "均方根值";
            return;
        }

        // Option names ending in "$" clear both fields.
        if (s.EndsWith(@"$"))
        {
            inputFieldDW.text = "";
            inputFieldName.text = "";
            return;
        }

        // Takes the text between the first and last backslash. For example, "ab\cd_e\f" gives
        // "cd_e".
        strSymbol = s.Substring(s.IndexOf(@"\") + 1, s.LastIndexOf(@"\") - s.IndexOf(@"\") - 1);
        strShowName = null;

        #region 符号
        // The first matching rule wins, so a symbol containing both "$\" and "/" only has "$\"
        // replaced with "+".
        if (strSymbol.Contains(@"$\"))
        {
            strShowName = strSymbol.Replace(@"$\", @"+");
        }
        else if (strSymbol.Contains("螺距"))
        {
            strShowName = strSymbol.Replace("螺距", "");
        }
        else if (strSymbol.Contains(@"/"))
        {
            strShowName = strSymbol.Replace(@"/", @"/(/");
        }
        else if (strSymbol.Contains("ＸＩＤＸ"))
        {
            strShowName = strSymbol.Replace("^", "");
        }
        else if (strSymbol.Contains("_V1"))
        {
            strShowName = strSymbol.Replace("_", "");
        }
        else if (strSymbol.Contains("_A1"))
        {
            strShowName = strSymbol.Replace("_A", @"+");
        }
        else
        {
            // Keeps the text before the last underscore, so "cd_e" becomes "cd".
            strShowName = strSymbol.Substring(0, strSymbol.LastIndexOf("_"));
        }
        #endregion

        inputFieldName.text = strShowName;

        #region 单位
        // The unit is chosen by the option's last character. Other endings leave the unit field
        // unchanged.
        if (s.EndsWith("ε"))
        {
            inputFieldDW.text = "V/m";
        }
        else if (s.EndsWith("ω"))
        {
            inputFieldDW.text = "rad/s";
        }
        else if (s.EndsWith("τ"))
        {
            inputFieldDW.text = "s";
        }
        #endregion
    }
}
