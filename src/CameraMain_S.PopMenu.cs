/*
 * Decides which lab object's pop-up menu is shown, and in which of two display modes, using the
 * mouse, Lab3D's mouse state, its modal level and its selection flag. ShowPopMenu first raycasts
 * under the cursor and, on a left or right click on a player, stores the click point relative to
 * that player in the shared hitoffset field. It then hides menus of objects that have left a given
 * layer. Next it tries to show a type-2 menu for root players and then controllers on that layer.
 * Only if neither pass found one does it show type-1 menus. SetChildLayer recursively moves tagged
 * children onto a named layer.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using vJiGl01UUJfXfNWas3;
using Valve.VR;
using UnityEngine.EventSystems;

using System.Runtime.CompilerServices;



public partial class CameraMain_S : MonoBehaviour {

    #region 右键菜单

    [MethodImpl(MethodImplOptions.NoInlining)]
    void ShowPopMenu()
    {
        // Filled only by a successful raycast below; read only inside that hit branch.
        RaycastHit hit;
        // Set when a type-2 menu target is found, which suppresses the type-1 pass at the end.
        bool _b2 = false;

        Ray RayMouse = Camera.main.ScreenPointToRay(new Vector3(Input.mousePosition.x,
               Input.mousePosition.y, 0));
        // Builds single-bit masks for two named layers; e.g. layers 8 and 9 give 256 | 512 = 768,
        // and the complement below hits every layer except those two.
        int layermask = 1 << LayerMask.NameToLayer(DyyVDbaRvM1YfIq9il.KX0HrYNeb(1268));
        int layermaskLine = 1 << LayerMask.NameToLayer(DyyVDbaRvM1YfIq9il.KX0HrYNeb(1300));
        layermask = ~(layermask | layermaskLine);
        // Limits the ray to 100 world units.
        if (Physics.Raycast(RayMouse, out hit, 100, layermask))
        {
            foreach (GameObject cMyPlayer in Lab3D.Players)
            {
                if (cMyPlayer == null)
                    continue;
                if (hit.transform != cMyPlayer.transform)
                    continue;
                if (Lab3D.mouseState != 1 && Lab3D.mouseState != 2)
                    continue;
                if (Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1))
                {
                    // Offset from the player's pivot to the clicked point; e.g. hit (2,1,0) on a
                    // player at (1,0,0) gives (1,1,0). It is set only on the frame a button goes
                    // down, so later frames reuse the last click.
                    hitoffset = hit.point - cMyPlayer.transform.position;
                }
            }
        }

        if (Lab3D.mouseState == 1 || Lab3D.mouseState == 2)
        {
            foreach (LabObject labObj in Lab3D.labObjs)
            {
                if (labObj.labMenu == null)
                    continue;
                if (labObj.gmeObj == null || labObj.gmeObj.layer != LayerMask.NameToLayer(DyyVDbaRvM1YfIq9il.KX0HrYNeb(1176)))
                {
                    // An object with a missing game object, or one off the layer, loses its
                    // visible menu.
                    labObj.labMenu.isShowing = false;
                }
            }
        }

        if ((Lab3D.mouseState == 2 || Lab3D.mouseState == 3) && Lab3D.iShowModalLevel == 0 && Lab3D.isMouseSelected)
        {
            foreach (GameObject gameObj4 in Lab3D.Players)
            {
                if (gameObj4 == null)
                    continue;
                if (gameObj4.layer != LayerMask.NameToLayer(DyyVDbaRvM1YfIq9il.KX0HrYNeb(1176)))
                    continue;
                // Only root objects qualify; child objects are handled via PlayerControllers
                // below.
                if (gameObj4.transform.parent != null)
                    continue;

                LabObject labObj = Lab3D.FindLabObjectByGameObject(gameObj4);
                if (labObj == null)
                    continue;
                if (labObj.labMenu == null)
                    continue;
                if (!labObj.isMenuEnable)
                    continue;

                _b2 = true;
                // Switching from another mode forces isShowing false. The next check then re-shows
                // the menu and records it as Lab3D.menuLabObject.
                if (labObj.labMenu.iShowType != 2)
                {
                    labObj.labMenu.iShowType = 2;
                    labObj.labMenu.isShowing = false;
                }
                if (!labObj.labMenu.isShowing)
                {
                    Lab3D.menuLabObject = labObj;
                    labObj.labMenu.isShowing = true;
                }
                if (Is3D)
                {
                    // Projects the object's position plus the click offset, nudged 0.03 along x,
                    // to screen space through L_E. The result is then shifted by the L_E-to-L_UI
                    // position difference and mapped back to world space through L_UI's camera.
                    Vector3 screenPos5 = L_E.WorldToScreenPoint(labObj.gmeObj.transform.position + hitoffset + new Vector3(0.03f, 0, 0));
                    var _initPosition = L_E.transform.position - L_UI.transform.position;
                    Vector3 v2 = screenPos5 - _initPosition;
                    Vector3 v4 = L_UI.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(v2.x, v2.y, screenPos5.z));
                }
            }

            // Fallback when no root player on the layer had an enabled menu.
            if (!_b2)
            {
                foreach (GameObject item in Lab3D.PlayerControllers)
                {
                    if (item.layer != LayerMask.NameToLayer(DyyVDbaRvM1YfIq9il.KX0HrYNeb(1176)))
                        continue;

                    LabObject labobj_Cur;
                    // Looks up the LabObject for the game object that GetRootGameObjectFormChild
                    // returns for this controller.
                    labobj_Cur = Lab3D.FindLabObjectByGameObject(Lab3D.GetRootGameObjectFormChild(item, 1));
                    if (labobj_Cur == null)
                        continue;
                    if (labobj_Cur.labMenu == null)
                        continue;
                    if (!labobj_Cur.isMenuEnable)
                        continue;

                    _b2 = true;
                    if (labobj_Cur.labMenu.iShowType != 2)
                    {
                        labobj_Cur.labMenu.iShowType = 2;
                        labobj_Cur.labMenu.isShowing = false;
                    }
                    if (!labobj_Cur.labMenu.isShowing)
                    {
                        Lab3D.menuLabObject = labobj_Cur;
                        labobj_Cur.labMenu.isShowing = true;
                    }
                    if (Is3D)
                    {
                        Vector3 screenPos5 = L_E.WorldToScreenPoint(labobj_Cur.gmeObj.transform.position + hitoffset + new Vector3(0.03f, 0, 0));
                        var _initPosition = L_E.transform.position - L_UI.transform.position;
                        Vector3 v2 = screenPos5 - _initPosition;
                        Vector3 v4 = L_UI.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(v2.x, v2.y, screenPos5.z));
                    }
                }
            }
        }

        // Type-1 menus are considered only when no type-2 menu was set up this call.
        if (_b2)
        {
            return;
        }

        // Unlike the type-2 pass, this has no mouse-state condition.
        if (Lab3D.iShowModalLevel == 0 && Lab3D.isMouseSelected)
        {
            foreach (LabObject labObj2 in Lab3D.labObjs)
            {
                if (labObj2.gmeObj == null)
                    continue;
                if (labObj2.gmeObj.layer != LayerMask.NameToLayer(DyyVDbaRvM1YfIq9il.KX0HrYNeb(1176)))
                    continue;
                if (labObj2.labMenu == null)
                    continue;
                if (!labObj2.isMenuEnable)
                    continue;

                // Same reset-then-show pattern as type 2, but in mode 1.
                if (labObj2.labMenu.iShowType != 1)
                {
                    labObj2.labMenu.iShowType = 1;
                    labObj2.labMenu.isShowing = false;
                }
                if (!labObj2.labMenu.isShowing)
                {
                    Lab3D.menuLabObject = labObj2;
                    labObj2.labMenu.isShowing = true;
                }
                if (Is3D)
                {
                    Vector3 screenPos5 = L_E.WorldToScreenPoint(labObj2.gmeObj.transform.position + hitoffset + new Vector3(0.03f, 0, 0));
                    var _initPosition5 = L_E.transform.position - L_UI.transform.position;
                    Vector3 v5 = screenPos5 - _initPosition5;

                    Vector3 v6 = L_UI.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(v5.x, v5.y, screenPos5.z));
                }
                else if (IsVR)
                {
                    // The VR path uses gmeCameraMain and Cl_CavMainCamer in place of L_E and L_UI.
                    setPopMenuForVr(labObj2.gmeObj, hitoffset);
                }
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void setPopMenuForVr(GameObject gmeObj, Vector3 hitoffset)
    {
        {

            // Same projection as the desktop branch, with a 0.02 x nudge.
            Vector3 screenPos3 = gmeCameraMain.GetComponent<Camera>().WorldToScreenPoint(gmeObj.transform.position + hitoffset + new Vector3(0.02f, 0, 0));
            var _initPosition = gmeCameraMain.transform.position - Cl_CavMainCamer.transform.position;
            Vector3 v = screenPos3 - _initPosition;
           

            Vector3 v4 = Cl_CavMainCamer.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(v.x, v.y, screenPos3.z));
           
        }
    }
    #endregion

    [MethodImpl(MethodImplOptions.NoInlining)]
    void SetChildLayer(GameObject tmpGmeObj, string str)
    {
        // Walks only direct children; recursion below handles deeper levels.
        IEnumerator iter = tmpGmeObj.transform.GetEnumerator();
        while (iter.MoveNext())
        {
            Transform child = (Transform)iter.Current;
            // A child whose tag doesn't match is skipped along with its whole subtree, so tagged
            // descendants under an untagged child keep their layer.
            if (child.gameObject.tag == DyyVDbaRvM1YfIq9il.KX0HrYNeb(150))
            {
                // NameToLayer returns -1 for an unknown name.
                child.gameObject.layer = LayerMask.NameToLayer(str);
                SetChildLayer(child.gameObject, str);
            }
        }
    }
}
