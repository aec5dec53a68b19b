/*
 * Filters the home canvas's lab list by the search box and handles the topic buttons that choose
 * which labs are listed. Search has two modes picked by _style: in text mode (1) it hides rows
 * that don't match, restacks the visible ones and resizes the list; in picture mode (0) it hides
 * non-matching tiles, records their scene indices in remNum and resizes the grid by a column
 * count. The shared refresh flag records that a filter is applied, so clearing the box rebuilds
 * the list through RefreshLabs just once. Each topic Down handler sets Phy_Gao_Labs.currentNode,
 * recolors its button, rebuilds and then reruns Search, so the current search text is kept across
 * topic changes.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public partial class _CanvasHomeTongBu_S : MonoBehaviour
{
    void Search()
	{
		int hiddenNum;
		float maxWidth;
		//文字模式下，查询方式
		if (_style == 1)
		{
			//如果搜索框有内容
			if (seachInput_Text.text != "")
			{
				//默认值为0
				hiddenNum = 0;
				maxWidth = 0;
				// Matching is a case-insensitive substring test: both the query and each row label
				// are lowercased before IndexOf.
				searchText = seachInput_Text.text.ToLower();

				//让所有内容验证是否满足条件，不满足就隐藏，计算显示的个数
				for (int i = 0; i < gmeContentItems.transform.childCount; i++)
				{
					// Every row is hidden first so only matches end up visible; hiddenNum actually
					// counts shown rows and stacks them 20 apart, so the first match sits at y =
					// -10, the second at -30, the third at -50.
					gmeContentItems.transform.GetChild(i).gameObject.SetActive(false);
					childText = gmeContentItems.transform.GetChild(i).GetComponentInChildren<Text>().text.ToLower();
					//只有符合要求的才会符合搜索条件
					if (childText.IndexOf(searchText) != -1)
					{
						gmeContentItems.transform.GetChild(i).gameObject.SetActive(true);
						//计算显示的最大宽度和内部的个数
						gmeContentItems.transform.GetChild(i).localPosition = new Vector3(gmeContentItems.transform.GetChild(i).localPosition.x, -10 - hiddenNum * 20, gmeContentItems.transform.GetChild(i).localPosition.z);

						hiddenNum++;
						// maxWidth ends as the widest preferredWidth among matching labels.
						if (gmeContentItems.transform.GetChild(i).GetComponentInChildren<Text>().preferredWidth > maxWidth)
						{
							maxWidth = gmeContentItems.transform.GetChild(i).GetComponentInChildren<Text>().preferredWidth;
						}
					}
				}
				HCount = Lab3D.GetChildCount(gmeContentItems);
				// Width is half the widest label plus 9, e.g. a widest label of 200 gives 109;
				// height is 20 per counted child.
				gmeContentItems.GetComponent<RectTransform>().sizeDelta = new Vector2(maxWidth / 2 + 9, 20 * HCount);

				//需要刷新
				refresh = true;
			}
			//搜索框清空后，如果需要刷新
			else if (refresh)
			{
				// Guarded by refresh so an empty box rebuilds the list only once after a filter,
				// not on every call.
				RefreshLabs();
				//刷新完成
				refresh = false;
			}
		}
		//图片模式下，查询方式
		else if (_style == 0)
		{
			//如果搜索框有内容
			if (seachInput_Pic.text != "")
			{
				// Cleared so remNum holds only the tiles matched by this pass.
				remNum.Clear();

				//让所有内容验证是否满足条件，不满足就隐藏，记录显示的内容
				for (int i = 0; i < gmeContentItems_Pic.transform.childCount; i++)
				{
					gmeContentItems_Pic.transform.GetChild(i).gameObject.SetActive(false);
					childText = gmeContentItems_Pic.transform.GetChild(i).GetComponentInChildren<Text>().text.ToLower();
					//只有符合要求的才会符合搜索条件
					if (childText.IndexOf(seachInput_Pic.text.ToLower()) != -1)
					{
						gmeContentItems_Pic.transform.GetChild(i).gameObject.SetActive(true);
						// Stores the scene index of the tile's name plus one.
						remNum.Add(Phy_Gao_Labs.SceneNameToIndex(gmeContentItems_Pic.transform.GetChild(i).name) + 1);
					}
				}
				HCount = Lab3D.GetChildCount(gmeContentItems_Pic);
				print(HCount);

				// The column count is only updated when the computed value exceeds 4; otherwise
				// col keeps its previous value. For a width of 1200: (1200 - 289.5) / 159.5 ≈
				// 5.71, giving col = 6.
				if ((GetComponent<RectTransform>().sizeDelta.x - 145 - 144.5f) / 159.5f > 4)
				{
					col = (int)((GetComponent<RectTransform>().sizeDelta.x - 145 - 144.5f) / 159.5f) + 1;
				}
				// A partial last row uses the larger base: with col 6, 7 tiles give 149 + 124 * 1
				// = 273, while 6 tiles give 25 + 124 * 1 = 149.
				if (HCount % col != 0)
				{
					gmeContentItems_Pic.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 149 + 124 * (HCount / col));
				}
				else
				{
					gmeContentItems_Pic.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 25 + 124 * (HCount / col));
				}

				// Set only on the first filtered pass, so later keystrokes keep the scroll
				// position.
				if (!refresh)
				{
					//将滑块拉到最下方
					gmeScrollbarVertical_Pic.GetComponent<Scrollbar>().value = 1;
				}
				//需要刷新
				refresh = true;
			}
			//搜索框清空后，如果需要刷新
			else if (refresh)
			{
				RefreshLabs();
				//刷新完成
				refresh = false;

				//将滑块拉到最下方
				gmeScrollbarVertical_Pic.GetComponent<Scrollbar>().value = 1;
			}
		}
	}

	/// <summary>
	/// Any pointer press on the canvas closes the items panel.
	/// </summary>
	public void OnCanvasPointDown()
	{
		gmePanelItems.SetActive(false);
	}

	/// <summary>
	/// Empty currentNode selects every topic. The order matters: the node is set before RefreshLabs
	/// rebuilds the list, and Search runs afterwards so the search text filters the rebuilt items.
	/// </summary>
	public void OnQuanBuDown()
	{
		Phy_Gao_Labs.currentNode = "";
		AllZhiShiDianInitColor();
		ColorBlock currentColor;
		currentColor = gmeButtonQuanBu.GetComponent<Button>().colors;
		currentColor.highlightedColor = Lab3D.colorOrange;
		currentColor.normalColor = Lab3D.colorOrange;
		// ColorBlock is a struct, so the edited copy must be assigned back for the button to
		// change.
		gmeButtonQuanBu.GetComponent<Button>().colors = currentColor;
		RefreshLabs();
		Search();

		// The items panel is shown only in text mode and hidden in picture mode.
		if (_style == 1)
		{
			gmePanelItems.SetActive(true);
		}
		else if (_style == 0)
		{
			gmePanelItems.SetActive(false);
		}
		gmePanelItemsTitle.text = gmeButtonQuanBu.transform.GetChild(0).GetComponent<Text>().text;
		// LastBtn records which topic button was pressed last, from 0 here up to 4 for
		// OnReXueDown.
		LastBtn = 0;
	}

	public void OnQuanBuEnter()
	{
		// The label is the child whose name starts with "L_".
		Lab3D.GetChildGameObjectStartsWith(gmeButtonQuanBu, "L_").GetComponent<Text>().color = Color.white;
	}

	public void OnQuanBuExit()
	{
		GameObject currentObject;
		currentObject = Lab3D.GetChildGameObjectStartsWith(gmeButtonQuanBu, "L_");
		// Grey (154/255) is restored only when this button's topic isn't the selected node, so the
		// selected button keeps its white label.
		if (Phy_Gao_Labs.currentNode != "")
		{
			currentObject.GetComponent<Text>().color = new Color(154 / 255f, 154 / 255f, 154 / 255f);
		}
	}

	/// <summary>
	/// Same sequence as OnQuanBuDown, selecting node "N_0.0" and recording 1 in LastBtn.
	/// </summary>
	public void OnLiYuWuTiPingHengDown()
	{
		Phy_Gao_Labs.currentNode = "N_0.0";
		AllZhiShiDianInitColor();
		ColorBlock currentColor;
		currentColor = gmeButtonLiYuWuTiPingHeng.GetComponent<Button>().colors;
		currentColor.highlightedColor = Lab3D.colorOrange;
		currentColor.normalColor = Lab3D.colorOrange;
		gmeButtonLiYuWuTiPingHeng.GetComponent<Button>().colors = currentColor;
		RefreshLabs();
		Search();

		if (_style == 1)
		{
			gmePanelItems.SetActive(true);
		}
		else if (_style == 0)
		{
			gmePanelItems.SetActive(false);
		}
		gmePanelItemsTitle.text = gmeButtonLiYuWuTiPingHeng.transform.GetChild(0).GetComponent<Text>().text;
		LastBtn = 1;
	}

	public void OnLiYuWuTiPingHengEnter()
	{
		Lab3D.GetChildGameObjectStartsWith(gmeButtonLiYuWuTiPingHeng, "L_").GetComponent<Text>().color = Color.white;
	}

	public void OnLiYuWuTiPingHengExit()
	{
		GameObject currentObject;
		currentObject = Lab3D.GetChildGameObjectStartsWith(gmeButtonLiYuWuTiPingHeng, "L_");
		// Compares against the node set in OnLiYuWuTiPingHengDown.
		if (Phy_Gao_Labs.currentNode != "N_0.0")
		{
			currentObject.GetComponent<Text>().color = new Color(154 / 255f, 154 / 255f, 154 / 255f);
		}
	}

	/// <summary>
	/// Same sequence, selecting node "D_0.0" and recording 2.
	/// </summary>
	public void OnDongLiangDown()
	{
		Phy_Gao_Labs.currentNode = "D_0.0";
		AllZhiShiDianInitColor();
		ColorBlock currentColor;
		currentColor = gmeButtonDongLiang.GetComponent<Button>().colors;
		currentColor.highlightedColor = Lab3D.colorOrange;
		currentColor.normalColor = Lab3D.colorOrange;
		gmeButtonDongLiang.GetComponent<Button>().colors = currentColor;
		RefreshLabs();
		Search();

		if (_style == 1)
		{
			gmePanelItems.SetActive(true);
		}
		else if (_style == 0)
		{
			gmePanelItems.SetActive(false);
		}
		gmePanelItemsTitle.text = gmeButtonDongLiang.transform.GetChild(0).GetComponent<Text>().text;
		LastBtn = 2;
	}

	public void OnDongLiangEnter()
	{
		Lab3D.GetChildGameObjectStartsWith(gmeButtonDongLiang, "L_").GetComponent<Text>().color = Color.white;
	}

	public void OnDongLiangExit()
	{
		GameObject currentObject;
		currentObject = Lab3D.GetChildGameObjectStartsWith(gmeButtonDongLiang, "L_");
		if (Phy_Gao_Labs.currentNode != "D_0.0")
		{
			currentObject.GetComponent<Text>().color = new Color(154 / 255f, 154 / 255f, 154 / 255f);
		}
	}

	/// <summary>
	/// Same sequence, selecting node "L_0.0" and recording 3.
	/// </summary>
	public void OnGuangXueDown()
	{
		Phy_Gao_Labs.currentNode = "L_0.0";
		AllZhiShiDianInitColor();
		ColorBlock currentColor;
		currentColor = gmeButtonGuangXue.GetComponent<Button>().colors;
		currentColor.highlightedColor = Lab3D.colorOrange;
		currentColor.normalColor = Lab3D.colorOrange;
		gmeButtonGuangXue.GetComponent<Button>().colors = currentColor;
		RefreshLabs();
		Search();

		if (_style == 1)
		{
			gmePanelItems.SetActive(true);
		}
		else if (_style == 0)
		{
			gmePanelItems.SetActive(false);
		}
		gmePanelItemsTitle.text = gmeButtonGuangXue.transform.GetChild(0).GetComponent<Text>().text;
		LastBtn = 3;
	}

	public void OnGuangXueEnter()
	{
		Lab3D.GetChildGameObjectStartsWith(gmeButtonGuangXue, "L_").GetComponent<Text>().color = Color.white;
	}

	public void OnGuangXueExit()
	{
		GameObject currentObject;
		currentObject = Lab3D.GetChildGameObjectStartsWith(gmeButtonGuangXue, "L_");
		//如果当时的结点不是光学实验的话
		if (Phy_Gao_Labs.currentNode != "L_0.0")
		{
			currentObject.GetComponent<Text>().color = new Color(154 / 255f, 154 / 255f, 154 / 255f);
		}
	}

	/// <summary>
	/// Same sequence, selecting node "T_0.0" and recording 4.
	/// </summary>
	public void OnReXueDown()
	{
		Phy_Gao_Labs.currentNode = "T_0.0";
		AllZhiShiDianInitColor();
		ColorBlock currentColor;
		currentColor = gmeButtonReXue.GetComponent<Button>().colors;
		currentColor.highlightedColor = Lab3D.colorOrange;
		currentColor.normalColor = Lab3D.colorOrange;
		gmeButtonReXue.GetComponent<Button>().colors = currentColor;
		RefreshLabs();
		Search();

		if (_style == 1)
		{
			gmePanelItems.SetActive(true);
		}
		else if (_style == 0)
		{
			gmePanelItems.SetActive(false);
		}
		gmePanelItemsTitle.text = gmeButtonReXue.transform.GetChild(0).GetComponent<Text>().text;
		LastBtn = 4;
	}

	/// <summary>
	/// Whitens the label on hover, like the other Enter handlers.
	/// </summary>
	public void OnReXueEnter()
	{
		Lab3D.GetChildGameObjectStartsWith(gmeButtonReXue, "L_").GetComponent<Text>().color = Color.white;
	}

}
