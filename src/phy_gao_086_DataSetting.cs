/*
 * Sets up a velocity-against-time graph on the curve panel when the scene starts. Start stores
 * this component in a static instance, configures the panel's axes (origin offset, axis labels,
 * pixel and value scales, record state), adds two line curves, then asks the panel to refresh.
 * Both curves read from the "DeviceRotate" source and are drawn green and red, with names looked
 * up in Lab3D.languagesDic.
 */
using UnityEngine;
public class phy_gao_086_DataSetting : MonoBehaviour
{
    /// <summary>
    /// Assigned only in Start, so it is null until this component's Start has run.
    /// </summary>
    public static phy_gao_086_DataSetting instance;
    public phy_gao_086_PanelCurveObject_S panelSetting;
    public bool isFirstUpdate;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        panelSetting.labObjCurve.fCenterX = -56;
        panelSetting.labObjCurve.fCenterY = -45;

        panelSetting.labObjCurve.strX = "t";
        panelSetting.labObjCurve.strY = "v";
        panelSetting.labObjCurve.fScalePixelX = 20;
        panelSetting.labObjCurve.fScalePixelY = 20;
        panelSetting.labObjCurve.fScaleX = 1;
        panelSetting.labObjCurve.fScaleY = 0.01f;
        panelSetting.labObjCurve.iRecordState = 2;

        // The curves are added before the refresh so that the refresh already sees both of them.
        CreateCurves();
        panelSetting.OnButtonRefreshClick();
        isFirstUpdate = true;
    }
    public void CreateCurves()
    {
        // The indices 0 and 1 below assume the list starts empty. A second call appends two more
        // curves but sets the fields of the first two again.
        panelSetting.labObjCurve.curves.Add(new LabObjectCurve.Curve());

        panelSetting.labObjCurve.curves[0].strShowName = Lab3D.languagesDic["drevol"];
        panelSetting.labObjCurve.curves[0].strNameX = "t";
        panelSetting.labObjCurve.curves[0].strNameY = "v";

        panelSetting.labObjCurve.curves[0].strDataSourceType = "DeviceRotate";

        panelSetting.labObjCurve.curves[0].colFront = new Color(0, 1, 0);

        panelSetting.labObjCurve.curves[0].strDrawType = "Line";

        panelSetting.labObjCurve.curves.Add(new LabObjectCurve.Curve());
        panelSetting.labObjCurve.curves[1].strShowName = Lab3D.languagesDic["brevol"];
        panelSetting.labObjCurve.curves[1].strNameX = "t";
        panelSetting.labObjCurve.curves[1].strNameY = "v";

        panelSetting.labObjCurve.curves[1].strDataSourceType = "DeviceRotate";

        panelSetting.labObjCurve.curves[1].colFront = new Color(1, 0, 0);

        panelSetting.labObjCurve.curves[1].strDrawType = "Line";
    }

    // Update is called once per frame
    void Update()
    {

    }
}
