/*
 * Makes a UI panel act as a focusable, closable window whose four edges and four corners resize it
 * with the mouse. Each resize writes RectTransform.sizeDelta and moves transform.position so the
 * side opposite the handle stays in place. On Start the panel saves whichever panel held
 * Lab3D.gmePanelControlDown and takes that slot, and OnDisable hands it back. A resize gesture
 * needs PanelSizeControlDown first, because every drag handler works from the size, pointer and
 * position it snapshots, and OnEndDrag closes the gesture. Each frame, Update tests whether a
 * fresh left click fell inside the panel and applies the shared form scale when Lab3D.isReSized is
 * set.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public partial class phy_gao_009_PanelShow_S : MonoBehaviour
{
    /// <summary>
    /// Set in Start from a lookup of a child whose name starts with "Panel_T"; nothing else in this
    /// class reads it.
    /// </summary>
    public GameObject gmePanelTitle;
    /// <summary>
    /// Whatever Lab3D.gmePanelControlDown held when this panel started; OnDisable puts it back only
    /// if this panel still holds the slot.
    /// </summary>
    public GameObject gmeParent;
    /// <summary>
    /// Armed by Update after its own FixedUpdate call and cleared by whichever FixedUpdate run
    /// comes next. The click-bounds test therefore runs once per arming, however many physics steps
    /// fall in a frame.
    /// </summary>
    public bool isCanFixedUpdate;
    /// <summary>
    /// Width and height captured by PanelSizeControlDown when a resize starts. Each drag computes
    /// the new size from this snapshot plus or minus the pointer travel since the press, never from
    /// the size of the previous call.
    /// </summary>
    public float fOldWidth;
    public float fOldHeight;
    /// <summary>
    /// Size limits in local RectTransform units, the same units as sizeDelta before lossyScale is
    /// applied. Nothing in this class assigns them, so they keep their serialized values.
    /// </summary>
    public float fMinWidth;
    public float fMinHeight;
    public float fMaxWidth;
    public float fMaxHeight;
    /// <summary>
    /// All four are replaced in Awake. Texture1 serves the LT and RB corners, texture3 the RT and
    /// LB corners, texture2 the top and bottom edges, and texture4 the left and right edges.
    /// </summary>
    public Texture2D cursorTexture1;
    public Texture2D cursorTexture2;
    public Texture2D cursorTexture3;
    public Texture2D cursorTexture4;
    /// <summary>
    /// Set on every drag call and cleared only by OnEndDrag. While it is true,
    /// PanelSizeControlCursorExit leaves the resize cursor in place, so the cursor keeps its shape
    /// when the pointer leaves the thin handle mid-drag.
    /// </summary>
    public bool isDraging;
    /// <summary>
    /// World position of the panel and screen mouse position at the press. Drags set the position
    /// to v3OldPosition plus an offset instead of adding to the current position, so each call
    /// overwrites the previous one.
    /// </summary>
    Vector3 v3OldPosition, v3MouseWhenDown;

    void Awake()
    {
        // Resources paths carry no file extension. A missing asset, or one that is not a
        // Texture2D, gives null through the as cast, and SetCursor with null shows the default
        // cursor.
        cursorTexture1 = Resources.Load("UI_Textures/UICursor_LTRB_1") as Texture2D;
        cursorTexture2 = Resources.Load("UI_Textures/UICursor_T-B_1") as Texture2D;
        cursorTexture3 = Resources.Load("UI_Textures/UICursor_RTLB_1") as Texture2D;
        cursorTexture4 = Resources.Load("UI_Textures/UICursor_L-R_1") as Texture2D;
    }

    void Start()
    {
        // The order in Start matters: the current holder of the shared slot is copied into
        // gmeParent before this panel claims it. Each panel thus remembers the one that had focus
        // before it.
        gmePanelTitle = Lab3D.GetChildGameObjectStartsWith(gameObject, "Panel_T");
        gmeParent = Lab3D.gmePanelControlDown;
        Lab3D.gmePanelControlDown = gameObject;
    }

    /// <summary>
    /// Sets Lab3D.isMouseCtrlButton when the left button went down this frame inside the panel's
    /// screen rectangle. Unity calls this method on physics steps, and Update also calls it
    /// directly.
    /// </summary>
    void FixedUpdate()
    {
        RectTransform rtSelf;
        float fScale;

        rtSelf = gameObject.GetComponent<RectTransform>();
        // The x scale serves both axes of the bounds test below.
        fScale = transform.lossyScale.x;
        if (isCanFixedUpdate)
        {
            // The flag is cleared before the button check, so a later physics step in the same
            // frame skips the test even when no click happened.
            isCanFixedUpdate = false;
            if (Input.GetMouseButtonDown(0))
            {
                rtSelf = gameObject.GetComponent<RectTransform>();

                // The rectangle is centred on transform.position, which assumes a centred pivot,
                // and its half-extents are the rect size times the scale over two. For example, x
                // 400, width 200 and scale 1.5 give a half-width of 150, so clicks from 250 to 550
                // pass. Points exactly on an edge count as inside.
                if (Input.mousePosition.x < transform.position.x - rtSelf.rect.width * fScale / 2)
                {
                    return;
                }
                if (Input.mousePosition.x > transform.position.x + rtSelf.rect.width * fScale / 2)
                {
                    return;
                }

                if (Input.mousePosition.y < transform.position.y - rtSelf.rect.height * fScale / 2)
                {
                    return;
                }
                if (Input.mousePosition.y > transform.position.y + rtSelf.rect.height * fScale / 2)
                {
                    return;
                }

                // Only a click that passes all four side checks reaches this line.
                Lab3D.isMouseCtrlButton = true;
            }
        }
    }

    void Update()
    {
        // On a frame with no physics step the flag is still set, so the click test runs here once.
        FixedUpdate();
        // Update re-arms the flag every frame. Between two Updates the test then runs once, in the
        // first physics step of the next frame or in the direct call at the top of the next
        // Update.
        isCanFixedUpdate = true;
        // Nothing in this class clears isReSized, so while it stays true the scale is rewritten
        // every frame. All three axes get PanelFormScaleBase / PanelFormScale; base 1 and form
        // scale 1.25 give 0.8. Every drag reads lossyScale, so resizing follows the new scale at
        // once.
        if (Lab3D.isReSized == true)
        {
            gameObject.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
        }
    }

    void OnDisable()
    {
        // Restores the panel that was active before this one, if this panel still holds focus.
        // Destroy in OnClose and OnCancel also passes through here.
        if (Lab3D.gmePanelControlDown == gameObject)
            Lab3D.gmePanelControlDown = gmeParent;
    }

    public void OnMouseDown()
    {
        // Clicking makes this the focused panel no matter where it sits in the chain. gmeParent is
        // left as it is, so on disable focus returns to the panel that preceded this one at Start.
        Lab3D.gmePanelControlDown = gameObject;
        Lab3D.isPanelControlDown = true;
        Lab3D.isMouseCtrlButton = true;
    }

    public void OnMouseUp()
    {
        // Only isPanelControlDown is cleared; focus and isMouseCtrlButton keep their values.
        Lab3D.isPanelControlDown = false;
    }

    public void NoMove()
    {
        // Sets only the shared flag, the same one that the click test, PanelSizeControlDown and
        // the drag handlers set.
        Lab3D.isMouseCtrlButton = true;
    }

    public void OnClose()
    {
        // OnClose and OnCancel behave the same way and remove the whole panel GameObject, children
        // included.
        Destroy(gameObject);
    }

    public void OnCancel()
    {
        Destroy(gameObject);
    }

    public void OnEndDrag()
    {
        // Clears isDraging so the exit handler can reset the cursor again, and restores the system
        // cursor here, since the pointer may no longer be over a handle to trigger the exit.
        isDraging = false;
        Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
    }

    public void PanelSizeControlLeftEnter()
    {
        // The hotspot is the texture pixel that acts as the click point. The left and right
        // handles share texture4 but use x hotspots 64 and 45, and top and bottom mirror this on y
        // with texture2.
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
        // Corners pair by diagonal: LT and RB share texture1, RT and LB share texture3. LT and RT
        // use hotspot (50,50), LB and RB use (32,32).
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
        // Resets to the default cursor unless a resize is in progress; OnEndDrag does the reset
        // when the drag finishes.
        if (isDraging == false)
        {
            Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
        }
    }

    public void PanelSizeControlDown()
    {
        //old data
        fOldWidth = gameObject.GetComponent<RectTransform>().rect.width;
        fOldHeight = gameObject.GetComponent<RectTransform>().rect.height;
        // This must run at the start of every resize gesture. Every drag handler measures pointer
        // travel from v3MouseWhenDown and size from fOldWidth and fOldHeight, so without it a drag
        // would reuse the previous gesture's snapshot.
        v3MouseWhenDown = Input.mousePosition;

        v3OldPosition = gameObject.transform.position;

        Lab3D.isMouseCtrlButton = true;
    }

    //Left Side
    public void PanelSizeControlLeftDrag()
    {
        // The left edge follows the pointer while the right edge stays fixed. Width is fOldWidth
        // minus the pointer's x travel divided by lossyScale.x, turning screen pixels into local
        // units. The centre then moves by half the width lost, converted back to pixels. Example:
        // fOldWidth 300, scale 2 and the pointer 40 px right give width 280 and fX = 20 / 2 * 2 =
        // 20. The right edge, at centre + 280 * 2 / 2, stays where it was.
        float s_fScale;
        float fWidth, fHeight;
        float fX;
        Rect rectNow;

        s_fScale = gameObject.transform.lossyScale.x;
        fWidth = gameObject.GetComponent<RectTransform>().rect.width;
        fHeight = gameObject.GetComponent<RectTransform>().rect.height;
        isDraging = true;

        //basic standard
        if (Input.mousePosition.x >= v3MouseWhenDown.x)
        {
            // The pointer is at or right of the press point, so the panel narrows. The shared flag
            // is set only in this direction.
            Lab3D.isMouseCtrlButton = true;
            // True while the panel is no wider than the snapshot. The else arm covers a panel that
            // widened earlier in this gesture and is now narrowing back.
            if (fOldWidth >= fWidth)
            {
                fWidth = (fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) / s_fScale);

                fX = (fOldWidth - fWidth) / 2 * (s_fScale);
                // Below fMinWidth nothing is written, so the panel keeps the last size that
                // passed.
                if (fWidth >= fMinWidth)
                {
                    gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fWidth, gameObject.GetComponent<RectTransform>().rect.height);
                    gameObject.transform.position = v3OldPosition + new Vector3(fX, 0, 0);
                }
            }
            else
            {
                // Here the minimum is checked on the current width before the new one is computed.
                // Once the current width is below fMinWidth, the else arm sets fMinWidth and
                // leaves the position unchanged.
                if (fWidth >= fMinWidth)
                {
                    fWidth = (fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) / s_fScale);

                    fX = (fOldWidth - fWidth) / 2 * (s_fScale);

                    gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fWidth, gameObject.GetComponent<RectTransform>().rect.height);
                    gameObject.transform.position = v3OldPosition + new Vector3(fX, 0, 0);

                }
                else
                {
                    gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, gameObject.GetComponent<RectTransform>().rect.height);
                }
            }
        }
        //exception standard
        else
        {
            // Mouse left of the press point: the width follows the mouse delta, capped at
            // fMaxWidth. The centre shifts by half the growth so the right edge holds.
            fWidth = (gameObject.GetComponent<RectTransform>().rect.width);
            // If the current width already exceeds fMaxWidth, the else arm keeps that width and
            // only recentres from it.
            if (fWidth <= fMaxWidth)
            {
                // Example: fOldWidth 300, scale 1, fMaxWidth 350 and the pointer 80 px left. 300 +
                // 80 = 380 is capped to 350 and fX = -25, so the centre moves 25 px left and the
                // right edge holds.
                fWidth = Mathf.Min(fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) / s_fScale, fMaxWidth);
                fX = (fOldWidth - fWidth) / 2 * (s_fScale);
                gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fWidth, gameObject.GetComponent<RectTransform>().rect.height);
                gameObject.transform.position = v3OldPosition + new Vector3(fX, 0, 0);
            }
            else
            {
                fX = (fOldWidth - fWidth) / 2 * (s_fScale);
                gameObject.transform.position = v3OldPosition + new Vector3(fX, 0, 0);
            }
        }
    }

    //Right Side
    public void PanelSizeControlRightDrag()
    {
        // Mirror of the left-edge drag: the right edge follows the pointer while the left edge
        // stays. Width is fOldWidth plus the x travel over lossyScale.x, and fX = (new - old) / 2
        // * scale. Example: fOldWidth 200, scale 1 and the pointer 60 px right give width 260 and
        // fX = 30, so the left edge stays at the old centre - 100.
        float fWidth, fHeight;
        float s_fScale;
        float fX;
        Rect rectNow;

        s_fScale = gameObject.transform.lossyScale.x;
        fWidth = gameObject.GetComponent<RectTransform>().rect.width;
        fHeight = gameObject.GetComponent<RectTransform>().rect.height;
        isDraging = true;

        //standard
        if (Input.mousePosition.x >= v3MouseWhenDown.x)
        {
            // The pointer is at or right of the press point, so the panel widens.
            Lab3D.isMouseCtrlButton = true;
            if (fOldWidth >= fWidth)
            {
                rectNow = gameObject.GetComponent<RectTransform>().rect;
                fWidth = rectNow.width;
                fHeight = rectNow.height;

                // sizeDelta is written first and the width is read back from rect, so the cap test
                // below sees the width just applied.
                gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x) / s_fScale, gameObject.GetComponent<RectTransform>().rect.height);
                fWidth = gameObject.GetComponent<RectTransform>().rect.width;
                fX = -(fOldWidth - fWidth) / 2 * (s_fScale);
                if (fWidth <= fMaxWidth)
                {
                    gameObject.transform.position = v3OldPosition + new Vector3(fX, 0, 0);
                }
                else
                {
                    fWidth = fMaxWidth;
                    gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, gameObject.GetComponent<RectTransform>().rect.height);
                    gameObject.transform.position = v3OldPosition + new Vector3(fX, 0, 0);
                }
            }
            else
            {
                // The panel is already wider than the snapshot. This arm recentres from the
                // current width and only clamps it to fMaxWidth; it takes no width from the
                // pointer.
                fX = -(fOldWidth - fWidth) / 2 * (s_fScale);
                if (fWidth <= fMaxWidth)
                {
                    gameObject.transform.position = v3OldPosition + new Vector3(fX, 0, 0);
                }
                else
                {
                    fWidth = fMaxWidth;
                    gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMaxWidth, gameObject.GetComponent<RectTransform>().rect.height);
                    gameObject.transform.position = v3OldPosition + new Vector3(fX, 0, 0);
                }
            }
        }
        //exception
        else
        {
            // The pointer is left of the press point, so the panel narrows toward fMinWidth.
            fWidth = (gameObject.GetComponent<RectTransform>().rect.width);
            if (fWidth >= fMinWidth)
            {
                fWidth = (fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x) / s_fScale);

                //Lock
                if (fWidth < fMinWidth)
                {
                    // A width that would drop under fMinWidth is pinned to it, and the centre is
                    // placed so the left edge stays. Example: fOldWidth 200, fMinWidth 120, scale
                    // 1 and the pointer 100 px left give 100 < 120, so the width becomes 120 and
                    // fX = -40.
                    fWidth = fMinWidth;
                    fX = -(fOldWidth - fWidth) / 2 * (s_fScale);
                    gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, gameObject.GetComponent<RectTransform>().rect.height);
                    gameObject.transform.position = v3OldPosition + new Vector3(fX, 0, 0);
                }
                else
                {
                    fX = -(fOldWidth - fWidth) / 2 * (s_fScale);
                    gameObject.transform.position = v3OldPosition + new Vector3(fX, 0, 0);
                }
            }
            else
            {
                // The current width is already under the minimum, so it is raised to fMinWidth
                // without moving the panel.
                fWidth = fMinWidth;
                gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, gameObject.GetComponent<RectTransform>().rect.height);
            }
        }

    }


    //Top Side
    public void PanelSizeControlTopDrag()
    {
        // Vertical counterpart of the right-edge drag, using lossyScale.y. Screen y grows upward,
        // so moving the pointer up raises the top edge while the bottom edge stays. Height is
        // fOldHeight plus the y travel over scale, and fY = (new - old) / 2 * scale. Example:
        // fOldHeight 150, scale 1 and the pointer 30 px up give height 180 and fY = 15, so the
        // bottom edge stays at the old centre - 75.
        float fWidth, fHeight;
        float s_fScale;
        float fY;
        Rect rectNow;

        s_fScale = gameObject.transform.lossyScale.y;
        fWidth = gameObject.GetComponent<RectTransform>().rect.width;
        fHeight = gameObject.GetComponent<RectTransform>().rect.height;
        isDraging = true;

        //standard
        if (Input.mousePosition.y >= v3MouseWhenDown.y)
        {
            // The pointer is at or above the press point, so the panel grows upward.
            Lab3D.isMouseCtrlButton = true;
            if (fOldHeight >= fHeight)
            {
                rectNow = gameObject.GetComponent<RectTransform>().rect;
                fWidth = rectNow.width;
                fHeight = rectNow.height;

                // Written first and read back, so the cap test checks the height just applied.
                gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) / s_fScale);
                fHeight = gameObject.GetComponent<RectTransform>().rect.height;
                fY = -(fOldHeight - fHeight) / 2 * (s_fScale);
                if (fHeight <= fMaxHeight)
                {
                    gameObject.transform.position = v3OldPosition + new Vector3(0, fY, 0);
                }
                else
                {
                    fHeight = fMaxHeight;
                    gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
                    gameObject.transform.position = v3OldPosition + new Vector3(0, fY, 0);
                }
            }
            else
            {
                // The panel is already taller than the snapshot. This arm recentres from the
                // current height and clamps to fMaxHeight; it takes no height from the pointer.
                fY = -(fOldHeight - fHeight) / 2 * (s_fScale);
                if (fHeight <= fMaxHeight)
                {
                    gameObject.transform.position = v3OldPosition + new Vector3(0, fY, 0);
                }
                else
                {
                    fHeight = fMaxHeight;
                    gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
                    gameObject.transform.position = v3OldPosition + new Vector3(0, fY, 0);
                }
            }
        }
        //exception
        else
        {
            // The pointer is below the press point, so the top edge comes down and the height
            // shrinks.
            fHeight = (gameObject.GetComponent<RectTransform>().rect.height);
            if (fHeight >= fMinHeight)
            {
                gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) / s_fScale);
                fHeight = gameObject.GetComponent<RectTransform>().rect.height;

                //Lock
                if (fHeight < fMinHeight)
                {
                    // Pinned to fMinHeight, with the centre placed from that height so the bottom
                    // edge stays where it was.
                    fHeight = fMinHeight;
                    gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
                    fY = -(fOldHeight - fHeight) / 2 * (s_fScale);
                    gameObject.transform.position = v3OldPosition + new Vector3(0, fY, 0);
                }
                else
                {
                    fY = -(fOldHeight - fHeight) / 2 * (s_fScale);
                    gameObject.transform.position = v3OldPosition + new Vector3(0, fY, 0);
                }
            }
            else
            {
                // The height is already under the minimum, so it is raised to fMinHeight without
                // moving the panel.
                fHeight = fMinHeight;
                gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            }
        }
    }

    //Bottom Side
    public void PanelSizeControlBottomDrag()
    {
        // The bottom edge follows the pointer while the top edge stays, and the signs flip
        // relative to the top drag. Moving down grows the panel, so height is fOldHeight minus the
        // y travel over lossyScale.y, and fY = (old - new) / 2 * scale is negative while growing.
        // Example: fOldHeight 150, scale 1 and the pointer 40 px down give height 190 and fY =
        // -20, so the top edge stays at the old centre + 75.
        float fWidth, fHeight;
        float s_fScale;
        float fY;
        Rect rectNow;

        s_fScale = gameObject.transform.lossyScale.y;
        fWidth = gameObject.GetComponent<RectTransform>().rect.width;
        fHeight = gameObject.GetComponent<RectTransform>().rect.height;
        isDraging = true;

        //standard
        if (Input.mousePosition.y <= v3MouseWhenDown.y)
        {
            // The pointer is at or below the press point, so the panel grows downward.
            Lab3D.isMouseCtrlButton = true;
            if (fOldHeight >= fHeight)
            {
                rectNow = gameObject.GetComponent<RectTransform>().rect;
                fWidth = rectNow.width;
                fHeight = rectNow.height;

                gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fOldHeight - (Input.mousePosition.y - v3MouseWhenDown.y) / s_fScale);
                fHeight = gameObject.GetComponent<RectTransform>().rect.height;
                fY = (fOldHeight - fHeight) / 2 * (s_fScale);
                if (fHeight <= fMaxHeight)
                {
                    gameObject.transform.position = v3OldPosition + new Vector3(0, fY, 0);
                }
                else
                {
                    fHeight = fMaxHeight;
                    gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
                    gameObject.transform.position = v3OldPosition + new Vector3(0, fY, 0);
                }
            }
            else
            {
                // The panel is already taller than the snapshot, so this arm recentres from the
                // current height and only clamps to fMaxHeight.
                fY = (fOldHeight - fHeight) / 2 * (s_fScale);
                if (fHeight <= fMaxHeight)
                {
                    gameObject.transform.position = v3OldPosition + new Vector3(0, fY, 0);
                }
                else
                {
                    fHeight = fMaxHeight;
                    gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMaxHeight);
                    gameObject.transform.position = v3OldPosition + new Vector3(0, fY, 0);
                }
            }
        }
        //exception
        else
        {
            // The pointer is above the press point, so the bottom edge rises and the height
            // shrinks.
            fHeight = (gameObject.GetComponent<RectTransform>().rect.height);
            if (fHeight >= fMinHeight)
            {
                gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fOldHeight - (Input.mousePosition.y - v3MouseWhenDown.y) / s_fScale);
                fHeight = gameObject.GetComponent<RectTransform>().rect.height;

                //Lock
                if (fHeight < fMinHeight)
                {
                    // Pinned to fMinHeight, with the centre placed from that height so the top
                    // edge holds.
                    fHeight = fMinHeight;
                    gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
                    fY = (fOldHeight - fHeight) / 2 * (s_fScale);
                    gameObject.transform.position = v3OldPosition + new Vector3(0, fY, 0);
                }
                else
                {
                    fY = (fOldHeight - fHeight) / 2 * (s_fScale);
                    gameObject.transform.position = v3OldPosition + new Vector3(0, fY, 0);
                }
            }
            else
            {
                // The height is already under the minimum, so it is raised to fMinHeight without
                // moving the panel.
                fHeight = fMinHeight;
                gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            }
        }
    }

    //Left&Top Side
    public void PanelSizeControlLT()
    {
        // Resizes from the top-left corner, using lossyScale.x for both axes. Width shrinks as the
        // pointer moves right (fOldWidth - dx/scale) and height grows as it moves up (fOldHeight +
        // dy/scale). While the panel is no larger than the snapshot on an axis, that axis uses the
        // plain snapshot formula. Otherwise both sizes are written, read back, and the other axis
        // is clamped to its limits. The fX and fY values set inside those arms are replaced before
        // use by half the raw screen travel.
        float fWidth, fHeight;
        float s_fScale;
        float fX, fY;
        Rect rectNow;

        s_fScale = gameObject.transform.lossyScale.x;
        fWidth = gameObject.GetComponent<RectTransform>().rect.width;
        fHeight = gameObject.GetComponent<RectTransform>().rect.height;
        isDraging = true;

        // Set unconditionally here, whereas the edge drags set it only when moving in one
        // direction.
        Lab3D.isMouseCtrlButton = true;
        // dx >= 0 in this arm, so the panel narrows from the left.
        if (Input.mousePosition.x >= v3MouseWhenDown.x)
        {
            if (fOldWidth >= fWidth)
            {
                fWidth = (fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) / s_fScale);
            }
            else
            {
                gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) / s_fScale, fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) / s_fScale);
                fWidth = gameObject.GetComponent<RectTransform>().rect.width;
                fHeight = gameObject.GetComponent<RectTransform>().rect.height;

                fX = (fOldWidth - fWidth) / 2 * (s_fScale);
                fY = -(fOldHeight - fHeight) / 2 * (s_fScale);
                if (fHeight < fMinHeight)
                {
                    fHeight = fMinHeight;
                }
                else if (fHeight > fMaxHeight)
                {
                    fHeight = fMaxHeight;
                }
            }

            // The height path mirrors the width path. Both arms add the y delta to the snapshot
            // height.
            if (fOldHeight >= fHeight)
            {
                fHeight = (fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) / s_fScale);
            }
            else
            {
                gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) / s_fScale, fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) / s_fScale);
                fWidth = gameObject.GetComponent<RectTransform>().rect.width;
                fHeight = gameObject.GetComponent<RectTransform>().rect.height;

                fX = (fOldWidth - fWidth) / 2 * (s_fScale);
                fY = -(fOldHeight - fHeight) / 2 * (s_fScale);
                if (fWidth < fMinWidth)
                {
                    fWidth = fMinWidth;
                }
                else if (fWidth > fMaxWidth)
                {
                    fWidth = fMaxWidth;
                }
            }


            // Only downward travel moves the centre, by half of it. At scale 1 a 40 px drop gives
            // height - 40 and fY = -20, which keeps the bottom edge fixed. Upward travel leaves
            // the centre's y alone.
            if (Input.mousePosition.y - v3MouseWhenDown.y < 0)
            {
                fY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;
            }
            else
            {
                fY = 0;
            }

            // Within this arm dx is never negative, so fX always ends at 0 and the centre keeps
            // its x while the width changes.
            if (Input.mousePosition.x - v3MouseWhenDown.x < 0)
            {
                fX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;
            }
            else
            {
                fX = 0;
            }

            // Width and height are written together once, then the position is set from the
            // press-time position plus both offsets.
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fWidth, fHeight);
            gameObject.transform.position = v3OldPosition + new Vector3(fX, fY, 0);

        }
        else
        {
            // dx < 0 here: the pointer moved left of the press and the panel widens from the left.
            if (fOldWidth >= fWidth)
            {
                fWidth = (fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) / s_fScale);
            }
            else
            {
                gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) / s_fScale, fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) / s_fScale);
                fWidth = gameObject.GetComponent<RectTransform>().rect.width;
                fHeight = gameObject.GetComponent<RectTransform>().rect.height;

                fX = (fOldWidth - fWidth) / 2 * (s_fScale);
                fY = -(fOldHeight - fHeight) / 2 * (s_fScale);
                if (fHeight < fMinHeight)
                {
                    fHeight = fMinHeight;
                }
                else if (fHeight > fMaxHeight)
                {
                    fHeight = fMaxHeight;
                }
            }

            if (fOldHeight >= fHeight)
            {
                fHeight = (fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) / s_fScale);
            }
            else
            {
                gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) / s_fScale, fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) / s_fScale);
                fWidth = gameObject.GetComponent<RectTransform>().rect.width;
                fHeight = gameObject.GetComponent<RectTransform>().rect.height;

                fX = (fOldWidth - fWidth) / 2 * (s_fScale);
                fY = -(fOldHeight - fHeight) / 2 * (s_fScale);
                if (fWidth < fMinWidth)
                {
                    fWidth = fMinWidth;
                }
                else if (fWidth > fMaxWidth)
                {
                    fWidth = fMaxWidth;
                }
            }


            // Both offsets are always half the travel in this arm, with no sign test. For example,
            // 60 px left and 20 px up give fX = -30 and fY = 10.
            fY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;

            fX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;


            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fWidth, fHeight);
            gameObject.transform.position = v3OldPosition + new Vector3(fX, fY, 0);
        }
    }

    //Right&Top Side
    public void PanelSizeControlRT()
    {
        // Top-right corner: width grows as the pointer moves right (fOldWidth + dx/scale) and
        // height grows as it moves up (fOldHeight + dy/scale). lossyScale.x serves both axes. The
        // structure matches the top-left corner, with the width sign and the x offset mirrored.
        float fWidth, fHeight;
        float s_fScale;
        float fX, fY;
        Rect rectNow;

        s_fScale = gameObject.transform.lossyScale.x;
        fWidth = gameObject.GetComponent<RectTransform>().rect.width;
        fHeight = gameObject.GetComponent<RectTransform>().rect.height;
        isDraging = true;

        Lab3D.isMouseCtrlButton = true;
        if (Input.mousePosition.x >= v3MouseWhenDown.x)
        {
            if (fOldWidth >= fWidth)
            {
                fWidth = (fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x) / s_fScale);
            }
            else
            {
                gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x) / s_fScale, fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) / s_fScale);
                fWidth = gameObject.GetComponent<RectTransform>().rect.width;
                fHeight = gameObject.GetComponent<RectTransform>().rect.height;

                fX = -(fOldWidth - fWidth) / 2 * (s_fScale);
                fY = -(fOldHeight - fHeight) / 2 * (s_fScale);
                if (fHeight < fMinHeight)
                {
                    fHeight = fMinHeight;
                }
                else if (fHeight > fMaxHeight)
                {
                    fHeight = fMaxHeight;
                }
            }

            if (fOldHeight >= fHeight)
            {
                fHeight = (fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) / s_fScale);
            }
            else
            {
                gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x) / s_fScale, fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) / s_fScale);
                fWidth = gameObject.GetComponent<RectTransform>().rect.width;
                fHeight = gameObject.GetComponent<RectTransform>().rect.height;

                fX = -(fOldWidth - fWidth) / 2 * (s_fScale);
                fY = -(fOldHeight - fHeight) / 2 * (s_fScale);
                if (fWidth < fMinWidth)
                {
                    fWidth = fMinWidth;
                }
                else if (fWidth > fMaxWidth)
                {
                    fWidth = fMaxWidth;
                }
            }


            // Only downward travel shifts the centre, by half; upward travel leaves its y
            // unchanged.
            if (Input.mousePosition.y - v3MouseWhenDown.y < 0)
            {
                fY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;
            }
            else
            {
                fY = 0;
            }

            // dx is never negative in this arm, so fX is always half the rightward travel. At
            // scale 1, 50 px right gives fX = 25, which keeps the left edge fixed as the width
            // grows by 50.
            if (Input.mousePosition.x - v3MouseWhenDown.x < 0)
            {
                fX = 0;
            }
            else
            {
                fX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;
            }

            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fWidth, fHeight);
            gameObject.transform.position = v3OldPosition + new Vector3(fX, fY, 0);

        }
        else
        {
            if (fOldWidth >= fWidth)
            {
                fWidth = (fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x) / s_fScale);
            }
            else
            {
                gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x) / s_fScale, fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) / s_fScale);
                fWidth = gameObject.GetComponent<RectTransform>().rect.width;
                fHeight = gameObject.GetComponent<RectTransform>().rect.height;

                fX = -(fOldWidth - fWidth) / 2 * (s_fScale);
                fY = -(fOldHeight - fHeight) / 2 * (s_fScale);
                if (fHeight < fMinHeight)
                {
                    fHeight = fMinHeight;
                }
                else if (fHeight > fMaxHeight)
                {
                    fHeight = fMaxHeight;
                }
            }

            if (fOldHeight >= fHeight)
            {
                fHeight = (fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) / s_fScale);
            }
            else
            {
                gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x) / s_fScale, fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) / s_fScale);
                fWidth = gameObject.GetComponent<RectTransform>().rect.width;
                fHeight = gameObject.GetComponent<RectTransform>().rect.height;

                fX = -(fOldWidth - fWidth) / 2 * (s_fScale);
                fY = -(fOldHeight - fHeight) / 2 * (s_fScale);
                if (fWidth < fMinWidth)
                {
                    fWidth = fMinWidth;
                }
                else if (fWidth > fMaxWidth)
                {
                    fWidth = fMaxWidth;
                }
            }

            // Both offsets are half the travel here, with no sign test.
            fY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;

            fX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;


            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fWidth, fHeight);
            gameObject.transform.position = v3OldPosition + new Vector3(fX, fY, 0);
        }
    }

    //Left&Bottom Side
    public void PanelSizeControlLB()
    {
        // Bottom-left corner: width grows as the pointer moves left (fOldWidth - dx/scale) and
        // height grows as it moves down (fOldHeight - dy/scale). lossyScale.x serves both axes,
        // and the branch structure follows the top-left corner.
        float fWidth, fHeight;
        float s_fScale;
        float fX, fY;
        Rect rectNow;

        s_fScale = gameObject.transform.lossyScale.x;
        fWidth = gameObject.GetComponent<RectTransform>().rect.width;
        fHeight = gameObject.GetComponent<RectTransform>().rect.height;
        isDraging = true;

        Lab3D.isMouseCtrlButton = true;
        if (Input.mousePosition.x >= v3MouseWhenDown.x)
        {
            if (fOldWidth >= fWidth)
            {
                fWidth = (fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) / s_fScale);
            }
            else
            {
                gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) / s_fScale, fOldHeight - (Input.mousePosition.y - v3MouseWhenDown.y) / s_fScale);
                fWidth = gameObject.GetComponent<RectTransform>().rect.width;
                fHeight = gameObject.GetComponent<RectTransform>().rect.height;

                fX = (fOldWidth - fWidth) / 2 * (s_fScale);
                fY = (fOldHeight - fHeight) / 2 * (s_fScale);
                if (fHeight < fMinHeight)
                {
                    fHeight = fMinHeight;
                }
                else if (fHeight > fMaxHeight)
                {
                    fHeight = fMaxHeight;
                }
            }

            if (fOldHeight >= fHeight)
            {
                fHeight = (fOldHeight - (Input.mousePosition.y - v3MouseWhenDown.y) / s_fScale);
            }
            else
            {
                gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) / s_fScale, fOldHeight - (Input.mousePosition.y - v3MouseWhenDown.y) / s_fScale);
                fWidth = gameObject.GetComponent<RectTransform>().rect.width;
                fHeight = gameObject.GetComponent<RectTransform>().rect.height;

                fX = (fOldWidth - fWidth) / 2 * (s_fScale);
                fY = (fOldHeight - fHeight) / 2 * (s_fScale);
                if (fWidth < fMinWidth)
                {
                    fWidth = fMinWidth;
                }
                else if (fWidth > fMaxWidth)
                {
                    fWidth = fMaxWidth;
                }
            }


            // Upward travel, which shrinks the height, leaves the centre's y unchanged. Downward
            // travel moves it down by half: at scale 1, 30 px down gives fY = -15, which keeps the
            // top edge fixed.
            if (Input.mousePosition.y - v3MouseWhenDown.y > 0)
            {
                fY = 0;
            }
            else
            {
                fY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;
            }

            // dx is never negative in this arm, so fX is 0 here.
            if (Input.mousePosition.x - v3MouseWhenDown.x < 0)
            {
                fX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;
            }
            else
            {
                fX = 0;
            }

            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fWidth, fHeight);
            gameObject.transform.position = v3OldPosition + new Vector3(fX, fY, 0);

        }
        else
        {
            if (fOldWidth >= fWidth)
            {
                fWidth = (fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) / s_fScale);
            }
            else
            {
                gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) / s_fScale, fOldHeight - (Input.mousePosition.y - v3MouseWhenDown.y) / s_fScale);
                fWidth = gameObject.GetComponent<RectTransform>().rect.width;
                fHeight = gameObject.GetComponent<RectTransform>().rect.height;

                fX = (fOldWidth - fWidth) / 2 * (s_fScale);
                fY = (fOldHeight - fHeight) / 2 * (s_fScale);
                if (fHeight < fMinHeight)
                {
                    fHeight = fMinHeight;
                }
                else if (fHeight > fMaxHeight)
                {
                    fHeight = fMaxHeight;
                }
            }

            if (fOldHeight >= fHeight)
            {
                fHeight = (fOldHeight - (Input.mousePosition.y - v3MouseWhenDown.y) / s_fScale);
            }
            else
            {
                gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) / s_fScale, fOldHeight - (Input.mousePosition.y - v3MouseWhenDown.y) / s_fScale);
                fWidth = gameObject.GetComponent<RectTransform>().rect.width;
                fHeight = gameObject.GetComponent<RectTransform>().rect.height;

                fX = (fOldWidth - fWidth) / 2 * (s_fScale);
                fY = (fOldHeight - fHeight) / 2 * (s_fScale);
                if (fWidth < fMinWidth)
                {
                    fWidth = fMinWidth;
                }
                else if (fWidth > fMaxWidth)
                {
                    fWidth = fMaxWidth;
                }
            }

            // Both offsets are half the travel here, whatever the sign.
            fY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;

            fX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;

            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fWidth, fHeight);
            gameObject.transform.position = v3OldPosition + new Vector3(fX, fY, 0);
        }
    }

    //Right&Bottom Side
    public void PanelSizeControlRB()
    {
        // Bottom-right corner: width grows as the pointer moves right (fOldWidth + dx/scale) and
        // height grows as it moves down (fOldHeight - dy/scale). lossyScale.x serves both axes,
        // and the branch structure follows the other corners.
        float fWidth, fHeight;
        float s_fScale;
        float fX, fY;
        Rect rectNow;

        s_fScale = gameObject.transform.lossyScale.x;
        fWidth = gameObject.GetComponent<RectTransform>().rect.width;
        fHeight = gameObject.GetComponent<RectTransform>().rect.height;
        isDraging = true;

        Lab3D.isMouseCtrlButton = true;
        if (Input.mousePosition.x >= v3MouseWhenDown.x)
        {
            if (fOldWidth >= fWidth)
            {
                fWidth = (fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x) / s_fScale);
            }
            else
            {
                gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x) / s_fScale, fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) / s_fScale);
                fWidth = gameObject.GetComponent<RectTransform>().rect.width;
                fHeight = gameObject.GetComponent<RectTransform>().rect.height;

                fX = -(fOldWidth - fWidth) / 2 * (s_fScale);
                fY = (fOldHeight - fHeight) / 2 * (s_fScale);
                if (fHeight < fMinHeight)
                {
                    fHeight = fMinHeight;
                }
                else if (fHeight > fMaxHeight)
                {
                    fHeight = fMaxHeight;
                }
            }

            if (fOldHeight >= fHeight)
            {
                fHeight = (fOldHeight - (Input.mousePosition.y - v3MouseWhenDown.y) / s_fScale);
            }
            else
            {
                gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x) / s_fScale, fOldHeight - (Input.mousePosition.y - v3MouseWhenDown.y) / s_fScale);
                fWidth = gameObject.GetComponent<RectTransform>().rect.width;
                fHeight = gameObject.GetComponent<RectTransform>().rect.height;

                fX = -(fOldWidth - fWidth) / 2 * (s_fScale);
                fY = (fOldHeight - fHeight) / 2 * (s_fScale);
                if (fWidth < fMinWidth)
                {
                    fWidth = fMinWidth;
                }
                else if (fWidth > fMaxWidth)
                {
                    fWidth = fMaxWidth;
                }
            }


            // Downward travel moves the centre down by half; upward travel leaves it. At scale 1,
            // a drag of 40 right and 20 down gives width + 40, height + 20 and offset (20, -10),
            // keeping the top-left corner in place.
            if (Input.mousePosition.y - v3MouseWhenDown.y > 0)
            {
                fY = 0;
            }
            else
            {
                fY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;
            }

            // dx >= 0 in this arm, so only the else branch runs and fX is half the rightward
            // travel.
            if (Input.mousePosition.x - v3MouseWhenDown.x < 0)
            {
                fX = 0;
            }
            else
            {
                fX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;
            }

            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fWidth, fHeight);
            gameObject.transform.position = v3OldPosition + new Vector3(fX, fY, 0);

        }
        else
        {
            if (fOldWidth >= fWidth)
            {
                fWidth = (fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x) / s_fScale);
            }
            else
            {
                gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x) / s_fScale, fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) / s_fScale);
                fWidth = gameObject.GetComponent<RectTransform>().rect.width;
                fHeight = gameObject.GetComponent<RectTransform>().rect.height;

                fX = -(fOldWidth - fWidth) / 2 * (s_fScale);
                fY = (fOldHeight - fHeight) / 2 * (s_fScale);
                if (fHeight < fMinHeight)
                {
                    fHeight = fMinHeight;
                }
                else if (fHeight > fMaxHeight)
                {
                    fHeight = fMaxHeight;
                }
            }

            if (fOldHeight >= fHeight)
            {
                fHeight = (fOldHeight - (Input.mousePosition.y - v3MouseWhenDown.y) / s_fScale);
            }
            else
            {
                gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x) / s_fScale, fOldHeight - (Input.mousePosition.y - v3MouseWhenDown.y) / s_fScale);
                fWidth = gameObject.GetComponent<RectTransform>().rect.width;
                fHeight = gameObject.GetComponent<RectTransform>().rect.height;

                fX = -(fOldWidth - fWidth) / 2 * (s_fScale);
                fY = (fOldHeight - fHeight) / 2 * (s_fScale);
                if (fWidth < fMinWidth)
                {
                    fWidth = fMinWidth;
                }
                else if (fWidth > fMaxWidth)
                {
                    fWidth = fMaxWidth;
                }
            }

            // Both offsets are half the travel here, whatever the sign.
            fY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;

            fX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;

            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fWidth, fHeight);
            gameObject.transform.position = v3OldPosition + new Vector3(fX, fY, 0);

        }
    }
}
