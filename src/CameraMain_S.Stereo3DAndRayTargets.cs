/*
 * Builds a side-by-side stereo view and prepares UI for ray hits. All3DChange runs once, while
 * neither eye camera exists. It hangs left and right cameras off gmeCameraMain, adds an overlay
 * copy of each, loads a render camera prefab, and moves the canvases into world space in front of
 * a UI camera whose child cameras draw into the same texture as the eyes. ChangeUIModel gives
 * buttons, sliders and scrollbars colliders and tags. It then adds a "Trails" marker child so the
 * work is never repeated. The last two methods read or set Lab3D values.
 */
using UnityEngine;
using Valve.VR;
using UnityEngine.Networking;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;
using System;

/// <summary>
/// 当前相机主控脚本
/// </summary>
public partial class CameraMain_S : MonoBehaviour
{
    /// <summary>
    /// Setup runs only when L_Cam and R_Cam are both null, so a later call does nothing. Num picks
    /// prefab variants and a few per-mode tweaks below.
    /// </summary>
    public void All3DChange(string Num)
    {
        if (L_Cam == null && R_Cam == null)
        {
#region 当前主相机UI
            Mouse3D = Instantiate(Resources.Load("BunBi"), Vector3.zero, Quaternion.identity) as GameObject;
            L_Cam = new GameObject();
            L_Cam.name = "eyeCamera_L";
            L_Cam.AddComponent<Camera>();
            L_E = L_Cam.GetComponent<Camera>();
            L_E.transform.parent = gmeCameraMain.transform;
            // The eyes sit at ±EyeDis*ChangeLR on local x. With EyeDis 0.03 and ChangeLR 1, left
            // is at -0.03 and right at +0.03. A negative ChangeLR swaps them.
            L_Cam.transform.localPosition = new Vector3(-Lab3D.EyeDis * Lab3D.ChangeLR, 0, 0);
            L_Cam.transform.localRotation = Quaternion.identity;
            // Both eyes and both UI child cameras render into this one loaded texture.
            L_E.targetTexture = (RenderTexture)Resources.Load("RendMat_win");
            // Among the excluded layers are "TWkjDh", drawn by the overlay copy, and "Timeli", the
            // layer the canvases are moved to below.
            L_E.cullingMask = ~(1 << LayerMask.NameToLayer("WaterLaye")
                | 1 << LayerMask.NameToLayer("TWkjDh")
                | 1 << LayerMask.NameToLayer("Timeli")
                | 1 << LayerMask.NameToLayer("gztsSM"));  //不渲染那一层
            L_E.nearClipPlane = 0.01f;
            L_E.fieldOfView = gmeCameraMain.GetComponent<Camera>().fieldOfView;
            L_E.depth = 1;

            // The clone copies the eye camera's settings, including texture, FOV and near clip. It
            // is then reparented and placed at the same offset. Depth-only clearing and depth 3
            // make it draw the "TWkjDh" layer over the eye image after the depth-1 eye camera.
            L_Mouse = Instantiate(L_Cam);
            L_Mouse.transform.parent = gmeCameraMain.transform;
            L_Mouse.transform.localPosition = new Vector3(-Lab3D.EyeDis * Lab3D.ChangeLR, 0, 0);
            L_Mouse.transform.localRotation = Quaternion.identity;
            L_Mouse.GetComponent<Camera>().clearFlags = CameraClearFlags.Depth;
            L_Mouse.GetComponent<Camera>().cullingMask = 1 << LayerMask.NameToLayer("TWkjDh");
            L_Mouse.GetComponent<Camera>().depth = 3;
#endregion

#region 右眼相机
            R_Cam = new GameObject();
            R_Cam.name = "eyeCamera_R";
            R_Cam.AddComponent<Camera>();
            R_E = R_Cam.GetComponent<Camera>();
            R_Cam.transform.parent = gmeCameraMain.transform;
            R_Cam.transform.localPosition = new Vector3(Lab3D.EyeDis * Lab3D.ChangeLR, 0, 0);
            R_Cam.transform.localRotation = Quaternion.identity;
            R_E.targetTexture = (RenderTexture)Resources.Load("RendMat_win");
            R_E.cullingMask = ~(1 << LayerMask.NameToLayer("WaterLaye")
                | 1 << LayerMask.NameToLayer("TWkjDh")
                | 1 << LayerMask.NameToLayer("Timeli")
                | 1 << LayerMask.NameToLayer("gztsSM"));  //不渲染那一层
            R_E.nearClipPlane = 0.01f;
            R_E.fieldOfView = gmeCameraMain.GetComponent<Camera>().fieldOfView;
            R_E.depth = 1;

            R_Mouse = Instantiate(R_Cam);
            R_Mouse.transform.parent = gmeCameraMain.transform;
            R_Mouse.transform.localPosition = new Vector3(Lab3D.EyeDis * Lab3D.ChangeLR, 0, 0);
            R_Mouse.transform.localRotation = Quaternion.identity;
            R_Mouse.GetComponent<Camera>().clearFlags = CameraClearFlags.Depth;
            R_Mouse.GetComponent<Camera>().cullingMask = 1 << LayerMask.NameToLayer("TWkjDh");
            R_Mouse.GetComponent<Camera>().depth = 3;
#endregion

#region 渲染相机
            // "Rema_Boos_UI" swaps in an alternate prefab. Both prefabs are placed at (100,100,0).
            if (Num == "Rema_Boos_UI")
            {
                RendCame = Instantiate(Resources.Load("EyeCamera_Rema"), new Vector3(100, 100, 0), Quaternion.identity) as GameObject;
            }
            else
            {
                RendCame = Instantiate(Resources.Load("EyeCamera"), new Vector3(100, 100, 0), Quaternion.identity) as GameObject;
            }
            // targetDisplay is zero-based, so 1 sends this camera to the second display.
            if (Num == "ct07lmcsdq") { RendCame.GetComponent<Camera>().targetDisplay = 1; }
#endregion

#region UI屏幕
            // The "Canvas" object is optional, but gmeCanvas is used without a check and must
            // already be set.
            gme_CanvasMain = GameObject.Find("Canvas");
            if (gme_CanvasMain != null)
            {
                gme_CanvasMain.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
                gme_CanvasMain.layer = LayerMask.NameToLayer("Timeli");
                gme_CanvasMain.transform.position = new Vector3(0,0.781f, 0.584f);
                gme_CanvasMain.transform.localScale = new Vector3(0.0035f, 0.0035f, 0.0035f);
                gme_CanvasMain.GetComponent<RectTransform>().sizeDelta = canvasScale;
            }

            gmeCanvas.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
            gmeCanvas.transform.tag = "UI";
            gmeCanvas.layer = LayerMask.NameToLayer("Timeli");
            gmeCanvas.transform.position = new Vector3(0, 0.781f, 0.584f);
            gmeCanvas.transform.localScale = new Vector3(0.0035f, 0.0035f, 0.0035f);
            gmeCanvas.GetComponent<RectTransform>().sizeDelta = canvasScale;
            // LefeLow is the canvas's world-space bottom-left corner. With a rect 1920 wide and
            // scale 0.0035, the x offset is -1920/2*0.0035 = -3.36.
            LefeLow = gmeCanvas.transform.position + new Vector3(-gmeCanvas.GetComponent<RectTransform>().rect.width / 2 * gmeCanvas.transform.localScale.x,
                -gmeCanvas.GetComponent<RectTransform>().rect.height / 2 * gmeCanvas.transform.localScale.y, 0);

            // The UI camera sits behind the canvas at halfHeight/tan(30°), where the canvas height
            // spans a 60° vertical view. For a height of 1080: 1.89/0.577 ≈ 3.27 units back. If a
            // clone already exists, Cl_UICamera keeps its earlier value.
            if (GameObject.Find("UICamera(Clone)") == null)
            {
                Cl_UICamera = (GameObject)(Instantiate(Resources.Load("UICamera"), gmeCanvas.transform.position + new Vector3(0, 0,
                    -gmeCanvas.GetComponent<RectTransform>().rect.height / 2 * gmeCanvas.transform.localScale.y / Mathf.Tan(30 * Mathf.Deg2Rad)), Quaternion.identity));
            }
            if (Num == "Rema_Boos_Cam")
            {
                Cl_UICamera.GetComponent<Camera>().depth = 0;
            }
            if (gme_CanvasMain != null)
            {
                gme_CanvasMain.GetComponent<Canvas>().worldCamera = Cl_UICamera.GetComponent<Camera>();
            }
            gmeCanvas.GetComponent<Canvas>().worldCamera = Cl_UICamera.GetComponent<Camera>();

            // The children "_Trails" and "_Canvas" become L_UI and R_UI. Both are expected, since
            // both are activated right after.
            foreach (Transform C in Cl_UICamera.transform)
            {
                if (C.transform.name == "_Trails")
                {
                    L_UI = C.gameObject;
                    L_UI.GetComponent<Camera>().targetTexture = (RenderTexture)Resources.Load("RendMat_win");
                }
                else if (C.transform.name == "_Canvas")
                {
                    R_UI = C.gameObject;
                    R_UI.GetComponent<Camera>().targetTexture = (RenderTexture)Resources.Load("RendMat_win");
                }
            }
            L_UI.SetActive(true);
            R_UI.SetActive(true);

            gmeCanvasHomeTongBu = GameObject.Find("CanvasHomeTongBu");
            // The position comparison skips this block once the canvas is already in place. When
            // it does move, the main Canvas is hidden.
            if (gmeCanvasHomeTongBu != null && gmeCanvasHomeTongBu.transform.position != new Vector3(0, 0.781f, 0.59f))
            {
                gmeCanvasHomeTongBu.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
                gmeCanvasHomeTongBu.GetComponent<Canvas>().sortingOrder = 0;
                gmeCanvasHomeTongBu.GetComponent<Canvas>().worldCamera = Cl_UICamera.GetComponent<Camera>();
                gmeCanvasHomeTongBu.transform.position = new Vector3(0,0.781f, 0.59f);
                gmeCanvasHomeTongBu.transform.localScale = new Vector3(0.0035f, 0.0035f, 0.0035f);
                if (gme_CanvasMain != null)
                {
                    gme_CanvasMain.SetActive(false);
                }
            }

            // The implicit bool test of a Unity object is false for null or destroyed objects.
            if (TiShiCtrl.instance.CanvasTB)
            {
                TiShiCtrl.instance.CanvasTB.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
                TiShiCtrl.instance.CanvasTB.GetComponent<Canvas>().worldCamera = Cl_UICamera.GetComponent<Camera>();
                TiShiCtrl.instance.CanvasTB.transform.localScale = new Vector3(0.0035f, 0.0035f, 0.0035f);
                TiShiCtrl.instance.CanvasTB.transform.position = new Vector3(0, 0.781f, 0.584f);
            }
#endregion
        }
    }

#region 射线展示
    /// <summary>
    /// Only direct children are handled, plus one level under children named "Canvas" or starting
    /// with "Text" or "Window". Deeper descendants are left as they are. An existing "Trails" child
    /// means the work was already done.
    /// </summary>
    public void ChangeUIModel(GameObject Tar)
    {
        foreach (Transform T in Tar.transform)
        {
            if (T.name == "Trails") { return; }
        }
        foreach (Transform T in Tar.transform)
        {
            if (T.name == "Canvas" || T.name.StartsWith("Text", StringComparison.Ordinal) || T.name.StartsWith("Window", StringComparison.Ordinal))
            {
                foreach (Transform T2 in T)
                {
                    if (T2.GetComponent<Button>() != null)
                    {
                        // The tag marks the control type: "Timeli" for Button, "gztsSM" for
                        // Slider, "Vjyljia" for Scrollbar. An object with several of these gets
                        // several colliders, and the last tag wins.
                        AddBox(T2.gameObject, "Timeli");
                    }
                    if (T2.GetComponent<Slider>() != null)
                    {
                        AddBox(T2.gameObject, "gztsSM");
                    }
                    if (T2.GetComponent<Scrollbar>() != null)
                    {
                        AddBox(T2.gameObject, "Vjyljia");
                    }
                    if (T2.GetComponent<Text>() != null)
                    {
                        // Texts stop catching UI raycasts, so they don't hide the controls under
                        // them.
                        T2.GetComponent<Text>().raycastTarget = false;
                    }
                }
            }

            if (T.GetComponent<Button>() != null)
            {
                AddBox(T.gameObject, "Timeli");
            }
            if (T.GetComponent<Slider>() != null)
            {
                AddBox(T.gameObject, "gztsSM");
            }
            if (T.GetComponent<Scrollbar>() != null)
            {
                AddBox(T.gameObject, "Vjyljia");
            }
            if (T.GetComponent<Text>() != null)
            {
                T.GetComponent<Text>().raycastTarget = false;
            }
        }
        // The marker is added only after all colliders, so a later call returns at the first loop.
        GameObject gme = new GameObject();
        gme.name = "Trails";
        gme.transform.parent = Tar.transform;
    }
    private void AddBox(GameObject target,string type)
    {
        // The collider matches the rect in local units with zero depth, so it scales with the
        // canvas. The target needs a RectTransform. Unity throws if the tag isn't defined in the
        // project.
        target.gameObject.AddComponent<BoxCollider>().size = new Vector3(target.GetComponent<RectTransform>().rect.width, target.GetComponent<RectTransform>().rect.height, 0);
        target.transform.tag = type;
    }
#endregion

#region 生成3D文字
    /// <summary>
    /// Loads "text3D/" plus Lab3D.str3DText at (0,0.1,0) with this object's rotation. The as cast
    /// gives null if the loaded asset isn't a GameObject.
    /// </summary>
    public GameObject Instantiate3DText()
    {
        GameObject TextLoa = Instantiate(
            Resources.Load("text3D/" + Lab3D.str3DText), new Vector3(0, 0.1f, 0), transform.rotation)
            as GameObject;
        return TextLoa;
    }
#endregion

#region 3D点击回调
    /// <summary>
    /// Sets the Lab3D.isCameraInit flag and logs the event.
    /// </summary>
    public void OnCameraInit()
    {
        Lab3D.isCameraInit = true;
        Debug.Log("初始化。。。。。。。。。。。。。。。。");
    }
#endregion
}
