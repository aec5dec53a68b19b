/*
 * Each frame the ball attaches to whichever of three magnet transforms it comes close to,
 * recording it in xiFuTra. On hitting another ball of this type, that attachment decides how
 * velocity is shared between the two balls and where this ball is placed, and a shared sound is
 * played. The z clamp keeps the ball from passing a fixed depth while Lab3D.mouseState is 1.
 */
using UnityEngine;

public partial class phy_gao_107_Ball : MonoBehaviour
{
	public Transform xiFuTra;

	public Transform upCiTieTra;

	public Transform downCiTieTra;

	public Transform rightCiTieTra;

	public bool isXiFu;

	public bool canJump;

	private Rigidbody rigid;

	private AudioSource audioSource;

	private Vector3 RightCiTieToBall, LeftCiTieToBall;

	private void Start()
	{
		RightCiTieToBall = new Vector3(0f, -0.0261f, 0f);
		LeftCiTieToBall = new Vector3(0.0344738f, -0.0167622f, 0f);
		rigid = GetComponent<Rigidbody>();
		isXiFu = true;
		canJump = true;
		audioSource = GetComponent<AudioSource>();
	}

	private void Update()
	{
		// The checks run in order up, down, right, so up wins when two are in range; right needs
		// the tighter 0.03 distance instead of 0.07.
		if (isXiFu && xiFuTra == null)
		{
			Vector3 offset = base.transform.position - upCiTieTra.position;
			if (offset.magnitude < 0.07f)
			{
				xiFuTra = upCiTieTra;
			}
			else
			{
				offset = base.transform.position - downCiTieTra.position;
				if (offset.magnitude < 0.07f)
				{
					xiFuTra = downCiTieTra;
				}
				else
				{
					offset = base.transform.position - rightCiTieTra.position;
					if (offset.magnitude < 0.03f)
					{
						xiFuTra = rightCiTieTra;
					}
				}
			}
		}
		if (base.transform.gameObject.layer == 8 && Lab3D.mouseState == 1 && base.transform.position.z > -0.0406f)
		{
			base.transform.position = new Vector3(base.transform.position.x, base.transform.position.y, -0.0406f);
		}
	}

	public void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.name == "971" || collision.gameObject.name == "973")
		{
			// Example: with this ball's velocity (2, 0, 0), the other ball gains 1 on x and this
			// ball becomes (0.6, 1.4, 0), its upward speed taken from its x speed.
			if (xiFuTra == upCiTieTra && collision.transform.GetComponent<phy_gao_107_Ball>().xiFuTra == downCiTieTra && canJump)
			{
				collision.transform.GetComponent<Rigidbody>().velocity += new Vector3(rigid.velocity.x * 0.5f, 0f, 0f);
				rigid.velocity = new Vector3(rigid.velocity.x * 0.3f, rigid.velocity.x * 0.7f, 0f);
				base.transform.position = collision.transform.position + new Vector3(-0.015f, 0.015f, 0f);
				// Nothing in this class sets canJump back to true after Start, so this ball can
				// make only one of these two responses.
				canJump = false;
				phy_gao_107.instance.lineNum = 320;
				phy_gao_107.instance.audioSource.Play();
			}
			else if (xiFuTra == upCiTieTra && collision.transform.GetComponent<phy_gao_107_Ball>().xiFuTra == rightCiTieTra && canJump)
			{
				collision.transform.GetComponent<Rigidbody>().velocity += new Vector3(rigid.velocity.x * 0.5f, (0f - rigid.velocity.y) * 0.5f, 0f);
				rigid.velocity += new Vector3((0f - rigid.velocity.x) * 0.5f, rigid.velocity.y * 0.5f, 0f);
				base.transform.position = collision.transform.position - new Vector3(0.03f, 0f, 0f);
				canJump = false;
				phy_gao_107.instance.audioSource.Play();
			}
		}
		// The ball's own sound plays only while it is attached to the up or right magnet.
		if (collision.gameObject.name == "989" && (xiFuTra == upCiTieTra || xiFuTra == rightCiTieTra))
		{
			audioSource.Play();
		}
	}
}
