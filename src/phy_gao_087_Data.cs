/*
 * On start, fills the linked panel's curve settings (scales, pixel steps, center offset, axis
 * labels, record state), adds one green curve holding a single empty data entry, then has the
 * panel refresh so it shows these values. Update does nothing.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class phy_gao_087_Data : MonoBehaviour
{
    public phy_gao_087_PanelCurveObject_S panelSetting;

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Start()
	{
		this.panelSetting.labObjCurve.fScaleX = 0.2f;
		this.panelSetting.labObjCurve.fScaleY = 0.2f;
		this.panelSetting.labObjCurve.fScalePixelX = 18f;
		this.panelSetting.labObjCurve.fScalePixelY = 18f;
		this.panelSetting.labObjCurve.fCenterX = -48f;
		this.panelSetting.labObjCurve.fCenterY = -44f;
		this.panelSetting.labObjCurve.strX = phy_gao_087_Data.GetString(81818);
		this.panelSetting.labObjCurve.strY = phy_gao_087_Data.GetString(81832);
		this.panelSetting.labObjCurve.iRecordState = 1;
		// The curves[0] writes below assume the list was empty; otherwise they change an earlier
		// curve, not the one just added.
		this.panelSetting.labObjCurve.curves.Add(new LabObjectCurve.Curve());
		this.panelSetting.labObjCurve.curves[0].strDrawType = phy_gao_087_Data.GetString(11966);
		this.panelSetting.labObjCurve.curves[0].strDataSourceType = phy_gao_087_Data.GetString(11228);
		this.panelSetting.labObjCurve.curves[0].strNameX = "";
		this.panelSetting.labObjCurve.curves[0].strNameY = "";
		// The shown name is a language-table entry, looked up by key, with a suffix appended.
		this.panelSetting.labObjCurve.curves[0].strShowName = Lab3D.languagesDic[phy_gao_087_Data.GetString(35658)] + phy_gao_087_Data.GetString(8454);
		this.panelSetting.labObjCurve.curves[0].colFront = new Color(0f, 1f, 0f);
		this.panelSetting.labObjCurve.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
		// Refresh comes last so the panel reads the finished settings.
		this.panelSetting.OnButtonRefreshClick();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Update()
	{
	}

	/// <summary>
	/// Returns the string that another class maps to the given integer id.
	/// </summary>
	internal static string GetString(int id)
	{
		return vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(id);
	}
}
