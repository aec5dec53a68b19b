/*
 * Pushes a value typed into a table cell into the shared curve once editing ends, then refreshes
 * the table. Awake stores the ancestor three levels up in a static panelBody shared by all
 * instances, so the last instance to wake sets it. Columns are found as panelBody children 3, 4
 * and 5. The row is the parent's sibling index, and sibling index 1 maps to curve point 0. An edit
 * in either named column writes a point only when the paired cell in the same row is filled.
 */
using UnityEngine;
using UnityEngine.UI;
using gameLanguage = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il;

public class phy_gao_065_InputField : MonoBehaviour
{
    public static Transform panelBody;
    // Use this for initialization
    void Awake()
    {
        // Goes up three parents to reach the table body that holds the columns.
        panelBody = this.transform.parent.parent.parent;
    }//func_end
    void Start()
    {
        this.GetComponent<InputField>().onEndEdit.AddListener(OnEndEdit);
    }//func_end

    // Update is called once per frame
    void Update()
    {

    }//func_end

    /// <summary>
    /// Reads the field's own text. An empty or non-positive value clears the cell and returns
    /// before any curve or table change.
    /// </summary>
    public void OnEndEdit(string s)
    {
        //空值或非正数清空
        if (this.GetComponent<InputField>().text == "" || float.Parse(this.GetComponent<InputField>().text) <= 0)
        {
            this.GetComponent<InputField>().text = "";
            return;
        }

        // Selects the branch by the name of the column that holds this cell.
        if (this.transform.parent.parent.name == gameLanguage.LI(":#REBX[M6O"))
        {
            // Writes the reciprocal into the column-4 cell of the same row; entering 4 shows 0.25
            // there.
            panelBody.GetChild(4).GetChild(this.transform.parent.GetSiblingIndex()).GetChild(0).GetComponent<InputField>().text = string.Format("{0}", 1f / float.Parse(this.GetComponent<InputField>().text));
            // A point is written only when the column-5 cell of this row already has a value.
            if (panelBody.GetChild(5).GetChild(this.transform.parent.GetSiblingIndex()).GetChild(0).GetComponent<InputField>().text != "")
            {
                // isPV decides whether X is the entered value or its reciprocal: entering 4 gives
                // X = 4 or X = 0.25.
                if (phy_gao_065.instance.isPV)
                {
                    phy_gao_065_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[this.transform.parent.GetSiblingIndex() - 1].fDataX = float.Parse(this.GetComponent<InputField>().text);
                }
                else
                {
                    phy_gao_065_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[this.transform.parent.GetSiblingIndex() - 1].fDataX = 1 / float.Parse(this.GetComponent<InputField>().text);
                }
                // Y comes from the column-5 cell of the same row.
                phy_gao_065_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[this.transform.parent.GetSiblingIndex() - 1].fDataY = float.Parse(panelBody.GetChild(5).GetChild(this.transform.parent.GetSiblingIndex()).GetChild(0).GetComponent<InputField>().text);
                // These are called only after a point has been written.
                phy_gao_065.instance.UpdateCeLiangNum();
                phy_gao_065.instance.UpdateGoodData();
            }
        }//if_end
        else if (this.transform.parent.parent.name == gameLanguage.LI("<]REBX[M6O"))
        {
            // The column-3 cell of this row must be filled before the point can be written.
            if (panelBody.GetChild(3).GetChild(this.transform.parent.GetSiblingIndex()).GetChild(0).GetComponent<InputField>().text != "")
            {
                if (phy_gao_065.instance.isPV)
                {
                    // X is the raw column-3 value when isPV is set, otherwise its reciprocal in
                    // the branch below.
                    phy_gao_065_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[this.transform.parent.GetSiblingIndex() - 1].fDataX = float.Parse(panelBody.GetChild(3).GetChild(this.transform.parent.GetSiblingIndex()).GetChild(0).GetComponent<InputField>().text);
                }
                else
                {
                    phy_gao_065_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[this.transform.parent.GetSiblingIndex() - 1].fDataX = 1 / float.Parse(panelBody.GetChild(3).GetChild(this.transform.parent.GetSiblingIndex()).GetChild(0).GetComponent<InputField>().text);
                }
                // Y is this cell's own value.
                phy_gao_065_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[this.transform.parent.GetSiblingIndex() - 1].fDataY = float.Parse(this.GetComponent<InputField>().text);
                phy_gao_065.instance.UpdateCeLiangNum();
                phy_gao_065.instance.UpdateGoodData();
            }
        }

        // Runs after every accepted value, whether or not a point was written, but not after the
        // early return.
        phy_gao_065_DataSetting.instance.panelSetting.ReFreshCurveTable();

    }//func_end

}
