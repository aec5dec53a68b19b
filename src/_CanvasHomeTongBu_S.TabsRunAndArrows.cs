/*
 * Handles pointer events for the note tabs, the left and right lab arrows, the run button and the
 * close button of the home canvas. Each tab's Down handler stores its key in strCurrentNoteType,
 * calls RefreshNotes and turns its button orange. The Enter and Exit handlers whiten or gray the
 * tab's label, and Exit keeps the selected tab white by comparing against strCurrentNoteType. The
 * arrows walk Phy_Gao_Labs' parallel lab arrays to change Phy_Gao_Labs.currentScene. The run
 * button then checks that scene, tunes the global physics settings for it and loads it through
 * StartLoading.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Video;
using UnityEngine.Networking;
using UnityEngine.UI;
using System.Runtime.CompilerServices;
using System.Diagnostics;
using Valve.VR;
using DG.Tweening;
using System.IO.Compression;
using UnityEngine.Rendering;
using UnityEngine.EventSystems;

public partial class _CanvasHomeTongBu_S : MonoBehaviour
{
    /// <summary>
    /// Grays the label to (0.604, 0.604, 0.604) on pointer exit unless strCurrentNoteType holds
    /// this tab's key, so the selected tab's label stays as the Enter handler left it.
    /// </summary>
    public void OnQiCaiExit()
    {
        if (strCurrentNoteType != Phy_Large_Labs.currentNode)
            Lab3D.GetChildGameObjectStartsWith(gmeButtonQiCai, Phy_Large_Labs.strLabNumber).GetComponent<Text>().color = new Color(0.6039216f, 0.6039216f, 0.6039216f);
    }

    /// <summary>
    /// Selects this tab; the key stored here is the one OnBuZhouExit compares against to keep this
    /// label from graying.
    /// </summary>
    public void OnBuZhouDown()
    {
        strCurrentNoteType = Phy_Large_Labs.hasNotes;

        RefreshNotes();

        // Orange is written after AllNoteTypeInitColor, so whatever that call sets on this button
        // is replaced. Both normal and highlighted are set so the color holds whether or not the
        // pointer is over the button.
        AllNoteTypeInitColor();

        var buttonColors1 = gmeButtonBuZhou.GetComponent<Button>().colors; ;

        buttonColors1.normalColor = Lab3D.colorOrange;
        buttonColors1.highlightedColor = Lab3D.colorOrange;

        // Button.colors returns a ColorBlock struct copy, so the edited block must be assigned
        // back or the change never reaches the button.
        gmeButtonBuZhou.GetComponent<Button>().colors = buttonColors1;
    }

    public void OnBuZhouEnter()
    {
        Lab3D.GetChildGameObjectStartsWith(gmeButtonBuZhou, Phy_Large_Labs.strLabNumber).GetComponent<Text>().color = Color.white;
    }

    public void OnBuZhouExit()
    {
        if (strCurrentNoteType != Phy_Large_Labs.hasNotes)
        {
            Lab3D.GetChildGameObjectStartsWith(gmeButtonBuZhou, Phy_Large_Labs.strLabNumber).GetComponent<Text>().color = new Color(0.6039216f, 0.6039216f, 0.6039216f);
        }
    }

    /// <summary>
    /// Same pattern as OnBuZhouDown, keyed by the string from KX0HrYNeb(6898); OnJieLunExit calls
    /// it again and must get the same value for the selected label to stay white.
    /// </summary>
    public void OnJieLunDown()
    {
        strCurrentNoteType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(6898);

        RefreshNotes();

       AllNoteTypeInitColor();

        var buttonColors1 = gmeButtonJieLun.GetComponent<Button>().colors ;

        buttonColors1.normalColor = Lab3D.colorOrange;
        buttonColors1.highlightedColor = Lab3D.colorOrange;

        gmeButtonJieLun.GetComponent<Button>().colors = buttonColors1;
    }

    public void OnJieLunEnter()
    {
        Lab3D.GetChildGameObjectStartsWith(gmeButtonJieLun, Phy_Large_Labs.strLabNumber).GetComponent<Text>().color = Color.white;
    }

    public void OnJieLunExit()
    {
        if (strCurrentNoteType != vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(6898))
            Lab3D.GetChildGameObjectStartsWith(gmeButtonJieLun, Phy_Large_Labs.strLabNumber).GetComponent<Text>().color = new Color(0.6039216f, 0.6039216f, 0.6039216f);
    }

    /// <summary>
    /// Same select-and-highlight pattern, keyed by Phy_Large_Labs.implementationLaws1, which
    /// OnYuanLiExit compares against.
    /// </summary>
    public void OnYuanLiDown()
    {
        strCurrentNoteType = Phy_Large_Labs.implementationLaws1;

        RefreshNotes();

        AllNoteTypeInitColor();

        var buttonColors1 = gmeButtonYuanLi.GetComponent<Button>().colors;

        buttonColors1.normalColor = Lab3D.colorOrange;
        buttonColors1.highlightedColor = Lab3D.colorOrange;
        gmeButtonYuanLi.GetComponent<Button>().colors = buttonColors1;
    }

    public void OnYuanLiEnter()
    {
        Lab3D.GetChildGameObjectStartsWith(gmeButtonYuanLi, Phy_Large_Labs.strLabNumber).GetComponent<Text>().color = Color.white;
    }

    public void OnYuanLiExit()
    {
        if (strCurrentNoteType != Phy_Large_Labs.implementationLaws1)
            Lab3D.GetChildGameObjectStartsWith(gmeButtonYuanLi, Phy_Large_Labs.strLabNumber).GetComponent<Text>().color = new Color(0.6039216f, 0.6039216f, 0.6039216f);
    }

    /// <summary>
    /// An empty currentScene means no lab is chosen, so nothing is started.
    /// </summary>
    public void OnButtonRunDown()
    {
        if (Phy_Gao_Labs.currentScene == "")
            return;

        // Blocks repeat clicks so only one loading coroutine is started. The flag is set after
        // the demo check, so a refused scene leaves it clear.
        if (isClickRunButton == true)
            return;

        // A scene found in strUnityNO with isDemo false ends the handler before the flag is set. A
        // scene that matches no entry falls through the loop and is still loaded.
        for (int indexDefine = 0; indexDefine < Phy_Gao_Labs.labCount; ++indexDefine)
        {
            if (Phy_Gao_Labs.strUnityNO[indexDefine] == Phy_Gao_Labs.currentScene)
            {
                if (!Phy_Gao_Labs.isDemo[indexDefine])
                    return;
            }
        }

        isClickRunButton = true;

        // Physics settings are global and stay in force after this handler, so a branch that
        // changes one value keeps the others as an earlier run left them. For example, phy_gao_078
        // zeroes only sleepThreshold.
        if (Phy_Gao_Labs.currentScene == "phy_gao_098" || Phy_Gao_Labs.currentScene == "phy_gao_100" || Phy_Gao_Labs.currentScene == "phy_gao_101")
        {
            Physics.bounceThreshold = 0f;
            Physics.sleepThreshold = 0.0f;//休眠界值
            Physics.defaultContactOffset = 0.0001f;
            Physics.defaultSolverIterations = 7;
        }
        else
        {
            if (Phy_Gao_Labs.currentScene == "phy_gao_078" || Phy_Gao_Labs.currentScene == "phy_gao_079")
                Physics.sleepThreshold = 0.0f;//休眠界值
            else
            {
                if (Phy_Gao_Labs.currentScene == "phy_gao_017" || Phy_Gao_Labs.currentScene == "phy_gao_107")
                    Physics.defaultContactOffset = 0.001f;
                else
                {
                    Physics.bounceThreshold = 0.0001f;
                    Physics.sleepThreshold = 0.005f;//休眠界值
                    Physics.defaultContactOffset = 0.01f;
                    Physics.defaultSolverIterations = 3;
                }
            }
        }

        slidrValue.gameObject.SetActive(true);

        StartCoroutine(StartLoading());
    }

    public void OnArrowLeftDown()
    {
        OnJianJieEnter();

        OnJianJieDown();

        int indexOfLabName = Phy_Gao_Labs.SceneNameToIndex(Phy_Gao_Labs.currentScene);

        // The opposite arrow is re-enabled before the -1 check, so it becomes clickable even when
        // the current scene is not found.
        gmeArrowRight.GetComponent<Button>().interactable = true;

        if (indexOfLabName == -1)
        {
            UnityEngine.Debug.LogError(Phy_Large_Labs.strInitialize4);
            return;
        }

        // Scans backward for the nearest lab whose strLabNode starts with strIndexOfCurrentNode +
        // currentNode. The arrow is disabled only when a scan runs past index 0. Example: from
        // index 3 with the only match at 1, the first click moves to 1; the next click checks 0,
        // reaches -1, disables the arrow and leaves currentScene unchanged.
        int indexActionFrame = indexOfLabName - 1;

        while (true)
        {
            if (indexActionFrame < 0)
            {
                gmeArrowLeft.GetComponent<Button>().interactable = false;

                break;
            }

            if (Phy_Gao_Labs.strLabNode[indexActionFrame].StartsWith(Phy_Large_Labs.strIndexOfCurrentNode + Phy_Gao_Labs.currentNode))
            {
                Phy_Gao_Labs.currentScene = Phy_Gao_Labs.strUnityNO[indexActionFrame];

                RefreshNotes();

                break;
            }
            else
            {
                indexActionFrame -= 1;
            }
        }
    }

    public void OnArrowLeftEnter()
    {
        var buttonColors1 = gmeArrowLeft.GetComponent<Button>().colors; ;

        buttonColors1.highlightedColor = Lab3D.colorOrange;
        gmeArrowLeft.GetComponent<Button>().colors = buttonColors1;
    }

    /// <summary>
    /// Copies normalColor into highlightedColor, undoing the orange that OnArrowLeftEnter set.
    /// </summary>
    public void OnArrowLeftExit()
    {
        var buttonColors1 = gmeArrowLeft.GetComponent<Button>().colors; ;

        buttonColors1.highlightedColor = buttonColors1.normalColor;
        gmeArrowLeft.GetComponent<Button>().colors = buttonColors1;
    }

    public void OnArrowRightDown()
    {
        OnJianJieEnter();

        OnJianJieDown();

        int indexOfLabName = Phy_Gao_Labs.SceneNameToIndex(Phy_Gao_Labs.currentScene);

        gmeArrowLeft.GetComponent<Button>().interactable = true;

        if (indexOfLabName == -1)
        {
            UnityEngine.Debug.LogError(Phy_Large_Labs.strInitialize4);
            return;
        }

        // Mirror of the left scan: it steps forward and disables the right arrow only when a scan
        // reaches labCount without a match, so the button stays enabled on the click that lands on
        // the last match.
        int indexActionFrame = indexOfLabName + 1;
        while (true)
        {
            if (indexActionFrame >= Phy_Gao_Labs.labCount)
            {
                gmeArrowRight.GetComponent<Button>().interactable = false;
                break;
            }

            if (Phy_Gao_Labs.strLabNode[indexActionFrame].StartsWith(Phy_Large_Labs.strIndexOfCurrentNode + Phy_Gao_Labs.currentNode))
            {
                Phy_Gao_Labs.currentScene = Phy_Gao_Labs.strUnityNO[indexActionFrame];

                RefreshNotes();

                break;
            }
            else
            {
                indexActionFrame += 1;
            }
        }
    }

    public void OnArrowRightEnter()
    {
        var buttonColors1 = gmeArrowRight.GetComponent<Button>().colors; ;

        buttonColors1.highlightedColor = Lab3D.colorOrange;
        gmeArrowRight.GetComponent<Button>().colors = buttonColors1;
    }

    public void OnArrowRightExit()
    {
        var buttonColors1 = gmeArrowRight.GetComponent<Button>().colors; ;

        // Restores highlightedColor to normalColor, undoing the orange that OnArrowRightEnter set.
        buttonColors1.highlightedColor = buttonColors1.normalColor;
        gmeArrowRight.GetComponent<Button>().colors = buttonColors1;
    }

    /// <summary>
    /// Each of the three PlayerPrefs keys is reset to a fixed value only if it already exists;
    /// absent keys stay absent. The application then quits, which has no effect in the Unity
    /// editor.
    /// </summary>
    public void OnButtonCloseDown()
    {
        if (PlayerPrefs.HasKey(Phy_Large_Labs.strQuDaoYinYongXinXi))
        {
            PlayerPrefs.DeleteKey(Phy_Large_Labs.strQuDaoYinYongXinXi);
            PlayerPrefs.SetInt(Phy_Large_Labs.strQuDaoYinYongXinXi, 900);
        }

        if (PlayerPrefs.HasKey(Phy_Large_Labs.JianYanLanChaKongJian))
        {
            PlayerPrefs.DeleteKey(Phy_Large_Labs.JianYanLanChaKongJian);
            PlayerPrefs.SetInt(Phy_Large_Labs.JianYanLanChaKongJian, 1600);
        }

        if (PlayerPrefs.HasKey(Phy_Large_Labs.strLight))
        {
            PlayerPrefs.DeleteKey(Phy_Large_Labs.strLight);
            PlayerPrefs.SetInt(Phy_Large_Labs.strLight, 0);
        }

        Application.Quit();
    }
}
