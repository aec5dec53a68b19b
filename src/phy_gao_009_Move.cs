/*
 * Moves the hung object's tip (its child 1, child 0) by driving its Animator float parameter, once
 * phy_gao_009_HangUp reports something hung. While mouseState is 1 and dir is on layer 8, the
 * object is reparented under the hanger with gravity off, and the tip chases dir's height. In
 * every other frame, the spring stiffness and cubeUp's position are set by the hung object's name.
 * The tip then chases cubeDown, dir snaps back to the tip, gravity returns and the object goes
 * back to its originalParent.
 */
using UnityEngine;
using vJiGl01UUJfXfNWas3;

public class phy_gao_009_Move : MonoBehaviour
{
	public static phy_gao_009_Move instance;

	public Transform cubeUp;

	public Transform cubeDown;

	public Transform dir;

	public Transform handUp;

	public Rigidbody cubeDownRigid;

	public static Animator anim;

	public float rongChaZhi;

	public float playSpeed;

	public float tanhuang10Spring;

	public float tanhuang50Spring;

	private void Start()
	{
		instance = this;
		cubeDownRigid = cubeDown.GetComponent<Rigidbody>();
		rongChaZhi = 0.001f;
		playSpeed = 1f;
		tanhuang10Spring = 50.1f;
		tanhuang50Spring = 31.2f;
	}

	private void Update()
	{
		if (!phy_gao_009_HangUp.instance.isHange)
		{
			return;
		}
		anim.speed = playSpeed;
		if (Lab3D.mouseState != 0 && dir.gameObject.layer == 8)
		{
			if (Lab3D.mouseState == 1)
			{
				phy_gao_009_HangUp.instance.hangTra.SetParent(phy_gao_009_HangUp.instance.transform);
				handUp.LookAt(dir, Vector3.forward);
				// Mass is 0.05 per hook plus 0.002: two hooks give 0.102, and zero hooks give
				// 0.002, which falls under 0.05.
				cubeDownRigid.mass = 0.05f * phy_gao_009_GouMa.hangGouMaNum + 0.002f;
				if (cubeDownRigid.mass < 0.05f)
				{
					rongChaZhi = 0.0003f;
				}
				else if (phy_gao_009_HangUp.instance.hangTra.name == DyyVDbaRvM1YfIq9il.KX0HrYNeb(42592))
				{
					rongChaZhi = 0.0003f;
				}
				else if (phy_gao_009_HangUp.instance.hangTra.name == DyyVDbaRvM1YfIq9il.KX0HrYNeb(42558))
				{
					rongChaZhi = 0.0003f;
				}
				// z is flattened to 0 so the target stays in the plane where the tip moves.
				dir.position = new Vector3(dir.position.x, dir.position.y, 0f);
				anim.transform.GetComponent<Rigidbody>().useGravity = false;
				Vector3 tipOffset = dir.position - anim.transform.GetChild(1).GetChild(0).position;
				// The band ±rongChaZhi stops the animation. Outside it, e.g. an offset of 0.001
				// with tolerance 0.0003 sets -playSpeed, and a negative offset sets +playSpeed.
				if (tipOffset.y <= rongChaZhi && tipOffset.y >= 0f - rongChaZhi)
				{
					anim.SetFloat(DyyVDbaRvM1YfIq9il.KX0HrYNeb(41426), 0f);
				}
				else if (tipOffset.y > rongChaZhi)
				{
					anim.SetFloat(DyyVDbaRvM1YfIq9il.KX0HrYNeb(41426), 0f - playSpeed);
				}
				else if (tipOffset.y < 0f - rongChaZhi)
				{
					anim.SetFloat(DyyVDbaRvM1YfIq9il.KX0HrYNeb(41426), playSpeed);
					// Once the tip's local y drops below -0.068, the parameter is zeroed so the
					// extension goes no further.
					if (anim.transform.GetChild(1).GetChild(0).localPosition.y < -0.068f)
					{
						anim.SetFloat(DyyVDbaRvM1YfIq9il.KX0HrYNeb(41426), 0f);
					}
				}
			}
			return;
		}
		handUp.rotation = Quaternion.Euler(90f, 0f, 0f);
		if (phy_gao_009_HangUp.instance.hangTra.name == DyyVDbaRvM1YfIq9il.KX0HrYNeb(42558))
		{
			cubeUp.position = new Vector3(0f, 0.404474f, 0.5f);
			cubeUp.GetComponent<SpringJoint>().spring = tanhuang10Spring;
		}
		else if (phy_gao_009_HangUp.instance.hangTra.name == DyyVDbaRvM1YfIq9il.KX0HrYNeb(42592))
		{
			cubeUp.position = new Vector3(0f, 0.46503338f, 0.5f);
			cubeUp.GetComponent<SpringJoint>().spring = tanhuang50Spring;
		}
		cubeDownRigid.mass = 0.05f * phy_gao_009_GouMa.hangGouMaNum + 0.002f;
		if (cubeDownRigid.mass < 0.05f)
		{
			rongChaZhi = 0.0003f;
		}
		else if (phy_gao_009_HangUp.instance.hangTra.name == DyyVDbaRvM1YfIq9il.KX0HrYNeb(42592))
		{
			rongChaZhi = 0.0003f;
		}
		else if (phy_gao_009_HangUp.instance.hangTra.name == DyyVDbaRvM1YfIq9il.KX0HrYNeb(42558))
		{
			rongChaZhi = 0.0003f;
		}
		// Here the target is cubeDown's height instead of dir, with the same band and sign rule as
		// in the drag branch.
		float tipGap = cubeDown.position.y - anim.transform.GetChild(1).GetChild(0).position.y;
		if (tipGap <= rongChaZhi && tipGap >= 0f - rongChaZhi)
		{
			anim.SetFloat(DyyVDbaRvM1YfIq9il.KX0HrYNeb(41426), 0f);
		}
		else if (tipGap > rongChaZhi)
		{
			anim.SetFloat(DyyVDbaRvM1YfIq9il.KX0HrYNeb(41426), 0f - playSpeed);
		}
		else if (tipGap < 0f - rongChaZhi)
		{
			anim.SetFloat(DyyVDbaRvM1YfIq9il.KX0HrYNeb(41426), playSpeed);
		}
		// dir snaps to the tip so the next drag starts from where the tip currently is.
		dir.position = anim.transform.GetChild(1).GetChild(0).position;
		dir.position = new Vector3(dir.position.x, dir.position.y, 0f);
		anim.transform.GetComponent<Rigidbody>().useGravity = true;
		handUp.LookAt(dir, Vector3.forward);
		// Undoes the reparenting done while dragging.
		phy_gao_009_HangUp.instance.hangTra.SetParent(phy_gao_009_HangUp.instance.hangTra.GetComponent<phy_gao_009_TanHuang>().originalParent);
	}
}
