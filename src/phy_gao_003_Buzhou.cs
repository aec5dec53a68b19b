/*
 * Runs the step hints as a five-state machine, posting the current step's title and text through
 * TiShiCtrl every frame. A step moves on only when a condition read from another singleton holds,
 * checked once per frame: enough points placed, a dependency flag, a filled data table, then the
 * first curve fit. Steps only go forward; step five has no exit.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 步骤提示
/// </summary>
public class phy_gao_003_Buzhou : MonoBehaviour {

	public enum Buzhou
	{
		one,two,three,four,five
	}

	public Buzhou buzhou;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		Buzhou _buzhou = buzhou;
		switch(_buzhou)
        {
			case Buzhou.one:
				BuzhouOne();
				// Both conditions are needed: isNext must be set and points must hold at least
				// three entries.
				if(phy_gao_003.instance.isNext && phy_gao_003.instance.points.Count > 2)
				{
					buzhou = Buzhou.two;
				}
				break;
			case Buzhou.two:
				BuzhouTwo();
				if(phy_gao_003.instance.isdepend)
				{
					buzhou = Buzhou.three;
				}
				break;
			case Buzhou.three:
				BuzhouThree();
				// temp ends false only if the loop reaches all ten fields without finding an empty
				// one.
				bool temp = true;
				for(int i = 0; i < 10; i ++)
				{
					// Reads the input field in the first child of row i under a fixed path inside
					// BiaoGeTra1, so that table layout must keep at least ten rows there.
					if(phy_gao_003_BiaoGeData.instance.BiaoGeTra1.GetChild(2).GetChild(0).GetChild(0).GetChild(2).GetChild(i).GetChild(0).GetComponent<InputField>().text == "")
					{
						temp = true;
						break;
					}
					temp = false;
				}
				if(!temp)
				{
					buzhou = Buzhou.four;
				}
				break;
			case Buzhou.four:
				BuzhouFour();
				// Only the first entry of isNihes opens step five.
				if(phy_gao_003_PanelCurveObject_S.instance.isNihes[0])
				{
					buzhou = Buzhou.five;
				}
				break;
			case Buzhou.five:
				// There is no transition out of step five, so its hint is re-posted every frame
				// from here on.
				BuzhouFive();
				break;
		}
	}

	public void BuzhouOne()
	{
		TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["步骤一"],Lab3D.languagesDic["介绍实验目的"]);
	}
	public void BuzhouTwo()
	{
		TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["步骤二"],Lab3D.languagesDic["测量砝码质量"]);
	}
	public void BuzhouThree()
	{
		TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["步骤三"],Lab3D.languagesDic["计算砝码重力对O点作用力矩"]);
	}
	public void BuzhouFour()
	{
		TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["步骤四"],Lab3D.languagesDic["改变重物数量和作用力臂"]);
	}
	public void BuzhouFive()
	{
		TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["步骤五"],Lab3D.languagesDic["做切线求出增加或减少重物的质量所改变的力矩"]);
	}
}
