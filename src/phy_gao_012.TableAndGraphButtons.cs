/*
 * Handles the buttons of a cart-and-hanging-mass experiment: launching the cart, recording a
 * three-dot tape measurement into tables, plotting those rows on a curve, deleting rows, and
 * switching the graph's x axis. OnClickReleaseButton sets gouMaToTalM and carTotalM, and
 * Biao1Record later writes those totals into the next empty table row. Each recorded or deleted
 * row is mirrored into curveDatas at index row-1. The flags isAandF and isAandM choose which table
 * is used and what the graph's x values mean. After rows change, UpdateGoodData and
 * ReFreshCurveTable are called to redraw.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public partial class phy_gao_012 : MonoBehaviour
{
    public void Biao1Record()
    {
        // Acts only once all three dots are placed, so redDotLocalPos[0..2] exist; with fewer dots
        // only the axis reset and data update below run.
        if (redDotNum == 3)
        {
            Transform biao1 = this.biao1.Find("BB");
            biao1.GetChild(2).GetChild(1).GetChild(1).GetComponent<InputField>().characterLimit = 7;
            biao1.GetChild(1).GetChild(1).GetChild(1).GetComponent<InputField>().characterLimit = 7;
            biao1.GetChild(3).GetChild(1).GetChild(1).GetComponent<InputField>().characterLimit = 5;
            // Dot spacing is divided by the tape's x scale, so a 0.6 gap at scale 0.5 is shown as
            // "1.20".
            biao1.GetChild(2).GetChild(1).GetChild(1).GetComponent<InputField>().text = string.Format("{0:F2}", Mathf.Abs(redDotLocalPos[1] - redDotLocalPos[0]) / zhiDai.localScale.x);
            biao1.GetChild(1).GetChild(1).GetChild(1).GetComponent<InputField>().text = string.Format("{0:F2}", Mathf.Abs(redDotLocalPos[2] - redDotLocalPos[1]) / zhiDai.localScale.x);
            // The interval is offsetIndex times 0.02, so an offsetIndex of 5 is shown as "0.10".
            biao1.GetChild(3).GetChild(1).GetChild(1).GetComponent<InputField>().text = string.Format("{0:F2}", phy_gao_012_Dot.offsetIndex * 0.02f);

            float firstLength;
            float secondLength;
            float interval;
            // The values are re-read from the rounded text, so the acceleration uses the same
            // two-decimal figures the user sees.
            float.TryParse(biao1.GetChild(2).GetChild(1).GetChild(1).GetComponent<InputField>().text, out firstLength);
            float.TryParse(biao1.GetChild(1).GetChild(1).GetChild(1).GetComponent<InputField>().text, out secondLength);
            float.TryParse(biao1.GetChild(3).GetChild(1).GetChild(1).GetComponent<InputField>().text, out interval);
            biao1.GetChild(1).GetChild(2).GetChild(0).GetChild(1).GetComponent<Text>().text = string.Format("{0:F2}", Mathf.Abs(firstLength - secondLength));
            // The length difference is divided by the interval twice: lengths 1.20 and 1.50 with
            // interval 0.10 give 0.30 / 0.10 / 0.10 = "30.00".
            biao1.GetChild(3).GetChild(2).GetChild(0).GetChild(1).GetComponent<Text>().text = string.Format("{0:F2}", Mathf.Abs(firstLength - secondLength) / interval / interval);

            if (instance.isAandF)
            {
                // Scans rows 1 to 6 for the first empty result cell; row i feeds curveDatas[i -
                // 1].
                for (int i = 1; i < 7; i++)
                {
                    Transform biao2 = this.biao2.Find("BB");
                    if (biao2.GetChild(4).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text == "")
                    {
                        biao2.GetChild(4).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text = biao1.GetChild(3).GetChild(2).GetChild(0).GetChild(1).GetComponent<Text>().text;
                        // The total hanging mass is entered in grams with two decimals, so 0.02
                        // becomes "20.00".
                        biao2.GetChild(2).GetChild(i).GetChild(0).GetComponent<InputField>().text = string.Format("{0:F2}", gouMaToTalM * 1000f);
                        string force = (gouMaToTalM * 9.8f).ToString();
                        // The force is cut to at most six characters rather than rounded, so 0.196
                        // stays "0.196" and a longer value such as 0.29400002 becomes "0.2940".
                        biao2.GetChild(3).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text = force.Substring(0, force.Length <= 6 ? force.Length : 6);
                        // The point's Y is the acceleration as displayed, and its X is the
                        // unrounded force.
                        phy_gao_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i - 1].fDataY = float.Parse(biao2.GetChild(4).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text);
                        phy_gao_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i - 1].fDataX = gouMaToTalM * 9.8f;
                        phy_gao_012_InputField.UpdateGoodData();
                        phy_gao_012_QuXianSetting.instance.panelSetting.ReFreshCurveTable();
                        // Stops after the first empty row, so each record fills exactly one row;
                        // when all rows are full, nothing is written.
                        break;
                    }
                }
            }
            else
            {
                // Uses the same first-empty-row scan over rows 1 to 7, with X as cart mass in
                // grams.
                for (int i = 1; i < 8; i++)
                {
                    Transform biao3 = this.biao3.Find("BB");
                    if (biao3.GetChild(3).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text == "")
                    {
                        biao3.GetChild(3).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text = biao1.GetChild(3).GetChild(2).GetChild(0).GetChild(1).GetComponent<Text>().text;
                        biao3.GetChild(2).GetChild(i).GetChild(0).GetComponent<InputField>().text = (carTotalM * 1000f).ToString();
                        // The reciprocal column is 1 divided by the mass in grams as displayed;
                        // 500 g gives 0.002, shown as "0.002".
                        biao3.GetChild(4).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text = (1f / float.Parse(biao3.GetChild(2).GetChild(i).GetChild(0).GetComponent<InputField>().text)).ToString();
                        phy_gao_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i - 1].fDataY = float.Parse(biao3.GetChild(3).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text);
                        phy_gao_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i - 1].fDataX = carTotalM * 1000f;
                        phy_gao_012_InputField.UpdateGoodData();
                        phy_gao_012_QuXianSetting.instance.panelSetting.ReFreshCurveTable();
                        break;
                    }
                }
            }

            // A restart is triggered only after a full three-dot measurement has been recorded.
            OnClickRestartButton();
        }

        // If the graph is showing the reciprocal axis, it is switched back to mass, so existing
        // points re-read their mass values and match the new point's X.
        if (!isAandM)
        {
            Tu1ChangeButton();
        }

        phy_gao_012_InputField.UpdateGoodData();
    }

    public void OnClickBiaoShowButton()
    {
        // Only an exact zero scale counts as hidden; any other scale is treated as shown and is
        // set to zero.
        if (tu1.localScale == Vector3.zero)
        {
            tu1.localScale = Vector3.one;
        }
        else
        {
            tu1.localScale = Vector3.zero;
        }
    }

    public void Biao23DeleteButton()
    {
        // clearInt is a 1-based table row, and curve index clearInt - 1 matches it; zero means no
        // row is selected.
        if (clearInt > 0)
        {
            ClearBiao1();

            // When the fitted line is shown, deletion is refused if three or fewer good points
            // remain; ClearBiao1 has already run at this point.
            if (isShowLine && phy_gao_012_QuXianSetting.instance.goodDataNum <= 3)
            {
                TiShiBuKeShanChu();
                return;
            }

            if (isAandF)
            {
                biao2.GetChild(1).GetChild(2).GetChild(clearInt).GetChild(0).GetComponent<InputField>().text = "";
                biao2.GetChild(1).GetChild(3).GetChild(clearInt).GetChild(0).GetChild(1).GetComponent<Text>().text = "";
                biao2.GetChild(1).GetChild(4).GetChild(clearInt).GetChild(0).GetChild(1).GetComponent<Text>().text = "";
            }
            else
            {
                biao3.GetChild(1).GetChild(2).GetChild(clearInt).GetChild(0).GetComponent<InputField>().text = "";
                biao3.GetChild(1).GetChild(3).GetChild(clearInt).GetChild(0).GetChild(1).GetComponent<Text>().text = "";
                biao3.GetChild(1).GetChild(4).GetChild(clearInt).GetChild(0).GetChild(1).GetComponent<Text>().text = "";
            }

            // -10000 marks the point as empty; Tu1ChangeButton converts only points with X above
            // zero, so these points are skipped there.
            phy_gao_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[clearInt - 1].fDataY = -10000f;
            phy_gao_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[clearInt - 1].fDataX = -10000f;
            phy_gao_012_InputField.UpdateGoodData();
            phy_gao_012_QuXianSetting.instance.panelSetting.ReFreshCurveTable();
            phy_gao_012_ShadowImage.biao2ImageTra.gameObject.SetActive(false);
            phy_gao_012_ShadowImage.biao3ImageTra.gameObject.SetActive(false);
        }
    }

    public void Tu1ShowLine()
    {
        // At least three good points are needed before the line is shown.
        if (phy_gao_012_QuXianSetting.instance.goodDataNum > 2)
        {
            isShowLine = true;
            phy_gao_012_QuXianSetting.instance.panelSetting.ReFreshCurveTable();

            if (isAandF)
            {
                FinishShiYanTiShi();
            }
            else
            {
                // Outside the force case, the axis-toggle button appears and the finish button
                // moves aside.
                tu1ChangeButton.gameObject.SetActive(true);
                tu1FinishButton.localPosition = new Vector3(-30f, -7.5f, 0f);
            }
        }
    }

    public void Tu1Close()
    {
        tu1.localScale = Vector3.zero;
    }

    public void Tu1ChangeButton()
    {
        if (isAandM)
        {
            isAandM = false;
            tu1ChangeButton.GetChild(0).GetComponent<Text>().text = "si";

            // Only points with a positive X are converted, so deleted points (-10000) and failed
            // parses (0) stay excluded.
            for (int i = 0; i < phy_gao_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas.Count; i++)
            {
                if (phy_gao_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX > 0f)
                {
                    // Reads row i + 1 of the reciprocal column into the point's X; if TryParse
                    // fails, X is set to 0.
                    float.TryParse(biao3.Find("ReciprocalColumn").GetChild(i + 1).GetChild(0).GetChild(1).GetComponent<Text>().text, out phy_gao_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX);
                }
            }

            // Axis scale and label change together with the data, so the plot matches the new
            // units.
            phy_gao_012_QuXianSetting.instance.panelSetting.labObjCurve.fScaleX = 0.002f;
            phy_gao_012_QuXianSetting.instance.panelSetting.labObjCurve.fScaleY = 1f;
            phy_gao_012_QuXianSetting.instance.panelSetting.labObjCurve.strX = "fkzinsl";
            tu1Title.GetComponent<Text>().text = Lab3D.languagesDic["htygbgh"];
            // Height 94 with an 8-unit drop is undone by height 78 with an 8-unit rise in the
            // other branch, so the table's position holds only while the two branches alternate.
            biao3.GetComponent<RectTransform>().sizeDelta = new Vector2(biao3.GetComponent<RectTransform>().sizeDelta.x, 94f);
            biao3.localPosition = new Vector3(biao3.localPosition.x, biao3.localPosition.y - 8f, biao3.localPosition.z);
            phy_gao_012_QuXianSetting.instance.panelSetting.OnButtonRefreshClick();
        }
        else
        {
            isAandM = true;

            for (int i = 0; i < phy_gao_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas.Count; i++)
            {
                if (phy_gao_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX > 0f)
                {
                    // Restores each point's X from the mass column of row i + 1, which is the
                    // value Biao1Record wrote.
                    float.TryParse(biao3.Find("MassColumn").GetChild(i + 1).GetChild(0).GetComponent<InputField>().text, out phy_gao_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX);
                }
            }

            tu1ChangeButton.GetChild(0).GetComponent<Text>().text = "hhadda";
            phy_gao_012_QuXianSetting.instance.panelSetting.labObjCurve.fScaleX = 125f;
            phy_gao_012_QuXianSetting.instance.panelSetting.labObjCurve.fScaleY = 1f;
            phy_gao_012_QuXianSetting.instance.panelSetting.labObjCurve.strX = "fkzinsm";
            tu1Title.GetComponent<Text>().text = Lab3D.languagesDic["htygfrb"];
            biao3.GetComponent<RectTransform>().sizeDelta = new Vector2(biao3.GetComponent<RectTransform>().sizeDelta.x, 78f);
            biao3.localPosition = new Vector3(biao3.localPosition.x, biao3.localPosition.y + 8f, biao3.localPosition.z);
            phy_gao_012_QuXianSetting.instance.panelSetting.OnButtonRefreshClick();
        }
    }

    public void OnClickReleaseButton()
    {
        if (isAandF)
        {
            // A change in the number of added cart masses since the last release invalidates every
            // table and the graph, so all are cleared and the setup step is re-run.
            if (carGoumaOldNum != carGoumaNum)
            {
                ClearBiao1();
                ClearBiao2();
                ClearBiao3();
                ClearTu1();
                BuZhouSan();
            }
        }
        else if (ciShiGoumaOldNum != ciShiGoumaNum)
        {
            ClearBiao1();
            ClearBiao2();
            ClearBiao3();
            ClearTu1();
            BuZhouSan();
        }

        // The cart is launched only when balanced, sitting at its reset position, and while
        // yanShiQi is active.
        if (isBalance && car.localPosition == carResetLocalPos && yanShiQi.gameObject.activeSelf)
        {
            // Both counts are stored so the next release can detect a change.
            carGoumaOldNum = carGoumaNum;
            ciShiGoumaOldNum = ciShiGoumaNum;
            // a = hanging weight / cart mass: a tray of 0.01 with 5 masses gives 0.02 × 9.8 =
            // 0.196; a cart of 0.2 with 2 masses gives 0.3, so a ≈ 0.653.
            carASpeed = (tuoPanM + ciShiGoumaNum * 0.002f) * 9.8f / (carM + 0.05f * carGoumaNum);
            ClearBiao1();
            gouMaToTalM = tuoPanM + 0.002f * ciShiGoumaNum;
            carTotalM = carGoumaNum * 0.05f + carM;
            Vector3 right = car.right;
            // The rigidbody is given an initial velocity along the cart's right axis, scaled by
            // 0.01.
            carRigid.velocity = right.normalized * carASpeed * 0.01f;
            // The start button is pressed in and locked, then the coroutine releases it after 0.5
            // seconds.
            startButton.localPosition = new Vector3(-0.014f, startButton.localPosition.y, startButton.localPosition.z);
            startButtonCanUp = false;
            StartCoroutine(SetStartButtonCanUpTrue());
        }
    }

    System.Collections.IEnumerator SetStartButtonCanUpTrue()
    {
        yield return new WaitForSeconds(0.5f);
        startButtonCanUp = true;
    }
}
