/*
 * Each frame, reads shared state from the phy_gao_028 singleton: the slider value, the fields
 * yanDianQiQ, jinShuKuangQ, quDianQiQ and jinShuKuangK, and several transforms. From distances
 * between those transforms it computes amounts, passes them to SetZhengFu for indicator objects,
 * switches those objects on or off, tilts yanDianQiBoxLeft and yanDianQiBoxRight, and pushes the
 * parent Rigidbody toward the jinShuKuang x position. Trigger contacts with named colliders
 * rewrite quDianQiQ together with yanDianQiQ or jinShuKuangQ, and the next Update reads the new
 * values. Start must run before Update, and phy_gao_028.instance must exist by the first Update.
 */
using UnityEngine;
using DG.Tweening;

public class phy_gao_028_QuDianQi : MonoBehaviour
{
    /// <summary>
    /// Holds the parent's Rigidbody, not this object's, so every AddForce and velocity reset below
    /// moves the parent.
    /// </summary>
    Rigidbody rigid;
    /// <summary>
    /// Static handle to the most recent instance whose Start ran; if several exist, the last one to
    /// start wins.
    /// </summary>
    public static phy_gao_028_QuDianQi instance;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        // Requires a parent with a Rigidbody; without one, rigid stays null and the force code in
        // Update throws.
        rigid = transform.parent.GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        // All of the sign-dependent indicator updates in this block run only while the slider is
        // strictly positive; zero or negative skips straight to the frame-height check.
        if (phy_gao_028.instance.speedSlider.value>0)
        {
            // Chooses the branch by the sign of yanDianQiQ; a value of exactly zero takes the else
            // branch below.
            if (phy_gao_028.instance.yanDianQiQ>0)
            {
                // The threshold grows with the distance d from this object to yanDianQiBall:
                // d/0.318 + 2. At d = 0.318 it is 3, so yanDianQiQ = 5 takes this branch, while
                // yanDianQiQ = 2.5 falls to the else branch.
                if (phy_gao_028.instance.yanDianQiQ>(transform.position-phy_gao_028.instance.yanDianQiBall.position).magnitude/0.318f+2f)
                {
                    // Continues only when yanDianQiBall sits less than 0.5 above jinShuKuang (or
                    // anywhere below it).
                    if (phy_gao_028.instance.yanDianQiBall.position.y-phy_gao_028.instance.jinShuKuang.position.y<0.5f)
                    {
                        if (phy_gao_028.instance.jinShuKuangQ != 0)
                        {
                            // Only a positive jinShuKuangQ reaches the SetZhengFu call below; a
                            // zero or negative value does nothing here.
                            if (phy_gao_028.instance.jinShuKuangQ>0)
                            {
                                // The amount is jinShuKuangQMax times (0.3 − |zuoChuDian.x −
                                // jinShuKuang.x|) / 0.1. With a gap of 0.1 it is 2 ×
                                // jinShuKuangQMax, at 0.3 it is zero, and beyond 0.3 it turns
                                // negative.
                                phy_gao_028.instance.SetZhengFu(phy_gao_028.instance.jinShuKuangGanYingFu, phy_gao_028.instance.jinShuKuangQMax * (0.3f - Mathf.Abs(phy_gao_028.instance.zuoChuDian.position.x - phy_gao_028.instance.jinShuKuang.position.x)) / 0.1f, phy_gao_028.instance.jinShuKuangQMax);
                                
                            }
                        }
                        
                        
                    }
                }
                else
                {
                    // The amount is slider × 10 × (0.318 − d) / 0.3. With slider 1 and d = 0.018
                    // it is 10; at d = 0.318 it is zero.
                    phy_gao_028.instance.SetZhengFu(phy_gao_028.instance.yanDianQiZheng, phy_gao_028.instance.speedSlider.value * 10 * (0.318f - (transform.position - phy_gao_028.instance.yanDianQiBall.position).magnitude) / 0.3f, phy_gao_028.instance.yanDianQiQMax);
                }
                
            }
            else
            {

                // Mirror of the positive test: the threshold is d/0.318 − 2. At d = 0 it is −2, so
                // yanDianQiQ = −5 enters this branch. A yanDianQiQ of zero only enters when d
                // exceeds 0.636.
                if (phy_gao_028.instance.yanDianQiQ<(transform.position-phy_gao_028.instance.yanDianQiBall.position).magnitude/0.318f-2f)
                {
                    if (phy_gao_028.instance.yanDianQiBall.position.y-phy_gao_028.instance.jinShuKuang.position.y<0.5f)
                    {
                        if (phy_gao_028.instance.jinShuKuangQ!=0)
                        {
                            if (phy_gao_028.instance.jinShuKuangQ<0)
                            {
                                // Same formula as the positive case, but negated, so a closer
                                // frame yields a more negative amount.
                                phy_gao_028.instance.SetZhengFu(phy_gao_028.instance.jinShuKuangGanYingFu, -phy_gao_028.instance.jinShuKuangQMax * (0.3f - Mathf.Abs(phy_gao_028.instance.zuoChuDian.position.x - phy_gao_028.instance.jinShuKuang.position.x)) / 0.1f, phy_gao_028.instance.jinShuKuangQMax);
                                
                            }
                        }
                        
                        
                    }
                }
                else
                {phy_gao_028.instance.SetZhengFu(phy_gao_028.instance.yanDianQiFu, phy_gao_028.instance.speedSlider.value * 10 * (0.318f - (transform.position-phy_gao_028.instance.yanDianQiBall.position).magnitude) / 0.3f, phy_gao_028.instance.yanDianQiQMax);
                    // In this else path, jinShuKuangGanYingFu gets the positive, unnegated frame
                    // amount, whatever sign yanDianQiQ has.
                    phy_gao_028.instance.SetZhengFu(phy_gao_028.instance.jinShuKuangGanYingFu, phy_gao_028.instance.jinShuKuangQMax * (0.3f - Mathf.Abs(phy_gao_028.instance.zuoChuDian.position.x - phy_gao_028.instance.jinShuKuang.position.x)) / 0.1f, phy_gao_028.instance.jinShuKuangQMax);
                    
                }
                
            }
        }
        // Runs regardless of the slider whenever the frame is below height 0.15. At exactly 0.15
        // this block is skipped, and the later height test (> 0.15) fails as well.
        if (phy_gao_028.instance.jinShuKuang.position.y < 0.15f)
        {
            // The sign of jinShuKuangQ picks whether the amount is negated; zero goes to the else
            // branch. The amount is ±quDianQiQ × (0.4 − |dx|) / 0.1, where dx is this object's x
            // minus the frame's x. With quDianQiQ 10 and |dx| = 0.2, it is 20.
            if (phy_gao_028.instance.jinShuKuangQ<0)
            {
                phy_gao_028.instance.SetZhengFu(phy_gao_028.instance.jinShuKuangGanYingZheng, -phy_gao_028.instance.quDianQiQ * (0.4f - Mathf.Abs(transform.position.x-phy_gao_028.instance.jinShuKuang.position.x)) / 0.1f, phy_gao_028.instance.jinShuKuangQMax);
                
            }
            else
            {
                phy_gao_028.instance.SetZhengFu(phy_gao_028.instance.jinShuKuangGanYingZheng, phy_gao_028.instance.quDianQiQ * (0.4f - Mathf.Abs(transform.position.x-phy_gao_028.instance.jinShuKuang.position.x)) / 0.1f, phy_gao_028.instance.jinShuKuangQMax);
                
            }
            
        }

        // A positive or a negative jinShuKuangK each start a pull toward the frame; exactly zero
        // applies no pull here.
        if (phy_gao_028.instance.jinShuKuangK>0)
        {
            if (transform.position.y < phy_gao_028.instance.jinShuKuang.position.y)
            {
                // Lifts this object to 0.018 above the frame and sets its z to 0 whenever it has
                // dropped below the frame's height.
                transform.position = new Vector3(transform.position.x, phy_gao_028.instance.jinShuKuang.position.y + 0.018f, 0);
            }



            // Inside a horizontal distance of 0.4, the pull strength depends on the signed offset.
            if (Mathf.Abs(transform.position.x-phy_gao_028.instance.jinShuKuang.position.x)<0.4f)
            {
                // Velocity is cleared every frame, so the body moves only by the force added this
                // frame and keeps no momentum.
                rigid.velocity = Vector3.zero;
                // The vector is (frame.x − x, 0, −z), scaled by (10 + dx) × 10. With dx = 0.2 the
                // x force is −0.2 × 102 = −20.4, pointing back toward the frame.
                rigid.AddForce((new Vector3(phy_gao_028.instance.jinShuKuang.position.x, transform.position.y, 0) - transform.position)*(10 + transform.position.x - phy_gao_028.instance.jinShuKuang.position.x)*10);
            }
            else
            {
                rigid.velocity = Vector3.zero;
                // |dx| / |dx| is just 1, so the force is the offset times 6000, pointing toward
                // the frame. This branch only runs when |dx| >= 0.4, so the division never
                // sees zero.
                rigid.AddForce((new Vector3(phy_gao_028.instance.jinShuKuang.position.x, transform.position.y, 0) - transform.position) * Mathf.Abs(transform.position.x - phy_gao_028.instance.jinShuKuang.position.x) * 10 / Mathf.Abs(transform.position.x - phy_gao_028.instance.jinShuKuang.position.x)*600);
            }
        }
        else if (phy_gao_028.instance.jinShuKuangK< 0)
        {
            // Same snap as the positive-jinShuKuangK case, keeping this object 0.018 above the
            // frame.
            if (transform.position.y < phy_gao_028.instance.jinShuKuang.position.y)
            {
                    transform.position = new Vector3(transform.position.x, phy_gao_028.instance.jinShuKuang.position.y + 0.018f, 0);
            }
            // Unlike the positive case, both ranges here use the same (10 + dx) × 10 scaling.
            if (Mathf.Abs(transform.position.x-phy_gao_028.instance.jinShuKuang.position.x)<0.4f)
            {
                rigid.velocity = Vector3.zero;
                rigid.AddForce((new Vector3(phy_gao_028.instance.jinShuKuang.position.x, transform.position.y, 0) - transform.position)*(10 + transform.position.x - phy_gao_028.instance.jinShuKuang.position.x)*10);
            }
            else
            {
                rigid.velocity = Vector3.zero;
                // With dx = 0.5 the factor is 105, giving an x force of −52.5.
                rigid.AddForce((new Vector3(phy_gao_028.instance.jinShuKuang.position.x, transform.position.y, 0) - transform.position) * (10+transform.position.x - phy_gao_028.instance.jinShuKuang.position.x)*10);
            }
            
        }
        
        
        
        // Checks whether jinShuKuangGanYingFu is currently active; its state decides which display
        // mode the yanDianQi objects take this frame.
        if (phy_gao_028.instance.jinShuKuangGanYingFu.gameObject.activeSelf)
        {
            // The tilt is −90 plus |yanDianQiQ × 2.5| degrees about x; yanDianQiQ = 4 gives −80.
            // The right box uses yanDianQiQMax plus 3 extra degrees, so Max = 10 gives −62.
            phy_gao_028.instance.yanDianQiBoxLeft.localEulerAngles = new Vector3(-90 + Mathf.Abs(phy_gao_028.instance.yanDianQiQ * 2.5f), 90, -90);
            phy_gao_028.instance.yanDianQiBoxRight.localEulerAngles = new Vector3(-90 + Mathf.Abs(phy_gao_028.instance.yanDianQiQMax * 2.5f) + 3, -90, 90);
            phy_gao_028.instance.yanDianQiBoxLeft.gameObject.SetActive(true);
            // Both sides get quDianQiQ × (0.318 − d) / 0.3, where d is the distance to
            // yanDianQiBall; the left and right amounts are identical.
            phy_gao_028.instance.SetZhengFu(phy_gao_028.instance.yanDianQiLeftZheng,phy_gao_028.instance.quDianQiQ * (0.318f - (transform.position-phy_gao_028.instance.yanDianQiBall.position).magnitude) / 0.3f, phy_gao_028.instance.yanDianQiQMax);
            phy_gao_028.instance.yanDianQiBoxRight.gameObject.SetActive(true);
            phy_gao_028.instance.SetZhengFu(phy_gao_028.instance.yanDianQiRightZheng, phy_gao_028.instance.quDianQiQ * (0.318f - (transform.position-phy_gao_028.instance.yanDianQiBall.position).magnitude) / 0.3f, phy_gao_028.instance.yanDianQiQMax);
            // A positive slider overrides the left/right display just set: it shows the central Fu
            // and Zheng objects and hides the four side objects.
            if (phy_gao_028.instance.speedSlider.value>0)
            {
                phy_gao_028.instance.yanDianQiFu.gameObject.SetActive(true);
                phy_gao_028.instance.yanDianQiLeftFu.gameObject.SetActive(false);
                phy_gao_028.instance.yanDianQiRightFu.gameObject.SetActive(false);
                phy_gao_028.instance.yanDianQiZheng.gameObject.SetActive(true);
                phy_gao_028.instance.yanDianQiLeftZheng.gameObject.SetActive(false);
                phy_gao_028.instance.yanDianQiRightZheng.gameObject.SetActive(false);
                // The amount is yanDianQiQMax × (0.118 − e) / 0.1, where e is the distance from
                // zuoChuDian to yanDianQiBall. With e = 0.018 it equals yanDianQiQMax; from 0.118
                // on it is zero or negative.
                phy_gao_028.instance.SetZhengFu(phy_gao_028.instance.yanDianQiFu,phy_gao_028.instance.yanDianQiQMax * (0.118f - (phy_gao_028.instance.zuoChuDian.position-phy_gao_028.instance.yanDianQiBall.position).magnitude) / 0.1f, phy_gao_028.instance.yanDianQiQMax);
                phy_gao_028.instance.yanDianQiBoxLeft.localEulerAngles = new Vector3(-90 + Mathf.Abs(phy_gao_028.instance.yanDianQiQ * 2.5f), 90, -90);
                phy_gao_028.instance.yanDianQiBoxRight.localEulerAngles = new Vector3(-90 + Mathf.Abs(phy_gao_028.instance.yanDianQiQMax*2.5f)+3, -90, 90);
            }
            else
            {
                // With a slider of zero or below, the central Fu indicator is hidden while the
                // side objects stay shown.
                phy_gao_028.instance.yanDianQiFu.gameObject.SetActive(false);
                    
            }
        }
        else if (phy_gao_028.instance.speedSlider.value>0)
        {
            // Same display as the positive-slider case above, used when jinShuKuangGanYingFu is
            // inactive.
            phy_gao_028.instance.yanDianQiFu.gameObject.SetActive(true);
            phy_gao_028.instance.yanDianQiLeftFu.gameObject.SetActive(false);
            phy_gao_028.instance.yanDianQiRightFu.gameObject.SetActive(false);
            phy_gao_028.instance.yanDianQiZheng.gameObject.SetActive(true);
            phy_gao_028.instance.yanDianQiLeftZheng.gameObject.SetActive(false);
            phy_gao_028.instance.yanDianQiRightZheng.gameObject.SetActive(false);
            phy_gao_028.instance.SetZhengFu(phy_gao_028.instance.yanDianQiFu,phy_gao_028.instance.yanDianQiQMax * (0.118f - (phy_gao_028.instance.zuoChuDian.position-phy_gao_028.instance.yanDianQiBall.position).magnitude) / 0.1f, phy_gao_028.instance.yanDianQiQMax);
            phy_gao_028.instance.yanDianQiBoxLeft.localEulerAngles = new Vector3(-90 + Mathf.Abs(phy_gao_028.instance.yanDianQiQ * 2.5f), 90, -90);
            phy_gao_028.instance.yanDianQiBoxRight.localEulerAngles = new Vector3(-90 + Mathf.Abs(phy_gao_028.instance.yanDianQiQMax*2.5f)+3, -90, 90);
            
        }
        else if (phy_gao_028.instance.speedSlider.value<0)
        {
            // With a negative slider, the left Fu, the left box and both side Zheng objects are
            // shown. yanDianQiRightFu is not activated here; it only receives an amount. With a
            // zero slider and jinShuKuangGanYingFu inactive, none of these display branches runs.
            phy_gao_028.instance.yanDianQiLeftFu.gameObject.SetActive(true);
            phy_gao_028.instance.yanDianQiBoxLeft.gameObject.SetActive(true);
        
            phy_gao_028.instance.yanDianQiLeftZheng.gameObject.SetActive(true);
            phy_gao_028.instance.yanDianQiRightZheng.gameObject.SetActive(true);
            
            // Uses the same zuoChuDian-distance formula as the positive-slider case, but feeds it
            // to the right Fu object.
            phy_gao_028.instance.SetZhengFu(phy_gao_028.instance.yanDianQiRightFu,phy_gao_028.instance.yanDianQiQMax * (0.118f - (phy_gao_028.instance.zuoChuDian.position-phy_gao_028.instance.yanDianQiBall.position).magnitude) / 0.1f, phy_gao_028.instance.yanDianQiQMax);
            
            phy_gao_028.instance.yanDianQiBoxLeft.localEulerAngles = new Vector3(-90 + Mathf.Abs(phy_gao_028.instance.yanDianQiQ * 2.5f), 90, -90);
            phy_gao_028.instance.yanDianQiBoxRight.localEulerAngles = new Vector3(-90 + Mathf.Abs(phy_gao_028.instance.yanDianQiQMax*2.5f)+3, -90, 90);
        }
        // The state of jinShuKuangNeiFu selects the second display stage, which handles the frame
        // and ball indicators.
        if (phy_gao_028.instance.jinShuKuangNeiFu.gameObject.activeSelf)
        {
            if (phy_gao_028.instance.jinShuKuangQ!=0)
            {
                // Any distance from the frame's origin greater than the 0.018 snap offset hides
                // the right Fu indicator.
                if ((transform.position-phy_gao_028.instance.jinShuKuang.position).magnitude>0.018f)
                {
                    phy_gao_028.instance.yanDianQiRightFu.gameObject.SetActive(false);
                }
                
                // Above height 0.15, the frame shows its Fu indicator and hides the ball's, then
                // checks how close this object is to jinShuKuangBall.
                if (phy_gao_028.instance.jinShuKuang.position.y>0.15f)
                {
                    phy_gao_028.instance.jinShuQiuFu.gameObject.SetActive(false);
                    phy_gao_028.instance.jinShuKuangFu.gameObject.SetActive(true);
                    // Inside 0.318 of jinShuKuangBall, the ball gets a pair of opposite amounts
                    // and the yanDianQi and frame Zheng indicators are hidden.
                    if ((transform.position - phy_gao_028.instance.jinShuKuangBall.position).magnitude < 0.318f)
                    {
                        
                        phy_gao_028.instance.yanDianQiZheng.gameObject.SetActive(false);
                        phy_gao_028.instance.jinShuKuangZheng.gameObject.SetActive(false);
                        phy_gao_028.instance.jinShuQiuZheng.gameObject.SetActive(true);
                
                        // The two amounts are ±quDianQiQ × (0.118 − d) / 0.1. With quDianQiQ 10
                        // and d = 0.068, Fu gets 5 and Zheng gets −5. Between 0.118 and 0.318 the
                        // signs swap.
                        phy_gao_028.instance.SetZhengFu(phy_gao_028.instance.jinShuQiuFu,phy_gao_028.instance.quDianQiQ * (0.118f - (transform.position-phy_gao_028.instance.jinShuKuangBall.position).magnitude) / 0.1f, phy_gao_028.instance.jinShuKuangQMax);
                        phy_gao_028.instance.SetZhengFu(phy_gao_028.instance.jinShuQiuZheng,-phy_gao_028.instance.quDianQiQ * (0.118f - (transform.position-phy_gao_028.instance.jinShuKuangBall.position).magnitude) / 0.1f, phy_gao_028.instance.jinShuKuangQMax);
                    }
                    else
                    {
                        // Shows the side Fu indicator on whichever side of the frame this object
                        // lies; an equal x picks the left one.
                        if (transform.position.x>phy_gao_028.instance.jinShuKuang.position.x)
                        {
                            phy_gao_028.instance.yanDianQiRightFu.gameObject.SetActive(true);
                        }
                        else
                        {
                            phy_gao_028.instance.yanDianQiLeftFu.gameObject.SetActive(true);
                        }
                
                        // The distance here is measured to yanDianQiBall, not jinShuKuangBall, and
                        // the cap passed is yanDianQiQMax. With quDianQiQ 10 and d = 0.1 the
                        // amount is −5.
                        phy_gao_028.instance.SetZhengFu(phy_gao_028.instance.jinShuQiuFu,-phy_gao_028.instance.quDianQiQ * (0.2f - (transform.position-phy_gao_028.instance.yanDianQiBall.position).magnitude) / 0.2f, phy_gao_028.instance.yanDianQiQMax);
                    }
                }
                else if (Mathf.Abs(phy_gao_028.instance.jinShuKuang.position.x-phy_gao_028.instance.yanDianQi.position.x)>=0.12f)
                {
                    // With the frame at or below 0.15 and at least 0.12 from yanDianQi in x, every
                    // one of these ten indicators is hidden.
                    phy_gao_028.instance.yanDianQiLeftFu.gameObject.SetActive(false);
                    phy_gao_028.instance.yanDianQiRightFu.gameObject.SetActive(false);
                    phy_gao_028.instance.yanDianQiFu.gameObject.SetActive(false);
                    phy_gao_028.instance.yanDianQiLeftZheng.gameObject.SetActive(false);
                    phy_gao_028.instance.yanDianQiRightZheng.gameObject.SetActive(false);
                    phy_gao_028.instance.yanDianQiZheng.gameObject.SetActive(false);
                    phy_gao_028.instance.jinShuKuangFu.gameObject.SetActive(false);
                    phy_gao_028.instance.jinShuQiuFu.gameObject.SetActive(false);
                    phy_gao_028.instance.jinShuKuangZheng.gameObject.SetActive(false);
                    phy_gao_028.instance.jinShuQiuZheng.gameObject.SetActive(false);
                    
                }
                else
                {
                    // The frame is low and within 0.12 of yanDianQi. The right box's tilt follows
                    // quDianQiQ here, instead of yanDianQiQMax as in the other branches.
                    phy_gao_028.instance.yanDianQiBoxLeft.localEulerAngles = new Vector3(-90 + Mathf.Abs(phy_gao_028.instance.yanDianQiQ * 2.5f), 90, -90);
                    phy_gao_028.instance.yanDianQiBoxRight.localEulerAngles = new Vector3(-90 + Mathf.Abs(phy_gao_028.instance.quDianQiQ*2.5f)+3, -90, 90);
                    phy_gao_028.instance.yanDianQiLeftFu.gameObject.SetActive(false);
                    phy_gao_028.instance.yanDianQiRightFu.gameObject.SetActive(false);
                    phy_gao_028.instance.yanDianQiLeftZheng.gameObject.SetActive(true);
                    phy_gao_028.instance.yanDianQiRightZheng.gameObject.SetActive(true);
                    phy_gao_028.instance.yanDianQiFu.gameObject.SetActive(true);
                    phy_gao_028.instance.yanDianQiZheng.gameObject.SetActive(false);
                    phy_gao_028.instance.jinShuKuangFu.gameObject.SetActive(true);
                    phy_gao_028.instance.jinShuKuangZheng.gameObject.SetActive(true);
                    // Any non-zero slider, positive or negative, shows only the ball's Fu
                    // indicator and drives the amounts below.
                    if (phy_gao_028.instance.speedSlider.value!=0)
                    {
                        phy_gao_028.instance.jinShuQiuFu.gameObject.SetActive(true);
                        phy_gao_028.instance.jinShuQiuZheng.gameObject.SetActive(false);
                        // When quDianQiQ is non-zero, Fu scales yanDianQiQMax and Zheng scales
                        // −quDianQiQ, both by (0.318 − d) / 0.2. At d = 0.118 the factor is 1, so
                        // the values are yanDianQiQMax and −quDianQiQ.
                        if (phy_gao_028.instance.quDianQiQ != 0)
                        {
                            phy_gao_028.instance.SetZhengFu(phy_gao_028.instance.yanDianQiFu,phy_gao_028.instance.yanDianQiQMax * (0.318f - (transform.position-phy_gao_028.instance.yanDianQiBall.position).magnitude) / 0.2f, phy_gao_028.instance.yanDianQiQMax);
                            phy_gao_028.instance.SetZhengFu(phy_gao_028.instance.yanDianQiZheng,-phy_gao_028.instance.quDianQiQ * (0.318f - (transform.position-phy_gao_028.instance.yanDianQiBall.position).magnitude) / 0.2f, phy_gao_028.instance.yanDianQiQMax);
                        }
                        else
                        {
                            // When quDianQiQ is zero, both objects get the same slider-based
                            // amount, slider × 10 × (0.318 − d) / 0.3.
                            phy_gao_028.instance.SetZhengFu(phy_gao_028.instance.yanDianQiFu,phy_gao_028.instance.speedSlider.value * 10 * (0.318f - (transform.position-phy_gao_028.instance.yanDianQiBall.position).magnitude) / 0.3f, phy_gao_028.instance.yanDianQiQMax);
                            phy_gao_028.instance.SetZhengFu(phy_gao_028.instance.yanDianQiZheng,phy_gao_028.instance.speedSlider.value * 10 * (0.318f - (transform.position-phy_gao_028.instance.yanDianQiBall.position).magnitude) / 0.3f, phy_gao_028.instance.yanDianQiQMax);
                        }
                
                        // The frame's Fu and Zheng objects get equal and opposite amounts from the
                        // zuoChuDian gap.
                        phy_gao_028.instance.SetZhengFu(phy_gao_028.instance.jinShuKuangFu,phy_gao_028.instance.jinShuKuangQMax * (0.3f - Mathf.Abs(phy_gao_028.instance.zuoChuDian.position.x - phy_gao_028.instance.jinShuKuang.position.x)) / 0.1f, phy_gao_028.instance.jinShuKuangQMax);
                        phy_gao_028.instance.SetZhengFu(phy_gao_028.instance.jinShuKuangZheng,-phy_gao_028.instance.jinShuKuangQMax * (0.3f - Mathf.Abs(phy_gao_028.instance.zuoChuDian.position.x - phy_gao_028.instance.jinShuKuang.position.x)) / 0.1f, phy_gao_028.instance.jinShuKuangQMax);
                    }
                    else
                    {
                        // With the slider at zero, both ball indicators are shown and the frame
                        // gets the same opposite pair of amounts.
                        phy_gao_028.instance.jinShuQiuFu.gameObject.SetActive(true);
                        phy_gao_028.instance.jinShuQiuZheng.gameObject.SetActive(true);
                        phy_gao_028.instance.SetZhengFu(phy_gao_028.instance.jinShuKuangFu,phy_gao_028.instance.jinShuKuangQMax * (0.3f - Mathf.Abs(phy_gao_028.instance.zuoChuDian.position.x - phy_gao_028.instance.jinShuKuang.position.x)) / 0.1f, phy_gao_028.instance.jinShuKuangQMax);
                        phy_gao_028.instance.SetZhengFu(phy_gao_028.instance.jinShuKuangZheng,-phy_gao_028.instance.jinShuKuangQMax * (0.3f - Mathf.Abs(phy_gao_028.instance.zuoChuDian.position.x - phy_gao_028.instance.jinShuKuang.position.x)) / 0.1f, phy_gao_028.instance.jinShuKuangQMax);
                    }
                    
                }
            }
            else
            {
                // Within one frame the last SetActive call on an object decides its state. This
                // leaves jinShuQiuFu and jinShuKuangFu active, and jinShuQiuZheng and
                // jinShuKuangZheng inactive.
                phy_gao_028.instance.jinShuQiuFu.gameObject.SetActive(true);
                phy_gao_028.instance.jinShuKuangFu.gameObject.SetActive(true);
                phy_gao_028.instance.jinShuQiuZheng.gameObject.SetActive(true);
                phy_gao_028.instance.jinShuQiuFu.gameObject.SetActive(true);
                phy_gao_028.instance.jinShuKuangZheng.gameObject.SetActive(true);
                phy_gao_028.instance.jinShuQiuZheng.gameObject.SetActive(true);
                phy_gao_028.instance.jinShuQiuZheng.gameObject.SetActive(false);
                phy_gao_028.instance.jinShuKuangZheng.gameObject.SetActive(false);
                phy_gao_028.instance.jinShuQiuZheng.gameObject.SetActive(false);
                // Both induction objects get the same positive amount from the zuoChuDian gap,
                // with no sign flip between them.
                phy_gao_028.instance.SetZhengFu(phy_gao_028.instance.jinShuKuangGanYingFu, phy_gao_028.instance.jinShuKuangQMax * (0.3f - Mathf.Abs(phy_gao_028.instance.zuoChuDian.position.x - phy_gao_028.instance.jinShuKuang.position.x)) / 0.1f, phy_gao_028.instance.jinShuKuangQMax);
                phy_gao_028.instance.SetZhengFu(phy_gao_028.instance.jinShuKuangGanYingZheng, phy_gao_028.instance.jinShuKuangQMax * (0.3f - Mathf.Abs(phy_gao_028.instance.zuoChuDian.position.x - phy_gao_028.instance.jinShuKuang.position.x)) / 0.1f, phy_gao_028.instance.jinShuKuangQMax);
            }
        }
        else if (phy_gao_028.instance.speedSlider.value!=0)
        {
            // With jinShuKuangNeiFu inactive and a non-zero slider, all four frame and ball
            // indicators are hidden.
            phy_gao_028.instance.jinShuKuangFu.gameObject.SetActive(false);
            phy_gao_028.instance.jinShuQiuFu.gameObject.SetActive(false);
            phy_gao_028.instance.jinShuKuangZheng.gameObject.SetActive(false);
            phy_gao_028.instance.jinShuQiuZheng.gameObject.SetActive(false);
            
        }
        // A second pull toward the frame, independent of jinShuKuangK. When both run in the same
        // frame, the AddForce calls accumulate for the next physics step.
        if (phy_gao_028.instance.jinShuKuangGanYingFu.gameObject.activeSelf&&phy_gao_028.instance.jinShuKuangQ!=0)
        {
            if (transform.position.y<phy_gao_028.instance.jinShuKuang.position.y)
            {
                // Same 0.018 snap above the frame as the jinShuKuangK blocks.
                transform.position = new Vector3(transform.position.x, phy_gao_028.instance.jinShuKuang.position.y + 0.018f, 0);
            }
            
            if (Mathf.Abs(transform.position.x-phy_gao_028.instance.jinShuKuang.position.x)<0.4f)
            {
                rigid.velocity = Vector3.zero;
                rigid.AddForce((new Vector3(phy_gao_028.instance.jinShuKuang.position.x, transform.position.y, 0) - transform.position)*(10 + transform.position.x - phy_gao_028.instance.jinShuKuang.position.x)*10);
            }
            else
            {
                rigid.velocity = Vector3.zero;
                // The factor dx × 10 / |dx| × 600 is +6000 when this object is right of the frame
                // and −6000 when it is left. At dx = 0.5 the x force is −0.5 × 6000 = −3000; at dx
                // = −0.5 it is 0.5 × −6000 = −3000.
                rigid.AddForce((new Vector3(phy_gao_028.instance.jinShuKuang.position.x, transform.position.y, 0) - transform.position) * (transform.position.x - phy_gao_028.instance.jinShuKuang.position.x) * 10 / Mathf.Abs(transform.position.x - phy_gao_028.instance.jinShuKuang.position.x)*600);
            }
        }
        
    }

    /// <summary>
    /// Dispatches on the exact name of the entering collider's object, so a renamed or differently
    /// suffixed object matches none of the branches.
    /// </summary>
    public void OnTriggerEnter(Collider other)
    {
        if (other.name == "jsq2(Clone)")
        {
            // Splits the combined value 2:1 between yanDianQiQ and quDianQiQ. From yanDianQiQ 0
            // and quDianQiQ 9 this gives 6 and 3, so the total of 9 is kept.
            phy_gao_028.instance.yanDianQiQ = (phy_gao_028.instance.yanDianQiQ + phy_gao_028.instance.quDianQiQ) * 2 / 3;
            // Reads the yanDianQiQ value already updated on the previous step; swapping the two
            // lines would change the result.
            phy_gao_028.instance.quDianQiQ = phy_gao_028.instance.yanDianQiQ / 2;
            
        }
        else if (other.name == "gyjSum")
        {
            // Same 2:1 split as above, but between jinShuKuangQ and quDianQiQ.
            phy_gao_028.instance.jinShuKuangQ = (phy_gao_028.instance.jinShuKuangQ + phy_gao_028.instance.quDianQiQ) * 2 / 3;
            phy_gao_028.instance.quDianQiQ = phy_gao_028.instance.jinShuKuangQ / 2;
            
        }else if (other.name == "xsdgy(Clone)")
        {
            // Only a positive slider sets the value; with zero or negative, quDianQiQ stays as it
            // was.
            if (phy_gao_028.instance.speedSlider.value > 0)
            {
                phy_gao_028.instance.quDianQiQ = 10;
            }
        }else if (other.name == "zsdgy(Clone)" )
        {
            if (phy_gao_028.instance.speedSlider.value > 0)
            {
                // Mirror of the case above: a positive slider sets quDianQiQ to −10 instead of 10.
                phy_gao_028.instance.quDianQiQ = -10;
            }
        }
    }
}
