/*
 * Drives a home menu canvas made of five groups of Inspector-assigned objects, each group being a
 * panel, an icon image, a title text and a sub text. Paired public Enter/Exit handlers recolor one
 * group each, so UI event triggers can call them; they share no state besides these references.
 * One Down handler stores a scene name and a flag in static fields of other classes, then replaces
 * the current scene with that scene. Two more handlers quit the application and open an external
 * web page.
 */
using System;
using System.Linq;

using UnityEngine;

/// <summary>
/// Each public GameObject field is serialized and assigned in the Inspector. If a field is
/// unassigned or lacks the expected Image or Text component, GetComponent yields null and the
/// matching handler throws when it sets the color.
/// </summary>
public class _CanvasHomeModule_S : MonoBehaviour {
    public GameObject gmePanelTongBu;
    public GameObject gmePanelLiXue;
    public GameObject gmePanelDianXue;
    public GameObject gmePanelGuangXue;
    public GameObject gmePanelQiCaiGui;

    public GameObject gmeImageTongBu;
    public GameObject gmeImageLiXue;
    public GameObject gmeImageDianXue;
    public GameObject gmeImageGuangXue;
    public GameObject gmeImageQiCaiGui;

    public GameObject gmeTextTongBu;
    public GameObject gmeTextLiXue;
    public GameObject gmeTextDianXue;
    public GameObject gmeTextGuangXue;
    public GameObject gmeTextQiCaiGui;

    public GameObject gmeSubTongBu;
    public GameObject gmeSubLiXue;
    public GameObject gmeSubDianXue;
    public GameObject gmeSubGuangXue;
    public GameObject gmeSubQiCaiGui;

    public GameObject gmeTextTitle;
    public GameObject gmeTextSellaVia;

    // Use this for initialization
    void Start () {

    }
	
	// Update is called once per frame
	void Update () {

    }

    public void OnPanelTongBuDown() {
        // The target name is kept in a static field because statics survive the scene swap, so the
        // next scene can read it. LoadScene below reads this same field, so the recorded name and
        // the loaded scene cannot differ.
        Phy_Gao_Labs.currentScene = "_TongBu_T02";
        Lab3D.Init();
        // This is assigned after Lab3D.Init() runs, so it follows whatever Init does and is the
        // value left in place when the new scene starts.
        Lab3D.isCanvasHomeTongBu = true;

        // Single mode unloads every loaded scene, including the one holding this canvas, so this
        // object is destroyed once the load completes.
        UnityEngine.SceneManagement.SceneManager.LoadScene(Phy_Gao_Labs.currentScene, UnityEngine.SceneManagement.LoadSceneMode.Single);
    }    // End of OnPanelTongBuDown

    public void OnPanelTongBuEnter() {
        // Highlight state: a three-argument Color has alpha 1, so the panel becomes opaque dark
        // grey (48/255 ≈ 0.188 per channel). The icon and both texts turn full white.
        gmePanelTongBu.GetComponent<UnityEngine.UI.Image>().color = new Color(48/255f, 48/255f, 48/255f);

        gmeImageTongBu.GetComponent<UnityEngine.UI.Image>().color = new Color(1f, 1f, 1f);
        gmeTextTongBu.GetComponent<UnityEngine.UI.Text>().color = new Color(1f, 1f, 1f);
        gmeSubTongBu.GetComponent<UnityEngine.UI.Text>().color = new Color(1f, 1f, 1f);
    }    // End of OnPanelTongBuEnter

    public void OnPanelTongBuExit() {
        // Resting state: alpha 0 hides the panel background while keeping its RGB. The icon tint
        // drops to 0.75, the title text to 157/255 ≈ 0.616 and the sub text to 203/255 ≈ 0.796, so
        // the sub text stays lighter than the title.
        gmePanelTongBu.GetComponent<UnityEngine.UI.Image>().color = new Color(48/255f, 48/255f, 48/255f, 0/255f);

        gmeImageTongBu.GetComponent<UnityEngine.UI.Image>().color = new Color(0.75f, 0.75f, 0.75f);
        gmeTextTongBu.GetComponent<UnityEngine.UI.Text>().color = new Color(157/255f, 157/255f, 157/255f);
        gmeSubTongBu.GetComponent<UnityEngine.UI.Text>().color = new Color(203/255f, 203/255f, 203/255f);
    }    // End of OnPanelTongBuExit

    /// <summary>
    /// The other Enter/Exit pairs repeat the TongBu colors exactly, so a change to the highlight or
    /// resting look must be made in all five pairs alike.
    /// </summary>
    public void OnPanelLiXueEnter() {
        gmePanelLiXue.GetComponent<UnityEngine.UI.Image>().color = new Color(48 / 255f, 48 / 255f, 48 / 255f);

        gmeImageLiXue.GetComponent<UnityEngine.UI.Image>().color = new Color(1f, 1f, 1f);
        gmeTextLiXue.GetComponent<UnityEngine.UI.Text>().color = new Color(1f, 1f, 1f);
        gmeSubLiXue.GetComponent<UnityEngine.UI.Text>().color = new Color(1f, 1f, 1f);
    }    // End of OnPanelLiXueEnter

    public void OnPanelLiXueExit() {
        gmePanelLiXue.GetComponent<UnityEngine.UI.Image>().color = new Color(48 / 255f, 48 / 255f, 48 / 255f, 0/255f);

        gmeImageLiXue.GetComponent<UnityEngine.UI.Image>().color = new Color(0.75f, 0.75f, 0.75f);
        gmeTextLiXue.GetComponent<UnityEngine.UI.Text>().color = new Color(157 / 255f, 157 / 255f, 157 / 255f);
        gmeSubLiXue.GetComponent<UnityEngine.UI.Text>().color = new Color(203 / 255f, 203 / 255f, 203 / 255f);
    }    // End of OnPanelLiXueExit

    public void OnPanelDianXueEnter() {
        gmePanelDianXue.GetComponent<UnityEngine.UI.Image>().color = new Color(48 / 255f, 48 / 255f, 48 / 255f);

        gmeImageDianXue.GetComponent<UnityEngine.UI.Image>().color = new Color(1f, 1f, 1f);
        gmeTextDianXue.GetComponent<UnityEngine.UI.Text>().color = new Color(1f, 1f, 1f);
        gmeSubDianXue.GetComponent<UnityEngine.UI.Text>().color = new Color(1f, 1f, 1f);
    }    // End of OnPanelDianXueEnter

    public void OnPanelDianXueExit() {
        gmePanelDianXue.GetComponent<UnityEngine.UI.Image>().color = new Color(48 / 255f, 48 / 255f, 48 / 255f, 0/255f);

        gmeImageDianXue.GetComponent<UnityEngine.UI.Image>().color = new Color(0.75f, 0.75f, 0.75f);
        gmeTextDianXue.GetComponent<UnityEngine.UI.Text>().color = new Color(157 / 255f, 157 / 255f, 157 / 255f);
        gmeSubDianXue.GetComponent<UnityEngine.UI.Text>().color = new Color(203 / 255f, 203 / 255f, 203 / 255f);
    }    // End of OnPanelDianXueExit

    public void OnPanelGuangXueEnter() {
        gmePanelGuangXue.GetComponent<UnityEngine.UI.Image>().color = new Color(48 / 255f, 48 / 255f, 48 / 255f);

        gmeImageGuangXue.GetComponent<UnityEngine.UI.Image>().color = new Color(1f, 1f, 1f);
        gmeTextGuangXue.GetComponent<UnityEngine.UI.Text>().color = new Color(1f, 1f, 1f);
        gmeSubGuangXue.GetComponent<UnityEngine.UI.Text>().color = new Color(1f, 1f, 1f);
    }    // End of OnPanelGuangXueEnter

    public void OnPanelGuangXueExit() {
        gmePanelGuangXue.GetComponent<UnityEngine.UI.Image>().color = new Color(48 / 255f, 48 / 255f, 48 / 255f, 0/255f);

        gmeImageGuangXue.GetComponent<UnityEngine.UI.Image>().color = new Color(0.75f, 0.75f, 0.75f);
        gmeTextGuangXue.GetComponent<UnityEngine.UI.Text>().color = new Color(157 / 255f, 157 / 255f, 157 / 255f);
        gmeSubGuangXue.GetComponent<UnityEngine.UI.Text>().color = new Color(203 / 255f, 203 / 255f, 203 / 255f);
    }    // End of OnPanelGuangXueExit

    public void OnPanelQiCaiGuiEnter() {
        gmePanelQiCaiGui.GetComponent<UnityEngine.UI.Image>().color = new Color(48 / 255f, 48 / 255f, 48 / 255f);

        gmeImageQiCaiGui.GetComponent<UnityEngine.UI.Image>().color = new Color(1f, 1f, 1f);
        gmeTextQiCaiGui.GetComponent<UnityEngine.UI.Text>().color = new Color(1f, 1f, 1f);
        gmeSubQiCaiGui.GetComponent<UnityEngine.UI.Text>().color = new Color(1f, 1f, 1f);
    }    // End of OnPanelQiCaiGuiEnter

    public void OnPanelQiCaiGuiExit() {
        gmePanelQiCaiGui.GetComponent<UnityEngine.UI.Image>().color = new Color(48 / 255f, 48 / 255f, 48 / 255f, 0/255f);

        gmeImageQiCaiGui.GetComponent<UnityEngine.UI.Image>().color = new Color(0.75f, 0.75f, 0.75f);
        gmeTextQiCaiGui.GetComponent<UnityEngine.UI.Text>().color = new Color(157 / 255f, 157 / 255f, 157 / 255f);
        gmeSubQiCaiGui.GetComponent<UnityEngine.UI.Text>().color = new Color(203 / 255f, 203 / 255f, 203 / 255f);
    }    // End of OnPanelQiCaiGuiExit

    public void OnClose() {
        // Application.Quit has no effect while playing inside the Unity editor; it ends only a
        // built player.
        UnityEngine.Application.Quit();
    }    // End of OnClose

    public void OnShell() {
        // Passing a web address to Process.Start relies on shell execution, which on desktop
        // platforms hands it to the default browser. Nothing here catches a launch failure, so any
        // exception propagates to the UI event caller.
        System.Diagnostics.Process.Start("https://dr.rendavik.com/physim.html");
    }    // End of OnShell

}
