/*
 * Runs a car-and-paper dot experiment. While isMove is true, FixedUpdate accelerates the car with
 * a weighted sum times 9.8 divided by another weighted sum, and CreatPoints drops dots on the
 * paper until the car is within 0.04 of the stop marker. MoveCar opens a half-second window for
 * that motion, and then a tween moves carMove. OnQudianButtonClick then works on the dot list. In
 * isNext mode it extends two or more chosen dots to ten evenly spaced ones. In isdepend mode it
 * fills the measurement arrays for unfilled table rows from dots distanceNum positions either side
 * of each marked dot.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using System.Linq;

public partial class phy_gao_003 : MonoBehaviour {
    #region 系统方法
    void FixedUpdate()
    {
        if (Lab3D.mouseState == 1 && !Lab3D.isMouseCtrlButton && image.activeSelf && canclick)
        {
            // This starts a new coroutine on every fixed step while the condition holds, and each
            // one hides the image 0.5 s after it starts.
            StartCoroutine(DelateImage());
        }
        float distance = 100;
        distance = Vector3.Distance(car.transform.position, StopcarPosition.transform.position);
        if (isOpen)
        {
            // firstCount makes this first dot appear only once, even before the car moves.
            if (firstCount == 0)
            {
                CreatPoints();
                firstCount = 1;
            }
        }
        // No motion is applied while the car is stopped or while either dot-marking mode is
        // active.
        if (isMove == false || isNext || isdepend)
        {
            return;
        }
        if (distance > 0.04f)
        {
            // Speed grows by acceleration times the step length. For example, goumaValue 0.1,
            // cishiValue 0.05 with two entries, carValue 0.2, fama 0.05 with two entries and a = 0
            // give 0.2*9.8/0.3 ≈ 6.53, about 0.13 per 0.02 s step.
            speed += ((goumaValue + cishiValue * cishiNums.Count) * 9.8f / (carValue + fama * famaNums.Count + a *10)) * Time.fixedDeltaTime;
            car.GetComponent<Rigidbody>().velocity = new Vector3(speed, 0, 0);
            // Farther than 0.18 from the stop, one dot is left per fixed step, so the gaps between
            // dots grow with speed. Between 0.18 and 0.04 the car keeps moving but no dots are
            // made.
            if (distance > 0.18f && isOpen)
            {
                CreatPoints();
                return;
            }
            Lab3D.UpdatePlayerAndPlayerControl();
            return;
        }
        // Within 0.04 the car is halted and the paper is set to a fixed pose.
        speed = 0;
        car.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
        paper.transform.position = new Vector3(0.1f, 0.001f, 0);
        paper.transform.rotation = new Quaternion(0, 180, 0, 0);
        // numUpdate makes the stop handling run only once: isCreatPoint is set and the timer-off
        // prompt is shown.
        if (numUpdate == 0)
        {
            isCreatPoint = true;
            TiShiGuanBiDaDianJiShiQi();
            numUpdate = 1;
        }
        isMove = false;
    }
    public void OnApplicationQuit()
    {
    }
    IEnumerator DelateImage()
    {
        yield return new WaitForSeconds(0.5f);
        image.SetActive(false);
    }
    #endregion
    #region 打点按钮方法
    /// <summary>
    /// The position is set before parenting, so the dot keeps the timer's world position under
    /// paper.
    /// </summary>
    public void CreatPoints()
    {
        GameObject a1 = null;
        a1 = Instantiate(point);
        points.Add(a1);
        a1.transform.position = dadianjishiqi.transform.position;
        a1.transform.parent = paper.transform;
    }

    #endregion
    public void MoveCar()
    {
        isMove = true;
        carMove.transform.localPosition = new Vector3(carMove.transform.localPosition.x, 0.03f, carMove.transform.localPosition.z);
        // FixedUpdate only drives the car during the 0.5 s that isMove stays true here.
        StartCoroutine(DelayTime());
    }
    IEnumerator DelayTime()
    {
        yield return new WaitForSeconds(0.5f);
        isMove = false;
        // carMove then slides over 0.7 s to 0.15 less in x and 0.01 higher than the stop marker.
        carMove.transform.DOMove(new Vector3(StopcarPosition.transform.position.x - 0.15f, StopcarPosition.transform.position.y + 0.01f, StopcarPosition.transform.position.z), 0.7f);
    }
    public void OnQudianButtonClick()
    {
        bool isSameInterval = false;
        if (isNext)
        {
            if (chosePoints.Count < 2)
            {
                TiShiShaoYuLiangGeDian();
            }
            else if (chosePoints.Count == 2)
            {
                int firstIndex = 0;
                int lastIndex = 0;
                // Finds the dots labelled 0 and 1. If a label repeats, the last match wins.
                for (int g = 0; g < points.Count; g++)
                {
                    if (points[g].transform.GetChild(0).GetComponent<TextMesh>().text == "0")
                    {
                        firstIndex = g;
                    }
                    if (points[g].transform.GetChild(0).GetComponent<TextMesh>().text == "1")
                    {
                        lastIndex = g;
                    }
                }
                int interval = lastIndex - firstIndex;
                // Goes on only if the tenth dot, at interval*9 past the first, still lies before
                // the last dot. For example, first 3 and last 5 give interval 2, so index 21 must
                // be below points.Count - 1.
                if (interval * 9 + firstIndex < points.Count - 1)
                {
                    for (int h = lastIndex + 1; h < points.Count; h++)
                    {
                        // lastIndex moves to each new pick, so with interval 2 the dots at 7, 9,
                        // 11 and so on get labels 2, 3, 4 until ten are chosen.
                        if (h - lastIndex == interval && chosePoints.Count < 10)
                        {
                            points[h].GetComponent<MeshRenderer>().material = new Material(red);
                            points[h].GetComponent<phy_gao_003_Point>().num = 1;
                            points[h].transform.GetChild(0).gameObject.SetActive(true);
                            points[h].transform.GetChild(0).GetComponent<TextMesh>().text = chosePoints.Count.ToString();
                            lastIndex = h;
                            putNums.Add(h);
                            chosePoints.Add(points[h]);
                        }
                    }
                }
                else
                {
                    TiShiShengYuDianWuFaYiJianQuDian();
                }
            }
            else
            {
                int j = 1;
                int interval = putNums[1] - putNums[0];
                int lastIndex = putNums[putNums.Count - 1];
                // This is a single check, so only the gap between the second and third entries is
                // compared with the first gap.
                if (j < putNums.Count)
                {
                    j++;
                    isSameInterval = putNums[j] - putNums[j - 1] == interval;
                }
                if (!isSameInterval)
                {
                    TiShiJianGeBuTongWuFaYiJianQuDian();
                }
                else if (interval * 9 + putNums[0] < points.Count - 1)
                {
                    // Starting at lastIndex picks nothing there, since the offset at that point is
                    // zero.
                    for (int m = lastIndex; m < points.Count; m++)
                    {
                        if (m - lastIndex == interval && chosePoints.Count < 10)
                        {
                            points[m].GetComponent<MeshRenderer>().material = new Material(red);
                            points[m].GetComponent<phy_gao_003_Point>().num = 1;
                            points[m].transform.GetChild(0).gameObject.SetActive(true);
                            points[m].transform.GetChild(0).GetComponent<TextMesh>().text = chosePoints.Count.ToString();
                            lastIndex = m;
                            putNums.Add(m);
                            chosePoints.Add(points[m]);
                        }
                    }
                }
                else
                {
                    TiShiShengYuDianWuFaYiJianQuDian();
                }
            }
        }

        if (isdepend == false)
        {
            return;
        }
        if (isClearCurrent)
        {
            TiShiDangQianWuFaYiJianQuDian();
            return;
        }
        if (distanceNum == 0)
        {
            TiShiQingXianCeLiang();
            return;
        }

        int n;
        // n becomes the first table row whose input is empty, and measuring resumes from that row.
        for (n = 0; n < 10; n++)
        {
            if (phy_gao_003_BiaoGeData.instance.BiaoGeTra1.GetChild(2).GetChild(0).GetChild(0).GetChild(2).GetChild(n).GetChild(0).GetComponent<InputField>().text == "")
            {
                break;
            }
        }
        if (n >= 10)
        {
            TiShiWuXuZaiCeLiang();
            return;
        }
        // The tenth marked dot plus the offset must stay on the tape, and no measured dot minus the
        // offset may fall before its start, so every row's two neighbour dots exist.
        if (putNums[9] + distanceNum >= points.Count || putNums.Skip(n).Min() - distanceNum < 0)
        {
            TiShiZuiHouYiGeBiaoZhiDian();
            return;
        }
        isMakePoint = true;
        isRefresh = true;

        for (int o = n; o < putNums.Count; o++)
        {
            celiangPoints.Add(points[putNums[o] - distanceNum]);
            celiangPoints.Add(points[putNums[o] + distanceNum]);
            // The time is 0.04 per unit of offset. The distance is the gap between the two
            // neighbour dots divided by 5 and truncated to four decimals: a gap of 0.12345 gives
            // 246/10000 = 0.0246, and with distanceNum 2 the speed is 0.0246/0.08 = 0.3075.
            celiangTimes[o] = 0.04f * distanceNum;
            celiangDistances[o] = (int)(Vector3.Distance(
                   points[putNums[o] - distanceNum].transform.position,
                       points[putNums[o] + distanceNum].transform.position) * 10000f / 5f) / 10000f;

            celiangSpeed[o] = celiangDistances[o] / celiangTimes[o];
            // Hides two child markers of the measured dot and recolours its label.
            points[putNums[o]].transform.GetChild(1).gameObject.SetActive(false);
            points[putNums[o]].transform.GetChild(2).gameObject.SetActive(false);
            points[putNums[o]].transform.GetChild(0).GetComponent<TextMesh>().color = duckRed.color;
        }

        // Restores earlier measuring dots to black or red by their num flag. The loop walks
        // backward so that removals do not shift indices it has yet to visit.
        for (int i = celiangNums.Count - 1; i >= 0; i--)
        {
            if (points[celiangNums[i]].GetComponent<phy_gao_003_Point>().num == 0)
            {
                points[celiangNums[i]].GetComponent<MeshRenderer>().material = new Material(black);
            }
            else
            {
                points[celiangNums[i]].GetComponent<MeshRenderer>().material = new Material(red);
            }
            points[celiangNums[i]].GetComponent<phy_gao_003_Point>().num1 = 0;
            celiangNums.Remove(celiangNums[i]);
            celiangPoints.Remove(celiangPoints[i]);
        }

        celiang = 10;
        celiangN = 10;
        detalX.SetActive(false);
        TiShiCeLiangWanCheng();
    }

}
