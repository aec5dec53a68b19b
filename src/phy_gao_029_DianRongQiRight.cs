/*
 * Drives a movable plate in a Unity scene that the user slides along z and tilts about its rotate
 * child. Pointer handlers only set flags, and Update turns them into motion each frame. Update
 * also sets maxDeg from the x gap to dianRongQiLeft, and keeps the TCControler min.x and max.x
 * limits in step with deg and nearby transforms. Trigger contact with "dianji(Clone)" sets
 * doesJieChu; together with qiDianJi.dianHe this leads Update to call DaiDian and possibly advance
 * phy_gao_029 to step2. FixedUpdate clears velocity every physics step.
 */
using UnityEngine;
using UnityEngine.UI;

public class phy_gao_029_DianRongQiRight : MonoBehaviour
{
    public bool doesDaiDian;
    public bool doesJieChu;
    public Transform zuoChuDian;
    public Transform dianHe;
    /// <summary>
    /// Set by PointerDown and cleared by PointerUp. Update checks up before down and left before
    /// right, so if both of a pair are held only the first one acts.
    /// </summary>
    bool isUp, isDown, isLeft, isRight;
    public Text showText, vrShowText;
    public Transform rotate;
    public float rotateSpeed;
    public float deg;//旋转角度
    public float maxDeg;//最大旋转角度
    public float moveSpeed;
    public float maxLength;
    bool isMoving;
    public phy_gao_029_QiDianJi qiDianJi;
    public phy_gao_029_DianRongQiLeft dianRongQiLeft;
    public phy_gao_029_JingDianQi jingDianQi;
    public phy_gao_029_DianJieZhi dianJieZhi;
    public phy_gao_029_LineMgr1 line1;
    public Transform leftDianCha;

    TCControler tc;
    Rigidbody rb;

    private void Start()
    {
        tc = GetComponent<TCControler>();
        rb = GetComponent<Rigidbody>();

        doesDaiDian = false;
        doesJieChu = false;
        isRight = isLeft = isDown = isUp = false;
        deg = 0;
        isMoving = false;

        dianHe.gameObject.SetActive(false);
        showText.gameObject.SetActive(false);
        vrShowText.gameObject.SetActive(false);

        min = 0f;
        max = 0f;
    }

    /// <summary>
    /// min is only ever zeroed in Start, while max is recomputed every Update before it is pushed
    /// to tc.
    /// </summary>
    float min, max;
    private void Update()
    {
        // Reapplies deg every frame, so the tilt is shown even when no rotate button is held.
        rotate.localEulerAngles = new Vector3(0, 0, deg);

        // While mouse state 1 holds and the object is on layer 8, gravity is off. On release the
        // layer goes back to 0, ShowLine.UseObj is cleared and gravity returns. The last branch
        // turns gravity back on in any other case.
        if (Lab3D.mouseState == 1 && base.gameObject.layer == 8)
        {
            if (!isMoving)
            {
                isMoving = true;
                rb.useGravity = false;
            }
        }
        else if (isMoving)
        {
            isMoving = false;
            base.gameObject.layer = 0;
            ShowLine.UseObj = null;
            rb.useGravity = true;
        }
        else if (!rb.useGravity)
        {
            rb.useGravity = true;
        }

        if (isUp)
        {
            MoveBanZi(1);
        }
        else if (isDown)
        {
            MoveBanZi(-1);
        }

        if (isLeft)
        {
            RotateBanZi(-1);
        }
        else if (isRight)
        {
            RotateBanZi(1);
        }

        // v1 is the x gap to the left plate and picks the tilt limit. For example, v1 = 0.07 falls
        // in (0.063, 0.083], so maxDeg = 15. At v1 == 0 no branch matches, so maxDeg keeps its
        // last value.
        float v1 = Mathf.Abs(base.transform.position.x - dianRongQiLeft.transform.position.x);
        if (v1 > 0 && v1 <= 0.05f)
        {
            maxDeg = 0;
        }
        else if (v1 > 0.05f && v1 <= 0.063f)
        {
            maxDeg = 7.5f;
        }
        else if (v1 > 0.063f && v1 <= 0.083f)
        {
            maxDeg = 15;
        }
        else if (v1 > 0.083f && v1 <= 0.094f)
        {
            maxDeg = 22.5f;
        }
        else if (v1 > 0.094f)
        {
            maxDeg = 30;
        }

        // At zero tilt, min.x sits 0.01 past the dielectric when it is between the plates, or
        // 0.036 past the left plate otherwise, and never below -0.3.
        if (deg == 0)
        {
            if (dianJieZhi.isBetween)
            {
                SetTC(Mathf.Max(dianJieZhi.transform.position.x + 0.01f, -0.3f));
            }
            else
            {
                SetTC(Mathf.Max(dianRongQiLeft.transform.position.x + 0.036f, -0.3f));
            }
        }
        else
        {
            // When tilted, min.x is the left plate x plus the offset for the angle band. For
            // example, deg = -10 gives dis1 = 10, band (7.5, 15], so min.x = currX + 0.063. An
            // angle above 30 matches no band and leaves min.x unchanged.
            float dis1 = Mathf.Abs(deg);
            float currX = dianRongQiLeft.transform.position.x;
            if (dis1 > 0 && dis1 <= 7.5f)
            {
                SetTC(currX + 0.05f);
            }
            else if (dis1 > 7.5f && dis1 <= 15)
            {
                SetTC(currX + 0.063f);
            }
            else if (dis1 > 15 && dis1 <= 22.5f)
            {
                SetTC(currX + 0.083f);
            }
            else if (dis1 > 22.5f && dis1 <= 30)
            {
                SetTC(currX + 0.094f);
            }
        }

        // max.x is the smallest of zuoChuDian.x - 0.0052, leftDianCha.x - 0.005 and 0.5. It is
        // only written to tc when it moves by more than 0.01, so Refresh does not run on every
        // frame.
        max = Mathf.Min(zuoChuDian.position.x - 0.0052f, leftDianCha.position.x - 0.005f);
        max = Mathf.Min(max, 0.5f);
        if (Mathf.Abs(tc.max.x - max) > 0.01f)
        {
            tc.max.x = max;
            tc.Refresh();
        }

        // If the plate has passed zuoChuDian on x, it is pushed back 0.0052 each frame until it is
        // no longer past it.
        if (base.transform.position.x > zuoChuDian.position.x)
        {
            Vector3 pos = base.transform.position;
            pos.x -= 0.0052f;
            base.transform.position = pos;
        }

        // doesDaiDian blocks repeats, so this runs once per charge. If line1 is down, the prompt
        // is shown instead and no charge is applied.
        if (!doesDaiDian && qiDianJi.dianHe && doesJieChu)
        {
            if (line1.state == phy_gao_029_LineMgr1.State.down)
            {
                phy_gao_029.TiShiDuanKaiLianJie();
            }
            else
            {
                DaiDian();
                if (phy_gao_029.instance.step == phy_gao_029.Step.step1 && v1 <= 0.19f)
                {
                    phy_gao_029.instance.StartStep2();
                }
                if (phy_gao_029.instance.step == phy_gao_029.Step.step2)
                {
                    jingDianQi.CheckState();
                }
            }
        }

        // Also checked outside the charging branch, so step2 starts whenever the gap is within
        // 0.19 during step1, charged or not.
        if (phy_gao_029.instance.step == phy_gao_029.Step.step1 && v1 <= 0.19f)
        {
            phy_gao_029.instance.StartStep2();
        }
    }

    /// <summary>
    /// Zeroing velocity each physics step keeps the body from building momentum.
    /// </summary>
    private void FixedUpdate()
    {
        rb.velocity = Vector3.zero;
    }

    public void DaiDian()
    {
        doesDaiDian = true;
        dianHe.gameObject.SetActive(true);
    }

    public void QuDian()
    {
        doesDaiDian = false;
        dianHe.gameObject.SetActive(false);
    }

    /// <summary>
    /// Clears the charge only if one is present; otherwise does nothing.
    /// </summary>
    public void ChuMo()
    {
        if (doesDaiDian)
        {
            QuDian();
        }
    }

    /// <summary>
    /// Indexes 0 to 4 pick the label text and its offset. Any other index leaves str empty but
    /// still shows both labels.
    /// </summary>
    public void PointerEnter(int index)
    {
        string str = "";
        switch (index)
        {
            case 0:
                str = Lab3D.languagesDic["274"];
                showText.transform.localPosition = new Vector3(-86.6f, 0, 0);
                vrShowText.transform.localPosition = new Vector3(-86.6f, 0, 0);
                break;
            case 1:
                str = Lab3D.languagesDic["258"];
                showText.transform.localPosition = new Vector3(-56, 30, 0);
                vrShowText.transform.localPosition = new Vector3(-56, 30, 0);
                break;
            case 2:
                str = Lab3D.languagesDic["270"];
                showText.transform.localPosition = new Vector3(-56, -30, 0);
                vrShowText.transform.localPosition = new Vector3(-56, -30, 0);
                break;
            case 3:
                str = Lab3D.languagesDic["LANGUAGE_KEY_3"];
                showText.transform.localPosition = new Vector3(-86.6f, 0, 0);
                vrShowText.transform.localPosition = new Vector3(-86.6f, 0, 0);
                break;
            case 4:
                str = Lab3D.languagesDic["LANGUAGE_KEY_4"];
                showText.transform.localPosition = new Vector3(-86.6f, 0, 0);
                vrShowText.transform.localPosition = new Vector3(-86.6f, 0, 0);
                break;
        }

        showText.gameObject.SetActive(true);
        vrShowText.gameObject.SetActive(true);
        showText.text = str;
        vrShowText.text = str;
    }

    public void PointerExit(int index)
    {
        showText.gameObject.SetActive(false);
        vrShowText.gameObject.SetActive(false);
    }

    /// <summary>
    /// Index 0 resets at once. Indexes 1 to 4 set held flags, which PointerUp clears; PointerUp has
    /// no case 0.
    /// </summary>
    public void PointerDown(int index)
    {
        switch (index)
        {
            case 0:
                ResetBanZi();
                break;
            case 1:
                isUp = true;
                break;
            case 2:
                isDown = true;
                break;
            case 3:
                isLeft = true;
                break;
            case 4:
                isRight = true;
                break;
        }
    }

    public void PointerUp(int index)
    {
        switch (index)
        {
            case 1:
                isUp = false;
                break;
            case 2:
                isDown = false;
                break;
            case 3:
                isLeft = false;
                break;
            case 4:
                isRight = false;
                break;
        }
    }

    /// <summary>
    /// Example: rotateSpeed 30, deltaTime 0.02 and index -1 subtract 0.6 from deg before the clamp.
    /// With maxDeg 0 the tilt stays at 0.
    /// </summary>
    private void RotateBanZi(int index)
    {
        deg += rotateSpeed * Time.deltaTime * index;
        deg = Mathf.Clamp(deg, -maxDeg, maxDeg);
        rotate.localEulerAngles = new Vector3(0, 0, deg);
    }

    /// <summary>
    /// Zeroes the tilt and z position and leaves x and y as they are.
    /// </summary>
    private void ResetBanZi()
    {
        deg = 0;
        Vector3 temp = base.transform.position;
        temp.z = 0;
        base.transform.position = temp;
        rotate.localEulerAngles = new Vector3(0, 0, deg);
    }

    /// <summary>
    /// z advances by moveSpeed per second in the given direction and stays within ±maxLength.
    /// </summary>
    private void MoveBanZi(int index)
    {
        Vector3 temp = base.transform.position;
        temp.z += moveSpeed * Time.deltaTime * index;
        temp.z = Mathf.Clamp(temp.z, -maxLength, maxLength);
        base.transform.position = temp;
    }

    /// <summary>
    /// Changes of 0.001 or less are skipped, so tc is not refreshed for tiny differences.
    /// </summary>
    void SetTC(float value)
    {
        if (Mathf.Abs(tc.min.x - value) > 0.001f)
        {
            tc.min.x = value;
            tc.Refresh();
        }
    }

    /// <summary>
    /// Contact only counts if the other object's y lies in [0.1287, 0.3926]. OnTriggerExit clears
    /// the flag whatever the height.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.transform.name == "dianji(Clone)")
        {
            float height = other.transform.position.y;
            if (height >= 0.1287f && height <= 0.3926f)
            {
                doesJieChu = true;
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.transform.name == "dianji(Clone)")
        {
            doesJieChu = false;
        }
    }
}
