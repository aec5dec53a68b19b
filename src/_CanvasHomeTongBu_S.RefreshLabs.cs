/*
 * Rebuilds the lab entries under the current node in one of two layouts, chosen by _style. Style 1
 * is a text list that this code positions and sizes by hand; style 0 is a picture grid whose
 * content height comes from a column count. Both layouts clear the old children and read a
 * localized title resource. They skip labs that have an empty unity number or lie outside the
 * current node, and give each item references back to this canvas. Afterwards a ChangeVal
 * coroutine is started on gmeScrollbarVertical.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public partial class _CanvasHomeTongBu_S : MonoBehaviour
{
    void RefreshLabs()
    {
        if (1 == _style)
        {
            // DestroyImmediate makes childCount drop at once; with a deferred Destroy the count
            // would stay above zero and this loop would not end.
            while (gmeContentItems.transform.childCount > 0)
            {
                DestroyImmediate(gmeContentItems.transform.GetChild(0).gameObject);
            }

            GameObject gmeItem = null;
            float fRowWidth = 0f;
            iRowCount = 0;

            // Each line of the title resource matches the lab with the same index, and its second
            // tab-separated field is the shown name, so every line read needs at least one tab.
            string strTitles = Resources.Load("Titles/" + Phy_Gao_Labs.eName + "/Lab_Titile" + Lab3D.languageStr).ToString();
            _ = (transform.Find("ClickText")).GetComponent<Text>().font;

            for (int i = 0; i < Phy_Gao_Labs.labCount; i++)
            {
                if (Phy_Gao_Labs.strUnityNO[i] == "")
                {
                    continue;
                }
                // Only labs whose node string starts with ">" plus currentNode are listed.
                if (!Phy_Gao_Labs.strLabNode[i].StartsWith(">" + Phy_Gao_Labs.currentNode))
                {
                    continue;
                }

                gmeItem = Instantiate(Resources.Load("PreFabs/" + Phy_Gao_Labs.eName + "/Items/Item_HomeTongBu"), new Vector3(0, 0, 0), Quaternion.identity)
                    as GameObject;
                gmeItem.transform.SetParent(gmeContentItems.transform);
                gmeItem.transform.localScale = new Vector3(1f, 1f, 1f);
                gmeItem.transform.localRotation = Quaternion.identity;
                gmeItem.name = Phy_Gao_Labs.strUnityNO[i];

                gmeItem.GetComponent<TextTongBuShiYanName_S>().GmeCanvasHomeTongBu = gameObject;
                gmeItem.GetComponent<TextTongBuShiYanName_S>().otherScript = gameObject.GetComponent<_CanvasHomeTongBu_S>();

                GameObject gmeName = Lab3D.GetChildGameObjectStartsWith(gmeItem, "TextName");
                string[] lines = strTitles.Split('\n');
                // lines[i] is indexed by lab index, not by row, so skipped labs still use up a
                // line in the title file.
                gmeName.GetComponent<Text>().text = lines[i].Split('\t')[1];

                // fRowWidth keeps the widest name, which later sets the content width.
                if (gmeName.GetComponent<Text>().preferredWidth > fRowWidth)
                {
                    fRowWidth = gmeName.GetComponent<Text>().preferredWidth;
                }

                iRowCount++;

                gmeItem.GetComponent<RectTransform>().sizeDelta = new Vector2(gmeName.GetComponent<Text>().preferredWidth / 2f, 20f);
                // Item boxes are half the text width and 20 tall, centred at a quarter of that
                // width. A 200-wide name gives a 100x20 box at x 50, with y -10 for the first row
                // and -30 for the second.
                gmeItem.transform.localPosition = (Vector3)new Vector2(gmeName.GetComponent<Text>().preferredWidth / 4f, 10 - 20 * iRowCount);
            }

            // For three rows with a widest name of 200, the content becomes 109 by 60.
            gmeContentItems.GetComponent<RectTransform>().sizeDelta = new Vector2(fRowWidth / 2f + 9f, 20f * iRowCount);
        }
        else if (0 == _style)
        {
            while (gmeContentItems_Pic.transform.childCount > 0)
            {
                DestroyImmediate(gmeContentItems_Pic.transform.GetChild(0).gameObject);
            }

            // remNum is rebuilt on every refresh and holds 1-based scene indices of the listed
            // labs.
            remNum.Clear();

            GameObject gmeItem = null;
            iRowCount = 0;

            string strTitles = Resources.Load("Titles/" + Phy_Gao_Labs.eName + "/Lab_Titile" + Lab3D.languageStr).ToString();
            _ = (transform.Find("ClickText")).GetComponent<Text>().font;

            for (int i = 0; i < Phy_Gao_Labs.labCount; i++)
            {
                if (Phy_Gao_Labs.strUnityNO[i] == "")
                {
                    continue;
                }
                if (!Phy_Gao_Labs.strLabNode[i].StartsWith(">" + Phy_Gao_Labs.currentNode))
                {
                    continue;
                }

                gmeItem = Instantiate(Resources.Load("PreFabs/" + Phy_Gao_Labs.eName + "/Items/Item_HomeTongBu_DanYuan"), new Vector3(0, 0, 0), Quaternion.identity)
                    as GameObject;
                gmeItem.transform.SetParent(gmeContentItems_Pic.transform);
                gmeItem.transform.localScale = new Vector3(1f, 1f, 1f);
                gmeItem.transform.localRotation = Quaternion.identity;
                gmeItem.transform.localPosition = new Vector3(gmeItem.transform.localPosition.x, gmeItem.transform.localPosition.y, 0f);
                gmeItem.name = Phy_Gao_Labs.strUnityNO[i];

                gmeItem.GetComponent<TextTongBuShiYanName_S>().GmeCanvasHomeTongBu = gameObject;
                gmeItem.GetComponent<TextTongBuShiYanName_S>().otherScript = gameObject.GetComponent<_CanvasHomeTongBu_S>();

                GameObject gmeName = Lab3D.GetChildGameObjectStartsWith(gmeItem, "TextName");
                gmeName.GetComponent<Text>().color = Color.white;

                if (Resources.Load("PreFabs/" + Phy_Gao_Labs.eName + "/Canvas/" + Phy_Gao_Labs.strUnityNO[i] + "_Text" + Lab3D.languageStr) != null)
                {
                    Resources.Load("PreFabs/" + Phy_Gao_Labs.eName + "/Canvas/" + Phy_Gao_Labs.strUnityNO[i] + "_Text" + Lab3D.languageStr).ToString();
                }
                else
                {
                    Resources.Load("PreFabs/" + Phy_Gao_Labs.eName + "/Canvas/" + Phy_Gao_Labs.strUnityNO[i] + "_Text").ToString();
                }

                string[] lines = strTitles.Split('\n');
                gmeName.GetComponent<Text>().text = lines[i].Split('\t')[1];

                // The thumbnail is loaded by the lab's unity number, the same key used as the item
                // name.
                Lab3D.GetChildGameObjectStartsWith(gmeItem, "ImageShow").GetComponent<RawImage>().texture =
                    Resources.Load("Images/Home/HomeInItems/" + Phy_Gao_Labs.strUnityNO[i]) as Texture;

                iRowCount++;

                // Adding 1 turns a returned -1 into 0, which is left out of remNum.
                int iSceneIndex = Phy_Gao_Labs.SceneNameToIndex(Phy_Gao_Labs.strUnityNO[i]) + 1;
                if (iSceneIndex != 0)
                {
                    remNum.Add(iSceneIndex);
                }
            }

            // col changes only when more than four columns fit; otherwise it keeps its earlier
            // value. A width of 1000 gives 710.5 / 159.5 ≈ 4.45, so col becomes 5.
            if ((GetComponent<RectTransform>().sizeDelta.x - 145f - 144.5f) / 159.5f > 4f)
            {
                col = (int)((GetComponent<RectTransform>().sizeDelta.x - 145f - 144.5f) / 159.5f) + 1;
            }

            // A partial last row adds a 149 band on top of 124 per full row, while an exact fit
            // adds 25. Seven items with col 5 give 273, and ten items also give 273.
            if (iRowCount % col != 0)
            {
                gmeContentItems_Pic.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 149 + 124 * (iRowCount / col));
            }
            else
            {
                gmeContentItems_Pic.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 25 + 124 * (iRowCount / col));
            }
            gmeScrollbarVertical_Pic.GetComponent<Scrollbar>().value = 1;
        }

        // This runs after either layout, and it uses gmeScrollbarVertical, not the picture
        // scrollbar.
        StartCoroutine(ChangeVal(gmeScrollbarVertical));
    }
}
