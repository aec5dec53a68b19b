/*
 * Button handlers for the data table, whose rows live on phy_gao_033.instance as five parallel
 * lists: resistance, lengths, areas, impurity and proportions. OnRemeberClick stores the current
 * reading in the first empty slot and adds a row first when every slot is full. OnClearClick
 * zeroes all rows, and OnChoseClearClick zeroes the row chosen through clearNum. OnAddDataClick
 * appends one entry to each list along with a table row and a curve point, which keeps the lists
 * the same length. OnDrawLineClick marks the current line for fitting once three points exist.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class phy_gao_033_Button : MonoBehaviour
{
    public static phy_gao_033_Button instance;

    public GameObject biaoge;
    public GameObject panelCuverObject;
    public GameObject lines;

    // Start is called before the first frame update
    void Start()
    {
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {

    }


    public void OnRemeberClick()
    {

        int i = 0;int j=0;int num=0;float yz=0;

        if (!phy_gao_033.instance.isRotate)
        {
            phy_gao_033.TiShiJieTongDianLu();
            return;
        }
        // isRemeber is set before the checks below, so it stays true even when the reading is
        // refused as a duplicate.
        phy_gao_033.instance.isRemeber = true;

        for (i = 0; i < phy_gao_033.instance.resistance.Count; i++)
        {
            if (phy_gao_033.instance.resistance[i] != 0)
            {
                yz++;
            }
        }
        // yz counts the filled slots. When all of them are filled, for example 5 of 5, a sixth row
        // is appended so the loop further down has an empty slot to use.
        if (yz == phy_gao_033.instance.resistance.Count)
        {
            OnAddDataClick();
        }

        // A reading whose length is already recorded is refused. This check comes after the row
        // append above, so a row added on this click stays in place.
        for (j = 0; j < phy_gao_033.instance.lengths.Count; j++)
        {
            if (phy_gao_033.instance.length == phy_gao_033.instance.lengths[j])
            {
                phy_gao_033.TiShiXiangTongShuJu();
                return;
            }
        }

        for (num = 0; num < phy_gao_033.instance.resistance.Count; num++)
        {
            if (phy_gao_033.instance.resistance[num] == 0)
            {
                // The break means only the first empty slot is written. A zero in resistance is
                // what marks a slot as empty.
                phy_gao_033.instance.resistance[num] = phy_gao_033.instance.dianzu;
                phy_gao_033.instance.lengths[num] = phy_gao_033.instance.length;
                phy_gao_033.instance.areas[num] = phy_gao_033.instance.seare * 100000000f;
                phy_gao_033.instance.impurity[num] = phy_gao_033.instance.length / phy_gao_033.instance.seare / 100000000f;
                phy_gao_033.instance.proportions[num] = phy_gao_033.instance.proportion;
                break;
            }
        }
        phy_gao_033.instance.UpDataTable();
    }

    public void OnClearClick()
    {
        int i;
        // If the current line was fitted, clearing moves to a new curve so the fitted one is kept.
        if (phy_gao_033.instance.isNihe[phy_gao_033_TableDate.instance.lineNum])
        {
            phy_gao_033_TableDate.instance.lineNum++;
            phy_gao_033_TableDate.instance.CreateNewQuXian();
        }
        else
        {
            phy_gao_033.instance.isNihe[phy_gao_033_TableDate.instance.lineNum] = false;
        }
        // Rows are zeroed, not removed, so the table keeps its row count.
        for (i = 0; i < phy_gao_033.instance.resistance.Count; i++)
        {
            phy_gao_033.instance.resistance[i] = 0;
            phy_gao_033.instance.lengths[i] = 0;
            phy_gao_033.instance.areas[i] = 0;
            phy_gao_033.instance.impurity[i] = 0;
            phy_gao_033.instance.proportions[i] = 0;
        }
        phy_gao_033.instance.isRemeber = false;
        phy_gao_033.instance.UpDataTable();
    }

    public void OnChoseClearClick()
    {
        // The marker image is shown only after a row has been picked in phy_gao_033_MoveImage.
        // Hiding it here uses up that selection.
        if (phy_gao_033.instance.image.activeSelf)
        {
            phy_gao_033.instance.image.SetActive(false);
        }
        else
        {
            phy_gao_033.TiShiXuanZeShanChuShuJu();
            return;
        }
        // On a fitted line, a removal must leave at least three points. With 4 filled rows,
        // impuritynum is 4 and the removal goes ahead, leaving 3.
        if (phy_gao_033.instance.isNihe[phy_gao_033_TableDate.instance.lineNum])
        {
            float impuritynum = 0;
            for (int i = 0; i < phy_gao_033.instance.impurity.Count; i++)
            {
                if (phy_gao_033.instance.impurity[i] != 0)
                {
                    impuritynum++;
                }
            }
            if (impuritynum <= 3)
            {
                phy_gao_033.TiShiSanGeShuJuDian();
                return;
            }
        }
        // clearNum is the zero-based index stored when the row was picked. An already empty row
        // gets a prompt instead.
        if (phy_gao_033.instance.impurity[phy_gao_033.instance.clearNum] == 0)
        {
            phy_gao_033.TiShiWuXuQingChu();
            return;
        }
        phy_gao_033.instance.resistance[phy_gao_033.instance.clearNum] = 0;
        phy_gao_033.instance.lengths[phy_gao_033.instance.clearNum] = 0;
        phy_gao_033.instance.areas[phy_gao_033.instance.clearNum] = 0;
        phy_gao_033.instance.impurity[phy_gao_033.instance.clearNum] = 0;
        phy_gao_033.instance.proportions[phy_gao_033.instance.clearNum] = 0;
        phy_gao_033.instance.UpDataTable();
    }


    public void OnAddDataClick()
    {
        // Assigning transform.parent keeps the world scale, so localScale is reset to 1 afterwards
        // to match the table.
        GameObject newLine = GameObject.Instantiate(lines);
        newLine.transform.parent = biaoge.transform.GetChild(2).GetChild(0).GetChild(0);
        newLine.transform.localScale = new Vector3(1, 1, 1);
        // The label uses Count+1 before the lists grow. With 5 rows, the new row shows "6".
        newLine.transform.GetChild(0).GetChild(0).GetComponent<InputField>().text = (phy_gao_033.instance.resistance.Count+1).ToString();
        // The content container grows 36 units wider for each row, and its height is fixed at 95.
        newLine.transform.parent.GetComponent<RectTransform>().sizeDelta = new Vector2(newLine.transform.parent.GetComponent<RectTransform>().rect.width + 36, 95);
        phy_gao_033.instance.resistance.Add(0);
        phy_gao_033.instance.lengths.Add(0);
        phy_gao_033.instance.areas.Add(0);
        phy_gao_033.instance.impurity.Add(0);
        phy_gao_033.instance.proportions.Add(0);
        // Every row also gets a point at (-10000, -10000) on curve 0, so the curve's point list
        // keeps in step with the table rows.
        phy_gao_033_TableDate.instance.panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        phy_gao_033_TableDate.instance.panelSetting.labObjCurve.curves[0].curveDatas[phy_gao_033.instance.impurity.Count - 1].fDataY = -10000;
        phy_gao_033_TableDate.instance.panelSetting.labObjCurve.curves[0].curveDatas[phy_gao_033.instance.impurity.Count - 1].fDataX = -10000;

    }


    public void OnShowClick()
    {
        // The panel is shown and hidden by setting its y scale to 1 or 0, not by activating it.
        panelCuverObject.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        phy_gao_033.instance.isShowTuBiao = true;
    }

    public void OnCloseClick()
    {
        panelCuverObject.GetComponent<RectTransform>().localScale = new Vector3(1, 0, 1);
    }


    public void OnDrawLineClick()
    {
        int j = 0;float num=0;
        for (j = 0; j < phy_gao_033.instance.impurity.Count; j++)
        {
            if (phy_gao_033.instance.impurity[j]>0)
            {
                num++;
            }
        }
        // Fitting needs at least three rows with positive impurity. refushTable is set whether or
        // not the line was marked.
        if (num < 3)
        {
            phy_gao_033.TiShiShuJuDianBuZu();
        }
        else
        {
            phy_gao_033.instance.isNihe[phy_gao_033_TableDate.instance.lineNum] = true;
        }
        phy_gao_033.instance.refushTable = true;
    }
}
