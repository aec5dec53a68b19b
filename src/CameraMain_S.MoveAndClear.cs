/*
 * Drags lab objects with the mouse, resets the lab scene, and switches the display between normal,
 * multi-display 3D and VR modes. MoveGameObjectByMouse uses the first strategy that applies: a
 * translate control bound to the object, then a ROBOTLD301 link, then a free drag in the screen
 * plane. Each drag then calls Lab3D.FixPosition and stores the position for the next call. The
 * drag reads shared fields RayCastPoint, RayCastPointToPosition, tmpMouseX/tmpMouseY and
 * isFirstMove, which must be set before the first call of a drag. ClearAll empties the Lab3D
 * collections, and UpdateShowModel applies the mode in Lab3D.showModel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Valve.VR;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Networking;

public partial class CameraMain_S : MonoBehaviour 
{
    /// <summary>
    /// The old and new mouse arguments feed only the screen-plane drags; the plane raycasts use the
    /// tmpMouseX/tmpMouseY fields instead.
    /// </summary>
    void MoveGameObjectByMouse(GameObject tmpGmeObj, float oldMouseX, float oldMouseY, float newMouseX, float newMouseY)
    {
        // Set once a strategy has moved the object, so the later strategies are skipped.
        bool isMouseDown = false;
        LabObject tmpLabObj = Lab3D.FindLabObjectByName(tmpGmeObj.name);
        // Only the first control whose gameObject is this object is used, because the loop breaks
        // after it.
        foreach (Lab3D.TranslateControl tmpTranCtrl in Lab3D.tranCtrls)
        {
            if (tmpGmeObj != tmpTranCtrl.gameObject)
                continue;
            float xx = 0, yy = 0, zz = 0;
            if ((LineType)tmpTranCtrl.type == LineType.RL)
            {
                // Both mouse points are unprojected at the object's current distance from the
                // camera, so their difference is the world-space drag at that depth. Translate
                // with no Space argument applies it along the object's local axes.
                Vector3 oldRayPosition = cameraMain.ScreenToWorldPoint(new Vector3(oldMouseX, oldMouseY, Vector3.Distance(transform.position, tmpGmeObj.transform.position)));
                Vector3 newRayPosition = cameraMain.ScreenToWorldPoint(new Vector3(newMouseX, newMouseY, Vector3.Distance(transform.position, tmpGmeObj.transform.position)));
                tmpGmeObj.transform.Translate(newRayPosition - oldRayPosition);
                // Each local axis is clamped on its own, for example x 1.5 with min.x 0 and max.x
                // 1 becomes 1.
                if (tmpTranCtrl.isCheckMinMax)
                {
                    xx = Mathf.Clamp(tmpGmeObj.transform.localPosition.x, tmpTranCtrl.min.x, tmpTranCtrl.max.x);
                    yy = Mathf.Clamp(tmpGmeObj.transform.localPosition.y, tmpTranCtrl.min.y, tmpTranCtrl.max.y);
                    zz = Mathf.Clamp(tmpGmeObj.transform.localPosition.z, tmpTranCtrl.min.z, tmpTranCtrl.max.z);
                    tmpGmeObj.transform.localPosition = new Vector3(xx, yy, zz);
                }
            }
            else
            {
                // The control plane takes the control's position and rotation in the parent's
                // space, so its local up axis is the plane normal used below.
                TCControlPlane.transform.SetParent(tmpGmeObj.transform.parent);
                TCControlPlane.transform.localRotation = Quaternion.identity;
                TCControlPlane.transform.localPosition = tmpTranCtrl.position;
                TCControlPlane.transform.Rotate(tmpTranCtrl.rotate);
                // On the first move of a non-local control, the object snaps to its perpendicular
                // foot on the plane. The offset shrinks by the same shift so the grabbed point
                // stays under the cursor.
                if (isFirstMove && !tmpTranCtrl.isLocal)
                {
                    Vector3 oldPosition = tmpGmeObj.transform.position;
                    tmpGmeObj.transform.position = Math3D.GetFootOfPlane3D(tmpGmeObj.transform.position, TCControlPlane.transform.TransformDirection(0, 1f, 0), TCControlPlane.transform.position);
                    RayCastPointToPosition -= tmpGmeObj.transform.position - oldPosition;
                }
                // Keeping the rotation but moving the plane to the grab point makes the ray hit
                // the plane at the grab height.
                TCControlPlane.transform.position = RayCastPoint;
                Ray ray = cameraMain.ScreenPointToRay(new Vector3(tmpMouseX, tmpMouseY, 0f));
                // Only GROUNDCHECK-layer colliders within 100 units are hit; with no hit the
                // object keeps its position.
                int layerMask = 1 << LayerMask.NameToLayer(ConstStr.GROUNDCHECK);
                RaycastHit tmphit;
                if (Physics.Raycast(ray, out tmphit, 100f, layerMask))
                {
                    tmpGmeObj.transform.position = tmphit.point - RayCastPointToPosition;
                }
                // PL applies the same per-axis min/max limits as RL, but after the plane move.
                if ((LineType)(tmpTranCtrl.type) == LineType.PL)
                {
                    if (tmpTranCtrl.isCheckMinMax)
                    {
                        xx = tmpGmeObj.transform.localPosition.x;
                        yy = tmpGmeObj.transform.localPosition.y;
                        zz = tmpGmeObj.transform.localPosition.z;
                        if (xx < tmpTranCtrl.min.x)
                            xx = tmpTranCtrl.min.x;
                        if (xx > tmpTranCtrl.max.x)
                            xx = tmpTranCtrl.max.x;
                        if (yy < tmpTranCtrl.min.y)
                            yy = tmpTranCtrl.min.y;
                        if (yy > tmpTranCtrl.max.y)
                            yy = tmpTranCtrl.max.y;
                        if (zz < tmpTranCtrl.min.z)
                            zz = tmpTranCtrl.min.z;
                        if (zz > tmpTranCtrl.max.z)
                            zz = tmpTranCtrl.max.z;
                        tmpGmeObj.transform.localPosition = new Vector3(xx, yy, zz);
                    }
                }
                // SL and L replace the local position with its foot on the line from lineBegin to
                // lineEnd; SL passes false and L passes true as the last argument.
                if ((LineType)(tmpTranCtrl.type) == LineType.SL || (LineType)(tmpTranCtrl.type) == LineType.L)
                {
                    Vector3 lineBegin, lineEnd;
                    lineBegin = tmpTranCtrl.lineBegin;
                    lineEnd = tmpTranCtrl.lineEnd;
                    if ((LineType)(tmpTranCtrl.type) != LineType.L)
                        tmpGmeObj.transform.localPosition = Math3D.GetFootOfLine3D(tmpGmeObj.transform.localPosition, lineBegin, lineEnd, false);
                    else
                        tmpGmeObj.transform.localPosition = Math3D.GetFootOfLine3D(tmpGmeObj.transform.localPosition, lineBegin, lineEnd, true);
                }
            }
            isMouseDown = true;
            break;
        }
        // Runs only when no translate control handled the object.
        if (tmpLabObj != null && !isMouseDown)
        {
            foreach (Lab3D.LinkedTo tmpLinkedTo in tmpLabObj.linkedTos)
            {
                // The first ROBOTLD301 link pins z to the linked object's z. The plane is rotated
                // 90° about x from identity, which turns its up axis to world z, so it becomes a
                // plane of constant z through the grab point.
                if (tmpLinkedTo.linkType == ConstStr.ROBOTLD301)
                {
                    tmpGmeObj.transform.position = new Vector3(tmpGmeObj.transform.position.x, tmpGmeObj.transform.position.y, Lab3D.FindLabObjectByGuid(tmpLinkedTo.guid).gmeObj.transform.position.z);
                    LabObject tmpLabObjUnderMouse = Lab3D.FindLabObjectByGuid(tmpLinkedTo.guid);
                    TCControlPlane.transform.position = tmpLabObjUnderMouse.gmeObj.transform.position;
                    TCControlPlane.transform.rotation = Quaternion.identity;
                    TCControlPlane.transform.Rotate(90f, 0f, 0f);
                    TCControlPlane.transform.position = RayCastPoint;
                    // The offset is reduced by the object's movement since the last call,
                    // including the z pin, so the cursor keeps holding the same point.
                    RayCastPointToPosition -= tmpGmeObj.transform.position - oldPositionUsedByMove;
                    Ray ray = cameraMain.ScreenPointToRay(new Vector3(tmpMouseX, tmpMouseY, 0f));
                    int layerMask = 1 << LayerMask.NameToLayer(ConstStr.GROUNDCHECK);
                    RaycastHit tmphit;
                    if (Physics.Raycast(ray, out tmphit, 100f, layerMask))
                    {
                        tmpGmeObj.transform.position = tmphit.point - RayCastPointToPosition;
                    }
                    isMouseDown = true;
                    break;
                }
            }
        }
        // Fallback: a free drag at the object's distance, as in the RL case.
        if (!isMouseDown)
        {
            Vector3 oldRayPosition = cameraMain.ScreenToWorldPoint(new Vector3(oldMouseX, oldMouseY, Vector3.Distance(transform.position, tmpGmeObj.transform.position)));
            Vector3 newRayPosition = cameraMain.ScreenToWorldPoint(new Vector3(newMouseX, newMouseY, Vector3.Distance(transform.position, tmpGmeObj.transform.position)));
            tmpGmeObj.transform.Translate(newRayPosition - oldRayPosition);
        }
        // Called after whichever strategy ran.
        Lab3D.FixPosition(tmpLabObj);
        // Read by the next call's offset correction; clearing isFirstMove makes the plane snap
        // happen once per drag.
        oldPositionUsedByMove = tmpGmeObj.transform.position;
        isFirstMove = false;
    }

    public void NoMove()
    {
        Lab3D.isMouseCtrlButton = true;
    }

    /// <summary>
    /// Tags are cleared before Destroy because Destroy only takes effect at the end of the frame,
    /// so tag lookups later in this frame no longer find these objects.
    /// </summary>
    public void ClearAll()
    {
        if (gmePanelQJXButtons != null)
        {
            foreach (Transform child in gmePanelQJXButtons.transform)
            {
                Destroy(child.gameObject);
            }
        }
        // The button list is emptied even when there is no panel to clear.
        Lab3D.labQJX.buttons.Clear();
        foreach (GameObject tmpplayer in Lab3D.Players)
        {
            tmpplayer.tag = ConstStr.Untagged;
            GameObject.Destroy(tmpplayer);
        }
        foreach (GameObject tmpplayerC in Lab3D.PlayerControllers)
        {
            tmpplayerC.tag = ConstStr.Untagged;
            GameObject.Destroy(tmpplayerC);
        }
        Lab3D.labObjs.Clear();
        Lab3D.tranCtrls.Clear();
        // Restarts the object name counter from zero for the next scene.
        Lab3D.ObjNameNO = 0;
        if (Lab3D.labScene.isTCBoxA)
        {
            if (Lab3D.FindLabObjectByNameSW(ConstStr.ROBOTLD301) == null)
            {
                // A fresh control plane is created only for TCBoxA scenes where the name lookup
                // finds no ROBOTLD301 object.
                Instantiate(Resources.Load("TCControlPlane"), new Vector3(0f, -0.0004f, 0f), Quaternion.identity);
            }
        }
        Lab3D.UpdatePlayerAndPlayerControl();
    }


    /// <summary>
    /// Acts only for three showModel values; any other value is left untouched.
    /// </summary>
    public void UpdateShowModel()
    {
        if (Lab3D.showModel == ConstStr.LED_HOME)
        {
            if (Is3D || IsVR)
            {
                Lab3D.showModel = ConstStr.LED_HOME;
                ChangeLEDShow(Lab3D.showModel);
            }
            return;
        }
        // If Is3D is already set, this only reapplies the LED view. Otherwise it switches display
        // hardware according to typeOf3D and then sets Is3D.
        if (Lab3D.showModel == ConstStr.LED_COMPLETE)
        {
            if (Is3D)
            {
                Lab3D.showModel = ConstStr.LED_COMPLETE;
            }
            else
            {
                if (Lab3D.typeOf3D == ConstStr.T2DE6116G30)
                {
                    N3D();
                    Screen.SetResolution(1600, 900, true);
                }
                else if (Lab3D.typeOf3D == ConstStr.T3DE6116G30)
                {
                    All3DChange(Lab3D.typeOf3D);
                    Screen.SetResolution(1600, 900, true);
                    Cursor.visible = false;
                }
                else if (Lab3D.typeOf3D == ConstStr.T2DA3D10)
                {
                    // With fewer than two displays it returns before Is3D is set, so a later call
                    // tries the switch again.
                    if (Display.displays.Length < 2)
                        return;
                    All3DChange(Lab3D.typeOf3D);
                    if (!Is3D)
                        Display.displays[1].Activate();
                    //再次设置投影面为全屏显示
                    Screen.SetResolution(Display.displays[1].renderingWidth, Display.displays[1].renderingHeight, true);
                }
                else if (Lab3D.typeOf3D == ConstStr.T3DA6116)
                {
                    // This layout needs three displays; it activates displays 1 and 2 and sizes
                    // the screen from display 1.
                    if (Display.displays.Length < 3)
                        return;
                    All3DChange(Lab3D.typeOf3D);
                    if (!Is3D)
                        Display.displays[1].Activate();
                    Display.displays[2].Activate();
                    //再次设置投影面为全屏显示
                    Screen.SetResolution(Display.displays[1].renderingWidth, Display.displays[1].renderingHeight, true);
                }
                Lab3D.showModel = ConstStr.LED_COMPLETE;
                ChangeLEDShow(Lab3D.showModel);
                // Sets Is3D so the next call takes the already-3D branch.
                Is3D = true;
            }
            ChangeLEDShow(Lab3D.showModel);
            return;
        }
        if (Lab3D.showModel == ConstStr.LED_HOME_2DE6116)
        {
            if (IsVR)
            {
                Lab3D.showModel = ConstStr.LED_HOME_2DE6116;
                ChangeLEDShow(Lab3D.showModel);
                return;
            }
            // The main camera's AudioListener is turned off before switching to VR.
            if (gmeCameraMain != null && gmeCameraMain.GetComponent<AudioListener>() != null)
            {
                gmeCameraMain.GetComponent<AudioListener>().enabled = false;
            }
            // The OpenVR switch is a coroutine and starts only when no LED_PROJECTION3D object
            // exists. IsVR becomes true right away, before the coroutine finishes.
            if (GameObject.Find(ConstStr.LED_PROJECTION3D) == null)
            {
                StartCoroutine(ChangeVRSDK("openvr"));
            }
            ChangeUI();
            Lab3D.showModel = ConstStr.LED_HOME_2DE6116;
            IsVR = true;
        }
    }
}
