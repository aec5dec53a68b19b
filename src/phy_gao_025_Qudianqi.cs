/*
 * Models a hand-held probe in a Unity scene that carries a signed charge and shares it with a
 * large ball, a small ball and the two sides of a charging device. Each frame, Update derives a
 * charging rate from the device's speed1 and beilv. It shares charge with the device side picked
 * by the last collision and, while below max_dianliang in magnitude, adds that rate times the
 * frame time. It also shares charge whenever the probe comes close enough to either ball. The
 * three Exchange methods split the summed charge evenly; when the average passes a limit, one body
 * is set to the limit and the other takes the rest, so the sum is kept. OnCollisionEnter/Exit set
 * isChongdian and chongdian_dianhe for Update to read, and ShouMove starts a two-phase hand
 * animation that Update drives.
 */
using UnityEngine;
using System.Runtime.CompilerServices;

public class phy_gao_025_Qudianqi : MonoBehaviour
{
    //存储球的电量
    public float current_daidian; //当前电量
    public float max_dianliang; //库仑
    /// <summary>
    /// Set on collision with the objects named youcebian or zuojipai and cleared on leaving them;
    /// Update only charges while it is true.
    /// </summary>
    public bool isChongdian;
    /// <summary>
    /// Selects the device side Update exchanges with: Zheng uses left_dianrong_dianliang, Fu uses
    /// right_dianrong_dianliang, and None, set on exit, matches neither branch of
    /// ExchangeDianheliang.
    /// </summary>
    public Pro chongdian_dianhe;
    public Transform qidianji;
    /// <summary>
    /// Charging rate per second; Update overwrites it every frame, so this initializer only matters
    /// before the first Update.
    /// </summary>
    public float num = 6/36 *5f;
    public Transform qiuti;
    public Transform xiaoqiu;
    public GameObject shou;
    /// <summary>
    /// Hand animation phase: 1 while the hand moves toward the probe, 0 otherwise; isDisappear
    /// marks the return phase.
    /// </summary>
    int isTrue = 0;
    private bool isDisappear=false;
    private float disQX;
    private float disQD;
    public Transform zuochudian;
    public Transform youchudian;
    /// <summary>
    /// Cached by Update and also read by OnCollisionEnter, so a collision sees the distances from
    /// the most recent frame.
    /// </summary>
    private float disQZ;
    private float disQY;

    // Start is called before the first frame update
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Start()
    {
        
    }

    // Update is called once per frame
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Update()
    {
        // Rate = speed1 / 36 * beilv * 5; for example, speed1 36 and beilv 2 give 10 per second,
        // while speed1 0 gives 0 and selects the exchange-only branch below.
        num = qidianji.GetComponent<phy_gao_025_Qidianji>().speed1 / 36f * qidianji.GetComponent<phy_gao_025_Qidianji>().beilv * 5f;

        disQZ = Vector3.Distance(transform.position, zuochudian.position);
        disQY = Vector3.Distance(transform.position, youchudian.position);

        if (isChongdian && (disQZ <= 0.026f || disQY <= 0.026f))
        {
            // If the two contact points are within 0.013 of each other, the rest of this Update is
            // skipped, including the hand animation and the ball exchanges.
            if (Vector3.Distance(zuochudian.position, youchudian.position) <= 0.013f)
            {
                return;
            }

            if (num != 0)
            {
                // Exchanging first means the limit test and the added charge below start from the
                // shared value.
                ExchangeDianheliang(this, qidianji.GetComponent<phy_gao_025_Qidianji>(), chongdian_dianhe);
                // The limit is on magnitude, so a probe at -max_dianliang stops charging just as
                // one at +max_dianliang does.
                if (Mathf.Abs(current_daidian) >= max_dianliang)
                {
                    phy_gao_025.TiShiZuiDaDianHe();
                }
                else
                {
                    phy_gao_025.TiShiZhengZaiChongDian();
                    // For example, num 5 at 0.02 s per frame adds 0.1 for Zheng or subtracts 0.1
                    // for Fu; because the test runs before the add, one frame can carry the charge
                    // slightly past max_dianliang.
                    current_daidian += num * (chongdian_dianhe == Pro.Zheng ? 1 : -1) * Time.deltaTime;
                }
            }
            else
            {
                ExchangeDianheliang(this, qidianji.GetComponent<phy_gao_025_Qidianji>(), chongdian_dianhe);
                // With no rate only the exchange happens, and a prompt is shown only when either
                // device side holds charge.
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

        // Phase one moves the hand by (0.65, -0.5) per second in its own space until it is within
        // 0.1 of the probe on x.
        if (isTrue == 1)
        {
            shou.transform.Translate(new Vector3(0.65f, -0.5f, 0) * Time.deltaTime);
            if (transform.position.x - shou.transform.position.x <= 0.1f)
            {
                isTrue = 0;
                isDisappear = true;
            }
        }

        if (isDisappear)
        {
            // Phase two reverses the motion until the hand is 0.2 or more to the left of the probe
            // on x, then hides it.
            shou.transform.Translate(new Vector3(-0.65f, 0.5f, 0) * Time.deltaTime);
            if (transform.position.x - shou.transform.position.x >= 0.2f)
            {
                shou.SetActive(false);
                isDisappear = false;
            }
        }

        disQD = Vector3.Distance(transform.position, qiuti.position);
        disQX = Vector3.Distance(transform.position, xiaoqiu.position);

        // The exchange repeats every frame while in range; since the sum is kept and the same pair
        // maps to the same result, repeat calls leave the values as they are.
        if (disQD <= 0.0681f)
        {
            ExchangeDian(this, qiuti.GetComponent<phy_gao_025_Qiuti>());
        }

        // Besides the exchange, TiShiYiKaiQuDianQi is called on every frame the probe stays within
        // this distance.
        if (disQX <= 0.0304f)
        {
            ExchangeDianhe(this, xiaoqiu.GetComponent<phy_gao_025_Xiaoqiu>());
            phy_gao_025.TiShiYiKaiQuDianQi();
        }
    }


    /// <summary>
    /// Shows the hand offset by (-0.237, +0.141) from the probe and enters phase one, which Update
    /// then advances.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ShouMove()
    {
        shou.SetActive(true);
        isTrue = 1;
        shou.transform.position = new Vector3(transform.position.x-0.237f, transform.position.y+0.141f, transform.position.z);
    }

    /// <summary>
    /// 交换球的电量
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ExchangeDian(phy_gao_025_Qudianqi qudianqi, phy_gao_025_Qiuti qiuti)
    {
        // Branches on the signs of both charges; every branch keeps current_daidian +
        // qiuti.current_daidian unchanged.
        if (qiuti.current_daidian >= 0)
        {
            if (current_daidian >= 0)
            {
                float avg = (current_daidian + qiuti.current_daidian) * 0.5f;
                if (avg > max_dianliang)
                {
                    // Over the limit, the probe is held at max_dianliang and the ball takes the
                    // rest: probe 10, ball 50, max 20 gives avg 30, c 10, probe 20, ball 40, sum
                    // still 60.
                    float c = avg - max_dianliang;
                    current_daidian = avg - c;
                    qiuti.current_daidian = avg + c;
                }
                else
                {
                    current_daidian = avg;
                    qiuti.current_daidian = avg;
                }
            }
            else if (current_daidian < 0)
            {
                float avg = (current_daidian + qiuti.current_daidian) * 0.5f;
                // A negative average beyond the limit puts the probe at -max_dianliang and the
                // ball at 2*avg + max: probe -60, ball 0, max 20 gives avg -30, probe -20, ball
                // -40.
                if (Mathf.Abs(avg) > max_dianliang)
                {
                    float c = avg - max_dianliang;
                    current_daidian = avg > 0 ? avg - c : -(avg - c);
                    qiuti.current_daidian = avg > 0 ? avg + c : 2f * avg + max_dianliang;
                }
                else
                {
                    current_daidian = avg;
                    qiuti.current_daidian = avg;
                }
            }
        }
        else if (qiuti.current_daidian < 0)
        {
            if (current_daidian <= 0)
            {
                // f is the magnitude of the average: probe -50, ball -30, max 20 gives f 40, g 20,
                // probe -20, ball -60.
                float f = Mathf.Abs(current_daidian + qiuti.current_daidian) * 0.5f;
                if (f > max_dianliang)
                {
                    float g = f - max_dianliang;
                    current_daidian = -(f - g);
                    qiuti.current_daidian = -(f + g);
                }
                else
                {
                    current_daidian = -f;
                    qiuti.current_daidian = -f;
                }
            }

            // This is a separate if; the block above always leaves the probe at or below zero, so
            // this runs only when the probe started positive.
            if (current_daidian > 0)
            {
                float avg = (current_daidian + qiuti.current_daidian) * 0.5f;
                if (Mathf.Abs(avg) > max_dianliang)
                {
                    float c = avg - max_dianliang;
                    current_daidian = avg > 0 ? avg - c : -(avg - c);
                    qiuti.current_daidian = avg > 0 ? avg + c : 2f * avg + max_dianliang;
                }
                else
                {
                    current_daidian = avg;
                    qiuti.current_daidian = avg;
                }
            }
        }
    }

    /// <summary>
    /// Shares charge with the small ball in the same way, except that for two non-negative charges
    /// the limit is 30 and the ball, not the probe, is held there: probe 70, ball 10 gives avg 40,
    /// probe 50, ball 30.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ExchangeDianhe(phy_gao_025_Qudianqi qudianqi, phy_gao_025_Xiaoqiu xiaoqiu)
    {
        if (xiaoqiu.current_daidian >= 0)
        {
            if (current_daidian >= 0)
            {
                float avg = (current_daidian + xiaoqiu.current_daidian) * 0.5f;
                if (avg > 30f)
                {
                    current_daidian = avg * 2f - 30f;
                    xiaoqiu.current_daidian = 30f;
                }
                else
                {
                    current_daidian = avg;
                    xiaoqiu.current_daidian = avg;
                }
            }

            // This runs only for a probe that started negative, since the block above leaves a
            // non-negative probe non-negative.
            if (current_daidian < 0)
            {
                float avg = (current_daidian + xiaoqiu.current_daidian) * 0.5f;
                if (Mathf.Abs(avg) > max_dianliang)
                {
                    float c = avg - max_dianliang;
                    current_daidian = avg > 0 ? avg - c : -(avg - c);
                    xiaoqiu.current_daidian = avg > 0 ? avg + c : 2f * avg + max_dianliang;
                }
                else
                {
                    current_daidian = avg;
                    xiaoqiu.current_daidian = avg;
                }
            }
        }

        // Also a separate if, so it sees the ball's value after the block above; if that block
        // left the ball negative, this recomputes from the new pair and, with the sum unchanged,
        // produces the same values.
        if (xiaoqiu.current_daidian < 0)
        {
            if (current_daidian <= 0)
            {
                float f = Mathf.Abs(current_daidian + xiaoqiu.current_daidian) * 0.5f;
                if (f > max_dianliang)
                {
                    float g = f - max_dianliang;
                    current_daidian = -(f - g);
                    xiaoqiu.current_daidian = -(f + g);
                }
                else
                {
                    current_daidian = -f;
                    xiaoqiu.current_daidian = -f;
                }
            }
            else if (current_daidian > 0)
            {
                float avg = (current_daidian + xiaoqiu.current_daidian) * 0.5f;
                if (Mathf.Abs(avg) > max_dianliang)
                {
                    float c = avg - max_dianliang;
                    current_daidian = avg > 0 ? avg - c : -(avg - c);
                    xiaoqiu.current_daidian = avg > 0 ? avg + c : 2f * avg + max_dianliang;
                }
                else
                {
                    current_daidian = avg;
                    xiaoqiu.current_daidian = avg;
                }
            }
        }
    }

    /// <summary>
    /// Shares charge with one device side chosen by pro: Zheng uses the left side, Fu the right,
    /// and any other value changes nothing. The arithmetic matches ExchangeDian.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ExchangeDianheliang(phy_gao_025_Qudianqi qudianqi, phy_gao_025_Qidianji qidianji, Pro pro)
    {
        if (pro == Pro.Zheng)
        {
            if (current_daidian >= 0)
            {
                float avg = (current_daidian + qidianji.left_dianrong_dianliang) * 0.5f;
                if (avg > max_dianliang)
                {
                    float c = avg - max_dianliang;
                    current_daidian = avg - c;
                    qidianji.left_dianrong_dianliang = avg + c;
                }
                else
                {
                    current_daidian = avg;
                    qidianji.left_dianrong_dianliang = avg;
                }
            }
            else if (current_daidian < 0)
            {
                float avg = (current_daidian + qidianji.left_dianrong_dianliang) * 0.5f;
                if (Mathf.Abs(avg) > max_dianliang)
                {
                    float c = avg - max_dianliang;
                    current_daidian = avg > 0 ? avg - c : -(avg - c);
                    qidianji.left_dianrong_dianliang = avg > 0 ? avg + c : 2f * avg + max_dianliang;
                }
                else
                {
                    current_daidian = avg;
                    qidianji.left_dianrong_dianliang = avg;
                }
            }
        }
        else if (pro == Pro.Fu)
        {
            // f holds the negated average, and the result is written back with the minus.
            if (current_daidian <= 0)
            {
                // Example: probe -10, right side -50, max 20 gives f 30, g 10, probe -20, side
                // -40.
                float f = -(current_daidian + qidianji.right_dianrong_dianliang) * 0.5f;
                if (f > max_dianliang)
                {
                    float g = f - max_dianliang;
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
                float avg = (current_daidian + qidianji.right_dianrong_dianliang) * 0.5f;
                if (Mathf.Abs(avg) > max_dianliang)
                {
                    float c = avg - max_dianliang;
                    current_daidian = avg > 0 ? avg - c : -(avg - c);
                    qidianji.right_dianrong_dianliang = avg > 0 ? avg + c : 2f * avg + max_dianliang;
                }
                else
                {
                    current_daidian = avg;
                    qidianji.right_dianrong_dianliang = avg;
                }
            }
        }
    }


    //探究时的令其值为0
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Qingchudianhe()
    {
        // Only the probe is zeroed; the balls and device sides keep their charge.
        current_daidian = 0;
    }


    /// <summary>
    /// Touching either named object turns charging on; the side is Zheng when the probe is nearer
    /// zuochudian (disQY &gt; disQZ) and Fu otherwise, including a tie.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.name == "youcebian")
        {
            isChongdian = true;

            if (disQY > disQZ)
            {
                chongdian_dianhe = Pro.Zheng;
            }
            else
            {
                chongdian_dianhe = Pro.Fu;
            }

        }
        else if (collision.gameObject.name == "zuojipai")
        {
            isChongdian=true;

            if (disQY > disQZ)
            {
                chongdian_dianhe = Pro.Zheng;
            }
            else
            {
                chongdian_dianhe = Pro.Fu;
            }
        }

    }

    /// <summary>
    /// Leaving either named object stops charging; contact with other objects changes neither
    /// field.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnCollisionExit(Collision collision)
    {
        if (collision.gameObject.name == "youcebian")
        {
            chongdian_dianhe = Pro.None;
            isChongdian = false;
        }
        else if (collision.gameObject.name == "zuojipai")
        {
            chongdian_dianhe = Pro.None;
                isChongdian = false;
        }
    }
}
