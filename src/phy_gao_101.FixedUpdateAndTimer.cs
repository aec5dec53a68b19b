/*
 * Times two carts through two light gates and shows readings on a four-digit segment display. On
 * each physics step, once isStart is set, FixedUpdate checks each cart's x against the gates, with
 * isPengZhuang choosing between the before-collision timers (t11, t21) and after-collision timers
 * (t12, t22). While a cart is inside a gate its timer grows and is shown live; when it leaves with
 * a positive timer, the reading becomes gate width over speed and a flag freezes that timer.
 * SetNumber splits a value into four digits and a decimal point, and ShowNumber lights one digit's
 * segments.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class phy_gao_101 : MonoBehaviour
{
	private void FixedUpdate()
	{
		if (isStart)
		{
			if (isPengZhuang)
			{
				if (!isRecordT12)
				{
					// A cart is inside a gate when its x is strictly within half of zheGuangPian
					// of that gate's x; either gate counts, so the first gate left ends this
					// timer.
					if ((left.position.x > leftJiGuang.position.x - 0.5f * zheGuangPian && left.position.x < leftJiGuang.position.x + 0.5f * zheGuangPian)
						|| (left.position.x > rightJiGuang.position.x - 0.5f * zheGuangPian && left.position.x < rightJiGuang.position.x + 0.5f * zheGuangPian))
					{
						// With zero post-collision speed the timer does not advance.
						if (v1Late != 0)
						{
							t12 += Time.fixedDeltaTime / 2;
							leftText2.text = string.Format("左车碰后站立时间:{0}", t12);
							leftText2.gameObject.SetActive(true);
							SetNumber(t12);
						}
					}
					else if (t12 > 0)
					{
						// Zero speed shows 0.0 and leaves isRecordT12 unset, avoiding a division
						// by zero; this repeats on each later step while t12 stays positive.
						if (v1Late == 0)
						{
							leftText2.text = string.Format("左车碰后站立时间:{0}", "0.0");
							SetNumber(0);
						}
						else
						{
							// Latching stops later passes from changing the reading, e.g. width
							// 0.1 and speed -0.5 give 0.2.
							isRecordT12 = true;
							leftText2.text = string.Format("左车碰后站立时间:{0}", Mathf.Abs(zheGuangPian / v1Late));
							leftText2.gameObject.SetActive(true);
							SetNumber(Mathf.Abs(zheGuangPian / v1Late));
						}
					}
				}

				// Mirrors the left-cart block using the right cart's position, v2Late, t22 and
				// isRecordT22.
				if (!isRecordT22)
				{
					if ((right.position.x > leftJiGuang.position.x - 0.5f * zheGuangPian && right.position.x < leftJiGuang.position.x + 0.5f * zheGuangPian)
						|| (right.position.x > rightJiGuang.position.x - 0.5f * zheGuangPian && right.position.x < rightJiGuang.position.x + 0.5f * zheGuangPian))
					{
						if (v2Late != 0)
						{
							t22 += Time.fixedDeltaTime / 2;
							rightText2.text = string.Format("右车碰后站立时间:{0}", t22);
							rightText2.gameObject.SetActive(true);
							SetNumber(t22);
						}
					}
					else if (t22 > 0)
					{
						if (v2Late == 0)
						{
							rightText2.text = string.Format("右车碰后站立时间:{0}", "0.0");
							SetNumber(0);
						}
						else
						{
							isRecordT22 = true;
							rightText2.text = string.Format("右车碰后站立时间:{0}", Mathf.Abs(zheGuangPian / v2Late));
							rightText2.gameObject.SetActive(true);
							SetNumber(Mathf.Abs(zheGuangPian / v2Late));
						}
					}
				}
			}
			else
			{
				if (!isRecordT11)
				{
					if ((left.position.x > leftJiGuang.position.x - 0.5f * zheGuangPian && left.position.x < leftJiGuang.position.x + 0.5f * zheGuangPian)
						|| (left.position.x > rightJiGuang.position.x - 0.5f * zheGuangPian && left.position.x < rightJiGuang.position.x + 0.5f * zheGuangPian))
					{
						// Adds half of each fixed step; this live value is replaced once the cart
						// leaves.
						t11 += Time.fixedDeltaTime / 2;
						leftText1.text = string.Format("左车碰前站立时间:{0}", t11);
						leftText1.gameObject.SetActive(true);
						SetNumber(t11);
					}
					else if (t11 > 0)
					{
						isRecordT11 = true;
						// Before the collision the speed comes from the slider rather than a
						// measured value.
						leftText1.text = string.Format("左车碰前站立时间:{0}", Mathf.Abs(zheGuangPian / v1Slider.value));
						leftText1.gameObject.SetActive(true);
						SetNumber(Mathf.Abs(zheGuangPian / v1Slider.value));
					}
				}

				// Mirrors the left-cart block for the right cart, using v2Slider.
				if (!isRecordT21)
				{
					if ((right.position.x > leftJiGuang.position.x - 0.5f * zheGuangPian && right.position.x < leftJiGuang.position.x + 0.5f * zheGuangPian)
						|| (right.position.x > rightJiGuang.position.x - 0.5f * zheGuangPian && right.position.x < rightJiGuang.position.x + 0.5f * zheGuangPian))
					{
						t21 += Time.fixedDeltaTime / 2;
						rightText1.text = string.Format("右车碰前站立时间:{0}", t21);
						rightText1.gameObject.SetActive(true);
						SetNumber(t21);
					}
					else if (t21 > 0)
					{
						isRecordT21 = true;
						rightText1.text = string.Format("右车碰前站立时间:{0}", Mathf.Abs(zheGuangPian / v2Slider.value));
						rightText1.gameObject.SetActive(true);
						SetNumber(Mathf.Abs(zheGuangPian / v2Slider.value));
					}
				}
			}
		}
	}

	/// <summary>
	/// Picks the decimal point position from the value's magnitude, then reads four digit
	/// characters from its formatted text, skipping the dot.
	/// </summary>
	private void SetNumber(float value)
	{
		char[] temp;
		int num;
		if (value > 999.9f)
		{
			// Above 999.9 the first four characters of the integer part are shown with no point
			// lit.
			num = (int)value;
			temp = num.ToString().ToCharArray();
			ShowNumber(0, int.Parse(temp[0].ToString()));
			ShowNumber(1, int.Parse(temp[1].ToString()));
			ShowNumber(2, int.Parse(temp[2].ToString()));
			ShowNumber(3, int.Parse(temp[3].ToString()));
			point1.gameObject.SetActive(false);
			point2.gameObject.SetActive(false);
			point3.gameObject.SetActive(false);
		}
		else if (value > 99.99f)
		{
			// 123.456 formats as 123.46; indexes 0, 1, 2 and 4 give 1, 2, 3, 4 with point3 lit.
			temp = value.ToString("F2").ToCharArray();
			ShowNumber(0, int.Parse(temp[0].ToString()));
			ShowNumber(1, int.Parse(temp[1].ToString()));
			ShowNumber(2, int.Parse(temp[2].ToString()));
			ShowNumber(3, int.Parse(temp[4].ToString()));
			point1.gameObject.SetActive(false);
			point2.gameObject.SetActive(false);
			point3.gameObject.SetActive(true);
		}
		else if (value > 9.999f)
		{
			// 12.345 formats as 12.35; skipping the dot at index 2 gives 1, 2, 3, 5 with point2
			// lit.
			temp = value.ToString("F2").ToCharArray();
			ShowNumber(0, int.Parse(temp[0].ToString()));
			ShowNumber(1, int.Parse(temp[1].ToString()));
			ShowNumber(2, int.Parse(temp[3].ToString()));
			ShowNumber(3, int.Parse(temp[4].ToString()));
			point1.gameObject.SetActive(false);
			point2.gameObject.SetActive(true);
			point3.gameObject.SetActive(false);
		}
		else
		{
			// 3.14159 formats as 3.142; digits 3, 1, 4, 2 with point1 after the first digit.
			temp = value.ToString("F3").ToCharArray();
			ShowNumber(0, int.Parse(temp[0].ToString()));
			ShowNumber(1, int.Parse(temp[2].ToString()));
			ShowNumber(2, int.Parse(temp[3].ToString()));
			ShowNumber(3, int.Parse(temp[4].ToString()));
			point1.gameObject.SetActive(true);
			point2.gameObject.SetActive(false);
			point3.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Digit position count is a child index of go_Num_JiShi, and each digit has seven segment
	/// children indexed 0 to 6.
	/// </summary>
	private void ShowNumber(int count, int number)
	{
		Transform temp_ParentTran = go_Num_JiShi.transform.GetChild(count);
		GameObject temp_Go;
		for (int i = 0; i < 7; i++)
		{
			temp_Go = temp_ParentTran.GetChild(i).gameObject;
			// record_Numbers is read as digit by segment, true meaning lit, so number must be a
			// row the table holds.
			if (record_Numbers[number, i])
			{
				// SetActive is called only when a segment's state must change.
				if (!temp_Go.activeSelf)
				{
					temp_Go.SetActive(true);
				}
			}
			else
			{
				if (temp_Go.activeSelf)
				{
					temp_Go.SetActive(false);
				}
			}
		}
	}
}
