/*
 * Drives world-space UI from VR pointers. The input module's Process forwards each EventSystem
 * update to every VRPointer on the same GameObject. Each watcher class implements
 * VRPointer.IWatcher and turns one PointerEventData plus its raycast hits into Unity UI events.
 * Hits are scanned in list order, and usually the first object whose hierarchy handles an event
 * becomes the tracked target. Button state comes from the static ShowLine.isTriggerPressed and
 * isAxisPressed, so every watcher reads the same flags.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

public class VRInputModule : BaseInputModule
{
    #region fields and properties
    /// <summary>
    /// Filled on the first read of m_Controllers; VRPointer components added later are not picked
    /// up.
    /// </summary>
    private VRPointer[] _Controllers;
    private VRPointer[] m_Controllers
    {
        get
        {
            if (_Controllers == null)
            {
                _Controllers = GetComponents<VRPointer>();
            }
            return _Controllers;
        }
    }
    #endregion

    /// <summary>
    /// Called by the EventSystem while this module is active, and hands the work to each pointer in
    /// GetComponents order.
    /// </summary>
    public override void Process()
    {
        var controllers = m_Controllers;

        for (int i = 0; i < controllers.Length; i++)
        {
            controllers[i].Process();
        }
    }
}

public abstract class MonoBehaviourBase : MonoBehaviour
{
    /// <summary>
    /// Looks up a component by interface type on mb, or on this when mb is null or destroyed.
    /// Returns null when no component implements I.
    /// </summary>
    public I GetInterfaceComponent<I>(Component mb = null) where I : class
    {
        mb = mb == null ? this : mb;
        return mb.GetComponent(typeof(I)) as I;
    }
}

/// <summary>
/// Handles press, release and click. State lives in pointerData across calls: a non-null
/// pointerPress means a press is in progress.
/// </summary>
public class UI_DownUpClick : VRPointer.IWatcher
{
    public void Process(PointerEventData pointerData, List<RaycastResult> raycastResults)
    {
        pointerData.eligibleForClick = ShowLine.isTriggerPressed || ShowLine.isAxisPressed;
        if (pointerData.pointerPress == null)
        {
            if (pointerData.eligibleForClick)
            {
                // rawPointerPress is the top hit, even if nothing there handles pointer down.
                pointerData.rawPointerPress = raycastResults.Count == 0 ? null : raycastResults[0].gameObject;

                // The first result whose hierarchy takes pointerDown becomes the pressed object,
                // and later results get nothing.
                foreach (var result in raycastResults)
                {
                    var go = ExecuteEvents.ExecuteHierarchy(result.gameObject, pointerData, ExecuteEvents.pointerDownHandler);
                    if (go != null)
                    {
                        pointerData.pointerPressRaycast = result;
                        pointerData.pointerPress = go;
                        pointerData.pressPosition = pointerData.position;
                        break;
                    }
                }
            }
        }
        else
        {
            // Button released: the click goes to the pressed object without checking where the
            // pointer is now.
            if (!pointerData.eligibleForClick)
            {
                ExecuteEvents.ExecuteHierarchy(pointerData.pointerPress, pointerData, ExecuteEvents.pointerClickHandler);
            }
            else
            {
                // Still held: the press lasts only while some hovered object is pointerPress or
                // inside it. Example: press on a Button, move onto an unrelated panel, and
                // pointerUp is sent with no click.
                pointerData.eligibleForClick = false;

                foreach (var item in pointerData.hovered)
                {
                    if (item.transform.BeToHi(pointerData.pointerPress.transform))
                    {
                        pointerData.eligibleForClick = true;
                    }
                }
            }

            // Reached on release, after the click, or on leaving the pressed object; either way
            // the press ends here.
            if (!pointerData.eligibleForClick)
            {
                ExecuteEvents.ExecuteHierarchy(pointerData.pointerPress, pointerData, ExecuteEvents.pointerUpHandler);
                pointerData.pointerPress = null;
                pointerData.rawPointerPress = null;
                pointerData.rawPointerPress = null;
            }

        }
    }
}

/// <summary>
/// Handles dragging; a non-null pointerDrag means a drag is in progress.
/// </summary>
public class UI_Drag : VRPointer.IWatcher
{
    public void Process(PointerEventData pointerData, List<RaycastResult> raycastResults)
    {
        // Needs the button held and nonzero movement in this call. A pointer held but not moving
        // therefore counts as not dragging and ends an active drag below.
        pointerData.dragging = (ShowLine.isTriggerPressed || ShowLine.isAxisPressed) && pointerData.delta != Vector2.zero;

        if (pointerData.pointerDrag == null)
        {
            if (pointerData.dragging)
            {
                // initializePotentialDrag and beginDrag go to each result in turn until one of
                // them handles drag, and that one becomes pointerDrag.
                foreach (var result in raycastResults)
                {
                    pointerData.pointerPressRaycast = result;
                    ExecuteEvents.ExecuteHierarchy(result.gameObject, pointerData, ExecuteEvents.initializePotentialDrag);
                    ExecuteEvents.ExecuteHierarchy(result.gameObject, pointerData, ExecuteEvents.beginDragHandler);

                    var go = ExecuteEvents.ExecuteHierarchy(result.gameObject, pointerData, ExecuteEvents.dragHandler);
                    if (go != null)
                    {
                        pointerData.pointerDrag = go;
                        break;
                    }
                }
            }
        }
        else
        {
            if (pointerData.dragging)
            {
                pointerData.dragging = false;

                foreach (var item in pointerData.hovered)
                {
                    if (item.transform.BeToHi(pointerData.pointerDrag.transform))
                    {
                        pointerData.dragging = true;
                    }
                }

            }
            // When the drag ends, endDrag goes to the dragged object, then drop goes to every
            // current hit.
            if (!pointerData.dragging)
            {
                ExecuteEvents.ExecuteHierarchy(pointerData.pointerDrag, pointerData, ExecuteEvents.endDragHandler);
                foreach (var result in raycastResults)
                {
                    ExecuteEvents.ExecuteHierarchy(result.gameObject, pointerData, ExecuteEvents.dropHandler);
                }
                pointerData.pointerDrag = null;
            }

            else
            {
                ExecuteEvents.ExecuteHierarchy(pointerData.pointerDrag, pointerData, ExecuteEvents.dragHandler);

            }
        }
    }
}

class UI_EnterExit : VRPointer.IWatcher
{
    public void Process(PointerEventData pointerData, List<RaycastResult> raycastResults)
    {
        // Enter and exit each take at most one step per call, so after an exit the new enter
        // happens on the following call.
        if (pointerData.pointerEnter == null)
        {
            foreach (var result in raycastResults)
            {
                var go = ExecuteEvents.ExecuteHierarchy(result.gameObject, pointerData, ExecuteEvents.pointerEnterHandler);
                if (go != null)
                {
                    pointerData.pointerCurrentRaycast = result;
                    pointerData.pointerEnter = go;
                    break;
                }
            }
        }
        else
        {
            // Exits when nothing is hit or the top hit is outside pointerEnter's subtree; hovering
            // a child keeps the enter.
            if (raycastResults.Count == 0 || !raycastResults[0].gameObject.transform.BeToHi(pointerData.pointerEnter.transform))
            {
                ExecuteEvents.ExecuteHierarchy(pointerData.pointerEnter, pointerData, ExecuteEvents.pointerExitHandler);
                pointerData.pointerEnter = null;
            }
        }

    }

}

public class UI_Scroll : VRPointer.IWatcher
{
    public void Process(PointerEventData pointerData, List<RaycastResult> raycastResults)
    {
        // Every hit gets the scroll, not only the first one that handles it.
        foreach (var result in raycastResults)
        {
            if (pointerData.scrollDelta != Vector2.zero)
            {
                ExecuteEvents.ExecuteHierarchy(result.gameObject, pointerData, ExecuteEvents.scrollHandler);
            }
        }
    }
}

/// <summary>
/// The selection is held outside this class and reached through the getter and setter passed to the
/// constructor.
/// </summary>
class UI_SelectDeslect : VRPointer.IWatcher
{
    Func<GameObject> m_onGetSelectObject;
    Action<GameObject> m_onSetSelectObject;

    public UI_SelectDeslect(Func<GameObject> onGetSelectObject, Action<GameObject> onSetSelectObject)
    {
        m_onGetSelectObject = onGetSelectObject;
        m_onSetSelectObject = onSetSelectObject;
    }

    public void Process(PointerEventData pointerData, List<RaycastResult> raycastResults)
    {

        // Only the trigger counts here; the axis press is ignored. This runs on every call while
        // the trigger is held, so select is sent again each time.
        if (ShowLine.isTriggerPressed)
        {
            GameObject go = null;

            foreach (var result in raycastResults)
            {
                go = ExecuteEvents.ExecuteHierarchy(result.gameObject, pointerData, ExecuteEvents.selectHandler);
                if (go != null)
                {
                    break;
                }
            }

            // Deselect goes to the previous selection only when nothing under the pointer accepts
            // select.
            if (go == null)
            {
                var lastSelected = m_onGetSelectObject();
                if (lastSelected != null)
                {
                    ExecuteEvents.ExecuteHierarchy(lastSelected, pointerData, ExecuteEvents.deselectHandler);
                }
            }

            // Stores the new selection, which is null when nothing accepted it.
            m_onSetSelectObject(go);
        }
    }
}
