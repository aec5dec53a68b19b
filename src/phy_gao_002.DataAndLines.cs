/*
 * Switches the experiment's data cells, info panels and formula panels between several modes,
 * writes formatted readouts, and places two line transforms. Each text readout is written twice,
 * once into panel_Info and once into the same child index of panel_InfoVR, so the two panels stay
 * in step. The mode setters hide the formula panels and end by calling Data_Clear. The exception
 * is Data_SetYuanLi, which calls ShiYiTu_Init instead. Lines_Init positions the lines and
 * schedules Lines_Refresh; Lines_Follow then moves them each time it is called.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class phy_gao_002 : MonoBehaviour
{
    #region 数据
    #region 详细数据
    /// <summary>
    /// Picks the child index from type: length is 0, v1 is 2, v2 is 4 and a is 6. It then writes
    /// one string to that child of both panels. With hasValue false a placeholder text is written
    /// instead. Any other DataType matches no case and changes nothing.
    /// </summary>
    void PanelInfo_ShowValue(DataType type, float value, bool hasValue)
    {
        string str = "";
        switch (type)
        {
            case DataType.v2:  //实际求得v
                if (hasValue)
                {
                    str = string.Format("V = {0}", value);
                    float v_PingJun = (length_ZheGuangPian * 1000f / time_Right + length_ZheGuangPian * 1000f / time_Left) / 2f;
                    panel_InfoVR.GetChild(7).GetChild(1).GetChild(0).GetComponent<Text>().text = string.Format("v = {0:0.00}", 0.5f / v_PingJun);
                    panel_InfoVR.GetChild(7).GetChild(2).GetChild(0).GetComponent<Text>().text = string.Format("V0 = {0:0.00}", v_PingJun);
                    // Feeds the same quotient, scaled by 1000, into the RL data slot, so the RL
                    // cell and the VR line at child 7 come from one value (the acceleration run
                    // writes its own gap to the RL cell after this).
                    Data_ShowValue(DataType.RL, 0.5f / v_PingJun * 1000f, true);
                }
                else
                {
                    str = "V1+at";
                    // Blanks both child 7 texts so no earlier result stays visible while the
                    // placeholder is shown.
                    panel_InfoVR.GetChild(7).GetChild(2).GetChild(0).GetComponent<Text>().text = "";
                    panel_InfoVR.GetChild(7).GetChild(1).GetChild(0).GetComponent<Text>().text = "";
                }
                panel_Info.GetChild(4).GetComponent<Text>().text = str;
                panel_InfoVR.GetChild(4).GetComponent<Text>().text = str;
                break;
            case DataType.length: //实际求得 L
                // The label prefix comes from Lab3D.languagesDic at key
                // Lab3D.a_InvariantLanguages. Both branches use this prefix, so only the suffix
                // differs.
                if (hasValue)
                    str = string.Format(Lab3D.languagesDic[Lab3D.a_InvariantLanguages] + "    = {0:0.00} m", value);
                else
                    str = Lab3D.languagesDic[Lab3D.a_InvariantLanguages] + "    L";
                panel_Info.GetChild(0).GetComponent<Text>().text = str;
                panel_InfoVR.GetChild(0).GetComponent<Text>().text = str;
                break;
            case DataType.v1:  //实际求得v0
                if (hasValue)
                    str = string.Format("V0 = {0:0.00}", value);
                else
                    str = "V0";
                panel_Info.GetChild(2).GetComponent<Text>().text = str;
                panel_InfoVR.GetChild(2).GetComponent<Text>().text = str;
                break;
            case DataType.a:  //实际求得a
                if (hasValue)
                    str = string.Format("A = {0:0.00} ", value);
                else
                    str = "a";
                panel_Info.GetChild(6).GetComponent<Text>().text = str;
                panel_InfoVR.GetChild(6).GetComponent<Text>().text = str;
                break;
        }
    }
    #endregion

    #endregion

    #region 线条
    /// <summary>
    /// Re-activates the line root only if it is inactive. It then snaps the left line to its follow
    /// target and puts the lower line back at its start position.
    /// </summary>
    void Lines_Init()
    {
        if (!go_Lines.activeSelf)
            go_Lines.SetActive(true);
        go_LineLeft.position = go_LeftFollow.position;
        go_LineDown.localPosition = startPos_Fama;
        // Defers the ropes' refresh by 0.05 s through a string-named Invoke.
        Invoke("Lines_Refresh", 0.05f);
    }
    /// <summary>
    /// Moves the lower line down in local space by dis scaled by k_FaMa. For example, dis 0.2 with
    /// k_FaMa 2 places it 0.4 units below startPos_Fama. The left line is re-snapped on each call.
    /// </summary>
    void Lines_Follow(float dis)
    {
        go_LineLeft.position = go_LeftFollow.position;
        go_LineDown.localPosition = startPos_Fama + Vector3.down * dis * k_FaMa;
    }
    void Lines_Hide()
    {
        if (go_Lines.activeSelf)
            go_Lines.SetActive(false);
    }
    #endregion 

    /// <summary>
    /// Shows data cells 0, 1 and 3 and hides cell 2. It shows only the VR info panel, with children
    /// 5 and 6 hidden and child 7 shown. Children are toggled on panel_Info too, even though that
    /// panel is hidden here, so its layout matches whenever it is shown again.
    /// </summary>
    void Data_SetYunSu()
    {
        #region 测量项目数据
        if (!go_Data.gameObject.activeSelf)
            go_Data.gameObject.SetActive(true);
        if (!go_Data.GetChild(0).gameObject.activeSelf)
            go_Data.GetChild(0).gameObject.SetActive(true);
        if (!go_Data.GetChild(1).gameObject.activeSelf)
            go_Data.GetChild(1).gameObject.SetActive(true);
        if (go_Data.GetChild(2).gameObject.activeSelf)
            go_Data.GetChild(2).gameObject.SetActive(false);
        if (!go_Data.GetChild(3).gameObject.activeSelf)
            go_Data.GetChild(3).gameObject.SetActive(true);
        #endregion

        #region 详细数据
        if (panel_Info.gameObject.activeSelf)  //界面上方显示数值
            panel_Info.gameObject.SetActive(false);
        if (!panel_InfoVR.gameObject.activeSelf)
            panel_InfoVR.gameObject.SetActive(true);

        panel_Info.GetChild(5).gameObject.SetActive(false);  //界面预测值-实际值对比设为false
        panel_InfoVR.GetChild(5).gameObject.SetActive(false);
        panel_Info.GetChild(6).gameObject.SetActive(false);
        panel_InfoVR.GetChild(6).gameObject.SetActive(false);
        panel_Info.GetChild(7).gameObject.SetActive(true);
        panel_InfoVR.GetChild(7).gameObject.SetActive(true);
        // These two blanks are also written by Data_Clear at the end, through its v2 reset.
        panel_InfoVR.GetChild(7).GetChild(1).GetChild(0).GetComponent<Text>().text = "";
        panel_InfoVR.GetChild(7).GetChild(2).GetChild(0).GetComponent<Text>().text = "";
        #endregion

        #region 公式
        if (panel_ShiYiTu.gameObject.activeSelf)
            panel_ShiYiTu.gameObject.SetActive(false);
        if (panel_GongShi.gameObject.activeSelf)
            panel_GongShi.gameObject.SetActive(false);
        if (panel_GongShiVR.gameObject.activeSelf)
            panel_GongShiVR.gameObject.SetActive(false);
        #endregion

        Data_Clear();
    }
    /// <summary>
    /// Uses the same data-cell layout as Data_SetYunSu but swaps the info children: 5 and 6 are
    /// shown and 7 is hidden. The left, right and RL cells are reset here as each is shown, and
    /// again in Data_Clear.
    /// </summary>
    void Data_SetJiaSu()
    {
        #region 测量项目数据
        if (!go_Data.gameObject.activeSelf)
            go_Data.gameObject.SetActive(true);
        if (!go_Data.GetChild(0).gameObject.activeSelf)
            go_Data.GetChild(0).gameObject.SetActive(true);
        Data_ShowValue(DataType.left, 0, false);
        if (!go_Data.GetChild(1).gameObject.activeSelf)
            go_Data.GetChild(1).gameObject.SetActive(true);
        Data_ShowValue(DataType.right, 0, false);
        if (go_Data.GetChild(2).gameObject.activeSelf)
            go_Data.GetChild(2).gameObject.SetActive(false);
        if (!go_Data.GetChild(3).gameObject.activeSelf)
            go_Data.GetChild(3).gameObject.SetActive(true);
        Data_ShowValue(DataType.RL, 0, false);
        #endregion

        #region 详细数据
        if (panel_Info.gameObject.activeSelf)  //界面上方显示数值
            panel_Info.gameObject.SetActive(false);
        if (!panel_InfoVR.gameObject.activeSelf)
            panel_InfoVR.gameObject.SetActive(true);

        panel_Info.GetChild(5).gameObject.SetActive(true);
        panel_InfoVR.GetChild(5).gameObject.SetActive(true);
        panel_Info.GetChild(6).gameObject.SetActive(true);
        panel_InfoVR.GetChild(6).gameObject.SetActive(true);
        panel_Info.GetChild(7).gameObject.SetActive(false);
        panel_InfoVR.GetChild(7).gameObject.SetActive(false);
        #endregion

        #region 公式
        if (panel_ShiYiTu.gameObject.activeSelf)
            panel_ShiYiTu.gameObject.SetActive(false);
        if (panel_GongShi.gameObject.activeSelf)
            panel_GongShi.gameObject.SetActive(false);
        if (panel_GongShiVR.gameObject.activeSelf)
            panel_GongShiVR.gameObject.SetActive(false);
        #endregion

        Data_Clear();
    }
    /// <summary>
    /// Hides the data cells, both info panels and the formula panels, then resets every value.
    /// </summary>
    void Data_SetCuTiao()
    {
        #region 测量项目数据
        if (go_Data.gameObject.activeSelf)
            go_Data.gameObject.SetActive(false);
        #endregion

        #region 详细数据
        if (panel_Info.gameObject.activeSelf)  //界面上方显示数值
            panel_Info.gameObject.SetActive(false);
        if (panel_InfoVR.gameObject.activeSelf)
            panel_InfoVR.gameObject.SetActive(false);
        #endregion

        #region 公式
        if (panel_ShiYiTu.gameObject.activeSelf)
            panel_ShiYiTu.gameObject.SetActive(false);
        if (panel_GongShi.gameObject.activeSelf)
            panel_GongShi.gameObject.SetActive(false);
        if (panel_GongShiVR.gameObject.activeSelf)
            panel_GongShiVR.gameObject.SetActive(false);
        #endregion

        Data_Clear();
    }
    /// <summary>
    /// Shows data cells 0, 1 and 2 and hides cell 3, the reverse of the cell 2 and cell 3 choice in
    /// Data_SetYunSu. Both info panels stay hidden.
    /// </summary>
    void Data_SetXiTiao()
    {
        #region 测量项目数据
        if (!go_Data.gameObject.activeSelf)
            go_Data.gameObject.SetActive(true);
        if (!go_Data.GetChild(0).gameObject.activeSelf)
            go_Data.GetChild(0).gameObject.SetActive(true);
        if (!go_Data.GetChild(1).gameObject.activeSelf)
            go_Data.GetChild(1).gameObject.SetActive(true);
        if (!go_Data.GetChild(2).gameObject.activeSelf)
            go_Data.GetChild(2).gameObject.SetActive(true);
        if (go_Data.GetChild(3).gameObject.activeSelf)
            go_Data.GetChild(3).gameObject.SetActive(false);
        #endregion

        #region 详细数据
        if (panel_Info.gameObject.activeSelf)  //界面上方显示数值
            panel_Info.gameObject.SetActive(false);
        if (panel_InfoVR.gameObject.activeSelf)
            panel_InfoVR.gameObject.SetActive(false);
        #endregion

        #region 公式
        if (panel_ShiYiTu.gameObject.activeSelf)
            panel_ShiYiTu.gameObject.SetActive(false);
        if (panel_GongShi.gameObject.activeSelf)
            panel_GongShi.gameObject.SetActive(false);
        if (panel_GongShiVR.gameObject.activeSelf)
            panel_GongShiVR.gameObject.SetActive(false);
        #endregion

        Data_Clear();
    }
    /// <summary>
    /// Hides the data cells and info panels and hands over to ShiYiTu_Init. It does not call
    /// Data_Clear and does not touch the formula panels here.
    /// </summary>
    void Data_SetYuanLi()
    {
        #region 测量项目数据
        if (go_Data.gameObject.activeSelf)
            go_Data.gameObject.SetActive(false);
        #endregion

        #region 详细数据
        if (panel_Info.gameObject.activeSelf)
            panel_Info.gameObject.SetActive(false);
        if (panel_InfoVR.gameObject.activeSelf)
            panel_InfoVR.gameObject.SetActive(false);
        #endregion

        ShiYiTu_Init();
    }

    #region 数据项
    /// <summary>
    /// Resets the left, right, delta and RL cells and the v1, v2 and a readouts to their
    /// placeholders. The length readout is not reset here.
    /// </summary>
    void Data_Clear()
    {
        Data_ShowValue(DataType.left, 0, false);
        Data_ShowValue(DataType.right, 0, false);
        Data_ShowValue(DataType.delta, 0, false);
        Data_ShowValue(DataType.RL, 0, false);
        PanelInfo_ShowValue(DataType.v1, 0, false);
        // Besides writing "V1+at", this call also blanks both texts under panel_InfoVR child 7.
        PanelInfo_ShowValue(DataType.v2, 0, false);
        PanelInfo_ShowValue(DataType.a, 0, false);
    }
    #endregion
}
