/*
 * Handles the panel and prompt side of the partial class. Button handlers swap localized label
 * text read from Lab3D.languagesDic, and step methods post paired messages through
 * TiShiCtrl.instance and record the current step in buZhouNum. Several coroutines check moveCube
 * every 0.1 seconds until its y position reaches 1, then place it at (0, 1.5, 0). Others space
 * refresh calls 0.05 seconds apart.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public partial class phy_gao_026 : MonoBehaviour
{
    #region 说明面板
    public void OnClickPouMianButton()
    {
        // The flag flips before the check, so the label shows the new state: starting from false,
        // the first click writes CP63 to both labels and the next writes CP64.
        isPouMianTu = !isPouMianTu;
        if (isPouMianTu)
        {
            pouMianTuText.text = Lab3D.languagesDic["CP63"];
            vrpouMianTuText.text = Lab3D.languagesDic["CP63"];
        }
        else
        {
            pouMianTuText.text = Lab3D.languagesDic["CP64"];
            vrpouMianTuText.text = Lab3D.languagesDic["CP64"];
        }
        return;
    }
    public void ShiYiTuSetFalse()
    {
        shiYiTuDian.gameObject.SetActive(false);
        shiYiTuShuangDian.gameObject.SetActive(false);
        shiYiTuPingban.gameObject.SetActive(false);
        shiYiTuPingBanDian.gameObject.SetActive(false);
        shiYiTuBuGuiZe.gameObject.SetActive(false);
        shiYiTuPingBanJinShuHuan.gameObject.SetActive(false);
        shiYiTuHuanXing.gameObject.SetActive(false);
    }
    IEnumerator BuZhouErGaiWait()
    {
        // The loop ends once y is at least 1, so a cube already at y 1.2 is moved straight to y
        // 1.5 without any wait.
        while (moveCube.position.y < 1f)
        {
            yield return new WaitForSeconds(0.1f);
        }
        moveCube.position = new Vector3(0, 1.5f, 0);
    }
    IEnumerator BuZhouSanGaiWait()
    {
        while (moveCube.position.y < 1f)
        {
            yield return new WaitForSeconds(0.1f);
        }
        moveCube.position = new Vector3(0, 1.5f, 0);
    }
    public void BuZhouYiGai()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["CP36"], Lab3D.languagesDic["CP37"]);
        // buZhouNum stores the step just announced; the next two methods set 2 and 3 the same way.
        buZhouNum = 1;
    }
    public void BuZhouErGai()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["CP38"], Lab3D.languagesDic["CP39"]);
        buZhouNum = 2;
    }
    public void BuZhouSanGai()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["CP40"], Lab3D.languagesDic["CP41"]);
        buZhouNum = 3;
    }
    public void DoubleDianJiTiShi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["CP65"], 3f);
    }

    IEnumerator DelayEnum()
    {
        yield return new WaitForSeconds(0.1f);
    }
    IEnumerator ResetJianTouA()
    {
        // Unlike BuZhouErGaiWait, the height check starts only after a first 0.1-second wait.
        yield return new WaitForSeconds(0.1f);
        while (moveCube.position.y < 1)
        {
            yield return new WaitForSeconds(0.1f);
        }
        moveCube.position = new Vector3(0, 1.5f, 0);
    }
    IEnumerator ResetJianTouB()
    {
        yield return new WaitForSeconds(0.1f);
        // ResetDotLock runs between two 0.1-second waits, so the height loop begins at least 0.2
        // seconds after start.
        ResetDotLock();
        yield return new WaitForSeconds(0.1f);
        while (moveCube.position.y < 1)
        {
            yield return new WaitForSeconds(0.1f);
        }
        moveCube.position = new Vector3(0, 1.5f, 0);
    }

    IEnumerator AnimEnum()
    {
        yield return new WaitForSeconds(0.05f);
        huanXingDaoTiLineTra.GetComponent<SplinePathMeshBuilder>().Refresh();
    }
    IEnumerator RefreshPrArA()
    {
        // The RefreshPrAr variants differ only in their arguments, and in whether the wait falls
        // between the two calls (A, B) or before both (C).
        RefreshQiuXingDaoTiA(0);
        yield return new WaitForSeconds(0.05f);
        RefreshQiuXingDaoTiB(0);
    }
    IEnumerator RefreshPrArB()
    {
        RefreshQiuXingDaoTiA(0);
        yield return new WaitForSeconds(0.05f);
        RefreshQiuXingDaoTiB(1);
    }
    IEnumerator RefreshPrArC()
    {
        yield return new WaitForSeconds(0.05f);
        RefreshQiuXingDaoTiA(1);
        RefreshQiuXingDaoTiB(0);
    }
    #endregion


    private void RestartScene()
    {
        // LoadScene in its default single mode replaces the loaded scene with a fresh copy of
        // phy_gao_026.
        UnityEngine.SceneManagement.SceneManager.LoadScene("phy_gao_026");
    }
    public void OnApplicationQuit()
    {

    }
}
