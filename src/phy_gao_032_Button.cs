/*
 * Handles the experiment's UI buttons by reading and writing five parallel lists on the
 * phy_gao_032 singleton (impurity, voltage, electric, resistance, areas). It keeps a table of row
 * objects under biaoge and the point list of the first curve in step with those lists, and it
 * resets the scene. Recording fills the first empty slot with the current readings and first adds
 * a new row when every slot is full; deleting zeroes the slot at clearNum; refreshing zeroes every
 * slot. A slot counts as empty when its impurity value is 0, and every handler assumes the five
 * lists have equal length.
 */
using UnityEngine;
using UnityEngine.UI;

public class phy_gao_032_Button : MonoBehaviour {
    /// <summary>
    /// Assigned in Start, so it is null until this component's Start has run.
    /// </summary>
    public static phy_gao_032_Button instance;
    /// <summary>
    /// Its child path GetChild(2).GetChild(0).GetChild(0) is the container that holds one cloned
    /// row per data slot; OnAddData and OnRefushScence both depend on that exact path.
    /// </summary>
    public GameObject biaoge;
    /// <summary>
    /// Shown and hidden by setting its y scale to 1 or 0, not by deactivating it.
    /// </summary>
    public GameObject panelCuverObject;
    /// <summary>
    /// Row prefab that OnAddData clones for each new slot.
    /// </summary>
    public GameObject lines;
    void Start() {
        instance = this;
    }
    // Update is called once per frame
    void Update() {
    }
    //记录按钮
    public void OnRemeber() {
        {
            float total;
            int lineNum;
            int i;
            float seare;
            // Recording needs both flags set; otherwise a prompt is shown and nothing changes,
            // including isRemeber.
            if (!phy_gao_032.instance.isRotate || !phy_gao_032.instance.isClose01) {
                phy_gao_032.TiShiJieTongDianLu();
                return;
            }

            phy_gao_032.instance.isRemeber = true;
            total = 0;
            // Counts how many of the lists' slots are filled. Zero entries are skipped, so only
            // a fully filled list makes the total equal the count.
            for (lineNum = 0; lineNum < phy_gao_032.instance.impurity.Count; lineNum++) {
                if (phy_gao_032.instance.impurity[lineNum] == 0) {
                    continue;
                }
                total++;
            }
            // When no slot is empty, OnAddData appends a zero slot to every list so the fill loop
            // below has room. Example: 9 slots all nonzero give total 9, the lists grow to 10, and
            // index 9 receives the reading.
            if (total == phy_gao_032.instance.impurity.Count) {
                OnAddData();
            }
            // Rejects the reading when dianya exactly equals any stored voltage, using exact float
            // equality across all slots, including empty ones whose voltage is 0.
            for (i = 0; i < phy_gao_032.instance.impurity.Count; i++) {
                if (phy_gao_032.instance.dianya == phy_gao_032.instance.voltage[i]) {
                    phy_gao_032.TiShiXiangTongShuJu();
                    return;
                }
            }
            // Only the first empty slot is written, because the break ends the loop after one
            // write.
            for (i = 0; i < phy_gao_032.instance.impurity.Count; i++) {
                if (phy_gao_032.instance.impurity[i] == 0) {
                    phy_gao_032.instance.voltage[i] = phy_gao_032.instance.dianya;
                    phy_gao_032.instance.electric[i] = phy_gao_032.instance.dianliu;
                    phy_gao_032.instance.resistance[i] = phy_gao_032.instance.dianzu;
                    // fenbu chooses what is stored as impurity for the slot. With 0 it stores
                    // length; with 1 it stores seare scaled by 1e8 and stores the reciprocal in
                    // areas; any other value stores dianzulv scaled by 1e8. Example: seare 2e-8
                    // stores about 2 and areas about 0.5.
                    if (phy_gao_032.instance.fenbu != 0) {
                        if (phy_gao_032.instance.fenbu == 1) {
                            // A seare of 0 stores 0 here, so the slot still reads as empty
                            // afterwards.
                            seare = phy_gao_032.instance.seare * 100000000;
                            phy_gao_032.instance.impurity[i] = seare;
                            phy_gao_032.instance.areas[i] = 1 / seare;
                        }
                        else {
                            phy_gao_032.instance.impurity[i] = phy_gao_032.instance.dianzulv * 100000000;
                        }
                    }
                    else {
                        phy_gao_032.instance.impurity[i] = phy_gao_032.instance.length;
                    }
                    break;
                }
            }
            // Runs only after a reading was accepted, because the rejection paths return before
            // this point.
            phy_gao_032.instance.UpdateData();


        }
        // Sits outside the inner block but is still skipped by the early returns above.
        phy_gao_032.instance.updateTable = true;

    }
    //刷新按钮
    public void OnRefushData() {
        {
            int i;

            // When the current line has been fitted, lineNum moves forward and a new curve is
            // created, so later readings belong to a fresh line and the fitted one stays as it is.
            if (phy_gao_032.instance.isNihe[phy_gao_032_TableData.instance.lineNum]) {
                phy_gao_032_TableData.instance.lineNum++;
                phy_gao_032_TableData.instance.CreateNewQuXian();
            }
            else {
                phy_gao_032.instance.isNihe[phy_gao_032_TableData.instance.lineNum] = false;
            }
            // Zeroes every slot but keeps the list lengths and the table rows; only OnRefushScence
            // shrinks them back.
            for (i = 0; i < phy_gao_032.instance.voltage.Count; i++) {

                phy_gao_032.instance.voltage[i] = 0;
                phy_gao_032.instance.electric[i] = 0;
                phy_gao_032.instance.resistance[i] = 0;
                phy_gao_032.instance.impurity[i] = 0;
                phy_gao_032.instance.areas[i] = 0;
            }
            phy_gao_032.instance.isRemeber = false;
        }
        // Always runs, after the slots are cleared.
        phy_gao_032.instance.UpdateData();

    }
    //选择删除按钮
    public void OnChoseDelate() {
        {
            int i, number;
            // Deletion requires image to be active. It is deactivated first, even when the
            // deletion is then refused.
            if (phy_gao_032.instance.image.activeSelf) {
                phy_gao_032.instance.image.SetActive(false);
                // On a fitted line a delete is refused while three or fewer slots are filled, so
                // the line keeps at least three points. Example: 4 filled allows a delete and
                // leaves 3; 3 filled is refused.
                if (phy_gao_032.instance.isNihe[phy_gao_032_TableData.instance.lineNum]) {
                    number = 0;
                    for (i = 0; i < phy_gao_032.instance.impurity.Count; i++) {
                        if (phy_gao_032.instance.impurity[i] > 0) {
                            number++;
                        }
                    }
                    if (number <= 3) {
                        phy_gao_032.TiShiSanGeShuJuDian();
                        return;
                    }
                }
                // clearNum must be a valid index. An already empty slot only shows a prompt. areas
                // is not zeroed here, unlike in OnRefushData.
                if (phy_gao_032.instance.impurity[phy_gao_032.instance.clearNum] != 0) {
                    phy_gao_032.instance.voltage[phy_gao_032.instance.clearNum] = 0;
                    phy_gao_032.instance.electric[phy_gao_032.instance.clearNum] = 0;
                    phy_gao_032.instance.resistance[phy_gao_032.instance.clearNum] = 0;
                    phy_gao_032.instance.impurity[phy_gao_032.instance.clearNum] = 0;
                    phy_gao_032.instance.UpdateData();
                }
                else {
                    phy_gao_032.TiShiShuJuWeiKong();
                }
            }
            else {
                phy_gao_032.TiShiXuanZeShanChuShuJu();
            }

        }
    }
    //增加数据
    public void OnAddData() {
        {
            // Each call adds one row and one slot to each list, so table rows, slots and curve
            // points keep growing together.
            GameObject cubeObj = Instantiate(lines);
            cubeObj.transform.parent = biaoge.transform.GetChild(2).GetChild(0).GetChild(0);
            cubeObj.transform.localScale = new Vector3(1, 1, 1);

            InputField t1 = cubeObj.transform.GetChild(0).GetChild(0).GetComponent<InputField>();
            // The label is computed before the lists grow, so it is the new row's 1-based
            // position: with 9 slots it reads 10.
            t1.text = (phy_gao_032.instance.impurity.Count + 1).ToString();

            phy_gao_032.instance.impurity.Add(0);
            phy_gao_032.instance.electric.Add(0);
            phy_gao_032.instance.resistance.Add(0);
            phy_gao_032.instance.voltage.Add(0);
            phy_gao_032.instance.areas.Add(0);
            // Each branch widens the row container by 36 and appends a point to curves[0] at the
            // new last index with both coordinates set to -10000. The height is 95 only when fenbu
            // is not 1 and change is nonzero, and 79 otherwise, matching the content heights set
            // by OnChangeLine.
            if (phy_gao_032.instance.fenbu != 1) {
                if (phy_gao_032.instance.change != 0) {
                    RectTransform a = cubeObj.transform.parent.GetComponent<RectTransform>();
                    Rect rect = cubeObj.transform.parent.GetComponent<RectTransform>().rect;
                    a.sizeDelta = new Vector2(rect.width + 36, 95);
                    phy_gao_032_TableData.instance.panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
                    // The index is Count - 1 after the lists grew, so the new point lines up with
                    // the new last slot.
                    phy_gao_032_TableData.instance.panelSetting.labObjCurve.curves[0].curveDatas[phy_gao_032.instance.impurity.Count - 1].fDataY = -10000;
                    phy_gao_032_TableData.instance.panelSetting.labObjCurve.curves[0].curveDatas[phy_gao_032.instance.impurity.Count - 1].fDataX = -10000;
                }
                else {
                    RectTransform a = cubeObj.transform.parent.GetComponent<RectTransform>();
                    Rect rect = cubeObj.transform.parent.GetComponent<RectTransform>().rect;
                    a.sizeDelta = new Vector2(rect.width + 36, 79);
                    phy_gao_032_TableData.instance.panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
                    phy_gao_032_TableData.instance.panelSetting.labObjCurve.curves[0].curveDatas[phy_gao_032.instance.impurity.Count - 1].fDataY = -10000;
                    phy_gao_032_TableData.instance.panelSetting.labObjCurve.curves[0].curveDatas[phy_gao_032.instance.impurity.Count - 1].fDataX = -10000;

                }
            }
            else {
                RectTransform a = cubeObj.transform.parent.GetComponent<RectTransform>();
                Rect rect = cubeObj.transform.parent.GetComponent<RectTransform>().rect;
                a.sizeDelta = new Vector2(rect.width + 36, 79);
                phy_gao_032_TableData.instance.panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
                phy_gao_032_TableData.instance.panelSetting.labObjCurve.curves[0].curveDatas[phy_gao_032.instance.impurity.Count - 1].fDataX = -10000;
                phy_gao_032_TableData.instance.panelSetting.labObjCurve.curves[0].curveDatas[phy_gao_032.instance.impurity.Count - 1].fDataY = -10000;
            }
        }

    }

    //刷新场景
    public void OnRefushScence() {
        {
            int i;
            // Slot values are zeroed first, while the lists still have their grown length.
            OnRefushData();
            // The table is hidden while it is rebuilt and shown again further down.
            biaoge.SetActive(false);
            phy_gao_032.instance.jiazi.transform.position = new Vector3(0.53f, 0.1423f, 0.2831f);
            // Children 5 and 4 are placed from child 6, so this order matters. Child 5 gets 19/20
            // of child 6's y and child 4 gets half of child 5's y: a y of 0.1423 gives about
            // 0.1352, then about 0.0676.
            phy_gao_032.instance.allPosition.transform.GetChild(6).transform.position = phy_gao_032.instance.jiazi.transform.position;
            phy_gao_032.instance.allPosition.transform.GetChild(5).transform.position = new Vector3(phy_gao_032.instance.allPosition.transform.GetChild(6).transform.position.x, phy_gao_032.instance.allPosition.transform.GetChild(6).transform.position.y * 19f / 20f, phy_gao_032.instance.allPosition.transform.GetChild(5).transform.position.z);
            phy_gao_032.instance.allPosition.transform.GetChild(4).transform.position = new Vector3(phy_gao_032.instance.allPosition.transform.GetChild(5).transform.position.x, phy_gao_032.instance.allPosition.transform.GetChild(5).transform.position.y / 2, phy_gao_032.instance.allPosition.transform.GetChild(4).transform.position.z);
            //画线界面
            phy_gao_032.instance.lineLeft.transform.GetChild(5).transform.position = new Vector3(phy_gao_032.instance.positionA01.position.x, phy_gao_032.instance.lineLeft.transform.GetChild(5).transform.position.y, phy_gao_032.instance.lineLeft.transform.GetChild(5).transform.position.z);
            phy_gao_032.instance.lineLeft.transform.GetChild(4).transform.position = new Vector3(phy_gao_032.instance.positionA01.position.x - 0.06f, phy_gao_032.instance.lineLeft.transform.GetChild(4).transform.position.y, phy_gao_032.instance.lineLeft.transform.GetChild(4).transform.position.z);
            phy_gao_032.instance.lineRight.transform.GetChild(0).transform.position = new Vector3(phy_gao_032.instance.positionA01.position.x, phy_gao_032.instance.lineRight.transform.GetChild(0).transform.position.y, phy_gao_032.instance.lineRight.transform.GetChild(0).transform.position.z);
            phy_gao_032.instance.lineRight.transform.GetChild(1).transform.position = new Vector3(phy_gao_032.instance.positionA01.position.x + 0.02f, phy_gao_032.instance.lineRight.transform.GetChild(1).transform.position.y, phy_gao_032.instance.lineRight.transform.GetChild(1).transform.position.z);
            phy_gao_032.instance.huadong.transform.localPosition = new Vector3(-0.035f, 0, 0);
            phy_gao_032.instance.laGan01.transform.localEulerAngles = new Vector3(0, 0f, 60);
            phy_gao_032.instance.isClose01 = false;
            phy_gao_032.instance.isRotate = false;
            phy_gao_032.instance.isRemeber = false;
            phy_gao_032.instance.numA = 0;
            phy_gao_032.instance.hand.SetActive(true);
            phy_gao_032.instance.hand.transform.position = new Vector3(-0.122f, 0.0653f, -0.1400f);
            phy_gao_032.instance.numHand = 0;
            // Trims the lists back to 9 slots and works from the end so RemoveAt indices stay
            // valid. Example: 12 slots remove indices 11, 10 and 9. Destroy takes effect after the
            // frame, so the rows stay children during the loop and GetChild(i) still finds row i.
            // Each pass also narrows the container by 36 and removes the matching curve point.
            for (i = (phy_gao_032.instance.impurity.Count - 1); i >= 9; i--) {
                phy_gao_032.instance.impurity.RemoveAt(i);
                phy_gao_032.instance.voltage.RemoveAt(i);
                phy_gao_032.instance.resistance.RemoveAt(i);
                phy_gao_032.instance.electric.RemoveAt(i);
                phy_gao_032.instance.areas.RemoveAt(i);
                Destroy(biaoge.transform.GetChild(2).GetChild(0).GetChild(0).GetChild(i).gameObject);
                RectTransform rectTransform = biaoge.transform.GetChild(2).GetChild(0).GetChild(0).GetComponent<RectTransform>();
                Rect rect = biaoge.transform.GetChild(2).GetChild(0).GetChild(0).GetComponent<RectTransform>().rect;

                rectTransform.sizeDelta = new Vector2(rect.width - 36, 79);
                phy_gao_032_TableData.instance.panelSetting.labObjCurve.curves[0].curveDatas.RemoveAt(i);
            }
            // Clears the fitted flag of every line.
            for (i = 0; i < phy_gao_032.instance.isNihe.Count; i++) {
                phy_gao_032.instance.isNihe[i] = false;
            }
            biaoge.SetActive(true);
            phy_gao_032_TableData.instance.panelSetting.labObjCurve.curves.Clear();
            phy_gao_032_TableData.instance.line = 1;
            phy_gao_032_TableData.instance.lineNum = 0;
            phy_gao_032_TableData.instance.CreateNewQuXian();
        }
        // Collapses the curve panel and hides the auxiliary line as the last steps of the reset.
        OnCloseDrawLine();
        phy_gao_032.instance.auxiliaryLine.SetActive(false);
    }
    //画线功能按钮
    public void OnDrawLine() {
        // This local shadows the lines field and counts filled slots.
        float lines = 0;
        int i;
        lines = 0;
        for (i = 0; i < phy_gao_032.instance.impurity.Count; i++) {
            if (phy_gao_032.instance.impurity[i] > 0) {
                lines++;
            }
        }
        // Fewer than three filled slots show a prompt, and nothing is marked.
        if (lines < 3) {
            phy_gao_032.TiShiShuJuDianBuZu();
        }
        else {
            // Only lineNum 0 through 7 can be marked fitted, so isNihe must have at least 8
            // entries; from 8 on a limit prompt is shown.
            if (phy_gao_032_TableData.instance.lineNum < 8) {
                phy_gao_032.instance.isNihe[phy_gao_032_TableData.instance.lineNum] = true;
            }
            else {
                phy_gao_032.TiShiYiDaZuiDaHuaXianShu();
            }
        }

        // Set whatever the outcome above.
        phy_gao_032.instance.refushTable = true;

    }
    //显示详细界面
    public void OnChangeLine() {
        int i;
        phy_gao_032.instance.updateTable = true;
        // change toggles between 0 and 1. Going from 0 to 1 switches to the detailed layout: the
        // panel is taller, the content height is 95, and line6 and each row's sixth child are
        // shown. The else branch reverses this with height 79. The title and button texts swap
        // their languagesDic entries.
        if (phy_gao_032.instance.change == 0) {
            phy_gao_032.instance.change = 1;
            phy_gao_032.instance.titleDText.GetComponent<Text>().text = Lab3D.languagesDic["calculator"];
            phy_gao_032.instance.buttonChange.GetComponentInChildren<Text>().text = Lab3D.languagesDic["chart"];
            phy_gao_032.instance.panelBackGround.GetComponent<RectTransform>().offsetMin = new Vector2(0, 0f);
            phy_gao_032.instance.panel.GetComponent<RectTransform>().sizeDelta = new Vector2(260, 117.2f);
            phy_gao_032.instance.scrollView.GetComponent<RectTransform>().sizeDelta = new Vector2(184.3f, 110.4f);
            phy_gao_032.instance.scrollView.GetComponent<RectTransform>().anchoredPosition = new Vector2(39.4f, 3.3f);
            phy_gao_032.instance.panelButtom.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 10f);
            phy_gao_032.instance.content.GetComponent<RectTransform>().sizeDelta = new Vector2(331.7f, 95f);
            phy_gao_032.instance.line6.SetActive(true);
            // Expects content to have at least impurity.Count rows, each with at least six
            // children.
            for (i = 0; i < phy_gao_032.instance.impurity.Count; i++) {
                phy_gao_032.instance.content.transform.GetChild(i).GetChild(5).gameObject.SetActive(true);
            }
            phy_gao_032.instance.UpdateData();

            return;
        }
        else {

            phy_gao_032.instance.change = 0;
            phy_gao_032.instance.titleDText.GetComponent<Text>().text = Lab3D.languagesDic["chart"];
            phy_gao_032.instance.buttonChange.GetComponentInChildren<Text>().text = Lab3D.languagesDic["calculator"];
            phy_gao_032.instance.panelBackGround.GetComponent<RectTransform>().offsetMin = new Vector2(0, 18f);
            phy_gao_032.instance.panel.GetComponent<RectTransform>().sizeDelta = new Vector2(260, 86.6f);
            phy_gao_032.instance.scrollView.GetComponent<RectTransform>().sizeDelta = new Vector2(184.3f, 94.5f);
            phy_gao_032.instance.scrollView.GetComponent<RectTransform>().anchoredPosition = new Vector2(39.4f, 11.25f);
            phy_gao_032.instance.panelButtom.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 26.5f);
            phy_gao_032.instance.content.GetComponent<RectTransform>().sizeDelta = new Vector2(331.7f, 79);
            phy_gao_032.instance.line6.SetActive(false);
            for (i = 0; i < phy_gao_032.instance.impurity.Count; i++) {
                phy_gao_032.instance.content.transform.GetChild(i).GetChild(5).gameObject.SetActive(false);
            }
            phy_gao_032.instance.UpdateData();
        }
    }
    //显示图标
    public void OnShowDrawLine(){
        // A scale of 1 shows the panel. isShowTuBiao is set here and OnCloseDrawLine does not
        // clear it.
        panelCuverObject.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        phy_gao_032.instance.isShowTuBiao = true;
    }
    //隐藏图标
    public void OnCloseDrawLine() {
        // A y scale of 0 collapses the panel while it stays active.
        panelCuverObject.GetComponent<RectTransform>().localScale = new Vector3(1, 0, 1);
    }

}
