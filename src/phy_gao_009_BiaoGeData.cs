/*
 * Holds a static grid of F and x data points (three rows of seven slots) and keeps it in step with
 * input cells of the table under ResultPanel/BiaoGe. Values reach the grid two ways: UpdateData
 * parses text typed into a cell and finds the slot from the names of the cell's parent and
 * grandparent, while OnClickRecordButton computes values from phy_gao_009_GouMa.hangGouMaNum and
 * writes them to both the table and the grid. After either write, rows 0 and 1 trigger
 * phy_gao_009_QuXianSetting.UpdateQuXian. The clear methods blank the table text and, for rows 0
 * and 1, reset grid slots and curve points. All state is static and shared, so Start must run
 * first, because it allocates the grid and looks up BiaoGeTra and l0Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class phy_gao_009_BiaoGeData : MonoBehaviour {
    public static phy_gao_009_BiaoGeData instance;
    /// <summary>
    /// Indexed as mydata[row][slot]; the row is chosen by dataNum, and the slot matches table
    /// column child slot+1.
    /// </summary>
    public static myData[][] mydata;
    public static int[] goodData;
    /// <summary>
    /// Selects which grid row receives writes; only rows 0 and 1 are pushed to curves or cleared by
    /// ClearAllData().
    /// </summary>
    public static int dataNum;
    public static Transform BiaoGeTra;
    public static Transform l0Text;

    public static float maxX;
    public static float maxF;

    public static float[] maxXEach;
    public static float[] maxFEach;

    public Transform panelBody;

    // Use this for initialization
    void Start() {
        BiaoGeTra = GameObject.Find("ResultPanel/BiaoGe").transform;
        // Every slot starts at -100000 for F and x, the same marker the clear methods write, so it
        // denotes a slot with no value yet.
        mydata = new myData[3][];
        mydata[0] = new myData[7];
        mydata[1] = new myData[7];
        mydata[2] = new myData[7];
        dataNum = 0;

        goodData = new int[3];
        maxXEach = new float[3];
        maxFEach = new float[3];
        // Fixed child path from BiaoGeTra to the cell whose text the record and TanHuang methods
        // overwrite.
        l0Text = BiaoGeTra.GetChild(1).GetChild(1).GetChild(0).GetChild(0);

        for (int i = 0; i < mydata[0].Length; i++) {
            mydata[0][i] = new myData();
            mydata[0][i].F = -100000;
            mydata[0][i].x = -100000;
            mydata[0][i].isGoodData = false;
            mydata[1][i] = new myData();
            mydata[1][i].F = -100000;
            mydata[1][i].x = -100000;
            mydata[1][i].isGoodData = false;
            mydata[2][i] = new myData();
            mydata[2][i].F = -100000;
            mydata[2][i].x = -100000;
            mydata[2][i].isGoodData = false;
        }

        // Set last, so the instance only becomes visible once the grid and transforms are ready.
        instance = this;
    }


    // Update is called once per frame

    void Update() {

        //判断鼠标与tab切换和滚轮的冲突
        if (gameObject.name == "ResultPanel") {
            // Only the object named ResultPanel runs this check, and only if it carries an
            // InputField; this method sets Lab3D.isMouseCtrlButton to true but never back to
            // false.
            if (GetComponent<InputField>().isFocused) {
                Lab3D.isMouseCtrlButton = true;
            }
        }
    }

    public void UpdateData(string s) {

        string valueText;
        // The value comes from the InputField on this same object, so the script is expected to
        // sit on a table cell.
        valueText = GetComponent<InputField>().text;
        string fatherName = transform.parent.name;
        float parsedValue;
        // Empty or unparsable text returns with no change to the grid and no curve update.
        if (valueText == "") { return; }
        else if (!float.TryParse(valueText, out parsedValue)) { return; }
        else if (float.Parse(valueText) < 0) {
            // A negative value shows noFanWeiText, starts the coroutine by name on
            // phy_gao_009.instance, and blanks the cell; the grid and curve are left untouched.
            phy_gao_009.instance.noFanWeiText.gameObject.SetActive(true);
            phy_gao_009.instance.StartCoroutine("NoFanWeiSetFalse");
            GetComponent<InputField>().text = "";
            return;
        } else {
            // The parent name picks the slot (tNGet gives slot N, 0 to 5) and the grandparent name
            // picks the field, e.g. "1.5" in a cell under t2Get under F with dataNum 0 sets
            // mydata[0][2].F to 1.5; other names fall through with nothing stored.
            switch (fatherName) {
                case "t0Get":
                    if (transform.parent.parent.name == "x") {
                        mydata[dataNum][0].x = float.Parse(valueText);
                    } else if (transform.parent.parent.name == "F") {
                        mydata[dataNum][0].F = float.Parse(valueText);
                    }
                    break;

                case "t1Get":
                    if (transform.parent.parent.name == "x") {
                        mydata[dataNum][1].x = float.Parse(valueText);
                    } else if (transform.parent.parent.name == "F") {
                        mydata[dataNum][1].F = float.Parse(valueText);
                    }
                    break;

                case "t2Get":
                    if (transform.parent.parent.name == "x") {
                        mydata[dataNum][2].x = float.Parse(valueText);
                    } else if (transform.parent.parent.name == "F") {
                        mydata[dataNum][2].F = float.Parse(valueText);
                    }
                    break;

                case "t3Get":
                    if (transform.parent.parent.name == "x") {
                        mydata[dataNum][3].x = float.Parse(valueText);
                    } else if (transform.parent.parent.name == "F") {
                        mydata[dataNum][3].F = float.Parse(valueText);
                    }
                    break;
                case "t4Get":
                    if (transform.parent.parent.name == "x") {
                        mydata[dataNum][4].x = float.Parse(valueText);
                    } else if (transform.parent.parent.name == "F") {
                        mydata[dataNum][4].F = float.Parse(valueText);
                    }
                    break;
                case "t5Get":
                    if (transform.parent.parent.name == "x") {
                        mydata[dataNum][5].x = float.Parse(valueText);
                    } else if (transform.parent.parent.name == "F") {
                        mydata[dataNum][5].F = float.Parse(valueText);
                    }
                    break;

                default:
                    break;
            }
        }


        // Row 2 is stored but never drawn; rows 0 and 1 refresh their curve after every accepted
        // edit, including ones that matched no slot.
        if (dataNum <= 1) {
            phy_gao_009_QuXianSetting.instance.UpdateQuXian();
        }
    }

    /// <summary>
    /// Records the current hanging count n as slot n: F is 0.5·n, and x is n for Hang_3 or 1.6·n
    /// for Hang_15; with any other hangTra name, x is not written.
    /// </summary>
    public void OnClickRecordButton() {
        // Table child 3 holds the F column; cell child n+1 corresponds to grid slot n.
        panelBody.GetChild(3).GetChild(phy_gao_009_GouMa.hangGouMaNum + 1).GetChild(0).GetComponent<InputField>().text = (0.5f * phy_gao_009_GouMa.hangGouMaNum).ToString();
        mydata[dataNum][phy_gao_009_GouMa.hangGouMaNum].F = 0.5f * phy_gao_009_GouMa.hangGouMaNum;

        if (phy_gao_009_HangUp.instance.hangTra.name == "Hang_3") {
            // Only when gangchi's y equals 0.3984 exactly are l0Text and the child 4 cell (15 + n)
            // filled in.
            if (phy_gao_009.instance.gangchi.position.y == 0.3984f) {
                l0Text.GetComponent<InputField>().text = "(0.5*5-0.5*5)g";
                panelBody.GetChild(4).GetChild(phy_gao_009_GouMa.hangGouMaNum + 1).GetChild(0).GetComponent<InputField>().text = (15 + 1f * phy_gao_009_GouMa.hangGouMaNum).ToString();
            }
            // Child 5 and the grid get x = n, so with n = 3 the cell shows 3 and
            // mydata[dataNum][3].x becomes 3.
            panelBody.GetChild(5).GetChild(phy_gao_009_GouMa.hangGouMaNum + 1).GetChild(0).GetComponent<InputField>().text = (1f * phy_gao_009_GouMa.hangGouMaNum).ToString();
            mydata[dataNum][phy_gao_009_GouMa.hangGouMaNum].x = 1f * phy_gao_009_GouMa.hangGouMaNum;
        } else if (phy_gao_009_HangUp.instance.hangTra.name == "Hang_15") {
            // The same exact-equality check with 0.4087; for n = 2 the child 4 cell shows 13.2 and
            // x becomes 3.2.
            if (phy_gao_009.instance.gangchi.position.y == 0.4087f) {
                l0Text.GetComponent<InputField>().text = "(1*3-0.5*6)g";
                panelBody.GetChild(4).GetChild(phy_gao_009_GouMa.hangGouMaNum + 1).GetChild(0).GetComponent<InputField>().text = (10 + 1.6f * phy_gao_009_GouMa.hangGouMaNum).ToString();
            }
            panelBody.GetChild(5).GetChild(phy_gao_009_GouMa.hangGouMaNum + 1).GetChild(0).GetComponent<InputField>().text = (1.6f * phy_gao_009_GouMa.hangGouMaNum).ToString();
            mydata[dataNum][phy_gao_009_GouMa.hangGouMaNum].x = 1.6f * phy_gao_009_GouMa.hangGouMaNum;
        }

        if (dataNum <= 1) {
            phy_gao_009_QuXianSetting.instance.UpdateQuXian();
        }
    }

    /// <summary>
    /// Blanks cells 1 to 6 of table children 3 to 5 and l0Text for any row, but resets curve points
    /// and grid slots 0 to 5 only when dataNum is 0 or 1; the panel refresh runs in both cases.
    /// </summary>
    public void ClearAllData() {
        //清除ResultPanel表格数据

        for (int i = 3; i < 6; i++) {
            for (int j = 1; j < 7; j++) {
                BiaoGeTra.GetChild(1).GetChild(i).GetChild(j).GetChild(0).GetComponent<InputField>().text = "";
            }
        }
        l0Text.GetComponent<InputField>().text = "";

        //清除数据坐标点
        if (dataNum <= 1) {
            for (int j = 0; j < 6; j++) {
                // Curve points are reset to -1 while grid slots go back to -100000.
                phy_gao_009_QuXianSetting.instance.panelSetting.labObjCurve.curves[dataNum].curveDatas[j].fDataX = -1;
                phy_gao_009_QuXianSetting.instance.panelSetting.labObjCurve.curves[dataNum].curveDatas[j].fDataY = -1;
                mydata[dataNum][j] = new myData();
                mydata[dataNum][j].F = -100000;
                mydata[dataNum][j].x = -100000;
                mydata[dataNum][j].isGoodData = false;
            }
        }

        phy_gao_009_QuXianSetting.instance.panelSetting.OnButtonRefreshClick();
    }

    /// <summary>
    /// Resets curve points and grid slots 0 to 5 of row x without touching table text, then
    /// refreshes the panel.
    /// </summary>
    public void ClearAllData(int x) {
        //清除数据坐标点
        if (x <= 1) {
            for (int i = 0; i < 6; i++) {
                phy_gao_009_QuXianSetting.instance.panelSetting.labObjCurve.curves[x].curveDatas[i].fDataX = -1;
                phy_gao_009_QuXianSetting.instance.panelSetting.labObjCurve.curves[x].curveDatas[i].fDataY = -1;
                mydata[x][i] = new myData();
                mydata[x][i].F = -100000;
                mydata[x][i].x = -100000;
                mydata[x][i].isGoodData = false;
            }
        }
        phy_gao_009_QuXianSetting.instance.panelSetting.OnButtonRefreshClick();
    }
    /// <summary>
    /// Clears the same table text as ClearAllData() but leaves the grid, curves and panel as they
    /// are.
    /// </summary>
    public static void ClearData() {
        for (int i = 3; i < 6; i++) {
            for (int j = 1; j < 7; j++) {
                BiaoGeTra.GetChild(1).GetChild(i).GetChild(j).GetChild(0).GetComponent<InputField>().text = "";
            }
        }
        l0Text.GetComponent<InputField>().text = "";
    }
    //激活弹簧长度
    public static void TanHuangLength() {

        // Child 4 cells and l0Text switch to Standard content type before receiving hangGouMaNum
        // followed by "g".
        for (int i = 1; i < 7; i++) {
            BiaoGeTra.GetChild(1).GetChild(4).GetChild(i).GetChild(0).GetComponent<InputField>().contentType = InputField.ContentType.Standard;
            BiaoGeTra.GetChild(1).GetChild(4).GetChild(i).GetChild(0).GetComponent<InputField>().text = phy_gao_009_GouMa.hangGouMaNum + "g";
        }
        l0Text.GetComponent<InputField>().contentType = InputField.ContentType.Standard;
        l0Text.GetComponent<InputField>().text = phy_gao_009_GouMa.hangGouMaNum + "g";
    }
    //关闭弹簧长度
    public static void TanHuangLengthNull() {

        for (int i = 1; i < 7; i++) {
            // Restores DecimalNumber content type and empties the cells, returning them to numeric
            // entry.
            BiaoGeTra.GetChild(1).GetChild(4).GetChild(i).GetChild(0).GetComponent<InputField>().contentType = InputField.ContentType.DecimalNumber;
            BiaoGeTra.GetChild(1).GetChild(4).GetChild(i).GetChild(0).GetComponent<InputField>().text = "";
        }
        l0Text.GetComponent<InputField>().contentType = InputField.ContentType.DecimalNumber;
        l0Text.GetComponent<InputField>().text = "";
    }

    /// <summary>
    /// One table point; F and x hold -100000 until a value is written.
    /// </summary>
    public class myData {
        public float F;
        public float x;
        public bool isGoodData;
    }
}
