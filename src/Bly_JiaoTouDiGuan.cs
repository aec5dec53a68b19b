/*
 * Animates a dropper: the bulb transform is scaled along x to show squeezing and releasing, the
 * shader float "_PropertyHeight" on the liquid material shows the fill level, and a pool of hidden
 * drop objects is moved toward a target point. DiGuanXiYe squeezes the bulb and drains the level
 * to zero, then releases it while the level rises to height, and sets targetHeight. JiYaDiGuan
 * then lowers targetHeight drop by drop. Start must run before either method, since it finds the
 * child transforms and builds the drop pool. isJiYaDiGuan makes JiYaDiGuan return early while a
 * dispensing loop is running.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class Bly_JiaoTouDiGuan : MonoBehaviour
{
    Material yeMianMat;
    Transform jiaoTouUp, jiaoTouDown;
    Transform yeMianTra;
    GameObject shuiDi;
    Transform shuiDiTra;

    [Header("吸液时液面最高高度")]
    public float height;//液面高度
    [Header("液面当前高度")]
    public float curHeight;//液面高度

    [Header("吸液时的速度")]
    public float xiYeSpeed;//喝水速度
    [Header("水的颜色，不拖拽则为清水")]
    public Material waterMat;

    bool isJiYaDiGuan;

    bool isXiYe;
    /// <summary>
    /// Level the dispensing loop eases toward; it is set to height after filling and lowered by
    /// each released drop.
    /// </summary>
    float targetHeight;

    /// <summary>
    /// Divisor for the dispensing level speed: with 10, the level moves at most 0.1 per second.
    /// </summary>
    float yeMianSpeed;

    void Start()
    {
        jiaoTouUp = transform.Find("jiaoTouUp");
        jiaoTouDown = transform.Find("jiaoTouDown");
        yeMianTra = transform.Find("yeMian");

        // Reading .material gives this renderer its own material instance, so level and color
        // changes affect only this dropper.
        yeMianMat = yeMianTra.GetComponent<MeshRenderer>().material;
        yeMianMat.SetFloat("_PropertyHeight", curHeight);

        shuiDi = transform.Find("SHUI_DI").gameObject;
        // The template is hidden before cloning, so all 50 pooled copies start hidden until
        // JiYaDiGuan activates them.
        if (shuiDi.gameObject.activeSelf)
        {
            shuiDi.gameObject.SetActive(false);
        }
        shuiDiTra = transform.Find("SHUI_DI_PARENT");

        yeMianSpeed = 10;

        if (waterMat != null)
        {
            yeMianMat.color = waterMat.color;
            shuiDi.GetComponent<MeshRenderer>().material.color = waterMat.color;
        }

        // The pool size of 50 matches the cap JiYaDiGuan puts on the drop count; the dispensing
        // loop addresses drops by child index under shuiDiTra.
        for (int i = 0; i < 50; i++)
        {
            Instantiate(shuiDi, shuiDiTra);
        }
    }

/// <summary>
/// 肌腱吸液====
/// </summary>
    public void DiGuanXiYe(Action fun = null)
    {
        StartCoroutine(DiGuanXiYeIEnumerator(fun));
    }
    IEnumerator DiGuanXiYeIEnumerator(Action fun = null)
    {
        // The squeezed bulb width is 1 and the released width is 4; y and z keep their current
        // values.
        Vector3 jiYaScale = new Vector3(1, jiaoTouUp.localScale.y, jiaoTouUp.localScale.z);
        Vector3 songKaiScale = new Vector3(4, jiaoTouUp.localScale.y, jiaoTouUp.localScale.z);

        ////先释放水
        while (!isXiYe)
        {
            jiaoTouUp.localScale = Vector3.MoveTowards(jiaoTouUp.localScale, jiYaScale, Time.deltaTime * 5);
            curHeight = Mathf.MoveTowards(curHeight, 0, 2.5f * Time.deltaTime * height);
            yeMianMat.SetFloat("_PropertyHeight", curHeight);

            // The squeeze ends once the width is within 0.1 of 1. In the same frames the level
            // drains at 2.5 × height per second.
            if (jiaoTouUp.localScale.x - 1f < 0.1f)
            {
                isXiYe = true;
            }
            yield return new WaitForEndOfFrame();
        }

        //后吸液
        while (height - curHeight > 0.003f && isXiYe)
        {
            curHeight = Mathf.Lerp(curHeight, height, xiYeSpeed * Time.deltaTime);
            yeMianMat.SetFloat("_PropertyHeight", curHeight);
            jiaoTouUp.localScale = Vector3.Lerp(jiaoTouUp.localScale, songKaiScale, Time.deltaTime * xiYeSpeed);
            yield return new WaitForEndOfFrame();
        }

        targetHeight = curHeight = height;
        // Clearing isXiYe lets the next call squeeze the bulb again before refilling.
        isXiYe = false;

        yeMianMat.SetFloat("_PropertyHeight", height);

        if (fun != null)
        {
            fun();
        }
    }

    /// <summary>
    /// 肌腱滴管
    /// </summary>
    public void JiYaDiGuan(int DotNum, Vector3 shuiDiTargetPos, Action fun = null, Action lastDropFun = null)
    {
        if (isJiYaDiGuan)
        {
            return;
        }

        float shuiDiSpeed, jiaoTouSpeed;
        jiaoTouSpeed = 0.5f;
        shuiDiSpeed = 0;
        // Zero or negative counts return without any animation.
        if (DotNum < 1)
        {
            return;
        }

        // The drop speed depends on the count band. For example, 1 drop gives 5, 3 drops give
        // 1/(2×0.5)=1, and 10 drops give 1/(9×0.05)×2≈4.44 units per second.
        if (DotNum == 1)
        {
            shuiDiSpeed = 5;
        }
        else if (DotNum <= 5)
        {
            shuiDiSpeed = 1 / ((DotNum - 1) * 0.5f);
        }
        else if (DotNum <= 20)
        {
            shuiDiSpeed = 1 / ((DotNum - 1) * 0.05f) * 2;

        }
        else if (DotNum <= 50)
        {
            shuiDiSpeed = 1 / ((DotNum - 1) * 0.05f) * 3;



        }
        else
        {
            // Counts above 50 are clamped to the pool size of 50 and use the speed for 50 drops,
            // 1/(49×0.05)×3≈1.22.
            shuiDiSpeed = 1 / ((50 - 1) * 0.05f) * 3;
            StartCoroutine(JiYaDiGuanIEnumerator(50, shuiDiTargetPos, fun, jiaoTouSpeed, shuiDiSpeed, lastDropFun));

            return;
        }

        StartCoroutine(JiYaDiGuanIEnumerator(DotNum, shuiDiTargetPos, fun, jiaoTouSpeed, shuiDiSpeed, lastDropFun));

    }

    IEnumerator JiYaDiGuanIEnumerator(int DotNum, Vector3 shuiDiTargetPos, Action fun, float jiaoTouSpeed, float shuiDiSpeed, Action lastDropFun = null)
    {
        yield return new WaitForSeconds(0.5f);

        int dropCount = 0;
        float jiYaScaleX;
        // Fewer drops mean a shallower squeeze: the bulb goes to width 3 for up to 5 drops, 2 for
        // up to 20, and 1 for up to 50.
        if (DotNum <= 5)
        {
            jiYaScaleX = 3;
        }
        else if (DotNum <= 20)
        {
            jiYaScaleX = 2;
        }
        else if (DotNum <= 50)
        {
            jiYaScaleX = 1;
        }
        else
        {
            jiYaScaleX = 0;
        }

        Vector3 jiYaScale = new Vector3(jiYaScaleX, jiaoTouUp.localScale.y, jiaoTouUp.localScale.z);
        Vector3 songKaiScale = new Vector3(4, jiaoTouUp.localScale.y, jiaoTouUp.localScale.z);
        bool isJiYa = true;

        isJiYaDiGuan = true;
        float dropTimer = 0;

        while (true)
        {
            dropTimer += Time.deltaTime;
            // The timer resets to 0 after 0.5 s for up to 5 drops, or after 0.05 s for 6 to 50. A
            // frame where it resets is a frame where the next drop is released.
            if (DotNum <= 5)
            {
                if (dropTimer > 0.5f)
                {
                    dropTimer = 0;
                }
            }
            else if (DotNum <= 50)
            {
                if (dropTimer > 0.05f)
                {
                    dropTimer = 0;
                }
            }

            if (isJiYa)
            {
                jiaoTouUp.localScale = Vector3.MoveTowards(jiaoTouUp.localScale, jiYaScale, Time.deltaTime * jiaoTouSpeed);
                // Once the squeeze width is reached, the bulb moves back toward width 4 for the
                // rest of the loop.
                if (jiaoTouUp.localScale.x - jiYaScaleX < 0.1f)
                {
                    isJiYa = false;
                }
            }
            else
            {
                jiaoTouUp.localScale = Vector3.MoveTowards(jiaoTouUp.localScale, songKaiScale, Time.deltaTime * jiaoTouSpeed);
            }

            // The first drop goes out on the first frame. Later drops go out only on frames where
            // the timer was just reset, until DotNum drops are out.
            if (dropCount == 0 || (dropCount > 0 && dropCount < DotNum && dropTimer == 0))
            {
                shuiDiTra.GetChild(dropCount).gameObject.SetActive(true);
                dropCount++;

                // Each drop lowers the target by a step that grows as the level falls: 0.001 above
                // 0.11, 0.002 above 0.08, and 0.0053333333 otherwise.
                if (targetHeight > 0.11f)
                {
                    targetHeight = targetHeight - 0.001f;
                }
                else if (targetHeight > 0.08f)
                {
                    targetHeight = targetHeight - 0.002f;
                }
                else
                {
                    targetHeight = targetHeight - 0.0053333333f;
                }
            }

            curHeight = Mathf.MoveTowards(curHeight, targetHeight, Time.deltaTime / yeMianSpeed);
            yeMianMat.SetFloat("_PropertyHeight", curHeight);

            ///使水滴向下
            for (int i = 0; i < DotNum; i++)
            {
                if (!shuiDiTra.GetChild(i).gameObject.activeSelf)
                {
                    continue;
                }

                // Active drops move straight to the target. On arrival a drop is hidden and fun
                // runs once for it; lastDropFun also runs when that drop has the last index.
                shuiDiTra.GetChild(i).position = Vector3.MoveTowards(shuiDiTra.GetChild(i).position, shuiDiTargetPos, Time.deltaTime * shuiDiSpeed);
                if (shuiDiTra.GetChild(i).position == shuiDiTargetPos)
                {
                    shuiDiTra.GetChild(i).gameObject.SetActive(false);
                    if (fun != null)
                    {
                        fun();
                    }
                    if (i == DotNum - 1)
                    {
                        if (lastDropFun != null)
                        {
                            lastDropFun();
                        }
                    }
                }
            }

            yield return new WaitForEndOfFrame();

            // The loop ends after the frame wait once the bulb is within 0.05 of width 4, all
            // drops are out and the last one has arrived.
            if (!isJiYa && 4 - jiaoTouUp.localScale.x < 0.05f && dropCount == DotNum && !shuiDiTra.GetChild(DotNum - 1).gameObject.activeSelf)
            {
                break;
            }
        }

        jiaoTouUp.localScale = new Vector3(4, jiaoTouUp.localScale.y, jiaoTouUp.localScale.z);
        isJiYaDiGuan = false;

        // Each used drop is moved back to its parent's origin, so the next run starts it from
        // there.
        for (int i = 0; i < DotNum; i++)
        {
            shuiDiTra.GetChild(i).localPosition = Vector3.zero;
        }
    }
}
