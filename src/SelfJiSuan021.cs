/*
 * Recomputes rows of a measurement table when the user finishes editing a row's input fields. Each
 * instance reads its row number from its first child and its four input fields from the next four
 * children. Through the shared Instance021 object it rewrites the DataCtrl021 text lists
 * List_SuDu, List_JuLi, List_DongNeng and List_ShiNeng. It then asks DataCtrl021 to refresh its
 * settings panel and, while IsNiHeBtnDown is set, redraws the line.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelfJiSuan021 : MonoBehaviour {

	InputField SuDu;
	InputField JuLi;
	InputField DongNeng;
	InputField ShiNeng;
	/// <summary>
	/// Row number taken from the label text; list slots are offset by two, so row n reads and
	/// writes index n-2.
	/// </summary>
	float IF_Index;

	// Use this for initialization
	void Start () {
		JuLi = transform.GetChild(1).GetComponent<InputField>();
		SuDu = transform.GetChild(2).GetComponent<InputField>();
		DongNeng = transform.GetChild(3).GetComponent<InputField>();
		ShiNeng = transform.GetChild(4).GetComponent<InputField>();
		IF_Index = float.Parse(transform.GetChild(0).GetComponent<Text>().text);
	}

	// Update is called once per frame
	void Update() {

	}

	/// <summary>
	/// 除0之外所有的速度最后都进行一次刷新
	/// </summary>
	public void OnEndExitJuLi()
	{
		// Empty input and "0.0" both leave the table untouched.
		if (JuLi.text == "")
		{
			return;
		}

		if (JuLi.text == "0.0")
		{
			return;
		}

		// A row numbered beyond the count of clicked points has no data yet, so its entry is
		// cleared and nothing is recomputed.
		if (IF_Index > Instance021.instance._phy_gao_021.ClickPointList.Count)
		{
			JuLi.text = "";
			return;
		}

		if (IF_Index == Instance021.instance._phy_gao_021.ClickPointList.Count)
		{
			// RecordAddText makes RecordText run once per point count for the last row instead of
			// on every edit.
			if (Instance021.instance._DataCtrl021.RecordAddText != Instance021.instance._phy_gao_021.ClickPointList.Count - 2)
			{
				Instance021.instance._DataCtrl021.RecordAddText = Instance021.instance._phy_gao_021.ClickPointList.Count - 2;
				Instance021.instance._DataCtrl021.RecordText(Instance021.instance._DataCtrl021.List_SuDu[
				Instance021.instance._DataCtrl021.List_JuLi.Count - 1].transform.parent.gameObject);
			}

			Instance021.instance.RecordLastIndex = IF_Index;
		}
		else {
			// Rows other than the last get mass*9.8*distance, e.g. mass 0.2 and "0.5" give "0.98".
			DongNeng.text = (Instance021.instance._phy_gao_021.GoMaMass * 9.8f * float.Parse(JuLi.text)).ToString("#0.00");
		}

		// Covers slots 0 to count-3; rows whose JiSuanSpeed returns 0 keep their texts. ShiNeng is
		// squared from the rounded speed text, e.g. a speed of 1.23 shows "1.2" and gives "1.4".
		for (int i = 0; i < Instance021.instance._phy_gao_021.ClickPointList.Count - 2; i++)
		{
			if (Instance021.instance._DataCtrl021.JiSuanSpeed(i) == 0)
			{
				continue;
			}

			Instance021.instance._DataCtrl021.List_SuDu[i].text = Instance021.instance._DataCtrl021.JiSuanSpeed(i).ToString("#0.0");
			Instance021.instance._DataCtrl021.List_DongNeng[i].text = (Instance021.instance._phy_gao_021.GoMaMass * 9.8f * float.Parse(Instance021.instance._DataCtrl021.List_JuLi[i].text)).ToString("#0.0");
			Instance021.instance._DataCtrl021.List_ShiNeng[i].text = Mathf.Pow(float.Parse(Instance021.instance._DataCtrl021.List_SuDu[i].text), 2).ToString("#0.0");
			Instance021.instance._DataCtrl021.IsRecordData = true;
		}

		// For the last row, once its DongNeng text isn't "0.0", its ShiNeng becomes 9.8*distance
		// and "0.0" placeholders in every row are blanked, with a "0.0" ShiNeng recomputed from
		// that row's distance instead.
		if (IF_Index == Instance021.instance._phy_gao_021.ClickPointList.Count && DongNeng.text != "0.0")
		{
			Instance021.instance._DataCtrl021.List_ShiNeng[(int)IF_Index - 2].text = (9.8f * float.Parse(Instance021.instance._DataCtrl021.List_JuLi[(int)IF_Index - 2].text)).ToString("#0.00");

			for (int i = 0; i < Instance021.instance._DataCtrl021.List_DongNeng.Count; i++)
			{
				if (Instance021.instance._DataCtrl021.List_DongNeng[i].text == "0.0")
				{
					Instance021.instance._DataCtrl021.List_DongNeng[i].text = "";
				}

				if (Instance021.instance._DataCtrl021.List_ShiNeng[i].text == "0.0")
				{
					Instance021.instance._DataCtrl021.List_ShiNeng[i].text = "";
					Instance021.instance._DataCtrl021.List_ShiNeng[i].text = (9.8f * float.Parse(Instance021.instance._DataCtrl021.List_JuLi[i].text)).ToString("#0.00");
				}

				if (Instance021.instance._DataCtrl021.List_SuDu[i].text == "0.0")
				{
					Instance021.instance._DataCtrl021.List_SuDu[i].text = "";
				}
			}

			Instance021.instance._DataCtrl021.RecordText(Instance021.instance._DataCtrl021.List_JuLi[(int)IF_Index - 2].transform.parent.gameObject);
		}

		// Both handlers end the same way: refresh the panel, then redraw only while IsNiHeBtnDown
		// is set, passing whether WV2Btn is active.
		Instance021.instance._DataCtrl021.RefreshPanelSettingForDataChange();

		if (Instance021.instance._DataCtrl021.IsNiHeBtnDown == true) {
			Instance021.instance._DataCtrl021.panelSetting.DrawLine(Instance021.instance._DataCtrl021.WV2Btn.gameObject.activeSelf);
		}

	}

	public void OnEndExitSuDu()
	{

	}

	/// <summary>
	/// 高度变化就不需要再重新刷新所有的速度了
	/// </summary>
	public void OnEndExitJuLiZero()
	{
		// A zero speed leaves row 0 untouched.
		if (Instance021.instance._DataCtrl021.JiSuanSpeed(0) == 0)
		{
			return;
		}

		Instance021.instance._DataCtrl021.List_SuDu[0].text = (Instance021.instance._DataCtrl021.JiSuanSpeed(0)).ToString("#0.0");
		// Row 0 uses 0.5*v² rather than the mass-based value above, e.g. a speed of "2.0" gives
		// DongNeng "2.0" and ShiNeng "4.0".
		Instance021.instance._DataCtrl021.List_DongNeng[0].text = (0.5f * Mathf.Pow(float.Parse(Instance021.instance._DataCtrl021.List_SuDu[0].text), 2)).ToString("#0.0");
		Instance021.instance._DataCtrl021.List_ShiNeng[0].text = Mathf.Pow(float.Parse(Instance021.instance._DataCtrl021.List_SuDu[0].text), 2).ToString("#0.0");

		Instance021.instance._DataCtrl021.RefreshPanelSettingForDataChange();

		if (Instance021.instance._DataCtrl021.IsNiHeBtnDown == true)
		{
			Instance021.instance._DataCtrl021.panelSetting.DrawLine(Instance021.instance._DataCtrl021.WV2Btn.gameObject.activeSelf);
		}

	}
}
