/*
 * Puts every weight in the scene back at its stored start position and shows this experiment's
 * localized step and hint texts. ResetAllGouMa moves twelve weight transforms, then empties the
 * static tray list shared through phy_gao_012_GouMa2g, working from its end. Each BuZhou method
 * shows a step title and text through TiShiCtrl.instance and records the step in buZhouNum; steps
 * three and four choose their text by isAandF. The remaining hint methods each pass one text from
 * Lab3D.languagesDic with a fixed number, and RestartScene reloads the scene by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Runtime.CompilerServices;

public partial class phy_gao_012 : MonoBehaviour
{
	//归位所有砝码
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ResetAllGouMa()
	{
		// Only the 501 to 506 weights get their component Reset call; the 20 to 25 weights are
		// just moved to their reset positions.
		gouMa501.GetComponent<phy_gao_012_GouMa>().Reset();
		gouMa502.GetComponent<phy_gao_012_GouMa>().Reset();
		gouMa503.GetComponent<phy_gao_012_GouMa>().Reset();
		gouMa504.GetComponent<phy_gao_012_GouMa>().Reset();
		gouMa505.GetComponent<phy_gao_012_GouMa>().Reset();
		gouMa506.GetComponent<phy_gao_012_GouMa>().Reset();
		gouMa20.position = gouma20ResetPos;
		gouMa21.position = gouma21ResetPos;
		gouMa22.position = gouma22ResetPos;
		gouMa23.position = gouma23ResetPos;
		gouMa24.position = gouma24ResetPos;
		gouMa25.position = gouma25ResetPos;
		gouMa501.position = gouma501ResetPos;
		gouMa502.position = gouma502ResetPos;
		gouMa503.position = gouma503ResetPos;
		gouMa504.position = gouma504ResetPos;
		gouMa505.position = gouma505ResetPos;
		gouMa506.position = gouma506ResetPos;
		// gouMaNum is decremented before indexing, so it always names the last tray entry: with
		// gouMaNum 3 the loop handles indices 2, 1 and 0 and stops at 0. gouMaNum must not exceed
		// the list's count, or the indexing fails.
		while (phy_gao_012_GouMa2g.gouMaNum > 0)
		{
			phy_gao_012_GouMa2g.gouMaNum--;
			// Clearing the parent first places the weight in world space, so it no longer follows
			// the tray.
			phy_gao_012_GouMa2g.gouMaInTuoPan[phy_gao_012_GouMa2g.gouMaNum].parent = null;
			phy_gao_012_GouMa2g.gouMaInTuoPan[phy_gao_012_GouMa2g.gouMaNum].position = phy_gao_012_GouMa2g.gouMaInTuoPan[phy_gao_012_GouMa2g.gouMaNum].GetComponent<phy_gao_012_GouMa2g>().resetPos;
			// Removing the last entry keeps the remaining indices valid, and ChangeGouMaPos runs
			// after each removal to rearrange what is left.
			phy_gao_012_GouMa2g.gouMaInTuoPan.RemoveAt(phy_gao_012_GouMa2g.gouMaNum);
			phy_gao_012_GouMa2g.ChangeGouMaPos();
		}
	}

	//毒点提示-----------------
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void BuZhouYi()        //步骤一
	{
		TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["buZhouYiTitle"], Lab3D.languagesDic["buZhouYiDianTi"]);
		// buZhouNum holds the current step, here 1, and each later step method overwrites it.
		buZhouNum = 1;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void BuZhouEr()            //步骤二
	{
		TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["buZhouErTitle"], Lab3D.languagesDic["buZhouErDianTi"]);
		buZhouNum = 2;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void BuZhouSan()           //步骤三
	{
		// The title is shared; isAandF only picks between the two variants of the step text.
		if (isAandF)
		{
			TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["buZhouSanTitle"], Lab3D.languagesDic["buZhouSanDianTi1"]);
		}
		else
		{
			TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["buZhouSanTitle"], Lab3D.languagesDic["buZhouSanDianTi2"]);
		}
		buZhouNum = 3;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void BuZhouSi()            //步骤四
	{
		if (isAandF)
		{
			TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["buZhouSiTitle"], Lab3D.languagesDic["buZhouSiDianTi1"]);
		}
		else
		{
			TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["buZhouSiTitle"], Lab3D.languagesDic["buZhouSiDianTi2"]);
		}
		buZhouNum = 4;
	}
	//未平衡时提示
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void NoBalanceTiShi()
	{
		// The second argument differs per hint: 3 here, 0.5 for the screw hints and 8 for the
		// finish and error hints.
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["weiPingHengTiShi"], 3f);
	}
	//平衡时提示
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void BalanceTiShi()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["yiPingHengTiShi"], 3f);
	}
	//检判螺丝偏大
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void AngelTooBigTiShi()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["luoSiPianDaTiShi"], 0.5f);
	}
	//检判螺丝偏小
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void AngelTooSmallTiShi()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["luoSiPianXiaoTiShi"], 0.5f);
	}
	//偏移指针提示
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OffsetIndexTiShi()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["pianYiZhenXiaoZeroTiShi"], 3f);
	}
	//实验提示
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void FinishShiYanTiShi()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["bushu1-5YanZhengTiShi"], 8f);
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ChangeMassTishi()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["biangengguga1"], 5f);
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ChangeFTishi()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["biangengguga2"], 5f);
	}
	/// <summary>
	/// Being static, this and the two hints further down can be called without an instance of this
	/// class.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void WuChaTiShi()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["wuchatishi"], 8f);
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ClickZhiDaiTiShi()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["chudianzhidai0g5"], 0.1f);
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void CloseDaDianJiShiQi()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["closeDaDianJiTiShi"], 3f);
	}
	//砝码离开托盘提示
	[MethodImpl(MethodImplOptions.NoInlining)]
	static void TiShiBuKeShanChu()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["pantishibukeshanchuhuanma"], 4f);
	}
	//选取15cm之后的点
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void TiShiXuanQu15CMHouDeDian()
	{
		TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["xuanqu15cmhoudedian"], 4f);
	}
	//重做
	[MethodImpl(MethodImplOptions.NoInlining)]
	void RestartScene()
	{
		// Reloading rebuilds the scene's objects, but static fields such as gouMaNum keep their
		// values across the load.
		SceneManager.LoadScene("phy_gao_012");
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnApplicationQuit()
	{
	}
}
