/*
 * Moves a body vertically only, keeping its local x and z within ±0.05 and its rotation at
 * identity. While airborne it replaces its vertical speed each frame with a damped value driven by
 * airCoeSlider1. It lands at local y -0.565 or 0.6575249, either on crossing a limit in Update or
 * on hitting one of two named colliders, and sets the static isOnGround.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class GlassCtrl : MonoBehaviour
{
	/// <summary>
	/// Static handle to the last GlassCtrl that ran Start.
	/// </summary>
	public static GlassCtrl instance;

	public float glassSpeed;

	public float v0;

	public float g;

	public float airForceNum;

	public float dragIndex;

	public float posX;

	public float posZ;

	public static bool isOnGround;

	private Rigidbody glassRigid;

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Start()
	{
		glassRigid = base.transform.GetComponent<Rigidbody>();
		v0 = 0f;
		g = 9.8f;
		// With 0.95, dragIndex spans 0.95 at slider 1 to 1.0 at slider 0; slider 0.4 gives 0.95 +
		// 0.6 * 0.05 = 0.98.
		airForceNum = 0.95f;
		instance = this;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Update()
	{
		// Runs before the inversion check, so x and z stay clamped even during inversion.
		this.posX = Mathf.Clamp(base.transform.localPosition.x, -0.05f, 0.05f);
		this.posZ = Mathf.Clamp(base.transform.localPosition.z, -0.05f, 0.05f);
		base.transform.localPosition = new Vector3(this.posX, base.transform.localPosition.y, this.posZ);
		if (InversionButton.instance.isInversion)
		{
			return;
		}
		base.transform.rotation = Quaternion.identity;
		if (StartStopButton.instance.isStart)
		{
			if (!isOnGround)
			{
				this.dragIndex = this.airForceNum + (1f - phy_gao_004.instance.airCoeSlider1.value) * (1f - this.airForceNum);
				this.v0 = this.glassRigid.velocity.y;
				// With dragIndex 0.98 and deltaTime 0.02 this subtracts about 0.192 from the
				// current vertical speed.
				this.glassSpeed = this.v0 - this.g * this.dragIndex * Time.deltaTime;
				this.glassRigid.velocity = new Vector3(0f, this.glassSpeed, 0f);
			}
			else if (this.glassRigid.velocity != Vector3.zero)
			{
				this.glassRigid.velocity = Vector3.zero;
				this.glassRigid.angularVelocity = Vector3.zero;
			}
			// Trips below -0.57 but snaps to -0.565, just inside the limit, so the next frame does
			// not trip again.
			if (base.transform.localPosition.y < -0.57f)
			{
				this.glassRigid.velocity = Vector3.zero;
				this.glassRigid.angularVelocity = Vector3.zero;
				base.transform.localPosition = new Vector3(base.transform.localPosition.x, -0.565f, base.transform.localPosition.z);
				isOnGround = true;
			}
			if (base.transform.localPosition.y > 0.665f)
			{
				this.glassRigid.velocity = Vector3.zero;
				this.glassRigid.angularVelocity = Vector3.zero;
				base.transform.localPosition = new Vector3(base.transform.localPosition.x, 0.6575249f, base.transform.localPosition.z);
				isOnGround = true;
			}
		}
		else
		{
			this.glassRigid.velocity = Vector3.zero;
			this.glassRigid.angularVelocity = Vector3.zero;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.name == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(39788)
			|| collision.gameObject.name == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(39814))
		{
			// Needs InversionButton.canCollision and no inversion in progress.
			if (InversionButton.canCollision && !InversionButton.instance.isInversion)
			{
				this.glassRigid.velocity = Vector3.zero;
				this.glassRigid.angularVelocity = Vector3.zero;
				isOnGround = true;
				// The sign of local y picks the end to snap to; exactly 0 leaves the position
				// unchanged.
				if (base.transform.localPosition.y > 0f)
				{
					base.transform.localPosition = new Vector3(base.transform.localPosition.x, 0.6575249f, base.transform.localPosition.z);
				}
				else if (base.transform.localPosition.y < 0f)
				{
					base.transform.localPosition = new Vector3(base.transform.localPosition.x, -0.565f, base.transform.localPosition.z);
				}
			}
		}
	}
}
