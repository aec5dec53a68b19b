/*
 * Moves a transform one frame toward a target, with each step sized from the remaining distance so
 * motion slows near the end.
 */
using UnityEngine;

internal static class JD_Extensions
{
	public delegate void EndMove();

	public static void GoMove(this object tra, Vector3 endPos, float time, EndMove endFun = null)
	{
		Transform transform = (Transform)tra;
		// The step is the remaining distance divided by time per second, so each frame closes a
		// fixed fraction of the gap; Unity's approximate Vector3 equality lets the arrival check
		// below eventually pass.
		transform.position = Vector3.MoveTowards(transform.position, endPos, Time.deltaTime * (transform.position - endPos).magnitude / time);
		if (transform.position == endPos)
		{
			endFun?.Invoke();
		}
	}
}
