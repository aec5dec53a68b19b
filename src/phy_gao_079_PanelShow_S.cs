/*
 * Makes a UI panel behave like a window: it takes a shared "current panel" slot, can be closed,
 * reports presses inside its bounds, follows a global scale, and can be resized from four edges
 * and four corners. Start pushes the panel into Lab3D.gmePanelControlDown and remembers the
 * previous occupant, and OnDisable hands the slot back. A resize begins with PanelSizeControlDown,
 * which snapshots the mouse, position and size; each later drag call rebuilds size and position
 * from that snapshot, clamped to the min/max fields. Enter/Exit handlers swap the cursor image,
 * and isDraging keeps the resize cursor showing until OnEndDrag.
 */
using UnityEngine;

public partial class phy_gao_079_PanelShow_S : MonoBehaviour
{
    public GameObject gmePanelTitle;
    /// <summary>
    /// Panel that held Lab3D.gmePanelControlDown when Start ran; OnDisable puts it back.
    /// </summary>
    public GameObject gmeParent;

    /// <summary>
    /// Set at the end of each Update and cleared by the first FixedUpdate call after it, so the
    /// click test runs once per frame, whichever of the physics step or Update reaches it first.
    /// </summary>
    public bool isCanFixedUpdate = false;
    /// <summary>
    /// Width and height of the RectTransform at the last PanelSizeControlDown, in local units
    /// before lossyScale is applied.
    /// </summary>
    public float fOldWidth;
    public float fOldHeight;
    /// <summary>
    /// Mouse screen position and panel world position at the last PanelSizeControlDown; every drag
    /// method measures movement from these, not from the previous frame.
    /// </summary>
    public Vector3 v3MouseWhenDown, v3OldPosition;
    /// <summary>
    /// Size limits in local units, checked after each drag. They default to zero, and with a zero
    /// maximum the else branch clamps any positive size down to zero, so the maxima must be set
    /// before resizing.
    /// </summary>
    public float fMinWidth, fMinHeight;
    public float fMaxWidth, fMaxHeight;

    public Texture2D cursorTexture1;
    public Texture2D cursorTexture2;
    public Texture2D cursorTexture3;
    public Texture2D cursorTexture4;

    /// <summary>
    /// True from the first drag call until OnEndDrag; it stops PanelSizeControlCursorExit from
    /// resetting the cursor when the pointer slips off a handle mid-resize.
    /// </summary>
    public bool isDraging = false;

    /// <summary>
    /// A missing asset, or one that is not a Texture2D, leaves the field null through the "as"
    /// cast, and Cursor.SetCursor with a null texture shows the default cursor.
    /// </summary>
    void Awake () {
        cursorTexture1 = Resources.Load("02Cursors/cursorBlue_120") as Texture2D;
        cursorTexture2 = Resources.Load("02Cursors/cursorBlue_180") as Texture2D;
        cursorTexture3 = Resources.Load("02Cursors/cursorBlue_240") as Texture2D;
        cursorTexture4 = Resources.Load("02Cursors/cursorBlue_300") as Texture2D;

    }

    /// <summary>
    /// Pushes this panel into the shared slot: the previous occupant is kept in gmeParent before
    /// this object takes its place, so panels started later stack on top in the same way.
    /// </summary>
    void Start () {
        this.gmePanelTitle = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "gmePanelTitle");
        this.gmeParent = Lab3D.gmePanelControlDown;
        Lab3D.gmePanelControlDown = this.gameObject;
    }

    void FixedUpdate () {
        if (isCanFixedUpdate) {
            isCanFixedUpdate = false;
            // Mouse coordinates are compared with transform.position, so the rect size in local
            // units is multiplied by lossyScale, and the position is treated as the panel centre.
            // Example: x 500, width 400, scale 0.5 accepts mouse x from 400 to 600. The height
            // test also uses the x scale.
            float panelScaleRatio = this.gameObject.transform.lossyScale.x;
            RectTransform rectTransform = this.gameObject.GetComponent<RectTransform>();
            if (Input.mousePosition.x <= this.transform.position.x + rectTransform.rect.width * panelScaleRatio / 2
                && Input.mousePosition.x >= this.transform.position.x - rectTransform.rect.width * panelScaleRatio / 2
                && Input.mousePosition.y <= this.transform.position.y + rectTransform.rect.height * panelScaleRatio / 2
                && Input.mousePosition.y >= this.transform.position.y - rectTransform.rect.height * panelScaleRatio / 2
                && Input.GetMouseButtonDown(0)) {

                Lab3D.isMouseCtrlButton = true;
            }
        }
    }

    void Update () {
        // On a frame with no physics step the flag is still set, so the click test runs here once.
        FixedUpdate();
        isCanFixedUpdate = true;
        // While the flag is set, the panel scale is recomputed every frame as base divided by
        // current; for example, base 1 and scale 1.25 give a uniform localScale of 0.8.
        if (Lab3D.isReSized) {
            this.gameObject.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
        }
    }

    void OnDisable () {
        // This restores the panel that was current before Start ran, if this panel is still the
        // current one.
        if (Lab3D.gmePanelControlDown == this.gameObject)
            Lab3D.gmePanelControlDown = this.gmeParent;
    }

    /// <summary>
    /// Clicking the panel body makes it current in the shared slot without storing the previous
    /// occupant in gmeParent.
    /// </summary>
    public void OnMouseDown () {
        Lab3D.gmePanelControlDown = this.gameObject;
        Lab3D.isPanelControlDown = true;
        Lab3D.isMouseCtrlButton = true;
    }

    /// <summary>
    /// Only isPanelControlDown is cleared; the panel stays current in the shared slot.
    /// </summary>
    public void OnMouseUp () {
        Lab3D.isPanelControlDown = false;
    }

    /// <summary>
    /// Raises only isMouseCtrlButton, the same flag that the press test and PanelSizeControlDown
    /// set.
    /// </summary>
    public void NoMove () {
        Lab3D.isMouseCtrlButton = true;
    }

    /// <summary>
    /// Destroying the object runs OnDisable first, which returns the shared slot to gmeParent if
    /// this panel still holds it; OnCancel behaves the same way.
    /// </summary>
    public void OnClose () {
        Destroy(this.gameObject);
    }

    public void OnCancel () {
        Destroy(this.gameObject);
    }

    /// <summary>
    /// Ends a resize by clearing isDraging and restoring the default cursor, which
    /// PanelSizeControlCursorExit skips while a drag is running.
    /// </summary>
    public void OnEndDrag () {
        isDraging = false;
        Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
    }

    /// <summary>
    /// The left and right edges share one texture and the top and bottom edges another; only the
    /// hotspot, measured in pixels from the texture's top-left, differs between the two sides.
    /// </summary>
    public void PanelSizeControlLeftEnter () {
        Cursor.SetCursor(cursorTexture4, new Vector2(64, 12), CursorMode.Auto);
    }

    public void PanelSizeControlRightEnter () {
        Cursor.SetCursor(cursorTexture4, new Vector2(45, 12), CursorMode.Auto);
    }

    public void PanelSizeControlTopEnter () {
        Cursor.SetCursor(cursorTexture2, new Vector2(12, 64), CursorMode.Auto);
    }

    public void PanelSizeControlBottomEnter () {
        Cursor.SetCursor(cursorTexture2, new Vector2(12, 45), CursorMode.Auto);
    }

    /// <summary>
    /// The diagonal corners share textures: top-left with bottom-right, and top-right with
    /// bottom-left.
    /// </summary>
    public void PanelSizeControlLTEnter () {
        Cursor.SetCursor(cursorTexture1, new Vector2(50, 50), CursorMode.Auto);
    }

    public void PanelSizeControlRTEnter () {
        Cursor.SetCursor(cursorTexture3, new Vector2(50, 50), CursorMode.Auto);
    }

    public void PanelSizeControlLBEnter () {
        Cursor.SetCursor(cursorTexture3, new Vector2(32, 32), CursorMode.Auto);
    }

    public void PanelSizeControlRBEnter () {
        Cursor.SetCursor(cursorTexture1, new Vector2(32, 32), CursorMode.Auto);
    }

    /// <summary>
    /// Resets the cursor only when no resize is in progress.
    /// </summary>
    public void PanelSizeControlCursorExit () {
        if (!isDraging) {
            Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
        }
    }


    /// <summary>
    /// Must run at the start of every resize. Each drag method computes from these snapshots, so
    /// every call gives an absolute result rather than a cumulative one.
    /// </summary>
    public void PanelSizeControlDown () {
        v3MouseWhenDown = Input.mousePosition;
        v3OldPosition = this.gameObject.transform.position;
        Lab3D.isMouseCtrlButton = true;
        fOldWidth = this.gameObject.GetComponent<RectTransform>().rect.width;
        fOldHeight = this.gameObject.GetComponent<RectTransform>().rect.height;

    }

    /// <summary>
    /// The left edge follows the mouse and the right edge stays put. The screen delta dx is divided
    /// by lossyScale to get local width, and the centre moves by dx/2. Example: scale 1, width 400,
    /// mouse 100 px left gives width 500 and the centre moves by -50, so the right edge is
    /// unchanged.
    /// </summary>
    public void PanelSizeControlLeftDrag () {
        isDraging = true;
        float panelRatio = this.gameObject.transform.lossyScale.x;
        // The size is written through sizeDelta and read back through rect.width; the two agree
        // only while the panel's anchors coincide.
        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) / panelRatio, this.gameObject.GetComponent<RectTransform>().rect.height);

        float fNewWidth = this.gameObject.GetComponent<RectTransform>().rect.width;
        float deltaPositionX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;

        // When clamped, the shift is derived from the width actually applied and converted back to
        // screen units by multiplying by panelRatio, which keeps the right edge fixed. Example:
        // old 400, min 300, mouse 200 px right gives 200, which is raised to 300, and the centre
        // moves (400-300)/2 = 50 right.
        if (fNewWidth < fMinWidth) {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            fNewWidth = fMinWidth;
            deltaPositionX = (this.fOldWidth - fNewWidth) / 2 * panelRatio;
        }
        else if (fNewWidth > fMaxWidth) {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            fNewWidth = fMaxWidth;
            deltaPositionX = (this.fOldWidth - fNewWidth) / 2 * panelRatio;
        }

        this.gameObject.transform.position = v3OldPosition + new Vector3(deltaPositionX, 0, 0);
    }

    /// <summary>
    /// Mirror of the left edge: the width grows with rightward movement and the left edge stays
    /// fixed, which is why the clamped shift is negated.
    /// </summary>
    public void PanelSizeControlRightDrag () {
        isDraging = true;
        float panelRatio = this.gameObject.transform.lossyScale.x;
        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x) / panelRatio, this.gameObject.GetComponent<RectTransform>().rect.height);

        float fNewWidth = this.gameObject.GetComponent<RectTransform>().rect.width;
        float deltaPositionX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;

        if (fNewWidth < fMinWidth) {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            fNewWidth = fMinWidth;
            deltaPositionX = -(this.fOldWidth - fNewWidth) / 2 * panelRatio;
        }
        else if (fNewWidth > fMaxWidth) {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            fNewWidth = fMaxWidth;
            deltaPositionX = -(this.fOldWidth - fNewWidth) / 2 * panelRatio;
        }

        this.gameObject.transform.position = v3OldPosition + new Vector3(deltaPositionX, 0, 0);
    }

    /// <summary>
    /// Uses the y scale. The height grows as the mouse moves up, and the negated clamped shift
    /// keeps the bottom edge fixed.
    /// </summary>
    public void PanelSizeControlTopDrag () {
        isDraging = true;
        float panelRatio = this.gameObject.transform.lossyScale.y;
        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) / panelRatio);

        float fNewHeight = this.gameObject.GetComponent<RectTransform>().rect.height;
        float deltaPositionY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;

        if (fNewHeight < fMinHeight) {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            fNewHeight = fMinHeight;
            deltaPositionY = -(this.fOldHeight - fNewHeight) / 2 * panelRatio;
        }
        else if (fNewHeight > fMaxHeight) {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
            fNewHeight = fMaxHeight;
            deltaPositionY = -(this.fOldHeight - fNewHeight) / 2 * panelRatio;
        }

        this.gameObject.transform.position = v3OldPosition + new Vector3(0, deltaPositionY, 0);
    }


    /// <summary>
    /// The height grows as the mouse moves down, and the positive clamped shift keeps the top edge
    /// fixed. This handler also raises the width to fMinWidth when it is below that value, with no
    /// check against fMaxWidth.
    /// </summary>
    public void PanelSizeControlBottomDrag () {
        isDraging = true;
        float panelRatio = this.gameObject.transform.lossyScale.y;
        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fOldHeight - (Input.mousePosition.y - v3MouseWhenDown.y) / panelRatio);

        float fNewWidth = this.gameObject.GetComponent<RectTransform>().rect.width;
        float fNewHeight = this.gameObject.GetComponent<RectTransform>().rect.height;
        if (fNewWidth < fMinWidth) {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
        }

        float deltaPositionY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;

        if (fNewHeight < fMinHeight) {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            fNewHeight = fMinHeight;
            deltaPositionY = (this.fOldHeight - fNewHeight) / 2 * panelRatio;
        }
        else if (fNewHeight > fMaxHeight) {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
            fNewHeight = fMaxHeight;
            deltaPositionY = (this.fOldHeight - fNewHeight) / 2 * panelRatio;
        }

        this.gameObject.transform.position = v3OldPosition + new Vector3(0, deltaPositionY, 0);
    }

    /// <summary>
    /// Top-left corner applies the Left rule to width and the Top rule to height, each clamped on
    /// its own, so the right and bottom edges stay fixed. Both axes use lossyScale.x.
    /// </summary>
    public void PanelSizeControlLT () {
        float fNewWidth, fNewHeight;
        float deltaPositionX, deltaPositionY;
        isDraging = true;
        float panelRatio = this.gameObject.transform.lossyScale.x;

        fNewWidth = fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) / panelRatio;
        fNewHeight = fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) / panelRatio;
        // Both sizes are written together and then read back. The single-axis clamps that follow
        // rebuild sizeDelta from the current rect, so a width clamp survives the height clamp
        // after it.
        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fNewWidth, fNewHeight);

        fNewWidth = this.gameObject.GetComponent<RectTransform>().rect.width;
        fNewHeight = this.gameObject.GetComponent<RectTransform>().rect.height;

        deltaPositionX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;
        if (fNewWidth < fMinWidth) {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            fNewWidth = fMinWidth;
            deltaPositionX = (this.fOldWidth - fNewWidth) / 2 * panelRatio;
        }
        else if (fNewWidth > fMaxWidth) {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            fNewWidth = fMaxWidth;
            deltaPositionX = (this.fOldWidth - fNewWidth) / 2 * panelRatio;
        }

        deltaPositionY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;
        if (fNewHeight < fMinHeight) {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            fNewHeight = fMinHeight;
            deltaPositionY = -(this.fOldHeight - fNewHeight) / 2 * panelRatio;
        }
        else if (fNewHeight > fMaxHeight) {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
            fNewHeight = fMaxHeight;
            deltaPositionY = -(this.fOldHeight - fNewHeight) / 2 * panelRatio;
        }

        this.gameObject.transform.position = v3OldPosition + new Vector3(deltaPositionX, deltaPositionY, 0);
    }

    /// <summary>
    /// Bottom-left corner applies the Left rule to width and the Bottom rule to height, keeping the
    /// right and top edges fixed. Unlike the bottom-edge handler, it has no separate minimum-width
    /// step.
    /// </summary>
    public void PanelSizeControlLB () {
        float fNewWidth, fNewHeight;
        float deltaPositionX, deltaPositionY;
        isDraging = true;
        float panelRatio = this.gameObject.transform.lossyScale.x;

        fNewWidth = fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) / panelRatio;
        fNewHeight = fOldHeight - (Input.mousePosition.y - v3MouseWhenDown.y) / panelRatio;
        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fNewWidth, fNewHeight);

        fNewWidth = this.gameObject.GetComponent<RectTransform>().rect.width;
        fNewHeight = this.gameObject.GetComponent<RectTransform>().rect.height;

        deltaPositionX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;
        if (fNewWidth < fMinWidth) {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            fNewWidth = fMinWidth;
            deltaPositionX = (this.fOldWidth - fNewWidth) / 2 * panelRatio;
        }
        else if (fNewWidth > fMaxWidth) {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            fNewWidth = fMaxWidth;
            deltaPositionX = (this.fOldWidth - fNewWidth) / 2 * panelRatio;
        }

        deltaPositionY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;
        if (fNewHeight < fMinHeight) {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            fNewHeight = fMinHeight;
            deltaPositionY = (this.fOldHeight - fNewHeight) / 2 * panelRatio;
        }
        else if (fNewHeight > fMaxHeight) {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
            fNewHeight = fMaxHeight;
            deltaPositionY = (this.fOldHeight - fNewHeight) / 2 * panelRatio;
        }

        this.gameObject.transform.position = v3OldPosition + new Vector3(deltaPositionX, deltaPositionY, 0);
    }

    /// <summary>
    /// Top-right corner applies the Right rule to width and the Top rule to height, so the left and
    /// bottom edges stay put.
    /// </summary>
    public void PanelSizeControlRT () {
        float fNewWidth, fNewHeight;
        float deltaPositionX, deltaPositionY;
        isDraging = true;
        float panelRatio = this.gameObject.transform.lossyScale.x;

        fNewWidth = fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x) / panelRatio;
        fNewHeight = fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) / panelRatio;
        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fNewWidth, fNewHeight);

        fNewWidth = this.gameObject.GetComponent<RectTransform>().rect.width;
        fNewHeight = this.gameObject.GetComponent<RectTransform>().rect.height;

        deltaPositionX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;
        if (fNewWidth < fMinWidth) {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            fNewWidth = fMinWidth;
            deltaPositionX = -(this.fOldWidth - fNewWidth) / 2 * panelRatio;
        }
        else if (fNewWidth > fMaxWidth) {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            fNewWidth = fMaxWidth;
            deltaPositionX = -(this.fOldWidth - fNewWidth) / 2 * panelRatio;
        }

        deltaPositionY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;
        if (fNewHeight < fMinHeight) {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            fNewHeight = fMinHeight;
            deltaPositionY = -(this.fOldHeight - fNewHeight) / 2 * panelRatio;
        }
        else if (fNewHeight > fMaxHeight) {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
            fNewHeight = fMaxHeight;
            deltaPositionY = -(this.fOldHeight - fNewHeight) / 2 * panelRatio;
        }

        this.gameObject.transform.position = v3OldPosition + new Vector3(deltaPositionX, deltaPositionY, 0);
    }

    /// <summary>
    /// Bottom-right corner applies the Right rule to width and the Bottom rule to height, keeping
    /// the left and top edges fixed. Example: scale 1, old size 400×300, mouse moves +50 x and -40
    /// y, giving 450×340 with a centre shift of (+25, -20).
    /// </summary>
    public void PanelSizeControlRB () {
        float fNewWidth, fNewHeight;
        float deltaPositionX, deltaPositionY;
        isDraging = true;
        float panelRatio = this.gameObject.transform.lossyScale.x;

        fNewWidth = fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x) / panelRatio;
        fNewHeight = fOldHeight - (Input.mousePosition.y - v3MouseWhenDown.y) / panelRatio;
        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fNewWidth, fNewHeight);

        fNewWidth = this.gameObject.GetComponent<RectTransform>().rect.width;
        fNewHeight = this.gameObject.GetComponent<RectTransform>().rect.height;

        deltaPositionX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;
        if (fNewWidth < fMinWidth) {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            fNewWidth = fMinWidth;
            deltaPositionX = -(this.fOldWidth - fNewWidth) / 2 * panelRatio;
        }
        else if (fNewWidth > fMaxWidth) {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            fNewWidth = fMaxWidth;
            deltaPositionX = -(this.fOldWidth - fNewWidth) / 2 * panelRatio;
        }

        deltaPositionY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;
        if (fNewHeight < fMinHeight) {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            fNewHeight = fMinHeight;
            deltaPositionY = (this.fOldHeight - fNewHeight) / 2 * panelRatio;
        }
        else if (fNewHeight > fMaxHeight) {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
            fNewHeight = fMaxHeight;
            deltaPositionY = (this.fOldHeight - fNewHeight) / 2 * panelRatio;
        }

        this.gameObject.transform.position = v3OldPosition + new Vector3(deltaPositionX, deltaPositionY, 0);
    }
}
