/*
 * Shows and hides two panels by changing their scale, and toggles the distance display flag on the
 * shared phy_gao_003 instance while relabelling both distance buttons to match.
 */
using UnityEngine;
using UnityEngine.UI;

public class phy_gao_003_Button : MonoBehaviour 
{
	public GameObject table2;
	public GameObject view;
	public GameObject showDistance;
	public GameObject vrShowDistance;


	int numT;
	int numV;
	void Start () {
		
	}
	
	
	void Update () {
		
	}

	public void OnTableShowClick()//T2
	{
		table2.transform.localScale = new Vector3(1.06f,1.06f,1.06f);
	}
	public void OnViewShowClick()
	{
		view.transform.localScale = new Vector3(1f,1f,1f);
	}

	public void OnCloseTableClick()
	{
		// Only y and z go to zero, so the table collapses flat but keeps its 1.06 width, ready for
		// OnTableShowClick to restore the full scale.
		table2.transform.localScale = new Vector3(1.06f,0F,0F);
	}
	public void OnCloseViewClick()
	{
		view.transform.localScale = new Vector3(0f,0f,0f);
	}

	public void OnShowDistanceClick()//显示距离
	{
		// Each click flips the flag, and both buttons get the same label: the "显示距离" entry once
		// the flag is off, and the "隐藏距离" entry once it is on.
		if(phy_gao_003.instance.isShowDistance)
		{
			phy_gao_003.instance.isShowDistance = false;
			showDistance.GetComponentInChildren<Text>().text = Lab3D.languagesDic["显示距离"];
			vrShowDistance.GetComponentInChildren<Text>().text = Lab3D.languagesDic["显示距离"];
		}
		else
		{
			phy_gao_003.instance.isShowDistance = true;
			showDistance.GetComponentInChildren<Text>().text = Lab3D.languagesDic["隐藏距离"];
			vrShowDistance.GetComponentInChildren<Text>().text = Lab3D.languagesDic["隐藏距离"];
		}
	}
}
