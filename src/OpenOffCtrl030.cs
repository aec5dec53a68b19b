/*
 * A Unity component that lets the user drag a lever handle between two stops and passes the
 * handle's position to a shared phy_gao_030 component. Start caches child objects and the
 * phy_gao_030 found by name. Update turns the handle toward HandleLook while dragging, then snaps
 * it to 90 or 150 degrees on release. OpenOffCtrl uses this object's own name to choose which
 * phy_gao_030 flags to set, setting them true at 98 degrees or less.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using vJiGl01UUJfXfNWas3;

public class OpenOffCtrl030 : MonoBehaviour
{
	public bool IsHandleLookDrop;

	private GameObject LaGan;

	private GameObject Handle;

	public GameObject HandleLook;

	private GameObject HandleLookAwakePos;

	private phy_gao_030 _phy_gao_030;

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Start()
	{
		LaGan = transform.Find(DyyVDbaRvM1YfIq9il.KX0HrYNeb(58194)).gameObject;
		Handle = LaGan.transform.Find(DyyVDbaRvM1YfIq9il.KX0HrYNeb(58218)).gameObject;
		HandleLookAwakePos = LaGan.transform.Find(DyyVDbaRvM1YfIq9il.KX0HrYNeb(58234)).gameObject;
		_phy_gao_030 = GameObject.Find(DyyVDbaRvM1YfIq9il.KX0HrYNeb(58288)).GetComponent<phy_gao_030>();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Update()
	{
		if (Lab3D.mouseState == 1 && HandleLook.layer == LayerMask.NameToLayer(DyyVDbaRvM1YfIq9il.KX0HrYNeb(1176)))
		{
			Handle.transform.up = Handle.transform.position - HandleLook.transform.position;
			// DeltaAngle gives z as 120 plus an offset in ±180, so a wrapped reading stays
			// continuous for the clamps; z = 350 gives 120 − 130 = −10, which clamps to 90.
			float handleZ = 120f + Mathf.DeltaAngle(120f, Handle.transform.localEulerAngles.z);
			if (handleZ > 150f)
			{
				Handle.transform.localEulerAngles = new Vector3(0f, 0f, 150f);
			}
			if (handleZ < 90f)
			{
				Handle.transform.localEulerAngles = new Vector3(0f, 0f, 90f);
			}
			IsHandleLookDrop = true;
			OpenOffCtrl();
		}
		// Mouse state 0 is treated as released: a handle that was dragged snaps to its nearest
		// stop, split at 120 degrees.
		if (Lab3D.mouseState == 0)
		{
			if (IsHandleLookDrop)
			{
				if (Handle.transform.localEulerAngles.z > 120f)
				{
					Handle.transform.localEulerAngles = new Vector3(0f, 0f, 150f);
				}
				else
				{
					Handle.transform.localEulerAngles = new Vector3(0f, 0f, 90f);
				}
				IsHandleLookDrop = false;
				OpenOffCtrl();
			}
			// HandleLook is put back on its rest point every released frame.
			HandleLook.transform.position = HandleLookAwakePos.transform.position;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OpenOffCtrl()
	{
		if (transform.name == DyyVDbaRvM1YfIq9il.KX0HrYNeb(58314))
		{
			if (!Instance030.instance.IsStart)
			{
				Instance030.instance.CheckIsStart();
			}
			if (Handle.transform.localEulerAngles.z <= 98f)
			{
				_phy_gao_030.Bool_IsOpen = true;
				_phy_gao_030.Bool_AddHotLXX = true;
				// BuZhouTwo stays true after it is set, so phy_gao_030.BuZhouEr runs only on the
				// first opening.
				if (!_phy_gao_030.BuZhouTwo)
				{
					phy_gao_030.BuZhouEr();
					_phy_gao_030.BuZhouTwo = true;
				}
			}
			else
			{
				_phy_gao_030.Bool_IsOpen = false;
				_phy_gao_030.Bool_AddHotLXX = false;
			}
		}
		if (transform.name == DyyVDbaRvM1YfIq9il.KX0HrYNeb(58338))
		{
			if (Handle.transform.localEulerAngles.z <= 98f)
			{
				_phy_gao_030.Bool_IsUpOrDown = true;
			}
			else
			{
				_phy_gao_030.Bool_IsUpOrDown = false;
				_phy_gao_030.OpenOffYYClose();
			}
		}
		if (transform.name == DyyVDbaRvM1YfIq9il.KX0HrYNeb(58358))
		{
			if (Handle.transform.localEulerAngles.z <= 98f)
			{
				_phy_gao_030.Bool_IsLeftOrRight = true;
			}
			else
			{
				_phy_gao_030.Bool_IsLeftOrRight = false;
				_phy_gao_030.OpenOffXXClose();
			}
		}
	}
}
