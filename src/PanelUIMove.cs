/*
 * Lets a child UI element drag its parent panel around inside the grandparent's local space,
 * keeping the grab point fixed under the pointer. Pointer-down caches both RectTransforms and
 * stores the offset from the pointer to the panel. Each drag event places the panel at pointer
 * plus offset and then clamps it to a fixed box. The handlers raise Lab3D.isMouseCtrlButton while
 * pressing or dragging and clear it when the drag ends.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.EventSystems;

class PanelUIMove : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerDownHandler
{
    public Vector2 offset;
    //一般情况下，movePos会随着鼠标拖拽每帧发生变化
    public Vector2 movePos;
    /// <summary>
    /// These are the allowed range for the panel's anchoredPosition, shared by every instance.
    /// </summary>
    public static Vector2 min = new Vector2(-800, -450), max = new Vector2(800, 450);
    RectTransform traPrtPrtRect;
    RectTransform traPrtRect;

    // 开始拖拽的接口函数
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnBeginDrag(PointerEventData eventData)
    {
        if (traPrtPrtRect == null)
            traPrtPrtRect = transform.parent.parent.GetComponent<RectTransform>();

        if (traPrtRect == null)
            traPrtRect = transform.parent.GetComponent<RectTransform>();

        // The offset is recomputed only when it is at least half the panel's size on either axis.
        // A smaller offset kept from pointer-down is left as is.
        if (offset.x <= -traPrtRect.sizeDelta.x / 2 || offset.x >= traPrtRect.sizeDelta.x / 2
            || offset.y <= -traPrtRect.sizeDelta.y / 2 || offset.y >= traPrtRect.sizeDelta.y / 2)
        {
            if (RectTransformUtility.ScreenPointToLocalPointInRectangle(
                traPrtPrtRect, eventData.position, eventData.pressEventCamera, out offset))
            {
                offset = traPrtRect.anchoredPosition - offset;
            }
        }
    }

    //拖拽中的接口函数
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnDrag(PointerEventData eventData)
    {
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(
            traPrtPrtRect, eventData.position, eventData.pressEventCamera, out movePos))
        {
            // OnDrag relies on the RectTransforms cached in OnPointerDown or OnBeginDrag, which
            // run before it.
            traPrtRect.anchoredPosition = movePos + offset;
        }

        Lab3D.isMouseCtrlButton = true;

        // Clamping happens after the move, so the panel stops at a boundary instead of passing it.
        // For example, a target of (280,510) becomes (280,450).
        if (traPrtRect.anchoredPosition.x <= min.x)
            traPrtRect.anchoredPosition = new Vector2(min.x, traPrtRect.anchoredPosition.y);
        else if (traPrtRect.anchoredPosition.x >= max.x)
            traPrtRect.anchoredPosition = new Vector2(max.x, traPrtRect.anchoredPosition.y);

        if (traPrtRect.anchoredPosition.y <= min.y)
            traPrtRect.anchoredPosition = new Vector2(traPrtRect.anchoredPosition.x, min.y);
        else if (traPrtRect.anchoredPosition.y >= max.y)
            traPrtRect.anchoredPosition = new Vector2(traPrtRect.anchoredPosition.x, max.y);
    }

    //拖拽结束的接口函数. 鼠标放开执行这个方法
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnEndDrag(PointerEventData eventData)
    {
        Lab3D.isMouseCtrlButton = false;
    }

    //鼠标按下的接口函数
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnPointerDown(PointerEventData eventData)
    {
        if (traPrtPrtRect == null)
            traPrtPrtRect = transform.parent.parent.GetComponent<RectTransform>();

        if (traPrtRect == null)
            traPrtRect = transform.parent.GetComponent<RectTransform>();

        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(
            traPrtPrtRect, eventData.position, eventData.pressEventCamera, out offset))
        {
            // The offset is the panel position minus the pointer's local point. For example, a
            // panel at (100,50) grabbed at (120,40) stores (-20,10), so a later drag to (300,500)
            // targets (280,510).
            offset = traPrtRect.anchoredPosition - offset;
        }

        Lab3D.isMouseCtrlButton = true;
    }
}
