/*
 * Checks a number typed into a table cell against two selected (green) dots and, once a point has
 * both an accepted distance and an accepted time, works out its velocity and shows it. Start
 * registers OnEndEdit on this object's InputField. From then on, every finished edit reads and
 * writes shared state on phy_gao_001.instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class phy_gao_001_InputField : MonoBehaviour
{

    Transform panelBody;
    void Start()
    {
        // Looked up once here. OnEndEdit later writes velocity text under this panel's fifth
        // child, so Panel_Body must exist when Start runs.
        panelBody = GameObject.Find("Panel_Body").transform;
        transform.GetComponent<InputField>().onEndEdit.AddListener(OnEndEdit);
    }

    void Update()
    {
    }

	public void OnEndEdit(string s)
	{
		if (phy_gao_001.instance.isChooseCeLiangDian)
		{
			if (transform.GetComponent<InputField>().text == "")
				return;
			// Input counts only when exactly two dots are green. Otherwise the text is cleared.
			if (phy_gao_001_Dot.greenDotNum != 2)
			{
				transform.GetComponent<InputField>().text = "";
				return;
			}
			int index = phy_gao_001.instance.weiZhiDianNum - 1;
			// The parent's name must equal weiZhiDianNum - 1 as text. For example, weiZhiDianNum 3
			// accepts only a row named "2".
			if (index.ToString() == transform.parent.name)
			{
				if (transform.parent.parent.name == "<distance panel>")
				{
					float d = Mathf.Abs(phy_gao_001.instance.greenDotPosX[1] - phy_gao_001.instance.greenDotPosX[0]);
					// The gap is rounded to three decimals before the 0.0005 tolerance is applied.
					// For example, a gap of 0.1234 becomes 0.123, so typed values from 0.1225 to
					// 0.1235 pass.
					d = float.Parse(string.Format("{0:F3}", d));
					float a = float.Parse(transform.GetComponent<InputField>().text);
					if (a < d - 0.0005f || a > d + 0.0005f)
					{
						phy_gao_001.instance.WuChaTiShi();
						transform.GetComponent<InputField>().text = "";
						phy_gao_001.instance.distance[phy_gao_001.instance.weiZhiDianNum - 1] = 0;
					}
					else
					{
						phy_gao_001.instance.distance[phy_gao_001.instance.weiZhiDianNum - 1] = a;
					}
				}
				else if (transform.parent.parent.name == "<time panel>")
				{
					// green1 ends as the first green child index and green2 as the last, so 0.02
					// is multiplied by the index difference.
					int green1 = -1;
					int green2 = -1;
					for (int i = 0; i < phy_gao_001.instance.dotTra.childCount; i++)
					{
						if (phy_gao_001.instance.dotTra.GetChild(i).GetComponent<phy_gao_001_Dot>().isGreen) // 找到绿点
						{
							if (green1 == -1)
								green1 = i;
							else
								green2 = i;
						}
					}
					float beyondLen = 0.02f * (green2 - green1);
					float t = float.Parse(transform.GetComponent<InputField>().text);
					// Approximate float comparison: the typed time must parse to about the same float as 0.02
					// times the tick count between the green dots, e.g. 3 ticks gives 0.06.
					if (Mathf.Approximately(t, beyondLen))
					{
						phy_gao_001.instance.time[phy_gao_001.instance.weiZhiDianNum - 1] = t;
					}
					else
					{
						phy_gao_001.instance.DataErrorTiShi();
						transform.GetComponent<InputField>().text = "";
						phy_gao_001.instance.time[phy_gao_001.instance.weiZhiDianNum - 1] = 0;
					}
				}
			}
			else
			{
				phy_gao_001.instance.WeiZhiErrorTiShi();
				transform.GetComponent<InputField>().text = "";
			}

			// A rejected entry stores 0, so velocity is computed only after both values for this
			// point were accepted.
			if (phy_gao_001.instance.time[phy_gao_001.instance.weiZhiDianNum - 1] == 0)
				return;
			if (phy_gao_001.instance.distance[phy_gao_001.instance.weiZhiDianNum - 1] == 0)
				return;
			// For example, distance 0.12 and time 0.06 display 2.000.
			phy_gao_001.instance.velocity[phy_gao_001.instance.weiZhiDianNum - 1] = phy_gao_001.instance.distance[phy_gao_001.instance.weiZhiDianNum - 1] / phy_gao_001.instance.time[phy_gao_001.instance.weiZhiDianNum - 1];
			panelBody.GetChild(4).GetChild(phy_gao_001.instance.weiZhiDianNum).GetChild(0).GetChild(1).GetComponent<Text>().text = string.Format("{0:F3}", phy_gao_001.instance.velocity[phy_gao_001.instance.weiZhiDianNum - 1]);
			// No next-point prompt is given once point 6 is filled.
			if (phy_gao_001.instance.weiZhiDianNum < 6)
				phy_gao_001.instance.ChooseNextCeLiangDianTiShi();

			// Each green dot returns to its red or black material, so a new pair can be chosen.
			for (int j = 0; j < phy_gao_001.instance.dotTra.childCount; j++)
			{
				phy_gao_001_Dot dot = phy_gao_001.instance.dotTra.GetChild(j).GetComponent<phy_gao_001_Dot>();
				if (dot.isGreen)
				{
					dot.isGreen = false;
					if (dot.isRed)
						dot.mesh.material = dot.redMat;
					else
						dot.mesh.material = dot.blackMat;
				}
			}
			// Counts dots whose first child is active. The label of the weiZhiDianNum-th active
			// dot is tinted dark red.
			int activeNum = 0;
			for (int k = 0; k < phy_gao_001.instance.dotTra.childCount; k++)
			{
				if (phy_gao_001.instance.dotTra.GetChild(k).GetChild(0).gameObject.activeSelf)
				{
					activeNum++;
					if (activeNum == phy_gao_001.instance.weiZhiDianNum)
						phy_gao_001.instance.dotTra.GetChild(k).GetChild(0).GetChild(0).GetComponent<TextMesh>().color = new Color(0.3f, 0, 0);
				}
			}
			phy_gao_001.instance.LockBiao1();
		}
		else
		{
			// Outside choosing mode, typed text is discarded.
			transform.GetComponent<InputField>().text = "";
		}
	}
}
