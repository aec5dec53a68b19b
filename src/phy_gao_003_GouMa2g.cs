/*
 * Lets a weight be dropped into a tray and lays out every weight in the tray by count. All
 * instances share the static list and counter, and each instance's Start replaces the list and
 * zeroes the count. When one instance sees layer 8, mouseState 1 and no move in progress, it
 * resets both values so the drop is handled only once. If its x is below 1.4 it joins the tray and
 * the layout is redone.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class phy_gao_003_GouMa2g : MonoBehaviour {

	public Transform gouMaTra;
	Vector3 resetPos;

	public static int gouMaNum;


	public static List<Transform> gouMaInTuoPan ;
	void Start ()
	{
		gouMaInTuoPan = new List<Transform>();
		resetPos = transform.position;
		gouMaNum = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(gameObject.layer == 8 && Lab3D.mouseState == 1 && !phy_gao_003.instance.isMove)
		{
			gameObject.layer = 0;
			Lab3D.mouseState = 0;
			ShowLine.IsResUse = true;
			// Weights dropped at x 1.4 or above only get the state reset and stay out of the tray
			// and the count.
			if(transform.position.x < 1.4F)
			{
				transform.parent = gouMaTra;
				gouMaNum++;
				gouMaInTuoPan.Add(transform);
				phy_gao_003.instance.cishiNums.Add(gameObject);
				ChangeGouMaPos();
			}
		}
	}

	/// <summary>
	/// 游码的位置
	/// </summary>
	public static void ChangeGouMaPos()
	{
		// Each weight is re-parented to its own gouMaTra first, so the local offsets below are
		// measured from that anchor.
		for(int i = 0; i < gouMaNum; i ++)
		{
			gouMaInTuoPan[i].parent = gouMaInTuoPan[i].GetComponent<phy_gao_003_GouMa2g>().gouMaTra;
		}
		// Counts above five match no case and leave positions as they were. With four, for
		// example, the weights sit at ±0.0025 on x and z, a two-by-two grid.
		switch(gouMaNum)
        {
			case 1:
				gouMaInTuoPan[0].localPosition = Vector3.zero;
				break;
			case 2:
				gouMaInTuoPan[0].localPosition = new Vector3(-0.0025F,0F,0);
				gouMaInTuoPan[1].localPosition = new Vector3(0.0025F,0F,0);
				break;
			case 3:
				gouMaInTuoPan[0].localPosition = new Vector3(-0.0025F,0F,0.00225F);
				gouMaInTuoPan[1].localPosition = new Vector3(0.0025F,0,0.00225F);
				gouMaInTuoPan[2].localPosition = new Vector3(0,0,-0.00225F);
				break;
			case 4:
				gouMaInTuoPan[0].localPosition = new Vector3(-0.0025F,0F,0.0025F);
				gouMaInTuoPan[1].localPosition = new Vector3(0.0025F,0F,0.0025F);
				gouMaInTuoPan[2].localPosition = new Vector3(-0.0025F,0,-0.0025F);
				gouMaInTuoPan[3].localPosition = new Vector3(0.0025F,0F,-0.0025F);
				break;
			case 5:
				gouMaInTuoPan[0].localPosition = new Vector3(0,0F,0.00225F);
				gouMaInTuoPan[1].localPosition = new Vector3(0.005F,0F,0.00225F);
				gouMaInTuoPan[2].localPosition = new Vector3(-0.005F,0,0.00225F);
				gouMaInTuoPan[3].localPosition = new Vector3(0.0025F,0,-0.00225F);
				gouMaInTuoPan[4].localPosition = new Vector3(-0.0025F,0,-0.00225F);
				break;
        }
	}
}
