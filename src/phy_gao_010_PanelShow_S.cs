/*
 * Implements a movable, resizable UI panel that records itself as the active panel in shared Lab3D
 * state. Start saves the previous active panel and installs this one, and OnDisable restores the
 * saved one, so nested panels unwind in order. Each Update first runs a once-per-frame test for a
 * left click inside the panel bounds, then rescales the panel when Lab3D reports a resize. The
 * resize handles work in three steps: an Enter method sets a cursor, PanelSizeControlDown
 * snapshots the size, mouse and position, and a drag method rebuilds the size from that snapshot
 * each call, clamps it, and shifts the panel so the opposite edge stays put.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public partial class phy_gao_010_PanelShow_S : MonoBehaviour
{
    /// <summary>
    /// Looked up in Start as the first child whose name starts with "Panel_Title".
    /// </summary>
    public GameObject gmePanelTitle;
    /// <summary>
    /// The panel that was active in Lab3D.gmePanelControlDown before this one started; OnDisable
    /// puts it back.
    /// </summary>
    public GameObject gmeParent;
    public bool isCanFixedUpdate = false;//是否可以执行FixedUpdate
    public float fOldWidth, fOldHeight;//拖拽之前的垂直和水平的大小
    public float fMinWidth, fMinHeight, fMaxWidth, fMaxHeight;//水平和垂直的大小的上限和大小
    /// <summary>
    /// Cursor images loaded in Awake; the two diagonal textures are shared, so the left-bottom
    /// handle uses cursorTexture3 and the right-bottom handle uses cursorTexture1.
    /// </summary>
    public Texture2D cursorTexture1;
    public Texture2D cursorTexture2;
    public Texture2D cursorTexture3;
    public Texture2D cursorTexture4;
    /// <summary>
    /// True from the first drag call until OnEndDrag; while set, leaving a handle does not reset
    /// the cursor.
    /// </summary>
    public bool isDraging = false;
    /// <summary>
    /// Snapshot taken by PanelSizeControlDown, together with fOldWidth and fOldHeight; every drag
    /// method measures from it, so PanelSizeControlDown must run first or the mouse delta is taken
    /// from the zero vector.
    /// </summary>
    Vector3 v3OldPosition, v3MouseWhenDown;
    /// <summary>
    /// Resources.Load returns null when no resource has the name, and the as-cast gives null for a
    /// non-texture; a null texture in Cursor.SetCursor shows the default cursor.
    /// </summary>
    void Awake()
    {
        cursorTexture1 = Resources.Load("left-top") as Texture2D;
        cursorTexture2 = Resources.Load("top") as Texture2D;
        cursorTexture3 = Resources.Load("right-top") as Texture2D;
        cursorTexture4 = Resources.Load("left") as Texture2D;
    }

    /// <summary>
    /// Builds a chain of active panels: each new panel keeps the one before it, so closing panels
    /// in reverse order restores each predecessor.
    /// </summary>
    void Start()
    {
        gmePanelTitle = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Panel_Title");
        //保存上次的状态
        gmeParent = Lab3D.gmePanelControlDown;
        //进入全局变量
        Lab3D.gmePanelControlDown = this.gameObject;
    }

    /// <summary>
    /// 鼠标在面板范围内按下时，标记为面板上的点击
    /// </summary>
    void FixedUpdate()
    {
        // Update sets the flag after calling this method, and the first run afterwards clears it,
        // so the click test runs at most once per rendered frame, whether the physics loop or
        // Update reaches it first.
        if (!isCanFixedUpdate)
        {
            return;
        }
        isCanFixedUpdate = false;
        // GetMouseButtonDown is true only on the frame the button goes down, so holding the button
        // does not repeat the mark.
        if (Input.GetMouseButtonDown(0) == false)
        {
            return;
        }
        RectTransform rawImageRect = this.gameObject.GetComponent<RectTransform>();
        // Only the x scale is used, for both width and height, so the test assumes uniform scale.
        float fScale = this.transform.lossyScale.x;
        // Assumes a centred pivot and treats the screen position as the world position. Example:
        // position.x 400, width 200, scale 0.5 gives a hit range of 350 to 450.
        if (Input.mousePosition.x >= this.transform.position.x - rawImageRect.rect.width * fScale / 2
            && Input.mousePosition.x <= this.transform.position.x + rawImageRect.rect.width * fScale / 2
            && Input.mousePosition.y >= this.transform.position.y - rawImageRect.rect.height * fScale / 2
            && Input.mousePosition.y <= this.transform.position.y + rawImageRect.rect.height * fScale / 2)
        {
            Lab3D.isMouseCtrlButton = true;
        }
    }
    // Update is called once per frame
    void Update()
    {
        // On a frame with no physics step the flag is still set, so the click test runs here once.
        FixedUpdate();
        // Arms the click test for the next call; see the gate at the top of FixedUpdate.
        isCanFixedUpdate = true;
        if (Lab3D.isReSized == true)
        {
            // Keeps the panel at a constant apparent size relative to the form scale. Example:
            // PanelFormScaleBase 1 and PanelFormScale 2 give localScale 0.5 on all three axes.
            this.gameObject.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
        }
    }

    /// <summary>
    /// Restores the previous panel only if this one is still active, so a later-opened panel that
    /// replaced it is not overwritten.
    /// </summary>
    private void OnDisable()
    {
        //退出全局变量
        if (Lab3D.gmePanelControlDown == this.gameObject)
            Lab3D.gmePanelControlDown = gmeParent;
    }

    /// <summary>
    /// Clicking the panel makes it active again even if another panel registered later, and marks
    /// the click as consumed by a control.
    /// </summary>
    public void OnMouseDown()
    {
        Lab3D.gmePanelControlDown = this.gameObject;
        Lab3D.isPanelControlDown = true;
        Lab3D.isMouseCtrlButton = true;
    }

    /// <summary>
    /// Clears only the pressed state; isMouseCtrlButton stays set.
    /// </summary>
    public void OnMouseUp()
    {
        Lab3D.isPanelControlDown = false;
    }

    /// <summary>
    /// Marks the mouse as used by a control without making the panel active.
    /// </summary>
    public void NoMove()
    {
        Lab3D.isMouseCtrlButton = true;
    }

    /// <summary>
    /// Destroying the object triggers OnDisable, which hands the active slot back to the saved
    /// panel.
    /// </summary>
    public void OnClose()
    {
        GameObject.Destroy(this.gameObject);
    }

    public void OnCancel()
    {
        GameObject.Destroy(this.gameObject);
    }

    /// <summary>
    /// Clears the drag flag that PanelSizeControlCursorExit checks, then restores the default
    /// cursor.
    /// </summary>
    public void OnEndDrag()
    {
        isDraging = false;
        Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
    }

    /// <summary>
    /// The second argument of SetCursor is the hotspot in texture pixels; left and right share one
    /// texture with different hotspots.
    /// </summary>
    public void PanelSizeControlLeftEnter()
    {
        Cursor.SetCursor(cursorTexture4, new Vector2(64f, 12f), CursorMode.Auto);
    }

    public void PanelSizeControlRightEnter()
    {
        Cursor.SetCursor(cursorTexture4, new Vector2(45f, 12f), CursorMode.Auto);
    }

    public void PanelSizeControlTopEnter()
    {
        Cursor.SetCursor(cursorTexture2, new Vector2(12f, 64f), CursorMode.Auto);
    }

    public void PanelSizeControlBottomEnter()
    {
        Cursor.SetCursor(cursorTexture2, new Vector2(12f, 45f), CursorMode.Auto);
    }

    /// <summary>
    /// Left-top and right-bottom share cursorTexture1; right-top and left-bottom share
    /// cursorTexture3.
    /// </summary>
    public void PanelSizeControlLTEnter()
    {
        Cursor.SetCursor(cursorTexture1, new Vector2(50f, 50f), CursorMode.Auto);
    }

    public void PanelSizeControlRTEnter()
    {
        Cursor.SetCursor(cursorTexture3, new Vector2(50f, 50f), CursorMode.Auto);
    }

    public void PanelSizeControlLBEnter()
    {
        Cursor.SetCursor(cursorTexture3, new Vector2(32f, 32f), CursorMode.Auto);
    }

    public void PanelSizeControlRBEnter()
    {
        Cursor.SetCursor(cursorTexture1, new Vector2(32f, 32f), CursorMode.Auto);
    }

    /// <summary>
    /// During a drag the pointer can leave the handle, so the resize cursor stays until OnEndDrag.
    /// </summary>
    public void PanelSizeControlCursorExit()
    {
        if (!isDraging)
        {
            Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
        }
    }

    /// <summary>
    /// Stops the press from being treated as a click on the scene.
    /// </summary>
    public void PanelSizeControlDown()
    {
        Lab3D.isMouseCtrlButton = true;
        //拖拽之前的水平和垂直的大小
        fOldHeight = this.gameObject.GetComponent<RectTransform>().rect.height;
        // Reads rect size, while the drag methods write sizeDelta; the two match only when the
        // anchors coincide.
        fOldWidth = this.gameObject.GetComponent<RectTransform>().rect.width;
        //拖拽之前的鼠标的位置
        v3MouseWhenDown = Input.mousePosition;
        //拖拽之前的Panel的位置
        v3OldPosition = this.gameObject.transform.position;
    }

    //拖拽的时候调用的
    public void PanelSizeControlLeftDrag()
    {

        isDraging = true;
        float fRate = this.gameObject.transform.lossyScale.x;
        // The new width is absolute, fOldWidth minus the mouse x delta, and is not added to the
        // last frame's width. Dividing by lossyScale converts screen pixels to local units.
        // Example: fOldWidth 400, scale 1, mouse moved 100 left gives 500.
        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) / fRate, this.gameObject.GetComponent<RectTransform>().rect.height);
        float fThanOldWidth = this.gameObject.GetComponent<RectTransform>().rect.width;

        // Moving the centre by half the screen delta keeps the right edge fixed. Example: width
        // 400 to 500 shifts the centre 50 left, so the right edge stays at old centre + 200.
        float fOffsetX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;
        // fMinWidth and fMaxWidth are not assigned anywhere in this class; with both at 0 the max
        // branch wins for any positive width.
        if (fThanOldWidth < fMinWidth)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            fThanOldWidth = fMinWidth;
            // With the width clamped, the shift is recomputed from the size actually gained or
            // lost. Example: fOldWidth 400, fMinWidth 300, scale 1 gives +50, and 50 + 150 keeps
            // the right edge at old centre + 200.
            fOffsetX = (fOldWidth - fThanOldWidth) / 2 * fRate;
        }
        else if (fThanOldWidth > fMaxWidth)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            fThanOldWidth = fMaxWidth;
            fOffsetX = (fOldWidth - fThanOldWidth) / 2 * fRate;
        }
        // Starts from v3OldPosition instead of the current position, so repeated calls within one
        // drag do not add up.
        this.gameObject.transform.position = v3OldPosition + new Vector3(fOffsetX, 0, 0);
    }
    //拖拽的时候调用的
    public void PanelSizeControlRightDrag()
    {

        isDraging = true;
        float fRate = this.gameObject.transform.lossyScale.x;
        // Mirror of the left handle: the width grows with rightward movement, and the positive
        // half-delta keeps the left edge fixed.
        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x) / fRate, this.gameObject.GetComponent<RectTransform>().rect.height);
        float fThanOldWidth = this.gameObject.GetComponent<RectTransform>().rect.width;

        float fOffsetX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;
        if (fThanOldWidth < fMinWidth)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            fThanOldWidth = fMinWidth;
            // Negative because the left edge must stay put. Example: fOldWidth 400 clamped to 300
            // moves the centre 50 left, giving left edge old centre − 50 − 150 = −200.
            fOffsetX = -(fOldWidth - fThanOldWidth) / 2 * fRate;
        }
        else if (fThanOldWidth > fMaxWidth)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            fThanOldWidth = fMaxWidth;
            fOffsetX = -(fOldWidth - fThanOldWidth) / 2 * fRate;
        }
        this.gameObject.transform.position = v3OldPosition + new Vector3(fOffsetX, 0, 0);
    }
    //拖拽的时候调用的
    public void PanelSizeControlTopDrag()
    {

        isDraging = true;
        // The vertical handles use the y scale, unlike the corner handles.
        float fRate = this.gameObject.transform.lossyScale.y;
        // Screen y grows upward, so upward movement enlarges the panel and the positive half-delta
        // keeps the bottom edge fixed.
        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) / fRate);
        float fThanOldHeight = this.gameObject.GetComponent<RectTransform>().rect.height;

        float fOffsetY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;
        if (fThanOldHeight < fMinHeight)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            fThanOldHeight = fMinHeight;
            // Same rule as the right handle on the vertical axis. Example: fOldHeight 300 clamped
            // to 200 moves the centre 50 down, keeping the bottom edge.
            fOffsetY = -(fOldHeight - fThanOldHeight) / 2 * fRate;
        }
        else if (fThanOldHeight > fMaxHeight)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
            fThanOldHeight = fMaxHeight;
            fOffsetY = -(fOldHeight - fThanOldHeight) / 2 * fRate;
        }
        this.gameObject.transform.position = v3OldPosition + new Vector3(0, fOffsetY, 0);
    }
    //拖拽的时候调用的
    public void PanelSizeControlBottomDrag()
    {

        isDraging = true;
        float fRate = this.gameObject.transform.lossyScale.y;
        // Downward movement (negative delta) enlarges the panel; the centre moves down by half,
        // which keeps the top edge fixed.
        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fOldHeight - (Input.mousePosition.y - v3MouseWhenDown.y) / fRate);
        float fThanWidth = this.gameObject.GetComponent<RectTransform>().rect.width;
        float fThanOldHeight = this.gameObject.GetComponent<RectTransform>().rect.height;
        // This handle also lifts the width to fMinWidth when it is below it; no upper width bound
        // is applied here.
        if (fThanWidth < fMinWidth)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
        }

        float fOffsetY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;
        if (fThanOldHeight < fMinHeight)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            fThanOldHeight = fMinHeight;
            // Positive here because the top edge is the one kept. Example: fOldHeight 300 clamped
            // to 200 moves the centre up 50.
            fOffsetY = (fOldHeight - fThanOldHeight) / 2 * fRate;
        }
        else if (fThanOldHeight > fMaxHeight)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
            fThanOldHeight = fMaxHeight;
            fOffsetY = (fOldHeight - fThanOldHeight) / 2 * fRate;
        }
        this.gameObject.transform.position = v3OldPosition + new Vector3(0, fOffsetY, 0);
    }

    //拖拽的时候调用的
    public void PanelSizeControlLT()
    {

        isDraging = true;

        // The corner handles use the x scale for both axes and for both offsets.
        float fRate = this.gameObject.transform.lossyScale.x;
        // Left-top corner: width shrinks with rightward movement and height grows with upward
        // movement; the offsets below keep the right-bottom corner fixed.
        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) / fRate, fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) / fRate);
        float fThanOldWidth = this.gameObject.GetComponent<RectTransform>().rect.width;
        float fThanOldHeight = this.gameObject.GetComponent<RectTransform>().rect.height;

        //左上角拖拽控制
        float fOffsetX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;
        if (fThanOldWidth < fMinWidth)
        {
            // The width clamp keeps the current height, which is still unclamped; the height clamp
            // that follows keeps the now-clamped width, so clamping both axes combines correctly.
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            fThanOldWidth = fMinWidth;
            fOffsetX = (fOldWidth - fThanOldWidth) / 2 * fRate;
        }
        else if (fThanOldWidth > fMaxWidth)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            fThanOldWidth = fMaxWidth;
            fOffsetX = (fOldWidth - fThanOldWidth) / 2 * fRate;
        }
        // The x and y offsets are computed independently and use the same sign rules as the left
        // and top handles.
        float fOffsetY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;
        if (fThanOldHeight < fMinHeight)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            fThanOldHeight = fMinHeight;
            fOffsetY = -(fOldHeight - fThanOldHeight) / 2 * fRate;
        }
        else if (fThanOldHeight > fMaxHeight)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
            fThanOldHeight = fMaxHeight;
            fOffsetY = -(fOldHeight - fThanOldHeight) / 2 * fRate;
        }
        this.gameObject.transform.position = v3OldPosition + new Vector3(fOffsetX, fOffsetY, 0);
    }

    //拖拽的时候调用的
    public void PanelSizeControlLB()
    {

        isDraging = true;
        float fRate = this.gameObject.transform.lossyScale.x;
        // Left-bottom corner: the signs follow the left and bottom handles, so the right-top
        // corner stays fixed.
        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) / fRate, fOldHeight - (Input.mousePosition.y - v3MouseWhenDown.y) / fRate);
        float fThanOldWidth = this.gameObject.GetComponent<RectTransform>().rect.width;
        float fThanOldHeight = this.gameObject.GetComponent<RectTransform>().rect.height;

        //左下角拖拽控制
        float fOffsetX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;
        if (fThanOldWidth < fMinWidth)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            fThanOldWidth = fMinWidth;
            fOffsetX = (fOldWidth - fThanOldWidth) / 2 * fRate;
        }
        else if (fThanOldWidth > fMaxWidth)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            fThanOldWidth = fMaxWidth;
            fOffsetX = (fOldWidth - fThanOldWidth) / 2 * fRate;
        }
        float fOffsetY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;
        if (fThanOldHeight < fMinHeight)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            fThanOldHeight = fMinHeight;
            fOffsetY = (fOldHeight - fThanOldHeight) / 2 * fRate;
        }
        else if (fThanOldHeight > fMaxHeight)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
            fThanOldHeight = fMaxHeight;
            fOffsetY = (fOldHeight - fThanOldHeight) / 2 * fRate;
        }
        this.gameObject.transform.position = v3OldPosition + new Vector3(fOffsetX, fOffsetY, 0);
    }

    //拖拽的时候调用的
    public void PanelSizeControlRT()
    {

        isDraging = true;
        float fRate = this.gameObject.transform.lossyScale.x;
        // Right-top corner: both axes grow with positive mouse movement; the negative clamp
        // offsets keep the left-bottom corner fixed.
        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x) / fRate, fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) / fRate);
        float fThanOldWidth = this.gameObject.GetComponent<RectTransform>().rect.width;
        float fThanOldHeight = this.gameObject.GetComponent<RectTransform>().rect.height;

        //右上角拖拽控制
        float fOffsetX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;
        if (fThanOldWidth < fMinWidth)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            fThanOldWidth = fMinWidth;
            fOffsetX = -(fOldWidth - fThanOldWidth) / 2 * fRate;
        }
        else if (fThanOldWidth > fMaxWidth)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            fThanOldWidth = fMaxWidth;
            fOffsetX = -(fOldWidth - fThanOldWidth) / 2 * fRate;
        }
        float fOffsetY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;
        if (fThanOldHeight < fMinHeight)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            fThanOldHeight = fMinHeight;
            fOffsetY = -(fOldHeight - fThanOldHeight) / 2 * fRate;
        }
        else if (fThanOldHeight > fMaxHeight)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
            fThanOldHeight = fMaxHeight;
            fOffsetY = -(fOldHeight - fThanOldHeight) / 2 * fRate;
        }
        this.gameObject.transform.position = v3OldPosition + new Vector3(fOffsetX, fOffsetY, 0);
    }

    //拖拽的时候调用的
    public void PanelSizeControlRB()
    {

        isDraging = true;

        float fRate = this.gameObject.transform.lossyScale.x;
        // Right-bottom corner: the signs follow the right and bottom handles, so the left-top
        // corner stays fixed, and each axis is clamped separately.
        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x) / fRate, fOldHeight - (Input.mousePosition.y - v3MouseWhenDown.y) / fRate);
        float fThanOldWidth = this.gameObject.GetComponent<RectTransform>().rect.width;
        float fThanOldHeight = this.gameObject.GetComponent<RectTransform>().rect.height;

        //右下角拖拽控制
        float fOffsetX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;
        if (fThanOldWidth < fMinWidth)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            fThanOldWidth = fMinWidth;
            fOffsetX = -(fOldWidth - fThanOldWidth) / 2 * fRate;
        }
        else if (fThanOldWidth > fMaxWidth)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            fThanOldWidth = fMaxWidth;
            fOffsetX = -(fOldWidth - fThanOldWidth) / 2 * fRate;
        }
        float fOffsetY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;
        if (fThanOldHeight < fMinHeight)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            fThanOldHeight = fMinHeight;
            fOffsetY = (fOldHeight - fThanOldHeight) / 2 * fRate;
        }
        else if (fThanOldHeight > fMaxHeight)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
            fThanOldHeight = fMaxHeight;
            fOffsetY = (fOldHeight - fThanOldHeight) / 2 * fRate;
        }
        this.gameObject.transform.position = v3OldPosition + new Vector3(fOffsetX, fOffsetY, 0);
    }
}
