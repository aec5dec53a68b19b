/*
 * Handles one button click: when phy_gao_060.instance.scaleS is at least 1 it sets isShouMove and
 * shows feizifen, otherwise it calls TiShiXianDaoShui.
 */
using DG.Tweening;
using UnityEngine;

#pragma warning disable CS0168, CS0219, CS0169, CS0162, CS0161, CS8625, CS0414

public class phy_gao_060_Button : MonoBehaviour
{	
	void Start ()
	{
	
	}
	

	void Update ()
	{
	
	}

	public void OnSafeizifenClick()
    {
		if(phy_gao_060.instance.scaleS >= 1)
        {
			phy_gao_060.instance.isShouMove = true;
			phy_gao_060.instance.feizifen.SetActive(true);
		}
        else
        {
			phy_gao_060.TiShiXianDaoShui();
		}
	}
}
