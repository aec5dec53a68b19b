/*
 * Makes a UI panel resizable from its edges and corners, swaps the mouse cursor over its resize
 * handles, and reports clicks on it through static Lab3D flags. Start pushes the panel onto a
 * chain held in Lab3D.gmePanelControlDown and keeps the previous holder in gmeParent, which
 * OnDisable puts back. A resize gesture is PanelSizeControlDown, then repeated edge or corner drag
 * calls, then OnEndDrag. Down records the starting size, position and mouse point. Each drag call
 * rebuilds size and position from those baselines, clamps the size to the min and max fields, and
 * shifts the panel so the side opposite the handle stays where it was.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.UI;

public partial class phy_gao_097_PanelShow_S : MonoBehaviour
{
    /// <summary>
    /// Set in Start to whatever Lab3D.GetChildGameObjectStartsWith returns for this object and the
    /// given name prefix.
    /// </summary>
    public GameObject gmePanelTitle;
    /// <summary>
    /// The object Lab3D.gmePanelControlDown held before Start replaced it with this panel.
    /// OnDisable writes it back, so nested panels unwind in reverse order.
    /// </summary>
    public GameObject gmeParent;

    /// <summary>
    /// Gate so the click test in FixedUpdate runs once per frame. Update sets it at the end of each
    /// frame. The first FixedUpdate call of the next frame clears it, whether Unity makes that call
    /// or Update does, and later calls skip the test.
    /// </summary>
    public bool isCanFixedUpdate = false;

    /// <summary>
    /// Width and height of the rect when the resize press began. Every drag call measures from
    /// these, so error does not build up across calls.
    /// </summary>
    public float fOldWidth;
    public float fOldHeight;

    /// <summary>
    /// Limits in the rect's local units, compared with rect size before lossyScale is applied. Only
    /// the resize drag methods enforce them.
    /// </summary>
    public float fMinWidth;
    public float fMinHeight;
    /// <summary>
    /// World position of the panel at the resize press. Each drag call adds its offset to this
    /// value, not to the current position.
    /// </summary>
    Vector3 v3OldPosition;
    /// <summary>
    /// Screen position of the mouse at the resize press. Each drag call measures its mouse delta
    /// from this point.
    /// </summary>
    Vector3 v3MouseWhenDown;
    public float fMaxWidth;
    public float fMaxHeight;

    /// <summary>
    /// Resize cursors loaded in Awake. Left and right share texture 4, top and bottom share texture
    /// 2, the top-left and bottom-right corners share texture 1, and the other two corners share
    /// texture 3.
    /// </summary>
    public Texture2D cursorTexture1;
    public Texture2D cursorTexture2;
    public Texture2D cursorTexture3;
    public Texture2D cursorTexture4;

    /// <summary>
    /// True from the first resize drag call until OnEndDrag. While it is true, leaving a handle
    /// keeps the resize cursor.
    /// </summary>
    public bool isDraging;

	/// <summary>
	/// The textures load in Awake, before any Enter handler can use them. If Resources.Load finds
	/// nothing, or the asset is not a Texture2D, the `as` cast leaves the field null.
	/// </summary>
	void Awake()
	{
        cursorTexture1 = Resources.Load("UI/ico_jiantou_46_1") as Texture2D;
        cursorTexture2 = Resources.Load("UI/ico_jiantou_46_2") as Texture2D;
        cursorTexture3 = Resources.Load("UI/ico_jiantou_46_3") as Texture2D;
        cursorTexture4 = Resources.Load("UI/ico_jiantou_46_4") as Texture2D;
    }

	void Start()
    {
        gmePanelTitle = Lab3D.GetChildGameObjectStartsWith(gameObject, "曲线条");

        // The order matters: the old holder must be saved before this panel takes its place, or
        // OnDisable would have nothing to restore.
        gmeParent = Lab3D.gmePanelControlDown;
        Lab3D.gmePanelControlDown = gameObject;
    }

    /// <summary>
    /// Unity calls this on physics steps, and Update also calls it directly. The body reads
    /// Input.GetMouseButtonDown, which stays true for the whole frame of the press, so both paths
    /// see the same answer.
    /// </summary>
    void FixedUpdate()
    {
        if (isCanFixedUpdate)
        {
            isCanFixedUpdate = false;
            if (Input.GetMouseButtonDown(0))
            {
                RectTransform rectTransform = gameObject.GetComponent<RectTransform>();
                float fScale = transform.lossyScale.x;
                // The hit test treats transform.position as the panel centre in screen pixels, the
                // same space as Input.mousePosition. It uses lossyScale.x for both width and
                // height. Example: centre x 500, width 200, scale 1 accepts mouse x from 400 to
                // 600.
                if (Input.mousePosition.x >= transform.position.x - rectTransform.rect.width * fScale / 2 && Input.mousePosition.x <= transform.position.x + rectTransform.rect.width * fScale / 2)
                {
                    if (Input.mousePosition.y >= transform.position.y - rectTransform.rect.height * fScale / 2 && Input.mousePosition.y <= transform.position.y + rectTransform.rect.height * fScale / 2)
                    {
                        Lab3D.isMouseCtrlButton = true;
                    }
                }
            }
        }
    }

    void Update()
    {
		// FixedUpdate is called before the flag is set, so on the first frame the flag is still
		// false and no click test runs.
		FixedUpdate();
		isCanFixedUpdate = true;
		if (Lab3D.isReSized)
		{
			// Sets a uniform scale equal to the ratio of the two Lab3D values. Example: base 1 and
			// PanelFormScale 2 give 0.5 on every axis.
			gameObject.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
		}
    }

    void OnDisable()
    {
        // This restores the pointer saved in Start, if it still points at this panel. It runs on
        // disable as well as on destroy, so hiding a panel also hands control back to the panel
        // below it.
        if (Lab3D.gmePanelControlDown == gameObject)
            Lab3D.gmePanelControlDown = gmeParent;
    }

    /// <summary>
    /// Marks a press on the panel and makes this panel the current holder of
    /// Lab3D.gmePanelControlDown, even if another panel took that slot after Start.
    /// </summary>
    public void OnMouseDown()
    {
        Lab3D.isPanelControlDown = true;

        Lab3D.isMouseCtrlButton = true;

        Lab3D.gmePanelControlDown = gameObject;
    }

    /// <summary>
    /// Clears only isPanelControlDown. isMouseCtrlButton and the current-panel pointer stay as
    /// OnMouseDown left them.
    /// </summary>
    public void OnMouseUp()
    {
        Lab3D.isPanelControlDown = false;
    }

    /// <summary>
    /// Sets the same click flag as a press on the panel, without taking ownership of the
    /// current-panel pointer.
    /// </summary>
    public void NoMove()
    {
        Lab3D.isMouseCtrlButton = true;
    }

    /// <summary>
    /// Destroying the object runs OnDisable first, which hands Lab3D.gmePanelControlDown back to
    /// gmeParent.
    /// </summary>
    public void OnClose()
    {
        Destroy(gameObject);
    }

    public void OnCancel()
    {
        Destroy(gameObject);
    }

    /// <summary>
    /// Passing a null texture to Cursor.SetCursor restores the default system cursor.
    /// </summary>
    public void OnEndDrag()
    {
        isDraging = false;
        Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
    }

    /// <summary>
    /// The Vector2 is the cursor hotspot in texture pixels. Left and right use the same texture and
    /// differ only in this hotspot.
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
    /// While a drag is in progress the cursor is left alone, so it keeps the resize shape if the
    /// pointer slips off the handle.
    /// </summary>
    public void PanelSizeControlCursorExit()
    {
        if (isDraging == false)
        {
            Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
        }
    }

    /// <summary>
    /// Must run before any drag method. Those methods read fOldWidth, fOldHeight, v3MouseWhenDown
    /// and v3OldPosition, and with no call they would use zeros or stale values from an earlier
    /// gesture.
    /// </summary>
    public void PanelSizeControlDown()
    {
        fOldWidth = gameObject.GetComponent<RectTransform>().rect.width;
        fOldHeight = gameObject.GetComponent<RectTransform>().rect.height;

        Lab3D.isMouseCtrlButton = true;
        v3MouseWhenDown = Input.mousePosition;

        v3OldPosition = gameObject.transform.position;
    }

    /// <summary>
    /// Moves the left edge and keeps the right edge fixed. Example at scale 1: old width 400, mouse
    /// moved +100. Width becomes 300 and the centre moves +50. The right edge stays at centre +
    /// 200.
    /// </summary>
    public void PanelSizeControlLeftDrag()
    {
        float fTemp;
        float fChange;
        Rect rectTmp;

        isDraging = true;

        RectTransform rectTransform = gameObject.GetComponent<RectTransform>();
        // The mouse delta is in screen pixels. Dividing by lossyScale.x turns it into local rect
        // units. Height is rewritten unchanged.
        rectTransform.sizeDelta = new Vector2(fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) / transform.lossyScale.x, rectTransform.rect.height);

        rectTmp = gameObject.GetComponent<RectTransform>().rect;
        fTemp = rectTmp.width;

        // When the width is not clamped, moving the centre by half the mouse delta keeps the
        // opposite edge in place.
        fChange = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;
        if (fTemp < fMinWidth)
        {
            RectTransform rectTransform1 = gameObject.GetComponent<RectTransform>();
            rectTransform1.sizeDelta = new Vector2(fMinWidth, rectTransform1.rect.height);

            fTemp = fMinWidth;
            // When clamped, the centre moves by half the actual width change, scaled to world
            // units. Example: old width 400, minimum 350, scale 1 gives a shift of +25. The right
            // edge is still at 25 + 175 = 200.
            fChange = (fOldWidth - fTemp) / 2 * transform.lossyScale.x;
        }
        else if (fTemp > fMaxWidth)
        {
            RectTransform rectTransform1 = gameObject.GetComponent<RectTransform>();
            rectTransform1.sizeDelta = new Vector2(fMaxWidth, rectTransform1.rect.height);

            fTemp = fMaxWidth;
            fChange = (fOldWidth - fTemp) / 2 * transform.lossyScale.x;
        }
        gameObject.transform.position = v3OldPosition + new Vector3(fChange, 0, 0);
    }

    /// <summary>
    /// Mirror of the left drag: moves the right edge and keeps the left edge fixed, with width
    /// growing as the mouse moves right.
    /// </summary>
    public void PanelSizeControlRightDrag()
    {
        float fTemp;
        float fChange;
        Rect rectTmp;

        isDraging = true;

        RectTransform rectTransform = gameObject.GetComponent<RectTransform>();
        rectTransform.sizeDelta = new Vector2(fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x) / transform.lossyScale.x, rectTransform.rect.height);

        rectTmp = gameObject.GetComponent<RectTransform>().rect;
        fTemp = rectTmp.width;

        fChange = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;
        if (fTemp < fMinWidth)
        {
            RectTransform rectTransform1 = gameObject.GetComponent<RectTransform>();
            rectTransform1.sizeDelta = new Vector2(fMinWidth, rectTransform1.rect.height);

            fTemp = fMinWidth;
            // The sign is negative because the centre follows the right edge. Example: old width
            // 400, mouse moved −100, minimum 350. Width becomes 350 and the shift is −25, so the
            // left edge stays at −25 − 175 = −200.
            fChange = -(fOldWidth - fTemp) / 2 * transform.lossyScale.x;
        }
        else if (fTemp > fMaxWidth)
        {
            RectTransform rectTransform1 = gameObject.GetComponent<RectTransform>();
            rectTransform1.sizeDelta = new Vector2(fMaxWidth, rectTransform1.rect.height);

            fTemp = fMaxWidth;
            fChange = -(fOldWidth - fTemp) / 2 * transform.lossyScale.x;
        }
        gameObject.transform.position = v3OldPosition + new Vector3(fChange, 0, 0);
    }

    /// <summary>
    /// Moves the top edge and keeps the bottom edge fixed. Screen y grows upward, so moving the
    /// mouse up makes the panel taller.
    /// </summary>
    public void PanelSizeControlTopDrag()
    {
        float fTemp;
        float fChange;
        Rect rectTmp;

        isDraging = true;

        RectTransform rectTransform = gameObject.GetComponent<RectTransform>();
        rectTransform.sizeDelta = new Vector2(rectTransform.rect.width, fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) / transform.lossyScale.y);

        rectTmp = gameObject.GetComponent<RectTransform>().rect;
        fTemp = rectTmp.height;

        fChange = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;
        if (fTemp < fMinHeight)
        {
            RectTransform rectTransform1 = gameObject.GetComponent<RectTransform>();
            rectTransform1.sizeDelta = new Vector2(rectTransform1.rect.width, fMinHeight);

            fTemp = fMinHeight;
            // Negative for the same reason as the right drag: the centre follows the top edge. A
            // clamp to fMinHeight from an old height of 300 with minimum 260 shifts the centre by
            // −20 times the scale.
            fChange = -(fOldHeight - fTemp) / 2 * transform.lossyScale.y;
        }
        else if (fTemp > fMaxHeight)
        {
            RectTransform rectTransform1 = gameObject.GetComponent<RectTransform>();
            rectTransform1.sizeDelta = new Vector2(rectTransform1.rect.width, fMaxHeight);

            fTemp = fMaxHeight;
            fChange = -(fOldHeight - fTemp) / 2 * transform.lossyScale.y;
        }
        gameObject.transform.position = v3OldPosition + new Vector3(0, fChange, 0);
    }

    /// <summary>
    /// Moves the bottom edge and keeps the top edge fixed. Example at scale 1: old height 300,
    /// mouse moved −60. Height becomes 360 and the centre moves −30. The top edge stays at −30 +
    /// 180 = 150.
    /// </summary>
    public void PanelSizeControlBottomDrag()
    {
        float fTemp;
        float fChange;
        Rect rectTmp;

        isDraging = true;

        RectTransform rectTransform = gameObject.GetComponent<RectTransform>();
        rectTransform.sizeDelta = new Vector2(rectTransform.rect.width, fOldHeight - (Input.mousePosition.y - v3MouseWhenDown.y) / transform.lossyScale.y);
        
        rectTmp = gameObject.GetComponent<RectTransform>().rect;
        fTemp = rectTmp.height;
        // Only this drag method also raises the width to fMinWidth here. That check compares the
        // width before any height clamp.
        if (rectTmp.width < fMinWidth)
        {
            RectTransform rectTransform1 = gameObject.GetComponent<RectTransform>();
            rectTransform1.sizeDelta = new Vector2(fMinWidth, rectTransform1.rect.height);
        }

        fChange = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;
        if (fTemp < fMinHeight)
        {
            RectTransform rectTransform1 = gameObject.GetComponent<RectTransform>();
            rectTransform1.sizeDelta = new Vector2(rectTransform1.rect.width, fMinHeight);

            fTemp = fMinHeight;
            // Positive sign because the centre follows the bottom edge: shrinking to the clamp
            // moves the centre up by half the height lost.
            fChange = (fOldHeight - fTemp) / 2 * transform.lossyScale.y;
        }
        else if (fTemp > fMaxHeight)
        {
            RectTransform rectTransform1 = gameObject.GetComponent<RectTransform>();
            rectTransform1.sizeDelta = new Vector2(rectTransform1.rect.width, fMaxHeight);

            fTemp = fMaxHeight;
            fChange = (fOldHeight - fTemp) / 2 * transform.lossyScale.y;
        }
        gameObject.transform.position = v3OldPosition + new Vector3(0, fChange, 0);
    }

    /// <summary>
    /// Moves the left and top edges and keeps the bottom-right corner fixed. Width follows the
    /// left-drag rule and height follows the top-drag rule. Both axes divide by lossyScale.x, which
    /// matches Update's uniform scale.
    /// </summary>
    public void PanelSizeControlLT()
    {
        float fTempWidth;
        float fTempHeight;
        float fChangeWidth;
        float fChangeHeight;
        Rect rectTmp;

        isDraging = true;

        // Both sizes are set in one step before any clamp, so the width and height clamps below
        // each check the combined result.
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) / transform.lossyScale.x, fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) / transform.lossyScale.x);

        rectTmp = gameObject.GetComponent<RectTransform>().rect;
        fTempWidth = rectTmp.width;
        fTempHeight = rectTmp.height;

        fChangeWidth = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;
        if (fTempWidth < fMinWidth)
        {
            RectTransform rectTransform1 = gameObject.GetComponent<RectTransform>();
            rectTransform1.sizeDelta = new Vector2(fMinWidth, rectTransform1.rect.height);

            fTempWidth = fMinWidth;
            fChangeWidth = (fOldWidth - fTempWidth) / 2 * transform.lossyScale.x;
        }
        else if (fTempWidth > fMaxWidth)
        {
            RectTransform rectTransform1 = gameObject.GetComponent<RectTransform>();
            rectTransform1.sizeDelta = new Vector2(fMaxWidth, rectTransform1.rect.height);

            fTempWidth = fMaxWidth;
            fChangeWidth = (fOldWidth - fTempWidth) / 2 * transform.lossyScale.x;
        }

        fChangeHeight = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;
        // The height clamp reads rect.width after the width clamp has run, so both clamps hold at
        // the end.
        if (fTempHeight < fMinHeight)
        {
            RectTransform rectTransform1 = gameObject.GetComponent<RectTransform>();
            rectTransform1.sizeDelta = new Vector2(rectTransform1.rect.width, fMinHeight);

            fTempHeight = fMinHeight;
            fChangeHeight = -(fOldHeight - fTempHeight) / 2 * transform.lossyScale.x;
        }
        else if (fTempHeight > fMaxHeight)
        {
            RectTransform rectTransform1 = gameObject.GetComponent<RectTransform>();
            rectTransform1.sizeDelta = new Vector2(rectTransform1.rect.width, fMaxHeight);

            fTempHeight = fMaxHeight;
            fChangeHeight = -(fOldHeight - fTempHeight) / 2 * transform.lossyScale.x;
        }

        // Each axis offset was chosen on its own: half the mouse delta when unclamped, half the
        // clamped size change when not.
        gameObject.transform.position = v3OldPosition + new Vector3(fChangeWidth, fChangeHeight, 0);
    }

    /// <summary>
    /// Moves the left and bottom edges and keeps the top-right corner fixed. Width uses the
    /// left-drag rule and height the bottom-drag rule, so both clamp offsets are positive.
    /// </summary>
    public void PanelSizeControlLB()
    {
        float fTempWidth;
        float fTempHeight;
        float fChangeWidth;
        float fChangeHeight;
        Rect rectTmp;

        isDraging = true;

        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) / transform.lossyScale.x, fOldHeight - (Input.mousePosition.y - v3MouseWhenDown.y) / transform.lossyScale.x);

        rectTmp = gameObject.GetComponent<RectTransform>().rect;
        fTempWidth = rectTmp.width;
        fTempHeight = rectTmp.height;

        fChangeWidth = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;
        if (fTempWidth < fMinWidth)
        {
            RectTransform rectTransform1 = gameObject.GetComponent<RectTransform>();
            rectTransform1.sizeDelta = new Vector2(fMinWidth, rectTransform1.rect.height);

            fTempWidth = fMinWidth;
            fChangeWidth = (fOldWidth - fTempWidth) / 2 * transform.lossyScale.x;
        }
        else if (fTempWidth > fMaxWidth)
        {
            RectTransform rectTransform1 = gameObject.GetComponent<RectTransform>();
            rectTransform1.sizeDelta = new Vector2(fMaxWidth, rectTransform1.rect.height);

            fTempWidth = fMaxWidth;
            fChangeWidth = (fOldWidth - fTempWidth) / 2 * transform.lossyScale.x;
        }

        fChangeHeight = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;
        if (fTempHeight < fMinHeight)
        {
            RectTransform rectTransform1 = gameObject.GetComponent<RectTransform>();
            rectTransform1.sizeDelta = new Vector2(rectTransform1.rect.width, fMinHeight);

            fTempHeight = fMinHeight;
            fChangeHeight = (fOldHeight - fTempHeight) / 2 * transform.lossyScale.x;
        }
        else if (fTempHeight > fMaxHeight)
        {
            RectTransform rectTransform1 = gameObject.GetComponent<RectTransform>();
            rectTransform1.sizeDelta = new Vector2(rectTransform1.rect.width, fMaxHeight);

            fTempHeight = fMaxHeight;
            fChangeHeight = (fOldHeight - fTempHeight) / 2 * transform.lossyScale.x;
        }

        gameObject.transform.position = v3OldPosition + new Vector3(fChangeWidth, fChangeHeight, 0);
    }

    /// <summary>
    /// Moves the right and top edges and keeps the bottom-left corner fixed. Both grow as the mouse
    /// moves right or up, and both clamp offsets are negative.
    /// </summary>
    public void PanelSizeControlRT()
    {
        float fTempWidth = 0;
        float fTempHeight = 0;
        float fChangeWidth = 0;
        float fChangeHeight = 0;
        Rect rectTmp;

        isDraging = true;

        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x) / transform.lossyScale.x, fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) / transform.lossyScale.x);

        rectTmp = gameObject.GetComponent<RectTransform>().rect;
        fTempWidth = rectTmp.width;
        fTempHeight = rectTmp.height;

        fChangeWidth = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;
        if (fTempWidth < fMinWidth)
        {
            RectTransform rectTransform1 = gameObject.GetComponent<RectTransform>();
            rectTransform1.sizeDelta = new Vector2(fMinWidth, rectTransform1.rect.height);

            fTempWidth = fMinWidth;
            fChangeWidth = -(fOldWidth - fTempWidth) / 2 * transform.lossyScale.x;
        }
        else if (fTempWidth > fMaxWidth)
        {
            RectTransform rectTransform1 = gameObject.GetComponent<RectTransform>();
            rectTransform1.sizeDelta = new Vector2(fMaxWidth, rectTransform1.rect.height);

            fTempWidth = fMaxWidth;
            fChangeWidth = -(fOldWidth - fTempWidth) / 2 * transform.lossyScale.x;
        }

        fChangeHeight = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;
        if (fTempHeight < fMinHeight)
        {
            RectTransform rectTransform1 = gameObject.GetComponent<RectTransform>();
            rectTransform1.sizeDelta = new Vector2(rectTransform1.rect.width, fMinHeight);

            fTempHeight = fMinHeight;
            fChangeHeight = -(fOldHeight - fTempHeight) / 2 * transform.lossyScale.x;
        }
        else if (fTempHeight > fMaxHeight)
        {
            RectTransform rectTransform1 = gameObject.GetComponent<RectTransform>();
            rectTransform1.sizeDelta = new Vector2(rectTransform1.rect.width, fMaxHeight);

            fTempHeight = fMaxHeight;
            fChangeHeight = -(fOldHeight - fTempHeight) / 2 * transform.lossyScale.x;
        }

        gameObject.transform.position = v3OldPosition + new Vector3(fChangeWidth, fChangeHeight, 0);
    }

    /// <summary>
    /// Moves the right and bottom edges and keeps the top-left corner fixed. The width clamp offset
    /// is negative and the height clamp offset is positive, matching the right-drag and bottom-drag
    /// rules.
    /// </summary>
    public void PanelSizeControlRB()
    {
        float fTempWidth = 0;
        float fTempHeight = 0;
        float fChangeWidth = 0;
        float fChangeHeight = 0;
        Rect rectTmp;

        isDraging = true;

        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x) / transform.lossyScale.x, fOldHeight - (Input.mousePosition.y - v3MouseWhenDown.y) / transform.lossyScale.x);

        rectTmp = gameObject.GetComponent<RectTransform>().rect;
        fTempWidth = rectTmp.width;
        fTempHeight = rectTmp.height;

        fChangeWidth = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;
        if (fTempWidth < fMinWidth)
        {
            RectTransform rectTransform1 = gameObject.GetComponent<RectTransform>();
            rectTransform1.sizeDelta = new Vector2(fMinWidth, rectTransform1.rect.height);

            fTempWidth = fMinWidth;
            fChangeWidth = -(fOldWidth - fTempWidth) / 2 * transform.lossyScale.x;
        }
        else if (fTempWidth > fMaxWidth)
        {
            RectTransform rectTransform1 = gameObject.GetComponent<RectTransform>();
            rectTransform1.sizeDelta = new Vector2(fMaxWidth, rectTransform1.rect.height);

            fTempWidth = fMaxWidth;
            fChangeWidth = -(fOldWidth - fTempWidth) / 2 * transform.lossyScale.x;
        }

        fChangeHeight = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;
        if (fTempHeight < fMinHeight)
        {
            RectTransform rectTransform1 = gameObject.GetComponent<RectTransform>();
            rectTransform1.sizeDelta = new Vector2(rectTransform1.rect.width, fMinHeight);

            fTempHeight = fMinHeight;
            fChangeHeight = (fOldHeight - fTempHeight) / 2 * transform.lossyScale.x;
        }
        else if (fTempHeight > fMaxHeight)
        {
            RectTransform rectTransform1 = gameObject.GetComponent<RectTransform>();
            rectTransform1.sizeDelta = new Vector2(rectTransform1.rect.width, fMaxHeight);

            fTempHeight = fMaxHeight;
            fChangeHeight = (fOldHeight - fTempHeight) / 2 * transform.lossyScale.x;
        }
        gameObject.transform.position = v3OldPosition + new Vector3(fChangeWidth, fChangeHeight, 0);
    }
}
