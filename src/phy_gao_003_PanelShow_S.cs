/*
 * Lets a UI panel take the shared Lab3D "current panel" slot, report left clicks that land inside
 * it, follow a global scale factor, and be resized from its four edges and four corners. Start
 * pushes the panel into Lab3D.gmePanelControlDown and remembers the previous holder, and OnDisable
 * hands the slot back. A hit test run once per frame, through FixedUpdate or Update, sets
 * Lab3D.isMouseCtrlButton when the left button goes down over the panel. Resizing expects calls in
 * order: an Enter method picks a cursor, PanelSizeControlDown snapshots mouse, size and position,
 * each drag method rebuilds size and centre from that snapshot, and OnEndDrag restores the default
 * cursor.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class phy_gao_003_PanelShow_S : MonoBehaviour
{
    /// <summary>
    /// Child found in Start by name prefix through Lab3D.GetChildGameObjectStartsWith.
    /// </summary>
    public GameObject gmePanelTitle;
    /// <summary>
    /// Panel that held Lab3D.gmePanelControlDown before this one started; OnDisable puts it back,
    /// so panels opened on top of each other unwind like a stack.
    /// </summary>
    public GameObject gmeParent;
    /// <summary>
    /// Gate that limits the click hit test to once per frame: Update sets it, and the first
    /// FixedUpdate (or Update's own call) clears it.
    /// </summary>
    public bool isCanFixedUpdate;

    /// <summary>
    /// Rect size captured in PanelSizeControlDown. Every drag call computes the new size from this
    /// plus the total mouse offset since the press, so repeated drag events replace the size
    /// instead of adding to it.
    /// </summary>
    public float fOldWidth;
    public float fOldHeight;

    /// <summary>
    /// Limits are in RectTransform units, the same units as sizeDelta, before lossyScale is
    /// applied. If a maximum is left at 0, any positive size is clamped down to 0.
    /// </summary>
    public float fMinWidth;   //窗口最小宽度
    public float fMinHeight;  //窗口最小高度
    public float fMaxWidth;   //窗口最大宽度
    public float fMaxHeight;  //窗口最大高度


    /// <summary>
    /// Left and right handles share texture 4, top and bottom share texture 2, and the diagonals
    /// use textures 1 and 3; each handle passes its own hotspot.
    /// </summary>
    public Texture2D cursorTexture1, cursorTexture2, cursorTexture3, cursorTexture4;
    /// <summary>
    /// Set by every drag method and cleared only by OnEndDrag, so the resize cursor stays when the
    /// pointer slips off a handle mid-drag.
    /// </summary>
    public bool isDraging;   //是否精确拖动
    /// <summary>
    /// Panel position and mouse position at the moment of the press; drag methods offset from
    /// these.
    /// </summary>
    Vector3 v3OldPosition, v3MouseWhenDown;

    private void Awake()
    {
        // A missing resource or a non-texture asset gives null here, and Cursor.SetCursor with
        // null shows the default cursor.
        cursorTexture3 = Resources.Load("Cursor/cursor3") as Texture2D;
        cursorTexture2 = Resources.Load("Cursor/cursor2") as Texture2D;
        cursorTexture1 = Resources.Load("Cursor/cursor1") as Texture2D;
        cursorTexture4 = Resources.Load("Cursor/cursor4") as Texture2D;
    }

    // Use this for initialization
    void Start()
    {
        // Save the current holder before taking the slot, so OnDisable can restore it.
        gmeParent = Lab3D.gmePanelControlDown;
        Lab3D.gmePanelControlDown = this.gameObject;

        gmePanelTitle = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "panel面板-Cube-发布");
    }

    void FixedUpdate()
    {
        if (isCanFixedUpdate)
        {
            isCanFixedUpdate = false;
            // GetMouseButtonDown is true only in the frame the button went down, so the gate above
            // keeps one press from being tested twice.
            if (Input.GetMouseButtonDown(0))
            {
                var _RectTransform = gameObject.GetComponent<RectTransform>();
                // Mouse screen coordinates are compared directly with transform.position, so the
                // test is correct only when the panel's position is in screen pixels and its pivot
                // is centred. The x scale is used for the height as well.
                var fScale = transform.lossyScale.x;
                // Example: position.x 600, width 400, scale 0.5 gives a half-width of 100, so
                // mouse x from 500 to 700 passes this axis.
                if (Input.mousePosition.x >= transform.position.x - _RectTransform.rect.width * fScale / 2
                    && Input.mousePosition.x <= transform.position.x + _RectTransform.rect.width * fScale / 2
                    && Input.mousePosition.y >= transform.position.y - _RectTransform.rect.height * fScale / 2
                    && Input.mousePosition.y <= transform.position.y + _RectTransform.rect.height * fScale / 2)
                {
                    // Only ever set to true in this class; clearing it happens outside this class.
                    Lab3D.isMouseCtrlButton = true;
                }
            }
        }
    }

    void Update()
    {
        // Run the click test here when no fixed step ran this frame, so a one-frame button-down
        // is never missed.
        FixedUpdate();
        // Set after the call so the next frame's first fixed step runs the test and the rest of
        // that frame's fixed steps skip it.
        isCanFixedUpdate = true;
        if (Lab3D.isReSized)
        {
            // Uniform scale is base divided by current, e.g. base 1 and PanelFormScale 2 give 0.5
            // on every axis, so the panel shrinks as the form scale grows.
            gameObject.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
        }
    }


    //当object变为不可用或非激活状态时此函数被调用
    private void OnDisable()
    {
        // Restores the panel recorded in Start, if this panel still holds the slot.
        if (Lab3D.gmePanelControlDown == this.gameObject)
            Lab3D.gmePanelControlDown = gmeParent;
    }
    #region 绝对校准
    public void OnMouseDown()
    {
        // Clicking a panel makes it the current holder, without changing gmeParent.
        Lab3D.gmePanelControlDown = this.gameObject;
        Lab3D.isPanelControlDown = true;
        Lab3D.isMouseCtrlButton = true;
    }
    public void OnMouseUp()
    {
        // Only isPanelControlDown is cleared; isMouseCtrlButton stays set.
        Lab3D.isPanelControlDown = false;
    }
    //不可移动
    public void NoMove()
    {
        // Raises the mouse-consumed flag without marking a panel press.
        Lab3D.isMouseCtrlButton = true;
    }


    //关闭按钮
    public void OnClose()
    {
        // Destroy triggers OnDisable, which returns the panel slot to gmeParent.
        Destroy(gameObject);
    }

    //取消按钮
    public void OnCancel()
    {
        // Same effect as OnClose.
        Destroy(gameObject);
    }
    #endregion
    #region 窗口尺寸调整
    /// <summary>
    /// 拖拽结束
    /// </summary>
    public void OnEndDrag()
    {
        isDraging = false;
        // Null restores the system cursor.
        Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
    }
    public void PanelSizeControlLeftEnter()
    {
        Cursor.SetCursor(cursorTexture4, new Vector2(64, 12), CursorMode.Auto);
    }
    public void PanelSizeControlRightEnter()
    {
        Cursor.SetCursor(cursorTexture4, new Vector2(45, 12), CursorMode.Auto);
    }
    public void PanelSizeControlTopEnter()
    {

        Cursor.SetCursor(cursorTexture2, new Vector2(12, 64), CursorMode.Auto);
    }
    public void PanelSizeControlBottomEnter()
    {
        Cursor.SetCursor(cursorTexture2, new Vector2(12, 45), CursorMode.Auto);
    }
    public void PanelSizeControlLTEnter()
    {
        Cursor.SetCursor(cursorTexture1, new Vector2(50, 50), CursorMode.Auto);
    }
    public void PanelSizeControlRTEnter()
    {
        Cursor.SetCursor(cursorTexture3, new Vector2(50, 50), CursorMode.Auto);
    }
    public void PanelSizeControlLBEnter()
    {
        Cursor.SetCursor(cursorTexture3, new Vector2(32, 32), CursorMode.Auto);
    }
    public void PanelSizeControlRBEnter()
    {
        Cursor.SetCursor(cursorTexture1, new Vector2(32, 32), CursorMode.Auto);
    }
    public void PanelSizeControlCursorExit()
    {
        // While a drag is in progress the resize cursor is kept until OnEndDrag.
        if (isDraging == false)
        {
            Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
        }
    }

    //抓起
    public void PanelSizeControlDown()
    {
        // Must run before any drag method, since they all measure from these values.
        v3MouseWhenDown = Input.mousePosition;
        Lab3D.isMouseCtrlButton = true;

        // rect.width/height are read rather than sizeDelta so the snapshot is the size actually
        // displayed.
        fOldWidth = gameObject.GetComponent<RectTransform>().rect.width;
        fOldHeight = gameObject.GetComponent<RectTransform>().rect.height;

        v3OldPosition = gameObject.transform.position;
    }

    //拖拽-左侧
    public void PanelSizeControlLeftDrag()
    {
        // Left edge: moving the mouse right by dx shrinks the width by dx/scale and moves the
        // centre right by dx/2, which keeps the right edge still. Example: width 400, scale 0.5,
        // dx +100 gives width 200 and centre +50; the right edge stays at centre+100.
        var fScale = gameObject.transform.lossyScale.x;
        isDraging = true;
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) / fScale, gameObject.GetComponent<RectTransform>().rect.height);
        // Read back after the write so the clamp tests the resulting width.
        float fLength = gameObject.GetComponent<RectTransform>().rect.width;

        float fx = (Input.mousePosition.x - v3MouseWhenDown.x) / 2; //屏幕坐标位移/2


        // When clamped, the centre shift is recomputed from the clamped width to keep the right
        // edge still. Example: old 400, min 150, scale 0.5 gives fx = 250/2*0.5 = 62.5, and new
        // half-width 37.5 puts the right edge back at centre+100.
        if (fLength < fMinWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, gameObject.GetComponent<RectTransform>().rect.height);
            fLength = fMinWidth;
            fx = (fOldWidth - fLength) / 2 * fScale;
        }
        else if (fLength > fMaxWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, gameObject.GetComponent<RectTransform>().rect.height);
            fLength = fMaxWidth;
            fx = (fOldWidth - fLength) / 2 * fScale;
        }
        // Position is set from the snapshot each call, not added to the current position.
        gameObject.transform.position = v3OldPosition + new Vector3(fx, 0, 0);
    }
    //拖拽-右侧
    public void PanelSizeControlRightDrag()
    {
        // Right edge: width grows with dx, centre moves by dx/2, and the left edge stays still.
        var fScale = gameObject.transform.lossyScale.x;
        isDraging = true;
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x) / fScale, gameObject.GetComponent<RectTransform>().rect.height);
        float fLength = gameObject.GetComponent<RectTransform>().rect.width;

        float fx = (Input.mousePosition.x - v3MouseWhenDown.x) / 2; //屏幕坐标位移/2
        if (fLength < fMinWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, gameObject.GetComponent<RectTransform>().rect.height);
            fLength = fMinWidth;
            // Negative because a narrower panel must move its centre left to hold the left edge;
            // old 400, min 150, scale 0.5 gives -62.5.
            fx = -(fOldWidth - fLength) / 2 * fScale;
        }
        else if (fLength > fMaxWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, gameObject.GetComponent<RectTransform>().rect.height);
            fLength = fMaxWidth;
            fx = -(fOldWidth - fLength) / 2 * fScale;
        }
        gameObject.transform.position = v3OldPosition + new Vector3(fx, 0, 0);

    }



    //拖拽-顶部
    public void PanelSizeControlTopDrag()
    {
        // Top edge uses the y scale. Screen y grows upward, so dragging up by dy adds dy/scale to
        // the height and moves the centre up dy/2, holding the bottom edge.
        var fScale = gameObject.transform.lossyScale.y;
        isDraging = true;
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width,
            fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) / fScale);
        float fLength = gameObject.GetComponent<RectTransform>().rect.height;

        float fy = (Input.mousePosition.y - v3MouseWhenDown.y) / 2; //屏幕坐标位移/2
        if (fLength < fMinHeight)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            fLength = fMinHeight;
            // Shrinking to the minimum moves the centre down by half the lost height in screen
            // units, keeping the bottom edge still.
            fy = -(fOldHeight - fLength) / 2 * fScale;
        }
        else if (fLength > fMaxHeight)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
            fLength = fMaxHeight;
            fy = -(fOldHeight - fLength) / 2 * fScale;
        }
        gameObject.transform.position = v3OldPosition + new Vector3(0, fy, 0);

    }

    //拖拽-底部
    public void PanelSizeControlBottomDrag()
    {
        // Bottom edge: dragging down (dy negative) adds height and moves the centre down by dy/2,
        // holding the top edge.
        var fScale = gameObject.transform.lossyScale.y;
        isDraging = true;
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width,
            fOldHeight - (Input.mousePosition.y - v3MouseWhenDown.y) / fScale);
        float fWidth = gameObject.GetComponent<RectTransform>().rect.width;
        float fLength = gameObject.GetComponent<RectTransform>().rect.height;
        // This handle also raises the width to fMinWidth if it is below it.
        if (fWidth < fMinWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, gameObject.GetComponent<RectTransform>().rect.height);
        }

        float fy = (Input.mousePosition.y - v3MouseWhenDown.y) / 2; //屏幕坐标位移/2

        if (fLength < fMinHeight)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            fLength = fMinHeight;
            // Positive because losing height must raise the centre to hold the top edge.
            fy = (fOldHeight - fLength) / 2 * fScale;
        }
        else if (fLength > fMaxHeight)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
            fLength = fMaxHeight;
            fy = (fOldHeight - fLength) / 2 * fScale;
        }
        gameObject.transform.position = v3OldPosition + new Vector3(0, fy, 0);

    }

    //拖拽-左上
    public void PanelSizeControlLT()
    {
        // Left-top corner: the left-edge and top-edge rules combined, holding the bottom-right
        // corner. The x scale is used for both axes.
        var fScale = gameObject.transform.lossyScale.x;
        isDraging = true;
        float fLengthX, fLengthY;

        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) / fScale,
          fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) / fScale);
        fLengthX = gameObject.GetComponent<RectTransform>().rect.width;
        fLengthY = gameObject.GetComponent<RectTransform>().rect.height;

        float fx, fy;
        fx = (Input.mousePosition.x - v3MouseWhenDown.x) / 2; //屏幕坐标位移/2

        // The width clamp writes back the current height and the height clamp then writes back the
        // clamped width, so the two clamps combine into one final size.
        if (fLengthX < fMinWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, gameObject.GetComponent<RectTransform>().rect.height);
            fLengthX = fMinWidth;
            fx = (fOldWidth - fLengthX) / 2 * fScale;
        }
        else if (fLengthX > fMaxWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, gameObject.GetComponent<RectTransform>().rect.height);
            fLengthX = fMaxWidth;
            fx = (fOldWidth - fLengthX) / 2 * fScale;
        }

        fy = (Input.mousePosition.y - v3MouseWhenDown.y) / 2; //屏幕坐标位移/2

        if (fLengthY < fMinHeight)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            fLengthY = fMinHeight;
            fy = -(fOldHeight - fLengthY) / 2 * fScale;
        }
        else if (fLengthY > fMaxHeight)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
            fLengthY = fMaxHeight;
            fy = -(fOldHeight - fLengthY) / 2 * fScale;
        }

        gameObject.transform.position = v3OldPosition + new Vector3(fx, fy, 0);

    }

    //拖拽-左下
    public void PanelSizeControlLB()
    {
        // Left-bottom corner: left-edge and bottom-edge rules, holding the top-right corner; x
        // scale is used for both axes.
        var fScale = gameObject.transform.lossyScale.x;
        isDraging = true;
        float fLengthX, fLengthY;

        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) / fScale,
          fOldHeight - (Input.mousePosition.y - v3MouseWhenDown.y) / fScale);
        fLengthX = gameObject.GetComponent<RectTransform>().rect.width;
        fLengthY = gameObject.GetComponent<RectTransform>().rect.height;

        float fx, fy;
        fx = (Input.mousePosition.x - v3MouseWhenDown.x) / 2; //屏幕坐标位移/2

        if (fLengthX < fMinWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, gameObject.GetComponent<RectTransform>().rect.height);
            fLengthX = fMinWidth;
            // Positive shift holds the right edge, as in the left drag.
            fx = (fOldWidth - fLengthX) / 2 * fScale;
        }
        else if (fLengthX > fMaxWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, gameObject.GetComponent<RectTransform>().rect.height);
            fLengthX = fMaxWidth;
            fx = (fOldWidth - fLengthX) / 2 * fScale;
        }

        fy = (Input.mousePosition.y - v3MouseWhenDown.y) / 2; //屏幕坐标位移/2

        if (fLengthY < fMinHeight)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            fLengthY = fMinHeight;
            // Positive shift holds the top edge, as in the bottom drag.
            fy = (fOldHeight - fLengthY) / 2 * fScale;
        }
        else if (fLengthY > fMaxHeight)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
            fLengthY = fMaxHeight;
            fy = (fOldHeight - fLengthY) / 2 * fScale;
        }

        gameObject.transform.position = v3OldPosition + new Vector3(fx, fy, 0);

    }

    //拖拽-右上
    public void PanelSizeControlRT()
    {
        // Right-top corner: right-edge and top-edge rules, holding the bottom-left corner; both
        // shifts turn negative when clamped.
        var fScale = gameObject.transform.lossyScale.x;
        isDraging = true;
        float fLengthX, fLengthY;

        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x) / fScale,
          fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) / fScale);
        fLengthX = gameObject.GetComponent<RectTransform>().rect.width;
        fLengthY = gameObject.GetComponent<RectTransform>().rect.height;
        float fx, fy;
        fx = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;
        if (fLengthX < fMinWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, gameObject.GetComponent<RectTransform>().rect.height);
            fLengthX = fMinWidth;
            fx = -(fOldWidth - fLengthX) / 2 * fScale;
        }
        else if (fLengthX > fMaxWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, gameObject.GetComponent<RectTransform>().rect.height);
            fLengthX = fMaxWidth;
            fx = -(fOldWidth - fLengthX) / 2 * fScale;
        }
        fy = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;
        if (fLengthY < fMinHeight)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            fLengthY = fMinHeight;
            fy = -(fOldHeight - fLengthY) / 2 * fScale;
        }
        else if (fLengthY > fMaxHeight)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
            fLengthY = fMaxHeight;
            fy = -(fOldHeight - fLengthY) / 2 * fScale;
        }
        gameObject.transform.position = v3OldPosition + new Vector3(fx, fy, 0);
    }

    //拖拽-右下
    public void PanelSizeControlRB()
    {
        // Right-bottom corner: right-edge and bottom-edge rules, holding the top-left corner; x
        // scale is used for both axes.
        var fScale = gameObject.transform.lossyScale.x;
        isDraging = true;
        float fLengthX, fLengthY;

        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x) / fScale,
          fOldHeight - (Input.mousePosition.y - v3MouseWhenDown.y) / fScale);
        fLengthX = gameObject.GetComponent<RectTransform>().rect.width;
        fLengthY = gameObject.GetComponent<RectTransform>().rect.height;
        float fx, fy;
        fx = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;
        if (fLengthX < fMinWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, gameObject.GetComponent<RectTransform>().rect.height);
            fLengthX = fMinWidth;
            fx = -(fOldWidth - fLengthX) / 2 * fScale;
        }
        else if (fLengthX > fMaxWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, gameObject.GetComponent<RectTransform>().rect.height);
            fLengthX = fMaxWidth;
            fx = -(fOldWidth - fLengthX) / 2 * fScale;
        }
        fy = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;
        if (fLengthY < fMinHeight)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            fLengthY = fMinHeight;
            // Positive shift raises the centre when the height is clamped, holding the top edge.
            fy = (fOldHeight - fLengthY) / 2 * fScale;
        }
        else if (fLengthY > fMaxHeight)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
            fLengthY = fMaxHeight;
            fy = (fOldHeight - fLengthY) / 2 * fScale;
        }
        gameObject.transform.position = v3OldPosition + new Vector3(fx, fy, 0);
    }
    #endregion
}
