/*
 * Drives part of the home canvas: it relaunches a backup batch script, animates a progress bar
 * while a lab scene loads, and switches the list between text and picture styles. StartLoading
 * feeds showPercent a smoothed percentage, then activates the scene and starts Lab3DInit.
 * ChnageStyle shares the search fields, _style and Pic_sliderNum with the rest of the class. In
 * picture style it re-runs the last category filter, then places the scrollbar.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;
using System.Linq;


public partial class _CanvasHomeTongBu_S : MonoBehaviour
{

    public void BackUPChoose()
    {
        string path = Application.dataPath;
        // Takes whichever separator comes last, so both backslash and forward-slash paths work;
        // the text before it is the folder holding the data folder, where the batch file is looked
        // for.
        int index = Math.Max(path.LastIndexOf("\\"), path.LastIndexOf("/"));
        string processName = "Backup";
        System.Diagnostics.Process[] ps = System.Diagnostics.Process.GetProcessesByName(processName);
        // Asks each running process named Backup to close its main window before the script
        // starts; this only requests closing and does not wait.
        foreach (System.Diagnostics.Process p in ps)
        {
            p.CloseMainWindow();
        }
        System.Diagnostics.Process.Start(path.Substring(0, index) + "\\Backup_force.bat");
    }

    /// <summary>
    /// Static defaults, set before any instance exists: the picture scroll value is 1 and the style
    /// is 1.
    /// </summary>
    static _CanvasHomeTongBu_S()
    {
        Pic_sliderNum = 1;
        _style = 1;
    }
    IEnumerator StartLoading()
    {
        AsyncOperation ao = SceneManager.LoadSceneAsync(Phy_Gao_Labs.currentScene);

        // While activation is held, Unity reports progress only up to 0.9, so the loop below waits
        // for 0.9 rather than 1.
        ao.allowSceneActivation = false;
        while (ao.progress < 0.9f)
        {
            toProgress = (int)(ao.progress * 100);
            // Moves the shown value toward the real progress at 100 points per second, so the bar
            // animates smoothly instead of jumping.
            while (displayProgress < toProgress)
            {
                ////依次叠加
                displayProgress = displayProgress + Time.deltaTime * 100;

                showPercent(displayProgress);
                yield return new WaitForEndOfFrame();
            }
            yield return new WaitForEndOfFrame();
        }
        toProgress = 100;
        while (displayProgress < toProgress)
        {
            // The final stretch runs 20 times faster, for example from 90 to 100 in about 0.05 s.
            displayProgress = displayProgress + Time.deltaTime * 2000;
            showPercent(displayProgress);
            yield return new WaitForEndOfFrame();
        }
        //场景切换开
        ao.allowSceneActivation = true;

        //开启协程
        StartCoroutine(Lab3DInit());

        yield return ao;
    }
    private void showPercent(float displayProgress)
    {
        slidrValue.gameObject.SetActive(true);
        // The slider gets the unclamped value; only the local copy used for the label is capped at
        // 100, so the text never reads above 100%.
        slidrValue.value = displayProgress * 0.01f;
        if (displayProgress > 100)
        {
            displayProgress = 100;
        }
        // "00" pads to two digits and rounds, so 7.4 shows as 07.
        textValue.text = Lab3D.languagesDic["Loading"] + displayProgress.ToString("00") + "%";
    }

    public void ChnageStyle(int i)
    {
        bool foundCurrent = false;
        _style = i;
        // Any non-empty search box marks the list for re-filtering under the new style.
        if (seachInput_Text.text != "" || seachInput_Pic.text != "")
        {
            //执行搜索
            refresh = true;
        }
        if (i == 0)
        {
            PanelCenter[0].SetActive(false);
            Btn[0].SetActive(false);
            PanelCenter[1].SetActive(true);
            Btn[1].SetActive(true);
            seachInput_Pic.gameObject.SetActive(true);
            gmePanelItems.SetActive(false);
            // Picture style takes over the text query so the search survives the switch; only
            // style 0 continues past this branch.
            seachInput_Pic.text = seachInput_Text.text;
        }
        else
        {
            if (i == 1)
            {
                PanelCenter[0].SetActive(true);
                Btn[0].SetActive(true);
                PanelCenter[1].SetActive(false);
                Btn[1].SetActive(false);
                seachInput_Pic.gameObject.SetActive(false);
                seachInput_Text.text = seachInput_Pic.text;
            }
            // Style 1 and any other value stop here, skipping the category refresh and the
            // scrollbar placement.
            return;
        }

        // Re-applies the category chosen last (0 to 12) so the picture list shows the same filter.
        if (LastBtn == 0)
        {
            OnQuanBuDown();
        }
        else if (LastBtn == 1)
        {
            OnLiYuWuTiPingHengDown();
        }
        else if (LastBtn == 2)
        {
            OnDongLiangDown();
        }
        else if (LastBtn == 3)
        {
            OnGuangXueDown();
        }
        else if (LastBtn == 4)
        {
            OnReXueDown();
        }
        else if (LastBtn == 5)
        {
            OnDianCiXueDown();
        }
        else if (LastBtn == 6)
        {
            OnZhiXianYunDongDown();
        }
        else if (LastBtn == 7)
        {
            OnQuXianYunDongDown();
        }
        else if (LastBtn == 8)
        {
            OnNiuDunYunDongDingLvDown();
        }
        else if (LastBtn == 9)
        {
            OnGongHeJiXieNengDown();
        }
        else if (LastBtn == 10)
        {
            OnJiXieZhenDongJiXieBoDown();
        }
        else if (LastBtn == 11)
        {
            OnYuanZiWuLiDown();
        }
        else if (LastBtn == 12)
        {
            OnQiTaDown();
        }

        // Twelve items or fewer need no scrolling, so the bar stays at 1.
        if (remNum.Count <= 12)
        {
            Pic_sliderNum = 1;
        }
        else
        {
            foundCurrent = false;
            int sceneIndex = Phy_Gao_Labs.SceneNameToIndex(Phy_Gao_Labs.currentScene) + 1;
            int position = 0;
            // position counts the entries not above the current scene's one-based index; the
            // scrollbar is only placed if that index is itself in remNum.
            for (int index = 0; index < remNum.Count; index++)
            {
                if (sceneIndex >= remNum[index])
                {
                    position++;
                }
                if (sceneIndex == remNum[index])
                {
                    foundCurrent = true;
                }
            }
            if (foundCurrent)
            {
                int rem = remNum.Count % col;
                // rows and row are ceiling divisions: with col 4 and 20 entries, rows is 5, and
                // position 5 gives row 2.
                int rows = remNum.Count / col;
                if (rem > 0)
                {
                    rows++;
                }
                int column = position % col;
                int row = position / col;
                if (column > 0)
                {
                    row++;
                }
                // With at least three rows left, the value falls linearly per row: rows 5 and row
                // 2 give 1 - 1/2 * 1 = 0.5. Otherwise it goes to 0.001, the far end.
                if (rows - row >= 3)
                {
                    Pic_sliderNum = 1 - 1f / (rows - 3) * (row - 1);
                }
                else
                {
                    Pic_sliderNum = 0.001f;
                }
            }
            else
            {
                Pic_sliderNum = 1;
            }
        }
        gmeScrollbarVertical_Pic.GetComponent<Scrollbar>().value = Pic_sliderNum;
    }


}
