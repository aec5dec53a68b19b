/*
 * On Awake, turns the attached canvas into an 800 by 450 world-space canvas with no event camera,
 * disables its GraphicRaycaster in favour of an enabled WorldCanvasRaycast, and records in a
 * static flag whether a particular home-page canvas panel can be found in the scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UIAutoSize : MonoBehaviour
{
    private Canvas mCanvas;
    private RectTransform _canvasRect;
    public static bool isCanvasHomeTongBu;

    // Use this for initialization
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
void Awake()
    {
        // Both a RectTransform and a Canvas must be on this GameObject; GetComponent returns null
        // otherwise and the assignments below fail.
        _canvasRect = GetComponent<RectTransform>();
        mCanvas = transform.GetComponent<Canvas>();
        mCanvas.renderMode = RenderMode.WorldSpace;
        mCanvas.worldCamera = null;
        _canvasRect.sizeDelta = new Vector2(800, 450);
        if (transform.GetComponent<GraphicRaycaster>())
        {
            transform.GetComponent<GraphicRaycaster>().enabled = false;
        }
        // Adding only when absent keeps a single WorldCanvasRaycast; an existing one is re-enabled
        // instead.
        if (gameObject.GetComponent<WorldCanvasRaycast>() == null)
        {
            gameObject.AddComponent<WorldCanvasRaycast>();
        }
        else
        {
            gameObject.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        Vector3 offset = new Vector3(0f, 0.781f, 0.585f);
        // GameObject.Find matches active objects only, so the flag is true only if that panel is
        // active when Awake runs; being static, it holds whatever the last canvas to wake wrote.
        if (GameObject.Find("HomePage/StatusUI/_Canvas/Canvas_Panel"))
        {
            isCanvasHomeTongBu = true;
        }
        else
        {
            isCanvasHomeTongBu = false;
        }
    }
}
