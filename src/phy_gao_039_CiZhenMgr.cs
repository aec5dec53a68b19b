/*
 * Each frame, applies torque about y to the first child's Rigidbody, pushing it toward targetDeg;
 * the static k scales the torque for every instance.
 */
using UnityEngine;

public class phy_gao_039_CiZhenMgr : MonoBehaviour {
	public float  targetDeg  ;
	public float normalDeg ;

	float offset;
	Transform tr;
	public static float k;
	Rigidbody rb;
	void Start () {
		tr = this.transform.GetChild (0);
		rb = tr.GetComponent<Rigidbody> ();
	}

	void Update () {
		offset= tr.localEulerAngles.y - targetDeg;
		// Wraps the error into (-180, 180) so the turn takes the short way: an error of 350
		// becomes -10.
		if (offset >= 180) {
			offset -= 360;
		} else if (offset <= -180) {
			offset += 360;
		}
		 rb.AddTorque (new Vector3 (0, k)*-offset*0.005f);
	}
	public void SetNormalDeg(){
		targetDeg = normalDeg;
	}

}
