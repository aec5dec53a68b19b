/*
 * Handlers and prompt helpers for the phy_gao_023 scene. A show button toggles a group of scene
 * objects and relabels itself on both the desktop and VR button, a shared handler keeps the
 * desktop and VR sliders at the same value, and the remaining methods push localized text from
 * Lab3D.languagesDic to the TiShiCtrl singleton, either as a pair through BuZhouMess or as one
 * string with a float through TiShiMess.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class phy_gao_023 : MonoBehaviour {

    /// <summary>
    /// Flips isShow on each click: from false it activates every listed object and sets both button
    /// labels to key 1a_900; from true it deactivates the same objects and restores key 1a_899. The
    /// label is read from child 0 of each button, so that child must carry a Text component or the
    /// assignment throws NullReferenceException.
    /// </summary>
    public void OnShowButtonClick()
    { 
        if (!isShow)
        {
            showButton.transform.GetChild(0).GetComponent<Text>().text =  Lab3D.languagesDic["1a_900"];//"最大放电面板";
            vr_showButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["1a_900"];//"最大放电面板";
            jieduanQudianqi.SetActive(true);
            jieduanQidianjiRight.SetActive(true);
            jieduanQidianjiLeft.SetActive(true);
            leftDL.SetActive(true);
            rightDL.SetActive(true);

            goldLeft01.SetActive(true);
            goldLeft02.SetActive(true);
            goldRight01.SetActive(true);
            goldRight02.SetActive(true);
            zhengfuhao.SetActive(true);
            isShow = true;
        }
        else
        {
            showButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["1a_899"]; //"最大充电面板";
            vr_showButton.transform.GetChild(0).GetComponent<Text>().text = Lab3D.languagesDic["1a_899"]; //"最大充电面板";
            jieduanQudianqi.SetActive(false);
            jieduanQidianjiRight.SetActive(false);
            jieduanQidianjiLeft.SetActive(false);
            leftDL.SetActive(false);
            rightDL.SetActive(false);

            goldLeft01.SetActive(false);
            goldLeft02.SetActive(false);
            goldRight01.SetActive(false);
            goldRight02.SetActive(false);
            zhengfuhao.SetActive(false);
            isShow = false;
        }
    }

    /// <summary>
    /// If both sliders' change events point here, setting one slider can call this again with the
    /// other; it then copies back an equal value. Any slider other than these two is ignored.
    /// </summary>
    public void OnChangeValue(Slider slider)
    {
        if (slider == m_slider)
        {
            vr_slider.value = m_slider.value;
        }
        else if (slider == vr_slider)
        {
            m_slider.value = vr_slider.value;
        }
    }

    /// <summary>
    /// The four BuZhou methods each send a pair of consecutive keys, 2a_1101 with 2a_1102 up to
    /// 2a_1107 with 2a_1108, as the two arguments of BuZhouMess.
    /// </summary>
    private void BuZhouYi() {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["2a_1101"],Lab3D.languagesDic["2a_1102"]);
    }
    private void BuZhouEr() {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["2a_1103"],Lab3D.languagesDic["2a_1104"]);
    }
    private void BuZhouSan() {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["2a_1105"],Lab3D.languagesDic["2a_1106"]);
    }
    private void BuZhouSi() {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["2a_1107"],Lab3D.languagesDic["2a_1108"]);
    }

    /// <summary>
    /// Static, so other classes can call these hints without a phy_gao_023 instance; each passes
    /// one localized key and its own float (4f, 3f, 4f) to TiShiMess.
    /// </summary>
    public static void TiShiYiJiaoHuan() {
       TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["1a_901"],4f); //"由电路图可知：电源与电容串联";
    }

    public static void TiShiZhengZaiChongDian()
    {
      TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["1a_902"],3f);
    }
    
    public static void TiShiZuiDaDianHe()
    {
      TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["1a_903"],4f);// "当电容器放电结束时：";
    }

	public void FixedUpdate () {
    }
    public void OnApplicationQuit()
    {
    }
    IEnumerator delay()
    { 
        yield return new WaitForSeconds(0.1f);
    }
    
}
