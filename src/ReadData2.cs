/*
 * Checks and fills a three-trial measurement table of UI input fields, one row per trial index 1
 * to 3. Each end-edit handler is called with a float row index and skips empty fields. A handler
 * either hands the typed field, with an expected value from ReturnKD or ReturnZC, to the ReadData
 * instance for checking, or checks the value itself and shows a hint through phy_gao_046's static
 * methods. Expected values come from two settings on the Instance046 singleton, YBKC_YBC_Length
 * and JSG_Scale. CLZ and CLZ_Down results are each averaged into a shared field as rows are
 * accepted, and AutoWrite_Data fills the table with expected values directly.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReadData2 : MonoBehaviour
{
	/// <summary>
	/// Receives each field checked elsewhere, holds the ClzIsRight, ClzDownIsRight and CLZ_Right
	/// flags set here, and is called back through ClzTwo after a row is accepted.
	/// </summary>
	public ReadData readdata;

	/// <summary>
	/// Fields come in three copies ending 1, 2 and 3; handlers pick a copy by comparing IF_Index
	/// with 1f, 2f or 3f, so any other index does nothing.
	/// </summary>
	public InputField KD_IF_1;

	public InputField ZC_IF_1;

	public InputField YBC_IF_1;

	public InputField CLZ_IF_1;

	public InputField ZSBF_IF_1;

	public InputField XSBF_IF_1;

	public InputField CLZ_Down_IF_1;

	public InputField KD_IF_2;

	public InputField ZC_IF_2;

	public InputField YBC_IF_2;

	public InputField CLZ_IF_2;

	public InputField ZSBF_IF_2;

	public InputField XSBF_IF_2;

	public InputField CLZ_Down_IF_2;

	public InputField KD_IF_3;

	public InputField ZC_IF_3;

	public InputField YBC_IF_3;

	public InputField CLZ_IF_3;

	public InputField ZSBF_IF_3;

	public InputField XSBF_IF_3;

	public InputField CLZ_Down_IF_3;

	/// <summary>
	/// Running average of accepted CLZ rows, rewritten by OnEndEditClz and filled by
	/// AutoWrite_Data; PJZ_Down_IF_X plays the same part for CLZ_Down rows.
	/// </summary>
	public InputField PJZ_IF_x;

	public InputField PJZ_Down_IF_X;

	public Toggle ToggleOne;

	public Toggle ToggleTwo;

	/// <summary>
	/// The expected KD is the same for all three rows, since ReturnKD depends only on the
	/// Instance046 settings; an empty field is not checked at all.
	/// </summary>
	public void On_End_Edit_KD(float IF_Index)
	{
		if (IF_Index == 1f && KD_IF_1.text != "")
		{
			readdata.OnEndEditKD(ReturnKD(), KD_IF_1);
		}
		if (IF_Index == 2f && KD_IF_2.text != "")
		{
			readdata.OnEndEditKD(ReturnKD(), KD_IF_2);
		}
		if (IF_Index == 3f && KD_IF_3.text != "")
		{
			readdata.OnEndEditKD(ReturnKD(), KD_IF_3);
		}
	}

	public void On_End_Edit_ZC(float IF_Index)
	{
		if (IF_Index == 1f && ZC_IF_1.text != "")
		{
			readdata.OnEndEditZC(ReturnZC(), ZC_IF_1);
		}
		if (Instance046.instance.Index == 2 && ZC_IF_2.text != "")
		{
			readdata.OnEndEditZC(ReturnZC(), ZC_IF_2);
		}
		if (Instance046.instance.Index == 3 && ZC_IF_3.text != "")
		{
			readdata.OnEndEditZC(ReturnZC(), ZC_IF_3);
		}
	}

	public void EndCheck_YBC(float IF_Index)
	{
		// An empty YBC field is left unchecked; otherwise ReadData.EndCheckYBC receives the field
		// together with ReturnKD's value.
		if (IF_Index == 1f && YBC_IF_1.text != "")
		{
			readdata.EndCheckYBC(ReturnKD(), YBC_IF_1);
		}
		if (IF_Index == 2f && YBC_IF_2.text != "")
		{
			readdata.EndCheckYBC(ReturnKD(), YBC_IF_2);
		}
		if (IF_Index == 3f && YBC_IF_3.text != "")
		{
			readdata.EndCheckYBC(ReturnKD(), YBC_IF_3);
		}
	}

	/// <summary>
	/// CLZ is checked here rather than in ReadData because it needs ZC and YBC from the same row,
	/// and the expected value is ZC minus YBC as typed, not as looked up. When a field is missing,
	/// hints are tried in the order CLZ, ZC, YBC, and only the ZC and YBC cases reset the CLZ field
	/// through IfWrongReturn.
	/// </summary>
	public void On_End_Edit_CLZ(float IF_Index)
	{
		if (IF_Index == 1f)
		{
			if (CLZ_IF_1.text != "" && ZC_IF_1.text != "" && YBC_IF_1.text != "")
			{
				// float.Parse uses the current culture and throws FormatException on text that is
				// not a number, so the ZC and YBC fields must hold plain numbers by now. Example:
				// ZC 12 and YBC 4.5 give an expected CLZ of 7.5.
				OnEndEditClz(CLZ_IF_1, float.Parse(ZC_IF_1.text) - float.Parse(YBC_IF_1.text));
			}
			else if (CLZ_IF_1.text == "")
			{
				phy_gao_046.TiShiCeLiangZhiWeiKong();
			}
			else if (ZC_IF_1.text == "")
			{
				phy_gao_046.TiShiZhuChiWeiKong();
				readdata.IfWrongReturn(CLZ_IF_1);
			}
			else
			{
				phy_gao_046.TiShiYouBiaoChiWeiKong();
				readdata.IfWrongReturn(CLZ_IF_1);
			}
		}
		else if (IF_Index == 2f)
		{
			if (CLZ_IF_2.text != "" && ZC_IF_2.text != "" && YBC_IF_2.text != "")
			{
				OnEndEditClz(CLZ_IF_2, float.Parse(ZC_IF_2.text) - float.Parse(YBC_IF_2.text));
			}
			else if (CLZ_IF_2.text == "")
			{
				phy_gao_046.TiShiCeLiangZhiWeiKong();
			}
			else if (ZC_IF_2.text == "")
			{
				phy_gao_046.TiShiZhuChiWeiKong();
				readdata.IfWrongReturn(CLZ_IF_2);
			}
			else
			{
				phy_gao_046.TiShiYouBiaoChiWeiKong();
				readdata.IfWrongReturn(CLZ_IF_2);
			}
		}
		else if (IF_Index == 3f)
		{
			if (CLZ_IF_3.text != "" && ZC_IF_3.text != "" && YBC_IF_3.text != "")
			{
				OnEndEditClz(CLZ_IF_3, float.Parse(ZC_IF_3.text) - float.Parse(YBC_IF_3.text));
			}
			else if (CLZ_IF_3.text == "")
			{
				phy_gao_046.TiShiCeLiangZhiWeiKong();
			}
			else if (ZC_IF_3.text == "")
			{
				phy_gao_046.TiShiZhuChiWeiKong();
				readdata.IfWrongReturn(CLZ_IF_3);
			}
			else
			{
				phy_gao_046.TiShiYouBiaoChiWeiKong();
				readdata.IfWrongReturn(CLZ_IF_3);
			}
		}
	}

	/// <summary>
	/// The typed CLZ must match the expected value as text, formatted with the format for key 49346
	/// when YBKC_YBC_Length is 10 and key 51174 otherwise, so a numerically equal entry written
	/// differently fails. On a mismatch it shows the calculation hint and returns without touching
	/// the average or ReadData's flags.
	/// </summary>
	public void OnEndEditClz(InputField CLZ_IF, float CeLiangZhi)
	{
		string text;
		if (Instance046.instance.YBKC_YBC_Length == 10)
		{
			text = CeLiangZhi.ToString(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(49346));
		}
		else
		{
			text = CeLiangZhi.ToString(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(51174));
		}
		if (CLZ_IF.text != text)
		{
			phy_gao_046.TiShiJiSuanYouWu();
			return;
		}
		// The first accepted row is copied as is. Once any two rows hold text, the new value is
		// averaged with the current average, and once all three hold text that result is replaced
		// by the plain mean. Example: 7.5 then 7.6 gives 7.55, and a third row of 7.4 gives
		// (7.5+7.6+7.4)/3 = 7.5. The row counts test text, not acceptance, so a filled but
		// rejected row still counts.
		if (PJZ_IF_x.text == "")
		{
			PJZ_IF_x.text = CLZ_IF.text;
		}
		else
		{
			if ((CLZ_IF_1.text != "" && CLZ_IF_2.text != "") || (CLZ_IF_1.text != "" && CLZ_IF_3.text != "") || (CLZ_IF_2.text != "" && CLZ_IF_3.text != ""))
			{
				PJZ_IF_x.text = ((float.Parse(CLZ_IF.text) + float.Parse(PJZ_IF_x.text)) / 2f).ToString(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(51174));
			}
			if (CLZ_IF_1.text != "" && CLZ_IF_2.text != "" && CLZ_IF_3.text != "")
			{
				PJZ_IF_x.text = ((float.Parse(CLZ_IF_1.text) + float.Parse(CLZ_IF_2.text) + float.Parse(CLZ_IF_3.text)) / 3f).ToString(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(51174));
			}
		}
		// Clears the hint and marks CLZ as right before calling ClzTwo, so ClzTwo already sees the
		// flag set.
		phy_gao_046.TiShiNull();
		readdata.ClzIsRight = true;
		readdata.ClzTwo();
	}

	public void On_End_Edit_ZSBF(float IF_Index)
	{
		if (IF_Index == 1f && ZSBF_IF_1.text != "")
		{
			// The expected integer part is ZC minus KD cast to int, which truncates; for length 10
			// and scale 2 that is 12 - 5 = 7.
			readdata.OnEndEditZsbf((int)(ReturnZC() - ReturnKD()), ZSBF_IF_1);
		}
		if (IF_Index == 2f && ZSBF_IF_2.text != "")
		{
			readdata.OnEndEditZsbf((int)(ReturnZC() - ReturnKD()), ZSBF_IF_2);
		}
		if (IF_Index == 3f && ZSBF_IF_3.text != "")
		{
			readdata.OnEndEditZsbf((int)(ReturnZC() - ReturnKD()), ZSBF_IF_3);
		}
	}

	/// <summary>
	/// The expected fractional part is KD times 0.1, 0.05 or 0.02 for a YBKC_YBC_Length of 10, 20
	/// or 50; with any other length nothing is sent. Example: length 20 and scale 4 give KD 12, and
	/// 12 × 0.05 = 0.6.
	/// </summary>
	public void On_End_Edit_XSBF(float IF_Index)
	{
		if (IF_Index == 1f && XSBF_IF_1.text != "")
		{
			if (Instance046.instance.YBKC_YBC_Length == 10)
			{
				readdata.OnEndEditXsbf(ReturnKD() * 0.1f, XSBF_IF_1);
			}
			if (Instance046.instance.YBKC_YBC_Length == 20)
			{
				readdata.OnEndEditXsbf(ReturnKD() * 0.05f, XSBF_IF_1);
			}
			if (Instance046.instance.YBKC_YBC_Length == 50)
			{
				readdata.OnEndEditXsbf(ReturnKD() * 0.02f, XSBF_IF_1);
			}
		}
		if (IF_Index == 2f && XSBF_IF_2.text != "")
		{
			if (Instance046.instance.YBKC_YBC_Length == 10)
			{
				readdata.OnEndEditXsbf(ReturnKD() * 0.1f, XSBF_IF_2);
			}
			if (Instance046.instance.YBKC_YBC_Length == 20)
			{
				readdata.OnEndEditXsbf(ReturnKD() * 0.05f, XSBF_IF_2);
			}
			if (Instance046.instance.YBKC_YBC_Length == 50)
			{
				readdata.OnEndEditXsbf(ReturnKD() * 0.02f, XSBF_IF_2);
			}
		}
		if (IF_Index == 3f && XSBF_IF_3.text != "")
		{
			if (Instance046.instance.YBKC_YBC_Length == 10)
			{
				readdata.OnEndEditXsbf(ReturnKD() * 0.1f, XSBF_IF_3);
			}
			if (Instance046.instance.YBKC_YBC_Length == 20)
			{
				readdata.OnEndEditXsbf(ReturnKD() * 0.05f, XSBF_IF_3);
			}
			if (Instance046.instance.YBKC_YBC_Length == 50)
			{
				readdata.OnEndEditXsbf(ReturnKD() * 0.02f, XSBF_IF_3);
			}
		}
	}

	/// <summary>
	/// When both parts of the row are present, the reading is checked. Otherwise a non-empty
	/// reading raises a hint only if ReadData.IndexCanAdd is true, naming the integer part first
	/// when both are empty, and the reading is then reset.
	/// </summary>
	public void On_End_Edit_CLZ_Down(float IF_Index)
	{
		if (IF_Index == 1f)
		{
			if (ZSBF_IF_1.text != "" && XSBF_IF_1.text != "")
			{
				OnEndEditClzDown(CLZ_Down_IF_1, CLZ_IF_1, ZSBF_IF_1, XSBF_IF_1);
			}
			else if (CLZ_Down_IF_1.text != "" && readdata.IndexCanAdd)
			{
				if (ZSBF_IF_1.text == "")
				{
					phy_gao_046.TiShiZhengShuWeiKong();
					readdata.IfWrongReturn(CLZ_Down_IF_1);
				}
				else
				{
					phy_gao_046.TiShiXiaoShuWeiKong();
					readdata.IfWrongReturn(CLZ_Down_IF_1);
				}
			}
		}
		else if (IF_Index == 2f)
		{
			if (ZSBF_IF_2.text != "" && XSBF_IF_2.text != "")
			{
				OnEndEditClzDown(CLZ_Down_IF_2, CLZ_IF_2, ZSBF_IF_2, XSBF_IF_2);
			}
			else if (readdata.IndexCanAdd && CLZ_Down_IF_2.text != "")
			{
				if (ZSBF_IF_2.text == "")
				{
					phy_gao_046.TiShiZhengShuWeiKong();
					readdata.IfWrongReturn(CLZ_Down_IF_2);
				}
				else
				{
					phy_gao_046.TiShiXiaoShuWeiKong();
					readdata.IfWrongReturn(CLZ_Down_IF_2);
				}
			}
		}
		else if (IF_Index == 3f)
		{
			if (ZSBF_IF_3.text != "" && XSBF_IF_3.text != "")
			{
				OnEndEditClzDown(CLZ_Down_IF_3, CLZ_IF_3, ZSBF_IF_3, XSBF_IF_3);
			}
			else if (CLZ_Down_IF_3.text != "" && readdata.IndexCanAdd)
			{
				if (ZSBF_IF_3.text == "")
				{
					phy_gao_046.TiShiZhengShuWeiKong();
					readdata.IfWrongReturn(CLZ_Down_IF_3);
				}
				else
				{
					phy_gao_046.TiShiXiaoShuWeiKong();
					readdata.IfWrongReturn(CLZ_Down_IF_3);
				}
			}
		}
	}

	public void OnEndEditClzDown(InputField CLZ_Down_IF, InputField CLZ_IF, InputField ZSBF_IF, InputField XSBF_IF)
	{
		// An empty reading is ignored, so leaving the field blank never raises a hint or changes a
		// flag.
		if (CLZ_Down_IF.text == "")
		{
			return;
		}
		float reading = float.Parse(CLZ_Down_IF.text);
		float sum = float.Parse(ZSBF_IF.text) + float.Parse(XSBF_IF.text);
		// First check: the parsed reading and the parsed sum of both parts are compared through
		// their default ToString forms, so "7.50" passes for a sum of 7.5 while "7.6" fails.
		if (reading.ToString() != sum.ToString())
		{
			phy_gao_046.TiShiCeLiangZhiYouWu();
			readdata.IfWrongReturn(CLZ_Down_IF);
			readdata.CLZ_Right = false;
			return;
		}
		// Second check: the typed text itself must equal either the default form of the sum or its
		// form for key 49346. A value that passed the numeric check can still fail here; both
		// failures reset the field and clear CLZ_Right.
		if (CLZ_Down_IF.text != sum.ToString() && CLZ_Down_IF.text != sum.ToString(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(49346)))
		{
			phy_gao_046.TiShiXiaoShuWeiShuBuZhengQue();
			readdata.IfWrongReturn(CLZ_Down_IF);
			readdata.CLZ_Right = false;
			return;
		}
		// Success sets both CLZ_Right and ClzDownIsRight, then updates the average in the same way
		// as OnEndEditClz, and only then calls ClzTwo.
		readdata.CLZ_Right = true;
		readdata.ClzDownIsRight = true;
		if (PJZ_Down_IF_X.text == "")
		{
			PJZ_Down_IF_X.text = CLZ_Down_IF.text;
		}
		else
		{
			if ((CLZ_Down_IF_1.text != "" && CLZ_Down_IF_2.text != "") || (CLZ_Down_IF_1.text != "" && CLZ_Down_IF_3.text != "") || (CLZ_Down_IF_2.text != "" && CLZ_Down_IF_3.text != ""))
			{
				PJZ_Down_IF_X.text = ((float.Parse(CLZ_Down_IF.text) + float.Parse(PJZ_Down_IF_X.text)) / 2f).ToString(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(51174));
			}
			if (CLZ_Down_IF_1.text != "" && CLZ_Down_IF_2.text != "" && CLZ_Down_IF_3.text != "")
			{
				PJZ_Down_IF_X.text = ((float.Parse(CLZ_Down_IF_1.text) + float.Parse(CLZ_Down_IF_2.text) + float.Parse(CLZ_Down_IF_3.text)) / 3f).ToString(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(51174));
			}
		}
		readdata.ClzTwo();
	}

	public void UpdateData()
	{
		readdata.UpdateData();
	}

	/// <summary>
	/// Empties all 23 input fields, averages included; the toggles and ReadData's flags keep their
	/// values.
	/// </summary>
	public void ClearText()
	{
		KD_IF_1.text = "";
		KD_IF_2.text = "";
		KD_IF_3.text = "";
		ZC_IF_1.text = "";
		ZC_IF_2.text = "";
		ZC_IF_3.text = "";
		YBC_IF_1.text = "";
		YBC_IF_2.text = "";
		YBC_IF_3.text = "";
		CLZ_IF_1.text = "";
		CLZ_IF_2.text = "";
		CLZ_IF_3.text = "";
		ZSBF_IF_1.text = "";
		ZSBF_IF_2.text = "";
		ZSBF_IF_3.text = "";
		XSBF_IF_1.text = "";
		XSBF_IF_2.text = "";
		XSBF_IF_3.text = "";
		CLZ_Down_IF_1.text = "";
		CLZ_Down_IF_2.text = "";
		CLZ_Down_IF_3.text = "";
		PJZ_IF_x.text = "";
		PJZ_Down_IF_X.text = "";
	}

	/// <summary>
	/// Lookup keyed on YBKC_YBC_Length (10, 20 or 50) and JSG_Scale (2 to 6, compared exactly as
	/// floats); any other pair returns 0. Example: length 50 and scale 3 return 28.
	/// </summary>
	public float ReturnKD()
	{
		if (Instance046.instance.YBKC_YBC_Length == 10)
		{
			if (Instance046.instance.JSG_Scale == 2f)
			{
				return 5f;
			}
			if (Instance046.instance.JSG_Scale == 3f)
			{
				return 6f;
			}
			if (Instance046.instance.JSG_Scale == 4f)
			{
				return 6f;
			}
			if (Instance046.instance.JSG_Scale == 5f)
			{
				return 6f;
			}
			if (Instance046.instance.JSG_Scale == 6f)
			{
				return 7f;
			}
		}
		else if (Instance046.instance.YBKC_YBC_Length == 20)
		{
			if (Instance046.instance.JSG_Scale == 2f)
			{
				return 11f;
			}
			if (Instance046.instance.JSG_Scale == 3f)
			{
				return 11f;
			}
			if (Instance046.instance.JSG_Scale == 4f)
			{
				return 12f;
			}
			if (Instance046.instance.JSG_Scale == 5f)
			{
				return 13f;
			}
			if (Instance046.instance.JSG_Scale == 6f)
			{
				return 14f;
			}
		}
		else if (Instance046.instance.YBKC_YBC_Length == 50)
		{
			if (Instance046.instance.JSG_Scale == 2f)
			{
				return 26f;
			}
			if (Instance046.instance.JSG_Scale == 3f)
			{
				return 28f;
			}
			if (Instance046.instance.JSG_Scale == 4f)
			{
				return 30f;
			}
			if (Instance046.instance.JSG_Scale == 5f)
			{
				return 32f;
			}
			if (Instance046.instance.JSG_Scale == 6f)
			{
				return 34f;
			}
		}
		return 0f;
	}

	/// <summary>
	/// Same keys as ReturnKD; for every listed pair ZC is larger than KD, so ZC minus KD is
	/// positive, e.g. length 10 and scale 6 give 30 - 7 = 23, while an unlisted pair gives 0 - 0 =
	/// 0.
	/// </summary>
	public float ReturnZC()
	{
		if (Instance046.instance.YBKC_YBC_Length == 10)
		{
			if (Instance046.instance.JSG_Scale == 2f)
			{
				return 12f;
			}
			if (Instance046.instance.JSG_Scale == 3f)
			{
				return 17f;
			}
			if (Instance046.instance.JSG_Scale == 4f)
			{
				return 21f;
			}
			if (Instance046.instance.JSG_Scale == 5f)
			{
				return 25f;
			}
			if (Instance046.instance.JSG_Scale == 6f)
			{
				return 30f;
			}
		}
		else if (Instance046.instance.YBKC_YBC_Length == 20)
		{
			if (Instance046.instance.JSG_Scale == 2f)
			{
				return 18f;
			}
			if (Instance046.instance.JSG_Scale == 3f)
			{
				return 22f;
			}
			if (Instance046.instance.JSG_Scale == 4f)
			{
				return 27f;
			}
			if (Instance046.instance.JSG_Scale == 5f)
			{
				return 32f;
			}
			if (Instance046.instance.JSG_Scale == 6f)
			{
				return 37f;
			}
		}
		else if (Instance046.instance.YBKC_YBC_Length == 50)
		{
			if (Instance046.instance.JSG_Scale == 2f)
			{
				return 33f;
			}
			if (Instance046.instance.JSG_Scale == 3f)
			{
				return 39f;
			}
			if (Instance046.instance.JSG_Scale == 4f)
			{
				return 45f;
			}
			if (Instance046.instance.JSG_Scale == 5f)
			{
				return 51f;
			}
			if (Instance046.instance.JSG_Scale == 6f)
			{
				return 57f;
			}
		}
		return 0f;
	}

	/// <summary>
	/// Does nothing unless Instance046.AllowRecordCondition returns true. KD is always written; the
	/// CLZ group is written only when MethOne is false and the CLZ_Down group only when MethTwo is
	/// false. Each group computes row 1, then copies it to rows 2 and 3 and to the average.
	/// </summary>
	public void AutoWrite_Data()
	{
		if (!Instance046.instance.AllowRecordCondition())
		{
			return;
		}
		KD_IF_1.text = ReturnKD().ToString();
		KD_IF_2.text = KD_IF_1.text;
		KD_IF_3.text = KD_IF_1.text;
		if (!Instance046.instance.MethOne)
		{
			ZC_IF_1.text = ReturnZC().ToString();
			ZC_IF_2.text = ZC_IF_1.text;
			ZC_IF_3.text = ZC_IF_1.text;
			if (Instance046.instance.YBKC_YBC_Length == 10)
			{
				// YBC is KD times 0.9, 0.95 or 0.98 depending on the length; length 10 and scale 2
				// give about 4.5.
				YBC_IF_1.text = (ReturnKD() * 0.9f).ToString(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(49346));
			}
			if (Instance046.instance.YBKC_YBC_Length == 20)
			{
				YBC_IF_1.text = (ReturnKD() * 0.95f).ToString(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(51174));
			}
			if (Instance046.instance.YBKC_YBC_Length == 50)
			{
				YBC_IF_1.text = (ReturnKD() * 0.98f).ToString(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(51174));
			}
			YBC_IF_2.text = YBC_IF_1.text;
			YBC_IF_3.text = YBC_IF_1.text;
			if (Instance046.instance.YBKC_YBC_Length == 10)
			{
				// CLZ is computed from the formatted YBC text just written, not the raw product,
				// matching what On_End_Edit_CLZ computes from the fields; length 10 and scale 2
				// give 12 - 4.5 = 7.5.
				CLZ_IF_1.text = (ReturnZC() - float.Parse(YBC_IF_1.text)).ToString(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(49346));
			}
			if (Instance046.instance.YBKC_YBC_Length == 20)
			{
				CLZ_IF_1.text = (ReturnZC() - float.Parse(YBC_IF_1.text)).ToString(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(51174));
			}
			if (Instance046.instance.YBKC_YBC_Length == 50)
			{
				CLZ_IF_1.text = (ReturnZC() - float.Parse(YBC_IF_1.text)).ToString(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(51174));
			}
			CLZ_IF_2.text = CLZ_IF_1.text;
			CLZ_IF_3.text = CLZ_IF_1.text;
			PJZ_IF_x.text = CLZ_IF_1.text;
		}
		if (!Instance046.instance.MethTwo)
		{
			// Both readings agree for the same settings: length 10 and scale 2 give 7 + 0.5 = 7.5,
			// equal to the CLZ of 12 - 4.5.
			ZSBF_IF_1.text = (ReturnZC() - ReturnKD()).ToString();
			ZSBF_IF_2.text = ZSBF_IF_1.text;
			ZSBF_IF_3.text = ZSBF_IF_1.text;
			if (Instance046.instance.YBKC_YBC_Length == 10)
			{
				XSBF_IF_1.text = (ReturnKD() * 0.1f).ToString(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(49346));
			}
			if (Instance046.instance.YBKC_YBC_Length == 20)
			{
				XSBF_IF_1.text = (ReturnKD() * 0.05f).ToString(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(51174));
			}
			if (Instance046.instance.YBKC_YBC_Length == 50)
			{
				XSBF_IF_1.text = (ReturnKD() * 0.02f).ToString(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(51174));
			}
			XSBF_IF_2.text = XSBF_IF_1.text;
			XSBF_IF_3.text = XSBF_IF_1.text;
			if (Instance046.instance.YBKC_YBC_Length == 10)
			{
				CLZ_Down_IF_1.text = (float.Parse(ZSBF_IF_1.text) + float.Parse(XSBF_IF_1.text)).ToString(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(49346));
			}
			if (Instance046.instance.YBKC_YBC_Length == 20)
			{
				CLZ_Down_IF_1.text = (float.Parse(ZSBF_IF_1.text) + float.Parse(XSBF_IF_1.text)).ToString(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(51174));
			}
			if (Instance046.instance.YBKC_YBC_Length == 50)
			{
				CLZ_Down_IF_1.text = (float.Parse(ZSBF_IF_1.text) + float.Parse(XSBF_IF_1.text)).ToString(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(51174));
			}
			CLZ_Down_IF_2.text = CLZ_Down_IF_1.text;
			CLZ_Down_IF_3.text = CLZ_Down_IF_1.text;
			PJZ_Down_IF_X.text = CLZ_Down_IF_1.text;
		}
		// Exact float comparison against the anchored y position; FenBu_S.OnClick_UpOrDown is
		// called only when y is 43.5.
		if (Instance046.instance.FenBu_S.transform.GetComponent<RectTransform>().anchoredPosition.y == 43.5f)
		{
			Instance046.instance.FenBu_S.OnClick_UpOrDown();
		}
		phy_gao_046.TiShiXuanZe_3();
	}
}
