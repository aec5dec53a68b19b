/*
 * Shows prompt messages and makes short delayed scene changes. The static methods look up text in
 * Lab3D.languagesDic under their own method name and pass it to TiShiCtrl.instance.TiShiMess. The
 * coroutines wait half a second, then set carMove's height or hide image.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using DG.Tweening;


public partial class phy_gao_003 : MonoBehaviour
{
    [MethodImpl(MethodImplOptions.NoInlining)]public static void TiShiZhengQueJuLi()
    {
        // nameof ties the dictionary key to the method name, so renaming the method changes which
        // entry is read.
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[nameof(TiShiZhengQueJuLi)], 3f);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]public static void TiShiZhengQueShiJian()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[nameof(TiShiZhengQueShiJian)], 3f);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]public static void TiShiXuanQu15CMHouDeDian()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[nameof(TiShiXuanQu15CMHouDeDian)], 4f);
    }

    [MethodImpl(MethodImplOptions.NoInlining)] private IEnumerator FengGuanguang()
    {
        yield return new WaitForSeconds(0.5f);
        // Only y changes; x and z are reread so the car keeps its horizontal position.
        carMove.transform.localPosition = new Vector3(carMove.transform.localPosition.x, 0.034f, carMove.transform.localPosition.z);

    }

    [MethodImpl(MethodImplOptions.NoInlining)] private IEnumerator DongDiBuYa()
    {
        yield return new WaitForSeconds(0.5f);
        // This runs only if the coroutine was started with StartCoroutine.
        image.SetActive(false);
    }

}
