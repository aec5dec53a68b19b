/*
 * Handles two topic-filter buttons on a home canvas. Pressing one stores its node name in the
 * shared static Phy_Gao_Labs.currentNode, resets every topic button to idle colors, paints the
 * pressed one orange, refreshes and searches the labs, and shows or hides the item panel according
 * to _style. Enter handlers turn a label white. Exit handlers grey it unless that button's node is
 * current, so the selected label keeps its color.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _CanvasHomeTongBu_S : MonoBehaviour
{
	public void OnYuanZiWuLiDown()
	{
		// The node is set before the reset so that the reset's call to OnYuanZiWuLiExit sees a
		// match and leaves this label ungreyed.
		Phy_Gao_Labs.currentNode = "Yuanziwuli";
		AllZhiShiDianInitColor();
		// ColorBlock is a struct, so the copy is edited and then assigned back to the button.
		ColorBlock colorBlock = gmeButtonYuanZiWuLi.GetComponent<Button>().colors;
		colorBlock.normalColor = Lab3D.colorOrange;
		colorBlock.highlightedColor = Lab3D.colorOrange;
		gmeButtonYuanZiWuLi.GetComponent<Button>().colors = colorBlock;
		RefreshLabs();
		Search();
		// If _style is neither 0 nor 1, the panel keeps its current visibility.
		if (_style == 1)
		{
			gmePanelItems.SetActive(value: true);
		}
		if (_style == 0)
		{
			gmePanelItems.SetActive(value: false);
		}
		// The title is taken from the Text on the button's first child.
		gmePanelItemsTitle.text = gmeButtonYuanZiWuLi.transform.GetChild(0).GetComponent<Text>().text;
		// LastBtn is 11 for this button and 12 for the other topic button.
		LastBtn = 11;
	}

	public void OnYuanZiWuLiEnter()
	{
		Lab3D.GetChildGameObjectStartsWith(gmeButtonYuanZiWuLi, "Image").GetComponent<Text>().color = Color.white;
	}

	public void OnYuanZiWuLiExit()
	{
		GameObject go = Lab3D.GetChildGameObjectStartsWith(gmeButtonYuanZiWuLi, "Image");
		if (Phy_Gao_Labs.currentNode != "Yuanziwuli")
		{
			// 154/255 is about 0.604, a mid grey for an idle label.
			go.GetComponent<Text>().color = new Color(154f / 255f, 154f / 255f, 154f / 255f);
		}
	}

	public void OnQiTaDown()
	{
		Phy_Gao_Labs.currentNode = "Qita";
		AllZhiShiDianInitColor();
		ColorBlock colorBlock = gmeButtonQiTa.GetComponent<Button>().colors;
		colorBlock.normalColor = Lab3D.colorOrange;
		colorBlock.highlightedColor = Lab3D.colorOrange;
		gmeButtonQiTa.GetComponent<Button>().colors = colorBlock;
		RefreshLabs();
		Search();
		if (_style == 1)
		{
			gmePanelItems.SetActive(value: true);
		}
		if (_style == 0)
		{
			gmePanelItems.SetActive(value: false);
		}
		gmePanelItemsTitle.text = gmeButtonQiTa.transform.GetChild(0).GetComponent<Text>().text;
		LastBtn = 12;
	}

	public void OnQiTaEnter()
	{
		Lab3D.GetChildGameObjectStartsWith(gmeButtonQiTa, "Image").GetComponent<Text>().color = Color.white;
	}

	public void OnQiTaExit()
	{
		GameObject go = Lab3D.GetChildGameObjectStartsWith(gmeButtonQiTa, "Image");
		if (Phy_Gao_Labs.currentNode != "Qita")
		{
			go.GetComponent<Text>().color = new Color(154f / 255f, 154f / 255f, 154f / 255f);
		}
	}

	private void AllZhiShiDianInitColor()
	{
		// The template is read from gmeButtonQuanBu. Because it is a struct, each button gets its
		// own copy of the same colors.
		ColorBlock colorBlock = gmeButtonQuanBu.GetComponent<Button>().colors;
		colorBlock.normalColor = new Color(0.21176471f, 0.21176471f, 0.21176471f);
		colorBlock.highlightedColor = new Color(0.69803923f, 0.41568628f, 0.15686275f);
		gmeButtonQuanBu.GetComponent<Button>().colors = colorBlock;
		gmeButtonLiYuWuTiPingHeng.GetComponent<Button>().colors = colorBlock;
		gmeButtonDongLiang.GetComponent<Button>().colors = colorBlock;
		gmeButtonGuangXue.GetComponent<Button>().colors = colorBlock;
		gmeButtonReXue.GetComponent<Button>().colors = colorBlock;
		gmeButtonDianCiXue.GetComponent<Button>().colors = colorBlock;
		gmeButtonZhiXianYunDong.GetComponent<Button>().colors = colorBlock;
		gmeButtonQuXianYunDong.GetComponent<Button>().colors = colorBlock;
		gmeButtonNiuDunYunDongDingLv.GetComponent<Button>().colors = colorBlock;
		gmeButtonGongHeJiXieNeng.GetComponent<Button>().colors = colorBlock;
		gmeButtonJiXieZhenDongJiXieBo.GetComponent<Button>().colors = colorBlock;
		gmeButtonYuanZiWuLi.GetComponent<Button>().colors = colorBlock;
		gmeButtonQiTa.GetComponent<Button>().colors = colorBlock;
		// Each exit call greys its label unless its node matches currentNode.
		OnQuanBuExit();
		OnLiYuWuTiPingHengExit();
		OnDongLiangExit();
		OnGuangXueExit();
		OnReXueExit();
		OnDianCiXueExit();
		OnZhiXianYunDongExit();
		OnQuXianYunDongExit();
		OnNiuDunYunDongDingLvExit();
		OnGongHeJiXieNengExit();
		OnJiXieZhenDongJiXieBoExit();
		OnYuanZiWuLiExit();
		OnQiTaExit();
	}

	private void AllNoteTypeInitColor()
	{
		ColorBlock colorBlock = gmeButtonQuanBu.GetComponent<Button>().colors;
		// The normal color is 45/255, slightly darker than the topic buttons' 54/255. The
		// highlight color is the same.
		colorBlock.normalColor = new Color(0.1764706f, 0.1764706f, 0.1764706f);
		colorBlock.highlightedColor = new Color(0.69803923f, 0.41568628f, 0.15686275f);
		gmeButtonJianJie.GetComponent<Button>().colors = colorBlock;
		gmeButtonMuDi.GetComponent<Button>().colors = colorBlock;
		gmeButtonQiCai.GetComponent<Button>().colors = colorBlock;
		gmeButtonBuZhou.GetComponent<Button>().colors = colorBlock;
		gmeButtonJieLun.GetComponent<Button>().colors = colorBlock;
		gmeButtonYuanLi.GetComponent<Button>().colors = colorBlock;
		OnJianJieExit();
		OnMuDiExit();
		OnQiCaiExit();
		OnBuZhouExit();
		OnJieLunExit();
		OnYuanLiExit();
	}
}
