/*
 * Simulates a sphere that takes charge from one side of a generating machine while it sits inside
 * a trigger zone, and animates a hand that touches it. Trigger enter and exit turn charging on or
 * off and pick the sign. Each frame, Update reads the machine's speed, shares charge with the
 * matching side through ExchangeDianhe, adds rate-based charge while the machine turns, and shows
 * a hint through phy_gao_025. ShouMove starts a hand motion that Update drives toward the sphere
 * and back before hiding it.
 */
using DG.Tweening;
using UnityEngine;
/// <summary>
/// 球体脚本
/// </summary>
public class phy_gao_025_Qiuti : MonoBehaviour
{
    /// <summary>
    /// 当前带电
    /// </summary>
    public float current_daidian;
    /// <summary>
    /// 最大电量
    /// </summary>
    [HideInInspector]
    public const float max_dianliang = 100;
    /// <summary>
    /// 是否充电
    /// </summary>
    public bool isChongdian;
    /// <summary>
    /// 充电电荷
    /// </summary>
    public Pro chongdian_dianhe;
    /// <summary>
    /// 起电机
    /// </summary>
    public Transform qidianji;
    /// <summary>
    /// 起电机转速
    /// </summary>
    public float num;
    /// <summary>
    /// 小球
    /// </summary>
    public GameObject xiaoqiu;
    /// <summary>
    /// 手
    /// </summary>
    public GameObject shou;

    void Start()
    {
        shou.SetActive(false);
        isDisappear = false;
    }


    /// <summary>
    /// Rate example: speed1 72 and beilv 0.5 give num = 72 / 36 * 0.5 * 10 = 10 charge units per
    /// second.
    /// </summary>
    void Update()
    {
        //根据起电机转速计算球体充(放)电速度
        num = qidianji.GetComponent<phy_gao_025_Qidianji>().speed1 / 36 * qidianji.GetComponent<phy_gao_025_Qidianji>().beilv * 10;
        //正在充电
        if (isChongdian)
        {
            //起电机转动
            if (num != 0)
            {
                // Averaging runs every frame before the rate step, so the sphere and its side keep
                // converging while the machine turns.
                ExchangeDianhe(this, qidianji.GetComponent<phy_gao_025_Qidianji>(), chongdian_dianhe);
                //带电量达到了最大值
                if (Mathf.Abs(current_daidian) >= max_dianliang)
                {
                    //判断正负电荷之间的最大电荷，充电或放电都是同一个方式
                    current_daidian = current_daidian > 0 ? max_dianliang : -100;
                    phy_gao_025.TiShiZuiDaDianHe();
                }
                //带电量未达到最大值
                else
                {
                    phy_gao_025.TiShiZhengZaiChongDian();
                    //将充电电荷进行充(放)电
                    current_daidian += num * (chongdian_dianhe == Pro.Zheng ? 1 : -1) * Time.deltaTime;
                }
            }
            //起电机未转动
            else
            {
                // With the machine stopped, only averaging with the stored side charge can change
                // the sphere, and a hint shows only while a side still holds charge.
                ExchangeDianhe(this, qidianji.GetComponent<phy_gao_025_Qidianji>(), chongdian_dianhe);
                //起电机两侧有一侧带电
                if (qidianji.GetComponent<phy_gao_025_Qidianji>().left_dianrong_dianliang != 0 || qidianji.GetComponent<phy_gao_025_Qidianji>().right_dianrong_dianliang != 0)
                {
                    if (Mathf.Abs(current_daidian) >= max_dianliang)
                    {
                        phy_gao_025.TiShiZuiDaDianHe();
                    }
                    else
                    {
                        phy_gao_025.TiShiYiJiaoHuan();
                    }
                }
            }
        }
        //手向球体移动
        if (isTrue == 1)
        {
            // Translate uses local axes by default, so the speeds are 0.65 right and 0.5 down per
            // second in the hand's own frame.
            shou.transform.Translate(new Vector3(0.65f * Time.deltaTime, -0.5f * Time.deltaTime, 0));
            if (transform.position.x - shou.transform.position.x <= 0.1f)
            {
                // The retreat block below also runs in this same frame, so the hand turns back at
                // once.
                isTrue = 0;
                isDisappear = true;
            }
        }
        //手离开球体，离开一定距离后隐藏
        if (isDisappear)
        {
            shou.transform.Translate(new Vector3(-0.65f * Time.deltaTime, 0.5f * Time.deltaTime, 0));
            if (transform.position.x - shou.transform.position.x >= 0.2f)
            {
                shou.SetActive(false);
                isDisappear = false;
            }
        }
    }
    /// <summary>
    /// 电荷交换方式（球体与起电机一侧平分电荷，超出最大值的部分留在起电机一侧）
    /// </summary>
    private void ExchangeDianhe(phy_gao_025_Qiuti qiu, phy_gao_025_Qidianji qidianji, Pro pro)
    {
        // Each branch keeps the sum of sphere and side charge unchanged: the sphere gets the
        // average, and any part beyond 100 moves to the side. Example: sphere 150 and left 90 give
        // a = 120 and b = 20, so the sphere ends at 100 and left at 140, still 240 in total.
        // Pro.None matches no branch, so nothing changes.
        float a;
        float b;
        float c;
        float d;
        float f;
        float g;
        float h;
        float i;
        //充正电，与左边交换
        if (pro == Pro.Zheng)
        {
            if (current_daidian >= 0)
            {
                a = (current_daidian + qidianji.left_dianrong_dianliang) * 0.5f;
                if (a > max_dianliang)
                {
                    b = a - max_dianliang;
                    current_daidian = a - b;
                    qidianji.left_dianrong_dianliang = a + b;
                    return;
                }
                else
                {
                    current_daidian = a;
                    qidianji.left_dianrong_dianliang = a;
                    return;
                }
            }
            else
            {
                //当前带电与左边带电之和的0.5倍
                c = (current_daidian + qidianji.left_dianrong_dianliang) * 0.5f;
                // Example: sphere -60 and left -200 give c = -130 and d = -30, so the sphere ends
                // at -100 and left at -160.
                if (Mathf.Abs(c) > max_dianliang)
                {
                    d = c > 0 ? c - max_dianliang : c + max_dianliang;
                    // When c is below zero, d is measured from -max_dianliang, so the result
                    // mirrors the positive case.
                    current_daidian = c - d;
                    qidianji.left_dianrong_dianliang = c + d;
                    return;
                }
                else
                {
                    current_daidian = c;
                    qidianji.left_dianrong_dianliang = c;
                    return;
                }
            }
        }
        //充负电，与右边交换
        else if (pro == Pro.Fu)
        {
            if (current_daidian < 0)
            {
                // f holds the negated average, and the sign is put back with the
                // minus on the next assignments.
                f = -(current_daidian + qidianji.right_dianrong_dianliang) * 0.5f;
                // Example: sphere -80 and right -160 give f = 120 and g = 20, so the sphere ends
                // at -100 and right at -140.
                if (f > max_dianliang)
                {
                    g = f - max_dianliang;
                    current_daidian = -(f - g);
                    qidianji.right_dianrong_dianliang = -(f + g);
                    return;
                }
                else
                {
                    current_daidian = -f;
                    // This branch writes the averaged value to the right store, like the
                    // other negative-charge branches.
                    qidianji.right_dianrong_dianliang = -f;
                    return;
                }
            }
            else
            {
                h = (current_daidian + qidianji.right_dianrong_dianliang) * 0.5f;
                if (Mathf.Abs(h) > max_dianliang)
                {
                    i = h > 0 ? h - max_dianliang : h + max_dianliang;
                    current_daidian = h - i;
                    qidianji.right_dianrong_dianliang = h + i;
                    return;
                }
                else
                {
                    current_daidian = h;
                    qidianji.right_dianrong_dianliang = h;
                    return;
                }
            }
        }
    }
    /// <summary>
    /// 清空电荷
    /// </summary>
    public void Qingchudianhe()
    {
        // Only the sphere is cleared; the machine's side charges keep their values.
        current_daidian = 0;
    }
    /// <summary>
    /// 手移动
    /// </summary>
    public void ShouMove()
    {
        shou.SetActive(true);
        // The hand starts 0.237 left of and 0.141 above the sphere's centre, and Update moves it
        // right and down from there.
        shou.transform.position = new Vector3(transform.position.x - 0.237f, transform.position.y + 0.141f, transform.position.z);
        isTrue = 1;
    }
    /// <summary>
    /// 1 while the hand approaches; ShouMove sets it and contact clears it.
    /// </summary>
    private int isTrue;
    private bool isDisappear;
    private void OnTriggerEnter(Collider other)
    {
        // The trigger's object name picks the sign: the inner zone charges negative from the right
        // side, the outer zone positive from the left.
        if ("QFaninner".Equals(other.gameObject.name))
        {
            isChongdian = true;
            chongdian_dianhe = Pro.Fu;
        }
        if ("QFanouter".Equals(other.gameObject.name))
        {
            isChongdian = true;
            chongdian_dianhe = Pro.Zheng;
        }
    }
    private void OnTriggerExit(Collider other)
    {
        // Leaving either zone stops charging and clears the sign, so Update no longer exchanges or
        // adds charge.
        if ("QFaninner".Equals(other.gameObject.name))
        {
            isChongdian = false;
            chongdian_dianhe = Pro.None;
        }

        if ("QFanouter".Equals(other.gameObject.name))
        {
            isChongdian = false;
            chongdian_dianhe = Pro.None;
        }
    }
}
