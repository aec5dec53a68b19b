/*
 * Moves a cart along x while the tanHuang object is dragged, and compares a derived force with a
 * friction of m·g·frictionNum. FixedUpdate does all the work each physics step. It keeps the cart
 * between 0.0515 and 0.1088 behind tanHuang, derives force, and scales the arrow transforms. It
 * then runs either the constant-speed mode (isAverageVelocity) or the pointer-driven mode, where
 * pointer speed and a three-slot average of its rate of change give force = m·a + friction. State
 * is shared through phy_gao_010.instance, phy_gao_010_GouMa.gouMaNum and Lab3D.mouseState, and the
 * tanHuangTC and carTC mirrors are updated at the end of each step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class phy_gao_010_Car : MonoBehaviour
{
	/// <summary>
	/// Assigned in Start, so other code reaches this component through the type rather than a
	/// reference.
	/// </summary>
	public static phy_gao_010_Car instance;

	public Rigidbody carRigid;

	public Rigidbody tanhuangRigid;

	public float force;

	public float friction;

	public float carToTanHuangOffset;

	public float staticFrictionSpeed;

	public float aSpeed;

	public float aSpeedDiv;

	public float mouseSpeed;

	public float oldMouseSpeed;

	public float autoSpeedTan;

	public float dirSpeed;

	public float speedZeroTime;

	public float VRmouseSpeedX;

	public float VRaSpeedX;

	public float mouseSpeedDiv;

	public float carASpeedDiv;

	public float test;

	public Transform tanHuang;

	public Transform gouZi;

	public Transform jiantouUp;

	public Transform jiantouDown;

	public Transform jiantouf;

	public Transform jiantouF;

	public Transform dir;
	public Vector3 carToGouOffset, gouZiStartLocalPosition, oldDirPos, resetCarPos, resetTanHuangPos, oldMousePos, oldTanHuangPos;

	public Transform max;

	public Transform slowTiShi;

	public bool isMove;

	public bool isAverageVelocity;

	public bool isFirstMove;

	public TextMesh fritiontext;

	private float m;

	private float g;

	/// <summary>
	/// Ring buffer of the three latest acceleration samples; -1 marks an empty slot, and both Start
	/// and the stop step refill it with -1.
	/// </summary>
	private float[] oldMouseASpeeds;

	private int oldMouseASpeedsI;

	public TCControler tanHuangTC;

	public TCControler carTC;

	private void Start()
	{
		g = 9.81f;
		gouZi = tanHuang.GetChild(0);
		carRigid = GetComponent<Rigidbody>();
		tanhuangRigid = tanHuang.GetComponent<Rigidbody>();
		carToGouOffset = gouZi.position - transform.position;
		gouZiStartLocalPosition = gouZi.localPosition;
		staticFrictionSpeed = 0.05f;
		aSpeed = 0f;
		aSpeedDiv = 10f;
		autoSpeedTan = 0.04f;
		oldMouseSpeed = 0f;
		oldDirPos = Vector3.zero;
		mouseSpeed = 0f;
		dirSpeed = 1f;
		speedZeroTime = 0f;
		mouseSpeedDiv = 1f;
		VRmouseSpeedX = 50f;
		VRaSpeedX = 100f;
		instance = this;
		resetCarPos = transform.position;
		resetTanHuangPos = tanHuang.position;
		isFirstMove = false;
		test = 75f;
		oldMouseASpeedsI = 0;
		oldMouseASpeeds = new float[3];
		for (int i = 0; i < oldMouseASpeeds.Length; i++)
		{
			oldMouseASpeeds[i] = -1f;
		}
	}

	private void FixedUpdate()
	{
		if (phy_gao_010.instance.isSelectLookMove)
		{
			return;
		}
		// Mass is a 0.3 base plus 0.05 per gouMaNum; for example, 2 gives 0.4.
		m = 0.3f + 0.05f * phy_gao_010_GouMa.gouMaNum;
		if (phy_gao_010.instance.isShowF)
		{
			jiantouDown.gameObject.SetActive(true);
			jiantouUp.gameObject.SetActive(true);
			// Each step moves the z scale 20% of the way toward 0.5 + 0.125·gouMaNum, so the arrow
			// length eases toward a value that tracks the mass.
			jiantouDown.localScale = new Vector3(jiantouDown.localScale.x, jiantouDown.localScale.y, Mathf.Lerp(jiantouDown.localScale.z, 0.5f + 0.125f * phy_gao_010_GouMa.gouMaNum, 0.2f));
			jiantouUp.localScale = new Vector3(jiantouUp.localScale.x, jiantouUp.localScale.y, Mathf.Lerp(jiantouUp.localScale.z, 0.5f + 0.125f * phy_gao_010_GouMa.gouMaNum, 0.2f));
		}
		if (gameObject.layer == 8 && Lab3D.mouseState == 1)
		{
			jiantouf.gameObject.SetActive(false);
			jiantouF.gameObject.SetActive(false);
			tanHuang.position = new Vector3(transform.position.x + 0.0515f, 0.032f, 0f);
		}
		// Pointer states 0 and 3 put the pair back at rest unless constant-speed mode runs.
		// Otherwise the cart, not tanHuang, is moved to keep the x gap within 0.0514 to 0.1088.
		if ((Lab3D.mouseState == 0 || Lab3D.mouseState == 3) && !isAverageVelocity)
		{
			tanHuang.gameObject.layer = 0;
			gameObject.layer = 0;
			tanHuang.position = new Vector3(transform.position.x + 0.0515f, 0.032f, 0f);
			gouZi.localPosition = gouZiStartLocalPosition;
			isMove = false;
		}
		else
		{
			carToTanHuangOffset = tanHuang.position.x - transform.position.x;
			if (carToTanHuangOffset > 0.1088f)
			{
				transform.position = new Vector3(tanHuang.position.x - 0.1087f, 0.039f, 0f);
			}
			if (carToTanHuangOffset < 0.0514f)
			{
				transform.position = new Vector3(tanHuang.position.x - 0.0515f, 0.039f, 0f);
			}
			// Flooring gouZi's local y at -0.0112 caps the force read below at 5.
			if (gouZi.localPosition.y < -0.0112f)
			{
				gouZi.localPosition = new Vector3(gouZi.localPosition.x, -0.0112f, gouZi.localPosition.z);
			}
			if (isMove)
			{
				gouZi.position = new Vector3(tanHuang.position.x - (0.0515f + 0.0114f * force) + 0.1029f, 0.03f, -0.0001f);
			}
			else
			{
				gouZi.position = transform.position + carToGouOffset;
			}
		}
		if (!isMove)
		{
			// Force is read from how far gouZi sits below 0.1028, at 0.0228 per unit. A y of
			// 0.1028 gives 0, and the floor -0.0112 gives (0.1028 + 0.0112) / 0.0228 = 5.
			force = (0.1028f - gouZi.localPosition.y) / 0.0228f;
		}
		// With m 0.4 and frictionNum 0.2, friction is 0.4 × 9.81 × 0.2 ≈ 0.785 N. The text shows
		// mass and friction to two decimals.
		friction = m * g * phy_gao_010.instance.frictionNum;
		fritiontext.text = string.Format("质量:{0:f2}kg \r\n摩擦力:{1:f2}N", m, friction);
		if (force > 0f)
		{
			jiantouf.gameObject.SetActive(true);
			jiantouF.gameObject.SetActive(true);
			jiantouf.localScale = new Vector3(Mathf.Lerp(jiantouf.localScale.x, 0.3f * force, 0.5f), jiantouf.localScale.y, jiantouf.localScale.z);
			jiantouF.localScale = new Vector3(Mathf.Lerp(jiantouF.localScale.x, 0.3f * force, 0.5f), jiantouF.localScale.y, jiantouF.localScale.z);
		}
		if ((Lab3D.mouseState == 0 || force <= 0.0001f) && !isAverageVelocity)
		{
			jiantouf.gameObject.SetActive(false);
			jiantouF.gameObject.SetActive(false);
		}
		if (!phy_gao_010.instance.isShowF)
		{
			jiantouDown.gameObject.SetActive(false);
			jiantouUp.gameObject.SetActive(false);
			jiantouf.gameObject.SetActive(false);
			jiantouF.gameObject.SetActive(false);
		}
		if (isAverageVelocity)
		{
			// The tag is corrected only once, and Lab3D is refreshed after the change.
			if (tanHuang.tag == "untagged")
			{
				tanHuang.tag = "Untagged";
				gameObject.tag = "Untagged";
				Lab3D.UpdatePlayerAndPlayerControl();
			}
			tanhuangRigid.velocity = Vector3.right * autoSpeedTan;
			// Motion starts once force reaches 1.2 × friction. The method returns here, so the
			// pointer logic below never runs in this mode.
			if (force >= 1.2f * friction && !isMove)
			{
				isMove = true;
				isFirstMove = true;
				carRigid.useGravity = false;
				max.gameObject.SetActive(true);
				// 0.02736 equals 1.2 × 0.0228, so the marker drops with the threshold force.
				// Friction 0.785 places it at about 0.1724 − 0.0215 = 0.1509.
				max.localPosition = new Vector3(0f, 0.1724f - 0.027360002f * friction, 0.002f);
				transform.position = new Vector3(tanHuang.position.x - (0.0515f + 0.0114f * friction), 0.039f, 0f);
				carRigid.velocity = Vector3.right * autoSpeedTan;
				return;
			}
			if (isMove)
			{
				isFirstMove = false;
				carRigid.velocity = Vector3.right * autoSpeedTan;
				max.localPosition = new Vector3(0f, 0.1724f - 0.027360002f * friction, 0.002f);
				transform.position = new Vector3(tanHuang.position.x - (0.0515f + 0.0114f * friction), 0.039f, 0f);
				// While moving at constant speed, force is held equal to friction, and the cart
				// trails tanHuang by a gap based on friction.
				force = friction;
			}
			return;
		}
		// Release, or tanHuang leaving the x range −0.4049 to 0.35, stops both bodies and resets
		// the pointer baselines.
		if (Lab3D.mouseState == 0 || tanHuang.position.x > 0.35f || tanHuang.position.x < -0.4049f || Lab3D.mouseState == 3)
		{
			isMove = false;
			carRigid.velocity = Vector3.zero;
			tanhuangRigid.velocity = Vector3.zero;
			oldMousePos = Input.mousePosition;
			oldDirPos = dir.position;
			oldMouseSpeed = 0f;
			dir.position = tanHuang.position;
			max.gameObject.SetActive(false);
			dir.gameObject.layer = 0;
			if (Lab3D.mouseState == 0)
			{
				tanHuang.position = new Vector3(transform.position.x + 0.0515f, 0.032f, 0f);
			}
			else if (tanHuang.position.x > 0.35f)
			{
				// Past the right edge, tanHuang is pinned at 0.349, and the early return also
				// skips the mirror update for this step.
				tanHuang.position = new Vector3(0.349f, 0.032f, 0f);
				return;
			}
			else if (tanHuang.position.x < -0.4049f)
			{
				// Past the left edge, both objects return to the positions recorded in Start.
				tanHuang.position = resetTanHuangPos;
				transform.position = resetCarPos;
			}
		}
		if (Lab3D.mouseState == 1 && tanHuang.gameObject.layer == 8)
		{
			if (!CameraMain_S.IsChange)
			{
				Vector3 mouseDelta = Input.mousePosition - oldMousePos;
				// Pointer speed is pixels per second divided by 1000.
				mouseSpeed = mouseDelta.magnitude / Time.fixedDeltaTime / 1000f;
				// Each sample is the change in speed per second divided by aSpeedDiv, written into
				// the next ring slot.
				oldMouseASpeeds[oldMouseASpeedsI] = (mouseSpeed - oldMouseSpeed) / Time.fixedDeltaTime / aSpeedDiv;
				oldMouseASpeedsI++;
				oldMouseASpeedsI %= oldMouseASpeeds.Length;
				int count = 0;
				aSpeed = 0f;
				for (int i = 0; i < oldMouseASpeeds.Length; i++)
				{
					// Only filled slots (above −1) are averaged; samples 2 and 4 with one empty
					// slot give 3.
					if (oldMouseASpeeds[i] > -1f)
					{
						aSpeed += oldMouseASpeeds[i];
						count++;
					}
				}
				if (count != 0)
				{
					aSpeed /= count;
				}
				if (mouseSpeed != 0f)
				{
					speedZeroTime = 0f;
				}
				else
				{
					speedZeroTime += Time.fixedDeltaTime;
				}
				// Any backward step of tanHuang zeroes speed and acceleration and ends motion.
				if (tanHuang.position.x - oldTanHuangPos.x < 0f)
				{
					mouseSpeed = 0f;
					aSpeed = 0f;
					isMove = false;
				}
				oldMousePos = Input.mousePosition;
				oldMouseSpeed = mouseSpeed;
				oldTanHuangPos = tanHuang.position;
			}
			else
			{
				// On this path speed comes from tanHuang's own x movement, divided by
				// VRmouseSpeedX.
				mouseSpeed = (tanHuang.position.x - oldTanHuangPos.x) / Time.fixedDeltaTime / VRmouseSpeedX;
				oldMouseASpeeds[oldMouseASpeedsI] = (mouseSpeed - oldMouseSpeed) / Time.fixedDeltaTime / aSpeedDiv;
				oldMouseASpeedsI++;
				oldMouseASpeedsI %= oldMouseASpeeds.Length;
				int count = 0;
				aSpeed = 0f;
				for (int i = 0; i < oldMouseASpeeds.Length; i++)
				{
					// Here only non-negative samples count, so decelerations are left out of the
					// average.
					if (oldMouseASpeeds[i] >= 0f)
					{
						aSpeed += oldMouseASpeeds[i];
						count++;
					}
				}
				if (count != 0)
				{
					aSpeed /= count;
				}
				if (mouseSpeed != 0f)
				{
					speedZeroTime = 0f;
				}
				else
				{
					speedZeroTime += Time.fixedDeltaTime;
				}
				if (tanHuang.position.x - oldTanHuangPos.x < 0f)
				{
					mouseSpeed = 0f;
					aSpeed = 0f;
					isMove = false;
				}
				oldTanHuangPos = tanHuang.position;
				oldMouseSpeed = mouseSpeed;
			}
		}
		if (force >= 1.2f * friction)
		{
			max.gameObject.SetActive(true);
			max.localPosition = new Vector3(0f, 0.1724f - 0.027360002f * friction, 0.002f);
		}
		else if (isMove)
		{
			// With m 0.4, aSpeed 1 and friction 0.785, force is 1.185. That exceeds 1.15 × 0.785 ≈
			// 0.903, so TiShiHuanManLa is called.
			force = m * aSpeed + friction;
			if (force > friction * 1.15f)
			{
				phy_gao_010.TiShiHuanManLa();
			}
			tanhuangRigid.velocity = Vector3.right * mouseSpeed;
			// The cart gap grows by 0.0114 per unit of force; force 1.185 gives about 0.0515 +
			// 0.0135 = 0.065.
			transform.position = new Vector3(tanHuang.position.x - (0.0515f + 0.0114f * force), 0.039f, 0f);
			// After 0.5 s with zero pointer speed, motion stops, tanHuang snaps back to the cart,
			// and the sample buffer is emptied.
			if (speedZeroTime >= 0.5f)
			{
				isMove = false;
				carRigid.velocity = Vector3.zero;
				tanhuangRigid.velocity = Vector3.zero;
				tanHuang.position = new Vector3(transform.position.x + 0.0515f, 0.032f, 0f);
				for (int i = 0; i < oldMouseASpeeds.Length; i++)
				{
					oldMouseASpeeds[i] = -1f;
				}
				oldMouseASpeedsI = 0;
			}
		}
		// The TCControler mirrors copy local positions last, so they show this step's final
		// placement.
		tanHuangTC.localPosition = tanHuang.localPosition;
		carTC.localPosition = transform.localPosition;
	}

	/// <summary>
	/// Hides slowTiShi three seconds after it is started as a coroutine.
	/// </summary>
	private IEnumerator SlowTiShiClose()
	{
		yield return new WaitForSeconds(3f);
		slowTiShi.gameObject.SetActive(false);
	}
}
