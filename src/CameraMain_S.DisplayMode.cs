/*
 * Switches which cameras draw on top and which input path drives the UI by changing Unity camera
 * depths, turning on either the VR input module or the standalone one, and swapping canvas
 * raycasters. ChangeLEDShow sets depths according to its mode string. Its "right" branch sets
 * IsChange and then calls ChangeUiControl, which applies IsChange to the event system and, through
 * ChangeUICanvas, to each canvas. N3D creates a separate UI camera from a Resources prefab,
 * attaches it to the main camera, and points the main canvases at it while the main camera culls
 * the UI and model layers.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 主相机相关脚本，3D\VR现在已改为公用的脚本
/// </summary>
public partial class CameraMain_S : MonoBehaviour
{
    /// <summary>
    /// 切换显示模式  同时将资产使用原则切换到相关模式
    /// </summary>
    public void ChangeLEDShow(string model)
    {


        print(model);
        // "left" returns early when the mode is "3D", or when it is "LED" or "Inspire" and Is3D is
        // set; otherwise the main camera drops to -1, below the UI camera at 0.
        if (model == "left")
        {
            if (Lab3D.typeOf3D == "3D")
            {
                return;
            }
            if (Lab3D.typeOf3D == "LED" || Lab3D.typeOf3D == "Inspire")
            {
                if (Is3D)
                {
                    return;
                }
            }
            gameObject.GetComponent<Camera>().depth = -1;
            if (Lab3D.typeOf3D == "2D")
            {
                Cursor.visible = false;
            }
            Cl_UICamera.GetComponent<Camera>().depth = 0;
            if (IsVR)
            {
                ShowLine.VR_Head.GetComponent<Camera>().depth = -1;
                Cl_CavMainCamer.GetComponent<Camera>().depth = 0;
            }

        }
        else if (model == "right")
        {
            // Higher depth draws later, so Cl_CavMainCamer at 2 renders over the head camera at 1,
            // and both render over the main and UI cameras at -2.
            gameObject.GetComponent<Camera>().depth = -2;
            Cl_UICamera.GetComponent<Camera>().depth = -2;
            ShowLine.VR_Head.GetComponent<Camera>().depth = 1;
            Cl_CavMainCamer.GetComponent<Camera>().depth = 2;

            // IsChange must be set before ChangeUiControl runs, because that method reads it to
            // choose the VR input path.
            IsChange = true;
            ChangeUiControl();
            if (Is3D)
            {
                L_E.GetComponent<Camera>().depth = -2;
                R_Cam.GetComponent<Camera>().depth = -2;
            }
        }
        else if (model == "RightUI")//右控制界面切换新版坐标
        {
            // Raises this camera to depth 2 and shows the cursor; the UI camera also goes to 2
            // only when Is3D or IsVR is set.
            gameObject.GetComponent<Camera>().depth = 2;
            Cursor.visible = true;
            if (Is3D || IsVR)
            {
                Cl_UICamera.GetComponent<Camera>().depth = 2;

            }
            if (IsVR)
            {
                ShowLine.VR_Head.GetComponent<Camera>().depth = -1;
            }

        }




    }

    /// <summary>
    /// 切换处理输入模块
    /// </summary>
    public void ChangeUiControl()
    {
        // The two modules are always set to opposite states, so only one of them handles UI events
        // at a time.
        EnveManger.GetComponent<VRInputModule>().enabled = IsChange;
        EnveManger.GetComponent<StandaloneInputModule>().enabled = !IsChange;

        ChangeUICanvas(gmeCanvas);
        ChangeUICanvas(gme_CanvasMain);
        ChangeUICanvas(gmeCanvas_VR);
        if (PlaneBackUI != null)
        {

            PlaneBackUI.GetComponent<GraphicRaycaster>().enabled = !IsChange;
            PlaneBackUI.GetComponent<WorldCanvasRaycast>().enabled = IsChange;
            if (IsChange)//正常模式不需要修改
            {
                PlaneBackUI.GetComponent<Canvas>().worldCamera = ShowLine.VR_Head.GetComponent<Camera>();
            }
            else
            {
                PlaneBackUI.GetComponent<Canvas>().worldCamera = null;
            }



        }


    }


    /// <summary>
    /// 改变UI控制范围
    /// </summary>
    private void ChangeUICanvas(GameObject obj)
    {

        if (obj == null)
        {
            return;
        }
        // Each raycaster is toggled only when it is present, but the Canvas component is read
        // without a check.
        if (obj.GetComponent<GraphicRaycaster>())
        {
            obj.GetComponent<GraphicRaycaster>().enabled = !IsChange;
        }
        if (obj.GetComponent<WorldCanvasRaycast>())
        {
            obj.GetComponent<WorldCanvasRaycast>().enabled = IsChange;
        }
        // The UI camera becomes the world camera whatever the value of IsChange.
        obj.GetComponent<Canvas>().worldCamera = Cl_UICamera.GetComponent<Camera>();


    }
    private void N3D()
    {
        GameObject empty3DCamera;
        empty3DCamera = (GameObject)Instantiate(Resources.Load("EmptyCamera"), Vector3.zero, Quaternion.identity);

        // Clears the bits of the four named layers and keeps every other layer; for example, if
        // LED_ShowModel were layer 8, bit 256 would be cleared.
        cameraMain.cullingMask = (~(1 << LayerMask.NameToLayer("LED_ShowModel")
            | 1 << LayerMask.NameToLayer("MyUI")
            | 1 << LayerMask.NameToLayer("Torus_Model")
            | 1 << LayerMask.NameToLayer("Object_Model")));

        if (gme_CanvasMain != null)
        {
            gme_CanvasMain.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;
            gme_CanvasMain.GetComponent<Canvas>().worldCamera = empty3DCamera.GetComponent<Camera>();
            // Placing the canvases on MyUI, a layer the main camera culls, leaves the empty camera
            // as their only renderer.
            gme_CanvasMain.layer = LayerMask.NameToLayer("MyUI");
        }

        gmeCanvas.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;

        gmeCanvas.GetComponent<Canvas>().worldCamera = empty3DCamera.GetComponent<Camera>();

        gmeCanvas.layer = LayerMask.NameToLayer("MyUI");
        // Zero local offset and rotation make the UI camera follow the main camera's pose exactly.
        empty3DCamera.transform.parent = cameraMain.transform;
        empty3DCamera.transform.localPosition = Vector3.zero;
        empty3DCamera.transform.localRotation = Quaternion.identity;
        Cursor.visible = false;
    }
}
