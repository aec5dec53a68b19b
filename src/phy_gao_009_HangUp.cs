/*
 * Attaches one of two specifically named objects to a hinge when it enters this trigger, and keeps
 * the display images and hook state in step each frame. OnTriggerEnter links the object's
 * Rigidbody to the hinge using an anchor chosen by its name. It also stores the object's Animator
 * in the shared static phy_gao_009_Move.anim, clears the hook count and sets isHange.
 * phy_gao_009_Move does nothing until isHange is true, and it then reads hangTra and that
 * Animator. While nothing hangs and mouseState is 0, Update keeps resetting all five hook objects
 * and both spring flags.
 */
using UnityEngine;
using vJiGl01UUJfXfNWas3;

public class phy_gao_009_HangUp : MonoBehaviour
{
	public static phy_gao_009_HangUp instance;

	public HingeJoint hinge;

	public bool isHange;

	public bool canXiFu;

	public Transform hangTra;

	public Transform gangchi;

	public Transform gangChiCamera;

	public Transform gangChiImage;

	public Transform vrgangChiImage;

	public Transform dir;

	private void Start()
	{
		instance = this;
		canXiFu = true;
		isHange = false;
	}

	private void Update()
	{
		if (Lab3D.mouseState == 0 && phy_gao_009_Move.anim != null && phy_gao_009_Move.anim.GetFloat(DyyVDbaRvM1YfIq9il.KX0HrYNeb(41426)) == 0f)
		{
			dir.gameObject.layer = 0;
		}
		if (Lab3D.mouseState == 0)
		{
			dir.gameObject.layer = 0;
		}
		if (isHange)
		{
			gangChiImage.gameObject.SetActive(value: true);
			vrgangChiImage.gameObject.SetActive(value: true);
			// x and z are fixed; y moves 5% of the remaining gap toward the hung object's tip each
			// frame, e.g. from 0.30 toward 0.20 gives 0.295.
			gangChiCamera.position = new Vector3(-0.033f, Mathf.Lerp(gangChiCamera.position.y, hangTra.GetChild(1).GetChild(0).position.y, 0.05f), -0.03f);
			// While the pointer is dragging (dir on layer 8, mouseState 1) and the animation
			// parameter is nonzero, the images are hidden.
			if (dir.gameObject.layer == 8 && Lab3D.mouseState == 1 && phy_gao_009_Move.anim.GetFloat(DyyVDbaRvM1YfIq9il.KX0HrYNeb(41426)) != 0f)
			{
				gangChiImage.gameObject.SetActive(value: false);
				vrgangChiImage.gameObject.SetActive(value: false);
			}
		}
		else
		{
			gangChiImage.gameObject.SetActive(value: false);
			vrgangChiImage.gameObject.SetActive(value: false);
		}
		// This reset runs every frame while nothing hangs and the mouse is idle, so hooks and
		// springs cannot keep stale hung flags.
		if (!isHange && Lab3D.mouseState == 0)
		{
			phy_gao_009_GouMa.hangGouMaNum = 0;
			phy_gao_009.instance.gouma1.GetComponent<phy_gao_009_GouMa>().ResetZhuangTai();
			phy_gao_009.instance.gouma2.GetComponent<phy_gao_009_GouMa>().ResetZhuangTai();
			phy_gao_009.instance.gouma3.GetComponent<phy_gao_009_GouMa>().ResetZhuangTai();
			phy_gao_009.instance.gouma4.GetComponent<phy_gao_009_GouMa>().ResetZhuangTai();
			phy_gao_009.instance.gouma5.GetComponent<phy_gao_009_GouMa>().ResetZhuangTai();
			phy_gao_009.instance.tanhuang10.GetComponent<phy_gao_009_TanHuang>().isBeHanged = false;
			phy_gao_009.instance.tanhuang15.GetComponent<phy_gao_009_TanHuang>().isBeHanged = false;
		}
	}

	public void OnTriggerEnter(Collider other)
	{
		if (other.name != DyyVDbaRvM1YfIq9il.KX0HrYNeb(42558) && other.name != DyyVDbaRvM1YfIq9il.KX0HrYNeb(42592))
		{
			return;
		}
		// Only one object can hang at a time, and none while canXiFu is false.
		if (isHange || !canXiFu)
		{
			return;
		}
		phy_gao_009_Move.anim = other.GetComponent<Animator>();
		hinge.connectedBody = other.transform.GetComponent<Rigidbody>();
		if (other.name == DyyVDbaRvM1YfIq9il.KX0HrYNeb(42558))
		{
			// The anchor height depends on which of the two objects is hung.
			hinge.connectedAnchor = new Vector3(0f, 0.1015f, 0f);
		}
		else
		{
			hinge.connectedAnchor = new Vector3(0f, 0.1005f, 0f);
		}
		phy_gao_009_GouMa.hangGouMaNum = 0;
		phy_gao_009.instance.gouma1.GetComponent<phy_gao_009_GouMa>().ResetZhuangTai();
		phy_gao_009.instance.gouma2.GetComponent<phy_gao_009_GouMa>().ResetZhuangTai();
		phy_gao_009.instance.gouma3.GetComponent<phy_gao_009_GouMa>().ResetZhuangTai();
		phy_gao_009.instance.gouma4.GetComponent<phy_gao_009_GouMa>().ResetZhuangTai();
		phy_gao_009.instance.gouma5.GetComponent<phy_gao_009_GouMa>().ResetZhuangTai();
		other.GetComponent<phy_gao_009_TanHuang>().isHang = true;
		other.GetComponent<phy_gao_009_TanHuang>().isBeHanged = false;
		// Fixed orientation and zeroed velocities make the hinge start from rest, whatever motion
		// the object had on entry.
		other.transform.rotation = Quaternion.Euler(-90f, 0f, 0f);
		hangTra = other.transform;
		isHange = true;
		other.transform.GetComponent<Rigidbody>().useGravity = true;
		other.transform.GetComponent<Rigidbody>().velocity = Vector3.zero;
		other.transform.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
		phy_gao_009.BuZhouEr();
		ShowLine.UseObj = null;
		// Moves the hung object's parent to layer 0.
		other.transform.parent.gameObject.layer = 0;
	}
}
