/*
 * Per-frame driver for phy_gao_101 that keeps the scene's UI, parts and readouts in step with the
 * VR and desktop flags on CameraMain_S and with the isStart flag. While isStart is false the user
 * edits the setup: kaiguan flips the height h, left and right are kept apart, TiePian pieces are
 * moved between the rigs and the left/right stacks, and hovered controls are highlighted. While
 * isStart is true, the x positions of left and right are timed against leftJiGuang and
 * rightJiGuang; each result is written once to a text and to SetNumber, then latched by an
 * isRecord flag. Objects on layer 8 are handled as the current pick and reset to layer 0
 * afterwards, and ShowLine.UseObj is cleared, so each pick is acted on in a single frame.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using Valve.VR;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public partial class phy_gao_101 : MonoBehaviour
{
	/// <summary>
	/// Unity calls Update once per frame; the attribute only stops the JIT from inlining it.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	void Update()
	{
		// Reasserted every frame, so physics always steps at 50 Hz (1 / 0.02) whatever other code
		// sets it to.
		Time.fixedDeltaTime = 0.02f;
		if (CameraMain_S.IsChange)
		{
			// In the IsChange mode the two biao panels and the world-canvas raycaster are enabled;
			// otherwise they are hidden along with their siblings.
			biaoVRNoClickButtom.gameObject.SetActive(true);
			biaoVRNoClickTop.gameObject.SetActive(true);
			vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = true;
		}
		else
		{
			biaoVRNoClickButtom.gameObject.SetActive(false);
			biaoVRNoClickTop.gameObject.SetActive(false);
			// Hides children 5 through 12 (eight objects) of biaoVRNoClickTop's parent, so that
			// parent needs at least 13 children or GetChild throws.
			for (int a = 5; a < 13; a++)
			{
				biaoVRNoClickTop.parent.GetChild(a).gameObject.SetActive(false);
			}
			vrcanvas.GetComponent<WorldCanvasRaycast>().enabled = false;
		}
		if (CameraMain_S.IsVR)
		{
			// In VR, canvasTB becomes a world-space canvas placed at a fixed point and scaled to
			// 0.0035 every frame.
			canvasTB.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
			// The camera is assigned only when a WorldCamera object exists; otherwise the canvas
			// keeps its previous camera.
			if (GameObject.Find("WorldCamera") != null)
			{
				canvasTB.GetComponent<Canvas>().worldCamera = GameObject.Find("WorldCamera").GetComponent<Camera>();
			}
			canvasTB.position = new Vector3(0f, 0.781f, 0.584f);
			canvasTB.localScale = new Vector3(0.0035f, 0.0035f, 0.0035f);
			if (CameraMain_S.IsChange)
			{
				// Exactly one raycaster is active on canvasTB: the world-canvas one in IsChange
				// mode, the standard GraphicRaycaster otherwise.
				canvasTB.GetComponent<GraphicRaycaster>().enabled = false;
				canvasTB.GetComponent<WorldCanvasRaycast>().enabled = true;
			}
			else
			{
				canvasTB.GetComponent<GraphicRaycaster>().enabled = true;
				canvasTB.GetComponent<WorldCanvasRaycast>().enabled = false;
			}
		}

		// The switch toggles only while not started, only when kaiguan is on layer 8 and
		// mouseState is 1.
		if (!isStart && kaiguan.gameObject.layer == 8 && Lab3D.mouseState == 1)
		{
			// Unity reports euler angles in 0–360, so the rotation alternates: at z = 15 the
			// subtraction gives -15, which reads back as 345; on the next pick the else branch
			// adds 30 and returns it to 15.
			if (kaiguan.localEulerAngles.z < 180f)
			{
				kaiguan.localEulerAngles -= new Vector3(0f, 0f, 30f);
				isKaiGuan = false;
				// Both parts move to the new height and h stores it, so the pinning code below
				// keeps them there.
				left.position = new Vector3(left.position.x, 0.198f, left.position.z);
				right.position = new Vector3(right.position.x, 0.198f, right.position.z);
				h = 0.198f;
				// The y of both ends of leftTc and rightTc follows h, and z is set to 0; Refresh
				// is called after each pair of writes.
				leftTc.min = new Vector3(leftTc.min.x, h, 0f);
				leftTc.max = new Vector3(leftTc.max.x, h, 0f);
				leftTc.Refresh();
				rightTc.min = new Vector3(rightTc.min.x, h, 0f);
				rightTc.max = new Vector3(rightTc.max.x, h, 0f);
				rightTc.Refresh();
			}
			else
			{
				// Mirror of the branch above, raising the height to 0.2 and setting isKaiGuan.
				kaiguan.localEulerAngles += new Vector3(0f, 0f, 30f);
				isKaiGuan = true;
				left.position = new Vector3(left.position.x, 0.2f, left.position.z);
				right.position = new Vector3(right.position.x, 0.2f, right.position.z);
				h = 0.2f;
				leftTc.min = new Vector3(leftTc.min.x, h, 0f);
				leftTc.max = new Vector3(leftTc.max.x, h, 0f);
				leftTc.Refresh();
				rightTc.min = new Vector3(rightTc.min.x, h, 0f);
				rightTc.max = new Vector3(rightTc.max.x, h, 0f);
				rightTc.Refresh();
			}
			// Clearing UseObj and resetting the layer makes one pick cause one toggle, not one
			// toggle per frame.
			ShowLine.UseObj = null;
			kaiguan.gameObject.layer = 0;
		}

		// Rotations are forced back to resetLocalEulerAngel each frame, undoing any tilt from
		// physics or dragging.
		if (left.localEulerAngles != resetLocalEulerAngel)
		{
			left.localEulerAngles = resetLocalEulerAngel;
		}
		if (right.localEulerAngles != resetLocalEulerAngel)
		{
			right.localEulerAngles = resetLocalEulerAngel;
		}
		// Both parts are pinned to y = h and z = 0, leaving only x free; the inequality checks
		// skip the write when the position already matches.
		if (left.position.y != h || left.position.z != 0f)
		{
			left.position = new Vector3(left.position.x, h, 0f);
		}
		if (right.position.y != h || right.position.z != 0f)
		{
			right.position = new Vector3(right.position.x, h, 0f);
		}

		if (!isStart)
		{
			// Keeps a gap of at least leftRightPush while editing: with leftRightPush 0.1, left
			// dragged to x 0.3 and right at 0.35, right is pushed to 0.4. Whichever part is on
			// layer 8 pushes the other.
			if (left.gameObject.layer == 8 && right.position.x - left.position.x < leftRightPush)
			{
				right.position = left.position + Vector3.right * leftRightPush;
			}
			if (right.gameObject.layer == 8 && right.position.x - left.position.x < leftRightPush)
			{
				left.position = right.position - Vector3.right * leftRightPush;
			}
			// Before start, velocities are cleared every frame, so neither part drifts.
			rightRigid.velocity = Vector3.zero;
			leftRigid.velocity = Vector3.zero;
		}
		else
		{
			// Once started, a part whose x leaves its leftTc or rightTc range by more than 0.001
			// is stopped; inside the range it keeps its velocity.
			if (left.position.x < leftTc.min.x - 0.001f || left.position.x > leftTc.max.x + 0.001f)
			{
				leftRigid.velocity = Vector3.zero;
			}
			if (right.position.x < rightTc.min.x - 0.001f || right.position.x > rightTc.max.x + 0.001f)
			{
				rightRigid.velocity = Vector3.zero;
			}
		}

		// The NoRecordBefore flags are cleared once either JiGuang x lies strictly inside the
		// part's recorded span shrunk by half zheGuangPian on each end; the slider's sign decides
		// which end is Forward. Example: Forward 0.1, Back 0.5, zheGuangPian 0.02 gives the window
		// (0.11, 0.49).
		if (isPengZhuang)
		{
			if (leftNoRecordBefore)
			{
				// Slider values within ±0.0001 take neither branch, so the flag stays set.
				if (v1Slider.value > 0.0001f)
				{
					if ((leftPengZhuangForwardPosX + 0.5f * zheGuangPian < leftJiGuang.position.x && leftPengZhuangBackPosX - 0.5f * zheGuangPian > leftJiGuang.position.x)
						|| (leftPengZhuangForwardPosX + 0.5f * zheGuangPian < rightJiGuang.position.x && leftPengZhuangBackPosX - 0.5f * zheGuangPian > rightJiGuang.position.x))
					{
						leftNoRecordBefore = false;
					}
				}
				else if (v1Slider.value < -0.0001f)
				{
					if ((leftPengZhuangForwardPosX - 0.5f * zheGuangPian > leftJiGuang.position.x && leftPengZhuangBackPosX + 0.5f * zheGuangPian < leftJiGuang.position.x)
						|| (leftPengZhuangForwardPosX - 0.5f * zheGuangPian > rightJiGuang.position.x && leftPengZhuangBackPosX + 0.5f * zheGuangPian < rightJiGuang.position.x))
					{
						leftNoRecordBefore = false;
					}
				}
			}
			// Same test for the right part, driven by v2Slider and the right Forward and Back
			// positions.
			if (rightNoRecordBefore)
			{
				if (v2Slider.value > 0.0001f)
				{
					if ((rightPengZhuangForwardPosX + 0.5f * zheGuangPian < leftJiGuang.position.x && rightPengZhuangBackPosX - 0.5f * zheGuangPian > leftJiGuang.position.x)
						|| (rightPengZhuangForwardPosX + 0.5f * zheGuangPian < rightJiGuang.position.x && rightPengZhuangBackPosX - 0.5f * zheGuangPian > rightJiGuang.position.x))
					{
						rightNoRecordBefore = false;
					}
				}
				else if (v2Slider.value < -0.0001f)
				{
					if ((rightPengZhuangForwardPosX - 0.5f * zheGuangPian > leftJiGuang.position.x && rightPengZhuangBackPosX + 0.5f * zheGuangPian < leftJiGuang.position.x)
						|| (rightPengZhuangForwardPosX - 0.5f * zheGuangPian > rightJiGuang.position.x && rightPengZhuangBackPosX + 0.5f * zheGuangPian < rightJiGuang.position.x))
					{
						rightNoRecordBefore = false;
					}
				}
			}
		}

		// The Dir objects follow the ZhiLiang positions every frame.
		leftZhiLiangDir.position = leftZhiLiang.position;
		rightZhiLiangDir.position = rightZhiLiang.position;
		// Picks with mouseState 1: before start they move TiePian pieces, after start any pending
		// pick shows TiShiStop instead.
		if (Lab3D.mouseState == 1)
		{
			if (!isStart)
			{
				// A picked piece that is still active adds one to the count and is hidden; the
				// activeSelf check keeps a hidden piece from being counted again.
				if (leftTiePian1.gameObject.layer == 8 && leftTiePian1.gameObject.activeSelf)
				{
					leftTiePianNum++;
					leftTiePian1.gameObject.SetActive(false);
					UpdataLeftTiePian();
					leftTiePian1.gameObject.layer = 0;
					ShowLine.UseObj = null;
				}
				if (leftTiePian2.gameObject.layer == 8 && leftTiePian2.gameObject.activeSelf)
				{
					leftTiePianNum++;
					leftTiePian2.gameObject.SetActive(false);
					UpdataLeftTiePian();
					leftTiePian2.gameObject.layer = 0;
					ShowLine.UseObj = null;
				}
				if (leftTiePian3.gameObject.layer == 8 && leftTiePian3.gameObject.activeSelf)
				{
					leftTiePianNum++;
					leftTiePian3.gameObject.SetActive(false);
					UpdataLeftTiePian();
					leftTiePian3.gameObject.layer = 0;
					ShowLine.UseObj = null;
				}
				if (leftTiePian4.gameObject.layer == 8 && leftTiePian4.gameObject.activeSelf)
				{
					leftTiePianNum++;
					leftTiePian4.gameObject.SetActive(false);
					UpdataLeftTiePian();
					leftTiePian4.gameObject.layer = 0;
					ShowLine.UseObj = null;
				}
				// The right-hand pieces work the same way, feeding rightTiePianNum and
				// UpdataRightTiePian.
				if (rightTiePian1.gameObject.layer == 8 && rightTiePian1.gameObject.activeSelf)
				{
					rightTiePianNum++;
					rightTiePian1.gameObject.SetActive(false);
					UpdataRightTiePian();
					rightTiePian1.gameObject.layer = 0;
					ShowLine.UseObj = null;
				}
				if (rightTiePian2.gameObject.layer == 8 && rightTiePian2.gameObject.activeSelf)
				{
					rightTiePianNum++;
					rightTiePian2.gameObject.SetActive(false);
					rightTiePian2.gameObject.layer = 0;
					UpdataRightTiePian();
					ShowLine.UseObj = null;
				}
				if (rightTiePian3.gameObject.layer == 8 && rightTiePian3.gameObject.activeSelf)
				{
					rightTiePianNum++;
					rightTiePian3.gameObject.SetActive(false);
					UpdataRightTiePian();
					rightTiePian3.gameObject.layer = 0;
					ShowLine.UseObj = null;
				}
				if (rightTiePian4.gameObject.layer == 8 && rightTiePian4.gameObject.activeSelf)
				{
					rightTiePianNum++;
					rightTiePian4.gameObject.SetActive(false);
					rightTiePian4.gameObject.layer = 0;
					UpdataRightTiePian();
					ShowLine.UseObj = null;
				}
				// Picking leftZhiLiangDir takes one piece back: the count drops by one and the
				// first inactive child of leftTiePian is shown again. The > 0 guard keeps the
				// count from going below zero.
				if (leftTiePianNum > 0f && leftZhiLiangDir.gameObject.layer == 8)
				{
					leftTiePianNum--;
					UpdataLeftTiePian();
					ShowLine.UseObj = null;
					leftZhiLiangDir.gameObject.layer = 0;
					// The break makes exactly one child reappear per pick, matching the single
					// decrement.
					for (int b = 0; b < leftTiePian.childCount; b++)
					{
						if (!leftTiePian.GetChild(b).gameObject.activeSelf)
						{
							leftTiePian.GetChild(b).gameObject.SetActive(true);
							break;
						}
					}
				}
				// Right-hand counterpart of the removal above.
				if (rightTiePianNum > 0f && rightZhiLiangDir.gameObject.layer == 8)
				{
					rightTiePianNum--;
					UpdataRightTiePian();
					ShowLine.UseObj = null;
					rightZhiLiangDir.gameObject.layer = 0;
					for (int c = 0; c < rightTiePian.childCount; c++)
					{
						if (!rightTiePian.GetChild(c).gameObject.activeSelf)
						{
							rightTiePian.GetChild(c).gameObject.SetActive(true);
							break;
						}
					}
				}
			}
			else if (leftTiePian1.gameObject.layer != 0 || leftTiePian2.gameObject.layer != 0 || leftTiePian3.gameObject.layer != 0 || leftTiePian4.gameObject.layer != 0
				|| rightTiePian1.gameObject.layer != 0 || rightTiePian2.gameObject.layer != 0 || rightTiePian3.gameObject.layer != 0 || rightTiePian4.gameObject.layer != 0
				|| leftZhiLiangDir.gameObject.layer != 0 || rightZhiLiangDir.gameObject.layer != 0)
			{
				// While running, a pick on any of these objects shows TiShiStop and leaves the
				// pieces unchanged.
				TiShiStop();
			}
		}

		// With mouseState 0, every pickable layer is reset, so a pick left over from a frame
		// cannot act later.
		if (Lab3D.mouseState == 0)
		{
			kaiguan.gameObject.layer = 0;
			leftTiePian1.gameObject.layer = 0;
			leftTiePian2.gameObject.layer = 0;
			leftTiePian3.gameObject.layer = 0;
			leftTiePian4.gameObject.layer = 0;
			rightTiePian1.gameObject.layer = 0;
			rightTiePian2.gameObject.layer = 0;
			rightTiePian3.gameObject.layer = 0;
			rightTiePian4.gameObject.layer = 0;
			leftZhiLiangDir.gameObject.layer = 0;
			rightZhiLiangDir.gameObject.layer = 0;
			// Slider values strictly between -vZeroOffset and vZeroOffset snap to exactly 0; the
			// != 0 test skips the write when the value is already zero.
			if (v1Slider.value < vZeroOffset && v1Slider.value > -vZeroOffset && v1Slider.value != 0f)
			{
				v1Slider.value = 0f;
			}
			if (v2Slider.value < vZeroOffset && v2Slider.value > -vZeroOffset && v2Slider.value != 0f)
			{
				v2Slider.value = 0f;
			}
			if (vrv1Slider.value < vZeroOffset && vrv1Slider.value > -vZeroOffset && vrv1Slider.value != 0f)
			{
				vrv1Slider.value = 0f;
			}
			if (vrv2Slider.value < vZeroOffset && vrv2Slider.value > -vZeroOffset && vrv2Slider.value != 0f)
			{
				vrv2Slider.value = 0f;
			}
		}

		// Timing. While a part's x is within half zheGuangPian of either JiGuang x, half of each
		// frame's deltaTime is added to its t value and shown. When the part leaves the window
		// with t above zero, |zheGuangPian / velocity| replaces the text and the isRecord flag
		// latches it.
		if (isStart)
		{
			if (isPengZhuang)
			{
				if (!isRecordT12)
				{
					if ((left.position.x < leftJiGuang.position.x + 0.5f * zheGuangPian && left.position.x > leftJiGuang.position.x - 0.5f * zheGuangPian)
						|| (left.position.x < rightJiGuang.position.x + 0.5f * zheGuangPian && left.position.x > rightJiGuang.position.x - 0.5f * zheGuangPian))
					{
						// Time accumulates only while v1Late is nonzero; print logs v1Late on
						// every frame inside the window.
						if (v1Late != 0f)
						{
							t12 += Time.deltaTime / 2f;
							leftText2.text = $"初会隔栅电压:{t12:0.00}V";
							leftText2.gameObject.SetActive(true);
							SetNumber(t12);
						}
						print(v1Late);
					}
					else if (t12 > 0f)
					{
						// With v1Late zero, 0 is shown and nothing is latched, so this branch runs
						// again each frame while t12 stays positive.
						if (v1Late != 0f)
						{
							isRecordT12 = true;
							// Example: zheGuangPian 0.01 and v1Late -0.5 give |0.01 / -0.5| =
							// 0.02, shown as 0.02.
							leftText2.text = $"初会隔栅电压:{Mathf.Abs(zheGuangPian / v1Late):0.00}V";
							leftText2.gameObject.SetActive(true);
							SetNumber(Mathf.Abs(zheGuangPian / v1Late));
						}
						else
						{
							leftText2.text = $"初会隔栅电压:{0f:0.00}V";
							SetNumber(0f);
						}
					}
				}
				// Right part in the isPengZhuang case: t22 and v2Late mirror t12 and v1Late.
				if (!isRecordT22)
				{
					if ((right.position.x < leftJiGuang.position.x + 0.5f * zheGuangPian && right.position.x > leftJiGuang.position.x - 0.5f * zheGuangPian)
						|| (right.position.x < rightJiGuang.position.x + 0.5f * zheGuangPian && right.position.x > rightJiGuang.position.x - 0.5f * zheGuangPian))
					{
						if (v2Late != 0f)
						{
							t22 += Time.deltaTime / 2f;
							rightText2.text = $"末末隔栅电压:{t22:0.00}V";
							rightText2.gameObject.SetActive(true);
							SetNumber(t22);
						}
						print(v2Late);
					}
					else if (t22 > 0f)
					{
						if (v2Late != 0f)
						{
							isRecordT22 = true;
							rightText2.text = $"末末隔栅电压:{Mathf.Abs(zheGuangPian / v2Late):0.00}V";
							rightText2.gameObject.SetActive(true);
							SetNumber(Mathf.Abs(zheGuangPian / v2Late));
						}
						else
						{
							rightText2.text = $"末末隔栅电压:{0f:0.00}V";
							SetNumber(0f);
						}
					}
				}
			}
			else
			{
				// Without isPengZhuang, the latched value divides by the live slider value, not by
				// a stored one.
				if (!isRecordT11)
				{
					if ((left.position.x < leftJiGuang.position.x + 0.5f * zheGuangPian && left.position.x > leftJiGuang.position.x - 0.5f * zheGuangPian)
						|| (left.position.x < rightJiGuang.position.x + 0.5f * zheGuangPian && left.position.x > rightJiGuang.position.x - 0.5f * zheGuangPian))
					{
						t11 += Time.deltaTime / 2f;
						leftText1.text = $"初末隔栅电压:{t11:0.00}V";
						leftText1.gameObject.SetActive(true);
						SetNumber(t11);
					}
					else if (t11 > 0f)
					{
						isRecordT11 = true;
						leftText1.text = $"初末隔栅电压:{Mathf.Abs(zheGuangPian / v1Slider.value):0.00}V";
						leftText1.gameObject.SetActive(true);
						SetNumber(Mathf.Abs(zheGuangPian / v1Slider.value));
					}
				}
				// Right part of the non-isPengZhuang case, latching into t21 and rightText1.
				if (!isRecordT21)
				{
					if ((right.position.x < leftJiGuang.position.x + 0.5f * zheGuangPian && right.position.x > leftJiGuang.position.x - 0.5f * zheGuangPian)
						|| (right.position.x < rightJiGuang.position.x + 0.5f * zheGuangPian && right.position.x > rightJiGuang.position.x - 0.5f * zheGuangPian))
					{
						t21 += Time.deltaTime / 2f;
						rightText1.text = $"初会隔栅电压:{t21:0.00}V";
						rightText1.gameObject.SetActive(true);
						SetNumber(t21);
					}
					else if (t21 > 0f)
					{
						isRecordT21 = true;
						rightText1.text = $"初会隔栅电压:{Mathf.Abs(zheGuangPian / v2Slider.value):0.00}V";
						rightText1.gameObject.SetActive(true);
						SetNumber(Mathf.Abs(zheGuangPian / v2Slider.value));
					}
				}
			}
		}

		// BuZhouEr runs on every frame of a run in which either slider is nonzero.
		if (isStart && (v1Slider.value != 0f || v2Slider.value != 0f))
		{
			BuZhouEr();
		}

		// Hover highlighting before start. In IsChange mode the object under
		// ShowLine.ObjInHandforRay is used; on desktop a mouse raycast into hit is used. Each
		// recognised name shows one hint text and gives one mesh a highlight material; every other
		// case resets all four. mouseState 1 suppresses highlighting.
		if (!isStart)
		{
			if (CameraMain_S.IsChange)
			{
				if (ShowLine.ObjInHandforRay != null && Lab3D.mouseState != 1)
				{
					// The VR names carry a VR suffix for the Move controls ("LeftMoveVR",
					// "RightMoveVR"), while the Add names are the same as on desktop.
					if (ShowLine.ObjInHandforRay.name == "LeftMoveVR")
					{
						leftMoveText.gameObject.SetActive(true);
						leftAddText.gameObject.SetActive(false);
						rightMoveText.gameObject.SetActive(false);
						rightAddText.gameObject.SetActive(false);
						leftDown.GetComponent<MeshRenderer>().material = blackYellow;
						rightDown.GetComponent<MeshRenderer>().material = black;
						leftUp.GetComponent<MeshRenderer>().material = black;
						rightUp.GetComponent<MeshRenderer>().material = black;
					}
					else if (ShowLine.ObjInHandforRay.name == "LeftAdd")
					{
						leftMoveText.gameObject.SetActive(false);
						leftAddText.gameObject.SetActive(true);
						rightMoveText.gameObject.SetActive(false);
						rightAddText.gameObject.SetActive(false);
						leftDown.GetComponent<MeshRenderer>().material = black;
						rightDown.GetComponent<MeshRenderer>().material = black;
						leftUp.GetComponent<MeshRenderer>().material = blackRed;
						rightUp.GetComponent<MeshRenderer>().material = black;
					}
					else if (ShowLine.ObjInHandforRay.name == "RightMoveVR")
					{
						leftMoveText.gameObject.SetActive(false);
						leftAddText.gameObject.SetActive(false);
						rightMoveText.gameObject.SetActive(true);
						rightAddText.gameObject.SetActive(false);
						leftDown.GetComponent<MeshRenderer>().material = black;
						rightDown.GetComponent<MeshRenderer>().material = blackYellow;
						leftUp.GetComponent<MeshRenderer>().material = black;
						rightUp.GetComponent<MeshRenderer>().material = black;
					}
					else if (ShowLine.ObjInHandforRay.name == "RightAdd")
					{
						leftMoveText.gameObject.SetActive(false);
						leftAddText.gameObject.SetActive(false);
						rightMoveText.gameObject.SetActive(false);
						rightAddText.gameObject.SetActive(true);
						leftDown.GetComponent<MeshRenderer>().material = black;
						rightDown.GetComponent<MeshRenderer>().material = black;
						leftUp.GetComponent<MeshRenderer>().material = black;
						rightUp.GetComponent<MeshRenderer>().material = blackRed;
					}
					else
					{
						leftMoveText.gameObject.SetActive(false);
						leftAddText.gameObject.SetActive(false);
						rightMoveText.gameObject.SetActive(false);
						rightAddText.gameObject.SetActive(false);
						leftDown.GetComponent<MeshRenderer>().material = black;
						rightDown.GetComponent<MeshRenderer>().material = black;
						leftUp.GetComponent<MeshRenderer>().material = black;
						rightUp.GetComponent<MeshRenderer>().material = black;
					}
				}
				else
				{
					leftMoveText.gameObject.SetActive(false);
					leftAddText.gameObject.SetActive(false);
					rightMoveText.gameObject.SetActive(false);
					rightAddText.gameObject.SetActive(false);
					leftDown.GetComponent<MeshRenderer>().material = black;
					rightDown.GetComponent<MeshRenderer>().material = black;
					leftUp.GetComponent<MeshRenderer>().material = black;
					rightUp.GetComponent<MeshRenderer>().material = black;
				}
			}
			else
			{
				// Casts from the main camera through the mouse position; a miss falls through to
				// the full reset below.
				if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit) && Lab3D.mouseState != 1)
				{
					if (hit.collider.name == "LeftMove")
					{
						leftMoveText.gameObject.SetActive(true);
						leftAddText.gameObject.SetActive(false);
						rightMoveText.gameObject.SetActive(false);
						rightAddText.gameObject.SetActive(false);
						leftDown.GetComponent<MeshRenderer>().material = blackYellow;
						rightDown.GetComponent<MeshRenderer>().material = black;
						leftUp.GetComponent<MeshRenderer>().material = black;
						rightUp.GetComponent<MeshRenderer>().material = black;
					}
					else if (hit.collider.name == "LeftAdd")
					{
						leftMoveText.gameObject.SetActive(false);
						leftAddText.gameObject.SetActive(true);
						rightMoveText.gameObject.SetActive(false);
						rightAddText.gameObject.SetActive(false);
						leftDown.GetComponent<MeshRenderer>().material = black;
						rightDown.GetComponent<MeshRenderer>().material = black;
						leftUp.GetComponent<MeshRenderer>().material = blackRed;
						rightUp.GetComponent<MeshRenderer>().material = black;
					}
					else if (hit.collider.name == "RightMove")
					{
						leftMoveText.gameObject.SetActive(false);
						leftAddText.gameObject.SetActive(false);
						rightMoveText.gameObject.SetActive(true);
						rightAddText.gameObject.SetActive(false);
						leftDown.GetComponent<MeshRenderer>().material = black;
						rightDown.GetComponent<MeshRenderer>().material = blackYellow;
						leftUp.GetComponent<MeshRenderer>().material = black;
						rightUp.GetComponent<MeshRenderer>().material = black;
					}
					else if (hit.collider.name == "RightAdd")
					{
						leftMoveText.gameObject.SetActive(false);
						leftAddText.gameObject.SetActive(false);
						rightMoveText.gameObject.SetActive(false);
						rightAddText.gameObject.SetActive(true);
						leftDown.GetComponent<MeshRenderer>().material = black;
						rightDown.GetComponent<MeshRenderer>().material = black;
						leftUp.GetComponent<MeshRenderer>().material = black;
						rightUp.GetComponent<MeshRenderer>().material = blackRed;
					}
					else
					{
						leftMoveText.gameObject.SetActive(false);
						leftAddText.gameObject.SetActive(false);
						rightMoveText.gameObject.SetActive(false);
						rightAddText.gameObject.SetActive(false);
						leftDown.GetComponent<MeshRenderer>().material = black;
						rightDown.GetComponent<MeshRenderer>().material = black;
						leftUp.GetComponent<MeshRenderer>().material = black;
						rightUp.GetComponent<MeshRenderer>().material = black;
					}
				}
				else
				{
					leftMoveText.gameObject.SetActive(false);
					leftAddText.gameObject.SetActive(false);
					rightMoveText.gameObject.SetActive(false);
					rightAddText.gameObject.SetActive(false);
					leftDown.GetComponent<MeshRenderer>().material = black;
					rightDown.GetComponent<MeshRenderer>().material = black;
					leftUp.GetComponent<MeshRenderer>().material = black;
					rightUp.GetComponent<MeshRenderer>().material = black;
				}
			}
		}

		// The StateTagIdle and StateTagStarted tags on yanShiQi and jiShiQi act as a two-state
		// flag, so UpdatePlayerAndPlayerControl runs once per change of isStart, not every frame.
		if (CameraMain_S.IsChange)
		{
			if (!isStart)
			{
				if (yanShiQi.tag == "StateTagStarted")
				{
					yanShiQi.tag = "StateTagIdle";
					jiShiQi.tag = "StateTagIdle";
					Lab3D.UpdatePlayerAndPlayerControl();
				}
			}
			else if (yanShiQi.tag == "StateTagIdle")
			{
				// When a run starts, both objects are snapped to their targets immediately.
				yanShiQi.tag = "StateTagStarted";
				jiShiQi.tag = "StateTagStarted";
				Lab3D.UpdatePlayerAndPlayerControl();
				yanShiQi.position = targetPosYSQ;
				yanShiQi.rotation = targetRot;
				jiShiQi.position = targetPosJSQ;
				jiShiQi.rotation = targetRot;
			}
			// Eases both objects toward their targets by moveSpeed * deltaTime of the remaining
			// gap per frame; with moveSpeed 5 at 0.02 s that is 10%. They snap and the move ends
			// only when both are within 0.001.
			if (isSelectLookMove && Lab3D.mouseState != 1)
			{
				yanShiQi.position = Vector3.Lerp(yanShiQi.position, targetPosYSQ, moveSpeed * Time.deltaTime);
				yanShiQi.rotation = Quaternion.Lerp(yanShiQi.rotation, targetRot, moveSpeed * Time.deltaTime);
				jiShiQi.position = Vector3.Lerp(jiShiQi.position, targetPosJSQ, moveSpeed * Time.deltaTime);
				jiShiQi.rotation = Quaternion.Lerp(jiShiQi.rotation, targetRot, moveSpeed * Time.deltaTime);
				Vector3 d = yanShiQi.position - targetPosYSQ;
				if (d.magnitude < 0.001f)
				{
					d = jiShiQi.position - targetPosJSQ;
					if (d.magnitude < 0.001f)
					{
						yanShiQi.position = targetPosYSQ;
						yanShiQi.rotation = targetRot;
						jiShiQi.position = targetPosJSQ;
						jiShiQi.rotation = targetRot;
						isSelectLookMove = false;
					}
				}
			}
			// A pick on either object arms isSelectLookMove; the easing starts on a later frame,
			// because it requires mouseState other than 1.
			if ((yanShiQi.gameObject.layer == 8 || jiShiQi.gameObject.layer == 8) && Lab3D.mouseState == 1)
			{
				isSelectLookMove = true;
			}
			// In IsChange mode the Cp objects copy their Follow positions every frame.
			guangDianMenLeftCp.position = guangDianMenLeftFollow.position;
			guangDianMenRightCp.position = guangDianMenRightFollow.position;
			jiShiQiLeftCp.position = jiShiQiLeftFollow.position;
			jiShiQiRightCp.position = jiShiQiRightFollow.position;
			jiShiQiMidCp.position = jiShiQiMidFollow.position;
			qiYuanCp.position = qiYuanFollow.position;
		}
		else if (yanShiQi.tag == "StateTagIdle")
		{
			// Outside IsChange mode an Idle tag is switched to Started and the objects and Cp
			// positions are set once. This branch never switches back to Idle, so later frames
			// skip it.
			yanShiQi.tag = "StateTagStarted";
			jiShiQi.tag = "StateTagStarted";
			Lab3D.UpdatePlayerAndPlayerControl();
			yanShiQi.position = targetPosYSQ;
			yanShiQi.rotation = targetRot;
			jiShiQi.position = targetPosJSQ;
			jiShiQi.rotation = targetRot;
			guangDianMenLeftCp.position = guangDianMenLeftFollow.position;
			guangDianMenRightCp.position = guangDianMenRightFollow.position;
			jiShiQiLeftCp.position = jiShiQiLeftFollow.position;
			jiShiQiRightCp.position = jiShiQiRightFollow.position;
			jiShiQiMidCp.position = jiShiQiMidFollow.position;
			qiYuanCp.position = qiYuanFollow.position;
		}
	}
}
