/*
 * Sets up the single curve panel's axes and fills it with one starting curve when the component
 * starts, then has the panel redraw. Start stores the component in a static field so other scripts
 * reach panelSetting through it, sets scale, pixel spacing, origin and axis titles, and calls
 * CreateCurves last. CreateCurves adds a curve of 301 points, and the input fields later overwrite
 * those points by index. ResetData moves every point of that curve to -10000 on both axes and
 * refreshes the panel again.
 */
using UnityEngine;
using UnityEngine.UI;
using gameLanguage = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il;

/// <summary>
/// 曲线面板的坐标轴与数据设置
/// </summary>
public class phy_gao_065_DataSetting : MonoBehaviour
{
    /// <summary>
    /// 单例
    /// </summary>
    public static phy_gao_065_DataSetting instance;
    /// <summary>
    /// 面板设置脚本
    /// </summary>
    public _PanelCurveObject_S panelSetting;

    // Use this for initialization
    void Start()
    {
        //得到脚本的应用对象
        instance = this;
        /////////////////////////////////////////////////////
        //刻度一格单位
        panelSetting.labObjCurve.fScaleX = 1;
        // One division stands for 1 unit on X and 0.5 on Y.
        panelSetting.labObjCurve.fScaleY = 0.5f;

        /////////////////////////////////////////////////////
        //刻度一格像素
        panelSetting.labObjCurve.fScalePixelX = 30;
        // Combined with the units above, this gives 30 pixels per X unit and 40 pixels per Y unit.
        panelSetting.labObjCurve.fScalePixelY = 20;

        /////////////////////////////////////////////////////        
        //坐标原点
        panelSetting.labObjCurve.fCenterX = -65;
        panelSetting.labObjCurve.fCenterY = -40;
        /////////////////////////////////////////////////////
        //坐标轴标题
        panelSetting.labObjCurve.strX = gameLanguage.LI("X");
        panelSetting.labObjCurve.strY = gameLanguage.LI("U");
        /////////////////////////////////////////////////////        
        panelSetting.labObjCurve.iRecordState = 2;
        // CreateCurves runs after every axis setting is assigned, so the refresh it triggers draws
        // with these values.
        CreateCurves();
    }//func_end

    //创建数据
    public void CreateCurves()
    {
        //添加曲线
        panelSetting.labObjCurve.curves.Add(new LabObjectCurve.Curve());
        //曲线显示类型
        panelSetting.labObjCurve.curves[0].strDrawType = gameLanguage.LI("I_P");
        // The draw type, data source type and Y name are strings taken from gameLanguage.LI.
        panelSetting.labObjCurve.curves[0].strDataSourceType = gameLanguage.LI("`_K");
        //y坐标名称
        panelSetting.labObjCurve.curves[0].strNameY = gameLanguage.LI("I");
        //测量图名字
        panelSetting.labObjCurve.curves[0].strShowName = Lab3D.languagesDic[gameLanguage.LI("LUCYCEPU_")] + gameLanguage.LI("_");
        //测量图颜色
        panelSetting.labObjCurve.curves[0].colFront = new Color(0f, 250f / 255f, 0);
        //初始化301数据点
        for (int i = 0; i < 301; i++)
        {
            //创建并添加数据
            panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
        }
        // The list is created first and filled in a second pass, so the count of 301 fixes the
        // index range the input fields write into.
        for (int i = 0; i < panelSetting.labObjCurve.curves[0].curveDatas.Count; i++)
        {
            // X runs from 1 to 4 in steps of 0.01: i = 0 gives 1 and i = 300 gives 4.
            panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX = 1 + i * 0.01f;
            // Y = 2 / X, so i = 100 gives X = 2, Y = 1, and i = 300 gives Y = 0.5.
            panelSetting.labObjCurve.curves[0].curveDatas[i].fDataY = 2 / (1 + i * 0.01f);
        }

        // Asks the panel to redraw now that the points exist.
        panelSetting.OnButtonRefreshClick();
    }//func_end
    /// <summary>
    /// 重置数据
    /// </summary>
    public void ResetData()
    {
        for (int i = 0; i < panelSetting.labObjCurve.curves[0].curveDatas.Count; i++)
        {
            // Only the values change, so all 301 entries stay in the list and later index-based
            // writes still land on existing points.
            panelSetting.labObjCurve.curves[0].curveDatas[i].fDataY = -10000;

        }
        for (int i = 0; i < panelSetting.labObjCurve.curves[0].curveDatas.Count; i++)
        {
            // X is reset in a separate pass after Y, with the same value.
            panelSetting.labObjCurve.curves[0].curveDatas[i].fDataX = -10000;
        }

        // Redraws so the reset values replace the old curve.
        panelSetting.OnButtonRefreshClick();

    }//func_end
    // Update is called once per frame
    void Update()
    {

    }//func_end
}
