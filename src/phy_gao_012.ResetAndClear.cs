/*
 * Puts the experiment back to a starting state, either after a restart or when switching between
 * the two test modes. OnClickChangeSceneButton first runs OnClickRestartButton, then flips
 * isAandF, and then calls ResetShiYanQi. ResetShiYanQi reads that flag to choose table 2 or table
 * 3 and the curve axis settings. It also empties the tables through ClearBiao1, ClearBiao2 and
 * ClearBiao3, each of which ends in ClearTu1. Those clears write -10000 into the points of curve
 * 0, and ClearTu1 then redraws the curve panel.
 */
using UnityEngine;
using UnityEngine.UI;
using StringTable = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il;

public partial class phy_gao_012 : MonoBehaviour
{
    /// <summary>
    /// 重新开始按钮的点击事件
    /// </summary>
    public void OnClickRestartButton()
    {
        // Restart does nothing while zhiDai is attached to a parent. Only an unparented zhiDai
        // gets reset and has its dots removed.
        if (zhiDai.parent != null)
        {
            return;
        }
        ShowYanShiQi();
        zhiDai.localPosition = zhiDaiResetLocalPos;
        zhiDai.localRotation = zhiDaiResetLocalRotation;
        // 删除所有的点
        for (int i = dotTra.childCount - 1; i >= 0; i--)
        {
            // The loop counts down from the last child, so destroying a child does not shift the
            // indices still to be visited.
            DestroyImmediate(dotTra.GetChild(i).gameObject);
        }
        Lab3D.UpdatePlayerAndPlayerControl();
        // The dot counter and all three stored dot coordinates go back to zero, so the next dot
        // count starts fresh.
        redDotNum = 0;
        redDotLocalPos[0] = 0;
        redDotLocalPos[1] = 0;
        redDotLocalPos[2] = 0;
        // These are the same camera position and look-at point that ResetShiYanQi sets.
        cameraMain.position = new Vector3(0.8f, 0.63f, -1.17f);
        Lab3D.labScene.lookAtPositionNow1 = new Vector3(0.8f, 0.45f, 0);
        for (int i = 0; i < ciShiList.Count; i++)
        {
            // Only items flagged isOnTheCiShi are moved. They are stacked under gouMa20 according
            // to their own curCiShiGoumaNum.
            if (ciShiList[i].GetComponent<phy_gao_012_GouMa>().isOnTheCiShi)
            {
                // The offset below gouMa20 is -0.007 plus -0.001 for each place past the first.
                // For example, curCiShiGoumaNum 3 gives a y offset of -0.007 - 0.002 = -0.009.
                ciShiList[i].transform.position = gouMa20.position + new Vector3(0, -0.007f, 0) + new Vector3(0, -0.001f, 0) * (ciShiList[i].GetComponent<phy_gao_012_GouMa>().curCiShiGoumaNum - 1);
            }
        }
    }

    /// <summary>
    /// 切换测试方式
    /// </summary>
    public void OnClickChangeSceneButton()
    {
        // The restart runs while the old mode is still active, and the mode flag is toggled only
        // after it.
        OnClickRestartButton();
        isAandF = !isAandF;
        isShowWuCha = false;
        if (isAandF)
        {
            changeSceneText.text = Lab3D.languagesDic[StringTable.Get(43860)];
            vrchangeSceneText.text = Lab3D.languagesDic[StringTable.Get(43860)];
        }
        else
        {
            changeSceneText.text = Lab3D.languagesDic[StringTable.Get(44406)];
            vrchangeSceneText.text = Lab3D.languagesDic[StringTable.Get(44406)];
        }
        // Random.Range(0, 10) on ints never returns 10, so carM falls between 0.20 and 0.29. A
        // roll of 5 gives 0.25, which is formatted as 250 after multiplying by 1000.
        carM = 0.2f + 0.01f * Random.Range(0, 10);
        carText.text = string.Format(StringTable.Get(44188), carM * 1000f);
        // This runs after isAandF is flipped, so the reset configures the newly selected mode.
        ResetShiYanQi();
        guiDaoQingJiaoTra.gameObject.SetActive(true);
        // All twelve weight objects get the "GouMa" tag back.
        gouMa20.tag = "GouMa";
        gouMa21.tag = "GouMa";
        gouMa22.tag = "GouMa";
        gouMa23.tag = "GouMa";
        gouMa24.tag = "GouMa";
        gouMa25.tag = "GouMa";
        gouMa501.tag = "GouMa";
        gouMa502.tag = "GouMa";
        gouMa503.tag = "GouMa";
        gouMa504.tag = "GouMa";
        gouMa505.tag = "GouMa";
        gouMa506.tag = "GouMa";
        Lab3D.UpdatePlayerAndPlayerControl();
    }
    /// <summary>
    /// 重置实验
    /// </summary>
    public void ResetShiYanQi()
    {
        ShowYanShiQi();
        yanShiQi.Find(StringTable.Get(44424)).localEulerAngles = new Vector3(359.9f, 90, -90);
        hand.localPosition = new Vector3(-0.0654f, -0.0257f, 1.3934f);
        zhiDai.localRotation = zhiDaiResetLocalRotation;
        zhiDai.localPosition = zhiDaiResetLocalPos;
        isBalance = false;
        isChangeGouMa20Pos = false;
        gouMa20.GetChild(1).gameObject.SetActive(false);
        isShowLine = false;
        isClickHand = false;
        deskLine.gameObject.SetActive(true);
        lineTra.gameObject.SetActive(false);
        biao1.gameObject.SetActive(true);
        hand.gameObject.SetActive(true);
        Lab3D.UpdatePlayerAndPlayerControl();
        // When isAandF is true, table 2 is shown and the X scale is 0.1. Otherwise table 3 is
        // shown, isAandM is set and the X scale is 150. Both branches then refresh the panel.
        if (isAandF)
        {
            biao2.gameObject.SetActive(true);
            biao3.gameObject.SetActive(false);
            phy_gao_012_QuXianSetting.instance.panelSetting.labObjCurve.fScaleX = 0.1f;
            phy_gao_012_QuXianSetting.instance.panelSetting.labObjCurve.fScaleY = 1;
            phy_gao_012_QuXianSetting.instance.panelSetting.labObjCurve.strX = StringTable.Get(42730);
            tu1Title.GetComponent<Text>().text = Lab3D.languagesDic[StringTable.Get(43952)];
            phy_gao_012_QuXianSetting.instance.panelSetting.OnButtonRefreshClick();
        }
        else
        {
            biao2.gameObject.SetActive(false);
            biao3.gameObject.SetActive(true);
            isAandM = true;
            phy_gao_012_QuXianSetting.instance.panelSetting.labObjCurve.fScaleX = 150;
            phy_gao_012_QuXianSetting.instance.panelSetting.labObjCurve.fScaleY = 1;
            phy_gao_012_QuXianSetting.instance.panelSetting.labObjCurve.strX = StringTable.Get(44332);
            tu1Title.GetComponent<Text>().text = Lab3D.languagesDic[StringTable.Get(44342)];
            phy_gao_012_QuXianSetting.instance.panelSetting.OnButtonRefreshClick();
        }
        gangChi.gameObject.SetActive(false);
        tu1ChangeButton.gameObject.SetActive(false);
        tu1FinishButton.localPosition = new Vector3(0, -7.5f, 0);
        startSlider.value = 0;
        ciShiGoumaNum = 0;
        ciShiGoumaOldNum = 0;
        carGoumaNum = 0;
        carGoumaOldNum = 0;
        carMoveTime = 0;
        carASpeed = 0;
        redDotNum = 0;
        // A new array replaces the old one instead of zeroing it, so any other reference to the
        // previous array still sees the old values.
        redDotLocalPos = new float[3];
        // ClearBiao2 and ClearBiao3 each call ClearTu1 themselves, so the curve refresh runs
        // several times in this sequence.
        ClearBiao1();
        ClearBiao2();
        ClearBiao3();
        ClearTu1();
        car.localPosition = carResetLocalPos;
        // Zeroing the rigidbody velocity stops the car from carrying leftover motion from its
        // reset position.
        carRigid.velocity = Vector3.zero;
        BuZhouYi();
        phy_gao_012_QuXianSetting.instance.goodDataNum = 0;
        ResetAllGouMa();
        cameraMain.position = new Vector3(0.8f, 0.63f, -1.17f);
        Lab3D.labScene.lookAtPositionNow1 = new Vector3(0.8f, 0.45f, 0);
    }
    /// <summary>
    /// 清空表1数据
    /// </summary>
    public void ClearBiao1()
    {
        Transform tra = biao1.Find(StringTable.Get(36130));
        // Each cell is reached through fixed child indices, so these paths depend on the exact
        // order of the table hierarchy.
        tra.GetChild(1).GetChild(1).GetChild(1).GetComponent<InputField>().text = "";
        tra.GetChild(1).GetChild(2).GetChild(0).GetChild(1).GetComponent<Text>().text = "";
        tra.GetChild(2).GetChild(1).GetChild(1).GetComponent<InputField>().text = "";
        tra.GetChild(3).GetChild(1).GetChild(1).GetComponent<InputField>().text = "";
        tra.GetChild(3).GetChild(2).GetChild(0).GetChild(1).GetComponent<Text>().text = "";
    }
    /// <summary>
    /// 清空表2数据
    /// </summary>
    public void ClearBiao2()
    {
        Transform tra = biao2.Find(StringTable.Get(36130));
        // Rows 1 to 6 are cleared. Column 2 holds input fields, and columns 3 and 4 hold display
        // text.
        for (int i = 1; i < 7; i++)
        {
            tra.GetChild(2).GetChild(i).GetChild(0).GetComponent<InputField>().text = "";
            tra.GetChild(3).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text = "";
            tra.GetChild(4).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text = "";
        }
        for (int i = 0; i < 7; i++)
        {
            // Points 0 to 6 of curve 0 get -10000 for both X and Y, the same value ClearTu1
            // writes.
            phy_gao_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX = -10000;
            phy_gao_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i].fDataY = -10000;
        }
        isShowLine = false;
        ClearTu1();
    }
    /// <summary>
    /// 清空表3数据
    /// </summary>
    public void ClearBiao3()
    {
        Transform tra = biao3.Find(StringTable.Get(36130));
        for (int i = 1; i < 8; i++)
        {
            tra.GetChild(2).GetChild(i).GetChild(0).GetComponent<InputField>().text = "";
            tra.GetChild(3).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text = "";
            tra.GetChild(4).GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text = "";
        }
        // Points 0 to 7 are cleared here, one more than in ClearBiao2, to match the eight loop
        // passes.
        for (int i = 0; i < 8; i++)
        {
            phy_gao_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX = -10000;
            phy_gao_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i].fDataY = -10000;
        }
        isShowLine = false;
        ClearTu1();
    }
    /// <summary>
    /// 清空图1数据
    /// </summary>
    public void ClearTu1()
    {
        // ClearTu1 covers only the first six points, then ReFreshCurveTable redraws the curve from
        // the current data.
        for (int i = 0; i < 6; i++)
        {
            phy_gao_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX = -10000;
            phy_gao_012_QuXianSetting.instance.panelSetting.labObjCurve.curves[0].curveDatas[i].fDataY = -10000;
        }
        phy_gao_012_QuXianSetting.instance.panelSetting.ReFreshCurveTable();
    }
}
