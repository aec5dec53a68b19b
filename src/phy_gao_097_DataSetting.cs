/*
 * Sets up a curve panel once at startup with axis scales, labels and a center offset, plus one
 * green curve fed by an image-search data source.
 */
using UnityEngine;


public class phy_gao_097_DataSetting : MonoBehaviour
{

    public phy_gao_097_PanelCurveObject_S panelSetting;
    public static phy_gao_097_DataSetting instance;

    public Transform panelBody;

	void Start ()
	{
        // Assigned in Start, so instance is null for any script that reads it earlier.
        instance = this;

	    panelSetting.labObjCurve.fScaleX = 0.5f;
	    panelSetting.labObjCurve.fScaleY = 10;
	    panelSetting.labObjCurve.fScalePixelX = 20;
	    panelSetting.labObjCurve.fScalePixelY = 20;

	    panelSetting.centerX = -80;
	    panelSetting.centerY = -40;

	    panelSetting.labObjCurve.strX = "搜索图片数";
	    panelSetting.labObjCurve.strY = "图片";

        panelSetting.labObjCurve.iRecordState = 2;
	    panelSetting.labObjCurve.curves.Add(new LabObjectCurve.Curve());
	    // Index 0 is the curve just added only if the list started empty; otherwise an earlier
	    // entry sits at index 0.
	    panelSetting.labObjCurve.curves[0].strDrawType = "曲线";
	    panelSetting.labObjCurve.curves[0].strDataSourceType = "搜索图片";
	    panelSetting.labObjCurve.curves[0].strNameX = "搜索图片数";
	    panelSetting.labObjCurve.curves[0].strNameY = "图片";
	    panelSetting.labObjCurve.curves[0].strShowName = Lab3D.languagesDic["label_name_list"] + "测试";
	    panelSetting.labObjCurve.curves[0].colFront = new Color(0, 1, 0);
    }


    void Update () {
		
	}
}
