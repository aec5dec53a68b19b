/*
 * Moves a clip and bends two chains of wire points toward it. While the mouse is held
 * (Lab3D.mouseState == 1) and leftMove is on layer 8, the clip follows leftMove only when state is
 * none. Otherwise it stays pinned to jingDianQi by an offset and rotation that EnterUp or
 * EnterDown chooses and ExitUpDown releases. Each frame both point chains are rebuilt from the two
 * clips.
 */
using UnityEngine;

public partial class phy_gao_029_LineMgr1 : MonoBehaviour
{
	public enum State
	{
		none,
		up,
		down
	}

	public Transform leftJiaZi;

	public Transform rightJiaZi;

	public Transform[] leftPoints;

	public Transform[] rightPoints;

	public Transform leftMove;

	public Transform rightMove;

	public Vector3 rightOffset;

	private bool isMovingLeft;

	public State state;

	public phy_gao_029_JingDianQi jingDianQi;

	private void Start()
	{
		isMovingLeft = false;
	}

	private void Update()
	{
		// Layer 8 marks leftMove as the current drag target. Releasing the mouse or leaving the
		// layer ends the drag through StopMovingLeft, once.
		if (Lab3D.mouseState == 1 && leftMove.gameObject.layer == 8)
		{
			if (!isMovingLeft)
			{
				isMovingLeft = true;
				StartMovingLeft();
			}
			else
			{
				OnMovingLeft();
			}
		}
		else if (isMovingLeft)
		{
			isMovingLeft = false;
			StopMovingLeft();
		}
		// When not dragging, a snapped clip is re-pinned every frame so it tracks jingDianQi if
		// that moves, and leftMove is parked on the clip.
		if (!isMovingLeft)
		{
			switch (state)
			{
			case State.up:
				leftJiaZi.position = jingDianQi.transform.position + jingDianQi.posZheng;
				leftJiaZi.localEulerAngles = jingDianQi.rotZheng;
				break;
			case State.down:
				leftJiaZi.position = jingDianQi.transform.position + jingDianQi.posFu;
				leftJiaZi.localEulerAngles = jingDianQi.rotFu;
				break;
			}
			leftMove.position = leftJiaZi.position;
		}
		FollowJiaZi();
	}

	private void StartMovingLeft()
	{
	}

	private void OnMovingLeft()
	{
		if (state == State.none)
		{
			leftJiaZi.position = leftMove.position;
			leftJiaZi.rotation = leftMove.rotation;
		}
	}

	private void StopMovingLeft()
	{
		// Pulls the handle back onto the clip, since while snapped the clip ignores the handle;
		// the handle leaves layer 8 and the shared drag target is cleared, so the next press
		// picks another object.
		leftMove.position = leftJiaZi.position;
		leftMove.rotation = leftJiaZi.rotation;
		leftMove.gameObject.layer = 0;
		ShowLine.UseObj = null;
	}

	public void EnterUp()
	{
		state = State.up;
		leftJiaZi.position = jingDianQi.transform.position + jingDianQi.posZheng;
		leftJiaZi.eulerAngles = jingDianQi.rotZheng;
		OpenJiaZi();
	}

	public void EnterDown()
	{
		state = State.down;
		leftJiaZi.position = jingDianQi.transform.position + jingDianQi.posFu;
		leftJiaZi.eulerAngles = jingDianQi.rotFu;
		OpenJiaZi();
	}

	public void ExitUpDown()
	{
		state = State.none;
		// Only rotations are reset; the clip keeps the position it had while snapped until it is
		// dragged again.
		leftJiaZi.eulerAngles = Vector3.zero;
		leftMove.eulerAngles = Vector3.zero;
		CloseJiaZi();
	}

	private void OpenJiaZi()
	{
		// Children 0 and 2 of the first child are turned -10 and +10 degrees about Y; CloseJiaZi
		// sets both back to zero.
		leftJiaZi.GetChild(0).GetChild(0).localEulerAngles = new Vector3(0f, -10f, 0f);
		leftJiaZi.GetChild(0).GetChild(2).localEulerAngles = new Vector3(0f, 10f, 0f);
	}

	private void CloseJiaZi()
	{
		leftJiaZi.GetChild(0).GetChild(0).localEulerAngles = new Vector3(0f, 0f, 0f);
		leftJiaZi.GetChild(0).GetChild(2).localEulerAngles = new Vector3(0f, 0f, 0f);
	}

	public void FollowJiaZi()
	{
		leftPoints[0].position = leftJiaZi.position;
		// Point 1 sits 10% of the way from the clip to point 3. If the clip is higher than
		// rightPoints[3], point 1 is raised by 5% of that difference, so 2 units higher gives +0.1
		// in y.
		leftPoints[1].position = Vector3.Lerp(leftPoints[0].position, leftPoints[3].position, 0.1f);
		float num = 0f;
		num = leftPoints[0].position.y - rightPoints[3].position.y;
		if (num > 0f)
		{
			leftPoints[1].position += new Vector3(0f, num * 0.05f, 0f);
		}
		// Point 2 is halfway between point 1 and point 3. The right chain instead uses a fixed
		// offset from its clip and a midpoint.
		leftPoints[2].position = Vector3.Lerp(leftPoints[1].position, leftPoints[3].position, 0.5f);
		rightPoints[0].position = rightJiaZi.position;
		rightPoints[1].position = rightJiaZi.position + rightOffset;
		rightPoints[2].position = (rightPoints[1].position + rightPoints[3].position) * 0.5f;
	}
}
