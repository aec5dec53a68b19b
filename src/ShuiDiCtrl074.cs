/*
 * Grows or shrinks the drop toward scale 0.15 and turns on its gravity at that size. When it falls
 * to local y -0.135, it destroys itself and thickens the Water object.
 */
using UnityEngine;

public class ShuiDiCtrl074 : MonoBehaviour
{
	public Rigidbody SDrigid;


	private float ShuiDiScale = 0.15f;
	public GameObject Water;

	void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
		this.transform.localScale = new Vector3(Mathf.MoveTowards(this.transform.localScale.x, ShuiDiScale, 0.01f), Mathf.MoveTowards(this.transform.localScale.y, ShuiDiScale, 0.01f), Mathf.MoveTowards(this.transform.localScale.z, ShuiDiScale, 0.01f));

		if (Mathf.Approximately(this.transform.localScale.x, ShuiDiScale))
		{
			SDrigid.useGravity = true;
		}
		if (this.transform.localPosition.y <= -0.135f)
		{
			Destroy(this.gameObject);

			// Unity defers Destroy to the end of the frame, so this line still runs. Each landed
			// drop adds 0.0025 to Water's y scale and sets x and z to 1.4.
			Water.transform.localScale = new Vector3(1.4f, Water.transform.localScale.y + 0.0025f, 1.4f);
		}
	}
}
