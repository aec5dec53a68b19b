/*
 * Slides a step-selection panel up and down and highlights the chosen step among the children of
 * its first grandchild. Update moves the panel between its resting position and a point MovePos
 * lower, driven by the UpOrDown flag that OnClick_UpOrDown and OnClick_Step set. Picking a step
 * swaps highlight images between the old and new step and sends the step number to both panels on
 * the shared phy_gao_035 instance. It then refreshes the scene and repositions. SetNowStep moves
 * only the highlight. Start must run first, since it records the resting position and the first
 * step.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using vJiGl01UUJfXfNWas3;

public class phy_gao_035_FenBu : MonoBehaviour
{
	public RectTransform rectTransform;

	private GameObject[] Obj_BuZhou;

	public RectTransform Content;

	public RectTransform SanJiaoXing;

	public Scrollbar gmeScrollbar;

	public int UpOrDown;

	private bool isMove;

	public Vector2 oldPos;

	public GameObject nowStep;

	private int ChildNum;

	public float MovePos;

	public Transform upDownText;

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Start()
	{
		rectTransform = GetComponent<RectTransform>();
		oldPos = rectTransform.anchoredPosition;
		Obj_BuZhou = new GameObject[Content.childCount];
		// Click listeners are added only when the parent's name matches the looked-up string;
		// otherwise Obj_BuZhou stays an array of nulls.
		if (transform.parent.name == DyyVDbaRvM1YfIq9il.KX0HrYNeb(498))
		{
			for (int i = 0; i < Content.childCount; i++)
			{
				Obj_BuZhou[i] = Content.GetChild(i).gameObject;
				Obj_BuZhou[i].GetComponent<Button>().onClick.AddListener(OnStepButtonClick);
			}
		}
		// With more than four steps the list no longer fits, so the scrollbar is shown.
		if (Content.childCount > 4)
		{
			gmeScrollbar.gameObject.SetActive(value: true);
		}
		else
		{
			gmeScrollbar.gameObject.SetActive(value: false);
		}
		ChildNum = transform.GetChild(0).GetChild(0).childCount;
		// The slide distance depends on the step count; for counts other than 2, 3 or 4 it keeps
		// the value set in the inspector.
		if (ChildNum == 2)
		{
			MovePos = 72f;
		}
		else if (ChildNum == 3)
		{
			MovePos = 71f;
		}
		else if (ChildNum == 4)
		{
			MovePos = 90f;
		}
		nowStep = transform.GetChild(0).GetChild(0).GetChild(0).gameObject;
		isMove = false;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Update()
	{
		// State 1 raises the panel at 2*MovePos units per second until it passes oldPos, then
		// snaps there; with MovePos 72 that is 144 units per second, about half a second per trip.
		if (UpOrDown == 1)
		{
			rectTransform.anchoredPosition += new Vector2(0f, MovePos) * Time.deltaTime * 2f;
			if (rectTransform.anchoredPosition.y > oldPos.y)
			{
				rectTransform.anchoredPosition = oldPos;
				UpOrDown = 0;
				SanJiaoXing.eulerAngles = new Vector3(0f, 0f, 180f);
				isMove = false;
			}
		}
		// State 2 lowers the panel to oldPos minus MovePos; isMove then marks it as lowered, so
		// the next toggle raises it.
		if (UpOrDown == 2)
		{
			rectTransform.anchoredPosition -= new Vector2(0f, MovePos) * Time.deltaTime * 2f;
			if (rectTransform.anchoredPosition.y < oldPos.y - MovePos)
			{
				rectTransform.anchoredPosition = oldPos + new Vector2(0f, 0f - MovePos);
				UpOrDown = 0;
				SanJiaoXing.eulerAngles = new Vector3(0f, 0f, 0f);
				isMove = true;
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnClick_UpOrDown()
	{
		if (isMove)
		{
			UpOrDown = 1;
		}
		else
		{
			UpOrDown = 2;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnClick_Step()
	{
		GameObject selected = UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject;
		if (selected == null)
		{
			return;
		}
		if (nowStep == null)
		{
			selected.transform.GetChild(1).gameObject.GetComponent<Image>().enabled = true;
			selected.transform.GetChild(1).GetChild(0).gameObject.GetComponent<Image>().enabled = false;
			nowStep = selected.gameObject;
			return;
		}
		// Child 1 of a step holds its selected image, and that child's own child 0 holds the
		// unselected image.
		nowStep.transform.GetChild(1).gameObject.GetComponent<Image>().enabled = false;
		// If the old step's inner child has no Image, the old highlight is turned back on and the
		// selection is dropped.
		if (nowStep.transform.GetChild(1).GetChild(0).gameObject.GetComponent<Image>() == null)
		{
			nowStep.transform.GetChild(1).gameObject.GetComponent<Image>().enabled = true;
			return;
		}
		nowStep.transform.GetChild(1).GetChild(0).gameObject.GetComponent<Image>().enabled = true;
		nowStep = selected.gameObject;
		nowStep.transform.GetChild(1).gameObject.GetComponent<Image>().enabled = true;
		// A name matching step n sends n to both panels and stores n minus 1 in fenbu.
		if (nowStep.name == DyyVDbaRvM1YfIq9il.KX0HrYNeb(36724))
		{
			phy_gao_035.instance.fenbuPC.SetNowStep(1);
			phy_gao_035.instance.fenbuVR.SetNowStep(1);
			phy_gao_035.instance.fenbu = 0;
		}
		else if (nowStep.name == DyyVDbaRvM1YfIq9il.KX0HrYNeb(36744))
		{
			phy_gao_035.instance.fenbuPC.SetNowStep(2);
			phy_gao_035.instance.fenbuVR.SetNowStep(2);
			phy_gao_035.instance.fenbu = 1;
		}
		else if (nowStep.name == DyyVDbaRvM1YfIq9il.KX0HrYNeb(36764))
		{
			phy_gao_035.instance.fenbuPC.SetNowStep(3);
			phy_gao_035.instance.fenbuVR.SetNowStep(3);
			phy_gao_035.instance.fenbu = 2;
		}
		else if (nowStep.name == DyyVDbaRvM1YfIq9il.KX0HrYNeb(36784))
		{
			phy_gao_035.instance.fenbuPC.SetNowStep(4);
			phy_gao_035.instance.fenbuVR.SetNowStep(4);
			phy_gao_035.instance.fenbu = 3;
		}
		// Unless CameraMain_S.IsChange is set, the panel slides back up after a pick.
		if (!CameraMain_S.IsChange)
		{
			UpOrDown = 1;
		}
		phy_gao_035_RefushScence.instance.OnRefushScence();
		phy_gao_035.instance.ChosePosition(phy_gao_035.instance.fenbu);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ScrollbarValueChange()
	{
		// The scroll range is 60 units per child minus 180; six children give 180, so a value of
		// 0.5 shifts Content by 90.
		Content.anchoredPosition = new Vector2(Content.anchoredPosition.x, (Content.childCount * 60 - 180) * gmeScrollbar.value);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetNowStep(int i)
	{
		nowStep.transform.GetChild(1).gameObject.GetComponent<Image>().enabled = false;
		nowStep.transform.GetChild(1).GetChild(0).gameObject.GetComponent<Image>().enabled = true;
		// i is 1-based, so i = 1 selects the first child.
		nowStep = transform.GetChild(0).GetChild(0).GetChild(i - 1).gameObject;
		nowStep.transform.GetChild(1).gameObject.GetComponent<Image>().enabled = true;
		nowStep.transform.GetChild(1).GetChild(0).gameObject.GetComponent<Image>().enabled = false;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnPointDown()
	{
		// The flag stays set while the pointer is held down on this control, and OnPointUp clears
		// it.
		Lab3D.isMouseCtrlButton = true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnPointUp()
	{
		Lab3D.isMouseCtrlButton = false;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnStepButtonClick()
	{
		OnClick_Step();
	}
}
