/*
 * Shows a world-space button canvas for whichever configured object is on layer 8 when a short
 * press is released, and turns that canvas to face the active camera each frame. A press held
 * longer than maxTime only sets isGragging and never opens a canvas. Pressing the button starts
 * Hand_Hide, which places the hand at the object's start offset; Update then moves it toward the
 * end offset and hides it on arrival. When CameraMain_S reports a VR change, the camera reference
 * and the canvas raycasters are swapped between PC and VR.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public partial class phy_gao_QingChuDianHe : MonoBehaviour
{
    [System.Serializable]
    public partial class ObjectOfCanvas
    {
        public Transform worldCanvasOwner;
        public Vector3 startPos;
        public Vector3 endPos;
    }
    public ObjectOfCanvas[] objectOfCanvas;

    /// <summary>
    /// -1 means nothing is selected. DoesClickGameObject sets it, and the release branch, the
    /// canvas turning and Hand_Hide all index objectOfCanvas with it.
    /// </summary>
    int curClickIndex = -1;
    bool isGragging;
    bool isCountingTime = false;
    /// <summary>
    /// Holds the press duration in seconds. A nonzero value on release means a timed press is
    /// pending.
    /// </summary>
    float time = 0;
    public float maxTime = 1f;	//限定时间，超过了的话就伸手去按

    public bool doesButtonDisappear;

    public Transform hand;
    public float moveSpeed = 10;
    /// <summary>
    /// The hand keeps its own target index, so the hand still finishes its move after Hand_Hide
    /// clears curClickIndex.
    /// </summary>
    private int handFollowIndex = -1;
    bool isHandMoving = false;

    private Transform cameraMain;
    private Transform cameraPC, cameraVR;
    bool isVR = false;


    void Start()
    {
        for (int i = 0; i < objectOfCanvas.Length; i++)
        {
            // Each owner must have a child named "WorldCanvas" whose first child carries a Button,
            // or this line throws.
            Transform a = objectOfCanvas[i].worldCanvasOwner.Find("WorldCanvas").GetChild(0);
            a.GetComponent<Button>().onClick.AddListener(OnClick);
            ColorBlock cb = a.GetComponent<Button>().colors;
            cb.highlightedColor = new Color(0, 1, 1, 1);
            a.GetComponent<Button>().colors = cb;
        }
        cameraMain = GameObject.Find("CameraMain").transform;

        if (hand != null)
        {
            hand.gameObject.SetActive(false);
        }
        CloseAllWorldCanvas();
        isVR = false;
    }

    void Update()
    {
        if (CameraMain_S.IsVR)
        {
            if (CameraMain_S.IsChange)
            {
                // isVR makes the swap happen only once per change, not on every frame while
                // IsChange stays set.
                if (!isVR)
                {
                    isVR = true;
                    if (cameraVR == null)
                    {
                        cameraMain = ShowLine.VR_Head.transform;
                    }
                    else
                    {
                        cameraMain = cameraVR;
                    }
                    for (int i = 0; i < objectOfCanvas.Length; i++)
                    {
                        objectOfCanvas[i].worldCanvasOwner.Find("WorldCanvas").GetComponent<GraphicRaycaster>().enabled = false;
                        objectOfCanvas[i].worldCanvasOwner.Find("WorldCanvas").GetComponent<WorldCanvasRaycast>().enabled = true;
                    }
                }
            }
            else
            {
                if (isVR)
                {
                    isVR = false;
                    if (cameraPC == null)
                    {
                        cameraMain = GameObject.Find("CameraMain").transform;
                    }
                    else
                    {
                        cameraMain = cameraPC;
                    }
                    for (int i = 0; i < objectOfCanvas.Length; i++)
                    {
                        objectOfCanvas[i].worldCanvasOwner.Find("WorldCanvas").GetComponent<GraphicRaycaster>().enabled = true;
                        objectOfCanvas[i].worldCanvasOwner.Find("WorldCanvas").GetComponent<WorldCanvasRaycast>().enabled = false;
                    }
                }
            }
        }

        if (Lab3D.mouseState == 1)
        {
            if (isGragging == false)
            {
                // Selects the first owner found on layer 8. The first frame of a press only starts
                // the timer at 0, and later frames add their deltaTime to it.
                if (DoesClickGameObject())
                {
                    if (isCountingTime)
                    {
                        time += Time.deltaTime;
                        if (time > maxTime)		//要伸手
                        {
                            isGragging = true;
                        }
                    }
                    else
                    {
                        isCountingTime = true;
                        time = 0;
                    }
                }
                else if (!ShowLine.IsVRUI)
                {
                    // This starts a new coroutine on every held frame while no owner is selected.
                    // Each one clears the selection 0.1 s later.
                    StartCoroutine(WaitForButton());
                }
            }
        }
        else if (Lab3D.mouseState == 0)
        {
            if (time != 0)
            {
                // A press of maxTime or less counts as a click and opens only the selected canvas.
                // A longer press just resets the state.
                if (time <= maxTime)
                {
                    CloseAllWorldCanvas();
                    if (curClickIndex >= 0)
                    {
                        objectOfCanvas[curClickIndex].worldCanvasOwner.Find("WorldCanvas").gameObject.SetActive(true);
                    }
                }
                time = 0;
                isGragging = false;
                isCountingTime = false;
            }
        }

        if (curClickIndex != -1)
        {
            Transform worldCanvas = objectOfCanvas[curClickIndex].worldCanvasOwner.Find("WorldCanvas");
            // Mirrors the camera through the canvas, so the canvas forward axis points away from
            // the viewer. With the canvas at (0,0,5) and the camera at the origin, the target is
            // (0,0,10).
            Vector3 target = worldCanvas.position - cameraMain.transform.position + worldCanvas.position;
            worldCanvas.LookAt(target);
        }

        if (hand != null)
        {
            if (isHandMoving)
            {
                hand.position = Vector3.MoveTowards(hand.position, objectOfCanvas[handFollowIndex].worldCanvasOwner.position + objectOfCanvas[handFollowIndex].endPos, moveSpeed * Time.deltaTime);
                // A squared distance of 0.0001 means the hand is within 0.01 units of the target,
                // where it snaps off and releases its index.
                if ((objectOfCanvas[handFollowIndex].worldCanvasOwner.position + objectOfCanvas[handFollowIndex].endPos - hand.position).sqrMagnitude <= 0.0001f)
                {
                    hand.gameObject.SetActive(false);
                    isHandMoving = false;
                    handFollowIndex = -1;
                }
            }
        }
    }

    private bool DoesClickGameObject()
    {
        for (int i = 0; i < objectOfCanvas.Length; i++)
        {
            // The order of the array decides which owner wins if several are on layer 8.
            if (objectOfCanvas[i].worldCanvasOwner.gameObject.layer == 8)
            {
                curClickIndex = i;
                return true;
            }
        }
        return false;
    }

    private void CloseAllWorldCanvas()
    {
        if (objectOfCanvas.Length != 0)
        {
            for (int i = 0; i < objectOfCanvas.Length; i++)
            {
                objectOfCanvas[i].worldCanvasOwner.Find("WorldCanvas").gameObject.SetActive(false);
            }
        }
    }

    IEnumerator WaitForButton()
    {
        yield return new WaitForSeconds(0.1f);
        CloseAllWorldCanvas();
        curClickIndex = -1;
    }

    public void OnClick()
    {
        StartCoroutine(Hand_Hide());
    }

    //按下去时触发事件: Hand出现、Hand消失、Button暂时消失
    IEnumerator Hand_Hide()
    {
        // Waits until the end of the frame. It then reads curClickIndex, which must still hold the
        // clicked entry.
        yield return new WaitForEndOfFrame();
        if (hand != null)
        {
            hand.gameObject.SetActive(true);
            hand.position = objectOfCanvas[curClickIndex].worldCanvasOwner.position + objectOfCanvas[curClickIndex].startPos;
            isHandMoving = true;
            handFollowIndex = curClickIndex;
        }
        if (doesButtonDisappear)
        {
            // Hiding the canvas and clearing the selection also cancels any timed press, so the
            // release that follows opens nothing.
            objectOfCanvas[curClickIndex].worldCanvasOwner.Find("WorldCanvas").gameObject.SetActive(false);
            time = 0;
            isGragging = false;
            isCountingTime = false;
            curClickIndex = -1;
        }
    }
}
