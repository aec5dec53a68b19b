/*
 * Models the left capacitor plate. It can be dragged, and it becomes charged when the circuit line
 * is down and it stands close to a charged right plate. Each frame Update first refreshes the
 * charge state in CheckDianHe. It then fits the TCControler x range between the machine, the
 * dielectric and the right plate, and finally handles the drag. While the plate is held gravity is
 * switched off, and release turns it back on. FixedUpdate cancels any velocity, so the plate only
 * moves where the controller puts it.
 */
using UnityEngine;

//电容器（可拖动）
public class phy_gao_029_DianRongQiLeft : MonoBehaviour
{
    public bool doesDaiDian = false;
    public Transform dianHe;
    public float fuValue;
    public Transform worldCanvas;
    public phy_gao_029_DianRongQiRight dianRongQiRight;
    public phy_gao_029_DianJieZhi dianJieZhi;
    public phy_gao_029_JingDianQi jingDianJi;
    public phy_gao_029_LineMgr1 line2;

    TCControler tc;
    Rigidbody rb;
    bool isMoving = false;
    float min;
    float max;
    // Start is called before the first frame update
    private void Start()
    {
        dianHe.gameObject.SetActive(false);
        min = max = fuValue = 0;
        rb = GetComponent<Rigidbody>();
        doesDaiDian = false;
        doesChange_TC = false;
        tc = GetComponent<TCControler>();
    }

    // Update is called once per frame
    void Update()
    {
        CheckDianHe();

        // The dielectric only blocks this plate when it is lowered below y 0.4 and lies to the
        // left; the plate then keeps 0.03 to its right.
        if (dianJieZhi.transform.position.y < 0.4f && dianJieZhi.transform.position.x < transform.position.x)
        {
            min = Mathf.Max(-0.3f, jingDianJi.transform.position.x + 0.1f, dianJieZhi.transform.position.x + 0.03f);
        }
        else
        {
            min = Mathf.Max(-0.3f, jingDianJi.transform.position.x + 0.1f);
        }

        // When the dielectric sits between the plates, this plate may come to within 0.01 of it;
        // otherwise it stays 0.034 from the right plate.
        if (dianJieZhi.isBetween)
        {
            max = dianJieZhi.transform.position.x - 0.01f;
        }
        else
        {
            max = dianRongQiRight.transform.position.x - 0.034f;
        }

        SetTC(min, max);

        if (Lab3D.mouseState == 1 && gameObject.layer == 8)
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
            gameObject.layer = 0;
            ShowLine.UseObj = null;
            rb.useGravity = true;
        }
        else
        {
            if (!rb.useGravity) rb.useGravity = true;
        }
    }

    private void FixedUpdate()
    {
        rb.velocity = Vector3.zero;
    }

    //检测闭合时电和
    void CheckDianHe()
    {
        if (line2.state != phy_gao_029_LineMgr1.State.down)
        {
            return;
        }

        if (!dianRongQiRight.doesDaiDian)
        {
            QuDian();
            return;
        }

        // Charge is shown only within 0.2 of the right plate. On the first frame in range the
        // charges appear, and later frames set fuValue = 45 - dis*225, clamped to 0..45. For
        // example, dis 0.1 gives 22.5 and dis 0.2 gives 0.
        float dis = Mathf.Abs(transform.position.x - dianRongQiRight.transform.position.x);

        if (dis <= 0.2f)
        {
            if (doesDaiDian)
            {
                fuValue = 45 - dis * 5 * 45;
                fuValue = Mathf.Clamp(fuValue, 0, 45);
            }
            else
            {
                doesDaiDian = true;
                dianHe.gameObject.SetActive(true);
            }
        }
        else if (doesDaiDian)
        {
            doesDaiDian = false;
            dianHe.gameObject.SetActive(false);
        }


    }

    void ShowDianHe(int count)
    {

    }

    //取电
    void QuDian()
    {
        // Does nothing when the plate is uncharged, so it is cheap to call every frame while the
        // right plate is uncharged.
        if (!doesDaiDian) return;

        doesDaiDian = false;
        dianHe.gameObject.SetActive(false);
        fuValue = 0;
    }

    public void ChuMo()
    {
        QuDian();
    }

    bool doesChange_TC = false;
    void SetTC(float xMin, float xMax)
    {
        doesChange_TC = false;

        // Same 0.01 tolerance as the dielectric's SetTC, checked max first. Refresh runs at most
        // once even if both bounds change.
        if (Mathf.Abs(tc.max.x - xMax) > 0.01f)
        {
            doesChange_TC = true;
            tc.max.x = xMax;
        }

        if (Mathf.Abs(tc.min.x - xMin) > 0.01f)
        {
            doesChange_TC = true;
            tc.min.x = xMin;
        }

        if (doesChange_TC)
        {
            tc.Refresh();
        }
    }
}
