/*
 * Keeps an on-screen table of measurement rows in step with lists held on phy_gao_079.instance. A
 * button handler writes three values derived from a HingeJoint anchor into a row, and Update
 * copies the matching time from timeTs once isRefush is raised. A row is finished only when both
 * isTime and isLength are true; Update then moves to the next row, adds rows as needed and raises
 * isRefushLine. Deleted rows are queued in numClears, and while that queue is non-empty Update and
 * the length handler refill numClears[0] instead of a new row. Rows are reached by child index
 * under GetChild(2).GetChild(0).GetChild(0): child 0 holds the row label, children 1 to 4 hold
 * InputFields, and column 3 is the time.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.EventSystems;

/// <summary>
/// 表格的数据统计
/// </summary>
public class phy_gao_079_TableData : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so until then it holds null.
    /// </summary>
    public static phy_gao_079_TableData instance;

    /// <summary>
    /// 数据表格
    /// </summary>
    public GameObject DrawLines;

    public GameObject nextButton;
    public GameObject title01, title02;
    public GameObject text;
    /// <summary>
    /// Row prefab cloned by OnAddButtonlick.
    /// </summary>
    public GameObject lines;
    /// <summary>
    /// Label written into column 0 of each row made by OnAddButtonlick; starts at 10 in Start and
    /// rises by one per added row.
    /// </summary>
    private int numLine;
    /// <summary>
    /// num is the index of the row the next new measurement goes into; clearNums counts deleted
    /// rows not yet refilled, and OnNiheButtonClick subtracts it from num to count usable rows.
    /// </summary>
    public int num, clearNums;

    /// <summary>
    /// isTime and isLength record that the time and the length of the current row have been
    /// captured; Update finishes the row once both are true and then resets both.
    /// </summary>
    public bool isTime, isLength, isRemove;

    private void Start()
    {
        instance = this;
        numLine = 10;
        num = 0;
        clearNums = 0;
        isTime = false;
        isLength = false;
    }

    private void Update()
    {
        // With no deleted rows waiting, the target row is num; otherwise the else branch targets
        // numClears[0].
        if (phy_gao_079.instance.numClears.Count == 0)
        {
            phy_gao_079.instance.remeberNum = num;

            // isRefush is reset here, so each time that arrives in timeTs is written to the table
            // once.
            if (phy_gao_079.instance.timeTs.Count != 0 && phy_gao_079.instance.isRefush)
            {
                // Adds a row when the target index has run past the last row, so the GetChild call
                // below has a row to reach.
                if (phy_gao_079.instance.remeberNum >= transform.GetChild(2).GetChild(0).GetChild(0).childCount)
                {
                    OnAddButtonlick();
                }

                // A cell that already holds text is kept; only an empty cell is filled, with the
                // time at the same index formatted to two decimals, e.g. 1.416 becomes "1.42".
                if (transform.GetChild(2).GetChild(0).GetChild(0).GetChild(phy_gao_079.instance.remeberNum).GetChild(3).GetChild(0).GetComponent<InputField>().text == "")
                {
                    transform.GetChild(2).GetChild(0).GetChild(0).GetChild(phy_gao_079.instance.remeberNum).GetChild(3).GetChild(0).GetComponent<InputField>().text = phy_gao_079.instance.timeTs[phy_gao_079.instance.remeberNum].ToString("0.00");
                }

                phy_gao_079.instance.isRefush = false;
                isTime = true;
            }

            if (isTime == true && isLength == true)
            {
                // Comparing against childCount - 1 keeps one empty row beyond the finished one,
                // e.g. with 10 rows and remeberNum 9, a row is added before moving to 10.
                if (phy_gao_079.instance.remeberNum >= transform.GetChild(2).GetChild(0).GetChild(0).childCount - 1)
                {
                    OnAddButtonlick();
                }

                // Moving remeberNum and num together keeps the next Update, which copies num back
                // into remeberNum, on the new row.
                phy_gao_079.instance.remeberNum++;
                num = phy_gao_079.instance.remeberNum;
                isLength = false;
                isTime = false;
                // isRefushLine asks for a redraw now that a complete row exists; isCeliang is
                // cleared so a new length measurement can start.
                phy_gao_079.instance.isRefushLine = true;
                phy_gao_079.instance.isCeliang = false;
            }
        }
        else
        {
            // The first queued deleted row is refilled before any new row; OnChoseClearButtonClick
            // keeps the queue ascending, so the lowest deleted index comes first.
            phy_gao_079.instance.remeberNum = phy_gao_079.instance.numClears[0];

            if (phy_gao_079.instance.timeTs.Count != 0 && phy_gao_079.instance.isRefush)
            {
                // A zero time marks a slot blanked by OnChoseClearButtonClick, so the cell stays
                // empty until a real time arrives; unlike the branch above, a non-zero time
                // overwrites whatever the cell holds.
                if (phy_gao_079.instance.timeTs[phy_gao_079.instance.numClears[0]] != 0)
                {
                    transform.GetChild(2).GetChild(0).GetChild(0).GetChild(phy_gao_079.instance.numClears[0]).GetChild(3).GetChild(0).GetComponent<InputField>().text = phy_gao_079.instance.timeTs[phy_gao_079.instance.remeberNum].ToString("0.00");
                }

                phy_gao_079.instance.isRefush = false;
                isTime = true;
            }

            if (isTime == true && isLength == true)
            {
                if (phy_gao_079.instance.remeberNum >= transform.GetChild(2).GetChild(0).GetChild(0).childCount - 1)
                {
                    OnAddButtonlick();
                }

                // List.Remove by value drops the first occurrence, which is the element at index
                // 0, so the queue moves on to the next deleted row.
                phy_gao_079.instance.numClears.Remove(phy_gao_079.instance.numClears[0]);
                clearNums--;
                isTime = false;
                isLength = false;
                phy_gao_079.instance.isRefushLine = true;
                phy_gao_079.instance.isCeliang = false;
                // num jumps to the end of lengths so that, once the queue is empty, new
                // measurements go after every recorded row.
                num = phy_gao_079.instance.lengths.Count;
            }
        }

        // Every frame the layout is set for one of two states: with isShow the row container is 79
        // high and child 6 of child 1 plus column 4 of every row are shown; otherwise the height
        // is 63.1 and those are hidden.
        if (phy_gao_079.instance.isShow)
        {
            ((RectTransform)transform.GetChild(0)).offsetMin = new Vector2(0, 13.2f);
            ((RectTransform)transform.GetChild(1).GetChild(0)).sizeDelta = new Vector2(260, 110.8f);
            ((RectTransform)transform.GetChild(1).GetChild(0)).anchoredPosition3D = new Vector3(130, -55.6f, 0);
            ((RectTransform)transform.GetChild(4)).anchoredPosition3D = new Vector3(0, 20.5f, 0);
            ((RectTransform)transform.GetChild(2).GetChild(1)).anchoredPosition3D = new Vector3(-78.4f, 0.4f, 0);
            ((RectTransform)transform.GetChild(2).GetChild(0).GetChild(0)).sizeDelta = new Vector2(((RectTransform)transform.GetChild(2).GetChild(0).GetChild(0)).sizeDelta.x, 79);
            transform.GetChild(1).GetChild(6).gameObject.SetActive(true);
            // The loop runs over the current row count, so rows added since the last frame pick up
            // the layout state on the next Update.
            for (int i = 0; i < transform.GetChild(2).GetChild(0).GetChild(0).childCount; i++)
            {
                transform.GetChild(2).GetChild(0).GetChild(0).GetChild(i).GetChild(4).gameObject.SetActive(true);
            }
        }
        else
        {
            ((RectTransform)transform.GetChild(0)).offsetMin = new Vector2(0, 28);
            ((RectTransform)transform.GetChild(1).GetChild(0)).sizeDelta = new Vector2(260, 95);
            ((RectTransform)transform.GetChild(1).GetChild(0)).anchoredPosition3D = new Vector3(130, -48, 0);
            ((RectTransform)transform.GetChild(4)).anchoredPosition3D = new Vector3(0, 37, 0);
            ((RectTransform)transform.GetChild(2).GetChild(1)).anchoredPosition3D = new Vector3(-78.4f, 16, 0);
            ((RectTransform)transform.GetChild(2).GetChild(0).GetChild(0)).sizeDelta = new Vector2(((RectTransform)transform.GetChild(2).GetChild(0).GetChild(0)).sizeDelta.x, 63.1f);
            transform.GetChild(1).GetChild(6).gameObject.SetActive(false);
            for (int i = 0; i < transform.GetChild(2).GetChild(0).GetChild(0).childCount; i++)
            {
                transform.GetChild(2).GetChild(0).GetChild(0).GetChild(i).GetChild(4).gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 下一个
    /// </summary>
    public void OnRemeberButtonClick()
    {
        // The length can only be recorded after isChiMove is set; otherwise a prompt is shown and
        // nothing changes.
        if (!phy_gao_079.instance.isChiMove)
        {
            phy_gao_079.TiShiXianCeLiang();
            return;
        }

        // isCeliang marks a measurement as in progress until Update completes the row.
        phy_gao_079.instance.isCeliang = true;

        // lengths being shorter than num + 1 means row num has no length slot yet.
        if (phy_gao_079.instance.lengths.Count < (num + 1))
        {
            // With no deleted rows the length is appended, so its index in lengths equals the row
            // index num.
            if (phy_gao_079.instance.numClears.Count == 0)
            {
                // Values come from the anchor height y of the HingeJoint two parents above
                // smallBall: lengths and column 1 get 2y - 1, column 2 gets 2y and column 4 gets
                // the square root of 2y, e.g. y = 0.75 gives 0.50, 1.50 and 1.22.
                phy_gao_079.instance.lengths.Add(phy_gao_079.instance.smallBall.parent.parent.GetComponent<HingeJoint>().connectedAnchor.y * 2 - 1);
                transform.GetChild(2).GetChild(0).GetChild(0).GetChild(num).GetChild(1).GetChild(0).GetComponent<InputField>().text = (phy_gao_079.instance.smallBall.parent.parent.GetComponent<HingeJoint>().connectedAnchor.y * 2 - 1).ToString("0.00");
                transform.GetChild(2).GetChild(0).GetChild(0).GetChild(num).GetChild(2).GetChild(0).GetComponent<InputField>().text = (phy_gao_079.instance.smallBall.parent.parent.GetComponent<HingeJoint>().connectedAnchor.y * 2).ToString("0.00");
                transform.GetChild(2).GetChild(0).GetChild(0).GetChild(num).GetChild(4).GetChild(0).GetComponent<InputField>().text = Mathf.Sqrt(phy_gao_079.instance.smallBall.parent.parent.GetComponent<HingeJoint>().connectedAnchor.y * 2).ToString("0.00");
            }
            else
            {
                // A deleted row is being refilled: lengths already has a slot at numClears[0],
                // which Update copied into remeberNum, so the slot and the written row match.
                phy_gao_079.instance.lengths[phy_gao_079.instance.numClears[0]] = phy_gao_079.instance.smallBall.parent.parent.GetComponent<HingeJoint>().connectedAnchor.y * 2 - 1;
                transform.GetChild(2).GetChild(0).GetChild(0).GetChild(phy_gao_079.instance.remeberNum).GetChild(1).GetChild(0).GetComponent<InputField>().text = (phy_gao_079.instance.smallBall.parent.parent.GetComponent<HingeJoint>().connectedAnchor.y * 2 - 1).ToString("0.00");
                transform.GetChild(2).GetChild(0).GetChild(0).GetChild(phy_gao_079.instance.remeberNum).GetChild(2).GetChild(0).GetComponent<InputField>().text = (phy_gao_079.instance.smallBall.parent.parent.GetComponent<HingeJoint>().connectedAnchor.y * 2).ToString("0.00");
                transform.GetChild(2).GetChild(0).GetChild(0).GetChild(phy_gao_079.instance.remeberNum).GetChild(4).GetChild(0).GetComponent<InputField>().text = Mathf.Sqrt(phy_gao_079.instance.smallBall.parent.parent.GetComponent<HingeJoint>().connectedAnchor.y * 2).ToString("0.00");
            }
        }
        else
        {
            // Row num already has a length slot; with deleted rows waiting, the first of them is
            // refilled instead.
            if (phy_gao_079.instance.numClears.Count > 0)
            {
                phy_gao_079.instance.lengths[phy_gao_079.instance.numClears[0]] = phy_gao_079.instance.smallBall.parent.parent.GetComponent<HingeJoint>().connectedAnchor.y * 2 - 1;
                transform.GetChild(2).GetChild(0).GetChild(0).GetChild(phy_gao_079.instance.remeberNum).GetChild(1).GetChild(0).GetComponent<InputField>().text = (phy_gao_079.instance.smallBall.parent.parent.GetComponent<HingeJoint>().connectedAnchor.y * 2 - 1).ToString("0.00");
                transform.GetChild(2).GetChild(0).GetChild(0).GetChild(phy_gao_079.instance.remeberNum).GetChild(2).GetChild(0).GetComponent<InputField>().text = (phy_gao_079.instance.smallBall.parent.parent.GetComponent<HingeJoint>().connectedAnchor.y * 2).ToString("0.00");
                transform.GetChild(2).GetChild(0).GetChild(0).GetChild(phy_gao_079.instance.remeberNum).GetChild(4).GetChild(0).GetComponent<InputField>().text = Mathf.Sqrt(phy_gao_079.instance.smallBall.parent.parent.GetComponent<HingeJoint>().connectedAnchor.y * 2).ToString("0.00");
                // After a refill, num is reset to the length count so new rows continue after the
                // last recorded one.
                num = phy_gao_079.instance.lengths.Count;
            }
            else
            {
                // No deleted rows and a slot already exists, so the current row's length is
                // measured again in place.
                phy_gao_079.instance.lengths[phy_gao_079.instance.remeberNum] = phy_gao_079.instance.smallBall.parent.parent.GetComponent<HingeJoint>().connectedAnchor.y * 2 - 1;
                transform.GetChild(2).GetChild(0).GetChild(0).GetChild(phy_gao_079.instance.remeberNum).GetChild(1).GetChild(0).GetComponent<InputField>().text = (phy_gao_079.instance.smallBall.parent.parent.GetComponent<HingeJoint>().connectedAnchor.y * 2 - 1).ToString("0.00");
                transform.GetChild(2).GetChild(0).GetChild(0).GetChild(phy_gao_079.instance.remeberNum).GetChild(2).GetChild(0).GetComponent<InputField>().text = (phy_gao_079.instance.smallBall.parent.parent.GetComponent<HingeJoint>().connectedAnchor.y * 2).ToString("0.00");
                transform.GetChild(2).GetChild(0).GetChild(0).GetChild(phy_gao_079.instance.remeberNum).GetChild(4).GetChild(0).GetComponent<InputField>().text = Mathf.Sqrt(phy_gao_079.instance.smallBall.parent.parent.GetComponent<HingeJoint>().connectedAnchor.y * 2).ToString("0.00");
            }
        }

        // If the time has not arrived yet a prompt is shown; isLength is still set below, so
        // Update finishes the row once the time comes.
        if (isTime == false)
        {
            phy_gao_079.TiShiXianChangGuDing();
        }

        // Puts gangzhichi back to a fixed pose and clears isChiMove, so the next length needs
        // isChiMove set again; the SphereCollider on smallBallDir is re-enabled.
        phy_gao_079.instance.isChiMove = false;
        phy_gao_079.instance.gangzhichi.transform.position = new Vector3(-1.26f, 0.004f, 0.01f);
        phy_gao_079.instance.gangzhichi.transform.eulerAngles = new Vector3(180, -90, 0);
        phy_gao_079.instance.smallBallDir.GetComponent<SphereCollider>().enabled = true;
        // Update completes the row when isTime is also true.
        isLength = true;
    }

    public void OnClearButtonClick()
    {
        // Empties every cell and sets each row's curve point to -10000 for X and Y, the value
        // OnAddButtonlick gives a new point; row i and curve point i are paired by index.
        for (int i = 0; i < transform.GetChild(2).GetChild(0).GetChild(0).childCount; i++)
        {
            transform.GetChild(2).GetChild(0).GetChild(0).GetChild(i).GetChild(1).GetChild(0).GetComponent<InputField>().text = "";
            transform.GetChild(2).GetChild(0).GetChild(0).GetChild(i).GetChild(2).GetChild(0).GetComponent<InputField>().text = "";
            transform.GetChild(2).GetChild(0).GetChild(0).GetChild(i).GetChild(3).GetChild(0).GetComponent<InputField>().text = "";
            transform.GetChild(2).GetChild(0).GetChild(0).GetChild(i).GetChild(4).GetChild(0).GetComponent<InputField>().text = "";
            phy_gao_079_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX = -10000;
            phy_gao_079_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i].fDataY = -10000;
        }

        // Each pass removes one element by value, so after Count passes the list is empty whatever
        // values it held.
        for (int i = phy_gao_079.instance.timeTs.Count - 1; i >= 0; i--)
        {
            phy_gao_079.instance.timeTs.Remove(phy_gao_079.instance.timeTs[i]);
        }

        for (int i = phy_gao_079.instance.lengths.Count - 1; i >= 0; i--)
        {
            phy_gao_079.instance.lengths.Remove(phy_gao_079.instance.lengths[i]);
        }

        for (int i = phy_gao_079.instance.numClears.Count - 1; i >= 0; i--)
        {
            phy_gao_079.instance.numClears.Remove(phy_gao_079.instance.numClears[i]);
        }

        // Resetting num, clearNums, remeberNum and the flags sends the next measurement into row
        // 0.
        num = 0;

        clearNums = 0;

        phy_gao_079.instance.remeberNum = 0;

        isTime = false;
        isLength = false;
        phy_gao_079.instance.isCeliang = false;
        phy_gao_079.instance.isNihe = false;

        // The curve panel is refreshed to drop the removed points, and the selection marker is
        // hidden.
        phy_gao_079_PanelCurveObject_S.instance.OnButtonRefreshClick();

        phy_gao_079_MoveImage.instance.image.SetActive(false);
    }

    public void OnChoseClearButtonClick()
    {
        // Works on the row whose index is numClear, and only while the MoveImage marker is active;
        // otherwise a prompt asks for a selection.
        if (!phy_gao_079_MoveImage.instance.image.activeSelf)
        {
            phy_gao_079.TiShiXianXuanZe();
            return;
        }

        // A row past num, or one with neither a length in column 1 nor a time in column 3, has
        // nothing to delete, e.g. num = 3 with numClear = 5 is refused.
        if (phy_gao_079.instance.numClear > num
            || (transform.GetChild(2).GetChild(0).GetChild(0).GetChild(phy_gao_079.instance.numClear).GetChild(1).GetChild(0).GetComponent<InputField>().text == ""
                && transform.GetChild(2).GetChild(0).GetChild(0).GetChild(phy_gao_079.instance.numClear).GetChild(3).GetChild(0).GetComponent<InputField>().text == ""))
        {
            phy_gao_079.TiShiWuXuShanChu();
            phy_gao_079_MoveImage.instance.image.SetActive(false);
            return;
        }

        // Once a fit exists (isNihe), a delete must leave at least five full rows: six full rows
        // allow it and leave five, five refuse it, matching the minimum in OnNiheButtonClick.
        if (phy_gao_079.instance.isNihe == true)
        {
            int fullRows = 0;
            for (int i = 0; i < transform.GetChild(2).GetChild(0).GetChild(0).childCount; i++)
            {
                if (transform.GetChild(2).GetChild(0).GetChild(0).GetChild(i).GetChild(1).GetChild(0).GetComponent<InputField>().text != ""
                    && transform.GetChild(2).GetChild(0).GetChild(0).GetChild(i).GetChild(3).GetChild(0).GetComponent<InputField>().text != "")
                {
                    fullRows++;
                }
            }

            if (fullRows <= 5)
            {
                phy_gao_079_MoveImage.instance.image.SetActive(false);
                phy_gao_079.TiShiWuFaShanChu();
                return;
            }
        }

        transform.GetChild(2).GetChild(0).GetChild(0).GetChild(phy_gao_079.instance.numClear).GetChild(1).GetChild(0).GetComponent<InputField>().text = "";
        transform.GetChild(2).GetChild(0).GetChild(0).GetChild(phy_gao_079.instance.numClear).GetChild(2).GetChild(0).GetComponent<InputField>().text = "";
        transform.GetChild(2).GetChild(0).GetChild(0).GetChild(phy_gao_079.instance.numClear).GetChild(3).GetChild(0).GetComponent<InputField>().text = "";
        transform.GetChild(2).GetChild(0).GetChild(0).GetChild(phy_gao_079.instance.numClear).GetChild(4).GetChild(0).GetComponent<InputField>().text = "";

        // The row is queued for refilling and its list slots are set to zero rather than removed,
        // so later indices still match their rows.
        phy_gao_079.instance.numClears.Add(phy_gao_079.instance.numClear);

        if (phy_gao_079.instance.lengths.Count > phy_gao_079.instance.numClear)
        {
            phy_gao_079.instance.lengths[phy_gao_079.instance.numClear] = 0;
        }

        if (phy_gao_079.instance.timeTs.Count > phy_gao_079.instance.numClear)
        {
            phy_gao_079.instance.timeTs[phy_gao_079.instance.numClear] = 0;
        }

        clearNums++;

        // Deleting the row being filled drops its half measurement: the shorter of lengths and
        // timeTs gets a zero so both lists have the same count again, and the capture flags are
        // reset.
        if (phy_gao_079.instance.numClear == phy_gao_079.instance.remeberNum)
        {
            if (phy_gao_079.instance.lengths.Count < phy_gao_079.instance.timeTs.Count)
            {
                phy_gao_079.instance.lengths.Add(0);
            }
            else if (phy_gao_079.instance.lengths.Count > phy_gao_079.instance.timeTs.Count)
            {
                phy_gao_079.instance.timeTs.Add(0);
            }

            isTime = false;
            isLength = false;
            phy_gao_079.instance.isCeliang = false;
        }
        else if (phy_gao_079.instance.lengths.Count != phy_gao_079.instance.timeTs.Count)
        {
            if (phy_gao_079.instance.lengths.Count < phy_gao_079.instance.timeTs.Count)
            {
                phy_gao_079.instance.lengths.Add(0);
            }
            else if (phy_gao_079.instance.lengths.Count > phy_gao_079.instance.timeTs.Count)
            {
                phy_gao_079.instance.timeTs.Add(0);
            }

            phy_gao_079.instance.numClears.Add(0);
            // Shifts every entry one place right, then index 0 takes num, e.g. [4] becomes [num,
            // 4].
            for (int i = phy_gao_079.instance.numClears.Count - 1; i > 0; i--)
            {
                phy_gao_079.instance.numClears[i] = phy_gao_079.instance.numClears[i - 1];
            }
            phy_gao_079.instance.numClears[0] = num;
        }

        // With a capture in progress, index 0 is the row being filled and stays in place, so
        // duplicate removal and sorting start at index 1; otherwise the whole list is handled.
        if (isTime == true || isLength == true)
        {
            for (int i = 1; i < phy_gao_079.instance.numClears.Count - 1; i++)
            {
                // Remove drops the first copy of the duplicated value and clearNums falls by one
                // to match; the inner bound is clearNums, not the list count.
                for (int j = i + 1; j < clearNums; j++)
                {
                    if (phy_gao_079.instance.numClears[i] == phy_gao_079.instance.numClears[j])
                    {
                        phy_gao_079.instance.numClears.Remove(phy_gao_079.instance.numClears[j]);
                        clearNums--;
                    }
                }
            }

            //排序从小到大
            for (int i = 1; i < phy_gao_079.instance.numClears.Count; i++)
            {
                // The same all-pairs swap as the branch below, but over indices from 1, leaving
                // index 0 untouched.
                for (int j = 1; j < phy_gao_079.instance.numClears.Count; j++)
                {
                    if (phy_gao_079.instance.numClears[i] < phy_gao_079.instance.numClears[j])
                    {
                        int temp = phy_gao_079.instance.numClears[i];
                        phy_gao_079.instance.numClears[i] = phy_gao_079.instance.numClears[j];
                        phy_gao_079.instance.numClears[j] = temp;
                    }
                }
            }
        }
        else
        {
            for (int i = 0; i < phy_gao_079.instance.numClears.Count - 1; i++)
            {
                for (int j = i + 1; j < clearNums; j++)
                {
                    if (phy_gao_079.instance.numClears[i] == phy_gao_079.instance.numClears[j])
                    {
                        phy_gao_079.instance.numClears.Remove(phy_gao_079.instance.numClears[j]);
                        clearNums--;
                    }
                }
            }

            //排序从小到大
            for (int i = 0; i < phy_gao_079.instance.numClears.Count; i++)
            {
                // Every pair (i, j) is visited and swapped when numClears[i] < numClears[j]; over
                // the whole double loop this leaves the list ascending, e.g. [3, 1, 2] becomes [1,
                // 3, 2] at i = 1 and [1, 2, 3] at i = 2.
                for (int j = 0; j < phy_gao_079.instance.numClears.Count; j++)
                {
                    if (phy_gao_079.instance.numClears[i] < phy_gao_079.instance.numClears[j])
                    {
                        int temp = phy_gao_079.instance.numClears[i];
                        phy_gao_079.instance.numClears[i] = phy_gao_079.instance.numClears[j];
                        phy_gao_079.instance.numClears[j] = temp;
                    }
                }
            }
        }

        // Requests a redraw without the deleted point and hides the selection marker.
        phy_gao_079.instance.isRefushLine = true;
        phy_gao_079_MoveImage.instance.image.SetActive(false);
    }

    public void OnAddButtonlick()
    {
        // Creates a row from the lines prefab under the row container, labels column 0 with
        // numLine, and appends a matching curve point so rows and points stay paired by index.
        GameObject row = Instantiate(lines);
        row.transform.parent = this.transform.GetChild(2).GetChild(0).GetChild(0);
        row.transform.localScale = new Vector3(1, 1f, 1);
        row.transform.GetChild(0).GetChild(0).GetComponent<InputField>().text = numLine.ToString();

        // The container widens by 36 per added row while its height is set to 79; Update then
        // resets the height each frame to 79 or 63.1 depending on isShow.
        RectTransform rowContainer = row.transform.parent.GetComponent<RectTransform>();
        Rect rect = row.transform.parent.GetComponent<RectTransform>().rect;
        rowContainer.sizeDelta = new Vector2(rect.width + 36, 79);
        // Setting transform.parent keeps the world position, so local z is zeroed to put the row
        // flat in the container.
        row.transform.localPosition = new Vector3(row.transform.localPosition.x, row.transform.localPosition.y, 0);
        numLine++;
        phy_gao_079_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        // Local index of the new point; it does not touch the shared remeberNum.
        int remeberNum = phy_gao_079_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas.Count - 1;
        phy_gao_079_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[remeberNum].fDataX = -10000;
        phy_gao_079_DataSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[remeberNum].fDataY = -10000;
    }

    /// <summary>
    /// 画直线
    /// </summary>
    public void OnDrawButtonClick()
    {
        // Shows DrawLines by restoring its scale; OnCloseButtonClick hides it by setting the y
        // scale to 0.
        DrawLines.transform.localScale = new Vector3(1, 1, 1);
        phy_gao_079.instance.refushLine = true;

        phy_gao_079.instance.isRefushLine = true;
    }

    public void OnNextButtonClick()
    {
        // A redraw is requested only when at least one row has been started, that is num of 1 or
        // more.
        if (num - 1 >= 0)
        {
            phy_gao_079.instance.isRefushLine = true;
        }

        // Toggles choseLine and with it the labels, the second child of nextButton, title02, text
        // and isShow; Update reads isShow each frame to switch the table layout.
        if (phy_gao_079.instance.choseLine)
        {
            phy_gao_079.instance.choseLine = false;

            nextButton.transform.GetChild(0).GetComponent<Text>().text = "字好用ま" + Lab3D.languagesDic["文本框_黄色闪动边框提示学生选择正确的两个数据_111_99"];
            nextButton.transform.GetChild(1).gameObject.SetActive(false);

            title01.GetComponent<Text>().text = "字好用ま" + Lab3D.languagesDic["文本框_黄色闪动边框提示学生选择正确的两个数据_111_99"];
            title02.SetActive(true);

            text.SetActive(true);

            phy_gao_079.instance.isShow = true;
        }
        else
        {
            phy_gao_079.instance.choseLine = true;

            nextButton.transform.GetChild(0).GetComponent<Text>().text = "字好用ま" + Lab3D.languagesDic["文本框_黄色闪动边框提示学生选择正确的两个数据_111_99"];
            nextButton.transform.GetChild(1).gameObject.SetActive(true);

            title01.GetComponent<Text>().text = "字好用ま" + Lab3D.languagesDic["文本框_黄色闪动边框提示学生选择正确的两个数据_111_99"];
            title02.SetActive(false);

            text.SetActive(false);

            phy_gao_079.instance.isShow = false;
        }

        phy_gao_079.instance.refushLine = true;
    }

    public void OnNiheButtonClick()
    {
        // A fit needs at least five rows that are not deleted, e.g. num = 7 with clearNums = 2
        // gives 5 and is allowed, num = 6 with 2 is refused.
        if (num - clearNums < 5)
        {
            phy_gao_079.TiShiWuFaNiHe();
            return;
        }
        // Setting isNihe makes OnChoseClearButtonClick refuse deletes that would leave fewer than
        // five full rows.
        phy_gao_079.instance.isNihe = true;
        phy_gao_079.instance.isRefushLine = true;
    }

    public void OnCloseButtonClick()
    {
        DrawLines.transform.localScale = new Vector3(1, 0, 1);
    }
}
