/*
 * Turns a UI panel into a movable, resizable window that takes part in a shared "top panel" chain
 * kept in static fields on Lab3D. On Start the panel remembers the previous top panel and puts
 * itself in its place. OnDisable gives that place back, so hiding or destroying a panel restores
 * the one under it. Each frame it checks whether a left click landed inside its bounds, and it
 * rescales itself when Lab3D reports a view resize. Edge and corner handlers change the cursor and
 * resize the rect against a snapshot taken on press, moving the position so that the opposite edge
 * stays where it was.
 */
using UnityEngine; // MonoBehaviour

public partial class phy_gao_025_PanelShow_S : MonoBehaviour // 窗口框对象类
{
    /// <summary>
    /// Filled in Start with the first child whose name starts with "PanelTitle"; it stays null when
    /// there is no such child.
    /// </summary>
    public GameObject gmePanelTitle;
    /// <summary>
    /// Holds whatever Lab3D.gmePanelControlDown was when this panel started, possibly null;
    /// OnDisable writes it back.
    /// </summary>
    public GameObject gmeParent;

    /// <summary>
    /// Update sets it to true after its own call, and the first FixedUpdate or Update call to see
    /// it clears it, so the click test runs once per frame.
    /// </summary>
    public bool isCanFixedUpdate; // 是否可以执行窗口拖动判定
    // 窗口改变大小用到的变量
    public float fOldWidth;   // 原始宽度
    public float fOldHeight; // 原始高度
    public float fMinWidth;    // 配置的最小宽度
    public float fMinHeight;  // 配置的最小高度
    public float fMaxWidth;   // 配置的最大宽度
    public float fMaxHeight; // 配置的最大高度

    /// <summary>
    /// Left/right handles share texture 4 and top/bottom share texture 2; the diagonal pairs LT/RB
    /// use texture 1 and RT/LB use texture 3.
    /// </summary>
    public Texture2D cursorTexture1; // 鼠标样式
    public Texture2D cursorTexture2; // 鼠标样式
    public Texture2D cursorTexture3; // 鼠标样式
    public Texture2D cursorTexture4; // 鼠标样式
    /// <summary>
    /// Every drag handler sets it and OnEndDrag clears it, so PanelSizeControlCursorExit does not
    /// drop the resize cursor while a drag is still going.
    /// </summary>
    public bool isDraging; // 是否正在拖动窗口大小
    /// <summary>
    /// Both positions are recorded on press, and every drag measures the total mouse offset from
    /// them, so repeated drag calls never add up drift.
    /// </summary>
    Vector3 v3OldPosition;
    Vector3 v3MouseWhenDown;

    void Awake()
    {
        // The "as" cast gives null if the asset is missing or is not a Texture2D, and SetCursor
        // with null shows the default cursor.
        cursorTexture1 = Resources.Load("scene/Textures/cur21") as Texture2D;
        cursorTexture2 = Resources.Load("scene/Textures/cur23") as Texture2D;
        cursorTexture3 = Resources.Load("scene/Textures/cur26") as Texture2D;
        cursorTexture4 = Resources.Load("scene/Textures/cur24") as Texture2D;
    }

    void Start() // 设置父对象，备份当前显示窗口
    {
        // The old value must be read before the next line overwrites it, or the chain back to the
        // previous panel is lost.
        gmeParent = Lab3D.gmePanelControlDown;
        Lab3D.gmePanelControlDown = this.gameObject;
        // 窗口标题
        gmePanelTitle = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "PanelTitle");
    }
    void FixedUpdate()
    {
        if (isCanFixedUpdate)
        {
            // Cleared before the test, so a physics step and the call from Update in the same
            // frame do not both run it.
            isCanFixedUpdate = false;

            // 鼠标在窗口范围内按下时，屏蔽场景的鼠标控制
            if (Input.GetMouseButtonDown(0))
            {
                // Treats transform.position as the panel centre in screen pixels, with half
                // extents of rect size times lossyScale.x over 2; for example centre x 500, width
                // 200 and scale 1.5 give a hit span of 350 to 650. The same x scale is used for
                // the height.
                RectTransform rectTransform = this.gameObject.GetComponent<RectTransform>();
                float fScale = this.transform.lossyScale.x;
                if (Input.mousePosition.x >= this.transform.position.x - rectTransform.rect.width * fScale / 2f
                    && Input.mousePosition.x <= this.transform.position.x + rectTransform.rect.width * fScale / 2f
                    && Input.mousePosition.y >= this.transform.position.y - rectTransform.rect.height * fScale / 2f
                    && Input.mousePosition.y <= this.transform.position.y + rectTransform.rect.height * fScale / 2f)
                {
                    // Only ever set to true here; nothing in this class sets it back to false.
                    Lab3D.isMouseCtrlButton = true;
                }
            }
        }
    }
    void Update()
    {
        // On a frame with no physics step the flag is still set, so the click test runs here once.
        FixedUpdate();
        isCanFixedUpdate = true;

        // 场景视图大小变化时
        if (Lab3D.isReSized)
        {
            // Uniform scale of base over current; for example base 1 and scale 2 give 0.5 on each
            // axis.
            gameObject.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
        }
    }

    void OnDisable()
    {
        // Restores the previous top panel when this one is hidden or destroyed, if this one is
        // still the top panel.
        if (Lab3D.gmePanelControlDown == this.gameObject)
            Lab3D.gmePanelControlDown = gmeParent;
    }
    public void OnMouseDown() // 备份（最上层）显示窗口  
    {
        // Pressing on the panel makes it the top panel and also blocks scene mouse control for the
        // click.
        Lab3D.isPanelControlDown = true;
        Lab3D.gmePanelControlDown = this.gameObject;
        Lab3D.isMouseCtrlButton = true;
    }
    public void OnMouseUp() // 释放窗口  
    {
        // Only the press flag is cleared; this panel keeps its place as Lab3D.gmePanelControlDown.
        Lab3D.isPanelControlDown = false;
    }
    public void NoMove()
    {
        Lab3D.isMouseCtrlButton = true;
    }
    
    public void OnClose() // 关闭窗口  
    {
        // Destroy runs OnDisable before the object goes away, which hands the top place back to
        // gmeParent.
        Destroy(this.gameObject);
    }
    public void OnCancel() // 取消  
    {
        Destroy(this.gameObject);
    }
    // 移动窗口时停止拖动后释放窗口
    public void OnEndDrag()
    {
        isDraging = false;
        // Puts back the system cursor after a resize, since CursorExit skips that while isDraging
        // is true.
        Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
    }
    // 控制窗口左右上下大小
    public void PanelSizeControlLeftEnter()
    {
        // The second argument is the hotspot, the pixel in the texture that counts as the click
        // point.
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
        // During a drag the pointer can leave the thin handle, so the cursor is only reset when no
        // drag is active.
        if (isDraging == false)
            Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
    }

    public void PanelSizeControlDown()
    {
        // Must run before any drag handler, because every handler computes from these snapshots;
        // when it has not run they still hold zero.
        Lab3D.isMouseCtrlButton = true;
        v3MouseWhenDown = Input.mousePosition;
        fOldWidth = this.gameObject.GetComponent<RectTransform>().rect.width;
        fOldHeight = this.gameObject.GetComponent<RectTransform>().rect.height;
        v3OldPosition = gameObject.transform.position;
    }

    public void PanelSizeControlLeftDrag()
    {
        float fScale = this.gameObject.transform.lossyScale.x;
        float fX;
        float fDeltaX;
        // The new width is the old width minus the mouse x offset in rect units; for example old
        // 400, scale 2 and a mouse move of 60 px to the right give 400 - 30 = 370.
        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth - ((Input.mousePosition.x - v3MouseWhenDown.x) / fScale), this.gameObject.GetComponent<RectTransform>().rect.height);
        fX = this.gameObject.GetComponent<RectTransform>().rect.width;
        // Moving the centre by half the screen offset (30 px in the example) keeps the right edge
        // fixed: c + 30 + 370 = c + 400.
        fDeltaX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2f;
        // With anchors set apart, rect.width is sizeDelta plus the anchor span, so reading it back
        // gives the real width.
        if (fX < fMinWidth)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            fX = fMinWidth;
            // The shift is recomputed from the clamped width; with a minimum of 380 in the example
            // it is (400 - 380) / 2 * 2 = 20, and the right edge stays at c + 400.
            fDeltaX = (fOldWidth - fX) / 2 * fScale;
        }
        else if (fX > fMaxWidth)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            fX = fMaxWidth;
            fDeltaX = (fOldWidth - fX) / 2 * fScale;
        }
        this.gameObject.transform.position = v3OldPosition + new Vector3(fDeltaX, 0, 0);
        isDraging = true;
    }
    public void PanelSizeControlRightDrag()
    {
        float fScale = this.gameObject.transform.lossyScale.x;
        float fX;
        float fDeltaX;
        // The mirror of the left handle: width grows with a drag to the right, and the centre
        // moves by +dx/2 so that the left edge stays fixed.
        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth + ((Input.mousePosition.x - v3MouseWhenDown.x) / fScale), this.gameObject.GetComponent<RectTransform>().rect.height);
        fX = this.gameObject.GetComponent<RectTransform>().rect.width;
        fDeltaX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2f;
        if (fX < fMinWidth)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            fX = fMinWidth;
            // Negated because growing to the right moves the centre right; for example old 400,
            // max 450 and scale 2 give -((400 - 450) / 2 * 2) = +50, which keeps the left edge at
            // c - 400.
            fDeltaX = -((fOldWidth - fX) / 2 * fScale);
        }
        else if (fX > fMaxWidth)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            fX = fMaxWidth;
            fDeltaX = -((fOldWidth - fX) / 2 * fScale);
        }
        this.gameObject.transform.position = v3OldPosition + new Vector3(fDeltaX, 0, 0);
        isDraging = true;
    }

    public void PanelSizeControlTopDrag()
    {
        float fScale = this.gameObject.transform.lossyScale.y;
        float fY;
        float fDeltaY;
        // Screen y grows upward, so dragging the top handle up raises the height, and the +dy/2
        // shift holds the bottom edge.
        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fOldHeight + ((Input.mousePosition.y - v3MouseWhenDown.y) / fScale));
        fY = this.gameObject.GetComponent<RectTransform>().rect.height;
        fDeltaY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2f;
        if (fY < fMinHeight)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            fY = fMinHeight;
            // Same sign rule as the right handle: a clamped height moves the centre toward the top
            // by half the size change.
            fDeltaY = -(fOldHeight - fY) / 2 * fScale;
        }
        else if (fY > fMaxHeight)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
            fY = fMaxHeight;
            fDeltaY = -(fOldHeight - fY) / 2 * fScale;
        }

        this.gameObject.transform.position = v3OldPosition + new Vector3(0, fDeltaY, 0);
        isDraging = true;
    }
    public void PanelSizeControlBottomDrag()
    {
        float fScale = this.gameObject.transform.lossyScale.y;
        float fY;
        float fDeltaY;
        // Dragging down (dy below zero) makes the panel taller, and the dy/2 shift moves the
        // centre down so that the top edge stays put.
        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fOldHeight - ((Input.mousePosition.y - v3MouseWhenDown.y) / fScale));
        fY = this.gameObject.GetComponent<RectTransform>().rect.height;
        // Unlike the other handlers, this one also raises the width to fMinWidth, with no maximum
        // check and no position change.
        if (this.gameObject.GetComponent<RectTransform>().rect.width < fMinWidth)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
        }
        fDeltaY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2f;
        if (fY < fMinHeight)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            fY = fMinHeight;
            // The clamp shift keeps the top edge fixed; for example old 300, min 200 and scale 1
            // move the centre up by 50.
            fDeltaY = (fOldHeight - fY) / 2 * fScale;
        }
        else if (fY > fMaxHeight)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
            fY = fMaxHeight;
            fDeltaY = (fOldHeight - fY) / 2 * fScale;
        }
        gameObject.transform.position = v3OldPosition + new Vector3(0, fDeltaY, 0);
        isDraging = true;
    }

    public void PanelSizeControlLT()
    {
        float fX, fY, fDeltaX, fDeltaY;
        float fScale = this.gameObject.transform.lossyScale.x;
        // Left-top corner: the x axis follows the left handle and the y axis follows the top
        // handle, and lossyScale.x is used for both axes.
        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth - ((Input.mousePosition.x - v3MouseWhenDown.x) / fScale), fOldHeight + ((Input.mousePosition.y - v3MouseWhenDown.y) / fScale));
        fX = this.gameObject.GetComponent<RectTransform>().rect.width;
        fY = this.gameObject.GetComponent<RectTransform>().rect.height;
        fDeltaX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2f;
        fDeltaY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2f;
        // Width is clamped first and height second; the height clamp reads rect.width, so it keeps
        // the width just set.
        if (fX < fMinWidth)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            fX = fMinWidth;
            fDeltaX = (fOldWidth - fX) / 2 * fScale;
        }
        else if (fX > fMaxWidth)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            fX = fMaxWidth;
            fDeltaX = (fOldWidth - fX) / 2 * fScale;
        }
        if (fY < fMinHeight)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            fY = fMinHeight;
            fDeltaY = -(fOldHeight - fY) / 2 * fScale;
        }
        else if (fY > fMaxHeight)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
            fY = fMaxHeight;
            fDeltaY = -(fOldHeight - fY) / 2 * fScale;
        }

        this.gameObject.transform.position = v3OldPosition + new Vector3(fDeltaX, fDeltaY, 0);
        isDraging = true;
    }
    public void PanelSizeControlLB()
    {
        float fX, fY, fDeltaX, fDeltaY;
        float fScale = this.gameObject.transform.lossyScale.x;
        // Left-bottom corner: x as for the left handle and y as for the bottom handle, so the
        // right and top edges stay fixed.
        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth - ((Input.mousePosition.x - v3MouseWhenDown.x) / fScale), fOldHeight - ((Input.mousePosition.y - v3MouseWhenDown.y) / fScale));
        fX = this.gameObject.GetComponent<RectTransform>().rect.width;
        fY = this.gameObject.GetComponent<RectTransform>().rect.height;
        fDeltaX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2f;
        fDeltaY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2f;
        if (fX < fMinWidth)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            fX = fMinWidth;
            fDeltaX = (fOldWidth - fX) / 2 * fScale;
        }
        else if (fX > fMaxWidth)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            fX = fMaxWidth;
            fDeltaX = (fOldWidth - fX) / 2 * fScale;
        }
        if (fY < fMinHeight)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            fY = fMinHeight;
            fDeltaY = (fOldHeight - fY) / 2 * fScale;
        }
        else if (fY > fMaxHeight)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
            fY = fMaxHeight;
            fDeltaY = (fOldHeight - fY) / 2 * fScale;
        }
        this.gameObject.transform.position = v3OldPosition + new Vector3(fDeltaX, fDeltaY, 0);
        isDraging = true;
    }

    public void PanelSizeControlRT()
    {
        float fX, fY, fDeltaX, fDeltaY;
        float fScale = this.gameObject.transform.lossyScale.x;
        // Right-top corner: the panel grows right and up, holding its left and bottom edges, and
        // both clamp shifts are negated as in those handlers.
        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth + ((Input.mousePosition.x - v3MouseWhenDown.x) / fScale), fOldHeight + ((Input.mousePosition.y - v3MouseWhenDown.y) / fScale));
        fX = this.gameObject.GetComponent<RectTransform>().rect.width;
        fY = this.gameObject.GetComponent<RectTransform>().rect.height;
        fDeltaX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2f;
        fDeltaY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2f;
        if (fX < fMinWidth)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            fX = fMinWidth;
            fDeltaX = -(fOldWidth - fX) / 2 * fScale;
        }
        else if (fX > fMaxWidth)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            fX = fMaxWidth;
            fDeltaX = -(fOldWidth - fX) / 2 * fScale;
        }

        if (fY < fMinHeight)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            fY = fMinHeight;
            fDeltaY = -(fOldHeight - fY) / 2 * fScale;
        }
        else if (fY > fMaxHeight)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
            fY = fMaxHeight;
            fDeltaY = -(fOldHeight - fY) / 2 * fScale;
        }
        this.gameObject.transform.position = v3OldPosition + new Vector3(fDeltaX, fDeltaY, 0);
        isDraging = true;
    }
    public void PanelSizeControlRB()
    {
        float fX, fY, fDeltaX, fDeltaY;
        float fScale = this.gameObject.transform.lossyScale.x;
        // Right-bottom corner: x as for the right handle and y as for the bottom handle, so the
        // left and top edges stay where they were on press.
        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth + ((Input.mousePosition.x - v3MouseWhenDown.x) / fScale), fOldHeight - ((Input.mousePosition.y - v3MouseWhenDown.y) / fScale));
        fX = this.gameObject.GetComponent<RectTransform>().rect.width;
        fY = this.gameObject.GetComponent<RectTransform>().rect.height;
        fDeltaX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2f;
        fDeltaY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2f;
        if (fX < fMinWidth)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            fX = fMinWidth;
            fDeltaX = -(fOldWidth - fX) / 2 * fScale;
        }
        else if (fX > fMaxWidth)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            fX = fMaxWidth;
            fDeltaX = -(fOldWidth - fX) / 2 * fScale;
        }

        if (fY < fMinHeight)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            fY = fMinHeight;
            fDeltaY = (fOldHeight - fY) / 2 * fScale;
        }
        else if (fY > fMaxHeight)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
            fY = fMaxHeight;
            fDeltaY = (fOldHeight - fY) / 2 * fScale;
        }
        this.gameObject.transform.position = v3OldPosition + new Vector3(fDeltaX, fDeltaY, 0);
        isDraging = true;
    }
}
