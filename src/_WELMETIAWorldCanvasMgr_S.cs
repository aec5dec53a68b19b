/*
 * Drives a world-space popup canvas under a model. A press while the parent is on layer 8 opens
 * it: at once when CameraMain_S.IsChange is set, otherwise on a release that left the model
 * unmoved. A press elsewhere closes it. Start caches the open scale and hides the canvas at zero
 * scale. Update picks the raycaster for the view mode and steps the grow/shrink animation, and
 * LateUpdate places the canvas beside the parent. Each transition sets all four state flags
 * together, so only one of them is true.
 */
using UnityEngine;
using _WELMETIACanvasRayCast = CanvasRayCast;

public partial class _WELMETIAWorldCanvasMgr_S : MonoBehaviour
{
    private _WELMETIACanvasRayCast curRayCast;
    private UnityEngine.UI.GraphicRaycaster graphicRaycaster;
    private WorldCanvasRaycast worldCanvasRaycast;

    private Canvas canvas;
    private Transform mainCamera;

    private bool isOpened; //UIWorldCanvas是否已经打开
    private bool isOpening; //--是否正在打开

    private bool isClosed; //UIWorldCanvas是否已经关闭
    private bool isClosing; //--是否正在关闭

    /// <summary>
    /// Set once the open animation reaches the overshoot size; cleared only when a press elsewhere
    /// starts closing.
    /// </summary>
    private bool isTouchMax;
    private bool isClicked;

    private float maxScale = 1.2f; //最大缩放比例
    private float lerpSpeed; //差值速度
    private float offsetScale; //开始和结束的偏移量
    private Vector3 localScale;
    private Vector3 beforeClickPos;
    public Vector3 offsetWorld;

    void Start()
    {
        if (GetComponent<UnityEngine.UI.GraphicRaycaster>() == null)
            gameObject.AddComponent<UnityEngine.UI.GraphicRaycaster>();
        graphicRaycaster = GetComponent<UnityEngine.UI.GraphicRaycaster>();

        if (GetComponent<WorldCanvasRaycast>() == null)
            gameObject.AddComponent<WorldCanvasRaycast>();
        worldCanvasRaycast = GetComponent<WorldCanvasRaycast>();
        worldCanvasRaycast.enabled = false;

        canvas = GetComponent<Canvas>();
        canvas.enabled = true;

        isOpened = isOpening = isClosing = false;
        isClosed = true;

        // The scale set in the editor is the fully open size; the canvas then starts hidden at
        // zero.
        localScale = transform.localScale;
        transform.localScale = Vector3.zero;

        maxScale = 1.2f;
        // Both come from the open size. With localScale.x 0.01, each frame closes 8% of the
        // remaining gap and snaps within 0.00004. Mathf.Lerp clamps t to 1, so from 0.125 up it
        // jumps straight to the target.
        lerpSpeed = localScale.x * 8f;
        offsetScale = localScale.x / 250f;

        mainCamera = Camera.main.transform;
    }


    void Update()
    {
        //切换射线和视角
        if (CameraMain_S.IsChange)
        {
            SelectRayCast(_WELMETIACanvasRayCast.World);
            //新架构的第一人称视角与玩家手的方向不一致   
            mainCamera = ShowLine.VR_Head.transform;//将视角切换
        }
        else
        {
            SelectRayCast(_WELMETIACanvasRayCast.Graphic);
            mainCamera = Camera.main.transform;//将视角切换
        }

        //鼠标按下
        if (Lab3D.mouseState == 1)
        {
            //高亮激活，Layer = Button
            if (this.transform.parent.gameObject.layer == 8)
            {
                //新架构下按下即打开UIWorldCanvas
                if (CameraMain_S.IsChange && isClosed)
                {
                    isOpening = true;
                    isOpened = isClosing = isClosed = false;
                }

                isClicked = true;
            }
            //UIWorldCanvas已经打开但是点击了别处，需要把UIWorldCanvas关闭
            else if (isOpened)
            {
                isClosing = true;
                isClosed = isOpened = isOpening = isTouchMax = false;
            }
        }
        //鼠标抬起
        else if (Lab3D.mouseState == 0)
        {
            //点击期间Model没有移动，并且UIWorldCanvas已经关闭，需要把UIWorldCanvas打开
            if (!CameraMain_S.IsChange && beforeClickPos == this.transform.parent.position && isClicked && isClosed)
            {
                isOpening = true;
                isOpened = isClosing = isClosed = false;
            }

            isClicked = false;
            // Records where the parent sits while the button is up, so a press-and-release that
            // moved the model does not open the canvas.
            beforeClickPos = transform.parent.position;
        }

        //打开WorldCanvas动画
        if (isOpening)
        {
            OpenWorldCanvasAnimation();
            return;
        }

        //开始关闭WorldCanvas动画
        if (isClosing)
            CloseWorldCanvasAnimation();
    }

    private void LateUpdate()
    {
        // Only the length of offsetWorld counts: the canvas sits that far along the camera's right
        // from the parent and copies the camera's rotation, so it faces the same way.
        transform.position = transform.parent.position + offsetWorld.magnitude * mainCamera.right;
        transform.rotation = mainCamera.rotation;
    }

    //切换射线
    private void SelectRayCast(_WELMETIACanvasRayCast rayCast)
    {
        // Raycasters are switched only when the mode changes, not every frame.
        if (rayCast == curRayCast)
            return;
        curRayCast = rayCast;
        DisPoseCanvasRayCast();
    }

    private void DisPoseCanvasRayCast()
    {
        if (curRayCast == _WELMETIACanvasRayCast.Graphic)
        {
            graphicRaycaster.enabled = true;
            worldCanvasRaycast.enabled = false;
            // Graphic mode clears the canvas world camera; the World branch leaves it unchanged.
            GetComponent<Canvas>().worldCamera = null;
            return;
        }

        if (curRayCast == _WELMETIACanvasRayCast.World)
        {
            worldCanvasRaycast.enabled = true;
            graphicRaycaster.enabled = false;
            return;
        }
    }

    //打开WorldCanvas动画
    private void OpenWorldCanvasAnimation()
    {
        if (isTouchMax)
        {
            // Second phase: settle back from the overshoot to the stored size, then snap exactly
            // and mark the canvas opened.
            transform.localScale = Vector3.one * Mathf.Lerp(transform.localScale.x, localScale.x, lerpSpeed);

            if ((Mathf.Abs(transform.localScale.x - localScale.x) < offsetScale))
            {
                isOpening = false;
                isOpened = true;
                transform.localScale = localScale;
            }

            return;
        }

        // First phase: grow toward maxScale times the stored size, for example 1.2 × 0.01 = 0.012,
        // then switch to settling.
        transform.localScale = Vector3.one * Mathf.Lerp(transform.localScale.x, localScale.x * maxScale, lerpSpeed);

        if (Mathf.Abs(transform.localScale.x - localScale.x * maxScale) < offsetScale)
        {
            transform.localScale = localScale * maxScale;
            isTouchMax = true;
        }
    }

    //开始关闭WorldCanvas动画
    private void CloseWorldCanvasAnimation()
    {
        // Shrinks at the same rate, then snaps to zero and marks the canvas closed.
        transform.localScale = Vector3.one * Mathf.Lerp(transform.localScale.x, 0, lerpSpeed);

        if ((Mathf.Abs(transform.localScale.x - 0f) < offsetScale))
        {
            transform.localScale = Vector3.zero;
            isClosing = false;
            isClosed = true;
        }
    }
}
