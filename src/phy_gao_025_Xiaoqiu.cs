/*
 * Simulates a small charged ball hanging from a pivot that swings toward or away from a large
 * charged ball and a charge-carrying stick, and shares charge with them on contact. Update reads
 * both neighbours' charges and distances each frame, runs a contact exchange when one comes close
 * enough, and caches the values. FixedUpdate turns those cached values into a target angle,
 * max_angle, and rotates the grandparent transform, which acts as the pivot. Two state fields, one
 * per neighbour, move through None, Xiyin/Xinyin, Qingling and Finsh to decide which angle rule
 * applies. The exchange methods average charges and cap this ball at max_dianliang, and
 * SetPosition leaves a semi-transparent copy of the deflected ball.
 */
using DG.Tweening;
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.Networking;
using UnityEngine.Video;


public partial class phy_gao_025_Xiaoqiu : MonoBehaviour
{
    /// <summary>
    /// Signed charge of this ball. The exchange methods keep its magnitude at or below
    /// max_dianliang and push any excess onto the other body, so the total of the two charges is
    /// preserved.
    /// </summary>
    public float current_daidian;     //自身带电
    /// <summary>
    /// 最大带电量
    /// </summary>
    [HideInInspector]
    public const float max_dianliang = 30f;

    public bool isChongdian;

    public Pro chongdian_dianhe;

    public Transform qidianji;

    /// <summary>
    /// Reference point for the repel rule: FixedUpdate measures the big ball's distance to this
    /// transform rather than to the small ball itself.
    /// </summary>
    public Transform xuanguaxian;
    #region 实验器具
    public float num;

    public int isTouch = 0;//第一次触碰

    public GameObject daqiu;

    public GameObject qudianqi;

    public GameObject tiejiatai;

    public GameObject capy_xiaoqiu;
    #endregion
    #region 电荷库
    /// <summary>
    /// Big-ball interaction state. Xiyin means an attraction is being tracked. Qingling lasts one
    /// physics step after the big ball leaves range. Finsh means the charged-contact rules apply,
    /// and None means nothing is active.
    /// </summary>
    public GanDianState gandianState;//感电状态
    /// <summary>
    /// Stick interaction state, using the same steps as gandianState but spelled Xinyin for the
    /// attraction step.
    /// </summary>
    public QuDianBangState qudianbangState;//取电棒状态
    #endregion
    #region 转动
    /// <summary>
    /// 小球转动的最大角度
    /// </summary>
    public float max_angle;
    /// <summary>
    /// 小球转动角度
    /// </summary>
    public float max_angleBall;
    /// <summary>
    /// 吊线转动最大的角度
    /// </summary>
    public float max_angleBang;
    #endregion
    /// <summary>
    /// Set while the stick is inside its attraction range, so the attraction rules add its share to
    /// the target; cleared when it leaves.
    /// </summary>
    public bool isQudianqi;
    /// <summary>
    /// Set while the big ball is inside its attraction range, so its share is included; cleared
    /// when it leaves.
    /// </summary>
    public bool isBigBall;
    public bool isFufangxiang;
    public GameObject xiaoqiu_xuying;
    /// <summary>
    /// True while a copy made by SetPosition exists. The uncharged branch of FixedUpdate destroys a
    /// named object and clears this flag.
    /// </summary>
    public bool isFlag;
    /// <summary>
    /// Snapshot of both balls' charges and positions, taken by SetPosition when it makes a copy.
    /// </summary>
    public float smallBall_dianhe;
    public float bigBall_dianhe;
    public Vector3 smallBall;
    public Vector3 bigBall;
    /// <summary>
    /// Stick position recorded once at Start.
    /// </summary>
    private Vector3 qudianqiDis;

    /// <summary>
    /// Degrees per physics step by which the pivot is rotated about its forward axis. It is chosen
    /// after each rotation, so a new value only takes effect on the next step.
    /// </summary>
    float rotateSpeed;

    public GameObject shou;
    /// <summary>
    /// Equals 1 while the hand is moving toward the ball after ShouMove, and 0 otherwise.
    /// </summary>
    int isTrue;
    /// <summary>
    /// Set once the hand has reached the ball, so Update moves it back out and then hides it.
    /// </summary>
    bool isDisappear;
    //大小球电荷量相除
    float qiuti_current_daidian;
    /// <summary>
    /// Update fixes this at 100, so the big ball's attraction range scales with its charge out of
    /// 100.
    /// </summary>
    float qiuti_max_dianliang;
    /// <summary>
    /// Centre-to-centre distances from this ball to the big ball (disDX) and to the stick (disXQ).
    /// Update refreshes them every frame and FixedUpdate reads them.
    /// </summary>
    float disDX;

    /// <summary>
    /// Big ball x minus this ball's x. A negative value means the big ball lies to the left, and
    /// the charged rules then share charge.
    /// </summary>
    float distanceDX;

    float qudianqi_current_daidian;

    float qudianqi_max_dianliang;

    float disXQ;
    /// <summary>
    /// 小球是否在运动
    /// </summary>
    public bool isMove;
    //取电棒是否在运动
    bool isBangMove;

    bool isFu;
    private void Start()
    {
        // Keeps the stick's starting position.
        qudianqiDis = qudianqi.transform.position;
    }

    void Update()
    {
        // Reads both neighbours' charges and distances fresh each frame. FixedUpdate uses these
        // cached copies, so its range checks see the latest frame's values.
        qiuti_current_daidian = daqiu.GetComponent<phy_gao_025_Qiuti>().current_daidian;
        qiuti_max_dianliang = 100f;
        disDX = Vector3.Distance(base.transform.position, daqiu.transform.position);
        qudianqi_current_daidian = qudianqi.GetComponent<phy_gao_025_Qudianqi>().current_daidian;
        qudianqi_max_dianliang = qudianqi.GetComponent<phy_gao_025_Qudianqi>().max_dianliang;
        disXQ = Vector3.Distance(base.transform.position, qudianqi.transform.position);

        // Hand animation started by ShouMove. The hand moves down and to the right at (0.65, -0.5)
        // units per second until its x is within 0.1 of the ball, then reverses until it is 0.2
        // away, and is then hidden.
        if (isTrue == 1)
        {
            shou.transform.Translate(new Vector3(0.65f, -0.5f, 0) * Time.deltaTime);
            if (base.transform.position.x - shou.transform.position.x <= 0.1f)
            {
                isTrue = 0;
                isDisappear = true;
            }
        }

        if (isDisappear)
        {
            shou.transform.Translate(new Vector3(-0.65f, 0.5f, 0) * Time.deltaTime);
            if (base.transform.position.x - shou.transform.position.x >= 0.2f)
            {
                shou.SetActive(false);
                isDisappear = false;
            }
        }

        // Contact with the stick at 0.03 or less shares charge and marks the stick Finsh; the
        // nonzero check skips the exchange when both are neutral. This repeats every frame while
        // in contact, but the result is stable: equal values stay equal, and a capped pair such as
        // 30 and 50 averages to 40 and caps back to 30 and 50.
        if (disXQ <= 0.03f)
        {
            if (current_daidian != 0 || qudianqi.GetComponent<phy_gao_025_Qudianqi>().current_daidian != 0)
            {
                ExchangeDianheQ(this, qudianqi.GetComponent<phy_gao_025_Qudianqi>());
                qudianbangState = QuDianBangState.Finsh;
            }
        }

        // Contact with the big ball at 0.0607 or less shares charge with it in the same way and
        // marks the big-ball state Finsh.
        if (disDX <= 0.0607f)
        {
            if (current_daidian != 0 || daqiu.GetComponent<phy_gao_025_Qiuti>().current_daidian != 0)
            {
                ExchangeDianhe(this, daqiu.GetComponent<phy_gao_025_Qiuti>());
                gandianState = GanDianState.Finsh;
            }
        }

        distanceDX = daqiu.transform.position.x - base.transform.position.x;
    }

    bool isEnter;

    /// <summary>
    /// Chooses the swing target each physics step. One branch handles a neutral ball drawn toward a
    /// charged neighbour and the other a charged ball drawn toward a neutral one. After that come a
    /// block for charged pairs in Finsh, a range check that enters or leaves Finsh, and the
    /// one-step Qingling handling.
    /// </summary>
    private void FixedUpdate()
    {
        // The ball is neutral: clear any Finsh left from when it was charged and zero the target,
        // so the induced-attraction rules below start from rest.
        if (current_daidian == 0)
        {
            if (qudianbangState == QuDianBangState.Finsh)
            {
                qudianbangState = QuDianBangState.None;
                max_angle = 0f;
            }
            if (gandianState == GanDianState.Finsh)
            {
                gandianState = GanDianState.None;
                max_angle = 0f;
            }
            // Attraction ranges grow with the neighbour's charge, and Lerp clamps its fraction to
            // 0..1. A big ball holding 50 of 100 gives 0.1 + 0.5 * 0.1 = 0.15, and any charge
            // above 100 gives 0.2.
            float qiutiRange = Mathf.Lerp(0.1f, 0.2f, qiuti_current_daidian / qiuti_max_dianliang);
            float qudianqiRange = Mathf.Lerp(0.06f, 0.1f, qudianqi_current_daidian / qudianqi_max_dianliang);
            // The attraction state is entered only from None, and only if the neighbour carries
            // charge.
            if (disDX <= qiutiRange && gandianState == GanDianState.None && qiuti_current_daidian != 0)
            {
                gandianState = GanDianState.Xiyin;
                isBigBall = true;
            }
            if (disXQ <= qudianqiRange && qudianbangState == QuDianBangState.None && qudianqi_current_daidian != 0)
            {
                isQudianqi = true;
                qudianbangState = QuDianBangState.Xinyin;
            }
            // Runs while either neighbour is tracked. Each neighbour's share is computed only
            // while its flag is set and it is still in range; otherwise that share is 0.
            if (gandianState == GanDianState.Xiyin || qudianbangState == QuDianBangState.Xinyin)
            {
                if (isBigBall && disDX <= qiutiRange)
                {
                    // The angle comes from the charge squared over the squared offset scaled by
                    // 100. A charge of 10 with the big ball 0.1 to the right gives Atan2(50, 100)
                    // = 0.464, times 15 is 6.95, negated to -6.95. Results smaller than 0.005 in
                    // size are zeroed.
                    float qiutiForce = qiuti_current_daidian / 2f * qiuti_current_daidian;
                    float qiutiOffset = (daqiu.transform.position.x - base.transform.position.x) * 100f;
                    max_angleBall = -Mathf.Atan2(qiutiForce, qiutiOffset * qiutiOffset) * 15f;
                    if (Mathf.Abs(max_angleBall) < 0.005f)
                    {
                        max_angleBall = 0f;
                    }
                }
                else
                {
                    max_angleBall = 0f;
                }
                if (isQudianqi && disXQ <= qudianqiRange)
                {
                    float qudianqiForce = qudianqi_current_daidian / 2f * qudianqi_current_daidian;
                    float qudianqiOffset = (qudianqi.transform.position.x - base.transform.position.x) * 100f;
                    // The sign follows the stick's side: to the right the angle is negative like
                    // the big ball's, to the left positive. An offset of exactly 0 keeps the
                    // previous value.
                    if (qudianqiOffset > 0)
                    {
                        max_angleBang = -Mathf.Atan2(qudianqiForce, qudianqiOffset * qudianqiOffset) * 15f;
                    }
                    else if (qudianqiOffset < 0)
                    {
                        max_angleBang = Mathf.Atan2(qudianqiForce, qudianqiOffset * qudianqiOffset) * 15f;
                    }
                }
                else
                {
                    max_angleBang = 0f;
                }
                // The pivot is rotated with the speed chosen on the previous step. Then the ball's
                // angle from straight down is measured and the next speed is picked: 0.1 per step
                // toward the target while short of |max_angle|, 0 once past it, and unchanged when
                // exactly equal.
                max_angle = max_angleBall + max_angleBang;
                base.transform.parent.parent.RotateAround(base.transform.parent.parent.position, base.transform.parent.parent.forward, rotateSpeed);
                float xiaoqiuAngle = Vector3.Angle(Vector3.down, base.transform.position - base.transform.parent.parent.position);
                // A zero target snaps the pivot upright and stops the rotation.
                if (max_angle == 0)
                {
                    base.transform.parent.parent.localEulerAngles = new Vector3(0f, 0f, 0f);
                    rotateSpeed = 0f;
                }
                if (xiaoqiuAngle < Mathf.Abs(max_angle))
                {
                    if (max_angle > 0)
                    {
                        rotateSpeed = -0.1f;
                    }
                    else if (max_angle < 0)
                    {
                        rotateSpeed = 0.1f;
                    }
                }
                else if (xiaoqiuAngle > Mathf.Abs(max_angle))
                {
                    rotateSpeed = 0f;
                }
                // When the big ball leaves its range, its share is removed from the target and the
                // state moves to Qingling, which the end of FixedUpdate applies for one step.
                if (disDX > qiutiRange && gandianState == GanDianState.Xiyin)
                {
                    max_angle -= max_angleBall;
                    max_angleBall = 0f;
                    isBigBall = false;
                    gandianState = GanDianState.Qingling;
                }
                // When the stick leaves its range, its share is added back or subtracted from the
                // target according to the stick's side, then zeroed, and the stick state moves to
                // Qingling.
                if (disXQ > qudianqiRange && qudianbangState == QuDianBangState.Xinyin)
                {
                    float qudianqiDx = qudianqi.transform.position.x - base.transform.position.x;
                    if (qudianqiDx < 0)
                    {
                        max_angle += max_angleBang;
                    }
                    else if (qudianqiDx > 0)
                    {
                        max_angle -= max_angleBang;
                    }
                    isQudianqi = false;
                    max_angleBang = 0f;
                    qudianbangState = QuDianBangState.Qingling;
                }
            }
            // Once the ball is neutral, the named object is destroyed and isFlag cleared, so a
            // copy from SetPosition does not outlast the charge.
            if (isFlag)
            {
                UnityEngine.Object.Destroy(GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(55506)));
                isFlag = false;
            }
        }
        else
        {
            // A charged ball with no active interaction is held at the last target angle.
            if (gandianState == GanDianState.None && qudianbangState == QuDianBangState.None)
            {
                base.transform.parent.parent.eulerAngles = new Vector3(0f, 0f, -max_angle);
            }
            // While the ball is charged, both ranges scale with its own charge out of 30. A charge
            // of 15 gives 0.15 for the big ball and 0.08 for the stick.
            float qiutiRange = Mathf.Lerp(0.1f, 0.2f, current_daidian / max_dianliang);
            float qudianqiRange = Mathf.Lerp(0.06f, 0.1f, current_daidian / max_dianliang);
            // A charged ball is drawn to a neighbour only when that neighbour is neutral. Charged
            // neighbours are handled by the Finsh block further down.
            if (disDX <= qiutiRange && gandianState == GanDianState.None && daqiu.GetComponent<phy_gao_025_Qiuti>().current_daidian == 0)
            {
                gandianState = GanDianState.Xiyin;
                isBigBall = true;
            }
            if (disXQ <= qudianqiRange && qudianbangState == QuDianBangState.None && qudianqi.GetComponent<phy_gao_025_Qudianqi>().current_daidian == 0)
            {
                isQudianqi = true;
                qudianbangState = QuDianBangState.Xinyin;
            }
            if (gandianState == GanDianState.Xiyin || qudianbangState == QuDianBangState.Xinyin)
            {
                if (isBigBall && disDX <= qiutiRange)
                {
                    // Same angle formula as the neutral case, but using this ball's own charge and
                    // with no small-value cutoff.
                    float selfForce = current_daidian / 2f * current_daidian;
                    float qiutiOffset = (daqiu.transform.position.x - base.transform.position.x) * 100f;
                    max_angleBall = -Mathf.Atan2(selfForce, qiutiOffset * qiutiOffset) * 15f;
                }
                else
                {
                    max_angleBall = 0f;
                }
                if (isQudianqi && disXQ <= qudianqiRange)
                {
                    float selfForce = current_daidian / 2f * current_daidian;
                    float qudianqiOffset = (qudianqi.transform.position.x - base.transform.position.x) * 100f;
                    if (qudianqiOffset > 0)
                    {
                        max_angleBang = -Mathf.Atan2(selfForce, qudianqiOffset * qudianqiOffset) * 15f;
                    }
                    else if (qudianqiOffset < 0)
                    {
                        max_angleBang = Mathf.Atan2(selfForce, qudianqiOffset * qudianqiOffset) * 15f;
                    }
                }
                else
                {
                    max_angleBang = 0f;
                }
                max_angle = max_angleBall + max_angleBang;
                base.transform.parent.parent.RotateAround(base.transform.parent.parent.position, base.transform.parent.parent.forward, rotateSpeed);
                float xiaoqiuAngle = Vector3.Angle(Vector3.down, base.transform.position - base.transform.parent.parent.position);
                // Same speed selection as in the neutral branch, but without the upright snap on a
                // zero target.
                if (xiaoqiuAngle < Mathf.Abs(max_angle))
                {
                    if (max_angle > 0)
                    {
                        rotateSpeed = -0.1f;
                    }
                    else if (max_angle < 0)
                    {
                        rotateSpeed = 0.1f;
                    }
                }
                else if (xiaoqiuAngle > Mathf.Abs(max_angle))
                {
                    rotateSpeed = 0f;
                }
                if (disDX > qiutiRange && gandianState == GanDianState.Xiyin)
                {
                    max_angle -= max_angleBall;
                    max_angleBall = 0f;
                    isBigBall = false;
                    gandianState = GanDianState.Qingling;
                }
                // Once the big ball is to the left of this ball, the target is cleared and charge
                // is shared.
                if (distanceDX < 0)
                {
                    max_angle = 0f;
                    ExchangeDianhe(this, daqiu.GetComponent<phy_gao_025_Qiuti>());
                }
                if (disXQ > qudianqiRange && qudianbangState == QuDianBangState.Xinyin)
                {
                    float qudianqiDx = qudianqi.transform.position.x - base.transform.position.x;
                    if (qudianqiDx < 0)
                    {
                        max_angle += max_angleBang;
                    }
                    else if (qudianqiDx > 0)
                    {
                        max_angle -= max_angleBang;
                    }
                    isQudianqi = false;
                    max_angleBang = 0f;
                    qudianbangState = QuDianBangState.Qingling;
                }
            }
        }

        // Charged ball in a Finsh state: each neighbour's share is rebuilt from the product of
        // both charges and the distance scaled by 100, and the pivot angle is then set directly
        // instead of being turned step by step.
        if (current_daidian != 0 && (gandianState == GanDianState.Finsh || qudianbangState == QuDianBangState.Finsh))
        {
            float qudianqiDianhe = qudianqi.GetComponent<phy_gao_025_Qudianqi>().current_daidian;
            if (qudianqiDianhe == 0)
            {
                max_angleBang = 0f;
            }
            else
            {
                float qudianqiProduct = current_daidian * qudianqiDianhe;
                float qudianqiDx = qudianqi.gameObject.transform.position.x - base.transform.position.x;
                // Stick share: the full Atan2(product, d²) * 3 below 35, fading linearly to 0
                // between 35 and 40 because Lerp clamps, so 40 to 45 gives 0; from 45 on it is 0.
                // At 37.5 the fraction is 2.5 / 5 = 0.5, giving half the angle.
                float qudianqiDistance = Mathf.Abs(Vector3.Distance(qudianqi.gameObject.transform.position, base.transform.position)) * 100f;
                if (qudianqiDistance < 45f)
                {
                    float qudianqiAngle = Mathf.Atan2(qudianqiProduct, qudianqiDistance * qudianqiDistance) * 3f;
                    if (qudianqiDistance < 35f)
                    {
                        if (qudianqiProduct != 0)
                        {
                            // The stick's side sets the sign. For a negative product the Atan2
                            // result is already negative, so the side flips that sign again.
                            if (qudianqiDx > 0)
                            {
                                max_angleBang = qudianqiAngle;
                            }
                            else if (qudianqiDx < 0)
                            {
                                max_angleBang = -qudianqiAngle;
                            }
                        }
                    }
                    else
                    {
                        if (qudianqiProduct > 0)
                        {
                            if (qudianqiDx > 0)
                            {
                                max_angleBang = Mathf.Lerp(qudianqiAngle, 0f, Mathf.Abs(qudianqiDistance - 35f) / 5f);
                            }
                            else if (qudianqiDx < 0)
                            {
                                max_angleBang = Mathf.Lerp(-qudianqiAngle, 0f, Mathf.Abs(qudianqiDistance - 35f) / 5f);
                            }
                        }
                        else if (qudianqiProduct < 0 && qudianqiDx != 0)
                        {
                            max_angleBang = Mathf.Lerp(qudianqiAngle, 0f, Mathf.Abs(qudianqiDistance - 35f) / 5f);
                        }
                    }
                }
                else
                {
                    max_angleBang = 0f;
                }
            }

            float qiutiDianhe = daqiu.GetComponent<phy_gao_025_Qiuti>().current_daidian;
            // Opposite signs attract. Closer than 0.055, the balls touch and share charge.
            if ((qiutiDianhe > 0 && current_daidian <= 0) || (qiutiDianhe < 0 && current_daidian >= 0))
            {
                float attractProduct = current_daidian * qiutiDianhe;
                float qiutiDistance = Vector3.Distance(daqiu.gameObject.transform.position, base.transform.position);
                if (disDX < 0.055f)
                {
                    max_angle = 0f;
                    ExchangeDianhe(this, daqiu.GetComponent<phy_gao_025_Qiuti>());
                }
                float qiutiDistanceCm = Mathf.Abs(qiutiDistance) * 100f;
                // Beyond 0.1, the angle is the product over the distance squared, multiplied by a
                // scale that rises from 1 at 40 to 5 at 0 (3 at 20). Past 40 it fades to 0 over
                // the next 10. Within 0.1, isMove lets the pivot aim straight at the big ball.
                if (qiutiDistance > 0.1f)
                {
                    isMove = false;
                    if (qiutiDistanceCm <= 40f)
                    {
                        float scale = Mathf.Lerp(1f, 5f, Mathf.Abs(40f - qiutiDistanceCm) / 40f);
                        if (attractProduct > 0)
                        {
                            max_angleBall = Mathf.Atan2(attractProduct, qiutiDistanceCm * qiutiDistanceCm) * 5f * scale;
                        }
                        else if (attractProduct < 0)
                        {
                            // With a negative product and the big ball to the left of this ball,
                            // charge is shared instead of an angle being set.
                            if (distanceDX < 0)
                            {
                                ExchangeDianhe(this, daqiu.GetComponent<phy_gao_025_Qiuti>());
                            }
                            else
                            {
                                max_angleBall = Mathf.Atan2(attractProduct, qiutiDistanceCm * qiutiDistanceCm) * 5f * scale;
                            }
                        }
                    }
                    else
                    {
                        max_angleBall = Mathf.Lerp(Mathf.Atan2(attractProduct, qiutiDistanceCm * qiutiDistanceCm) * 5f, 0f, Mathf.Abs(qiutiDistanceCm - 40f) / 10f);
                    }
                }
                else
                {
                    isMove = true;
                }
            }
            else if (qiutiDianhe != 0)
            {
                isMove = false;
                float repelProduct = current_daidian * qiutiDianhe;
                float xuanguaDistance = Vector3.Distance(daqiu.gameObject.transform.position, xuanguaxian.transform.position);
                float xuanguaDistanceCm = Mathf.Abs(xuanguaDistance) * 100f;
                if (xuanguaDistanceCm <= 60f)
                {
                    if (repelProduct != 0 && xuanguaDistance != 0)
                    {
                        max_angleBall = repelProduct * (60f - xuanguaDistanceCm) / 27040f * 10f;
                    }
                }
                else
                {
                    // Both charges share a sign here, so the product is positive. Beyond 60 the
                    // factor (60 - d) is negative, and the clamp turns the result into 0.
                    max_angleBall = repelProduct * (60f - xuanguaDistanceCm) / 27040f * 10f;
                    if (max_angleBall <= 0)
                    {
                        max_angleBall = 0f;
                    }
                }
            }
            else
            {
                max_angleBall = 0f;
                isMove = false;
            }

            max_angle = max_angleBall + max_angleBang;
            // While isMove is set, the pivot's up axis points away from the big ball, so the
            // hanging ball lies on the line toward it. Within 0.045 in the xy plane, the touch
            // angle is computed for a negative product, the pivot is set to max_angle and isMove
            // is cleared.
            if (isMove)
            {
                if (distanceDX < 0)
                {
                    max_angle = 0f;
                    ExchangeDianhe(this, daqiu.GetComponent<phy_gao_025_Qiuti>());
                }
                base.transform.parent.parent.up = base.transform.parent.parent.position - daqiu.transform.position;
                if (Mathf.Sqrt((daqiu.gameObject.transform.position.x - base.transform.position.x) * (daqiu.gameObject.transform.position.x - base.transform.position.x) + (daqiu.gameObject.transform.position.y - base.transform.position.y) * (daqiu.gameObject.transform.position.y - base.transform.position.y)) < 0.045f)
                {
                    print(33);
                    float touchProduct = daqiu.GetComponent<phy_gao_025_Qiuti>().current_daidian * current_daidian;
                    float touchDistance = Mathf.Abs(Vector3.Distance(daqiu.gameObject.transform.position, base.transform.position)) * 100f;
                    float touchScale = Mathf.Lerp(1f, 2f, Mathf.Abs(40f - touchDistance) / 40f);
                    if (touchProduct < 0)
                    {
                        max_angleBall = Mathf.Atan2(touchProduct, touchDistance * touchDistance) * 5f * touchScale;
                    }
                    base.transform.parent.parent.eulerAngles = new Vector3(0f, 0f, -max_angle);
                    isMove = false;
                }
            }
            else if (daqiu.GetComponent<phy_gao_025_Qiuti>().current_daidian != 0 || qudianqi.GetComponent<phy_gao_025_Qudianqi>().current_daidian != 0)
            {
                base.transform.parent.parent.eulerAngles = new Vector3(0f, 0f, -max_angle);
            }
        }

        // A charged ball enters Finsh on both states when the big ball is charged and within 62 of
        // the line, or the stick is charged and within 47 of the ball. It returns to None only
        // once every charged neighbour is past its limit.
        if (current_daidian != 0)
        {
            float xuanguaHeight = Mathf.Abs(Vector3.Distance(daqiu.gameObject.transform.position, xuanguaxian.transform.position)) * 100f;
            float qudianqiGap = Mathf.Abs(Vector3.Distance(qudianqi.gameObject.transform.position, base.transform.position)) * 100f;
            float daqiuCharge = daqiu.GetComponent<phy_gao_025_Qiuti>().current_daidian;
            float qudianqiCharge = qudianqi.GetComponent<phy_gao_025_Qudianqi>().current_daidian;
            if ((daqiuCharge != 0 && xuanguaHeight <= 62f) || (qudianqiCharge != 0 && qudianqiGap <= 47f))
            {
                qudianbangState = QuDianBangState.Finsh;
                gandianState = GanDianState.Finsh;
            }
            if ((gandianState == GanDianState.Finsh || qudianbangState == QuDianBangState.Finsh)
                && (daqiuCharge == 0 || xuanguaHeight > 62f)
                && (qudianqiCharge == 0 || qudianqiGap > 47f))
            {
                qudianbangState = QuDianBangState.None;
                gandianState = GanDianState.None;
            }
        }

        // Qingling lasts one physics step: the reduced target is applied, then the state moves to
        // Finsh if the ball is still charged, or to None otherwise.
        if (gandianState == GanDianState.Qingling)
        {
            base.transform.parent.parent.eulerAngles = new Vector3(0f, 0f, -max_angle);
            if (current_daidian != 0)
            {
                gandianState = GanDianState.Finsh;
            }
            else
            {
                gandianState = GanDianState.None;
            }
        }

        if (qudianbangState == QuDianBangState.Qingling)
        {
            base.transform.parent.parent.eulerAngles = new Vector3(0f, 0f, -max_angle);
            if (current_daidian != 0)
            {
                qudianbangState = QuDianBangState.Finsh;
            }
            else
            {
                qudianbangState = QuDianBangState.None;
            }
        }
    }
    /// <summary>
    /// Shows the hand at an offset of (-0.237, +0.141) from the ball and starts the approach that
    /// Update animates.
    /// </summary>
    public void ShouMove()
    {
        shou.SetActive(true);
        isTrue = 1;
        shou.transform.position = new Vector3(base.transform.position.x - 0.237f, base.transform.position.y + 0.141f, base.transform.position.z);
    }
    /// <summary>
    /// Shares charge with the generator: Zheng uses its left capacitor and Fu its right. Each case
    /// averages the two values. If the average exceeds max_dianliang in size, this ball is capped
    /// and the excess moves onto the capacitor, so the total stays the same.
    /// </summary>
    void ExchangeDian(phy_gao_025_Xiaoqiu xiaoqiu, phy_gao_025_Qidianji qidianji, Pro pro)
    {
        if (pro == Pro.Zheng)
        {
            // 给小球带电整取负
            if (current_daidian >= 0)
            {
                // 取电器、小球带电量中值
                float num_ball_qidian = (current_daidian + qidianji.left_dianrong_dianliang) * 0.5f;
                if (num_ball_qidian > max_dianliang)
                {
                    float overflow = num_ball_qidian - max_dianliang;
                    current_daidian = num_ball_qidian - overflow;
                    // An average of 40 with a cap of 30 gives an overflow of 10, so the ball keeps
                    // 30 and the capacitor gets 50, preserving the total of 80.
                    qidianji.left_dianrong_dianliang = num_ball_qidian + overflow;
                    return;
                }
                current_daidian = num_ball_qidian;
                qidianji.left_dianrong_dianliang = num_ball_qidian;
                return;
            }
            if (current_daidian < 0)
            {
                float num_ball_dianrong = (current_daidian + qidianji.left_dianrong_dianliang) * 0.5f;
                if (Mathf.Abs(num_ball_dianrong) > max_dianliang)
                {
                    float overflow = num_ball_dianrong - max_dianliang;
                    current_daidian = num_ball_dianrong > 0 ? num_ball_dianrong - overflow : -(num_ball_dianrong - overflow);
                    // For a negative average of -40 the overflow is -70, so the ball gets -(-40 +
                    // 70) = -30 and the capacitor gets -80 + 30 = -50, again preserving the total.
                    qidianji.left_dianrong_dianliang = num_ball_dianrong > 0 ? num_ball_dianrong + overflow : 2f * num_ball_dianrong + max_dianliang;
                    return;
                }
                current_daidian = num_ball_dianrong;
                qidianji.left_dianrong_dianliang = num_ball_dianrong;
            }
        }
        else if (pro == Pro.Fu)
        {
            // 给小球带电变负取正
            if (current_daidian < 0)
            {
                // Negated half-sum, which is positive when the sum is negative: -10 and -30 give
                // 20, and both end at -20.
                float num_dian_minus = -(current_daidian + qidianji.right_dianrong_dianliang) * 0.5f;
                if (num_dian_minus > max_dianliang)
                {
                    float overflow = num_dian_minus - max_dianliang;
                    current_daidian = -(num_dian_minus - overflow);
                    qidianji.right_dianrong_dianliang = -(num_dian_minus + overflow);
                    return;
                }
                current_daidian = -num_dian_minus;
                qidianji.right_dianrong_dianliang = -num_dian_minus;
                return;
            }
            if (current_daidian >= 0)
            {
                float num_dian_add = (current_daidian + qidianji.right_dianrong_dianliang) * 0.5f;
                if (Mathf.Abs(num_dian_add) > max_dianliang)
                {
                    float overflow = num_dian_add - max_dianliang;
                    current_daidian = num_dian_add > 0 ? num_dian_add - overflow : -(num_dian_add - overflow);
                    qidianji.right_dianrong_dianliang = num_dian_add > 0 ? num_dian_add + overflow : 2f * num_dian_add + max_dianliang;
                    return;
                }
                current_daidian = num_dian_add;
                qidianji.right_dianrong_dianliang = num_dian_add;
            }
        }
    }
    /// <summary>
    /// Update calls this on stick contact; it averages and caps exactly as ExchangeDian does. The
    /// first block has no return, so the second block checks the updated values. It acts only when
    /// the stick has ended at exactly 0: -4 and 4 average to 0, and the second block writes 0
    /// again.
    /// </summary>
    public void ExchangeDianheQ(phy_gao_025_Xiaoqiu xiaoqiu, phy_gao_025_Qudianqi qudianqi)
    {
        if (qudianqi.current_daidian >= 0)
        {
            if (current_daidian >= 0)
            {
                // 取电棒、小球带电量中值
                float num_ball_qudian = (current_daidian + qudianqi.current_daidian) * 0.5f;
                if (num_ball_qudian > max_dianliang)
                {
                    float overflow = num_ball_qudian - max_dianliang;
                    current_daidian = num_ball_qudian - overflow;
                    qudianqi.current_daidian = num_ball_qudian + overflow;
                }
                else
                {
                    current_daidian = num_ball_qudian;
                    qudianqi.current_daidian = num_ball_qudian;
                }
            }
            if (current_daidian < 0)
            {
                float num_ball_dianrong = (current_daidian + qudianqi.current_daidian) * 0.5f;
                if (Mathf.Abs(num_ball_dianrong) > max_dianliang)
                {
                    float overflow = num_ball_dianrong - max_dianliang;
                    current_daidian = num_ball_dianrong > 0 ? num_ball_dianrong - overflow : -(num_ball_dianrong - overflow);
                    qudianqi.current_daidian = num_ball_dianrong > 0 ? num_ball_dianrong + overflow : 2f * num_ball_dianrong + max_dianliang;
                }
                else
                {
                    current_daidian = num_ball_dianrong;
                    qudianqi.current_daidian = num_ball_dianrong;
                }
            }
        }
        if (qudianqi.current_daidian <= 0)
        {
            if (current_daidian <= 0)
            {
                float num_dian_minus = Mathf.Abs(current_daidian + qudianqi.current_daidian) * 0.5f;
                if (num_dian_minus > max_dianliang)
                {
                    float overflow = num_dian_minus - max_dianliang;
                    current_daidian = -(num_dian_minus - overflow);
                    qudianqi.current_daidian = -(num_dian_minus + overflow);
                    return;
                }
                current_daidian = -num_dian_minus;
                qudianqi.current_daidian = -num_dian_minus;
                return;
            }
            if (current_daidian > 0)
            {
                float num_dian_add = (current_daidian + qudianqi.current_daidian) * 0.5f;
                if (Mathf.Abs(num_dian_add) > max_dianliang)
                {
                    float overflow = num_dian_add - max_dianliang;
                    current_daidian = num_dian_add > 0 ? num_dian_add - overflow : -(num_dian_add - overflow);
                    qudianqi.current_daidian = num_dian_add > 0 ? num_dian_add + overflow : 2f * num_dian_add + max_dianliang;
                    return;
                }
                current_daidian = num_dian_add;
                qudianqi.current_daidian = num_dian_add;
            }
        }
    }
    /// <summary>
    /// Shares charge with the big ball like ExchangeDianheQ, but returns after the non-negative
    /// big-ball case, so at most one branch runs. The positive cap also triggers at exactly 30,
    /// where the overflow is 0 and the result is unchanged.
    /// </summary>
    void ExchangeDianhe(phy_gao_025_Xiaoqiu xiaoqiu, phy_gao_025_Qiuti qiuti)
    {
        if (qiuti.current_daidian >= 0)
        {
            if (current_daidian >= 0)
            {
                // 大小球带电量中值
                float num_ball_qidian = (current_daidian + qiuti.current_daidian) * 0.5f;
                if (num_ball_qidian >= max_dianliang)
                {
                    float overflow = num_ball_qidian - max_dianliang;
                    current_daidian = num_ball_qidian - overflow;
                    qiuti.current_daidian = num_ball_qidian + overflow;
                    return;
                }
                current_daidian = num_ball_qidian;
                qiuti.current_daidian = num_ball_qidian;
                return;
            }
            if (current_daidian < 0)
            {
                float num_ball_dianrong = (current_daidian + qiuti.current_daidian) * 0.5f;
                if (Mathf.Abs(num_ball_dianrong) > max_dianliang)
                {
                    float overflow = num_ball_dianrong - max_dianliang;
                    current_daidian = num_ball_dianrong > 0 ? num_ball_dianrong - overflow : -(num_ball_dianrong - overflow);
                    qiuti.current_daidian = num_ball_dianrong > 0 ? num_ball_dianrong + overflow : 2f * num_ball_dianrong + max_dianliang;
                    return;
                }
                current_daidian = num_ball_dianrong;
                qiuti.current_daidian = num_ball_dianrong;
            }
            return;
        }
        if (current_daidian <= 0)
        {
            // Negative big ball and a ball at or below zero: both take the negative of the
            // averaged magnitude, so -20 and -40 give -30 each.
            float num_dian_minus = Mathf.Abs(current_daidian + qiuti.current_daidian) * 0.5f;
            if (num_dian_minus > max_dianliang)
            {
                float overflow = num_dian_minus - max_dianliang;
                current_daidian = -(num_dian_minus - overflow);
                qiuti.current_daidian = -(num_dian_minus + overflow);
                return;
            }
            current_daidian = -num_dian_minus;
            qiuti.current_daidian = -num_dian_minus;
        }
        else if (current_daidian > 0)
        {
            // Positive ball and negative big ball: both take the signed average, so 20 and -10
            // give 5 each.
            float num_dian_add = (current_daidian + qiuti.current_daidian) * 0.5f;
            if (Mathf.Abs(num_dian_add) > max_dianliang)
            {
                float overflow = num_dian_add - max_dianliang;
                current_daidian = num_dian_add > 0 ? num_dian_add - overflow : -(num_dian_add - overflow);
                qiuti.current_daidian = num_dian_add > 0 ? num_dian_add + overflow : 2f * num_dian_add + max_dianliang;
                return;
            }
            current_daidian = num_dian_add;
            qiuti.current_daidian = num_dian_add;
        }
    }

    #region 设备放回原位置
    /// <summary>
    /// Empties the ball, sets the big-ball state to Qingling and stands the pivot upright. The next
    /// FixedUpdate sees zero charge and moves that state to None at its end.
    /// </summary>
    public void Qingchudianhe()
    {
        current_daidian = 0;
        gandianState = GanDianState.Qingling;
        max_angle = 0f;
        base.transform.parent.parent.eulerAngles = new Vector3(0f, 0f, 0f);
    }
    #endregion
    #region
    /// <summary>
    /// Makes a snapshot when the ball is deflected. The first call with a nonzero target saves both
    /// balls' positions and charges, spawns xiaoqiu_xuying at 30% opacity where the ball is, and
    /// sets isFlag. Later calls first destroy the named object and then spawn a new copy. With no
    /// deflection it clears isFlag, destroys that object and calls phy_gao_025.JingGaoWuYiYi.
    /// </summary>
    public void SetPosition()
    {
        if (max_angle != 0 && !isFlag)
        {
            smallBall = base.transform.position;
            // The big ball is found by name here rather than through daqiu.
            bigBall = GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(55632)).transform.position;
            smallBall_dianhe = current_daidian;
            bigBall_dianhe = GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(55632)).GetComponent<phy_gao_025_Qiuti>().current_daidian;
            GameObject _capy_xiaoqiu = UnityEngine.Object.Instantiate<GameObject>(xiaoqiu_xuying);
            _capy_xiaoqiu.GetComponent<Renderer>().material.color = new UnityEngine.Color(1f, 1f, 1f, 0.3f);
            _capy_xiaoqiu.transform.position = base.transform.position;
            isFlag = true;
            return;
        }
        if (max_angle != 0)
        {
            UnityEngine.Object.Destroy(GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(55506)));
            smallBall = base.transform.position;
            bigBall = GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(55632)).transform.position;
            smallBall_dianhe = current_daidian;
            bigBall_dianhe = GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(55632)).GetComponent<phy_gao_025_Qiuti>().current_daidian;
            GameObject _capy_xiaoqiu = UnityEngine.Object.Instantiate<GameObject>(xiaoqiu_xuying);
            _capy_xiaoqiu.GetComponent<Renderer>().material.color = new UnityEngine.Color(1f, 1f, 1f, 0.3f);
            _capy_xiaoqiu.transform.position = smallBall;
            return;
        }
        isFlag = false;
        UnityEngine.Object.Destroy(GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(55506)));
        phy_gao_025.JingGaoWuYiYi();
    }
    #endregion
}
