/*
 * Takes a value typed into a table row, checks it, and writes it with the current length, area and
 * their ratio into the shared lists on phy_gao_033.instance at that row's index. Entry is refused,
 * with a prompt, while isRotate is false, when the value is not positive, or while an earlier row
 * is still empty. Accepted values are copied into the matching row of the connect table with two
 * decimals, and refushTable is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class phy_gao_033_AddData : MonoBehaviour
{

    public static phy_gao_033_AddData instance;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {

    }


    public void OnAddData(string s)
    {
        if (!phy_gao_033.instance.isRotate)
        {
            GetComponent<InputField>().text = "";
            phy_gao_033.TiShiXianCeShuJu();
            return;
        }
        float resistanceValue = 0;
        int row = 0;
        int i = 0;
        // A failed parse leaves resistanceValue at 0, so non-numeric text is rejected by the check
        // below like zero or negatives.
        float.TryParse(GetComponent<InputField>().text, out resistanceValue);
        // The row number is 1-based and is read from the first cell of the same table row, two
        // levels up the hierarchy.
        int.TryParse(transform.parent.parent.GetChild(0).GetChild(0).GetComponent<InputField>().text, out row);
        if (resistanceValue <= 0)
        {
            phy_gao_033.TiShiZhengQueShuZhi();
            GetComponent<InputField>().text = "";
            return;
        }

        // Rows must be filled in order: for row 3 this checks resistance[0] and resistance[1], and
        // any zero stops the entry.
        for (i = 0; i < row - 1; i++)
        {
            if (phy_gao_033.instance.resistance[i] == 0)
            {
                phy_gao_033.TiShiShuJuWeiZhiCuoWu();
                GetComponent<InputField>().text = "";
                return;
            }
        }

        phy_gao_033.instance.resistance[row - 1] = resistanceValue;
        phy_gao_033.instance.lengths[row - 1] = phy_gao_033.instance.length;
        phy_gao_033.instance.areas[row - 1] = phy_gao_033.instance.seare * 100000000f;
        // Impurity is length divided by the scaled area: with length 0.5 and seare 2e-8, areas is
        // 2 and impurity is 0.5 / 2e-8 / 1e8 = 0.25.
        phy_gao_033.instance.impurity[row - 1] = phy_gao_033.instance.length / phy_gao_033.instance.seare / 100000000f;

        // Children 1 to 4 of a connect row hold the resistance, length, area and impurity cells in
        // that order.
        InputField input1 = phy_gao_033.instance.connect.transform.GetChild(row - 1).GetChild(1).GetChild(0).GetComponent<InputField>();
        input1.text = phy_gao_033.instance.resistance[row - 1].ToString("f2");

        InputField input2 = phy_gao_033.instance.connect.transform.GetChild(row - 1).GetChild(2).GetChild(0).GetComponent<InputField>();
        input2.text = phy_gao_033.instance.lengths[row - 1].ToString("f2");

        InputField ipout2 = phy_gao_033.instance.connect.transform.GetChild(row - 1).GetChild(3).GetChild(0).GetComponent<InputField>();
        ipout2.text = phy_gao_033.instance.areas[row - 1].ToString("f2");

        InputField ipout4 = phy_gao_033.instance.connect.transform.GetChild(row - 1).GetChild(4).GetChild(0).GetComponent<InputField>();
        ipout4.text = phy_gao_033.instance.impurity[row - 1].ToString("f2");

        phy_gao_033.instance.refushTable = true;
    }
}
