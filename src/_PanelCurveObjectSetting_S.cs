/*
 * Edits one curve chart's settings in a panel. Start copies the chart's display options and its
 * curve list into the UI and into a working list of curve copies. It also builds one row under
 * gmeContent per curve. The Add, Modify and Delete buttons change only that working list and its
 * rows, keeping list positions and child order in step; SelectGme loads a row into the
 * single-curve editor fields. OnButtonOKClick checks the name and scales, writes everything back
 * to labObjCurve, rebuilds the curve panel and destroys this panel. Start saves the global play
 * and edit state, and OnDisable restores it, so the two must stay paired.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Runtime.InteropServices;
using Valve.VR;
using UnityEngine.Video;

/// <summary>
/// labObjCurve and gmePanelCurveObject must be assigned before Start runs, because Start reads the
/// chart at once and OK calls back into the curve panel.
/// </summary>
public class _PanelCurveObjectSetting_S : MonoBehaviour
{
    public GameObject gmePanelLayer;
    public InputField inputCurveName;
    public InputField inputFieldStrX;
    public InputField inputFieldStrY;
    public InputField inputFieldScaleX;
    public InputField inputFieldScaleY;
    public Image imageBGColor;
    public Image imageFrontColor;
    public Toggle toggleIsDrawLine;
    public Toggle toggleIsDrawSubLine;
    public InputField inputFieldOneName;
    public Dropdown dropdownDataSource;
    public Dropdown dropdownLinkX;
    public Dropdown dropdownLinkY;
    public Dropdown dropdownDrawType;
    public Image imageDrawColor;
    public GameObject gmeContent;
    public Dropdown dropdownListShow;

    /// <summary>
    /// The chart being edited; it is read in Start and written only by OnButtonOKClick.
    /// </summary>
    public LabObjectCurve labObjCurve;
    /// <summary>
    /// Must carry _PanelCurveObject_S, whose Start is rerun after OK so the chart display picks up
    /// the new settings.
    /// </summary>
    public GameObject gmePanelCurveObject;

    /// <summary>
    /// Position i in this list always matches child i of gmeContent, because Add appends both and
    /// Delete removes both at the same index.
    /// </summary>
    public List<LabObjectCurve.Curve> curves = new List<LabObjectCurve.Curve>();    //临时性的曲线列表

    /// <summary>
    /// Selected row; it starts at 0 even with no curves and becomes -1 after the last curve is
    /// deleted, and Delete and Modify check it against curves.Count before using it.
    /// </summary>
    int index;                                  // 索引.

    bool isSelectingGme;                        // 正在选择对象界面.

    bool isModified;                            // 有没有修改过.

    void Start()
    {
        int i;
        UnityEngine.UI.Dropdown.OptionData option;

        // The play state is saved here for OnDisable to restore; a value of 1 is switched to 2
        // while the panel is open, and other values are kept.
        iPlayStation = Lab3D.iPlayStation;

        if (Lab3D.iPlayStation == 1)
        {
            Lab3D.iPlayStation = 2;
        }

        Lab3D.iEditStation = 0;

        gmePanelLayer.SetActive(true);
        inputCurveName.text = labObjCurve.showName;
        inputFieldStrX.text = labObjCurve.strX;
        inputFieldStrY.text = labObjCurve.strY;
        inputFieldScaleX.text = labObjCurve.fScaleX.ToString();
        inputFieldScaleY.text = labObjCurve.fScaleY.ToString();
        imageBGColor.color = labObjCurve.colBG;
        imageFrontColor.color = labObjCurve.colFront;
        toggleIsDrawLine.isOn = labObjCurve.isShowGrid;
        toggleIsDrawSubLine.isOn = labObjCurve.isShowSubGrid;

        // Each of the five placement strings maps to a dropdownListShow position 0 to 4, the same
        // mapping OnButtonOKClick writes back; an unknown string leaves the dropdown at its prefab
        // value.
        if (labObjCurve.strShowWhere == "CurveFullScreen - Width")
        {
            dropdownListShow.value = 0;
        }
        else if (labObjCurve.strShowWhere == "CurveFullScreen - Height")
        {
            dropdownListShow.value = 1;
        }
        else if (labObjCurve.strShowWhere == "CurveFullSpace - Width")
        {
            dropdownListShow.value = 2;
        }
        else if (labObjCurve.strShowWhere == "CurveFullSpace - Height")
        {
            dropdownListShow.value = 3;
        }
        else if (labObjCurve.strShowWhere == "CurveFloat")
        {
            dropdownListShow.value = 4;
        }

        // The panel edits its own list of copies and only writes it back to labObjCurve.curves in
        // OnButtonOKClick, so the chart's curves are left unchanged until then. A copy keeps the
        // curve's sample list, so samples recorded meanwhile stay with it.
        for (i = 0; i < labObjCurve.curves.Count; i++)
        {
            LabObjectCurve.Curve curve = new LabObjectCurve.Curve();
            curve.strShowName = labObjCurve.curves[i].strShowName;
            curve.strDataSourceType = labObjCurve.curves[i].strDataSourceType;
            curve.strNameX = labObjCurve.curves[i].strNameX;
            curve.strNameY = labObjCurve.curves[i].strNameY;
            curve.strDrawType = labObjCurve.curves[i].strDrawType;
            curve.colFront = labObjCurve.curves[i].colFront;
            curve.isShow = labObjCurve.curves[i].isShow;
            curve.curveDatas = labObjCurve.curves[i].curveDatas;
            curves.Add(curve);
        }

        // Destroy takes effect only after the current frame, so childCount stays stable while this
        // loop clears the old rows.
        for (i = 0; i < gmeContent.transform.childCount; i++)
        {
            Destroy(gmeContent.transform.GetChild(i).gameObject);
        }

        if (curves.Count > 0)
        {
            for (i = 0; i < curves.Count; i++)
            {
                // Each row is the PanelFormArrayValueName prefab from Resources; SetParent keeps
                // the world scale by default, so localScale is reset to 1 afterwards.
                GameObject gmeObj = Instantiate(Resources.Load("PanelFormArrayValueName"), new Vector3(0f, 0f, 0f), Quaternion.identity) as GameObject;
                gmeObj.name = "CurveDrawType" + i;
                gmeObj.transform.SetParent(gmeContent.transform);
                gmeObj.transform.localScale = new Vector3(1, 1, 1);
                gmeObj.GetComponent<_PanelCurveObjectSettingLine_S>().gmePanelCurveObjectSetting = this.gameObject;
                Lab3D.GetChildGameObjectByName(gmeObj, "Text").GetComponent<Text>().text = curves[i].strShowName;

                // Only the first row is highlighted and loaded into the editor fields; the other
                // rows keep the prefab's colour.
                if (i == 0)
                {
                    index = i;
                    gmeObj.GetComponent<Image>().color = new Color(0.9764706f, 0.78039217f, 0.6117647f);
                    SetSelectedIndex(i);
                }
            }
        }
        else
        {
            // 数据源.
            dropdownDataSource.value = 0;

            // Option 0 is always "(null)", which Add and Modify store as an empty name; each table
            // column is listed as its table's showName, "_" and the column's strShowName, the same
            // text SetSelectedIndex matches against.
            dropdownLinkX.options.Clear();
            dropdownLinkY.options.Clear();

            option = new UnityEngine.UI.Dropdown.OptionData();
            option.text = "(null)";
            dropdownLinkX.options.Add(option);
            dropdownLinkY.options.Add(option);

            // 数据源X线和Y线.
            for (i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (Lab3D.labObjs[i].strClassName == "LabObjectTable")
                {
                    LabObjectTable tab = Lab3D.labObjs[i] as LabObjectTable;

                    for (int j = 0; j < tab.columns.Count; j++)
                    {
                        option = new UnityEngine.UI.Dropdown.OptionData();
                        option.text = tab.showName + "_" + tab.columns[j].strShowName;
                        dropdownLinkX.options.Add(option);
                        dropdownLinkY.options.Add(option);
                    }
                }
            }
        }

        // Each row takes 19.5 units of height, so three curves give a content height of 58.5.
        gmeContent.GetComponent<RectTransform>().sizeDelta = new Vector2(98f, 19.5f * curves.Count);
        gmeContent.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 0f);
    }

    /// <summary>
    /// Unity also calls this when OnButtonOKClick destroys the panel, so the play state saved in
    /// Start is restored on either path, and the edit state is set to 1.
    /// </summary>
    void OnDisable()
    {
        // 把播站状态还原.
        Lab3D.iPlayStation = this.iPlayStation;
        Lab3D.iEditStation = 1;
    }

    void Update()
    {
    }

    /// <summary>
    /// Rebuilds both link dropdowns for the newly chosen source and resets them to "(null)". A
    /// table source sets draw type 2 (PointLine) and lists table columns. Any other source sets
    /// draw type 1 (Line), adds "(default)" at index 1 and then the names of LabProgram.BLs.
    /// </summary>
    public void OnDataSourceTypeChanged()
    {
        UnityEngine.UI.Dropdown.OptionData option;

        dropdownLinkX.options.Clear();
        dropdownLinkY.options.Clear();

        option = new UnityEngine.UI.Dropdown.OptionData();
        option.text = "(null)";
        dropdownLinkX.options.Add(option);
        dropdownLinkY.options.Add(option);

        if (dropdownDataSource.value == 0)
        {   //1.数据源选择表格.
            dropdownDrawType.value = 2;

            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (Lab3D.labObjs[i].strClassName == "LabObjectTable")
                {
                    LabObjectTable tab = Lab3D.labObjs[i] as LabObjectTable;

                    for (int j = 0; j < tab.columns.Count; j++)
                    {
                        option = new UnityEngine.UI.Dropdown.OptionData();
                        option.text = tab.showName + "_" + tab.columns[j].strShowName;
                        dropdownLinkX.options.Add(option);
                        dropdownLinkY.options.Add(option);
                    }
                }
            }
        }
        else
        {   //2.数据源选择Blockly.
            dropdownDrawType.value = 1;

            option = new UnityEngine.UI.Dropdown.OptionData();
            option.text = "(default)";
            dropdownLinkX.options.Add(option);
            dropdownLinkY.options.Add(option);

            for (int i = 0; i < LabProgram.BLs.Count; i++)
            {
                option = new UnityEngine.UI.Dropdown.OptionData();
                option.text = LabProgram.BLs[i].name;
                dropdownLinkX.options.Add(option);
                dropdownLinkY.options.Add(option);
            }
        }

        dropdownLinkX.value = 0;
        dropdownLinkY.value = 0;
    }

    /// <summary>
    /// Loads curves[i] into the editor fields. Any source type other than "Table" is shown as the
    /// second source. The link options are rebuilt as in OnDataSourceTypeChanged, but the draw type
    /// here comes from the curve, not from the source.
    /// </summary>
    void SetSelectedIndex(int i)
    {
        inputFieldOneName.text = curves[i].strShowName;

        if (curves[i].strDataSourceType == "Table")
        {
            dropdownDataSource.value = 0;
        }
        else
        {
            dropdownDataSource.value = 1;
        }

        dropdownLinkX.options.Clear();
        dropdownLinkY.options.Clear();

        {
            UnityEngine.UI.Dropdown.OptionData option = new UnityEngine.UI.Dropdown.OptionData();
            option.text = "(null)";
            dropdownLinkX.options.Add(option);
            dropdownLinkY.options.Add(option);
        }

        if (curves[i].strDataSourceType == "Table")
        {
            for (int x = 0; x < Lab3D.labObjs.Count; x++)
            {
                if (Lab3D.labObjs[x].strClassName == "LabObjectTable")
                {
                    LabObjectTable tab = Lab3D.labObjs[x] as LabObjectTable;

                    for (int j = 0; j < tab.columns.Count; j++)
                    {
                        UnityEngine.UI.Dropdown.OptionData option = new UnityEngine.UI.Dropdown.OptionData();
                        option.text = tab.showName + "_" + tab.columns[j].strShowName;
                        dropdownLinkX.options.Add(option);
                        dropdownLinkY.options.Add(option);
                    }
                }
            }
        }
        else
        {
            {
                UnityEngine.UI.Dropdown.OptionData option = new UnityEngine.UI.Dropdown.OptionData();
                option.text = "(default)";
                dropdownLinkX.options.Add(option);
                dropdownLinkY.options.Add(option);
            }

            for (int x = 0; x < LabProgram.BLs.Count; x++)
            {
                UnityEngine.UI.Dropdown.OptionData option = new UnityEngine.UI.Dropdown.OptionData();
                option.text = LabProgram.BLs[x].name;
                dropdownLinkX.options.Add(option);
                dropdownLinkY.options.Add(option);
            }
        }

        // 选中数据源X线.
        dropdownLinkX.value = 0;
        // Stored names are matched by exact option text, so an empty name or a column or block
        // that no longer exists leaves the dropdown on "(null)"; for example, a table T with a
        // column Time matches the stored name "T_Time".
        for (int j = 0; j < dropdownLinkX.options.Count; j++)
        {
            if (dropdownLinkX.options[j].text == curves[i].strNameX)
            {
                dropdownLinkX.value = j;
                break;
            }
        }

        // 选中数据源Y线.
        dropdownLinkY.value = 0;
        for (int j = 0; j < dropdownLinkY.options.Count; j++)
        {
            if (dropdownLinkY.options[j].text == curves[i].strNameY)
            {
                dropdownLinkY.value = j;
                break;
            }
        }

        // 选中绘制方法.
        if (curves[i].strDrawType == "Point")
        {
            dropdownDrawType.value = 0;
        }
        else if (curves[i].strDrawType == "Line")
        {
            dropdownDrawType.value = 1;
        }
        else if (curves[i].strDrawType == "PointLine")
        {
            dropdownDrawType.value = 2;
        }

        imageDrawColor.color = curves[i].colFront;
    }

    /// <summary>
    /// Finds gme among the rows by object identity, highlights it, records its position in index
    /// and loads its curve; every other row is set to grey. If gme is not a row, index is unchanged
    /// and all rows turn grey.
    /// </summary>
    public void SelectGme(GameObject gme)
    {
        isSelectingGme = true;

        for (int i = 0; i < gmeContent.transform.childCount; i++)
        {
            if (gmeContent.transform.GetChild(i).gameObject == gme)
            {
                index = i;
                gme.GetComponent<Image>().color = new Color(0.9764706f, 0.78039217f, 0.6117647f);
                SetSelectedIndex(i);
            }
            else
            {
                gmeContent.transform.GetChild(i).gameObject.GetComponent<Image>().color = new Color(0.93333334f, 0.93333334f, 0.93333334f);
            }
        }

        isSelectingGme = false;
    }

    /// <summary>
    /// Builds a new curve from the editor fields, appends it with a new row, and then selects that
    /// row, which also reloads the editor from the new curve.
    /// </summary>
    public void OnButtonAddClick()
    {
        isModified = true;

        LabObjectCurve.Curve curve = new LabObjectCurve.Curve();
        curve.strShowName = inputFieldOneName.text;

        if (dropdownDataSource.value == 0)
        {
            curve.strDataSourceType = "Table";
        }
        else if (dropdownDataSource.value == 1)
        {
            curve.strDataSourceType = "Blockly";
        }

        // "(null)" is stored as an empty string, which SetSelectedIndex later maps back to option
        // 0.
        if (dropdownLinkX.options[dropdownLinkX.value].text == "(null)")
        {
            curve.strNameX = "";
        }
        else
        {
            curve.strNameX = dropdownLinkX.options[dropdownLinkX.value].text;
        }

        if (dropdownLinkX.options[dropdownLinkY.value].text == "(null)")
        {
            curve.strNameY = "";
        }
        else
        {
            curve.strNameY = dropdownLinkX.options[dropdownLinkY.value].text;
        }

        if (dropdownDrawType.value == 0)
        {
            curve.strDrawType = "Point";
        }
        else if (dropdownDrawType.value == 1)
        {
            curve.strDrawType = "Line";
        }
        else if (dropdownDrawType.value == 2)
        {
            curve.strDrawType = "PointLine";
        }

        // Alpha below 0.01 is raised to 0.01 on both the swatch and the stored colour, with r, g
        // and b unchanged; for example, alpha 0 becomes 0.01.
        if (imageDrawColor.color.a < 0.01f)
        {
            imageDrawColor.color = new Color(imageDrawColor.color.r, imageDrawColor.color.g, imageDrawColor.color.b, 0.01f);
        }
        curve.colFront = imageDrawColor.color;

        curves.Add(curve);

        // The row's name uses the list count after the append, so the first curve added to an
        // empty list is named CurveDrawType1.
        GameObject gme = Instantiate(Resources.Load("PanelFormArrayValueName"), new Vector3(0f, 0f, 0f), Quaternion.identity) as GameObject;
        gme.name = "CurveDrawType" + curves.Count;
        gme.transform.SetParent(gmeContent.transform);
        gme.transform.localScale = new Vector3(1, 1, 1);
        gme.GetComponent<_PanelCurveObjectSettingLine_S>().gmePanelCurveObjectSetting = this.gameObject;
        Lab3D.GetChildGameObjectByName(gme, "Text").GetComponent<Text>().text = curve.strShowName;

        gmeContent.GetComponent<RectTransform>().sizeDelta = new Vector2(100f, 19.5f * curves.Count);

        SelectGme(gme);
    }

    /// <summary>
    /// Removes the selected curve and its row, then selects the row that now sits at that position,
    /// or the new last row. For example, deleting index 2 of three curves leaves two curves with
    /// index 1 selected; deleting the only curve leaves index at -1 and nothing selected.
    /// </summary>
    public void OnButtonDeleteClick()
    {
        if (index < 0 || index >= curves.Count)
        {
            return;
        }

        isModified = true;

        curves.RemoveAt(index);

        // DestroyImmediate removes the child at once, so the GetChild(index) call below sees child
        // positions that match the shortened list.
        DestroyImmediate(gmeContent.transform.GetChild(index).gameObject);

        if (curves.Count <= index)
        {
            index = curves.Count - 1;
        }

        if (index >= 0)
        {
            SelectGme(gmeContent.transform.GetChild(index).gameObject);
        }

        gmeContent.GetComponent<RectTransform>().sizeDelta = new Vector2(98f, 19.5f * curves.Count);
    }

    /// <summary>
    /// Writes the editor fields into the selected curve, which is the panel's copy, using the same
    /// string mappings as OnButtonAddClick.
    /// </summary>
    public void OnButtonModifyClick()
    {
        if (index < 0 || index >= curves.Count)
        {
            return;
        }

        isModified = true;

        // Changes apply to the panel's copy of the selected curve in place, and the matching row
        // label is renamed to match.
        curves[index].strShowName = inputFieldOneName.text;

        if (dropdownDataSource.value == 0)
        {
            curves[index].strDataSourceType = "Table";
        }
        else if (dropdownDataSource.value == 1)
        {
            curves[index].strDataSourceType = "Blockly";
        }

        if (dropdownLinkX.options[dropdownLinkX.value].text == "(null)")
        {
            curves[index].strNameX = "";
        }
        else
        {
            curves[index].strNameX = dropdownLinkX.options[dropdownLinkX.value].text;
        }

        if (dropdownLinkX.options[dropdownLinkY.value].text == "(null)")
        {
            curves[index].strNameY = "";
        }
        else
        {
            curves[index].strNameY = dropdownLinkX.options[dropdownLinkY.value].text;
        }

        if (dropdownDrawType.value == 0)
        {
            curves[index].strDrawType = "Point";
        }
        else if (dropdownDrawType.value == 1)
        {
            curves[index].strDrawType = "Line";
        }
        else if (dropdownDrawType.value == 2)
        {
            curves[index].strDrawType = "PointLine";
        }

        if (imageDrawColor.color.a < 0.01f)
        {
            imageDrawColor.color = new Color(imageDrawColor.color.r, imageDrawColor.color.g, imageDrawColor.color.b, 0.01f);
        }
        curves[index].colFront = imageDrawColor.color;

        // Content选中项重命名.
        Lab3D.GetChildGameObjectByName(gmeContent.transform.GetChild(index).gameObject, "Text").GetComponent<Text>().text = inputFieldOneName.text;
    }

    /// <summary>
    /// The name must differ from every other lab object's showName; on a duplicate, a message is
    /// shown and nothing is written to the chart.
    /// </summary>
    public void OnButtonOKClick()
    {
        for (int i = 0; i < Lab3D.labObjs.Count; i++)
        {
            if (Lab3D.labObjs[i] == labObjCurve)
            {
                continue;
            }

            if (inputCurveName.text == Lab3D.labObjs[i].showName)
            {
                Lab3D.ShowMessageBox("Error", "Curve name is repeated !", 0, inputCurveName);
                return;
            }
        }

        // The name and axis texts are stored before the scale checks, so if a scale is rejected
        // these three values are already on labObjCurve while the remaining settings are not.
        labObjCurve.showName = inputCurveName.text;

        labObjCurve.strX = inputFieldStrX.text;
        labObjCurve.strY = inputFieldStrY.text;

        float valScale = 0f;

        // A scale must parse as a float and be above zero, so "0", "-1" and "abc" are all
        // rejected, and the offending field is passed to the message box.
        if (float.TryParse(inputFieldScaleX.text, out valScale) == false || valScale <= 0f)
        {
            Lab3D.ShowMessageBox("Error", "X scale is error !", 0, inputFieldScaleX);
            return;
        }
        else
        {
            labObjCurve.fScaleX = valScale;
        }

        if (float.TryParse(inputFieldScaleY.text, out valScale) == false || valScale <= 0f)
        {
            Lab3D.ShowMessageBox("Error", "Y scale is error !", 0, inputFieldScaleY);
            return;
        }
        else
        {
            labObjCurve.fScaleY = valScale;
        }

        if (imageBGColor.color.a < 0.01f)
        {
            imageBGColor.color = new Color(imageBGColor.color.r, imageBGColor.color.g, imageBGColor.color.b, 0.01f);
        }

        if (imageFrontColor.color.a < 0.01f)
        {
            imageFrontColor.color = new Color(imageFrontColor.color.r, imageFrontColor.color.g, imageFrontColor.color.b, 0.01f);
        }

        labObjCurve.colBG = imageBGColor.color;
        labObjCurve.colFront = imageFrontColor.color;
        labObjCurve.isShowGrid = toggleIsDrawLine.isOn;
        labObjCurve.isShowSubGrid = toggleIsDrawSubLine.isOn;

        if (dropdownListShow.value == 0)
        {
            labObjCurve.strShowWhere = "CurveFullScreen - Width";
        }
        else if (dropdownListShow.value == 1)
        {
            labObjCurve.strShowWhere = "CurveFullScreen - Height";
        }
        else if (dropdownListShow.value == 2)
        {
            labObjCurve.strShowWhere = "CurveFullSpace - Width";
        }
        else if (dropdownListShow.value == 3)
        {
            labObjCurve.strShowWhere = "CurveFullSpace - Height";
        }
        else if (dropdownListShow.value == 4)
        {
            labObjCurve.strShowWhere = "CurveFloat";
        }

        // The chart's list is cleared and refilled with the panel's Curve objects, so after OK the
        // chart holds these instances themselves.
        labObjCurve.curves.Clear();
        for (int i = 0; i < curves.Count; i++)
        {
            labObjCurve.curves.Add(curves[i]);
        }

        // The curve panel's Start is called directly to redraw it with the new settings;
        // destroying this panel then triggers OnDisable.
        gmePanelCurveObject.GetComponent<_PanelCurveObject_S>().Start();

        Destroy(this.gameObject);
    }

    public void OnButtonCancelClick()
    {

    }

    /// <summary>
    /// Opens at most one colour picker under Canvas at a time and returns at once if one is already
    /// there. The picker receives the image's colour and the image's object as its return target.
    /// </summary>
    void SetColor(Image image)
    {
        GameObject gmeCanvas0 = GameObject.Find("Canvas");

        GameObject gmePanelColorSetting = Lab3D.GetChildGameObjectStartsWith(gmeCanvas0, "PanelColorSetting");

        if (gmePanelColorSetting != null)
        {
            return;
        }

        Lab3D.lastSelectedGmeObjName = null;

        gmePanelColorSetting = Instantiate(Resources.Load("PanelColorSetting"), Vector3.zero, Quaternion.identity) as GameObject;
        gmePanelColorSetting.transform.SetParent(gmeCanvas0.transform);

        // The picker's scale is PanelFormScaleBase divided by PanelFormScale on all three axes, so
        // a base of 1 and a scale of 2 give 0.5.
        gmePanelColorSetting.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale,
                                                               Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale,
                                                               Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);

        RectTransform rectTrans = gmePanelColorSetting.GetComponent<RectTransform>();
        Rect rect0 = gmeCanvas0.GetComponent<RectTransform>().rect;
        // Shifts the picker left by half the canvas width from its anchor.
        rectTrans.anchoredPosition = new Vector2(-rect0.width / 2f, 0f);

        gmePanelColorSetting.GetComponent<_ColorSetting_S>().color = image.color;
        gmePanelColorSetting.GetComponent<_ColorSetting_S>().gmeReturn = image.gameObject;

        // In 3D or VR, the picker's local z is set to 0 so it sits in the canvas plane.
        if (CameraMain_S.Is3D || CameraMain_S.IsVR)
        {
            gmePanelColorSetting.transform.localPosition = new Vector3(gmePanelColorSetting.transform.localPosition.x, gmePanelColorSetting.transform.localPosition.y, 0f);
        }
    }

    public void OnImageBGColorDown()
    {
        SetColor(imageBGColor);
    }

    public void OnImageFrontColorDown()
    {
        SetColor(imageFrontColor);
    }

    public void OnImageDrawColorDown()
    {
        SetColor(imageDrawColor);
    }

    /// <summary>
    /// The play state value saved by Start and written back by OnDisable.
    /// </summary>
    int iPlayStation;

}
