/*
 * Checks the numbers typed into a three-row reading table against values derived from Instance046
 * settings, and draws marker lines in the scene for each reading step. Once the results are
 * accepted, it moves the experiment on to its next Index. Each row handler first passes the
 * AllowRecordCondition gate; a private checker then compares the text with a value from ReturnKD,
 * ReturnZC or ReturnZSBF, sets a per-field flag or clears the field through IfWrongReturn, and
 * copies the outcome into RecordBool. The *_Down handlers read RecordBool and the BtnDown toggle,
 * and write Record_* flags that BtnCtrl saves and restores. Accepted results update the PJZ
 * averages and call ClzTwo, which advances Index through PublicPart or resets the scene and all
 * three readData instances through UpdateData.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class ReadData : MonoBehaviour
{
    /// <summary>
    /// Row 1 of the table. Rows 2 and 3 below mirror it field for field, and the IF_Index passed to
    /// each On_End_Edit_* handler picks which set is checked.
    /// </summary>
    public InputField KD_IF_1;
    public InputField ZC_IF_1;
    public InputField YBC_IF_1;
    public InputField CLZ_IF_1;
    public InputField ZSBF_IF_1;
    public InputField XSBF_IF_1;
    public InputField CLZ_Down_IF_1;

    /// <summary>
    /// Row 2 fields. The handlers read them when IF_Index is 2, and the averaging code in
    /// OnEndEditClz and OnEndEditClzDown reads them to decide whether to average.
    /// </summary>
    public InputField KD_IF_2;
    public InputField ZC_IF_2;
    public InputField YBC_IF_2;
    public InputField CLZ_IF_2;
    public InputField ZSBF_IF_2;
    public InputField XSBF_IF_2;
    public InputField CLZ_Down_IF_2;

    /// <summary>
    /// Row 3 fields, handled the same way as rows 1 and 2 and counted by the three-value mean in
    /// both averaging blocks.
    /// </summary>
    public InputField KD_IF_3;
    public InputField ZC_IF_3;
    public InputField YBC_IF_3;
    public InputField CLZ_IF_3;
    public InputField ZSBF_IF_3;
    public InputField XSBF_IF_3;
    public InputField CLZ_Down_IF_3;
    
    /// <summary>
    /// PJZ_IF_x holds the running average of the CLZ column and PJZ_Down_IF_X that of the CLZ_Down
    /// column. Each is rewritten only after a row value passes both its value check and its format
    /// check.
    /// </summary>
    public InputField PJZ_IF_x;
    public InputField PJZ_Down_IF_X;

    /// <summary>
    /// Scene references that ClzTwo, PublicPart and UpdateData use to move, show and hide objects.
    /// Calls written as phy_gao_046.X go to the type's static members, while phygao046 is the
    /// instance whose objects are changed.
    /// </summary>
    public phy_gao_046 phygao046;
    public YbkcSelect Ybkcselect;

    private float Right_index = 0;
    //下部
    public GameObject LineObj_ZC;
    /// <summary>
    /// Together with LineObj_ZC above, these seven objects are the marker lines. Each *_Down
    /// handler shows a subset, LightSign and PlaceLines size and place them, and PublicPart,
    /// UpdateData and BtnCtrl hide all of them.
    /// </summary>
    public GameObject LineObj_YBC;
    public GameObject Line;
    public GameObject LineLong;
    public GameObject LineLeft;
    public GameObject LineRight;
    public GameObject Line_XL;

    /// <summary>
    /// Results of the latest check of each column. PublicPart and UpdateData reset them to false
    /// before the next measurement.
    /// </summary>
    private bool KD_Right;
    private bool ZC_Right;
    private bool YBC_Right;
    private bool ZSBF_Right;
    private bool XSBF_Right;

    /// <summary>
    /// While true, the *_Down handlers still update the Record_* flags but leave line visibility
    /// alone. Only BtnCtrl flips it, and UpdateData clears it.
    /// </summary>
    private bool BtnDown = false;

    /// <summary>
    /// Set to false by any failed check in OnEndEditClzDown and to true once a CLZ_Down value
    /// passes both checks.
    /// </summary>
    public bool CLZ_Right = false;

    /// <summary>
    /// Button labels for BtnCtrl, taken from Lab3D.languagesDic with key "945" when BtnDown is
    /// false and "948" when it is true.
    /// </summary>
    public Text BtnText;
    public Text BtnVrText;

    /// <summary>
    /// Lets PublicPart raise Instance046.instance.Index once, after which PublicPart sets it to
    /// false. While it is true, On_End_Edit_CLZ_Down also reports empty ZSBF or XSBF fields.
    /// </summary>
    public bool IndexCanAdd = true;
    //记录状态

    bool RecordBool;
    /// <summary>
    /// Saved visibility of each marker line. The *_Down handlers write the pattern they show,
    /// RecordState copies the live state when BtnCtrl hides the lines, and RecoverState applies the
    /// flags again.
    /// </summary>
    bool Record_ZC;
    bool Record_YBC;
    bool Record_Line;
    bool Record_LineLong;
    bool Record_LineLeft;
    bool Record_LineRight;
    bool Record_XL;

    //顶部
    public bool ClzIsRight;
    /// <summary>
    /// With ClzIsRight above, marks whether the CLZ and CLZ_Down results have been accepted. ClzTwo
    /// needs each one set, unless the matching MethOne or MethTwo flag on Instance046 is true.
    /// </summary>
    public bool ClzDownIsRight;

    /// <summary>
    /// UpdateData turns these, and the pairs on readData2 and readData3, back on.
    /// </summary>
    public Toggle ToggleOne;
    public Toggle ToggleTwo;

    public Toggle ToggleOneVR;
    public Toggle ToggleTwoVR;

    //方式一数据
    #region
    //实验二数据输入
    #region
    public void On_End_Edit_KD(float IF_Index)
    {
        // The gate comes first, so no KD check runs while AllowRecordCondition is false. IF_Index
        // 1, 2 or 3 picks the field, an empty field is ignored without any call, and any other
        // index does nothing. ReturnKD() supplies one expected value for all rows.
        if (!Instance046.instance.AllowRecordCondition())
        {
            return;
        }
        if (IF_Index == 1)
        {
            if (KD_IF_1.text != "")
            {
                OnEndEditKD(ReturnKD(), KD_IF_1);
            }
        }
        if (IF_Index == 2)
        {
            if (KD_IF_2.text != "")
            {
                OnEndEditKD(ReturnKD(), KD_IF_2);
            }
        }
        if (IF_Index == 3)
        {
            if (KD_IF_3.text != "")
            {
                OnEndEditKD(ReturnKD(), KD_IF_3);
            }
        }
    }

    /// <summary>
    /// Accepts the text only if it lies in 0..YBKC_YBC_Length and equals index exactly. For
    /// example, with length 10 and JSG_Scale 2, index is 8: "8" or "8.0" passes and the field is
    /// rewritten to "8", "12" fails the range test, and "7" fails the equality test. Any other
    /// length runs no branch, so KD_Right keeps its earlier value. Non-numeric text makes
    /// float.Parse throw before any flag changes.
    /// </summary>
    public void OnEndEditKD(float index, InputField KD)
    {
        if (Instance046.instance.YBKC_YBC_Length == 10)
        {
            if (float.Parse(KD.text) >= 0 && float.Parse(KD.text) <= 10)
            {
                if (float.Parse(KD.text) != index)
                {
                    phy_gao_046.TiShiChongXinTianXieKeDuShuJu();
                    KD_Right = false;
                    IfWrongReturn(KD);
                }
                else
                {
                    KD_Right = true;
                    KD.text = index.ToString();
                }
            }
            else
            {
                phy_gao_046.TiShiKeDuChaoChuFanWei();
                IfWrongReturn(KD);
            }
        }

        if (Instance046.instance.YBKC_YBC_Length == 20)
        {
            if (float.Parse(KD.text) >= 0 && float.Parse(KD.text) <= 20)
            {
                if (float.Parse(KD.text) != index)
                {
                    phy_gao_046.TiShiChongXinTianXieKeDuShuJu();
                    IfWrongReturn(KD);
                }
                else
                {
                    KD_Right = true;
                    KD.text = index.ToString();
                }
            }
            else
            {
                phy_gao_046.TiShiKeDuChaoChuFanWei();
                IfWrongReturn(KD);
            }
        }

        if (Instance046.instance.YBKC_YBC_Length == 50)
        {
            if (float.Parse(KD.text) >= 0 && float.Parse(KD.text) <= 50)
            {
                if (float.Parse(KD.text) != index)
                {
                    phy_gao_046.TiShiChongXinTianXieKeDuShuJu();
                    IfWrongReturn(KD);
                }
                else
                {
                    KD_Right = true;
                    KD.text = index.ToString();
                }
            }
            else
            {
                phy_gao_046.TiShiKeDuChaoChuFanWei();
                IfWrongReturn(KD);
            }
        }
        // RecordBool mirrors the latest KD, ZC, YBC, ZSBF or XSBF check, so the *_Down handlers
        // react to whichever of these fields was checked last.
        RecordBool = KD_Right;
    }

    /// <summary>
    /// 结果二输入
    /// </summary>
    /// <param name="IF_Index"></param>
    public void On_End_Edit_ZC(float IF_Index)
    {
        // Row selector for the ZC column, shaped like On_End_Edit_KD. ReturnZC() gives one
        // expected value for all rows.
        if (!Instance046.instance.AllowRecordCondition())
        {
            return;
        }

        if (IF_Index == 1)
        {
            if (ZC_IF_1.text != "")
            {
                OnEndEditZC(ReturnZC(), ZC_IF_1);
            }
        }

        if (IF_Index == 2)
        {
            if (ZC_IF_2.text != "")
            {
                OnEndEditZC(ReturnZC(), ZC_IF_2);
            }
        }

        if (IF_Index == 3)
        {
            if (ZC_IF_3.text != "")
            {
                OnEndEditZC(ReturnZC(), ZC_IF_3);
            }
        }
    }

    /// <summary>
    /// A two-stage check. First the parsed number, normalised by float.ToString(), must equal
    /// Index; then the raw text must have an allowed form. With length 10 and Index 17, "17" and
    /// "17.0" pass, "17.00" fails the second stage and "18" fails the first. At lengths 20 and 50
    /// the allowed forms are "17" and "17.00".
    /// </summary>
    public void OnEndEditZC(float Index, InputField ZC)
    {
        if (Instance046.instance.YBKC_YBC_Length == 10)
        {
            if (float.Parse(ZC.text).ToString() == Index.ToString())
            {
                if (ZC.text == Index.ToString() || ZC.text == Index.ToString("f1"))
                {
                    ZC_Right = true;
                }
                else
                {
                    phy_gao_046.TiShiXiaoShuWeiShuBuZhengQue();
                    ZC_Right = false;
                    IfWrongReturn(ZC);
                }
            }
            else
            {
                phy_gao_046.TiShiZhuChiDuShuYouWu();
                ZC_Right = false;
                IfWrongReturn(ZC);
            }
        }

        // Lengths 20 and 50 share the two-decimal form "f2". Any other length skips both branches
        // and leaves ZC_Right unchanged.
        if (Instance046.instance.YBKC_YBC_Length == 20 || Instance046.instance.YBKC_YBC_Length == 50)
        {
            if (float.Parse(ZC.text).ToString() == Index.ToString())
            {
                if (ZC.text == Index.ToString() || ZC.text == Index.ToString("f2"))
                {
                    ZC_Right = true;
                }
                else
                {
                    phy_gao_046.TiShiXiaoShuWeiShuBuZhengQue();
                    ZC_Right = false;
                    IfWrongReturn(ZC);
                }
            }
            else
            {
                phy_gao_046.TiShiZhuChiDuShuYouWu();
                ZC_Right = false;
                IfWrongReturn(ZC);
            }
        }
        RecordBool = ZC_Right;
    }

    /// <summary>
    /// 结果三输入
    /// </summary>
    /// <param name="IF_Index"></param>
    public void End_Check_YBC(float IF_Index)
    {
        // YBC rows are also checked against ReturnKD(), because EndCheckYBC derives the expected
        // reading from that value.
        if (!Instance046.instance.AllowRecordCondition())
        {
            return;
        }
        if (IF_Index == 1)
        {
            if (YBC_IF_1.text != "")
            {
                EndCheckYBC(ReturnKD(), YBC_IF_1);
            }
        }

        if (IF_Index == 2)
        {
            if (YBC_IF_2.text != "")
            {
                EndCheckYBC(ReturnKD(), YBC_IF_2);
            }
        }

        if (IF_Index == 3)
        {
            if (YBC_IF_3.text != "")
            {
                EndCheckYBC(ReturnKD(), YBC_IF_3);
            }
        }
    }

    /// <summary>
    /// The expected reading is KD_IF times 0.9, 0.95 or 0.98 for length 10, 20 or 50, which is
    /// KD_IF × (1 − 1/length). The first test compares decimals, so trailing zeros do not matter.
    /// The second requires the exact "f1" text at length 10 and "f2" at 20 and 50. Example: length
    /// 20 and KD 15 give 14.25, so "14.25" passes, "14.250" passes the first test but fails the
    /// second, and "14.2" fails the first.
    /// </summary>
    public void EndCheckYBC(float KD_IF, InputField YBC)
    {
        if (Instance046.instance.YBKC_YBC_Length == 10)
        {
            // KD_IF goes through ToString and double.Parse, so the product is formed in double
            // from the float's printed value before the decimal conversion.
            if (decimal.Parse(YBC.text) == (decimal)(0.9 * double.Parse(KD_IF.ToString())))
            {
                if (YBC.text == (0.9f * float.Parse(KD_IF.ToString())).ToString("f1"))
                {
                    YBC_Right = true;
                    phy_gao_046.TiShiNull();
                }
                else
                {
                    phy_gao_046.TiShiXiaoShuWeiShuBuZhengQue();
                    IfWrongReturn(YBC);
                    YBC_Right = false;
                }
            }
            else
            {
                phy_gao_046.TiShiYouBiaoChiDuShuYouWu();
                IfWrongReturn(YBC);
                YBC_Right = false;
            }
        }

        if (Instance046.instance.YBKC_YBC_Length == 20)
        {
            if (decimal.Parse(YBC.text) == (decimal)(0.95 * double.Parse(KD_IF.ToString())))
            {
                if (YBC.text == (0.95f * float.Parse(KD_IF.ToString())).ToString("f2"))
                {
                    YBC_Right = true;
                    phy_gao_046.TiShiNull();
                }
                else
                {
                    phy_gao_046.TiShiXiaoShuWeiShuBuZhengQue();
                    IfWrongReturn(YBC);
                    YBC_Right = false;
                }
            }
            else
            {
                phy_gao_046.TiShiYouBiaoChiDuShuYouWu();
                IfWrongReturn(YBC);
                YBC_Right = false;
            }
        }

        if (Instance046.instance.YBKC_YBC_Length == 50)
        {
            if (decimal.Parse(YBC.text) == (decimal)(0.98 * double.Parse(KD_IF.ToString())))
            {
                if (YBC.text == (0.98f * float.Parse(KD_IF.ToString())).ToString("f2"))
                {
                    YBC_Right = true;
                    phy_gao_046.TiShiNull();
                }
                else
                {
                    phy_gao_046.TiShiXiaoShuWeiShuBuZhengQue();
                    YBC_Right = false;
                    IfWrongReturn(YBC);
                }
            }
            else
            {
                phy_gao_046.TiShiYouBiaoChiDuShuYouWu();
                IfWrongReturn(YBC);
                YBC_Right = false;
            }
        }
        
        RecordBool = YBC_Right;
    }

    #endregion


    #region
    /// <summary>
    /// 实验一手柄拨动效果
    /// </summary>
    public void KD_Down()
    {
        // Unlike the other *_Down handlers, this one does not require Cyl001Ctrl.IsJinGu.
        if (!Instance046.instance.AllowRecordCondition())
        {
            return;
        }

        // Only Record_LineLong is set, so if BtnCtrl later restores the saved state, LineLong is
        // the one line shown.
        Record_Line = false;
        Record_LineLeft = false;
        Record_LineRight = false;
        Record_LineLong = true;
        Record_YBC = false;
        Record_ZC = false;
        Record_XL = false;

        // With BtnDown set, the lines stay hidden and only phy_gao_046.TiShiZiXiGuanChaShuRuKuDu
        // runs. Otherwise LineLong alone becomes visible.
        if (BtnDown)
        {
            phy_gao_046.TiShiZiXiGuanChaShuRuKuDu();
        }
        else
        {
            LineLong.SetActive(true);
            LineObj_ZC.SetActive(false);
            Line.SetActive(false);
            LineObj_YBC.SetActive(false);
            LineLeft.SetActive(false);
            LineRight.SetActive(false);
            Line_XL.SetActive(false);
            phy_gao_046.TiShiGuanChaGuangBiao();
        }
        // LightSign runs in both branches, so the line sizes and positions are refreshed even
        // while the lines are hidden.
        LightSign();
        Lab3D.isMouseCtrlButton = true;
    }

    /// <summary>
    /// 结果二手柄拨动
    /// </summary>
    public void ZC_Down()
    {
        if (!Instance046.instance.AllowRecordCondition())
        {
            return;
        }

        // This test returns before LightSign and before the Record_* writes, so nothing changes
        // until Cyl001Ctrl.IsJinGu is true. PublicPart and UpdateData set it back to false.
        if (Instance046.instance.Cyl001Ctrl.IsJinGu == false)
        {
            phy_gao_046.TiShiXianJinGuHouDuShu();
            return;
        }
        LightSign();

        Record_Line = true;
        Record_LineLeft = false;
        Record_LineRight = false;
        Record_LineLong = false;
        Record_YBC = false;
        Record_ZC = true;
        Record_XL = false;

        // ZC_Down shows LineObj_ZC and Line. LineLong is handled separately below.
        if (!BtnDown)
        {
            LineObj_ZC.SetActive(true);
            Line.SetActive(true);
            LineObj_YBC.SetActive(false);
            LineLeft.SetActive(false);
            LineRight.SetActive(false);
            Line_XL.SetActive(false);
        }
        // Outside the BtnDown test, so LineLong is hidden even while BtnDown is true.
        // Record_LineLong was already cleared above, so a later restore keeps it hidden too.
        LineLong.SetActive(false);
        Lab3D.isMouseCtrlButton = true;
    }

    /// <summary>
    /// 结果三手柄拨动
    /// </summary>
    public void YBC_Down()
    {
        if (!Instance046.instance.AllowRecordCondition())
        {
            return;
        }

        if (Instance046.instance.Cyl001Ctrl.IsJinGu == false)
        {
            phy_gao_046.TiShiXianJinGuHouDuShu();
            return;
        }

        // Records LineObj_YBC with both LineLeft and LineRight, which is the pattern shown just
        // below when BtnDown is false.
        Record_Line = false;
        Record_LineLeft = true;
        Record_LineRight = true;
        Record_LineLong = false;
        Record_YBC = true;
        Record_ZC = false;
        Record_XL = false;

        // No LightSign call here, so the YBC bar and LineRight keep the size and position from the
        // last LightSign call.
        if (!BtnDown)
        {
            LineObj_ZC.SetActive(false);
            Line.SetActive(false);
            LineObj_YBC.SetActive(true);
            LineLeft.SetActive(true);
            LineRight.SetActive(true);
            Line_XL.SetActive(false);
            LineLong.SetActive(false);
        }

        // Because RecordBool holds the outcome of the latest field check,
        // phy_gao_046.TiShiDuShuGongShi runs only when that check passed, whatever the BtnDown
        // state.
        if (RecordBool)
        {
            phy_gao_046.TiShiDuShuGongShi();
        }
        Lab3D.isMouseCtrlButton = true;
    }

    /// <summary>
    /// 中上部分钢体手柄拨动
    /// </summary>
    public void ZSBC_Dowm()
    {
        if (!Instance046.instance.AllowRecordCondition())
        {
            return;
        }

        if (Instance046.instance.Cyl001Ctrl.IsJinGu == false)
        {
            phy_gao_046.TiShiXianJinGuHouDuShu();
            return;
        }

        // Records the same pattern as ZC_Down: Line and LineObj_ZC.
        Record_Line = true;
        Record_LineLeft = false;
        Record_LineRight = false;
        Record_LineLong = false;
        Record_YBC = false;
        Record_ZC = true;
        Record_XL = false;

        if (!BtnDown)
        {
            LineLong.SetActive(false);
            LineObj_ZC.SetActive(true);
            Line.SetActive(true);
            LineObj_YBC.SetActive(false);
            LineLeft.SetActive(false);
            LineRight.SetActive(false);
            Line_XL.SetActive(false);
        }

        // The ZC bar length comes from ReturnZSBF for Index 1–3, and from ReturnZC − ReturnKD of
        // readData2 or readData3 above that. Example: Index 1 with JSG_Scale 2 gives 9, so the x
        // scale is 0.06654999 × 9 ≈ 0.599 and Line sits at x = −0.455 − 0.06655 × 9 ≈ −1.054.
        // These writes happen even while BtnDown is true.
        if (Instance046.instance.Index <= 3)
        {
            LineObj_ZC.transform.localScale = new Vector3(0.06654999f * ReturnZSBF(), LineObj_ZC.transform.localScale.y, LineObj_ZC.transform.localScale.z);
            Line.transform.localPosition = new Vector3(-0.455f - 0.06655f * ReturnZSBF(), -0.3f, 0.5856f);
        }
        else if (Instance046.instance.Index <= 6)
        {
            LineObj_ZC.transform.localScale = new Vector3(0.06654999f * (Instance046.instance.readData2.ReturnZC() - Instance046.instance.readData2.ReturnKD()), LineObj_ZC.transform.localScale.y, LineObj_ZC.transform.localScale.z);
            Line.transform.localPosition = new Vector3(-0.455f - 0.06655f * (Instance046.instance.readData2.ReturnZC() - Instance046.instance.readData2.ReturnKD()), -0.3f, 0.5856f);
        }
        else
        {
            LineObj_ZC.transform.localScale = new Vector3(0.06654999f * (Instance046.instance.readData3.ReturnZC() - Instance046.instance.readData3.ReturnKD()), LineObj_ZC.transform.localScale.y, LineObj_ZC.transform.localScale.z);
            Line.transform.localPosition = new Vector3(-0.455f - 0.06655f * (Instance046.instance.readData3.ReturnZC() - Instance046.instance.readData3.ReturnKD()), -0.3f, 0.5856f);
        }
        Lab3D.isMouseCtrlButton = true;
    }

    /// <summary>
    /// 小数部分手柄拨动
    /// </summary>
    public void XSBS_Dowm()
    {
        if (!Instance046.instance.AllowRecordCondition())
        {
            return;
        }

        if (Instance046.instance.Cyl001Ctrl.IsJinGu == false)
        { 
            phy_gao_046.TiShiXianJinGuHouDuShu();
            return;
        }

        // This call comes before the Record_* update and does not depend on BtnDown.
        if (RecordBool)
        {
            phy_gao_046.TiShiXiaoShuGongShi();
        }

        // The only handler that records Line_XL as shown, alongside the YBC group.
        Record_Line = false;
        Record_LineLeft = true;
        Record_LineRight = true;
        Record_LineLong = false;
        Record_YBC = true;
        Record_ZC = false;
        Record_XL = true;

        if (!BtnDown)
        {
            LineLong.SetActive(false);
            LineObj_ZC.SetActive(false);
            Line.SetActive(false);
            LineObj_YBC.SetActive(true);
            LineLeft.SetActive(true);
            LineRight.SetActive(true);
            Line_XL.SetActive(true);

            // The Line_XL width is 0.00665 × KD scaled by 1, 0.5 or 0.2 for length 10, 20 or 50,
            // which equals 10/length. For example, KD 8 at length 10 gives 0.0532 and KD 15 at
            // length 20 gives 0.049875. The x position uses JSG_Scale × 5 − 1 for Index 1–3
            // (JSG_Scale 2 gives 9 and x ≈ −1.054), JSG_Scale × 4 − 1 for 4–6, and
            // readData3.ReturnZCBS() after that.
            if (Instance046.instance.Index <= 3)
            {
                if (Instance046.instance.YBKC_YBC_Length == 10)
                {
                    Line_XL.transform.localScale = new Vector3(0.00665f * ReturnKD(), 2.2f, 1f);
                }
                if (Instance046.instance.YBKC_YBC_Length == 20)
                {
                    Line_XL.transform.localScale = new Vector3(0.00665f * ReturnKD() * 0.5f, 2.2f, 1f);
                }
                if (Instance046.instance.YBKC_YBC_Length == 50)
                {
                    Line_XL.transform.localScale = new Vector3(0.00665f * ReturnKD() * 0.2f, 2.2f, 1f);
                }
                Line_XL.transform.localPosition = new Vector3(-0.455f - 0.06655f * (Instance046.instance.JSG_Scale * 5f - 1f), -0.06f, 0.479f);
            }
            else if (Instance046.instance.Index <= 6)
            {
                if (Instance046.instance.YBKC_YBC_Length == 10)
                {
                    Line_XL.transform.localScale = new Vector3(0.00665f * Instance046.instance.readData2.ReturnKD(), 2.2f, 1f);
                }
                if (Instance046.instance.YBKC_YBC_Length == 20)
                {
                    Line_XL.transform.localScale = new Vector3(0.00665f * Instance046.instance.readData2.ReturnKD() * 0.5f, 2.2f, 1f);
                }
                if (Instance046.instance.YBKC_YBC_Length == 50)
                {
                    Line_XL.transform.localScale = new Vector3(0.00665f * Instance046.instance.readData2.ReturnKD() * 0.2f, 2.2f, 1f);
                }
                Line_XL.transform.localPosition = new Vector3(-0.455f - 0.06655f * (Instance046.instance.JSG_Scale * 4f - 1f), -0.06f, 0.479f);
            }
            else
            {
                if (Instance046.instance.YBKC_YBC_Length == 10)
                {
                    Line_XL.transform.localScale = new Vector3(0.00665f * Instance046.instance.readData3.ReturnKD(), 2.2f, 1f);
                }
                if (Instance046.instance.YBKC_YBC_Length == 20)
                {
                    Line_XL.transform.localScale = new Vector3(0.00665f * Instance046.instance.readData3.ReturnKD() * 0.5f, 2.2f, 1f);
                }
                if (Instance046.instance.YBKC_YBC_Length == 50)
                {
                    Line_XL.transform.localScale = new Vector3(0.00665f * Instance046.instance.readData3.ReturnKD() * 0.2f, 2.2f, 1f);
                }
                Line_XL.transform.localPosition = new Vector3(-0.455f - 0.06655f * Instance046.instance.readData3.ReturnZCBS(), -0.06f, 0.479f);
            }
        }
        Lab3D.isMouseCtrlButton = true;
    }

    /// <summary>
    /// 测量值工具的点击
    /// </summary>
    public void CLZ_Down()
    {
        if (!Instance046.instance.AllowRecordCondition())
        {
            return;
        }

        if (Instance046.instance.Cyl001Ctrl.IsJinGu == false)
        {
            phy_gao_046.TiShiXianJinGuHouDuShu();
            return;
        }

        // Every Record_* flag is cleared, so once BtnCtrl restores the saved state no marker line
        // is shown.
        Record_Line = false;
        Record_LineLeft = false;
        Record_LineRight = false;
        Record_LineLong = false;
        Record_YBC = false;
        Record_ZC = false;
        Record_XL = false;

        if (!BtnDown)
        {
            LineObj_ZC.SetActive(false);
            Line.SetActive(false);
            LineObj_YBC.SetActive(false);
            LineLeft.SetActive(false);
            LineRight.SetActive(false);
            Line_XL.SetActive(false);
            LineLong.SetActive(false);
            // TiShiCeLiangZhiGongShi_1 runs only when the lines were just hidden here, not while
            // BtnDown is true, and only if the latest field check passed.
            if (RecordBool)
            {
                phy_gao_046.TiShiCeLiangZhiGongShi_1();
            }
        }
        Lab3D.isMouseCtrlButton = true;
    }
    
    /// <summary>
    /// Same steps as CLZ_Down, but it calls phy_gao_046.TiShiCeLiangZhiGongShi_2 instead.
    /// </summary>
    public void CLZ_D_Down()
    {
        if (!Instance046.instance.AllowRecordCondition())
        {
            return;
        }

        if (Instance046.instance.Cyl001Ctrl.IsJinGu == false)
        {
            phy_gao_046.TiShiXianJinGuHouDuShu();
            return;
        }

        Record_Line = false;
        Record_LineLeft = false;
        Record_LineRight = false;
        Record_LineLong = false;
        Record_YBC = false;
        Record_ZC = false;
        Record_XL = false;

        if (!BtnDown)
        {
            LineObj_ZC.SetActive(false);
            Line.SetActive(false);
            LineObj_YBC.SetActive(false);
            LineLeft.SetActive(false);
            LineRight.SetActive(false);
            Line_XL.SetActive(false);
            LineLong.SetActive(false);
            if (RecordBool)
            {
                phy_gao_046.TiShiCeLiangZhiGongShi_2();
            }
        }
        Lab3D.isMouseCtrlButton = true;
    }

    #endregion

    /// <summary>
    /// 检查输入的结果二
    /// </summary>
    /// <param name="IF_Index"></param>
    public void On_End_Edit_CLZ(float IF_Index)
    {
        // Hands the chosen row's CLZ, ZC, YBC and KD fields to CheckClzRow. Index values other
        // than 1 to 3 do nothing.
        if (!Instance046.instance.AllowRecordCondition())
        {
            return;
        }

        if (IF_Index == 1)
        {
            CheckClzRow(CLZ_IF_1, ZC_IF_1, YBC_IF_1, KD_IF_1);
            return;
        }

        if (IF_Index == 2)
        {
            CheckClzRow(CLZ_IF_2, ZC_IF_2, YBC_IF_2, KD_IF_2);
            return;
        }

        if (IF_Index == 3)
        {
            CheckClzRow(CLZ_IF_3, ZC_IF_3, YBC_IF_3, KD_IF_3);
        }
    }

    /// <summary>
    /// When CLZ, ZC and YBC are all filled, the expected value is the typed ZC minus the typed YBC.
    /// This checks the subtraction on that row's own entries rather than on ReturnZC or ReturnKD.
    /// Otherwise the first empty field among CLZ, ZC and YBC decides which phy_gao_046 call runs.
    /// An empty CLZ clears nothing, while an empty ZC or YBC clears the CLZ field.
    /// </summary>
    void CheckClzRow(InputField CLZ_IF, InputField ZC_IF, InputField YBC_IF, InputField KD_IF)
    {
        if (CLZ_IF.text != "" && ZC_IF.text != "" && YBC_IF.text != "")
        {
            OnEndEditClz(CLZ_IF, float.Parse(ZC_IF.text) - float.Parse(YBC_IF.text));
            return;
        }

        if (CLZ_IF.text == "")
        {
            phy_gao_046.TiShiCeLiangZhiWeiKong();
            return;
        }

        if (ZC_IF.text == "")
        {
            phy_gao_046.TiShiZhuChiWeiKong();
            IfWrongReturn(CLZ_IF);
            return;
        }

        if (YBC_IF.text == "")
        {
            phy_gao_046.TiShiYouBiaoChiWeiKong();
            IfWrongReturn(CLZ_IF);
            return;
        }

        if (KD_IF.text == "")
        {
            phy_gao_046.TiShiDuiQiKeDuWeiKong();
            IfWrongReturn(CLZ_IF);
        }
    }

    /// <summary>
    /// 计算测量值（多次拨动结果）
    /// </summary>
    public void OnEndEditClz(InputField CLZ_IF, float CeLiangZhi)
    {
        // Length 10 accepts the plain float string or one decimal place; other lengths accept only
        // the "f2" form. Example: ZC "17" and YBC "7.2" give 9.8, so "9.8" passes at length 10. At
        // length 20, ZC "24" and YBC "14.25" give 9.75; "9.75" passes, while "9.750" matches the
        // value but fails the format test.
        if (Instance046.instance.YBKC_YBC_Length == 10)
        {
            if (float.Parse(CLZ_IF.text).ToString() != CeLiangZhi.ToString())
            {
                phy_gao_046.TiShiJiSuanYouWu();
                IfWrongReturn(CLZ_IF);
                return;
            }
            if (CLZ_IF.text != CeLiangZhi.ToString() && CLZ_IF.text != CeLiangZhi.ToString("f1"))
            {
                phy_gao_046.TiShiXiaoShuWeiShuBuZhengQue();
                IfWrongReturn(CLZ_IF);
                return;
            }
        }
        else
        {
            if (float.Parse(CLZ_IF.text).ToString() != CeLiangZhi.ToString())
            {
                phy_gao_046.TiShiJiSuanYouWu();
                IfWrongReturn(CLZ_IF);
                return;
            }
            if (CLZ_IF.text != CeLiangZhi.ToString("f2"))
            {
                phy_gao_046.TiShiXiaoShuWeiShuBuZhengQue();
                IfWrongReturn(CLZ_IF);
                return;
            }
        }

        // The first accepted value seeds the average. Later ones are averaged pairwise with it,
        // and once all three rows are filled the mean of the three replaces it. Example: rows
        // entered as 9.8, 9.7 and 9.9 give "9.8", then (9.7 + 9.8) / 2 = "9.75", then (9.8 + 9.7 +
        // 9.9) / 3 = "9.80". If only row 1 is filled and it is entered again, canAverage is false
        // and the average stays as it was.
        if (PJZ_IF_x.text == "")
        {
            PJZ_IF_x.text = CLZ_IF.text;
        }
        else
        {
            bool canAverage;
            if (CLZ_IF_1.text != "")
            {
                canAverage = CLZ_IF_2.text != "" || CLZ_IF_3.text != "";
            }
            else
            {
                canAverage = CLZ_IF_2.text != "" && CLZ_IF_3.text != "";
            }

            if (canAverage)
            {
                PJZ_IF_x.text = ((float.Parse(CLZ_IF.text) + float.Parse(PJZ_IF_x.text)) / 2).ToString("f2");
            }

            if (CLZ_IF_1.text != "" && CLZ_IF_2.text != "" && CLZ_IF_3.text != "")
            {
                PJZ_IF_x.text = ((float.Parse(CLZ_IF_1.text) + float.Parse(CLZ_IF_2.text) + float.Parse(CLZ_IF_3.text)) / 3).ToString("f2");
            }
        }

        // ClzIsRight is set only after both checks pass; ClzTwo then decides whether the step can
        // advance.
        phy_gao_046.TiShiNull();
        ClzIsRight = true;
        ClzTwo();
    }

    public void On_End_Edit_ZSBF(float IF_Index)
    {
        if (!Instance046.instance.AllowRecordCondition())
        {
            return;
        }

        // The expected whole part is ReturnZC() − ReturnKD(), truncated by the int cast. At length
        // 10 and JSG_Scale 2 that is 17 − 8 = 9.
        if (ZSBF_IF_1.text != "" && IF_Index == 1)
        {
            OnEndEditZsbf((int)(ReturnZC() - ReturnKD()), ZSBF_IF_1);
        }

        if (ZSBF_IF_2.text != "" && IF_Index == 2)
        {
            OnEndEditZsbf((int)(ReturnZC() - ReturnKD()), ZSBF_IF_2);
        }

        if (ZSBF_IF_3.text != "" && IF_Index == 3)
        {
            OnEndEditZsbf((int)(ReturnZC() - ReturnKD()), ZSBF_IF_3);
        }
    }

    /// <summary>
    /// Compares the normalised float string with the int string, so "9" and "9.0" pass and are
    /// rewritten as "9", while "9.5" fails and the field is cleared.
    /// </summary>
    public void OnEndEditZsbf(int ZhengShu, InputField ZSBF_IF)
    {
        if (float.Parse(ZSBF_IF.text).ToString() == ZhengShu.ToString())
        {
            ZSBF_Right = true;
            ZSBF_IF.text = ZhengShu.ToString();
        }
        else
        {
            phy_gao_046.TiShiZhengShuBuFenYouWu();
            IfWrongReturn(ZSBF_IF);
            ZSBF_Right = false;
        }
        RecordBool = ZSBF_Right;
    }

    public void On_End_Edit_XSBF(float IF_Index)
    {
        if (!Instance046.instance.AllowRecordCondition())
        {
            return;
        }

        // The expected fractional part is ReturnKD() times 0.1, 0.05 or 0.02, which is 1/length.
        // For example, KD 8 at length 10 gives 0.8, KD 15 at 20 gives 0.75 and KD 39 at 50 gives
        // 0.78. Other lengths make no call.
        if (IF_Index == 1 && XSBF_IF_1.text != "")
        {
            if (Instance046.instance.YBKC_YBC_Length == 10)
            {
                OnEndEditXsbf(ReturnKD() * 0.1f, XSBF_IF_1);
            }
            if (Instance046.instance.YBKC_YBC_Length == 20)
            {
                OnEndEditXsbf(ReturnKD() * 0.05f, XSBF_IF_1);
            }
            if (Instance046.instance.YBKC_YBC_Length == 50)
            {
                OnEndEditXsbf(ReturnKD() * 0.02f, XSBF_IF_1);
            }
        }

        if (IF_Index == 2 && XSBF_IF_2.text != "")
        {
            if (Instance046.instance.YBKC_YBC_Length == 10)
            {
                OnEndEditXsbf(ReturnKD() * 0.1f, XSBF_IF_2);
            }
            if (Instance046.instance.YBKC_YBC_Length == 20)
            {
                OnEndEditXsbf(ReturnKD() * 0.05f, XSBF_IF_2);
            }
            if (Instance046.instance.YBKC_YBC_Length == 50)
            {
                OnEndEditXsbf(ReturnKD() * 0.02f, XSBF_IF_2);
            }
        }

        if (IF_Index == 3 && XSBF_IF_3.text != "")
        {
            if (Instance046.instance.YBKC_YBC_Length == 10)
            {
                OnEndEditXsbf(ReturnKD() * 0.1f, XSBF_IF_3);
            }
            if (Instance046.instance.YBKC_YBC_Length == 20)
            {
                OnEndEditXsbf(ReturnKD() * 0.05f, XSBF_IF_3);
            }
            if (Instance046.instance.YBKC_YBC_Length == 50)
            {
                OnEndEditXsbf(ReturnKD() * 0.02f, XSBF_IF_3);
            }
        }
    }

    /// <summary>
    /// Unlike the ZC and CLZ checks, the format test here accepts only the "f1" text at length 10
    /// and only "f2" otherwise. So "0.8" passes at length 10, while at length 20 "0.75" passes and
    /// "0.750" fails the second test.
    /// </summary>
    public void OnEndEditXsbf(float XiaoShu, InputField XSBF_IF)
    {
        if (Instance046.instance.YBKC_YBC_Length == 10)
        {
            if (float.Parse(XSBF_IF.text).ToString() == XiaoShu.ToString())
            {
                if (XSBF_IF.text == XiaoShu.ToString("f1"))
                {
                    XSBF_Right = true;
                    phy_gao_046.TiShiNull();
                }
                else
                {
                    phy_gao_046.TiShiXiaoShuWeiShuBuZhengQue();
                    IfWrongReturn(XSBF_IF);
                    XSBF_Right = false;
                }
            }
            else
            {
                phy_gao_046.TiShiXiaoShuBuFenYouWu();
                IfWrongReturn(XSBF_IF);
                XSBF_Right = false;
            }
        }
        else
        {
            if (float.Parse(XSBF_IF.text).ToString() == XiaoShu.ToString())
            {
                if (XSBF_IF.text == XiaoShu.ToString("f2"))
                {
                    XSBF_Right = true;
                    phy_gao_046.TiShiNull();
                }
                else
                {
                    phy_gao_046.TiShiXiaoShuWeiShuBuZhengQue();
                    IfWrongReturn(XSBF_IF);
                    XSBF_Right = false;
                }
            }
            else
            {
                phy_gao_046.TiShiXiaoShuBuFenYouWu();
                IfWrongReturn(XSBF_IF);
                XSBF_Right = false;
            }
        }
        RecordBool = XSBF_Right;
    }

    /// <summary>
    /// 结果五输入
    /// </summary>
    /// <param name="IF_Index"></param>
    public void On_End_Edit_CLZ_Down(float IF_Index)
    {
        if (!Instance046.instance.AllowRecordCondition())
        {
            return;
        }
        
        // For row 1, filled ZSBF and XSBF fields send the check to OnEndEditClzDown, which ignores
        // an empty CLZ_Down field. Otherwise, and only while IndexCanAdd is true and CLZ_Down has
        // text, the first empty part decides the phy_gao_046 call and the CLZ_Down field is
        // cleared.
        if (IF_Index == 1)
        {
            if (ZSBF_IF_1.text != "" && XSBF_IF_1.text != "")
            {
                OnEndEditClzDown(CLZ_Down_IF_1, CLZ_IF_1, ZSBF_IF_1, XSBF_IF_1);
                return;
            }

            if (CLZ_Down_IF_1.text != "" && IndexCanAdd)
            {
                if (ZSBF_IF_1.text == "")
                {
                    phy_gao_046.TiShiZhengShuWeiKong();
                    IfWrongReturn(CLZ_Down_IF_1);
                    return;
                }
                if (XSBF_IF_1.text == "")
                {
                    phy_gao_046.TiShiXiaoShuWeiKong();
                    IfWrongReturn(CLZ_Down_IF_1);
                    return;
                }
            }
            return;
        }

        if (IF_Index == 2)
        {
            if (ZSBF_IF_2.text != "" && XSBF_IF_2.text != "")
            {
                OnEndEditClzDown(CLZ_Down_IF_2, CLZ_IF_2, ZSBF_IF_2, XSBF_IF_2);
                return;
            }

            if (IndexCanAdd && CLZ_Down_IF_2.text != "")
            {
                if (ZSBF_IF_2.text == "")
                {
                    phy_gao_046.TiShiZhengShuWeiKong();
                    IfWrongReturn(CLZ_Down_IF_2);
                    return;
                }
                if (XSBF_IF_1.text == "")
                {
                    phy_gao_046.TiShiXiaoShuWeiKong();
                    IfWrongReturn(CLZ_Down_IF_3);
                    return;
                }
            }
            return;
        }

        if (IF_Index == 3)
        {
            if (ZSBF_IF_3.text != "" && XSBF_IF_3.text != "")
            {
                OnEndEditClzDown(CLZ_Down_IF_3, CLZ_IF_3, ZSBF_IF_3, XSBF_IF_3);
                return;
            }

            if (CLZ_Down_IF_1.text != "" && IndexCanAdd)
            {
                if (ZSBF_IF_1.text == "")
                {
                    phy_gao_046.TiShiZhengShuWeiKong();
                    IfWrongReturn(CLZ_Down_IF_3);
                    return;
                }
                if (XSBF_IF_1.text == "")
                {
                    phy_gao_046.TiShiXiaoShuWeiKong();
                    IfWrongReturn(CLZ_Down_IF_3);
                }
            }
        }
    }

    /// <summary>
    /// 结果五输出结果
    /// </summary>
    public void OnEndEditClzDown(InputField CLZ_Down_IF, InputField CLZ_IF, InputField ZSBF_IF, InputField XSBF_IF)
    {
        // The expected value is the typed ZSBF plus the typed XSBF. Example: "9" + "0.8" gives
        // 9.8, which passes as "9.8" at length 10; "9" + "0.75" gives 9.75 at length 20. The value
        // test compares normalised float strings, so trailing zeros are judged only by the format
        // test below.
        if (CLZ_Down_IF.text == "")
        {
            return;
        }

        if (float.Parse(CLZ_Down_IF.text).ToString() != (float.Parse(ZSBF_IF.text) + float.Parse(XSBF_IF.text)).ToString())
        {
            phy_gao_046.TiShiCeLiangZhiYouWu();
            IfWrongReturn(CLZ_Down_IF);
            CLZ_Right = false;
            return;
        }

        // The format check accepts the plain float string, or one decimal place for the 10
        // setting and two for the 20 and 50 settings.
        if (CLZ_Down_IF.text != (float.Parse(ZSBF_IF.text) + float.Parse(XSBF_IF.text)).ToString()
            && CLZ_Down_IF.text != (float.Parse(ZSBF_IF.text) + float.Parse(XSBF_IF.text)).ToString(Instance046.instance.YBKC_YBC_Length == 10 ? "f1" : "f2"))
        {
            phy_gao_046.TiShiXiaoShuWeiShuBuZhengQue();
            IfWrongReturn(CLZ_Down_IF);
            CLZ_Right = false;
            return;
        }

        // Both flags are set only after both tests pass. A failure leaves ClzDownIsRight as it was
        // but sets CLZ_Right to false.
        CLZ_Right = true;
        ClzDownIsRight = true;

        // Uses the same seeding, pairwise averaging and three-row mean as OnEndEditClz, applied to
        // the CLZ_Down column and PJZ_Down_IF_X.
        if (PJZ_Down_IF_X.text == "")
        {
            PJZ_Down_IF_X.text = CLZ_Down_IF.text;
        }
        else
        {
            bool canAverage;
            if (CLZ_Down_IF_1.text != "")
            {
                canAverage = CLZ_Down_IF_2.text != "" || CLZ_Down_IF_3.text != "";
            }
            else
            {
                canAverage = CLZ_Down_IF_2.text != "" && CLZ_Down_IF_3.text != "";
            }

            if (canAverage)
            {
                PJZ_Down_IF_X.text = ((float.Parse(CLZ_Down_IF.text) + float.Parse(PJZ_Down_IF_X.text)) / 2).ToString("f2");
            }

            if (CLZ_Down_IF_1.text != "" && CLZ_Down_IF_2.text != "" && CLZ_Down_IF_3.text != "")
            {
                PJZ_Down_IF_X.text = ((float.Parse(CLZ_Down_IF_1.text) + float.Parse(CLZ_Down_IF_2.text) + float.Parse(CLZ_Down_IF_3.text)) / 3).ToString("f2");
            }
        }
        ClzTwo();
    } 

    public void ClzTwo()
    {
        // ClzTwo goes on only when each method is either flagged by MethOne or MethTwo or has its
        // result marked right. A call after only one of the two results passes therefore returns
        // here.
        if (!Instance046.instance.MethOne && !ClzIsRight)
        {
            return;
        }

        if (!Instance046.instance.MethTwo && !ClzDownIsRight)
        {
            return;
        }

        // Index 1 or 2 narrows Object002's TCControler bounds and calls Refresh after writing
        // them, puts Object002's parent back at Ybkcselect.Obj002partPos, then runs PublicPart,
        // which may raise Index.
        if (Instance046.instance.Index == 1 || Instance046.instance.Index == 2)
        {
            phy_gao_046.BuZhouQi();
            phy_gao_046.TiShiYiDongJinShuGuan();
            phygao046.Object002.transform.GetComponent<TCControler>().min = new Vector3(-7.5f, -0.37f, 0);
            phygao046.Object002.transform.GetComponent<TCControler>().max = new Vector3(-0.9267f, -0.37f, 0);
            phygao046.Object002.transform.GetComponent<TCControler>().Refresh();
            phygao046.Object002.transform.parent.position = Ybkcselect.Obj002partPos;
            PublicPart();
        }
        else if (Instance046.instance.Index == 4 || Instance046.instance.Index == 5)
        {
            phy_gao_046.TiShiZaiCiCeLiang();
            phy_gao_046.BuZhouQi();
            phygao046.Object002.transform.parent.position = Ybkcselect.Obj002partPos;
            phygao046.Cylinder002.transform.localPosition = new Vector3(-1.44f, -0.03f, -0.13f);
            phygao046.JinShuGuan.SetActive(true);
            phygao046.JinShuGuan1.SetActive(false);
            phygao046.JinShuGuan2.SetActive(false);
            phygao046.JinShuGuan2.transform.localPosition = new Vector3(3.063f, 2.1f, -0.1f);
            phygao046.Object002.transform.parent.GetComponent<TCControler>().min = new Vector3(-1, 0.1f, 0);
            phygao046.Object002.transform.parent.GetComponent<TCControler>().max = new Vector3(1, 1, 0);
            phygao046.Object002.transform.parent.GetComponent<TCControler>().Refresh();
            phygao046.Object002.transform.GetComponent<TCControler>().min = new Vector3(-9.022f, -0.37f, 0);
            phygao046.Object002.transform.GetComponent<TCControler>().max = new Vector3(0.956f, -0.37f, 0);
            phygao046.Object002.transform.GetComponent<TCControler>().Refresh();
            PublicPart();
        }
        else if (Instance046.instance.Index == 7 || Instance046.instance.Index == 8)
        {
            phy_gao_046.TiShiLiangTongZaiCiCeLiang();
            phy_gao_046.BuZhouQi();
            phygao046.Object002.transform.parent.position = Ybkcselect.Obj002partPos;
            phygao046.Object002.transform.parent.localEulerAngles = new Vector3(0, 180, 0);
            phygao046.LiangTong1.SetActive(false);
            phygao046.LiangTong01.SetActive(true);
            phygao046.Object002.transform.parent.GetComponent<TCControler>().min = new Vector3(-1, 0.1f, 0);
            phygao046.Object002.transform.parent.GetComponent<TCControler>().max = new Vector3(1, 1, 0);
            phygao046.Object002.transform.parent.GetComponent<TCControler>().Refresh();
            PublicPart();
        }
        else if (Instance046.instance.Index == 3 || Instance046.instance.Index == 6)
        {
            UpdateData();
        }
        else if (Instance046.instance.Index == 9)
        {
            phy_gao_046.TiShiJieShu();
        }
    }

    /// <summary>
    /// Shared end of a measurement. It hides every line, clears the per-field flags, re-enables
    /// Object002's collider and resets its position and the cylinder transforms. It also clears
    /// IsJinGu, so all *_Down handlers except KD_Down refuse to act until it is set again. Text
    /// fields are left as they are.
    /// </summary>
    void PublicPart()
    {
        Line.SetActive(false);
        LineLeft.SetActive(false);
        LineObj_YBC.SetActive(false);
        LineObj_ZC.SetActive(false);
        LineRight.SetActive(false);
        Line_XL.SetActive(false);
        LineLong.SetActive(false);

        CLZ_Right = false;
        KD_Right = false;
        XSBF_Right = false;
        YBC_Right = false;
        ZC_Right = false;
        ZSBF_Right = false;

        phygao046.Object002.transform.GetComponent<BoxCollider>().enabled = true;
        phygao046.Object002.GetComponent<TCControler>().localPosition = Ybkcselect.Obj002Pos;

        phygao046.Cylinder001.transform.localEulerAngles = new Vector3(0, 0, 0);
        phygao046.Cylinder001.transform.localPosition = new Vector3(0.15f, -0.01f, 2.12f);
        phygao046.Cylinder002.transform.localEulerAngles = new Vector3(0, 0, 0);

        Instance046.instance.Cyl001Ctrl.IsJinGu = false;
        Instance046.instance.Cyl001Ctrl.IsReduce = false;

        // Because IndexCanAdd is cleared here, a further PublicPart call does not raise Index
        // again until IndexCanAdd is true once more.
        if (IndexCanAdd)
        {
            Instance046.instance.Index++;
            IndexCanAdd = false;
        }

        phygao046.Min = 0;
        Ybkcselect.IsVertical = false;
        // Clearing both flags means ClzTwo blocks again until new results pass, unless MethOne or
        // MethTwo is set.
        ClzIsRight = false;
        ClzDownIsRight = false;
    }
    #endregion


    //清除所有输入框
    #region
    public void UpdateData()
    {
        // Full reset between groups of readings. It clears the phygao046 parameter inputs and
        // makes them editable, hides the lines, sets up the Ybkcselect and tube objects, and
        // restores Object002's bounds, pose and position. It then clears all three readData tables
        // and toggles, sets MethOne and MethTwo to false and calls phy_gao_046.BuZhouYi.
        phygao046.Min = 0;
        phygao046.Right_Index = 0;
        phygao046.Rawimage.gameObject.SetActive(false);
        phygao046.RawimageVR.gameObject.SetActive(false);
        phygao046.Obj002_Pos = Vector3.zero;
        phygao046.Cyl001_Pos = Vector3.zero;
        phygao046.Cyl002_Pos = Vector3.zero;

        phygao046.Input_YBC_DivisionValue.text = "";
        phygao046.Input_YBC_JingDu.text = "";
        phygao046.Input_YBC_TotalGridCount.text = "";
        phygao046.Input_YBC_TotalLength.text = "";
        phygao046.Input_ZC_JingDu.text = "";
        phygao046.Input_ZC_LiangCheng.text = "";

        phygao046.Input_YBC_DivisionValue.interactable = true;
        phygao046.Input_YBC_JingDu.interactable = true;
        phygao046.Input_YBC_TotalGridCount.interactable = true;
        phygao046.Input_YBC_TotalLength.interactable = true;
        phygao046.Input_ZC_JingDu.interactable = true;
        phygao046.Input_ZC_LiangCheng.interactable = true;

        Line.SetActive(false);
        LineLeft.SetActive(false);
        LineObj_YBC.SetActive(false);
        LineObj_ZC.SetActive(false);
        LineRight.SetActive(false);
        Line_XL.SetActive(false);
        LineLong.SetActive(false);

        Ybkcselect.Ybkc.SetActive(false);
        Ybkcselect.Ybkc010.SetActive(true);
        Ybkcselect.Ybkc020.SetActive(true);
        Ybkcselect.Ybkc050.SetActive(true);
        Ybkcselect.Object_JD_010.SetActive(false);
        Ybkcselect.Object_JD_020.SetActive(false);
        Ybkcselect.Object_JD_050.SetActive(false);

        phygao046.JinShuGuan.SetActive(false);
        phygao046.JinShuGuan1.SetActive(false);
        phygao046.JinShuGuan2.SetActive(false);
        phygao046.LiangTong01.SetActive(false);
        phygao046.LiangTong1.SetActive(false);
        phygao046.JinShuGuan2.transform.localPosition = new Vector3(3.063f, 2.1f, -0.1f);

        Ybkcselect.Object_YBC_010.SetActive(false);
        Ybkcselect.Object_YBC_020.SetActive(false);
        Ybkcselect.Object_YBC_050.SetActive(false);

        // The parent bounds are rewritten and refreshed only when min.x differs from −1, the value
        // this rewrite sets.
        if (phygao046.Object002.transform.parent.GetComponent<TCControler>().min.x != -1)
        {
            phygao046.Object002.transform.parent.GetComponent<TCControler>().min = new Vector3(-1, 0.1f, 0);
            phygao046.Object002.transform.parent.GetComponent<TCControler>().max = new Vector3(1, 1, 0);
            phygao046.Object002.transform.parent.GetComponent<TCControler>().Refresh();
        }
        phygao046.Object002.transform.GetComponent<TCControler>().min = new Vector3(-9.022f, -0.37f, 0);
        phygao046.Object002.transform.GetComponent<TCControler>().max = new Vector3(0.956f, -0.37f, 0);

        phygao046.Object002.transform.parent.localEulerAngles = new Vector3(0, 180, 0);
        phygao046.Object002.transform.parent.position = new Vector3(-0.02f, 0.2f, 0);
        Ybkcselect.IsVertical = false;
        // The same local position is written to the TCControler field and to the transform, so
        // both hold (−0.8, −0.37, 0).
        phygao046.Object002.transform.GetComponent<TCControler>().localPosition = new Vector3(-0.8f, -0.37f, 0);
        phygao046.Object002.transform.localPosition = new Vector3(-0.8f, -0.37f, 0);

        phygao046.Cylinder001.transform.localEulerAngles = new Vector3(0, 0, 0);
        phygao046.Cylinder001.transform.localPosition = new Vector3(0.15f, -0.01f, 2.12f);
        phygao046.Cylinder002.transform.localEulerAngles = new Vector3(0, 0, 0);
        Instance046.instance.Cyl001Ctrl.IsJinGu = false;

        Instance046.instance.Data_Table_WaiJing.gameObject.SetActive(false);
        Instance046.instance.Data_Table_NeiJing.gameObject.SetActive(false);
        Instance046.instance.Data_Table_ShenDu.gameObject.SetActive(false);
        Instance046.instance.YBKC_canshu.gameObject.SetActive(false);
        TiShiCtrl.instance.ImageJiGao.transform.parent.GetComponent<WarnMessage>().Pertime = 0;

        ToggleOne.isOn = true;
        ToggleTwo.isOn = true;
        ClzIsRight = false;
        ClzDownIsRight = false;
        Instance046.instance.readData2.ToggleOne.isOn = true;
        Instance046.instance.readData2.ToggleTwo.isOn = true;
        Instance046.instance.readData3.ToggleOne.isOn = true;
        Instance046.instance.readData3.ToggleTwo.isOn = true;

        // With both method flags false, ClzTwo again needs ClzIsRight and ClzDownIsRight, and
        // AutoWrite_Data fills both method columns.
        Instance046.instance.MethOne = false;
        Instance046.instance.MethTwo = false;

        Instance046.instance.MethOneImageMask.gameObject.SetActive(false);
        Instance046.instance.MethTwoImageMask.gameObject.SetActive(false);
        Instance046.instance.MethThreeImageMask.gameObject.SetActive(false);
        Instance046.instance.MethFourImageMask.gameObject.SetActive(false);
        Instance046.instance.MethFiveImagMask.gameObject.SetActive(false);
        Instance046.instance.MethSixImagMask.gameObject.SetActive(false);

        phy_gao_046.BuZhouYi();
        // ClearText runs on all three instances, emptying every row field and both averages.
        ClearText();
        Instance046.instance.readData2.ClearText();
        Instance046.instance.readData3.ClearText();
        phygao046.Object002.transform.GetComponent<BoxCollider>().enabled = true;

        CLZ_Right = false;
        KD_Right = false;
        XSBF_Right = false;
        YBC_Right = false;
        ZC_Right = false;
        ZSBF_Right = false;

        BtnText.text = Lab3D.languagesDic["945"];
        BtnVrText.text = Lab3D.languagesDic["945"];

        // With BtnDown false and the label back to key "945", the next *_Down handler shows its
        // lines directly.
        BtnDown = false;
    }

    /// <summary>
    /// Empties all 23 fields: seven columns for each of the three rows plus the two averages.
    /// </summary>
    public void ClearText()//清除所有输入框
    {
        KD_IF_1.text = "";
        KD_IF_2.text = "";
        KD_IF_3.text = "";
        ZC_IF_1.text = "";
        ZC_IF_2.text = "";
        ZC_IF_3.text = "";
        YBC_IF_1.text = "";
        YBC_IF_2.text = "";
        YBC_IF_3.text = "";
        CLZ_IF_1.text = "";
        CLZ_IF_2.text = "";
        CLZ_IF_3.text = "";
        ZSBF_IF_1.text = "";
        ZSBF_IF_2.text = "";
        ZSBF_IF_3.text = "";
        XSBF_IF_1.text = "";
        XSBF_IF_2.text = "";
        XSBF_IF_3.text = "";
        CLZ_Down_IF_1.text = "";
        CLZ_Down_IF_2.text = "";
        CLZ_Down_IF_3.text = "";
        PJZ_IF_x.text = "";
        PJZ_Down_IF_X.text = "";
    }

    public void LightSign()
    {
        float kd;
        float zc;
        // Index 1–3 reads KD and ZC from this instance, 4–6 from readData2 and anything higher
        // from readData3.
        if (Instance046.instance.Index <= 3)
        {
            kd = ReturnKD();
            zc = ReturnZC();
        }
        else if (Instance046.instance.Index <= 6)
        {
            kd = Instance046.instance.readData2.ReturnKD();
            zc = Instance046.instance.readData2.ReturnZC();
        }
        else
        {
            kd = Instance046.instance.readData3.ReturnKD();
            zc = Instance046.instance.readData3.ReturnZC();
        }

        // Each length passes its own factors to PlaceLines. A length other than 10, 20 or 50
        // places nothing, so the lines keep their earlier transforms.
        if (Instance046.instance.YBKC_YBC_Length == 10)
        {
            PlaceLines(0.0595f, 0.0598f, kd, zc);
        }
        if (Instance046.instance.YBKC_YBC_Length == 20)
        {
            // At length 20, LineRight uses 0.06315 up to Index 6 and 0.06325 after that.
            PlaceLines(0.06325f, Instance046.instance.Index > 6 ? 0.06325f : 0.06315f, kd, zc);
        }
        if (Instance046.instance.YBKC_YBC_Length == 50)
        {
            PlaceLines(0.0651f, 0.0652f, kd, zc);
        }
    }

    /// <summary>
    /// Example at length 10 with kd 8 and zc 17: the YBC bar x scale is 0.0595 × 8 = 0.476,
    /// LineRight x = 1.358 − 0.0598 × 8 = 0.8796, the ZC bar x scale ≈ 1.131, and Line and LineLong
    /// both sit at x ≈ −1.586, differing only in z. The y and z scales are kept.
    /// </summary>
    void PlaceLines(float ybcFactor, float rightFactor, float kd, float zc)
    {
        LineObj_YBC.transform.localScale = new Vector3(ybcFactor * kd, LineObj_YBC.transform.localScale.y, LineObj_YBC.transform.localScale.z);
        LineRight.transform.localPosition = new Vector3(1.358f - rightFactor * kd, -0.3f, 0.238f);
        LineObj_ZC.transform.localScale = new Vector3(0.06654999f * zc, LineObj_ZC.transform.localScale.y, LineObj_ZC.transform.localScale.z);
        Line.transform.localPosition = new Vector3(-0.455f - 0.06655f * zc, -0.3f, 0.5856f);
        LineLong.transform.localPosition = new Vector3(-0.455f - 0.06655f * zc, -0.3f, 0.413f);
    }

    /// <summary>
    /// 按钮的点击与VR控制
    /// </summary>
    public void BtnCtrl()
    {
        // Turning off restores the lines from the Record_* flags, which *_Down handlers may have
        // rewritten while the lines were hidden.
        if (BtnDown)
        {
            BtnText.text = Lab3D.languagesDic["945"];
            BtnVrText.text = Lab3D.languagesDic["945"];
            RecoverState();
            BtnDown = false;
        }
        else
        {
            BtnText.text = Lab3D.languagesDic["948"];
            BtnVrText.text = Lab3D.languagesDic["948"];
            // RecordState runs before the SetActive(false) calls, so it captures what was visible,
            // not the all-hidden state.
            BtnDown = true;
            RecordState();
            LineLong.SetActive(false);
            LineObj_ZC.SetActive(false);
            Line.SetActive(false);
            LineObj_YBC.SetActive(false);
            LineLeft.SetActive(false);
            LineRight.SetActive(false);
            Line_XL.SetActive(false);
        }
    }

    void RecordState()
    {
        Record_Line = RS(Line);
        Record_LineLeft = RS(LineLeft);
        Record_LineRight = RS(LineRight);
        Record_LineLong = RS(LineLong);
        Record_YBC = RS(LineObj_YBC);
        Record_ZC = RS(LineObj_ZC);
        Record_XL = RS(Line_XL);
    }

    /// <summary>
    /// Returns activeSelf, so a line that is active but under an inactive parent is still recorded
    /// as shown.
    /// </summary>
    bool RS(GameObject line)
    {
        if (line.activeSelf == true)
        {
            return true;
        }
        return false;
    }

    void RecoverState()
    {
        LineLong.SetActive(Record_LineLong);
        LineObj_ZC.SetActive(Record_ZC);
        Line.SetActive(Record_Line);
        LineObj_YBC.SetActive(Record_YBC);
        LineLeft.SetActive(Record_LineLeft);
        LineRight.SetActive(Record_LineRight);
        Line_XL.SetActive(Record_XL);
    }

    /// <summary>
    /// Lookup keyed by YBKC_YBC_Length and JSG_Scale 2 to 6; for example, length 10 with JSG_Scale
    /// 4 gives 6. Any other combination returns 0, which turns every expected value built from it
    /// into 0.
    /// </summary>
    public float ReturnKD()
    {
        if (Instance046.instance.YBKC_YBC_Length == 10)
        {
            if (Instance046.instance.JSG_Scale == 2)
            {
                return 8;
            }
            if (Instance046.instance.JSG_Scale == 3)
            {
                return 8;
            }
            if (Instance046.instance.JSG_Scale == 4)
            {
                return 6;
            }
            if (Instance046.instance.JSG_Scale == 5)
            {
                return 6;
            }
            if (Instance046.instance.JSG_Scale == 6)
            {
                return 5;
            }
        }

        if (Instance046.instance.YBKC_YBC_Length == 20)
        {
            if (Instance046.instance.JSG_Scale == 2)
            {
                return 15;
            }
            if (Instance046.instance.JSG_Scale == 3)
            {
                return 16;
            }
            if (Instance046.instance.JSG_Scale == 4)
            {
                return 13;
            }
            if (Instance046.instance.JSG_Scale == 5)
            {
                return 12;
            }
            if (Instance046.instance.JSG_Scale == 6)
            {
                return 10;
            }
        }

        if (Instance046.instance.YBKC_YBC_Length == 50)
        {
            if (Instance046.instance.JSG_Scale == 2)
            {
                return 39;
            }
            if (Instance046.instance.JSG_Scale == 3)
            {
                return 38;
            }
            if (Instance046.instance.JSG_Scale == 4)
            {
                return 34;
            }
            if (Instance046.instance.JSG_Scale == 5)
            {
                return 30;
            }
            if (Instance046.instance.JSG_Scale == 6)
            {
                return 25;
            }
        }
        return 0;
    }

    /// <summary>
    /// Same keys as ReturnKD; for example, length 50 gives 54 for both JSG_Scale 5 and 6. Unknown
    /// combinations return 0.
    /// </summary>
    public float ReturnZC()
    {
        if (Instance046.instance.YBKC_YBC_Length == 10)
        {
            if (Instance046.instance.JSG_Scale == 2)
            {
                return 17;
            }
            if (Instance046.instance.JSG_Scale == 3)
            {
                return 22;
            }
            if (Instance046.instance.JSG_Scale == 4)
            {
                return 25;
            }
            if (Instance046.instance.JSG_Scale == 5)
            {
                return 30;
            }
            if (Instance046.instance.JSG_Scale == 6)
            {
                return 34;
            }
        }

        if (Instance046.instance.YBKC_YBC_Length == 20)
        {
            if (Instance046.instance.JSG_Scale == 2)
            {
                return 24;
            }
            if (Instance046.instance.JSG_Scale == 3)
            {
                return 30;
            }
            if (Instance046.instance.JSG_Scale == 4)
            {
                return 32;
            }
            if (Instance046.instance.JSG_Scale == 5)
            {
                return 36;
            }
            if (Instance046.instance.JSG_Scale == 6)
            {
                return 39;
            }
        }

        if (Instance046.instance.YBKC_YBC_Length == 50)
        {
            if (Instance046.instance.JSG_Scale == 2)
            {
                return 48;
            }
            if (Instance046.instance.JSG_Scale == 3)
            {
                return 52;
            }
            if (Instance046.instance.JSG_Scale == 4)
            {
                return 53;
            }
            if (Instance046.instance.JSG_Scale == 5)
            {
                return 54;
            }
            if (Instance046.instance.JSG_Scale == 6)
            {
                return 54;
            }
        }

        return 0;
    }

    /// <summary>
    /// Depends on JSG_Scale alone: 9, 14, 19, 24 and 29 equal JSG_Scale × 5 − 1, the same term
    /// XSBS_Dowm uses to place Line_XL for Index 1–3. Other scales return 0.
    /// </summary>
    public float ReturnZSBF()
    {
        if (Instance046.instance.JSG_Scale == 2)
        {
            return 9;
        }
        if (Instance046.instance.JSG_Scale == 3)
        {
            return 14;
        }
        if (Instance046.instance.JSG_Scale == 4)
        {
            return 19;
        }
        if (Instance046.instance.JSG_Scale == 5)
        {
            return 24;
        }
        if (Instance046.instance.JSG_Scale == 6)
        {
            return 29;
        }
        return 0;
    }
    #endregion

    #region

    /// <summary>
    /// Runs as a coroutine on this component. The wrong text stays visible for 0.15 s, then the
    /// field is emptied and refocused with ActivateInputField. If this GameObject is deactivated
    /// before the wait ends, Unity stops the coroutine and the field keeps its text.
    /// </summary>
    public void IfWrongReturn(InputField IF)
    {
        StartCoroutine(IFWrongReturn(IF));
    }

    IEnumerator IFWrongReturn(InputField IF)
    {
        yield return new WaitForSeconds(0.15f);
        IF.text = "";
        IF.ActivateInputField();
    }
    #endregion
    
    #region 自动填写数据
    public void AutoWrite_Data()
    {
        if (!Instance046.instance.AllowRecordCondition())
        {
            return;
        }

        // KD is filled in every case, with the same text in all three rows.
        KD_IF_1.text = ReturnKD().ToString();
        KD_IF_2.text = KD_IF_1.text;
        KD_IF_3.text = KD_IF_1.text;

        // Method one's columns are filled only when MethOne is false, and method two's only when
        // MethTwo is false. Example at length 10 and JSG_Scale 2: ZC "17", YBC "7.2", CLZ "9.8",
        // ZSBF "9", XSBF "0.8" and CLZ_Down "9.8", with each average copying row 1. No checker is
        // called here, so the Right flags and ClzTwo are not touched.
        if (Instance046.instance.MethOne == false)
        {
            ZC_IF_1.text = ReturnZC().ToString();
            ZC_IF_2.text = ZC_IF_1.text;
            ZC_IF_3.text = ZC_IF_1.text;

            if (Instance046.instance.YBKC_YBC_Length == 10)
            {
                YBC_IF_1.text = (ReturnKD() * 0.9f).ToString("f1");
            }
            if (Instance046.instance.YBKC_YBC_Length == 20)
            {
                YBC_IF_1.text = (ReturnKD() * 0.95f).ToString("f2");
            }
            if (Instance046.instance.YBKC_YBC_Length == 50)
            {
                YBC_IF_1.text = (ReturnKD() * 0.98f).ToString("f2");
            }
            YBC_IF_2.text = YBC_IF_1.text;
            YBC_IF_3.text = YBC_IF_1.text;

            if (Instance046.instance.YBKC_YBC_Length == 10)
            {
                // CLZ subtracts the parsed YBC text just written, the same arithmetic OnEndEditClz
                // expects from these fields.
                CLZ_IF_1.text = (ReturnZC() - float.Parse(YBC_IF_1.text)).ToString("f1");
            }
            if (Instance046.instance.YBKC_YBC_Length == 20)
            {
                CLZ_IF_1.text = (ReturnZC() - float.Parse(YBC_IF_1.text)).ToString("f2");
            }
            if (Instance046.instance.YBKC_YBC_Length == 50)
            {
                CLZ_IF_1.text = (ReturnZC() - float.Parse(YBC_IF_1.text)).ToString("f2");
            }
            CLZ_IF_2.text = CLZ_IF_1.text;
            CLZ_IF_3.text = CLZ_IF_1.text;
            PJZ_IF_x.text = CLZ_IF_1.text;
        }

        if (Instance046.instance.MethTwo == false)
        {
            ZSBF_IF_1.text = ReturnZSBF().ToString();
            ZSBF_IF_2.text = ZSBF_IF_1.text;
            ZSBF_IF_3.text = ZSBF_IF_1.text;

            if (Instance046.instance.YBKC_YBC_Length == 10)
            {
                XSBF_IF_1.text = (ReturnKD() * 0.1f).ToString("f1");
            }
            if (Instance046.instance.YBKC_YBC_Length == 20)
            {
                XSBF_IF_1.text = (ReturnKD() * 0.05f).ToString("f2");
            }
            if (Instance046.instance.YBKC_YBC_Length == 50)
            {
                XSBF_IF_1.text = (ReturnKD() * 0.02f).ToString("f2");
            }
            XSBF_IF_2.text = XSBF_IF_1.text;
            XSBF_IF_3.text = XSBF_IF_1.text;

            if (Instance046.instance.YBKC_YBC_Length == 10)
            {
                // CLZ_Down is built from the parsed ZSBF and XSBF texts, as OnEndEditClzDown
                // expects.
                CLZ_Down_IF_1.text = (float.Parse(ZSBF_IF_1.text) + float.Parse(XSBF_IF_1.text)).ToString("f1");
            }
            if (Instance046.instance.YBKC_YBC_Length == 20)
            {
                CLZ_Down_IF_1.text = (float.Parse(ZSBF_IF_1.text) + float.Parse(XSBF_IF_1.text)).ToString("f2");
            }
            if (Instance046.instance.YBKC_YBC_Length == 50)
            {
                CLZ_Down_IF_1.text = (float.Parse(ZSBF_IF_1.text) + float.Parse(XSBF_IF_1.text)).ToString("f2");
            }
            CLZ_Down_IF_2.text = CLZ_Down_IF_1.text;
            CLZ_Down_IF_3.text = CLZ_Down_IF_1.text;
            PJZ_Down_IF_X.text = CLZ_Down_IF_1.text;
        }

        // FenBu_S's anchored y is compared with 43.5 exactly; any other value leaves FenBu_S
        // untouched before the final phy_gao_046.TiShiXuanZe_2 call.
        if (Instance046.instance.FenBu_S.transform.GetComponent<RectTransform>().anchoredPosition.y == 43.5f)
        {
            Instance046.instance.FenBu_S.OnClick_UpOrDown();
        }
        phy_gao_046.TiShiXuanZe_2();
    }

    #endregion
}
