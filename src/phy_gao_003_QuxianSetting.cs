/*
 * Sets up a curve chart panel and adds curves to it, then keeps the panel's elements flat along z.
 * Start fills ten curve colors, publishes the static instance, fixes the axis scales and center,
 * and builds the first curve with 10 placeholder points before asking the panel to refresh.
 * CreateNewQuXian adds further curves in the same way with a numbered show name. Update calls
 * SetZZero every frame to reset local z of the panel body's elements.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class phy_gao_003_QuxianSetting : MonoBehaviour
{
	public phy_gao_003_PanelCurveObject_S panelSetting;

	public static phy_gao_003_QuxianSetting instance;

	public Transform panelBody;

	public float oldTotalx = 0f;

	public float oldTotalF = 0f;

	public GameObject biaoge1;

	public int lineNum = 0;

	private int line = 0;

	public List<Color> lineColors = new List<Color>();

	private void Start()
	{
		lineNum = 0;
		// One color per curve slot, read by index lineNum, so indices 0 to 9 are covered.
		lineColors.Add(new Color(0f, 1f, 0f));
		lineColors.Add(new Color(0f, 1f, 1f));
		lineColors.Add(new Color(1f, 0f, 0f));
		lineColors.Add(new Color(1f, 0.5f, 0f));
		lineColors.Add(new Color(1f, 0f, 1f));
		lineColors.Add(new Color(1f, 1f, 0f));
		lineColors.Add(new Color(0f, 1f, 0.5f));
		lineColors.Add(new Color(1f, 0f, 0.5f));
		lineColors.Add(new Color(0.5f, 0f, 0.5f));
		lineColors.Add(new Color(0.5f, 0f, 1f));
		// instance stays null until this component's Start has run.
		instance = this;
		panelSetting.labObjCurve.fScaleX = 0.1f;
		panelSetting.labObjCurve.fScaleY = 0.2f;
		panelSetting.labObjCurve.fScalePixelX = 25f;
		panelSetting.labObjCurve.fScalePixelY = 25f;
		panelSetting.centerX = -80f;
		panelSetting.centerY = -40f;
		panelSetting.labObjCurve.strX = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(39754);
		panelSetting.labObjCurve.strY = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(39766);
		// Axis scales, pixel scales, center offset and axis texts are all set before the first
		// curve is added and drawn.
		panelSetting.labObjCurve.iRecordState = 1;
		panelSetting.labObjCurve.curves.Add(new LabObjectCurve.Curve());
		panelSetting.labObjCurve.curves[lineNum].strDrawType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11966);
		panelSetting.labObjCurve.curves[lineNum].strDataSourceType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11228);
		panelSetting.labObjCurve.curves[lineNum].strNameX = "";
		panelSetting.labObjCurve.curves[lineNum].strNameY = "";
		panelSetting.labObjCurve.curves[lineNum].strShowName = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35658)] + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8454);
		panelSetting.labObjCurve.curves[lineNum].colFront = lineColors[lineNum];
		// The first curve gets 10 data slots, each holding -1 on both axes until real values are
		// written.
		for (int i = 0; i < 10; i++)
		{
			panelSetting.labObjCurve.curves[lineNum].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
		}

		for (int i = 0; i < 10; i++)
		{
			panelSetting.labObjCurve.curves[lineNum].curveDatas[i].fDataX = -1f;
			panelSetting.labObjCurve.curves[lineNum].curveDatas[i].fDataY = -1f;
		}

		// Refresh redraws the panel once the curve list is set up.
		panelSetting.OnButtonRefreshClick();
	}

	public void CreateNewQuXian()
	{
		// Nothing is added once lineNum has reached 9.
		if (lineNum >= 9)
		{
			return;
		}

		panelSetting.labObjCurve.curves.Add(new LabObjectCurve.Curve());
		// The fields below are written to the curve at index lineNum; its show name ends with the
		// running counter line, which is incremented after each call.
		panelSetting.labObjCurve.curves[lineNum].strDrawType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11092);
		panelSetting.labObjCurve.curves[lineNum].strDataSourceType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(11228);
		panelSetting.labObjCurve.curves[lineNum].strNameX = "";
		panelSetting.labObjCurve.curves[lineNum].strNameY = "";
		panelSetting.labObjCurve.curves[lineNum].strShowName = string.Concat(Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35658)], line);
		panelSetting.labObjCurve.curves[lineNum].colFront = lineColors[lineNum];
		for (int j = 0; j < 10; j++)
		{
			panelSetting.labObjCurve.curves[lineNum].curveDatas.Add(new LabObjectCurve.Curve.CurveData());
		}

		for (int i = 0; i < 10; i++)
		{
			// New curves use -100 on both axes as their placeholder, unlike the -1 of the first
			// curve.
			panelSetting.labObjCurve.curves[lineNum].curveDatas[i].fDataX = -100f;
			panelSetting.labObjCurve.curves[lineNum].curveDatas[i].fDataY = -100f;
		}

		line++;
		panelSetting.OnButtonRefreshClick();
	}

	private void Update()
	{
		SetZZero();
	}

	/// <summary>
	/// Returns early when the last child of panelBody's first child already sits at z 0; otherwise
	/// it zeroes the local z, keeping x and y, of panelBody's direct children and of the children
	/// of its first two children.
	/// </summary>
	public void SetZZero()
	{
		Transform first = panelBody.GetChild(0);
		if (first.GetChild(first.childCount - 1).localPosition.z == 0f)
		{
			return;
		}

		for (int i = 0; i < panelBody.childCount; i++)
		{
			panelBody.GetChild(i).localPosition = new Vector3(panelBody.GetChild(i).localPosition.x, panelBody.GetChild(i).localPosition.y, 0f);
		}

		for (int i = 0; i < panelBody.GetChild(0).childCount; i++)
		{
			panelBody.GetChild(0).GetChild(i).localPosition = new Vector3(panelBody.GetChild(0).GetChild(i).localPosition.x, panelBody.GetChild(0).GetChild(i).localPosition.y, 0f);
		}

		for (int j = 0; j < panelBody.GetChild(1).childCount; j++)
		{
			panelBody.GetChild(1).GetChild(j).localPosition = new Vector3(panelBody.GetChild(1).GetChild(j).localPosition.x, panelBody.GetChild(1).GetChild(j).localPosition.y, 0f);
		}
	}
}
