/*
 * Turns the connection state of two leads and the positions of the linked parts into a needle
 * rotation. Trigger events from a companion object fill the up and down slots. Each frame
 * CalculateValue turns those slots and positions into a target angle, and ShowValue eases the
 * needle toward it. Update also narrows the x range of the attached TCControler so this object
 * stays clear of the other parts.
 */
using UnityEngine;
using DG.Tweening;

public class phy_gao_029_JingDianQi : MonoBehaviour
{
    public phy_gao_029_LineMgr1 line1;
    public phy_gao_029_LineMgr1 line2;

    public phy_gao_029_DianRongQiRight dianRongQiRight;
    public phy_gao_029_DianRongQiLeft dianRongQiLeft;
    public phy_gao_029_DianJieZhi dianJieZhi;

    /// <summary>
    /// Slot for the lead that was above 0.244 on entry, and slot for one below it. Each slot holds
    /// at most one lead until that lead exits.
    /// </summary>
    private State up = State.none;
    private State down = State.none;

    /// <summary>
    /// Terms summed into value. All five, a1 included, are reset at the start of every
    /// CalculateValue call.
    /// </summary>
    public float a1;
    private float a2 = 0;
    private float a3 = 0;
    private float a4 = 0;
    private float a5 = 0;

    /// <summary>
    /// Target needle z angle in degrees, rebuilt each frame by CalculateValue.
    /// </summary>
    private float value = 0f;
    public Transform zhiZhen;
    public Vector3 posZheng, rotZheng, posFu, rotFu;

    private bool isMoving = false;
    private TCControler tc;
    private Rigidbody rb;
    private float min = 0;
    private float max = 0;
    private bool doesChange_TC;

    void Start()
    {
        rb = GetComponent<Rigidbody>();
        min = 0;
        max = 0;

        zhiZhen.localEulerAngles = Vector3.zero;

        up = down = State.none;

        value = 0;
        isMoving = false;
        tc = GetComponent<TCControler>();
    }

    // Update is called once per frame
    void Update()
    {
        // Zeroing velocity each frame keeps the physics body from carrying the object along.
        rb.velocity = Vector3.zero;

        CalculateValue();

        // mouseState 1 on layer 8 marks this object as being dragged. When that ends, the layer
        // returns to 0 and ShowLine.UseObj is released.
        if (Lab3D.mouseState == 1 && gameObject.layer == 8)
        {
            if (!isMoving)
            {
                isMoving = true;
            }
        }
        else if (isMoving)
        {
            isMoving = false;
            gameObject.layer = 0;
            ShowLine.UseObj = null;
        }

        // The upper x bound never exceeds 0 and stays 0.05 left of dianRongQiLeft. The lower bound
        // is -1 unless dianJieZhi is low and to the left.
        if (dianJieZhi.transform.position.y > 0.4f)
        {
            max = Mathf.Min(0, dianRongQiLeft.transform.position.x - 0.05f);
            SetTC(-1, max);
        }
        else if (dianJieZhi.transform.position.x < transform.position.x)
        {
            min = Mathf.Max(-0.87f, dianJieZhi.transform.position.x + 0.1f);
            max = Mathf.Min(0, dianRongQiLeft.transform.position.x - 0.05f);
            SetTC(min, max);
        }
        else
        {
            // Example: dianRongQiLeft at x = -0.2 and dianJieZhi at x = 0.05 give max = min(0,
            // -0.05, -0.25) = -0.25.
            max = Mathf.Min(new float[] { 0, dianJieZhi.transform.position.x - 0.1f, dianRongQiLeft.transform.position.x - 0.05f });
            SetTC(-1, max);
        }
    }

    public void CalculateValue()
    {
        a4 = a3 = a2 = a1 = a5 = 0;
        if (up == State.line1)
        {
            if (dianRongQiRight.doesDaiDian)
            {
                a1 = 45;

                float distance = dianRongQiRight.transform.position.x - dianRongQiLeft.transform.position.x;
                if (down == State.line2)
                {
                    if (distance <= 0.2f)
                    {
                        // Example: distance 0.1 gives 15 - 0.1 * 5 * 15 = 7.5. Distance 0 gives 15
                        // and 0.2 gives 0, so a2 grows as the parts close in.
                        a2 = 15 - (distance * 5 * (90f / 6));

                        a2 = Mathf.Clamp(a2, 0, 15);

                        // Vertical and z offsets of the right part add to the reading. A y gap of
                        // 0.1 alone gives 0.1 * 6.25 * 15 = 9.375, and the total is capped at 30.
                        a3 = Mathf.Abs(dianRongQiRight.transform.position.y - dianRongQiLeft.transform.position.y) * 6.25f * (90f / 6f);
                        a3 += (Mathf.Abs(dianRongQiRight.transform.position.z) / 0.14f * (90f / 6f));
                        a3 = Mathf.Clamp(a3, 0, 30);

                        // Avoids division by zero when maxDeg is 0; otherwise the turn ratio adds
                        // up to 10.
                        if (dianRongQiRight.maxDeg != 0)
                        {
                            a4 = Mathf.Abs(dianRongQiRight.deg) / dianRongQiRight.maxDeg * 10;
                        }
                        else
                        {
                            a4 = 0;
                        }

                        a4 = Mathf.Clamp(a4, 0, 10);

                        if (dianJieZhi.isBetween)
                        {
                            // Midpoint of the two parts' heights, raised by 0.4. An offset of 0.27
                            // from it already reaches the 15 cap.
                            float middle = (dianRongQiLeft.transform.position.y + dianRongQiRight.transform.position.y) * 0.5f + 0.4f;
                            float a = Mathf.Abs(dianJieZhi.transform.position.y - middle);
                            a5 = a / 0.27f * (90 / 6);

                            a5 = Mathf.Clamp(a5, 0, 15);
                        }
                    }
                }
            }
        }
        else if (up == State.line2)
        {
            // With line2 on top, the reading is dianRongQiLeft.fuValue alone and no other term
            // applies.
            if (dianRongQiLeft.doesDaiDian)
            {
                a1 = dianRongQiLeft.fuValue;
            }
        }

        // Example: a1 45, a2 7.5, a3 9.375, a4 0 and a5 0 give 46.875.
        value = a1 - a2 + a3 + a4 - a5;
        ShowValue();
    }

    public void ShowValue()
    {
        Vector3 angles = zhiZhen.localEulerAngles;
        // The 0.1 tolerance stops endless tiny updates. Each frame covers 3% of the remaining gap,
        // so the needle eases in rather than snapping.
        if (Mathf.Abs(angles.z - value) > 0.1f)
        {
            zhiZhen.localEulerAngles = Vector3.Lerp(angles, new Vector3(0, 0, value), 0.03f);
        }
    }

    void SetTC(float xMin, float xMax)
    {
        // Writes only bounds that moved by more than 0.01, and calls Refresh once, only if
        // something changed.
        doesChange_TC = false;

        if (Mathf.Abs(tc.min.x - xMin) > 0.01f)
        {
            doesChange_TC = true;
            tc.min.x = xMin;
        }

        if (Mathf.Abs(tc.max.x - xMax) > 0.01f)
        {
            doesChange_TC = true;
            tc.max.x = xMax;
        }

        if (doesChange_TC)
        {
            tc.Refresh();
        }
    }

    /// <summary>
    /// Forwards ChuMo to the part matching the lead in the up slot, and does nothing when that slot
    /// is empty.
    /// </summary>
    public void ChuMo()
    {
        switch (up)
        {
            case State.line1:
                dianRongQiRight.ChuMo();
                break;
            case State.line2:
                dianRongQiLeft.ChuMo();
                break;
            default:
                break;
        }
    }

    public void TriggerEnter(Collider other)
    {
        // Contacts are ignored while this object is dragged, so sliding past a lead does not
        // connect it.
        if (Lab3D.mouseState == 1 && gameObject.layer == 8)
            return;

        float y = other.transform.position.y;
        // Above 0.244 the lead counts as up, otherwise as down. A slot that is already filled
        // ignores new leads.
        if (y > 0.244f)
        {
            if (up != State.none)
                return;

            if (other.name == Lab3D.LINE1)
            {
                up = State.line1;
                line1.EnterUp();
                // CheckState runs only on the two events that can complete the line1-up,
                // line2-down pairing.
                CheckState();
            }
            else if (other.name == Lab3D.LINE2)
            {
                up = State.line2;
                line2.EnterUp();
                value = 10;
            }
        }
        else
        {
            if (down != State.none)
                return;

            if (other.name == Lab3D.LINE1)
            {
                down = State.line1;
                line1.EnterDown();
                // Connecting line1 below calls QuDian on a charged dianRongQiRight, then
                // phy_gao_029.TiShiChongXinChongDian.
                if (dianRongQiRight.doesDaiDian)
                {
                    dianRongQiRight.QuDian();
                    phy_gao_029.TiShiChongXinChongDian();
                }
            }
            else if (other.name == Lab3D.LINE2)
            {
                down = State.line2;
                line2.EnterDown();
                CheckState();
            }
        }
    }

    public void TriggerExit(Collider other)
    {
        // The same drag check keeps leads attached while this object is moved.
        if (Lab3D.mouseState == 1 && gameObject.layer == 8)
            return;

        // Exit uses the same height split as entry, so a lead is classed the same way when
        // leaving.
        if (other.transform.position.y > 0.244f)
        {
            if (other.name == Lab3D.LINE1)
            {
                // A slot clears only if it holds this lead, so exits of leads that never entered
                // it are ignored.
                if (up == State.line1)
                {
                    up = State.none;
                    line1.ExitUpDown();
                }
            }
            else if (other.name == Lab3D.LINE2)
            {
                if (up == State.line2)
                {
                    up = State.none;
                    line2.ExitUpDown();
                    value = 0;
                }
            }
        }
        else
        {
            if (other.name == Lab3D.LINE1)
            {
                if (down == State.line1)
                {
                    down = State.none;
                    line1.ExitUpDown();
                }
            }
            else if (other.name == Lab3D.LINE2)
            {
                if (down == State.line2)
                {
                    down = State.none;
                    line2.ExitUpDown();
                }
            }
        }
    }

    public void CheckState()
    {
        // Step 3 starts only from step 2 and only with line1 up and line2 down.
        if(phy_gao_029.instance.step == phy_gao_029.Step.step2)
        {
            if (up == State.line1 && down == State.line2)
            { phy_gao_029.instance.StartStep3(); }
        }
    }

    private enum State
    {
        none = 0,
        line1 = 1,
        line2 = 2,
    }
}
