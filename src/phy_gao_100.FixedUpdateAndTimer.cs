/*
 * Times two bodies, left and right, as they cross zones of width zheGuangPian centred on
 * leftJiGuang and rightJiGuang, and shows the times on a four-digit segment display. FixedUpdate
 * runs a separate latched timer per body for each phase: t11 and t21 while isPengZhuang is false,
 * t12 and t22 once it is true. While a body is inside a zone, its timer grows each physics step
 * and is displayed live. When the body leaves, the shown value becomes |zheGuangPian / velocity|
 * and the timer's isRecord flag latches. SetNumber and ShowNumber share one display, so whichever
 * timer updates last in a step is what it shows.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class phy_gao_100 : MonoBehaviour
{
    /// <summary>
    /// Nothing runs until isStart is set. Within a step the left body is handled before the right,
    /// so if both update, the right body's value is the one left on the shared display.
    /// </summary>
    void FixedUpdate()
    {
        if (!isStart)
        {
            return;
        }

        // The branch picks the phase. After the switch, speeds come from v1Late and v2Late; before
        // it, from the sliders.
        if (isPengZhuang)
        {
            if (!isRecordT12)
            {
                // A zone spans centre ± zheGuangPian/2 with open bounds. For example, with a
                // centre of 2.0 and a width of 0.4, x must lie strictly between 1.8 and 2.2.
                if (((left.position.x > leftJiGuang.position.x - 0.5f * zheGuangPian) && (left.position.x < leftJiGuang.position.x + 0.5f * zheGuangPian))
                    || ((left.position.x > rightJiGuang.position.x - 0.5f * zheGuangPian) && (left.position.x < rightJiGuang.position.x + 0.5f * zheGuangPian)))
                {
                    if (v1Late != 0)
                    {
                        // Each step inside adds half the fixed step. With a 0.02 s step, that is
                        // 0.01 s per step. Steps are skipped while v1Late is 0, so a body with
                        // zero recorded speed never starts this timer.
                        t12 += Time.fixedDeltaTime / 2;
                        leftText2.text = string.Format("{0:f3}", t12);
                        leftText2.gameObject.SetActive(true);
                        SetNumber(t12);
                    }
                }
                else if (t12 > 0)
                {
                    // The body has left a zone with time on the clock, but there is no speed to
                    // divide by. The label is blanked and the display shows 0, and isRecordT12
                    // stays false so the timer can still change.
                    if (v1Late == 0)
                    {
                        leftText2.text = "";
                        SetNumber(0f);
                    }
                    else
                    {
                        isRecordT12 = true;
                        // The latched value is the zone width over the speed, not the accumulated
                        // steps. For a width of 0.1 and v1Late of -0.5, it shows 0.200. Abs makes
                        // either direction positive.
                        leftText2.text = string.Format("{0:f3}", Mathf.Abs(zheGuangPian / v1Late));
                        leftText2.gameObject.SetActive(true);
                        SetNumber(Mathf.Abs(zheGuangPian / v1Late));
                    }
                }
                else if (leftRigid.velocity.x > 0.0001f)
                {
                    // This case is reached only when t12 is still 0, so no step has fallen inside
                    // a zone. Moving right, it latches if leftPengZhuangBackPosX lies left of the
                    // left zone and the body is now right of it. It also latches if that position
                    // lies between the zones and the body is now past the right zone.
                    if (((leftPengZhuangBackPosX < leftJiGuang.position.x - 0.5f * zheGuangPian) && (left.position.x > leftJiGuang.position.x + 0.5f * zheGuangPian))
                        || ((leftPengZhuangBackPosX > leftJiGuang.position.x + 0.5f * zheGuangPian) && (leftPengZhuangBackPosX < rightJiGuang.position.x - 0.5f * zheGuangPian) && (left.position.x > rightJiGuang.position.x + 0.5f * zheGuangPian)))
                    {
                        isRecordT12 = true;
                        leftText2.text = string.Format("{0:f3}", Mathf.Abs(zheGuangPian / v1Late));
                        leftText2.gameObject.SetActive(true);
                        SetNumber(Mathf.Abs(zheGuangPian / v1Late));
                    }
                }
                else if (leftRigid.velocity.x < -0.0001f)
                {
                    // This mirrors the case above for leftward motion: the right zone is passed
                    // from its right side, or the left zone is passed starting from between the
                    // zones. The ±0.0001 velocity thresholds leave a near-stationary body in
                    // neither branch.
                    if (((leftPengZhuangBackPosX > rightJiGuang.position.x + 0.5f * zheGuangPian) && (left.position.x < rightJiGuang.position.x - 0.5f * zheGuangPian))
                        || ((leftPengZhuangBackPosX > leftJiGuang.position.x + 0.5f * zheGuangPian) && (leftPengZhuangBackPosX < rightJiGuang.position.x - 0.5f * zheGuangPian) && (left.position.x < leftJiGuang.position.x - 0.5f * zheGuangPian)))
                    {
                        isRecordT12 = true;
                        leftText2.text = string.Format("{0:f3}", Mathf.Abs(zheGuangPian / v1Late));
                        leftText2.gameObject.SetActive(true);
                        SetNumber(Mathf.Abs(zheGuangPian / v1Late));
                    }
                }
            }

            if (!isRecordT22)
            {
                // The right body repeats the left body's logic, using t22, v2Late, rightRigid and
                // rightPengZhuangBackPosX. The two timers are fully independent.
                if (((right.position.x > leftJiGuang.position.x - 0.5f * zheGuangPian) && (right.position.x < leftJiGuang.position.x + 0.5f * zheGuangPian))
                    || ((right.position.x > rightJiGuang.position.x - 0.5f * zheGuangPian) && (right.position.x < rightJiGuang.position.x + 0.5f * zheGuangPian)))
                {
                    if (v2Late != 0)
                    {
                        t22 += Time.fixedDeltaTime / 2;
                        rightText2.text = string.Format("{0:f3}", t22);
                        rightText2.gameObject.SetActive(true);
                        SetNumber(t22);
                    }
                }
                else if (t22 > 0)
                {
                    if (v2Late == 0)
                    {
                        rightText2.text = "";
                        SetNumber(0f);
                    }
                    else
                    {
                        isRecordT22 = true;
                        rightText2.text = string.Format("{0:f3}", Mathf.Abs(zheGuangPian / v2Late));
                        rightText2.gameObject.SetActive(true);
                        SetNumber(Mathf.Abs(zheGuangPian / v2Late));
                    }
                }
                else if (rightRigid.velocity.x > 0.0001f)
                {
                    if (((rightPengZhuangBackPosX < leftJiGuang.position.x - 0.5f * zheGuangPian) && (right.position.x > leftJiGuang.position.x + 0.5f * zheGuangPian))
                        || ((rightPengZhuangBackPosX > leftJiGuang.position.x + 0.5f * zheGuangPian) && (rightPengZhuangBackPosX < rightJiGuang.position.x - 0.5f * zheGuangPian) && (right.position.x > rightJiGuang.position.x + 0.5f * zheGuangPian)))
                    {
                        isRecordT22 = true;
                        rightText2.text = string.Format("{0:f3}", Mathf.Abs(zheGuangPian / v2Late));
                        rightText2.gameObject.SetActive(true);
                        SetNumber(Mathf.Abs(zheGuangPian / v2Late));
                    }
                }
                else if (rightRigid.velocity.x < -0.0001f)
                {
                    if (((rightPengZhuangBackPosX > rightJiGuang.position.x + 0.5f * zheGuangPian) && (right.position.x < rightJiGuang.position.x - 0.5f * zheGuangPian))
                        || ((rightPengZhuangBackPosX > leftJiGuang.position.x + 0.5f * zheGuangPian) && (rightPengZhuangBackPosX < rightJiGuang.position.x - 0.5f * zheGuangPian) && (right.position.x < leftJiGuang.position.x - 0.5f * zheGuangPian)))
                    {
                        isRecordT22 = true;
                        rightText2.text = string.Format("{0:f3}", Mathf.Abs(zheGuangPian / v2Late));
                        rightText2.gameObject.SetActive(true);
                        SetNumber(Mathf.Abs(zheGuangPian / v2Late));
                    }
                }
            }
        }
        else
        {
            // Before the switch there is no stationary-speed guard and no skipped-zone check. Only
            // time spent inside a zone, followed by leaving it, latches a value.
            if (!isRecordT11)
            {
                if (((left.position.x > leftJiGuang.position.x - 0.5f * zheGuangPian) && (left.position.x < leftJiGuang.position.x + 0.5f * zheGuangPian))
                    || ((left.position.x > rightJiGuang.position.x - 0.5f * zheGuangPian) && (left.position.x < rightJiGuang.position.x + 0.5f * zheGuangPian)))
                {
                    // The timer runs whenever the body is inside either zone, whatever its speed.
                    t11 += Time.fixedDeltaTime / 2;
                    leftText1.text = string.Format("{0:f3}", t11);
                    leftText1.gameObject.SetActive(true);
                    SetNumber(t11);
                }
                else if (t11 > 0)
                {
                    // The latched time uses the current v1Slider value as the speed. If the slider
                    // is moved during the crossing, the result reflects the new setting.
                    isRecordT11 = true;
                    leftText1.text = string.Format("{0:f3}", Mathf.Abs(zheGuangPian / v1Slider.value));
                    leftText1.gameObject.SetActive(true);
                    SetNumber(Mathf.Abs(zheGuangPian / v1Slider.value));
                }
            }

            if (!isRecordT21)
            {
                if (((right.position.x > leftJiGuang.position.x - 0.5f * zheGuangPian) && (right.position.x < leftJiGuang.position.x + 0.5f * zheGuangPian))
                    || ((right.position.x > rightJiGuang.position.x - 0.5f * zheGuangPian) && (right.position.x < rightJiGuang.position.x + 0.5f * zheGuangPian)))
                {
                    t21 += Time.fixedDeltaTime / 2;
                    rightText1.text = string.Format("{0:f3}", t21);
                    rightText1.gameObject.SetActive(true);
                    SetNumber(t21);
                }
                else if (t21 > 0)
                {
                    isRecordT21 = true;
                    rightText1.text = string.Format("{0:f3}", Mathf.Abs(zheGuangPian / v2Slider.value));
                    rightText1.gameObject.SetActive(true);
                    SetNumber(Mathf.Abs(zheGuangPian / v2Slider.value));
                }
            }
        }
    }

    /// <summary>
    /// Fills four digit positions and picks one of three point objects by magnitude, so at most
    /// four significant digits show. Values at or below 9.999 use the f3 layout. A value of 0 shows
    /// as 0.000 with point1 lit.
    /// </summary>
    void SetNumber(float value)
    {
        char[] number;
        // Above 999.9 the value is truncated to an integer with no point. For example, 1234.7
        // shows as 1234. Only the first four characters are read.
        if (value > 999.9f)
        {
            number = ((int)value).ToString().ToCharArray();
            point1.gameObject.SetActive(false);
            point2.gameObject.SetActive(false);
            point3.gameObject.SetActive(false);
            ShowNumber(0, int.Parse(number[0].ToString()));
            ShowNumber(1, int.Parse(number[1].ToString()));
            ShowNumber(2, int.Parse(number[2].ToString()));
            ShowNumber(3, int.Parse(number[3].ToString()));
        }
        else
        {
            if(value > 99.99f)
            {
                // In the 100 to 999.9 range there is one decimal. For 123.45, "123.5" gives
                // characters 0, 1, 2 and 4, skipping the point at index 3, and point3 is lit.
                number = value.ToString("f1").ToCharArray();
                point1.gameObject.SetActive(false);
                point2.gameObject.SetActive(false);
                point3.gameObject.SetActive(true);
                ShowNumber(0, int.Parse(number[0].ToString()));
                ShowNumber(1, int.Parse(number[1].ToString()));
                ShowNumber(2, int.Parse(number[2].ToString()));
                ShowNumber(3, int.Parse(number[4].ToString()));
            }
            else
            {
                if (value > 9.999f)
                {
                    // In the 10 to 99.99 range there are two decimals. For 12.345, "12.35" gives
                    // characters 0, 1, 3 and 4, with point2 lit between the second and third
                    // digits.
                    number = value.ToString("f2").ToCharArray();
                    point1.gameObject.SetActive(false);
                    point2.gameObject.SetActive(true);
                    point3.gameObject.SetActive(false);
                    ShowNumber(0, int.Parse(number[0].ToString()));
                    ShowNumber(1, int.Parse(number[1].ToString()));
                    ShowNumber(2, int.Parse(number[3].ToString()));
                    ShowNumber(3, int.Parse(number[4].ToString()));
                }
                else
                {
                    // Otherwise three decimals are used. For 0.2, "0.200" gives characters 0, 2, 3
                    // and 4, with point1 lit after the first digit.
                    number = value.ToString("f3").ToCharArray();
                    point1.gameObject.SetActive(true);
                    point2.gameObject.SetActive(false);
                    point3.gameObject.SetActive(false);
                    ShowNumber(0, int.Parse(number[0].ToString()));
                    ShowNumber(1, int.Parse(number[2].ToString()));
                    ShowNumber(2, int.Parse(number[3].ToString()));
                    ShowNumber(3, int.Parse(number[4].ToString()));
                }
            }
        }

    }

    /// <summary>
    /// Draws one digit at position count, 0 to 3, which is a child of go_Num_JiShi. That child's
    /// first seven children, 0 to 6, are the segments.
    /// </summary>
    void ShowNumber(int count,int number)
    {
        Transform trans = go_Num_JiShi.transform.GetChild(count);
        GameObject go;
        int i = 0;
        while (i <= 6)
        {
            go = trans.GetChild(i).gameObject;
            // record_Numbers is indexed by digit value and then segment index. A true entry means
            // that segment is active for that digit.
            if (record_Numbers[number,i])
            {
                // SetActive is called only when the state actually differs, so repeated calls each
                // physics step leave unchanged segments untouched.
                if (!go.activeSelf)
                {
                    go.SetActive(true);
                }
            }
            else
            {
                if(go.activeSelf)
                {
                    go.SetActive(false);
                }
            }
            i++;
        }
    }
}
