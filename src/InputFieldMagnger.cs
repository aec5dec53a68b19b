/*
 * Lets a UI InputField be typed into through a shared VR keyboard. A click makes this field the
 * active field in ShowLine's static state, shows the keyboard (creating it on first use), places
 * it and picks its numeric or full layout. Update, run by every instance, notices when the active
 * field changes, hides the named child of the new field, and shows it again on the previous field
 * if that field is empty. Start must run before a click, because it fills NeiRong and resolves
 * keyType.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class InputFieldMagnger : MonoBehaviour, UnityEngine.EventSystems.IPointerClickHandler
{
	public enum KeyBoardType
	{
		Other,
		NumberKeyBoard,
		TotalKeyBoard
	}

	public InputFieldMagnger.KeyBoardType keyType;

	public InputField NeiRong;

	private bool isVrKey;

	public static float mTime;

	public static bool isFollow = true;

	private GameObject gmeCanvasMain;

	private InputField lastInputField;

	private void Start()
	{
		this.NeiRong = base.gameObject.GetComponent<InputField>();
		// Other is resolved once: IntegerNumber or DecimalNumber content gets the number keyboard,
		// and any other content type gets the full keyboard.
		if (this.keyType == InputFieldMagnger.KeyBoardType.Other)
		{
			if (this.NeiRong.contentType == InputField.ContentType.IntegerNumber || this.NeiRong.contentType == InputField.ContentType.DecimalNumber)
			{
				this.keyType = InputFieldMagnger.KeyBoardType.NumberKeyBoard;
			}
			else
			{
				this.keyType = InputFieldMagnger.KeyBoardType.TotalKeyBoard;
			}
		}
	}

	private void Update()
	{
		if (ShowLine.InstanceInputField != null)
		{
			// lastInputField records the active field last seen, so this block runs only once per
			// change of active field.
			if (this.lastInputField != ShowLine.InstanceInputField)
			{
                foreach (Transform child in ShowLine.InstanceInputField.transform)
                {
                    if (child.gameObject.name == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2974))
                    {
                        child.gameObject.gameObject.SetActive(false);
                    }
                }
				// Unity's bool test on an object is false for null or destroyed fields, so on the
				// first change only the new field is handled.
				if (this.lastInputField && this.lastInputField.text == "")
				{
					IEnumerator enumerator2 = this.lastInputField.transform.GetEnumerator();
					try
					{
	                    while (enumerator2.MoveNext())
	                    {
	                        Transform child = (Transform)enumerator2.Current;
	                        if (child.gameObject.name == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2974))
	                        {
	                            child.gameObject.gameObject.SetActive(true);
	                        }
	                    }
					}
					finally
					{
	                    IDisposable disposable2;
	                    if ((disposable2 = (enumerator2 as IDisposable)) != null)
	                    {
	                        disposable2.Dispose();
	                    }
					}
				}
				this.lastInputField = ShowLine.InstanceInputField;
			}
		}
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		// Clicks do nothing unless isVrKey or CameraMain_S.IsChange is true.
		if (!this.isVrKey && !CameraMain_S.IsChange)
		{
			return;
		}
		ShowLine.InstanceInputField = this.NeiRong;
		ShowLine.InstanceInputField.placeholder.enabled = false;
		// The fixed anchor is looked up only when none is set yet and the active scene is
		// BeforeStart.
		if (!ShowLine.KeyBoardTra)
		{
			if (SceneManager.GetActiveScene().name == "BeforeStart")
			{
				ShowLine.KeyBoardTra = GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3000)).transform;
			}
		}
		// The keyboard is instantiated once, and later clicks reactivate and move that same
		// instance.
		if (ShowLine.VRKeyBoard == null)
		{
			ShowLine.VRKeyBoard = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3026)), Vector3.zero, Quaternion.identity);
			if (isFollow)
			{
				// This places the keyboard halfway from the controller to this field and 0.4 units
				// lower. For example, a controller at (0,1,0) and a field at (0,1,2) give
				// (0,0.6,1).
				ShowLine.VRKeyBoard.transform.position = ShowLine.VRcontroller_pos + (base.transform.position - ShowLine.VRcontroller_pos) * 0.5f - new Vector3(0f, 0.4f, 0f);
			}
			else
			{
				ShowLine.VRKeyBoard.transform.position = ShowLine.KeyBoardTra.transform.position;
			}
			Lab3D.UpdatePlayerAndPlayerControl();
		}
		else
		{
			ShowLine.VRKeyBoard.SetActive(true);
			if (isFollow)
			{
				ShowLine.VRKeyBoard.transform.position = ShowLine.VRcontroller_pos + (base.transform.position - ShowLine.VRcontroller_pos) * 0.5f - new Vector3(0f, 0.4f, 0f);
			}
			else
			{
				ShowLine.VRKeyBoard.transform.position = ShowLine.KeyBoardTra.transform.position;
			}
		}
		ShowLine.VRKeyBoard.transform.localRotation = Quaternion.identity;
		WorldCanvasRaycast raycast = base.transform.GetComponentInParent<WorldCanvasRaycast>();
		// Disabling and then enabling the component makes Unity call its OnDisable and then its
		// OnEnable.
		raycast.enabled = false;
		raycast.enabled = true;
		// Under the keyboard's first child, child 0 is the full layout and child 1 is the numeric
		// layout.
		Transform child = ShowLine.VRKeyBoard.transform.GetChild(0);
		if (this.keyType == InputFieldMagnger.KeyBoardType.NumberKeyBoard)
		{
			child.GetChild(0).gameObject.SetActive(false);
			child.GetChild(1).gameObject.SetActive(true);
		}
		else if (this.keyType == InputFieldMagnger.KeyBoardType.TotalKeyBoard)
		{
			child.GetChild(0).gameObject.SetActive(true);
			child.GetChild(1).gameObject.SetActive(false);
		}
		ShowLine.InstanceInputField.ActivateInputField();
		// Passing true extends the selection to the text end, rather than only moving the caret
		// there.
		ShowLine.InstanceInputField.MoveTextEnd(true);
		Text[] componentsInChildren = ShowLine.InstanceInputField.GetComponentsInChildren<Text>();
		// This hides every Text child with the same name that Update hides on a change of field.
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
            Text text = componentsInChildren[i];
            if (text.gameObject.name == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2974))
			{
				text.gameObject.gameObject.SetActive(false);
			}
		}
	}
}
