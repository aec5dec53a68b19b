/*
 * Moves an amount between this object and a phy_gao_023_Qidianji while it touches one of two named
 * colliders. The collision handlers set isChongdian and fuhao. Each frame, Update then averages
 * current_daidian with the left or right store through ExchangeDianheliang and ramps it by num
 * when num is nonzero. Update also calls ExchangDianliangRight on labCtrl while this object is
 * near rightPosition after a matching collision, and animates shou in and out after ShouMove. The
 * collision handlers must run before Update can act, since they supply the flags and the sign that
 * Update reads.
 */
using UnityEngine;




public class phy_gao_023_Qudianqi : MonoBehaviour
{
    /// <summary>
    /// Assigned only in Start, so it is null if read before this object's Start has run.
    /// </summary>
    public phy_gao_023_Qudianqi instance;

    /// <summary>
    /// ExchangeDianheliang rewrites this value on every frame of contact, and Update adds to it
    /// only while its magnitude is below max_dianliang.
    /// </summary>
    public float current_daidian;
    public float max_dianliang;

    //方向相加的正负号;
    public int fuhao;

    //判断是否碰是否碰在导体上，正确还是错误的。
    public bool isChongdian;

    //充电速率
    public float num;

    //判断是否进入充电区。
    public bool isExchangeLeft;
    public bool isExchangeRight; 


    //判断导体是否在限定的范围内。
    private float distanceQL;
    private float distanceQR;
    private float distanceQLX;
    private float distanceQRX;
    public GameObject leftPosition;
    public GameObject rightPosition;

    public GameObject qidianji;

    //脚本
    public GameObject labCtrl;


    //刻度尺相关的
    public Transform zuochudian;
    public Transform youchudian;
    private float disQZ;
    private float disQY;


    //手抓取
    public GameObject shou;
    private bool isTrue;
    private bool isDisappear;

    // Use this for initialization
    void Start()
    {
        instance = this;
    }

    void Update()
    {
        // Recomputed every frame from the phy_gao_023_Qidianji component; for example speed1 = 72
        // and beilv = 2 give 72 / 36 * 2 * 5 = 20 per second.
        num = qidianji.GetComponent<phy_gao_023_Qidianji>().speed1 / 36f * qidianji.GetComponent<phy_gao_023_Qidianji>().beilv * 5;

        #region 导体刻度尺相关
        // Distances to both scale endpoints; being within 0.026 of either one gates all of the
        // exchange work below.
        disQZ = Vector3.Distance(this.transform.position, zuochudian.position);
        disQY = Vector3.Distance(this.transform.position, youchudian.position);
        #endregion

        //碰到导体且在刻度范围内时交换电荷量
        if (isChongdian)
        {
            if (disQZ <= 0.026f || disQY <= 0.026f)
            {
                if (num != 0)
                {
                    // Averaging runs before the ramp, so the amount added this frame is shared
                    // with the store on the next frame.
                    ExchangeDianheliang(this, qidianji.GetComponent<phy_gao_023_Qidianji>(), fuhao);
                    //最大电量以前
                    if (Mathf.Abs(current_daidian) < max_dianliang)
                    {
                        phy_gao_023.TiShiZhengZaiChongDian();
                        // fuhao makes the ramp positive at the GoldShape01 contact and negative at
                        // RIGHT; for example num = 20 at 60 frames per second adds about 0.33 per
                        // frame.
                        this.current_daidian += num * this.fuhao * Time.deltaTime;
                    }
                    //最大电量以后
                    else
                    {
                        phy_gao_023.TiShiZuiDaDianHe();
                    }
                }
                else
                {
                    // With num at zero the values are still averaged every frame, and the hint
                    // calls below depend only on either store being nonzero.
                    ExchangeDianheliang(this, qidianji.GetComponent<phy_gao_023_Qidianji>(), fuhao);
                    if (qidianji.GetComponent<phy_gao_023_Qidianji>().left_dianrong_dianliang != 0 || qidianji.GetComponent<phy_gao_023_Qidianji>().right_dianrong_dianliang != 0)
                    {
                        if (Mathf.Abs(current_daidian) < max_dianliang)
                        {
                            phy_gao_023.TiShiYiJiaoHuan();
                        }
                        else
                        {
                            phy_gao_023.TiShiZuiDaDianHe();
                        }
                    }
                }
            }
        }

        //判断是否碰到导体
        distanceQL = Vector3.Distance(this.transform.position, leftPosition.transform.position);
        distanceQR = Vector3.Distance(this.transform.position, rightPosition.transform.position);
        distanceQLX = this.transform.position.x - leftPosition.transform.position.x;
        distanceQRX = this.transform.position.x - leftPosition.transform.position.x;

        // Unlike the exchange above, this check does not need isChongdian; it calls
        // ExchangDianliangRight on every frame while within 0.0835 of rightPosition and
        // isExchangeRight is set.
        if (distanceQR <= 0.0835f)
        {
            if (isExchangeRight)
            {
                labCtrl.GetComponent<phy_gao_023_ExchangeDianliang>().ExchangDianliangRight();
            }
        }

        #region 手抓取相关
        // Two-phase animation started by ShouMove: shou moves right and down until it is within
        // 0.08 in x of this object, then moves back until it is 0.2 away, then is hidden.
        // Translate moves along shou's local axes.
        if (isTrue)
        {
            shou.transform.Translate(0.65f * Time.deltaTime, -0.5f * Time.deltaTime, 0);
            if (this.transform.position.x - shou.transform.position.x <= 0.08f)
            {
                isTrue = false;
                isDisappear = true;
            }
        }
        if (isDisappear)
        {
            shou.transform.Translate(-0.65f * Time.deltaTime, 0.5f * Time.deltaTime, 0);
            if (this.transform.position.x - shou.transform.position.x >= 0.2f)
            {
                shou.SetActive(false);
                isDisappear = false;
            }
        }
        #endregion
    }

    /// <summary>
    /// Places shou 0.237 to the left of and 0.141 above this object and starts phase one; with a
    /// 0.237 gap closing at 0.65 per second along unrotated x, phase one ends after about 0.24
    /// seconds.
    /// </summary>
    public void ShouMove()
    {
        shou.SetActive(true);
        isTrue = true;
        shou.transform.position = new Vector3(this.transform.position.x - 0.237f, this.transform.position.y + 0.141f, transform.position.z);
    }


    /// <summary>
    /// 充电时把电荷量传递给导体
    /// </summary>
    /// <param name="qudianqi"></param>
    /// <param name="qidianji"></param>
    /// <param name="fuhao"></param>
    public void ExchangeDianheliang(phy_gao_023_Qudianqi qudianqi, phy_gao_023_Qidianji qidianji, int fuhao)
    {
        // Sets current_daidian and one store of qidianji to their average: the left store for
        // fuhao 1 and the right store for -1, while any other fuhao changes nothing. In the
        // clamping branches this side is held at plus or minus max_dianliang and the store takes
        // the rest, so the pair's sum is kept in every branch. It reads the fields current_daidian
        // and max_dianliang, not those of the qudianqi parameter.
        float a = 0;
        float b = 0;
        float c = 0;
        float d = 0;
        float f = 0;
        float g = 0;
        float h = 0;
        float i = 0;

        //与左边导体平分电荷量
        if (fuhao == 1)
        {
            if (current_daidian >= 0)
            {
                a = (current_daidian + qidianji.left_dianrong_dianliang) * 0.5f;
                // Example: current_daidian 4, store 10, max 5 give a = 7 and b = 2, so this side
                // gets 5 and the store 9, keeping the total of 14.
                if (a > max_dianliang)
                {
                    b = a - max_dianliang;
                    current_daidian = a - b;
                    qidianji.left_dianrong_dianliang = a + b;
                }
                else
                {
                    current_daidian = a;
                    qidianji.left_dianrong_dianliang = a;
                }
            }
            else if (current_daidian < 0)
            {
                c = (current_daidian + qidianji.left_dianrong_dianliang) * 0.5f;
                if (Mathf.Abs(c) > max_dianliang)
                {
                    // Example: current_daidian -2, store -10, max 5 give c = -6 and d = -11, so
                    // this side gets -5 and the store -7, keeping the total of -12.
                    d = c - max_dianliang;
                    // When the average is below zero, the probe is held at -max_dianliang and the
                    // store keeps the rest.
                    current_daidian = c > 0 ? c - d : -(c - d);
                    qidianji.left_dianrong_dianliang = c > 0 ? c + d : 2f * c + max_dianliang;
                }
                else
                {
                    current_daidian = c;
                    qidianji.left_dianrong_dianliang = c;
                }
            }
        }
        //与右边导体平分电荷量
        else if (fuhao == -1)
        {
            if (current_daidian <= 0)
            {
                // f is the negated average, so both sides get the sign of the sum.
                f = -(current_daidian + qidianji.right_dianrong_dianliang) * 0.5f;
                // f above max_dianliang means the average is below -max_dianliang; for example -4
                // and -10 with max 5 give f = 7 and g = 2, so this side gets -5 and the store -9.
                if (f > max_dianliang)
                {
                    g = f - max_dianliang;
                    current_daidian = -(f - g);
                    qidianji.right_dianrong_dianliang = -(f + g);
                }
                else
                {
                    current_daidian = -f;
                    qidianji.right_dianrong_dianliang = -f;
                }
            }
            else if (current_daidian > 0)
            {
                h = (current_daidian + qidianji.right_dianrong_dianliang) * 0.5f;
                // Same clamping as the left-side negative case, applied to the right store when
                // current_daidian is positive.
                if (Mathf.Abs(h) > max_dianliang)
                {
                    i = h - max_dianliang;
                    current_daidian = h > 0 ? h - i : -(h - i);
                    qidianji.right_dianrong_dianliang = h > 0 ? h + i : 2f * h + max_dianliang;
                }
                else
                {
                    current_daidian = h;
                    qidianji.right_dianrong_dianliang = h;
                }
            }
        }
    }

    private void OnCollisionEnter(Collision collision)
    {
        // Matching uses exact GameObject names: GoldShape01 pairs with the left store (fuhao 1)
        // and RIGHT with the right store (fuhao -1).
        if (collision.gameObject.name == "GoldShape01")
        {
            isChongdian = true;
            fuhao = 1;
        }
        else if (collision.gameObject.name == "RIGHT")
        {
            isChongdian = true;
            fuhao = -1;
        }
        if (collision.gameObject.name == "LEFT INDUCTION_CHARGE_ELECTRICITY")
        {
            isExchangeLeft = true;
        }
        if (collision.gameObject.name == "RIGHT INDUCTION_CHARGE_ELECTRICITY")
        {
            isExchangeRight = true;
        }
    }

    private void OnCollisionExit(Collision collision)
    {
        if ("GoldShape01".Equals(collision.gameObject.name))
        {
            isChongdian = false;
            // Clearing fuhao to 0 leaves ExchangeDianheliang with no branch to take.
            fuhao = 0;
        }
        else if ("RIGHT".Equals(collision.gameObject.name))
        {
            isChongdian = false;
            fuhao = 0;
        }
        if (collision.gameObject.name == "LEFT INDUCTION_CHARGE_ELECTRICITY")
        {
            isExchangeLeft = false;
        }
        if (collision.gameObject.name == "RIGHT INDUCTION_CHARGE_ELECTRICITY")
        {
            isExchangeRight = false;
        }
    }

}
