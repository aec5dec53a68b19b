/*
 * Per-frame camera and transform motion helpers, meant to be called every frame until they snap to
 * the target and invoke the callback. The camera overloads drive Lab3D.labScene.lookAtPositionNow1
 * and set Lab3D.isMouseCtrlButton true while moving and false on arrival. The curve overload keeps
 * its progress in the static t, so only one curve can run at a time.
 */
using UnityEngine;

public class JD_Tools
{
	public delegate void MoveEnd();

	public static float t;

	public static float[] speed = new float[100];

	public static void CameraMove(Vector3 endPos, Vector3 lookAtEndPos, MoveEnd endFun = null, float posSpeed = 5f, float rotSpeed = 5f)
	{
		Vector3 offset = Camera.main.transform.position - endPos;
		// Finishes only when both the camera position and the look-at point are within 0.001 of
		// their targets; otherwise both keep easing.
		if (offset.magnitude < 0.001f)
		{
			offset = Lab3D.labScene.lookAtPositionNow1 - lookAtEndPos;
			if (offset.magnitude < 0.001f)
			{
				Camera.main.transform.position = endPos;
				Lab3D.labScene.lookAtPositionNow1 = lookAtEndPos;
				Lab3D.isMouseCtrlButton = false;
				endFun?.Invoke();
				return;
			}
		}
		// Lerp by posSpeed·deltaTime moves a fraction of the remaining gap: with 5 and 0.02 s, 10%
		// per frame, giving an ease-out.
		Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, endPos, posSpeed * Time.deltaTime);
		Lab3D.labScene.lookAtPositionNow1 = Vector3.Lerp(Lab3D.labScene.lookAtPositionNow1, lookAtEndPos, rotSpeed * Time.deltaTime);
		Lab3D.isMouseCtrlButton = true;
	}

	public static void CameraMove(Vector3 startPos, Vector3 endPos, Vector3 lookAtStartPos, Vector3 lookAtEndPos, ref float time, float endTime, MoveEnd endFun = null)
	{
		// The caller owns time through ref and must reset it to 0 before starting; with endTime 2
		// and time 0.5, both points sit 25% along their paths.
		time += Time.deltaTime;
		if (time < endTime)
		{
			Camera.main.transform.position = Vector3.Lerp(startPos, endPos, time / endTime);
			Lab3D.labScene.lookAtPositionNow1 = Vector3.Lerp(lookAtStartPos, lookAtEndPos, time / endTime);
			return;
		}
		Camera.main.transform.position = endPos;
		Lab3D.labScene.lookAtPositionNow1 = lookAtEndPos;
		Lab3D.isMouseCtrlButton = false;
		endFun?.Invoke();
	}

	public static void GoMove(Transform tra, Vector3 endPos, MoveEnd endFun = null, float moveSpeed = 5f)
	{
		Vector3 offset = tra.position - endPos;
		// Above 0.005 units the transform eases a fraction of the gap; once inside, it snaps
		// exactly to endPos and fires the callback.
		if (offset.magnitude > 0.005f)
		{
			tra.position = Vector3.Lerp(tra.position, endPos, moveSpeed * Time.deltaTime);
			return;
		}
		tra.position = endPos;
		endFun?.Invoke();
	}

	public static void GoMove(Transform tra, Vector3 startPos, Vector3 endPos, float time, MoveEnd endFun = null)
	{
		// Speed comes from the full start-to-end distance, so it is constant: 10 units over time 2
		// moves 5 units per second.
		tra.position = Vector3.MoveTowards(tra.position, endPos, Time.deltaTime * (startPos - endPos).magnitude / time);
		if (tra.position == endPos)
		{
			endFun?.Invoke();
		}
	}

	public static void GoMove(Transform tra, Vector3 startPos, Vector3[] endPos, float[] time, ref int stepNum, MoveEnd endFun = null)
	{
		// Each leg's speed uses the distance from the previous waypoint (or startPos for leg 0),
		// and stepNum advances by ref on arrival; endPos must be non-empty.
		if (stepNum < endPos.Length)
		{
			if (stepNum == 0)
			{
				tra.position = Vector3.MoveTowards(tra.position, endPos[stepNum], Time.deltaTime * (startPos - endPos[stepNum]).magnitude / time[stepNum]);
			}
			else
			{
				tra.position = Vector3.MoveTowards(tra.position, endPos[stepNum], Time.deltaTime * (endPos[stepNum - 1] - endPos[stepNum]).magnitude / time[stepNum]);
			}
			if (tra.position == endPos[stepNum])
			{
				stepNum++;
			}
		}
		// This runs even after all legs finish, so endFun fires on every call while the transform
		// rests on the last waypoint.
		if (tra.position == endPos[endPos.Length - 1])
		{
			endFun?.Invoke();
		}
	}

	public static void GoMove(Transform tra, Vector3 startPos, Vector3 midPos, Vector3 endPos, MoveEnd endFun = null, float moveSpeed = 1f)
	{
		// Being at startPos restarts progress; t then grows by deltaTime·moveSpeed and is clamped
		// at 1, reaching the end after about 1/moveSpeed seconds.
		if (tra.position == startPos)
		{
			t = 0f;
		}
		if (t < 0f)
		{
			t = 0f;
		}
		else if (t >= 1f)
		{
			t = 1f;
		}
		else
		{
			t += Time.deltaTime * moveSpeed;
		}
		if (tra.position == endPos)
		{
			endFun?.Invoke();
			return;
		}
		tra.position = CalculateCubicBezierPoint(t, startPos, midPos, endPos);
	}

	/// <summary>
	/// Evaluates the quadratic Bezier form with p1 as control point; at t = 0.5 the result is
	/// 0.25·p0 + 0.5·p1 + 0.25·p2.
	/// </summary>
	private static Vector3 CalculateCubicBezierPoint(float t, Vector3 p0, Vector3 p1, Vector3 p2)
	{
		float u = 1f - t;
		float tt = t * t;
		return u * u * p0 + 2f * u * t * p1 + tt * p2;
	}

	public static void ChildLocalRotate(Transform tra, Vector3 startlocalEuler, Vector3 targetlocalEuler, float targetTime, MoveEnd endFun = null)
	{
		// Angular speed is the total start-to-target angle divided by targetTime, so the rotation
		// runs at a constant rate.
		tra.localRotation = Quaternion.RotateTowards(tra.localRotation, Quaternion.Euler(targetlocalEuler), Time.deltaTime * Quaternion.Angle(Quaternion.Euler(startlocalEuler), Quaternion.Euler(targetlocalEuler)) / targetTime);
		Vector3 offset = targetlocalEuler - tra.localEulerAngles;
		// Euler components within 0.1 or an exact quaternion match count as arrival, after which
		// the euler angles snap to the target.
		if (offset.magnitude < 0.1f || tra.localRotation == Quaternion.Euler(targetlocalEuler))
		{
			tra.localEulerAngles = targetlocalEuler;
			endFun?.Invoke();
		}
	}
}
