/*
 * Places the object on release after it has been moved: it either snaps to GouMaEndPos and is
 * flagged as in the car, or returns to its start position. It then asks phy_gao_021 to recompute
 * the car mass and shows the clear-data prompt if a recorded mass no longer matches.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public partial class GouMaMoveCtrl021 : MonoBehaviour
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Start()
	{
		// MoveAwakePos is the home position that every reset returns to.
		this.MoveAwakePos = this.transform.position;
		this.MoveStaPos = this.transform.position;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Update()
	{
		if (Lab3D.mouseState == 1)
		{
			this.IsFirstFrameUp = true;
		}
		if (base.gameObject.layer == LayerMask.NameToLayer("HololensHandLeft") && !this.GouMaMove)
		{
			this.GouMaMove = true;
		}
		// Handling runs once per change of mouseState from 1 to 0, and only while GouMaMove is
		// armed.
		if (!this.GouMaMove || Lab3D.mouseState != 0 || !this.IsFirstFrameUp)
		{
			return;
		}
		this.IsFirstFrameUp = false;
		// Returning here leaves GouMaMove set, so a later release is handled again.
		if (!CameraMain_S.IsChange && base.gameObject.layer == LayerMask.NameToLayer("Hololens"))
		{
			return;
		}
		if (Instance021.instance._phy_gao_021.TheCarMove)
		{
			this.transform.position = this.MoveAwakePos;
			return;
		}
		// Within 0.1 units counts as placed in the car, and the object snaps exactly onto the end
		// point.
		if (Vector3.Distance(this.transform.position, this.GouMaEndPos.transform.position) <= 0.1f)
		{
			this.GouMaInTheCar = true;
			this.transform.position = this.GouMaEndPos.transform.position;
		}
		else
		{
			this.GouMaInTheCar = false;
			this.transform.position = this.MoveAwakePos;
		}
		Instance021.instance._phy_gao_021.ForTheCarMessChange();
		// A recorded mass of 0 means nothing is recorded, so no prompt is shown.
		if (Instance021.instance.RecordCarMass != 0f && !Instance021.instance._phy_gao_021.MethordIsChange && !Mathf.Approximately(Instance021.instance.RecordCarMass, Instance021.instance._phy_gao_021.TheCarMass + Instance021.instance._phy_gao_021.AddCarMass))
		{
			phy_gao_021.TiShiQingChuShuJu();
		}
		this.GouMaMove = false;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void RefreshGouMa()
	{
		this.transform.position = this.MoveAwakePos;
		// Detaching from the parent keeps the object from following it after the reset.
		this.transform.parent = null;
		base.tag = "Untagged";
	}

	private Ray ray;

	private RaycastHit hit;

	public Transform GouMaEndPos;

	public bool GouMaInTheCar;

	private bool GouMaMove;

	private bool IsFirstFrameUp;

	private Vector3 MoveAwakePos, MoveStaPos;
}
