/*
 * Drives a collapsible, scrollable list of step buttons. Awake records the panel's rest position,
 * wires the step buttons and finds the matching panels under the desktop and VR roots. Update then
 * slides the panel between that rest position and a point MovePos below it, while OnClick_Step
 * moves the selection highlight. A step counts as selected when its child 1 Image is on and that
 * child's first child Image is off, and the reverse when deselected. Instances under the two roots
 * share selection through each other's public nowStep, and CameraMain_S.IsChange picks which one
 * is updated.
 */
using TcFramework;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class _FenBu_S : MonoBehaviour
{
	private RectTransform rectTransform;
	/// <summary>
	/// Filled with Content's children only when the parent is one of the two main roots; otherwise
	/// every entry stays null.
	/// </summary>
	private GameObject[] Obj_BuZhou;
	public RectTransform Content;
	public RectTransform SanJiaoXing;
	public Scrollbar gmeScrollbar;
	/// <summary>
	/// Slide state read by Update: 0 idle, 1 rising back to oldPos, 2 lowering by MovePos.
	/// </summary>
	private int UpOrDown;
	/// <summary>
	/// Raised rest position captured in Awake; the lowered position is this minus MovePos on y.
	/// </summary>
	private Vector2 oldPos;
	public GameObject nowStep;
	private int ChildNum;
	/// <summary>
	/// Slide distance, set only for 2 or 3 entries; any other count leaves it 0, so the panel never
	/// moves.
	/// </summary>
	private float MovePos;

	/// <summary>
	/// Panel instance under the desktop root, which may be this very component; its nowStep is read
	/// and rewritten by OnClick_Step.
	/// </summary>
	_FenBu_S TcFenBu_S ;
	private GameObject TcFenBuOne;
	private GameObject TcFenBuTwo ;
	private GameObject TcFenBuThree ;

	/// <summary>
	/// Same role as TcFenBu_S for the panel under the VR root.
	/// </summary>
	_FenBu_S VRFenBu_S ;
	private GameObject VRFenBuOne;
	private GameObject VRFenBuTwo ;
	private GameObject VRFenBuThree ;

    void Awake()
    {
        rectTransform = GetComponent<RectTransform>();
        oldPos = rectTransform.anchoredPosition;
        Obj_BuZhou = new GameObject[Content.childCount];
        // Only panels parented directly to a main root get click handlers; other instances keep
        // the array but wire nothing.
        if (transform.parent.name == R.TongJi_Pos_Main || transform.parent.name == R.TongJi_Vive_Main)
        {
            for (int i = 0; i < Content.childCount; i++)
            {
                Obj_BuZhou[i] = Content.GetChild(i).gameObject;
                Obj_BuZhou[i].GetComponent<Button>().onClick.AddListener(() => OnClick_Step());
            }
        }
        // Three rows are visible at once, so the handle covers 3/childCount of the track, e.g. 6
        // children give a size of 0.5.
        if (Content.childCount <= 3) gmeScrollbar.gameObject.SetActive(false);
        else gmeScrollbar.size = 3.0f / Content.childCount;

        ChildNum = transform.GetChild(0).GetChild(0).transform.childCount;
        // With 2 entries the panel drops 72 units, with 3 it drops 92.
        if (ChildNum == 2) MovePos = 72;
        if (ChildNum == 3) MovePos = 92;
        // The first entry starts as the current step, so a later click has a previous highlight to
        // clear.
        nowStep = transform.GetChild(0).GetChild(0).transform.GetChild(0).gameObject;

        TcFenBu_S = GameObject.Find(R.TongJi_Pos_Main).transform.Find(R.TongJi_FenBu).GetComponent<_FenBu_S>();
        VRFenBu_S = GameObject.Find(R.TongJi_Vive_Main).transform.Find(R.TongJi_FenBu).GetComponent<_FenBu_S>();
        if (VRFenBuOne == null) VRFenBuOne = GameObject.Find(R.TongJi_Vive_Main).transform.Find(R.TongJi_FenBu_One).gameObject;
        if (VRFenBuTwo == null) VRFenBuTwo = GameObject.Find(R.TongJi_Vive_Main).transform.Find(R.TongJi_FenBu_Two).gameObject;
        // The third VR entry is optional; when it is absent VRFenBuThree stays null and is looked
        // up again on first use.
        if (VRFenBuThree == null && GameObject.Find(R.TongJi_Vive_Main).transform.Find(R.TongJi_FenBu_Three) != null)
        {
            VRFenBuThree = GameObject.Find(R.TongJi_Vive_Main).transform.Find(R.TongJi_FenBu_Three).gameObject;
        }
    }

    
    void Update()
    {
        if (UpOrDown == 1)
        {
            // Moves at twice MovePos per second, so a full slide takes about half a second
            // whatever MovePos is, e.g. 72 units at 144 per second.
            rectTransform.anchoredPosition += new Vector2(0, MovePos) * Time.deltaTime * 2;
            // Overshoot is snapped back to oldPos, and the arrow turned to 180 marks the panel as
            // raised.
            if (rectTransform.anchoredPosition.y > oldPos.y)
            {
                rectTransform.anchoredPosition = oldPos;
                UpOrDown = 0;
                SanJiaoXing.eulerAngles = new Vector3(0, 0, 180);
            }
        }
        else if (UpOrDown == 2)
        {
            rectTransform.anchoredPosition -= new Vector2(0, MovePos) * Time.deltaTime * 2;
            // Stops once the panel passes oldPos - MovePos; the arrow at 0 marks the panel as
            // lowered.
            if (rectTransform.anchoredPosition.y < oldPos.y - MovePos)
            {
                rectTransform.anchoredPosition = oldPos + new Vector2(0, -MovePos);
                UpOrDown = 0;
                SanJiaoXing.eulerAngles = new Vector3(0, 0, 0);
            }
        }
    }


    public void OnClick_UpOrDown()
    {
        // The arrow angle is the only record of where the panel rests: 180 (raised) starts a
        // lowering, 0 (lowered) starts a rise, and any other angle is ignored.
        if (SanJiaoXing.eulerAngles.z > 179) UpOrDown = 2;
        else if (SanJiaoXing.eulerAngles.z == 0) UpOrDown = 1;
    }
    
    /// <summary>
    /// Highlights the pressed step, then syncs the matching highlight in the desktop panel (when
    /// CameraMain_S.IsChange is true) or in the VR panel; the sync is skipped when nothing is
    /// selected.
    /// </summary>
    public void OnClick_Step()
    {
        GameObject obj = EventSystem.current.currentSelectedGameObject;
        #region//选择步骤时 选择框的显示
        // Only objects named with the BuZhou prefix move this panel's own highlight; the
        // cross-panel sync below still runs for any non-null selection.
        if (obj != null && obj.name.StartsWith("BuZhou"))
        {
            // The old step is cleared before the new one is set, so clicking the current step
            // leaves it highlighted.
            if (nowStep != null)
            {
                nowStep.transform.GetChild(1).GetComponent<Image>().enabled = false;
                nowStep.transform.GetChild(1).GetChild(0).GetComponent<Image>().enabled = true;
            }
            nowStep = obj.gameObject;
            obj.transform.GetChild(1).GetComponent<Image>().enabled = true;
            obj.transform.GetChild(1).GetChild(0).GetComponent<Image>().enabled = false;
            // Picking a step always raises the panel again.
            UpOrDown = 1;
        }
        #endregion

        #region//选择布置的时候 选择框的显示
        // Without a selected object there is no name to match, so the sync is skipped.
        if (obj == null) return;
        if (CameraMain_S.IsChange)
        {
            // These three checks clear whichever entries the desktop panel's current step name
            // contains; entry references are found lazily and cached.
            if (TcFenBu_S.nowStep.name.Contains(R.TongJi_Pos_One))
            {
                if (TcFenBuOne == null) TcFenBuOne = GameObject.Find(R.TongJi_Pos_Main).transform.Find(R.TongJi_FenBu_One).gameObject;
                TcFenBuOne.transform.GetChild(1).GetComponent<Image>().enabled = false;
                TcFenBuOne.transform.GetChild(1).GetChild(0).GetComponent<Image>().enabled = true;
            }
            if (TcFenBu_S.nowStep.name.Contains(R.TongJi_Pos_Sec))
            {
                if (TcFenBuTwo == null) TcFenBuTwo = GameObject.Find(R.TongJi_Pos_Main).transform.Find(R.TongJi_FenBu_Two).gameObject;
                TcFenBuTwo.transform.GetChild(1).GetComponent<Image>().enabled = false;
                TcFenBuTwo.transform.GetChild(1).GetChild(0).GetComponent<Image>().enabled = true;
            }
            if (TcFenBu_S.nowStep.name.Contains(R.TongJi_Pos_Three))
            {
                if (TcFenBuThree == null) TcFenBuThree = GameObject.Find(R.TongJi_Pos_Main).transform.Find(R.TongJi_FenBu_Three).gameObject;
                TcFenBuThree.transform.GetChild(1).GetComponent<Image>().enabled = false;
                TcFenBuThree.transform.GetChild(1).GetChild(0).GetComponent<Image>().enabled = true;
            }

            // The clicked name is then matched the same way, and each match is highlighted and
            // becomes the desktop panel's nowStep. Because clearing runs first, re-selecting the
            // same entry still ends highlighted.
            if (obj.name.Contains(R.TongJi_Pos_One))
            {
                if (TcFenBuOne == null) TcFenBuOne = GameObject.Find(R.TongJi_Pos_Main).transform.Find(R.TongJi_FenBu_One).gameObject;
                TcFenBuOne.transform.GetChild(1).GetComponent<Image>().enabled = true;
                TcFenBuOne.transform.GetChild(1).GetChild(0).GetComponent<Image>().enabled = false;
                TcFenBu_S.nowStep = TcFenBuOne;
            }
            if (obj.name.Contains(R.TongJi_Pos_Sec))
            {
                if (TcFenBuTwo == null) TcFenBuTwo = GameObject.Find(R.TongJi_Pos_Main).transform.Find(R.TongJi_FenBu_Two).gameObject;
                TcFenBuTwo.transform.GetChild(1).GetComponent<Image>().enabled = true;
                TcFenBuTwo.transform.GetChild(1).GetChild(0).GetComponent<Image>().enabled = false;
                TcFenBu_S.nowStep = TcFenBuTwo;
            }
            if (obj.name.Contains(R.TongJi_Pos_Three))
            {
                if (TcFenBuThree == null) TcFenBuThree = GameObject.Find(R.TongJi_Pos_Main).transform.Find(R.TongJi_FenBu_Three).gameObject;
                TcFenBuThree.transform.GetChild(1).GetComponent<Image>().enabled = true;
                TcFenBuThree.transform.GetChild(1).GetChild(0).GetComponent<Image>().enabled = false;
                TcFenBu_S.nowStep = TcFenBuThree;
            }
        }
        else
        {
            // Same clear-then-set pass as the desktop branch, applied to the VR panel's entries
            // and its nowStep.
            if (VRFenBu_S.nowStep.name.Contains(R.TongJi_Pos_One))
            {
                if (VRFenBuOne == null) VRFenBuOne = GameObject.Find(R.TongJi_Vive_Main).transform.Find(R.TongJi_FenBu_One).gameObject;
                VRFenBuOne.transform.GetChild(1).GetComponent<Image>().enabled = false;
                VRFenBuOne.transform.GetChild(1).GetChild(0).GetComponent<Image>().enabled = true;
            }
            if (VRFenBu_S.nowStep.name.Contains(R.TongJi_Pos_Sec))
            {
                if (VRFenBuTwo == null) VRFenBuTwo = GameObject.Find(R.TongJi_Vive_Main).transform.Find(R.TongJi_FenBu_Two).gameObject;
                VRFenBuTwo.transform.GetChild(1).GetComponent<Image>().enabled = false;
                VRFenBuTwo.transform.GetChild(1).GetChild(0).GetComponent<Image>().enabled = true;
            }
            if (VRFenBu_S.nowStep.name.Contains(R.TongJi_Pos_Three))
            {
                if (VRFenBuThree == null) VRFenBuThree = GameObject.Find(R.TongJi_Vive_Main).transform.Find(R.TongJi_FenBu_Three).gameObject;
                VRFenBuThree.transform.GetChild(1).GetComponent<Image>().enabled = false;
                VRFenBuThree.transform.GetChild(1).GetChild(0).GetComponent<Image>().enabled = true;
            }

            if (obj.name.Contains(R.TongJi_Pos_One))
            {
                if (VRFenBuOne == null) VRFenBuOne = GameObject.Find(R.TongJi_Vive_Main).transform.Find(R.TongJi_FenBu_One).gameObject;
                VRFenBuOne.transform.GetChild(1).GetComponent<Image>().enabled = true;
                VRFenBuOne.transform.GetChild(1).GetChild(0).GetComponent<Image>().enabled = false;
                VRFenBu_S.nowStep = VRFenBuOne;
            }
            if (obj.name.Contains(R.TongJi_Pos_Sec))
            {
                if (VRFenBuTwo == null) VRFenBuTwo = GameObject.Find(R.TongJi_Vive_Main).transform.Find(R.TongJi_FenBu_Two).gameObject;
                VRFenBuTwo.transform.GetChild(1).GetComponent<Image>().enabled = true;
                VRFenBuTwo.transform.GetChild(1).GetChild(0).GetComponent<Image>().enabled = false;
                VRFenBu_S.nowStep = VRFenBuTwo;
            }
            if (obj.name.Contains(R.TongJi_Pos_Three))
            {
                if (VRFenBuThree == null) VRFenBuThree = GameObject.Find(R.TongJi_Vive_Main).transform.Find(R.TongJi_FenBu_Three).gameObject;
                VRFenBuThree.transform.GetChild(1).GetComponent<Image>().enabled = true;
                VRFenBuThree.transform.GetChild(1).GetChild(0).GetComponent<Image>().enabled = false;
                VRFenBu_S.nowStep = VRFenBuThree;
            }
        }
        #endregion
    }

    public void ScrollbarValueChange()
    {
        // Content slides up by the part beyond the three visible rows of 60, e.g. 5 children give
        // (300 - 180) × value, so up to 120 units.
        Content.anchoredPosition = new Vector2(Content.anchoredPosition.x, ((Content.childCount) * 60 - 180) * gmeScrollbar.value);
    }

    #region//按下和松开去掉摄像机的相关操作
    public void OnPointDown()
    {
        // Stays true from press until OnPointUp clears it, so both handlers must be wired to the
        // same control.
        Lab3D.isMouseCtrlButton = true;
    }

    public void OnPointUp()
    {
        Lab3D.isMouseCtrlButton = false;
    }
    #endregion
}
