/*
 * Shows the left and right plate stacks to match their stored counts, sets the m1 and m2 sliders
 * from those counts, reloads the scene with custom physics settings, and sends prompt text to
 * TiShiCtrl.instance. UpdataLeftTiePian and UpdataRightTiePian read leftTiePianNum and
 * rightTiePianNum and turn on that many leading children of their holders. The prompt and step
 * methods pass text looked up in Lab3D.languagesDic; the two step methods also store the current
 * step in buZhouNum.
 */
using DG.Tweening;
using System.Collections;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il;

public partial class phy_gao_101 : MonoBehaviour
{
    //左天平加铁片
     [MethodImpl(MethodImplOptions.NoInlining)]
public void UpdataLeftTiePian()
    {
        // Children at or past leftTiePianNum are turned off, so lowering the count hides plates
        // again; a count larger than childCount shows every child.
        for (int i = 0; i < leftZhiLiang.childCount; i++)
        {
            //如果i小于大铁片个数,该索引位置上的物体(size=1)激活
            if (i < leftTiePianNum)
            {
                leftZhiLiang.GetChild(i).gameObject.SetActive(true);
            }
            else
            {
                leftZhiLiang.GetChild(i).gameObject.SetActive(false);
            }
        }

        // The slider value is 0.1 plus 0.05 per plate, so 3 plates give 0.1 + 0.15 = 0.25 and 0
        // plates give 0.1.
        m1Slider.value = 0.1f + 0.05f * leftTiePianNum;
    }

    //右天平加铁片
     [MethodImpl(MethodImplOptions.NoInlining)]
public void UpdataRightTiePian()
    {
        for (int i = 0; i < rightZhiLiang.childCount; i++)
        {
            //如果i小于大铁片个数,该索引位置上的物体激活
            if (i < rightTiePianNum)
            {
                rightZhiLiang.GetChild(i).gameObject.SetActive(true);
            }
            else
            {
                rightZhiLiang.GetChild(i).gameObject.SetActive(false);
            }
        }
        // Same formula as the left side, so the two sliders match for equal plate counts.
        m2Slider.value = 0.1f + 0.05f * rightTiePianNum;
    }


    //重新开始
     [MethodImpl(MethodImplOptions.NoInlining)]
private void RestartScene()
    {
        // Physics settings are global, so values set here stay in effect in the reloaded scene.
        Physics.bounceThreshold = 0;
        Physics.sleepThreshold = 0;
        Physics.defaultContactOffset = 0.00000000001f;
        Physics.defaultSolverIterations = 7;

        SceneManager.LoadScene("phy_gao_101");
    }


    //隐藏场景分离时重新设置
     [MethodImpl(MethodImplOptions.NoInlining)]
public void OnDestroy()
    {
        // Time.fixedDeltaTime is global, and resetting it to 0.02 keeps any step set while this
        // object existed from carrying over after it is destroyed.
        Time.fixedDeltaTime = 0.02f;
    }

     [MethodImpl(MethodImplOptions.NoInlining)]
public void KaiGuanTurnOnTiShi()
    {
        // The second argument is 5 here and in MissDataTiShi, and 4 in TiShiStop.
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[KX0HrYNeb(75144)], 5);
    }

     [MethodImpl(MethodImplOptions.NoInlining)]
public void MissDataTiShi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[KX0HrYNeb(92314)], 5);
    }

     [MethodImpl(MethodImplOptions.NoInlining)]
public void TiShiStop()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[KX0HrYNeb(64788)], 4);
    }

     [MethodImpl(MethodImplOptions.NoInlining)]
public void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[KX0HrYNeb(36244)], Lab3D.languagesDic[KX0HrYNeb(36254)]);
        // buZhouNum is 1 while step one's text is shown, and BuZhouEr changes it to 2.
        buZhouNum = 1;
    }

     [MethodImpl(MethodImplOptions.NoInlining)]
public void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[KX0HrYNeb(36268)], Lab3D.languagesDic[KX0HrYNeb(36278)]);
        buZhouNum = 2;
    }

    //退出
     [MethodImpl(MethodImplOptions.NoInlining)]
public void OnApplicationQuit()
    {
    }
}
