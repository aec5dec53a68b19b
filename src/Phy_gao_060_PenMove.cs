/*
 * Animates two drawing sequences frame by frame, driven by flags on the shared phy_gao_060
 * instance. While isPenMove is set, pen walks a closed loop through eight marker transforms. On
 * returning to the start it reveals one changNum child picked by changeNum, enables fanggezhi's
 * BoxCollider and parks the pen. While ispencialMove is set, pencial traces four corners under
 * linesPositions[changeNum] and grows the matching segments under lines[changeNum], then writes
 * fixed values to four Text components. num and lineNum hold each sequence's progress and are
 * reset only in Start.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

#pragma warning disable CS0168, CS0219, CS0169, CS0162, CS0161, CS8625, CS0414

public class Phy_gao_060_PenMove : MonoBehaviour
{
	/// <summary>
	/// Assigned in Start, so it is null until this component has started.
	/// </summary>
	public static Phy_gao_060_PenMove instance;
	

	
	public GameObject pen;//笔
	public Transform position0;//笔的第0个位置
	public Transform position1;//笔的第1个位置
	public Transform position2;//笔的第2个位置
	public Transform position3;//笔的第3个位置
	public Transform position4;//笔的第4个位置
	public Transform position5;//笔的第5个位置
	public Transform position6;//笔的第6个位置
	public Transform position7;//笔的第7个位置
	/// <summary>
	/// Pen stage: 0 to 7 mean heading for the next marker (7 heads back to position0), 8 means the
	/// loop just closed and 9 means finished.
	/// </summary>
	private int num = 0;//笔的位置

	public GameObject pencial;//尺子
	public GameObject line0;//第一条线
	public GameObject line1;//第二条线
	public GameObject line2;//第三条线
	public GameObject line3;//第四条线
	public Transform linePosition0;//尺子的第0个位置
	public Transform linePosition1;//尺子的第1个位置
	public Transform linePosition2;//尺子的第2个位置
	public Transform linePosition3;//尺子的第3个位置
	/// <summary>
	/// Ruler stage: 0 to 3 mean drawing the segment that ends at corner i+1 (3 wraps to corner 0),
	/// and 4 means done.
	/// </summary>
	private int lineNum = 0;//尺子的位置

	/// <summary>
	/// Only child 0 of each is used; it is activated for the entry matching changeNum once the pen
	/// loop closes.
	/// </summary>
	public GameObject changNum0;//切换第0条线
	public GameObject changNum1;//切换第1条线
	public GameObject changNum2;//切换第2条线
	public GameObject changNum3;//切换第3条线

	/// <summary>
	/// Indexed by changeNum; each entry needs at least four children, which serve as corners
	/// visited in the order 1, 2, 3, 0.
	/// </summary>
	public List<Transform> linesPositions;//上面四条线的父物体
	/// <summary>
	/// Indexed by changeNum like linesPositions; child i is the segment drawn on the leg toward
	/// corner i+1, and it is scaled along z to show progress.
	/// </summary>
	public List<GameObject> lines;//四条线

	void Start()
	{
		instance = this;
		
		num = 0;

		lineNum = 0;
	}

    void Update()
    {
		if (phy_gao_060.instance.isPenMove)//笔画线
		{
			// Each leg steps 0.002 units per frame with no Time.deltaTime factor, so speed follows
			// frame rate; MoveTowards snaps onto the target once within one step.
			if (num == 0)// 如果笔在0点向1点移动
			{
				//让笔从第0个位置向第1个位置移动
				pen.transform.position = Vector3.MoveTowards(pen.transform.position, position1.position, 0.002f);
				float distance = Vector3.Distance(pen.transform.position, position1.position);
				// A distance is never negative, so the 0.01 bound alone decides, and the stage can
				// switch up to five steps before the pen arrives.
				if (distance < 0.01f && distance > -0.01f)
				{
					num = 1;
				}
			}
			else if (num == 1)// 如果笔在1点向2点移动
			{
				//让笔从第1个位置向第2个位置移动
				pen.transform.position = Vector3.MoveTowards(pen.transform.position, position2.position, 0.002f);
				float distance = Vector3.Distance(pen.transform.position, position2.position);
				if (distance < 0.01f && distance > -0.01f)
				{
					num = 2;
				}
			}
			else if(num == 2)// 如果笔在2点向3点移动
			{
				//让笔从第2个位置向第3个位置移动
				pen.transform.position = Vector3.MoveTowards(pen.transform.position, position3.position, 0.002f);
				float distance = Vector3.Distance(pen.transform.position, position3.position);
				if (distance < 0.01f && distance > -0.01f)
				{
					num = 3;
				}
			}
			else if(num == 3)// 如果笔在3点向4点移动
			{
				//让笔从第3个位置向第4个位置移动
				pen.transform.position = Vector3.MoveTowards(pen.transform.position, position4.position, 0.002f);
				float distance = Vector3.Distance(pen.transform.position, position4.position);
				if (distance < 0.01f && distance > -0.01f)
				{
					num = 4;
				}
			}
			else if (num == 4)
			{
				//让笔从第4个位置向第5个位置移动
				pen.transform.position = Vector3.MoveTowards(pen.transform.position, position5.position, 0.002f);
				float distance = Vector3.Distance(pen.transform.position, position5.position);
				if (distance < 0.01f && distance > -0.01f)
				{
					num = 5;
				}
			}
			else if (num == 5)
			{
				//让笔从第5个位置向第6个位置移动
				pen.transform.position = Vector3.MoveTowards(pen.transform.position, position6.position, 0.002f);
				float distance = Vector3.Distance(pen.transform.position, position6.position);
				if (distance < 0.01f && distance > -0.01f)
				{
					num = 6;	
				}
			}
			else if (num == 6)
			{
				//让笔从第6个位置向第7个位置移动
				pen.transform.position = Vector3.MoveTowards(pen.transform.position, position7.position, 0.002f);
				float distance = Vector3.Distance(pen.transform.position, position7.position);
				if (distance < 0.01f && distance > -0.01f)
				{
					num = 7;
				}
			}
			else if(num == 7)
            {
				//让笔从第7个位置向第0个位置移动
				pen.transform.position = Vector3.MoveTowards(pen.transform.position, position0.position, 0.002f);
				float distance = Vector3.Distance(pen.transform.position, position0.position);
				// The 0.001 tolerance is below one 0.002 step, so this stage switches only after
				// MoveTowards has snapped the pen exactly onto position0.
				if (distance < 0.001f && distance > -0.001f)
				{
					num = 8;
				}
			}

			// This check sits outside the else-if chain, so the finish runs in the same frame the
			// closing leg completes; num then becomes 9, which matches no branch, so it runs once.
			if(num == 8)
            {
				// A changeNum outside 0 to 3 reveals nothing, but the collider and pen reset below
				// still happen.
				if (phy_gao_060.instance.changeNum == 0)
				{
					changNum0.transform.GetChild(0).gameObject.SetActive(true);
				}
				else if (phy_gao_060.instance.changeNum == 1)
				{
					changNum1.transform.GetChild(0).gameObject.SetActive(true);
				}
				else if (phy_gao_060.instance.changeNum == 2)
				{
					changNum2.transform.GetChild(0).gameObject.SetActive(true);
				}
				else if (phy_gao_060.instance.changeNum == 3)
				{
					changNum3.transform.GetChild(0).gameObject.SetActive(true);
				}

				phy_gao_060.instance.fanggezhi.GetComponent<BoxCollider>().enabled = true;
				pen.transform.localEulerAngles = new Vector3(0, 0, 0);
				pen.transform.position = new Vector3(0.48f, 0f, 0.23f);
				num = 9;
			}
		}
		if(phy_gao_060.instance.ispencialMove)//尺子画线
		{
			// pencial is not first placed at corner 0; the progress ratio below is measured
			// against the corner 0 to corner 1 length.
			if (lineNum == 0)
			{
				lines[phy_gao_060.instance.changeNum].transform.GetChild(0).gameObject.SetActive(true);
				//让尺子从第0个位置向第1个位置移动
				pencial.transform.position = Vector3.MoveTowards(pencial.transform.position, linesPositions[phy_gao_060.instance.changeNum].transform.GetChild(1).transform.position, 0.002f);
				float distance = Vector3.Distance(pencial.transform.position, linesPositions[phy_gao_060.instance.changeNum].transform.GetChild(1).transform.position);
				float length = Vector3.Distance(linesPositions[phy_gao_060.instance.changeNum].transform.GetChild(0).transform.position, linesPositions[phy_gao_060.instance.changeNum].transform.GetChild(1).transform.position);
				// For example, corners 0.1 apart with the ruler 0.04 short of corner 1 give a z
				// scale of 1 - 0.04 / 0.1 = 0.6, which reaches 1 on arrival.
				lines[phy_gao_060.instance.changeNum].transform.GetChild(0).localScale = new Vector3(1, 1, 1 - distance / length);
				// The ruler waits for near-exact arrival; MoveTowards snaps onto the corner within
				// 0.002, which makes the distance 0.
				if (distance < 0.001f)
				{
					lineNum = 1;
				}
			}
			// This is a plain if rather than else-if, so the next leg starts in the same frame the
			// previous one ends.
			if (lineNum == 1)
			{
				lines[phy_gao_060.instance.changeNum].transform.GetChild(1).gameObject.SetActive(true);
				//让尺子从第1个位置向第2个位置移动
				pencial.transform.position = Vector3.MoveTowards(pencial.transform.position, linesPositions[phy_gao_060.instance.changeNum].transform.GetChild(2).transform.position, 0.002f);
				float distance = Vector3.Distance(pencial.transform.position, linesPositions[phy_gao_060.instance.changeNum].transform.GetChild(2).transform.position);
				float length = Vector3.Distance(linesPositions[phy_gao_060.instance.changeNum].transform.GetChild(1).transform.position, linesPositions[phy_gao_060.instance.changeNum].transform.GetChild(2).transform.position);
				lines[phy_gao_060.instance.changeNum].transform.GetChild(1).localScale = new Vector3(1, 1, 1 - distance / length);
				if (distance < 0.001f)
				{
					lineNum = 2;
				}
			}
			if (lineNum == 2)
			{
				lines[phy_gao_060.instance.changeNum].transform.GetChild(2).gameObject.SetActive(true);
				//让尺子从第2个位置向第3个位置移动
				pencial.transform.position = Vector3.MoveTowards(pencial.transform.position, linesPositions[phy_gao_060.instance.changeNum].transform.GetChild(3).transform.position, 0.002f);
				float distance = Vector3.Distance(pencial.transform.position, linesPositions[phy_gao_060.instance.changeNum].transform.GetChild(3).transform.position);
				float length = Vector3.Distance(linesPositions[phy_gao_060.instance.changeNum].transform.GetChild(2).transform.position, linesPositions[phy_gao_060.instance.changeNum].transform.GetChild(3).transform.position);
				lines[phy_gao_060.instance.changeNum].transform.GetChild(2).localScale = new Vector3(1, 1, 1 - distance / length);
				if (distance < 0.001f)
				{
					lineNum = 3;
				}
			}
			if (lineNum == 3)
			{
				lines[phy_gao_060.instance.changeNum].transform.GetChild(3).gameObject.SetActive(true);
				//让尺子从第3个位置向第0个位置移动
				pencial.transform.position = Vector3.MoveTowards(pencial.transform.position, linesPositions[phy_gao_060.instance.changeNum].transform.GetChild(0).transform.position, 0.002f);
				float distance = Vector3.Distance(pencial.transform.position, linesPositions[phy_gao_060.instance.changeNum].transform.GetChild(0).transform.position);
				float length = Vector3.Distance(linesPositions[phy_gao_060.instance.changeNum].transform.GetChild(3).transform.position, linesPositions[phy_gao_060.instance.changeNum].transform.GetChild(0).transform.position);
				lines[phy_gao_060.instance.changeNum].transform.GetChild(3).localScale = new Vector3(1, 1, 1 - distance / length);
				if (distance < 0.001f)
				{
					lineNum = 4;
				}
			}
			// lineNum stays 4, so while ispencialMove remains set this block reruns every frame,
			// re-parking the ruler and rewriting the same text.
			if (lineNum == 4)
			{
				pencial.transform.localEulerAngles = new Vector3(0, -90, 0);
				pencial.transform.position = new Vector3(0.25f, 0.002f, 0.05f);

				// vrLarge always mirrors large and vrArea mirrors area; entries 1 and 2 write
				// identical values, and a changeNum outside 0 to 3 leaves the text unchanged.
				if (phy_gao_060.instance.changeNum == 0)
				{
					phy_gao_060.instance.vrArea.GetComponent<Text>().text = "2";
					phy_gao_060.instance.vrLarge.GetComponent<Text>().text = "2";

					phy_gao_060.instance.large.GetComponent<Text>().text = "2";
					phy_gao_060.instance.area.GetComponent<Text>().text = "2";
				}
				else if (phy_gao_060.instance.changeNum == 1)
				{
					phy_gao_060.instance.vrArea.GetComponent<Text>().text = "2";
					phy_gao_060.instance.vrLarge.GetComponent<Text>().text = "7";

					phy_gao_060.instance.large.GetComponent<Text>().text = "7";
					phy_gao_060.instance.area.GetComponent<Text>().text = "2";
				}
				else if (phy_gao_060.instance.changeNum == 2)
				{
					phy_gao_060.instance.vrArea.GetComponent<Text>().text = "2";
					phy_gao_060.instance.vrLarge.GetComponent<Text>().text = "7";

					phy_gao_060.instance.large.GetComponent<Text>().text = "7";
					phy_gao_060.instance.area.GetComponent<Text>().text = "2";
				}
				else if (phy_gao_060.instance.changeNum == 3)
				{
					phy_gao_060.instance.vrArea.GetComponent<Text>().text = "2";
					phy_gao_060.instance.vrLarge.GetComponent<Text>().text = "6";

					phy_gao_060.instance.large.GetComponent<Text>().text = "6";
					phy_gao_060.instance.area.GetComponent<Text>().text = "2";
				}
			}
		}
	}
}
