/*
 * Handles a value typed into a table cell, checked against the measuring state held on
 * phy_gao_079.instance. It reads the number from this InputField and the row number from the first
 * cell of the same row. When a measurement is pending and the row matches remeberNum, the value
 * goes into the shared lengths list, the row's derived columns in phy_gao_079_TableData are filled
 * and the measurement is closed. Otherwise the cell or table is rewritten from lengths and a
 * prompt is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class phy_gao_079_AddData : MonoBehaviour
{
    public static phy_gao_079_AddData instance;
    void Start()
    {
        instance = this;
    }

    void Update()
    {

    }

    /// <summary>
    /// Parse failures leave x or index at 0; an x of 0 falls into the non-positive check below. The
    /// row number is one-based, so row 1 maps to slot 0 of lengths and to the table's first row.
    /// </summary>
    public void OnAddData(string s)
    {
        float x;
        int index;

        //输入数据
        float.TryParse(GetComponent<InputField>().text, out x);
        // The row number is read by going up two parents to the row, then into its first child's
        // InputField.
        int.TryParse(transform.parent.parent.GetChild(0).GetChild(0).GetComponent<InputField>().text, out index);

        if (phy_gao_079.instance.isChiMove)
        {
            if (phy_gao_079.instance.remeberNum == index - 1)
            {
                if (x <= 0)
                {
                    phy_gao_079.TiShiShuRuZhengQueXianChang();
                    return;
                }

                phy_gao_079.instance.isCeliang = true;
                // Writes only while lengths holds at most num + 1 entries. If numClears has an
                // entry, its first slot is overwritten in place; otherwise the value is appended.
                if (phy_gao_079.instance.lengths.Count <= phy_gao_079_TableData.instance.num + 1)
                {
                    if (phy_gao_079.instance.numClears.Count != 0)
                    {
                        phy_gao_079.instance.lengths[phy_gao_079.instance.numClears[0]] = x;
                    }
                    else
                    {
                        phy_gao_079.instance.lengths.Add(x);
                    }
                }

                // Fills columns 1, 2 and 4 of the remembered row with x, x + 1 and the square root
                // of x + 1. For example, x = 0.8 gives 0.8, 1.8 and about 1.342, each formatted
                // with the pattern looked up in Lab3D.languagesDic.
                phy_gao_079_TableData.instance.transform.GetChild(2).GetChild(0).GetChild(0).GetChild(phy_gao_079.instance.remeberNum).GetChild(1).GetChild(0).
                    GetComponent<InputField>().text = x.ToString(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(1003)]);
                phy_gao_079_TableData.instance.transform.GetChild(2).GetChild(0).GetChild(0).GetChild(phy_gao_079.instance.remeberNum).GetChild(2).GetChild(0).
                    GetComponent<InputField>().text = (x + 1).ToString(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(1003)]);
                phy_gao_079_TableData.instance.transform.GetChild(2).GetChild(0).GetChild(0).GetChild(phy_gao_079.instance.remeberNum).GetChild(4).GetChild(0).
                    GetComponent<InputField>().text = Mathf.Sqrt(x + 1).ToString(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(1003)]);

                if (!phy_gao_079_TableData.instance.isTime)
                {
                    phy_gao_079.TiShiXianChangGuDing();
                }

                // Closes the measurement: clearing isChiMove sends later edits down the restore
                // path. gangzhichi goes back to a fixed pose, the small ball's collider is
                // re-enabled and the length is marked as entered.
                phy_gao_079.instance.isChiMove = false;
                phy_gao_079.instance.gangzhichi.transform.position = new Vector3(-1.26f, 0.004f, 0.01f);
                phy_gao_079.instance.gangzhichi.transform.eulerAngles = new Vector3(180, -90, 0);
                phy_gao_079.instance.smallBallDir.GetComponent<SphereCollider>().enabled = true;
                phy_gao_079_TableData.instance.isLength = true;
            }
            else
            {
                // On the wrong row the typed value is dropped. Column 1 of the rows is rewritten
                // from their nonzero lengths, or this cell is cleared, before the prompt.
                if (phy_gao_079_TableData.instance.num > index)
                {
                    for (int i = 0; i < phy_gao_079_TableData.instance.num; i++)
                    {
                        if (phy_gao_079.instance.lengths[i] != 0)
                        {
                            phy_gao_079_TableData.instance.transform.GetChild(2).GetChild(0).GetChild(0).GetChild(i).GetChild(1).GetChild(0).
                                GetComponent<InputField>().text = phy_gao_079.instance.lengths[i].ToString(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(1003)]);
                        }
                    }
                }
                else
                {
                    GetComponent<InputField>().text = "";
                }
                phy_gao_079.TiShiTianXieWeiZhiCuoWu();
            }
        }
        else
        {
            // With no measurement pending, the cell is reset to the stored length for its row, or
            // left blank when that entry is 0.
            if (index - 1 < phy_gao_079_TableData.instance.num)
            {
                if (phy_gao_079.instance.lengths[index - 1] != 0)
                {
                    GetComponent<InputField>().text = phy_gao_079.instance.lengths[index - 1].ToString(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(1003)]);
                }
                else
                {
                    GetComponent<InputField>().text = "";
                }
            }
            else if (phy_gao_079.instance.lengths.Count > 0)
            {
                for (int i = 0; i < phy_gao_079.instance.lengths.Count; i++)
                {
                    if (phy_gao_079.instance.lengths[i] != 0)
                    {
                        phy_gao_079_TableData.instance.transform.GetChild(2).GetChild(0).GetChild(0).GetChild(i).GetChild(1).GetChild(0).
                            GetComponent<InputField>().text = phy_gao_079.instance.lengths[i].ToString(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(1003)]);
                    }
                }
            }
            else
            {
                GetComponent<InputField>().text = "";
            }
            phy_gao_079.TiShiXianCeLiang();
        }
    }
}
