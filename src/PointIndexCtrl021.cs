/*
 * Marks one measuring point and snaps a shared ruler object to it. Start finds this point's label
 * texts and the ruler, hiding the ruler if it had to be found. Update snaps the ruler to this
 * point's x when a mouse or trigger release leaves it inside the Min–Max band. RefreshTextPos
 * shows this point's height above the zero point.
 */
using UnityEngine;
using UnityEngine.UI;

public class PointIndexCtrl021 : MonoBehaviour {

	public float PointIndex;
	public Text PointText;
	public Text TextPos;
	public Text Index;
	public float Min;
	public float Max;
	public GameObject RuleObj;
	public bool IsCanRelease;

	// Use this for initialization
	void Start () {
		PointText = transform.Find("Text_Plane/Text").GetComponent<Text>();
		PointText.text = PointIndex.ToString();

		// Objects named exactly "Point" have no position or index labels, so TextPos and Index
		// stay unassigned for them.
		if (name != "Point")
		{
			TextPos = transform.Find("Plane/Text").GetComponent<Text>();
			Index = transform.Find("Index/Text").GetComponent<Text>();
		}

		if (TextPos != null && !Instance021.instance._phy_gao_021.ShowText)
		{
			TextPos.gameObject.SetActive(false);
		}

		if (RuleObj == null)
		{
			RuleObj = GameObject.Find("Points/Rule");
			RuleObj.SetActive(false);
		}
	}

	// Update is called once per frame
	void Update () {

		if (Input.GetMouseButtonUp(0) || ShowLine.TriggerReleasedThisFrame) {
			// A ruler already snapped (on the Point layer) is left where it is.
			if (RuleObj.layer == LayerMask.NameToLayer("Point"))
			{
				return;
			}

			// Both bounds are inclusive, and only x is moved; the ruler keeps its own y and z.
			if (RuleObj.transform.position.x >= Min &&
				RuleObj.transform.position.x <= Max)
			{
				RuleObj.layer = LayerMask.NameToLayer("Point");
				Lab3D.UpdatePlayerAndPlayerControl();
				RuleObj.transform.position = new Vector3(transform.position.x, RuleObj.transform.position.y, RuleObj.transform.position.z);
			}
		}
	}

	public void RefreshTextPos() {
		// A point whose PointIndex is 0 keeps its label unchanged.
		if (PointIndex == 0)
		{
			return;
		}

		// Both x values are divided by 5 before scaling to cm, e.g. x=1.5 with the zero point at
		// 0.5 gives (0.3-0.1)*100 = "h=20.0cm".
		TextPos.text = "h="+( ( (transform.position.x / 5f )- (Instance021.instance._phy_gao_021.PointZeroPos.position.x / 5f) )* 100f).ToString("0.0") + "cm";
	}

}
