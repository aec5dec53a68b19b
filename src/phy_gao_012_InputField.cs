/*
 * Turns each edited input field in three data tables into table values and curve points. When the
 * three timing and position inputs of table 1 are filled, it writes a displacement and an
 * acceleration, then copies that acceleration into the first empty row of table 2 or table 3 along
 * with a mass or force, and sets the matching point of curve 0. Edits to the mass or interval rows
 * of those tables recompute their row and curve point directly. Every non-empty edit ends by
 * refreshing the curve table and recounting the points whose X and Y are both positive.
 */
using UnityEngine;
using UnityEngine.UI;


public class phy_gao_012_InputField : MonoBehaviour
{
    //标志性控件  
    static Transform panelBody1;
    static Transform panelBody2;
    static Transform panelBody3;

    private void Awake()
    {
        panelBody1 = GameObject.Find("Panel-Table1/数据表-body1").transform;
        panelBody2 = GameObject.Find("Panel-Table2/数据表-body2").transform;
        panelBody3 = GameObject.Find("Panel-Table3/数据表-body3").transform;

    }

    private void Start()
    {
        transform.GetComponent<InputField>().onEndEdit.AddListener(OnEndEdit);
    }

    private void Update()
    {
        // Runs every frame while the field has focus, and only for fields whose great-grandparent
        // is table 1's body; rows named "2" or "3" allow 6 characters and row "1" allows 4.
        if (transform.GetComponent<InputField>().isFocused && transform.parent.parent.parent == panelBody1)
        {
            if (transform.parent.parent.name == "2" || transform.parent.parent.name == "3")
            {
                transform.GetComponent<InputField>().characterLimit = 6;
            }
            else if (transform.parent.parent.name == "1")
            {
                transform.GetComponent<InputField>().characterLimit = 4;
            }
        }
    }

    //inputfield内容结束编辑后  
    public void OnEndEdit(string s) {

        // An empty field returns at once, so clearing a cell neither changes the tables nor
        // refreshes the curve.
        if (transform.GetComponent<InputField>().text == "") return;
        if (BiaoGe1Full() && transform.parent.parent.parent.parent.name == "View1-Panel-Table1-Line1") {
            // TryParse leaves 0 for text that is not a number; these are the same three cells that
            // BiaoGe1Full checks.
            float.TryParse(panelBody1.GetChild(2).GetChild(1).GetChild(1).GetComponent<InputField>().text, out float v1);
            float.TryParse(panelBody1.GetChild(1).GetChild(1).GetChild(1).GetComponent<InputField>().text, out float v2);
            float.TryParse(panelBody1.GetChild(3).GetChild(1).GetChild(1).GetComponent<InputField>().text, out float v3);
            // Example: v1 = 0.50 and v2 = 0.30 give "0.20000000 m", and with v3 = 0.2 the next
            // line gives 0.2 / 0.2 / 0.2 = "5.00000000 m/s²".
            panelBody1.GetChild(1).GetChild(2).GetChild(0).GetChild(1).GetComponent<Text>().text = string.Format("{0:F8} m", Mathf.Abs(v1 - v2));
            panelBody1.GetChild(3).GetChild(2).GetChild(0).GetChild(1).GetComponent<Text>().text = string.Format("{0:F8} m/s²", (Mathf.Abs(v1 - v2) / v3 / v3));

            // Scans for the first row whose acceleration cell is still empty, writes there, and
            // sets curve point i - 1 (row 1 is point 0); the break limits each edit to one row.
            if (phy_gao_012.instance.redDotNum == 3) {
                if (phy_gao_012.instance.isAandF) {
                    for (int i = 1; i < 7; i++) {
                        if (panelBody2.GetChild(4).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text == "") {
                            panelBody2.GetChild(4).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text = panelBody1.GetChild(3).GetChild(2).GetChild(0).GetChild(1).GetComponent<Text>().text;
                            // Table 2 gets the mass as gouMaToTalM × 1000 and the force as
                            // gouMaToTalM × 9.8; the force becomes the point's X and the
                            // acceleration its Y.
                            panelBody2.GetChild(2).GetChild(i).GetChild(0).GetComponent<InputField>().text = string.Format("{0:F8}", phy_gao_012.instance.gouMaToTalM * 1000);
                            panelBody2.GetChild(3).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text = (phy_gao_012.instance.gouMaToTalM * 9.8f).ToString();
                            phy_gao_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i - 1].fDataY = Mathf.Abs(v1 - v2) / v3 / v3;
                            phy_gao_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i - 1].fDataX = phy_gao_012.instance.gouMaToTalM * 9.8f;
                            //刷新
                            phy_gao_012_QuXianSetting.instance.panelSetting.ReFreshCurveTable();
                            // Called only after a row has been recorded; if every row is already
                            // filled, nothing is written and it is not called.
                            phy_gao_012.instance.OnClickRestartButton();
                            break;
                        }
                    }
                }
                else {
                    for (int i = 1; i < 8; i++) {
                        if (panelBody3.GetChild(3).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text == "") {
                            panelBody3.GetChild(3).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text = panelBody1.GetChild(3).GetChild(2).GetChild(0).GetChild(1).GetComponent<Text>().text;
                            // Example: carTotalM = 0.2 writes "200", and the next line reads it
                            // back to show 1 / 200 = "0.00500000 m"; the point's X is that same
                            // 200.
                            panelBody3.GetChild(2).GetChild(i).GetChild(0).GetComponent<InputField>().text = (phy_gao_012.instance.carTotalM * 1000).ToString();
                            panelBody3.GetChild(4).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text = string.Format("{0:F8} m", 1f / float.Parse(panelBody3.GetChild(2).GetChild(i).GetChild(0).GetComponent<InputField>().text));
                            phy_gao_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i - 1].fDataY = Mathf.Abs(v1 - v2) / v3 / v3;
                            phy_gao_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i - 1].fDataX = phy_gao_012.instance.carTotalM * 1000;
                            //刷新
                            phy_gao_012_QuXianSetting.instance.panelSetting.ReFreshCurveTable();
                            phy_gao_012.instance.OnClickRestartButton();
                            break;
                        }
                    }
                }
            }
            else if (phy_gao_012.instance.dotTra.childCount == 0) {
                if (phy_gao_012.instance.isAandF) {
                    for (int i = 1; i < 7; i++) {
                        if (panelBody2.GetChild(4).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text == "" && i > 1) {
                            panelBody2.GetChild(4).GetChild(i - 1).GetChild(0).GetChild(1).GetComponent<Text>().text = panelBody1.GetChild(3).GetChild(2).GetChild(0).GetChild(1).GetComponent<Text>().text;
                            phy_gao_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i - 2].fDataY = Mathf.Abs(v1 - v2) / v3 / v3;
                            phy_gao_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i - 2].fDataX = phy_gao_012.instance.gouMaToTalM * 9.8f;
                            //刷新
                            phy_gao_012_QuXianSetting.instance.panelSetting.ReFreshCurveTable();
                            phy_gao_012.instance.OnClickRestartButton();
                            break;
                        }
                    }
                }
                else {
                    for (int i = 1; i < 8; i++) {
                        if (panelBody3.GetChild(3).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text == "" && i > 1) {
                            panelBody3.GetChild(3).GetChild(i - 1).GetChild(0).GetChild(1).GetComponent<Text>().text = panelBody1.GetChild(3).GetChild(2).GetChild(0).GetChild(1).GetComponent<Text>().text;
                            phy_gao_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i - 2].fDataY = Mathf.Abs(v1 - v2) / v3 / v3;
                            phy_gao_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i - 2].fDataX = phy_gao_012.instance.carTotalM * 1000;
                            //刷新
                            phy_gao_012_QuXianSetting.instance.panelSetting.ReFreshCurveTable();
                            phy_gao_012.instance.OnClickRestartButton();
                            break;
                        }
                    }
                }
            }
        }

        if (transform.parent.parent.parent.parent.name == "View1-Panel-Table1-Line3") {
            float.TryParse(transform.GetComponent<InputField>().text, out float mass);
            // The row index comes from the parent's name; row "num" maps to table child num + 1
            // and to curve point num.
            int.TryParse(transform.parent.name, out int num);
            // Example: 50 gives 50 / 1000 × 9.8 = "0.49000000", written to column 3 and parsed
            // back as the point's X.
            transform.parent.parent.parent.GetChild(3).GetChild(num + 1).GetChild(0).GetChild(1).GetComponent<Text>().text = string.Format("{0:F8}", mass / 1000 * 9.8f);
            phy_gao_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[num].fDataX = float.Parse(string.Format("{0:F8}", mass / 1000 * 9.8f));
            // The point's Y is taken and the curve refreshed only once acceleration for that row
            // exists; only the number before the unit copied from table 1 is read.
            if (transform.parent.parent.parent.GetChild(4).GetChild(num + 1).GetChild(0).GetChild(1).GetComponent<Text>().text != "") {
                phy_gao_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[num].fDataY = float.Parse(transform.parent.parent.parent.GetChild(4).GetChild(num + 1).GetChild(0).GetChild(1).GetComponent<Text>().text.Split(' ')[0]);
                phy_gao_012_QuXianSetting.instance.panelSetting.ReFreshCurveTable();
                UpdateGoodData();
            }
        }

        // TryParse into an int gives 0 for decimal or non-numeric text. Column 4 shows 1 /
        // interval, for example 4 gives "0.25000000 m".
        if (transform.parent.parent.parent.parent.name == "View1-Panel-Table1-Line2-purpose") {
            int.TryParse(transform.GetComponent<InputField>().text, out int interval);
            int.TryParse(transform.parent.name, out int num);
            transform.parent.parent.parent.GetChild(4).GetChild(num + 1).GetChild(0).GetChild(1).GetComponent<Text>().text = string.Format("{0:F8} m", 1f / (interval / 1f));
            if (phy_gao_012.instance.isAandM) {
                // When isAandM is set, X is the interval itself; formatting an int with F8 and
                // parsing it back returns the same value. Otherwise X is 1 / interval.
                phy_gao_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[num].fDataX = float.Parse(string.Format("{0:F8}", interval));
                // As with the mass row, Y is taken from column 3's leading number only once that
                // cell has a value.
                if (transform.parent.parent.parent.GetChild(3).GetChild(num + 1).GetChild(0).GetChild(1).GetComponent<Text>().text != "") {
                    phy_gao_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[num].fDataY = float.Parse(transform.parent.parent.parent.GetChild(3).GetChild(num + 1).GetChild(0).GetChild(1).GetComponent<Text>().text.Split(' ')[0]);
                    phy_gao_012_QuXianSetting.instance.panelSetting.ReFreshCurveTable();
                    UpdateGoodData();
                }
            }
            else {
                phy_gao_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[num].fDataX = 1f / (interval / 1f);
                if (transform.parent.parent.parent.GetChild(3).GetChild(num + 1).GetChild(0).GetChild(1).GetComponent<Text>().text != "") {
                    phy_gao_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[num].fDataY = float.Parse(transform.parent.parent.parent.GetChild(3).GetChild(num + 1).GetChild(0).GetChild(1).GetComponent<Text>().text.Split(' ')[0]);
                    phy_gao_012_QuXianSetting.instance.panelSetting.ReFreshCurveTable();
                    UpdateGoodData();
                }
            }
        }

        //刷新
        phy_gao_012_QuXianSetting.instance.panelSetting.ReFreshCurveTable();
        UpdateGoodData();
    }

    //:判断表格1是否填写完毕  
    public bool BiaoGe1Full() {
        // True only when all three table-1 inputs hold text; content is not checked, so text that
        // is not a number still counts as filled.
        if (panelBody1.GetChild(2).GetChild(1).GetChild(1).GetComponent<InputField>().text != "" &&
            panelBody1.GetChild(1).GetChild(1).GetChild(1).GetComponent<InputField>().text != "" &&
            panelBody1.GetChild(3).GetChild(1).GetChild(1).GetComponent<InputField>().text != "") {
            return true;
        }
        else {
            return false;
        }
    }

    //更新有效数据  
    public static void UpdateGoodData() {

        // Resets goodDataNum and counts the first seven curve points with X > 0 and Y > 0. For
        // example, X 0.49 with Y 5 counts, but X 0.49 with Y still 0 does not. Curve 0 therefore
        // needs at least seven points, though table 2 fills only six.
        phy_gao_012_QuXianSetting.instance.goodDataNum = 0;
        for (int j = 0; j < 7; j++) {
            if (phy_gao_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[j].fDataX > 0 &&
                phy_gao_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[j].fDataY > 0) {
                phy_gao_012_QuXianSetting.instance.goodDataNum++;
            }
        }

    }
}
