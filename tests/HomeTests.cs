// Home catalogue (jm_zhucheng): one test a job, driven through its UI, plus the demo list's refusal.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class HomeTests
{
	// The catalogue keeps its choices in statics across scene loads; start from a launch's values
	// (chosen lab = what a lab scene leaves behind when it returns home, "" = none yet).
	static void Home(string chosenLab = "")
	{
		Phy_Gao_Labs.currentScene = chosenLab;
		Phy_Gao_Labs.currentNode = "";
		_CanvasHomeTongBu_S._style = 1;
		Lab.Boot("jm_zhucheng");
		Host.RunFrames(5);
	}

	[Fact]
	public void Home_TopicOpensItsList_AndPictureViewKeepsTheTopic()
	{
		Home();
		Lab.Run("click CanvasHomeTongBu/gmePanelLeft/gmeButtonGuangXue");
		Assert.True(Host.Find("PanelText/gmePanelItems").activeInHierarchy);
		Assert.Contains("gmePanelItems/gmePanelItemsTitle [Text]: 光学", Host.Dump());
		Lab.Run("click CanvasHomeTongBu/Btn/ButtonToPic");
		Assert.True(Host.Find("PanelCenter/PanelPic").activeSelf);
		Assert.False(Host.Find("PanelCenter/PanelText").activeSelf);
		Assert.Equal("L_0.0", Phy_Gao_Labs.currentNode);
		Lab.Run("click CanvasHomeTongBu/Btn/ButtonToText");
		Assert.True(Host.Find("PanelCenter/PanelText").activeSelf);
		Assert.False(Host.Find("PanelCenter/PanelPic").activeSelf);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Home_EachNotesTab_ShowsItsOwnSection()
	{
		Home();
		string[] tabs = { "JianJie", "MuDi", "QiCai", "BuZhou", "JieLun", "YuanLi" };
		for (int i = 0; i < tabs.Length; i++)
		{
			Lab.Run("click CanvasHomeTongBu/PanelNote/gmeButton" + tabs[i]);
			Assert.EndsWith("\nphy_gao_039 " + (i + 1), Host.Find("gmeTextNote").GetComponent<Text>().text);
			// the pointer left the last tab for this one: only this tab's label stays white
			for (int j = 0; j < tabs.Length; j++)
				Assert.Equal(j == i, Host.Find("PanelNote/gmeButton" + tabs[j] + "/#626").GetComponent<Text>().color == Color.white);
		}
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Home_RunDemoLab_ShowsProgressAndOpensIt()
	{
		Home(); // no lab chosen: the catalogue falls back to phy_gao_039, a demo lab
		Lab.Run("click CanvasHomeTongBu/PanelNote/ButtonRun", "wait 3");
		Assert.True(Host.Find("CanvasHomeTongBu/slidrValue").activeSelf);
		Assert.True(Host.Find("CanvasHomeTongBu/slidrValue").GetComponent<Slider>().value > 0);
		Lab.Run("wait 60");
		Assert.Equal("phy_gao_039", SceneManager.GetActiveScene().name);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Home_RunNonDemoLab_IsRefused()
	{
		Home("phy_gao_001"); // back from lab 001, which is not in the demo list
		Lab.Run("click CanvasHomeTongBu/PanelNote/ButtonRun", "wait 60");
		Assert.Equal("jm_zhucheng", SceneManager.GetActiveScene().name);
		Assert.False(Host.Find("CanvasHomeTongBu/slidrValue").activeSelf);
		Assert.Equal(0, Host.ExceptionCount);
	}

	[Fact]
	public void Home_Close_Quits_AndQuitLeavesNoStoredPrefs()
	{
		string prefs = Path.GetTempFileName();
		File.WriteAllText(prefs, Phy_Large_Labs.strQuDaoYinYongXinXi + "\tint\t700\n" + Phy_Large_Labs.JianYanLanChaKongJian + "\tint\t1200\n");
		Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", prefs);
		try { Home(); Lab.Run("click CanvasHomeTongBu/closeButton"); }
		finally { Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", null); }
		string saved = File.ReadAllText(prefs);
		File.Delete(prefs);
		Assert.True(Host.QuitRequested);
		// Close's reset values (900, 1600) do not outlive the quit: CameraMain_S.OnApplicationQuit deletes all prefs
		Assert.Equal("", saved);
		Assert.Equal(0, Host.ExceptionCount);
	}
}
