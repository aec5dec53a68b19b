/*
 * Puts the scene's UI into a world-space, VR-pointer-driven setup and, after each frame's updates,
 * toggles canvases by VR mode and re-snaps lab object link positions. ChangeUI gives the
 * EventSystem VRInputModule and VRPointer in place of the standalone module, turns CanvasMain and
 * gmeCanvas into world-space canvases at one fixed pose with WorldCanvasRaycast added, then spawns
 * a UI camera rig framing gmeCanvas and a main-camera clone at the rig. LateUpdate relies on
 * Cl_CavMainCamer and gmeCanvas existing when IsVR and IsChange are set, so ChangeUI must run
 * first. ReSize derives a panel scale from the main camera's pixel size against a 960x540
 * reference.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Networking;

public partial class CameraMain_S : MonoBehaviour
{
    void ChangeUI()
    {
        GameObject obj = GameObject.Find("EventSystem");
        if (obj != null)
        {
            //去掉默认的输入模块，替换成我们自己的
            if (!obj.GetComponent<VRInputModule>())
            {
                obj.AddComponent<VRInputModule>();
            }

            if (!obj.GetComponent<VRPointer>())
            {
                obj.AddComponent<VRPointer>();
            }

            // Assumes the EventSystem carries a StandaloneInputModule; disabling it leaves the VR
            // modules added above to drive input.
            obj.GetComponent<StandaloneInputModule>().enabled = false;
        }

        gme_CanvasMain = GameObject.Find("CanvasMain");
        if (gme_CanvasMain != null)
        {
            if (!gme_CanvasMain.GetComponent<WorldCanvasRaycast>())
            {
                gme_CanvasMain.AddComponent<WorldCanvasRaycast>();
            }

            // With the GraphicRaycaster disabled, the WorldCanvasRaycast added above is the
            // canvas's remaining raycasting component.
            gme_CanvasMain.GetComponent<GraphicRaycaster>().enabled = false;
            gme_CanvasMain.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
            gme_CanvasMain.layer = LayerMask.NameToLayer("UI");
            gme_CanvasMain.transform.position = new Vector3(0f, 0.781f, 0.584f);
            // At 0.0035 world units per canvas unit, a canvas 1000 units wide spans 3.5 world
            // units; gmeCanvas below gets the same pose and scale, so the two canvases overlap.
            gme_CanvasMain.transform.localScale = new Vector3(0.0035f, 0.0035f, 0.0035f);
            gme_CanvasMain.GetComponent<RectTransform>().sizeDelta = canvasScale;
        }

        // gmeCanvas is used without a null check, so it must be assigned before ChangeUI runs.
        if (!gmeCanvas.GetComponent<WorldCanvasRaycast>())
        {
            gmeCanvas.AddComponent<WorldCanvasRaycast>();
        }

        gmeCanvas.GetComponent<GraphicRaycaster>().enabled = false;
        gmeCanvas.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
        gmeCanvas.transform.tag = "MainCanvas";
        gmeCanvas.layer = LayerMask.NameToLayer("UI");
        gmeCanvas.transform.position = new Vector3(0f, 0.781f, 0.584f);
        gmeCanvas.transform.localScale = new Vector3(0.0035f, 0.0035f, 0.0035f);
        gmeCanvas.GetComponent<RectTransform>().sizeDelta = canvasScale;

        if (PlaneBackUI != null)
        {
            if (!PlaneBackUI.GetComponent<WorldCanvasRaycast>())
            {
                PlaneBackUI.AddComponent<WorldCanvasRaycast>();
            }

            PlaneBackUI.GetComponent<GraphicRaycaster>().enabled = false;
        }

        // The UI camera rig is created only when no clone exists in the scene and the field is
        // still empty.
        if (GameObject.Find("cl_UICamera(Clone)") == null && Cl_UICamera == null)
        {
            // Half the canvas height in world units divided by tan 30° is the distance at which a
            // 60° vertical field of view just spans the canvas; for height 540 this gives 270 *
            // 0.0035 = 0.945, then 0.945 / 0.577 ≈ 1.64, so the rig sits at z ≈ 0.584 - 1.64 ≈
            // -1.05.
            Cl_UICamera = Instantiate(Resources.Load("cl_UICamera"),
            gmeCanvas.transform.position + new Vector3(0, 0, -gmeCanvas.GetComponent<RectTransform>().rect.height / 2 * gmeCanvas.transform.localScale.y / Mathf.Tan(30 * Mathf.Deg2Rad)), Quaternion.identity) as GameObject;

            // Each named child is taken at most once, renders into a texture loaded from
            // Resources, and starts inactive.
            foreach (Transform child in Cl_UICamera.transform)
            {
                if (child.name == "panel_2dto3d" && L_UI == null)
                {
                    L_UI = child.gameObject;
                    L_UI.GetComponent<Camera>().targetTexture = Resources.Load("UI") as RenderTexture;
                    child.gameObject.SetActive(false);
                }
                else if (child.name == "UI_Canvas" && R_UI == null)
                {
                    R_UI = child.gameObject;
                    R_UI.GetComponent<Camera>().targetTexture = Resources.Load("UI1") as RenderTexture;
                    child.gameObject.SetActive(false);
                }
            }
        }

        // Placed at the UI rig's position; both the rig camera and this camera get depth -2.
        Cl_CavMainCamer = Instantiate(Resources.Load("cl_MainCamer"), Cl_UICamera.transform.position, Quaternion.identity) as GameObject;
        Cl_UICamera.GetComponent<Camera>().depth = -2;
        gameObject.GetComponent<Camera>().depth = -2;
    }

    /// <summary>
    /// Clears isMengTaiQi and swaps in the VR input modules, leaving the canvases untouched.
    /// </summary>
    void _zspace()
    {
        isMengTaiQi = false;

        GameObject obj = GameObject.Find("EventSystem");//画布是MainCanvas
        if (obj != null)
        {
            obj.GetComponent<StandaloneInputModule>().enabled = false;

            if (!obj.GetComponent<VRInputModule>())
            {
                obj.AddComponent<VRInputModule>();
            }

            if (!obj.GetComponent<VRPointer>())
            {
                obj.AddComponent<VRPointer>();
            }
        }
    }

    IEnumerator Getwww()
    {
        yield return 0;
    }

    void FixedUpdate()
    {
       
    }

    void LateUpdate()
    {
        // Only the object named exactly "MainCamra" does this work, so other objects carrying this
        // component return at once.
        if (gameObject.name != "MainCamra")
        {
            return;
        }

        if (IsVR)
        {
            // IsChange hides the main-camera clone, gmeCanvas and the common-buttons panel;
            // otherwise they are shown again, with the panel looked up once and then cached.
            if (IsChange)
            {
                // This branch does not null-check Cl_CavMainCamer or gmeCanvas, so both must exist
                // while IsChange is set.
                if (Cl_CavMainCamer.activeSelf)
                {
                    Cl_CavMainCamer.gameObject.SetActive(false);
                }

                if (gmeCanvas.GetComponent<Canvas>().enabled)
                {
                    gmeCanvas.GetComponent<Canvas>().enabled = false;
                }

                if (gme_CanvasMain != null && panelCommonButtons == null)
                {
                    panelCommonButtons = gme_CanvasMain.transform.Find("panel_CommonButtons");
                }

                if (panelCommonButtons != null && panelCommonButtons.gameObject.activeSelf)
                {
                    panelCommonButtons.gameObject.SetActive(false);
                }
            }
            else
            {
                if (Cl_CavMainCamer != null && !Cl_CavMainCamer.activeSelf)
                {
                    Cl_CavMainCamer.gameObject.SetActive(true);
                }

                if (gmeCanvas != null && !gmeCanvas.GetComponent<Canvas>().enabled)
                {
                    gmeCanvas.GetComponent<Canvas>().enabled = true;
                }

                if (gme_CanvasMain != null && panelCommonButtons == null)
                {
                    panelCommonButtons = gme_CanvasMain.transform.Find("panel_CommonButtons");
                }

                if (panelCommonButtons != null && !panelCommonButtons.gameObject.activeSelf)
                {
                    panelCommonButtons.gameObject.SetActive(true);
                }
            }
        }

        // All flags are cleared in a separate pass, so every object is unflagged before any
        // LateFixedPositionForLink call, whatever the list order.
        for (int i = 0; i < Lab3D.labObjs.Count; i++)
        {
            Lab3D.labObjs[i].isUpdatedLinkTosPosition = false;
        }

        foreach (LabObject labObj in Lab3D.labObjs)
        {
            // State 1 skips objects with no gmeObj or on the Gme_UI layer, state 0 processes every
            // object, and any other state processes none.
            if (Lab3D.mouseState == 1)
            {
                if (labObj.gmeObj != null && labObj.gmeObj.layer != LayerMask.NameToLayer("Gme_UI"))
                {
                    Lab3D.LateFixedPositionForLink(labObj);
                }
            }
            else if (Lab3D.mouseState == 0)
            {
                Lab3D.LateFixedPositionForLink(labObj);
            }
        }
    }

     void ReSize()
    {

        // isReSized is true only for the call that detects a changed screen size.
        if (screenHeight == Screen.height && screenWidth == Screen.width)
        {
            Lab3D.isReSized = false;
            return;
        }
        else
        {
            screenWidth = Screen.width;
            screenHeight = Screen.height;
            float puointScaleX, puointScaleY;

            // Taking the smaller ratio keeps the 960x540 layout inside the view: 1920x1080 gives 2
            // and 2, so scale 2, while 1920x540 gives 2 and 1, so scale 1.
            puointScaleX = UnityEngine.Camera.main.pixelRect.width / 960;
            puointScaleY = UnityEngine.Camera.main.pixelRect.height / 540;
            Debug.Log(puointScaleX + "************" + puointScaleY);
            if (puointScaleX <= puointScaleY)
            {
                Lab3D.PanelFormScale = puointScaleX;
            }
            else
            {
                Lab3D.PanelFormScale = puointScaleY;
            }
            Lab3D.isReSized = true;
        }
    }



    /// <summary>
    /// Starts a texture request for fileName and waits until it completes.
    /// </summary>
    IEnumerator getScreenTexture(string fileName)
    {
        UnityWebRequest uwr = UnityWebRequestTexture.GetTexture(fileName);
        yield return uwr.SendWebRequest();
    }
}
