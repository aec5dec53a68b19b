/*
 * Lets a UI panel take focus, close, and be resized from its edges and corners, swapping the
 * pointer to a resize cursor over each handle. On start the panel records whichever panel
 * Lab3D.gmePanelControlDown held and takes that slot; on disable it hands the slot back, so panels
 * opened on top of one another unwind in order. PanelSizeControlDown snapshots size, position and
 * mouse. Each later drag call rebuilds the size from those snapshots, clamps it to the min/max
 * fields and moves the centre so the opposite edge stays put. Update rescales the panel while
 * Lab3D.isReSized is set and runs a once-per-frame press test that raises Lab3D.isMouseCtrlButton.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public partial class _PanelShow_S : MonoBehaviour
{
    public GameObject gmePanelTitle;
    /// <summary>
    /// Recorded once in Start, before this panel writes itself into the front slot, and read only
    /// by OnDisable.
    /// </summary>
    public GameObject gmeParent;
    /// <summary>
    /// Starts false, so the first Update's call to FixedUpdate returns at once and no press test
    /// happens in the first frame this component updates.
    /// </summary>
    public bool isCanFixedUpdate = false;


    /// <summary>
    /// Captured by PanelSizeControlDown. Every drag call computes the new size from these plus the
    /// total mouse travel since the press, not from the size left by the previous call, so small
    /// errors do not build up over a long drag.
    /// </summary>
    public float fOldWidth;
    public float fOldHeight;
    /// <summary>
    /// Limits applied after each resize. A size below the minimum is set to it; otherwise a size
    /// above the maximum is set to it. A maximum left at its default of zero makes every positive
    /// size count as too large, so these need values from outside before resizing behaves as a
    /// range.
    /// </summary>
    public float fMinWidth;
    public float fMinHeight;
    public float fMaxWidth;
    public float fMaxHeight;
    /// <summary>
    /// Loaded in Awake. The left and right edges share texture 4, top and bottom share texture 2,
    /// the left-top and right-bottom corners share texture 1, and the right-top and left-bottom
    /// corners share texture 3.
    /// </summary>
    public Texture2D cursorTexture1;
    public Texture2D cursorTexture2;
    public Texture2D cursorTexture3;
    public Texture2D cursorTexture4;
    /// <summary>
    /// Set to true by every drag call and cleared only by OnEndDrag; while it is true,
    /// PanelSizeControlCursorExit leaves the resize cursor in place.
    /// </summary>
    public bool isDraging = false;
    /// <summary>
    /// Panel world position and mouse screen position at the moment PanelSizeControlDown ran; every
    /// drag offset is measured from these two values.
    /// </summary>
    Vector3 v3OldPosition;
    Vector3 v3MouseWhenDown;

    void Awake()
    {
        // Resources.Load returns null for a missing name, and the as cast gives null for an asset
        // that is not a texture. Cursor.SetCursor with a null texture shows the default cursor.
        cursorTexture1 = Resources.Load("LTRBUp") as Texture2D;
        cursorTexture2 = Resources.Load("TopBottom") as Texture2D;
        cursorTexture3 = Resources.Load("RTLBDown") as Texture2D;
        cursorTexture4 = Resources.Load("LeftRight") as Texture2D;
    }

    // Use this for initialization
    void Start()
    {
        gmePanelTitle = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "panelTitle");
        // The previous front panel must be read before this panel claims the slot. Otherwise
        // gmeParent would point back at this panel, and OnDisable could never hand focus on.
        gmeParent = Lab3D.gmePanelControlDown;
        Lab3D.gmePanelControlDown = this.gameObject;
    }

    /// <summary>
    /// Runs the screen-space hit test at most once per rendered frame. FixedUpdate can run zero or
    /// several times per frame, so Update re-arms the flag and this clears it; Update first runs it
    /// itself, so a frame with no fixed step still tests the press.
    /// </summary>
    void FixedUpdate()
    {
        if (!isCanFixedUpdate) return;

        isCanFixedUpdate = false;

        // GetMouseButtonDown is true only in the frame the left button went down, so a held button
        // is tested once and not on every frame.
        if (!Input.GetMouseButtonDown(0)) return;

        RectTransform rt = this.gameObject.GetComponent<RectTransform>();

        // Treats transform.position as the rectangle's centre and the rect size times lossyScale.x
        // as its extent on both axes, compared against the mouse in screen pixels. Example: centre
        // x 400, width 200, scale 0.5 accepts x from 350 to 450.
        if (Input.mousePosition.x >= this.transform.position.x - rt.rect.width * this.transform.lossyScale.x / 2f
            && Input.mousePosition.x <= this.transform.position.x + rt.rect.width * this.transform.lossyScale.x / 2f
            && Input.mousePosition.y >= this.transform.position.y - rt.rect.height * this.transform.lossyScale.x / 2f
            && Input.mousePosition.y <= this.transform.position.y + rt.rect.height * this.transform.lossyScale.x / 2f)
        {
            // This class never sets the flag back to false; it only raises it.
            Lab3D.isMouseCtrlButton = true;
        }
    }

    void Update()
    {
        // Runs the hit test if no fixed step ran this frame, then re-arms it in FixedUpdate.
        FixedUpdate();
        // Re-arming after the call, not before, leaves the next frame's first fixed step to do the
        // test in place of the next Update.
        isCanFixedUpdate = true;

        // Applies while the flag stays set, on every frame and not just once. The uniform factor
        // is PanelFormScaleBase divided by PanelFormScale. Example: base 1 and scale 2 give a
        // local scale of 0.5 on all three axes.
        if (Lab3D.isReSized)
        {
            this.gameObject.transform.localScale = new Vector3(
                Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale,
                Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale,
                Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale
                );
        }
    }

    /// <summary>
    /// Unity also calls this when the object is destroyed, so OnClose and OnCancel reach the focus
    /// hand-back through it.
    /// </summary>
    void OnDisable()
    {
        // Pops this panel off the stack by restoring the panel that was in front when it started,
        // if this panel still holds focus.
        if (Lab3D.gmePanelControlDown == this.gameObject)
            Lab3D.gmePanelControlDown = gmeParent;
    }
    /// <summary>
    /// Claims the front slot without updating gmeParent, so the panel restored on disable is still
    /// the one recorded in Start. OnMouseUp later clears isPanelControlDown but leaves
    /// isMouseCtrlButton set.
    /// </summary>
    public void OnMouseDown()
    {
        Lab3D.gmePanelControlDown = this.gameObject;
        Lab3D.isMouseCtrlButton = true;
        Lab3D.isPanelControlDown = true;
    }

    public void OnMouseUp()
    {
        Lab3D.isPanelControlDown = false;
    }

    /// <summary>
    /// Raises only Lab3D.isMouseCtrlButton, the same flag the press test sets, and leaves focus and
    /// the drag state alone.
    /// </summary>
    public void NoMove()
    {
        Lab3D.isMouseCtrlButton = true;
    }

    /// <summary>
    /// Destroy takes effect at the end of the current frame, after which OnDisable runs and the
    /// previous panel gets the front slot back.
    /// </summary>
    public void OnClose()
    {
        Destroy(this.gameObject);
    }

    /// <summary>
    /// Behaves exactly as OnClose.
    /// </summary>
    public void OnCancel()
    {
        Destroy(this.gameObject);
    }

    /// <summary>
    /// Clearing isDraging lets later handle exits reset the cursor again. The cursor itself returns
    /// to the default straight away, even if the pointer is still over a handle.
    /// </summary>
    public void OnEndDrag()
    {
        isDraging = false;
        Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
    }

    /// <summary>
    /// The second argument is the hotspot in texture pixels. Left and right use the same texture
    /// with different hotspots, as do top and bottom.
    /// </summary>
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

    /// <summary>
    /// The corners pair up the same way: left-top and right-bottom share one texture, right-top and
    /// left-bottom share another, each with its own hotspot.
    /// </summary>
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

    /// <summary>
    /// While isDraging is true the pointer can leave a handle mid-resize without losing the resize
    /// cursor; OnEndDrag restores it instead.
    /// </summary>
    public void PanelSizeControlCursorExit()
    {
        if (!isDraging)
        {
            Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
        }
    }

    /// <summary>
    /// Must run at the start of each resize, before any drag call, because the drag handlers only
    /// read these snapshots. A drag without it measures from whatever the last press stored, or
    /// from zero before any press.
    /// </summary>
    public void PanelSizeControlDown()
    {
        v3OldPosition = this.gameObject.transform.position;
        v3MouseWhenDown = Input.mousePosition;
        Lab3D.isMouseCtrlButton = true;
        fOldWidth = this.gameObject.GetComponent<RectTransform>().rect.width;
        fOldHeight = this.gameObject.GetComponent<RectTransform>().rect.height;
    }

    /// <summary>
    /// Handles the left edge. Moving the mouse right by dx screen pixels shrinks the width by dx
    /// divided by lossyScale.x local units, and the centre moves so the right edge stays where it
    /// was.
    /// </summary>
    public void PanelSizeControlLeftDrag()
    {
        float fScaleRatio;
        float x;
        float width;
        RectTransform rt = this.gameObject.GetComponent<RectTransform>();

        // lossyScale converts between screen pixels and local units: mouse travel is divided by it
        // to get a size, and clamped size differences are multiplied by it to get a position.
        fScaleRatio = this.gameObject.transform.lossyScale.x;
        isDraging = true;
        // Height is rewritten from rect.height so only the width changes. The width is then read
        // back from rect.width, so the checks below use the size the RectTransform reports.
        rt.sizeDelta = new Vector2(fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) / fScaleRatio, rt.rect.height);
        width = rt.rect.width;

        if (width < fMinWidth)
        {
            //min width

            width = fMinWidth;
            // The centre moves right by half the lost width, in screen units, which keeps the
            // right edge fixed. Example: old width 400, minimum 200 and scale 1 give x = 100, so
            // the centre shifts 100 and the left edge 200.
            x = (fOldWidth - width) / 2f * fScaleRatio;

            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, this.gameObject.GetComponent<RectTransform>().rect.height);

            this.gameObject.transform.position = v3OldPosition + new Vector3(x, 0, 0);

        }
        else if (width > fMaxWidth)
        {
            //max width

            width = fMaxWidth;
            // Here fOldWidth minus width is negative, so the centre moves left by half the gained
            // width and the right edge still stays put.
            x = (fOldWidth - width) / 2f * fScaleRatio;

            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, this.gameObject.GetComponent<RectTransform>().rect.height);

            this.gameObject.transform.position = v3OldPosition + new Vector3(x, 0, 0);
        }
        else
        {
            //正常放大缩小格子：Scale / 2 修正缩小时鼠标放大缩小会和格子不重合的BUG。
            x = (Input.mousePosition.x - v3MouseWhenDown.x) / 2f;
            // Mouse travel is already in screen pixels, so it is halved without the scale factor.
            // With dx = 60 the width shrinks by 60 screen pixels and the centre moves 30, leaving
            // the right edge in place.
            this.gameObject.transform.position = v3OldPosition + new Vector3(x, 0, 0);
        }
    }

    /// <summary>
    /// Handles the right edge, mirroring the left. The width grows with rightward travel and the
    /// clamp offsets carry the opposite sign, so the left edge is the one held still.
    /// </summary>
    public void PanelSizeControlRightDrag()
    {
        float fScaleRatio;
        float x;
        float width;
        RectTransform rt = this.gameObject.GetComponent<RectTransform>();

        fScaleRatio = this.gameObject.transform.lossyScale.x;
        isDraging = true;

        // Adding the travel means moving right widens the panel. Example: dx = 50 at scale 0.5
        // adds 100 local units to the width.
        rt.sizeDelta = new Vector2(fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x) / fScaleRatio, rt.rect.height);
        width = rt.rect.width;

        if (width < fMinWidth)
        {
            //min width

            width = fMinWidth;
            // Example: old width 400, minimum 200 and scale 1 give x = -100, moving the centre
            // left so the left edge keeps its place.
            x = -(fOldWidth - width) / 2f * fScaleRatio;

            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, this.gameObject.GetComponent<RectTransform>().rect.height);

            this.gameObject.transform.position = v3OldPosition + new Vector3(x, 0, 0);

        }
        else if (width > fMaxWidth)
        {
            //max width

            width = fMaxWidth;
            // With the maximum, fOldWidth minus width is negative, so x is positive and the centre
            // moves right by half the gained width.
            x = -(fOldWidth - width) / 2f * fScaleRatio;

            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, this.gameObject.GetComponent<RectTransform>().rect.height);

            this.gameObject.transform.position = v3OldPosition + new Vector3(x, 0, 0);
        }
        else
        {
            //正常放大缩小格子：Scale / 2 修正缩小时鼠标放大缩小会和格子不重合的BUG。
            x = (Input.mousePosition.x - v3MouseWhenDown.x) / 2f;
            // Rightward travel of 60 widens the panel by 60 screen pixels and moves the centre 30
            // right, so the left edge stays put.
            this.gameObject.transform.position = v3OldPosition + new Vector3(x, 0, 0);
        }
    }

    /// <summary>
    /// Handles the top edge and uses lossyScale.y, unlike the corner handlers. Screen y grows
    /// upward, so upward travel grows the height while the bottom edge stays fixed.
    /// </summary>
    public void PanelSizeControlTopDrag()
    {
        float fScaleRatio;
        float x;
        float height;

        fScaleRatio = this.gameObject.transform.lossyScale.y;
        isDraging = true;
        // Width is rewritten from rect.width so only the height changes, then the height is read
        // back for the checks.
        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) / fScaleRatio);
        height = this.gameObject.GetComponent<RectTransform>().rect.height;

        if (height < fMinHeight)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);

            height = fMinHeight;
            // x holds a vertical offset here. Example: old height 300, minimum 100 and scale 1
            // give -100, lowering the centre by half the lost height so the bottom edge does not
            // move.
            x = -(fOldHeight - height) / 2f * fScaleRatio;
            this.gameObject.transform.position = v3OldPosition + new Vector3(0, x, 0);

        }
        else if (height > fMaxHeight)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);

            height = fMaxHeight;
            // Against the maximum the offset turns positive and raises the centre by half the
            // gained height.
            x = -(fOldHeight - height) / 2f * fScaleRatio;
            this.gameObject.transform.position = v3OldPosition + new Vector3(0, x, 0);
        }
        else
        {
            //正常放大缩小格子：Scale / 2 修正缩小时鼠标放大缩小会和格子不重合的BUG。
            x = (Input.mousePosition.y - v3MouseWhenDown.y) / 2f;
            // Half the vertical travel moves the centre, so the bottom edge keeps its screen
            // position while the top follows the mouse.
            this.gameObject.transform.position = v3OldPosition + new Vector3(0, x, 0);
        }
    }

    /// <summary>
    /// Handles the bottom edge. Downward travel lowers mousePosition.y, so subtracting the travel
    /// grows the height while the top edge stays fixed.
    /// </summary>
    public void PanelSizeControlBottomDrag()
    {
        float fScaleRatio;
        float x;
        float height;

        fScaleRatio = this.gameObject.transform.lossyScale.y;
        isDraging = true;

        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fOldHeight - (Input.mousePosition.y - v3MouseWhenDown.y) / fScaleRatio);
        height = this.gameObject.GetComponent<RectTransform>().rect.height;

        // Of the four edge handlers, only this one also lifts a too-narrow width to fMinWidth.
        // This check runs first, and the height write below reads the corrected width back.
        if (this.gameObject.GetComponent<RectTransform>().rect.width < fMinWidth)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
        }

        if (height < fMinHeight)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);

            height = fMinHeight;
            // The integer 2 still gives float division because fOldHeight is a float. The positive
            // offset raises the centre so the top edge stays in place.
            x = (fOldHeight - height) / 2 * fScaleRatio;
            this.gameObject.transform.position = v3OldPosition + new Vector3(0, x, 0);
        }
        else if (height > fMaxHeight)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);

            height = fMaxHeight;
            // The maximum case makes the offset negative, lowering the centre by half the gained
            // height.
            x = (fOldHeight - height) / 2f * fScaleRatio;
            this.gameObject.transform.position = v3OldPosition + new Vector3(0, x, 0);
        }
        else
        {
            //正常放大缩小格子：Scale / 2 修正缩小时鼠标放大缩小会和格子不重合的BUG。
            x = (Input.mousePosition.y - v3MouseWhenDown.y) / 2f;
            // Downward travel of 40 pixels grows the height by 40 screen pixels and lowers the
            // centre by 20, keeping the top edge still.
            this.gameObject.transform.position = v3OldPosition + new Vector3(0, x, 0);
        }
    }

    /// <summary>
    /// Handles the left-top corner, combining the left-edge width rule with the top-edge height
    /// rule. One scale factor, lossyScale.x, serves both axes. Nine branches pair width clamped
    /// low, clamped high or free with the same three cases for height, and each branch writes the
    /// position once with both offsets.
    /// </summary>
    public void PanelSizeControlLT()
    {
        float fScaleRatio;
        float x, y;
        float width;
        float height;

        fScaleRatio = this.gameObject.transform.lossyScale.x;
        isDraging = true;
        // Both dimensions are set in one write and then read back separately for the checks.
        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(
            fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) / fScaleRatio,
            fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) / fScaleRatio);
        width = this.gameObject.GetComponent<RectTransform>().rect.width;
        height = this.gameObject.GetComponent<RectTransform>().rect.height;

        if (width < fMinWidth)
        {
            // The width clamp writes back the height as it stands. The height clamp that follows
            // reads rect.width after this write, so the clamped width survives the second
            // sizeDelta assignment.
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            width = fMinWidth;

            // A positive offset keeps the right edge fixed, as in the left-edge handler.
            x = (fOldWidth - width) / 2f * fScaleRatio;

            if (height < fMinHeight)
            {
                //min height

                this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
                height = fMinHeight;

                // Negative for a shrink, keeping the bottom edge fixed as in the top-edge handler.
                y = -(fOldHeight - height) / 2f * fScaleRatio;

                this.gameObject.transform.position = v3OldPosition + new Vector3(x, y, 0);
            }
            else if (height > fMaxHeight)
            {
                //max height

                this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
                height = fMaxHeight;

                y = -(fOldHeight - height) / 2f * fScaleRatio;
                this.gameObject.transform.position = v3OldPosition + new Vector3(x, y, 0);
            }
            else
            {
                //正常放大缩小格子：Scale / 2 修正缩小时鼠标放大缩小会和格子不重合的BUG。
                y = (Input.mousePosition.y - v3MouseWhenDown.y) / 2f;

                this.gameObject.transform.position = v3OldPosition + new Vector3(x, y, 0);
            }

        }
        else if (width > fMaxWidth)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(
                fMaxWidth,
                this.gameObject.GetComponent<RectTransform>().rect.height);

            width = fMaxWidth;

            // With the maximum, fOldWidth minus width is negative, so the centre moves left and
            // the right edge still holds.
            x = (fOldWidth - width) / 2f * fScaleRatio;

            if (height < fMinHeight)
            {
                //min height

                this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
                height = fMinHeight;

                y = -(fOldHeight - height) / 2f * fScaleRatio;
                this.gameObject.transform.position = v3OldPosition + new Vector3(x, y, 0);
            }
            else if (height > fMaxHeight)
            {
                //max height

                this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
                height = fMaxHeight;

                y = -(fOldHeight - height) / 2f * fScaleRatio;
                this.gameObject.transform.position = v3OldPosition + new Vector3(x, y, 0);
            }
            else
            {
                //正常放大缩小格子：Scale / 2 修正缩小时鼠标放大缩小会和格子不重合的BUG。
                y = (Input.mousePosition.y - v3MouseWhenDown.y) / 2f;

                this.gameObject.transform.position = v3OldPosition + new Vector3(x, y, 0);
            }
        }
        else
        {
            //正常放大缩小格子：Scale / 2 修正缩小时鼠标放大缩小会和格子不重合的BUG。
            x = (Input.mousePosition.x - v3MouseWhenDown.x) / 2f;

            // Width is free here, so x is half the horizontal travel in screen pixels and only the
            // height can still be clamped.
            if (height < fMinHeight)
            {
                //min height

                this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
                height = fMinHeight;

                y = -(fOldHeight - height) / 2f * fScaleRatio;
                this.gameObject.transform.position = v3OldPosition + new Vector3(x, y, 0);
            }
            else if (height > fMaxHeight)
            {
                //max height

                this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
                height = fMaxHeight;

                y = -(fOldHeight - height) / 2f * fScaleRatio;
                this.gameObject.transform.position = v3OldPosition + new Vector3(x, y, 0);
            }
            else
            {
                y = (Input.mousePosition.y - v3MouseWhenDown.y) / 2f;

                // With both dimensions free the centre moves half the mouse travel on each axis,
                // so the right and bottom edges stay where they were.
                this.gameObject.transform.position = v3OldPosition + new Vector3(x, y, 0);
            }
        }

    }

    /// <summary>
    /// Handles the left-bottom corner, combining the left-edge width rule with the bottom-edge
    /// height rule. lossyScale.x again scales both axes, and the shrink offsets are positive on
    /// both axes, holding the right and top edges.
    /// </summary>
    public void PanelSizeControlLB()
    {
        float fScaleRatio;
        float x, y;
        float width;
        float height;

        fScaleRatio = this.gameObject.transform.lossyScale.x;
        isDraging = true;
        // Example: moving the mouse by (-30, -20) at scale 1 from 400 by 300 asks for 430 by 320.
        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(
            fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) / fScaleRatio,
            fOldHeight - (Input.mousePosition.y - v3MouseWhenDown.y) / fScaleRatio);
        width = this.gameObject.GetComponent<RectTransform>().rect.width;
        height = this.gameObject.GetComponent<RectTransform>().rect.height;

        if (width < fMinWidth)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            width = fMinWidth;

            x = (fOldWidth - width) / 2f * fScaleRatio;

            if (height < fMinHeight)
            {
                //min height

                this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
                height = fMinHeight;

                // Example: old height 300, minimum 100 and scale 1 give y = 100, raising the
                // centre so the top edge stays.
                y = (fOldHeight - height) / 2f * fScaleRatio;
                this.gameObject.transform.position = v3OldPosition + new Vector3(x, y, 0);
            }
            else if (height > fMaxHeight)
            {
                //max height

                this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
                height = fMaxHeight;

                y = (fOldHeight - height) / 2f * fScaleRatio;
                this.gameObject.transform.position = v3OldPosition + new Vector3(x, y, 0);
            }
            else
            {
                //正常放大缩小格子：Scale / 2 修正缩小时鼠标放大缩小会和格子不重合的BUG。
                y = (Input.mousePosition.y - v3MouseWhenDown.y) / 2f;

                this.gameObject.transform.position = v3OldPosition + new Vector3(x, y, 0);
            }
        }
        else if (width > fMaxWidth)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(
                fMaxWidth,
                this.gameObject.GetComponent<RectTransform>().rect.height);

            width = fMaxWidth;

            // Against the maximum, fOldWidth minus width is negative, so x moves the centre left
            // and the right edge holds.
            x = (fOldWidth - width) / 2f * fScaleRatio;

            if (height < fMinHeight)
            {
                //min height

                this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
                height = fMinHeight;

                y = (fOldHeight - height) / 2f * fScaleRatio;
                this.gameObject.transform.position = v3OldPosition + new Vector3(x, y, 0);
            }
            else if (height > fMaxHeight)
            {
                //max height

                this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
                height = fMaxHeight;

                y = (fOldHeight - height) / 2f * fScaleRatio;
                this.gameObject.transform.position = v3OldPosition + new Vector3(x, y, 0);
            }
            else
            {
                //正常放大缩小格子：Scale / 2 修正缩小时鼠标放大缩小会和格子不重合的BUG。
                y = (Input.mousePosition.y - v3MouseWhenDown.y) / 2f;

                this.gameObject.transform.position = v3OldPosition + new Vector3(x, y, 0);
            }
        }
        else
        {
            //正常放大缩小格子：Scale / 2 修正缩小时鼠标放大缩小会和格子不重合的BUG。
            x = (Input.mousePosition.x - v3MouseWhenDown.x) / 2f;

            if (height < fMinHeight)
            {
                //min height

                this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
                height = fMinHeight;

                y = (fOldHeight - height) / 2f * fScaleRatio;
                this.gameObject.transform.position = v3OldPosition + new Vector3(x, y, 0);
            }
            else if (height > fMaxHeight)
            {
                //max height

                this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
                height = fMaxHeight;

                y = (fOldHeight - height) / 2f * fScaleRatio;
                this.gameObject.transform.position = v3OldPosition + new Vector3(x, y, 0);
            }
            else
            {
                y = (Input.mousePosition.y - v3MouseWhenDown.y) / 2f;

                // Free on both axes, the centre follows half the travel; the panel grows down and
                // left while the top-right corner stays put.
                this.gameObject.transform.position = v3OldPosition + new Vector3(x, y, 0);
            }
        }
    }

    /// <summary>
    /// Handles the right-top corner, combining the right-edge width rule with the top-edge height
    /// rule. Shrink offsets are negative on both axes, holding the left and bottom edges.
    /// </summary>
    public void PanelSizeControlRT()
    {
        float fScaleRatio;
        float x, y;
        float width;
        float height;

        fScaleRatio = this.gameObject.transform.lossyScale.x;
        isDraging = true;
        // Example: moving the mouse by (+50, +40) at scale 1 from 400 by 300 asks for 450 by 340.
        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(
            fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x) / fScaleRatio,
            fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) / fScaleRatio);
        width = this.gameObject.GetComponent<RectTransform>().rect.width;
        height = this.gameObject.GetComponent<RectTransform>().rect.height;

        if (width < fMinWidth)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            width = fMinWidth;

            // Example: old width 400 clamped to a minimum of 250 at scale 2 gives x = -150 screen
            // pixels, which keeps the left edge in place.
            x = -(fOldWidth - width) / 2f * fScaleRatio;

            if (height < fMinHeight)
            {
                //min height

                this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
                height = fMinHeight;

                y = -(fOldHeight - height) / 2f * fScaleRatio;
                this.gameObject.transform.position = v3OldPosition + new Vector3(x, y, 0);
            }
            else if (height > fMaxHeight)
            {
                //max height

                this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
                height = fMaxHeight;

                y = -(fOldHeight - height) / 2f * fScaleRatio;
                this.gameObject.transform.position = v3OldPosition + new Vector3(x, y, 0);
            }
            else
            {
                //正常放大缩小格子：Scale / 2 修正缩小时鼠标放大缩小会和格子不重合的BUG。
                y = (Input.mousePosition.y - v3MouseWhenDown.y) / 2f;

                this.gameObject.transform.position = v3OldPosition + new Vector3(x, y, 0);
            }

        }
        else if (width > fMaxWidth)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(
                fMaxWidth,
                this.gameObject.GetComponent<RectTransform>().rect.height);

            width = fMaxWidth;


            // With the maximum the difference is negative, so x turns positive and the centre
            // moves right.
            x = -(fOldWidth - width) / 2f * fScaleRatio;


            if (height < fMinHeight)
            {
                //min height

                this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
                height = fMinHeight;

                y = -(fOldHeight - height) / 2f * fScaleRatio;
                this.gameObject.transform.position = v3OldPosition + new Vector3(x, y, 0);
            }
            else if (height > fMaxHeight)
            {
                //max height

                this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
                height = fMaxHeight;

                y = -(fOldHeight - height) / 2f * fScaleRatio;
                this.gameObject.transform.position = v3OldPosition + new Vector3(x, y, 0);
            }
            else
            {
                //正常放大缩小格子：Scale / 2 修正缩小时鼠标放大缩小会和格子不重合的BUG。
                y = (Input.mousePosition.y - v3MouseWhenDown.y) / 2f;

                this.gameObject.transform.position = v3OldPosition + new Vector3(x, y, 0);
            }
        }
        else
        {
            //正常放大缩小格子：Scale / 2 修正缩小时鼠标放大缩小会和格子不重合的BUG。
            x = (Input.mousePosition.x - v3MouseWhenDown.x) / 2f;

            if (height < fMinHeight)
            {
                //min height

                this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
                height = fMinHeight;

                y = -(fOldHeight - height) / 2f * fScaleRatio;
                this.gameObject.transform.position = v3OldPosition + new Vector3(x, y, 0);
            }
            else if (height > fMaxHeight)
            {
                //max height

                this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
                height = fMaxHeight;

                y = -(fOldHeight - height) / 2f * fScaleRatio;
                this.gameObject.transform.position = v3OldPosition + new Vector3(x, y, 0);
            }
            else
            {
                y = (Input.mousePosition.y - v3MouseWhenDown.y) / 2f;

                // Free on both axes, the centre moves half the travel, so the panel grows up and
                // right from a fixed bottom-left corner.
                this.gameObject.transform.position = v3OldPosition + new Vector3(x, y, 0);
            }
        }
    }

    /// <summary>
    /// Handles the right-bottom corner, combining the right-edge width rule with the bottom-edge
    /// height rule. A shrink gives a negative x offset and a positive y offset, holding the left
    /// and top edges.
    /// </summary>
    public void PanelSizeControlRB()
    {
        float fScaleRatio;
        float x, y;
        float width;
        float height;

        fScaleRatio = this.gameObject.transform.lossyScale.x;
        isDraging = true;
        // Example: moving the mouse by (+20, -10) at scale 1 from 400 by 300 asks for 420 by 310.
        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(
            fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x) / fScaleRatio,
            fOldHeight - (Input.mousePosition.y - v3MouseWhenDown.y) / fScaleRatio);
        width = this.gameObject.GetComponent<RectTransform>().rect.width;
        height = this.gameObject.GetComponent<RectTransform>().rect.height;

        if (width < fMinWidth)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, this.gameObject.GetComponent<RectTransform>().rect.height);
            width = fMinWidth;
            x = -(fOldWidth - width) / 2f * fScaleRatio;

            if (height < fMinHeight)
            {
                //min height

                this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
                height = fMinHeight;

                // Example: old height 300, minimum 120 and scale 1 give y = 90, raising the centre
                // so the top edge stays.
                y = (fOldHeight - height) / 2f * fScaleRatio;
                this.gameObject.transform.position = v3OldPosition + new Vector3(x, y, 0);
            }
            else if (height > fMaxHeight)
            {
                //max height

                this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
                height = fMaxHeight;

                y = (fOldHeight - height) / 2f * fScaleRatio;
                this.gameObject.transform.position = v3OldPosition + new Vector3(x, y, 0);
            }
            else
            {
                //正常放大缩小格子：Scale / 2 修正缩小时鼠标放大缩小会和格子不重合的BUG。
                y = (Input.mousePosition.y - v3MouseWhenDown.y) / 2f;

                this.gameObject.transform.position = v3OldPosition + new Vector3(x, y, 0);
            }
        }
        else if (width > fMaxWidth)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(
                fMaxWidth,
                this.gameObject.GetComponent<RectTransform>().rect.height);

            width = fMaxWidth;

            // Against the maximum, x comes out positive and moves the centre right by half the
            // gained width.
            x = -(fOldWidth - width) / 2f * fScaleRatio;

            if (height < fMinHeight)
            {
                //min height

                this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
                height = fMinHeight;

                y = (fOldHeight - height) / 2f * fScaleRatio;
                this.gameObject.transform.position = v3OldPosition + new Vector3(x, y, 0);
            }
            else if (height > fMaxHeight)
            {
                //max height

                this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
                height = fMaxHeight;

                // A negative offset here lowers the centre by half the gained height while the top
                // edge holds.
                y = (fOldHeight - height) / 2f * fScaleRatio;
                this.gameObject.transform.position = v3OldPosition + new Vector3(x, y, 0);
            }
            else
            {
                //正常放大缩小格子：Scale / 2 修正缩小时鼠标放大缩小会和格子不重合的BUG。
                y = (Input.mousePosition.y - v3MouseWhenDown.y) / 2f;

                this.gameObject.transform.position = v3OldPosition + new Vector3(x, y, 0);
            }
        }
        else
        {
            //正常放大缩小格子：Scale / 2 修正缩小时鼠标放大缩小会和格子不重合的BUG。
            x = (Input.mousePosition.x - v3MouseWhenDown.x) / 2f;

            if (height < fMinHeight)
            {
                //min height

                this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
                height = fMinHeight;

                y = (fOldHeight - height) / 2f * fScaleRatio;
                this.gameObject.transform.position = v3OldPosition + new Vector3(x, y, 0);
            }
            else if (height > fMaxHeight)
            {
                //max height

                this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
                height = fMaxHeight;

                y = (fOldHeight - height) / 2f * fScaleRatio;
                this.gameObject.transform.position = v3OldPosition + new Vector3(x, y, 0);
            }
            else
            {
                y = (Input.mousePosition.y - v3MouseWhenDown.y) / 2f;

                // With dx = 20 and dy = -10 the centre moves by (10, -5) while the size grows by
                // (20, 10), so the left and top edges stay under their original positions.
                this.gameObject.transform.position = v3OldPosition + new Vector3(x, y, 0);
            }
        }

    }
}
