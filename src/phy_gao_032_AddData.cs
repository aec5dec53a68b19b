/*
 * Records one measurement row when text is submitted to OnAddData from an input field. The entered
 * value and a row number read from a sibling field are checked against flags and arrays on the
 * shared phy_gao_032 instance. The lab's current voltage, current and resistance, the entered
 * value and its reciprocal are then written into that instance's arrays and table cells. The
 * static instance is assigned in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class phy_gao_032_AddData : MonoBehaviour
{
    public static phy_gao_032_AddData instance;


    private void Start()
    {
        instance = this;

    }

    private void Update()
    {

    }

    public void OnAddData(string s)
    {
        phy_gao_032 lab = phy_gao_032.instance;
        // Both flags must be true; otherwise the field is cleared and a prompt is shown.
        if (lab.isClose01 && lab.isRotate)
        {
            float impurityValue;
            // A value that fails to parse leaves impurityValue at 0, so the positive check below
            // rejects it and clears the cell.
            float.TryParse(GetComponent<InputField>().text, out impurityValue);
            int row;
            // Row is 1-based and indexes the arrays and table children as row - 1, so row 3 writes
            // index 2.
            int.TryParse(transform.parent.parent.GetChild(0).GetChild(0).GetComponent<InputField>().text, out row);
            if (impurityValue <= 0)
            {
                phy_gao_032.TiShiTianRuZhengQueShuZhi();
                GetComponent<InputField>().text = "";
                return;
            }
            // Rows must be filled in order: an earlier row whose impurity is still 0 rejects the
            // entry, so row 3 checks indices 0 and 1.
            for (int i = 0; i < row - 1; i++)
            {
                if (lab.impurity[i] == 0)
                {
                    phy_gao_032.TiShiShuJuWeiZhiCuoWu();
                    GetComponent<InputField>().text = "";
                    return;
                }
            }
            lab.voltage[row - 1] = lab.dianya;
            lab.electric[row - 1] = lab.dianliu;
            lab.resistance[row - 1] = lab.dianzu;
            lab.impurity[row - 1] = impurityValue;
            // The reciprocal is stored, e.g. 4 gives 0.25; impurityValue is already known to be
            // positive.
            lab.areas[row - 1] = 1 / impurityValue;
            // In a row, children 1 to 5 hold the five values, each formatted to three decimals.
            lab.content.transform.GetChild(row - 1).GetChild(1).GetChild(0).GetComponent<InputField>().text = lab.voltage[row - 1].ToString("0.000");
            lab.content.transform.GetChild(row - 1).GetChild(2).GetChild(0).GetComponent<InputField>().text = lab.electric[row - 1].ToString("0.000");
            lab.content.transform.GetChild(row - 1).GetChild(3).GetChild(0).GetComponent<InputField>().text = lab.resistance[row - 1].ToString("0.000");
            lab.content.transform.GetChild(row - 1).GetChild(4).GetChild(0).GetComponent<InputField>().text = lab.impurity[row - 1].ToString("0.000");
            lab.content.transform.GetChild(row - 1).GetChild(5).GetChild(0).GetComponent<InputField>().text = lab.areas[row - 1].ToString("0.000");
            // Rejected input returns before this point, so the flag is raised only after a full
            // write.
            lab.refushTable = true;
        }
        else
        {
            GetComponent<InputField>().text = "";
            phy_gao_032.TiShiXianCeShuJu();
        }

    }
}
