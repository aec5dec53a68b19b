/*
 * Handles a UI panel's press and release, edge and corner resizing, closing, and its place as the
 * active panel in static state on Lab3D. Start makes this panel the active one and remembers the
 * panel that was active before it. OnDisable hands the active slot back to that remembered panel.
 * Each frame the panel applies the shared form scale when the resize flag is set, and a left-click
 * inside its bounds sets Lab3D.isMouseCtrlButton. Resizing needs PanelSizeControlDown first to
 * record the starting size, position and mouse position, then a drag method on each move, then
 * OnEndDrag.
 */
using UnityEngine;
using vJiGl01UUJfXfNWas3;


///##############################################################
/// <summary>
/// 实现可拖动、可放大，实现退出，解决了Ctrl键等问题
/// </summary>
///##############################################################
public partial class phy_gao_032_PanelShow_S : MonoBehaviour
{
	public GameObject gmePanelTitle;            //窗口标题栏

	/// <summary>
	/// The panel that held Lab3D.gmePanelControlDown before this one started; OnDisable restores
	/// it, and it may be null.
	/// </summary>
	public GameObject gmeParent;
	/// <summary>
	/// One-shot flag, set at the end of each Update and cleared by the first FixedUpdate after it,
	/// so the press test runs once per frame however many physics steps occur.
	/// </summary>
	public bool isCanFixedUpdate;

	/// <summary>
	/// Rect size when PanelSizeControlDown was called; every drag method sizes the panel relative
	/// to these, not to its current size.
	/// </summary>
	public float fOldWidth;
	public float fOldHeight;
	/// <summary>
	/// Limits the drag methods clamp to, in the rect's local units; each clamp checks the minimum
	/// first, so a size below it never reaches the maximum check.
	/// </summary>
	public float fMinWidth;
	public float fMinHeight;
	public float fMaxWidth;
	public float fMaxHeight;

	/// <summary>
	/// Assigned in Awake, which overwrites any value set before the object wakes.
	/// </summary>
	public Texture2D cursorTexture1;//鼠标浮动效果 左上右下
	public Texture2D cursorTexture2;//鼠标浮动效果 下上
	public Texture2D cursorTexture3;//鼠标浮动效果 左下右上
	public Texture2D cursorTexture4;//鼠标浮动效果 左右

	/// <summary>
	/// True from the first drag call until OnEndDrag; while set, PanelSizeControlCursorExit leaves
	/// the resize cursor in place.
	/// </summary>
	public bool isDraging;

	/// <summary>
	/// World position at press time; each drag sets the position to this plus an offset, so offsets
	/// never pile up across calls.
	/// </summary>
	Vector3 v3OldPosition;
	/// <summary>
	/// Mouse screen position at press time; its difference from the current mouse position drives
	/// all resizing.
	/// </summary>
	Vector3 v3MouseWhenDown;

	/// <summary>
	/// 初始化
	/// </summary>
	void Awake()
	{
	// If a loaded asset is not a Texture2D, the as-cast leaves the field null, and SetCursor with
	// null shows the default cursor.
	cursorTexture2=Resources.Load (DyyVDbaRvM1YfIq9il.KX0HrYNeb (12284)) as Texture2D;
		cursorTexture1=Resources.Load (DyyVDbaRvM1YfIq9il.KX0HrYNeb (12220)) as Texture2D;
		cursorTexture4=Resources.Load (DyyVDbaRvM1YfIq9il.KX0HrYNeb (12412)) as Texture2D;
		cursorTexture3=Resources.Load (DyyVDbaRvM1YfIq9il.KX0HrYNeb (12348)) as Texture2D;
	}

	void Start()
	{
	gmePanelTitle=Lab3D.GetChildGameObjectStartsWith(this.gameObject,DyyVDbaRvM1YfIq9il.KX0HrYNeb (12476));
		// Saves the previous active panel before claiming the slot, forming a chain that OnDisable
		// unwinds.
		gmeParent = Lab3D.gmePanelControlDown;
		Lab3D.gmePanelControlDown = this.gameObject;
	}

	/// <summary>
	/// 鼠标在窗口内按下时标记鼠标操作
	/// </summary>
	void FixedUpdate()
	{
		RectTransform rg;
		float xWidth;
		Rect rg1;
		// Clearing the flag first means later physics steps in the same frame skip the test.
		if (isCanFixedUpdate) {
			isCanFixedUpdate = false;
			// GetMouseButtonDown is true only in the frame of the press, so the test must also run
			// in frames that have no physics step.
			if (Input.GetMouseButtonDown (0)) {
				rg = this.gameObject.GetComponent<RectTransform> ();
				xWidth = this.transform.lossyScale.x;
				rg1 = rg.rect;
				// Treats transform.position as the rect's centre and applies the x scale to both
				// axes. Example: width 400, scale 0.5, x position 600 gives a horizontal range of
				// 500 to 700.
				if (Input.mousePosition.x >= this.transform.position.x - rg1.width * xWidth / 2
					&& Input.mousePosition.x <= this.transform.position.x + rg1.width * xWidth / 2
					&& Input.mousePosition.y >= this.transform.position.y - rg1.height * xWidth / 2
					&& Input.mousePosition.y <= this.transform.position.y + rg1.height * xWidth / 2) {
					Lab3D.isMouseCtrlButton = true;
				}
			}
		}
	}

	/// <summary>
	/// 显示器变化自适应
	/// </summary>
	void Update()
	{
		if(Lab3D.isReSized )
		{
			// Example: base 1 and scale 2 give a uniform local scale of 0.5.
			this.gameObject.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale,
				Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale,
				Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
		}

		// Runs the hit test here when no physics step ran in this frame.
		if (isCanFixedUpdate)
			FixedUpdate ();

		// Re-arms the test for the next frame, including after the direct call above.
		isCanFixedUpdate = true;
	}

	/// <summary>
	/// 解决子窗口操作问题
	/// </summary>
	void OnDisable()
	{
		// Restores the previous panel as the active one, if this panel is still active. If this
		// panel was the first in the chain, this may set it to null.
		if (Lab3D.gmePanelControlDown == this.gameObject)
			Lab3D.gmePanelControlDown = gmeParent;
	}

	/// <summary>
	/// 拖动
	/// </summary>
	public void OnMouseDown()
	{
		// Takes the active slot from whichever panel held it; gmeParent is not updated here.
		Lab3D.isPanelControlDown = true;
		Lab3D.gmePanelControlDown = this.gameObject;
		Lab3D.isMouseCtrlButton = true;
	}


	/// <summary>
	/// 退出拖动
	/// </summary>
	public void OnMouseUp()
	{
		// Only the pressed flag is cleared; the panel stays in gmePanelControlDown.
		Lab3D.isPanelControlDown = false;
	}

	/// <summary>
	/// 禁止拖动
	/// </summary>
	public void NoMove()
	{
		// Sets the same flag as a press on the panel, without marking it pressed for moving.
		Lab3D.isMouseCtrlButton = true;
	}
	/// <summary>
	/// 关闭窗口
	/// </summary>
	public void OnClose()
	{
		// Destroying the object also runs OnDisable, which hands the active slot back to
		// gmeParent; OnCancel does the same.
		Destroy(this.gameObject);
	}
	/// <summary>
	/// 取消操作
	/// </summary>
	public void OnCancel()
	{
		Destroy(this.gameObject);
	}

	/// <summary>
	///  结束滚动改变大小
	/// </summary>
	public void OnEndDrag()
	{
		isDraging = false;
		// Passing null restores the system cursor.
		Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
	}

	/// <summary>
	///  左侧鼠标指针效果
	/// </summary>
	public void PanelSizeControlLeftEnter()
	{
		// The hotspot is the texture pixel used as the click point; left and right share one
		// texture with different hotspots, as do top and bottom.
		Cursor.SetCursor(cursorTexture4, new Vector2(64,12), CursorMode.Auto);
	}


	/// <summary>
	///  右侧鼠标指针效果
	/// </summary>
	public void PanelSizeControlRightEnter()
	{
		Cursor.SetCursor(cursorTexture4, new Vector2(45, 12), CursorMode.Auto);
	}


	/// <summary>
	///  顶部鼠标指针效果
	/// </summary>
	public void PanelSizeControlTopEnter()
	{
		Cursor.SetCursor(cursorTexture2, new Vector2(12, 64), CursorMode.Auto);
	}


	/// <summary>
	///  底部鼠标指针效果
	/// </summary>
	public void PanelSizeControlBottomEnter()
	{
		Cursor.SetCursor(cursorTexture2, new Vector2(12, 45), CursorMode.Auto);
	}


	/// <summary>
	///  左上鼠标指针效果
	/// </summary>
	public void PanelSizeControlLTEnter()
	{
		// Each diagonal texture serves two opposite corners, with hotspot (50,50) for the top
		// corners and (32,32) for the bottom ones.
		Cursor.SetCursor(cursorTexture1, new Vector2(50,50), CursorMode.Auto);
	}


	/// <summary>
	///  右上鼠标指针效果
	/// </summary>
	public void PanelSizeControlRTEnter()
	{
		Cursor.SetCursor(cursorTexture3, new Vector2(50,50), CursorMode.Auto);
	}

	/// <summary>
	///  左下鼠标指针效果
	/// </summary>
	public void PanelSizeControlLBEnter()
	{
		Cursor.SetCursor(cursorTexture3, new Vector2(32,32), CursorMode.Auto);
	}


	/// <summary>
	///  右下鼠标指针效果
	/// </summary>
	public void PanelSizeControlRBEnter()
	{
		Cursor.SetCursor(cursorTexture1, new Vector2(32,32), CursorMode.Auto);
	}

	/// <summary>
	///  默认鼠标指针效果
	/// </summary>
	public void PanelSizeControlCursorExit()
	{
		// Skipped during a resize, so the resize cursor stays when the pointer slips off the
		// handle mid-drag.
		if(isDraging ==false )
		   Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
	}

	/// <summary>
	/// 界面位置大小改变
	/// </summary>
	public void PanelSizeControlDown()
	{
		// Must run before any drag method, because they all read these saved values.
		fOldWidth = this.gameObject.GetComponent<RectTransform>().rect.width;
		fOldHeight = this.gameObject.GetComponent<RectTransform>().rect.height;
		Lab3D.isMouseCtrlButton = true;
		v3OldPosition = this.gameObject.transform.position;
		v3MouseWhenDown = Input.mousePosition;
	}

	/// <summary>
	/// 左操作控制
	/// </summary>
	public void PanelSizeControlLeftDrag()
	{
		float Scaler;
		float changer;
		float position;
		Rect rg;
		isDraging = true;
		Scaler = this.gameObject.transform.lossyScale.x;
		// Moving the left edge right (positive dx) narrows the panel; dividing by the scale turns
		// screen pixels into local units, and the height is kept.
		this.GetComponent<RectTransform> ().sizeDelta = new Vector2 (fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) / Scaler, this.GetComponent<RectTransform> ().rect.height);
		rg = this.GetComponent<RectTransform> ().rect;
		changer = rg.width;
		// Shifting the centre by half the mouse motion keeps the right edge fixed. Example: old
		// width 400, scale 0.5, dx -50 gives width 500 (250 on screen, 50 more), and the centre
		// shifts -25, so only the left edge moves.
		position = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;
		// On a clamp, the shift is recomputed from the width actually kept, so the right edge
		// still stays put.
		if (changer < fMinWidth) {
			//最小宽度
			this.GetComponent<RectTransform> ().sizeDelta = new Vector2 (fMinWidth, this.GetComponent<RectTransform> ().rect.height);
			changer = fMinWidth;
			// Example: old width 400, minimum 300, scale 0.5 gives a shift of +25, matching the 50
			// screen pixels lost on the left.
			position = (fOldWidth - changer)/2*Scaler;
		} else if (changer > fMaxWidth) {
			//最大宽度
			this.GetComponent<RectTransform> ().sizeDelta = new Vector2 (fMaxWidth, this.GetComponent<RectTransform> ().rect.height);
			changer = fMaxWidth;
			position = (fOldWidth - changer)/2*Scaler;
		}
		this.gameObject.transform.position = v3OldPosition +new Vector3(position,0 ,0);
	}

	/// <summary>
	/// 右操作控制
	/// </summary>
	public void PanelSizeControlRightDrag()
	{
		float Scaler;
		float changer;
		float position;
		Rect rg;
		isDraging = true;
		Scaler = this.gameObject.transform.lossyScale.x;
		// Mirror of the left-edge drag: moving right widens the panel, and the half-motion shift
		// pins the left edge.
		this.GetComponent<RectTransform> ().sizeDelta = new Vector2 (fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x) / Scaler, this.GetComponent<RectTransform> ().rect.height);
		rg = this.GetComponent<RectTransform> ().rect;
		changer = rg.width;
		position = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;
		if (changer < fMinWidth) {
			//最小宽度
			this.GetComponent<RectTransform> ().sizeDelta = new Vector2 (fMinWidth, this.GetComponent<RectTransform> ().rect.height);
			changer = fMinWidth;
			// A negative shift moves the centre left when the width is clamped below the old
			// width, again pinning the left edge.
			position = -(fOldWidth - changer)/2*Scaler;
		} else if (changer > fMaxWidth) {
			//最大宽度
			this.GetComponent<RectTransform> ().sizeDelta = new Vector2 (fMaxWidth, this.GetComponent<RectTransform> ().rect.height);
			changer = fMaxWidth;
			position = -(fOldWidth - changer)/2*Scaler;
		}
		this.gameObject.transform.position = v3OldPosition +new Vector3(position,0 ,0);
	}
	/// <summary>
	/// 顶部操作控制
	/// </summary>
	public void PanelSizeControlTopDrag()
	{
		float Scaler;
		float changer;
		float position;
		Rect rg;
		isDraging = true;
		// The edge handles for top and bottom use the y scale; the corner handles use x for both
		// axes.
		Scaler = this.gameObject.transform.lossyScale.y;
		// Screen y grows upward, so moving the top edge up (positive dy) increases the height.
		this.GetComponent<RectTransform> ().sizeDelta = new Vector2 (this.GetComponent<RectTransform> ().rect.width, fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) / Scaler);
		rg = this.GetComponent<RectTransform> ().rect;
		changer = rg.height;
		position = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;
		if (changer < fMinHeight) {
			//最小高度
			this.GetComponent<RectTransform> ().sizeDelta = new Vector2 (this.GetComponent<RectTransform> ().rect.width, fMinHeight);
			changer = fMinHeight;
			// Example: old height 300, minimum 200, scale 1 gives a shift of -50, lowering the
			// centre so the bottom edge stays put.
			position = -(fOldHeight - changer)/2*Scaler;
		} else if (changer > fMaxHeight) {
			//最大高度
			this.GetComponent<RectTransform> ().sizeDelta = new Vector2 (this.GetComponent<RectTransform> ().rect.width, fMaxHeight);
			changer = fMaxHeight;
			position = -(fOldHeight - changer)/2*Scaler;
		}
		this.gameObject.transform.position =v3OldPosition +new Vector3(0,position ,0);
	}

	/// <summary>
	/// 底部操作控制
	/// </summary>
	public void PanelSizeControlBottomDrag()
	{
		float Scaler;
		float changer;
		float position;
		Rect rg;
		isDraging = true;
		Scaler = this.gameObject.transform.lossyScale.y;
		// Moving the bottom edge down (negative dy) increases the height; the half-motion shift
		// pins the top edge.
		this.GetComponent<RectTransform> ().sizeDelta = new Vector2 (this.GetComponent<RectTransform> ().rect.width, fOldHeight - (Input.mousePosition.y - v3MouseWhenDown.y) / Scaler);
		rg = this.GetComponent<RectTransform> ().rect;
		changer = rg.height;
		// This handle also raises the width to the minimum, using the width read before this step;
		// the width maximum is not checked here.
		if (rg.width < fMinWidth) {
			this.GetComponent<RectTransform> ().sizeDelta = new Vector2 (fMinWidth, this.GetComponent<RectTransform> ().rect.height);
		}
		position = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;
		if (changer < fMinHeight) {
			//最小高度
			this.GetComponent<RectTransform> ().sizeDelta = new Vector2 (this.GetComponent<RectTransform> ().rect.width, fMinHeight);
			changer = fMinHeight;
			// A positive shift raises the centre on a clamp, so the top edge stays put.
			position = (fOldHeight - changer)/2*Scaler;
		} else if (changer > fMaxHeight) {
			//最大高度
			this.GetComponent<RectTransform> ().sizeDelta = new Vector2 (this.GetComponent<RectTransform> ().rect.width, fMaxHeight);
			changer = fMaxHeight;
			position = (fOldHeight - changer)/2*Scaler;
		}
		this.gameObject.transform.position =v3OldPosition +new Vector3(0,position ,0);
	}

	/// <summary>
	/// 左上操作控制
	/// </summary>
	public void PanelSizeControlLT()
	{
		float Scaler;
		float Width,Height;
		float positionX,positionY;
		Rect rg;
		isDraging = true;
		Scaler = this.gameObject.transform.lossyScale.x;
		// Combines the left and top rules: the right and bottom edges stay fixed while width and
		// height change together.
		this.GetComponent<RectTransform> ().sizeDelta = new Vector2 (fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) / Scaler, fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) / Scaler);
		rg = this.GetComponent<RectTransform> ().rect;
		Width = rg.width;
		Height = rg.height;

		// Each axis is clamped on its own, so one can clamp while the other still follows the
		// mouse.
		positionX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;
		if (Width < fMinWidth) {
			this.GetComponent<RectTransform> ().sizeDelta = new Vector2 (fMinWidth, this.GetComponent<RectTransform> ().rect.height);
			Width = fMinWidth;
			positionX = (fOldWidth - Width)/2*Scaler;
		} else if (Width > fMaxWidth) {
			this.GetComponent<RectTransform> ().sizeDelta = new Vector2 (fMaxWidth, this.GetComponent<RectTransform> ().rect.height);
			Width = fMaxWidth;
			positionX = (fOldWidth - Width)/2*Scaler;
		}

		positionY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;
		if (Height < fMinHeight) {
			this.GetComponent<RectTransform> ().sizeDelta = new Vector2 (this.GetComponent<RectTransform> ().rect.width, fMinHeight);
			Height = fMinHeight;
			positionY = -(fOldHeight - Height)/2*Scaler;
		} else if (Height > fMaxHeight) {
			this.GetComponent<RectTransform> ().sizeDelta = new Vector2 (this.GetComponent<RectTransform> ().rect.width, fMaxHeight);
			Height = fMaxHeight;
			positionY = -(fOldHeight - Height)/2*Scaler;
		}
		this.gameObject.transform.position =v3OldPosition+new Vector3(positionX,positionY ,0);
	}

	/// <summary>
	/// 左下操作控制
	/// </summary>
	public void PanelSizeControlLB()
	{
		float Scaler;
		float Width,Height;
		float positionX,positionY;
		Rect rg;
		isDraging = true;
		Scaler = this.gameObject.transform.lossyScale.x;
		// Left and bottom rules: the right and top edges stay fixed.
		this.GetComponent<RectTransform> ().sizeDelta = new Vector2 (fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) / Scaler, fOldHeight - (Input.mousePosition.y - v3MouseWhenDown.y) / Scaler);
		rg = this.GetComponent<RectTransform> ().rect;
		Width = rg.width;
		Height = rg.height;

		positionX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;
		if (Width < fMinWidth) {
			this.GetComponent<RectTransform> ().sizeDelta = new Vector2 (fMinWidth, this.GetComponent<RectTransform> ().rect.height);
			Width = fMinWidth;
			positionX = (fOldWidth - Width)/2*Scaler;
		} else if (Width > fMaxWidth) {
			this.GetComponent<RectTransform> ().sizeDelta = new Vector2 (fMaxWidth, this.GetComponent<RectTransform> ().rect.height);
			Width = fMaxWidth;
			positionX = (fOldWidth - Width)/2*Scaler;
		}

		positionY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;
		if (Height < fMinHeight) {
			this.GetComponent<RectTransform> ().sizeDelta = new Vector2 (this.GetComponent<RectTransform> ().rect.width, fMinHeight);
			Height = fMinHeight;
			positionY = (fOldHeight - Height)/2*Scaler;
		} else if (Height > fMaxHeight) {
			this.GetComponent<RectTransform> ().sizeDelta = new Vector2 (this.GetComponent<RectTransform> ().rect.width, fMaxHeight);
			Height = fMaxHeight;
			positionY = (fOldHeight - Height)/2*Scaler;
		}
		 this.gameObject.transform.position =v3OldPosition+new Vector3(positionX,positionY ,0);
	}
		
	/// <summary>
	/// 右上操作控制
	/// </summary>
	public void PanelSizeControlRT()
	{
		float Scaler;
		float Width,Height;
		float positionX,positionY;
		Rect rg;
		isDraging = true;
		Scaler = this.gameObject.transform.lossyScale.x;
		// Right and top rules: the left and bottom edges stay fixed.
		this.GetComponent<RectTransform> ().sizeDelta = new Vector2 (fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x) / Scaler, fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) / Scaler);
		rg = this.GetComponent<RectTransform> ().rect;
		Width = rg.width;
		Height = rg.height;

		positionX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;
		if (Width < fMinWidth) {
			this.GetComponent<RectTransform> ().sizeDelta = new Vector2 (fMinWidth, this.GetComponent<RectTransform> ().rect.height);
			Width = fMinWidth;
			positionX = -(fOldWidth - Width)/2*Scaler;
		} else if (Width > fMaxWidth) {
			this.GetComponent<RectTransform> ().sizeDelta = new Vector2 (fMaxWidth, this.GetComponent<RectTransform> ().rect.height);
			Width = fMaxWidth;
			positionX = -(fOldWidth - Width)/2*Scaler;
		}

		positionY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;
		if (Height < fMinHeight) {
			this.GetComponent<RectTransform> ().sizeDelta = new Vector2 (this.GetComponent<RectTransform> ().rect.width, fMinHeight);
			Height = fMinHeight;
			positionY = -(fOldHeight - Height)/2*Scaler;
		} else if (Height > fMaxHeight) {
			this.GetComponent<RectTransform> ().sizeDelta = new Vector2 (this.GetComponent<RectTransform> ().rect.width, fMaxHeight);
			Height = fMaxHeight;
			positionY = -(fOldHeight - Height)/2*Scaler;
		}
		this.gameObject.transform.position =v3OldPosition +new Vector3(positionX,positionY ,0);
	}

	/// <summary>
	/// 右下操作控制
	/// </summary>
	public void PanelSizeControlRB()
	{
		float Scaler;
		float Width,Height;
		float positionX,positionY;
		Rect rg;
		isDraging = true;
		Scaler = this.gameObject.transform.lossyScale.x;
		// Right and bottom rules: the left and top edges stay fixed.
		this.GetComponent<RectTransform> ().sizeDelta = new Vector2 (fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x) / Scaler, fOldHeight - (Input.mousePosition.y - v3MouseWhenDown.y) / Scaler);
		rg = this.GetComponent<RectTransform> ().rect;
		Width = rg.width;
		Height = rg.height;

		positionX = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;
		if (Width < fMinWidth) {
			this.GetComponent<RectTransform> ().sizeDelta = new Vector2 (fMinWidth, this.GetComponent<RectTransform> ().rect.height);
			Width = fMinWidth;
			positionX = -(fOldWidth - Width)/2*Scaler;
		} else if (Width > fMaxWidth) {
			this.GetComponent<RectTransform> ().sizeDelta = new Vector2 (fMaxWidth, this.GetComponent<RectTransform> ().rect.height);
			Width = fMaxWidth;
			positionX = -(fOldWidth - Width)/2*Scaler;
		}

		positionY = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;
		if (Height < fMinHeight) {
			this.GetComponent<RectTransform> ().sizeDelta = new Vector2 (this.GetComponent<RectTransform> ().rect.width, fMinHeight);
			Height = fMinHeight;
			positionY = (fOldHeight - Height)/2*Scaler;
		} else if (Height > fMaxHeight) {
			this.GetComponent<RectTransform> ().sizeDelta = new Vector2 (this.GetComponent<RectTransform> ().rect.width, fMaxHeight);
			Height = fMaxHeight;
			positionY = (fOldHeight - Height)/2*Scaler;
		}
		this.gameObject.transform.position = v3OldPosition+new Vector3(positionX,positionY ,0);
	}
}
