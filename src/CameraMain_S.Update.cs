using UnityEngine;
using System.Runtime.CompilerServices;

public partial class CameraMain_S : MonoBehaviour
{
    #region 鼠标操作
    // The desktop mouse loop (its VR twin is JD_VR_Ctr): a left press sets Lab3D.mouseState to
    // MouseState.Left and, when the ray hits a scene object, holds that object in ShowLine.UseObj on the
    // "PlayerControl" layer the labs test (one resting on "Object003" goes on "Object003Mid" and one on "Release" on
    // "ReleaseOne", the held layers 074 and 076 test); moving the mouse drags it through MoveGameObjectByMouse.
    // The release sets MouseState.Up and leaves the object held for that frame, so the labs see
    // "layer 8 and state 0" and may end the drag themselves (layer 0, ShowLine.UseObj = null); what
    // they leave is given back at the next frame or press (the layer also when a lab emptied ShowLine.UseObj while
    // it was held). A right press picks the same way with MouseState.TiaoZheng, a second left press on the same
    // object within 0.3 s (with no drag between) gives MouseState.mouseDoubleClick; states 2 and 3 open the object's
    // pop-up menu (ShowPopMenu).
    int iUseObjOldLayer;
    GameObject gmeReleased, gmeLastDown, gmeHeld;
    float fTimeLastDown;

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Update()
    {
        // Only the scene's first CameraMain_S runs the loop (a lookup on a placeholder may add another).
        if (instance != this)
            return;
        ReleaseUseObj();
        tmpOldMouseX = tmpMouseX;
        tmpOldMouseY = tmpMouseY;
        tmpMouseX = Input.mousePosition.x;
        tmpMouseY = Input.mousePosition.y;
        if (Input.GetMouseButtonUp(0) || Input.GetMouseButtonUp(1))
        {
            Lab3D.mouseState = MouseState.Up;
            Lab3D.isMouseCtrlButton = false;
            Lab3D.isMouseSelected = false;
            gmeReleased = ShowLine.UseObj != null ? ShowLine.UseObj : gmeHeld;
        }
        if (Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1))
        {
            ReleaseUseObj();
            gmeHeld = null;
            Lab3D.mouseState = Input.GetMouseButtonDown(0) ? MouseState.Left : MouseState.TiaoZheng;
            RaycastHit hit;
            // A press that a UI control took (NoMove, TiShiCtrl) picks nothing.
            if (!Lab3D.isMouseCtrlButton && Physics.Raycast(cameraMain.ScreenPointToRay(Input.mousePosition), out hit, 100f))
            {
                if (Lab3D.mouseState == MouseState.Left && hit.transform.gameObject == gmeLastDown && Time.time - fTimeLastDown < 0.3f)
                    Lab3D.mouseState = MouseState.mouseDoubleClick;
                gmeLastDown = hit.transform.gameObject;
                fTimeLastDown = Time.time;
                ShowLine.UseObj = gmeHeld = hit.transform.gameObject;
                iUseObjOldLayer = ShowLine.UseObj.layer;
                ShowLine.UseObj.layer = HeldLayer(iUseObjOldLayer);
                Lab3D.isMouseSelected = true;
                Lab3D.lastSelectedGmeObjName = ShowLine.UseObj.transform.root.name;
                // The grab point and its offset from the object, so the drag keeps the object under it.
                RayCastPoint = hit.point;
                RayCastPointToPosition = hit.point - ShowLine.UseObj.transform.position;
                isFirstMove = true;
            }
        }
        // A lab lets go of the object it was handed by putting it on layer 0 (049's desk reset).
        else if (ShowLine.UseObj != null && (ShowLine.UseObj != gmeHeld || gmeHeld.layer != 0) && Lab3D.mouseState == MouseState.Left && (tmpMouseX != tmpOldMouseX || tmpMouseY != tmpOldMouseY))
        {
            // The plane that constrained drags move along (the "TCControlPlane" prefab that ClearAll creates).
            if (TCControlPlane == null)
            {
                TCControlPlane = GameObject.Find("TCControlPlane");
            }
            MoveGameObjectByMouse(ShowLine.UseObj, tmpOldMouseX, tmpOldMouseY, tmpMouseX, tmpMouseY);
            gmeLastDown = null;   // a drag is no click: the next press starts no double click
        }
        ShowPopMenu();
        Lab3D.mouseX = tmpMouseX;
        Lab3D.mouseY = tmpMouseY;
    }

    void ReleaseUseObj()
    {
        if (gmeReleased == null)
            return;
        if (gmeReleased.layer == HeldLayer(iUseObjOldLayer))
        {
            gmeReleased.layer = iUseObjOldLayer;
        }
        if (ShowLine.UseObj == gmeReleased)
        {
            ShowLine.UseObj = null;
        }
        gmeReleased = null;
    }

    int HeldLayer(int iLayer)
    {
        if (iLayer == LayerMask.NameToLayer("Object003"))
            return LayerMask.NameToLayer("Object003Mid");
        if (iLayer == LayerMask.NameToLayer("Release"))
            return LayerMask.NameToLayer("ReleaseOne");
        return LayerMask.NameToLayer("PlayerControl");
    }
    #endregion
}
