/*
 * Shows step and hint prompts through TiShiCtrl using text looked up by key in Lab3D.languagesDic,
 * and rebuilds spline meshes through coroutines that wait briefly and then call
 * SplinePathMeshBuilder.Refresh. RefreshBuZhouBool clears this instance's step flags and then
 * shows the first step prompt. ForDisChangeFontSize uses the IsAddAnchoredPosition field to move a
 * label only on every second call.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class phy_gao_021 : MonoBehaviour
{
    /// <summary>
    /// Sets both labels' font sizes on every call, but moves the "Text" label only on alternate
    /// calls. For example, over four calls starting with the flag false, calls 2 and 4 each raise
    /// it by 80, a total of 160. The flag is one field for all Point objects, so calls for
    /// different points count toward the same alternation. PointIndex is not read.
    /// </summary>
    public void ForDisChangeFontSize(GameObject Point, float PointIndex)
    {
        Point.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().fontSize = 60;//放大孔洞编号的字体
        Point.transform.Find("Text (1)").GetComponent<UnityEngine.UI.Text>().fontSize = 50;//恢复孔洞物体字体大小

        if (!IsAddAnchoredPosition)
        {
            IsAddAnchoredPosition = true;
        }
        else
        {
            // The offset is added to the current anchoredPosition, not assigned, so repeated moves
            // add up.
            Point.transform.Find("Text").GetComponent<RectTransform>().anchoredPosition += new Vector2(0, 80);//字体放大了移动位置
            IsAddAnchoredPosition = false;
        }

    }

    //===========================================补洞检查逻辑===============================================
    //===========================================补洞检查逻辑===============================================

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void RefreshBuZhouBool()
    {
        // All six flags are cleared before the first prompt is shown, so later step checks start
        // from a reset state.
        BuZhouFiveX = false;
        BuZhouFour = false;
        BuZhouFourX = false;
        BuZhouThree = false;
        BuZhouThreeX = false;
        BuZhouTwoX = false;

        BuZhouYi();
    }
    /// <summary>
    /// Each step helper passes two entries to BuZhouMess. The BianLi and HengLi helpers of one step
    /// share the first key and differ only in the second.
    /// </summary>
    static void BuZhouYi() => TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["312"], Lab3D.languagesDic["336"]);
    public static void BuZhouErBianLi() => TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["336"], Lab3D.languagesDic["44774"]);
    public static void BuZhouErHengLi() => TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["336"], Lab3D.languagesDic["53042"]);
    public static void BuZhouSanBianLi() => TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["360"], Lab3D.languagesDic["53060"]);
    static void BuZhouSanHengLi() => TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["360"], Lab3D.languagesDic["44320"]);
    static void BuZhouSiBianLi() => TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["384"], Lab3D.languagesDic["53096"]);
    public static void BuZhouSiHengLi() => TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["384"], Lab3D.languagesDic["53132"]);
    public static void BuZhouWuBianLi() => TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["408"], Lab3D.languagesDic["53168"]);
    public static void BuZhouWuHengLi() => TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["408"], Lab3D.languagesDic["35892"]);
    public static void BuZhouLiuBianLi() => TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["432"], Lab3D.languagesDic["53204"]);
    /// <summary>
    /// 【中文】现在不能采集数据
    ///  【English】We now can't capture data
    /// </summary>
    public static void TiShiXianZaiBuNengCaiJiShuJu() => TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["36936"], 3);
    /// <summary>
    /// 【中文】数据太少
    /// 【English】Too little data
    /// </summary>
    public static void TiShiShuJuTaiShao() => TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["36956"], 3);
    /// <summary>
    /// 【中文】请清除数据
    /// 【English】Please clear them.
    /// </summary>
    public static void TiShiQingChuShuJu() => TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["36972"], 3);
    /// <summary>
    /// These helpers differ only in the language key and the number passed as TiShiMess's second
    /// argument.
    /// </summary>
    public static void TiShiQingJiaoGuoDa() => TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["53384"], 2);
    public static void TiShiQingJiaoGuoXiao() => TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["53400"], 2);
    static void TiShiYiPingHengMoCa() => TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["53366"], 5);
    static void TiShiDianJiZhiDai() => TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["53518"], 5000);
    static void TiShiXianGuanBiDaDianJiShiQi() => TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["53256"], 3);
    static void TiShiTianBiaoYi() => TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["37068"], 3);
    static void TiShiBiaoJiDianTaiShao() => TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["37094"], 3);
    static void TiShiJianGeXiangTong() => TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["37126"], 3);
    static void TiShiTuoYiGengXiangPiJin() => TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["37158"], 3);
    static void TiShiXiaoCheHuiWei() => TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["37190"], 3);
    static void TiShiXianPingHengMoCa() => TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["53348"], 3);
    public static void TiShiXiaoCheTingXiaZaiTianJia() => TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["37222"], 3);
    public static void TiShiXianPingHengHouJiaXiangPiJin() => TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["37258"], 3);
    public static void TiShiQingXuanZeQiShiDian() => TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["37288"], 4);
    /// <summary>
    /// 请选取与起始点距离15厘米左右的点
    /// 请选取与起始点距离15厘米左右的点
    /// 请选取与起始点距离15厘米左右的点
    /// </summary>
    public static void TiShiXuanQu15CMHouDeDian() => TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["37458"], 4);
    public static void TiShiJianGe4GeDian() => TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["37666"], 4);
    //===========================================移动磁力球背景划线===============================================
    //===========================================移动磁力球背景划线===============================================

    IEnumerator WaitBeforeRefresh()
    {
        // Only waits 0.1 seconds and then ends, with no work after the wait.
        yield return new WaitForSeconds(0.1f);
    }

    /// <summary>
    /// Like the other refresh coroutines, this must be run with StartCoroutine; calling it directly
    /// only creates the iterator and refreshes nothing. The short wait puts the rebuild at least
    /// one frame after the caller.
    /// </summary>
    public IEnumerator RefreshLine()
    {
        yield return new WaitForSeconds(0.02f);
        // Each line object must have a child named "Mesh" that carries a SplinePathMeshBuilder, or
        // the lookup fails.
        CS_LineDown.transform.Find("Mesh").GetComponent<SplinePathMeshBuilder>().Refresh();
        CS_LineMid.transform.Find("Mesh").GetComponent<SplinePathMeshBuilder>().Refresh();
        CS_LineUp.transform.Find("Mesh").GetComponent<SplinePathMeshBuilder>().Refresh();
    }

    public IEnumerator RefreshLineSpring()
    {
        yield return new WaitForSeconds(0.02f);
        // The list is read after the wait, so springs added or removed during that time are taken
        // into account.
        for (int i = 0; i < Instance021.instance.ListSpring.Count; i++)
        {
            // Inactive springs are skipped and keep their old mesh until a later refresh while
            // active.
            if (Instance021.instance.ListSpring[i].activeSelf)
            {
                Instance021.instance.ListSpring[i].transform.Find("Mesh").GetComponent<SplinePathMeshBuilder>().Refresh();
            }
        }
    }

    //更新磁力球背景划线
    public IEnumerator RefreshLineBlackBack()
    {
        yield return new WaitForSeconds(0.02f);
        // Depends on the builder being the fifth child (index 4), so reordering the children of
        // CurvySplineBlackLine changes which object is refreshed.
        CurvySplineBlackLine.transform.GetChild(4).GetComponent<SplinePathMeshBuilder>().Refresh();
    }

    public IEnumerator RefreshLineBlackLine()
    {
        yield return new WaitForSeconds(0.1f);
        // Waits longer than the other refresh coroutines and refreshes the second child of that
        // same fifth child.
        CurvySplineBlackLine.transform.GetChild(4).GetChild(1).GetComponent<SplinePathMeshBuilder>().Refresh();
    }
}
