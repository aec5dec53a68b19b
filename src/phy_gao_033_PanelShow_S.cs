/*
 * Lets a UI panel be resized by dragging its edges and corners, and keeps track of which panel is
 * current through shared static fields on Lab3D. Start saves the previously current panel and
 * takes its place, and OnDisable hands the slot back. Each frame, Update runs the click test in
 * FixedUpdate and applies the shared form scale. A resize needs a fixed call order:
 * PanelSizeControlDown takes a snapshot of the mouse, size and position, then one drag method
 * rebuilds sizeDelta from that snapshot, clamps it, and shifts the panel so the opposite edge
 * stays still. The Enter and Exit handlers swap the cursor textures that Awake loads.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public partial class phy_gao_033_PanelShow_S : MonoBehaviour
{

    public GameObject gmePanelTitle;//面板标题
    /// <summary>
    /// The panel that held Lab3D.gmePanelControlDown before this one started, kept so OnDisable can
    /// restore it.
    /// </summary>
    public GameObject gmeParent;
    public bool isCanFixedUpdate = false;//每次Update后允许一次FixedUpdate检测
    public float fOldWidth;//面板初始宽度
    public float fOldHeight;//面板初始高度
    public float fMinWidth = 200;//面板最小宽度
    /// <summary>
    /// The height limits clamp every vertical drag, just as the width limits clamp horizontal ones.
    /// </summary>
    public float fMinHeight = 23;
    public float fMaxWidth = 30000;//面板最大宽度
    public float fMaxHeight = 5000;
    public Texture2D cursorTexture1;//左上、右下  
    public Texture2D cursorTexture2;//上、下
    public Texture2D cursorTexture3;//右上、左下  
    public Texture2D cursorTexture4;//左右  
    public bool isDraging;//拖动坐标轴时图标恢复初始状态 
    /// <summary>
    /// World position of the panel when the current resize began. Every drag frame offsets from
    /// this and not from the live position, so the steps never add up.
    /// </summary>
    Vector3 v3OldPosition;
    /// <summary>
    /// Screen mouse position at the start of the resize. Each drag uses the difference between the
    /// live mouse and this point.
    /// </summary>
    Vector3 v3MouseWhenDown;

    private void Awake()
    {
        // Resources.Load returns null for a missing asset, and the as-cast gives null for a
        // non-texture asset. A null texture passed to Cursor.SetCursor shows the default cursor.
        cursorTexture1 = Resources.Load("Cursor_LeftTop") as Texture2D;
        cursorTexture2 = Resources.Load("Cursor_Top") as Texture2D;
        cursorTexture3 = Resources.Load("Cursor_RightTop") as Texture2D;
        cursorTexture4 = Resources.Load("Cursor_Right") as Texture2D;
    }

    // Start is called before the first frame update 
    void Start()
    {
        // Looks up the child by the "OnMouseDown" name prefix through Lab3D.
        gmePanelTitle = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "OnMouseDown");
        // The order matters here: the old current panel must be read before this panel overwrites
        // the shared slot. Otherwise gmeParent would point at itself.
        gmeParent = Lab3D.gmePanelControlDown;
        Lab3D.gmePanelControlDown = this.gameObject;
    }

    void FixedUpdate()
    {
        // Panel half-extents are in local units, so they are multiplied by lossyScale.x to compare
        // them with screen mouse coordinates.
        float fScale = this.transform.lossyScale.x;//如果对象本身或父级有缩放，则FixedUpdate需要根据缩放系数判断边界  
        RectTransform rt = this.gameObject.GetComponent<RectTransform>();
        // The flag lets the test run once after each Update. When Unity also calls FixedUpdate in
        // the same frame, that second call returns here.
        if (isCanFixedUpdate == false)
        {
            return;
        }
        isCanFixedUpdate = false;
        // GetMouseButtonDown is true only in the frame of the press. A held button or a release
        // does not pass.
        if (Input.GetMouseButtonDown(0) == false)
        {
            return;
        }

        // The four checks treat transform.position as the rect's centre and reject clicks outside
        // the box. For example, with the centre at x=500, width 300 and scale 1, only x from 350
        // to 650 passes.
        if (Input.mousePosition.x < (this.transform.position.x - rt.rect.width * fScale / 2))
        {
            return;
        }
        if (Input.mousePosition.x > (this.transform.position.x + rt.rect.width * fScale / 2))
        {
            return;
        }
        if (Input.mousePosition.y < (this.transform.position.y - rt.rect.height * fScale / 2))
        {
            return;
        }
        if (Input.mousePosition.y > (this.transform.position.y + rt.rect.height * fScale / 2))
        {
            return;
        }
        // A press inside the panel sets the shared flag. Nothing in this class clears it.
        Lab3D.isMouseCtrlButton = true;
            
    }

    void Update()//改变面板视角缩放度-基于图纸的尺寸测量放样
    {
        // Runs the click test here when no physics step ran in this frame.
        FixedUpdate();
        // This re-arms the once-per-frame gate for the FixedUpdate call in the next frame.
        isCanFixedUpdate = true;
        if (Lab3D.isReSized)
        {
            // The same factor is applied to all three axes. For example, a base of 1 and a scale
            // of 2 give a localScale of 0.5. This runs each frame while Lab3D.isReSized stays
            // true.
            this.gameObject.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
        }
    }

    private void OnDisable()
    {
        // Hands the current-panel slot back to the panel saved in Start, if this panel still
        // holds it.
        if (Lab3D.gmePanelControlDown == this.gameObject)
            Lab3D.gmePanelControlDown = gmeParent;
    }

    #region
    /// <summary>
    /// This makes this panel the current one and raises both shared flags.
    /// </summary>
    public void OnMouseDown()
    {
        Lab3D.gmePanelControlDown = this.gameObject;
        Lab3D.isPanelControlDown = true;

        Lab3D.isMouseCtrlButton = true;
    }

    /// <summary>
    /// Only the control-down flag is cleared. gmePanelControlDown still names this panel.
    /// </summary>
    public void OnMouseUp()
    {
        Lab3D.isPanelControlDown = false;
    }



    public void NoMove()
    {
        Lab3D.isMouseCtrlButton = true;
    }

    /// <summary>
    /// Destroying the object calls OnDisable, which returns the current-panel slot to gmeParent.
    /// </summary>
    public void OnClose()
    {
        Object.Destroy(this.gameObject);
    }

    public void OnCancel()
    {
        Object.Destroy(this.gameObject);
    }

    /// <summary>
    /// This ends a resize. Clearing isDraging lets PanelSizeControlCursorExit reset the cursor
    /// again, and the cursor is restored right away.
    /// </summary>
    public void OnEndDrag()
    {
        isDraging = false;
        Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
    }
    /// <summary>
    /// Each Enter handler shows the resize cursor for its edge or corner. Left/right and top/bottom
    /// share one texture each with different hotspots, and the two diagonals use cursorTexture1 and
    /// cursorTexture3.
    /// </summary>
    public void PanelSizeControlLeftEnter()
    {
        Cursor.SetCursor(cursorTexture4, new Vector2(64, 12), CursorMode.Auto);
    }

    public void PanelSizeControlRightEnter()
    {
        Cursor.SetCursor(cursorTexture4, new Vector2(64 - 19, 12), CursorMode.Auto);
    }

    public void PanelSizeControlTopEnter()
    {
        Cursor.SetCursor(cursorTexture2, new Vector2(12, 64), CursorMode.Auto);
    }

    public void PanelSizeControlBottomEnter()
    {
        Cursor.SetCursor(cursorTexture2, new Vector2(12, 64 - 19), CursorMode.Auto);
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
        // The cursor is kept while a drag is running, so the resize cursor stays when the pointer
        // slips off the thin handle during a drag.
        if (isDraging == false)
        {
            Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
        }  
    }

    /// <summary>
    /// This must run before any drag method. Every drag reads these snapshots, and before the first
    /// call fOldWidth and fOldHeight are still zero.
    /// </summary>
    public void PanelSizeControlDown()
    {
        v3MouseWhenDown = Input.mousePosition;
        fOldWidth = this.gameObject.GetComponent<RectTransform>().rect.width;
        fOldHeight = this.gameObject.GetComponent<RectTransform>().rect.height;
        v3OldPosition = this.gameObject.transform.position;
        Lab3D.isMouseCtrlButton = true;
    }

    public void PanelSizeControlLeftDrag()
    {
        // The mouse delta is in screen units, so it is divided by fScale to get local width.
        float fScale = this.gameObject.transform.lossyScale.x;//如果对象本身或父级有缩放，则FixedUpdate需要根据缩放系数判断边界  
        isDraging = true;
        float fWidth;
        float fOffsetX;
        // Width is the old width minus the mouse delta, so moving left makes the panel wider. For
        // example, with fOldWidth 300, scale 1 and a delta of -50, the width is 350.
        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) / fScale, this.gameObject.GetComponent<RectTransform>().rect.height);
        fWidth = this.gameObject.GetComponent<RectTransform>().rect.width;
        // The centre moves by half the mouse delta, so the right edge does not move. In the
        // example above, the centre shifts by -25 and the right edge stays at its old place.
        fOffsetX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;
        if (fWidth < fMinWidth)
        {
            fWidth = fMinWidth;
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            // When clamped, the offset comes from the width change actually applied, converted
            // back by fScale. For example, with old width 300 and a delta of +150, the width would
            // be 150, so it becomes 200 and the shift is 50, not 75.
            fOffsetX = (fOldWidth - fWidth) / 2 * fScale;
        }
        if (fWidth > fMaxWidth)
        {
            fWidth = fMaxWidth;
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            fOffsetX = (fOldWidth - fWidth) / 2 * fScale;
        }
        // The offset is added to the saved start position, not the current one, so repeated drag
        // frames do not build on each other.
        this.gameObject.transform.position = v3OldPosition + new Vector3(fOffsetX, 0, 0);

    }

    public void PanelSizeControlRightDrag()
    {
        float fScale = this.gameObject.transform.lossyScale.x;//如果对象本身或父级有缩放，则FixedUpdate需要根据缩放系数判断边界  
        isDraging = true;
        float fWidth;
        float fOffsetX;
        // This mirrors the left edge: the mouse delta is added, and the left edge stays still
        // because the centre follows half the delta.
        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x) / fScale, this.gameObject.GetComponent<RectTransform>().rect.height);
        fWidth = this.gameObject.GetComponent<RectTransform>().rect.width;
        fOffsetX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;
        if (fWidth < fMinWidth)
        {
            fWidth = fMinWidth;
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            // The sign is flipped compared with the left edge. When the width cannot shrink past
            // fMinWidth, the centre moves left by half the blocked change.
            fOffsetX = -(fOldWidth - fWidth) / 2 * fScale;
        }
        if (fWidth > fMaxWidth)
        {
            fWidth = fMaxWidth;
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            fOffsetX = -(fOldWidth - fWidth) / 2 * fScale;
        }
        this.gameObject.transform.position = v3OldPosition + new Vector3(fOffsetX, 0, 0);
    }

    public void PanelSizeControlTopDrag()
    {
        float fScale = this.gameObject.transform.lossyScale.y;//如果对象本身或父级有缩放，则FixedUpdate需要根据缩放系数判断边界  
        isDraging = true;
        float fHeight;
        float fOffsetY;
        // A positive vertical delta (mouse moving up) increases the height. Moving the centre up
        // by half the delta keeps the bottom edge still.
        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) / fScale);
        fHeight = this.gameObject.GetComponent<RectTransform>().rect.height;
        fOffsetY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;
        if (fHeight < fMinHeight)
        {
            fHeight = fMinHeight;
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            // A clamped height moves the centre by half the height change actually applied, in the
            // direction that keeps the bottom edge still.
            fOffsetY = -(fOldHeight - fHeight) / 2 * fScale;
        }
        if (fHeight > fMaxHeight)
        {
            fHeight = fMaxHeight;
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
            fOffsetY = -(fOldHeight - fHeight) / 2 * fScale;
        }
        this.gameObject.transform.position = v3OldPosition + new Vector3(0, fOffsetY, 0);
    }

    public void PanelSizeControlBottomDrag()
    {
        float fScale = this.gameObject.transform.lossyScale.y;//如果对象本身或父级有缩放，则FixedUpdate需要根据缩放系数判断边界  
        isDraging = true;
        float fHeight;
        float fOffsetY;
        // Height goes down as the mouse moves up, so the bottom edge follows the mouse and the top
        // edge stays still.
        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fOldHeight - (Input.mousePosition.y - v3MouseWhenDown.y) / fScale);
        fHeight = this.gameObject.GetComponent<RectTransform>().rect.height;
        // Unlike the other edges, this one also raises the width to fMinWidth when it has fallen
        // below it.
        if (this.gameObject.GetComponent<RectTransform>().rect.width < fMinWidth)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
        }
        fOffsetY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;
        if (fHeight < fMinHeight)
        {
            fHeight = fMinHeight;
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            // The sign is positive here, the opposite of the top edge, because the top edge is the
            // one held still.
            fOffsetY = (fOldHeight - fHeight) / 2 * fScale;
        }
        if (fHeight > fMaxHeight)
        {
            fHeight = fMaxHeight;
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
            fOffsetY = (fOldHeight - fHeight) / 2 * fScale;
        }
        this.gameObject.transform.position = v3OldPosition + new Vector3(0, fOffsetY, 0);
    }

    public void PanelSizeControlLT()
    {
        // Only lossyScale.x is used for both axes, so the vertical sizing matches the mouse only
        // while the panel's scale is uniform.
        float fScale = this.gameObject.transform.lossyScale.x;//如果对象本身或父级有缩放，则FixedUpdate需要根据缩放系数判断边界  
        float fHeight;
        float fOffsetY;
        float fWidth;
        float fOffsetX;
        isDraging = true;
        // This combines the left-edge width formula with the top-edge height formula, so the
        // bottom-right corner stays still.
        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) / fScale, fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) / fScale);
        fWidth = this.gameObject.GetComponent<RectTransform>().rect.width;
        fHeight = this.gameObject.GetComponent<RectTransform>().rect.height;
        fOffsetX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;
        fOffsetY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;
        if (fWidth < fMinWidth)
        {
            fWidth = fMinWidth;
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            fOffsetX = (fOldWidth - fWidth) / 2 * fScale;
        }
        if (fWidth > fMaxWidth)
        {
            fWidth = fMaxWidth;
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            fOffsetX = (fOldWidth - fWidth) / 2 * fScale;
        }

        // Width and height are clamped on their own, so one axis can hit its limit while the other
        // keeps following the mouse.
        if (fHeight < fMinHeight)
        {
            fHeight = fMinHeight;
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            fOffsetY = -(fOldHeight - fHeight) / 2 * fScale;
        }
        if (fHeight > fMaxHeight)
        {
            fHeight = fMaxHeight;
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
            fOffsetY = -(fOldHeight - fHeight) / 2 * fScale;
        }

        // Both offsets are applied together from the saved start position.
        this.gameObject.transform.position = v3OldPosition + new Vector3(fOffsetX, fOffsetY, 0);
    }

    public void PanelSizeControlLB()
    {
        float fScale = this.gameObject.transform.lossyScale.x;//如果对象本身或父级有缩放，则FixedUpdate需要根据缩放系数判断边界  
        float fHeight;
        float fOffsetY;
        float fWidth;
        float fOffsetX;
        isDraging = true;
        // This combines the left-edge width rule with the bottom-edge height rule, so the
        // top-right corner stays still.
        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) / fScale, fOldHeight - (Input.mousePosition.y - v3MouseWhenDown.y) / fScale);
        fWidth = this.gameObject.GetComponent<RectTransform>().rect.width;
        fHeight = this.gameObject.GetComponent<RectTransform>().rect.height;
        fOffsetX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;
        fOffsetY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;
        if (fWidth < fMinWidth)
        {
            fWidth = fMinWidth;
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            fOffsetX = (fOldWidth - fWidth) / 2 * fScale;
        }
        if (fWidth > fMaxWidth)
        {
            fWidth = fMaxWidth;
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            fOffsetX = (fOldWidth - fWidth) / 2 * fScale;
        }
        if (fHeight < fMinHeight)
        {
            fHeight = fMinHeight;
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            // This matches the bottom-edge clamp: a positive offset keeps the top edge still.
            fOffsetY = (fOldHeight - fHeight) / 2 * fScale;
        }
        if (fHeight > fMaxHeight)
        {
            fHeight = fMaxHeight;
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
            fOffsetY = (fOldHeight - fHeight) / 2 * fScale;
        }
        this.gameObject.transform.position = v3OldPosition + new Vector3(fOffsetX, fOffsetY, 0);
    }

    public void PanelSizeControlRT()
    {
        float fScale = this.gameObject.transform.lossyScale.x;//如果对象本身或父级有缩放，则FixedUpdate需要根据缩放系数判断边界  
        float fHeight;
        float fOffsetY;
        float fWidth;
        float fOffsetX;
        isDraging = true;
        // Both deltas are added, as for the right and top edges, so the bottom-left corner stays
        // still.
        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x) / fScale, fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) / fScale);
        fWidth = this.gameObject.GetComponent<RectTransform>().rect.width;
        fHeight = this.gameObject.GetComponent<RectTransform>().rect.height;
        fOffsetX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;
        fOffsetY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;
        if (fWidth < fMinWidth)
        {
            fWidth = fMinWidth;
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            // Both corrections for this corner are negated, matching the right and top edge
            // methods.
            fOffsetX = -(fOldWidth - fWidth) / 2 * fScale;
        }
        if (fWidth > fMaxWidth)
        {
            fWidth = fMaxWidth;
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            fOffsetX = -(fOldWidth - fWidth) / 2 * fScale;
        }
        if (fHeight < fMinHeight)
        {
            fHeight = fMinHeight;
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            fOffsetY = -(fOldHeight - fHeight) / 2 * fScale;
        }
        if (fHeight > fMaxHeight)
        {
            fHeight = fMaxHeight;
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
            fOffsetY = -(fOldHeight - fHeight) / 2 * fScale;
        }
        this.gameObject.transform.position = v3OldPosition + new Vector3(fOffsetX, fOffsetY, 0);
    }

    public void PanelSizeControlRB()
    {
        float fScale = this.gameObject.transform.lossyScale.x;//如果对象本身或父级有缩放，则FixedUpdate需要根据缩放系数判断边界  
        float fHeight;
        float fOffsetY;
        float fWidth;
        float fOffsetX;
        isDraging = true;
        // Width grows with the mouse and height shrinks as the mouse moves up, so the top-left
        // corner stays still.
        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x) / fScale, fOldHeight - (Input.mousePosition.y - v3MouseWhenDown.y) / fScale);
        fWidth = this.gameObject.GetComponent<RectTransform>().rect.width;
        fHeight = this.gameObject.GetComponent<RectTransform>().rect.height;
        fOffsetX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;
        fOffsetY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;
        if (fWidth < fMinWidth)
        {
            fWidth = fMinWidth;
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            fOffsetX = -(fOldWidth - fWidth) / 2 * fScale;
        }
        if (fWidth > fMaxWidth)
        {
            fWidth = fMaxWidth;
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            fOffsetX = -(fOldWidth - fWidth) / 2 * fScale;
        }
        if (fHeight < fMinHeight)
        {
            fHeight = fMinHeight;
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            // The horizontal clamp uses the right-edge sign and the vertical clamp uses the
            // bottom-edge sign, in line with the corner that stays still.
            fOffsetY = (fOldHeight - fHeight) / 2 * fScale;
        }
        if (fHeight > fMaxHeight)
        {
            fHeight = fMaxHeight;
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
            fOffsetY = (fOldHeight - fHeight) / 2 * fScale;
        }
        this.gameObject.transform.position = v3OldPosition + new Vector3(fOffsetX, fOffsetY, 0);
    }
    #endregion
}
