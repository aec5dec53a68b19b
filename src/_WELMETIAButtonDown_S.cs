/*
 * Sets the static flag Lab3D.isMouseCtrlButton whenever a pointer press lands on this object.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class _WELMETIAButtonDown_S : MonoBehaviour,IPointerDownHandler
{
    public void OnPointerDown(PointerEventData eventData)
    {
        Lab3D.isMouseCtrlButton = true;
    }
}
