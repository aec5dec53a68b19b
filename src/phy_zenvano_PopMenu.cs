/*
 * Opens a world-space popup canvas, the direct child "WorldCanvas_Show" of a configured owner,
 * when a pointer release hits that owner, and hides every such canvas on any other release. Start
 * adds click, enter and exit triggers to the canvas children, and Update runs four steps each
 * frame: matching raycasting to PC or VR mode, handling the release, turning the open canvas away
 * from the camera, and animating the hand. A click on a canvas child selects the UI_Event at that
 * child's sibling index, whose OnTouch runs at once or when the hand reaches endPos. The trigger
 * callbacks and per-frame steps share curCanvasIndex, curSiblingIndex and the hand flags.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.UI;

public class phy_zenvano_PopMenu : MonoBehaviour
{
    [Header("WorldCanvas父节点")]
    public ObjectOfCanvas[] objectOfCanvas;
    [System.Serializable]
    public class ObjectOfCanvas
    {
        [Tooltip("拥有WorldCanvas的第一节父节点")]
        public GameObject worldCanvasOwner;
        [Tooltip("该canvas下各个UI的触发")]
        public UI_Event[] child_UI;
    }
    /// <summary>
    /// -1 means no canvas is open; DoesClickGameObject sets it and the rotation step skips work
    /// while it is -1.
    /// </summary>
    private int curCanvasIndex;    //检测到是哪个worldCanvasOwner被点击
    private int curSiblingIndex;   //检测到Canvas下的是哪个节点被点击

    [Header("Hand手的移动相关")]
    public Transform hand;
    public float moveSpeed;
    /// <summary>
    /// Holds the canvas index from the click, because doesCanvasDisapper can reset curCanvasIndex
    /// to -1 before the hand arrives.
    /// </summary>
    private int handFollowIndex;
    [System.Serializable]
    public class UI_Event
    {
        [Tooltip("是否有手的移动")]
        public bool doesHandMove;
        [Tooltip("执行方法函数后WorldCanvas是否消失")]
        public bool doesCanvasDisapper;
        [Tooltip("鼠标松开触发事件")]
        public UnityEvent OnTouch;
        /// <summary>
        /// Offsets in the owner's local space: with the owner at (0,1,0), scale 2 and no rotation,
        /// startPos (1,0,0) becomes (2,1,0) in the world.
        /// </summary>
        public Vector3 startPos;
        public Vector3 endPos;
    }
    private bool isHandMoving_Forward; //手从原始位置移动到指定位置标志位
    private bool isHandMoving_Back; //手从当前位置回到原始位置标志位
    private bool isEnterUI;   //鼠标进入和离开UI判断标志位
    /// <summary>
    /// VR controller object whose position and forward direction build the VR ray.
    /// </summary>
    private GameObject go_ShowLine;
  
    private Ray ray;
    private RaycastHit hit;

    private Transform cameraMain;//MainCamera
    private Transform cameraPC;  //PC端的相机
    private Transform cameraVR;  //VR端的相机
    private bool isVR;
    private Transform tr_WorldCanvas;
    private void Start()
    {
        ColorBlock tempColor;
        for (int i = 0; i < objectOfCanvas.Length; i++)
        {
            // Transform.Find with a plain name searches direct children only.
            Transform canvasChild = objectOfCanvas[i].worldCanvasOwner.transform.Find("WorldCanvas_Show");
            if (canvasChild == null)
            {
                Debug.Log(objectOfCanvas[i].worldCanvasOwner.name + " has no WorldCanvas_Show");
                continue;
            }
            canvasChild.GetComponent<Canvas>().sortingOrder = 2;
            for (int j = 0; j < canvasChild.childCount; j++)
            {
                Transform child = canvasChild.GetChild(j);
                // Only children on these two layers get listeners, but their sibling indices still
                // count every child.
                if (child.gameObject.layer != LayerMask.NameToLayer("UI_LAYER_PLACEHOLDER") && child.gameObject.layer != LayerMask.NameToLayer("WorldCanvasUI"))
                    continue;
                AddTriggerListener(child.gameObject, EventTriggerType.PointerClick, PointerClick_UI);
                AddTriggerListener(child.gameObject, EventTriggerType.PointerEnter, PointerEnter_UI);
                AddTriggerListener(child.gameObject, EventTriggerType.PointerExit, PointerExit_UI);
                if (child.GetComponent<Button>() != null)
                {
                    tempColor = child.GetComponent<Button>().colors;
                    // Highlight becomes (0.5,1,1,1) in normalized RGBA, a cyan tint.
                    tempColor.highlightedColor = new Color(128.0f / 255.0f, 1, 1, 1);
                    child.GetComponent<Button>().colors = tempColor;
                }
            }
        }
        if (hand != null)
        {
            // Detached so hand.position moves in world space independent of any parent, and hidden
            // until a click starts the animation.
            hand.transform.SetParent(null);
            hand.gameObject.SetActive(false);
        }
        CloseAllWorldCanvas();
        curCanvasIndex = -1;
        curSiblingIndex = -1;
        handFollowIndex = -1;
        isHandMoving_Forward = false;
        isHandMoving_Back = false;
        isEnterUI = false;
        isDown = false;
        isRelease = false;

        // In VR the custom WorldCanvasRaycast handles the canvases; on PC the GraphicRaycaster
        // does, and only one of them is enabled at a time.
        isVR = CameraMain_S.IsChange;
        if (isVR)
        {
            for (int i = 0; i < objectOfCanvas.Length; i++)
            {
                Transform canvasShow = objectOfCanvas[i].worldCanvasOwner.transform.Find("WorldCanvas_Show");
                if (canvasShow == null)
                    continue;
                canvasShow.GetComponent<GraphicRaycaster>().enabled = false;
                canvasShow.GetComponent<WorldCanvasRaycast>().enabled = true;
            }
        }
        else
        {
            // The PC camera is found by the object name "Main Camera".
            if (cameraPC == null)
                cameraPC = GameObject.Find("Main Camera").transform;
            cameraMain = cameraPC;
            for (int i = 0; i < objectOfCanvas.Length; i++)
            {
                Transform canvasShow = objectOfCanvas[i].worldCanvasOwner.transform.Find("WorldCanvas_Show");
                if (canvasShow == null)
                    continue;
                canvasShow.GetComponent<GraphicRaycaster>().enabled = true;
                canvasShow.GetComponent<WorldCanvasRaycast>().enabled = false;
            }
        }
    }

    private void Update()
    {
        // The mode check runs first so the release ray uses the current camera, and rotation runs
        // after the click so a newly opened canvas is aimed in the same frame.
        Update_CheckVR();
        Update_CheckClick();
        Update_CanvasRotate();
        Update_HandMoving();
    }

    /// <summary>
    /// Acts only when CameraMain_S.IsChange differs from isVR, except that in VR it keeps polling
    /// ShowLine until the controller and head exist.
    /// </summary>
    private void Update_CheckVR()
    {
        if (CameraMain_S.IsChange)
        {
            if (!isVR)
            {
                isVR = true;
                cameraMain = cameraVR;
                for (int i = 0; i < objectOfCanvas.Length; i++)
                {
                    Transform canvasShow = objectOfCanvas[i].worldCanvasOwner.transform.Find("WorldCanvas_Show");
                    if (canvasShow == null)
                        continue;
                    canvasShow.GetComponent<GraphicRaycaster>().enabled = false;
                    canvasShow.GetComponent<WorldCanvasRaycast>().enabled = true;
                }
            }
            if (go_ShowLine == null)
                go_ShowLine = ShowLine.VRcontroller_obj;
            if (cameraVR == null && ShowLine.VR_Head != null)
            {
                cameraVR = ShowLine.VR_Head.transform;
                cameraMain = cameraVR;
            }
        }
        else
        {
            if (isVR)
            {
                isVR = false;
                if (cameraPC == null)
                    cameraPC = GameObject.Find("Main Camera").transform;
                cameraMain = cameraPC;
                for (int i = 0; i < objectOfCanvas.Length; i++)
                {
                    Transform canvasShow = objectOfCanvas[i].worldCanvasOwner.transform.Find("WorldCanvas_Show");
                    if (canvasShow == null)
                        continue;
                    canvasShow.GetComponent<GraphicRaycaster>().enabled = true;
                    canvasShow.GetComponent<WorldCanvasRaycast>().enabled = false;
                }
            }
        }
    }

    private void Update_CheckClick()
    {
        // Lab3D.mouseState going from 1 to 0 latches isRelease, a second release source besides
        // Input.GetMouseButtonUp(0).
        if (Lab3D.mouseState == 1)
        {
            if (!isDown)
                isDown = true;
        }
        else if (Lab3D.mouseState == 0)
        {
            if (isDown)
            {
                isDown = false;
                isRelease = true;
            }
        }
        // These returns come before isRelease is cleared, so a latched release made during the
        // hand animation is handled on the first frame after it ends.
        if (isHandMoving_Forward)
            return;
        if (isHandMoving_Back)
            return;
        if (!Input.GetMouseButtonUp(0) && !isRelease)
            return;
        isRelease = false;
        // A release over a canvas child belongs to the EventTrigger click, so the raycast is
        // skipped and the canvas stays open.
        if (isEnterUI)
            return;
        if (isVR)
        {
            if (go_ShowLine != null)
            {
                ray = new Ray(go_ShowLine.transform.position, go_ShowLine.transform.forward);
            }
        }
        else
        {
            Vector3 inputMousePos = cameraMain.GetComponent<Camera>().ScreenToViewportPoint(Input.mousePosition);
            ray = cameraMain.GetComponent<Camera>().ViewportPointToRay(inputMousePos);
        }
        LayerMask layerUi = (1 << LayerMask.NameToLayer("WorldCanvasUI"));
        LayerMask layerGrab = (1 << LayerMask.NameToLayer("Grab"));
        // The inverted mask stops canvas UI and grabbable objects from blocking the ray to the
        // owner behind them.
        LayerMask mask = ~(layerUi | layerGrab);
        if (Physics.Raycast(ray, out hit, 1e30f, mask))
        {
            GameObject obj = hit.collider.gameObject;
            // A root collider is used as is; a child collider is replaced by its topmost ancestor.
            if (obj.transform.parent != null)
            {
                obj = CheckParent(obj.transform.parent);
            }
            if (DoesClickGameObject(obj))
            {
                // Hides all canvases first and then shows only the hit owner's, so clicking a
                // second owner switches popups.
                CloseAllWorldCanvas();
                if (curCanvasIndex >= 0)
                {
                    objectOfCanvas[curCanvasIndex].worldCanvasOwner.transform.Find("WorldCanvas_Show").gameObject.SetActive(true);
                }
            }
            else
            {
                curCanvasIndex = -1;
                CloseAllWorldCanvas();
            }
        }
        else
        {
            curCanvasIndex = -1;
            CloseAllWorldCanvas();
        }
    }
    /// <summary>
    /// Recurses upward and returns the root: for A/B/C, called with B it returns A.
    /// </summary>
    private GameObject CheckParent(Transform obj)
    {
        GameObject returnValue;
        if (obj.parent != null)
        {
            returnValue = CheckParent(obj.parent);
        }
        else
        {
            returnValue = obj.gameObject;
        }
        return returnValue;
    }
    /// <summary>
    /// The first matching entry wins and its index is stored in curCanvasIndex as a side effect.
    /// </summary>
    private bool DoesClickGameObject(GameObject obj)
    {
        for(int i=0; i<objectOfCanvas.Length; i++)
        {
            if(objectOfCanvas[i].worldCanvasOwner == obj && obj.transform.Find("WorldCanvas_Show") != null)
            {
                curCanvasIndex = i;
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Leaves curCanvasIndex unchanged; callers that close for good set it to -1 themselves.
    /// </summary>
    private void CloseAllWorldCanvas()
    {
        if (objectOfCanvas.Length == 0)
            return;
        Transform child;
        for (int i = 0; i < objectOfCanvas.Length; i++)
        {
            child = objectOfCanvas[i].worldCanvasOwner.transform.Find("WorldCanvas_Show");
            if (child != null)
                child.gameObject.SetActive(false);
        }
    }

    private void Update_CanvasRotate()
    {
        if (curCanvasIndex == -1)
            return;
        if (cameraMain == null)
            return;
        tr_WorldCanvas = objectOfCanvas[curCanvasIndex].worldCanvasOwner.transform.Find("WorldCanvas_Show");
        // The point 2*canvas - camera lies on the far side of the canvas: canvas (0,0,5) and
        // camera (0,0,0) give (0,0,10), so the canvas +Z points away from the viewer and its front
        // faces the camera.
        Vector3 lookPos = tr_WorldCanvas.position - cameraMain.transform.position + tr_WorldCanvas.position;
        tr_WorldCanvas.LookAt(lookPos);
    }

    private Vector3 handStartPos;
    private Vector3 handEndPos;
    /// <summary>
    /// Two phases: forward until within 0.01 of handEndPos (squared 0.0001), then back until within
    /// about 0.032 of handStartPos (squared 0.001). MoveTowards never overshoots, so both are
    /// reached when moveSpeed is positive.
    /// </summary>
    private void Update_HandMoving()
    {
        if (hand == null)
            return;
        Vector3 c;   //判断手有没有移动到指定位置
        if (isHandMoving_Forward)
        {  
            hand.position = Vector3.MoveTowards(hand.position, handEndPos, moveSpeed * Time.deltaTime);
            c = hand.position - handEndPos;   //判断手有没有移动到指定位置
            if (c.sqrMagnitude <= 0.0001f)
            {
                isHandMoving_Forward = false;
                isHandMoving_Back = true;
                // OnTouch runs on arrival, not at click time, and curSiblingIndex is cleared
                // after.
                objectOfCanvas[handFollowIndex].child_UI[curSiblingIndex].OnTouch.Invoke();
                curSiblingIndex = -1;
                return;
            }
        }
        else
        {
            if (isHandMoving_Back)  //手从当前位置移动到初始位置
            {
                hand.position = Vector3.MoveTowards(hand.position, handStartPos, moveSpeed * Time.deltaTime);
                c = hand.position - handStartPos; //判断手有没有移动到指定位置
                if (c.sqrMagnitude <= 0.001f)
                {
                    isHandMoving_Forward = false;
                    isHandMoving_Back = false;
                    hand.gameObject.SetActive(false);
                }
            }
            return;
        }

    }

    /// <summary>
    /// Reuses an existing EventTrigger and appends a new entry, so calling it twice for one event
    /// adds two callbacks.
    /// </summary>
    private void AddTriggerListener(GameObject obj, EventTriggerType eventID, UnityAction<BaseEventData> action)
    {
        EventTrigger trigger = obj.GetComponent<EventTrigger>();
        if (trigger == null)
        {
            trigger = obj.AddComponent<EventTrigger>();
        }
        if (trigger.triggers.Count == 0)
        {
            trigger.triggers = new List<EventTrigger.Entry>();
        }
        UnityAction<BaseEventData> callback = new UnityAction<BaseEventData>(action);
        EventTrigger.Entry entry = new EventTrigger.Entry();
        entry.eventID = eventID;
        entry.callback.AddListener(callback);
        trigger.triggers.Add(entry);
    }

    //判断单击
    private void PointerClick_UI(BaseEventData data)
    {
        if (isHandMoving_Forward)
            return;
        if (isHandMoving_Back)
            return;
        PointerEventData pointerData = data as PointerEventData;
        // pointerPress is the object that received the press; selectedObject is the fallback for
        // non-pointer data.
        GameObject clicked = (pointerData != null && pointerData.pointerPress != null) ? pointerData.pointerPress : data.selectedObject;
        if (clicked == null)
            return;
        curSiblingIndex = clicked.transform.GetSiblingIndex();
        // curCanvasIndex must be valid here, and child_UI needs an entry for every sibling index
        // that can be clicked.
        UI_Event ui_event = objectOfCanvas[curCanvasIndex].child_UI[curSiblingIndex];
        if (ui_event.doesHandMove && hand != null)
        {
            handFollowIndex = curCanvasIndex;
            Transform parent = objectOfCanvas[curCanvasIndex].worldCanvasOwner.transform;
            // The positions are computed once at click time, so moving the owner during the
            // animation does not change the hand's path.
            handStartPos = parent.position + parent.TransformVector(ui_event.startPos);
            handEndPos = parent.position + parent.TransformVector(ui_event.endPos);
            hand.position = handStartPos;
            hand.gameObject.SetActive(true);
            isHandMoving_Forward = true;
            isHandMoving_Back = false;
        }
        else
        {
            ui_event.OnTouch.Invoke();
            curSiblingIndex = -1;
        }
        // The canvas hides even while the hand animation runs; isEnterUI is cleared so the next
        // release is not swallowed by the early return in Update_CheckClick.
        if (ui_event.doesCanvasDisapper)
        {
            objectOfCanvas[curCanvasIndex].worldCanvasOwner.transform.Find("WorldCanvas_Show").gameObject.SetActive(false);
            isEnterUI = false;
            curCanvasIndex = -1;
        }
    }
    //判断进入标记
    private void PointerEnter_UI(BaseEventData date)
    {
        // While true, releases are left to the UI triggers and the raycast step does nothing.
        isEnterUI = true;
    }
    //判断离开标记
    private void PointerExit_UI(BaseEventData data)
    {
        isEnterUI = false;
    }

    /// <summary>
    /// isRelease holds a release latched from Lab3D.mouseState until Update_CheckClick consumes it;
    /// isDown records that the 1 state was seen.
    /// </summary>
    bool isRelease=false;
    bool isDown = false;

}
