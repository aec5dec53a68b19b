/*
 * Checks a three-row form of entries in a Unity scene, plus two parameter fields; in each row GDKD
 * and KDJD must add up to CLZ. Each accepted CLZ raises a row flag, and the accepted values are
 * averaged into PJZ. Entry handlers check input only while Instance047.instance._phygao047 has
 * IsLock set and Slider_LXCWQ at its minimum; otherwise they prompt through phy_gao_047 and clear
 * fields whose row is not yet accepted. Rejected input is cleared by a coroutine that waits for
 * the mouse or VR trigger press tracked in Update to end. Expected values come from
 * Instance047.instance.RandomX, and UpdateData and ResetData advance or restart the measurement
 * sequence through MeasureIndex.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class DataCtrl : MonoBehaviour
{
    #region Transform
    public GameObject CanShu_LXCWQ;
    public InputField IF_LiangCheng, IF_JingDu;
    /// <summary>
    /// Counts parameter fields accepted so far; EndCheckRight acts only when it equals exactly 2,
    /// so AutoWrite_CanShu sets it to 2 directly and ResetData sets it back to 0.
    /// </summary>
    public float CanShuRightIndex;
    /// <summary>
    /// True from a left-click or VR trigger press on an object tagged "checkInputFild" until that
    /// press is released; IFWrongReturn waits on it so a rejected field is not cleared mid-click.
    /// </summary>
    public bool IsClickText;
    
    public GameObject Iron_Dia;
    public InputField GDKD_One, GDKD_Two, GDKD_Three;
    public InputField KDJD_One, KDJD_Two, KDJD_Three;
    public InputField CLZ_One, CLZ_Two, CLZ_Three, PJZ;
    public Text GridName;
    /// <summary>
    /// Holds whether the latest GDKD, KDJD or CLZ entry passed its check; GDKD_Down and CLZ_Down
    /// read it, and ResetData sets it back to true.
    /// </summary>
    bool RecordBool;
    /// <summary>
    /// Row flags for CLZ entries already accepted; ReturnRightNum counts them, and the unlocked
    /// branches keep a row's text while its flag is set.
    /// </summary>
    public bool ClzOrRight, ClzOneRight, ClzTwoRight, ClzThreeRight;
    public Button AutoBtn;

    #endregion
    // Start is called before the first frame update
    void Start()
    {
        // Every reference is found by name under "UICanvas", so renaming or moving these objects
        // in the hierarchy makes Find return null and the GetComponent call that follows throws.
        AutoBtn = GameObject.Find("UICanvas").transform.Find("AutoBtn").GetComponent<Button>();
        CanShu_LXCWQ = GameObject.Find("UICanvas").transform.Find("CanShu_LXCWQ").gameObject;
        Iron_Dia= GameObject.Find("UICanvas").transform.Find("DiaLoguePanel").gameObject;
        IF_LiangCheng = CanShu_LXCWQ.transform.Find("IF_LiangCheng").GetComponent<InputField>();
        IF_JingDu = CanShu_LXCWQ.transform.Find("IF_JingDu").GetComponent<InputField>();
        PJZ = Iron_Dia.transform.Find("PJZ").GetComponent<InputField>();
        GridName = Iron_Dia.transform.Find("Image_3").Find("Text").GetComponent<Text>();

        GDKD_One = Iron_Dia.transform.Find("GDKD/IF_One").GetComponent<InputField>();
        GDKD_Two = Iron_Dia.transform.Find("GDKD/IF_Two").GetComponent<InputField>();
        GDKD_Three = Iron_Dia.transform.Find("GDKD/IF_Three").GetComponent<InputField>();

        KDJD_One = Iron_Dia.transform.Find("KDJD/IF_One").GetComponent<InputField>();
        KDJD_Two = Iron_Dia.transform.Find("KDJD/IF_Two").GetComponent<InputField>();
        KDJD_Three = Iron_Dia.transform.Find("KDJD/IF_Three").GetComponent<InputField>();

        CLZ_One = Iron_Dia.transform.Find("CLZ/IF_One").GetComponent<InputField>();
        CLZ_Two = Iron_Dia.transform.Find("CLZ/IF_Two").GetComponent<InputField>();
        CLZ_Three = Iron_Dia.transform.Find("CLZ/IF_Three").GetComponent<InputField>();

    }

    // Update is called once per frame
    void Update()
    {
        // Only a press that begins with a tagged object selected in the EventSystem counts as a
        // click on a checked field.
        if (Input.GetMouseButtonDown(0))
        {
            if (EventSystem.current.currentSelectedGameObject != null)
            {
                if (EventSystem.current.currentSelectedGameObject.tag == "checkInputFild")
                {
                    IsClickText = true;
                    // Lab3D.isMouseCtrlButton is only set here, never cleared in this class.
                    Lab3D.isMouseCtrlButton = true;
                }
            }
        }

        // A release of any of the three mouse buttons ends the tracked press, not just the left
        // one.
        if (Input.GetMouseButtonUp(0) || Input.GetMouseButtonUp(1) || Input.GetMouseButtonUp(2))
        {
            if (IsClickText)
            {
                IsClickText = false;
            }
        }

        // In VR, ShowLine's trigger press and release stand in for the mouse, and the object under
        // the pointer (NormalTr) is tested for the same tag.
        if (CameraMain_S.IsVR)
        {
            if (ShowLine.TriggerPressedThisFrame)
            {
                if (ShowLine.NormalTr != null)
                {
                    if (ShowLine.NormalTr.gameObject.tag == "checkInputFild")
                    {
                        IsClickText = true;
                        Lab3D.isMouseCtrlButton = true;
                    }
                }
            }

            if (ShowLine.TriggerReleasedThisFrame)
            {
                if (IsClickText)
                {
                    IsClickText = false;
                }
            }
        }
    }


    public void End_LiangCheng()
    {
        if (IF_LiangCheng.text != "")
        {
            float temp = float.Parse(IF_LiangCheng.text);
            if (temp.ToString() == "可手动输入")
            {
                IF_LiangCheng.text = "可手动输入";
                IF_LiangCheng.interactable = false;
                CanShuRightIndex++;
            }
            else
            {
                phy_gao_047.TiShiLiangChengYouWu();

                StartCoroutine(IFWrongReturn(IF_LiangCheng));
            }
        }
        // EndCheckRight runs whether or not this field was accepted, so either parameter field can
        // complete the pair.
        EndCheckRight();
    }
    public void End_JingDu()
    {
        //检测精度
        if (IF_JingDu.text != "")
        {
            float temp = float.Parse(IF_JingDu.text);
            if (temp.ToString() == "可手动输入")
            {
                if (IF_JingDu.text != "可手动输入")
                {
                    IF_JingDu.interactable = false;
                    IF_JingDu.text = "可手动输入";
                    CanShuRightIndex++;
                }
                else
                {
                    IF_JingDu.interactable = false;
                    CanShuRightIndex++;
                }
            }
            else
            {
                phy_gao_047.TiShiJingDuYouWu();
                StartCoroutine(IFWrongReturn(IF_JingDu));
            }
        }
        // As in End_LiangCheng, the pair check runs after every end of editing.
        EndCheckRight();
    }

    /// <summary>
    /// Clears a rejected field and gives it focus again: it waits 0.05 s, then, if a press is still
    /// held, waits until ReturnBool reports its release, then waits another 0.05 s before emptying
    /// and reactivating the field.
    /// </summary>
    IEnumerator IFWrongReturn(InputField IF)
    {
        yield return new WaitForSeconds(0.05f);
        if (IsClickText)
        {
            yield return new WaitUntil(ReturnBool);
        }
        yield return new WaitForSeconds(0.05f);
        IF.text = "";
        IF.ActivateInputField();
    }

    /// <summary>
    /// Condition for the WaitUntil in IFWrongReturn: true once IsClickText has been cleared by a
    /// mouse or trigger release in Update.
    /// </summary>
    bool ReturnBool()
    {
        if (IsClickText)
        {
            return false;
        }
        return true;
    }


    /// <summary>
    /// Fires BuZhouSan and the success prompt when both parameter fields are accepted; because the
    /// test is equality, a count that goes past 2 does not fire again.
    /// </summary>
    public void EndCheckRight()
    {
        if (CanShuRightIndex == 2)
        {
            phy_gao_047.BuZhouSan();
            phy_gao_047.TiShiCanShuZhengQue();
        }
    }


    #region 固定刻度
    /// <summary>
    /// End-edit handler for GDKD row 1, 2 or 3 (Index); any other Index does nothing in the locked
    /// branch and clears nothing in the other.
    /// </summary>
    public void On_End_Exit_GDKD(float Index)
    {
        //固定刻度
        if (Instance047.instance._phygao047.IsLock && Instance047.instance._phygao047.Slider_LXCWQ.value == Instance047.instance._phygao047.Slider_LXCWQ.minValue)
        {
            if (Index == 1)
            {
                OnEndExitGDKD(GDKD_One);
            }
            if (Index == 2)
            {
                OnEndExitGDKD(GDKD_Two);
            }
            if (Index == 3)
            {
                OnEndExitGDKD(GDKD_Three);
            }
        }
        else
        {
            phy_gao_047.TiShiJiaZhuBeiCeWuHouGuDingXuanNiu();

            if (Index == 1)
            {
                if (ClzOneRight == false)
                {
                    GDKD_One.text = "";
                }
            }

            if (Index == 2)
            {
                if (ClzTwoRight == false)
                {
                    GDKD_Two.text = "";
                }
            }

            if (Index == 3)
            {
                if (ClzThreeRight == false)
                {
                    GDKD_Three.text = "";
                }
            }
        }
    }

    /// <summary>
    /// Accepts a GDKD entry only if it lies in 0 to 25 and equals ReturnGDKD exactly; for example,
    /// with ReturnGDKD at 1.5, "1.50" parses to 1.5, passes, and is rewritten as "1.5".
    /// </summary>
    public void OnEndExitGDKD(InputField IF)
    {
        if (Check_GDKD_Around(IF))
        {
            if (float.Parse(IF.text) == ReturnGDKD())
            {
                IF.text = ReturnGDKD().ToString();
                RecordBool = true;
            }
            else
            {
                phy_gao_047.TiShiGuDingKeDuShuRuYouWu();
                StartCoroutine(IFWrongReturn(IF));
                RecordBool = false;
            }
        }
        else if (IF.text != "")
        {
            phy_gao_047.TiShiGuDingKeDuChaoChuFanWei();
            StartCoroutine(IFWrongReturn(IF));
            RecordBool = false;
        }
    }
    #endregion

    /// <summary>
    /// When locked with the slider at its minimum and the last check passed, sets Pertime to zero
    /// on the current WarnMessage; otherwise it shows the lock prompt.
    /// </summary>
    public void GDKD_Down()
    {
        if (Instance047.instance._phygao047.IsLock && Instance047.instance._phygao047.Slider_LXCWQ.value == Instance047.instance._phygao047.Slider_LXCWQ.minValue)
        {
            if (RecordBool)
            {
                ((TiShiCtrl.instance._Message).GetComponent<WarnMessage>()).Pertime = 0;
            }
        }
        else
        {
            phy_gao_047.TiShiJiaZhuBeiCeWuHouGuDingXuanNiu();
        }
    }

    #region 垂立尺
    /// <summary>
    /// End-edit handler for KDJD rows, with the same lock gate and clearing rule as
    /// On_End_Exit_GDKD.
    /// </summary>
    public void On_End_Exit_KDJD (float Index)
    {
        if (Instance047.instance._phygao047.IsLock && Instance047.instance._phygao047.Slider_LXCWQ.value == Instance047.instance._phygao047.Slider_LXCWQ.minValue)
        {
            if (Index == 1)
            {
                OnEndExitKDJD(KDJD_One);
            }
            if (Index == 2)
            {
                OnEndExitKDJD(KDJD_Two);
            }
            if (Index == 3)
            {
                OnEndExitKDJD(KDJD_Three);
            }
        }
        else
        {
            phy_gao_047.TiShiJiaZhuBeiCeWuHouGuDingXuanNiu();

            if (Index == 1)
            {
                if (ClzOneRight == false)
                {
                    KDJD_One.text = "";
                }
            }

            if (Index == 2)
            {
                if (ClzTwoRight == false)
                {
                    KDJD_Two.text = "";
                }
            }

            if (Index == 3)
            {
                if (ClzThreeRight == false)
                {
                    KDJD_Three.text = "";
                }
            }
        }
    }

    /// <summary>
    /// Checks a KDJD entry against ReturnKDJD: -1 (outside the band) gives the re-entry prompt, 0
    /// (inside the band but off the expected value) and any text not exactly five characters long
    /// are rejected, and only 1 sets RecordBool.
    /// </summary>
    public void OnEndExitKDJD(InputField IF)
    {

        if (IF.text != "")
        {
            if (ReturnKDJD(float.Parse(IF.text)) >= 0)
            {
                // The length test counts characters, so "0.500" (five) passes on to the value
                // check while "0.5" or "0.50" get the decimal-place prompt.
                if ((IF.text).Length == 5)
                {
                    if (ReturnKDJD(float.Parse(IF.text)) == 0)
                    {
                        phy_gao_047.TiShiGuDuYouWu();
                        StartCoroutine(IFWrongReturn(IF));
                    }
                    else
                    {
                        RecordBool = true;
                    }
                }
                else
                {
                    phy_gao_047.TiShiQingGuDuYiWei();
                    StartCoroutine(IFWrongReturn(IF));
                    RecordBool = false;
                }
            }
            else
            {
                phy_gao_047.TiShiShuRuYouWuChongXinShuRu();
                StartCoroutine(IFWrongReturn(IF));
                RecordBool = false;
            }
        }
    }

    
    /// <summary>
    /// Shows the lock prompt unless the lock is set and the slider is at its minimum; in that case
    /// it does nothing.
    /// </summary>
    public void KDJD_Down()
    {
        if (Instance047.instance._phygao047.IsLock)
        {
            if (Instance047.instance._phygao047.Slider_LXCWQ.value != Instance047.instance._phygao047.Slider_LXCWQ.minValue)
            {
                phy_gao_047.TiShiJiaZhuBeiCeWuHouGuDingXuanNiu();
            }
        }
        else
        {
            phy_gao_047.TiShiJiaZhuBeiCeWuHouGuDingXuanNiu();
        }
    }
   
    
    #endregion





    #region 设备截止尺
    /// <summary>
    /// End-edit handler for CLZ rows; it passes that row's GDKD and KDJD fields along with the row
    /// number so the sum can be checked.
    /// </summary>
    public void On_End_Exit_CLZ (float Index)
    {
        if (Instance047.instance._phygao047.IsLock && Instance047.instance._phygao047.Slider_LXCWQ.value == Instance047.instance._phygao047.Slider_LXCWQ.minValue)
        {
            if (Index == 1)
            {
                OnEndExitCLZ(CLZ_One, GDKD_One, KDJD_One, Index);
            }
            if (Index == 2)
            {
                OnEndExitCLZ(CLZ_Two, GDKD_Two, KDJD_Two, Index);
            }
            if (Index == 3)
            {
                OnEndExitCLZ(CLZ_Three, GDKD_Three, KDJD_Three, Index);
            }
        }
        else
        {
            phy_gao_047.TiShiJiaZhuBeiCeWuHouGuDingXuanNiu();

            if (Index == 1)
            {
                if (ClzOneRight == false)
                {
                    CLZ_One.text = "";
                }
            }

            if (Index == 2)
            {
                if (ClzTwoRight == false)
                {
                    CLZ_Two.text = "";
                }
            }

            if (Index == 3)
            {
                if (ClzThreeRight == false)
                {
                    CLZ_Three.text = "";
                }
            }
        }
    }


    /// <summary>
    /// Accepts a CLZ entry when it equals GDKD + KDJD as decimals and also matches the float sum
    /// formatted with two decimals; then it marks the row and, once the count of accepted rows
    /// matches MeasureIndex, writes the average to PJZ.
    /// </summary>
    public void OnEndExitCLZ(InputField IF_CLZ, InputField IF_GDKE, InputField IF_KDJD, float Index)
    {
        // When CLZ has text but GDKD or KDJD is empty, the else branch prompts for each missing
        // entry instead of checking the sum.
        if (IF_CLZ.text != "" && IF_GDKE.text != "" && IF_KDJD.text != "")
        {
            // Decimal parsing makes the sum exact, so "1.5" + "0.500" equals "2.00" without float
            // rounding.
            if (decimal.Parse(IF_CLZ.text) == decimal.Parse(IF_GDKE.text) + decimal.Parse(IF_KDJD.text))
            {
                string tempstring = IF_CLZ.text;

                // The second test fixes the written form: for GDKD "1.5" and KDJD "0.500", "2.00"
                // passes, but "2.000" passes the decimal test and fails here with the
                // decimal-place prompt.
                if (tempstring== (float.Parse(IF_GDKE.text) + float.Parse(IF_KDJD.text)).ToString("0.00"))
                {
                    RecordBool = true;
                    ClzOrRight = true;
                    if (Index == 1)
                    {
                        ClzOneRight = true;
                    }
                    if (Index == 2)
                    {
                        ClzTwoRight = true;
                    }
                    if (Index == 3)
                    {
                        ClzThreeRight = true;
                    }

                    // MeasureIndex counts measurements already finished through UpdateData; each
                    // branch waits for that many accepted rows, then returns so no later branch
                    // runs on the same call.
                    if (Instance047.instance.MeasureIndex == 1)
                    {
                        if (ReturnRightNum() == 1)
                        {
                            PJZ.text = float.Parse(IF_CLZ.text).ToString();
                            UpdateData();
                            return;
                        }
                    }

                    if (Instance047.instance.MeasureIndex == 2)
                    {
                        if (ReturnRightNum() == 2)
                        {
                            // With exactly two rows accepted, only one of these pairs matches; for
                            // example, rows 1 and 3 at 2.00 and 2.02 give a PJZ of about 2.01.
                            if (ClzOneRight && ClzTwoRight)
                            {
                                PJZ.text = ((float.Parse(CLZ_One.text) + float.Parse(CLZ_Two.text)) / 2).ToString();
                            }
                            if (ClzOneRight && ClzThreeRight)
                            {
                                PJZ.text = ((float.Parse(CLZ_One.text) + float.Parse(CLZ_Three.text)) / 2).ToString();
                            }
                            if (ClzTwoRight && ClzThreeRight)
                            {
                                PJZ.text = ((float.Parse(CLZ_Two.text)+ float.Parse(CLZ_Three.text)) / 2).ToString();
                            }
                            UpdateData();
                            return;
                        }
                    }

                    if (Instance047.instance.MeasureIndex == 3)
                    {
                        // The third measurement averages all three rows and ends with prompts and
                        // the panel toggle; UpdateData is not called, so MeasureIndex stays at 3.
                        if (ReturnRightNum() == 3)
                        {
                            PJZ.text = ((float.Parse(CLZ_One.text) + float.Parse(CLZ_Two.text) + float.Parse(CLZ_Three.text)) / 3).ToString();
                            if (Instance047.instance._ceLiangObjCtrl.MetalObjCL.activeSelf)
                            {
                                phy_gao_047.TiShiJinShuSiZhiJingCeLiangWanBi();
                            }
                            if (Instance047.instance._ceLiangObjCtrl.CardObjCL.activeSelf)
                            {
                                phy_gao_047.TiShiKaPianHouDuCeLiangWanBi();
                            }
                            // The panel is toggled only when FenBu_S sits at anchored y 35, and
                            // both the desktop and VR copies are toggled together.
                            if (Instance047.instance.FenBu_S.transform.GetComponent<RectTransform>().anchoredPosition.y == 35)
                            {
                                Instance047.instance.FenBu_S.OnClick_UpOrDown();
                                Instance047.instance.FenBu_SVR.OnClick_UpOrDown();
                            }
                        }
                    }
                }
                else
                {
                    phy_gao_047.TiShiXiaoShuWeiBuZhengQue();
                    StartCoroutine(IFWrongReturn(IF_CLZ));
                    RecordBool = false;
                }
            }
            else
            {
                phy_gao_047.TiShiCeLiangZhiYouWu();
                StartCoroutine(IFWrongReturn(IF_CLZ));
                RecordBool = false;
            }
        }
        else if (IF_CLZ.text != "")
        {
            if (IF_GDKE.text == "")
            {
                phy_gao_047.TiShiTianXieGuDingKeDu();
            }
            if (IF_KDJD.text == "")
            {
                phy_gao_047.TiShiXianTianXieKeDongKeDu();
            }
        }
    }

    /// <summary>
    /// Shows the CLZ formula prompt when locked with the slider at its minimum and the last check
    /// passed; otherwise it shows the lock prompt.
    /// </summary>
    public void CLZ_Down()
    {
        if (Instance047.instance._phygao047.IsLock && Instance047.instance._phygao047.Slider_LXCWQ.value == Instance047.instance._phygao047.Slider_LXCWQ.minValue)
        {
            if (RecordBool)
            {
                phy_gao_047.TiShiCeLiangZhiGongShi();
            }
        }
        else
        {
            phy_gao_047.TiShiJiaZhuBeiCeWuHouGuDingXuanNiu();
        }
    }
    #endregion
    #region 字典方法




    //检测滚动输入坐标
    public bool Check_GDKD_Around(InputField IF)
    {
        if (IF.text != "")
        {

            if (float.Parse(IF.text) <= 25)
            {
                if (float.Parse(IF.text) >= 0)
                {
                    return true;
                }
            }
        }
        return false;
    }
    //返回固定刻度给输入框
    public float ReturnGDKD()
    {
        if (Instance047.instance.RandomX/1000 >= 1.5f)
        {
            return 1.5f;
        }
        else
        {
            return 1f;
        }
    }
    //垂立尺方法
    float ReturnKDJD(float Num)
    {
        // The last digit of RandomX picks the band: 0 to 2 use 1490 and 1510, 9 uses 1480 and
        // 1500, and 3 to 8 use 1490 and 1500, so the band spans 20 or 10 units before the division
        // by 1000.
        float Random_Delta= Instance047.instance.RandomX%10;
        float Glass_Width;
        float Record_Position;
        if (Random_Delta <= 2)
        {
            Glass_Width = 1490;
            Record_Position = 1510;
        }
        else if (Random_Delta == 9)
        {
            Glass_Width = 1480;
            Record_Position = 1500;
        }
        else
        {
            Glass_Width = 1490;
            Record_Position = 1500;
        }

        // The expected value is RandomX minus 1500 for GDKD 1.5, or minus 1000 for GDKD 1, scaled
        // by 1000; the +500 in the second branch shifts the band by the same 500 units.
        if (ReturnGDKD()== 1.5f)
        {
            if ((Instance047.instance.RandomX - Record_Position - Random_Delta) / 1000 <= Num && Num <= (Instance047.instance.RandomX - Glass_Width - Random_Delta) / 1000)
            {
                if ((Instance047.instance.RandomX - 1500) / 1000 - 0.002 <= Num && Num <= (Instance047.instance.RandomX - 1500) / 1000 + 0.002)
                {
                    return 1f;
                }
                return 0f;
            }
            return -1;
        }
        else
        {
            if ((Instance047.instance.RandomX - Record_Position + 500 - Random_Delta) / 1000 <= Num && Num <= (Instance047.instance.RandomX - Glass_Width + 500 - Random_Delta) / 1000)
            {
                if ((Instance047.instance.RandomX - 1000) / 1000 - 0.002 <= Num && Num <= (Instance047.instance.RandomX - 1000) / 1000 + 0.002)
                {
                    return 1f;
                }
                return 0f;
            }
            return -1;
        }
    }

    //设备截止尺方法
    float ReturnRightNum()
    {
        float tempNum = 0;
        if (ClzOneRight)
        {
            tempNum ++;
        }
        if (ClzTwoRight)
        {
            tempNum++;
        }
        if (ClzThreeRight)
        {
            tempNum++;
        }
        return tempNum;
    }
    #endregion

    #region 更新方法




    /// <summary>
    /// Finishes one measurement: it places the active object for the next one, restores the slider
    /// and moving parts from the values saved in _ceLiangObjCtrl, increments MeasureIndex and
    /// releases the lock.
    /// </summary>
    public void UpdateData()
    {
        if (Instance047.instance._ceLiangObjCtrl.MetalObjCL.activeSelf)
        {
            // The object's x is 0.04625 minus 1.5 times its x scale, and TCControler min and max
            // get the same x, so only y and z keep a range; for example, a scale of 0.01 gives x =
            // 0.04625 − 0.015 = 0.03125.
            Instance047.instance._ceLiangObjCtrl.MetalObjCL.transform.localPosition = new Vector3(0.04625f - Instance047.instance._ceLiangObjCtrl.MetalObjCL.transform.localScale.x * 1.5f, 0.01805f, 0);
            Instance047.instance._ceLiangObjCtrl.MetalObjCL.transform.GetComponent<TCControler>().min =
            new Vector3(0.04625f - 
                Instance047.instance._ceLiangObjCtrl.MetalObjCL.transform.localScale.x * 1.5f,
                0.01805f,-0.0469f);
            Instance047.instance._ceLiangObjCtrl.MetalObjCL.transform.GetComponent<TCControler>().max =
           new Vector3(0.04625f - Instance047.instance._ceLiangObjCtrl.MetalObjCL.transform.localScale.x * 1.5f,
               0.01805f, 0.0469f);
            Instance047.instance._ceLiangObjCtrl.MetalObjCL.transform.GetComponent<TCControler>().Refresh();
        }

        // The card gets the same x rule but keeps its current y and z, with y limited to
        // 0.01–0.0294 and z to −0.0168–0.017.
        if (Instance047.instance._ceLiangObjCtrl.CardObjCL.activeSelf)
        {
            Instance047.instance._ceLiangObjCtrl.CardObjCL.transform.localPosition = new Vector3(0.04625f - Instance047.instance._ceLiangObjCtrl.CardObjCL.transform.localScale.x * 1.5f, Instance047.instance._ceLiangObjCtrl.CardObjCL.transform.localPosition.y, Instance047.instance._ceLiangObjCtrl.CardObjCL.transform.localPosition.z);
            Instance047.instance._ceLiangObjCtrl.CardObjCL.transform.GetComponent<TCControler>().min =
                new Vector3(0.04625f - Instance047.instance._ceLiangObjCtrl.CardObjCL.transform.localScale.x * 1.5f,
                0.01f,-0.0168f);
            Instance047.instance._ceLiangObjCtrl.CardObjCL.transform.GetComponent<TCControler>().max =
                new Vector3(0.04625f - Instance047.instance._ceLiangObjCtrl.CardObjCL.transform.localScale.x * 1.5f,
                0.0294f, 0.017f);
            Instance047.instance._ceLiangObjCtrl.CardObjCL.transform.GetComponent<TCControler>().Refresh();
        }

        Instance047.instance._phygao047.Slider_LXCWQ.interactable = true;
        Instance047.instance._phygao047.Slider_LXCWQVR.interactable = true;
        // Both sliders receive the same saved value, and DownValue is set from the desktop slider
        // after the restore, so it matches the restored position.
        Instance047.instance._phygao047.Slider_LXCWQ.value = Instance047.instance._ceLiangObjCtrl.RecordSliderValue;
        Instance047.instance._phygao047.Slider_LXCWQVR.value = Instance047.instance._ceLiangObjCtrl.RecordSliderValue;
        Instance047.instance._phygao047.DownValue = Instance047.instance._phygao047.Slider_LXCWQ.value;
        Instance047.instance._phygao047.MoveObj.transform.localPosition = new Vector3(Instance047.instance._ceLiangObjCtrl.RecordMoveObjPos.x, 0.01760776f, 0);
        Instance047.instance._phygao047.MoveObj.transform.localEulerAngles = Instance047.instance._ceLiangObjCtrl.RecordMoveObjRot;
        Instance047.instance._phygao047.ObjCanvas.transform.localPosition = Instance047.instance._ceLiangObjCtrl.RecordObjCanvasPos;

        Instance047.instance.MeasureIndex++;

        if (Instance047.instance._ceLiangObjCtrl.MetalObjCL.activeSelf)
        {
            phy_gao_047.TiShiYiDongJingShuSiQiuPingJunZhi();
        }
        if (Instance047.instance._ceLiangObjCtrl.CardObjCL.activeSelf)
        {
            phy_gao_047.TiShiYiDongKaPianQiuPingJunZhi();
        }

        Instance047.instance._phygao047.SuoJinZhuangZhi.transform.parent.localEulerAngles = new Vector3(0, 0, 330);
        // Clearing IsLock means every entry handler prompts for locking again before the next row
        // can be checked.
        Instance047.instance._phygao047.IsLock = false;
    }

    /// <summary>
    /// Starts over with the metal object for Num 1 or the card for Num 2; any other value skips the
    /// object setup and runs only the shared reset below.
    /// </summary>
    public void ResetData(float Num)
    {
        if (Num == 1)
        {
            Instance047.instance._ceLiangObjCtrl.MetalObj.SetActive(true);
            // The measured object is switched on, its TCControler limits are set and refreshed,
            // and then it is switched off again, in that order.
            Instance047.instance._ceLiangObjCtrl.MetalObjCL.SetActive(true);
            Instance047.instance._ceLiangObjCtrl.CardObj.SetActive(false);
            Instance047.instance._ceLiangObjCtrl.CardObjCL.SetActive(false);
            Instance047.instance._ceLiangObjCtrl.MetalObjCL.transform.GetComponent<TCControler>().min = new Vector3(0.04575f, 0.01805f, -0.0469f);
            Instance047.instance._ceLiangObjCtrl.MetalObjCL.transform.GetComponent<TCControler>().max = new Vector3(0.04575f, 0.01805f, 0.0469f);
            Instance047.instance._ceLiangObjCtrl.MetalObjCL.transform.GetComponent<TCControler>().Refresh();
            Instance047.instance._ceLiangObjCtrl.MetalObjCL.SetActive(false);
            phy_gao_047.TiShiCeLiangJinShuZiZhiJing();
            if (CameraMain_S.IsChange)
            {
                // The scale is multiplied by its current value when CameraMain_S.IsChange is set,
                // so each call doubles x and z and sets y to 0.1.
                Instance047.instance._ceLiangObjCtrl.MetalObj.transform.localScale = new Vector3(Instance047.instance._ceLiangObjCtrl.MetalObj.transform.localScale.x * 2, 0.1f, Instance047.instance._ceLiangObjCtrl.MetalObj.transform.localScale.z * 2);
            }
        }

        if (Num == 2)
        {
            Instance047.instance._ceLiangObjCtrl.CardObj.SetActive(true);
            Instance047.instance._ceLiangObjCtrl.CardObjCL.SetActive(true);
            Instance047.instance._ceLiangObjCtrl.MetalObj.SetActive(false);
            Instance047.instance._ceLiangObjCtrl.MetalObjCL.SetActive(false);
            Instance047.instance._ceLiangObjCtrl.CardObjCL.transform.GetComponent<TCControler>().min = new Vector3(0, 0.01f, -0.0168f);
            Instance047.instance._ceLiangObjCtrl.CardObjCL.transform.GetComponent<TCControler>().max = new Vector3(0, 0.0294f, 0.017f);
            Instance047.instance._ceLiangObjCtrl.CardObjCL.transform.GetComponent<TCControler>().Refresh();
            Instance047.instance._ceLiangObjCtrl.CardObjCL.SetActive(false);
            phy_gao_047.TiShiCeLiangMuKuaiHouDu();
            if (CameraMain_S.IsChange)
            {
                Instance047.instance._ceLiangObjCtrl.CardObj.transform.localScale = Instance047.instance._ceLiangObjCtrl.CardObj.transform.localScale * 2;
            }
        }

        CanShu_LXCWQ.SetActive(false);
        CanShuRightIndex = 0;
        IF_JingDu.text = "";
        IF_JingDu.interactable = true;
        IF_LiangCheng.text = "";
        IF_LiangCheng.interactable = true;
        Iron_Dia.SetActive(false);
        GDKD_One.text = "";
        GDKD_Two.text = "";
        GDKD_Three.text = "";
        KDJD_One.text = "";
        KDJD_Two.text = "";
        KDJD_Three.text = "";
        CLZ_One.text = "";
        CLZ_Two.text = "";
        CLZ_Three.text = "";
        PJZ.text = "";

        // RecordBool starts true so the _Down handlers treat a fresh form as if the last check had
        // passed.
        RecordBool = true;
        ClzOrRight = false;
        ClzOneRight = false;
        ClzTwoRight = false;
        ClzThreeRight = false;
        Instance047.instance._phygao047.Slider_LXCWQ.minValue = 0;
        Instance047.instance._phygao047.Slider_LXCWQVR.minValue = 0;
        // Both sliders are set to 102100 with a minimum of 0, so the lock gate fails until the
        // slider is brought down to 0 again.
        Instance047.instance._phygao047.Slider_LXCWQ.value = 102100;
        Instance047.instance._phygao047.Slider_LXCWQVR.value = 102100;
        Instance047.instance._phygao047.Slider_LXCWQ.interactable = true;
        Instance047.instance._phygao047.Slider_LXCWQVR.interactable = true;
        Instance047.instance._phygao047.SuoJinZhuangZhi.transform.parent.localEulerAngles = new Vector3(0, 0, 330);
        Instance047.instance._phygao047.Obj_LXCWQ.transform.position = new Vector3(0.08f, 0.1f, 0);
        Instance047.instance._phygao047.IsLock = false;
        Instance047.instance._phygao047.DownValue = Instance047.instance._phygao047.Slider_LXCWQ.value;
        // MeasureIndex goes back to 0 before RandomScale runs, so the next form expects one
        // accepted row first.
        Instance047.instance.MeasureIndex = 0;
        Instance047.instance.RandomScale();
        Instance047.instance._phygao047.IsMoveWTXN = false;
        phy_gao_047.BuZhouYi();
    }

    #endregion


    #region 自动写入方法
    /// <summary>
    /// 设计参数的自动方法
    /// </summary>
    public void AutoWrite_CanShu()
    {
        if (IF_LiangCheng.text == "")
        {
            IF_LiangCheng.text = "可手动输入";
        }
        if (IF_JingDu.text == "")
        {
            IF_JingDu.text = "可手动输入";
        }
        IF_LiangCheng.interactable = false;
        IF_JingDu.interactable = false;
        CanShuRightIndex = 2;
        EndCheckRight();
    }
    /// <summary>
    /// Fills every empty GDKD, KDJD and CLZ field with expected values and writes the three-row
    /// average to PJZ, after the same lock check as the entry handlers; it reads the VR slider when
    /// CameraMain_S.IsChange is set.
    /// </summary>
    public void AutoWrite_Data()
    {
        if (CameraMain_S.IsChange)
        {
            if (Instance047.instance._phygao047.IsLock)
            {
                if (Instance047.instance._phygao047.Slider_LXCWQVR.value != Instance047.instance._phygao047.Slider_LXCWQVR.minValue)
                {
                    phy_gao_047.TiShiJiaZhuBeiCeWuHouGuDingXuanNiu();
                    return;
                }
            }
            else
            {
                phy_gao_047.TiShiJiaZhuBeiCeWuHouGuDingXuanNiu();
                return;
            }
        }
        else
        {
            if (Instance047.instance._phygao047.IsLock)
            {
                if (Instance047.instance._phygao047.Slider_LXCWQ.value != Instance047.instance._phygao047.Slider_LXCWQ.minValue)
                {
                    phy_gao_047.TiShiJiaZhuBeiCeWuHouGuDingXuanNiu();
                    return;
                }
            }
            else
            {
                phy_gao_047.TiShiJiaZhuBeiCeWuHouGuDingXuanNiu();
                return;
            }
        }

        // For RandomX 2000 a row gets GDKD "1.5", KDJD "0.50" (2 − 1.5) and CLZ "2.00", and the
        // PJZ average is written as "2.000000".
        if (GDKD_One.text == "")
        {
            GDKD_One.text = ReturnGDKD().ToString();
        }
        if (KDJD_One.text == "")
        {
            KDJD_One.text = (Instance047.instance.RandomX / 1000 - ReturnGDKD()).ToString("0.00");
        }
        // A row flag is set only when CLZ is filled here; a CLZ the user typed keeps whatever flag
        // its own check gave it.
        if (CLZ_One.text == "")
        {
            CLZ_One.text = (float.Parse(GDKD_One.text) + float.Parse(KDJD_One.text)).ToString("0.00");
            ClzOneRight = true;
        }

        if (GDKD_Two.text == "")
        {
            GDKD_Two.text = ReturnGDKD().ToString();
        }
        if (KDJD_Two.text == "")
        {
            KDJD_Two.text = (Instance047.instance.RandomX / 1000 - ReturnGDKD()).ToString("0.00");
        }
        if (CLZ_Two.text == "")
        {
            CLZ_Two.text = (float.Parse(GDKD_Two.text) + float.Parse(KDJD_Two.text)).ToString("0.00");
            ClzTwoRight = true;
        }

        if (GDKD_Three.text == "")
        {
            GDKD_Three.text = ReturnGDKD().ToString();
        }
        if (KDJD_Three.text == "")
        {
            KDJD_Three.text = (Instance047.instance.RandomX / 1000 - ReturnGDKD()).ToString("0.00");
        }
        if (CLZ_Three.text == "")
        {
            CLZ_Three.text = (float.Parse(GDKD_Three.text) + float.Parse(KDJD_Three.text)).ToString("0.00");
            ClzThreeRight = true;
        }

        // Unlike the typed path, this neither calls UpdateData nor changes MeasureIndex, and it
        // averages all three rows whatever their flags are.
        PJZ.text = ((float.Parse(CLZ_One.text) + float.Parse(CLZ_Two.text) + float.Parse(CLZ_Three.text)) / 3).ToString("0.000000");

        if (Instance047.instance.FenBu_S.transform.GetComponent<RectTransform>().anchoredPosition.y == 35)
        {
            Instance047.instance.FenBu_S.OnClick_UpOrDown();
            Instance047.instance.FenBu_SVR.OnClick_UpOrDown();
        }

        if (Instance047.instance._ceLiangObjCtrl.MetalObjCL.activeSelf)
        {
            phy_gao_047.TiShiJinShuSiZhiJingCeLiangWanBi();
        }
        if (Instance047.instance._ceLiangObjCtrl.CardObjCL.activeSelf)
        {
            phy_gao_047.TiShiKaPianHouDuCeLiangWanBi();
        }
    }
    #endregion

}
