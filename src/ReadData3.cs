/*
 * Checks the values a user types into three rows of measurement input fields (suffixes _1, _2 and
 * _3) and keeps two average fields up to date. Each end-of-edit handler picks a row, skips empty
 * fields, and either sends the text to the linked readdata component with an expected value or
 * checks the text itself. Expected values come from lookup tables keyed by
 * Instance046.instance.LiangTongIndex and Instance046.instance.YBKC_YBC_Length. A correct CLZ or
 * CLZ_Down entry is folded into PJZ_IF_x or PJZ_Down_IF_X, sets readdata's success flags and calls
 * readdata.ClzTwo. AutoWrite_Data fills every field from the same tables, and ClearText empties
 * them all.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReadData3 : MonoBehaviour
{
    /// <summary>
    /// Receives every check this component hands off (OnEndEditKD, OnEndEditZC, EndCheckYBC,
    /// OnEndEditZsbf, OnEndEditXsbf, IfWrongReturn) and holds the flags set here after a correct
    /// entry.
    /// </summary>
    public ReadData readdata;

    #region 输入框
    /// <summary>
    /// Each row has seven fields with the same prefixes, and the handlers below pick among them by
    /// row number.
    /// </summary>
    public InputField KD_IF_1;
    public InputField ZC_IF_1;
    public InputField YBC_IF_1;
    public InputField CLZ_IF_1;
    public InputField ZSBF_IF_1;
    public InputField XSBF_IF_1;
    public InputField CLZ_Down_IF_1;

    public InputField KD_IF_2;
    public InputField ZC_IF_2;
    public InputField YBC_IF_2;
    public InputField CLZ_IF_2;
    public InputField ZSBF_IF_2;
    public InputField XSBF_IF_2;
    public InputField CLZ_Down_IF_2;

    public InputField KD_IF_3;
    public InputField ZC_IF_3;
    public InputField YBC_IF_3;
    public InputField CLZ_IF_3;
    public InputField ZSBF_IF_3;
    public InputField XSBF_IF_3;
    public InputField CLZ_Down_IF_3;

    /// <summary>
    /// Hold the running averages of the CLZ fields and of the CLZ_Down fields across rows.
    /// </summary>
    public InputField PJZ_IF_x;
    public InputField PJZ_Down_IF_X;
    #endregion
    #region 切换横纵切换模式
    public Toggle ToggleOne;
    public Toggle ToggleTwo;
    #endregion

    private void Start()
    {
    }
    private void Update()
    {
    }

    #region 当有结束编辑时，向框外点击后执行：
    #region 孔径 输入框
    /// <summary>
    /// IF_Index 7, 8 and 9 select rows 1, 2 and 3, and any other value does nothing. The expected
    /// value sent with the field comes from ReturnKD.
    /// </summary>
    public void On_End_Edit_KD(float IF_Index)
    {
        // For row 1 the empty-text test sits in the same condition, so an empty row-1 field with
        // index 7 falls through to the checks for 8 and 9, which also do nothing.
        if(KD_IF_1.text != "" && IF_Index == 7)
        {
            readdata.OnEndEditKD(ReturnKD(),KD_IF_1);
        }
        else if(IF_Index == 8)
        {
            if(KD_IF_2.text != "")
            {
                readdata.OnEndEditKD(ReturnKD(), KD_IF_2);

            }
        }
        else if(IF_Index == 9)
        {
            if (KD_IF_3.text != "")
            {
                readdata.OnEndEditKD(ReturnKD(), KD_IF_3);

            }
        }
    }
    #endregion
    #region 垂直 -- 记录值
    /// <summary>
    /// IF_Index is not read here. The row comes from Instance046.instance.Index (1 to 3), and the
    /// ReturnZC table value is sent with that row's ZC field.
    /// </summary>
    public void On_End_Edit_ZC(float IF_Index)
    {
        if(Instance046.instance.Index == 1)
        {
            if(ZC_IF_1.text != "")
            {
                readdata.OnEndEditZC(ReturnZC(), ZC_IF_1);
            }
        }
        else if(Instance046.instance.Index == 2)
        {
            if(ZC_IF_2.text != "")
            {
                readdata.OnEndEditZC(ReturnZC(),ZC_IF_2);
            }
        }
        else if(Instance046.instance.Index == 3)
        {
            if(ZC_IF_3.text!="")
            {
                readdata.OnEndEditZC(ReturnZC(), ZC_IF_3);
            }
        }
    }
    #endregion
    #region 与孔壁的水平夹角”
    /// <summary>
    /// Uses index 1 to 3, unlike the 7 to 9 used by the KD and ZSBF handlers. Each matching
    /// non-empty field is sent to readdata.EndCheckYBC together with the ReturnKD table value.
    /// </summary>
    public void EndCheck_YBC(float IF_Index)
    {
        if(IF_Index == 1&& YBC_IF_1.text != "")
        {
            readdata.EndCheckYBC(ReturnKD(), YBC_IF_1);
        }

        if (IF_Index == 2 && YBC_IF_2.text != "")
        {
            readdata.EndCheckYBC(ReturnKD(), YBC_IF_2);
        }
        
        if(IF_Index == 3 && YBC_IF_3.text != "")
        {
            readdata.EndCheckYBC(ReturnKD(), YBC_IF_3);
        }
    }
    #endregion
    #region 测量值
    /// <summary>
    /// 测量值输入框
    /// </summary>
    public void On_End_Edit_CLZ(float IF_Index)
    {
        // The expected measurement is the row's ZC value minus its YBC value, parsed from the text
        // of those fields. If a field is empty, the first empty one in the order CLZ, ZC, YBC gets
        // its own prompt.
        if (IF_Index == 1)
        {
            if (CLZ_IF_1.text != "" && ZC_IF_1.text != "" && YBC_IF_1.text != "")
            {
                OnEndEditClz(CLZ_IF_1, float.Parse(ZC_IF_1.text) - float.Parse(YBC_IF_1.text));
            }
            else if (CLZ_IF_1.text == "")
            {
                // An empty CLZ field only shows a prompt. The other missing-input cases also call
                // readdata.IfWrongReturn on the CLZ field.
                phy_gao_046.TiShiCeLiangZhiWeiKong();
            }
            else if (ZC_IF_1.text == "")
            {
                phy_gao_046.TiShiZhuChiWeiKong();
                readdata.IfWrongReturn(CLZ_IF_1);
            }
            else if (YBC_IF_1.text == "")
            {
                phy_gao_046.TiShiYouBiaoChiWeiKong();
                readdata.IfWrongReturn(CLZ_IF_1);
            }
            else if (KD_IF_1.text == "")
            {
                phy_gao_046.TiShiDuiQiKeDuWeiKong();
                readdata.IfWrongReturn(CLZ_IF_1);
            }
        }
        else if (IF_Index == 2)
        {
            if (CLZ_IF_2.text != "" && ZC_IF_2.text != "" && YBC_IF_2.text != "")
            {
                OnEndEditClz(CLZ_IF_2, float.Parse(ZC_IF_2.text) - float.Parse(YBC_IF_2.text));
            }
            else if (CLZ_IF_2.text == "")
            {
                phy_gao_046.TiShiCeLiangZhiWeiKong();
            }
            else if (ZC_IF_2.text == "")
            {
                phy_gao_046.TiShiZhuChiWeiKong();
                readdata.IfWrongReturn(CLZ_IF_2);
            }
            else if (YBC_IF_2.text == "")
            {
                phy_gao_046.TiShiYouBiaoChiWeiKong();
                readdata.IfWrongReturn(CLZ_IF_2);
            }
            else if (KD_IF_2.text == "")
            {
                phy_gao_046.TiShiDuiQiKeDuWeiKong();
                readdata.IfWrongReturn(CLZ_IF_2);
            }
        }
        else if (IF_Index == 3)
        {
            if (CLZ_IF_3.text != "" && ZC_IF_3.text != "" && YBC_IF_3.text != "")
            {
                OnEndEditClz(CLZ_IF_3, float.Parse(ZC_IF_3.text) - float.Parse(YBC_IF_3.text));
            }
            else if (CLZ_IF_3.text == "")
            {
                phy_gao_046.TiShiCeLiangZhiWeiKong();
            }
            else if (ZC_IF_3.text == "")
            {
                phy_gao_046.TiShiZhuChiWeiKong();
                readdata.IfWrongReturn(CLZ_IF_3);
            }
            else if (YBC_IF_3.text == "")
            {
                phy_gao_046.TiShiYouBiaoChiWeiKong();
                readdata.IfWrongReturn(CLZ_IF_3);
            }
            else if (KD_IF_3.text == "")
            {
                phy_gao_046.TiShiDuiQiKeDuWeiKong();
                readdata.IfWrongReturn(CLZ_IF_3);
            }
        }
    }

    /// <summary>
    /// The typed text must exactly match the expected value formatted with one decimal. For
    /// example, ZC "100" and YBC "9" give 91, so only "91.0" is accepted and "91" is rejected with
    /// the TiShiJiSuanYouWu prompt.
    /// </summary>
    public void OnEndEditClz(InputField CLZ_IF, float CeLiangZhi)
    {
        string ClzText;
        // Both branches format with "F1", so YBKC_YBC_Length does not change the expected text.
        if (Instance046.instance.YBKC_YBC_Length == 10)
        {
            ClzText = CeLiangZhi.ToString("F1");
        }
        else
        {
            ClzText = CeLiangZhi.ToString("F1");
        }
        if (CLZ_IF.text != ClzText)
        {
            phy_gao_046.TiShiJiSuanYouWu();
            return;
        }
        // The first accepted CLZ is copied straight into the average field.
        if (PJZ_IF_x.text == "")
        {
            PJZ_IF_x.text = CLZ_IF.text;
        }
        else
        {
            // With at least two rows filled, the new value is averaged with the current average.
            // When all three rows are filled, the next block replaces that with the true mean. For
            // example, with 91.0 then 92.0 the average becomes 91.5, and with 93.0 added it
            // becomes (91+92+93)/3 = "92.0".
            if ((CLZ_IF_1.text != "" && CLZ_IF_2.text != "") || (CLZ_IF_1.text != "" && CLZ_IF_3.text != "") || (CLZ_IF_2.text != "" && CLZ_IF_3.text != ""))
            {
                PJZ_IF_x.text = ((float.Parse(CLZ_IF.text) + float.Parse(PJZ_IF_x.text)) / 2).ToString("F1");
            }
            if (CLZ_IF_1.text != "" && CLZ_IF_2.text != "" && CLZ_IF_3.text != "")
            {
                PJZ_IF_x.text = ((float.Parse(CLZ_IF_1.text) + float.Parse(CLZ_IF_2.text) + float.Parse(CLZ_IF_3.text)) / 3).ToString("F1");
            }
        }
        // Success path: clears the prompt, marks the CLZ as right and then calls readdata.ClzTwo,
        // in that order.
        phy_gao_046.TiShiNull();
        readdata.ClzIsRight = true;
        readdata.ClzTwo();
    }
    #endregion
    #region 需设半孔 -- 记录值
    /// <summary>
    /// Rows are selected by IF_Index 7 to 9. The expected value is ReturnZC minus ReturnKD,
    /// truncated to int. For example, LiangTongIndex 1 with length 10 gives 100 - 10 = 90.
    /// </summary>
    public void On_End_Edit_ZSBF(float IF_Index)
    {
        if (ZSBF_IF_1.text != "" && IF_Index == 7)
        {
            readdata.OnEndEditZsbf((int)(ReturnZC()-ReturnKD()), ZSBF_IF_1);
        }
        else if(ZSBF_IF_2.text != "" && IF_Index == 8)
        {
            readdata.OnEndEditZsbf((int)(ReturnZC() - ReturnKD()), ZSBF_IF_2);
        }
        else if(ZSBF_IF_3.text != "" && IF_Index == 9)
        {
            readdata.OnEndEditZsbf((int)(ReturnZC() - ReturnKD()), ZSBF_IF_3);
        }
    }
    #endregion
    #region 需设小半孔 -- 记录值
    /// <summary>
    /// Rows are selected by IF_Index 1 to 3. The expected value is ReturnKD scaled by 0.1, 0.05 or
    /// 0.02 for length 10, 20 or 50. For example, LiangTongIndex 2 with length 20 gives 13 * 0.05 =
    /// 0.65. Any other length sends nothing.
    /// </summary>
    public void On_End_Edit_XSBF(float IF_Index)
    {
        if (XSBF_IF_1.text != "" && IF_Index == 1)
        {
            switch(Instance046.instance.YBKC_YBC_Length)
            {
                case 10:
                    readdata.OnEndEditXsbf(ReturnKD() * 0.1f, XSBF_IF_1);
                    break;
                case 20:
                    readdata.OnEndEditXsbf(ReturnKD() * 0.05f, XSBF_IF_1);
                    break;
                case 50:
                    readdata.OnEndEditXsbf(ReturnKD() * 0.02f, XSBF_IF_1);
                    break;
            }
        }
        else if(IF_Index == 2)
        {
            if(XSBF_IF_2.text != "")
            {
                switch (Instance046.instance.YBKC_YBC_Length)
                {
                    case 10:
                        readdata.OnEndEditXsbf(ReturnKD() * 0.1f, XSBF_IF_2);
                        break;
                    case 20:
                        readdata.OnEndEditXsbf(ReturnKD() * 0.05f, XSBF_IF_2);
                        break;
                    case 50:
                        readdata.OnEndEditXsbf(ReturnKD() * 0.02f, XSBF_IF_2);
                        break;
                }
            }
        }
        else if(IF_Index == 3)
        {
            if (XSBF_IF_3.text != "")
            {
                switch (Instance046.instance.YBKC_YBC_Length)
                {
                    case 10:
                        readdata.OnEndEditXsbf(ReturnKD() * 0.1f, XSBF_IF_3);
                        break;
                    case 20:
                        readdata.OnEndEditXsbf(ReturnKD() * 0.05f, XSBF_IF_3);
                        break;
                    case 50:
                        readdata.OnEndEditXsbf(ReturnKD() * 0.02f, XSBF_IF_3);
                        break;
                }
            }
        }
    }
    #endregion
    #endregion
    #region 对企设计读数 -- 测量值
    /// <summary>
    /// The check runs only when both ZSBF and XSBF of the row are filled. Otherwise, if CLZ_Down
    /// has text and readdata.IndexCanAdd is true, the first empty one of ZSBF or XSBF gets a prompt
    /// and the CLZ_Down field is handed to IfWrongReturn.
    /// </summary>
    public void On_End_Edit_CLZ_Down(float IF_Index)
    {
        if (IF_Index == 1)
        {
            if (ZSBF_IF_1.text != "" && XSBF_IF_1.text != "")
            {
                OnEndEditClzDown(CLZ_Down_IF_1, CLZ_IF_1, ZSBF_IF_1, XSBF_IF_1);
            }
            else if (CLZ_Down_IF_1.text != "" && readdata.IndexCanAdd)
            {
                if (ZSBF_IF_1.text == "")
                {
                    phy_gao_046.TiShiZhengShuWeiKong();
                    readdata.IfWrongReturn(CLZ_Down_IF_1);
                }
                else if (XSBF_IF_1.text == "")
                {
                    phy_gao_046.TiShiXiaoShuWeiKong();
                    readdata.IfWrongReturn(CLZ_Down_IF_1);
                }
            }
        }
        else if (IF_Index == 2)
        {
            if (ZSBF_IF_2.text != "" && XSBF_IF_2.text != "")
            {
                OnEndEditClzDown(CLZ_Down_IF_2, CLZ_IF_2, ZSBF_IF_2, XSBF_IF_2);
            }
            else if (CLZ_Down_IF_2.text != "" && readdata.IndexCanAdd)
            {
                if (ZSBF_IF_2.text == "")
                {
                    phy_gao_046.TiShiZhengShuWeiKong();
                    readdata.IfWrongReturn(CLZ_Down_IF_2);
                }
                else if (XSBF_IF_2.text == "")
                {
                    phy_gao_046.TiShiXiaoShuWeiKong();
                    readdata.IfWrongReturn(CLZ_Down_IF_2);
                }
            }
        }
        else if (IF_Index == 3)
        {
            if (ZSBF_IF_3.text != "" && XSBF_IF_3.text != "")
            {
                OnEndEditClzDown(CLZ_Down_IF_3, CLZ_IF_3, ZSBF_IF_3, XSBF_IF_3);
            }
            else if (CLZ_Down_IF_3.text != "" && readdata.IndexCanAdd)
            {
                if (ZSBF_IF_3.text == "")
                {
                    phy_gao_046.TiShiZhengShuWeiKong();
                    readdata.IfWrongReturn(CLZ_Down_IF_3);
                }
                else if (XSBF_IF_3.text == "")
                {
                    phy_gao_046.TiShiXiaoShuWeiKong();
                    readdata.IfWrongReturn(CLZ_Down_IF_3);
                }
            }
        }
    }
    /// <summary>
    /// Compares the typed CLZ_Down value with ZSBF + XSBF from the same row. float.Parse needs
    /// numeric text in all three fields, and the caller only rules out empty strings.
    /// </summary>
    public void OnEndEditClzDown(InputField CLZ_Down_IF, InputField CLZ_IF, InputField ZSBF_IF, InputField XSBF_IF)
    {
        if (CLZ_Down_IF.text == "")
        {
            return;
        }
        float ClzPjzPositive;
        ClzPjzPositive = float.Parse(CLZ_Down_IF.text);
        float ClzSum = float.Parse(ZSBF_IF.text) + float.Parse(XSBF_IF.text);
        // First test compares numbers: both sides go through the default float-to-string
        // conversion, so "91.00" and "91" both pass when the sum is 91. A mismatch sets
        // readdata.CLZ_Right to false and returns.
        if (ClzPjzPositive.ToString() != ClzSum.ToString())
        {
            phy_gao_046.TiShiCeLiangZhiYouWu();
            readdata.IfWrongReturn(CLZ_Down_IF);
            readdata.CLZ_Right = false;
            return;
        }
        // Second test compares the exact text: it must be the sum's default string or its
        // one-decimal form. With ZSBF "90" and XSBF "1.0" only "91" or "91.0" pass, so "91.00"
        // passes the first test but gets the TiShiXiaoShuWeiShuBuZhengQue prompt here.
        if (CLZ_Down_IF.text != ClzSum.ToString() && CLZ_Down_IF.text != ClzSum.ToString("F1"))
        {
            phy_gao_046.TiShiXiaoShuWeiShuBuZhengQue();
            readdata.IfWrongReturn(CLZ_Down_IF);
            readdata.CLZ_Right = false;
            return;
        }
        // Both flags are set before the average is updated and ClzTwo is called.
        readdata.CLZ_Right = true;
        readdata.ClzDownIsRight = true;
        // Same averaging rules as for PJZ_IF_x: copy the first value, average pairwise once two
        // rows are filled, then use the three-row mean when all are filled.
        if (PJZ_Down_IF_X.text == "")
        {
            PJZ_Down_IF_X.text = CLZ_Down_IF.text;
        }
        else
        {
            if ((CLZ_Down_IF_1.text != "" && CLZ_Down_IF_2.text != "") || (CLZ_Down_IF_1.text != "" && CLZ_Down_IF_3.text != "") || (CLZ_Down_IF_2.text != "" && CLZ_Down_IF_3.text != ""))
            {
                PJZ_Down_IF_X.text = ((float.Parse(CLZ_Down_IF.text) + float.Parse(PJZ_Down_IF_X.text)) / 2).ToString("F1");
            }
            if (CLZ_Down_IF_1.text != "" && CLZ_Down_IF_2.text != "" && CLZ_Down_IF_3.text != "")
            {
                PJZ_Down_IF_X.text = ((float.Parse(CLZ_Down_IF_1.text) + float.Parse(CLZ_Down_IF_2.text) + float.Parse(CLZ_Down_IF_3.text)) / 3).ToString("F1");
            }
        }
        readdata.ClzTwo();

    }
    #endregion
    /// <summary>
    /// Passes straight through to readdata.UpdateData.
    /// </summary>
    public void UpdateData()
    {
        readdata.UpdateData();
    }
    #region 用于校验输入是否为null
    /// <summary>
    /// Returns true only when all six of KD, ZC, YBC, CLZ, ZSBF and XSBF in the given row are
    /// non-empty. CLZ_Down is not part of the test.
    /// </summary>
    public bool CheckHaveNull(int index)
    {
        if (index == 1)
        {
            if (KD_IF_1.text != "" && ZC_IF_1.text != "" && YBC_IF_1.text != "" && CLZ_IF_1.text != "" && ZSBF_IF_1.text != "" && XSBF_IF_1.text != "")
            {
                return true;
            }
        }
        if(index == 2)
        {
            if (KD_IF_2.text != "" && ZC_IF_2.text != "" && YBC_IF_2.text != "" && CLZ_IF_2.text != "" && ZSBF_IF_2.text != "" && XSBF_IF_2.text != "")
            {
                return true;
            }
        }
        if(index == 3)
        {
            if (KD_IF_3.text != "" && ZC_IF_3.text != "" && YBC_IF_3.text != "" && CLZ_IF_3.text != "" && ZSBF_IF_3.text != "" && XSBF_IF_3.text != "")
            {
                return true;
            }
        }
        // Reached for a row with any empty field and for any index other than 1, 2 or 3.
        return false;

    }
    #endregion
    #region 清除全部text
    /// <summary>
    /// Empties all 23 fields, the 21 row fields plus both averages. The flags held by readdata are
    /// left as they are.
    /// </summary>
    public void ClearText()
    {
        YBC_IF_1.text = "";
        YBC_IF_2.text = "";
        YBC_IF_3.text = "";
        ZC_IF_1.text = "";
        ZC_IF_2.text = "";
        ZC_IF_3.text = "";
        ZSBF_IF_1.text = "";
        ZSBF_IF_2.text = "";
        ZSBF_IF_3.text = "";
        XSBF_IF_1.text = "";
        XSBF_IF_2.text = "";
        XSBF_IF_3.text = "";
        KD_IF_1.text = "";
        KD_IF_2.text = "";
        KD_IF_3.text = "";
        CLZ_IF_1.text = "";
        CLZ_IF_2.text = "";
        CLZ_IF_3.text = "";
        CLZ_Down_IF_1.text = "";
        CLZ_Down_IF_2.text = "";
        CLZ_Down_IF_3.text = "";
        PJZ_IF_x.text = "";
        PJZ_Down_IF_X.text = "";
    }
    #endregion
    #region KD不同情况
    /// <summary>
    /// Lookup table keyed by LiangTongIndex 1 to 5 and YBKC_YBC_Length 10, 20 or 50. For example,
    /// index 2 with length 50 returns 30. Any pair outside the table falls through to 0.
    /// </summary>
    public float ReturnKD()
    {
        if (Instance046.instance.LiangTongIndex == 1)
        {
            switch (Instance046.instance.YBKC_YBC_Length)
            {
                case 10:
                    return 10;
                case 20:
                    return 1;
                case 50:
                    return 2;
            }
        }
        if (Instance046.instance.LiangTongIndex == 2)
        {
            switch (Instance046.instance.YBKC_YBC_Length)
            {
                case 10:
                    return 6;
                case 20:
                    return 13;
                case 50:
                    return 30;
            }
        }
        if (Instance046.instance.LiangTongIndex == 3)
        {
            switch (Instance046.instance.YBKC_YBC_Length)
            {
                case 10:
                    return 2;
                case 20:
                    return 4;
                case 50:
                    return 10;
            }
        }
        if (Instance046.instance.LiangTongIndex == 4)
        {
            switch (Instance046.instance.YBKC_YBC_Length)
            {
                case 10:
                    return 8;
                case 20:
                    return 15;
                case 50:
                    return 38;
            }
        }
        if (Instance046.instance.LiangTongIndex == 5)
        {
            switch (Instance046.instance.YBKC_YBC_Length)
            {
                case 10:
                    return 3;
                case 20:
                    return 6;
                case 50:
                    return 15;
            }
        }

        return 0;
    }
    #endregion
    #region ZCBS不同分选值为不同值
    /// <summary>
    /// Depends only on LiangTongIndex (1 to 5 give 90, 99, 108, 116, 125), with 0 for any other
    /// index.
    /// </summary>
    public float ReturnZCBS()
    {

        if (Instance046.instance.LiangTongIndex == 1)
        {
            return 90;

        }
        if (Instance046.instance.LiangTongIndex == 2)
        {
            return 99;

        }
        if (Instance046.instance.LiangTongIndex == 3)
        {
            return 108;

        }
        if (Instance046.instance.LiangTongIndex == 4)
        {
            return 116;

        }
        if (Instance046.instance.LiangTongIndex == 5)
        {
            return 125;

        }
        return 0;
    }
    #endregion
    #region ZC不同分选值为不同值
    /// <summary>
    /// Same keys as ReturnKD. For example, index 1 with length 10 returns 100. Unknown pairs return
    /// 0.
    /// </summary>
    public float ReturnZC()
    {
        
        if (Instance046.instance.LiangTongIndex == 1)
        {
            switch (Instance046.instance.YBKC_YBC_Length)
            {
                case 10:
                    return 100;
                case 20:
                    return 92;
                case 50:
                    return 93;
            }
        }
        if (Instance046.instance.LiangTongIndex == 2)
        {
            switch (Instance046.instance.YBKC_YBC_Length)
            {
                case 10:
                    return 105;
                case 20:
                    return 112;
                case 50:
                    return 129;
            }
        }
        if (Instance046.instance.LiangTongIndex == 3)
        {
            switch (Instance046.instance.YBKC_YBC_Length)
            {
                case 10:
                    return 110;
                case 20:
                    return 112;
                case 50:
                    return 118;
            }
        }
        if (Instance046.instance.LiangTongIndex == 4)
        {
            switch (Instance046.instance.YBKC_YBC_Length)
            {
                case 10:
                    return 124;
                case 20:
                    return 131;
                case 50:
                    return 154;
            }
        }
        if (Instance046.instance.LiangTongIndex == 5)
        {
            switch (Instance046.instance.YBKC_YBC_Length)
            {
                case 10:
                    return 128;
                case 20:
                    return 131;
                case 50:
                    return 140;
            }
        }
        return 0;
    }
    #endregion
    #region 按键，快速输入各数值 -- AutoWrite -- ChangePic
    /// <summary>
    /// Fills every row with values that pass the checks above and copies row 1 into rows 2 and 3.
    /// It writes text directly, so none of the end-edit handlers run and no readdata flag is set
    /// here.
    /// </summary>
    public void AutoWrite_Data()
    {
        // Nothing is written unless Instance046.instance.AllowRecordCondition returns true.
        if (!Instance046.instance.AllowRecordCondition())
        {
            return;
        }
        KD_IF_1.text = ReturnKD().ToString();
        KD_IF_2.text = KD_IF_1.text;
        KD_IF_3.text = KD_IF_1.text;
        // The ZC, YBC, CLZ and PJZ fields are filled only when Instance046.instance.MethOne is
        // false.
        if (!Instance046.instance.MethOne)
        {
            ZC_IF_1.text = ReturnZC().ToString();
            ZC_IF_2.text = ZC_IF_1.text;
            ZC_IF_3.text = ZC_IF_1.text;
            // YBC is KD times 0.9, 0.95 or 0.98 for length 10, 20 or 50. For example, KD 10 with
            // length 10 gives "9.0". Any other length leaves YBC_IF_1's previous text in place.
            if (Instance046.instance.YBKC_YBC_Length == 10)
            {
                YBC_IF_1.text = (ReturnKD() * 0.9f).ToString("F1");
            }
            else if(Instance046.instance.YBKC_YBC_Length == 20)
            {
                YBC_IF_1.text = (ReturnKD() * 0.95f).ToString("F1");
            }
            else if(Instance046.instance.YBKC_YBC_Length == 50)
            {
                YBC_IF_1.text = (ReturnKD() * 0.98f).ToString("F1");
            }
            YBC_IF_2.text = YBC_IF_1.text;
            YBC_IF_3.text = YBC_IF_1.text;
            // All three branches give the same result. With ZC 100 and YBC "9.0" the CLZ is
            // "91.0", which is the one-decimal text that OnEndEditClz expects.
            if (Instance046.instance.YBKC_YBC_Length == 10)
            {
                CLZ_IF_1.text = (ReturnZC() - float.Parse(YBC_IF_1.text)).ToString("F1");
            }
            else if(Instance046.instance.YBKC_YBC_Length == 20)
            {
                CLZ_IF_1.text = (ReturnZC() - float.Parse(YBC_IF_1.text)).ToString("F1");
            }
            else if(Instance046.instance.YBKC_YBC_Length == 50)
            {
                CLZ_IF_1.text = (ReturnZC() - float.Parse(YBC_IF_1.text)).ToString("F1");
            }
            CLZ_IF_2.text = CLZ_IF_1.text;
            CLZ_IF_3.text = CLZ_IF_1.text;
            // The average gets row 1's value directly, since all three rows hold the same number.
            PJZ_IF_x.text = CLZ_IF_1.text;
        }
        // The ZSBF, XSBF, CLZ_Down and PJZ_Down fields are filled only when
        // Instance046.instance.MethTwo is false.
        if (!Instance046.instance.MethTwo)
        {
            // Uses the default number format, so whole table values give text like "90" with no
            // decimal.
            ZSBF_IF_1.text = (ReturnZC() - ReturnKD()).ToString();
            ZSBF_IF_2.text = ZSBF_IF_1.text;
            ZSBF_IF_3.text = ZSBF_IF_1.text;
            // XSBF uses the same length scaling as On_End_Edit_XSBF, so for example KD 10 with
            // length 10 gives "1.0".
            if(Instance046.instance.YBKC_YBC_Length == 10)
            {
                XSBF_IF_1.text = (ReturnKD() * 0.1f).ToString("F1");
            }
            else if(Instance046.instance.YBKC_YBC_Length == 20)
            {
                XSBF_IF_1.text = (ReturnKD() * 0.05f).ToString("F1");
            }
            else if(Instance046.instance.YBKC_YBC_Length == 50)
            {
                XSBF_IF_1.text = (ReturnKD() * 0.02f).ToString("F1");
            }
            XSBF_IF_2.text = XSBF_IF_1.text;
            XSBF_IF_3.text = XSBF_IF_1.text;
            // The sum is written with one decimal (for example 90 + 1.0 gives "91.0"), which is
            // one of the two forms OnEndEditClzDown accepts.
            if (Instance046.instance.YBKC_YBC_Length == 10)
            {
                CLZ_Down_IF_1.text = (float.Parse(ZSBF_IF_1.text) + float.Parse(XSBF_IF_1.text)).ToString("F1");
            }
            else if(Instance046.instance.YBKC_YBC_Length == 20)
            {
                CLZ_Down_IF_1.text = (float.Parse(ZSBF_IF_1.text) + float.Parse(XSBF_IF_1.text)).ToString("F1");
            }
            else if(Instance046.instance.YBKC_YBC_Length == 50)
            {
                CLZ_Down_IF_1.text = (float.Parse(ZSBF_IF_1.text) + float.Parse(XSBF_IF_1.text)).ToString("F1");
            }
            CLZ_Down_IF_2.text = CLZ_Down_IF_1.text;
            CLZ_Down_IF_3.text = CLZ_Down_IF_1.text;
            PJZ_Down_IF_X.text = CLZ_Down_IF_1.text;
        }
        // Calls FenBu_S.OnClick_UpOrDown only when the anchored y position of its RectTransform is
        // exactly 43.5.
        if(Instance046.instance.FenBu_S.transform.GetComponent<RectTransform>().anchoredPosition.y == 43.5f)
        {
            Instance046.instance.FenBu_S.OnClick_UpOrDown();
        }
        // The completion prompt is shown at the end of every run that passes the initial guard.
        phy_gao_046.TiShiCeLiangWanCheng();
    }
    #endregion
}
