using UnityEngine;

public class phy_gao_006_Move : MonoBehaviour
{
	/// <summary>
	/// Set in Start, so other scripts reading it before this object starts get null.
	/// </summary>
	public static phy_gao_006_Move instance;

	public Animator anim;

	public Animator animMove;

	public SkinnedMeshRenderer skin;

	public MeshFilter meshFilter;

	public MeshCollider meshCollider;

	public Mesh guiDaoMesh;

	public Transform rightYiDong;

	private bool canUpdateMesh;

	private float x;

	private float y;

	private float z;

	private void Start()
	{
		// The start x and z are kept so that each frame only the height can change.
		x = base.transform.position.x;
		z = base.transform.position.z;
		guiDaoMesh = meshFilter.mesh;
		anim.speed = 1f;
		instance = this;
	}

	private void Update()
	{
		y = base.transform.position.y;
		// Height is held between 0.05 and 0.32; a value of 0.4 is pulled back to 0.32.
		y = Mathf.Clamp(y, 0.05f, 0.32f);
		base.transform.position = new Vector3(x, y, z);
		// While the layer is 8 or the look-move flag is set, the height is still clamped but
		// nothing else runs.
		if (phy_gao_006.instance.zMoveTra.gameObject.layer == 8 || phy_gao_006.instance.isSelectLookMove)
		{
			return;
		}
		Vector3 drift;
		// A gap above 0.01 plays the parameter at -1 and a gap under 0.005 plays it at 1; a gap
		// between the two ends the motion and bakes once.
		if (base.transform.position.y - rightYiDong.position.y > 0.01f)
		{
			// The ball's x decides its home point: left of -0.15 it is originalPosition, otherwise
			// resetPosition; drifts up to 0.06 are left alone.
			if (phy_gao_006_BallCtrl.instance.transform.position.x < -0.15f)
			{
				drift = phy_gao_006_BallCtrl.instance.transform.position - phy_gao_006_BallCtrl.instance.originalPosition;
				if (drift.magnitude > 0.06f)
				{
					phy_gao_006_BallCtrl.instance.transform.position = phy_gao_006_BallCtrl.instance.originalPosition;
				}
			}
			if (phy_gao_006_BallCtrl.instance.transform.position.x >= -0.15f)
			{
				drift = phy_gao_006_BallCtrl.instance.transform.position - phy_gao_006_BallCtrl.instance.resetPosition;
				if (drift.magnitude > 0.06f)
				{
					phy_gao_006_BallCtrl.instance.transform.position = phy_gao_006_BallCtrl.instance.resetPosition;
				}
			}
			anim.SetFloat("移动", -1f);
			animMove.SetFloat("移动", -1f);
			// This marks that the mesh changed, so the next in-band frame rebakes it.
			canUpdateMesh = true;
			// The ball is held still with gravity off while the track moves.
			phy_gao_006_BallCtrl.instance.ballRigid.useGravity = false;
			phy_gao_006_BallCtrl.instance.ballRigid.velocity = Vector3.zero;
			phy_gao_006_BallCtrl.instance.ballRigid.angularVelocity = Vector3.zero;
		}
		else if (base.transform.position.y - rightYiDong.position.y < 0.005f)
		{
			if (phy_gao_006_BallCtrl.instance.transform.position.x < -0.15f)
			{
				drift = phy_gao_006_BallCtrl.instance.transform.position - phy_gao_006_BallCtrl.instance.originalPosition;
				if (drift.magnitude > 0.06f)
				{
					phy_gao_006_BallCtrl.instance.transform.position = phy_gao_006_BallCtrl.instance.originalPosition;
				}
			}
			if (phy_gao_006_BallCtrl.instance.transform.position.x >= -0.15f)
			{
				drift = phy_gao_006_BallCtrl.instance.transform.position - phy_gao_006_BallCtrl.instance.resetPosition;
				if (drift.magnitude > 0.06f)
				{
					phy_gao_006_BallCtrl.instance.transform.position = phy_gao_006_BallCtrl.instance.resetPosition;
				}
			}
			anim.SetFloat("移动", 1f);
			animMove.SetFloat("移动", 1f);
			canUpdateMesh = true;
			phy_gao_006_BallCtrl.instance.ballRigid.useGravity = false;
			phy_gao_006_BallCtrl.instance.ballRigid.velocity = Vector3.zero;
			phy_gao_006_BallCtrl.instance.ballRigid.angularVelocity = Vector3.zero;
		}
		else if (canUpdateMesh)
		{
			UpDateMesh();
		}
	}

	public void UpDateMesh()
	{
		anim.SetFloat("移动", 0f);
		animMove.SetFloat("移动", 0f);
		// The skinned pose is baked into the filter's mesh, then given to the collider so its
		// shape matches the track.
		skin.BakeMesh(guiDaoMesh);
		meshCollider.sharedMesh = guiDaoMesh;
		canUpdateMesh = false;
		phy_gao_006_BallCtrl.instance.ballRigid.useGravity = false;
		phy_gao_006_BallCtrl.instance.ballRigid.velocity = Vector3.zero;
		phy_gao_006_BallCtrl.instance.ballRigid.angularVelocity = Vector3.zero;
		// Every child of virtualBallTra is switched on after the bake.
		for (int i = 0; i < phy_gao_006_BallCtrl.instance.virtualBallTra.childCount; i++)
		{
			phy_gao_006_BallCtrl.instance.virtualBallTra.GetChild(i).gameObject.SetActive(value: true);
		}
		phy_gao_006.instance.isDroping = false;
	}
}
