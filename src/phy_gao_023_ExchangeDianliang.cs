/*
 * Shows one value on each of two sides, taken either from stored values or from values induced by
 * the qudianqi's distance, depending on whether the two sides are touching. Each frame, Update
 * first writes each side's value into the phy_gao_023_LeftDaoti and phy_gao_023_RightDaoti
 * components. It then reads the qudianqi's value and distances, sets state from the separation
 * that phy_gao_023_ObjectMove reports, and recomputes the ganying values for the next frame.
 * ExchangeDianliangLeft and ExchangDianliangRight are called from outside to share value between
 * the qudianqi and one or both sides, and they write the result back to the qudianqi component.
 * Flags set in one frame, such as isMiddle and isganying, steer later frames and exchanges.
 */
using UnityEngine;

public class phy_gao_023_ExchangeDianliang : MonoBehaviour
{
    public GameObject labCtrl;
    public GameObject left;
    public GameObject right;
    public GameObject qudianqi;
    /// <summary>
    /// Values recomputed from the qudianqi's distance. They are displayed when the stored value is
    /// zero; in state 0 that depends on current_left alone, for both sides.
    /// </summary>
    public float ganying_left;
    public float ganying_right;
    /// <summary>
    /// Stored values left by exchanges or by separation. Unlike the ganying values, they persist
    /// across frames.
    /// </summary>
    public float current_left;
    public float current_right;
    private float current_qudianqi;
    public Transform leftPosition;
    public Transform rightPosition;
    private float distanceLeft;
    private float distanceRight;
    private float distanceLeftX;
    private float distanceRightX;
    /// <summary>
    /// 0 when the separation is at most 0.0343, 1 otherwise; reassigned on every Update.
    /// </summary>
    public int state;
    public bool isMiddle;
    public bool isLeftNull;
    public bool isRightNull;
    /// <summary>
    /// Set while an opposite-sign split is active. dianliangLeft and dianliangRight hold that split
    /// so it can become the stored values on separation.
    /// </summary>
    public bool isganying;
    public float dianliangLeft;
    public float dianliangRight;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The display uses ganying values from the previous frame, because they are recomputed
        // further down in this method.
        if (state == 0)
        {
            // In state 0 both sides follow current_left, so a stored value that exists only on the
            // right still shows the ganying pair.
            if (current_left != 0)
            {
                left.GetComponent<phy_gao_023_LeftDaoti>().current_dianliang_left = current_left;
                right.GetComponent<phy_gao_023_RightDaoti>().current_dianliang_right = current_right;
            }
            else
            {
                left.GetComponent<phy_gao_023_LeftDaoti>().current_dianliang_left = ganying_left;
                right.GetComponent<phy_gao_023_RightDaoti>().current_dianliang_right = ganying_right;
            }
        }
        else
        {
            if (current_left != 0)
            {
                left.GetComponent<phy_gao_023_LeftDaoti>().current_dianliang_left = current_left;
            }
            else
            {
                left.GetComponent<phy_gao_023_LeftDaoti>().current_dianliang_left = ganying_left;
            }
            if (current_right != 0)
            {
                right.GetComponent<phy_gao_023_RightDaoti>().current_dianliang_right = current_right;
            }
            else
            {
                right.GetComponent<phy_gao_023_RightDaoti>().current_dianliang_right = ganying_right;
            }
        }
        current_qudianqi = qudianqi.GetComponent<phy_gao_023_Qudianqi>().current_daidian;
        distanceLeft = Vector3.Distance(qudianqi.transform.position, leftPosition.position);
        distanceRight = Vector3.Distance(qudianqi.transform.position, rightPosition.position);
        distanceLeftX = qudianqi.transform.position.x - leftPosition.position.x;
        distanceRightX = qudianqi.transform.position.x - rightPosition.position.x;
        if(labCtrl.GetComponent<phy_gao_023_ObjectMove>().daotiDistance <= 0.0343f)
        {
            state = 0;
        }
        else
        {
            state = 1;
        }
        if (state == 0)
        {
            // While touching with stored values, both sides are averaged unless isMiddle is set;
            // for example, 4 and -2 become 1 and 1.
            if (current_left != 0 || current_right != 0)
            {
                if (!isMiddle)
                {
                    current_left = (current_right + current_left) / 2;
                    current_right = current_left;
                    isLeftNull = false;
                    isRightNull = false;
                }
            }
            else
            {
                // The reach grows with the qudianqi's magnitude. Lerp clamps the fraction, so the
                // reach runs from 0.1 at zero to 0.25 at max_dianliang; half of max gives 0.175.
                float zhongjian = Mathf.Lerp(0.1f, 0.25f, Mathf.Abs(current_qudianqi) / qudianqi.GetComponent<phy_gao_023_Qudianqi>().max_dianliang);
                // A qudianqi x within -0.02 to 0.03 of the right position counts as aligned, and
                // both sides then get the same sign.
                if (distanceRightX >= -0.02f && distanceRightX <= 0.03f)
                {
                    if (distanceRight <= zhongjian && distanceRight >= 0.075f)
                    {
                        // A linear ramp from 0 at the reach to the full qudianqi value at 0.075.
                        // With a reach of 0.175 and a distance of 0.125, each side gets half of
                        // current_qudianqi.
                        ganying_left = current_qudianqi / (zhongjian - 0.075f) * (zhongjian - distanceRight);
                        ganying_right = ganying_left;
                    }
                    if (distanceRight > zhongjian)
                    {
                        ganying_left = 0;
                        ganying_right = 0;
                    }
                    if (distanceRight < 0.075f)
                    {
                        ganying_left = current_qudianqi;
                        ganying_right = current_qudianqi;
                    }
                    isMiddle = true;
                }
                else
                {
                    // When not aligned, the right side takes the opposite sign of the qudianqi and
                    // the left takes the opposite of the right. The split is also copied for use
                    // on separation.
                    if (distanceRight <= zhongjian && distanceRight >= 0.075f)
                    {
                        ganying_right = -current_qudianqi / (zhongjian - 0.075f) * (zhongjian - distanceRight);
                        ganying_left = -ganying_right;
                        isganying = true;
                        dianliangLeft = ganying_left;
                        dianliangRight = ganying_right;
                    }
                    if (distanceRight > zhongjian)
                    {
                        ganying_left = 0;
                        ganying_right = 0;
                        isganying = false;
                    }
                    if (distanceRight < 0.075f)
                    {
                        ganying_left = current_qudianqi;
                        ganying_right = -current_qudianqi;
                        isganying = true;
                        dianliangLeft = ganying_left;
                        dianliangRight = ganying_right;
                    }
                    isMiddle = false;
                }
                isLeftNull = false;
                isRightNull = false;
            }
        }
        if (state == 1)
        {
            if (current_left != 0)
            {
                isLeftNull = false;
            }
            if (current_right != 0)
            {
                isRightNull = false;
            }
            // Separating while a split is active turns the copy into stored values, so both sides
            // keep their opposite values afterwards.
            if (isganying)
            {
                current_left = dianliangLeft;
                current_right = dianliangRight;
                isganying = false;
            }
            if (isMiddle)
            {
                // This reach tops out at 0.15, and each side is ramped by its own distance.
                float zhongjian = Mathf.Lerp(0.1f, 0.15f, Mathf.Abs(current_qudianqi) / qudianqi.GetComponent<phy_gao_023_Qudianqi>().max_dianliang);
                if (distanceRight <= zhongjian && distanceRight >= 0.075f)
                {
                    ganying_right = current_qudianqi / (zhongjian - 0.075f) * (zhongjian - distanceRight);
                }
                if (distanceLeft <= zhongjian && distanceLeft >= 0.075f)
                {
                    ganying_left = current_qudianqi / (zhongjian - 0.075f) * (zhongjian - distanceLeft);
                }
                if (distanceRight > zhongjian)
                {
                    ganying_right = 0;
                }
                if (distanceLeft > zhongjian)
                {
                    ganying_left = 0;
                }
                if (distanceRight < 0.075f)
                {
                    ganying_right = current_qudianqi;
                }
                if (distanceLeft < 0.075f)
                {
                    ganying_left = current_qudianqi;
                }
            }
            // Flags a side that has neither a stored nor an induced value. The flag is cleared
            // only when that side gets a stored value or by the state 0 branches.
            if (current_left == 0 && ganying_left == 0)
            {
                isLeftNull = true;
            }
            if (current_right == 0 && ganying_right == 0)
            {
                isRightNull = true;
            }
            // A flagged right side is induced with the opposite sign of the qudianqi, using the
            // same 0.15-capped reach.
            if (isRightNull)
            {
                float zhongjian = Mathf.Lerp(0.1f, 0.15f, Mathf.Abs(current_qudianqi) / qudianqi.GetComponent<phy_gao_023_Qudianqi>().max_dianliang);
                if (distanceRight <= zhongjian && distanceRight >= 0.075f)
                {
                    ganying_right = -current_qudianqi / (zhongjian - 0.075f) * (zhongjian - distanceRight);
                }
                if (distanceRight > zhongjian)
                {
                    ganying_right = 0;
                }
                if (distanceRight < 0.075f)
                {
                    ganying_right = -current_qudianqi;
                }
            }
        }
    }


    /// <summary>
    /// Splits the sum of current_qudianqi, as last read by Update, and current_left evenly, with
    /// max_dianliang as the cap. In state 0 the pair is averaged first and the right side mirrors
    /// the result. In state 1 only the left ganying value is cleared.
    /// </summary>
    public void ExchangeDianliangLeft()
    {
        isganying = false;
        if(state == 0)
        {
            current_left =(current_right+current_left)/2;
            current_right = current_left;
            
        }
        else if(state == 1)
        {
            ganying_left = 0;
        }
        float a = (current_qudianqi + current_left) / 2;
        if (a > qudianqi.GetComponent<phy_gao_023_Qudianqi>().max_dianliang)
        {
            float c = a - qudianqi.GetComponent<phy_gao_023_Qudianqi>().max_dianliang;
            current_left = a + c;
            if (state == 0)
            {
                current_right = current_left;
            }
            current_qudianqi = qudianqi.GetComponent<phy_gao_023_Qudianqi>().max_dianliang;
        }
        else
        {
            // For example, a qudianqi of 6 and a left of 2 both become 4.
            current_left = a;
            if (state == 0)
            {
                current_right = current_left;
            }
            current_qudianqi = a;
        }
        qudianqi.GetComponent<phy_gao_023_Qudianqi>().current_daidian = current_qudianqi;
    }


    public void ExchangDianliangRight()
    {
        isganying = false;
        // Unlike the left method, this one rereads the qudianqi value before splitting.
        current_qudianqi = qudianqi.GetComponent<phy_gao_023_Qudianqi>().current_daidian;
        if (state == 0)
        {
            // In state 0 the qudianqi and both sides share the total: half goes to the qudianqi
            // and a quarter to each side. For example, 6, 1 and 1 become 4, 2 and 2.
            float a = (current_qudianqi + current_right + current_left) / 2;
            if (a > qudianqi.GetComponent<phy_gao_023_Qudianqi>().max_dianliang)
            {
                float b = a - qudianqi.GetComponent<phy_gao_023_Qudianqi>().max_dianliang;
                current_right = (a + b) / 2;
                current_left = (a + b) / 2;
                current_qudianqi = qudianqi.GetComponent<phy_gao_023_Qudianqi>().max_dianliang;
            }
            else
            {
                current_right = a / 2;
                current_left = current_right;
                current_qudianqi = a;
            }
            qudianqi.GetComponent<phy_gao_023_Qudianqi>().current_daidian = current_qudianqi;
            ganying_left = 0;
            ganying_right = 0;
        }
        else if (state == 1)
        {
            // In state 1 only the right side and the qudianqi share, just as in the left method.
            float c = (current_qudianqi + current_right) / 2;
            if (c > qudianqi.GetComponent<phy_gao_023_Qudianqi>().max_dianliang)
            {
                float d = c - qudianqi.GetComponent<phy_gao_023_Qudianqi>().max_dianliang;
                current_right = c + d;
                current_qudianqi = qudianqi.GetComponent<phy_gao_023_Qudianqi>().max_dianliang;
                qudianqi.GetComponent<phy_gao_023_Qudianqi>().current_daidian = qudianqi.GetComponent<phy_gao_023_Qudianqi>().max_dianliang;
            }
            else
            {
                current_right = c;
                current_qudianqi = c;
                qudianqi.GetComponent<phy_gao_023_Qudianqi>().current_daidian = c;
            }
            ganying_right = 0;
        }
    }
}
