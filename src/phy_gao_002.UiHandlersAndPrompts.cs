/*
 * Handles this experiment's UI input and on-screen prompts. Picking one of three pieces sets its
 * thickness and rescales the shared model. The play, step-forward and step-back buttons drive
 * playback through isPlaying, curSpeed_Play and Lab3D.isFreeze, and all of them are gated by
 * state_HuaKuai. The step menu is collapsed or expanded through coroutines guarded by
 * isMoving_FenBu. Step and hint messages are looked up in Lab3D.languagesDic and passed to
 * TiShiCtrl, and each step starter also records the current step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;
using System.Net.Mime;

public partial class phy_gao_002 : MonoBehaviour
{
    #region 初始参数设置

    /// <summary>
    /// Changes are refused unless this is an initialisation call or the slider is in Wait;
    /// otherwise a reset hint is shown and nothing changes. Index 0, 1 and 2 map to lengths 0.005,
    /// 0.01 and 0.02, and each index shows its own 3D child and canvas child. An index outside 0..2
    /// hides all three children and keeps the previous length. For example, index 2 shows child 2
    /// and scales go_ZheGuang to x = 0.02.
    /// </summary>
    void SetZheGuangPian(int index, bool doesInit)
    {
        if (doesInit || state_HuaKuai == HuaKuaiState.Wait)
        {
            TiShiCtrl.instance.TiShiSetFalse();
        }
        else
        {
            TiShiJiangHuaKuaiFuWei();
            return;
        }

        for (int i = 0; i < 3; i++)
        {
            if (i == index)
            {
                go_ZheGuangPian.transform.GetChild(i).gameObject.SetActive(true);
                if (index == 1)
                {
                    length_ZheGuangPian = 0.01f;
                }
                else if (index == 0)
                {
                    length_ZheGuangPian = 0.005f;
                }
                else if (index == 2)
                {
                    length_ZheGuangPian = 0.02f;
                }
            }
            else
            {
                go_ZheGuangPian.transform.GetChild(i).gameObject.SetActive(false);
            }
        }

        for (int i = 0; i < 3; i++)
        {
            if(i == index)
            {
                canvas_ZheGuangPian.GetChild(i).gameObject.SetActive(true);
            }
            else
            {
                canvas_ZheGuangPian.GetChild(i).gameObject.SetActive(false);
            }
        }

        // Only the x scale carries the chosen length; y and z stay fixed.
        go_ZheGuang.transform.localScale = new Vector3(length_ZheGuangPian, 0.0001f, 0.04f);
        PanelInfo_ShowValue(DataType.length, length_ZheGuangPian, true);
        Lab3D.UpdatePlayerAndPlayerControl();
    }
    #endregion

    /// <summary>
    /// In Hand and Stop the button does nothing, and in Wait it releases the slider. Only in the
    /// remaining states does it toggle playback and swap the button sprite.
    /// </summary>
    public void UI_PlayAndStop()
    {
        if (state_HuaKuai == HuaKuaiState.Hand) return;
        if (state_HuaKuai == HuaKuaiState.Stop) return;
        if (state_HuaKuai == HuaKuaiState.Wait)
        {
            ShiFang_YuanLi();
            return;
        }

        if (!isPlaying)
        {
            isPlaying = true;
            image_ButtonPlay.sprite = sprite_Wait;
            // Starting playback clears the diagram first, so earlier drawing does not stay on it.
            ShiYiTu_Clear();
        }
        else
        {
            isPlaying = false;
            image_ButtonPlay.sprite = sprite_Play;
        }
    }

    /// <summary>
    /// While the button is held in Moving, playback runs forward at 0.1 speed, and the matching Up
    /// handler pauses it and restores speed 1. Lab3D.isFreeze is set in every state, not only
    /// Moving.
    /// </summary>
    public void UI_Next_Down()
    {
        if(state_HuaKuai == HuaKuaiState.Moving)
        {
            isPlaying = true;
            ShiYiTu_Clear();
            curSpeed_Play = 0.1f;
        }

        Lab3D.isFreeze = true;
    }

    public void UI_Next_Up()
    {
        if (state_HuaKuai == HuaKuaiState.Moving)
        {
            isPlaying = false;
            image_ButtonPlay.sprite = sprite_Play;
            curSpeed_Play = 1f;
        }

        Lab3D.isFreeze = false;
    }

    /// <summary>
    /// Works like UI_Next_Down, but the speed is -0.1, so holding the button plays backward.
    /// </summary>
    public void UI_Back_Down()
    {
        if (state_HuaKuai == HuaKuaiState.Moving)
        {
            isPlaying = true;
            ShiYiTu_Clear();
            curSpeed_Play = -0.1f;
        }
        Lab3D.isFreeze = true;
    }

    public void UI_Back_Up()
    {
        if (state_HuaKuai == HuaKuaiState.Moving)
        {
            isPlaying = false;
            image_ButtonPlay.sprite = sprite_Play;
            curSpeed_Play = 1f;
        }
        Lab3D.isFreeze = false;
    }

    #region 增加Content
    /// <summary>
    /// Takes i from 1 to 4, and ShowFenBuNum converts it to a zero-based index. The flag blocks
    /// re-entry while the menu is moving, and the menu always collapses after a choice. Values
    /// outside 1..4 still collapse the menu and change the highlight, but run no Init method.
    /// </summary>
    public void UI_FenBu_Button(int i)
    {
        if (isMoving_FenBu) return;

        isMoving_FenBu = true;
        StartCoroutine(FenBu_MoveUp());
        ShowFenBuNum(i - 1);

        switch (i)
        {
            case 1:
                Init_1_1();
                break;
            case 2:
                Init_2();
                break;
            case 3:
                Init_3();
                break;
            case 4:
                Init_4();
                break;
            default:
                break;
        }
    }

    public void UI_FenBu_Triangle()
    {
        if (isMoving_FenBu) return;

        isMoving_FenBu = true;
        // doesXiaLa chooses the direction: when it is true the menu is collapsed, otherwise it is
        // expanded.
        if (doesXiaLa)
        {
            StartCoroutine(FenBu_MoveUp());
        }
        else
        {
            StartCoroutine(FenBu_MoveDown());
        }
    }

    /// <summary>
    /// The PC and VR lists are walked with the same index, so content_VR needs at least as many
    /// children as content_PC. The selected entry enables the image on its child 1 and hides that
    /// child's own first child image; every other entry does the reverse.
    /// </summary>
    void ShowFenBuNum(int num)
    {
        for (int n = 0; n < content_PC.transform.childCount; n++)
        {
            Transform trans = content_PC.transform.GetChild(n).GetChild(1);
            Transform trans_VR = content_VR.transform.GetChild(n).GetChild(1);

            if (n == num)
            {
                trans.GetComponent<Image>().enabled = true;
                trans.GetChild(0).GetComponent<Image>().enabled = false;
                trans_VR.GetComponent<Image>().enabled = true;
                trans_VR.GetChild(0).GetComponent<Image>().enabled = false;
            }
            else
            {
                trans.GetComponent<Image>().enabled = false;
                trans.GetChild(0).GetComponent<Image>().enabled = true;
                trans_VR.GetComponent<Image>().enabled = false;
                trans_VR.GetChild(0).GetComponent<Image>().enabled = true;
            }
        }
    }

    IEnumerator FenBu_MoveDown()
    {
        yield return IE_XiaLa_FenBu();
    }

    IEnumerator FenBu_MoveUp()
    {
        yield return IE_ShouQi_FenBu();
    }
    #endregion

    /// <summary>
    /// Each bound is written only if it differs by 0.001 or more, and Refresh runs at most once,
    /// and only when something changed. A null controller is ignored.
    /// </summary>
    void SetTC(TCControler tc, float xMin, float yMin, float xMax, float yMax)
    {
        bool asd = false;
        if (tc == null) return;
        if (Mathf.Abs(tc.min.x - xMin) >= 0.001f)
        {
            tc.min.x = xMin;
            asd = true;
        }
        if (Mathf.Abs(tc.min.y - yMin) >= 0.001f)
        {
            tc.min.y = yMin;
            asd = true;
        }
        if (Mathf.Abs(tc.max.x - xMax) >= 0.001f)
        {
            tc.max.x = xMax;
            asd = true;
        }
        if (Mathf.Abs(tc.max.y - yMax) >= 0.001f)
        {
            tc.max.y = yMax;
            asd = true;
        }
        if (asd)
        {
            tc.Refresh();
        }
    }

    /// <summary>
    /// Returns the larger root of a·t² + b·t + c = 0, which is the larger one when a is positive.
    /// For example, a=1, b=2, c=-3 gives delta = 4 + 12 = 16 and t = (4 - 2) / 2 = 1. A negative
    /// discriminant returns 0.
    /// </summary>
    float Calculate_Time(float a, float b, float c)
    {
        float t = 0;
        float delta = b * b - 4 * a * c;
        if (delta >= 0)
        {
            t = (Mathf.Sqrt(delta) - b) / (2 * a);
        }
        else
        {
            t = 0;
        }
        return t;
    }

    public void UI_Test1()
    {
        // Slows game time to 3% of normal; UI_Test2 restores it.
        Time.timeScale = 0.03f;
    }

    public void UI_Test2()
    {
        Time.timeScale = 1;
    }

    #region 提示
    /// <summary>
    /// Each StartStepN shows a two-part step message and then records the step in the step field.
    /// </summary>
    void StartStep1()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(1)], Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11)]);
        step = Step.step1;
    }

    void StartStep2()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(25)], Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35)]);
        step = Step.step2;
    }

    void StartStep3()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(49)], Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(59)]);
        step = Step.step3;
    }

    void StartStep4()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(73)], Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(83)]);
        step = Step.step4;
        // Step 4 also shows an 8-second hint about controlling the demonstration.
        TiShiKongZhiYanShiGuoCheng();
    }

    void StartStep5()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(97)], Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(107)]);
        step = Step.step5;
    }

    void StartStep6()
    {
        TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(121)], Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(131)]);
        step = Step.step6;
    }

    /// <summary>
    /// These static helpers each show one localized hint for a fixed number of seconds, mostly 5;
    /// TiShiQingXianWanChengCuTiao uses 3.
    /// </summary>
    static void TiShiQiYuanWeiDaKai()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(122)], 5f);
    }

    static void TiShiKeDongTaiTiaoJie()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(123)], 5f);
    }

    static void TiShiYiWanChengXiTiao()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(124)], 5f);
    }

    static void TiShiBuKeGuanBiQiYuan()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(125)], 5f);
    }

    static void TiShiQingXianWanChengCuTiao()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(126)], 3f);
    }

    static void TiShiWeiWanChengCuTiao()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(127)], 5f);
    }

    static void TiShiJiangHuaKuaiFuWei()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(128)], 5f);
    }

    static void TiShiKongZhiYanShiGuoCheng()
    {
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(129)], 8f);
    }

    void RestartScene()
    {
        // Reloads the scene by name, so the name must match a scene in the build.
        SceneManager.LoadScene("phy_gao_002");
    }

    public void OnApplicationQuit()
    {
    }
    #endregion
}
