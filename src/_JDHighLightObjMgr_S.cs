/*
 * Keeps two static lists of Highlighter components, blue and yellow, that all callers and every
 * instance of this class share. The static methods fill, replace, show, hide or empty these lists.
 * Adding an object enables its Highlighter, while removing or clearing disables it. Close and Open
 * only toggle enabled and leave the list as it is. Each frame, Update on any instance in the scene
 * runs a blue-only pass: layer-8 objects fade in a steady glow, and all others go back to
 * tweening. Yellow entries get no per-frame handling.
 */
using System.Collections.Generic;
using UnityEngine;
using HighlightingSystem;

/// <summary>
/// 高亮管理类
/// </summary>
public class _JDHighLightObjMgr_S : MonoBehaviour
{
    // 需要高亮的物体(蓝)
    static List<Highlighter> curHighLightBlue = new List<Highlighter>();
    // 需要高亮的物体(黄)
    static List<Highlighter> curHighLightYellow = new List<Highlighter>();

    private void Update()
    {
        UpdateHighLightBlue();
    }

    /// <summary>
    /// 更新高亮
    /// </summary>
    public void UpdateHighLightBlue()
    {
        // Destroyed Unity objects compare equal to null, so this drops highlighters whose objects
        // were destroyed before the loop reads their gameObject.
        curHighLightBlue.RemoveAll(h => h == null);
        if (curHighLightBlue.Count > 0)
        {
            for (int i = 0; i < curHighLightBlue.Count; i++)
            {
                // Only layer 8 gets the steady glow; every other blue entry is sent back to
                // tweening on each frame.
                if (curHighLightBlue[i].gameObject.layer == 8)
                {
                    curHighLightBlue[i].tween = false;
                    curHighLightBlue[i].constant = true;
                    // Alpha grows by deltaTime × tweenDuration per frame. With tweenDuration 2 at
                    // 60 fps, that is about 0.033 a frame, so alpha goes from 0 to 1 in half a
                    // second. It can overshoot 1 for one frame before the else branch clamps it.
                    if (curHighLightBlue[i].constantColor.a < 1)
                        curHighLightBlue[i].constantColor += new Color(0, 0, 0, Time.deltaTime * curHighLightBlue[i].tweenDuration);
                    else
                        curHighLightBlue[i].constantColor = new Color(curHighLightBlue[i].constantColor.r, curHighLightBlue[i].constantColor.g, curHighLightBlue[i].constantColor.b, 1);
                    continue;
                }

                curHighLightBlue[i].tween = true;
                curHighLightBlue[i].constant = false;
                // Resetting constantColor here means that if the object later returns to layer 8,
                // its fade starts again from color's alpha.
                curHighLightBlue[i].constantColor = curHighLightBlue[i].color;
            }
        }
    }

    #region============需添加高亮的物体==============
    /// <summary>
    /// 设置高亮物体集合(蓝)
    /// </summary>
    public static void SetHighLightBlueObjs(GameObject[] obj)
    {
        // Replacing the set disables the old highlighters and drops them from the list, so
        // OpenHighLightBlueObjs brings back only the new set.
        if (curHighLightBlue.Count > 0)
            ClearHighLightBlueObjs();

        // Each element goes through AddHighLightBlueObj, so duplicates within the array collapse
        // to one entry.
        for (int i = 0; i < obj.Length; i++)
            AddHighLightBlueObj(obj[i]);
    }

    /// <summary>
    /// 设置高亮物体(蓝)
    /// </summary>
    public static void SetHighLightBlueObjs(GameObject obj)
    {
        if (curHighLightBlue.Count > 0)
            ClearHighLightBlueObjs();

        AddHighLightBlueObj(obj);
    }

    /// <summary>
    /// 添加高亮物体(蓝)
    /// </summary>
    public static void AddHighLightBlueObj(GameObject obj)
    {
        // The Contains check keeps each highlighter in the list once. A highlighter that is
        // already listed but was closed is not re-enabled by adding it again.
        if (!curHighLightBlue.Contains(obj.GetComponent<Highlighter>()))
        {
            obj.GetComponent<Highlighter>().enabled = true;
            curHighLightBlue.Add(obj.GetComponent<Highlighter>());
        }
    }

    /// <summary>
    /// 移除高亮物体(蓝)
    /// </summary>
    public static void RemoveHighLightBlueObj(GameObject obj)
    {
        // The component is disabled even if it was never in the list; Remove then simply finds
        // nothing.
        obj.GetComponent<Highlighter>().enabled = false;
        curHighLightBlue.Remove(obj.GetComponent<Highlighter>());
    }

    /// <summary>
    /// 关闭高亮物体(蓝)
    /// </summary>
    public static void CloseHighLightBlueObjs()
    {
        // Membership is kept, so OpenHighLightBlueObjs can re-enable the same set later.
        for (int i = 0; i < curHighLightBlue.Count; i++)
            curHighLightBlue[i].enabled = false;
    }

    /// <summary>
    /// 打开高亮物体(蓝)
    /// </summary>
    public static void OpenHighLightBlueObjs()
    {
        for (int i = 0; i < curHighLightBlue.Count; i++)
            curHighLightBlue[i].enabled = true;
    }

    /// <summary>
    /// 清空高亮物体(蓝)
    /// </summary>
    public static void ClearHighLightBlueObjs()
    {
        // Disabling must come before Clear, since after clearing there is nothing left to loop
        // over.
        for (int i = 0; i < curHighLightBlue.Count; i++)
            curHighLightBlue[i].enabled = false;

        curHighLightBlue.Clear();
    }

    /// <summary>
    /// 设置高亮物体(黄)
    /// </summary>
    public static void SetHighLightYellowObjs(GameObject[] obj)
    {
        // As with blue, old yellow highlighters are disabled and dropped from the list.
        if (curHighLightYellow.Count > 0)
            ClearHighLightYellowObjs();

        for (int i = 0; i < obj.Length; i++)
            AddHighLightYellowObj(obj[i]);
    }

    /// <summary>
    /// 设置高亮物体(黄)
    /// </summary>
    public static void SetHighLightYellowObjs(GameObject obj)
    {
        if (curHighLightYellow.Count > 0)
            ClearHighLightYellowObjs();

        AddHighLightYellowObj(obj);
    }

    /// <summary>
    /// 添加高亮物体(黄)
    /// </summary>
    public static void AddHighLightYellowObj(GameObject obj)
    {
        // Same single-entry rule as blue. Yellow entries are never touched per frame, so they keep
        // whatever tween or constant settings the Highlighter already has.
        if (!curHighLightYellow.Contains(obj.GetComponent<Highlighter>()))
        {
            obj.GetComponent<Highlighter>().enabled = true;
            curHighLightYellow.Add(obj.GetComponent<Highlighter>());
        }
    }

    /// <summary>
    /// 移除高亮物体(黄)
    /// </summary>
    public static void RemoveHighLightYellowObj(GameObject obj)
    {
        obj.GetComponent<Highlighter>().enabled = false;
        curHighLightYellow.Remove(obj.GetComponent<Highlighter>());
    }

    /// <summary>
    /// 关闭高亮物体(黄)
    /// </summary>
    public static void CloseHighLightYellowObjs()
    {
        // Hides yellow highlights without forgetting them.
        for (int i = 0; i < curHighLightYellow.Count; i++)
            curHighLightYellow[i].enabled = false;
    }

    /// <summary>
    /// 打开高亮物体(黄)
    /// </summary>
    public static void OpenHighLightYellowObjs()
    {
        for (int i = 0; i < curHighLightYellow.Count; i++)
            curHighLightYellow[i].enabled = true;
    }

    /// <summary>
    /// 清空高亮物体(黄)
    /// </summary>
    public static void ClearHighLightYellowObjs()
    {
        for (int i = 0; i < curHighLightYellow.Count; i++)
            curHighLightYellow[i].enabled = false;

        curHighLightYellow.Clear();
    }
    #endregion
}
