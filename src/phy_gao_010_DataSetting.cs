/*
 * Records curves with axes labelled T/S and E/J on a shared curve panel. Start styles the axes and
 * creates the first curve. FixedUpdate times each recording run while the panel's record state is
 * 1, and once a run passes ten seconds it stops the recording and prepares the next curve.
 * curveNum is the index of the next curve to fill, and CreateCurve, FixedUpdate and the clear
 * handler all rely on it matching the number of curves in the list.
 */
using System.Collections;
using UnityEngine;

public class phy_gao_010_DataSetting : MonoBehaviour
{
    public static phy_gao_010_DataSetting instance;
    public _PanelCurveObject_S panelSetting;
    public static int curveNum = 0;//当前曲线编号
    public float startTime = 0;
    Color[] color;
    void Start()
    {
        instance = this;
        // Record state 2 is the idle state; only state 1 advances the timer in FixedUpdate.
        panelSetting.labObjCurve.iRecordState = 2;
        // Ten slots are allocated, but only indices 0 to 7 are filled below.
        color = new Color[10];
        color[0] = new Color(0, 200f / 255f, 0);
        color[1] = new Color(200f / 255f, 0, 0);
        color[2] = new Color(0, 0, 230f / 255f);
        color[3] = new Color(1, 102f / 255f, 1);
        color[4] = new Color(0, 200f / 255f, 200f / 255f);
        color[5] = new Color(220f / 255f, 220f / 255f, 0);
        color[6] = new Color(150f / 255f, 0, 170 / 255f);
        color[7] = new Color(1, 170 / 255f, 0);
        curveNum = 0;
        CreateCurve();               	//重新创建一条曲线
        panelSetting.labObjCurve.fScalePixelX = 20f;//1个像素点对应的刻度
        panelSetting.labObjCurve.fScalePixelY = 20f;//1个X或Y代表的像素值
        panelSetting.labObjCurve.fScaleX = 1f;//Y轴的比例是X轴的几倍
        panelSetting.labObjCurve.fScaleY = 0.5f;//Y轴的比例是X轴的几倍
        panelSetting.labObjCurve.fCenterY = -45;//坐标原点在原图像中的位置
        panelSetting.labObjCurve.fCenterX = -102;//坐标原点在原图像中的位置

        panelSetting.labObjCurve.strX = "T/S";//X轴标签
        panelSetting.labObjCurve.strY = "E/J";
        startTime = 0;
    }
    //根据参数绘制一条曲线
    public void CreateCurve()
    {
        // The guard lets curve indices 0 to 8 through; FixedUpdate raises curveNum to 9 after the
        // eighth run, so later calls stop here.
        if (curveNum > 8)
        {
            return;
        }
        panelSetting.labObjCurve.curves.Add(new LabObjectCurve.Curve());
        // The colour is picked by curveNum, so the list and curveNum must stay in step; for
        // example, the third curve (curveNum 2) is drawn in color[2].
        panelSetting.labObjCurve.curves[curveNum].colFront = color[curveNum];
        panelSetting.labObjCurve.curves[curveNum].strNameX = "T/S";
        panelSetting.labObjCurve.curves[curveNum].strNameY = "E/J";
        panelSetting.labObjCurve.curves[curveNum].strDataSourceType = "动态数据源";
        panelSetting.labObjCurve.curves[curveNum].strDrawType = "曲线";
        panelSetting.labObjCurve.curves[curveNum].strShowName = Lab3D.languagesDic["实验数据"] + (curveNum + 1);
        curveNum++;
    }
    //清零按钮被按下的处理过程
    public void DataClearButtonOnClick()
    {
        // Clearing empties the list and restarts numbering, so the new first curve gets index 0
        // and the first colour again.
        panelSetting.labObjCurve.curves.RemoveRange(0, panelSetting.labObjCurve.curves.Count);
        curveNum = 0;
        CreateCurve();
        panelSetting.OnButtonRefreshClick();
        // The button text serves as the recording flag, so recording is stopped only when it shows
        // the recording label.
        if (phy_gao_010.instance.startRecordText.text == Lab3D.languagesDic["记录中"])
        {
            phy_gao_010.instance.startRecordText.text = Lab3D.languagesDic["开始记录"];
            instance.startTime = 0;
            instance.panelSetting.labObjCurve.iRecordState = 2;
        }
    }
    /// <summary>
    /// 开始Fixed数据
    /// </summary>
    private void FixedUpdate()
    {
        if (panelSetting.labObjCurve.iRecordState == 1)
        {
            // With a 0.02 s fixed step, a run crosses the ten-second limit after roughly 500
            // steps.
            startTime += Time.fixedDeltaTime;
            if (startTime > 10)
            {
                phy_gao_010.BuZhouEr();
                if (phy_gao_010.instance.startRecordText.text == Lab3D.languagesDic["记录中"])
                {
                    phy_gao_010.instance.startRecordText.text = Lab3D.languagesDic["开始记录"];
                    startTime = 0;
                    panelSetting.labObjCurve.iRecordState = 2;
                    // Below eight curves, an empty curve is added for the next run; at exactly
                    // eight, curveNum is bumped to 9 so CreateCurve refuses any more.
                    if (curveNum < 8)
                    {
                        CreateCurve();
                    }
                    else if (curveNum == 8)
                    {
                        curveNum++;
                    }
                    panelSetting.ReFreshCurveList();
                }
            }
        }
    }
    IEnumerator ReFreshClick()
    {
        // Waits 0.3 s before rebuilding the panel's curve list.
        yield return new WaitForSeconds(0.3f);
        panelSetting.ReFreshCurveList();
    }
}
