/*
 * Lets the dielectric be dragged and limits where it may go, depending on where it sits relative
 * to the electrostatic machine and the two capacitor plates. Each frame Update zeroes the body's
 * velocity and runs a press/hold/release cycle. That cycle is driven by Lab3D.mouseState and layer
 * 8. It then writes an x range, and sometimes a floor height, into the attached TCControler. SetTC
 * and the inline branches only call Refresh when a bound moves by more than 0.01, so a steady
 * position does not refresh every frame.
 */
using DG.Tweening;
using UnityEngine;

//电介质（可拖动）
public class phy_gao_029_DianJieZhi : MonoBehaviour
{
    bool isMoving = false;
    /// <summary>
    /// Set true only in the between-plates zone and cleared only when the slab is lifted above y
    /// 0.4; the left plate reads it to stop short of the slab.
    /// </summary>
    public bool isBetween = false;
    public Transform cube;
    public Transform nameText;
    public Transform dianRongQiLeft;
    public Transform dianRongQiRight;
    public Transform jingDianJi;
    public float offset;

    public Transform message;

    TCControler tc;
    Rigidbody rb;

    float min;
    float max;

    float x;
    // Start is called before the first frame update
    void Start()
    {
        min = max = x = 0;
        rb = GetComponent<Rigidbody>();
        tc = GetComponent<TCControler>();
        isMoving = false;
        isBetween = false;
        doesChange_TC = false;
    }

    // Update is called once per frame
    void Update()
    {
        rb.velocity = Vector3.zero;

        // The first frame of a press calls StartMove and later frames call OnMove; a release calls
        // StopMove once, because isMoving goes false.
        if (Lab3D.mouseState == 1 && gameObject.layer == 8)
        {
            if (isMoving)
            {
                OnMove();
            }
            else
            {
                isMoving = true;
                StartMove();
            }
        }
        else if (isMoving)
        {
            isMoving = false;
            StopMove();
        }

        // A lifted slab may travel the whole bench range of -1 to 0.4 and rests on the floor at y
        // 0.
        if (transform.position.y > 0.4f)
        {
            isBetween = false;
            if (tc.min.x != -1f || tc.max.x != 0.4f)
            {
                tc.min.x = -1f;
                tc.max.x = 0.4f;
                tc.min.y = 0.0f;
                tc.Refresh();
            }
            return;
        }

        x = transform.position.x;

        // Left of the machine the right bound stays 0.1 short of it and never passes -0.4. For
        // example, with the machine at -0.6 this gives max = Min(-0.4, -0.7) = -0.7.
        if (x >= -1f && x < jingDianJi.position.x)
        {
            max = Mathf.Min(-0.4f, jingDianJi.position.x - 0.1f);
            SetTC(-1, max);
            return;
        }

        if (x >= jingDianJi.position.x && x < dianRongQiLeft.position.x)
        {
            min = Mathf.Max(-0.8f, jingDianJi.position.x + 0.1f);
            max = Mathf.Min(-0.1f, dianRongQiLeft.position.x - offset);
            SetTC(min, max);
            return;
        }

        if (x >= dianRongQiLeft.position.x && x <= dianRongQiRight.position.x)
        {
            isBetween = true;

            // When the plates are 0.085 or less apart, the range collapses to one point just
            // inside the left plate, raised to y 0.13.
            if (dianRongQiRight.position.x - dianRongQiLeft.position.x <= 0.085f)
            {
                float a = dianRongQiLeft.position.x + 0.01f;
                if (Mathf.Abs(tc.min.x - a) > 0.01f)
                {
                    tc.min.x = tc.max.x = a;
                    tc.min.y = 0.13f;
                    tc.Refresh();
                }
            }
            else if (Mathf.Abs(dianRongQiLeft.position.x + offset - tc.min.x) > 0.01f
                || Mathf.Abs(dianRongQiRight.position.x - offset - tc.max.x) > 0.01f)
            {
                tc.min.x = dianRongQiLeft.position.x + offset;
                tc.max.x = dianRongQiRight.position.x - offset;
                tc.min.y = 0.13f;
                tc.Refresh();
            }
            return;
        }

        if (x > dianRongQiRight.position.x && x <= 0.4f)
        {
            min = Mathf.Max(0.1f, dianRongQiRight.position.x + offset);
            SetTC(min, 0.4f);
        }
    }

    bool doesChange_TC = false;
    void SetTC(float xMin,float xMax)
    {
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


        if(doesChange_TC)
        {
            tc.Refresh();
        }

    }

    private void StartMove()
    {
        phy_gao_029.TiShiJieDianChangShu();

        // Only an unrotated cube is lifted and turned, so repeated drags do not keep raising it.
        if (cube.eulerAngles.z != 0) return;

        cube.position += new Vector3(0, 0.15f, 0);

        cube.eulerAngles = new Vector3(0, 0, 90);

        nameText.localPosition = new Vector3(0, 0.2f, 0);
    }

    private void OnMove()
    {
    }

    //鼠标松开，物体停止运动
    void StopMove()
    {
        if (message.gameObject.activeInHierarchy)
        {
            TiShiCtrl.instance.TiShiMess("",0.0f);
        }
        ShowLine.UseObj = null;
        // Returning to layer 0 ends the drag, since Update only moves the slab while the layer is
        // 8.
        gameObject.layer = 0;
    }
}
