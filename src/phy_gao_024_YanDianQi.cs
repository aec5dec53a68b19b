/*
 * Drives a two-needle charge display linked to a rod. Each frame it reads the rod's state and does
 * one of two things: it applies a fixed needle angle when a contact is flagged, or, while the rod
 * hovers near the metal ball, it shows charge markers and an angle based on distance. The angle
 * stored in value is eased into both needle transforms every frame. Marker groups are toggled by
 * activating their first children. Handling a contact hands control back to the rod by setting its
 * move flag and calling its QuDian. The two public reset methods clear the markers and re-arm the
 * rod's index.
 */
using System;
using System.Runtime.CompilerServices;
using DG.Tweening;
using UnityEngine;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

public class phy_gao_024_YanDianQi : MonoBehaviour
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Start()
    {
        // Cached so FixedUpdate can pin the velocity on every physics step.
        rb = GetComponent<Rigidbody>();
        // Span used in Update to turn the hover distance into a 0..1 fraction.
        length = maxDistance - minDistance;
        // 重置状态
        curIndex = 1;
        value = 0;
        doesDaiDian = false;
        ShowChild(upZheng, 0);
        ShowChild(upFu, 0);
        ShowChild(leftZheng, 0);
        ShowChild(rightZheng, 0);
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Update()
    {
        // Nothing below runs unless the rod is charged, but the needles still ease toward value.
        if (bang.doesDaiDian)
        {
            // 已经接触金属球
            if (doesJieChu)
            {
                // The rod's index picks the angle band, and this object's curIndex counts contacts
                // within that band. For example, rod index 2 gives 40 on the first touch and 47 on
                // the second. A count past the listed cases keeps the previous angle but still
                // increments.
                if (bang.curIndex == 1)
                {
                    if (curIndex == 1)
                    {
                        value = 20f;
                        doesDaiDian = true;
                        // This contact also moves the lesson from step2 to step3; the step check
                        // stops it from repeating.
                        if (phy_gao_024.instance.step == phy_gao_024.Step.step2)
                        {
                            phy_gao_024.instance.StartStep3();
                        }
                    }
                    else if (curIndex == 2)
                    {
                        value = 28f;
                    }
                    else if (curIndex == 3)
                    {
                        value = 35f;
                    }
                    curIndex++;
                    ShowChild(upZheng, 5);
                    ShowChild(upFu, 0);
                }
                else if (bang.curIndex == 2)
                {
                    if (curIndex == 1)
                    {
                        value = 40f;
                    }
                    else if (curIndex == 2)
                    {
                        value = 47f;
                    }
                    curIndex++;
                }
                else if (bang.curIndex == 3)
                {
                    if (curIndex == 1)
                    {
                        value = 55f;
                    }
                    else if (curIndex == 2)
                    {
                        value = 62f;
                    }
                    curIndex++;
                }
                else if (bang.curIndex == 0)
                {
                    value = 0;
                }
                else
                {
                    value = 62f;
                }

                // Each flagged contact is handled once: clearing doesJieChu stops this branch from
                // running again next frame, and the move flag blocks the hover branch below.
                bang.doesDianHeMove = true;
                doesJieChu = false;
                // Rod indices above 3 keep the 62 degree angle and skip QuDian.
                if (bang.curIndex <= 3)
                {
                    bang.QuDian();
                }
            }
            else if (bang.curIndex == 1 && !bang.doesDianHeMove)
            {
                // 没有接触,进行验电
                var distance = (bang.transform.position - jinShuQiu.position).magnitude;
                var markerCount = 0;
                if (distance >= minDistance && distance <= maxDistance)
                {
                    // 更新显示
                    markerCount = (int)((maxDistance - distance) / length * 5f) + 1;
                    ShowChild(upFu, markerCount);
                    if (markerCount == 5)
                    {
                        // The side groups cap at 4 markers when the top shows 5.
                        ShowChild(leftZheng, 4);
                        ShowChild(rightZheng, 4);
                    }
                    else
                    {
                        ShowChild(leftZheng, markerCount);
                        ShowChild(rightZheng, markerCount);
                    }
                    // Maps the range to 0..30 degrees, so the same distance of 2 gives 15. A rod
                    // closer than minDistance changes nothing.
                    value = (maxDistance - distance) / length * 30f;
                    value = Mathf.Clamp(value, 0, 60f);
                }
                else if (distance > maxDistance)
                {
                    ShowChild(upFu, 0);
                    ShowChild(leftZheng, 0);
                    ShowChild(rightZheng, 0);
                }
            }
        }
        ShowRotate();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void FixedUpdate()
    {
        // Zeroing the velocity on every physics step keeps collisions from pushing the body away.
        rb.velocity = Vector3.zero;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void BangQingChuDianHe()
    {
        // Clears the display only while the rod is at index 1 and this object holds no charge.
        if (bang.curIndex != 1 || doesDaiDian)
        {
            return;
        }
        value = 0;
        ShowChild(upZheng,0);
        ShowChild(upFu, 0);
        ShowChild(leftZheng,0);
        ShowChild(rightZheng,0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void QingChuDianHe()
    {
        value = 0;
        doesDaiDian = false;
        ShowChild(upZheng, 0);
        ShowChild(upFu, 0);
        ShowChild(leftZheng, 0);
        ShowChild(rightZheng, 0);
        curIndex = 1;
        // The rod's index drops to 0 if its charge has already moved, so the next contact sets the
        // angle to 0; otherwise it is re-armed at 1.
        if (bang.doesDianHeMove)
        {
            bang.curIndex = 0;
        }
        else
        {
            bang.curIndex = 1;
        }
    }
    
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ShowChild(Transform tr, int count)
    {
        // Counts outside 0..5 leave the children untouched; the transform needs at least five
        // children.
        if (count < 0 || count > 5)
        {
            return;
        }

        for (int i = 0; i < 5; i++)
        {
            if (i >= count)
            {
                tr.GetChild(i).gameObject.SetActive(false);
            }
            else
            {
                tr.GetChild(i).gameObject.SetActive(true);
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ShowRotate()
    {
        // Each frame the needles move 3% of the remaining gap, so they settle gradually; the left
        // needle is turned 180 degrees about Y to mirror the right.
        left.localEulerAngles = Vector3.Lerp(left.localEulerAngles, new Vector3(0, 180f, value), 0.03f);
        right.localEulerAngles = Vector3.Lerp(right.localEulerAngles, new Vector3(0, 0, value), 0.03f);
    }

    public Transform jinShuQiu;

    // 指针左右
    public Transform left;
    public Transform right;
    // 正负带电的物体
    public Transform upZheng;
    public Transform upFu;
    public Transform leftZheng;
    public Transform leftFu;
    public Transform rightZheng;
    public Transform rightFu;
    
    // 是否接触
    public bool doesJieChu;
    // 荷电状态
    public bool doesDaiDian;
    
    // 最大和最小距离
    public float maxDistance;
    public float minDistance;
    // 指针转动角度
    public float value;
    // 最大到最小距离的区间距离
    private float length;

    /// <summary>
    /// Contact counter within the rod's current band, reset to 1 by Start and QingChuDianHe.
    /// </summary>
    public int curIndex;
    // 时间
    public float deltaTime;
    private float curTime;
    
    // 金属棒引用
    public phy_gao_024_Bang bang;
    
    // 刚体
    private Rigidbody rb;
}
