/*
 * Animates a squeeze effect on two arrows and a red bar while the mouse is held, then eases
 * everything back after release. Each frame, an object named left or right writes its position
 * into the TCControler bounds and refreshes them. On layer 8, a timer drives the motion linearly
 * over maxAddTime seconds.
 */
using UnityEngine;

public class phy_gao_106_ArrowLeftRight : MonoBehaviour {

	public Transform left;
	public Transform right;

	public Transform red;
	public Material material;

	public float addForceTime,maxAddTime;
	public float redScaleY;

	public float speed;
	public float redRadius;

	public TCControler tc;

	/// <summary>
	/// Start overwrites the Inspector values and expects a TCControler on the same object.
	/// </summary>
	void Start () {
		addForceTime = 0;
		maxAddTime = 3;
		speed =3;

		redRadius = 0.003f;
	
		tc = GetComponent<TCControler> ();
	}
	
	// Update is called once per frame
	void Update () {

		if (Lab3D.mouseState == 0) {
			// Releasing the mouse zeroes the timer, so the next press captures the bar height
			// again.
			addForceTime = 0;
		}

		if (name == "left") {
			tc.min = transform.position;
		}
		if (name == "right") {
			tc.max = transform.position;
		}

		tc.Refresh ();
		//是否受力
		if (gameObject.layer == 8) {
			if (Lab3D.mouseState == 1) {
				if (addForceTime == 0) {
					// The bar height is read only on the first pressed frame and serves as the
					// base for the shrink.
					redScaleY = red.localScale.y;
				}
				if (addForceTime <= maxAddTime) {
					// The timer grows before it is used, so the ratio can go slightly past 1 on
					// the last step. At 1.5 of 3 seconds the ratio is 0.5, which gives arrow z
					// scale 1.5, colour green 0.5 and left x -0.225.
					addForceTime += Time.deltaTime;
					left.localScale = new Vector3 (2, 2, 2 - 1 * (addForceTime / maxAddTime));
					right.localScale = new Vector3 (2, 2, 2 - 1 * (addForceTime / maxAddTime));
					material.color = new Color (1, 1 - 1 * (addForceTime / maxAddTime), 0);
					red.localScale = new Vector3 (redRadius, redScaleY - (redScaleY - 0.02f) * (addForceTime / maxAddTime), redRadius);
					left.position = new Vector3 (-0.25f + 0.05f * (addForceTime / maxAddTime), 0.1f, 0);
					right.position = new Vector3 (0.25f - 0.05f * (addForceTime / maxAddTime), 0.1f, 0);

				}
			}

		} else {
		
			// Lerp with speed times deltaTime eases toward rest rather than arriving in a fixed
			// time.
			left.position = new Vector3 (Mathf.Lerp (left.position.x, -0.25f, speed * Time.deltaTime), 0.1f, 0);
			right.position = new Vector3 (Mathf.Lerp (right.position.x, 0.25f, speed * Time.deltaTime), 0.1f, 0);

			right.localScale = new Vector3 (2, 2, Mathf.Lerp (right.localScale.z, 2, speed * Time.deltaTime));
			left.localScale = new Vector3 (2, 2, Mathf.Lerp (left.localScale.z, 2, speed*Time.deltaTime));

			material.color = new Color (1, Mathf.Lerp (material.color.g, 1, speed*Time.deltaTime), 0);
			// The bar recovers more slowly, at rate 0.5.
			red.localScale =new Vector3(redRadius, Mathf.Lerp(red.localScale.y, 0.05f, 0.5f*Time.deltaTime), redRadius);

		}
		if (transform.name == "right") {
			if (Lab3D.mouseState == 1) {
				// While pressed, the object is detached from its parent and given a fixed world
				// rotation.
				transform.parent = null;
				transform.rotation = Quaternion.Euler (0, 90, 0);

			}

		}
		if (transform.name == "left") {
			if (Lab3D.mouseState == 1) {
				transform.parent = null;
				transform.rotation = Quaternion.Euler (0, -90, 0);
			
			}
		}


	}
}
