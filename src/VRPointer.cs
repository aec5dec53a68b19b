/*
 * Casts the VR controller ray through the EventSystem's raycasters and passes the results to five
 * UI watchers. It publishes the current hit point and object in ShowLine's static fields and shows
 * or hides a marker named "PointButton_Sign". Process runs only when another script calls it. It
 * does nothing while ShowLine.UseObj is set or ShowLine.Droping is true.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class VRPointer : MonoBehaviour
{
    /// <summary>
    /// Process current event camera
    /// </summary>
    public void Process()
    {
        if (ShowLine.UseObj != null)
        {
            return;
        }

        if (ShowLine.Droping)
        {
            return;
        }

        if (ShowLine.IsShowUIPoint && ShowLine.UIHit_Sign == null)
        {
            // Searches every root object's children, inactive ones included; if several match, the
            // last one found is kept, and the search repeats on each call until one exists.
            foreach (GameObject rootObj in SceneManager.GetActiveScene().GetRootGameObjects())
            {
                foreach (Transform child in rootObj.GetComponentsInChildren<Transform>(true))
                {
                    if (child.name == "PointButton_Sign")
                    {
                        ShowLine.UIHit_Sign = child.gameObject;
                    }
                }
            }
        }

        // The pointer data is created once and reused, so the watchers see the same object on
        // every call.
        if (m_pointerData == null)
            m_pointerData = new PointerEventData(m_eventSystem);

        var raycastResults = RaycastAll(ref m_pointerData);

        foreach (var watcher in m_watchers)
        {
            watcher.Process(m_pointerData, raycastResults);
        }

        // With no UI under the ray, the ray no longer counts as pointing at UI and the marker is
        // hidden.
        if (raycastResults.Count == 0)
        {
            if (ShowLine.UseObj == null)
            {
                ShowLine.IsVRUI = false;
            }
            if (ShowLine.UIHit_Sign != null)
            {
                ShowLine.UIHit_Sign.SetActive(false);
            }
            return;
        }

        if (ShowLine.UseObj == null)
        {
            ShowLine.IsVRUI = true;
        }
        // Reads whatever pointerCurrentRaycast holds after the watchers have run.
        ShowLine.UIPoint = m_pointerData.pointerCurrentRaycast.worldPosition;
        ShowLine.UIHitObj = m_pointerData.pointerCurrentRaycast.gameObject;

        if (ShowLine.IsShowUIPoint)
        {
            if (ShowLine.UIHit_Sign == null)
            {
                return;
            }
            // A NaN position cannot place the marker, so it is hidden instead.
            if (float.IsNaN(ShowLine.UIPoint.x))
            {
                ShowLine.UIHit_Sign.SetActive(false);
                return;
            }
            ShowLine.UIHit_Sign.SetActive(true);
            ShowLine.UIHit_Sign.transform.position = ShowLine.UIPoint;
        }
        else if (ShowLine.UIHit_Sign != null && ShowLine.UIHit_Sign.activeSelf)
        {
            ShowLine.UIHit_Sign.SetActive(false);
        }
    }

    private PointerEventData m_pointerData;
    /// <summary>
    /// Calls GetComponent on every access, so an EventSystem must sit on this same GameObject.
    /// </summary>
    EventSystem m_eventSystem { get { return GetComponent<EventSystem>(); } }

    private List<RaycastResult> RaycastAll(ref PointerEventData pointData)
    {
        // Loads the controller's origin position and direction into the pointer data before the
        // raycast.
        pointData.pointerCurrentRaycast = new RaycastResult()
        {
            worldPosition = ShowLine.RayOrigin.transform.position,
            worldNormal = ShowLine.VRcontroller_dir
        };

        var raycastResults = new List<RaycastResult>();
        m_eventSystem.RaycastAll(pointData, raycastResults);
        return raycastResults;
    }

    private GameObject GetSelectedObject()
    {
        return m_eventSystem.currentSelectedGameObject;
    }

    private void NewObjectSelected(GameObject obj)
    {
        m_eventSystem.SetSelectedGameObject(obj);
    }

    public interface IWatcher
    {
        void Process(PointerEventData pointData, List<RaycastResult> raycastResults);
    }

    IWatcher[] __watchers;
    IWatcher[] m_watchers
    {
        get
        {
            // The watchers are built on first use and kept, always in this order; the selection
            // watcher gets the two methods above to read and change the EventSystem's selection.
            return __watchers == null
                ? (__watchers = new IWatcher[] {
                    new UI_EnterExit(),
                    new UI_SelectDeslect(GetSelectedObject, NewObjectSelected),
                    new UI_DownUpClick(),
                    new UI_Drag(),
                    new UI_Scroll()
                }) : __watchers;
        }
    }
}
