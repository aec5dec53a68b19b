/*
 * Handles the UI and setup of a two-body collision experiment scene. It clears the data table
 * cells and sets how many weight pieces show on each side, with a matching mass slider value. It
 * toggles between two collision modes by swapping the button label, the bounciness of
 * huanPhysicMaterial and the visibility of two objects. It reloads the scene after setting global
 * physics values, and it shows prompt messages through TiShiCtrl.instance. The isStart flag gates
 * the mode toggle, and buZhouNum records the current step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.UI;

public partial class phy_gao_100 : MonoBehaviour
{
    // 清空数据表格
    public void OnClickBiaoClearButton()
    {
        // Clears the text of each cell's first child's second child: rows 1–4 under panelBody
        // child 5, and rows 1–2 under children 7, 9 and 11. Child 0 of each group is left
        // untouched.
        for (int i = 1; i < 5; i++)
        {
            panelBody.GetChild(5).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text = "";
        }
        for (int i = 1; i < 3; i++)
        {
            panelBody.GetChild(7).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text = "";
        }
        for (int i = 1; i < 3; i++)
        {
            panelBody.GetChild(9).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text = "";
        }
        for (int i = 1; i < 3; i++)
        {
            panelBody.GetChild(11).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text = "";
        }
    }

    // OnClick 更新左秤砣数量
    public void UpdataLeftTiePian()
    {
        for (int i = 0; i < leftZhiLiang.childCount; i++)
        {
            // Shows the first leftTiePianNum children and hides the rest: a count of 3 with 5
            // children activates children 0–2. A count at or above childCount shows all of them.
            leftZhiLiang.GetChild(i).gameObject.SetActive(i < leftTiePianNum);
        }

        // The value grows linearly with the piece count: 0 pieces gives 0.1, and 2 pieces gives
        // 0.2. Slider itself clamps the value to its min/max range.
        m1Slider.value = 0.1f + 0.05f * leftTiePianNum;
    }

    // OnClick 更新右秤砣数量
    public void UpdataRightTiePian()
    {
        for (int i = 0; i < rightZhiLiang.childCount; i++)
        {
            rightZhiLiang.GetChild(i).gameObject.SetActive(i < rightTiePianNum);
        }

        m2Slider.value = 0.1f + 0.05f * rightTiePianNum;
    }
    
    // OnClick Change按钮
    public void OnClickChangeButton()
    {
        // While a run is active the mode cannot change; the click only shows the stop prompt.
        if (isStart)
        {
            TiShiStop();
            return;
        }

        // The current label decides which mode is active. If the label matches neither dictionary
        // entry, the click does nothing.
        if (changeButtonText.text == Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(74)])
        {
            changeButtonText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(92)];
            vrchangeButtonText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(92)];

            huanPhysicMaterial.bounciness = 1;

            jiaoDaiLeft.gameObject.SetActive(false);
            jiaoDaiRight.gameObject.SetActive(false);

            // Without this return, the second check would match the label just set and flip the
            // mode straight back.
            return;
        }

        if (changeButtonText.text == Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(92)])
        {
            changeButtonText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(74)];
            vrchangeButtonText.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(74)];

            huanPhysicMaterial.bounciness = 0.9f;

            jiaoDaiLeft.gameObject.SetActive(true);
            jiaoDaiRight.gameObject.SetActive(true);

            return;
        }
    }

    /// 重新开始
    private void RestartScene()
    {
        // 物理稳定系数
        Physics.defaultContactOffset = 0.00000000001f;
        // These static Physics settings are global and stay set across scene loads, so they apply
        // to the reloaded scene. The bounciness of 1 matches what the first mode branch sets.
        Physics.bounceThreshold = 0;
        Physics.sleepThreshold = 0;
        Physics.defaultSolverIterations = 7;

        huanPhysicMaterial.bounciness = 1;

        SceneManager.LoadScene("phy_gao_100");
    }

    public void OnDestroy()
    {
        // fixedDeltaTime is global and outlives this object, so it is set back to Unity's default
        // of 0.02 when the component is destroyed.
        Time.fixedDeltaTime = 0.02f;
    }

    /// <summary>
    /// 提示词 《开关，创建初始记录》
    /// </summary>
    public void KaiGuanTurnOnTiShi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(144)], 5);
    }

    /// <summary>
    /// 提示词 《缺少数据》
    /// </summary>
    public void MissDataTiShi()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(314)], 5);
    }

    /// <summary>
    /// 提示词 《停止天平移动》
    /// </summary>
    public void TiShiStop()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(88)], 4);
    }

    /// <summary>
    /// 《步骤一提示词》
    /// </summary>
    public void BuZhouYi()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(244)], Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(254)]);

        // buZhouNum records which step prompt was last shown: 1 here and 2 in BuZhouEr.
        buZhouNum = 1;
    }

    /// <summary>
    /// 《步骤二提示词》
    /// </summary>
    public void BuZhouEr()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(268)], Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(278)]);

        buZhouNum = 2;
    }

    public void OnApplicationQuit()
    {

    }
}
