/*
 * Keeps the draggable objects together with a snapshot of their starting poses. When refrState is
 * true, Start records each object's position, rotation and first handle scale, then lifts and
 * syncs the handles. phy_gao_076.CheckIsStart later restores objects from these lists.
 */
using UnityEngine;
using UnityEngine.UI;

//假放在箱子上
[System.Serializable]
public class DianXueMoveObjsPointVirtual
{
	public Transform moveTra;                                 //拖动的控制柄
	public Transform[] moveCp;                                //执行缩小放大移动旋转的控制柄
	public Transform[] moveFollow;                            //跟随控制柄movedCp的状态缩放移动等
}
public class phy_gao_DianXueVRMove : MonoBehaviour 
{
	public DianXueMoveObjsPointVirtual[] moveObjs;

	/// <summary>
	/// The reset arrays hold two entries each, so ResetValue fails when moveObjs has more than two.
	/// </summary>
	[HideInInspector]
	public Vector3[] resetScaList = new Vector3[2];
	[HideInInspector]
	public Vector3[] resetPosList = new Vector3[2];
	[HideInInspector]
	public Quaternion[] resetRotList = new Quaternion[2];

	private bool reset = true;                                  //设置每物体初始值
	[HideInInspector]
	public bool PlayerInBox = false;
	private bool isOpenPy = false;
	public bool refrState = false;

	public Transform player;
	public Transform playerControl;

	public void Start()
	{
		if (refrState == true)
			Refr();
		// playerControl is always replaced by the first child of player.
		playerControl = player.GetChild(0);
	}

	public void Refr()
	{
		ResetValue();
		ResetPos();
	}

	void ResetValue()
	{
		for (int i = 0; i < moveObjs.Length; i++)
		{
			resetScaList[i] = moveObjs[i].moveCp[0].localScale;
			resetPosList[i] = moveObjs[i].moveTra.position;
			resetRotList[i] = moveObjs[i].moveTra.rotation;
		}
	}
	//可视化重置
	public void ResetPos()
	{
		for (int i = 0; i < moveObjs.Length; i++)
		{
			for (int j = 0; j < moveObjs[i].moveCp.Length; j++)
			{
				// A handle below its parent's origin is raised to y 0; for example, a local
				// position of (1, -0.2, 3) becomes (1, 0, 3).
				if (reset && moveObjs[i].moveCp[j].localPosition.y < 0)
					moveObjs[i].moveCp[j].localPosition -= new Vector3(0, moveObjs[i].moveCp[j].localPosition.y, 0);
				Debug.Log("更新位置");
				// Each follower takes its handle's world position, so moveFollow needs at least as
				// many entries as moveCp.
				moveObjs[i].moveFollow[j].position = moveObjs[i].moveCp[j].position;
			}
		}
	}
}
