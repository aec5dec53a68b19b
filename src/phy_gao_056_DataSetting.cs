using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

/// <summary>
/// Configures the axes before CreateCurves and the refresh so the redraw uses them. Scale: X is 20
/// px per 0.5 L/s (40 px per L/s), Y is 13 px per 0.1 head (130 px per unit).
/// </summary>
public class phy_gao_056_DataSetting : MonoBehaviour {

	public static phy_gao_056_DataSetting instance;

	public phy_gao_056_PanelCurveObject_S panelSetting;//面板配置属性

	// Use this for initialization
	void Start () {

		// Set in Start, not Awake, so scripts reading instance before this Start runs get null.
		instance = this;

		//X轴坐标名称和单位
		panelSetting.labObjCurve.strX = "Q/L/s";
		//Y轴坐标名称和单位
		panelSetting.labObjCurve.strY = "Head";
		//X轴坐标位置
		panelSetting.labObjCurve.fCenterX = -81f;
		//Y轴坐标位置
		panelSetting.labObjCurve.fCenterY = -2.0f;
		//X轴坐标每大格的值所占的像素
		panelSetting.labObjCurve.fScalePixelX = 20.0f;
		//Y轴坐标每大格的值所占的像素
		panelSetting.labObjCurve.fScalePixelY = 13f;
		//X轴坐标每大格代表的值
		panelSetting.labObjCurve.fScaleX = 0.5f;
		//Y轴坐标每大格代表的值
		panelSetting.labObjCurve.fScaleY = 0.1f;
		//实时记录的状态（0未记录  1正在记录  2暂停中）
		panelSetting.labObjCurve.iRecordState = 2;

		//生成曲线
		CreateCurves();

		//刷新值
		panelSetting.OnButtonRefreshClick();

	}

	/// <summary>
	/// 创建曲线
	/// </summary>
	public void CreateCurves() {

		// Settings are written to curves[0], so this assumes the list is empty when it is called;
		// a second call adds a curve that stays unconfigured.
		panelSetting.labObjCurve.curves.Add(new LabObjectCurve.Curve());
		//这条曲线名称
		panelSetting.labObjCurve.curves[0].strShowName = Lab3D.languagesDic["Head"] + "Curve";
		//该曲线的数据源类型
		panelSetting.labObjCurve.curves[0].strDataSourceType = "电脑无源采集";
		//绘制方式
		panelSetting.labObjCurve.curves[0].strDrawType = "DotLine";
		panelSetting.labObjCurve.curves[0].isShow = true;
		//该曲线X轴坐标的数据名称
		panelSetting.labObjCurve.curves[0].strNameX = "";
		//该曲线Y轴坐标的数据名称
		panelSetting.labObjCurve.curves[0].strNameY = "Head";
		//该曲线的颜色值
		panelSetting.labObjCurve.curves[0].colFront = new Color(0, 0.7843137f, 0);

	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
