/*
 * Fills and computes a three-colour measurement table. Start looks up the table's input fields and
 * the reference objects by name. AutoRecord turns the z gap between two reference objects into a
 * reading and stores it under the active colour, and WorkOutCurrIndex tags each reading with the
 * index of the ring nearest CylinderV. Two readings on different rings let OnEndExitX fill the
 * colour's third field with the reading change per ring step and its fourth field with a value
 * scaled by the spacing and length fields. RecordIndexOne and RecordIndexTwo are the shared state,
 * and the step flow advances through Instance092 (BuZhouEight, BuZhouNine).
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class DataCtrl092 : MonoBehaviour
{
    /// <summary>
    /// Table is reassigned in Start from UICtrl, so any Inspector value is replaced.
    /// </summary>
    public GameObject Table;

    public InputField IF_JianJuD;      //记录桩入土划线的间距
    public InputField IF_JuLiL;        //记录桩的长度

    /// <summary>
    /// For each colour, fields One and Two hold raw readings, Three holds the change per ring and
    /// Four holds the scaled result computed in OnEndExitX.
    /// </summary>
    InputField IF_RedOne;
    InputField IF_RedTwo;
    InputField IF_RedThree;
    InputField IF_RedFour;

    InputField IF_BlueOne;
    InputField IF_BlueTwo;
    InputField IF_BlueThree;
    InputField IF_BlueFour;

    InputField IF_GreenOne;
    InputField IF_GreenTwo;
    InputField IF_GreenThree;
    InputField IF_GreenFour;

    /// <summary>
    /// Their z positions give the reading in AutoRecord, and CylinderV is the point
    /// WorkOutCurrIndex measures ring distances from.
    /// </summary>
    GameObject RuleZerPosBig;
    GameObject RuleZerPos;
    GameObject CylinderV;
    GameObject RecordImage;

    /// <summary>
    /// Ring indices of the first and second reading, where 0 marks an empty slot, so a ring whose
    /// index is 0 cannot be told apart from no reading.
    /// </summary>
    public float RecordIndexOne;
    public float RecordIndexTwo;

    void Start()
    {
        // Lookups use exact object names; if UICtrl or ---------REFERENCE is missing,
        // GameObject.Find returns null and the following .transform access throws.
        Table = GameObject.Find("UICtrl").transform.Find("Table").gameObject;
        IF_JianJuD = Table.transform.Find("IF_JianJuD").GetComponent<InputField>();
        IF_JuLiL = Table.transform.Find("IF_JuLiL").GetComponent<InputField>();

        IF_RedOne = Table.transform.Find("IF_RedOne1").GetComponent<InputField>();
        IF_RedTwo = Table.transform.Find("IF_RedTwo2").GetComponent<InputField>();
        IF_RedThree = Table.transform.Find("IF_RedThree3").GetComponent<InputField>();
        IF_RedFour = Table.transform.Find("IF_RedFour4").GetComponent<InputField>();

        IF_BlueOne = Table.transform.Find("IF_BlueOne1").GetComponent<InputField>();
        IF_BlueTwo = Table.transform.Find("IF_BlueTwo2").GetComponent<InputField>();
        IF_BlueThree = Table.transform.Find("IF_BlueThree3").GetComponent<InputField>();
        IF_BlueFour = Table.transform.Find("IF_BlueFour4").GetComponent<InputField>();

        IF_GreenOne = Table.transform.Find("IF_GreenOne1").GetComponent<InputField>();
        IF_GreenTwo = Table.transform.Find("IF_GreenTwo2").GetComponent<InputField>();
        IF_GreenThree = Table.transform.Find("IF_GreenThree3").GetComponent<InputField>();
        IF_GreenFour = Table.transform.Find("IF_GreenFour4").GetComponent<InputField>();

        RuleZerPos = GameObject.Find("---------REFERENCE").transform.Find("RuleZerPos").gameObject;
        RuleZerPosBig = GameObject.Find("---------REFERENCE").transform.Find("RuleZerPosBig").gameObject;
        CylinderV = GameObject.Find("---------REFERENCE").transform.Find("CylinderV").gameObject;
    }
    public void AutoRecord()
    {
        // With spacing entered but no length yet, this press fills the length and advances to step
        // eight instead of recording a reading.
        if (IF_JianJuD.text != "" && IF_JuLiL.text == "")
        {
            // Without gangzhichi1M shown, only a hint is given and nothing is written.
            if (!Instance092.instance._phy_gao_092.gangzhichi1M.activeSelf)
            {
                phy_gao_092.TiShiGangChiTuoDongHeShiWeiZhi();
                return;
            }
            IF_JuLiL.text = "4000";
            Instance092.instance.BuZhouEight();
            Instance092.instance._phy_gao_092.MeasureSetObjActive(true);
            Instance092.instance._phy_gao_092.CreateGanSheTiaoWen();
            return;
        }

        // Readings are only taken while CanvasShow is visible.
        if (!Instance092.instance._phy_gao_092.CanvasShow.activeSelf)
        {
            return;
        }

        if (Instance092.instance._phy_gao_092.Obj_LvSePianHong.activeSelf)
        {
            if (RecordIndexOne == 0)
            {
                // The reading is the z gap times 1000 plus 0.04, so a gap of 0.00123 gives 1.27,
                // which WorkText then makes 1.28. The first empty index slot decides which field
                // receives it, and WorkOutCurrIndex then fills that same slot.
                IF_RedOne.text = ((RuleZerPosBig.transform.position.z - RuleZerPos.transform.position.z) * 1000 + 0.04f).ToString();
                WorkText(IF_RedOne);
                WorkOutCurrIndex();
                OnEndExitX();
                return;
            }
            // Unlike the first-slot branch, this branch does not return, so the later colour
            // checks still run.
            if (RecordIndexTwo == 0)
            {
                IF_RedTwo.text = ((RuleZerPosBig.transform.position.z - RuleZerPos.transform.position.z) * 1000 + 0.04f).ToString();
                WorkText(IF_RedTwo);
                WorkOutCurrIndex();
                OnEndExitX();
            }
        }

        if (Instance092.instance._phy_gao_092.Obj_LvSePianLv.activeSelf)
        {
            if (RecordIndexOne == 0)
            {
                IF_GreenOne.text = ((RuleZerPosBig.transform.position.z - RuleZerPos.transform.position.z) * 1000 + 0.04f).ToString();
                WorkText(IF_GreenOne);
                WorkOutCurrIndex();
                OnEndExitX();
                return;
            }
            if (RecordIndexTwo == 0)
            {
                IF_GreenTwo.text = ((RuleZerPosBig.transform.position.z - RuleZerPos.transform.position.z) * 1000 + 0.04f).ToString();
                WorkText(IF_GreenTwo);
                WorkOutCurrIndex();
                OnEndExitX();
            }
        }

        if (Instance092.instance._phy_gao_092.Obj_LvSePianLan.activeSelf)
        {
            if (RecordIndexOne == 0)
            {
                IF_BlueOne.text = ((RuleZerPosBig.transform.position.z - RuleZerPos.transform.position.z) * 1000 + 0.04f).ToString();
                WorkText(IF_BlueOne);
                WorkOutCurrIndex();
                OnEndExitX();
                return;
            }
            if (RecordIndexTwo == 0)
            {
                IF_BlueTwo.text = ((RuleZerPosBig.transform.position.z - RuleZerPos.transform.position.z) * 1000 + 0.04f).ToString();
                WorkText(IF_BlueTwo);
                WorkOutCurrIndex();
                OnEndExitX();
            }
        }
    }
    /// <summary>
    /// Empties all twelve reading and result fields. With boo true the spacing is taken from
    /// whichever ShuangFeng object is active; if several are, the later check wins (30 over 25 over
    /// 20), and if none is, the spacing keeps its text. With boo false the length field is cleared
    /// instead and the spacing is left as it is.
    /// </summary>
    public void ChangeSizeAndClearTable(bool boo)
    {
        IF_RedOne.text = "";
        IF_RedTwo.text = "";
        IF_RedThree.text = "";
        IF_RedFour.text = "";

        IF_BlueOne.text = "";
        IF_BlueTwo.text = "";
        IF_BlueThree.text = "";
        IF_BlueFour.text = "";

        IF_GreenOne.text = "";
        IF_GreenTwo.text = "";
        IF_GreenThree.text = "";
        IF_GreenFour.text = "";
        if (boo)
        {
            if (Instance092.instance._phy_gao_092.Obj_ShuangFeng20mm.activeSelf)
            {
                IF_JianJuD.text = "20";
            }
            if (Instance092.instance._phy_gao_092.Obj_ShuangFeng25mm.activeSelf)
            {
                IF_JianJuD.text = "25";
            }
            if (Instance092.instance._phy_gao_092.Obj_ShuangFeng30mm.activeSelf)
            {
                IF_JianJuD.text = "30";
            }
        }
        else
        {
            IF_JuLiL.text = "";
        }
        RecordIndexOne = 0;
        RecordIndexTwo = 0;
        
    }
    //键盘输入改变的时候
    public void OnEndExitX()
    {
        // Equal indices mean no usable pair, whether both are 0 or the same ring was recorded
        // twice, so the active colour's results are cleared and both slots are reset.
        if (RecordIndexOne == RecordIndexTwo)
        {
            if (Instance092.instance._phy_gao_092.Obj_LvSePianHong.activeSelf)
            {
                IF_RedThree.text = "";
                IF_RedFour.text = "";
            }
            if (Instance092.instance._phy_gao_092.Obj_LvSePianLv.activeSelf)
            {
                IF_GreenThree.text = "";
                IF_GreenFour.text = "";
            }
            if (Instance092.instance._phy_gao_092.Obj_LvSePianLan.activeSelf)
            {
                IF_BlueThree.text = "";
                IF_BlueFour.text = "";
            }
            RecordIndexOne = 0;
            RecordIndexTwo = 0;
            return;
        }

        if (Instance092.instance._phy_gao_092.Obj_LvSePianHong.activeSelf)
        {
            // Only one reading exists so far, so the method waits for the second.
            if (RecordIndexOne == 0 || RecordIndexTwo == 0) return;
            if (IF_RedOne.text != "" && IF_RedTwo.text != "")
            {
                // With readings 1.28 and 3.28 on rings 2 and 6, this gives 2 / 4 = 0.5; with
                // spacing 20 and length 4000, the fourth field is 20 × 1000000 / 4000 × 0.5 =
                // 2500. float.Parse throws FormatException if any of these fields holds
                // non-numeric text.
                IF_RedThree.text = (Mathf.Abs(float.Parse(IF_RedTwo.text) - float.Parse(IF_RedOne.text)) / Mathf.Abs(RecordIndexTwo - RecordIndexOne)).ToString();
                IF_RedFour.text = ((float.Parse(IF_JianJuD.text) * 1000000) / float.Parse(IF_JuLiL.text) * float.Parse(IF_RedThree.text)).ToString();
                // Resetting here lets the next AutoRecord start a new pair in the first slot.
                RecordIndexOne = 0;
                RecordIndexTwo = 0;
            }
        }
        if (Instance092.instance._phy_gao_092.Obj_LvSePianLv.activeSelf)
        {
            if (RecordIndexOne == 0 || RecordIndexTwo == 0) return;
            if (IF_GreenOne.text != "" && IF_GreenTwo.text != "")
            {
                IF_GreenThree.text = (Mathf.Abs(float.Parse(IF_GreenTwo.text) - float.Parse(IF_GreenOne.text)) / Mathf.Abs(RecordIndexTwo - RecordIndexOne)).ToString();
                IF_GreenFour.text = ((float.Parse(IF_JianJuD.text) * 1000000) / float.Parse(IF_JuLiL.text) * float.Parse(IF_GreenThree.text)).ToString();
                RecordIndexOne = 0;
                RecordIndexTwo = 0;
            }
        }
        if (Instance092.instance._phy_gao_092.Obj_LvSePianLan.activeSelf)
        {
            if (RecordIndexOne == 0 || RecordIndexTwo == 0) return;
            if (IF_BlueOne.text != "" && IF_BlueTwo.text != "")
            {
                IF_BlueThree.text = (Mathf.Abs(float.Parse(IF_BlueTwo.text) - float.Parse(IF_BlueOne.text)) / Mathf.Abs(RecordIndexTwo - RecordIndexOne)).ToString();
                IF_BlueFour.text = ((float.Parse(IF_JianJuD.text) * 1000000) / float.Parse(IF_JuLiL.text) * float.Parse(IF_BlueThree.text)).ToString();
                RecordIndexOne = 0;
                RecordIndexTwo = 0;
            }
        }
        // This is reached only when no early return above fired, and it advances to step nine once
        // step eight is marked.
        if (Instance092.instance.Bool_BuZhouEight)
        {
            Instance092.instance.BuZhouNine();
        }
    }
    //查找当前距离对象最近的那个小圈对象
    public void WorkOutCurrIndex()
    {
        // The search starts from the first ring under the first child of CanvasShowInMBL and keeps
        // any ring strictly closer to CylinderV, so ties go to the earlier child. That container
        // needs at least one child, and each ring needs an ImageIndex092.
        RecordImage = (Instance092.instance._phy_gao_092.CanvasShowInMBL.transform.GetChild(0).GetChild(0).gameObject);
        foreach (Transform t in Instance092.instance._phy_gao_092.CanvasShowInMBL.transform.GetChild(0))
        {
            if (Vector3.Distance(t.position, CylinderV.transform.position) < Vector3.Distance(RecordImage.transform.position, CylinderV.transform.position))
            {
                RecordImage = t.gameObject;
            }
        }
        // Fills the first empty slot, which matches the field AutoRecord has just written.
        if (RecordIndexOne == 0)
        {
            RecordIndexOne = RecordImage.GetComponent<ImageIndex092>().ImageIndex;
        }
        else
        {
            RecordIndexTwo = RecordImage.GetComponent<ImageIndex092>().ImageIndex;
        }
    }

    //键盘输入改变的时候
    public void OnEndExitL()
    {
        // A length edit advances to step eight only while step seven is marked, step eight has not
        // started and the length field has text.
        if (Instance092.instance.Bool_BuZhouSeven)
        {
            if (!Instance092.instance.Bool_BuZhouEight && Instance092.instance._DataCtrl092.IF_JuLiL.text != "")
            {
                Instance092.instance._phy_gao_092.MeasureSetObjActive(true);
                Instance092.instance.BuZhouEight();
            }
        }
    }

    /// <summary>
    /// Keeps the hundredths digit even: when the value times 100 is an even whole number it is left
    /// alone, otherwise 0.01 is added, so 1.27 becomes 1.28. A product with a fractional part also
    /// gets the added 0.01.
    /// </summary>
    void WorkText(InputField t_text)
    {
        float index = float.Parse(t_text.text) * 100;

        if (index % 2 == 0) return;

        t_text.text = (index / 100 + 0.01f).ToString();
    }
}
